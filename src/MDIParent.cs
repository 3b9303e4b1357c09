using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII {
	/// <summary>
	/// The main window: report windows open inside it as MDI children, dialogs and tools modally.
	/// </summary>
	public partial class MDIParent : Form {

		public MDIParent() {
			InitializeComponent();
			useLoginMenuItem.Checked = Globals.fl_uselogin;
		}

		void ShowChild(Form form) {
			form.MdiParent = this;
			form.Show();
		}

		void OnCompactDatabase(object sender, EventArgs e) {
			// The file is replaced by its compacted copy, so the shared connection is closed
			// around it; the forms keep the same connection object.
			Globals.conn.Close();
			Globals.CompactAccessDB();
			Globals.conn.Open();
		}

		void OnRestoreDatabase(object sender, EventArgs e) {
			new DRestore().ShowDialog(this);
		}

		void OnUseLogin(object sender, EventArgs e) {
			Globals.fl_uselogin = useLoginMenuItem.Checked;
		}

		void OnExit(object sender, EventArgs e) {
			this.Close();
		}

		void OnSources(object sender, EventArgs e) {
			// Only one Sources window is open at a time; Globals.frmSources holds it meanwhile.
			if(Globals.frmSources != null) {
				Globals.frmSources.Activate();
				return;
			}
			Globals.frmSources = new Sources();
			ShowChild(Globals.frmSources);
		}

		void OnCreateYear(object sender, EventArgs e) {
			new CreateYear().ShowDialog(this);
		}

		void OnImportCOPERT(object sender, EventArgs e) {
			new ImportCOPERT().ShowDialog(this);
		}

		void OnClearDatabase(object sender, EventArgs e) {
			new ClearDB().ShowDialog(this);
		}

		void OnChecking(object sender, EventArgs e) {
			new Checking().ShowDialog(this);
		}

		void OnCompleteness(object sender, EventArgs e) {
			new Completness().ShowDialog(this);
		}

		void OnEmNFR(object sender, EventArgs e) {
			ShowChild(new EmNFR());
		}

		void OnEmSNAP(object sender, EventArgs e) {
			ShowChild(new EmSNAP());
		}

		void OnEmLoc(object sender, EventArgs e) {
			ShowChild(new EmLoc());
		}

		void OnEmFuelGroups(object sender, EventArgs e) {
			ShowChild(new EmFuelGroups());
		}

		void OnGHGKeyCategory(object sender, EventArgs e) {
			ShowChild(new GHGKeyCategory());
		}

		void OnGHGKeyLULUCF(object sender, EventArgs e) {
			ShowChild(new GHGKeyLULUCF());
		}

		void OnCRFTimeSeries(object sender, EventArgs e) {
			ShowChild(new CRFTimeSeries());
		}

		void OnCRFRecalculation(object sender, EventArgs e) {
			ShowChild(new CRFRecalculation());
		}

		void OnCRFCompleteness(object sender, EventArgs e) {
			ShowChild(new CRFCompleteness());
		}

		void OnEmCRF(object sender, EventArgs e) {
			ShowChild(new EmCRF());
		}

		void OnEmCRFB(object sender, EventArgs e) {
			// EmCRFB has no year selector: it reports the newest inventory year.
			EmCRFB emCRFB = new EmCRFB();
			try {
				OleDbCommand cmd = new OleDbCommand("SELECT MAX(Coll_Year) FROM Years", Globals.conn);
				OleDbDataReader dataReader = cmd.ExecuteReader();
				if(dataReader.Read() && dataReader[0] != DBNull.Value)
					emCRFB.year = (int)dataReader[0];
				dataReader.Close();
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, "CollectER", MessageBoxButtons.OK);
				return;
			}
			ShowChild(emCRFB);
		}
	}
}
