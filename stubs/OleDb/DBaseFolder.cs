// Part of the stand-in for the Jet OLE DB provider: its dBase III driver. Jet saw a folder as a
// database and each .dbf file in it as a table; here each file is read into a table of the same
// name in an in-memory SQLite database, which the SQL then selects from.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class DBaseFolder
	{
		private static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");

		public static void Load(SqliteConnection database, string folder)
		{
			foreach (string file in Directory.GetFiles(folder))
			{
				if (string.Equals(Path.GetExtension(file), ".dbf", StringComparison.OrdinalIgnoreCase))
					LoadTable(database, file);
			}
		}

		// dBase III: a 32-byte header (record count at 4, header length at 8, record length at 10),
		// 32-byte field descriptors (name at 0, type at 11, length at 16) ended by 0x0D, then the
		// records, each a deletion flag ('*' = deleted) followed by the fields as text, read here
		// as Latin-1.
		private static void LoadTable(SqliteConnection database, string file)
		{
			byte[] data = File.ReadAllBytes(file);
			int count = BitConverter.ToInt32(data, 4);
			int headerLength = BitConverter.ToUInt16(data, 8);
			int recordLength = BitConverter.ToUInt16(data, 10);
			List<string> names = new List<string>();
			List<char> types = new List<char>();
			List<int> lengths = new List<int>();
			for (int at = 32; data[at] != 0x0D; at += 32)
			{
				string name = Latin1.GetString(data, at, 11);
				names.Add(name.Substring(0, (name + "\0").IndexOf('\0')));
				types.Add((char)data[at + 11]);
				lengths.Add(data[at + 16]);
			}

			StringBuilder create = new StringBuilder();
			StringBuilder insert = new StringBuilder();
			for (int f = 0; f < names.Count; f++)
			{
				create.Append(f == 0 ? "" : ", ").Append(Quote(names[f])).Append(' ').Append(SqlType(types[f]));
				insert.Append(f == 0 ? "?" : ", ?");
			}
			string table = Quote(Path.GetFileNameWithoutExtension(file));
			using (SqliteCommand command = new SqliteCommand("CREATE TABLE " + table + " (" + create + ")", database))
				command.ExecuteNonQuery();

			using (SqliteTransaction transaction = database.BeginTransaction())
			{
				for (int r = 0; r < count; r++)
				{
					int at = headerLength + r * recordLength;
					if (data[at] == '*')
						continue;
					at++;
					using (SqliteCommand command = new SqliteCommand("INSERT INTO " + table + " VALUES (" + insert + ")", database, transaction))
					{
						for (int f = 0; f < names.Count; f++)
						{
							SqliteParameter parameter = new SqliteParameter();
							parameter.Value = Value(types[f], Latin1.GetString(data, at, lengths[f]));
							command.Parameters.Add(parameter);
							at += lengths[f];
						}
						command.ExecuteNonQuery();
					}
				}
				transaction.Commit();
			}
		}

		private static string SqlType(char type)
		{
			switch (type)
			{
				case 'N':
				case 'F':
					return "DOUBLE";
				case 'L':
					return "BIT";
				default:
					return "TEXT";
			}
		}

		// Character fields lose their trailing blanks; numbers are Double and logicals Boolean, a
		// blank one being NULL; dates stay as their text (yyyymmdd).
		private static object Value(char type, string text)
		{
			switch (type)
			{
				case 'N':
				case 'F':
					double number;
					if (double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
						return number;
					return DBNull.Value;
				case 'L':
					if ("TtYy".IndexOf(text[0]) >= 0)
						return true;
					if ("FfNn".IndexOf(text[0]) >= 0)
						return false;
					return DBNull.Value;
				case 'D':
					return text.Trim().Length == 0 ? (object)DBNull.Value : text.Trim();
				default:
					return text.TrimEnd(' ');
			}
		}

		private static string Quote(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}
	}
}
