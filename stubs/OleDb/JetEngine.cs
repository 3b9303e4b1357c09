// Stand-in for the JRO.JetEngine COM object that compacted a Jet database into a new file. The
// database is a SQLite file here, so the compacted copy is written with VACUUM INTO.
using System.Data.OleDb;

namespace JRO
{
	public class JetEngine
	{
		// Both arguments are Jet connection strings; the target's Data Source must not exist yet.
		public void CompactDatabase(string sourceConnection, string targetConnection)
		{
			OleDbConnection source = new OleDbConnection(sourceConnection);
			source.Open();
			try
			{
				OleDbCommand command = new OleDbCommand("VACUUM INTO ?", source);
				command.Parameters.AddWithValue("?", OleDbConnection.DataSource(targetConnection));
				command.ExecuteNonQuery();
			}
			finally
			{
				source.Close();
			}
		}
	}
}
