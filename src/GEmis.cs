using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CollecterIII {
	/// <summary>
	/// EmSources' Graph: a line over the years for each pollutant of dsEmis that htSelPol holds.
	/// </summary>
	public partial class GEmis : Form {
		public DataSet dsEmis;
		public Hashtable htSelPol;

		public GEmis() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			DataTable table = dsEmis.Tables[0].Clone();
			foreach(DataRow dr in dsEmis.Tables[0].Rows) {
				if(htSelPol[dr["pollutant_id"].ToString()] != null)
					table.ImportRow(dr);
			}
			ultraChart.DataSource = table;
		}

		void OnClose(object sender, EventArgs e) {
			this.Close();
		}
	}
}
