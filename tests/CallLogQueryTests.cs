using CyveTor.Plugins.Calls.Providers.TimelineSource.Calls;

public class CallLogQueryTests
{
	// Each call ends at date + duration * 1000.
	const string Calls = @"INSERT INTO calls (number, normalized_number, name, duration, type, date) VALUES
		('1', '+1', 'Late', 10, 1, 5000000),
		('2', '+2', 'Early', 10, 1, 2000000),
		('3', '+3', 'Silent', 0, 1, 3000000),
		('4', '+4', 'AtMin', 10, 1, 990000),
		('5', '+5', 'AtMax', 10, 1, 5990000),
		('6', '+6', 'Middle', 10, 1, 4000000);";

	static string[] Names(IEnumerable<CallLogEntry> entries) => entries.Select(e => e.ContactName).ToArray();

	/// <summary>
	/// AtMin ends exactly at 1000000 and AtMax exactly at 6000000 (5990000 + 10 * 1000), so both
	/// fall outside; Silent has zero duration, and is kept only when excludeNoDurationCalls is
	/// false.
	/// </summary>
	[Fact]
	public void CallsEndingStrictlyBetweenTheBoundsOldestFirstLimited()
	{
		Device.Start(Calls);
		Assert.Equal(new[] { "Early", "Middle", "Late" }, Names(CallLogQuery.GetCallLogs(1000000, 6000000)));
		Assert.Equal(new[] { "Early", "Middle" }, Names(CallLogQuery.GetCallLogs(1000000, 6000000, maxItems: 2)));
		Assert.Equal(new[] { "Early", "Silent", "Middle", "Late" }, Names(CallLogQuery.GetCallLogs(1000000, 6000000, excludeNoDurationCalls: false)));
	}

	[Fact]
	public void UncachedNameComesFromTheAddressBook()
	{
		// Neither call has a cached name: the first takes Bob from phone_lookup, and the second,
		// matching no contact, stays null.
		Device.Start(@"INSERT INTO calls (number, duration, type, date) VALUES ('555-0102', 60, 1, 1000), ('555-0199', 60, 1, 2000);
			INSERT INTO phone_lookup (_id, display_name, number) VALUES (7, 'Bob', '555-0102');");
		var entries = CallLogQuery.GetCallLogs(null, 10000000).ToList();
		Assert.Equal(new[] { "555-0102", "555-0199" }, entries.Select(e => e.Number));
		Assert.Equal(new[] { "Bob", null }, Names(entries));
	}
}
