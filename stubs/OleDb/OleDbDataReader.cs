// Stand-in for the Jet OLE DB provider's OleDbDataReader over a SQLite reader. Values come back
// as Jet gave them: Jet has no 64-bit integer, so SQLite's Int64 (COUNT, SUM and MAX of integers,
// AutoNumber keys) becomes Int32, and Single and Decimal become Double.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbDataReader
	{
		private readonly OleDbConnection connection;
		private readonly SqliteCommand command;
		private SqliteDataReader reader;	// null once the last row is read or the reader closed
		private readonly string[] names;
		private object[] row;
		private object[] next;
		private bool closed;

		internal OleDbDataReader(OleDbConnection connection, SqliteCommand command, SqliteDataReader reader)
		{
			this.connection = connection;
			this.command = command;
			this.reader = reader;
			names = new string[reader.FieldCount];
			for (int i = 0; i < names.Length; i++)
				names[i] = reader.GetName(i);
			next = Fetch();
			if (this.reader != null)
				connection.OpenReaders.Add(this);
		}

		public bool IsClosed
		{
			get { return closed; }
		}

		public object this[int ordinal]
		{
			get
			{
				if (row == null)
					throw new InvalidOperationException("No data exists for the row/column.");
				return row[ordinal];
			}
		}

		// Column names are matched case-insensitively, as Jet did.
		public object this[string name]
		{
			get
			{
				for (int i = 0; i < names.Length; i++)
				{
					if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
						return this[i];
				}
				throw new IndexOutOfRangeException(name);
			}
		}

		public bool Read()
		{
			if (closed)
				throw new InvalidOperationException("The reader is closed.");
			row = next;
			if (row != null)
				next = Fetch();
			return row != null;
		}

		public void Close()
		{
			closed = true;
			row = null;
			next = null;
			Release();
		}

		// Reads one row ahead, so that the SQLite statement ends, and no longer holds a snapshot
		// of the database, as soon as its last row is read, even if the code never closes it.
		private object[] Fetch()
		{
			if (reader == null)
				return null;
			if (!reader.Read())
			{
				Release();
				return null;
			}
			object[] values = new object[names.Length];
			for (int i = 0; i < values.Length; i++)
				values[i] = JetValue(reader.GetValue(i));
			return values;
		}

		private void Release()
		{
			if (reader == null)
				return;
			reader.Close();
			command.Dispose();
			reader = null;
			connection.OpenReaders.Remove(this);
		}

		private static object JetValue(object value)
		{
			if (value is long)
			{
				long l = (long)value;
				if (l >= int.MinValue && l <= int.MaxValue)
					return (int)l;
			}
			if (value is float)
				return (double)(float)value;
			if (value is decimal)
				return (double)(decimal)value;
			return value;
		}
	}
}
