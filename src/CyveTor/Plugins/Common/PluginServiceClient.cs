namespace CyveTor.Plugins.Common
{
	/// <summary>
	/// The action and the extra keys that a client and the plug-in services share.
	/// </summary>
	public static class PluginServiceClient
	{
		// Must equal the call log service's IntentFilter action.
		public const string GetCallsAction = "com.oblatix.cyvetor.plugins.calls.calllogservice.calls";

		public const string ResultReceiverExtraKey = "result_receiver";

		public const string CallStartTimestampExtraKey = "call_start_timestamp";

		public const string CallEndTimestampExtraKey = "call_end_timestamp";

		public const string MaxCallsExtraKey = "max_calls";

		public const string ResultExtraKey = "result";

		public const string ServiceErrorExtraKey = "service_error";
	}
}
