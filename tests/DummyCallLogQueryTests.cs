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

		// The bounds keep the entries inside them: the newest ends a second after the max.
		var bounded = DummyCallLogQuery.GetCallLogs(Newest - 3 * Hour, Newest).Select(e => e.StartTimestamp);
		Assert.Equal(new[] { Newest - Hour, Newest - 2 * Hour }, bounded);
	}
}
