using System;

namespace CyveTor.Plugins.Common
{
	/// <summary>
	/// An error that a plug-in service reports back as JSON.
	/// </summary>
	public class PluginServiceError
	{
		public string Type { get; private set; }

		public string Message { get; private set; }

		public static PluginServiceError Create(Exception exception)
		{
			return new PluginServiceError()
			{
				Type = exception.GetType().Name,
				Message = exception.Message
			};
		}
	}
}
