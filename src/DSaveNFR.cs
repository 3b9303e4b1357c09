using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using Infragistics.Win.UltraWinGrid;

namespace CollecterIII {
	/// <summary>
	/// Writes the NFR grid of parent (an EmNFR window) for the year chosen here to
	/// Globals.fileName: a '#' header, then one "ISO2;YEAR;NFR;POLLUTANT;EMISSION;" line per grid
	/// row and pollutant column. The emission comes from parent.htEmis; a notation key in NFR_Na
	/// (parent.GetNA) takes its place, and "NE" stands where there is neither.
	/// </summary>
	public partial class DSaveNFR : Form {
		OleDbConnection conn = Globals.conn;
		public EmNFR parent;

		public DSaveNFR() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			fName.Text = Globals.fileName;
			OleDbCommand cmd = null;
			OleDbDataReader dataReader = null;
			try {
				// Newest first, so the default is the newest year, as in EmNFR.
				cmd = new OleDbCommand("SELECT coll_year FROM Years ORDER BY coll_year DESC",conn);
				dataReader = cmd.ExecuteReader();
				while(dataReader.Read())
					yearCombo.Items.Add(dataReader[0].ToString());
				dataReader.Close();
			}
			catch(Exception ex) {
				string msg = ex.Message;
				MessageBox.Show(msg,"Collecter",MessageBoxButtons.OK);
				return;
			}
			if(yearCombo.Items.Count > 0)
				yearCombo.SelectedIndex = 0;
		}

		void OnSave(object sender, EventArgs e) {
			if(yearCombo.SelectedItem == null) {
				MessageBox.Show("Select year.","Collecter",MessageBoxButtons.OK);
				return;
			}
			string stYear = yearCombo.SelectedItem.ToString();
			string country_code = "";
			OleDbCommand cmd = null;
			OleDbDataReader dataReader = null;
			try {
				cmd = new OleDbCommand("SELECT texts FROM Strings WHERE name='CC'",conn);
				dataReader = cmd.ExecuteReader();
				if(dataReader.Read())
					country_code = dataReader[0].ToString();
				dataReader.Close();
			}
			catch(Exception ex) {
				string msg = ex.Message;
				MessageBox.Show(msg,"Collecter",MessageBoxButtons.OK);
				return;
			}

			StreamWriter sw = new StreamWriter(Globals.fileName);
			this.Cursor = Cursors.WaitCursor;
			sw.WriteLine("# UNECE LRTAP Report");
			sw.WriteLine("# Country (as ISO2 code) : " + country_code);
			sw.WriteLine("# Date : " + DateTime.Now.ToString().Substring(0,10));
			sw.WriteLine("# Year of emission : " + stYear);
			sw.WriteLine("# Version : 1.0");
			sw.WriteLine("# ISO2;YEAR;NFR;POLLUTANT;EMISSION");
			UltraGridBand band = parent.ultraGrid.DisplayLayout.Bands[0];
			foreach(UltraGridRow r in parent.ultraGrid.DisplayLayout.Rows) {
				// Cells 0 and 1 are the calculation category and its NFR code; the pollutant
				// columns follow from index 3, keyed by pollutant_id.
				string category_id = r.Cells[0].Value.ToString();
				string stNFR = r.Cells[1].Value.ToString();
				for(int i = 3; i < r.Cells.Count; i++) {
					string key = band.Columns[i].Key;
					string stValue = parent.GetNA(category_id,key);
					if(stValue == "") {
						object em = parent.htEmis[stYear + "|" + category_id + "|" + key];
						stValue = (em == null) ? "NE" : em.ToString();
					}
					sw.WriteLine(country_code + ";" + stYear + ";" + stNFR + ";" + band.Columns[i].Header.Caption + ";" + stValue + ";");
				}
			}
			sw.Close();
			this.Cursor = Cursors.Default;
			MessageBox.Show("Export was successfull.","Collecter",MessageBoxButtons.OK);
			this.Close();
		}

		void OnCancel(object sender, EventArgs e) {
			this.Close();
		}
	}
}
