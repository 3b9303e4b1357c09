using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII {
	/// <summary>
	/// The shape the selection dialogs share: a list filled by the query sel (an id, then its
	/// name), OK and Cancel. OK puts each id picked into htSel (id -> "Y") and calls Picked, which
	/// hands the picks to the dialog's own public fields; Cancel only closes.
	/// </summary>
	public partial class SelList : Form {
		OleDbConnection conn = Globals.conn;
		protected string sel;
		protected Hashtable htSel = new Hashtable();
		ArrayList ids = new ArrayList();

		public SelList() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			OleDbCommand cmd = null;
			OleDbDataReader dataReader = null;
			try {
				cmd = new OleDbCommand(sel,conn);
				dataReader = cmd.ExecuteReader();
				while(dataReader.Read()) {
					string id = dataReader[0].ToString();
					ids.Add(id);
					listSel.Items.Add(id + "   " + dataReader[1].ToString());
				}
				dataReader.Close();
			}
			catch(Exception ex) {
				string msg = ex.Message;
				MessageBox.Show(msg,"Collecter",MessageBoxButtons.OK);
			}
		}

		void OnOK(object sender, EventArgs e) {
			foreach(int i in listSel.SelectedIndices)
				htSel[ids[i]] = "Y";
			Picked();
			this.Close();
		}

		protected virtual void Picked() {
		}

		void OnCancel(object sender, EventArgs e) {
			this.Close();
		}
	}
}
