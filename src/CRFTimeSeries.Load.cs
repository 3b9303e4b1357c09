/*
 * Builds a form that shows emission time series by reporting category. On load it fills a unit
 * conversion table and pollutant lookups. It then fills several DataSets, each with key and label
 * columns, one row per category or gas, and one Double column per collection year, and binds them
 * to the grids. It then fills the year cells through CalcTEmis, CalcTEmisCH4, CalcTEmisN2O and
 * CalcTEEmis, sums each fluorinated gas into its own row, and finishes with CalcGasSecTot and
 * CalcCO2Equi. These calls need the year columns to exist first, and the shared field sYear holds
 * the year being worked on. Picking a pollutant in the combo clears the base grid's year cells and
 * refills them for that pollutant.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CollecterIII
{
	public partial class CRFTimeSeries : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shared connection from Globals; nothing here opens it, so it must already be open before
        /// OnLoad or a selection runs a command.
        /// </summary>
        private OleDbConnection conn = Globals.conn;
        /// <summary>
        /// Conversion factors indexed by 256 * unit_in + unit_out, giving room for 256 x 256 unit
        /// pairs; filled in OnLoad.
        /// </summary>
        private double[] tconv = new double[0x10000];

        private OleDbConnection target_DB = Globals.conn;

        private int Sel_Year = 1990;
        /// <summary>
        /// Text of the Strings row named DP, read in OnLoad; stays empty when that row is missing.
        /// </summary>
        private string cProfD = "";
        private string country_code = "";
        private string key_pollutant_abbr = "", key_pollutant_id = "";
        private string fiName = "";
        private bool display_log_mess_flag = true;
        private bool write_log_mess_flag = true;
        private string cond_LULUCF = "";
        private void OnClose(object sender, EventArgs e)
        {
            this.Close();
        }

        public CRFTimeSeries()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills the base grid for the pollutant chosen in the combo: it resolves the
        /// abbreviation to a pollutant_id, blanks every year cell, then reruns CalcTEmis for each
        /// year.
        /// </summary>
        private void ultraComboPollutants_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            OleDbConnection CCCconn = Globals.conn;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            string sql = "";

            // The combo's value is the pollutant abbreviation, not its id, hence the lookup below.
            key_pollutant_abbr = ultraComboPollutants.Value.ToString();
            sql = "SELECT pollutant_id FROM Pollutants WHERE Pollutant_Abbreviation = ?";
            cmd = new OleDbCommand(sql, CCCconn);
            cmd.Parameters.AddWithValue("@abbr", key_pollutant_abbr);
            dr = cmd.ExecuteReader();
            // If several rows match, the last one wins; if none match, key_pollutant_id keeps the
            // id from the previous selection.
            while (dr.Read())
            {
                key_pollutant_id = dr["pollutant_id"].ToString();
            }
            dr.Close();

            // Columns 0 and 1 are category_id and name, and columns from index 2 on are the years,
            // so only the year cells are cleared and no figure from the previous pollutant remains
            // before the refill.
            if (dsTEmis.Tables[0].Columns.Count != 0)
            {
                int i, n = dsTEmis.Tables[0].Columns.Count;
                foreach (DataRow dro in dsTEmis.Tables[0].Rows)
                {
                    for (i = 2; i < n; i++)
                    {
                        dro[i] = DBNull.Value;
                    }
                }
            }

            // Years come from dsYear in ascending order, the same order in which their columns
            // were added.
            foreach (DataRow row in dsYear.Tables[0].Rows)
            {
                sYear = Convert.ToInt32(row[0]);
                CalcTEmis(sYear, key_pollutant_id);
            }
        }

        /// <summary>
        /// Sets up the whole form in a fixed order: table schemas first, then rows from the
        /// database, then one year column per collection year, then totals rows. Grids are bound
        /// only after that, and calculations run last because they address cells by year column
        /// name.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {

            int i;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            this.ultraGridBase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridCH4.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridN2O.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridHPS.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridGasSecT.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridGasSecTT.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;

            // The combo is bound to this DataSet before FillPollutantsCombo runs, so Sel_Pollutant
            // below reads the value left after filling.
            dsPollutants = new DataSet("Pollutants");
            dsPollutants.Tables.Add("Pollutant");
            dsPollutants.Tables.Add("Pollutant_Name");
            dsPollutants.Tables[0].Columns.Add("Pollutant", Type.GetType("System.String"));
            dsPollutants.Tables[0].Columns.Add("Pollutant_Name", Type.GetType("System.String"));
            this.ultraComboPollutants.DataSource = this.dsPollutants;
            FillPollutantsCombo();
            Sel_Pollutant = this.ultraComboPollutants.Value.ToString();

            // Every table starts with a key column and a label column; the year loop later appends
            // year columns after them, which is why the clearing loops start at column index 2.
            this.dsEmis = new DataSet("Emissions");
            this.dsEmis.Tables.Add("Emissions");
            this.dsEmis.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));
            this.dsEmis.Tables[0].Columns.Add("name", Type.GetType("System.String"));

            this.dsTEmis = new DataSet("TEmissions");
            this.dsTEmis.Tables.Add("TEmissions");
            this.dsTEmis.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));
            this.dsTEmis.Tables[0].Columns.Add("name", Type.GetType("System.String"));

            this.dsTEmisCH4 = new DataSet("TEmissions");
            this.dsTEmisCH4.Tables.Add("TEmissions");
            this.dsTEmisCH4.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));
            this.dsTEmisCH4.Tables[0].Columns.Add("name", Type.GetType("System.String"));

            this.dsTEmisN2O = new DataSet("TEmissions");
            this.dsTEmisN2O.Tables.Add("TEmissions");
            this.dsTEmisN2O.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));
            this.dsTEmisN2O.Tables[0].Columns.Add("name", Type.GetType("System.String"));

            this.dsTEEmis = new DataSet("TEEmissions");
            this.dsTEEmis.Tables.Add("TEEmissions");
            this.dsTEEmis.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));
            this.dsTEEmis.Tables[0].Columns.Add("name", Type.GetType("System.String"));

            this.dsEmisHPS = new DataSet("EmissionsHPS");
            this.dsEmisHPS.Tables.Add("EmissionsHPS");
            this.dsEmisHPS.Tables[0].Columns.Add("pollutant_id", Type.GetType("System.String"));
            this.dsEmisHPS.Tables[0].Columns.Add("name", Type.GetType("System.String"));

            // Here column 1 is a text "Base year" column, so the Double year columns in this table
            // and the next start after it.
            this.dsEmisTot = new DataSet("EmissionsTot");
            this.dsEmisTot.Tables.Add("EmissionsTot");
            this.dsEmisTot.Tables[0].Columns.Add("Greenhouse Gas Emissions", Type.GetType("System.String"));
            this.dsEmisTot.Tables[0].Columns.Add("Base year", Type.GetType("System.String"));

            this.dsEmisTott = new DataSet("EmissionsTott");
            this.dsEmisTott.Tables.Add("EmissionsTott");
            this.dsEmisTott.Tables[0].Columns.Add("Source and sink category", Type.GetType("System.String"));
            this.dsEmisTott.Tables[0].Columns.Add("Base year", Type.GetType("System.String"));
            this.dsYear = new DataSet("Years");
            this.dsYear.Tables.Add("Years");
            this.dsYear.Tables[0].Columns.Add("Year", Type.GetType("System.Int32"));

            string sql;
            DataRow dr1 = null;
            string pollutant;
            int unit_in, unit_out;
            double factor;
            string pollutant_id, Pollutant, unit_symbol;
            string category_id, name;
            int crf_status;
            int year1;

            try
            {
                //unit conversion
                for (i = 0; i < 0x10000; i++)
                {
                    // All pairs start at 0.0, so any unit pair not covered below converts to zero.
                    this.tconv[i] = 0.0;
                }

                //1 to 1
                for (i = 0; i < 0x100; i++)
                {
                    // Diagonal entries give a factor of 1 for converting a unit to itself; for
                    // unit 4 the index is 256*4 + 4 = 1028.
                    this.tconv[(0x100 * i) + i] = 1.0;
                }

                // Rows from UnitConversion override the defaults, including the diagonal if a row
                // lists the same unit twice.
                sql = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    unit_in = (int)dr["unit_in"];
                    unit_out = (int)dr["unit_out"];
                    factor = (double)dr["factor"];
                    // For unit_in 2 and unit_out 7 the index is 256*2 + 7 = 519; the index only
                    // stays inside the table while both ids are between 0 and 255. The casts above
                    // need int and double columns, otherwise they throw and the catch below
                    // reports it.
                    this.tconv[(0x100 * unit_in) + unit_out] = factor;
                }

                dr.Close();

                htPollutant = new Hashtable();
                htPoll2 = new Hashtable();
                // MID(Pollutant_ID,4,3) sorts on characters four to six, so an id such as "05_006"
                // sorts by "006"; this sets the order of the pollutant columns added to dsEmis.
                sql = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " +
                                    " Pollutants a,Units b WHERE a.crf_unit>0 AND a.crf_unit = b.unit_id " +
                                    " ORDER BY MID(Pollutant_ID,4,3)");
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    pollutant_id = dr["pollutant_id"].ToString();
                    Pollutant = dr["pollutant_Abbreviation"].ToString();
                    unit_symbol = dr["unit_symbol"].ToString();
                    pollutant = pollutant_id;

                    // htPollutant maps id to a label such as "abbr [unit]", and htPoll2 maps the
                    // abbreviation back to the id.
                    htPollutant[pollutant_id] = string.Format("{0} [{1}]", Pollutant, unit_symbol);
                    htPoll2[Pollutant] = pollutant_id;

                    // Each pollutant becomes a Double column of dsEmis named by its pollutant_id.
                    this.dsEmis.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                }

                dr.Close();

                htTCatRow = new Hashtable();
                // Keeps categories of sector 1 up to six characters long and other sectors up to
                // four. For example "1A1a1" passes while "2A1ab" does not; the literal '1' fills
                // both placeholders.
                sql = string.Format("SELECT * FROM SourceCategories WHERE (((LEN(category_id) < 7 AND LEFT(" +
                                    "category_id,1) = '{0}')) OR ((LEN(category_id) < 5 AND LEFT(category_id" +
                                    ",1) <> '{1}'))) AND crf_flag = Yes ORDER BY category_id ASC", '1', '1');
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                i = 0;

                while (dr.Read())
                {
                    category_id = dr["category_id"].ToString();
                    // The category "0" gets no row in any grid.
                    if (category_id != "0" )
                    {
                        name = dr["CRF_name"].ToString();
                        dr1 = this.dsTEmis.Tables[0].NewRow();
                        dr1["category_id"] = category_id;
                        dr1["name"] = name;
                        this.dsTEmis.Tables[0].Rows.Add(dr1);

                        dr1 = this.dsTEmisCH4.Tables[0].NewRow();
                        dr1["category_id"] = category_id;
                        dr1["name"] = name;
                        this.dsTEmisCH4.Tables[0].Rows.Add(dr1);

                        dr1 = this.dsTEmisN2O.Tables[0].NewRow();
                        dr1["category_id"] = category_id;
                        dr1["name"] = name;
                        this.dsTEmisN2O.Tables[0].Rows.Add(dr1);

                        // Records the row position of each category, counting only the rows
                        // actually added.
                        htTCatRow[category_id] = i;
                        i++;
                    }
                }

                dr.Close();

                // Same selection as above, so dsTEEmis gets the same category rows in the same
                // order, but without totals rows.
                sql = string.Format("SELECT * FROM SourceCategories WHERE (((LEN(category_id) < 7 AND LEFT(" +
                                    "category_id,1) = '{0}')) OR ((LEN(category_id) < 5 AND LEFT(category_id" +
                                    ",1) <> '{1}'))) AND crf_flag = Yes ORDER BY category_id ASC", '1', '1');
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                i = 0;

                while (dr.Read())
                {
                    category_id = dr["category_id"].ToString();
                    if (category_id != "0")
                    {
                        name = dr["CRF_name"].ToString();
                        dr1 = this.dsTEEmis.Tables[0].NewRow();
                        dr1["category_id"] = category_id;
                        dr1["name"] = name;
                        this.dsTEEmis.Tables[0].Rows.Add(dr1);
                        i++;
                    }
                }

                dr.Close();

                // Takes pollutants whose abbreviation starts with HFC, PFC or SF6, which fills one
                // row per gas in the fluorinated grid. The row's name is that abbreviation, which
                // CalcGasSecTot sorts into the HFCs, PFCs and SF6 rows by its first three letters.
                sql = string.Format("SELECT * FROM Pollutants WHERE (" +
                                    "(LEFT(Pollutant_Abbreviation,3) = '{0}' OR LEFT(Pollutant_Abbreviation,3) = '{1}' " +
                                    "OR LEFT(Pollutant_Abbreviation,3) = '{2}')) " +
                                    "ORDER BY pollutant_id ASC",
                                    "HFC", "PFC", "SF6"
                                    );
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                // Rows whose pollutant_id is "0" are skipped, so they get no fluorinated grid row.
                i = 0;

                while (dr.Read())
                {
                    pollutant_id = dr["pollutant_id"].ToString();
                    if (pollutant_id != "0")
                    {
                        name = dr["Pollutant_Abbreviation"].ToString();
                        dr1 = this.dsEmisHPS.Tables[0].NewRow();
                        dr1["pollutant_id"] = pollutant_id;
                        dr1["name"] = name;
                        this.dsEmisHPS.Tables[0].Rows.Add(dr1);
                        i++;
                    }
                }

                dr.Close();

                htCatRow = new Hashtable();
                // Unlike the earlier queries, this takes every flagged category at any depth for
                // dsEmis.
                sql = "SELECT category_id,CRF_name FROM SourceCategories WHERE crf_flag=Yes ORDER BY category_id";
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                i = 0;

                while (dr.Read())
                {
                    category_id = dr["category_id"].ToString();
                    if (category_id != "0")
                    {
                        name = dr["CRF_name"].ToString();
                        dr1 = this.dsEmis.Tables[0].NewRow();
                        dr1["category_id"] = category_id;
                        dr1["name"] = name;
                        this.dsEmis.Tables[0].Rows.Add(dr1);
                        // htCatRow maps category_id to its row index in dsEmis; for example the
                        // third category added gets 2.
                        htCatRow[category_id] = i;
                        i++;
                    }
                }

                // The two totals rows come after all category rows, so they have no entry in
                // htCatRow.
                dr1 = this.dsEmis.Tables[0].NewRow();
                dr1["category_id"] = "Total_incl_LULUCF";
                this.dsEmis.Tables[0].Rows.Add(dr1);

                dr1 = this.dsEmis.Tables[0].NewRow();
                dr1["category_id"] = "Total_excl_LULUCF";
                this.dsEmis.Tables[0].Rows.Add(dr1);
                
                dr.Close();

                htTCatRow = new Hashtable();
                sql = "SELECT coll_year FROM Years ORDER BY coll_year ASC";
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                // Because years are read in ascending order, year ends up as the earliest
                // collection year; for 1990, 1991, 1992 it is 1990.
                year = 0;

                while (dr.Read())
                {
                    year1 = (int)dr[0];
                    if (year == 0)
                    {
                        year = year1;
                    }

                    dr1 = this.dsYear.Tables[0].NewRow();
                    dr1["Year"] = year1;
                    pollutant = year1.ToString();
                    this.dsYear.Tables[0].Rows.Add(dr1);

                    // The same year string, such as "1990", names a column in all seven tables,
                    // which lets later code move values between them by year.
                    this.dsTEmis.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                    this.dsTEmisCH4.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                    this.dsTEmisN2O.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                    this.dsTEEmis.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                    this.dsEmisHPS.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                    this.dsEmisTot.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                    this.dsEmisTott.Tables[0].Columns.Add(pollutant, Type.GetType("System.Double"));
                }
                dr.Close();

                // Totals rows are added after the year columns exist and after every category row,
                // so they are the last two rows of each of these three tables.
                dr1 = this.dsTEmis.Tables[0].NewRow();
                dr1["category_id"] = "Total_incl_LULUCF";
                this.dsTEmis.Tables[0].Rows.Add(dr1);

                dr1 = this.dsTEmis.Tables[0].NewRow();
                dr1["category_id"] = "Total_excl_LULUCF";
                this.dsTEmis.Tables[0].Rows.Add(dr1);

                dr1 = this.dsTEmisCH4.Tables[0].NewRow();
                dr1["category_id"] = "Total_incl_LULUCF";
                this.dsTEmisCH4.Tables[0].Rows.Add(dr1);

                dr1 = this.dsTEmisCH4.Tables[0].NewRow();
                dr1["category_id"] = "Total_excl_LULUCF";
                this.dsTEmisCH4.Tables[0].Rows.Add(dr1);

                dr1 = this.dsTEmisN2O.Tables[0].NewRow();
                dr1["category_id"] = "Total_incl_LULUCF";
                this.dsTEmisN2O.Tables[0].Rows.Add(dr1);

                dr1 = this.dsTEmisN2O.Tables[0].NewRow();
                dr1["category_id"] = "Total_excl_LULUCF";
                this.dsTEmisN2O.Tables[0].Rows.Add(dr1);

                sql = string.Format("SELECT COUNT(*) FROM Country_profile");
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    i = (int)dr[0];
                }

                dr.Close();

                sql = string.Format("SELECT texts FROM Strings WHERE name='CP'");
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                string rText = "";
                if (dr.Read())
                {
                    rText = dr[0].ToString();
                }

                dr.Close();

                sql = string.Format("SELECT texts FROM Strings WHERE name='DP'");
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                // Reset before reading so cProfD is empty rather than stale when no DP row exists.
                cProfD = "";
                if (dr.Read())
                {
                    cProfD= dr[0].ToString();
                }

                dr.Close();
            }
            catch (System.Exception err2)
            {
                string s = err2.Message;
                System.Windows.Forms.MessageBox.Show(s, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            // Fixing the headers of columns 0 and 1 keeps the category code and name in view while
            // scrolling across the year columns.
            this.ultraGridBase.DataSource = this.dsTEmis;
            this.ultraGridBase.DisplayLayout.UseFixedHeaders = true;

            Infragistics.Win.UltraWinGrid.UltraGridColumn band = this.ultraGridBase.DisplayLayout.Bands[0].Columns[0];
            band.Header.Fixed = true;
            band = this.ultraGridBase.DisplayLayout.Bands[0].Columns[1];
            band.Header.Fixed = true;
            band = this.ultraGridBase.DisplayLayout.Bands[0].Columns[0];
            band.Header.Caption = "CRF Category";
            band = this.ultraGridBase.DisplayLayout.Bands[0].Columns[1];
            band.Header.Caption = "Name";

            this.ultraGridCH4.DataSource = this.dsTEmisCH4;
            this.ultraGridCH4.DisplayLayout.UseFixedHeaders = true;

            band = this.ultraGridCH4.DisplayLayout.Bands[0].Columns[0];
            band.Header.Fixed = true;
            band = this.ultraGridCH4.DisplayLayout.Bands[0].Columns[1];
            band.Header.Fixed = true;
            band = this.ultraGridCH4.DisplayLayout.Bands[0].Columns[0];
            band.Header.Caption = "CRF Category";
            band = this.ultraGridCH4.DisplayLayout.Bands[0].Columns[1];
            band.Header.Caption = "Name";

            this.ultraGridN2O.DataSource = this.dsTEmisN2O;
            this.ultraGridN2O.DisplayLayout.UseFixedHeaders = true;

            band = this.ultraGridN2O.DisplayLayout.Bands[0].Columns[0];
            band.Header.Fixed = true;
            band = this.ultraGridN2O.DisplayLayout.Bands[0].Columns[1];
            band.Header.Fixed = true;
            band = this.ultraGridN2O.DisplayLayout.Bands[0].Columns[0];
            band.Header.Caption = "CRF Category";
            band = this.ultraGridN2O.DisplayLayout.Bands[0].Columns[1];
            band.Header.Caption = "Name";

            this.ultraGridHPS.DataSource = dsEmisHPS;
            this.ultraGridHPS.DisplayLayout.UseFixedHeaders = true;

            band = this.ultraGridHPS.DisplayLayout.Bands[0].Columns[0];
            band.Header.Fixed = true;
            band = this.ultraGridHPS.DisplayLayout.Bands[0].Columns[1];
            band.Header.Fixed = true;
            // Only column 0 gets a caption here; column 1 keeps its header from the table column
            // name.
            band = this.ultraGridHPS.DisplayLayout.Bands[0].Columns[0];
            band.Header.Caption = "Pollutant";

            this.ultraGridGasSecT.DataSource = this.dsEmisTot;
            this.ultraGridGasSecT.DisplayLayout.UseFixedHeaders = true;

            band = this.ultraGridGasSecT.DisplayLayout.Bands[0].Columns[0];
            band.Header.Fixed = true;
            band = this.ultraGridGasSecT.DisplayLayout.Bands[0].Columns[1];
            band.Header.Fixed = true;
            band = this.ultraGridGasSecT.DisplayLayout.Bands[0].Columns[0];
            band.Header.Caption = "Greenhouse Gas Emissions";
            band.Width = 250;
            

            this.ultraGridGasSecTT.DataSource = this.dsEmisTott;
            this.ultraGridGasSecTT.DisplayLayout.UseFixedHeaders = true;

            band = this.ultraGridGasSecTT.DisplayLayout.Bands[0].Columns[0];
            band.Header.Fixed = true;
            band = this.ultraGridGasSecTT.DisplayLayout.Bands[0].Columns[1];
            band.Header.Fixed = true;
            band = this.ultraGridGasSecTT.DisplayLayout.Bands[0].Columns[0];
            band.Header.Caption = "GHG Source and sink category";
            band.Width = 250;

            // Each of the three grids is filled year by year for a fixed pollutant id, passed as a
            // literal.
            foreach (DataRow row in dsYear.Tables[0].Rows)
            {
                sYear = Convert.ToInt32(row[0]);
                CalcTEmis(sYear, "05_006");
            }

            foreach (DataRow row in dsYear.Tables[0].Rows)
            {
                sYear = Convert.ToInt32(row[0]);
                CalcTEmisCH4(sYear, "05_004");
            }

            foreach (DataRow row in dsYear.Tables[0].Rows)
            {
                sYear = Convert.ToInt32(row[0]);
                CalcTEmisN2O(sYear, "05_007");
            }

            //HFC PFC SF6
            string key_pollutant_id="";
            double value = 0;
            // Builds one row per fluorinated gas: for each gas and year, dsTEEmis is recomputed,
            // then its sector rows are summed into that gas's cell for that year.
            foreach (DataRow rowHPS in dsEmisHPS.Tables[0].Rows)
            {
                key_pollutant_id = rowHPS[0].ToString();
                foreach (DataRow row in dsYear.Tables[0].Rows)
                {
                    sYear = Convert.ToInt32(row[0]);
                    // Every year cell is blanked before each calculation, so nothing left from the
                    // previous gas or year is added into the sum.
                    int n = this.dsTEEmis.Tables[0].Columns.Count;
                    foreach (DataRow dro in this.dsTEEmis.Tables[0].Rows)
                    {
                        for (i = 2; i < n; i++)
                        {
                           dro[i] = DBNull.Value;
                        }
                    }
                    
                    CalcTEEmis(sYear, key_pollutant_id);

                    n = this.dsTEEmis.Tables[0].Columns.Count;
                    name = sYear.ToString();
                    value = 0;

                    foreach (DataRow dro in this.dsTEEmis.Tables[0].Rows)
                    {
                        category_id = dro[0].ToString();
                        // Only single-character sector rows enter the sum. For example, sectors 1
                        // = 2.5 and 2 = 4.0 with sector 3 empty give 6.5.
                        if (category_id.Length <= 1 )
                        {
                            if (dro[name] != DBNull.Value)
                            {
                                value = value + (double)dro[name];
                            }
                        }
                    }
                    // value is reset to zero for each year, so a year whose sector cells are all
                    // empty stores 0 rather than nothing.
                    rowHPS[name] = value;
                }
            }

            // CalcGasSecTot runs after the fluorinated rows are filled, since it works from their
            // names and values.
            CalcGasSecTot();
            CalcCO2Equi();

        }
        /// <summary>
        /// Fills dsEmisTott with one labelled row per sector, built from the first character of
        /// each category id. It then copies each sector's per-year value from dsTEmis, which at
        /// load time holds the figures CalcTEmis produced for "05_006".
        /// </summary>
        private void CalcCO2Equi()
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            OleDbCommand nameCmd = null;
            OleDbDataReader nameReader = null;
            string category_id;
            string sql;
            string COLname = null;
            string Name = null,Name1=null;
            double value=0.0;
            int i,j;
            DataRow dr1 = null;

            this.Cursor = Cursors.WaitCursor;

            // MID(Category_ID,1,1) keeps only the first character, so "1A1a" and "1B" both give
            // sector "1".
            sql = string.Format("SELECT DISTINCT(MID(Category_ID,1,1))as Cat FROM SourceCategories WHERE Category_ID <> '0'");
            cmd = new OleDbCommand(sql, conn);
            dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                category_id = dr["Cat"].ToString();
                Name1 = "SELECT DISTINCT CRF_Name FROM SourceCategories WHERE Category_ID = ?";
                nameCmd = new OleDbCommand(Name1, conn);
                nameCmd.Parameters.AddWithValue("@category_id", category_id);
                // The name is looked up where the whole Category_ID equals that one character.
                // When no such row exists, Name keeps the previous sector's name, or null for the
                // first sector.
                nameReader = nameCmd.ExecuteReader();
                if (nameReader.Read())
                {
                    Name = nameReader["CRF_Name"].ToString();
                }
                dr1 = this.dsEmisTott.Tables[0].NewRow();
                dr1["Source and sink category"] = category_id + "  " + Name;
                this.dsEmisTott.Tables[0].Rows.Add(dr1);
            }
            foreach (DataRow row in this.dsYear.Tables[0].Rows)
            {
                i = Convert.ToInt32(row[0]);
                COLname = i.ToString();

                int n = this.dsTEmis.Tables[0].Columns.Count;

                foreach (DataRow dro in this.dsTEmis.Tables[0].Rows)
                {
                    category_id = dro[0].ToString();
                    // Only single-character ids are sector rows; the totals rows, with longer ids,
                    // are skipped.
                    if (category_id.Length <= 1)
                    {
                        // Sector j is written to row j - 1, so sector 3 goes to Rows[2]. This
                        // needs the rows added above to run in sector order from 1 with no gaps,
                        // which depends on the order the DISTINCT query returns.
                        j = Convert.ToInt32(category_id);
                        if (dro[COLname] == DBNull.Value)
                        {
                            dr1 = dsEmisTott.Tables[0].Rows[j - 1];
                            dr1[COLname] = "NA";
                        }
                        else
                        {
                            value = (double)dro[COLname];
                            dr1 = dsEmisTott.Tables[0].Rows[j - 1];
                            dr1[COLname] = value.ToString();
                        }
                    }
                }
            }
            // The wait cursor set at the start is restored only here, after every year has been
            // copied.
            this.Cursor = Cursors.Default;
        }
    }
}
