using Android.App;
using Android.Content;
using Microsoft.Data.Sqlite;

// The tests share the static Application.Context.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Device
{
	// Makes a fresh device database, filled with the SQL, the application's context.
	public static Context Start(string sql)
	{
		var database = "Data Source=" + Guid.NewGuid() + ";Mode=Memory;Cache=Shared";
		var context = new Context(database);
		using (var connection = new SqliteConnection(database))
		{
			connection.Open();
			var command = connection.CreateCommand();
			command.CommandText = sql;
			command.ExecuteNonQuery();
		}
		Application.Context = context;
		return context;
	}
}
