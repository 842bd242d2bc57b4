/*
 * Generates a fixed set of thirteen incoming call entries for the call timeline, then filters them
 * by a time window and optionally caps how many are returned. GetCallLogs builds the entries from
 * a fixed UTC instant using ToUnixMilliseconds. It orders them newest first and applies the bounds
 * and the cap lazily while the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Provider;

namespace CyveTor.Plugins.Calls.Providers.TimelineSource.Calls
{
	public class DummyCallLogEntry
	{
		public string Number { get; private set; }
		public string NormalizedNumber { get; private set; }
		public string ContactName { get; private set; }
		public int Duration { get; private set; }
		public CallType Type { get; private set; }
		public long StartTimestamp { get; private set; }

		public DummyCallLogEntry( string number, string normalizedNumber, string contactName, int duration, CallType type, long startTimestamp )
		{
			this.Number = number;
			this.NormalizedNumber = normalizedNumber;
			this.ContactName = contactName;
			this.Duration = duration;
			this.Type = type;
			this.StartTimestamp = startTimestamp;
		}
	}

	public class DummyCallLogQuery
	{
		public static IEnumerable<DummyCallLogEntry> GetCallLogs( long? minCallEndTimestamp, long? maxCallEndTimestamp, int? maxItems = null, bool excludeNoDurationCalls = true )
		{
			// Entry i starts (13 - i) hours before 2016-01-01 UTC, so i = 13 starts exactly at
			// that instant and i = 1 starts twelve hours earlier.
			var entries = Enumerable.Range( 1, 13 ).Select( i => new DummyCallLogEntry( "xxx xxx xxx", "xxx xxx xxx", "Mark", 1, CallType.Incoming, ToUnixMilliseconds( new DateTime( 2016, 1, 1, 0, 0, 0, DateTimeKind.Utc ) ) - ( 13 - i ) * 60 * 60 * 1000 ) ).OrderByDescending( entry => entry.StartTimestamp ).Where( delegate( DummyCallLogEntry entry )
			{
				// A null bound skips its check. Otherwise an entry is dropped when it starts at or
				// before the min bound.
				if( minCallEndTimestamp != null && entry.StartTimestamp <= minCallEndTimestamp )
					return false;
				// The end time is the start plus Duration times 1000, so a 1-unit call starting at
				// t ends at t + 1000, and it is dropped when that end is at or past the max bound.
				if( maxCallEndTimestamp != null && ( entry.StartTimestamp + ( entry.Duration * 1000 ) ) >= maxCallEndTimestamp )
					return false;
				return true;
			} );
			// Take runs after filtering, so maxItems keeps the newest entries that passed the
			// bounds.
			foreach( var entry in maxItems != null
				? entries.Take( maxItems.Value )
				: entries )
				yield return entry;
		}

		internal static long ToUnixMilliseconds( DateTime from )
		{
			// Only UTC values are converted, and any other Kind throws.
			if( from.Kind == DateTimeKind.Utc )
			{
				var timeSpan = ( from - new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc ) );
				return Convert.ToInt64( timeSpan.TotalMilliseconds );
			}

			throw new ArgumentException();
		}
	}
}
