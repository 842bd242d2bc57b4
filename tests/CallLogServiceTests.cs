using Android.App;
using Android.Content;
using Android.OS;
using CyveTor.Plugins.Calls;
using CyveTor.Plugins.Common;

public class CallLogServiceTests
{
	class Receiver : ResultReceiver
	{
		public Result Code;
		public Bundle? Data;

		protected override void OnReceiveResult(Result resultCode, Bundle resultData)
		{
			Code = resultCode;
			Data = resultData;
		}
	}

	/// <summary>
	/// The service runs on this thread, so the receiver is already filled on return; a null end
	/// leaves that extra out.
	/// </summary>
	static Receiver Request(string action, long? end)
	{
		var context = Device.Start("INSERT INTO calls (number, normalized_number, name, duration, type, date) VALUES ('555-0101', '+15550101', 'Alice', 60, 1, 1000);");
		var intent = new Intent(context, typeof(CyveTorCallLogService)) { Action = action };
		if (end != null)
		{
			intent.PutExtra(PluginServiceClient.CallEndTimestampExtraKey, end.Value);
		}
		var receiver = new Receiver();
		intent.PutExtra(PluginServiceClient.ResultReceiverExtraKey, receiver);
		context.StartService(intent);
		return receiver;
	}

	[Fact]
	public void AnswersOkWithTheCalls()
	{
		var receiver = Request(PluginServiceClient.GetCallsAction, 100000);
		Assert.Equal(Result.Ok, receiver.Code);
		Assert.Equal(@"[{""Number"":""555-0101"",""NormalizedNumber"":""+15550101"",""ContactName"":""Alice"",""Duration"":60,""Type"":1,""StartTimestamp"":1000}]",
			receiver.Data!.GetString(PluginServiceClient.ResultExtraKey));
	}

	/// <summary>
	/// An unknown action and a missing end timestamp both come back Canceled, with the exception's
	/// type name in the error JSON rather than a result.
	/// </summary>
	[Theory]
	[InlineData("other.action", 100000L, "MissingMethodException")]
	[InlineData(PluginServiceClient.GetCallsAction, null, "ArgumentNullException")]
	public void AnswersCanceledWithTheError(string action, long? end, string errorType)
	{
		var receiver = Request(action, end);
		Assert.Equal(Result.Canceled, receiver.Code);
		Assert.Contains(@"""Type"":""" + errorType + @"""", receiver.Data!.GetString(PluginServiceClient.ServiceErrorExtraKey));
	}
}
