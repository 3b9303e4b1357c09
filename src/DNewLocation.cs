/*
 * Creates a new row in the Locations table or renames an existing one through the shared OleDb
 * connection. The caller sets fl_update, par_location_id, level and location_id before showing the
 * dialog, and reads fl_save after it closes to learn whether a row was written. In update mode,
 * OnLoad fills in the current name, and FormClosing asks for confirmation when edits were not
 * saved.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII {
	public partial class DNewLocation : Form {
		/// <summary>
		/// The connection is used as given and is never opened or closed here.
		/// </summary>
		OleDbConnection conn = Globals.conn;
		public int level;
		public bool fl_save = false, fl_update = false;
		public string par_location_id;
		/// <summary>
		/// Holds the name read in OnLoad so FormClosing can tell whether it was edited.
		/// </summary>
		string ILocation_name = "";

		public DNewLocation() {
			InitializeComponent();
		}

		void OnSave(object sender, EventArgs e) {
			Save();
		}

		bool Save() {
			OleDbCommand cmd = null;
			OleDbDataReader dataReader = null;

			if(!fl_update) {
				// The new id must begin with the parent id: with parent "A1", "A1-3" gives 0 and
				// passes, while "B1-3" gives -1 and is rejected.
				int idx = location_id.Text.IndexOf(par_location_id);
				if(idx != 0) {
					MessageBox.Show("Bad location id.","Collecter",MessageBoxButtons.OK);
					return false;
				}
				try {
					// control for location_id unicity
					string sqlCmd = "SELECT COUNT(*) FROM Locations WHERE location_id=?";
					cmd = new OleDbCommand(sqlCmd,conn);
					cmd.Parameters.AddWithValue("@location_id",location_id.Text);
					dataReader = cmd.ExecuteReader();
					dataReader.Read();
					int count = (int)dataReader[0];
					dataReader.Close();
					// Any existing row with this id blocks the insert.
					if(count > 0) {
						MessageBox.Show("Location id already exists.","Collecter",MessageBoxButtons.OK);
						return false;
					}
					string sql = "INSERT INTO Locations(location_id,location_name,location_level) VALUES(?,?,?)";
					cmd = new OleDbCommand(sql, conn);
					cmd.Parameters.AddWithValue("@location_id",location_id.Text);
					cmd.Parameters.AddWithValue("@location_name",location_name.Text);
					cmd.Parameters.AddWithValue("@location_level",level);
					cmd.ExecuteNonQuery();
				}
				catch(Exception ex) {
					string msg = ex.Message;
					MessageBox.Show(msg,"Collecter",MessageBoxButtons.OK);
					return false;
				}
			}
			else {
				try {
					string sql = "UPDATE Locations SET location_name=? WHERE location_id=?";
					cmd = new OleDbCommand(sql,conn);
					cmd.Parameters.AddWithValue("@location_name",location_name.Text);
					cmd.Parameters.AddWithValue("@location_id",location_id.Text);
					cmd.ExecuteNonQuery();
				}
				catch(Exception ex) {
					string msg = ex.Message;
					MessageBox.Show(msg,"Collecter",MessageBoxButtons.OK);
					return false;
				}
			}

			// Set before Close so FormClosing skips the unsaved-changes prompt.
			fl_save = true;
			this.Close();
			return true;
		}

		void OnLoad(object sender, EventArgs e) {
			if(!fl_update)
				return;

			location_id.ReadOnly = true;
			location_id.TabStop = false;

			OleDbCommand cmd = null;
			OleDbDataReader dataReader = null;
			try {
				string sqlCmd = "SELECT location_name FROM Locations WHERE location_id=?";
				cmd = new OleDbCommand(sqlCmd,conn);
				cmd.Parameters.AddWithValue("@location_id",location_id.Text);
				dataReader = cmd.ExecuteReader();
				// If no row matches, reading column 0 throws; the catch shows the error and leaves
				// ILocation_name unset.
				dataReader.Read();
				location_name.Text = dataReader[0].ToString();
				dataReader.Close();
			}
			catch(Exception ex) {
				string msg = ex.Message;
				MessageBox.Show(msg,"Collecter",MessageBoxButtons.OK);
				return;
			}
			ILocation_name = location_name.Text;
		}

		private void DNewLocation_FormClosing(object sender, FormClosingEventArgs e) {
			if(!fl_update) {
				// An untouched new dialog, with only the parent prefix and an empty name, closes
				// without asking.
				if(location_id.Text == par_location_id && location_name.Text == "")
					return;
			}
			else {
				if(location_name.Text == ILocation_name)
					return;
			}
			// Answering No cancels the close, including one started by the Cancel button.
			if(!fl_save && MessageBox.Show("Do you want to close without saving?","Collecter",MessageBoxButtons.YesNo) == DialogResult.No)
				e.Cancel = true;

		}

		void OnCancel(object sender, EventArgs e) {
			this.Close();
		}
	}
}
