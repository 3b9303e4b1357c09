/*
 * Shows emissions summed by fuel group for one inventory year, read through the shared OleDb
 * connection. On load, and again on each reload after a group or pollutant selection, the form
 * builds three things: a unit-conversion table, a DataTable with one row per fuel group and one
 * double column per pollutant, and the year list bound to the combo. CalcEmisFuels then fills the
 * pollutant cells for the year picked in the combo. The selection flags and hashtables set by the
 * two dialogs decide both the table's shape and which records are summed, and the filter strings
 * gathered while building the table go into the text export. Rows without a non-zero figure can be
 * hidden, and the grid can be copied, saved as semicolon text or Excel, or passed to the CumFuGr
 * dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Microsoft.Win32;
using System.IO;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace CollecterIII
{
	/// <summary>
	/// All state sits in instance fields, so the load, reload, calculation and export methods share
	/// data only through dsEmis, tconv, the filter strings and the selection flags and tables.
	/// </summary>
	public class EmFuelGroups : System.Windows.Forms.Form
	{
        #region	Object Declarations
		#endregion
		
		#region	Class Member Declarations
        /// <summary>
        /// Shared connection taken from Globals when the form is built; every query here runs on it
        /// and the form never opens or closes it, so it must already be open when the form loads.
        /// </summary>
        OleDbConnection conn = Globals.conn;
        /// <summary>
        /// Rebuilt from scratch by OnLoad and OnReloadData: column 0 holds the group id, column 1
        /// the group name, and each column from index 2 on is keyed by a pollutant id and holds a
        /// summed emission or DBNull.
        /// </summary>
        private DataSet dsEmis;
        /// <summary>
        /// Bound to yearCombo; a single Int32 column filled newest year first.
        /// </summary>
        private DataSet dsYear;
        /// <summary>
        /// Flattened 256 by 256 conversion table: the factor from unit a to unit b sits at index
        /// 256*a+b, so unit ids must lie in 0..255. Same-unit entries are 1, and pairs absent from
        /// UnitConversion stay 0, which zeroes any emission that uses them. Example: units 3 and 5
        /// use index 773.
        /// </summary>
        double[] tconv = new double[65536];
        /// <summary>
        /// Newest year found by the last load; CalcEmisFuels reads the combo into its own local
        /// instead.
        /// </summary>
        int year;
        /// <summary>
        /// Group ids, each preceded by ' ; ', written to the text export and handed to CumFuGr.
        /// </summary>
        string fu_gr_filter = "";
        /// <summary>
        /// Same form for the abbreviations of pollutants that got a column, e.g. ' ; A ; B'.
        /// </summary>
        string po_gr_filter = "";
        /// <summary>
        /// True only after the pollutant dialog returned OK; htSelPollutants then limits both the
        /// columns built and the records summed.
        /// </summary>
        bool SelPol_flag;
        bool SelFuel_flag;
        bool SelCat_flag;
        /// <summary>
        /// True only after the group dialog returned OK; htSelGroups then limits rows and summed
        /// records, and reloads stop resetting the combo to the newest year.
        /// </summary>
        bool SelGroup_flag;
        /// <summary>
        /// Mirrors the 'Non zero rows' radio button; reloads and year changes reapply HideZer while
        /// it is set.
        /// </summary>
        bool HideZer_flag;

        Hashtable htSNAP;
        /// <summary>
        /// Maps a pollutant id to its header caption, 'abbreviation [unit symbol]'.
        /// </summary>
        Hashtable htPollutant;
        /// <summary>
        /// Keyed by pollutant id; an id counts as selected when its value, cast to string, is
        /// non-null.
        /// </summary>
        Hashtable htSelPollutants;  //Selected pollutants;
        Hashtable htSelCategory;  //Selected Categories;
        Hashtable htSelFuels;  //Selected Fuels;
        /// <summary>
        /// Keyed by the three-character group id, tested the same way as the pollutant table.
        /// </summary>
        Hashtable htSelGroups;  //Selected Groups of Fuels;
        //------------------ savefile
        string fiName = "";
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridEmFuelGroups;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button fName;
        private System.Windows.Forms.TextBox GroupsBox;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button button2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private Button button4;
        private UltraGridExcelExporter ultraGridExcelExporter1;

        #endregion
        public EmFuelGroups()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        /// <summary>
        /// Runs once from the Load event. It builds the conversion table, a pollutant column per
        /// Pollutants row, a row per fuel group and the year list, then sets headers and widths. It
        /// does not call CalcEmisFuels, so the pollutant cells stay empty until a year is selected
        /// or a reload runs.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            int I;

            OleDbCommand cmd = null;
            OleDbDataReader reader = null;

            // Overrides the designer's EditAndSelectText so a click selects the whole row, which
            // the Copy menu item reads.
            ultraGridEmFuelGroups.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            // A fresh form shows all pollutants and groups, so both filters start off.
            SelPol_flag = false;
            SelGroup_flag = false;

            //---------------------------------------
            //add a data table to store emissions
            dsEmis = new DataSet("Emissions");
            dsEmis.Tables.Add("Emissions");

            // These two string columns must come first: every later loop treats the columns from
            // index 2 on as pollutants.
            dsEmis.Tables[0].Columns.Add("group_id", Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("group_name", Type.GetType("System.String"));
            //----------------------------- year

            //add a data table to store year
            dsYear = new DataSet("Years");
            dsYear.Tables.Add("Years");

            dsYear.Tables[0].Columns.Add("Year", Type.GetType("System.Int32"));
            this.yearCombo.DataSource = dsYear;
            string sqlstr;
	        DataRow dr = null;
            GroupsBox.Text = "Emissions by Groups of Fuels";
            //-------------------------------------------
            try
            {
		        //unit conversion
		        for (I = 0; I < 65536; I++)
		        {
		        	// All 65536 entries are cleared before the diagonal and the database factors
		        	// are written.
		        	tconv[I] = 0;
		        }
		        for (I = 0; I < 256; I++)
		        {
		        	// Sets each unit-to-itself factor to 1, e.g. index 256*7+7 = 1799 for unit 7.
		        	tconv[256 * I + I] = 1;
		        }
			    sqlstr = "SELECT unit_in,unit_out,factor FROM UnitConversion";
			    cmd = new OleDbCommand(sqlstr,conn);
    		    reader = cmd.ExecuteReader();
		        while(reader.Read())
		        {
        		    // The casts expect integer unit ids and a double factor; any other column type
        		    // throws and is reported by the catch below.
        		    int unit_in = (int)reader["unit_in"];
        		    int unit_out = (int)reader["unit_out"];
        		    double factor = (double)reader["factor"];
			        // A later row for the same unit pair overwrites an earlier one.
			        tconv[256 * unit_in + unit_out] = factor;
		        }
		        reader.Close();

    		    //pollutants
                htPollutant = new Hashtable();

                // Ordered by characters 4 to 6 of the id, which fixes the left-to-right order of
                // the pollutant columns.
                sqlstr = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM  Pollutants a,Units b WHERE a.reporting_unit = b.unit_id  ORDER BY MID(pollutant_id,4,3)");
                cmd = new OleDbCommand(sqlstr,conn);
    		    reader = cmd.ExecuteReader();

                po_gr_filter = "";

                while (reader.Read())
                {

 		            string	PolID = reader["pollutant_id"].ToString();

                    if (SelPol_flag)
                    {
                        // Only consulted while the pollutant filter is on.
                        string  OK_flag = (string)htSelPollutants[PolID];
                        if (OK_flag == null)
                            continue;
                    }

            		string Pol_Name = reader["pollutant_Abbreviation"].ToString();
                    po_gr_filter  = po_gr_filter + " ; " + Pol_Name;
		            
                    string	UnitSym = reader["unit_symbol"].ToString();
                    string LoadName = PolID;

                    htPollutant[PolID] = string.Format("{0} [{1}]",Pol_Name,UnitSym);
                    // The column key is the raw id so CalcEmisFuels can index a row by
                    // pollutant_id; the readable caption comes later from htPollutant.
                    dsEmis.Tables[0].Columns.Add(LoadName, Type.GetType("System.Double"));
                }
                reader.Close();

            /* --------------------------------- */

            sqlstr = string.Format("SELECT group_id,MAX(fuel_abbrev) as fu_abbr FROM(SELECT c.fuel_id,c.fuel_abbr as fuel_abbrev,MID(c.fuel_id,1,3) as group_id FROM Fuels c GROUP BY c.fuel_id,c.fuel_abbr ORDER BY c.fuel_id) GROUP BY group_id");
            cmd = new OleDbCommand(sqlstr, conn);
            reader = cmd.ExecuteReader();

            int IRow = 0;
            fu_gr_filter = "";
            while (reader.Read())
            {
           		    string f_group = reader["group_id"].ToString();
        		    
                    // Every group is listed here, since OnLoad applies no group filter.
                    fu_gr_filter = fu_gr_filter + " ; " + f_group;
		            
                    string	FR_abb = reader["fu_abbr"].ToString();

                    dr = dsEmis.Tables[0].NewRow();

                    IRow = IRow + 1;

                    dr["group_name"] = FR_abb;

                    dr["group_id"] = f_group;
                    dsEmis.Tables[0].Rows.Add(dr);
            }
                reader.Close();

            //-------------
            sqlstr = string.Format("SELECT coll_year FROM Years ORDER BY coll_year DESC");
            cmd = new OleDbCommand(sqlstr, conn);
            reader = cmd.ExecuteReader();

            year = 0;
            while (reader.Read())
            {
                int t_year = (int)reader[0];
                // year still 0 means no row has been read yet.
                if (year == 0)
                {
                    year = t_year;
                }

                dr = dsYear.Tables[0].NewRow();
                dr["Year"] = t_year;
                dsYear.Tables[0].Rows.Add(dr);

            }
            reader.Close();
            }
            catch (Exception ex)
            {
                // Any query failure shows the message and returns before the grid is bound,
                // leaving it empty.
                string exc = ex.Message;
                System.Windows.Forms.MessageBox.Show(exc, "Emissons by Fuels", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            //---------------------------------------
            ultraGridEmFuelGroups.DataSource = dsEmis;

            // Fixed headers keep the id and name columns in view while the pollutant columns
            // scroll.
            ultraGridEmFuelGroups.DisplayLayout.UseFixedHeaders = true;

            UltraGridBand pBand = ultraGridEmFuelGroups.DisplayLayout.Bands[0];

            pBand.Columns[0].Header.Fixed = true;
            pBand.Columns[1].Header.Fixed = true;

            pBand.Columns[0].Header.Caption = "GROUP_ID";
            pBand.Columns[1].Header.Caption = "GROUP_Name";

            int ColNum = ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns.Count;

            // Starts at 2 to skip id and name; every later key is a pollutant id present in
            // htPollutant.
            for (I = 2; I < ColNum; I++)
            {
                string Pol_ID = pBand.Columns[I].Key;
                pBand.Columns[I].Header.Caption = (string)htPollutant[Pol_ID];
                pBand.Columns[I].Width = 100;
            }

            //column texts in tooltips
            foreach (UltraGridColumn col in ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns)
            {
                // The tooltip repeats the caption, so a caption cut short by the 100-pixel width
                // can still be read.
                col.Header.ToolTipText = String.Format( "Column: {0}", col.Header.Caption);
            }

            // The default year is pushed into the combo only without a group filter, which at load
            // is always the case because the flag was cleared above.
            if (year > 0 && SelGroup_flag == false)
            {
                try
                {
                    // Wrapped on its own so a failure here is reported without undoing the load.
                    yearCombo.Value = year;
                }
                catch (Exception ex)
                {
                    string exc = ex.Message;
                    System.Windows.Forms.MessageBox.Show(exc, "Som Tu!", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }

        }
        private void OnClose(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Rebuilds the table the way OnLoad does, but applies the current group and pollutant
        /// filters, keeps dsYear, and ends by recalculating for the combo's year. Called after
        /// either selection dialog closes.
        /// </summary>
        private void OnReloadData()
        {
            int i;
            OleDbCommand cmd = null;
            OleDbDataReader reader = null;

            ultraGridEmFuelGroups.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            //---------------------------------------
            //add a data table to store emissions
            dsEmis = new DataSet("Emissions");
            dsEmis.Tables.Add("Emissions");

            // These names are capitalised unlike OnLoad's, yet the lowercase lookups below and
            // 'Group_id' in CalcEmisFuels still resolve, because DataTable column lookup falls
            // back to a case-insensitive match when there is no exact one.
            dsEmis.Tables[0].Columns.Add("Group_id", Type.GetType("System.String"));
            dsEmis.Tables[0].Columns.Add("Group_name", Type.GetType("System.String"));
            //---------------------------------------
            string sqlstr;
            DataRow dr = null;
            //------------- fill Year selection box
            sqlstr = string.Format("SELECT coll_year FROM Years ORDER BY coll_year DESC");
            cmd = new OleDbCommand(sqlstr, conn);
            reader = cmd.ExecuteReader();

            year = 0;
            while (reader.Read())
            {
                int t_year = (int)reader[0];
                if (year == 0)
                {
                    year = t_year;
                }
                // The count is checked on every row, so an empty year table gains only the first,
                // newest year; a filled one is left as it is and only the default year is
                // refreshed.
                if (dsYear.Tables[0].Rows.Count == 0)
                {
                    dr = dsYear.Tables[0].NewRow();
                    dr["Year"] = t_year;
                    dsYear.Tables[0].Rows.Add(dr);
                }
                
            }
            reader.Close();
            //----------------------
            try
            {
                //unit conversion
                for (i = 0; i < 65536; i++)
                {
                    tconv[i] = 0;
                }
                for (i = 0; i < 256; i++)
                {
                    tconv[256 * i + i] = 1;
                }
                sqlstr = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                cmd = new OleDbCommand(sqlstr, conn);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int unit_in = (int)reader["unit_in"];
                    int unit_out = (int)reader["unit_out"];
                    double factor = (double)reader["factor"];
                    tconv[256 * unit_in + unit_out] = factor;
                }
                reader.Close();

                //pollutants
                htPollutant = new Hashtable();

                sqlstr = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM  Pollutants a,Units b WHERE a.reporting_unit = b.unit_id  ORDER BY MID(pollutant_id,4,3)");
                cmd = new OleDbCommand(sqlstr, conn);
                reader = cmd.ExecuteReader();

                po_gr_filter = "";
                while (reader.Read())
                {

                    string PolID = reader["pollutant_id"].ToString();

                    if (SelPol_flag)
                    {
                        string OK_flag = (string)htSelPollutants[PolID];
                        if (OK_flag == null)
                            continue;
                    }

                    string Pol_Name = reader["pollutant_Abbreviation"].ToString();
                    po_gr_filter = po_gr_filter + " ; " + Pol_Name;

                    string UnitSym = reader["unit_symbol"].ToString();
                    string LoadName = PolID;
 

                    htPollutant[PolID] = string.Format("{0} [{1}]", Pol_Name, UnitSym);
                    dsEmis.Tables[0].Columns.Add(LoadName, Type.GetType("System.Double"));
                }
                reader.Close();

                /* --------------------------------- */

            sqlstr = string.Format("SELECT group_id,MAX(fuel_abbrev) as fu_abbr FROM(SELECT c.fuel_id,c.fuel_abbr as fuel_abbrev,MID(c.fuel_id,1,3) as group_id FROM Fuels c GROUP BY c.fuel_id,c.fuel_abbr ORDER BY c.fuel_id) GROUP BY group_id");
            cmd = new OleDbCommand(sqlstr, conn);
                reader = cmd.ExecuteReader();

                int IRow = 0;
                fu_gr_filter = "";
                while (reader.Read())
                {
                    string f_group = reader["group_id"].ToString();

                    // Unlike OnLoad, groups are filtered here, and fu_gr_filter collects only
                    // selected ids, so it stays empty while no group filter is active.
                    if (SelGroup_flag)
                    {
                        string OK_flag = (string)htSelGroups[f_group];
                        if (OK_flag == null)
                            continue;
                        fu_gr_filter = fu_gr_filter + " ; " + f_group;
                    }
                    string FR_abb = reader["fu_abbr"].ToString();

                    dr = dsEmis.Tables[0].NewRow();

                    IRow = IRow + 1;

                    dr["group_name"] = FR_abb;

                    dr["group_id"] = f_group;
                    dsEmis.Tables[0].Rows.Add(dr);
                }
                reader.Close();

            }
            catch (Exception ex)
            {
                string exc = ex.Message;
                System.Windows.Forms.MessageBox.Show(exc, "Emissons by Fuels", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            //-------------
            ultraGridEmFuelGroups.DataSource = dsEmis;

            ultraGridEmFuelGroups.DisplayLayout.UseFixedHeaders = true;

            UltraGridBand pBand = ultraGridEmFuelGroups.DisplayLayout.Bands[0];

            pBand.Columns[0].Header.Fixed = true;
            pBand.Columns[1].Header.Fixed = true;

            pBand.Columns[0].Header.Caption = "GROUP_ID";
            pBand.Columns[1].Header.Caption = "GROUP_Name";

            int ColNum = ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns.Count;

            for (i = 2; i < ColNum; i++)
            {
                string Pol_ID = pBand.Columns[i].Key;
                pBand.Columns[i].Header.Caption = (string)htPollutant[Pol_ID];
                pBand.Columns[i].Width = 100;
            }
            //column texts in tooltips
            foreach (UltraGridColumn col in ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns)
            {
                col.Header.ToolTipText = String.Format("Column: {0}", col.Header.Caption);
            }

            // Skipped while a group filter is active, so the year the user chose stays in the
            // combo.
            if (year > 0 && SelGroup_flag == false)
            {
                yearCombo.Value = year;
            }
            // Fills the freshly built table, reading the year from the combo.
            CalcEmisFuels();

        }

        /// <summary>
        /// Fills the pollutant cells of dsEmis for the combo's year. It reads CalcEmPart records,
        /// converts each to reporting units and adds it to its group's row. The table built by
        /// OnLoad or OnReloadData must already exist, with its rows in the same ascending group
        /// order in which the query returns fuels.
        /// </summary>
        private void CalcEmisFuels()
        {
            OleDbCommand cmd = null;
            OleDbDataReader reader = null;

            DataRow dr = null;

            // With no year picked nothing is computed and the cells keep their old values.
            if (yearCombo.Value == null)
            {
                System.Windows.Forms.MessageBox.Show("Select Year.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            // The unboxing expects an int, as bound from dsYear's Int32 column.
            int year = (int)yearCombo.Value;
            int ColNum = ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns.Count;
            //------------- align columns with emissions to right -----
            for (int i = 2; i < ColNum; i++)
            {
                UltraGridColumn pColumn = ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns[i];

                // Five decimals, right-aligned, for every pollutant column.
                pColumn.Format = "0.00000";
                Infragistics.Win.Appearance appCellEBL = new Infragistics.Win.Appearance();

                appCellEBL.TextHAlignAsString = "Right";

                pColumn.CellAppearance = appCellEBL;
            }

            //clear all rows (from a previous click)

            foreach (DataRow row in dsEmis.Tables[0].Rows)
            {
                for (int i = 2; i < ColNum; i++)
                {
                    // DBNull marks an empty cell, so the sums below start fresh instead of adding
                    // to the previous year.
                    row[i] = System.DBNull.Value;
                }
            }

            Cursor = Cursors.WaitCursor;

            //-------------------------- read data -----------------------
            try
            {

                #region MAIN_LOOP

                    // The joins keep only records whose category and fuel exist. Ordering by
                    // fuel_id makes the derived group_id non-decreasing, which the forward-only
                    // row walk below depends on.
                    string sqlstr = string.Format("SELECT a.fuel_id,c.fuel_abbr,a.category_id,a.Detail_ID,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.reporting_unit, a.unit_id, a.activity_unit, MID(a.fuel_id,1,3) as group_id FROM CalcEmPart a,SourceCategories b,Fuels c WHERE a.category_id = b.category_id AND a.fuel_id = c.fuel_id AND a.coll_year = {0} ORDER BY a.fuel_id,a.pollutant_id", year);

                    cmd = new OleDbCommand(sqlstr, conn);
                    reader = cmd.ExecuteReader();

                int iRow = 0;
                try
                {
                    // The walk starts at row 0; with no rows the indexer throws and the message
                    // below ends the calculation.
                    dr = dsEmis.Tables[0].Rows[iRow];
                }
                catch (Exception)
                {
                    Cursor = Cursors.Default;
                    reader.Close();
                    string exc = "No Emissions for Selected Group";
                    System.Windows.Forms.MessageBox.Show(exc, "Emissions by Fuel Groups", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                while (reader.Read())
                {
                    string group_id = reader["group_id"].ToString();

                    // Records of unselected groups are skipped before any conversion.
                    if (SelGroup_flag)
                    {
                        string OK_flag = (string)htSelGroups[group_id];
                        if (OK_flag == null)
                            continue;
                    }
                    string f_abbr = reader["fuel_abbr"].ToString();

                    string pollutant_id = reader["pollutant_id"].ToString();

                    if (SelPol_flag)
                    {
                        // This filter also limits the cell lookup below to pollutant ids that were
                        // given a column.
                        string OK_flag = (string)htSelPollutants[pollutant_id];
                        if (OK_flag == null)
                            continue;
                    }

                    #region Aggregation by group

                    double activity_rate = (double)reader["act_rate"];
                    double fraction = (double)reader["fraction"];
                    double em_fact = (double)reader["em_fact"];
                    int unit_in = (int)reader["emission_unit"];
                    int unit_out = (int)reader["reporting_unit"];
                    int act_unit_id = (int)reader["unit_id"];
                    int activity_unit = (int)reader["activity_unit"];
                    group_id = reader["group_id"].ToString();

                    // The first factor converts emission unit to reporting unit, the second
                    // activity units; a pair missing from UnitConversion gives 0.
                    double factor = tconv[256 * unit_in + unit_out];
                    double factor2 = tconv[256 * act_unit_id + activity_unit];

                    // Example: rate 200, fraction 0.5, emission factor 0.01 and unit factors 1 and
                    // 0.001 give 200*0.5*0.01*1*0.001 = 0.001.
                    double emissions = activity_rate * fraction * em_fact * factor * factor2;

                    string prt_gr = "";

                        // Moves forward through the table until the row's group id matches and
                        // never moves back. A record whose group lies earlier or has no row runs
                        // past the end, throws, and is reported by the outer catch, so each
                        // group's records must arrive together and in table order.
                        while (true)
                        {
                            prt_gr = (string)dr["Group_id"];
                            if (prt_gr == group_id)
                                break;
                            iRow++;
                            dr = dsEmis.Tables[0].Rows[iRow];
                        }

                    string poll_name = pollutant_id;
                    // The first contribution replaces DBNull and later ones are added; e.g. 0.5
                    // then 0.25 leave 0.75.
                    if (dr[poll_name] == System.DBNull.Value)
                        {
                        dr[poll_name] = emissions;
                        }
                        else
                        {
                        dr[poll_name] = (double)dr[poll_name] + emissions;
                        }
                #endregion
            }
            reader.Close();
            #endregion
        }
            catch (Exception ex)
            {
             // Restores the cursor and closes the reader if it was opened; cells summed before the
             // failure keep their partial values.
             Cursor = Cursors.Default;
                string exc = ex.Message;
                System.Windows.Forms.MessageBox.Show(exc, "Emissions by Fuels", System.Windows.Forms.MessageBoxButtons.OK);
                if (reader != null)
                {
                    reader.Close();
                }
                return;
        }
            // Reached only after a complete pass over the records.
            Cursor = Cursors.Default;
    }

        /// <summary>
        /// Shows the group dialog modally and takes its selection table even when cancelled. OK
        /// turns the filter on and anything else turns it off; both paths rebuild the table and
        /// reapply hiding.
        /// </summary>
        private void OnSelectGroups(object sender, System.EventArgs e)
        {
            SelGroup selGroup = new SelGroup();
            selGroup.ShowDialog();
            htSelGroups = selGroup.htSelGroups;
            if (selGroup.fl_Group_OK)
            {
                SelGroup_flag = true;
                OnReloadData();
                // The reload replaces every grid row with a visible one, so hiding has to be
                // redone.
                if (HideZer_flag)
                {
                    HideZer();
                }
            }
            else
            {
                SelGroup_flag = false;
                // The table is rebuilt without the filter, as the calculation now reads all groups.
                OnReloadData();
                if (HideZer_flag)
                {
                    HideZer();
                }
            }
        }

        private void YearCombo_RowSelected(object sender, RowSelectedEventArgs e)
        {
            // Uses the year now in the combo; the cells are cleared first, so figures of the
            // previous year never mix in.
            CalcEmisFuels();
            // The non-zero view is redone for the new year's figures.
            if (HideZer_flag) { OnRB1(sender, e); OnRB2(sender, e); }
        }
        /// <summary>
        /// Hides each grid row whose pollutant cells are all blank or zero and never unhides any;
        /// OnRB1 does that. Example: cells blank, 0 and 0 give jEmis 0 and hide the row, while a
        /// single 0.1 keeps it.
        /// </summary>
        private void HideZer()
        {
            string Val1;
            double Val;
            int jEmis;
            foreach (UltraGridRow dr2 in ultraGridEmFuelGroups.DisplayLayout.Rows)
            {
                jEmis = 0;
                for (int ic = 2; ic < dr2.Cells.Count; ic++)
                {
                    // A DBNull cell gives an empty string, which counts as zero.
                    Val1 = dr2.Cells[ic].Value.ToString();
                    if (Val1 == "")
                    {
                        Val1 = "0";
                    }

                    Val = System.Convert.ToDouble(Val1);
                    if (Val != 0)
                    {
                        jEmis++;
                    }
                }
                if (jEmis == 0)
                {
                    dr2.Hidden = true;
                }
            }

        }
        /// <summary>
        /// Shows every row again and stops reloads from re-hiding.
        /// </summary>
        private void OnRB1(object sender, System.EventArgs e)
        {

            HideZer_flag = false;

            foreach (UltraGridRow dr1 in ultraGridEmFuelGroups.DisplayLayout.Rows)
            {
                dr1.Hidden = false;
            }
        }

        private void OnRB2(object sender, System.EventArgs e)
        {

            // Set before hiding so later reloads and year changes hide again.
            HideZer_flag = true;

            HideZer();
        }
        //------------ save to file (filename with dialog)
        private void OnFilename(object sender, System.EventArgs e)
        {
            // Asks for a target file and dispatches on its last three characters: 'txt' writes
            // semicolon text and 'xls' an Excel workbook. The test is case-sensitive, so any other
            // ending saves nothing.
            int filename_len = 0;
            string fi2;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "TXT Files (*.txt)|*.txt|Excel Files (*.xls)|*.xls";

            // Cleared first so a cancelled dialog leaves no stale name for the writers.
            fiName = "";

            if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                fiName = saveFileDialog1.FileName;
            }

            if (fiName == "" || fiName == null) return;

            filename_len = fiName.Length;

            // Names of three characters or fewer are ignored.
            if (filename_len > 3)
            {

                fi2 = fiName.Substring(filename_len - 3, 3);
                if (fi2 == "txt")
                {
                    OnSaveGroups();
                }
                if (fi2 == "xls")
                {
                    OnExcelExport();
                }
                Cursor = Cursors.Default;
            }
          
        }
        //------------------------ save to file -------------------------------
        private void OnExcelExport()
        {

            
            // Writes a one-row header with the year and the creation time, then the grid, to
            // fiName; a year must be in the combo, since Value.ToString is called on it.
            DateTime localDate = DateTime.Today;
            WorksheetMergedCellsRegion mergedCell = null;
            Workbook workbook = new Workbook();
            Worksheet worksheetX = workbook.Worksheets.Add("Emissions by Fuel Groups");

            localDate = System.DateTime.Now;

          
            // A1, B1 and C1 are single-cell regions, and D1 to F1 are merged to hold the date and
            // time.
            mergedCell = worksheetX.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCell.Value = "Inventory Year: ";

            string yearStr = yearCombo.Value.ToString();
            mergedCell = worksheetX.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCell.Value = " " + yearStr;

            mergedCell = worksheetX.MergedCellsRegions.Add(0, 2, 0, 2);
            mergedCell.Value = "Creation Date: ";
            mergedCell = worksheetX.MergedCellsRegions.Add(0, 3, 0, 5);
            mergedCell.Value = localDate.ToLongDateString() + " " + localDate.ToLongTimeString();

            // Export the grid below the header row.
            ultraGridExcelExporter1.Export(ultraGridEmFuelGroups, worksheetX,1,0);


            // Saved to the path chosen in OnFilename.
            workbook.Save(fiName);
            System.Windows.Forms.MessageBox.Show("Export was successfull.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);

        }
        //------------------------ save to file -------------------------------
        private void OnSaveGroups()
        {

            // Writes the visible grid to fiName as semicolon-separated text, after '#' lines that
            // hold the date, year, version and the two filter strings.
            string outputString = "";
            string npol_str = "";
            string OutputString1 = "";

            int j, np_non_zero;

            double emission = 0;
            string val1, s1;

            #region pFile:


            string selYearValue = yearCombo.Value.ToString();// Find the year selected in Year combo

            // fiName is set by OnFilename; an empty name stops the save here.
            if (fiName == "")
            {
                System.Windows.Forms.MessageBox.Show("Select file name.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            if (selYearValue == "")
            {
                System.Windows.Forms.MessageBox.Show("Select year.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            UltraGridBand pBand = ultraGridEmFuelGroups.DisplayLayout.Bands[0];
            //--------------------------------------

            StreamWriter outputFile = new StreamWriter(fiName);

            Cursor = Cursors.WaitCursor;
            //---------------  Outputting headers -----------
                string dt = "";

                string yearOfEmiss = "# Year of emission : ";

                string dateStr = System.DateTime.Now.ToString();
           

                //------------------------------
                outputFile.WriteLine(dt);
                // Keeps only the first ten characters of the current-culture date-time text.
                dt = "# Date : " + dateStr.Substring(0, 10);
                outputFile.WriteLine(dt);

                yearOfEmiss = yearOfEmiss + (int)yearCombo.Value;
                outputFile.WriteLine(yearOfEmiss);
                dt = "# Version : 1.0";
                outputFile.WriteLine(dt);

                // The added CRLF plus WriteLine leave a blank line after each filter line.
                dt = "# Group Filter : " + fu_gr_filter + "\r\n";
                outputFile.WriteLine(dt);

                dt = "# Pollutants Filter : " + po_gr_filter + "\r\n";
                outputFile.WriteLine(dt);

                //headers
                int ColNum = ultraGridEmFuelGroups.DisplayLayout.Bands[0].Columns.Count;

                // Each caption is prefixed with ' ; ', so the header reads ' ; GROUP_ID ;
                // GROUP_Name ; ...' and ends with ' ;'.
                for (int i = 0; i < ColNum; i++)
                {
                    string sCell = pBand.Columns[i].Header.Caption;
                    outputString = String.Format("{0} ; {1}", outputString, sCell);
                }

                outputString += " ;\r\n";
                outputFile.Write(outputString);

                //--------------- write rows -----
                foreach (UltraGridRow row in ultraGridEmFuelGroups.DisplayLayout.Rows)
                {
                    // Rows hidden by the non-zero option are left out.
                    if (!row.Hidden)
                    {
                        // Each row starts on a new line as ' ; id ; name ; ' before its figures.
                        outputString = ("\r\n");
                        npol_str = row.Cells[0].Value.ToString();

                        outputString = outputString + " ; " + npol_str + " ; ";
                        s1 = row.Cells[1].Value.ToString();
                        outputString = outputString + s1 + " ; ";

                        outputFile.Write(outputString);

                        OutputString1 = "";

                        //write emissions
                        for (j = 2; j < row.Cells.Count; j++)
                        {
                            // The inner loop counts non-zero cells over the whole row and gives
                            // the same count for every j, so a row writes either all its figures
                            // or none of them.
                            np_non_zero = 0;

                            for (int jj = 2; jj < row.Cells.Count; jj++)
                            {
                                emission = 0;
                                
                                val1 = row.Cells[jj].Value.ToString();

                                if (val1 == "")
                                {
                                    val1 = "0";
                                };
                                // Blank cells and the '---' and 'DE' markers count as zero here.
                                if (val1 == "---")
                                {
                                    val1 = "0";
                                };

                                if (val1 == "DE")
                                {
                                    val1 = "0";
                                }

                                emission = System.Convert.ToDouble(val1);
                               

                                if (emission != 0)
                               {
                                   np_non_zero++;
                               }
                            }
 
                            // Example: cells blank, 3.5 and 0 write 'NE ; 3.5 ; 0 ; '; a row of
                            // only blanks and zeros writes its id and name alone.
                            if (np_non_zero != 0)
                            {
                                val1 = row.Cells[j].Value.ToString();
                                if (val1 == "")
                                {
                                    val1 = row.Cells[j].Value.ToString();
                                    if (val1 == "")
                                    {
                                        // Only a blank cell is written as NE.
                                        val1 = "NE";
                                    }
                                }
                                // Values use the cell's own ToString, not the grid's five-decimal
                                // format.
                                OutputString1 = OutputString1 + val1 + " ; ";
                            }
                           
                        }
                        outputFile.Write(OutputString1);
                    }
                }
             
            //------------- end of outputs
            outputFile.Close();

             // Reached only if every write succeeded.
             Cursor = Cursors.Default;
            System.Windows.Forms.MessageBox.Show("Export was successfull.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
        #endregion


        }
        //----------------- cum fuel groups by SNAP --------------

        void Cumulate()
        {
            // Passes the year through Globals.CumYear and the group filter and grid through the
            // dialog's fields before showing it modally; the steps are the same as in OnCumulate.
            CumFuGr cumFuGr = new CumFuGr();
            Globals.CumYear = (int)yearCombo.Value;
            cumFuGr.fu_filter = this.fu_gr_filter;
            cumFuGr.pGridFG = this.ultraGridEmFuelGroups;
            cumFuGr.ShowDialog();
        }

        /// <summary>
        /// Handler of button2, which the designer creates hidden.
        /// </summary>
        private void OnCumulate(object sender, System.EventArgs e)
        {
            CumFuGr cumFuGr = new CumFuGr();
            Globals.CumYear = (int)yearCombo.Value;
            cumFuGr.fu_filter = this.fu_gr_filter;
            cumFuGr.pGridFG = this.ultraGridEmFuelGroups;
            cumFuGr.ShowDialog();
        }

        /// <summary>
        /// Builds one tab-separated line for each selected row, in grid order, with every cell
        /// including id and name; the clipboard is left alone when nothing is selected.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            String clString = "";
            foreach (UltraGridRow row in ultraGridEmFuelGroups.DisplayLayout.Rows)
            {
                if (row.Selected)
                {
                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) clString = clString + "\t";

                        string val1 = row.Cells[j].Value.ToString();
                        clString = clString + val1;
                    }
                    clString = clString + "\r\n";
                }
            }

            if (clString != "")
            {
                System.Windows.Forms.Clipboard.SetText(clString, TextDataFormat.Text);
            }
        }

        /// <summary>
        /// Same pattern as OnSelectGroups; the reload rebuilds the columns, so only selected
        /// pollutants get one.
        /// </summary>
        private void OnSelectPollutants(object sender, EventArgs e)
        {
            SelPollutants selPollutants = new SelPollutants();
            selPollutants.ShowDialog();
            htSelPollutants = selPollutants.htSelPollutants;

            if (selPollutants.fl_Poll_OK)
            {
                SelPol_flag = true;
                OnReloadData();
                if (HideZer_flag)
                {
                    HideZer();
                }
            }
            else
            {
                SelPol_flag = false;
                OnReloadData();
                if (HideZer_flag)
                {
                    HideZer();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the context menu and the Excel exporter, since both were created
            // with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It wires Load to OnLoad, the combo's RowSelected to
        /// YearCombo_RowSelected, and the buttons, radio buttons and Copy item to their handlers.
        /// 'All rows' starts checked, matching HideZer_flag's default of false.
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
            this.ultraGridEmFuelGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.button1 = new System.Windows.Forms.Button();
            this.fName = new System.Windows.Forms.Button();
            this.GroupsBox = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridEmFuelGroups)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridEmFuelGroups
            // 
            this.ultraGridEmFuelGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridEmFuelGroups.ContextMenuStrip = this.contextMenuStrip1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridEmFuelGroups.DisplayLayout.Appearance = appearance1;
            this.ultraGridEmFuelGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridEmFuelGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridEmFuelGroups.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridEmFuelGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGridEmFuelGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridEmFuelGroups.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridEmFuelGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGridEmFuelGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridEmFuelGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGridEmFuelGroups.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridEmFuelGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGridEmFuelGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridEmFuelGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridEmFuelGroups.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridEmFuelGroups.Location = new System.Drawing.Point(12, 29);
            this.ultraGridEmFuelGroups.Name = "ultraGridEmFuelGroups";
            this.ultraGridEmFuelGroups.Size = new System.Drawing.Size(796, 505);
            this.ultraGridEmFuelGroups.TabIndex = 0;
            this.ultraGridEmFuelGroups.Text = "ultraGrid1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(111, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.yearCombo.DisplayLayout.Appearance = appearance13;
            this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.yearCombo.DisplayLayout.Override.CellAppearance = appearance20;
            this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.yearCombo.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.yearCombo.DisplayLayout.Override.RowAppearance = appearance23;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.yearCombo.Location = new System.Drawing.Point(12, 4);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(100, 22);
            this.yearCombo.TabIndex = 1;
            this.yearCombo.Text = "ultraCombo1";
            this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.YearCombo_RowSelected);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(734, 537);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnClose);
            // 
            // fName
            // 
            this.fName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fName.Location = new System.Drawing.Point(696, 3);
            this.fName.Name = "fName";
            this.fName.Size = new System.Drawing.Size(112, 23);
            this.fName.TabIndex = 3;
            this.fName.Text = "Save to File";
            this.fName.UseVisualStyleBackColor = true;
            this.fName.Click += new System.EventHandler(this.OnFilename);
            // 
            // GroupsBox
            // 
            this.GroupsBox.BackColor = System.Drawing.SystemColors.MenuBar;
            this.GroupsBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupsBox.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.GroupsBox.Location = new System.Drawing.Point(370, 3);
            this.GroupsBox.Name = "GroupsBox";
            this.GroupsBox.Size = new System.Drawing.Size(261, 22);
            this.GroupsBox.TabIndex = 4;
            this.GroupsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(118, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(124, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "Select Groups of Fuels";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.OnSelectGroups);
            // 
            // radioButton1
            // 
            this.radioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 540);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(61, 17);
            this.radioButton1.TabIndex = 127;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "All rows";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Click += new System.EventHandler(this.OnRB1);
            // 
            // radioButton2
            // 
            this.radioButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(101, 540);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(93, 17);
            this.radioButton2.TabIndex = 128;
            this.radioButton2.Text = "Non zero rows";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Click += new System.EventHandler(this.OnRB2);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Location = new System.Drawing.Point(217, 537);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 23);
            this.button2.TabIndex = 129;
            this.button2.Text = "Sum by Groups";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.OnCumulate);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(242, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(120, 23);
            this.button4.TabIndex = 130;
            this.button4.Text = "Select Pollutants";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.OnSelectPollutants);
            // 
            // EmFuelGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 563);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.fName);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.GroupsBox);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.ultraGridEmFuelGroups);
            this.Name = "EmFuelGroups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EmFuelGroups";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridEmFuelGroups)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
