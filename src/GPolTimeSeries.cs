using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CollecterIII {
	/// <summary>
	/// Chart of the emission trend of the categories chosen in a CRFTimeSeries grid: one line per
	/// category over the years, with the years under the x axis. GGHGTimeSeries and GEmis draw
	/// their rows with it too.
	/// </summary>
	public partial class GPolTimeSeries : Form {
		// Set by the caller: the grid's table (category_id, name, one column per year) and the
		// category_ids of the rows to draw, each mapped to "Y".
		public DataSet dsTEmis;
		public Hashtable htCatRowT;

		public GPolTimeSeries() {
			InitializeComponent();
		}

		// Draws the rows whose first column is a key of htCatRowT, in the table's order.
		void OnLoad(object sender, EventArgs e) {
			DataTable table = dsTEmis.Tables[0].Clone();
			foreach(DataRow row in dsTEmis.Tables[0].Rows) {
				if(htCatRowT[row[0].ToString()] != null)
					table.ImportRow(row);
			}
			ultraChart1.DataSource = table;
		}

		void OnClose(object sender, EventArgs e) {
			this.Close();
		}
	}
}
