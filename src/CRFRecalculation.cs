/*
 * Computes one year's emissions per reporting category for three pollutant ids from activity
 * records in an OLE DB database, shows them on three grid tabs, and lets the user copy rows or
 * save the grids to an Excel workbook. OnLoad builds the in-memory tables, a unit-conversion
 * matrix and one pollutant column per id, picks the newest year, binds the grids and calls the
 * three CalcEmis methods. Each CalcEmis method refills the shared dsEmis working table for its
 * pollutant id, rolling values up the category hierarchy. It then copies that pollutant's figures
 * into its own grid table. Choosing a year in the combo replaces the year column in all three grid
 * tables and reruns the three calculations. The calculations rely on tconv, dsEmis and the grid
 * tables having been built by OnLoad first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Infragistics.Win;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace CollecterIII
{
	/// <summary>
	/// Form with three grids, one per tab, each bound to its own in-memory table that this class
	/// fills itself. All database reads go through the connection taken from Globals when the form
	/// is created.
	/// </summary>
	public class CRFRecalculation : System.Windows.Forms.Form
	{
        // Sets the connection
        System.Data.OleDb.OleDbConnection conn = Globals.conn;
        /// <summary>
        /// Flattened 256 by 256 table of unit conversion factors, indexed as 256 * from-unit +
        /// to-unit. OnLoad fills it with 1 on the diagonal and 0 elsewhere, then overrides slots
        /// from the UnitConversion table. Unit ids must be below 256, or the computed index falls
        /// outside the 65536 slots.
        /// </summary>
        double[] tconv = new double[65536];
        /// <summary>
        /// Holds the same connection object as conn.
        /// </summary>
        System.Data.OleDb.OleDbConnection target_DB = Globals.conn;
        /// <summary>
        /// Receives the first column of the Strings row named DP at the end of OnLoad. It stays
        /// empty when that row is missing.
        /// </summary>
        string cProfD = "";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button CloseButton;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlCOMPLET;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridCO2Recalca;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridCH4Recalca;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridN2ORecalca;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button ExportExcel;
        // Creates the Excel export objects
        Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
        /// <summary>
        /// Only the first exporter is used by OnExcelExport, for every grid. All three are created
        /// with the components container, so Dispose releases them with it.
        /// </summary>
        Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter2;
        Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter3;
        /// <summary>
        /// Each grid has its own strip with a single Copy item. The strip's Click handler copies
        /// that grid's selected rows.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem2;
        /// <summary>
        /// Lists the years from the Years table, newest first. Its RowSelected handler switches the
        /// year and recalculates.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
        private System.Windows.Forms.TextBox textBox2;
        // Define datasets (memory tables)
        public DataSet dsEmis = null;
        /// <summary>
        /// Grid tables for the three tabs. Each starts with category_id and name columns. A third,
        /// double-typed column named after the selected year is added by OnYearComboRowSelected and
        /// holds the values copied from dsEmis.
        /// </summary>
        public DataSet dsEmisCO2a = null;
        public DataSet dsEmisCH4a = null;
        public DataSet dsEmisN2Oa = null;
        public DataSet dsEmisCO2b = null;
        public DataSet dsEmisCH4b = null;
        public DataSet dsEmisN2Ob = null;
        // Define Database connectors
        System.Data.OleDb.OleDbConnection conn1 = null;
        System.Data.OleDb.OleDbConnection src_DB = null;
        // Defniere hashtables
        Hashtable htEmis = null;
        private DataSet dsEmisHPS = null;
        DataSet dsEmisB = null;
        /// <summary>
        /// Backs yearCombo with one Int32 column Year and one row per coll_year, filled in
        /// descending order.
        /// </summary>
        DataSet dsYear = null;
        /// <summary>
        /// Set in OnLoad to the newest coll_year and shown as the combo's first text.
        /// </summary>
        int year = 0;
        /// <summary>
        /// Year whose emissions are shown. OnLoad sets it to the highest year in the Years table,
        /// and OnYearComboRowSelected replaces it with the chosen year.
        /// </summary>
        int RecYear = 0;
        Hashtable htPollutant = null;
        /// <summary>
        /// Maps category_id to a row position. OnLoad fills it for dsEmis, and each CalcEmis method
        /// rebuilds it from SourceCategories before its pass.
        /// </summary>
        public Hashtable htCatRow = null;
        /// <summary>
        /// Maps category_id to its row position in the grid tables as OnLoad builds them.
        /// </summary>
        public Hashtable htTCatRow = null;
        Hashtable htPoll2 = null;
        Hashtable htPollutantB = null;
        Hashtable htCatRowB = null;
        Hashtable htPoll2B = null;
        Hashtable htCatFuelType = null;
        Hashtable htCatFuelContrib = null;
        // Define variables
        byte[] info = null;
        byte[] log_info = null;
        string path;
        int Coll_Year = 0;
        int sYear = 0;
        string Sel_Pollutant = null;
        string New_Year = null;
        string DB_File = null;
        string AppFolder = null;
        bool LULU_flag = false;
        int Sel_Year = 1990;
        string country_code = "";
        string key_pollutant_abbr = "";
        string key_pollutant_id = "";
        /// <summary>
        /// Target path chosen in the save dialog. OnExcelExport writes to it and relies on
        /// OnFilename having set it first.
        /// </summary>
        string fiName = "";
        bool display_log_mess_flag = true;
        bool write_log_mess_flag = true;
        string cond_LULUCF = "";
        private System.Data.DataSet dsYears;
        private System.Data.DataSet dsPollutants;


        /// <summary>
        /// Only builds the controls. Data loading waits for the Load event, which is handled by
        /// OnLoad.
        /// </summary>
        public CRFRecalculation ()
		{
		    InitializeComponent ();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the container, which owns the context menus and Excel
			// exporters. base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Wired to the Close button's Click event.
        /// </summary>
        private void OnClose(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs once on Load. Table shapes must exist before any values are written, so the steps
        /// run in this order: empty tables, the year list, the conversion matrix, the pollutant
        /// columns, the grid rows, the dsEmis rows, the Total rows, and only then the grid binding
        /// and the three calculations.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            int i;

            System.Data.OleDb.OleDbCommand selectCommand = null;
            System.Data.OleDb.OleDbDataReader selectReader = null;

            // Make sure the grids are readable but not changeable
            ultraGridCO2Recalca.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridCH4Recalca.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridN2ORecalca.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            dsPollutants = new DataSet("Pollutants");
            dsPollutants.Tables.Add("Pollutant");
            dsPollutants.Tables.Add("Pollutant_Name");
            dsPollutants.Tables[0].Columns.Add("Pollutant", System.Type.GetType("System.String"));
            dsPollutants.Tables[0].Columns.Add("Pollutant_Name", System.Type.GetType("System.String"));

            // Make an empty data set for the emission data
            dsEmis = new System.Data.DataSet("Emissions");
            dsEmis.Tables.Add("Emissions");
            dsEmis.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            // The three grid tables get the same two leading columns, so the binding code can fix
            // and caption columns 0 and 1 of each grid the same way.
            dsEmisCO2a = new System.Data.DataSet("REmissions");
            dsEmisCO2a.Tables.Add("REmissions");
            dsEmisCO2a.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisCO2a.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            dsEmisCH4a = new System.Data.DataSet("REmissions");
            dsEmisCH4a.Tables.Add("REmissions");
            dsEmisCH4a.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisCH4a.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            dsEmisN2Oa = new System.Data.DataSet("REmissions");
            dsEmisN2Oa.Tables.Add("REmissions");
            dsEmisN2Oa.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisN2Oa.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            // Define years dataset

            dsYear = new DataSet("Years");
            dsYear.Tables.Add("Years");
            dsYear.Tables[0].Columns.Add("Year", System.Type.GetType("System.Int32"));
            yearCombo.DataSource = dsYear;

            string query;
            System.Data.DataRow dbrow = null;

            // Find all available years
            query = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
            selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
            selectReader = selectCommand.ExecuteReader();
            year = 0;

            // Make a dataset for the year selection
            while (selectReader.Read() == true)
            {
                // The direct cast needs coll_year to come back as a 32-bit integer. This read runs
                // before the try block, so a failure here is not handled by the catch below.
                int part_year = (int)selectReader["coll_year"];
                // Rows arrive newest first, so only the first row read sets year. Every row still
                // goes into dsYear.
                if (year == 0) year = part_year;
                dbrow = dsYear.Tables[0].NewRow();
                dbrow["Year"] = part_year;
                dsYear.Tables[0].Rows.Add(dbrow);
            }
            selectReader.Close();

            // Select year
            yearCombo.Text = year.ToString();

            // The wait cursor is set back to default at the end of OnLoad and by each CalcEmis
            // method on its way out.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Subtract with zero for all unit conversions (sets up matrix)
                for (i = 0; i < 65536; i++)
                {
                    tconv[i] = 0;
                }

                // Place ones at unit factor correspondance
                for (i = 0; i < 256; i++)
                {
                    // Each diagonal slot maps a unit to itself, at index 257 * i, so same-unit
                    // conversion multiplies by 1. For unit 3 the slot is 256*3+3 = 771.
                    tconv[256 * i + i] = 1;
                }

                // Load special unit conversions
                query = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                while (selectReader.Read() == true)
                {
                    // A UnitConversion row overrides the slot for its pair. For example, unit_in 2
                    // and unit_out 7 fill index 519. Only the listed direction is filled, so the
                    // reverse pair keeps 0 unless it has its own row. A later row for the same
                    // pair overwrites an earlier one.
                    int unit_in = (int)selectReader["unit_in"];
                    int unit_out = (int)selectReader["unit_out"];
                    double cfactor = (double)selectReader["factor"];
                    tconv[256 * unit_in + unit_out] = cfactor;
                }

                // End while
                selectReader.Close();

                // Find the pollutants
                htPollutant = new Hashtable();
                // htPollutant maps pollutant id to a label, and htPoll2 maps abbreviation back to
                // id. A repeated key keeps the last row read.
                htPoll2 = new Hashtable();

                string key_pollutant_id = null;
                // Only pollutants with a CRF unit (crf_unit > 0) are taken, ordered by characters
                // 4 to 6 of the id.
                query = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol " +
                    "FROM  Pollutants a,Units b WHERE a.crf_unit>0 AND a.crf_unit = b.unit_id  " +
                    "ORDER BY MID(Pollutant_ID,4,3)");
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                while (selectReader.Read() == true)
                {
                    string cur_id = selectReader["pollutant_id"].ToString();
                    string cur_abbr = selectReader["pollutant_Abbreviation"].ToString();
                    string unit = selectReader["unit_symbol"].ToString();
                    key_pollutant_id = cur_id;
                    // Abbreviation A with unit symbol U gives the label "A [U]".
                    string idname = string.Format("{0} [{1}]", cur_abbr, unit);
                    htPollutant[cur_id] = idname;
                    htPoll2[cur_abbr] = cur_id;
                    // Each pollutant id becomes a double column of dsEmis, named by the id text as
                    // stored. The calculations index rows by the id they are given, so that id
                    // must be among these columns. A repeated id makes Columns.Add throw, which
                    // the catch below reports.
                    dsEmis.Tables[0].Columns.Add(key_pollutant_id, System.Type.GetType("System.Double"));
                }

                selectReader.Close();

                // Collect all rows for the emission table
                htTCatRow = new Hashtable();

                // Keeps category ids that start with 1 and are under seven characters long, and
                // ids that start otherwise and are under five, in ascending order.
                query = String.Format("SELECT * FROM SourceCategories " +
                    "WHERE" +
                    "(" +
                    "(LEN(category_id) < 7 AND LEFT(category_id,1) = '{0}') " +
                    ")" +
                    " " +
                    "OR" +
                    " " +
                    "(" +
                    "(LEN(category_id) < 5 AND LEFT(category_id,1) <> '{1}') " +
                    ")" +
                    " AND crf_flag = Yes ORDER BY category_id ASC", "1", "1");

                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                int rowno = 0;

                // Add one row to the identification table for every category
                while (selectReader.Read() == true)
                {
                    string cat_id = selectReader["category_id"].ToString();
                    string firstletter = cat_id.Substring(0, 1);
                    // Drops ids starting with 0, 6 or 7, and the ids 5.I and 5.II. Each kept
                    // category gets one row in each of the three grid tables, in the same order,
                    // and htTCatRow records that shared position.
                    if (firstletter != "0" && firstletter != "6" && firstletter!="7" && cat_id != "5.I" && cat_id != "5.II")
                    {
                        string cat_name = selectReader["CRF_name"].ToString();
                        dbrow = dsEmisCO2a.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        dsEmisCO2a.Tables[0].Rows.Add(dbrow);

                        dbrow = dsEmisCH4a.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        dsEmisCH4a.Tables[0].Rows.Add(dbrow);

                        dbrow = dsEmisN2Oa.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        dsEmisN2Oa.Tables[0].Rows.Add(dbrow);

                        htTCatRow[cat_id] = rowno;
                        rowno++;
                    }
                }

                selectReader.Close();


                // Collect all rows for the emission table
                query = String.Format("SELECT * FROM SourceCategories " +
                    "WHERE" +
                    "(" +
                    "(LEN(category_id) < 7 AND LEFT(category_id,1) = '{0}') " +
                    ")" +
                    " " +
                    "OR" +
                    " " +
                    "(" +
                    "(LEN(category_id) < 5 AND LEFT(category_id,1) <> '{1}') " +
                    ")" +
                    " AND crf_flag = Yes ORDER BY category_id ASC", "1", "1");

                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);


                // Include Category Table 8(a)s1
                rowno = 0;

                query = String.Format("SELECT * FROM Pollutants " +
                    "WHERE ((LEFT(Pollutant_Abbreviation,3) = '{0}' OR LEFT(Pollutant_Abbreviation,3) = '{1}' OR LEFT(Pollutant_Abbreviation,3) = '{2}')) ORDER BY pollutant_id ASC","HFC","PFC","SF6");
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);

                // Collect all rows for the emission table
                htCatRow = new Hashtable();
                ////////////////////////////////////
                // Include Category Table 8(a)s1 ...
                // Collect all rows for the emission table
                query = "SELECT category_id,CRF_name FROM SourceCategories " +
                    "WHERE crf_flag=Yes ORDER BY category_id";

                // This pass fills dsEmis with every CRF-flagged category except the exact ids 0
                // and 6. It keeps longer ids than the grid tables do. Grid rows only pick up
                // values for ids present in both tables.
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                rowno = 0;

                // Add one row to the identification table for every category
                while (selectReader.Read() == true)
                {
                    string cat_id = selectReader["category_id"].ToString();
                    if (cat_id != "0" && cat_id != "6")
                    {
                        string cat_name = selectReader["CRF_name"].ToString();
                        dbrow = dsEmis.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        dsEmis.Tables[0].Rows.Add(dbrow);
                        // Positions count only the rows kept, so they match dsEmis row indexes;
                        // the Total rows are appended after this loop.
                        htCatRow[cat_id] = rowno;
                        rowno++;
                    }
                }

                selectReader.Close();

                // initialize htTCatRow
                htTCatRow = new Hashtable();
                // count rows
                int in_year = 0;
                int row_year = 0;
                // row_year holds the number of years. The loop below skips every row of the
                // ascending list but the last two and assigns RecYear on both of those, so RecYear
                // ends on the newest year. With four years, rows one and two are skipped, row
                // three sets RecYear and row four overwrites it.
                query = "SELECT COUNT(coll_year) as cnt_year FROM Years";
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                if (selectReader.Read() == true)
                {
                    row_year = Convert.ToInt32(selectReader["cnt_year"]);
                }
                // open query
                query = "SELECT coll_year as sub_year FROM Years ORDER BY coll_year ASC";
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                year = 0;

                while (selectReader.Read() == true)
                {
                    // get last years
                    if (in_year < row_year - 2)
                    {
                        in_year = in_year + 1;
                    }
                    else
                    {
                        // Convert.ToInt32 accepts whichever numeric type the provider returns for
                        // coll_year, unlike the direct cast used in the first Years query.
                        int part_year = Convert.ToInt32(selectReader["sub_year"]);
                        key_pollutant_id = part_year.ToString();
                        RecYear = Convert.ToInt32(selectReader["sub_year"]);
                        in_year = in_year + 1;
                    }
                }
                ////////////////////////////////////

                dbrow = dsEmisCH4a.Tables[0].NewRow();
                // Two Total rows go last in the CH4 and N2O grid tables and in dsEmis, each with
                // an empty name. The calculations recognise them by these exact id strings and
                // write running totals into them. The CO2 grid table gets no such rows.
                dbrow["category_id"] = "Total_incl_LULUCF";
                dsEmisCH4a.Tables[0].Rows.Add(dbrow);
                dbrow = dsEmisCH4a.Tables[0].NewRow();
                dbrow["category_id"] = "Total_excl_LULUCF";
                dsEmisCH4a.Tables[0].Rows.Add(dbrow);

                dbrow = dsEmisN2Oa.Tables[0].NewRow();
                dbrow["category_id"] = "Total_incl_LULUCF";
                dsEmisN2Oa.Tables[0].Rows.Add(dbrow);
                dbrow = dsEmisN2Oa.Tables[0].NewRow();
                dbrow["category_id"] = "Total_excl_LULUCF";
                dsEmisN2Oa.Tables[0].Rows.Add(dbrow);

                dbrow = dsEmis.Tables[0].NewRow();
                dbrow["category_id"] = "Total_incl_LULUCF";
                dsEmis.Tables[0].Rows.Add(dbrow);
                dbrow = dsEmis.Tables[0].NewRow();
                dbrow["category_id"] = "Total_excl_LULUCF";
                dsEmis.Tables[0].Rows.Add(dbrow);

                // Look for x-ed out years in the country_profile table
                query = string.Format("SELECT COUNT(*) FROM Country_profile");
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                if (selectReader.Read() == true)
                {
                    int count = (int)selectReader[0];
                }

                selectReader.Close();

                query = string.Format("SELECT texts FROM Strings WHERE name='CP'");
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                if (selectReader.Read() == true)
                {
                    string cap_mess = selectReader[0].ToString();

                }

                selectReader.Close();

                // Find the default catch text
                query = string.Format("SELECT texts FROM Strings WHERE name='DP'");
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();

                cProfD = "";

                if (selectReader.Read() == true)
                {
                    // Keeps the first column of the first DP row. With no row, cProfD stays empty.
                    cProfD = selectReader[0].ToString();
                }

                selectReader.Close();

            }

            catch (Exception mess)
            {
                // Any failure while loading shows its message and leaves OnLoad before the grids
                // are bound and the calculations run. The wait cursor set above is not reset on
                // this path.
                string strmess = mess.Message;
                System.Windows.Forms.MessageBox.Show(strmess, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            // Iniciate panel assignment for grid1
            ultraGridCO2Recalca.DataSource = dsEmisCO2a;
            ultraGridCO2Recalca.DisplayLayout.UseFixedHeaders = true;
            UltraGridBand band = this.ultraGridCO2Recalca.DisplayLayout.Bands[0];
            band.Columns[0].Header.Fixed = true;
            band.Columns[1].Header.Fixed = true;
            band.Columns[0].Header.Caption = "CRF Category";
            band.Columns[1].Header.Caption = "Name";

            // Iniciate panel assignment for grid2
            ultraGridCH4Recalca.DataSource = dsEmisCH4a;
            ultraGridCH4Recalca.DisplayLayout.UseFixedHeaders = true;
            UltraGridBand band2 = this.ultraGridCH4Recalca.DisplayLayout.Bands[0];
            band2.Columns[0].Header.Fixed = true;
            band2.Columns[1].Header.Fixed = true;
            band2.Columns[0].Header.Caption = "CRF Category";
            band2.Columns[1].Header.Caption = "Name";

            // Iniciate panel assignment for grid3
            ultraGridN2ORecalca.DataSource = dsEmisN2Oa;
            ultraGridN2ORecalca.DisplayLayout.UseFixedHeaders = true;
            UltraGridBand band3 = this.ultraGridN2ORecalca.DisplayLayout.Bands[0];
            band3.Columns[0].Header.Fixed = true;
            band3.Columns[1].Header.Fixed = true;
            band3.Columns[0].Header.Caption = "CRF Category";
            band3.Columns[1].Header.Caption = "Name";

            // Recalculate emissions
            // Define region
            sYear = RecYear;
            CalcEmisCO2a(sYear, "05_006");
            sYear = RecYear;
            CalcEmisCH4a(sYear, "05_004");
            sYear = RecYear;
            CalcEmisN2Oa(sYear, "05_007");

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Computes one pollutant's emissions for year sYear and writes them into the year column
        /// of dsEmisCO2a. It rebuilds htCatRow, clears every pollutant cell of dsEmis, and adds
        /// each matching CalcEmPart record into all dsEmis rows whose id begins the record's id.
        /// Along the way it keeps totals over top-level rows, then copies each row's value into the
        /// grid table. The grid table needs a column named after sYear.
        /// </summary>
        private void CalcEmisCO2a(int sYear, string key_pollutant_id)
        {
            OleDbCommand selectCommand = null;
            OleDbDataReader selectReader = null;
            string query;
            int cyear = sYear;
            string cat_id = "";
            string pc_id = "";
            this.Cursor = Cursors.WaitCursor;

            try
            {
                double em = 0;

                // Find rows for the emission table
                htCatRow = new Hashtable();

                // Rows created in this loop are not added to dsEmisCO2a. Only the htCatRow
                // positions result, counted over ids other than 0 and 6.
                query = string.Format(
                    "SELECT * FROM SourceCategories " +
                    "WHERE crf_flag = Yes ORDER BY category_id ASC"
                    );
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                DataRow dbrow = null;

                int rowno = 0;

                // Add one row to the identification table for every category
                while (selectReader.Read() == true)
                {
                    cat_id = selectReader["category_id"].ToString();

                    if (cat_id != "0" && cat_id != "6")
                    {
                        string cat_name = selectReader["CRF_name"].ToString();
                        dbrow = dsEmisCO2a.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        htCatRow[cat_id] = rowno;
                        rowno++;
                    }
                }

                selectReader.Close();

                cyear = sYear;

                // Reads every CalcEmPart record of the year whose category is CRF-flagged and has
                // a CRF unit, ordered by category and pollutant. The pollutant filter is applied
                // in code below.
                query = string.Format("SELECT a.category_id,a.pollutant_id, " +
                    "a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b " +
                    "WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id", cyear);

                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                // Columns 0 and 1 hold category_id and name. Every column from index 2 on is a
                // pollutant value and is reset to DBNull, so results of an earlier pass or year do
                // not carry into this one.
                int columns = dsEmis.Tables[0].Columns.Count;

                foreach (DataRow row in dsEmis.Tables[0].Rows)
                {
                    for (int cn = 2; cn < columns; cn++)
                    {
                        row[cn] = System.DBNull.Value;
                    }
                }

                // Running totals over all records of this pass. Incl covers every sector; nlulucf
                // leaves out sector 5.
                double land_tot_incl = 0;
                double land_tot_nlulucf = 0;

                while (selectReader.Read() == true)
                {
                    em = 0;
                    cat_id = selectReader["category_id"].ToString();
                    // Records of categories 0 and 6 are skipped, matching the rows dsEmis leaves
                    // out.
                    if (cat_id != "0" && cat_id != "6")
                    {
                        string pollutant = selectReader["pollutant_id"].ToString();

                        // Each pass handles one pollutant. Records for other pollutants of the
                        // same year are read and passed over.
                        if (pollutant == key_pollutant_id)
                        {
                            // The casts need act_rate, fraction and em_fact to be doubles and the
                            // unit fields to be 32-bit ints. A NULL or other type throws and ends
                            // the pass in the catch below.
                            double act_rate = (double)selectReader["act_rate"];
                            double fraction = (double)selectReader["fraction"];
                            double em_fact = (double)selectReader["em_fact"];
                            int emission_unit = (int)selectReader["emission_unit"];
                            int crf_unit = (int)selectReader["crf_unit"];
                            int unit_id = (int)selectReader["unit_id"];
                            int activity_unit = (int)selectReader["activity_unit"];
                            // conv1 converts from the emission unit to the CRF unit, and conv2
                            // converts from unit_id to activity_unit, both through tconv. For
                            // example, act_rate 200, fraction 0.5, em_fact 3, conv1 0.001 and
                            // conv2 1 give em 0.3. Two different units with no conversion row read
                            // 0, which makes em 0.
                            double conv1 = tconv[256 * emission_unit + crf_unit];
                            double conv2 = tconv[256 * unit_id + activity_unit];
                            em = act_rate * fraction * em_fact * conv1 * conv2;

                            if (em > 0)
                            {
                                em = em;
                            }

                            rowno = (int)htCatRow[cat_id];

                            // Adds em to every dsEmis row whose id is a leading part of the
                            // record's id, so each record rolls up through its ancestors. Record
                            // 1.A.2 adds to rows 1, 1.A and 1.A.2. The first addition to a cell
                            // replaces DBNull; later ones add to it.
                            foreach (DataRow row in dsEmis.Tables[0].Rows)
                            {
                                string emission_cat_id = (string)row[0];
                                int cat_len = emission_cat_id.Length;
                                if (cat_id.Length >= cat_len && cat_id.Substring(0, cat_len) == emission_cat_id && pollutant == key_pollutant_id)
                                {
                                    string key_pollutant_id2 = pollutant;
                                    if (em > 0)
                                    {
                                        em = em;
                                    }
                                    if (row[key_pollutant_id2] == System.DBNull.Value)
                                    {
                                        row[key_pollutant_id2] = em;
                                    }
                                    else
                                    {
                                        row[key_pollutant_id2] = (double)row[key_pollutant_id2] + em;
                                    }
                                    // Rows with a one-character id are the top-level sectors. Each
                                    // record matches at most one of them, so summing only at that
                                    // level counts every record once in the totals.
                                    if (emission_cat_id.Length <= 1)
                                    {
                                        land_tot_incl += em;
                                        // Records whose category starts with 5 go into the total
                                        // including LULUCF only. Example: 5 from 1.A.1 and 3 from
                                        // 5.A give land_tot_incl 8 and land_tot_nlulucf 5.
                                        if (cat_id.Substring(0, 1) != "5")
                                            land_tot_nlulucf += em;
                                    }

                                }
                            }
                        }
                    }

                }

                // Second stage: for each grid row, find the dsEmis row with the same id and put
                // this pollutant's value into the year column. A DBNull pollutant cell counts as
                // 0.
                int rowcount = dsEmis.Tables[0].Rows.Count;
                columns = dsEmisCO2a.Tables[0].Columns.Count;
                em = 0;

                foreach (DataRow row in dsEmisCO2a.Tables[0].Rows)
                {

                    {
                        string emission_cat_id = (string)row[0];
                        foreach (DataRow row2 in dsEmis.Tables[0].Rows)
                        {
                            string emission_cat_id2 = (string)row2[0];
                            if (emission_cat_id2 == emission_cat_id)
                            {
                                // The year column is named by the year's digits, as
                                // OnYearComboRowSelected creates it. If no such column exists, the
                                // indexer throws and the catch shows the message.
                                string source_cat_id = cyear.ToString();
                                if (row2[key_pollutant_id] != System.DBNull.Value)
                                {
                                    em = System.Convert.ToDouble(row2[key_pollutant_id]);
                                }
                                else
                                {
                                    em = 0;
                                }
                                // A freshly created year column starts at DBNull, so the first
                                // copy replaces it. Running the pass again without recreating the
                                // column adds onto the earlier value.
                                if (row[source_cat_id] == System.DBNull.Value)
                                {
                                    row[source_cat_id] = em;
                                }
                                else
                                {
                                    row[source_cat_id] = (double)row[source_cat_id] + em;

                                }
                                // Total rows drop the copied value and take the running totals
                                // instead. Each total is zeroed once written, so a second row with
                                // the same id would receive 0.
                                if (emission_cat_id2 == "Total_incl_LULUCF")
                                {
                                    row[source_cat_id] = land_tot_incl;
                                    land_tot_incl = 0;
                                }
                                if (emission_cat_id2 == "Total_excl_LULUCF")
                                {
                                    row[source_cat_id] = land_tot_nlulucf;
                                    land_tot_nlulucf = 0;
                                }


                            }
                        }
                    }


                }

                selectReader.Close();
            }
            catch (Exception mess)
            {
                // Any failure ends the pass with a message box. Values already written to dsEmis
                // or the grid table stay there.
                this.Cursor = Cursors.Default;
                string strmess = mess.Message;
                System.Windows.Forms.MessageBox.Show(strmess, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                selectReader.Close();
                return;

            }

            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// Same two-stage calculation as CalcEmisCO2a, writing into dsEmisCH4a. Only the category
        /// id 0 is skipped, both when rebuilding htCatRow and in the record loop, so records of
        /// category 6 also roll into every dsEmis row whose id begins theirs.
        /// </summary>
        private void CalcEmisCH4a(int sYear, string key_pollutant_id)
        {
            OleDbCommand selectCommand = null;
            OleDbDataReader selectReader = null;
            string query;
            int cyear = sYear;
            string cat_id = "";
            string pc_id = "";
            this.Cursor = Cursors.WaitCursor;

            try
            {
                double em = 0;

                // Find rows for the emission table
                htCatRow = new Hashtable();

                query = string.Format(
                    "SELECT * FROM SourceCategories " +
                    "WHERE crf_flag = Yes ORDER BY category_id ASC"
                    );
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                DataRow dbrow = null;

                int rowno = 0;
                // Add one row to the identification table for every category
                while (selectReader.Read() == true)
                {
                    cat_id = selectReader["category_id"].ToString();
                    if (cat_id != "0")
                    {
                        string cat_name = selectReader["CRF_name"].ToString();
                        dbrow = dsEmisCH4a.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        htCatRow[cat_id] = rowno;
                        rowno++;
                    }
                }

                selectReader.Close();

                cyear = sYear;

                query = string.Format("SELECT a.category_id,a.pollutant_id, " +
                    "a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b " +
                    "WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id", cyear);

                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                // Clears pollutant columns from index 2 on, so each pass starts from DBNull
                // regardless of what the previous pass left.
                int columns = dsEmis.Tables[0].Columns.Count;

                foreach (DataRow row in dsEmis.Tables[0].Rows)
                {
                    for (int cn = 2; cn < columns; cn++)
                    {
                        row[cn] = System.DBNull.Value;
                    }
                }

                double land_tot_incl = 0;
                double land_tot_nlulucf = 0;

                while (selectReader.Read() == true)
                {
                    em = 0;
                    cat_id = selectReader["category_id"].ToString();
                    if (cat_id != "0")
                    {
                        string pollutant = selectReader["pollutant_id"].ToString();

                        // Only records carrying the pollutant id passed in contribute. The rest of
                        // the year's records are read and ignored.
                        if (pollutant == key_pollutant_id)
                        {
                            double act_rate = (double)selectReader["act_rate"];
                            double fraction = (double)selectReader["fraction"];
                            double em_fact = (double)selectReader["em_fact"];
                            int emission_unit = (int)selectReader["emission_unit"];
                            int crf_unit = (int)selectReader["crf_unit"];
                            int unit_id = (int)selectReader["unit_id"];
                            int activity_unit = (int)selectReader["activity_unit"];
                            double conv1 = tconv[256 * emission_unit + crf_unit];
                            double conv2 = tconv[256 * unit_id + activity_unit];
                            // Same product as the CO2 pass: activity times fraction times factor,
                            // scaled by the two tconv factors. Any factor of 0, including a
                            // missing unit pair, gives em 0.
                            em = act_rate * fraction * em_fact * conv1 * conv2;

                            if (em > 0)
                            {
                                em = em;
                            }

                            rowno = (int)htCatRow[cat_id];

                            // Prefix roll-up as in the CO2 pass: a record under 4.B adds to rows
                            // 4, 4.B and any deeper row whose id begins it.
                            foreach (DataRow row in dsEmis.Tables[0].Rows)
                            {
                                string emission_cat_id = (string)row[0];
                                int cat_len = emission_cat_id.Length;
                                if (cat_id.Length >= cat_len && cat_id.Substring(0, cat_len) == emission_cat_id && pollutant == key_pollutant_id)
                                {
                                    string key_pollutant_id2 = pollutant;
                                    if (em > 0)
                                    {
                                        em = em;
                                    }
                                    if (row[key_pollutant_id2] == System.DBNull.Value)
                                    {
                                        row[key_pollutant_id2] = em;
                                    }
                                    else
                                    {
                                        row[key_pollutant_id2] = (double)row[key_pollutant_id2] + em;
                                    }
                                    // Totals as in the CO2 pass: every top-level match adds to
                                    // land_tot_incl, and those whose id does not start with 5 also
                                    // add to land_tot_nlulucf.
                                    if (emission_cat_id.Length <= 1)
                                    {
                                        land_tot_incl += em;
                                        if (cat_id.Substring(0, 1) != "5")
                                        {
                                            land_tot_nlulucf += em;

                                            if (cat_id == "Total_incl_LULUCF")
                                            {
                                                row[key_pollutant_id2] = land_tot_incl;
                                                land_tot_incl = 0;
                                            }
                                            if (cat_id == "Total_excl_LULUCF")
                                            {
                                                row[key_pollutant_id2] = land_tot_nlulucf;
                                                land_tot_nlulucf = 0;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }

                }

                int rowcount = dsEmis.Tables[0].Rows.Count;
                columns = dsEmisCH4a.Tables[0].Columns.Count;
                em = 0;
                // Copy stage into dsEmisCH4a, which holds the two Total rows, so those rows
                // receive land_tot_incl and land_tot_nlulucf here.
                foreach (DataRow row in dsEmisCH4a.Tables[0].Rows)
                {
                    string emission_cat_id = (string)row[0];
                    foreach (DataRow row2 in dsEmis.Tables[0].Rows)
                    {
                        string emission_cat_id2 = (string)row2[0];
                        if (emission_cat_id2 == emission_cat_id)
                        {
                            string source_cat_id = cyear.ToString();
                            if (row2[key_pollutant_id] != System.DBNull.Value)
                            {
                                em = System.Convert.ToDouble(row2[key_pollutant_id]);
                            }
                            else
                            {
                                em = 0;
                            }
                            if (row[source_cat_id] == System.DBNull.Value)
                            {
                                row[source_cat_id] = em;
                            }
                            else
                            {
                                row[source_cat_id] = (double)row[source_cat_id] + em;

                            }
                            // Example: with sector row 1 at 4.0 and sector row 5 at 1.5,
                            // Total_incl_LULUCF gets 5.5 and Total_excl_LULUCF gets 4.0.
                            if (emission_cat_id2 == "Total_incl_LULUCF")
                            {
                                row[source_cat_id] = land_tot_incl;
                                land_tot_incl = 0;
                            }
                            if (emission_cat_id2 == "Total_excl_LULUCF")
                            {
                                row[source_cat_id] = land_tot_nlulucf;
                                land_tot_nlulucf = 0;
                            }

                        }
                    }
                }

                selectReader.Close();
            }
            catch (Exception mess)
            {
                this.Cursor = Cursors.Default;
                string strmess = mess.Message;
                System.Windows.Forms.MessageBox.Show(strmess, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                selectReader.Close();
                return;

            }

            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// Same two-stage calculation as CalcEmisCH4a, writing into dsEmisN2Oa. OnLoad and the year
        /// handler call it with the id 05_007.
        /// </summary>
        private void CalcEmisN2Oa(int sYear, string key_pollutant_id)
        {
            OleDbCommand selectCommand = null;
            OleDbDataReader selectReader = null;
            string query;
            int cyear = sYear;
            string cat_id = "";
            string pc_id = "";
            this.Cursor = Cursors.WaitCursor;

            try
            {
                double em = 0;

                // Find rows for the emission table
                htCatRow = new Hashtable();

                query = string.Format(
                    "SELECT * FROM SourceCategories " +
                    "WHERE crf_flag = Yes ORDER BY category_id ASC"
                    );
                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                DataRow dbrow = null;

                int rowno = 0;
                // Add one row to the identification table for every category
                while (selectReader.Read() == true)
                {
                    cat_id = selectReader["category_id"].ToString();
                    if (cat_id != "0")
                    {
                        string cat_name = selectReader["CRF_name"].ToString();
                        dbrow = dsEmisN2Oa.Tables[0].NewRow();
                        dbrow["category_id"] = cat_id;
                        dbrow["name"] = cat_name;
                        htCatRow[cat_id] = rowno;
                        rowno++;
                    }
                }
                selectReader.Close();

                cyear = sYear;

                query = string.Format("SELECT a.category_id,a.pollutant_id, " +
                    "a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b " +
                    "WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id", cyear);

                selectCommand = new System.Data.OleDb.OleDbCommand(query, conn);
                selectReader = selectCommand.ExecuteReader();
                // Column count of dsEmis, used to reset every pollutant cell from index 2 on
                // before this pass.
                int columns = dsEmis.Tables[0].Columns.Count;

                foreach (DataRow row in dsEmis.Tables[0].Rows)
                {
                    for (int cn = 2; cn < columns; cn++)
                    {
                        row[cn] = System.DBNull.Value;
                    }
                }

                double land_tot_incl = 0;
                double land_tot_nlulucf = 0;

                while (selectReader.Read() == true)
                {
                    em = 0;
                    cat_id = selectReader["category_id"].ToString();
                    // Only the id 0 is skipped here, as in CalcEmisCH4a.
                    if (cat_id != "0")
                    {
                        string pollutant = selectReader["pollutant_id"].ToString();

                        if (pollutant == key_pollutant_id)
                        {
                            double act_rate = (double)selectReader["act_rate"];
                            double fraction = (double)selectReader["fraction"];
                            double em_fact = (double)selectReader["em_fact"];
                            int emission_unit = (int)selectReader["emission_unit"];
                            int crf_unit = (int)selectReader["crf_unit"];
                            int unit_id = (int)selectReader["unit_id"];
                            int activity_unit = (int)selectReader["activity_unit"];
                            double conv1 = tconv[256 * emission_unit + crf_unit];
                            double conv2 = tconv[256 * unit_id + activity_unit];
                            // Emission in CRF units: for example, act_rate 10, fraction 1, em_fact
                            // 0.02 and both conversions 1 give 0.2.
                            em = act_rate * fraction * em_fact * conv1 * conv2;

                            if (em > 0)
                            {
                                em = em;
                            }

                            rowno = (int)htCatRow[cat_id];

                            // Each matching record adds into all dsEmis rows whose id is a leading
                            // part of its own, creating the cell value on first use.
                            foreach (DataRow row in dsEmis.Tables[0].Rows)
                            {
                                string emission_cat_id = (string)row[0];
                                int cat_len = emission_cat_id.Length;
                                if (cat_id.Length >= cat_len && cat_id.Substring(0, cat_len) == emission_cat_id && pollutant == key_pollutant_id)
                                {
                                    string key_pollutant_id2 = pollutant;
                                    if (em > 0)
                                    {
                                        em = em;
                                    }
                                    if (row[key_pollutant_id2] == System.DBNull.Value)
                                    {
                                        row[key_pollutant_id2] = em;
                                    }
                                    else
                                    {
                                        row[key_pollutant_id2] = (double)row[key_pollutant_id2] + em;
                                    }
                                    // Top-level matches feed the two running totals used later for
                                    // the Total rows of dsEmisN2Oa.
                                    if (emission_cat_id.Length <= 1)
                                    {
                                        land_tot_incl += em;
                                        if (cat_id.Substring(0, 1) != "5")
                                        {
                                            land_tot_nlulucf += em;
                                            if (cat_id == "Total_incl_LULUCF")
                                            {
                                                row[key_pollutant_id2] = land_tot_incl;
                                                land_tot_incl = 0;
                                            }
                                            if (cat_id == "Total_excl_LULUCF")
                                            {
                                                row[key_pollutant_id2] = land_tot_nlulucf;
                                                land_tot_nlulucf = 0;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }

                }

                int rowcount = dsEmis.Tables[0].Rows.Count;
                columns = dsEmisN2Oa.Tables[0].Columns.Count;
                em = 0;
                // For each grid row, take the matching dsEmis value for this pollutant, 0 when
                // empty, and write it into the year column; the Total rows then take the totals.
                foreach (DataRow row in dsEmisN2Oa.Tables[0].Rows)
                {
                    string emission_cat_id = (string)row[0];
                    foreach (DataRow row2 in dsEmis.Tables[0].Rows)
                    {
                        string emission_cat_id2 = (string)row2[0];
                        if (emission_cat_id2 == emission_cat_id)
                        {
                            string source_cat_id = cyear.ToString();
                            if (row2[key_pollutant_id] != System.DBNull.Value)
                            {
                                em = System.Convert.ToDouble(row2[key_pollutant_id]);
                            }
                            else
                            {
                                em = 0;
                            }
                            if (row[source_cat_id] == System.DBNull.Value)
                            {
                                row[source_cat_id] = em;
                            }
                            else
                            {
                                row[source_cat_id] = (double)row[source_cat_id] + em;

                            }
                            if (emission_cat_id2 == "Total_incl_LULUCF")
                            {
                                row[source_cat_id] = land_tot_incl;
                                land_tot_incl = 0;
                            }
                            if (emission_cat_id2 == "Total_excl_LULUCF")
                            {
                                row[source_cat_id] = land_tot_nlulucf;
                                land_tot_nlulucf = 0;
                            }


                        }
                    }

                }

                selectReader.Close();
            }
            catch (Exception mess)
            {
                this.Cursor = Cursors.Default;
                string strmess = mess.Message;
                System.Windows.Forms.MessageBox.Show(strmess, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                selectReader.Close();
                return;

            }

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Hooked to the CO2 grid's InitializeLayout event. Column setup for all three grids is
        /// done in OnLoad after binding.
        /// </summary>
        private void ultraGridCO2Recalca_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

        }

        /// <summary>
        /// Asks for a target file and exports only when the name's last three characters are
        /// lowercase xls. "data.xls" passes and "data.XLS" does not. A cancelled dialog leaves
        /// fiName empty and returns.
        /// </summary>
        private void OnFilename(object sender, System.EventArgs e)
        {
            int i = 0;
            string ext = "";

            string currDir = System.IO.Directory.GetCurrentDirectory();

            System.Windows.Forms.SaveFileDialog sFD = new System.Windows.Forms.SaveFileDialog();

            sFD.Filter = "Excel Files (*.xls)|*.xls";

            // Cleared first, so a cancelled dialog cannot leave an earlier path in place.
            fiName = "";
            if (sFD.ShowDialog(this) == DialogResult.OK)
            {
                fiName = sFD.FileName;
            }

            if (fiName == "" || fiName == null) return;

            // Names of three characters or fewer are not exported, and nothing is shown to the
            // user.
            i = fiName.Length;

            if (i > 3)
            {
                ext = fiName.Substring(i - 3, 3);
                if (ext == "xls")
                {
                    OnExcelExport();
                }

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a new workbook with three sheets, writes labels into row 0, and exports grids
        /// from row 1, column 0, below them. The active tab decides what goes out: tab 0 exports
        /// all three grids to their own sheets, while tab 1 or 2 exports only that tab's grid onto
        /// the first sheet. The workbook is saved to fiName after each export.
        /// </summary>
        private void OnExcelExport()
        {
            DateTime now = System.DateTime.Today;

            WorksheetMergedCellsRegion mergedCellsRegion = null;

            Workbook wb = new Workbook();

            Worksheet wsC1 = wb.Worksheets.Add("Emissions CO2");
            Worksheet wsC2 = wb.Worksheets.Add("Emissions CH4");
            Worksheet wsC3 = wb.Worksheets.Add("Emissions N2O");

            now = DateTime.Now;
            int tabno = 0;
            // Tab indexes follow the order the tabs were added in InitializeComponent: 0 for the
            // CO2 grid, 1 for CH4 and 2 for N2O.
            tabno = ultraTabControlCOMPLET.ActiveTab.Index;

            // Each Add(firstRow, firstColumn, lastRow, lastColumn) call here covers one cell of
            // row 0, except the creation date and time, which spans columns 4 and 5 of the first
            // sheet.
            mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCellsRegion.Value = "Sheet: ";
            mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 2, 0, 2);
            mergedCellsRegion.Value = "Submission ";

            mergedCellsRegion = wsC2.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCellsRegion.Value = "Sheet: ";
            mergedCellsRegion = wsC2.MergedCellsRegions.Add(0, 2, 0, 2);
            mergedCellsRegion.Value = "Submission ";
            mergedCellsRegion = wsC3.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCellsRegion.Value = "Sheet: ";
            mergedCellsRegion = wsC3.MergedCellsRegions.Add(0, 2, 0, 2);
            mergedCellsRegion.Value = "Submission ";

            mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 3, 0, 3);
            mergedCellsRegion.Value = "Creation Date: ";
            mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 4, 0, 5);
            mergedCellsRegion.Value = now.ToLongDateString() + " " + now.ToLongTimeString();

            if (tabno == 0)
            {
                mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 1, 0, 1);
                mergedCellsRegion.Value = "CO2";

                ultraGridExcelExporter1.Export(this.ultraGridCO2Recalca, wsC1, 1, 0);
                // Each Save writes the whole workbook to fiName again, so after the third save the
                // file holds all three filled sheets. When tab 1 or 2 is active, the other two
                // sheets are saved with only their labels.
                wb.Save(fiName);

                mergedCellsRegion = wsC2.MergedCellsRegions.Add(0, 1, 0, 1);
                mergedCellsRegion.Value = "CH4";

                ultraGridExcelExporter1.Export(this.ultraGridCH4Recalca, wsC2, 1, 0);
                wb.Save(fiName);

                mergedCellsRegion = wsC3.MergedCellsRegions.Add(0, 1, 0, 1);
                mergedCellsRegion.Value = "N2O";

                ultraGridExcelExporter1.Export(this.ultraGridN2ORecalca, wsC3, 1, 0);
                wb.Save(fiName);
            }
            if (tabno == 1)
            {

                mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 1, 0, 1);
                mergedCellsRegion.Value = "CH4";

                ultraGridExcelExporter1.Export(this.ultraGridCH4Recalca, wsC1, 1, 0);
                wb.Save(fiName);
            }

            if (tabno == 2)
            {

                mergedCellsRegion = wsC1.MergedCellsRegions.Add(0, 1, 0, 1);
                mergedCellsRegion.Value = "N2O";

                ultraGridExcelExporter1.Export(this.ultraGridN2ORecalca, wsC1, 1, 0);
                wb.Save(fiName);
            }

            // Shown whenever the steps above finish without an exception, also when the active tab
            // index is none of 0, 1 or 2 and nothing was exported.
            System.Windows.Forms.MessageBox.Show("Export was successfull.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);

        }

        /// <summary>
        /// Creates the tab control with three tabs in the order CO2, CH4, N2O, each holding one
        /// grid with its own Copy context menu. It adds the Close and export buttons, the year
        /// combo and two label text boxes, then wires the Load, RowSelected, Click and menu
        /// handlers. The EditAndSelectText click action set here for the grids is replaced by
        /// RowSelect in OnLoad.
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
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridCO2Recalca = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridCH4Recalca = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridN2ORecalca = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ultraTabControlCOMPLET = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ExportExcel = new System.Windows.Forms.Button();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraGridExcelExporter2 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraGridExcelExporter3 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCO2Recalca)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCH4Recalca)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridN2ORecalca)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCOMPLET)).BeginInit();
            this.ultraTabControlCOMPLET.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridCO2Recalca);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridCO2Recalca
            // 
            this.ultraGridCO2Recalca.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridCO2Recalca.ContextMenuStrip = this.contextMenuStrip1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridCO2Recalca.DisplayLayout.Appearance = appearance1;
            this.ultraGridCO2Recalca.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCO2Recalca.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCO2Recalca.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCO2Recalca.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGridCO2Recalca.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCO2Recalca.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCO2Recalca.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGridCO2Recalca.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridCO2Recalca.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridCO2Recalca.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridCO2Recalca.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGridCO2Recalca.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridCO2Recalca.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridCO2Recalca.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridCO2Recalca.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGridCO2Recalca.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridCO2Recalca.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCO2Recalca.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGridCO2Recalca.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGridCO2Recalca.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridCO2Recalca.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridCO2Recalca.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGridCO2Recalca.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridCO2Recalca.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGridCO2Recalca.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridCO2Recalca.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridCO2Recalca.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridCO2Recalca.Location = new System.Drawing.Point(3, 7);
            this.ultraGridCO2Recalca.Name = "ultraGridCO2Recalca";
            this.ultraGridCO2Recalca.Size = new System.Drawing.Size(771, 484);
            this.ultraGridCO2Recalca.TabIndex = 0;
            this.ultraGridCO2Recalca.Text = "ultraGrid1";
            this.ultraGridCO2Recalca.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridCO2Recalca_InitializeLayout);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip1.Click += new System.EventHandler(this.ContextMenuStrip1_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridCH4Recalca);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridCH4Recalca
            // 
            this.ultraGridCH4Recalca.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridCH4Recalca.ContextMenuStrip = this.contextMenuStrip2;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridCH4Recalca.DisplayLayout.Appearance = appearance13;
            this.ultraGridCH4Recalca.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCH4Recalca.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCH4Recalca.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCH4Recalca.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ultraGridCH4Recalca.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCH4Recalca.DisplayLayout.GroupByBox.Hidden = true;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCH4Recalca.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ultraGridCH4Recalca.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridCH4Recalca.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridCH4Recalca.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridCH4Recalca.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ultraGridCH4Recalca.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridCH4Recalca.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridCH4Recalca.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridCH4Recalca.DisplayLayout.Override.CellAppearance = appearance20;
            this.ultraGridCH4Recalca.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridCH4Recalca.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCH4Recalca.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ultraGridCH4Recalca.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ultraGridCH4Recalca.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridCH4Recalca.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridCH4Recalca.DisplayLayout.Override.RowAppearance = appearance23;
            this.ultraGridCH4Recalca.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridCH4Recalca.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ultraGridCH4Recalca.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridCH4Recalca.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridCH4Recalca.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridCH4Recalca.Location = new System.Drawing.Point(4, 4);
            this.ultraGridCH4Recalca.Name = "ultraGridCH4Recalca";
            this.ultraGridCH4Recalca.Size = new System.Drawing.Size(770, 487);
            this.ultraGridCH4Recalca.TabIndex = 0;
            this.ultraGridCH4Recalca.Text = "ultraGridCH4Recalca";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip2.Click += new System.EventHandler(this.ContextMenuStrip2_Click);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGridN2ORecalca);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridN2ORecalca
            // 
            this.ultraGridN2ORecalca.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridN2ORecalca.ContextMenuStrip = this.contextMenuStrip3;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridN2ORecalca.DisplayLayout.Appearance = appearance25;
            this.ultraGridN2ORecalca.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridN2ORecalca.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridN2ORecalca.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridN2ORecalca.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.ultraGridN2ORecalca.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridN2ORecalca.DisplayLayout.GroupByBox.Hidden = true;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridN2ORecalca.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.ultraGridN2ORecalca.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridN2ORecalca.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridN2ORecalca.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridN2ORecalca.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.ultraGridN2ORecalca.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridN2ORecalca.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridN2ORecalca.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridN2ORecalca.DisplayLayout.Override.CellAppearance = appearance32;
            this.ultraGridN2ORecalca.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridN2ORecalca.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridN2ORecalca.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance34.TextHAlignAsString = "Left";
            this.ultraGridN2ORecalca.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.ultraGridN2ORecalca.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridN2ORecalca.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridN2ORecalca.DisplayLayout.Override.RowAppearance = appearance35;
            this.ultraGridN2ORecalca.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridN2ORecalca.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.ultraGridN2ORecalca.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridN2ORecalca.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridN2ORecalca.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridN2ORecalca.Location = new System.Drawing.Point(3, 3);
            this.ultraGridN2ORecalca.Name = "ultraGridN2ORecalca";
            this.ultraGridN2ORecalca.Size = new System.Drawing.Size(771, 488);
            this.ultraGridN2ORecalca.TabIndex = 0;
            this.ultraGridN2ORecalca.Text = "ultraGridN2ORecalca";
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip3.Click += new System.EventHandler(this.ContextMenuStrip3_Click);
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Name = "copyToolStripMenuItem2";
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem2.Text = "Copy";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(708, 563);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.OnClose);
            // 
            // ultraTabControlCOMPLET
            // 
            this.ultraTabControlCOMPLET.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControlCOMPLET.Location = new System.Drawing.Point(4, 37);
            this.ultraTabControlCOMPLET.Name = "ultraTabControlCOMPLET";
            this.ultraTabControlCOMPLET.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCOMPLET.Size = new System.Drawing.Size(781, 520);
            this.ultraTabControlCOMPLET.TabIndex = 1;
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab2.Text = "CO2(a)s1";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = "CH4(a)s1";
            ultraTab4.TabPage = this.ultraTabPageControl3;
            ultraTab4.Text = "N2O(a)s1";
            this.ultraTabControlCOMPLET.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabControlCOMPLET.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControlCOMPLET_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(777, 494);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(210, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(297, 26);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "CRF Recalculation Tab8(a)s1";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ExportExcel
            // 
            this.ExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportExcel.Location = new System.Drawing.Point(639, 14);
            this.ExportExcel.Name = "ExportExcel";
            this.ExportExcel.Size = new System.Drawing.Size(143, 23);
            this.ExportExcel.TabIndex = 147;
            this.ExportExcel.Text = "Save to MS Excel file";
            this.ExportExcel.UseVisualStyleBackColor = true;
            this.ExportExcel.Click += new System.EventHandler(this.OnFilename);
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.yearCombo.DisplayLayout.Appearance = appearance37;
            this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance38.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance38.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance38;
            appearance39.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance39;
            this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance40.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance40.BackColor2 = System.Drawing.SystemColors.Control;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance40;
            this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.ForeColor = System.Drawing.SystemColors.ControlText;
            this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance41;
            appearance42.BackColor = System.Drawing.SystemColors.Highlight;
            appearance42.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance42;
            this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance43;
            appearance44.BorderColor = System.Drawing.Color.Silver;
            appearance44.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.yearCombo.DisplayLayout.Override.CellAppearance = appearance44;
            this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.yearCombo.DisplayLayout.Override.CellPadding = 0;
            appearance45.BackColor = System.Drawing.SystemColors.Control;
            appearance45.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance45.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance45.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance45;
            appearance46.TextHAlignAsString = "Left";
            this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance46;
            this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.BorderColor = System.Drawing.Color.Silver;
            this.yearCombo.DisplayLayout.Override.RowAppearance = appearance47;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance48.BackColor = System.Drawing.SystemColors.ControlLight;
            this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance48;
            this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.yearCombo.Location = new System.Drawing.Point(4, 9);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(67, 22);
            this.yearCombo.TabIndex = 3;
            this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.OnYearComboRowSelected);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.Location = new System.Drawing.Point(78, 10);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 20);
            this.textBox2.TabIndex = 148;
            this.textBox2.Text = "Recalculation Year";
            // 
            // CRFRecalculation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 591);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.ExportExcel);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ultraTabControlCOMPLET);
            this.Controls.Add(this.CloseButton);
            this.Name = "CRFRecalculation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CRFRecalculation Tab8(a)s1";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCO2Recalca)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCH4Recalca)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridN2ORecalca)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCOMPLET)).EndInit();
            this.ultraTabControlCOMPLET.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Copies the selected rows of the CO2 grid to the clipboard as text, with cells separated
        /// by tabs and each row ended by CRLF, so it pastes as a table. Only top-level grid rows
        /// are scanned. A selected row with 1.A, a name and 3.5 becomes "1.A", tab, the name, tab,
        /// "3.5" and CRLF.
        /// </summary>
        private void ContextMenuStrip1_Click(object sender, System.EventArgs e)
        {

            string singleRow = "";
            int selectedCells = 0;
            foreach (UltraGridRow grid_row in ultraGridCO2Recalca.DisplayLayout.Rows)
            {

                if (grid_row.Selected == true)
                {

                    for (int i = 0; i < grid_row.Cells.Count; i++)
                    {

                        if (i > 0) singleRow = singleRow + "\t";
                        // DBNull turns into an empty string, so an empty cell keeps its tab
                        // position in the copied row.
                        string collItm = grid_row.Cells[i].Value.ToString();

                        singleRow = singleRow + collItm;
                        selectedCells = selectedCells + 1;


                    }

                    singleRow = singleRow + "\r\n";
                    if (selectedCells == 0) return;

                }

            }


            // With no selected row, the clipboard is left unchanged.
            if (singleRow != "")
            {
                System.Windows.Forms.Clipboard.SetText(singleRow, TextDataFormat.Text);

            }


        }

        /// <summary>
        /// Same row-to-clipboard copy as ContextMenuStrip1_Click, for the CH4 grid.
        /// </summary>
        private void ContextMenuStrip2_Click(object sender, System.EventArgs e)
        {

            string singleRow = "";
            int selectedCells = 0;
            foreach (UltraGridRow grid_row in ultraGridCH4Recalca.DisplayLayout.Rows)
            {

                if (grid_row.Selected == true)
                {

                    for (int i = 0; i < grid_row.Cells.Count; i++)
                    {

                        if (i > 0) singleRow = singleRow + "\t";
                        string collItm = grid_row.Cells[i].Value.ToString();

                        singleRow = singleRow + collItm;
                        selectedCells = selectedCells + 1;


                    }

                    singleRow = singleRow + "\r\n";
                    if (selectedCells == 0) return;

                }

            }


            if (singleRow != "")
            {
                System.Windows.Forms.Clipboard.SetText(singleRow, TextDataFormat.Text);

            }


        }

        /// <summary>
        /// Same row-to-clipboard copy as ContextMenuStrip1_Click, for the N2O grid.
        /// </summary>
        private void ContextMenuStrip3_Click(object sender, System.EventArgs e)
        {

            string singleRow = "";
            int selectedCells = 0;
            foreach (UltraGridRow grid_row in ultraGridN2ORecalca.DisplayLayout.Rows)
            {

                if (grid_row.Selected == true)
                {

                    for (int i = 0; i < grid_row.Cells.Count; i++)
                    {

                        if (i > 0) singleRow = singleRow + "\t";
                        string collItm = grid_row.Cells[i].Value.ToString();

                        singleRow = singleRow + collItm;
                        selectedCells = selectedCells + 1;


                    }

                    singleRow = singleRow + "\r\n";
                    if (selectedCells == 0) return;

                }

            }


            if (singleRow != "")
            {
                System.Windows.Forms.Clipboard.SetText(singleRow, TextDataFormat.Text);

            }


        }

        /// <summary>
        /// Hooked to tab changes. OnExcelExport reads the active tab itself when it runs.
        /// </summary>
        private void ultraTabControlCOMPLET_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {

        }

        /// <summary>
        /// Switches all three grid tables to the chosen year and recomputes. Column 2 is the
        /// previous year column, present once any year has been chosen. When the CO2 table has
        /// exactly three columns, column 2 is dropped from each table so the new year starts from
        /// an empty column. The check reads only the CO2 table, so the three tables must keep the
        /// same column count.
        /// </summary>
        private void OnYearComboRowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            RecYear = (int)yearCombo.Value;
            string fYear = RecYear.ToString();
            int columns = dsEmisCO2a.Tables[0].Columns.Count;

            if (columns == 3)
            {
                // Remove the Recalc year
                dsEmisCO2a.Tables[0].Columns.RemoveAt(2);
                dsEmisCH4a.Tables[0].Columns.RemoveAt(2);
                dsEmisN2Oa.Tables[0].Columns.RemoveAt(2);
            }
            // recreate fresh column
            dsEmisCO2a.Tables[0].Columns.Add(fYear, System.Type.GetType("System.Double"));
            dsEmisCH4a.Tables[0].Columns.Add(fYear, System.Type.GetType("System.Double"));
            dsEmisN2Oa.Tables[0].Columns.Add(fYear, System.Type.GetType("System.Double"));
            // Same pollutant ids as OnLoad uses. Each call fills the new year column of its own
            // tab's table.
            CalcEmisCO2a(RecYear, "05_006");
            CalcEmisCH4a(RecYear, "05_004");
            CalcEmisN2Oa(RecYear, "05_007");

        }
    }
}
