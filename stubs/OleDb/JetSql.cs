// Part of the stand-in for the Jet OLE DB provider: rewrites the Jet SQL that the program uses
// into SQLite SQL. Only what SQLite does not take as it is gets rewritten; string literals are
// never touched.
using System.Collections.Generic;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		public static string Translate(string sql)
		{
			List<string> t = Tokenize(sql);
			FunctionsAndBooleans(t);
			DeleteAlias(t);
			DerivedTableAlias(t);
			return string.Concat(t.ToArray());
		}

		// MID(s,a,b) -> substr(s,a,b), LEN(s) -> length(s), LEFT(s,n) -> substr(s,1,n).
		// "= Yes" and "= True" -> "<> 0", "= No" and "= False" -> "= 0" (and the reverse for
		// "<>"): Access stores True as -1, so a flag is compared as non-zero.
		private static void FunctionsAndBooleans(List<string> t)
		{
			Stack<bool> parens = new Stack<bool>();	// true: a LEFT( still waiting for its first comma
			bool left = false;
			for (int i = 0; i < t.Count; i++)
			{
				int next = Next(t, i);
				if (IsWord(t[i]) && next >= 0 && t[next] == "(")
				{
					if (Is(t[i], "MID"))
						t[i] = "substr";
					else if (Is(t[i], "LEN"))
						t[i] = "length";
					else if (Is(t[i], "LEFT"))
					{
						t[i] = "substr";
						left = true;
					}
				}
				else if (t[i] == "(")
				{
					parens.Push(left);
					left = false;
				}
				else if (t[i] == ")")
				{
					if (parens.Count > 0)
						parens.Pop();
				}
				else if (t[i] == "," && parens.Count > 0 && parens.Peek())
				{
					t[i] = ",1,";
					parens.Pop();
					parens.Push(false);
				}
				else if ((t[i] == "=" || t[i] == "<>") && next >= 0 && IsBoolean(t[next]))
				{
					bool yes = Is(t[next], "Yes") || Is(t[next], "True");
					t[i] = yes == (t[i] == "=") ? "<>" : "=";
					t[next] = "0";
				}
			}
		}

		// "DELETE FROM table alias WHERE alias.col ..." -> "DELETE FROM table WHERE col ...".
		private static void DeleteAlias(List<string> t)
		{
			int delete = Next(t, -1);
			if (delete < 0 || !Is(t[delete], "DELETE"))
				return;
			int from = Next(t, delete);
			if (from < 0 || !Is(t[from], "FROM"))
				return;
			int table = Next(t, from);
			int alias = table < 0 ? -1 : Next(t, table);
			if (alias >= 0 && Is(t[alias], "AS"))
			{
				t[alias] = "";
				alias = Next(t, alias);
			}
			if (alias < 0 || !IsWord(t[alias]) || Is(t[alias], "WHERE"))
				return;
			string name = t[alias];
			t[alias] = "";
			for (int i = alias + 1; i < t.Count - 1; i++)
			{
				if (Is(t[i], name) && t[i + 1] == ".")
				{
					t[i] = "";
					t[i + 1] = "";
				}
			}
		}

		// Jet lets a query name the columns of an unnamed derived table "FROM (SELECT ...)" by
		// an alias used inside it. Such a derived table gets the first alias that the outer query
		// uses, so "SELECT a.x FROM (SELECT a.x FROM T a)" becomes "... FROM (...) a".
		private static void DerivedTableAlias(List<string> t)
		{
			for (int i = 0; i < t.Count; i++)
			{
				if (!Is(t[i], "FROM"))
					continue;
				int open = Next(t, i);
				if (open < 0 || t[open] != "(")
					continue;
				int select = Next(t, open);
				if (select < 0 || !Is(t[select], "SELECT"))
					continue;
				int close = Match(t, open);
				int after = Next(t, close);
				if (after >= 0 && IsWord(t[after]) && !IsClause(t[after]))
					continue;
				string qualifier = OuterQualifier(t, open, close);
				if (qualifier != null)
					t.Insert(close + 1, " " + qualifier);
			}
		}

		// The first "name." in the query that encloses the derived table t[open..close].
		private static string OuterQualifier(List<string> t, int open, int close)
		{
			int start = 0;
			int end = t.Count - 1;
			int depth = 0;
			for (int i = open - 1; i >= 0; i--)
			{
				if (t[i] == ")")
					depth++;
				else if (t[i] == "(")
				{
					if (depth == 0)
					{
						start = i;
						end = Match(t, i);
						break;
					}
					depth--;
				}
			}
			for (int i = start; i < end; i++)
			{
				if (i >= open && i <= close)
					continue;
				if (IsWord(t[i]) && t[i + 1] == ".")
					return t[i];
			}
			return null;
		}

		private static int Match(List<string> t, int open)
		{
			int depth = 0;
			for (int i = open; i < t.Count; i++)
			{
				if (t[i] == "(")
					depth++;
				else if (t[i] == ")" && --depth == 0)
					return i;
			}
			return t.Count - 1;
		}

		// Index of the next token after i that is not blank, or -1.
		private static int Next(List<string> t, int i)
		{
			for (i++; i < t.Count; i++)
			{
				if (t[i].Trim().Length > 0)
					return i;
			}
			return -1;
		}

		private static bool Is(string token, string word)
		{
			return string.Equals(token, word, StringComparison.OrdinalIgnoreCase);
		}

		private static bool IsWord(string token)
		{
			return token.Length > 0 && (char.IsLetter(token[0]) || token[0] == '_');
		}

		private static bool IsBoolean(string token)
		{
			return Is(token, "Yes") || Is(token, "No") || Is(token, "True") || Is(token, "False");
		}

		private static bool IsClause(string token)
		{
			foreach (string word in new string[] { "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "INNER", "LEFT", "RIGHT", "JOIN", "ON" })
			{
				if (Is(token, word))
					return true;
			}
			return false;
		}

		// Splits into words, quoted literals, runs of blanks, the operators "<>", "<=", ">=",
		// and single characters.
		private static List<string> Tokenize(string sql)
		{
			List<string> tokens = new List<string>();
			int i = 0;
			while (i < sql.Length)
			{
				int start = i;
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					// A doubled quote inside a literal stands for one quote.
					for (i++; i < sql.Length; i++)
					{
						if (sql[i] == c)
						{
							if (i + 1 < sql.Length && sql[i + 1] == c)
								i++;
							else
								break;
						}
					}
					i++;
				}
				else if (char.IsLetterOrDigit(c) || c == '_')
				{
					while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_'))
						i++;
				}
				else if (char.IsWhiteSpace(c))
				{
					while (i < sql.Length && char.IsWhiteSpace(sql[i]))
						i++;
				}
				else if (i + 1 < sql.Length && (c == '<' && (sql[i + 1] == '>' || sql[i + 1] == '=') || c == '>' && sql[i + 1] == '='))
					i += 2;
				else
					i++;
				tokens.Add(sql.Substring(start, Math.Min(i, sql.Length) - start));
			}
			return tokens;
		}
	}
}
