// Plays the host's part: asks the call log service for the calls of a device database filled
// from a SQL file, and prints what its result receiver gets.
// Usage: CallLogRequest DEVICE.sql END [START] [MAX]
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using CyveTor.Plugins.Calls;
using CyveTor.Plugins.Common;
using Microsoft.Data.Sqlite;

var device = "Data Source=device;Mode=Memory;Cache=Shared";
var context = new Context(device);
using (var connection = new SqliteConnection(device))
{
	connection.Open();
	var command = connection.CreateCommand();
	command.CommandText = File.ReadAllText(args[0]);
	command.ExecuteNonQuery();
}
Application.Context = context;

var intent = new Intent(context, typeof(CyveTorCallLogService)) { Action = PluginServiceClient.GetCallsAction };
intent.PutExtra(PluginServiceClient.CallEndTimestampExtraKey, long.Parse(args[1]));
if (args.Length > 2)
{
	intent.PutExtra(PluginServiceClient.CallStartTimestampExtraKey, long.Parse(args[2]));
}
if (args.Length > 3)
{
	intent.PutExtra(PluginServiceClient.MaxCallsExtraKey, int.Parse(args[3]));
}
intent.PutExtra(PluginServiceClient.ResultReceiverExtraKey, new PrintingReceiver());
context.StartService(intent);

class PrintingReceiver : ResultReceiver
{
	protected override void OnReceiveResult(Result resultCode, Bundle resultData)
	{
		Console.WriteLine(resultCode);
		Console.WriteLine(resultData.GetString(resultCode == Result.Ok ? PluginServiceClient.ResultExtraKey : PluginServiceClient.ServiceErrorExtraKey));
	}
}
