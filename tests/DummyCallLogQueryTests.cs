using CyveTor.Plugins.Calls.Providers.TimelineSource.Calls;

public class DummyCallLogQueryTests
{
	const long Newest = 1451606400000; // 2016-01-01 00:00 UTC
	const long Hour = 60 * 60 * 1000;

	[Fact]
	public void NewestFirstLimitedAndBounded()
	{
		var limited = DummyCallLogQuery.GetCallLogs(null, null, maxItems: 3).Select(e => e.StartTimestamp);
		Assert.Equal(new[] { Newest, Newest - Hour, Newest - 2 * Hour }, limited);
		Assert.Equal(13, DummyCallLogQuery.GetCallLogs(null, null).Count());

		// The min bound drops the entries that start after it.
		var bounded = DummyCallLogQuery.GetCallLogs(Newest - 2 * Hour, null).ToList();
		Assert.Equal(11, bounded.Count);
		Assert.Equal(Newest - 2 * Hour, bounded[0].StartTimestamp);
	}
}
