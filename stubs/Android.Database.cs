// Stands in for Android's Android.Database: a cursor over the rows that a query read.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Database
{
	public interface ICursor : IDisposable
	{
		int Count { get; }
		bool MoveToFirst();
		bool MoveToNext();
		int GetColumnIndex(string columnName);
		string GetString(int columnIndex);
		int GetInt(int columnIndex);
		long GetLong(int columnIndex);
		void Close();
	}

	internal class Cursor : ICursor
	{
		private readonly string[] m_Columns;
		private readonly List<object[]> m_Rows;
		private int m_Position = -1;

		public Cursor(string[] columns, List<object[]> rows)
		{
			m_Columns = columns;
			m_Rows = rows;
		}

		public int Count => m_Rows.Count;

		public bool MoveToFirst()
		{
			m_Position = 0;
			return m_Position < Count;
		}

		public bool MoveToNext()
		{
			m_Position = Math.Min(m_Position + 1, Count);
			return m_Position < Count;
		}

		// -1 for a column that is not there; reading that index throws.
		public int GetColumnIndex(string columnName)
		{
			return Array.IndexOf(m_Columns, columnName);
		}

		public string GetString(int columnIndex)
		{
			var value = m_Rows[m_Position][columnIndex];
			return value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public int GetInt(int columnIndex)
		{
			return (int)GetLong(columnIndex);
		}

		public long GetLong(int columnIndex)
		{
			var value = m_Rows[m_Position][columnIndex];
			return value is DBNull ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Empty here, so rows stay readable after Close, unlike Android.
		/// </summary>
		public void Close()
		{
		}

		public void Dispose()
		{
		}
	}
}
