// Stands in for Android's Android.App: the host sets the application's context, and a service
// started through Context.StartService runs on the calling thread.
using System;
using Android.Content;

namespace Android.App
{
	public class Application
	{
		public static Context Context { get; set; }
	}

	public abstract class IntentService
	{
		protected abstract void OnHandleIntent(Intent intent);

		internal void HandleIntent(Intent intent)
		{
			OnHandleIntent(intent);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public string Label { get; set; }
		public string Permission { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}
}
