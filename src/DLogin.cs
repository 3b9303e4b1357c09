/*
 * Login dialog: OnOK reads the stored hash for the typed user name, compares it with Globals.fHash
 * of the typed name and password, and on a match records the user in Globals.actUser and closes.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII {
	public partial class DLogin : Form {
		OleDbConnection conn = Globals.conn;

		public DLogin() {
			InitializeComponent();
		}

		void OnOK(object sender, EventArgs e) {
			// The Users table keeps Globals.fHash of each user's name and password; an empty
			// password hashes to "NP".
			string stored = null;
			try {
				OleDbCommand cmd = new OleDbCommand("SELECT password FROM Users WHERE user_name=?", conn);
				cmd.Parameters.AddWithValue("@user_name", user_name.Text);
				OleDbDataReader dataReader = cmd.ExecuteReader();
				if(dataReader.Read())
					stored = dataReader[0].ToString();
				dataReader.Close();
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, "CollectER", MessageBoxButtons.OK);
				return;
			}
			// An unknown name (no row read) and a wrong password get the same message, and the
			// dialog stays open.
			if(stored == null || stored != Globals.fHash(user_name.Text, password.Text)) {
				MessageBox.Show("Wrong user name or password.", "CollectER", MessageBoxButtons.OK);
				return;
			}
			Globals.actUser = user_name.Text;
			this.Close();
		}

		/// <summary>
		/// Closes without setting Globals.actUser.
		/// </summary>
		void OnCancel(object sender, EventArgs e) {
			this.Close();
		}
	}
}
