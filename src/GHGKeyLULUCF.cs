/*
 * Shows, for one collection year and one CRF pollutant, each CRF-flagged source category's
 * latest-year estimate and its CO2-equivalent using the pollutant's GWP. It also shows each
 * category's share of the absolute total (level assessment) and a running cumulative total, and
 * can export the grid to a semicolon-separated text file. On load the year and pollutant combos
 * are filled from the shared connection Globals.conn. LoadData then rebuilds the category table
 * dsEmis, the unit conversion matrix tconv and the country code, and hands off to CalcGHGEmis.
 * CalcGHGEmis sums CalcEmPart rows into dsEmis and derives the level and cumulative columns
 * through the bound grid. Picking another year or pollutant reruns LoadData, and the export reads
 * the grid, so it reflects the last calculation.
 */
using System;

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII
{
	public partial class GHGKeyLULUCF : System.Windows.Forms.Form
	{

        /// <summary>
        /// One row per CRF category with eight columns in a fixed order; it is recreated by every
        /// LoadData call and bound to the grid, and the grid and export code address its columns by
        /// ordinal.
        /// </summary>
        private System.Data.DataSet dsEmis;
        private OleDbConnection conn1;
        private OleDbConnection src_DB;
        /// <summary>
        /// Recreated empty by CalcGHGEmis and read with keys of the form year|category|column name;
        /// values reach dsEmis only where such a key is present.
        /// </summary>
        private Hashtable htEmis;
        private byte[] info;
        private byte[] log_info;
        private string path;
        /// <summary>
        /// Zero until the user picks a year in the combo; LoadData only pushes it back into the
        /// combo when it is above zero, so the first load keeps the latest year.
        /// </summary>
        private int Coll_Year;
        /// <summary>
        /// Used as scratch by FillPollutantsCombo, so after that call it holds the abbreviation of
        /// the last row read.
        /// </summary>
        private string Sel_Pollutant;
        private string New_Year;
        private string DB_File;
        private string AppFolder;
        private System.Data.DataSet dsYears;
        private System.Data.DataSet dsPollutants;

        /// <summary>
        /// A 256 x 256 matrix flattened into one array, indexed as 256 * from_unit + to_unit;
        /// converting unit 3 to unit 5 reads cell 773. Unit ids must lie in 0..255; larger ids
        /// address another pair or fall outside the array.
        /// </summary>
        double[] tconv = new double[65536];
        /// <summary>
        /// Captures the shared connection when the form is constructed; the methods below read
        /// Globals.conn again into locals of the same name.
        /// </summary>
        OleDbConnection target_DB = Globals.conn;
		int Sel_Year = 1990;
		/// <summary>
		/// Read from the Strings row named 'CC' in LoadData, and written into the export header and
		/// at the start of every exported line.
		/// </summary>
		string country_code = "";
        string key_pollutant_abbr = "";
        /// <summary>
        /// Set from the Pollutants row whose abbreviation matches the combo value, and used to pick
        /// the CalcEmPart rows that belong to the chosen pollutant.
        /// </summary>
        string key_pollutant_id = "";
		/// <summary>
		/// Set by OnFileName from the save dialog; an empty value makes OnSaveDir refuse to export.
		/// </summary>
		string fiName = "";
        bool display_log_mess_flag = true;
        bool write_log_mess_flag = true;
		
		/// <summary>
		/// Spliced verbatim into the WHERE clauses of LoadData and CalcGHGEmis through
		/// string.Format. Empty adds no filter; otherwise it must be a complete clause starting
		/// with AND and ending in a space, because one query places it directly before "AND".
		/// </summary>
		string cond_LULUCF = "";

		public GHGKeyLULUCF()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}
        /// <summary>
        /// Order matters here: both combos must be bound and filled before their values are read
        /// into Sel_Year and Sel_Pollutant, and before LoadData, whose CalcGHGEmis step reads the
        /// combos again.
        /// </summary>
        void OnLoad(System.Object sender, System.EventArgs e)
        {
            dsYears = new System.Data.DataSet("Coll_Years");
            dsYears.Tables.Add("Years");
            dsYears.Tables[0].Columns.Add("Year", typeof(System.Int32));

            this.ultraComboYear.DataSource = dsYears;
            FillYearCombo();

            dsPollutants = new System.Data.DataSet("Pollutants");
            dsPollutants.Tables.Add("Pollutant");
            dsPollutants.Tables.Add("Pollutant_Name");
            dsPollutants.Tables[0].Columns.Add("Pollutant", typeof(System.String));
            dsPollutants.Tables[0].Columns.Add("Pollutant_Name", typeof(System.String));

            this.ultraComboPollutants.DataSource = dsPollutants;
            FillPollutantsCombo();

            // These are the values the fill methods selected: the latest year and the last
            // pollutant in the combo's sort order.
            Sel_Year = Convert.ToInt32(ultraComboYear.Value);
            Sel_Pollutant = ultraComboPollutants.Value.ToString();

            LoadData();
        }
		void OnClose(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Lists the years newest first and selects the maximum year. Any exception returns false
        /// without a message. With an empty Years table MAX yields DBNull, Convert.ToInt32 throws,
        /// and the combo is left empty.
        /// </summary>
        private bool FillYearCombo()
        {
            int max_Year = 1990;
            OleDbConnection target_DB = Globals.conn;
            OleDbCommand sql_cmd = null;
            OleDbDataReader sql_reader = null;
            OleDbDataReader sql_reader1 = null;
            string sql_cmd_txt = null;
            string sql_cmd_txt_max = null;
            dsYears.Tables["Years"].Clear();
            try
            {
                System.Data.DataRow myRow = null;

                sql_cmd_txt_max = "SELECT MAX(Coll_Year) as c_year FROM Years";

                sql_cmd = new OleDbCommand(sql_cmd_txt_max, target_DB);
                sql_reader1 = sql_cmd.ExecuteReader();
                if (sql_reader1.Read())
                {
                    max_Year = Convert.ToInt32(sql_reader1["c_year"]);
                }
                sql_reader1.Close();

                sql_cmd_txt = "SELECT Coll_Year as c_year FROM Years ORDER BY Coll_Year DESC";

                sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                sql_reader = sql_cmd.ExecuteReader();
                while (sql_reader.Read())
                {
                    // Sel_Year ends holding the oldest year, but OnLoad overwrites it from the
                    // combo afterwards.
                    Sel_Year = Convert.ToInt32(sql_reader["c_year"]);
                    myRow = dsYears.Tables["Years"].NewRow();
                    myRow["Year"] = Sel_Year;
                    dsYears.Tables["Years"].Rows.Add(myRow);
                    Sel_Year = Convert.ToInt32(sql_reader["c_year"]);
                }
                sql_reader.Close();
                ultraComboYear.Value = max_Year;
                ultraComboYear.ValueMember = "Year";
                ultraComboYear.DisplayMember = "Year";
            }
            catch (Exception myException)
            {
                string t = myException.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists only pollutants whose id is longer than two characters and that have a CRF unit,
        /// sorted descending by characters 4 to 6 of the id (MID is 1-based). The last row read,
        /// the one with the lowest sort key, becomes the selected value. With no rows Sel_Pollutant
        /// is still null, ToString throws, and the method returns false.
        /// </summary>
        private bool FillPollutantsCombo()
        {
            OleDbConnection target_DB = Globals.conn;
            OleDbCommand sql_cmd = null;
            OleDbDataReader sql_reader = null;
            string sql_cmd_txt = null;
            string poll_abbr = null;
            dsPollutants.Tables["Pollutant"].Clear();
            dsPollutants.Tables["Pollutant_Name"].Clear();
            try
            {
                System.Data.DataRow myRow = null;

                sql_cmd_txt = "SELECT Pollutant_Abbreviation AS poll_abbr,Pollutant_Name FROM Pollutants WHERE LEN(Pollutant_ID) > 2 AND CRF_Unit IS NOT NULL ORDER BY MID(pollutant_id,4,3) DESC";

                sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                sql_reader = sql_cmd.ExecuteReader();
                while (sql_reader.Read())
                {
                    Sel_Pollutant = sql_reader["poll_abbr"].ToString();
                    poll_abbr = sql_reader["Pollutant_Name"].ToString();
                    myRow = dsPollutants.Tables["Pollutant"].NewRow();
                    myRow["Pollutant"] = Sel_Pollutant;
                    myRow["Pollutant_Name"] = poll_abbr;
                    dsPollutants.Tables["Pollutant"].Rows.Add(myRow);
                }
                sql_reader.Close();
                ultraComboPollutants.Value = Sel_Pollutant.ToString();
                ultraComboPollutants.ValueMember = "Pollutant";
                // The combo shows and returns the abbreviation, which is what CalcGHGEmis looks up
                // in Pollutants.
                ultraComboPollutants.DisplayMember = "Pollutant";
            }
            catch (Exception myException)
            {
                string t = myException.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the category table, the unit conversion matrix and the country code, then
        /// recalculates. The eight columns are added in the order that the ordinal-based grid
        /// setup, CalcGHGEmis and OnSaveDir all rely on: 0 category id, 3 pollutant, 4 estimate, 5
        /// CO2 eq., 6 level, 7 cumulative.
        /// </summary>
        void LoadData()
        {
            OleDbConnection target_DB = Globals.conn;
            OleDbCommand sql_cmd = null;
            OleDbDataReader sql_reader = null;
            this.ultraGridGHGLULUCF.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            int num_cols = 0;
            dsEmis = new System.Data.DataSet("Emissions");
            dsEmis.Tables.Add("Emissions");
            num_cols = this.ultraGridGHGLULUCF.DisplayLayout.Bands[0].Columns.Count;
            dsEmis.Tables[0].Columns.Add("category_id", typeof(System.String));
            dsEmis.Tables[0].Columns.Add("crf_category_id", typeof(System.String));
            dsEmis.Tables[0].Columns.Add("name", typeof(System.String));
            dsEmis.Tables[0].Columns.Add("pollutant", typeof(System.String));
            dsEmis.Tables[0].Columns.Add("estimate", typeof(System.Double));
            dsEmis.Tables[0].Columns.Add("GWP_estimate", typeof(System.Double));
            dsEmis.Tables[0].Columns.Add("level", typeof(System.Double));
            dsEmis.Tables[0].Columns.Add("total", typeof(System.Double));
            string sql_cmd_txt;
            DataRow myRow = null;
            int unit_in, unit_out;
            double convFactor;
            string catid, catname, sectname;
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraCol = null;

            try
            {
                //vsetky konverzie su 0

                for (int i = 0, loopTo = 65535; i <= loopTo; i++)
                    tconv[i] = 0.0;

                //na diagonale su konverzie 1
                for (int i = 0, loopTo1 = 255; i <= loopTo1; i++)
                    tconv[256 * i + i] = 1.0;

                // Factors from the table overwrite the identity and zero defaults set just above.
                // A pair of different units with no row keeps factor 0, so any emission computed
                // through that pair becomes 0. For example cell 256*2+2 = 514 holds 1.0 unless the
                // table overrides it.
                sql_cmd_txt = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                sql_reader = sql_cmd.ExecuteReader();
                while (sql_reader.Read())
                {
                    // The direct casts need the columns to come back as exactly Int32 and Double;
                    // any other type throws InvalidCastException, the catch shows the message and
                    // returns before the grid is rebound.
                    unit_in = (int)sql_reader["unit_in"];
                    unit_out = (int)sql_reader["unit_out"];
                    convFactor = (double)sql_reader["factor"];
                    tconv[256 * unit_in + unit_out] = convFactor;
                }
                sql_reader.Close();

                // category_id is selected twice so the CRF code column has its own copy. Rows are
                // ordered by category_id, which the forward-only row search in CalcGHGEmis depends
                // on.
                sql_cmd_txt = string.Format("SELECT b.category_id, b.CRF_Name,b.category_id as crf_category_id FROM SourceCategories b WHERE b.crf_flag=Yes {0} ORDER BY b.category_id", cond_LULUCF);
                sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                sql_reader = sql_cmd.ExecuteReader();
                sectname = "";
                while (sql_reader.Read())
                {
                    catid = sql_reader["category_id"].ToString();
                    sectname = sql_reader["CRF_name"].ToString();
                    catname = sql_reader["crf_category_id"].ToString();
                    myRow = dsEmis.Tables[0].NewRow();
                    myRow["category_id"] = catid;
                    myRow["crf_category_id"] = catname;
                    myRow["name"] = sectname;
                    dsEmis.Tables[0].Rows.Add(myRow);
                }
                sql_reader.Close();

            }
            catch (Exception myException)
            {
                string t = myException.Message;
                MessageBox.Show(t, "CollectER III", MessageBoxButtons.OK);
                return;
            }

            // Clearing the data source first makes the grid take the schema of the newly created
            // DataSet.
            this.ultraGridGHGLULUCF.DataSource = null;
            this.ultraGridGHGLULUCF.DataSource = dsEmis;
            this.ultraGridGHGLULUCF.DisplayLayout.UseFixedHeaders = true;
            Infragistics.Win.UltraWinGrid.UltraGridBand band = ultraGridGHGLULUCF.DisplayLayout.Bands[0];
            // Width 0 hides the raw category id; the captions below are assigned by position and
            // must match the column order built above.
            band.Columns[0].Width = 0;
            band.Columns[0].Header.Fixed = true; //je to categoryid
            band.Columns[1].Header.Fixed = true;
            band.Columns[2].Header.Fixed = true; //je to sektor
            band.Columns[3].Header.Fixed = true; //pollutant
            band.Columns[4].Header.Fixed = true; //estimate
            band.Columns[5].Header.Fixed = true;
            band.Columns[6].Header.Fixed = true; //levelass
            band.Columns[7].Header.Fixed = true; //cumtotal
            band.Columns[0].Header.Caption = "CRF Category";
            band.Columns[1].Header.Caption = "CRF Category Code";
            band.Columns[2].Header.Caption = "CRF Category";
            band.Columns[3].Header.Caption = "Pollutant";
            band.Columns[4].Header.Caption = "Latest Year Estimate";
            band.Columns[5].Header.Caption = "Latest Year CO2 eq. Estimate";
            band.Columns[6].Header.Caption = "Level Assessment";
            band.Columns[7].Header.Caption = "Cumulative Total";

            band.Columns[3].Width = 145;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ultraCol_loopVariable in this.ultraGridGHGLULUCF.DisplayLayout.Bands[0].Columns)
            {
                ultraCol = ultraCol_loopVariable;
                if (ultraCol.Header.Caption == "Pollutant")
                    ultraCol.Header.ToolTipText = string.Format("Column: {0} Abbreviation", ultraCol.Header.Caption);
                else
                    ultraCol.Header.ToolTipText = string.Format("Column: {0}", ultraCol.Header.Caption);
            }
            // Restores the year the user picked, since the combo value is otherwise left as
            // FillYearCombo set it.
            if (Coll_Year > 0)
            {
                ultraComboYear.Value = Coll_Year;
            }

            OleDbCommand tmp_sql_cmd = null;
            OleDbDataReader tmp_sql_reader = null;
            // This lookup sits outside the try block, so a database error here propagates to the
            // caller instead of being shown in a message box.
            sql_cmd_txt = string.Format("SELECT texts FROM Strings WHERE name='CC'");
            tmp_sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
            tmp_sql_reader = tmp_sql_cmd.ExecuteReader();
            if (tmp_sql_reader.Read())
            {
                country_code = tmp_sql_reader[0].ToString();
            }
            tmp_sql_reader.Close();

            // Runs last because it needs tconv filled and dsEmis already bound to the grid, whose
            // rows it reads and writes.
            CalcGHGEmis();
        }


        /// <summary>
        /// Cancelling the dialog leaves fiName empty, so the OnSaveDir call below only shows
        /// "Select file name." and writes nothing.
        /// </summary>
        void OnFileName(System.Object sender, System.EventArgs e)
        {
            string impDir = System.IO.Directory.GetCurrentDirectory();
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "TXT Files (*.txt)|*.txt";
            fiName = "";
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                fiName = saveFileDialog1.FileName;
            }
            OnSaveDir();
        }

        /// <summary>
        /// Writes a '#' header block and then one line per grid row in display order. A line starts
        /// cc;year;;category code; name and then adds " ; value" for each grid column from 3
        /// onwards, ending with ";" and CRLF. For example "XX;2020;;1.A; Name ; CO2 ; 12.5 ; ...".
        /// </summary>
        void OnSaveDir()
        {
            string A_2 = null;
            int n_col;
            string cat_id;
            string str_sect;
            string cc = country_code;
            string cur_year = ultraComboYear.Value.ToString();
            if (fiName == "")
            {
                MessageBox.Show("Select file name.", "CollectER III", MessageBoxButtons.OK);
                return;
            }
            if (cur_year == "")
            {
                MessageBox.Show("Select year.", "CollectER III", MessageBoxButtons.OK);
                return;
            }
            Infragistics.Win.UltraWinGrid.UltraGridBand band = ultraGridGHGLULUCF.DisplayLayout.Bands[0];
            string colName;
            string yearStr;

            // Creates the file or overwrites an existing one.
            System.IO.StreamWriter str = new System.IO.StreamWriter(fiName);
            this.Cursor = Cursors.WaitCursor;

            string curDateStr = System.DateTime.Now.ToString();
            // Writes a string to a file
            yearStr = "# GHG Key Categories Approach 1 Level Assessment ";
            str.WriteLine(yearStr);

            yearStr = "# Country (as ISO2 code) : " + cc;
            str.WriteLine(yearStr);
            // Takes the first ten characters of DateTime.Now in the current culture's format, so
            // the layout of the date depends on regional settings.
            yearStr = "# Date : " + curDateStr.Substring(0, 10);
            str.WriteLine(yearStr);
            yearStr = "# Year of emission : " + cur_year;
            str.WriteLine(yearStr);
            yearStr = "# Version : 1.0";
            str.WriteLine(yearStr);

            yearStr = "# ISO2;YEAR;SECTOR;POLLUTANT;LATEST YEAR ESTIMATE;LEVEL ASSESSMENT;CUMULATIVE TOTAL";
            str.WriteLine(yearStr);

            string NA_string;
            string fName;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow myRow in this.ultraGridGHGLULUCF.DisplayLayout.Rows)
            {
                cat_id = myRow.Cells[1].Value.ToString();
                str_sect = myRow.Cells[2].Value.ToString();

                A_2 = cc + ";" + cur_year.ToString() + ";";
                A_2 = A_2 + ";" + cat_id + "; " + str_sect;

                //ceka nas cyklus cez vsetky stlpce
                for (n_col = 3; n_col <= myRow.Cells.Count - 1; n_col++)
                {
                    colName = band.Columns[n_col].Key;
                    A_2 = A_2 + " ; ";
                    // Looks up an override for this category, using the grid column key (such as
                    // "estimate") as the pollutant id; a non-empty result is written instead of
                    // the cell value.
                    NA_string = GetNA(cat_id, colName);
                    if (NA_string == "")
                    {
                        NA_string = myRow.Cells[n_col].Value.ToString();
                        // An empty estimate cell with no override closes the file at this point.
                        // The rows before it are written but the current partial line is not, and
                        // a different success message is shown.
                        if (NA_string == "" && n_col == 4)
                        {
                            NA_string = "NE";
                            str.Close();
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Export of non-zero values was successfull.", "CollectER III", MessageBoxButtons.OK);
                            return;
                        }
                    }
                    A_2 = A_2 + NA_string;
                    fName = cur_year + "|" + cat_id + "|" + colName;
                    if (htEmis[fName] != null)
                    {
                        double emis_val = (double)htEmis[fName];
                    }
                }
                A_2 = A_2 + ";\r\n";
                str.Write(A_2);
            }
            str.Close();
            this.Cursor = Cursors.Default;
            MessageBox.Show("Export was successfull.", "CollectER III", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Returns the na text of the first NFR_Na row matching the category and id, or an empty
        /// string when there is no row or the query fails (after showing the error). Callers treat
        /// empty as "no override". OleDb binds the ? placeholders by position, so the category
        /// parameter must be added before the pollutant parameter.
        /// </summary>
        string GetNA(string category_id, string pollutant_id)
        {
            OleDbConnection target_DB = Globals.conn;
            OleDbCommand sql_cmd = null;
            OleDbDataReader sql_reader = null;
            string na_value = "";
            try
            {
                string sql_cmd_txt = "SELECT na FROM NFR_Na WHERE category_id=? AND pollutant_id=?";

                sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                sql_cmd.Parameters.AddWithValue("?", category_id);
                sql_cmd.Parameters.AddWithValue("?", pollutant_id);
                sql_reader = sql_cmd.ExecuteReader();
                if (sql_reader.Read())
                {
                    na_value = sql_reader["na"].ToString();
                }
                sql_reader.Close();

            }
            catch (Exception myException)
            {
                string t = myException.Message;
                MessageBox.Show(t, "CollectER III", MessageBoxButtons.OK);
                return "";
            }
            return na_value;
        }

        /// <summary>
        /// Recalculates the emission columns for the selected year and pollutant. The steps run in
        /// order: look up the pollutant id and GWP, format the value columns, check that matching
        /// rows exist, sum CalcEmPart contributions per category, derive the level shares and
        /// cumulative totals on the grid, colour the key categories, and copy any htEmis values
        /// into dsEmis.
        /// </summary>
        void CalcGHGEmis()
        {

            OleDbCommand sql_cmd = null;
            OleDbDataReader sql_reader = null;
            OleDbConnection target_DB = Globals.conn;
			
            string sql_cmd_txt;
            string pollid = "";
            double pol_GHGemis_glob = 0;
            double pol_GHGemis = 0;
            double gwp_value = 1.0;
            DataRow myRow = null;

            if (ultraComboYear.Value == null)
            {
                MessageBox.Show("Select Year.", "CollectER III", MessageBoxButtons.OK);
                return;
            }
            // The local Coll_Year hides the field of the same name. The unboxing cast works
            // because the combo's Year column is Int32.
            int Coll_Year = (int)ultraComboYear.Value;

            key_pollutant_abbr = ultraComboPollutants.Value.ToString();
            sql_cmd_txt = "SELECT a.pollutant_id,a.CRF_GWP,a.estimated_CRF_GWP FROM Pollutants a WHERE a.Pollutant_Abbreviation = ?";
            sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
            sql_cmd.Parameters.AddWithValue("?", key_pollutant_abbr);
            sql_reader = sql_cmd.ExecuteReader();
            GWP.Text = "";

            // The reader is closed inside the body and every path through the body returns, so
            // this runs at most once and the closed reader is never read again. When no Pollutants
            // row matches the abbreviation, nothing below is recalculated.
            while (sql_reader.Read())
            {
                key_pollutant_id = sql_reader["pollutant_id"].ToString();
                // With a null CRF_GWP, gwp_value stays 1.0 and the CO2-equivalent column equals
                // the plain estimate.
                if (sql_reader["CRF_GWP"] != System.DBNull.Value)
                {
                    gwp_value = Convert.ToDouble(sql_reader["CRF_GWP"]);
                    GWP.Text = sql_reader["CRF_GWP"].ToString();
                }
                sql_reader.Close();
                int i, num_cols;

                //vymazeme v dsEmis v stlpcoch 5-koniec obsahy
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraCol;
                Infragistics.Win.Appearance aparence = new Infragistics.Win.Appearance();
                num_cols = this.ultraComboYear.DisplayLayout.Bands[0].Columns.Count;
                foreach (System.Data.DataRow myRow_loopVariable in dsEmis.Tables[0].Rows)
                {
                    myRow = myRow_loopVariable;
                    for (i = 4; i <= num_cols - 1; i++)
                    {
                        myRow[i] = System.DBNull.Value;
                    }
                }

                aparence.TextHAlignAsString = "Center";

                num_cols = this.ultraGridGHGLULUCF.DisplayLayout.Bands[0].Columns.Count;

                // Columns from the pollutant column onwards show three decimals, centred, with a
                // descending sort indicator.
                for (i = 3; i <= num_cols - 1; i++)
                {
                    ultraCol = this.ultraGridGHGLULUCF.DisplayLayout.Bands[0].Columns[i];
                    ultraCol.Format = "0.000";
                    ultraCol.CellAppearance = aparence;
                    ultraCol.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
                }

                htEmis = new Hashtable();
                this.Cursor = Cursors.WaitCursor;

                try
                {
                    int no_of_cat;

                    double act_rate, fraction, em_fact;
                    int emission_unit, crf_unit, unit_id, activity_unit;
                    double factor, convFactor;

                    // Counts the rows for the chosen pollutant and year before the main query, so
                    // an empty selection stops with a message instead of producing a blank table.
                    // The year is inlined through string.Format, and the pollutant id is the
                    // single ? parameter.
                    sql_cmd_txt = string.Format("SELECT COUNT(*) AS pocet FROM (SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit " + "FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id {0} AND a.pollutant_id = ? " + "AND b.crf_flag = Yes AND a.crf_unit>0 AND a.coll_year={1} " + "ORDER BY a.category_id,a.pollutant_id) ", cond_LULUCF, Coll_Year);
                    sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                    sql_cmd.Parameters.AddWithValue("?", key_pollutant_id);
                    sql_reader = sql_cmd.ExecuteReader();
                    while (sql_reader.Read())
                    {
                        no_of_cat = (int)sql_reader["pocet"];
                        if (no_of_cat == 0)
                        {
                            string no_pol_re = "No emissions for CRF pollutant " + key_pollutant_abbr;
                            MessageBox.Show(no_pol_re);
                            this.Cursor = Cursors.Default;
                            sql_reader.Close();
                            return;
                        }
                    }
                    sql_reader.Close();

                    // This query has no pollutant filter; rows of other pollutants are skipped by
                    // the pollid check below. Ordering by category_id matches the dsEmis row
                    // order.
                    sql_cmd_txt = string.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit " + "FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id {0}" + "AND b.crf_flag = Yes AND a.crf_unit>0 AND a.coll_year={1} " + "ORDER BY a.category_id,a.pollutant_id", cond_LULUCF, Coll_Year);
                    sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
                    sql_reader = sql_cmd.ExecuteReader();

                    int n_sec = 0;
                    myRow = dsEmis.Tables[0].Rows[n_sec];
                    while (sql_reader.Read())
                    {
                        this.Text = "Key Categories";
                        string cat_id = sql_reader["category_id"].ToString();
                        pollid = sql_reader["pollutant_id"].ToString();
                        if (pollid == key_pollutant_id)
                        {
                            act_rate = (double)sql_reader["act_rate"];
                            fraction = (double)sql_reader["fraction"];
                            em_fact = (double)sql_reader["em_fact"];
                            emission_unit = (int)sql_reader["emission_unit"];
                            crf_unit = (int)sql_reader["crf_unit"];
                            unit_id = (int)sql_reader["unit_id"];
                            activity_unit = (int)sql_reader["activity_unit"];
                            // Converts the emission unit to the CRF unit and the unit to the
                            // activity unit through tconv. For example act_rate 200, fraction 0.5,
                            // em_fact 3, convFactor 0.001 and factor 1 give 0.3; with GWP 25 the
                            // CO2-eq value is 7.5.
                            convFactor = tconv[256 * emission_unit + crf_unit];
                            factor = tconv[256 * unit_id + activity_unit];
                            double value_w_o_GWP = act_rate * fraction * em_fact * convFactor * factor;
                            double value_with_GWP = act_rate * fraction * em_fact * convFactor * factor * gwp_value;
                            string catid1 = "";
                            //vyhladáme riadok v pamäti s rovnakým catid
                            while (true)
                            {
                                catid1 = (string)myRow["category_id"];
                                if (catid1 == cat_id)
                                    break;
                                n_sec += 1;
                                myRow = dsEmis.Tables[0].Rows[n_sec];
                            }
                            myRow["Pollutant"] = key_pollutant_abbr;
                            string column_name = "GWP_estimate";
                            // The first contribution replaces DBNull and later ones add to it, so
                            // several CalcEmPart rows for one category are summed.
                            if (myRow[column_name] == System.DBNull.Value)
                            {
                                myRow[column_name] = value_with_GWP;
                            }
                            else
                            {
                                myRow[column_name] = (double)myRow[column_name] + value_with_GWP;
                            }
                            pol_GHGemis += value_with_GWP;
                            column_name = "estimate";
                            if (myRow[column_name] == System.DBNull.Value)
                            {
                                myRow[column_name] = value_w_o_GWP;
                            }
                            else
                            {
                                myRow[column_name] = (double)myRow[column_name] + value_w_o_GWP;
                            }
                            // This is a signed sum, so positive and negative contributions that
                            // cancel exactly also trigger the stop below.
                            pol_GHGemis_glob += value_w_o_GWP;
                        }
                    }
                    sql_reader.Close();

                    // Stops before the level step below when the emissions of the pollutant sum to zero.
                    if (pol_GHGemis_glob == 0)
                    {
                        string no_pol_re = "No emission for pollutant " + pollid;
                        MessageBox.Show(no_pol_re);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                catch (Exception myException)
                {
                    this.Cursor = Cursors.Default;
                    string t = myException.Message;
                    MessageBox.Show(t, "CollectER III", MessageBoxButtons.OK);
                    return;
                }
                double pomD;
                int rowInd = 0;
                // Sums absolute values so removals (negative estimates) count towards each share.
                // Because the signed total was nonzero, abs_tot is positive and the division below
                // is defined. For estimates 60, -30 and 10, abs_tot is 100 and the levels are
                // 0.60, 0.30 and 0.10.
                double abs_tot = 0.0;
                foreach (DataRow eRow in dsEmis.Tables[0].Rows)
                {
                    if (eRow["estimate"] != System.DBNull.Value)
                    {
                        abs_tot += Math.Abs(Convert.ToDouble(eRow["estimate"]));
                    }
                }
                myRow = dsEmis.Tables[0].Rows[rowInd];
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow myRowG in this.ultraGridGHGLULUCF.DisplayLayout.Rows)
                {
                    pomD = 0;
                    double CO2_value_fin = 0;
                    if (myRowG.Cells["estimate"].Value != System.DBNull.Value)
                    {
                        string A_2 = myRowG.Cells["estimate"].Value.ToString();
                        double.TryParse(A_2, out pomD);
                        CO2_value_fin = Math.Abs(pomD) / abs_tot;
                        // The level is rounded to five decimals before storing, and the cumulative
                        // step parses these rounded values.
                        string A_3 = CO2_value_fin.ToString("0.00000");
                        Infragistics.Win.UltraWinGrid.UltraGridCell myCell = myRowG.Cells["level"];
                        myCell.Value = A_3;
                    }
                }

                //Vypocet kum suctu

                rowInd = 0;
                myRow = dsEmis.Tables[0].Rows[rowInd];
                double pomD_kum = 0;
                int cnt_alloc_1 = 0;
                int cnt_alloc = 0;
                pomD = 0;
                // Running sum of the levels in the grid's display order, not the dsEmis order.
                // Levels 0.60, 0.30 and 0.10 give totals 0.6, 0.9 and 1.0. Rows without a level
                // get no total.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow myRowG in this.ultraGridGHGLULUCF.DisplayLayout.Rows)
                {
                    if (myRowG.Cells["level"].Value != System.DBNull.Value)
                    {
                        string A_2 = myRowG.Cells["level"].Value.ToString();
                        double.TryParse(A_2, out pomD);
                        pomD_kum = pomD_kum + pomD;
                        string A_3 = pomD_kum.ToString("0.00000");
                        Infragistics.Win.UltraWinGrid.UltraGridCell myCell = myRowG.Cells["total"];
                        myCell.Value = A_3;
                    }
                }

                // Clears the colours and bold from the previous calculation before the new
                // marking.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow myRowG in this.ultraGridGHGLULUCF.DisplayLayout.Rows)
                {
                    myRowG.CellAppearance.BackColor = Color.White;
                    myRowG.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                }

                //ofarbi problemove bunky, kde sa jedna o LA/CumTotal
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow myRowG in this.ultraGridGHGLULUCF.DisplayLayout.Rows)
                {
                    pomD = 0;
                    if (myRowG.Cells["total"].Value != System.DBNull.Value)
                    {

                        string A_2 = myRowG.Cells["total"].Value.ToString();
                        double.TryParse(A_2, out pomD);
                        // Rows whose cumulative total is still below 0.8 get a pink pollutant cell
                        // and bold text, and are counted in cnt_alloc_1; in the example only the
                        // 0.6 row counts, so cnt_alloc_1 is 1.
                        if (pomD < 0.8)
                        {
                            myRowG.Cells[3].Appearance.BackColor = Color.LightPink;
                            myRowG.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                            cnt_alloc_1++;
                        }
                        else
                        {
                            myRowG.CellAppearance.BackColor = Color.LightGray;
                            cnt_alloc++;
                        }
                    }
                    ultraGridGHGLULUCF.ActiveCell = ultraGridGHGLULUCF.Rows[0].Cells[0];
                }
                // Marks the first cnt_alloc_1 + 1 rows that have a total, which includes the row
                // that takes the cumulative total to 0.8 or beyond. In the example the rows at 0.6
                // and 0.9 are marked aquamarine; later rows are set to light gray, replacing the
                // first pass's colours.
                int cnt_rows = 0;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow myRowG in this.ultraGridGHGLULUCF.DisplayLayout.Rows)
                {
                    pomD = 0;
                    if (myRowG.Cells["total"].Value != System.DBNull.Value)
                    {
                        cnt_rows++;
                        if (cnt_rows <= cnt_alloc_1 + 1)
                        {
                            myRowG.CellAppearance.BackColor = Color.Aquamarine;
                            myRowG.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                            myRowG.Cells["crf_category_id"].Appearance.Image = 0;
                        }
                        else
                        {
                            myRowG.CellAppearance.BackColor = Color.LightGray;
                        }
                    }
                    ultraGridGHGLULUCF.ActiveCell = ultraGridGHGLULUCF.Rows[0].Cells[0];
                }

                //doplname precerpane udaje do stlpcov s exportom
                int j;
                // Copies htEmis values into dsEmis columns from ordinal 3 onwards, using the key
                // year|category|column name; columns without a key keep their computed values.
                foreach (System.Data.DataRow myRow_loopVariable in dsEmis.Tables[0].Rows)
                {
                    myRow = myRow_loopVariable;
                    string cat_id = myRow["category_id"].ToString();
                    foreach (System.Data.DataColumn col_loopVariable in dsEmis.Tables[0].Columns)
                    {
                        System.Data.DataColumn column = col_loopVariable;
                        j = column.Ordinal; //ci 0 = category_id, 1=x,2=name
                        if (j >= 3)
                        {
                            pollid = column.ColumnName;
                            string fileName = Coll_Year + "|" + cat_id + "|" + pollid;
                            if (htEmis[fileName] != null)
                            {
                                myRow[column] = htEmis[fileName];
                            }
                        }
                    }
                }
                this.Cursor = Cursors.Default;
                this.Cursor = Cursors.Default;
                return;
            }
        }

        /// <summary>
        /// Stores the picked year in the field so that LoadData, which rebuilds the whole table,
        /// restores it in the combo.
        /// </summary>
        void ultraComboYear_RowSelected(System.Object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            Coll_Year = (int)ultraComboYear.Value;
            LoadData();
        }

        /// <summary>
        /// Looks up the id for the chosen abbreviation (the last matching row wins) and rebuilds;
        /// CalcGHGEmis reads the id again from Pollutants for the same abbreviation.
        /// </summary>
        void ultraComboPollutants_RowSelected(System.Object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {

            OleDbConnection target_DB = Globals.conn;
            OleDbCommand sql_cmd = null;
            OleDbDataReader sql_reader = null;
            string sql_cmd_txt = "";
            key_pollutant_abbr = ultraComboPollutants.Value.ToString();

            sql_cmd_txt = "SELECT pollutant_id FROM Pollutants WHERE Pollutant_Abbreviation = ?";
            sql_cmd = new OleDbCommand(sql_cmd_txt, target_DB);
            sql_cmd.Parameters.AddWithValue("?", key_pollutant_abbr);
            sql_reader = sql_cmd.ExecuteReader();
            while (sql_reader.Read())
            {
                key_pollutant_id = sql_reader["pollutant_id"].ToString();
            }
            sql_reader.Close();
            LoadData();
        }
	}
}
