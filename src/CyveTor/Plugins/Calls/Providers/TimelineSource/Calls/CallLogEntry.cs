using System;
using Android.Database;
using Android.Net;
using Android.Provider;

namespace CyveTor.Plugins.Calls.Providers.TimelineSource.Calls
{
	/// <summary>
	/// One call log row, with the contact name filled in from the address book when the log has
	/// none cached.
	/// </summary>
	public class CallLogEntry
	{
		public string Number { get; private set; }

		public string NormalizedNumber { get; private set; }

		public string ContactName { get; private set; }

		public int Duration { get; private set; }

		public CallType Type { get; private set; }

		public long StartTimestamp { get; private set; }

		public static CallLogEntry CreateFromRowCursor(ICursor rowCursor)
		{
			var number = rowCursor.GetString(rowCursor.GetColumnIndex(CallLog.Calls.Number));
			// Lazy so the address book is queried only when the cached name is null.
			Lazy<PhoneContact> phoneContact = new Lazy<PhoneContact>(() => ContactLookup.FindContact(number));
			// Parsing Type or reading a column can throw; the query skips such rows.
			return new CallLogEntry()
			{
				Number = number,
				NormalizedNumber = rowCursor.GetString(rowCursor.GetColumnIndex(CallLog.Calls.CachedNormalizedNumber)),
				ContactName = rowCursor.GetString(rowCursor.GetColumnIndex(CallLog.Calls.CachedName)) ?? (phoneContact.Value?.DisplayName),
				Duration = rowCursor.GetInt(rowCursor.GetColumnIndex(CallLog.Calls.Duration)),
				StartTimestamp = rowCursor.GetLong(rowCursor.GetColumnIndex(CallLog.Calls.Date)),
				Type = (CallType)System.Enum.Parse(typeof(CallType), rowCursor.GetString(rowCursor.GetColumnIndex(CallLog.Calls.Type)))
			};
		}
	}
}
