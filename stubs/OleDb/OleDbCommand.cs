// Stand-in for the Jet OLE DB provider's OleDbCommand: runs the Jet SQL, translated by JetSql,
// as a SQLite command.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbCommand
	{
		private readonly string commandText;
		private readonly OleDbConnection connection;
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			commandText = cmdText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		public OleDbTransaction Transaction { get; set; }

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand command = CreateCommand();
			try
			{
				return new OleDbDataReader(connection, command, command.ExecuteReader());
			}
			catch
			{
				command.Dispose();
				throw;
			}
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = CreateCommand())
				return command.ExecuteNonQuery();
		}

		private SqliteCommand CreateCommand()
		{
			SqliteCommand command = new SqliteCommand(JetSql.Translate(commandText), connection.Sqlite);
			if (Transaction != null)
				command.Transaction = Transaction.Sqlite;
			// Parameters without a name are bound to the '?' markers in order.
			foreach (object value in parameters.Values)
			{
				SqliteParameter parameter = new SqliteParameter();
				parameter.Value = value;
				command.Parameters.Add(parameter);
			}
			return command;
		}
	}
}
