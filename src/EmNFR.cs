/*
 * Builds a grid of emissions for one inventory year, with source categories as rows and pollutants
 * as columns. Each emission is activity rate times fraction times emission factor times two
 * unit-conversion factors. On load the form fills the unit matrix tconv, creates one column per
 * pollutant and one row per flagged category, then CalcEmisAll caches every year's sums in htEmis,
 * so picking a year only copies cached values. After a pollutant or category selection, LoadData
 * rebuilds the table and CalcEmisHt recomputes the chosen year from the database, adding level and
 * cumulative shares in key-category mode. Results leave through the clipboard, a text-save dialog
 * or an Excel workbook.
 */
#undef DEBUG
#undef TRACE
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Excel;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace CollecterIII
{
	/// <summary>
	/// Emissions for the UNECE LRTAP (NFR) report
	/// </summary>
    public class EmNFR : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing table for the grid: columns 0 to 2 hold category_id, nfr_category_id and name,
        /// and every later column is a Double named by its pollutant_id; LoadData replaces it with
        /// a filtered table.
        /// </summary>
        DataSet dsEmis;
        /// <summary>
        /// One Int32 column of collection years, newest first, bound to the year combo.
        /// </summary>
        DataSet dsYear;
        /// <summary>
        /// Newest year from the Years table, set in OnLoad and used to preselect the combo; it
        /// stays 0 when the table is empty, which leaves the combo unset.
        /// </summary>
        private int year;
        /// <summary>
        /// Shared connection from Globals; every command here runs on it without opening or closing
        /// it, so it has to be open before the form loads.
        /// </summary>
        OleDbConnection conn = Globals.conn;
        /// <summary>
        /// True while a pollutant selection is in force; it sends year changes to CalcEmisHt and
        /// filters columns in LoadData and database rows in CalcEmisHt.
        /// </summary>
        private bool SelPol_flag;
        /// <summary>
        /// True after a confirmed category selection; it filters the table rows in LoadData and the
        /// database rows in CalcEmisHt.
        /// </summary>
        private bool SelCat_flag;
        /// <summary>
        /// Maps pollutant_id to the header caption "abbreviation [unit]"; its keys are exactly the
        /// pollutant column names, so CalcEmis uses it to test whether a column exists before
        /// reading a cell.
        /// </summary>
        private Hashtable htPollutant;
        /// <summary>
        /// Pollutant selection from the dialog, keyed by pollutant_id; a key counts as chosen when
        /// its value is a non-null string, and any other value type would fail the string cast in
        /// LoadData and CalcEmisHt.
        /// </summary>
        private Hashtable htSelNFRPollutants;
        /// <summary>
        /// Category selection from the dialog, keyed by category_id and read the same way as the
        /// pollutant selection.
        /// </summary>
        private Hashtable htSelCategory;
        /// <summary>
        /// Emission sums for all years, keyed "year|category_id|pollutant_id" with boxed double
        /// values, filled by CalcEmisAll and read by CalcEmis.
        /// </summary>
        public Hashtable htEmis;

        /// <summary>
        /// Unit conversion factors as a flattened 256 by 256 matrix: the factor from unit fr to
        /// unit to lives at fr*256+to, so unit ids must lie in 0..255.
        /// </summary>
        double[] tconv = new double[65536];
        /// <summary>
        /// Path picked in the save dialog; OnExcelExport writes the workbook to it.
        /// </summary>
        string fiName = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;
        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
        private System.Windows.Forms.Button btnSelCC;
        private System.Windows.Forms.TextBox country_code;
        private System.Windows.Forms.TextBox country_name;
        private System.Windows.Forms.TextBox fName;
        private System.Windows.Forms.Button btnFname;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private Button CatButton;
        private Button button2;
        private ImageList imageListErr;
        private ToolTip toolTipE;
        private TextBox NFRBox;
        private UltraGridExcelExporter ultraGridExcelExporter1;

        public EmNFR()
        {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }
        /// <summary>
        /// Runs once when the form loads; if any query throws, the message is shown and the method
        /// returns before LoadCountry and grid binding, leaving the grid empty.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            int i;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            // UltraGrid
            ultraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            SelPol_flag = false;
            dsEmis = new DataSet("Emissions");
            dsEmis.Tables.Add("Emissions");
            // These three text columns must come first, because every loop over pollutant values
            // starts at ordinal 3.
            dsEmis.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("nfr_category_id", System.Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            dsYear = new DataSet("Years");
            dsYear.Tables.Add("Years");
            dsYear.Tables[0].Columns.Add("Year", System.Type.GetType("System.Int32"));
            yearCombo.DataSource = dsYear;
            NFRBox.Text = "Emissions for UNECE LRTAP Report";
            
            try
            {
                // clear transfer matrix
                for (i = 0; i < 65536; i++)
                {
                    tconv[i] = 0.0;
                }
                // The diagonal is set before the table is read, so a UnitConversion row for a unit
                // to itself overrides the 1; any other pair without a row stays 0.0, which makes
                // emissions that need that conversion come out as zero.
                for (i = 0; i < 256; i++)
                {
                    tconv[i * 256 + i] = 1.0; // from == to
                }

                // all transfer factors
                string sel = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int fr = (int)dr["unit_in"];
                    int to = (int)dr["unit_out"];
                    double factor = (double)dr["factor"];
                    // Example: unit_in 3, unit_out 5 and factor 0.001 store 0.001 at index 3*256+5
                    // = 773; a later row for the same pair overwrites it.
                    tconv[fr*256 + to] = factor;
                }
                dr.Close();

                // htPollutant
                htPollutant = new Hashtable();
                htEmis = new Hashtable();
                // Only pollutants with an NFR unit are listed, ordered by the three characters
                // starting at position 4 of the id, and that order becomes the column order of the
                // grid.
                sel = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol " +
                                    "FROM  Pollutants a,Units b " +
                                    "WHERE a.nfr_unit>0 AND a.nfr_unit = b.unit_id  " +
                                    "ORDER BY MID(pollutant_id,4,3)");
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                
                while (dr.Read())
                {
                    string pollutant_id = dr["pollutant_id"].ToString();
                    string abbr = dr["pollutant_Abbreviation"].ToString();
                    string unit = dr["unit_symbol"].ToString();
                    string pollUN = pollutant_id;
                    
                    htPollutant[pollutant_id] = string.Format("{0} [{1}]", abbr, unit);
                    // The column name is the raw pollutant_id, the same text CalcEmisAll puts into
                    // htEmis keys; the readable caption is kept apart in htPollutant.
                    dsEmis.Tables[0].Columns.Add(pollUN, System.Type.GetType("System.Double"));
                }
                dr.Close();

                // table
                sel = "SELECT a.category_id,a.NFR_name,a.nfr_category_id "+
                      "FROM SourceCategories a WHERE a.nfr_flag=Yes " +
                      "ORDER BY a.category_id";
                // One row per category with nfr_flag set, in category_id order; the pollutant
                // cells start as DBNull.
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                
                while (dr.Read())
                {
                    string category_id = dr["category_id"].ToString();
                    string name = dr["NFR_name"].ToString();
                    string nfr_category_id = dr["nfr_category_id"].ToString();
                    DataRow row = dsEmis.Tables[0].NewRow();
                    row["category_id"] = category_id;
                    row["nfr_category_id"] = nfr_category_id;
                    row["name"] = name;
                    dsEmis.Tables[0].Rows.Add(row);
                }
                dr.Close();

                // years
                sel = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                // Years come newest first, so the first row read sets year to the newest; the year
                // == 0 guard keeps later rows from overwriting it.
                year = 0;
                while (dr.Read())
                {
                    int Year = (int)dr[0];
                    if (year == 0)
                    {
                        year = Year;
                    }
                    DataRow row = dsYear.Tables[0].NewRow();
                    row["Year"] = Year;
                    dsYear.Tables[0].Rows.Add(row);
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
                return;
            }
            // Fills the hidden country code and name boxes from the stored code.
            LoadCountry();

            int co = ultraGrid.DisplayLayout.Bands[0].Columns.Count;

            ultraGrid.DataSource = dsEmis;
            ultraGrid.DisplayLayout.UseFixedHeaders = true;
            UltraGridBand band = ultraGrid.DisplayLayout.Bands[0];
            // Columns 0 to 2 are frozen so the category labels stay visible while the pollutant
            // columns scroll.
            band.Columns[0].Width = 100;
            band.Columns[0].Header.Fixed = true;
            band.Columns[1].Header.Fixed = true;
            band.Columns[2].Header.Fixed = true;
            band.Columns[0].Header.Caption = "Calc Category";
            band.Columns[1].Header.Caption = "Rep NFR_Category";
            band.Columns[2].Header.Caption = "Name";

            int ncol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;

            // From ordinal 3 on, each column key is a pollutant_id, so its caption comes from
            // htPollutant.
            for (i = 3; i < ncol; i++)
            {
                string key = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutant[key];
                band.Columns[i].Width = 100;
            }
            // Calc all emissions
            CalcEmisAll();

            // CalcEmis, which the year combo's RowSelected handler runs, reads only htEmis, so the
            // cache is filled before the newest year is put into the combo.
            if (year > 0 && !SelPol_flag)
            {
                yearCombo.Value = year;
            }
        }
        /// <summary>
        /// Refills the grid for the selected year from the htEmis cache without querying the
        /// database, then marks rows that fail the consistency check.
        /// </summary>
        private void CalcEmis()
        {
            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "CollectER III", MessageBoxButtons.OK);
                return;
            }
            int Year = (int)yearCombo.Value;

            // Format
            int ncol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            UltraGridColumn col;
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            appearance.TextHAlignAsString = "Right";
            // Every pollutant column shows five decimals, right-aligned; all of them share one
            // Appearance object.
            for (int i = 3; i < ncol; i++)
            {
                col = ultraGrid.DisplayLayout.Bands[0].Columns[i];
                col.Format = "0.00000";
                col.CellAppearance = appearance;

            }

            // Cells are cleared first so values of a previously shown year don't remain where the
            // new year has no cached sum.
            foreach (DataRow dr in dsEmis.Tables[0].Rows)
            {
                for (int i = 3; i < ncol; i++)
                {
                    dr[i] = DBNull.Value;
                }
            }

            this.Cursor = Cursors.WaitCursor;

            double val1, val2, val3;
            string sval, k;

            // fill emissions of the year
            foreach (DataRow dsr in dsEmis.Tables[0].Rows)
            {
                string cat = dsr["category_id"].ToString();
                foreach (DataColumn dc in dsEmis.Tables[0].Columns)
                {
                    if (dc.Ordinal >= 3)
                    {
                        string pol = dc.ColumnName;
                        // For the selected year Y, category C and pollutant column P the key is
                        // "Y|C|P"; a missing key leaves the cell DBNull.
                        string key = Year.ToString() + "|" + cat + "|" + pol;
                        if (htEmis[key] != null)
                        {
                            dsr[dc] = htEmis[key];
                        }
                    }
                }
            }

            // consistency check
            foreach (UltraGridRow row in ultraGrid.DisplayLayout.Rows)
            {
                // The check runs only when all three pollutant columns 07_013, 07_014 and 07_009
                // exist; an empty cell counts as 0.
                k = "07_013";
                if (htPollutant[k] != null)
                {
                    sval = row.Cells[k].Value.ToString();
                    val1 = 0.0;
                    if (sval != "")
                    {
                        val1 = Convert.ToDouble(sval);
                    }
                    k = "07_014";
                    if (htPollutant[k] != null)
                    {
                        sval = row.Cells[k].Value.ToString();
                        val2 = 0.0;
                        if (sval != "")
                        {
                            val2 = Convert.ToDouble(sval);
                        }
                        k = "07_009";
                        if (htPollutant[k] != null)
                        {
                            sval = row.Cells[k].Value.ToString();
                            val3 = 0.0;
                            if (sval != "")
                            {
                                val3 = Convert.ToDouble(sval);
                            }
                            // A row is flagged when the values break the order 07_013 ≤ 07_014 ≤
                            // 07_009; for example 5, 3 and 10 fail because 5 > 3. Image 0 of the
                            // grid's image list then shows in the first cell, and
                            // ultraGrid_MouseEnterElement gives that cell a tooltip.
                            if (val1 > val2 || val2 > val3)
                            {
                                row.Cells[0].Appearance.Image = 0;
                            }
                            else
                            {
                                // A mark left from another year goes.
                                row.Cells[0].Appearance.Image = null;
                            }
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Sums emissions for every year into htEmis in one pass over CalcEmPart, for categories
        /// with nfr_flag set and rows with an NFR unit. OnLoad calls it once, right after creating
        /// htEmis; a second call would add onto the existing sums because nothing here clears the
        /// cache.
        /// </summary>
        private void CalcEmisAll()
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            this.Cursor = Cursors.WaitCursor;

            // emissions
            string sel;
            int year;
            string cat, polat;
            double ar, frac, efac, d, tf1, tf2;
            int eun, nun, uid, aun;
            double em;
            int k=0;
            string sval;
            DataRow dr0;
            try
            {
                // CalcEm      
                sel = string.Format("SELECT a.coll_year,a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.nfr_unit, a.unit_id, a.activity_unit " +
                                    "FROM CalcEmPart a,SourceCategories b " +
                                    "WHERE a.category_id = b.category_id AND b.nfr_flag = Yes AND a.nfr_unit>0  " +
                                    "ORDER BY a.category_id,a.pollutant_id");

                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                k = 0;
                dr0 = dsEmis.Tables[0].Rows[k];
                while (dr.Read())
                {
                    year = (int)dr["coll_year"];
                    cat = dr["category_id"].ToString();
                    polat = dr["pollutant_id"].ToString();
                    ar = (double)dr["act_rate"];
                    frac = (double)dr["fraction"];
                    efac = (double)dr["em_fact"];
                    eun = (int)dr["emission_unit"];
                    nun = (int)dr["nfr_unit"];
                    uid = (int)dr["unit_id"];
                    aun = (int)dr["activity_unit"];

                    // tf1 converts the emission unit to the NFR unit and tf2 converts unit_id to
                    // the activity unit, both looked up as from*256+to.
                    tf1 = tconv[eun * 256 + nun];
                    tf2 = tconv[uid * 256 + aun];
                    // Example: act_rate 200, fraction 0.5, em_fact 4, tf1 0.001 and tf2 1 give
                    // 200*0.5*4*0.001*1 = 0.4.
                    em = ar*frac*efac*tf1*tf2;

                    sval = year.ToString() + "|" + cat + "|" + polat;  // htEmis[2000|01_A_6_1_119]
                    // Several CalcEmPart rows can share a year, category and pollutant; their
                    // emissions are added into one entry.
                    if (htEmis[sval] == null)
                    {
                       htEmis[sval] = em;
                    }
                    else
                    {
                       d = (double)htEmis[sval];
                       htEmis[sval] = d + em;
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                // On a failure the cursor is restored, and any sums already added stay in htEmis.
                this.Cursor = Cursors.Default;
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
                dr.Close();
                return;
            }

            this.Cursor = Cursors.Default;
        }
        private void OnClose(object sender, System.EventArgs e)
        {
            // The key-category flag is shared through Globals, so it is reset here rather than
            // left set after this form closes.
            Globals.KeyCat_flag = false;
            Close();
        }
        private void yearCombo_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            // Once a pollutant selection is in force, the year is recomputed from the database for
            // the rebuilt table; otherwise the cached sums are copied.
            if (SelPol_flag)
            {
                CalcEmisHt();
                return;
            }
            CalcEmis();
        }

        /// <summary>
        /// Stores the chosen country code in the Strings row named CC and reloads the code and
        /// name; an empty code from the dialog changes nothing.
        /// </summary>
        private void OnSelCC(object sender, System.EventArgs e)
        {
            DSelCC d = new DSelCC();
            d.ShowDialog();
            if (d.country_codeX == "") return;

            OleDbCommand cmd = null;
            try
            {
                string sql = "UPDATE Strings SET texts=? " +
                             "WHERE name='CC'";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("texts", d.country_codeX ?? "");
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
                return;
            }
            LoadCountry();
            country_code.Text = d.country_codeX;
        }
        /// <summary>
        /// Reads the code from Strings and then its name from ISO_countries; when a query finds no
        /// row, the matching text box keeps its previous text. Errors are shown, not rethrown.
        /// </summary>
        private void LoadCountry()
        {
            OleDbCommand cmd = null;
            OleDbDataReader rdr = null;

            try
            {
                string sql = string.Format("SELECT texts FROM Strings WHERE name='CC'");
                cmd = new OleDbCommand(sql, conn);
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    country_code.Text = rdr[0].ToString();
                }
                rdr.Close();
                // The name lookup uses the code just put into the text box, so it must follow the
                // first read.
                sql = "SELECT country_name FROM ISO_countries WHERE country_code=?";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("country_code", country_code.Text);
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    country_name.Text = rdr[0].ToString();
                }
                rdr.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// The extension is taken from the last three characters and compared case-sensitively, so
        /// only names ending in lowercase txt or xls lead to a save; any other name does nothing.
        /// </summary>
        private void OnFileName(object sender, System.EventArgs e)
        {
            int i = 0;
            string fext = "";
            string sDirPath;

            sDirPath = Directory.GetCurrentDirectory();
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "TXT Files (*.txt)|*.txt|Excel Files (*.xls)|*.xls";
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                fiName = fd.FileName;
            }
            else
            {
                return;
            }
            if (fiName == "" || fiName == null)
            {
                return;
            }
            i = fiName.Length;
            if (i > 3)
            {
                fext = fiName.Substring(i - 3, 3);
                if (fext == "txt")
                {
                    // The text path hands the name over through Globals.fileName and opens the
                    // DSaveNFR dialog with this form as its parent.
                    Globals.fileName = fiName;
                    OnSaveNFR();
                }
                if (fext == "xls")
                {
                    // The Excel path writes to fiName directly.
                    OnExcelExport();
                }
                this.Cursor = Cursors.Default;
            }
        }
        private void OnSaveNFR()
        {
            DSaveNFR d = new DSaveNFR();
            d.parent = this;
            d.ShowDialog();

            return;
        }
        /// <summary>
        /// Opens the same DSaveNFR dialog as OnSaveNFR, with this form as its parent.
        /// </summary>
        private void OnExport(object sender, System.EventArgs e)
        {
            DSaveNFR d = new DSaveNFR();
            d.parent = this;
            d.ShowDialog();
        }

        /// <summary>
        /// Looks up the na text for one category and pollutant in NFR_Na; it returns an empty
        /// string when no row matches, and also when the query fails, after showing the error.
        /// </summary>
        public string GetNA(string category_id, string pollutant_id)
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            string na = "";
            try
            {
                string sel = "SELECT na FROM NFR_Na " +
                             "WHERE category_id=? AND pollutant_id=?";
                cmd = new OleDbCommand(sel, conn);
                cmd.Parameters.AddWithValue("category_id", category_id ?? "");
                cmd.Parameters.AddWithValue("pollutant_id", pollutant_id ?? "");
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    na = dr["na"].ToString();
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
                return "";
            }
            return na;
        }

        /// <summary>
        /// Copies the selected grid rows to the clipboard as tab-separated text, one
        /// CRLF-terminated line per row with every cell including category_id; for cells "A" and
        /// "B" the line is "A\tB\r\n". k counts copied cells, and a first selected row with no
        /// cells ends the method before the clipboard is set.
        /// </summary>
        private void contextMenuStrip1_Click(object sender, EventArgs e)
        {
            string copyString = "";
            string val;
            int i;
            int k = 0;
            foreach (UltraGridRow row in ultraGrid.DisplayLayout.Rows)
            {
                if (row.Selected)
                {
                    for (i = 0; i < row.Cells.Count; i++)
                    {
                        if (i > 0) copyString += "\t";
                        val = row.Cells[i].Value.ToString();
                        copyString += val;
                        k++;
                    }
                    copyString += "\r\n";
                    if (k == 0) return;
                }
            }
            if (copyString != "") Clipboard.SetText(copyString, TextDataFormat.Text);
        }
        /// <summary>
        /// Same tab-separated copy of the selected rows, without the cell count; nothing reaches
        /// the clipboard when no row is selected.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string copyString = "";
            string val;
            int i;
            foreach (UltraGridRow row in ultraGrid.DisplayLayout.Rows)
            {
                if (row.Selected)
                {
                    for (i = 0; i < row.Cells.Count; i++)
                    {
                        if (i > 0) copyString += "\t";
                        val = row.Cells[i].Value.ToString();
                        copyString += val;
                    }
                    copyString += "\r\n";
                }
            }
            if (copyString != "") Clipboard.SetText(copyString, TextDataFormat.Text);
        }

        /// <summary>
        /// Both flags are cleared before the dialog, so cancelling it leaves the form outside
        /// pollutant and key-category mode while the grid keeps its current data; only a confirmed
        /// selection rebuilds the table.
        /// </summary>
        private void OnSelNFRPollutants(object sender, EventArgs e)
        {
            SelNFRPollutants d = new SelNFRPollutants();
            Globals.KeyCat_flag = false;
            SelPol_flag = false;
            d.ShowDialog();
            htSelNFRPollutants = d.htSelNFRPollutants;

            if (d.fl_Poll_OK)
            {
                SelPol_flag = true;
                LoadData();
            }
        }
        /// <summary>
        /// Rebuilds dsEmis with only the selected pollutants and categories, rebinds the grid and
        /// recomputes the selected year through CalcEmisHt. The unit matrix and pollutant captions
        /// are read again from the database on each call.
        /// </summary>
        private void LoadData()
        {
            int i;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            // UltraGrid
            ultraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            dsEmis = new DataSet("Emissions");
            dsEmis.Tables.Add("Emissions");
            int ncol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            dsEmis.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("nfr_category_id", System.Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            string sval = "";

            try
            {
                // clear transfer matrix
                for (i = 0; i < 65536; i++)
                {
                    tconv[i] = 0.0;
                }
                for (i = 0; i < 256; i++)
                {
                    tconv[i * 256 + i] = 1.0; // from == to
                }

                // all transfer factors
                string sel = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    int fr = (int)dr["unit_in"];
                    int to = (int)dr["unit_out"];
                    double factor = (double)dr["factor"];
                    tconv[fr * 256 + to] = factor;
                }
                dr.Close();

                // htPollutant
                htPollutant = new Hashtable();
                sel = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol " +
                                    "FROM  Pollutants a,Units b " +
                                    "WHERE a.nfr_unit>0 AND a.nfr_unit = b.unit_id  " +
                                    "ORDER BY MID(pollutant_id,4,3)");
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    string pollutant_id = dr["pollutant_id"].ToString();
                    // With a pollutant selection in force, ids not in htSelNFRPollutants get
                    // neither a column nor a caption.
                    if (SelPol_flag)
                    {
                        sval = (string)htSelNFRPollutants[pollutant_id];
                        if (sval == null) continue;
                    }
                    string abbr = dr["pollutant_Abbreviation"].ToString();
                    string unit = dr["unit_symbol"].ToString();
                    string pollUN = pollutant_id;

                    htPollutant[pollutant_id] = string.Format("{0} [{1}]", abbr, unit);
                    
                    // In key-category mode only the first selected pollutant gets a column,
                    // followed by the string columns level and total, and the loop stops there;
                    // OnKeyCategories refuses more than one pollutant before this runs.
                    if(!Globals.KeyCat_flag)dsEmis.Tables[0].Columns.Add(pollUN, System.Type.GetType("System.Double"));
                    else
                    {
                        dsEmis.Tables[0].Columns.Add(pollUN, System.Type.GetType("System.Double"));
                        dsEmis.Tables[0].Columns.Add("level", System.Type.GetType("System.String"));
                        dsEmis.Tables[0].Columns["level"].Caption = "Level Assessment";
                        dsEmis.Tables[0].Columns.Add("total", System.Type.GetType("System.String"));
                        dsEmis.Tables[0].Columns["total"].Caption = "Cumul.Total";
                        break;
                    }
                }
                dr.Close();

                // table
                sel = "SELECT category_id, NFR_Name, nfr_category_id FROM SourceCategories WHERE nfr_flag=Yes ORDER BY category_id";
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                string name = "";
                while (dr.Read())
                {
                    string category_id = dr["category_id"].ToString();
                    // With a category selection in force, only categories present in htSelCategory
                    // become rows.
                    if (SelCat_flag)
                    {
                        sval = (string)htSelCategory[category_id];
                        if (sval == null) continue;
                    }
                    name = dr["NFR_name"].ToString();
                    string nfr_category_id = dr["nfr_category_id"].ToString();
                    DataRow row = dsEmis.Tables[0].NewRow();
                    row["category_id"] = category_id;
                    row["nfr_category_id"] = nfr_category_id;
                    row["name"] = name;
                    dsEmis.Tables[0].Rows.Add(row);
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
                return;
            }
            // The data source is cleared before the new DataSet is assigned, so the grid binds to
            // the new column set.
            ultraGrid.DataSource = null;
            ultraGrid.DataSource = dsEmis;
            ultraGrid.DisplayLayout.UseFixedHeaders = true;
            UltraGridBand band = ultraGrid.DisplayLayout.Bands[0];
            // Width 0 hides the category_id column that OnLoad shows at width 100; CalcEmisHt
            // still reads it from the DataRow.
            band.Columns[0].Width = 0;
            band.Columns[0].Header.Fixed = true;
            band.Columns[1].Header.Fixed = true;
            band.Columns[2].Header.Fixed = true;
            band.Columns[0].Header.Caption = "Calc Category";
            band.Columns[1].Header.Caption = "Rep NFR_Category";
            band.Columns[2].Header.Caption = "Name";

            ncol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            // In key-category mode only column 3, the one pollutant, is captioned from
            // htPollutant; level and total at 4 and 5 are not pollutant keys.
            if (Globals.KeyCat_flag) { ncol = 4; }
            for (i = 3; i < ncol; i++)
            {
                string key = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutant[key];
                if (Globals.KeyCat_flag) band.Columns[i].Width = 125;
                else band.Columns[i].Width = 100;
            }
            // After a pollutant selection the combo keeps the year already chosen; otherwise the
            // newest year is put back.
            if (year > 0 && !SelPol_flag)
            {
                yearCombo.Value = year;
            }
            // Called directly because with a pollutant selection the combo value is left alone,
            // and the rebuilt table still needs its cells filled for the current year.
            CalcEmisHt();
        }
        /// <summary>
        /// Recomputes the selected year from CalcEmPart into the rows of dsEmis, honouring both
        /// selections. In key-category mode it then fills each row's share of the total and the
        /// running sum of shares, and colours the rows by that sum.
        /// </summary>
        private void CalcEmisHt()
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;

            string key, pol = "", category_id="";
            double emTotal = 0.0;
            DataRow row = null;

            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "CollectER III", MessageBoxButtons.OK);
                return;
            }
            int Year = (int)yearCombo.Value;

            // init ultraGrid
            int ncol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            // Clears every column from ordinal 3 on, which in key-category mode includes level and
            // total.
            foreach (DataRow dr3 in dsEmis.Tables[0].Rows)
            {
                for (int i = 3; i < ncol; i++)
                {
                    dr3[i] = DBNull.Value;
                }
            }
            UltraGridColumn col;
            // Format
            ncol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            appearance.TextHAlignAsString = "Right";
            for (int i = 3; i < ncol; i++)
            {
                col = ultraGrid.DisplayLayout.Bands[0].Columns[i];
                col.Format = "0.000";
                col.CellAppearance = appearance;
                // Key-category mode shows ascending sort arrows on columns 3 onward, the other
                // modes descending ones.
                if (Globals.KeyCat_flag)
                {
                    col.SortIndicator = SortIndicator.Ascending;
                }
                else
                {
                    col.SortIndicator = SortIndicator.Descending;
                }
            }

            this.Cursor = Cursors.WaitCursor;

            // emissions
            string sel;
            string abbr, unit;
            int year;
            string cat = "";
            string polat = "", polval;
            double ar, frac, efac, em;
            int eun, nun, uid, aun;
            double tf1, tf2;
            int k;
            string sval;

            try
            {
                // Emissions
                // CalcEm    CALC_ENG.24
                sel = string.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, " +
                                    "a.emission_unit, a.nfr_unit, a.unit_id, a.activity_unit " +      
                                    "FROM CalcEmPart a,SourceCategories b " +
                                    "WHERE a.category_id=b.category_id AND b.nfr_flag=Yes AND a.nfr_unit>0 " +
                                    "AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",Year);
                cmd = new OleDbCommand(sel, conn);
                dr = cmd.ExecuteReader();
                // The query and the table are both ordered by category_id, so row only moves
                // forward: for each database row the walk advances k until category_id matches.
                // Every category reaching the walk must therefore be a table row at or after k,
                // which the category filter keeps true when categories are filtered.
                k = 0;
                row = dsEmis.Tables[0].Rows[k];
                while (dr.Read())
                {
                    cat = dr["category_id"].ToString();
                    polat = dr["pollutant_id"].ToString();
                    if (SelPol_flag)
                    {
                        sval = (string)htSelNFRPollutants[polat];
                        if (sval == null) continue;
                    }
                    if (SelCat_flag)
                    {
                        sval = (string)htSelCategory[cat];
                        if (sval == null) continue;
                    }
                    this.Text = "UNECE LRTAP Report";
                    ar = (double)dr["act_rate"];
                    frac = (double)dr["fraction"];
                    efac = (double)dr["em_fact"];
                    eun = (int)dr["emission_unit"];
                    nun = (int)dr["nfr_unit"];
                    uid = (int)dr["unit_id"];
                    aun = (int)dr["activity_unit"];
                    tf1 = tconv[eun * 256 + nun];
                    tf2 = tconv[uid * 256 + aun];
                    
                    em = ar * frac * efac * tf1 * tf2;
                    sval = "";
                    category_id = "";
                    for (; ; )
                    {
                        category_id = (string)row["category_id"];
                        if (category_id == cat) break;
                        k = k + 1;
                        row = dsEmis.Tables[0].Rows[k];
                    }
                    pol =  polat;
                    // Several CalcEmPart rows for the same category and pollutant add into one
                    // cell.
                    if (row[pol] == DBNull.Value)
                    {
                        row[pol] = em;
                    }
                    else
                    {
                        row[pol] = (double)row[pol] + em;
                    }
                    // emTotal sums over every selected row and pollutant; in key-category mode
                    // there is one pollutant, so it is that pollutant's total over the selected
                    // categories.
                    emTotal += em;
                }
                dr.Close();
                // A year with no emission at all stops here, before any share is computed, so the
                // division by emTotal below never uses zero; polat names the last pollutant read,
                // or is empty when the query returned nothing.
                if (emTotal == 0)
                {
                    string mm = "No emission for pollutant " + polat;
                    MessageBox.Show(mm);
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER III", MessageBoxButtons.OK);
                dr.Close();
                return;
            }
            // Key Categories
            double khk, tot, val1, val2;
            k = 0;
            row = dsEmis.Tables[0].Rows[k];
            if (Globals.KeyCat_flag)
            {
                this.Text = "Key Categories";
                foreach (UltraGridRow dsr in ultraGrid.DisplayLayout.Rows)
                {
                    khk = 0;
                    val2 = 0;
                    // pol is the last pollutant read from the query, which in key-category mode is
                    // the only pollutant column.
                    if (dsr.Cells[pol].Value != System.DBNull.Value)
                    {
                        polval = dsr.Cells[pol].Value.ToString();
                        double.TryParse(polval, out val1);
                        // Level is the row's share of emTotal, stored as text with five decimals;
                        // for example 30 out of a total of 120 gives 0.25000.
                        val2 = val1 / emTotal;
                        sval = val2.ToString("0.00000");
                        UltraGridCell cell = dsr.Cells["level"];
                        cell.Value = sval;
                    }
                }
                k = 0;
                tot = 0.0;
                val2 = 0.0;
                if (Globals.KeyCat_flag)
                {
                    // The cumulative total follows the grid's current row order, so each row holds
                    // the sum of its own level and the levels of every row shown above it.
                    foreach (UltraGridRow dsr in ultraGrid.DisplayLayout.Rows)
                    {
                        khk = 0;
                        if (dsr.Cells["level"].Value != System.DBNull.Value) 
                        {
                            polval = dsr.Cells["level"].Value.ToString();
                            double.TryParse(polval, out val1);
                            tot += val1;
                            sval = tot.ToString("0.00000");
                            UltraGridCell cell = dsr.Cells["total"];
                            cell.Value = sval;
                        }
                    }
                    // Colours from an earlier run are reset first, so rows without a total go back
                    // to white.
                    foreach (UltraGridRow dsr in ultraGrid.DisplayLayout.Rows)
                    {
                        dsr.CellAppearance.BackColor = Color.White;
                        dsr.CellAppearance.FontData.Bold = DefaultableBoolean.False;
                    }
                    foreach (UltraGridRow dsr in ultraGrid.DisplayLayout.Rows)
                    {
                        khk = 0;
                        if (dsr.Cells["total"].Value != System.DBNull.Value)
                        {
                            polval = dsr.Cells["total"].Value.ToString();
                            double.TryParse(polval, out val1);
                            // Rows whose running total is still below 0.8 are marked pink and
                            // bold, the rest gray. Example: levels 0.5, 0.3 and 0.2 give totals
                            // 0.5, 0.8 and 1.0, so only the first row is pink, since 0.8 is not
                            // below 0.8.
                            if (val1 < 0.8)
                            {
                                dsr.CellAppearance.BackColor = Color.LightPink;
                                dsr.CellAppearance.FontData.Bold = DefaultableBoolean.True;
                            }
                            else
                            {
                                dsr.CellAppearance.BackColor = Color.LightGray;
                            }
                        }
                    }
                    // Needs at least one row, which holds here because a non-zero emTotal means
                    // the walk above matched a row.
                    ultraGrid.ActiveCell = ultraGrid.Rows[0].Cells[0];
                }
            }
            this.Cursor = Cursors.Default;
        }
        
        private void ultraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }
        /// <summary>
        /// The pollutant selection flag is left as it is, so a confirmed category selection is
        /// combined with any pollutant selection already in force; key-category mode is switched
        /// off either way, and a cancelled dialog leaves the grid unchanged.
        /// </summary>
        private void OnSelCategory(object sender, EventArgs e)
        {
            SelCategory d = new SelCategory();
            d.ShowDialog();
            htSelCategory = d.htSelCategory;
            SelCat_flag = false;
            Globals.KeyCat_flag = false; 
            if (d.fl_Cat_OK)
            {
                SelCat_flag = true;
                LoadData();
            }
        }

        /// <summary>
        /// Switches to key-category mode, which takes exactly one pollutant: a selection of more
        /// than one is refused with a message before the table is rebuilt. The flags are set before
        /// the dialog and stay set after a refusal.
        /// </summary>
        private void OnKeyCategories(object sender, EventArgs e)
        {
            int i = 0;
            SelNFRPollutants d = new SelNFRPollutants();
            Globals.KeyCat_flag = true;
            SelPol_flag = true;
            SelCat_flag = false;

            d.ShowDialog();
            htSelNFRPollutants = d.htSelNFRPollutants;
            i = htSelNFRPollutants.Count;
            if (i > 1)
            {
                MessageBox.Show("Select only ONE pollutant for Key Categories!");
                return;
            }
            LoadData();

        }

        /// <summary>
        /// Shows the consistency tooltip only over a first-column cell that carries the image set
        /// by CalcEmis; other cells leave the tooltip as it was.
        /// </summary>
        private void ultraGrid_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            object obj = e.Element.GetContext(typeof(UltraGridCell));
            if (obj != null)
            {
                UltraGridCell cell1 = (UltraGridCell)obj;
                if (cell1.Column.Index == 0 && cell1.Appearance.Image!=null)
                {
                    toolTipE.Active = true;
                    toolTipE.SetToolTip((Control)sender, "Consistency check error.");
                }
            }
        }

        /// <summary>
        /// Leaving a cell element clears and deactivates the tooltip; leaving any other element
        /// does nothing.
        /// </summary>
        private void ultraGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            if (!(e.Element is Infragistics.Win.UltraWinGrid.CellUIElement))
            {
                return;
            }
            toolTipE.Active = false;
            toolTipE.SetToolTip((Control)sender, string.Empty);
            
        }

        private void OnExcel(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes one sheet whose first row holds the selected year and, merged over columns 3 to
        /// 5, the creation time. The grid follows from row 1, column 0 on, and the workbook is
        /// saved to fiName. The year combo's value is read with ToString, so a year has to be
        /// selected.
        /// </summary>
        private void OnExcelExport()
        {
            DateTime dt = DateTime.Today;
            WorksheetMergedCellsRegion wmcr = null;

            Workbook excel_workbook = new Workbook();
            Worksheet excel_sheet = excel_workbook.Worksheets.Add("Emissions by Fuels");

            dt = DateTime.Now;
            wmcr = excel_sheet.MergedCellsRegions.Add(0, 0, 0, 0);
            wmcr.Value = "Inventory Year: ";
            string Year = yearCombo.Value.ToString();
            wmcr = excel_sheet.MergedCellsRegions.Add(0, 1, 0, 1);
            wmcr.Value = " " + Year.ToString();
            wmcr = excel_sheet.MergedCellsRegions.Add(0, 2, 0, 2);
            wmcr.Value = "Creation Date: ";
            wmcr = excel_sheet.MergedCellsRegions.Add(0, 3, 0, 5);
            wmcr.Value = dt.ToLongDateString() + " " + dt.ToLongTimeString();
            ultraGridExcelExporter1.Export(this.ultraGrid, excel_sheet, 1, 0);

            excel_workbook.Save(fiName);

            MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmNFR));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.ultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListErr = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btnSelCC = new System.Windows.Forms.Button();
            this.country_code = new System.Windows.Forms.TextBox();
            this.country_name = new System.Windows.Forms.TextBox();
            this.fName = new System.Windows.Forms.TextBox();
            this.btnFname = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.CatButton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.toolTipE = new System.Windows.Forms.ToolTip(this.components);
            this.NFRBox = new System.Windows.Forms.TextBox();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGrid
            // 
            this.ultraGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGrid.ContextMenuStrip = this.contextMenuStrip1;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid.DisplayLayout.Appearance = appearance13;
            this.ultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid.DisplayLayout.Override.CellAppearance = appearance20;
            this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid.DisplayLayout.Override.RowAppearance = appearance23;
            this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid.ImageList = this.imageListErr;
            this.ultraGrid.Location = new System.Drawing.Point(10, 28);
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.Size = new System.Drawing.Size(870, 586);
            this.ultraGrid.TabIndex = 6;
            this.ultraGrid.Text = "ultraGrid1";
            this.ultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid_InitializeLayout);
            this.ultraGrid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid_MouseLeaveElement);
            this.ultraGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid_MouseEnterElement);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // imageListErr
            // 
            this.imageListErr.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListErr.ImageStream")));
            this.imageListErr.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListErr.Images.SetKeyName(0, "error.bmp");
            this.imageListErr.Images.SetKeyName(1, "warn.bmp");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(818, 615);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "OK";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnClose);
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.yearCombo.DisplayLayout.Appearance = appearance1;
            this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.yearCombo.DisplayLayout.Override.CellAppearance = appearance8;
            this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.yearCombo.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.yearCombo.DisplayLayout.Override.RowAppearance = appearance11;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.yearCombo.Location = new System.Drawing.Point(10, 4);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(87, 22);
            this.yearCombo.TabIndex = 121;
            this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.yearCombo_RowSelected);
            // 
            // btnSelCC
            // 
            this.btnSelCC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelCC.Location = new System.Drawing.Point(295, 3);
            this.btnSelCC.Name = "btnSelCC";
            this.btnSelCC.Size = new System.Drawing.Size(35, 23);
            this.btnSelCC.TabIndex = 2;
            this.btnSelCC.Text = "^";
            this.btnSelCC.UseVisualStyleBackColor = true;
            this.btnSelCC.Visible = false;
            this.btnSelCC.Click += new System.EventHandler(this.OnSelCC);
            // 
            // country_code
            // 
            this.country_code.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.country_code.Location = new System.Drawing.Point(336, 2);
            this.country_code.Name = "country_code";
            this.country_code.ReadOnly = true;
            this.country_code.Size = new System.Drawing.Size(34, 20);
            this.country_code.TabIndex = 123;
            this.country_code.Visible = false;
            // 
            // country_name
            // 
            this.country_name.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.country_name.Location = new System.Drawing.Point(373, 3);
            this.country_name.Name = "country_name";
            this.country_name.ReadOnly = true;
            this.country_name.Size = new System.Drawing.Size(27, 20);
            this.country_name.TabIndex = 124;
            this.country_name.Visible = false;
            // 
            // fName
            // 
            this.fName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fName.Location = new System.Drawing.Point(682, 5);
            this.fName.Name = "fName";
            this.fName.ReadOnly = true;
            this.fName.Size = new System.Drawing.Size(22, 20);
            this.fName.TabIndex = 125;
            this.fName.Visible = false;
            // 
            // btnFname
            // 
            this.btnFname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFname.Location = new System.Drawing.Point(708, 3);
            this.btnFname.Name = "btnFname";
            this.btnFname.Size = new System.Drawing.Size(86, 23);
            this.btnFname.TabIndex = 1;
            this.btnFname.Text = "Save to Excel";
            this.btnFname.UseVisualStyleBackColor = true;
            this.btnFname.Visible = false;
            this.btnFname.Click += new System.EventHandler(this.OnExcel);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(795, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(86, 23);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "Save to File";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.OnFileName);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(100, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Select Pollutants";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnSelNFRPollutants);
            // 
            // CatButton
            // 
            this.CatButton.Location = new System.Drawing.Point(198, 3);
            this.CatButton.Name = "CatButton";
            this.CatButton.Size = new System.Drawing.Size(95, 23);
            this.CatButton.TabIndex = 4;
            this.CatButton.Text = "Select Category";
            this.CatButton.UseVisualStyleBackColor = true;
            this.CatButton.Click += new System.EventHandler(this.OnSelCategory);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Location = new System.Drawing.Point(10, 615);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(87, 23);
            this.button2.TabIndex = 126;
            this.button2.Text = "Key Categories";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.OnKeyCategories);
            // 
            // NFRBox
            // 
            this.NFRBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NFRBox.BackColor = System.Drawing.SystemColors.MenuBar;
            this.NFRBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NFRBox.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.NFRBox.Location = new System.Drawing.Point(403, 5);
            this.NFRBox.Name = "NFRBox";
            this.NFRBox.Size = new System.Drawing.Size(215, 20);
            this.NFRBox.TabIndex = 127;
            this.NFRBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // EmNFR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 640);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.NFRBox);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.CatButton);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.fName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFname);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.country_code);
            this.Controls.Add(this.btnSelCC);
            this.Controls.Add(this.country_name);
            this.Controls.Add(this.ultraGrid);
            this.Name = "EmNFR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UNECE LRTAP Report";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
