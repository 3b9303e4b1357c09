using System;
using System.Windows.Forms;

namespace CollecterIII {
	/// <summary>
	/// A modal list to pick one row from, shared by PTechnol and DSelPoll: they give the query,
	/// its fields (the first one is the id handed back) and their captions.
	/// </summary>
	public partial class DPick : Form {
		protected string sql, what;
		protected string[] fields, captions;
		// The id of the row picked with OK; null when cancelled.
		protected object idX;

		public DPick() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			Sources.Fill(Sources.Bind(ultraGrid, fields, captions), sql);
		}

		void OnOK(object sender, EventArgs e) {
			idX = Sources.Active(ultraGrid, fields[0], what);
			if(idX != null)
				this.Close();
		}

		void OnCancel(object sender, EventArgs e) {
			this.Close();
		}
	}
}
