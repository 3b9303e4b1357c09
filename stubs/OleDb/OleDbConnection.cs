// Stand-in for the Jet OLE DB provider's OleDbConnection, on SQLite through Mono.Data.Sqlite.
// A Jet connection string names a .mdb file that is in fact a SQLite database; one with
// "Extended Properties=dBase III" names a folder whose .dbf files are read into an in-memory
// SQLite database.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		private readonly string connectionString;
		private string walDatabase;	// the database file, once it is in WAL mode
		internal SqliteConnection Sqlite;
		internal readonly List<OleDbDataReader> OpenReaders = new List<OleDbDataReader>();

		public OleDbConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public ConnectionState State
		{
			get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		public void Open()
		{
			string path = DataSource(connectionString);
			string extended = Property(connectionString, "Extended Properties");
			if (extended != null && extended.StartsWith("dBase", StringComparison.OrdinalIgnoreCase))
			{
				SqliteConnection memory = new SqliteConnection("Data Source=:memory:");
				memory.Open();
				try
				{
					DBaseFolder.Load(memory, path);
				}
				catch
				{
					memory.Dispose();
					throw;
				}
				Sqlite = memory;
				return;
			}

			// In WAL mode a reader left open does not block writes from another connection.
			// NORMAL synchronisation is safe with WAL and spares a flush to disk on each of the many
			// one-row transactions.
			SqliteConnection file = OpenFile(path);
			walDatabase = null;
			try
			{
				using (SqliteCommand command = new SqliteCommand("PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL", file))
					command.ExecuteNonQuery();
				walDatabase = path;
			}
			catch (SqliteException ex)
			{
				// Jet refused a file that is no database when it was first read, so the first
				// query reports it.
				if (ex.ErrorCode != SQLiteErrorCode.NotADatabase)
				{
					file.Dispose();
					throw;
				}
			}
			Sqlite = file;
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(Sqlite.BeginTransaction());
		}

		// Closes the readers the code left open, then the database (which rolls back a transaction
		// left pending).
		public void Close()
		{
			if (Sqlite == null)
				return;
			foreach (OleDbDataReader reader in OpenReaders.ToArray())
				reader.Close();
			Sqlite.Dispose();
			Sqlite = null;

			// SQLite empties and deletes the WAL when its last connection closes. While other
			// connections stay open it is emptied into the database here, so that the file can be
			// copied, replaced or deleted afterwards.
			if (walDatabase != null && File.Exists(walDatabase + "-wal"))
			{
				using (SqliteConnection file = OpenFile(walDatabase))
				using (SqliteCommand command = new SqliteCommand("PRAGMA wal_checkpoint(TRUNCATE)", file))
					command.ExecuteNonQuery();
			}
		}

		public void Dispose()
		{
			Close();
		}

		// "Default" and "Full" keep Mono.Data.Sqlite from running PRAGMAs on open: they would fail
		// on a file that is no database, and its journal modes do not include WAL.
		private static SqliteConnection OpenFile(string path)
		{
			SqliteConnection file = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Journal Mode=Default;Synchronous=Full");
			file.Open();
			return file;
		}

		// The Data Source of a Jet connection string, with the Windows separators the code
		// writes turned into this system's.
		internal static string DataSource(string connectionString)
		{
			string path = Property(connectionString, "Data Source");
			if (Path.DirectorySeparatorChar != '\\')
				path = path.Replace('\\', '/');
			return path;
		}

		private static string Property(string connectionString, string key)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object value;
			return builder.TryGetValue(key, out value) ? (string)value : null;
		}
	}
}
