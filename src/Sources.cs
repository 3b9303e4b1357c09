using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

namespace CollecterIII {
	/// <summary>
	/// The data-entry window: the sources, the technologies of the active source in the chosen
	/// year and the emission factors of the active technology, with the dialogs that add and
	/// edit them. While it is open MDIParent keeps it in Globals.frmSources, and DNewSource calls
	/// back into it from its Locations tree.
	/// </summary>
	public partial class Sources : Form {
		OleDbConnection conn = Globals.conn;
		DataTable tSources, tTechnol, tEmFact;

		public Sources() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			tSources = Bind(ultraGridSources,
				new string[] {"source_id","location_id","location_name","category_id","NFR_name","detail_id","detail_name","fuel_id","fuel_name","unit_symbol","comment"},
				new string[] {"Source","Location","Location name","Category","Category name","Detail","Detail name","Fuel","Fuel name","Unit","Comment"});
			tTechnol = Bind(ultraGridTechnol,
				new string[] {"technology_id","technology_code","technology_name","fraction","comment"},
				new string[] {"Id","Code","Technology","Fraction","Comment"});
			tEmFact = Bind(ultraGridEmFact,
				new string[] {"pollutant_id","pollutant_Abbreviation","em_fact","unit_symbol","notation_key","comment"},
				new string[] {"Pol. ID","Pollutant","Em. factor","Unit","Notation key","Comment"});
			DataTable tYears = Bind(yearCombo, new string[] {"coll_year"}, new string[] {"Year"});

			// The newest year is chosen first.
			if(Fill(tYears, "SELECT coll_year FROM Years ORDER BY coll_year DESC") && tYears.Rows.Count > 0)
				yearCombo.Value = tYears.Rows[0][0];
			LoadSources();
		}

		/// <summary>
		/// Binds grid to a new, empty table of the given fields, headed by the given captions.
		/// </summary>
		internal static DataTable Bind(UltraGridBase grid, string[] fields, string[] captions) {
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add();
			foreach(string field in fields)
				table.Columns.Add(field, typeof(object));
			grid.DataSource = ds;
			for(int i = 0; i < fields.Length; i++)
				grid.DisplayLayout.Bands[0].Columns[i].Header.Caption = captions[i];
			return table;
		}

		/// <summary>
		/// Replaces the rows of table by those of sql, the ? markers taking values in order; each
		/// column takes the field of its name. Returns false after showing the error.
		/// </summary>
		internal static bool Fill(DataTable table, string sql, params object[] values) {
			table.Rows.Clear();
			try {
				OleDbCommand cmd = new OleDbCommand(sql, Globals.conn);
				foreach(object value in values)
					cmd.Parameters.AddWithValue("?", value);
				OleDbDataReader dataReader = cmd.ExecuteReader();
				while(dataReader.Read()) {
					DataRow dr = table.NewRow();
					foreach(DataColumn column in table.Columns)
						dr[column] = dataReader[column.ColumnName];
					table.Rows.Add(dr);
				}
				dataReader.Close();
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, "Collecter", MessageBoxButtons.OK);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The field's value in the grid's active row. With no active row it is null, and when
		/// what is given the user is asked to select one.
		/// </summary>
		internal static object Active(UltraGrid grid, string field, string what) {
			if(grid.ActiveRow != null)
				return grid.ActiveRow.Cells[field].Value;
			if(what != null)
				MessageBox.Show("Select " + what + ".", "Collecter", MessageBoxButtons.OK);
			return null;
		}

		/// <summary>
		/// After a reload, makes the row that holds value in field the active (and selected) one
		/// again, and its AfterRowActivate loads what hangs on it; without such a row load runs
		/// here.
		/// </summary>
		static void Reactivate(UltraGrid grid, string field, object value, MethodInvoker load) {
			foreach(UltraGridRow row in grid.Rows) {
				if(value != null && value.Equals(row.Cells[field].Value)) {
					row.Selected = true;
					grid.ActiveRow = row;
					return;
				}
			}
			load();
		}

		/// <summary>The int that sql gives for id, or -1 when it gives no row.</summary>
		int ReadInt(string sql, object id) {
			int n = -1;
			try {
				OleDbCommand cmd = new OleDbCommand(sql, conn);
				cmd.Parameters.AddWithValue("?", id);
				OleDbDataReader dataReader = cmd.ExecuteReader();
				if(dataReader.Read())
					n = (int)dataReader[0];
				dataReader.Close();
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, "Collecter", MessageBoxButtons.OK);
			}
			return n;
		}

		void LoadSources() {
			object source_id = Active(ultraGridSources, "source_id", null);
			// Outer joins, so that a source whose ids are missing from the lists is still shown.
			Fill(tSources, "SELECT a.source_id,a.location_id,b.location_name,a.category_id,c.NFR_name,a.detail_id,d.detail_name,"
				+ "a.fuel_id,e.fuel_name,f.unit_symbol,a.comment FROM ((((Sources a LEFT JOIN Locations b ON a.location_id=b.location_id) "
				+ "LEFT JOIN SourceCategories c ON a.category_id=c.category_id) LEFT JOIN SourceDetails d ON a.detail_id=d.detail_id) "
				+ "LEFT JOIN Fuels e ON a.fuel_id=e.fuel_id) LEFT JOIN Units f ON a.unit_id=f.unit_id "
				+ "ORDER BY a.location_id,a.category_id,a.detail_id,a.fuel_id");
			Reactivate(ultraGridSources, "source_id", source_id, LoadTechnol);
		}

		void LoadTechnol() {
			object technology_id = Active(ultraGridTechnol, "technology_id", null);
			Fill(tTechnol, "SELECT a.technology_id,b.technology_code,b.technology_name,a.fraction,a.comment FROM SelectTechnologies a "
				+ "LEFT JOIN Technologies b ON a.technology_id=b.technology_id WHERE a.source_id=? AND a.coll_year=? ORDER BY b.technology_code",
				Active(ultraGridSources, "source_id", null) ?? -1, yearCombo.Value ?? 0);
			Reactivate(ultraGridTechnol, "technology_id", technology_id, LoadEmFact);
		}

		void LoadEmFact() {
			Fill(tEmFact, "SELECT a.pollutant_id,b.pollutant_Abbreviation,a.em_fact,c.unit_symbol,a.notation_key,a.comment FROM "
				+ "(EmissionFactors a LEFT JOIN Pollutants b ON a.pollutant_id=b.pollutant_id) LEFT JOIN Units c ON a.emission_unit=c.unit_id "
				+ "WHERE a.technology_id=? ORDER BY a.pollutant_id", Active(ultraGridTechnol, "technology_id", null) ?? -1);
		}

		void OnSourceActivate(object sender, EventArgs e) {
			LoadTechnol();
		}

		void OnYearSelected(object sender, RowSelectedEventArgs e) {
			LoadTechnol();
		}

		void OnTechnolActivate(object sender, EventArgs e) {
			LoadEmFact();
		}

		void OnNewSource(object sender, EventArgs e) {
			EditSource(-1, false, false);
		}

		void OnCopySource(object sender, EventArgs e) {
			object source_id = Active(ultraGridSources, "source_id", "source");
			if(source_id != null)
				EditSource((int)source_id, true, false);
		}

		void OnEditSource(object sender, EventArgs e) {
			object source_id = Active(ultraGridSources, "source_id", "source");
			if(source_id != null)
				EditSource((int)source_id, false, true);
		}

		void EditSource(int source_id, bool fl_from, bool fl_update) {
			DNewSource dlg = new DNewSource();
			dlg.source_id = source_id;
			dlg.fl_from = fl_from;
			dlg.fl_update = fl_update;
			dlg.par_source = this;
			dlg.ShowDialog();
			if(dlg.fl_save)
				LoadSources();
		}

		void OnNewDetail(object sender, EventArgs e) {
			// The new detail goes under the active source's detail, or at the top without one.
			object par_detail_id = Active(ultraGridSources, "detail_id", null) ?? "";
			DNewDetail dlg = new DNewDetail();
			dlg.par_detail_id = par_detail_id.ToString();
			dlg.level = ReadInt("SELECT detail_level FROM SourceDetails WHERE detail_id=?", par_detail_id) + 1;
			dlg.detail_id.Text = dlg.par_detail_id;
			dlg.ShowDialog();
		}

		void OnEditDetail(object sender, EventArgs e) {
			object detail_id = Active(ultraGridSources, "detail_id", "source");
			if(detail_id == null)
				return;
			DNewDetail dlg = new DNewDetail();
			dlg.detail_id.Text = detail_id.ToString();
			dlg.fl_update = true;
			dlg.ShowDialog();
			if(dlg.fl_save)
				LoadSources();
		}

		void OnNewTechnol(object sender, EventArgs e) {
			EditTechnol(false, false);
		}

		void OnEditTechnol(object sender, EventArgs e) {
			EditTechnol(true, false);
		}

		void OnNewYear(object sender, EventArgs e) {
			EditTechnol(false, true);
		}

		void EditTechnol(bool fl_update, bool fl_newyear) {
			object source_id = Active(ultraGridSources, "source_id", "source");
			if(source_id == null)
				return;
			// A new technology is picked in the dialog; an edit or a new year starts from the
			// active one.
			object technology_id = Active(ultraGridTechnol, "technology_id", fl_update || fl_newyear ? "technology" : null);
			if(technology_id == null && (fl_update || fl_newyear))
				return;
			DNewSelectTechnology dlg = new DNewSelectTechnology();
			dlg.source_id = (int)source_id;
			dlg.year = (int)(yearCombo.Value ?? 0);
			dlg.technology_id = (int)(technology_id ?? -1);
			dlg.fl_update = fl_update;
			dlg.fl_newyear = fl_newyear;
			dlg.ShowDialog();
			if(dlg.fl_save)
				LoadTechnol();
		}

		void OnNewEmFact(object sender, EventArgs e) {
			EditEmFact(false);
		}

		void OnEditEmFact(object sender, EventArgs e) {
			EditEmFact(true);
		}

		void EditEmFact(bool fl_update) {
			object technology_id = Active(ultraGridTechnol, "technology_id", "technology");
			if(technology_id == null)
				return;
			object pollutant_id = Active(ultraGridEmFact, "pollutant_id", fl_update ? "emission factor" : null);
			if(pollutant_id == null && fl_update)
				return;
			DNewEmFact dlg = new DNewEmFact();
			dlg.technology_id = (int)technology_id;
			dlg.fl_update = fl_update;
			if(fl_update)
				dlg.pollutant_id.Text = pollutant_id.ToString();
			dlg.ShowDialog();
			if(dlg.fl_save)
				LoadEmFact();
		}

		void OnEmissions(object sender, EventArgs e) {
			// The selected sources, and the active one, are summed.
			Hashtable htSelSources = new Hashtable();
			foreach(UltraGridRow row in ultraGridSources.Rows) {
				if(row.Selected || row.Activated)
					htSelSources[row.Cells["source_id"].Value] = "Y";
			}
			EmSources emSources = new EmSources();
			emSources.htSelSources = htSelSources;
			emSources.MdiParent = this.MdiParent;
			emSources.Show();
		}

		/// <summary>
		/// Adds a location under node of DNewSource's Locations tree through DNewLocation; under
		/// the root (empty key) it adds one at level 0.
		/// </summary>
		public void AddLocation(UltraTreeNode node) {
			if(node == null)
				return;
			DNewLocation dlg = new DNewLocation();
			dlg.par_location_id = node.Key;
			dlg.level = ReadInt("SELECT location_level FROM Locations WHERE location_id=?", node.Key) + 1;
			dlg.location_id.Text = node.Key;
			dlg.ShowDialog();
			if(!dlg.fl_save)
				return;
			node.Nodes.Add(dlg.location_id.Text, dlg.location_id.Text + "-" + dlg.location_name.Text);
			node.Expanded = true;
		}

		/// <summary>Renames node's location through DNewLocation.</summary>
		public void EditLocation(UltraTreeNode node) {
			if(node == null || node.Key == "")
				return;
			DNewLocation dlg = new DNewLocation();
			dlg.location_id.Text = node.Key;
			dlg.fl_update = true;
			dlg.ShowDialog();
			if(!dlg.fl_save)
				return;
			node.Text = node.Key + "-" + dlg.location_name.Text;
			LoadSources();
		}

		/// <summary>
		/// Deletes node's location after a confirmation, unless it still has sub-locations or
		/// sources.
		/// </summary>
		public void DeleteLocation(UltraTreeNode node) {
			if(node == null || node.Key == "")
				return;
			if(node.Nodes.Count > 0) {
				MessageBox.Show("Location has sub-locations.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			if(ReadInt("SELECT COUNT(*) FROM Sources WHERE location_id=?", node.Key) != 0) {
				MessageBox.Show("Location is used by sources.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			if(MessageBox.Show("Delete location " + node.Text + "?", "Collecter", MessageBoxButtons.YesNo) == DialogResult.No)
				return;
			try {
				OleDbCommand cmd = new OleDbCommand("DELETE FROM Locations WHERE location_id=?", conn);
				cmd.Parameters.AddWithValue("@location_id", node.Key);
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, "Collecter", MessageBoxButtons.OK);
				return;
			}
			node.Remove();
		}

		void OnClose(object sender, EventArgs e) {
			this.Close();
		}

		void OnClosed(object sender, FormClosedEventArgs e) {
			Globals.frmSources = null;
		}
	}
}
