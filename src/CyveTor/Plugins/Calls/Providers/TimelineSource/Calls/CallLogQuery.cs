using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Uri = Android.Net.Uri;

namespace CyveTor.Plugins.Calls.Providers.TimelineSource.Calls
{
	/// <summary>
	/// Reads calls whose end time (start plus duration) lies strictly between optional bounds,
	/// oldest first.
	/// </summary>
	public class CallLogQuery
	{
		private static readonly Uri s_URI = CallLog.Calls.ContentUri;

		private static readonly string[] s_Projection =
		{
			CallLog.Calls.Number,
			CallLog.Calls.CachedNormalizedNumber,
			CallLog.Calls.CachedName,
			CallLog.Calls.Duration,
			CallLog.Calls.Type,
			CallLog.Calls.Date,
		};

		private static readonly string s_CallLogOrderBy = CallLog.Calls.Date + " ASC";

		private static readonly string s_CallLogDurationConstraint = CallLog.Calls.Duration + " > 0";

		// (CallLog.Calls.Date + Duration * 1000) > Param1 
		private static readonly string s_CallLogMinEndTimestampConstraint = CallLog.Calls.Date + " + " + "(" + CallLog.Calls.Duration + " * 1000) > ?";

		// (CallLog.Calls.Date + Duration * 1000) < Param2
		private static readonly string s_CallLogMaxEndTimestampConstraint = CallLog.Calls.Date + " + " + "(" + CallLog.Calls.Duration + " * 1000) < ?";

		private static long s_SevenDaysInSeconds;

		static CallLogQuery()
		{
			s_SevenDaysInSeconds = (long)TimeSpan.FromDays(7).TotalSeconds;
		}

		public static IEnumerable<CallLogEntry> GetCallLogs(
			long? minCallEndTimestamp,
			long? maxCallEndTimestamp,
			int? maxItems = null,
			bool excludeNoDurationCalls = true)
		{
			var selectClauses = new List<string>();

			// The values of the clauses' "?" marks, in the order of the clauses.
			var selectionValues = new List<string>();

			if (minCallEndTimestamp != null)
			{
				// The SQL bound is widened to the minimum minus seven days' worth of seconds;
				// exact filtering happens per row below. E.g. 1000000 becomes 395200.
				selectClauses.Add(s_CallLogMinEndTimestampConstraint);
				selectionValues.Add((minCallEndTimestamp.Value - s_SevenDaysInSeconds).ToString(CultureInfo.InvariantCulture));
			}

			if (maxCallEndTimestamp != null)
			{
				selectClauses.Add(s_CallLogMaxEndTimestampConstraint);
				selectionValues.Add(maxCallEndTimestamp.Value.ToString(CultureInfo.InvariantCulture));
			}

			if (excludeNoDurationCalls)
			{
				selectClauses.Add(s_CallLogDurationConstraint);

			}

			var selection = String.Join(" and ", selectClauses);

			var itemCount = 0;

			ContentResolver contentResolver = Android.App.Application.Context.ApplicationContext.ContentResolver;
			ICursor cursor;
			try
			{
				cursor = contentResolver.Query(s_URI, s_Projection, selection, selectionValues.ToArray(), s_CallLogOrderBy);
			}
			catch (Exception e)
			{
				Console.WriteLine(@"Failed to query call log." + e);
				yield break;
			}

			try
			{
				if (cursor == null)
				{
					Console.WriteLine(@"No call log items received. Empty cursor");
					yield break;
				}

				if (cursor.Count == 0)
				{
					Console.WriteLine(@"No call log items received. Zero rows received");
					yield break;
				}

				if (!cursor.MoveToFirst())
				{
					yield break;
				}

				// Entries are yielded lazily; the cursor stays open until enumeration ends or is
				// disposed.
				do
				{
					CallLogEntry callLogEntry;
					try
					{
						callLogEntry = CallLogEntry.CreateFromRowCursor(cursor);
					}
					catch (Exception)
					{
						// In a do-while, continue still evaluates the condition, so the cursor
						// advances past the bad row.
						continue;
					}

					var callStartTimestamp = callLogEntry.StartTimestamp;
					// Duration is in seconds and Date in milliseconds; e.g. 90 s starting at 5000
					// ends at 95000.
					var callEndTimestamp = callStartTimestamp + (long)TimeSpan.FromSeconds(callLogEntry.Duration).TotalMilliseconds;

					// Both bounds are exclusive.
					if (minCallEndTimestamp != null && callEndTimestamp <= minCallEndTimestamp)
					{
						continue;
					}

					if (maxCallEndTimestamp != null && callEndTimestamp >= maxCallEndTimestamp)
					{
						continue;
					}

					yield return callLogEntry;

					// Counted only after yield, so skipped rows never count toward the limit.
					itemCount++;

				}
				while (!(maxItems != null && itemCount >= maxItems) && cursor.MoveToNext());
			}
			finally
			{
				// The finally also runs when the caller stops enumerating early.
				cursor?.Close();
				cursor?.Dispose();
			}
		}
	}
}
