// Stands in for Android's Android.Content. The device's call log and contacts providers are
// tables in a SQLite database that the host names by connection string.
// Android binds selection arguments as text, and SQLite finds any computed number smaller than
// any text; this stand-in binds an argument that reads as a whole number as a number instead.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Database;
using Android.OS;
using Android.Provider;
using Microsoft.Data.Sqlite;
using Uri = Android.Net.Uri;

namespace Android.Content
{
	public class Context
	{
		public Context(string deviceDatabase)
		{
			ContentResolver = new ContentResolver(deviceDatabase);
		}

		public Context ApplicationContext => this;

		public ContentResolver ContentResolver { get; }

		// Runs the IntentService that the explicit intent names, on the calling thread.
		public void StartService(Intent intent)
		{
			var service = (IntentService)Activator.CreateInstance(intent.ServiceType);
			service.HandleIntent(intent);
		}
	}

	public class Intent
	{
		public Intent(Context packageContext, Type serviceType)
		{
			ServiceType = serviceType;
		}

		internal Type ServiceType { get; }

		public string Action { get; set; }

		public Bundle Extras { get; } = new Bundle();

		public void PutExtra(string name, object value)
		{
			Extras.Put(name, value);
		}

		public object GetParcelableExtra(string name)
		{
			return Extras.Get<object>(name);
		}
	}

	public class ContentResolver
	{
		// Kept open so that an in-memory device database lives as long as the resolver.
		private readonly SqliteConnection m_Connection;

		internal ContentResolver(string deviceDatabase)
		{
			m_Connection = new SqliteConnection(deviceDatabase);
			m_Connection.Open();
			using (var command = m_Connection.CreateCommand())
			{
				command.CommandText =
					"CREATE TABLE IF NOT EXISTS calls (number TEXT, normalized_number TEXT, name TEXT, duration INTEGER, type INTEGER, date INTEGER);" +
					"CREATE TABLE IF NOT EXISTS phone_lookup (_id INTEGER PRIMARY KEY, display_name TEXT, number TEXT);";
				command.ExecuteNonQuery();
			}
		}

		public ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			var clauses = new List<string>();
			using (var command = m_Connection.CreateCommand())
			{
				var address = uri.ToString();
				var lookupPrefix = ContactsContract.PhoneLookup.ContentFilterUri + "/";
				string table;
				if (address == CallLog.Calls.ContentUri.ToString())
				{
					table = "calls";
				}
				else if (address.StartsWith(lookupPrefix, StringComparison.Ordinal))
				{
					table = "phone_lookup";
					clauses.Add("number = @number");
					command.Parameters.AddWithValue("@number", System.Uri.UnescapeDataString(address.Substring(lookupPrefix.Length)));
				}
				else
				{
					throw new ArgumentException("Unknown URI " + uri);
				}

				if (!String.IsNullOrEmpty(selection))
				{
					// Each "?" mark takes the next selection argument.
					var mark = 0;
					clauses.Add("(" + Regex.Replace(selection, @"\?", match => "@arg" + mark++) + ")");
				}

				for (var i = 0; i < (selectionArgs?.Length ?? 0); i++)
				{
					object value = long.TryParse(selectionArgs[i], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var number) ? number : selectionArgs[i];
					command.Parameters.AddWithValue("@arg" + i, value);
				}

				command.CommandText = "SELECT " + String.Join(", ", projection) + " FROM " + table +
					(clauses.Count > 0 ? " WHERE " + String.Join(" AND ", clauses) : "") +
					(String.IsNullOrEmpty(sortOrder) ? "" : " ORDER BY " + sortOrder);

				using (var reader = command.ExecuteReader())
				{
					var columns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
					var rows = new List<object[]>();
					while (reader.Read())
					{
						var row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}

					return new Cursor(columns, rows);
				}
			}
		}
	}
}
