using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using CyveTor.Plugins.Calls.Providers.TimelineSource.Calls;
using CyveTor.Plugins.Common;
using Newtonsoft.Json;

namespace CyveTor.Plugins.Calls
{
	/// <summary>
	/// Exported so other apps can bind, but only callers holding the plugin permission may start
	/// it.
	/// </summary>
	[Service (
		Exported = true,
		Label = "CyveTor Call Log Service",
		Permission = "com.oblatix.cyvetor.plugins.permission")]
	[IntentFilter(new[] { "com.oblatix.cyvetor.plugins.calls.calllogservice.calls" })]
	public class CyveTorCallLogService : IntentService
	{
		// Every outcome, success or failure, is reported through the caller's result receiver;
		// nothing is returned directly.
		protected override void OnHandleIntent(Intent intent)
		{
			var bundle = new Bundle();
			ResultReceiver resultReceiver = null;
			do
			{
				Exception exception = null;
				try
				{
					// Read first so that even a wrong action or missing extra can still be
					// reported back as an error.
					resultReceiver = (ResultReceiver)intent.GetParcelableExtra(PluginServiceClient.ResultReceiverExtraKey);

					if (intent.Action != PluginServiceClient.GetCallsAction)
					{
						throw new MissingMethodException(intent.Action ?? "");
					}

					long? callStartTimestamp = null;
					var callStartTimestampValue = intent.Extras.GetLong(PluginServiceClient.CallStartTimestampExtraKey);
					// Zero or negative means no lower bound on call end time.
					if (callStartTimestampValue > 0)
					{
						callStartTimestamp = callStartTimestampValue;
					}

					var callEndTimestamp = intent.Extras.GetLong(PluginServiceClient.CallEndTimestampExtraKey);
					// An end time is required; a missing extra reads as zero and is rejected here.
					if (callEndTimestamp <= 0)
					{
						throw new ArgumentNullException(PluginServiceClient.CallEndTimestampExtraKey);
					}

					int? maxCalls = null;
					var maxCallsValue = intent.Extras.GetInt(PluginServiceClient.MaxCallsExtraKey);
					// Zero or negative means no limit on the number of calls.
					if (maxCallsValue > 0)
					{
						maxCalls = maxCallsValue;
					}

					var callLogEntries = CallLogQuery.GetCallLogs(minCallEndTimestamp: callStartTimestamp,
						maxCallEndTimestamp: callEndTimestamp,
						maxItems: maxCalls,
						excludeNoDurationCalls: true);

					// ToArray forces the lazy query to run inside this try, so query failures
					// become error results.
					bundle.PutString(PluginServiceClient.ResultExtraKey, JsonConvert.SerializeObject(callLogEntries.ToArray()));
				}
				catch (Exception e)
				{
					exception = e;
				}

				try
				{
					if (exception != null)
					{
						bundle.PutString(
							PluginServiceClient.ServiceErrorExtraKey,
							JsonConvert.SerializeObject(
								PluginServiceError.Create(exception)));
					}
				}
				catch (Exception)
				{
					// If the error itself cannot be serialized, the caller gets no reply at all.
					return;
				}

				if (resultReceiver != null)
				{
					// Ok carries the result JSON; Canceled carries the serialized error.
					resultReceiver.Send(
						exception == null ? Result.Ok : Result.Canceled,
						bundle);
				}
			} while (false);
		}
	}
}
