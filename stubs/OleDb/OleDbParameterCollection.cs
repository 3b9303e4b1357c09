// Stand-in for the Jet OLE DB provider's OleDbParameterCollection. OLE DB binds '?' markers by
// position, so only the values are kept, in the order they were added; the names are ignored.
using System.Collections.Generic;

namespace System.Data.OleDb
{
	public sealed class OleDbParameterCollection
	{
		internal readonly List<object> Values = new List<object>();

		public void AddWithValue(string parameterName, object value)
		{
			Values.Add(value);
		}
	}
}
