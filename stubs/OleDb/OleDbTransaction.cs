// Stand-in for the Jet OLE DB provider's OleDbTransaction: a SQLite transaction.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbTransaction
	{
		internal readonly SqliteTransaction Sqlite;

		internal OleDbTransaction(SqliteTransaction transaction)
		{
			Sqlite = transaction;
		}

		public void Commit()
		{
			Sqlite.Commit();
		}

		public void Rollback()
		{
			Sqlite.Rollback();
		}
	}
}
