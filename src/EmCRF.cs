/*
 * Builds five emission tables from an OLE DB database, one per tab, and writes them to an XML
 * import file or an Excel workbook; it also replaces the Country_profile table from a text file or
 * from a blank template database. OnLoad reads the unit conversion factors, and it and the
 * OnLoadB, OnLoadA, OnLoadAA and OnLoadInd helpers each create a DataSet with one double column
 * per pollutant and one row per category, category and fuel type, or category and name, recording
 * row positions and pollutant columns in hashtables. Selecting a year runs the five CalcEmis
 * methods, which clear the numbers and refill them for the year held in yearCombo. The export
 * methods then locate each variable's row through the same hashtables, so the keys built at load
 * must match the keys the export rebuilds from its views. The all-year exports set yearCombo
 * themselves and recalculate before writing each year.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Excel;
using System.IO;
using System.Reflection;

namespace CollecterIII
{
	/// <summary>
	/// Summary description for EmCRF.
	/// </summary>
	public class EmCRF : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shared connection taken from Globals. Every query and write in this form uses it, except
        /// LoadDefCP, which opens a second connection only to read the template database. Commands
        /// run on it without opening it here, so it must already be open when the form loads.
        /// </summary>
        OleDbConnection conn = Globals.conn;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnFname;
        private System.Windows.Forms.TextBox fName;
        private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid;
        private System.Windows.Forms.Button btnLoadCP;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridB;
        /// <summary>
        /// Main emission table. Column 0 holds category_id and column 1 the CRF name, and every
        /// further column is a double named by pollutant_id. Rows are created once in OnLoad, and
        /// their positions are stored in htCatRow.
        /// </summary>
        private DataSet dsEmis;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        /// <summary>
        /// Fuel background table. Columns are category_id, fuel_type and act_rate (index 2),
        /// followed by one double column per pollutant_id that has a background unit.
        /// </summary>
        private DataSet dsEmisB;
        /// <summary>
        /// Most recent collection year. OnLoad sets it before OnLoadA, OnLoadAA and OnLoadInd run,
        /// because they format it into their queries, and the all-year exports reset it while they
        /// loop.
        /// </summary>
        private int year;
        private DataSet dsEmisA;
        private DataSet dsEmisAA;
        private DataSet dsEmisInd;
        /// <summary>
        /// Single Int32 column holding every collection year, newest first. It is the data source
        /// of yearCombo, so the combo's Value is an int that the CalcEmis and export methods cast
        /// directly.
        /// </summary>
        private DataSet dsYear;

        /// <summary>
        /// Conversion factors for a 256 by 256 unit matrix stored flat at index unit_in * 256 +
        /// unit_out. For example, unit 3 to unit 5 sits at 3 * 256 + 5 = 773. A pair with no factor
        /// stays 0.0, so any amount converted through it becomes 0 rather than raising an error.
        /// </summary>
        double[] tconv = new double[65536];
        Hashtable htPollutant; // htPollutant[pollutant_id] -> display column name
        /// <summary>
        /// Values are boxed ints that index Tables[0].Rows directly. Rows are only ever appended in
        /// OnLoad, in the order the query returns them, so these positions stay valid for the life
        /// of the form.
        /// </summary>
        Hashtable htCatRow;    // htCatRow[category_id] -> [row index in dsEmis]
        Hashtable htPoll2;     // htPoll2[poll_abbr] -> pollutant_id
        Hashtable htPollutantB; // htPollutantB[pollutant_id] -> display column name
        Hashtable htCatRowB;    // htCatRowB[category_id|fuel_type] -> [row index in dsEmisB]
        Hashtable htPoll2B;     // htPoll2B[poll_abbr] -> pollutant_id
        Hashtable htPollutantA; // htPollutantA[pollutant_id] -> display column name
        Hashtable htCatRowA;    // htCatRowA[category_id|animal_type] -> [row index in dsEmisA]
        Hashtable htPoll2A;     // htPoll2A[poll_abbr] -> pollutant_id
        Hashtable htPollutantAA; // htPollutantAA[pollutant_id] -> display column name
        Hashtable htCatRowAA;    // htCatRowAA[category_id|animal_type] -> [row index in dsEmisAA]
        Hashtable htPoll2AA;     // htPoll2AA[poll_abbr] -> pollutant_id
        Hashtable htPollutantInd; // htPollutantInd[pollutant_id] -> display column name
        Hashtable htCatRowInd;    // htCatRowInd[category_id|category_name] -> [row index in dsEmisInd]
        Hashtable htPoll2Ind;     // htPoll2Ind[poll_abbr] -> pollutant_id
        /// <summary>
        /// Filled in OnLoadB from every CRF_fuels row. CalcEmisB looks it up with the first three
        /// characters of a source's fuel_id to choose which fuel-type row receives the amount.
        /// </summary>
        Hashtable htCatFuelType;    // htCatFuelType[category_id|fuel_id] -> fuel_type
        /// <summary>
        /// Share of a fuel id within its fuel type, read from the same CRF_fuels rows as
        /// htCatFuelType. CalcEmisB multiplies both activity rates and emissions by it.
        /// </summary>
        Hashtable htCatFuelContrib;    // htCatFuelContrib[category_id|fuel_id] -> contribution

        /// <summary>
        /// Target path chosen in OnFileName. Export and ExportAll refuse to run while it is null or
        /// empty, and the Excel exports save to it directly.
        /// </summary>
        private string fiName;

        /// <summary>
        /// Text of the Strings entry named 'DP', read in OnLoad. OnLoad and LoadCProf compare it
        /// with the stored profile file name to report whether the default profile is loaded.
        /// </summary>
        string cProfD = "";
        private Label infText;
        private CheckBox DefCheckBox;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem copyToolStripMenuItem2;
        private TextBox HeaderText;
        private UltraGridExcelExporter ultraGridExcelExporter1;
        private CheckBox checkBoxAllYears;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridA;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAA;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridInd;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem CopyToolStripMenuItem3;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem CopyToolStripMenuItem4;

        public EmCRF()
        {
            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Event handler that is called when the form is loaded
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // Load order matters here. The unit factors, pollutant columns, category rows and year
            // all have to exist before the grid is bound and before the other tabs' loaders run,
            // since those loaders use the year field.
            int i;
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;
            string s;
            
            // Overrides the designer's EditAndSelectText so that a click selects the whole row.
            // The context-menu copy handlers read row.Selected, so without this, clicks would
            // select text instead of rows and nothing would be copied.
            ultraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            // Columns 0 and 1 are text. Every later loop over this table, in OnLoad, CalcEmis and
            // the caption setup, starts at index 2 on the assumption that all remaining columns
            // are pollutants.
            dsEmis = new DataSet("Emissions");  // Dataset for displaying emissions 
            dsEmis.Tables.Add("Emissions");
            dsEmis.Tables[0].Columns.Add("category_id",System.Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("name", System.Type.GetType("System.String"));

            // Holds the years offered in yearCombo. It is filled in the Years step below, after
            // binding, and the combo shows rows added to its bound table.
            dsYear = new DataSet("Years");
            dsYear.Tables.Add("Years");
            dsYear.Tables[0].Columns.Add("Year", System.Type.GetType("System.Int32"));

            yearCombo.DataSource = dsYear;


            HeaderText.Text = "Data for UNFCCC CRF Reporter";

            try
            {

                // ---- UnitConversion: initialize unit conversion factors (when all are 0 then different units are not supported)

                for (i = 0; i < 65536; i++) tconv[i] = 0.0;
                // Sets the diagonal to 1.0 so that converting a unit to itself leaves the amount
                // unchanged. For example, unit 7 to unit 7 reads tconv[7 * 256 + 7] = tconv[1799]
                // = 1.0. Factors read from the table are applied afterwards and can override these
                // defaults.
                for (i = 0; i < 256; i++) tconv[i * 256 + i] = 1.0;

                // Unit ids must stay below 256. A larger unit_in produces an index past 65535 and
                // throws, which ends the load through the catch below. A larger unit_out lands in
                // another pair's slot.
                s = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();

                int unit_in;
                int unit_out;
                double factor;
                while (rdr.Read())
                {
                    // Direct casts require the database columns to be integer and double. Another
                    // column type throws InvalidCastException, and the catch below stops the whole
                    // load.
                    unit_in = (int)rdr["unit_in"];
                    unit_out = (int)rdr["unit_out"];
                    factor = (double)rdr["factor"];
                    tconv[unit_in * 256 + unit_out] = factor;
                }
                rdr.Close();

                // ---- Pollutant: add a column to dsEmis and also set up htPollutant and htPoll2
                string pollutant_id;
                string poll_abbr;
                string unit_symbol;
                string colName;

                htPollutant = new Hashtable();
                htPoll2 = new Hashtable();
                // Only pollutants with a positive crf_unit become columns. They are ordered by
                // characters 4 to 6 of the id (MID counts from 1), and that order fixes the column
                // order in the grid and in the Excel export.
                s = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " +
                    " Pollutants a,Units b WHERE a.crf_unit>0 AND a.crf_unit = b.unit_id " +
                    " ORDER BY MID(Pollutant_ID,4,3)");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    pollutant_id = rdr["pollutant_id"].ToString();
                    poll_abbr = rdr["pollutant_Abbreviation"].ToString();
                    unit_symbol = rdr["unit_symbol"].ToString();

                    colName = pollutant_id;
                    // The header caption pairs the abbreviation with the unit symbol. For example,
                    // abbreviation AB with unit symbol kt gives "AB [kt]". The caption loop after
                    // binding reads this entry by column key.
                    htPollutant[pollutant_id] = String.Format("{0} [{1}]", poll_abbr, unit_symbol);
                    // Reverse map used by Export. Its export view names each gas by abbreviation,
                    // and this entry turns that abbreviation into the dsEmis column name. If two
                    // pollutants share an abbreviation, the later one read wins.
                    htPoll2[poll_abbr] = pollutant_id;

                    // DataTable column names must be unique, so a repeated pollutant_id throws
                    // here and ends the load with a message.
                    dsEmis.Tables[0].Columns.Add(colName, System.Type.GetType("System.Double"));
                }
                rdr.Close();

                // ---- SourceCategories: add a row to dsEmis and also set up htCatRow
                DataRow dataRow = null;
                string category_id;
                string CRF_name;
                int rowIndex;
            
                htCatRow = new Hashtable();
                // Each flagged category becomes one row, in category_id order. rowIndex equals the
                // row's position because every row read is added. A repeated category_id would add
                // a second row, but htCatRow would then point only at the later one.
                s = "SELECT category_id,CRF_name FROM SourceCategories WHERE crf_flag=Yes ORDER BY category_id";
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                rowIndex = 0;
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    CRF_name = rdr["CRF_name"].ToString();

                    dataRow = dsEmis.Tables[0].NewRow();
                    dataRow["category_id"] = category_id;
                    dataRow["name"] = CRF_name;
                    dsEmis.Tables[0].Rows.Add(dataRow);

                    htCatRow[category_id] = rowIndex;

                    rowIndex++;
                }
                rdr.Close();

                // ---- Year: find recent year
                int iyear;

                // Sorted newest first, so the first row read is the newest year. The combo list
                // also shows years in this order.
                s = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                year = 0;
                while (rdr.Read())
                {
                    iyear = (int)rdr[0];
                    if (year == 0) year = iyear; // use the most recent year in yearCombo

                    dataRow = dsYear.Tables[0].NewRow();
                    dataRow["Year"] = iyear;
                    dsYear.Tables[0].Rows.Add(dataRow);
                }
                rdr.Close();

                // ---- Country profile: check variable Country profile status
                s = String.Format("SELECT COUNT(*) FROM Country_profile");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                int nrecs = 0;
                if (rdr.Read()) nrecs = (int)rdr[0];
                rdr.Close();

                // 'CP' holds the name of the profile most recently loaded. LoadCProf stores the
                // chosen file name there and LoadDefCP stores the default file name.
                s = String.Format("SELECT texts FROM Strings WHERE name='CP'");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                string strChk = "";
                if (rdr.Read()) strChk = rdr[0].ToString();
                rdr.Close();

                s = String.Format("SELECT texts FROM Strings WHERE name='DP'");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                cProfD = "";
                if (rdr.Read()) cProfD = rdr[0].ToString();
                rdr.Close();
                infText.Text = "Country profile is loaded.";
                if (strChk == cProfD) infText.Text = "Default country profile is loaded.";
                if (nrecs == 0) infText.Text = "Country profile is empty.";
            }
            catch (System.Exception ex)
            {
                // Any failure above shows its message and returns before binding. In that case the
                // main grid stays empty and the other four tabs are never built.
                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);
                return;
            }

            LoadCountry();

            // Binding happens after all columns and rows exist, so the grid builds its band from
            // the finished table. The band and column lookups below depend on this.
            ultraGrid.DataSource = dsEmis;

            ultraGrid.DisplayLayout.UseFixedHeaders = true;

            // Fix first two columns
            UltraGridBand band = ultraGrid.DisplayLayout.Bands[0];
            // Fixes category and name so they stay visible while the pollutant columns scroll. It
            // relies on UseFixedHeaders being switched on just above.
            band.Columns[0].Header.Fixed = true;
            band.Columns[1].Header.Fixed = true;

            band.Columns[0].Header.Caption = "CRF Category";
            band.Columns[1].Header.Caption = "Name";

            int n;
            string polID;
            
            // Every column from index 2 on is keyed by pollutant_id, so its caption comes from
            // htPollutant. A key missing from the map would leave the caption null.
            n = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            for (i = 2; i < n; i++)
            {
                polID = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutant[polID];
            }
            // These loaders run after year is known because OnLoadA, OnLoadAA and OnLoadInd format
            // it into their queries. Each has its own try and catch, so one failing shows its
            // message and leaves its tab unbound while the others still load.
            OnLoadB();
            OnLoadA();
            OnLoadAA();
            OnLoadInd();

            // Preselects the newest year in the combo. When Years is empty, year stays 0, the
            // combo has no value, and the CalcEmis methods ask the user to select a year.
            if (year > 0) yearCombo.Value = year; 
            
        }
        /// <summary>
        /// Builds the fuel background tab: one row per distinct category and fuel type in
        /// CRF_fuels, one column per pollutant with a background unit, and the fuel-id maps that
        /// CalcEmisB uses to split sources among those rows.
        /// </summary>
        private void OnLoadB()
        {
            int i;
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;
            string s;

            ultraGridB.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            dsEmisB = new DataSet("Emissions");  // Dataset for displaying emissions 
            dsEmisB.Tables.Add("Emissions");
            dsEmisB.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisB.Tables[0].Columns.Add("fuel_type", System.Type.GetType("System.String"));
            // act_rate sits at index 2, so pollutant columns start at index 3. The caption loop
            // below starts there, while CalcEmisB formats and clears from index 2 so that the
            // activity rate is included.
            dsEmisB.Tables[0].Columns.Add("act_rate", System.Type.GetType("System.Double"));

            try
            {
                // ---- Pollutant: add a column to dsEmisB and also set up htPollutantB and htPoll2B
                string pollutant_id;
                string poll_abbr;
                string unit_symbol;
                string colName;

                htPollutantB = new Hashtable();
                htPoll2B = new Hashtable();
                // Selects on CRF_Bckg_Unit rather than crf_unit and orders by id. The set of
                // pollutants, and therefore the columns, can differ from the main tab.
                s = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " +
                    " Pollutants a,Units b WHERE a.CRF_Bckg_Unit>0 AND a.CRF_Bckg_Unit = b.unit_id " +
                    " ORDER BY a.pollutant_id");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    pollutant_id = rdr["pollutant_id"].ToString();
                    poll_abbr = rdr["pollutant_Abbreviation"].ToString();
                    unit_symbol = rdr["unit_symbol"].ToString();

                    colName = pollutant_id;
                    htPollutantB[pollutant_id] = String.Format("{0} [{1}]", poll_abbr, unit_symbol);
                    htPoll2B[poll_abbr] = pollutant_id;

                    dsEmisB.Tables[0].Columns.Add(colName, System.Type.GetType("System.Double"));
                }
                rdr.Close();

                // ---- SourceCategories: add a row to dsEmisB and also set up htCatRowB
                DataRow dataRow = null;
                string category_id;
                string fuel_type;
                int rowIndex;

                htCatRowB = new Hashtable();
                // DISTINCT folds several fuel ids that share a type into a single row. The row key
                // joins category and type with a bar, for example category C1 with type F1 gives
                // "C1|F1". Export and CalcEmisB rebuild keys in exactly this form.
                s = "SELECT DISTINCT category_id,fuel_type FROM CRF_fuels ORDER BY category_id,fuel_type";
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                rowIndex = 0;
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    fuel_type = rdr["fuel_type"].ToString();

                    dataRow = dsEmisB.Tables[0].NewRow();
                    dataRow["category_id"] = category_id;
                    dataRow["fuel_type"] = fuel_type;
                    dsEmisB.Tables[0].Rows.Add(dataRow);

                    htCatRowB[category_id + "|" + fuel_type] = rowIndex;

                    rowIndex++;
                }
                rdr.Close();

                string fuel_id;
                double contrib;
            
                htCatFuelType = new Hashtable();
                htCatFuelContrib = new Hashtable();
                // Unlike the query above, this one keeps each fuel_id. Every key category|fuel_id
                // records its type and share. The cast requires contrib to be a non-null double,
                // otherwise the catch ends this tab's load.
                s = "SELECT  category_id,fuel_id,fuel_type,contrib FROM CRF_fuels ORDER BY category_id,fuel_type";
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    fuel_id = rdr["fuel_id"].ToString();
                    fuel_type = rdr["fuel_type"].ToString();
                    contrib = (double)rdr["contrib"];
                    htCatFuelType[category_id + "|" + fuel_id] = fuel_type;
                    htCatFuelContrib[category_id + "|" + fuel_id] = contrib;
                }
                rdr.Close();

            }
            catch (System.Exception ex)
            {
                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);
                return;
            }

            // Binding happens only after the rows and columns exist, just as for the main grid.
            ultraGridB.DataSource = dsEmisB;

            UltraGridBand band = ultraGridB.DisplayLayout.Bands[0];

            band.Columns[0].Header.Caption = "CRF Category";
            band.Columns[1].Header.Caption = "Fuel type";
            band.Columns[2].Header.Caption = "Activity rate [GJ]";

            int n;
            string polID;

            n = ultraGridB.DisplayLayout.Bands[0].Columns.Count;
            // Starting at 3 skips category, fuel type and activity rate. Every remaining column
            // key is a pollutant_id with an entry in htPollutantB.
            for (i = 3; i < n; i++)
            {
                polID = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutantB[polID];
            }
        }
        /// <summary>
        /// Builds the tab for categories whose id starts with 4.A.. Rows are distinct category and
        /// CRF name pairs from Sources joined to SourceCategories, and the name sits in the
        /// animal_type column.
        /// </summary>
        private void OnLoadA()
        {
            int i;
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;
            string s;

            ultraGridA.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            dsEmisA = new DataSet("EmissionsA");  // Dataset for displaying emissions 
            dsEmisA.Tables.Add("EmissionsA");
            dsEmisA.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisA.Tables[0].Columns.Add("animal_type", System.Type.GetType("System.String"));
            dsEmisA.Tables[0].Columns.Add("act_rate", System.Type.GetType("System.Double"));

            try
            {
                // ---- Pollutant: add a column to dsEmisA and also set up htPollutantA and htPoll2A
                string pollutant_id;
                string poll_abbr;
                string unit_symbol;
                string colName;

                htPollutantA = new Hashtable();
                htPoll2A = new Hashtable();
                s = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " +
                    " Pollutants a,Units b WHERE a.CRF_Bckg_Unit>0 AND a.CRF_Bckg_Unit = b.unit_id " +
                    " ORDER BY a.pollutant_id");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    pollutant_id = rdr["pollutant_id"].ToString();
                    poll_abbr = rdr["pollutant_Abbreviation"].ToString();
                    unit_symbol = rdr["unit_symbol"].ToString();

                    colName = pollutant_id;
                    htPollutantA[pollutant_id] = String.Format("{0} [{1}]", poll_abbr, unit_symbol);
                    htPoll2A[poll_abbr] = pollutant_id;

                    dsEmisA.Tables[0].Columns.Add(colName, System.Type.GetType("System.Double"));
                }
                rdr.Close();

                // ---- SourceCategories: add a row to dsEmisA and also set up htCatRowA
                DataRow dataRow = null;
                string category_id;
                string animal_type;
                int rowIndex;

                // Ignores case so that Export, which lowercases the name it takes from the
                // category path, still finds rows keyed with the stored spelling.
                htCatRowA = new Hashtable(StringComparer.OrdinalIgnoreCase);
                // '%' is the OLE DB wildcard, so this matches every id beginning with 4.A.. Only
                // categories with at least one source appear, because the query joins Sources.
                s = string.Format("SELECT DISTINCT(a.category_id),b.CRF_name FROM Sources a,SourceCategories b "+
                    " WHERE a.category_id = b.category_id AND a.category_id like '{0}' " +
                    " ORDER BY a.category_id","4.A.%");

                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                rowIndex = 0;
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    animal_type = rdr["CRF_name"].ToString();

                    dataRow = dsEmisA.Tables[0].NewRow();
                    dataRow["category_id"] = category_id;
                    dataRow["animal_type"] = animal_type;
                    dsEmisA.Tables[0].Rows.Add(dataRow);

                    // The key is category|CRF_name, the same form CalcEmisA builds from its query
                    // columns. A null name becomes an empty string through ToString, giving a key
                    // that ends in a bar.
                    htCatRowA[category_id+"|"+animal_type] = rowIndex;

                    rowIndex++;
                }
                rdr.Close();

                s = String.Format("SELECT DISTINCT(a.category_id),c.CRF_name, SUM(b.act_rate) AS rate FROM Sources a, " +
                    " SourceCategories c, ActivityRates b WHERE a.category_id = c.category_id AND a.source_id = b.source_id " +
                    " AND a.category_id like '{0}' AND crf_flag = true AND coll_year = {1} GROUP BY a.category_id,c.CRF_name", "4.A*", year);

                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                }
                rdr.Close();


            }
            catch (System.Exception ex)
            {
                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);
                return;
            }

            // Binding happens after the rows exist. The activity rate column is captioned per
            // capita and pollutant captions start at index 3.
            ultraGridA.DataSource = dsEmisA;

            UltraGridBand band = ultraGridA.DisplayLayout.Bands[0];

            band.Columns[0].Header.Caption = "CRF Category";
            band.Columns[1].Header.Caption = "Animal type";
            band.Columns[2].Header.Caption = "Activity rate [capita]";

            int n;
            string polID;

            n = ultraGridA.DisplayLayout.Bands[0].Columns.Count;
            for (i = 3; i < n; i++)
            {
                polID = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutantA[polID];
            }
        }
        /// <summary>
        /// Same construction as OnLoadA for categories whose id starts with 4.B., except that rows
        /// without a CRF name are left out.
        /// </summary>
        private void OnLoadAA()
        {
            int i;
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;
            string s;

            ultraGridAA.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            dsEmisAA = new DataSet("EmissionsAA");  // Dataset for displaying emissions 
            dsEmisAA.Tables.Add("EmissionsAA");
            dsEmisAA.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisAA.Tables[0].Columns.Add("animal_type", System.Type.GetType("System.String"));
            dsEmisAA.Tables[0].Columns.Add("act_rate", System.Type.GetType("System.Double"));

            try
            {
                // ---- Pollutant: add a column to dsEmisAA and also set up htPollutantAA and htPoll2AA
                string pollutant_id;
                string poll_abbr;
                string unit_symbol;
                string colName;

                htPollutantAA = new Hashtable();
                htPoll2AA = new Hashtable();
                s = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " +
                    " Pollutants a,Units b WHERE a.CRF_Bckg_Unit>0 AND a.CRF_Bckg_Unit = b.unit_id " +
                    " ORDER BY a.pollutant_id");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    pollutant_id = rdr["pollutant_id"].ToString();
                    poll_abbr = rdr["pollutant_Abbreviation"].ToString();
                    unit_symbol = rdr["unit_symbol"].ToString();

                    colName = pollutant_id;
                    htPollutantAA[pollutant_id] = String.Format("{0} [{1}]", poll_abbr, unit_symbol);
                    htPoll2AA[poll_abbr] = pollutant_id;

                    dsEmisAA.Tables[0].Columns.Add(colName, System.Type.GetType("System.Double"));
                }
                rdr.Close();

                // ---- SourceCategories: add a row to dsEmisAA and also set up htCatRowAA
                DataRow dataRow = null;
                string category_id;
                string animal_type;
                int rowIndex;

                htCatRowAA = new Hashtable(StringComparer.OrdinalIgnoreCase);
                s = string.Format("SELECT DISTINCT(a.category_id),b.CRF_name FROM Sources a,SourceCategories b "+
                    " WHERE a.category_id = b.category_id AND a.category_id like '{0}' "+
                    " ORDER BY a.category_id", "4.B.%");

                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                rowIndex = 0;
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    // A null name skips the row without incrementing rowIndex, so every stored
                    // index still equals the position of a row that was actually added.
                    if (rdr["CRF_name"] != System.DBNull.Value)
                    {
                        animal_type = rdr["CRF_name"].ToString();

                        dataRow = dsEmisAA.Tables[0].NewRow();
                        dataRow["category_id"] = category_id;
                        dataRow["animal_type"] = animal_type;
                        dsEmisAA.Tables[0].Rows.Add(dataRow);

                        htCatRowAA[category_id + "|" + animal_type] = rowIndex;

                        rowIndex++;
                    }
                }
                rdr.Close();

                s = String.Format("SELECT DISTINCT(a.category_id),c.CRF_name, SUM(b.act_rate) AS rate FROM Sources a, " +
                    " SourceCategories c, ActivityRates b WHERE a.category_id = c.category_id AND a.source_id = b.source_id " +
                    " AND a.category_id like '{0}' AND crf_flag = true AND coll_year = {1} GROUP BY a.category_id,c.CRF_name", "4.B.%", year);

                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                }
                rdr.Close();


            }
            catch (System.Exception ex)
            {
                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);
                return;
            }

            // Binding and captions follow the same layout as the 4.A. tab.
            ultraGridAA.DataSource = dsEmisAA;

            UltraGridBand band = ultraGridAA.DisplayLayout.Bands[0];

            band.Columns[0].Header.Caption = "CRF Category";
            band.Columns[1].Header.Caption = "Animal type";
            band.Columns[2].Header.Caption = "Activity rate [capita]";

            int n;
            string polID;

            n = ultraGridAA.DisplayLayout.Bands[0].Columns.Count;
            for (i = 3; i < n; i++)
            {
                polID = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutantAA[polID];
            }
        }
        /// <summary>
        /// Same construction for categories whose id starts with 2.. The name column is
        /// category_name and rows without a CRF name are left out.
        /// </summary>
        private void OnLoadInd()
        {
            int i;
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;
            string s;

            ultraGridInd.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            dsEmisInd = new DataSet("EmissionsInd");  // Dataset for displaying emissions 
            dsEmisInd.Tables.Add("EmissionsInd");
            dsEmisInd.Tables[0].Columns.Add("category_id", System.Type.GetType("System.String"));
            dsEmisInd.Tables[0].Columns.Add("category_name", System.Type.GetType("System.String"));
            dsEmisInd.Tables[0].Columns.Add("act_rate", System.Type.GetType("System.Double"));

            try
            {
                // ---- Pollutant: add a column to dsEmisInd and also set up htPollutantInd and htPoll2Ind
                string pollutant_id;
                string poll_abbr;
                string unit_symbol;
                string colName;

                htPollutantInd = new Hashtable();
                htPoll2Ind = new Hashtable();
                s = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " +
                    " Pollutants a,Units b WHERE a.CRF_Bckg_Unit>0 AND a.CRF_Bckg_Unit = b.unit_id " +
                    " ORDER BY a.pollutant_id");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    pollutant_id = rdr["pollutant_id"].ToString();
                    poll_abbr = rdr["pollutant_Abbreviation"].ToString();
                    unit_symbol = rdr["unit_symbol"].ToString();

                    colName = pollutant_id;
                    htPollutantInd[pollutant_id] = String.Format("{0} [{1}]", poll_abbr, unit_symbol);
                    htPoll2Ind[poll_abbr] = pollutant_id;

                    dsEmisInd.Tables[0].Columns.Add(colName, System.Type.GetType("System.Double"));
                }
                rdr.Close();

                // ---- SourceCategories: add a row to dsEmisInd and also set up htCatRowInd
                DataRow dataRow = null;
                string category_id;
                string category_name;
               
                int rowIndex;

                // Case-insensitive for the same reason as the animal tabs: Export lowercases the
                // name it rebuilds from the category text.
                htCatRowInd = new Hashtable(StringComparer.OrdinalIgnoreCase);
                s = string.Format("SELECT DISTINCT(a.category_id),b.CRF_name FROM Sources a,SourceCategories b "+
                    " WHERE a.category_id = b.category_id AND a.category_id like '{0}' "+
                    " ORDER BY a.category_id", "2.%");

                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                rowIndex = 0;
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    // Skips a null name without advancing rowIndex, keeping each stored index
                    // aligned with the row's position.
                    if (rdr["CRF_name"] != System.DBNull.Value)
                    {
                        category_name = rdr["CRF_name"].ToString();

                        dataRow = dsEmisInd.Tables[0].NewRow();
                        dataRow["category_id"] = category_id;
                        dataRow["category_name"] = category_name;
                        dsEmisInd.Tables[0].Rows.Add(dataRow);

                        htCatRowInd[category_id + "|" + category_name] = rowIndex;

                        rowIndex++;
                    }
                }
                rdr.Close();

                s = String.Format("SELECT DISTINCT(a.category_id),c.CRF_name, SUM(b.act_rate) AS rate FROM Sources a, " +
                    " SourceCategories c, ActivityRates b WHERE a.category_id = c.category_id AND a.source_id = b.source_id " +
                    " AND a.category_id like '{0}' AND crf_flag = true AND coll_year = {1} GROUP BY a.category_id,c.CRF_name", "2.%", year);

                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                }
                rdr.Close();


            }
            catch (System.Exception ex)
            {
                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);
                return;
            }

            ultraGridInd.DataSource = dsEmisInd;

            UltraGridBand band = ultraGridInd.DisplayLayout.Bands[0];

            band.Columns[0].Header.Caption = "CRF Category";
            // The second column's caption is the column's own name, and the activity rate is
            // captioned in Mg of product.
            band.Columns[1].Header.Caption = "category_name";
            band.Columns[2].Header.Caption = "Activity rate [Mg product]";

            int n;
            string polID;

            n = ultraGridInd.DisplayLayout.Bands[0].Columns.Count;
            for (i = 3; i < n; i++)
            {
                polID = band.Columns[i].Key;
                band.Columns[i].Header.Caption = (string)htPollutantInd[polID];
            }
        }

        /// <summary>
        /// Uses amounts stored in database to calculate emissions
        /// </summary>
        private void CalcEmis()
        {
            // Fills dsEmis for the selected year from CalcEmPart. Each record adds its emission to
            // every row whose category id is a prefix of the record's category, so parent
            // categories accumulate the totals of their children.
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;

            // Returns before changing the grid when no year is chosen. Otherwise the cast below
            // needs Value to be the Int32 from dsYear.
            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "Collecter", MessageBoxButtons.OK);
                return;
            }

            string s;
            int iyear = (int)yearCombo.Value;

            // Formats every pollutant column with three decimals and right alignment, all sharing
            // one Appearance object. Since index 0 and 1 are text, the loop starts at 2.
            int nCol = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
            UltraGridColumn column;
            Infragistics.Win.Appearance columnAppearance = new Infragistics.Win.Appearance();

            columnAppearance.TextHAlignAsString = "Right";
            for (int i = 2; i < nCol; i++)
            {
                column = ultraGrid.DisplayLayout.Bands[0].Columns[i];
                column.Format = "0.000";
                column.CellAppearance = columnAppearance;
            }

            // Clear numbers
            foreach (DataRow dataRow in dsEmis.Tables[0].Rows)
                for (int i = 2; i < nCol; i++)
                    dataRow[i] = System.DBNull.Value;

            // The wait cursor is reset on both the normal and the error path below.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Each CalcEmPart row is one contribution: activity rate, fraction and emission
                // factor together with their units. Only flagged categories with a positive
                // crf_unit for this year are read.
                s = String.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, "+
                    " a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit " +
                    "FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes "+
                    "AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id", iyear);


                cmnd = new OleDbCommand(s,conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string pollutant_id;
                double act_rate;
                double fraction;
                double em_fact;

                int emission_unit;
                int sourceunit;

                int activity_unit;

                int crf_unit;

                double conv;
                double conv2;

                int catRow;
                string catID;
                int Ln;
                double value;

                string columnName;

                while (rdr.Read())
                { 
                    category_id     = rdr["category_id"].ToString();
                    pollutant_id    = rdr["pollutant_id"].ToString();

                    act_rate        = (double)rdr["act_rate"];
                    fraction        = (double)rdr["fraction"];
                    em_fact         = (double)rdr["em_fact"];
                    emission_unit   = (int)rdr["emission_unit"];
                    crf_unit        = (int)rdr["crf_unit"];
                    sourceunit      = (int)rdr["unit_id"];
                    activity_unit   = (int)rdr["activity_unit"];

                    // conv converts the emission unit to the CRF unit, and conv2 converts the
                    // source unit to the activity unit. A pair missing from UnitConversion gives
                    // 0, so that record adds nothing.
                    conv            = tconv[emission_unit * 256 + crf_unit];
                    conv2           = tconv[sourceunit*256+activity_unit];

                    // The product of all five factors. For example, 200 * 0.5 * 3 * 0.001 * 1 =
                    // 0.3.
                    value           = act_rate * fraction * em_fact * conv * conv2;
                    // Unboxing needs the category to have a row. The query's crf_flag filter
                    // matches the one OnLoad used to build htCatRow, so a flagged category always
                    // has an entry here.
                    catRow          = (int)htCatRow[category_id];

                    // Every row is tested, not only catRow. A row whose category_id is a leading
                    // substring of the record's category also receives the value, so a record for
                    // category 1.A.1 adds to rows 1, 1.A and 1.A.1 when they exist.
                    foreach (DataRow dataRow in dsEmis.Tables[0].Rows)
                    {
                        catID   = (string)dataRow[0];
                        Ln      = catID.Length;
                        if (category_id.Length>=Ln && category_id.Substring(0,Ln)==catID)
                        {
                            columnName = pollutant_id;
                            // Cells were cleared to DBNull above, so the first contribution is
                            // stored as is and later contributions are added to it.
                            if (dataRow[columnName] == System.DBNull.Value) 
                                dataRow[columnName] = value;
                            else 
                                dataRow[columnName] = (double)dataRow[columnName] + value;
                        }
                    }
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                // Restores the cursor and reports the error. Rows filled before the failure keep
                // their values, and the rest stay empty.
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Fills dsEmisB in two passes. The first pass sums activity rates of sources per category
        /// and fuel type. The second pass sums emissions from CalcEmPart in the same way. Both
        /// split a source among fuel types through the first three characters of its fuel id.
        /// </summary>
        private void CalcEmisB()
        {
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;

            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "Collecter", MessageBoxButtons.OK);
                return;
            }

            string s;
            int iyear = (int)yearCombo.Value;

            int nCol = ultraGridB.DisplayLayout.Bands[0].Columns.Count;
            UltraGridColumn column;
            Infragistics.Win.Appearance columnAppearance = new Infragistics.Win.Appearance();
            columnAppearance.TextHAlignAsString = "Right";

            // Index 2 here is act_rate, so formatting and the clearing below cover the activity
            // rate as well as every pollutant column.
            for (int i = 2; i < nCol; i++)
            {
                column = ultraGridB.DisplayLayout.Bands[0].Columns[i];
                column.Format = "0.000";
                column.CellAppearance = columnAppearance;
            }

            // Clear numbers
            foreach (DataRow dataRow in dsEmisB.Tables[0].Rows)
                for (int i = 2; i < nCol; i++)
                    dataRow[i] = System.DBNull.Value;

            // ---- Calculate activity rate of fuel background data
            try
            {
                // Reads every flagged source's activity rate for the year. The category and fuel
                // id decide which row the amount goes to.
                s = String.Format("SELECT b.coll_year, a.source_id, a.location_id, a.category_id, " +
                    "a.detail_id, a.fuel_id, b.act_rate, a.unit_id FROM Sources a, ActivityRates b,SourceCategories c WHERE " +
                    "a.category_id=c.category_id AND a.source_id=b.source_id AND c.crf_flag=Yes AND b.coll_year={0} "+
                    "ORDER BY b.coll_year, a.location_id, a.category_id, a.detail_id, a.fuel_id",iyear);
                cmnd = new OleDbCommand(s,conn);
                rdr = cmnd.ExecuteReader();
                string category_id;

                double act_rate;
                double value;
                double contrib;
                int sourceunit;
                int crf_unit;
                double conv;
                int catRow;
                string catID, fuel1, fuelID, fuelType, rowFuel;
                int Ln;
                string columnName;
                while (rdr.Read())
                { 
                    category_id     = rdr["category_id"].ToString();
                    fuel1           = rdr["fuel_id"].ToString();
                    act_rate        = (double)rdr["act_rate"];

                    sourceunit      = (int)rdr["unit_id"];
                    crf_unit        = 28;     // default from UNITS

                    // Converts the source unit to the fixed target unit set on the line above. If
                    // UnitConversion has no factor for that pair, the converted rate is 0.
                    conv            = tconv[sourceunit * 256 + crf_unit];
                    // Fuel ids shorter than three characters are skipped. For example, source
                    // category C1 with fuel ABC12 looks up key "C1|ABC", and with a share of 0.4
                    // and a factor of 1 a rate of 1000 adds 400.
                    if (fuel1.Length>=3)
                    {
                        fuelID = fuel1.Substring(0, 3);
                        if (htCatFuelType[category_id + "|" + fuelID] != null)
                        {
                            fuelType        = (string)htCatFuelType[category_id + "|" + fuelID];
                            contrib         = (double)htCatFuelContrib[category_id + "|" + fuelID];

                            value           = act_rate * conv * contrib;

                            // Every category|fuel_id key in htCatFuelType came from CRF_fuels, and
                            // so did every category|fuel_type row key, so the row exists once the
                            // type is known.
                            catRow          = (int)htCatRowB[category_id + "|" + fuelType];

                            // A row must match both the fuel type and a category prefix. The row
                            // for the source's own category therefore receives the rate, as does
                            // any row for a shorter category id that CRF_fuels lists with the same
                            // type.
                            foreach (DataRow dataRow in dsEmisB.Tables[0].Rows)
                            {
                                catID   = (string)dataRow[0];
                                rowFuel = (string)dataRow[1];
                                Ln      = catID.Length;
                                if (category_id.Length >= Ln && category_id.Substring(0, Ln) == catID && fuelType == rowFuel)
                                {
                                    columnName = "act_rate";
                                    if (dataRow[columnName] == System.DBNull.Value)
                                        dataRow[columnName] = value;
                                    else
                                        dataRow[columnName] = (double)dataRow[columnName] + value;
                                }
                            }
                        }
                    }
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }


            // The second pass runs under the wait cursor, which is reset at the end of the method
            // or in its catch.
            this.Cursor = Cursors.WaitCursor;

            // ---- Calculate emission of fuel background data
            try
            {
                // Emission records use crf_bckg_unit, the unit of the fuel background columns, and
                // only records with a positive background unit are read.
                s = String.Format("SELECT a.category_id,a.fuel_id,a.pollutant_id, a.act_rate, a.fraction, "+
                    " a.em_fact, a.emission_unit, a.crf_bckg_unit, a.unit_id, a.activity_unit " +
                    "FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes "+
                    "AND a.crf_bckg_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id", iyear);

                cmnd = new OleDbCommand(s,conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string pollutant_id;
                double act_rate;
                double fraction;
                double em_fact;

                int emission_unit;
                int sourceunit;
                int crf_bckg_unit;
                int activity_unit;
                double conv;
                double conv2;
                double value;
                double contrib;

                int catRow;
                int Ln;
                string fuelID;
                string fuelType;
                string catID;
                string rowFuel;
                string columnName;

                while (rdr.Read())
                { 
                    category_id     = rdr["category_id"].ToString();
                    fuelID          = rdr["fuel_id"].ToString();
                    pollutant_id    = rdr["pollutant_id"].ToString();

                    act_rate        = (double)rdr["act_rate"];
                    fraction        = (double)rdr["fraction"];
                    em_fact         = (double)rdr["em_fact"];
                    emission_unit   = (int)rdr["emission_unit"];
                    crf_bckg_unit   = (int)rdr["crf_bckg_unit"];
                    sourceunit      = (int)rdr["unit_id"];
                    activity_unit   = (int)rdr["activity_unit"];

                    // Converts the emission unit to the background unit, while conv2 converts the
                    // source unit to the activity unit, just as in CalcEmis.
                    conv            = tconv[emission_unit * 256 + crf_bckg_unit];

                    conv2           = tconv[sourceunit*256+activity_unit];

                    // The same three-character fuel mapping as the first pass. For example, 1000 *
                    // 1 * 0.05 * 1 * 1 * 0.4 = 20 for a fuel whose share is 0.4.
                    if (fuelID.Length >= 3)
                    {
                        fuelID = fuelID.Substring(0, 3);
                        if (htCatFuelType[category_id + "|" + fuelID] != null)
                        {
                            fuelType = (string)htCatFuelType[category_id + "|" + fuelID];
                            contrib = (double)htCatFuelContrib[category_id + "|" + fuelID];

                            value = act_rate * fraction * em_fact * conv * conv2 * contrib;

                            catRow = (int)htCatRowB[category_id + "|" + fuelType];

                            foreach (DataRow dataRow in dsEmisB.Tables[0].Rows)
                            {
                                catID = (string)dataRow[0];
                                rowFuel = (string)dataRow[1];
                                Ln = catID.Length;
                                if (category_id.Length >= Ln && category_id.Substring(0, Ln) == catID && fuelType == rowFuel)
                                {
                                    // The pollutant_id must be a column of dsEmisB. An unknown id
                                    // throws in the indexer and ends this pass through the catch,
                                    // leaving the emission cells only partly filled.
                                    columnName = pollutant_id;
                                    if (dataRow[columnName] == System.DBNull.Value)
                                        dataRow[columnName] = value;
                                    else
                                        dataRow[columnName] = (double)dataRow[columnName] + value;
                                }
                            }
                        }
                    }
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Fills the 4.A. tab in two passes. The first places the summed activity rate on each row
        /// found by key. The second adds emissions to every row with the same name whose category
        /// id is a prefix.
        /// </summary>
        private void CalcEmisA()
        {
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;

            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "Collecter", MessageBoxButtons.OK);
                return;
            }

            string s;
            int iyear = (int)yearCombo.Value;

            int nCol = ultraGridA.DisplayLayout.Bands[0].Columns.Count;
            UltraGridColumn column;
            Infragistics.Win.Appearance columnAppearance = new Infragistics.Win.Appearance();
            columnAppearance.TextHAlignAsString = "Right";

            for (int i = 2; i < nCol; i++)
            {
                column = ultraGridA.DisplayLayout.Bands[0].Columns[i];
                column.Format = "0.000";
                column.CellAppearance = columnAppearance;
            }

            // Clear numbers
            foreach (DataRow dataRow in dsEmisA.Tables[0].Rows)
                for (int i = 2; i < nCol; i++)
                    dataRow[i] = System.DBNull.Value;

            // ---- Calculate activity rate of animal 
            try
            {
                // Grouping by unit_id returns one row per category, name and unit. The key lookup
                // below therefore meets a category once for each unit its sources use.
                s = String.Format("SELECT a.category_id,c.CRF_name,  SUM(b.act_rate) AS rate, b.coll_year, " +
                    " a.unit_id FROM Sources a, ActivityRates b,SourceCategories c WHERE " +
                    " a.category_id=c.category_id AND a.category_id LIKE '{0}' AND a.source_id=b.source_id AND c.crf_flag=Yes "+
                    " AND b.coll_year={1} GROUP BY a.category_id,  c.CRF_name,b.coll_year, a.unit_id "+
                    "  ORDER BY a.category_id", 
                    "4.A.%", iyear);
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                string category_id;

                double act_rate;
                string animalType;
                string columnName;
                DataRow dataRow = null;

                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    animalType = rdr["CRF_name"].ToString();

                    act_rate = (double)rdr["rate"];
                    columnName = "act_rate";
                    // Activity rates are placed by the row key OnLoadA built, so a category with no
                    // activity in the year leaves its row empty. The rows of a category whose
                    // sources use two units are added up.
                    dataRow = dsEmisA.Tables[0].Rows[(int)htCatRowA[category_id + "|" + animalType]];
                    // Adds the amount already stored, so two unit groups for one category are
                    // summed. For example, 120 and 30 give 150.
                    if (dataRow[columnName] != System.DBNull.Value) act_rate += (double)dataRow[columnName];
                    dataRow[columnName] = act_rate;
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            // The emission pass runs under the wait cursor, which is reset at the end or in the
            // catch.
            this.Cursor = Cursors.WaitCursor;

            // ---- Calculate emission of animal
            try
            {
                // CRF_name is aliased to animal_type so that the key built below matches the one
                // OnLoadA stored.
                s = String.Format("SELECT a.category_id,b.CRF_name AS animal_type,a.pollutant_id, "+
                    " a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_bckg_unit, a.unit_id, "+
                    "a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND "+
                    " a.category_id LIKE '{0}' AND b.crf_flag=Yes AND a.crf_bckg_unit>0 AND a.coll_year={1} "+
                    " ORDER BY a.category_id,a.pollutant_id", "4.A.%",iyear);
                cmnd = new OleDbCommand(s,conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string pollutant_id;
                string animal_type;
                double act_rate;
                double fraction;
                double em_fact;

                int emission_unit;
                int sourceunit;
                int crf_bckg_unit;
                int activity_unit;
                double conv;
                double conv2;
                double value;
                int animalIndex;
                int Ln;
                string catID;
                string animalID;
                string columnName;

                while (rdr.Read())
                { 
                    category_id     = rdr["category_id"].ToString();
                    animal_type     = rdr["animal_type"].ToString();
                    pollutant_id    = rdr["pollutant_id"].ToString();

                    act_rate        = (double)rdr["act_rate"];
                    fraction        = (double)rdr["fraction"];
                    em_fact         = (double)rdr["em_fact"];
                    emission_unit   = (int)rdr["emission_unit"];
                    crf_bckg_unit   = (int)rdr["crf_bckg_unit"];
                    sourceunit      = (int)rdr["unit_id"];
                    activity_unit   = (int)rdr["activity_unit"];

                    conv            = tconv[emission_unit * 256 + crf_bckg_unit];
                    conv2           = tconv[sourceunit * 256 + activity_unit];

                    value           = act_rate * fraction * em_fact * conv * conv2;
                    // Unboxing needs the category|name key to exist in htCatRowA. A missing key
                    // throws and ends the pass through the catch.
                    animalIndex     = (int)htCatRowA[category_id+"|"+animal_type];

                    foreach (DataRow dataRow in dsEmisA.Tables[0].Rows)
                    {
                        catID   = (string)dataRow[0];
                        animalID = (string)dataRow[1];
                        Ln      = catID.Length;
                        // The name comparison is an exact, case-sensitive string match, so only
                        // rows whose stored name equals the record's name receive the value, and
                        // the category must also be a prefix.
                        if (category_id.Length>=Ln && category_id.Substring(0,Ln)==catID && animal_type == animalID)
                        {
                            columnName = pollutant_id;
                            if (dataRow[columnName] == System.DBNull.Value) 
                                dataRow[columnName] = value;
                            else 
                                dataRow[columnName] = (double)dataRow[columnName] + value;
                        }
                    }
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same two passes as CalcEmisA for 4.B. categories. Both passes skip records without a CRF
        /// name, matching the rows OnLoadAA created.
        /// </summary>
        private void CalcEmisAA()
        {
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;


            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "Collecter", MessageBoxButtons.OK);
                return;
            }

            string s;
            int iyear = (int)yearCombo.Value;

            int nCol = ultraGridAA.DisplayLayout.Bands[0].Columns.Count;
            UltraGridColumn column;
            Infragistics.Win.Appearance columnAppearance = new Infragistics.Win.Appearance();
            columnAppearance.TextHAlignAsString = "Right";

            for (int i = 2; i < nCol; i++)
            {
                column = ultraGridAA.DisplayLayout.Bands[0].Columns[i];
                column.Format = "0.000";
                column.CellAppearance = columnAppearance;
            }

            // Clear numbers
            foreach (DataRow dataRow in dsEmisAA.Tables[0].Rows)
                for (int i = 2; i < nCol; i++)
                    dataRow[i] = System.DBNull.Value;

            // ---- Calculate activity rate of animal 
            try
            {
                s = String.Format("SELECT a.category_id,c.CRF_name,  SUM(b.act_rate) AS rate, b.coll_year, " +
                    " a.unit_id FROM Sources a, ActivityRates b,SourceCategories c WHERE " +
                    " a.category_id=c.category_id AND a.category_id LIKE '{0}' AND a.source_id=b.source_id AND c.crf_flag=Yes "+
                    " AND b.coll_year={1} GROUP BY a.category_id,  c.CRF_name,b.coll_year, a.unit_id "+
                    "  ORDER BY a.category_id", "4.B.%", iyear);
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string animal_type;
                double act_rate;
                string columnName;
                DataRow dataRow = null;

                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    animal_type = rdr["CRF_name"].ToString();

                    act_rate = (double)rdr["rate"];

                    columnName = "act_rate";
                    // Placed by row key, as in CalcEmisA. A category without a CRF name has no row
                    // in OnLoadAA and is skipped.
                    if (htCatRowAA[category_id + "|" + animal_type] == null) continue;
                    dataRow = dsEmisAA.Tables[0].Rows[(int)htCatRowAA[category_id + "|" + animal_type]];
                    // Sums repeated unit groups of one category, as in CalcEmisA.
                    if (dataRow[columnName] != System.DBNull.Value) act_rate += (double)dataRow[columnName];
                    dataRow[columnName] = act_rate;
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // ---- Calculate emission of animal
            try
            {
                s = String.Format("SELECT a.category_id,b.CRF_name AS animal_type,a.pollutant_id, " +
                    " a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_bckg_unit, a.unit_id, " +
                    "a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND " +
                    " a.category_id LIKE '{0}' AND b.crf_flag=Yes  AND a.crf_bckg_unit>0 AND a.coll_year={1} " +
                    " ORDER BY a.category_id,a.pollutant_id", "4.B.%", iyear);
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string pollutant_id;
                string animal_type;
                double act_rate;
                double fraction;
                double em_fact;

                int emission_unit;
                int sourceunit;
                int crf_bckg_unit;
                int activity_unit;
                double conv;
                double conv2;
                double value;
                int animalIndex;
                int Ln;
                string catID;
                string animalID;
                string columnName;

                while (rdr.Read())
                { 
                    category_id     = rdr["category_id"].ToString();
                    // A null name is skipped before the key lookup, since OnLoadAA made no row for
                    // it.
                    if (rdr["animal_type"] != System.DBNull.Value)
                    {
                        animal_type     = rdr["animal_type"].ToString();
                        pollutant_id    = rdr["pollutant_id"].ToString();

                        act_rate        = (double)rdr["act_rate"];
                        fraction        = (double)rdr["fraction"];
                        em_fact         = (double)rdr["em_fact"];
                        emission_unit   = (int)rdr["emission_unit"];
                        crf_bckg_unit   = (int)rdr["crf_bckg_unit"];
                        sourceunit      = (int)rdr["unit_id"];
                        activity_unit   = (int)rdr["activity_unit"];

                        conv            = tconv[emission_unit * 256 + crf_bckg_unit];
                        conv2           = tconv[sourceunit * 256 + activity_unit];

                        value           = act_rate * fraction * em_fact * conv * conv2;
                        // Unboxing needs a stored key. It is reached only for non-null names,
                        // which OnLoadAA keyed the same way.
                        animalIndex     = (int)htCatRowAA[category_id + "|" + animal_type];

                        foreach (DataRow dataRow in dsEmisAA.Tables[0].Rows)
                        {
                            catID = (string)dataRow[0];
                            animalID = (string)dataRow[1];
                            Ln = catID.Length;
                            if (category_id.Length >= Ln && category_id.Substring(0, Ln) == catID && animal_type == animalID)
                            {
                                columnName = pollutant_id;
                                if (dataRow[columnName] == System.DBNull.Value)
                                    dataRow[columnName] = value;
                                else
                                    dataRow[columnName] = (double)dataRow[columnName] + value;
                            }
                        }
                    }
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same two passes for categories whose id starts with 2., writing to dsEmisInd and
        /// skipping records without a CRF name.
        /// </summary>
        private void CalcEmisInd()
        {
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;


            if (yearCombo.Value == null)
            {
                MessageBox.Show("Select Year.", "Collecter", MessageBoxButtons.OK);
                return;
            }

            string s;
            int iyear = (int)yearCombo.Value;

            int nCol = ultraGridInd.DisplayLayout.Bands[0].Columns.Count;
            UltraGridColumn column;
            Infragistics.Win.Appearance columnAppearance = new Infragistics.Win.Appearance();
            columnAppearance.TextHAlignAsString = "Right";

            for (int i = 2; i < nCol; i++)
            {
                column = ultraGridInd.DisplayLayout.Bands[0].Columns[i];
                column.Format = "0.000";
                column.CellAppearance = columnAppearance;
            }

            // Clear numbers
            foreach (DataRow dataRow in dsEmisInd.Tables[0].Rows)
                for (int i = 2; i < nCol; i++)
                    dataRow[i] = System.DBNull.Value;

            // ---- Calculate activity rate of industrial categories
            try
            {
                s = String.Format("SELECT a.category_id,c.CRF_name,  SUM(b.act_rate) AS rate, b.coll_year, " +
                    " a.unit_id FROM Sources a, ActivityRates b,SourceCategories c WHERE " +
                    " a.category_id=c.category_id AND a.category_id LIKE '{0}' AND a.source_id=b.source_id AND c.crf_flag=Yes " +
                    " AND b.coll_year={1} GROUP BY a.category_id,  c.CRF_name,b.coll_year, a.unit_id " +
                    "  ORDER BY a.category_id", "2.%", iyear);
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string category_name;
                double act_rate;
                string columnName;
                DataRow dataRow = null;

                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    category_name = rdr["CRF_name"].ToString();

                    act_rate = (double)rdr["rate"];

                    columnName = "act_rate";
                    // Placed by row key, as in CalcEmisA. A category without a CRF name has no row
                    // in OnLoadInd and is skipped.
                    if (htCatRowInd[category_id + "|" + category_name] == null) continue;
                    // The row is found by the category|name key, and the rate is added to any
                    // amount an earlier unit group stored.
                    dataRow = dsEmisInd.Tables[0].Rows[(int)htCatRowInd[category_id + "|" + category_name]];
                    if (dataRow[columnName] != System.DBNull.Value) act_rate += (double)dataRow[columnName];
                    dataRow[columnName] = act_rate;
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // ---- Calculate emission of industrial categories
            try
            {
                s = String.Format("SELECT a.category_id,b.CRF_name AS category_name,a.pollutant_id, " +
                    " a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_bckg_unit, a.unit_id, " +
                    "a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND " +
                    " a.category_id LIKE '{0}' AND b.crf_flag=Yes  AND a.crf_bckg_unit>0 AND a.coll_year={1} " +
                    " ORDER BY a.category_id,a.pollutant_id", "2.%", iyear);
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                string category_id;
                string pollutant_id;
                string category_name;
                double act_rate;
                double fraction;
                double em_fact;

                int emission_unit;
                int sourceunit;
                int crf_bckg_unit;
                int activity_unit;
                double conv;
                double conv2;
                double value;
                int animalIndex;
                int Ln;
                string catID;
                string categoryID;
                string columnName;

                while (rdr.Read())
                {
                    category_id = rdr["category_id"].ToString();
                    // Skips records whose name is null, because OnLoadInd made no row for them.
                    if (rdr["category_name"] != System.DBNull.Value)
                    {
                        category_name = rdr["category_name"].ToString();
                        pollutant_id = rdr["pollutant_id"].ToString();

                        act_rate = (double)rdr["act_rate"];
                        fraction = (double)rdr["fraction"];
                        em_fact = (double)rdr["em_fact"];
                        emission_unit = (int)rdr["emission_unit"];
                        crf_bckg_unit = (int)rdr["crf_bckg_unit"];
                        sourceunit = (int)rdr["unit_id"];
                        activity_unit = (int)rdr["activity_unit"];

                        conv = tconv[emission_unit * 256 + crf_bckg_unit];
                        conv2 = tconv[sourceunit * 256 + activity_unit];

                        value = act_rate * fraction * em_fact * conv * conv2;
                        // Unboxing needs the category|name key to have been stored by OnLoadInd. A
                        // missing key throws and ends the pass through the catch.
                        animalIndex = (int)htCatRowInd[category_id + "|" + category_name];

                        foreach (DataRow dataRow in dsEmisInd.Tables[0].Rows)
                        {
                            catID = (string)dataRow[0];
                            categoryID = (string)dataRow[1];
                            Ln = catID.Length;
                            if (category_id.Length >= Ln && category_id.Substring(0, Ln) == catID && category_name == categoryID)
                            {
                                columnName = pollutant_id;
                                if (dataRow[columnName] == System.DBNull.Value)
                                    dataRow[columnName] = value;
                                else
                                    dataRow[columnName] = (double)dataRow[columnName] + value;
                            }
                        }
                    }
                }
                rdr.Close();
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                rdr.Close();
                return;
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Event handler that closes the form
        /// </summary>
        private void OnClose(object sender, System.EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Each CalcEmis method reads yearCombo.Value itself, so all five tables are refilled for
        /// the newly selected year. Each one checks the value separately and shows its own prompt
        /// when it is empty.
        /// </summary>
        private void yearCombo_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            CalcEmis();
            CalcEmisB();
            CalcEmisA();
            CalcEmisAA();
            CalcEmisInd();
        }
        private void LoadCountry()
        {
        
        }

        /// <summary>
        /// The Default checkbox chooses the source: the template database when checked, a
        /// user-chosen text file otherwise.
        /// </summary>
        private void OnLoadCP(object sender, System.EventArgs e)
        {
            if(!DefCheckBox.Checked) LoadCProf();
            else  LoadDefCP();
        }

        /// <summary>
        /// Replaces Country_profile with the rows of the template database's country_profile, then
        /// stores the default file name under CP. Returns false when the template file is missing
        /// or a step fails.
        /// </summary>
        private bool LoadDefCP()
        {
            OleDbDataReader dr = null;
            OleDbConnection connection = null;
            OleDbTransaction intrans = null;
            OleDbCommand cmdin = null;
            OleDbCommand recin = null;
            OleDbCommand recin2 = null;
            OleDbCommand recin3 = null;
            string t = null;
            string tn = null;
            string s = null;

            string strCProfD = "Country_profile_variables.txt";
            string sletPath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string path = System.IO.Path.GetDirectoryName(sletPath);


            // Checks the template before opening anything, so a missing file changes nothing.
            if (!File.Exists(CollecterIII.Properties.Settings.Default.SetupFolder + "\\Blank_CollectER_III.mdb"))
            {
                System.Windows.Forms.MessageBox.Show("Blank_CollectER_III.mdb is not available");
                return false;
            }

            // Jet connection to the template file, using the user name held in Globals.
            t = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + CollecterIII.Properties.Settings.Default.SetupFolder + "\\Blank_CollectER_III.mdb';User ID=" + Globals.u_name;

            connection = new System.Data.OleDb.OleDbConnection(t);
            connection.Open();

            this.Cursor = Cursors.WaitCursor;
            // The delete is committed in its own transaction before copying starts. A later insert
            // failure therefore leaves only the rows copied up to that point.
            s = string.Format("DELETE FROM country_profile");
            try
            {
                intrans = conn.BeginTransaction();
                cmdin = new OleDbCommand(s, conn);
                cmdin.Transaction = intrans;
                cmdin.ExecuteNonQuery();
                intrans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rolls back the delete and returns false before any row is copied.
                intrans.Rollback();
                tn = ex.Message;
                MessageBox.Show(tn, "Delete Country Profile data Failure", MessageBoxButtons.OK);
                return false;
            }
            // Reads eleven columns in this order. The INSERT below has no column list, so the
            // values fill the target's columns by position, and both tables need the same column
            // order.
            s = string.Format("SELECT Variable_UID,Category,Measure,Parameter,Gas,AWMS,Classification,Climate,Unit_UID,FormulaDisabled,Value_type FROM country_profile");
            recin = new OleDbCommand(s, connection);
            dr = recin.ExecuteReader();
            while (dr.Read())
            {
                string s1 = dr["Variable_UID"].ToString();
                string s2 = dr["Category"].ToString();
                string s3 = dr["Measure"].ToString();
                string s4 = dr["Parameter"].ToString();
                string s5 = dr["Gas"].ToString();
                string s6 = dr["AWMS"].ToString();
                string s7 = dr["Classification"].ToString();
                string s8 = dr["Climate"].ToString();
                string s9 = dr["Unit_UID"].ToString();
                string s10 = dr["FormulaDisabled"].ToString();
                string s11 = dr["Value_type"].ToString();
                s = "INSERT INTO country_profile VALUES(?,?,?,?,?,?,?,?,?,?,?)";
                try
                {
                    // Each row is inserted in its own committed transaction. A failure rolls back
                    // only that row, and the earlier rows stay.
                    intrans = conn.BeginTransaction();
                    recin2 = new OleDbCommand(s, conn);
                    // OLE DB parameters bind by position, not by name, so these must stay in the
                    // same order as the eleven placeholders. Every value is passed as a string.
                    recin2.Parameters.AddWithValue("?", s1);
                    recin2.Parameters.AddWithValue("?", s2);
                    recin2.Parameters.AddWithValue("?", s3);
                    recin2.Parameters.AddWithValue("?", s4);
                    recin2.Parameters.AddWithValue("?", s5);
                    recin2.Parameters.AddWithValue("?", s6);
                    recin2.Parameters.AddWithValue("?", s7);
                    recin2.Parameters.AddWithValue("?", s8);
                    recin2.Parameters.AddWithValue("?", s9);
                    recin2.Parameters.AddWithValue("?", s10);
                    recin2.Parameters.AddWithValue("?", s11);
                    recin2.Transaction = intrans;
                    recin2.ExecuteNonQuery();
                    intrans.Commit();
                }
                catch (System.Exception ex)
                {
                    intrans.Rollback();
                    tn = ex.Message; // If it is size too big rework with an empty database 
                    MessageBox.Show(tn, "Insert into Country Profile data Failure", MessageBoxButtons.OK);
                    return false;
                }

            }
            dr.Close();

            // Records the default file name under CP. OnLoad later compares it with the DP entry
            // to show the default status.
            s = string.Format("UPDATE Strings SET texts='{0}' WHERE name='CP'", strCProfD);
            recin3 = new OleDbCommand(s, conn);
            recin3.ExecuteNonQuery();

            infText.Text = "Default country profile is loaded.";
            this.Cursor = Cursors.Default;

            return true;
        }
        /// <summary>
        /// Loads a semicolon-separated text file into Country_profile. The first line must begin
        /// with Variable. Valid lines replace every existing row, and the file name is stored under
        /// CP.
        /// </summary>
        private bool LoadCProf()
        {
            string sletPath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string path = System.IO.Path.GetDirectoryName(sletPath);
            string FileNamenew;
            StreamReader reader;
            OleDbCommand cmdin = null;

            OpenFileDialog dlg = new OpenFileDialog();

            dlg.InitialDirectory = Globals.datFolder;
            dlg.Filter = "MDB Files (*.txt)|*.txt";
            dlg.RestoreDirectory = true;
            // Cancelling returns without changing anything, and the result counts as success.
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return true;
            FileNamenew = dlg.FileName;

            try
            {
                // An unreadable file is reported and nothing is changed. StreamReader uses its
                // default encoding detection.
                reader = new StreamReader(FileNamenew);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Collecter", MessageBoxButtons.OK);
                return false;
            }

            string fname;
            string s = Path.DirectorySeparatorChar.ToString();
            // The name is cut after the last separator. For example, for "D:\p\cp.txt", of length
            // 11, the last separator sits at index 4, so Substring(5, 6) gives "cp.txt". When
            // there is no separator, n2 is -1 and the whole string is kept.
            int n1 = FileNamenew.Length;
            int n2 = FileNamenew.LastIndexOf(s, n1, n1);  // finds the last position of the separator
            fname = FileNamenew.Substring(n2 + 1, n1 - n2 - 1); // returns file name without the folder

            string line = null;
            string[] lineparts = null;

            string commandStr;
            string st;
            int count = 0;

            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Quotes are removed before the check. An empty file gives a null line, which
                // throws on Replace and is reported by the catch below.
                line = reader.ReadLine();
                line = line.Replace("\"", "");
                if (line.Length > 7) st = line.Substring(0, 8);
                else
                {
                    MessageBox.Show("File is not a country profile");
                    this.Cursor = Cursors.Default;
                    return false;
                }
                if (st != "Variable") // File **is not** Country profile
                {
                    MessageBox.Show("File is probably not a country profile");
                    this.Cursor = Cursors.Default;
                    return false;
                }
                // The stored file name and the table are changed only once the header line has
                // passed, so a rejected file leaves the profile as it was.
                commandStr = "UPDATE Strings SET texts=? WHERE name='CP'";
                cmdin = new OleDbCommand(commandStr, conn);
                cmdin.Parameters.AddWithValue("?", fname);
                cmdin.ExecuteNonQuery();

                commandStr = string.Format("DELETE FROM Country_profile");
                cmdin = new OleDbCommand(commandStr, conn);
                cmdin.ExecuteNonQuery();
                // Each data line has its quotes removed and is split on semicolons. A line with
                // exactly ten semicolons gives eleven fields and is inserted. Lines with any other
                // count, and lines whose second field is Sectors/Totals, are skipped without
                // notice.
                while ((line = reader.ReadLine()) != null) // File **is** Country profile 
                {
                    line = line.Replace("\"", "");
                    lineparts = line.Split(';');
                    if (lineparts.Length == 11) // Line is OK
                    {
                        if (lineparts[1] != "Sectors/Totals")
                        {
                            commandStr = "INSERT INTO Country_profile(Variable_UID,Category,Measure,Parameter,Gas,AWMS,Classification,Climate,Unit_UID,FormulaDisabled,Value_type) VALUES (?,?,?,?,?,?,?,?,?,?,?)";
                            cmdin = new OleDbCommand(commandStr, conn);
                            for (int k = 0; k < 11; k++)
                                cmdin.Parameters.AddWithValue("?", lineparts[k]);
                            cmdin.ExecuteNonQuery();
                            // Counts inserted rows. A count of zero makes the status below report
                            // an empty profile.
                            count++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Reached after a failed insert. By then the CP entry names the new file and the
                // rows inserted before the failure remain in the table.
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                return false;
            }

            this.Cursor = Cursors.Default;
            reader.Close();

            infText.Text = "Country profile is loaded.";
            // The same status order as in OnLoad, comparing the bare file name with the DP text.
            if (fname == cProfD) infText.Text = "Default country profile is loaded.";
            if (count == 0) infText.Text = "Country profile is empty.";

            return true;
        }

        /// <summary>
        /// Asks for a target file, then dispatches on its last three characters. xml goes to the
        /// XML export and xls to the Excel export, each for one year or for all years according to
        /// the All Years checkbox.
        /// </summary>
        private void OnFileName(object sender, System.EventArgs e)
        {
            int nFile = 0;
            string chCk="";

            string dirName = Directory.GetCurrentDirectory();

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "XML Files (*.xml)|*.xml|Excel Files (*.xls)|*.xls";

            if (dlg.ShowDialog(this) == DialogResult.OK)
                fiName = dlg.FileName;
            else return;
            if (fiName == "" || fiName == null) return;
            nFile=fiName.Length;
            if (nFile > 3)
            {
                // The comparison is case-sensitive, so a name ending in .XML matches neither
                // branch and nothing is written.
                chCk = fiName.Substring(nFile-3, 3);
                if (chCk=="xml")
                {
                    // The chosen path is also published in Globals.fileName for the rest of the
                    // program.
                    Globals.fileName = fiName;
                    if (!checkBoxAllYears.Checked)
                    Export();
                   else ExportAll();

                }
                if (chCk=="xls")
                {
                    Globals.fileName = fiName;
                    if(!checkBoxAllYears.Checked)
                    OnExcelExport();
                   else  OnExcelExportAll();
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes one worksheet, named after the selected year, holding the grid of the active tab.
        /// Row 0 carries the year and the creation time, and the grid starts at row 1, column 0.
        /// </summary>
        private void OnExcelExport()
        {

 
            string ye;
            DateTime lak = DateTime.Today;
            WorksheetMergedCellsRegion OwMr = null;


            Workbook oWB = new Workbook();

            ye = yearCombo.Value.ToString();
            // To add a worksheet, you can initially use the Workbook's Worksheets property to retrieve a WorksheetCollection 
            // object. Using the WorksheetCollection's Add method, you can then add a new Worksheet.
            Infragistics.Excel.Worksheet oWS = oWB.Worksheets.Add(ye);
            lak = DateTime.Now;
            int Active = 0;
            // The active tab index picks the grid: 0 emissions, 1 fuel background, 2 and 3 the
            // animal tabs, 4 industrial. The designer hides tabs 2 to 4.
            Active = ultraTabControl.ActiveTab.Index;


            // Each region writes one labelled cell. The date and time region spans columns 3 to 5
            // of row 0.
            OwMr = oWS.MergedCellsRegions.Add(0, 0, 0, 0);
            OwMr.Value = "Inventory Year: ";

            OwMr = oWS.MergedCellsRegions.Add(0, 1, 0, 1);
            OwMr.Value =" "+ ye.ToString();

            OwMr = oWS.MergedCellsRegions.Add(0, 2, 0, 2);
            OwMr.Value = "Creation Date: ";

            OwMr = oWS.MergedCellsRegions.Add(0, 3, 0, 5);
            OwMr.Value =  lak.ToLongDateString() + " " + lak.ToLongTimeString();

         
          
            
            switch (Active)
            {
                case 0: 
           
            // Exports the grid into the sheet beginning at row 1, column 0, below the header row,
            // and then saves the workbook to the chosen path.
            ultraGridExcelExporter1.Export(ultraGrid, oWS, 1, 0);
            oWB.Save(fiName);
            break;

                case 1:
            ultraGridExcelExporter1.Export(ultraGridB, oWS, 1, 0);
            oWB.Save(fiName);
            break;

                case 2:
            ultraGridExcelExporter1.Export(ultraGridA, oWS, 1, 0);
            oWB.Save(fiName);
            break;
                case 3:
            ultraGridExcelExporter1.Export(ultraGridAA, oWS, 1, 0);
            oWB.Save(fiName);
            break;

                 case 4:
            ultraGridExcelExporter1.Export(ultraGridInd, oWS, 1, 0);
            oWB.Save(fiName);
            break;
            
            }
            System.Windows.Forms.MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Writes one sheet per year, newest first. For each year it sets the combo, recalculates
        /// all five tables and exports the emissions grid when tab 0 is active, or the fuel
        /// background grid for any other tab. The workbook is saved after every sheet.
        /// </summary>
        private void OnExcelExportAll()
        {

            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;

            string s;
            string str;

            DateTime lak = DateTime.Today;
            WorksheetMergedCellsRegion OwMr = null;

            Workbook oWB = new Workbook();



            s = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
            cmnd = new OleDbCommand(s, conn);
            rdr = cmnd.ExecuteReader();
            // year is reset so the first row read, the newest year, sets it again.
            year = 0;
            while (rdr.Read())
            {

                int iyear = (int)rdr[0];
                if (year == 0) year = iyear; // use the most recent year in yearCombo

                // The Calc methods read the year from the combo, so the value must be set before
                // they run. After the loop the combo is left on the oldest year.
                yearCombo.Value = iyear; 

                CalcEmis();
                CalcEmisB();
                CalcEmisA();
                CalcEmisAA();
                CalcEmisInd();



                // The year text also names the worksheet.
                str = rdr[0].ToString();
                // To add a worksheet, you can initially use the Workbook's Worksheets property to retrieve a WorksheetCollection 
                // object. Using the WorksheetCollection's Add method, you can then add a new Worksheet.
                Infragistics.Excel.Worksheet oWS = oWB.Worksheets.Add(str);
                lak = DateTime.Now;
                int Active = 0;
                Active = ultraTabControl.ActiveTab.Index;


                OwMr = oWS.MergedCellsRegions.Add(0, 0, 0, 0);
                OwMr.Value = "Inventory Year: ";

                OwMr = oWS.MergedCellsRegions.Add(0, 1, 0, 1);
                OwMr.Value = " " + str.ToString();

                OwMr = oWS.MergedCellsRegions.Add(0, 2, 0, 2);
                OwMr.Value = "Creation Date: ";

                OwMr = oWS.MergedCellsRegions.Add(0, 3, 0, 5);
                OwMr.Value = lak.ToLongDateString() + " " + lak.ToLongTimeString();



                if (Active == 0)
                {
                    ultraGridExcelExporter1.Export(ultraGrid, oWS, 1, 0);
                    oWB.Save(fiName);
                }
                else
                {
                    ultraGridExcelExporter1.Export(ultraGridB, oWS, 1, 0);
                    oWB.Save(fiName);
                }

            }
            System.Windows.Forms.MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Handler for the Export button, which the designer hides. It runs the single-year XML
        /// export.
        /// </summary>
        private void OnExport(object sender, System.EventArgs e)
        {
            Export();
        }

        /// <summary>
        /// Writes the XML file for the active tab and the selected year. Each row of an export view
        /// whose category and gas can be located in the computed tables becomes one Variable
        /// element.
        /// </summary>
        private bool Export()
        {
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;

            string s;

            int Active = 0;
            Active = ultraTabControl.ActiveTab.Index;

            // The cast needs a selected year, which is the Int32 bound from dsYear.
            string FRchoise = ((int)yearCombo.Value).ToString();

            if (fiName == "")
            {
                MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
            if (fiName == null)
            {
                MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
            if (FRchoise == "")
            {
                MessageBox.Show("Select year.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
         
            // ---- Check variable Country profile status
            try
            {
                // The export stops when Country_profile has no rows.
                s = String.Format("SELECT COUNT(*) FROM Country_profile");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                int nrecs = 0;
                if (rdr.Read()) nrecs = (int)rdr[0];
                rdr.Close();
                if (nrecs == 0)
                {
                    MessageBox.Show("Country profile is empty.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                return false;
            }

            // Creates or overwrites the target file. The error path closes it without the closing
            // tags.
            StreamWriter s1 = new StreamWriter(fiName);

            this.Cursor = Cursors.WaitCursor;

            int count;

            string variable_uid;
            string category_id;
            string pollutant_name;

            string measure;
            string unit_uid;
            string category;
            string gas;
            string classification;
            string s_groupeight;
            string uni_abbr;
            string fuel_type;

            double dvalue;

            string first;

            System.Data.DataRow dataRow=null;

            // The time is read once, so every record in the file carries the same LastModified
            // value.
            System.DateTime dateTime = System.DateTime.UtcNow;
            string lastmodified2 = dateTime.ToString("yyyy-MM-ddTHH:mmm:ss.000");
            
            try
            {

                 // Opens the root and Data elements, which are closed after the tab's records have
                 // been written.
                 first = "<?xml version=\"1.0\" encoding=\"WINDOWS-1252\"?><CRFReporterXML xsi:noNamespaceSchemaLocation=\"http://unfccc.int/resource/ghg/crfreporter3_3.xsd\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n<Data>\r\n";
                 s1.Write(first);

                // Tab 0 reads every view row outside group 1Aa. Rows whose category has no row in
                // dsEmis, or whose gas abbreviation has no column, write nothing. An empty cell is
                // written as 0.
                if (Active == 0)
                {
                 s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr FROM "
                         + "XML_variable_and_unit WHERE gr_id<>'1Aa'");
                 cmnd = new OleDbCommand(s, conn);
                 rdr = cmnd.ExecuteReader();
                 while (rdr.Read())
                 {
                     category_id = rdr["category_id"].ToString();
                     variable_uid = rdr["variable_uid"].ToString();
                     measure = rdr["measure"].ToString();
                     unit_uid = rdr["unit_uid"].ToString();
                     category = rdr["category"].ToString();
                     gas = rdr["gas"].ToString();
                     classification = rdr["classification"].ToString();
                     s_groupeight = rdr["crf_sec"].ToString();
                     uni_abbr = rdr["uni_abbr"].ToString();

                     if (htCatRow[category_id] != null)
                     {
                         count = (int)htCatRow[category_id];

                         dataRow = dsEmis.Tables[0].Rows[count];

                         if (htPoll2[gas] != null)
                         {
                             pollutant_name = (string)htPoll2[gas];
                             
                             dvalue = 0.0;
                             if (dataRow[pollutant_name] != System.DBNull.Value) 
                                 dvalue = (double)dataRow[pollutant_name];

                             // InvariantCulture keeps a dot as the decimal separator whatever the
                             // machine's locale, so 0.3 is always written as "0.3". Arguments 0 to
                             // 10 fill the attributes in the order listed.
                             first = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                 variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, FRchoise, dvalue, lastmodified2);
                             s1.Write(first);
                         }
                        
                     }
                 }
                  rdr.Close();
                }


                // Tab 1 reads group 1Aa rows and finds each row by category|fuel_type. A gas with
                // no pollutant column takes the activity rate instead.
                if (Active == 1)
                {
                    s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr,fuel_type FROM "
                        + "XML_variable_and_unit WHERE gr_id='1Aa' ORDER BY category_id");
                    cmnd = new OleDbCommand(s, conn);
                    rdr = cmnd.ExecuteReader();
                    while (rdr.Read())
                    {
                        category_id = rdr["category_id"].ToString();
                        variable_uid = rdr["variable_uid"].ToString();
                        measure = rdr["measure"].ToString();
                        unit_uid = rdr["unit_uid"].ToString();
                        category = rdr["category"].ToString();
                        gas = rdr["gas"].ToString();
                        classification = rdr["classification"].ToString();
                        s_groupeight = rdr["crf_sec"].ToString();
                         uni_abbr = rdr["uni_abbr"].ToString();
                         fuel_type = rdr["fuel_type"].ToString();
                                         
                        if (htCatRowB[category_id + "|" + fuel_type] != null)
                        {
                            count = (int)htCatRowB[category_id + "|" + fuel_type];

                            dataRow = dsEmisB.Tables[0].Rows[count];

                            if (htPoll2B[gas] != null)
                            {
                                pollutant_name = (string)htPoll2B[gas];
                            }
                            else
                            {
                                pollutant_name = "act_rate";
                            }

                            dvalue = 0.0;
                            if (dataRow[pollutant_name] != System.DBNull.Value) dvalue = (double)dataRow[pollutant_name];
                            // Only the activity rate is divided by 1000. For example, 2500 is
                            // written as 2.5, while emission values are written unchanged.
                            if (pollutant_name == "act_rate") dvalue = dvalue / 1000;
                            first = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, FRchoise, dvalue, lastmodified2);
                            s1.Write(first);
 
                        }
                    }
                    rdr.Close();
                }

                // Tab 2 reads the animal view for 4.A. categories. The gas lookup uses htPoll2B,
                // which OnLoadB filled from the same pollutant query that OnLoadA uses, so the
                // column names agree.
                if (Active == 2)
                {
                    string[] str0=null;

                    int n0;
                    string str;

                    s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr,fuel_type FROM "
                        + "XML_variable_and_unit_Animals WHERE gr_id='s' ORDER BY category_id");
                    cmnd = new OleDbCommand(s, conn);
                    rdr = cmnd.ExecuteReader();
                    while (rdr.Read())
                    {
                        category_id = rdr["category_id"].ToString();
                        if (category_id.Length >= 4 && (category_id.Substring(0, 4) == "4.A.")) 
                        {
                            category = rdr["category"].ToString();

                           // FR Export gives different row compare to Collecter
                            str = category;
                            // The last backslash-separated segment of the category path is
                            // lowercased and stripped of leading blanks, then used as the animal
                            // type in the htCatRowA key. For example, Part1\ Part2 Name becomes
                            // part2 name. htCatRowA ignores case, so a row is found when the
                            // CRF_name stored for that category is this text in any case.
                            str0 = str.Split('\\');

                            n0 = str0.Length;

                            string field = str0[n0 - 1];
                            field.TrimStart(null);

                            str = field.ToLower();
                            str = str.TrimStart(null);
                            //-------------------------------------

                            variable_uid = rdr["variable_uid"].ToString();
                            measure = rdr["measure"].ToString();
                            unit_uid = rdr["unit_uid"].ToString();
                            category = rdr["category"].ToString();
                            gas = rdr["gas"].ToString();
                            classification = rdr["classification"].ToString();
                            s_groupeight = rdr["crf_sec"].ToString();
                            uni_abbr = rdr["uni_abbr"].ToString();
                            
                            // The lookup ignores case, so the lowercased name matches the stored
                            // CRF name.
                            if (htCatRowA[category_id + "|" + str] != null)
                            {
                                count = (int)htCatRowA[category_id + "|" + str];

                                dataRow = dsEmisA.Tables[0].Rows[count];

                                if (htPoll2B[gas] != null)
                                {
                                    pollutant_name = (string)htPoll2B[gas];
                                }
                                else
                                {
                                    pollutant_name = "act_rate";
                                }

                                dvalue = 0.0;
                                if (dataRow[pollutant_name] != System.DBNull.Value) dvalue = (double)dataRow[pollutant_name];
                                // As on the fuel tab, only the activity rate is divided by 1000
                                // before writing.
                                if (pollutant_name == "act_rate") dvalue = dvalue / 1000;
                                first = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                    variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, FRchoise, dvalue, lastmodified2);
                                s1.Write(first);

                            }
                        }
                    }
                    rdr.Close();
                }

                // Tab 3 reads the manure view for 4.B. categories, rebuilding the name from the
                // path the same way, and resolves gases through htPoll2AA.
                if (Active == 3)
                {
                    string[] str0 = null;

                    int n0;
                    string str;

                   
                    s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr,fuel_type FROM "
                        + "XML_variable_and_unit_MAnimals WHERE gr_id='s' ORDER BY category_id");
                    cmnd = new OleDbCommand(s, conn);
                    rdr = cmnd.ExecuteReader();
                    while (rdr.Read())
                    {
                        category_id = rdr["category_id"].ToString();
                        if (category_id.Length >= 4 && (category_id.Substring(0, 4) == "4.B."))
                        {
                            category = rdr["category"].ToString();

                            // FR Export gives different row compare to Collecter
                            str = category;
                            // Same path handling as in the 4.A. branch. The CRF_name of a 4.B.
                            // category must equal the last segment, in any case, for its row to
                            // be found.
                            str0 = str.Split('\\');

                            n0 = str0.Length;

                            string field = str0[n0 - 1];
                            field.TrimStart(null);

                            str = field.ToLower();
                            str = str.TrimStart(null);
                            //-------------------------------------

                            variable_uid = rdr["variable_uid"].ToString();
                            measure = rdr["measure"].ToString();
                            unit_uid = rdr["unit_uid"].ToString();
                            category = rdr["category"].ToString();
                            gas = rdr["gas"].ToString();
                            classification = rdr["classification"].ToString();
                            s_groupeight = rdr["crf_sec"].ToString();
                            uni_abbr = rdr["uni_abbr"].ToString();
                         
                            if (htCatRowAA[category_id + "|" + str] != null)
                            {
                                count = (int)htCatRowAA[category_id + "|" + str];

                                dataRow = dsEmisAA.Tables[0].Rows[count];

                                if (htPoll2AA[gas] != null)
                                {
                                    pollutant_name = (string)htPoll2AA[gas];
                                }
                                else
                                {
                                    pollutant_name = "act_rate";
                                }

                                dvalue = 0.0;
                                if (dataRow[pollutant_name] != System.DBNull.Value) dvalue = (double)dataRow[pollutant_name];
                                // Only the activity rate is divided by 1000, as in the other
                                // background tabs.
                                if (pollutant_name == "act_rate") dvalue = dvalue / 1000;
                                first = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                    variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, FRchoise, dvalue, lastmodified2);
                                s1.Write(first);

                            }
                        }
                    }
                    rdr.Close();
                }

                // Tab 4 reads the industrial view, group 1s, for categories whose id starts with
                // 2., and resolves gases through htPoll2Ind.
                if (Active == 4)
                {
                    string[] str0 = null;

                    int n0;
                    string str;
                    string ff="";
                    string f="";


                    s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr,fuel_type FROM "
                        + "XML_variable_and_unit_Industrial WHERE gr_id='1s' ORDER BY category_id");
                    cmnd = new OleDbCommand(s, conn);
                    rdr = cmnd.ExecuteReader();
                    while (rdr.Read())
                    {
                        category_id = rdr["category_id"].ToString();
                        if (category_id.Length >= 2 && (category_id.Substring(0, 2) == "2."))
                        {
                            category = rdr["category"].ToString();

                            // FR Export gives different row compare to Collecter
                            str = category;
                            // The category text is split on spaces and its first word is dropped;
                            // the rest is rejoined, lowercased and trimmed. For example, 2.A.1
                            // Some Name becomes some name, which must equal the category name used
                            // in the htCatRowInd key, in any case.
                            str0 = str.Split(' ');

                            n0 = str0.Length;

                              ff = "";
                              // Runs of spaces leave empty pieces, so interior spacing is kept.
                              // For example, "2.A A  B" becomes " A  B" and then "a  b", which
                              // must equal the stored name exactly apart from case.
                              for (int j = 1; j < n0; j++)
                              {
                                  ff = ff + " " + str0[j];
                              }
                              f = ff.ToLower();
                              f = f.TrimStart(null);
                     
                            //-------------------------------------

                            variable_uid = rdr["variable_uid"].ToString();
                            measure = rdr["measure"].ToString();
                            unit_uid = rdr["unit_uid"].ToString();
                            category = rdr["category"].ToString();
                            gas = rdr["gas"].ToString();
                            classification = rdr["classification"].ToString();
                            s_groupeight = rdr["crf_sec"].ToString();
                            uni_abbr = rdr["uni_abbr"].ToString();
                            
                            if (htCatRowInd[category_id + "|" + f] != null)
                            {
                                count = (int)htCatRowInd[category_id + "|" + f];

                                dataRow = dsEmisInd.Tables[0].Rows[count];

                                if (htPoll2Ind[gas] != null)
                                {
                                    pollutant_name = (string)htPoll2Ind[gas];
                                }
                                else
                                {
                                    pollutant_name = "act_rate";
                                }

                                dvalue = 0.0;
                                if (dataRow[pollutant_name] != System.DBNull.Value) dvalue = (double)dataRow[pollutant_name];
                                // Only the activity rate is divided by 1000, as on the other tabs.
                                if (pollutant_name == "act_rate") dvalue = dvalue / 1000;
                                first = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                    variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, FRchoise, dvalue, lastmodified2);
                                s1.Write(first);

                            }
                        }
                    }
                    rdr.Close();
                }


            }
            catch (System.Exception ex)
            {
                // Restores the cursor, reports the error and closes the file, which then holds
                // only the records written before the failure.
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                s1.Close();
                return false;
            }

            // Closes the Data and root elements opened by the header.
            first = "</Data></CRFReporterXML>\r\n";
            s1.Write(first);
            s1.Close();

            this.Cursor = Cursors.Default;
            MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
            return true;
        }

        /// <summary>
        /// Writes a single XML file that covers every year. The header is written once, then for
        /// each year, newest first, the tables are recalculated and the records of tab 0 or tab 1
        /// are written with that year's name. Any other active tab produces only the header and the
        /// closing tags.
        /// </summary>
        private bool ExportAll() // Export runs for all years at the same time
        {
            OleDbCommand cmnd = null;
            OleDbDataReader rdr = null;

            string s;

            int Active = 0;
            Active = ultraTabControl.ActiveTab.Index;

            // The same file name and profile checks as Export, made before the file is opened.
            if (fiName == "")
            {
                MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
            if (fiName == null)
            {
                MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            // ---- Check variable Country profile status
            try
            {
                s = String.Format("SELECT COUNT(*) FROM Country_profile");
                cmnd = new OleDbCommand(s, conn);
                rdr = cmnd.ExecuteReader();
                int nrecs = 0;
                if (rdr.Read()) nrecs = (int)rdr[0];
                rdr.Close();
                if (nrecs == 0)
                {
                    MessageBox.Show("Country profile is empty.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;

                string errorString = ex.Message;
                MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                return false;
            }

            string s0;
            string str;
            OleDbCommand cmnd0=null;
            OleDbDataReader rdr0=null;

            s0 = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
            cmnd0 = new OleDbCommand(s0, conn);
            rdr0 = cmnd0.ExecuteReader();
            // Reset so that the first year read, the newest, sets it again.
            year = 0;

            StreamWriter s1 = new StreamWriter(fiName);

            str = "<?xml version=\"1.0\" encoding=\"WINDOWS-1252\"?><CRFReporterXML xsi:noNamespaceSchemaLocation=\"http://unfccc.int/resource/ghg/crfreporter3_3.xsd\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n<Data>\r\n";
            s1.Write(str);

            while (rdr0.Read())
            {
                int iyear = (int)rdr0[0];
                if (year == 0) year = iyear; // use the most recent year in yearCombo
                string yearName = rdr0[0].ToString();

                this.Cursor = Cursors.WaitCursor;

                // The Calc methods read the year from the combo, so it is set before they run. The
                // loop ends with the combo on the oldest year.
                yearCombo.Value = iyear;

                CalcEmis();
                CalcEmisB();
                CalcEmisA();
                CalcEmisAA();
                CalcEmisInd();


                string variable_uid;
                string category_id;
                string pollutant_name;

                string measure;
                string unit_uid;
                string category;
                string gas;
                string classification;
                string s_groupeight;
                string uni_abbr;
                string fuel_type;

                double dvalue;
                int count;

                System.Data.DataRow dataRow = null;

                // A new timestamp is taken for each year, so LastModified can differ between years
                // in the same file.
                System.DateTime dateTime = System.DateTime.UtcNow;
                string lastmodified2 = dateTime.ToString("yyyy-MM-ddTHH:mmm:ss.000");


                try
                {
                    if (Active == 0)
                    {
                        s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr FROM "
                            + "XML_variable_and_unit WHERE gr_id<>'1Aa'" );
                        cmnd = new OleDbCommand(s, conn);
                        rdr = cmnd.ExecuteReader();
                        while (rdr.Read())
                        {
                            category_id = rdr["category_id"].ToString();
                            variable_uid = rdr["variable_uid"].ToString();
                            measure = rdr["measure"].ToString();
                            unit_uid = rdr["unit_uid"].ToString();
                            category = rdr["category"].ToString();
                            gas = rdr["gas"].ToString();
                            classification = rdr["classification"].ToString();
                            s_groupeight = rdr["crf_sec"].ToString();
                            uni_abbr = rdr["uni_abbr"].ToString();

                            if (htCatRow[category_id] != null)
                            {
                                count = (int)htCatRow[category_id];

                                dataRow = dsEmis.Tables[0].Rows[count];

                                if (htPoll2[gas] != null)
                                {
                                    pollutant_name = (string)htPoll2[gas];

                                    dvalue = 0.0;
                                    if (dataRow[pollutant_name] != System.DBNull.Value) dvalue = (double)dataRow[pollutant_name];

                                str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                    variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, yearName, dvalue, lastmodified2);
                                s1.Write(str);
                                }

                            }
                        }
                        rdr.Close();
                    }


                    if (Active == 1)
                    {
                        s = String.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr,fuel_type FROM "
                            + "XML_variable_and_unit WHERE gr_id='1Aa' ORDER BY category_id");
                        cmnd = new OleDbCommand(s, conn);
                        rdr = cmnd.ExecuteReader();
                        while (rdr.Read())
                        {
                            category_id = rdr["category_id"].ToString();
                            variable_uid = rdr["variable_uid"].ToString();
                            measure = rdr["measure"].ToString();
                            unit_uid = rdr["unit_uid"].ToString();
                            category = rdr["category"].ToString();
                            gas = rdr["gas"].ToString();
                            classification = rdr["classification"].ToString();
                            s_groupeight = rdr["crf_sec"].ToString();
                            uni_abbr = rdr["uni_abbr"].ToString();
                            fuel_type = rdr["fuel_type"].ToString();

                            if (htCatRowB[category_id + "|" + fuel_type] != null)
                            {
                                count = (int)htCatRowB[category_id + "|" + fuel_type];

                                dataRow = dsEmisB.Tables[0].Rows[count];

                                if (htPoll2B[gas] != null)
                                {
                                    pollutant_name = (string)htPoll2B[gas];
                                }
                                else
                                {
                                    pollutant_name = "act_rate";
                                }

                                dvalue = 0.0;
                                if (dataRow[pollutant_name] != System.DBNull.Value) dvalue = (double)dataRow[pollutant_name];
                                // Only the activity rate is divided by 1000, as in the single-year
                                // export.
                                if (pollutant_name == "act_rate") dvalue = dvalue / 1000;

                                str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n",
                                    variable_uid, unit_uid, uni_abbr, s_groupeight, category, measure, gas, classification, yearName, dvalue, lastmodified2);
                                s1.Write(str);

                            }
                        }
                        rdr.Close();
                    }

                }
                catch (System.Exception ex)
                {
                    this.Cursor = Cursors.Default;

                    string errorString = ex.Message;
                    MessageBox.Show(errorString, "Collecter", MessageBoxButtons.OK);

                    // A failing year closes the file, which keeps the header and the records
                    // already written but has no closing tags.
                    s1.Close();
                    return false;
                }

            }


            // The closing tags are written once, after the last year.
            str = "</Data></CRFReporterXML>\r\n";
            s1.Write(str);
            s1.Close();
            rdr0.Close();

            this.Cursor = Cursors.Default;
            MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
            return true;
        }

        /// <summary>
        /// Copies the selected rows of the emissions grid to the clipboard. Cells are separated by
        /// tabs and each row ends with a line break. Empty cells hold DBNull, whose text is an
        /// empty string.
        /// </summary>
        private void contextMenuStrip1_Click(object sender, System.EventArgs e)
        {
            string itms="";
            string itms2;
            int j;
            foreach (UltraGridRow row in ultraGrid.DisplayLayout.Rows)
            {
                // if the row is selected ...
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        // Writes a tab before every cell except the first, so a row of three cells
                        // becomes a, tab, b, tab, c.
                        if (j > 0) itms = itms + "\t";
                        itms2 = row.Cells[j].Value.ToString();
                        itms = itms + itms2;
                    }
                    itms=itms + "\r\n";
                }
            }
            // Clipboard.SetText rejects an empty string, so the call is made only when at least
            // one row was selected.
            if (itms != "") System.Windows.Forms.Clipboard.SetText(itms,TextDataFormat.Text);
        }

        /// <summary>
        /// Copies the selected rows of the fuel background grid. The designer also assigns this
        /// menu to the manure grid, but this handler reads only ultraGridB.
        /// </summary>
        private void contextMenuStrip2_Click(object sender, System.EventArgs e)
        {
            string itms = "";
            string itms2;
            int j;
            foreach (UltraGridRow row in ultraGridB.DisplayLayout.Rows)
            {
                // if the row is selected ...
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) itms = itms + "\t";
                        itms2 = row.Cells[j].Value.ToString();
                        itms = itms + itms2;
                    }
                    itms = itms + "\r\n";
                }
            }
            if (itms != "") System.Windows.Forms.Clipboard.SetText(itms, TextDataFormat.Text);
        }

        private void ultraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

        }

        private void ultraTabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {

        }

        /// <summary>
        /// Copies the selected rows of the 4.A. grid in the same tab-separated layout.
        /// </summary>
        private void contextMenuStrip3_Click(object sender, EventArgs e)
        {
            string itms = "";
            string itms2;
            int j;
            foreach (UltraGridRow row in ultraGridA.DisplayLayout.Rows)
            {
                // if the row is selected ...
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) itms = itms + "\t";
                        itms2 = row.Cells[j].Value.ToString();
                        itms = itms + itms2;
                    }
                    itms = itms + "\r\n";
                }
            }
            if (itms != "") System.Windows.Forms.Clipboard.SetText(itms, TextDataFormat.Text);
        }

        /// <summary>
        /// Copies the selected rows of the industrial grid in the same tab-separated layout.
        /// </summary>
        private void contextMenuStrip4_Click(object sender, EventArgs e)
        {
            string itms = "";
            string itms2;
            int j;
            foreach (UltraGridRow row in ultraGridInd.DisplayLayout.Rows)
            {
                // if the row is selected ...
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) itms = itms + "\t";
                        itms2 = row.Cells[j].Value.ToString();
                        itms = itms + itms2;
                    }
                    itms = itms + "\r\n";
                }
            }
            if (itms != "") System.Windows.Forms.Clipboard.SetText(itms, TextDataFormat.Text);
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container holds the context menus and the Excel exporter created with
            // it, so disposing it releases them along with the form.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance122 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridB = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridA = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridAA = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridInd = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnFname = new System.Windows.Forms.Button();
            this.fName = new System.Windows.Forms.TextBox();
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLoadCP = new System.Windows.Forms.Button();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.infText = new System.Windows.Forms.Label();
            this.DefCheckBox = new System.Windows.Forms.CheckBox();
            this.HeaderText = new System.Windows.Forms.TextBox();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.checkBoxAllYears = new System.Windows.Forms.CheckBox();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridB)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridA)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAA)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInd)).BeginInit();
            this.contextMenuStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGrid);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(884, 466);
            // 
            // ultraGrid
            // 
            this.ultraGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGrid.ContextMenuStrip = this.contextMenuStrip1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid.DisplayLayout.Appearance = appearance4;
            this.ultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.ultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.ultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid.DisplayLayout.Override.CellAppearance = appearance11;
            this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance13.TextHAlignAsString = "Left";
            this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid.DisplayLayout.Override.RowAppearance = appearance14;
            this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.ultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid.Location = new System.Drawing.Point(-2, 4);
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.Size = new System.Drawing.Size(883, 464);
            this.ultraGrid.TabIndex = 128;
            this.ultraGrid.Text = "ultraGrid1";
            this.ultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid_InitializeLayout);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridB);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(884, 466);
            // 
            // ultraGridB
            // 
            this.ultraGridB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridB.ContextMenuStrip = this.contextMenuStrip2;
            appearance56.BackColor = System.Drawing.SystemColors.Window;
            appearance56.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridB.DisplayLayout.Appearance = appearance56;
            this.ultraGridB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance57.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance57.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance57.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance57.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridB.DisplayLayout.GroupByBox.Appearance = appearance57;
            appearance58.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridB.DisplayLayout.GroupByBox.BandLabelAppearance = appearance58;
            this.ultraGridB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridB.DisplayLayout.GroupByBox.Hidden = true;
            appearance59.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance59.BackColor2 = System.Drawing.SystemColors.Control;
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance59.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridB.DisplayLayout.GroupByBox.PromptAppearance = appearance59;
            this.ultraGridB.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance60.BackColor = System.Drawing.SystemColors.Window;
            appearance60.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridB.DisplayLayout.Override.ActiveCellAppearance = appearance60;
            appearance61.BackColor = System.Drawing.SystemColors.Highlight;
            appearance61.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridB.DisplayLayout.Override.ActiveRowAppearance = appearance61;
            this.ultraGridB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance62.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridB.DisplayLayout.Override.CardAreaAppearance = appearance62;
            appearance63.BorderColor = System.Drawing.Color.Silver;
            appearance63.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridB.DisplayLayout.Override.CellAppearance = appearance63;
            this.ultraGridB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridB.DisplayLayout.Override.CellPadding = 0;
            appearance64.BackColor = System.Drawing.SystemColors.Control;
            appearance64.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance64.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance64.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridB.DisplayLayout.Override.GroupByRowAppearance = appearance64;
            appearance65.TextHAlignAsString = "Left";
            this.ultraGridB.DisplayLayout.Override.HeaderAppearance = appearance65;
            this.ultraGridB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance66.BackColor = System.Drawing.SystemColors.Window;
            appearance66.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridB.DisplayLayout.Override.RowAppearance = appearance66;
            this.ultraGridB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance68.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridB.DisplayLayout.Override.TemplateAddRowAppearance = appearance68;
            this.ultraGridB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridB.Location = new System.Drawing.Point(5, 3);
            this.ultraGridB.Name = "ultraGridB";
            this.ultraGridB.Size = new System.Drawing.Size(879, 461);
            this.ultraGridB.TabIndex = 139;
            this.ultraGridB.Text = "ultraGridB";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip2.Click += new System.EventHandler(this.contextMenuStrip2_Click);
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Name = "copyToolStripMenuItem2";
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem2.Text = "Copy";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGridA);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(884, 466);
            // 
            // ultraGridA
            // 
            this.ultraGridA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridA.ContextMenuStrip = this.contextMenuStrip3;
            appearance74.BackColor = System.Drawing.SystemColors.Window;
            appearance74.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridA.DisplayLayout.Appearance = appearance74;
            this.ultraGridA.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridA.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance75.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance75.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance75.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance75.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridA.DisplayLayout.GroupByBox.Appearance = appearance75;
            appearance76.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridA.DisplayLayout.GroupByBox.BandLabelAppearance = appearance76;
            this.ultraGridA.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridA.DisplayLayout.GroupByBox.Hidden = true;
            appearance77.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance77.BackColor2 = System.Drawing.SystemColors.Control;
            appearance77.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance77.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridA.DisplayLayout.GroupByBox.PromptAppearance = appearance77;
            this.ultraGridA.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridA.DisplayLayout.MaxRowScrollRegions = 1;
            appearance78.BackColor = System.Drawing.SystemColors.Window;
            appearance78.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridA.DisplayLayout.Override.ActiveCellAppearance = appearance78;
            appearance79.BackColor = System.Drawing.SystemColors.Highlight;
            appearance79.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridA.DisplayLayout.Override.ActiveRowAppearance = appearance79;
            this.ultraGridA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance80.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridA.DisplayLayout.Override.CardAreaAppearance = appearance80;
            appearance81.BorderColor = System.Drawing.Color.Silver;
            appearance81.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridA.DisplayLayout.Override.CellAppearance = appearance81;
            this.ultraGridA.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridA.DisplayLayout.Override.CellPadding = 0;
            appearance82.BackColor = System.Drawing.SystemColors.Control;
            appearance82.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance82.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance82.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance82.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridA.DisplayLayout.Override.GroupByRowAppearance = appearance82;
            appearance83.TextHAlignAsString = "Left";
            this.ultraGridA.DisplayLayout.Override.HeaderAppearance = appearance83;
            this.ultraGridA.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridA.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance84.BackColor = System.Drawing.SystemColors.Window;
            appearance84.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridA.DisplayLayout.Override.RowAppearance = appearance84;
            this.ultraGridA.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance85.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridA.DisplayLayout.Override.TemplateAddRowAppearance = appearance85;
            this.ultraGridA.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridA.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridA.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridA.Location = new System.Drawing.Point(3, 3);
            this.ultraGridA.Name = "ultraGridA";
            this.ultraGridA.Size = new System.Drawing.Size(879, 461);
            this.ultraGridA.TabIndex = 140;
            this.ultraGridA.Text = "ultraGridA";
            this.ultraGridA.Visible = false;
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem3});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip3.Click += new System.EventHandler(this.contextMenuStrip3_Click);
            // 
            // CopyToolStripMenuItem3
            // 
            this.CopyToolStripMenuItem3.Name = "CopyToolStripMenuItem3";
            this.CopyToolStripMenuItem3.Size = new System.Drawing.Size(110, 22);
            this.CopyToolStripMenuItem3.Text = "Copy";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGridAA);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(884, 466);
            // 
            // ultraGridAA
            // 
            this.ultraGridAA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridAA.ContextMenuStrip = this.contextMenuStrip2;
            appearance86.BackColor = System.Drawing.SystemColors.Window;
            appearance86.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridAA.DisplayLayout.Appearance = appearance86;
            this.ultraGridAA.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridAA.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance87.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance87.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance87.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance87.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAA.DisplayLayout.GroupByBox.Appearance = appearance87;
            appearance88.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAA.DisplayLayout.GroupByBox.BandLabelAppearance = appearance88;
            this.ultraGridAA.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridAA.DisplayLayout.GroupByBox.Hidden = true;
            appearance89.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance89.BackColor2 = System.Drawing.SystemColors.Control;
            appearance89.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance89.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAA.DisplayLayout.GroupByBox.PromptAppearance = appearance89;
            this.ultraGridAA.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridAA.DisplayLayout.MaxRowScrollRegions = 1;
            appearance90.BackColor = System.Drawing.SystemColors.Window;
            appearance90.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridAA.DisplayLayout.Override.ActiveCellAppearance = appearance90;
            appearance91.BackColor = System.Drawing.SystemColors.Highlight;
            appearance91.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridAA.DisplayLayout.Override.ActiveRowAppearance = appearance91;
            this.ultraGridAA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridAA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance92.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridAA.DisplayLayout.Override.CardAreaAppearance = appearance92;
            appearance93.BorderColor = System.Drawing.Color.Silver;
            appearance93.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridAA.DisplayLayout.Override.CellAppearance = appearance93;
            this.ultraGridAA.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridAA.DisplayLayout.Override.CellPadding = 0;
            appearance94.BackColor = System.Drawing.SystemColors.Control;
            appearance94.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance94.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance94.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance94.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAA.DisplayLayout.Override.GroupByRowAppearance = appearance94;
            appearance95.TextHAlignAsString = "Left";
            this.ultraGridAA.DisplayLayout.Override.HeaderAppearance = appearance95;
            this.ultraGridAA.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAA.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance97.BackColor = System.Drawing.SystemColors.Window;
            appearance97.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridAA.DisplayLayout.Override.RowAppearance = appearance97;
            this.ultraGridAA.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance98.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridAA.DisplayLayout.Override.TemplateAddRowAppearance = appearance98;
            this.ultraGridAA.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridAA.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridAA.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridAA.Location = new System.Drawing.Point(3, 3);
            this.ultraGridAA.Name = "ultraGridAA";
            this.ultraGridAA.Size = new System.Drawing.Size(879, 461);
            this.ultraGridAA.TabIndex = 141;
            this.ultraGridAA.Text = "ultraGridAA";
            this.ultraGridAA.Visible = false;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.ultraGridInd);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(884, 466);
            // 
            // ultraGridInd
            // 
            this.ultraGridInd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridInd.ContextMenuStrip = this.contextMenuStrip4;
            appearance99.BackColor = System.Drawing.SystemColors.Window;
            appearance99.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridInd.DisplayLayout.Appearance = appearance99;
            this.ultraGridInd.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridInd.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance100.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance100.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance100.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance100.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridInd.DisplayLayout.GroupByBox.Appearance = appearance100;
            appearance101.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridInd.DisplayLayout.GroupByBox.BandLabelAppearance = appearance101;
            this.ultraGridInd.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridInd.DisplayLayout.GroupByBox.Hidden = true;
            appearance102.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance102.BackColor2 = System.Drawing.SystemColors.Control;
            appearance102.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance102.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridInd.DisplayLayout.GroupByBox.PromptAppearance = appearance102;
            this.ultraGridInd.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridInd.DisplayLayout.MaxRowScrollRegions = 1;
            appearance103.BackColor = System.Drawing.SystemColors.Window;
            appearance103.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridInd.DisplayLayout.Override.ActiveCellAppearance = appearance103;
            appearance104.BackColor = System.Drawing.SystemColors.Highlight;
            appearance104.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridInd.DisplayLayout.Override.ActiveRowAppearance = appearance104;
            this.ultraGridInd.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridInd.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance105.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridInd.DisplayLayout.Override.CardAreaAppearance = appearance105;
            appearance106.BorderColor = System.Drawing.Color.Silver;
            appearance106.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridInd.DisplayLayout.Override.CellAppearance = appearance106;
            this.ultraGridInd.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridInd.DisplayLayout.Override.CellPadding = 0;
            appearance107.BackColor = System.Drawing.SystemColors.Control;
            appearance107.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance107.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance107.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance107.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridInd.DisplayLayout.Override.GroupByRowAppearance = appearance107;
            appearance108.TextHAlignAsString = "Left";
            this.ultraGridInd.DisplayLayout.Override.HeaderAppearance = appearance108;
            this.ultraGridInd.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridInd.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance109.BackColor = System.Drawing.SystemColors.Window;
            appearance109.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridInd.DisplayLayout.Override.RowAppearance = appearance109;
            this.ultraGridInd.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance110.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridInd.DisplayLayout.Override.TemplateAddRowAppearance = appearance110;
            this.ultraGridInd.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridInd.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridInd.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridInd.Location = new System.Drawing.Point(3, 3);
            this.ultraGridInd.Name = "ultraGridInd";
            this.ultraGridInd.Size = new System.Drawing.Size(879, 461);
            this.ultraGridInd.TabIndex = 142;
            this.ultraGridInd.Text = "ultraGridInd";
            this.ultraGridInd.Visible = false;
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem4});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStrip4.Click += new System.EventHandler(this.contextMenuStrip4_Click);
            // 
            // CopyToolStripMenuItem4
            // 
            this.CopyToolStripMenuItem4.Name = "CopyToolStripMenuItem4";
            this.CopyToolStripMenuItem4.Size = new System.Drawing.Size(110, 22);
            this.CopyToolStripMenuItem4.Text = "Copy";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExport.Location = new System.Drawing.Point(672, 1);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(50, 23);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.OnExport);
            // 
            // btnFname
            // 
            this.btnFname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFname.Location = new System.Drawing.Point(811, 1);
            this.btnFname.Name = "btnFname";
            this.btnFname.Size = new System.Drawing.Size(79, 23);
            this.btnFname.TabIndex = 2;
            this.btnFname.Text = "Save to File";
            this.btnFname.UseVisualStyleBackColor = true;
            this.btnFname.Click += new System.EventHandler(this.OnFileName);
            // 
            // fName
            // 
            this.fName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fName.Location = new System.Drawing.Point(675, 26);
            this.fName.Name = "fName";
            this.fName.ReadOnly = true;
            this.fName.Size = new System.Drawing.Size(202, 20);
            this.fName.TabIndex = 134;
            this.fName.Visible = false;
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance111.BackColor = System.Drawing.SystemColors.Window;
            appearance111.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.yearCombo.DisplayLayout.Appearance = appearance111;
            this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance112.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance112.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance112.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance112.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance112;
            appearance113.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance113;
            this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance114.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance114.BackColor2 = System.Drawing.SystemColors.Control;
            appearance114.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance114.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance114;
            this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance115.BackColor = System.Drawing.SystemColors.Window;
            appearance115.ForeColor = System.Drawing.SystemColors.ControlText;
            this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance115;
            appearance116.BackColor = System.Drawing.SystemColors.Highlight;
            appearance116.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance116;
            this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance117.BackColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance117;
            appearance118.BorderColor = System.Drawing.Color.Silver;
            appearance118.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.yearCombo.DisplayLayout.Override.CellAppearance = appearance118;
            this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.yearCombo.DisplayLayout.Override.CellPadding = 0;
            appearance119.BackColor = System.Drawing.SystemColors.Control;
            appearance119.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance119.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance119.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance119.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance119;
            appearance120.TextHAlignAsString = "Left";
            this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance120;
            this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance121.BackColor = System.Drawing.SystemColors.Window;
            appearance121.BorderColor = System.Drawing.Color.Silver;
            this.yearCombo.DisplayLayout.Override.RowAppearance = appearance121;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance122.BackColor = System.Drawing.SystemColors.ControlLight;
            this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance122;
            this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.yearCombo.Location = new System.Drawing.Point(5, 3);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(78, 22);
            this.yearCombo.TabIndex = 0;
            this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.yearCombo_RowSelected);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(827, 519);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "OK";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnClose);
            // 
            // btnLoadCP
            // 
            this.btnLoadCP.Location = new System.Drawing.Point(150, 3);
            this.btnLoadCP.Name = "btnLoadCP";
            this.btnLoadCP.Size = new System.Drawing.Size(112, 23);
            this.btnLoadCP.TabIndex = 1;
            this.btnLoadCP.Text = "Country profile load ";
            this.btnLoadCP.UseVisualStyleBackColor = true;
            this.btnLoadCP.Click += new System.EventHandler(this.OnLoadCP);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(884, 466);
            // 
            // ultraTabControl
            // 
            this.ultraTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl.Location = new System.Drawing.Point(5, 27);
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl.Size = new System.Drawing.Size(888, 492);
            this.ultraTabControl.TabIndex = 140;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Emissions data";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Fuel background data";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Animals Fermentation";
            ultraTab3.Visible = false;
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Animals Manure";
            ultraTab4.Visible = false;
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "Industrial";
            ultraTab5.Visible = false;
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.ultraTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl_SelectedTabChanged);
            // 
            // infText
            // 
            this.infText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infText.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.infText.Location = new System.Drawing.Point(265, 7);
            this.infText.Name = "infText";
            this.infText.Size = new System.Drawing.Size(189, 23);
            this.infText.TabIndex = 141;
            // 
            // DefCheckBox
            // 
            this.DefCheckBox.AutoSize = true;
            this.DefCheckBox.Location = new System.Drawing.Point(90, 7);
            this.DefCheckBox.Name = "DefCheckBox";
            this.DefCheckBox.Size = new System.Drawing.Size(60, 17);
            this.DefCheckBox.TabIndex = 142;
            this.DefCheckBox.Text = "Deafult";
            this.DefCheckBox.UseVisualStyleBackColor = true;
            // 
            // HeaderText
            // 
            this.HeaderText.BackColor = System.Drawing.SystemColors.MenuBar;
            this.HeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderText.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.HeaderText.Location = new System.Drawing.Point(456, 3);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Size = new System.Drawing.Size(210, 21);
            this.HeaderText.TabIndex = 143;
            this.HeaderText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxAllYears
            // 
            this.checkBoxAllYears.AutoSize = true;
            this.checkBoxAllYears.Location = new System.Drawing.Point(813, 29);
            this.checkBoxAllYears.Name = "checkBoxAllYears";
            this.checkBoxAllYears.Size = new System.Drawing.Size(67, 17);
            this.checkBoxAllYears.TabIndex = 144;
            this.checkBoxAllYears.Text = "All Years";
            this.checkBoxAllYears.UseVisualStyleBackColor = true;
            // 
            // EmCRF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(893, 543);
            this.Controls.Add(this.checkBoxAllYears);
            this.Controls.Add(this.DefCheckBox);
            this.Controls.Add(this.ultraTabControl);
            this.Controls.Add(this.btnLoadCP);
            this.Controls.Add(this.infText);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.fName);
            this.Controls.Add(this.btnFname);
            this.Controls.Add(this.HeaderText);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.Name = "EmCRF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GHG Emissions & Fuel Background Data for UNFCCC CRF Reporter";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridB)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridA)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAA)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInd)).EndInit();
            this.contextMenuStrip4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
