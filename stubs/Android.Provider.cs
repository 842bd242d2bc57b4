// Stands in for Android's Android.Provider: the call log's and contacts' URIs and columns, with
// Android's values.
using Uri = Android.Net.Uri;

namespace Android.Provider
{
	public enum CallType
	{
		Incoming = 1,
	}

	public static class CallLog
	{
		public static class Calls
		{
			public static readonly Uri ContentUri = new Uri("content://call_log/calls");
			public const string Number = "number";
			public const string CachedNormalizedNumber = "normalized_number";
			public const string CachedName = "name";
			public const string Duration = "duration";
			public const string Type = "type";
			public const string Date = "date";
		}
	}

	public static class ContactsContract
	{
		public static class PhoneLookup
		{
			public static readonly Uri ContentFilterUri = new Uri("content://com.android.contacts/phone_lookup");

			public static class InterfaceConsts
			{
				public const string Id = "_id";
				public const string DisplayName = "display_name";
				public const string Number = "number";
			}
		}
	}
}
