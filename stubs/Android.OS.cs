// Stands in for Android's Android.OS: a bundle of extras and a receiver for a service's result.
using System.Collections.Generic;
using Android.App;

namespace Android.OS
{
	public class Bundle
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public void PutString(string key, string value)
		{
			Put(key, value);
		}

		public string GetString(string key)
		{
			return Get<string>(key);
		}

		// A missing key, or one that holds another type, reads as 0.
		public long GetLong(string key)
		{
			return Get<long>(key);
		}

		public int GetInt(string key)
		{
			return Get<int>(key);
		}

		internal void Put(string key, object value)
		{
			m_Values[key] = value;
		}

		internal T Get<T>(string key)
		{
			return m_Values.TryGetValue(key, out var value) && value is T typed ? typed : default;
		}
	}

	public class ResultReceiver
	{
		public void Send(Result resultCode, Bundle resultData)
		{
			OnReceiveResult(resultCode, resultData);
		}

		protected virtual void OnReceiveResult(Result resultCode, Bundle resultData)
		{
		}
	}
}
