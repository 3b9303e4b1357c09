/*
 * Builds the output side of the greenhouse-gas time series form: it fills the gas selector, opens
 * chart dialogs for rows picked on the active tab, writes an XML file of per-column values for one
 * gas, exports all six tab grids to one Excel workbook, and copies selected grid rows to the
 * clipboard. The active tab index is the shared switch. Tabs 0 to 2 hold the CO2, CH4 and N2O
 * category grids, tab 3 the HFC/PFC/SF6 grid, and tab 4 two totals grids chosen by a radio pair
 * that OnTab_Click shows only there. OnFileName sets fiName before OnExcelExport runs, and Export
 * writes to the same field. The chart handlers also copy the tab index and radio state into
 * Globals.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Excel;

namespace CollecterIII
{
	/// <summary>
	/// Time series view of greenhouse gas emissions.
	/// </summary>
	public partial class CRFTimeSeries : System.Windows.Forms.Form
	{
        /// <summary>
        /// Rebuilds the Pollutant table behind ultraComboPollutants from the Pollutants rows whose
        /// abbreviation is CO2, N2O or CH4, so at most those three gases feed the combo, in the
        /// order the reader returns them. Returns false when the query or the row fill throws, with
        /// the message discarded, and true otherwise.
        /// </summary>
        private bool FillPollutantsCombo()
        {
            OleDbConnection conn2 = Globals.conn;
            OleDbCommand cmd = null;
            OleDbDataReader dReader = null;
            string Pollutant_Name;
            string sql;

            // Clear The Dataset
            dsPollutants.Tables["Pollutant"].Clear();
            // Clearing before the fill keeps repeated calls from appending duplicate gas rows.
            dsPollutants.Tables["Pollutant_Name"].Clear();
	
            try
            {
                DataRow workRow = null;

                //Get All Pollutants from the database
                sql = string.Format("SELECT Pollutant_Abbreviation AS poll_abbr,Pollutant_Name FROM Pollutants WHERE Pollutant_Abbreviation = '{0}' OR Pollutant_Abbreviation = '{1}' OR Pollutant_Abbreviation = '{2}'", "CO2", "N2O", "CH4");
                cmd = new OleDbCommand(sql,conn2);
                dReader = cmd.ExecuteReader();

                while(dReader.Read())
                {
                    // Sel_Pollutant is a form field, so after the loop it holds the abbreviation
                    // of the last row read, not the combo's selection.
                    Sel_Pollutant = dReader["poll_abbr"].ToString();
                    Pollutant_Name = dReader["Pollutant_Name"].ToString();

                    workRow = dsPollutants.Tables["Pollutant"].NewRow();

                    workRow["Pollutant"] = Sel_Pollutant;
                    workRow["Pollutant_Name"] = Pollutant_Name;

                    dsPollutants.Tables["Pollutant"].Rows.Add(workRow);

                }
                dReader.Close();


                // The combo starts on CO2, the gas OnLoad calculates the first grid for.
                ultraComboPollutants.Value = "CO2";
                // Both the stored value and the shown text come from the abbreviation column;
                // Pollutant_Name is loaded into the table but not displayed by these settings.
                ultraComboPollutants.ValueMember = "Pollutant";
                ultraComboPollutants.DisplayMember = "Pollutant";
            }
            catch (System.Exception ex)
            {
                string str = ex.Message;
                return false;
            }
            return true;
        }

        // GHG Emissions Graph
        private void OnGraphGHGEmis(object sender, System.EventArgs e)
        {
            String index;
            String index2 = null;
            GPolTimeSeries graphs = new GPolTimeSeries();
            GGHGTimeSeries graphss = new GGHGTimeSeries();
            Hashtable htT = new Hashtable();
            Hashtable htTT = new Hashtable();

            Globals.tindex = ultraTabControlTT.ActiveTab.Index;

            // Records the radio state globally before branching; the local variant leaves this to
            // its callers.
            Globals.GHGEmissions = radioButtonGHGEmissions.Checked;

            if (Globals.tindex == 0)
            {
                graphs.dsTEmis = dsTEmis;

                // On the first tab the radio pair, which only tab 4 reads, is hidden before the
                // chart opens.
                radioButtonGHGEmissions.Visible = false;
                radioGHGSrcCat.Visible = false;

                // A row counts when Selected or Activated, so with nothing selected the active row
                // alone is charted. Hashtable.Add throws ArgumentException if two counted rows
                // share a category_id, and an empty table is passed when no row qualifies.
                foreach (UltraGridRow rowT in ultraGridBase.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index = rowT.Cells["category_id"].Value.ToString();
                        htT.Add(index, "Y");
                    }
                }

                graphs.htCatRowT = htT;
                graphs.ShowDialog();
            }

            // The CH4 tab repeats the category_id collection of tab 0 with its own grid and
            // DataSet, but leaves the radios as they are.
            if (Globals.tindex == 1)
            {
                graphs.dsTEmis = dsTEmisCH4;

                foreach (UltraGridRow rowT in ultraGridCH4.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index = rowT.Cells["category_id"].Value.ToString();
                        htT.Add(index, "Y");
                    }
                }

                graphs.htCatRowT = htT;
                graphs.ShowDialog();
            }

            if (Globals.tindex == 2)
            {
                graphs.dsTEmis = dsTEmisN2O;

                foreach (UltraGridRow rowT in ultraGridN2O.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index = rowT.Cells["category_id"].Value.ToString();
                        htT.Add(index, "Y");
                    }
                }

                graphs.htCatRowT = htT;
                graphs.ShowDialog();
            }

            // Tab 3 switches to GGHGTimeSeries and keys rows by pollutant_id instead of
            // category_id.
            if (Globals.tindex == 3)
            {
                graphss.dsEmisHPS = dsEmisHPS;

                foreach (UltraGridRow rowT in ultraGridHPS.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index2 = rowT.Cells["pollutant_id"].Value.ToString();
                        htTT.Add(index2, "Y");
                    }
                }

                graphss.htSelPolT = htTT;
                graphss.ShowDialog();
            }
            
            if (Globals.tindex == 4)
            {
                // Tab 4 has two grids. The radio picks which grid is charted and which column
                // supplies the keys: when checked, ultraGridGasSecT rows are keyed by their
                // Greenhouse Gas Emissions text.
                if (radioButtonGHGEmissions.Checked == true)
                {
                    graphss.dsEmisTot = dsEmisTot;

                    foreach (UltraGridRow rowT in ultraGridGasSecT.DisplayLayout.Rows)
                    {
                        if (rowT.Selected || rowT.Activated)
                        {
                            index2 = rowT.Cells["Greenhouse Gas Emissions"].Value.ToString();
                            htTT.Add(index2, "Y");
                        }
                    }

                    graphss.htSelPolT = htTT;
                    graphss.Text = "GHG Source and sink category ";
                    graphss.ShowDialog();
                }
                else
                {
                    graphss.dsEmisTott = dsEmisTott;

                    foreach (UltraGridRow rowT in ultraGridGasSecTT.DisplayLayout.Rows)
                    {
                        if (rowT.Selected || rowT.Activated)
                        {
                            index2 = rowT.Cells["Source and sink category"].Value.ToString();
                            htTT.Add(index2, "Y");
                        }
                    }

                    graphss.htSelPolT = htTT;
                    graphss.Text = "Source and sink category";
                    graphss.ShowDialog();
                }

            }
        }
        /// <summary>
        /// Runs the same chart dispatch as OnGraphGHGEmis for callers that set Globals.GHGEmissions
        /// themselves. It neither copies the radio state into Globals nor hides the radios on tab
        /// 0, and its tab 4 title has no trailing space.
        /// </summary>
        private void OnGraphGHGEmisLocal()
        {
            String index;
            String index2 = null;
            GPolTimeSeries graphs = new GPolTimeSeries();
            GGHGTimeSeries graphss = new GGHGTimeSeries();
            Hashtable htT = new Hashtable();
            Hashtable htTT = new Hashtable();

            // The tab is read fresh here, so a call made while tab 2 is active charts N2O rows,
            // whichever handler triggered it.
            Globals.tindex = ultraTabControlTT.ActiveTab.Index;

            if (Globals.tindex == 0)
            {
                graphs.dsTEmis = dsTEmis;

                foreach (UltraGridRow rowT in ultraGridBase.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index = rowT.Cells["category_id"].Value.ToString();
                        htT.Add(index, "Y");
                    }
                }

                graphs.htCatRowT = htT;
                graphs.ShowDialog();
            }

            if (Globals.tindex == 1)
            {
                graphs.dsTEmis = dsTEmisCH4;

                foreach (UltraGridRow rowT in ultraGridCH4.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index = rowT.Cells["category_id"].Value.ToString();
                        htT.Add(index, "Y");
                    }
                }

                graphs.htCatRowT = htT;
                graphs.ShowDialog();
            }

            if (Globals.tindex == 2)
            {
                graphs.dsTEmis = dsTEmisN2O;

                foreach (UltraGridRow rowT in ultraGridN2O.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index = rowT.Cells["category_id"].Value.ToString();
                        htT.Add(index, "Y");
                    }
                }

                graphs.htCatRowT = htT;
                graphs.ShowDialog();
            }

            if (Globals.tindex == 3)
            {
                graphss.dsEmisHPS = dsEmisHPS;

                foreach (UltraGridRow rowT in ultraGridHPS.DisplayLayout.Rows)
                {
                    if (rowT.Selected || rowT.Activated)
                    {
                        index2 = rowT.Cells["pollutant_id"].Value.ToString();
                        htTT.Add(index2, "Y");
                    }
                }

                graphss.htSelPolT = htTT;
                graphss.ShowDialog();
            }
            
            if (Globals.tindex == 4)
            {
                // The choice here follows the radio's Checked state; the Globals flag set by
                // OnGHGEmissions and OnGHGSource does not enter this test.
                if (radioButtonGHGEmissions.Checked == true)
                {
                    graphss.dsEmisTot = dsEmisTot;

                    foreach (UltraGridRow rowT in ultraGridGasSecT.DisplayLayout.Rows)
                    {
                        if (rowT.Selected || rowT.Activated)
                        {
                            index2 = rowT.Cells["Greenhouse Gas Emissions"].Value.ToString();
                            htTT.Add(index2, "Y");
                        }
                    }

                    graphss.htSelPolT = htTT;
                    graphss.Text = "GHG Source and sink category";
                    graphss.ShowDialog();
                }
                else
                {
                    graphss.dsEmisTott = dsEmisTott;

                    foreach (UltraGridRow rowT in ultraGridGasSecTT.DisplayLayout.Rows)
                    {
                        if (rowT.Selected || rowT.Activated)
                        {
                            index2 = rowT.Cells["Source and sink category"].Value.ToString();
                            htTT.Add(index2, "Y");
                        }
                    }

                    graphss.htSelPolT = htTT;
                    graphss.Text = "Source and sink category";
                    graphss.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Asks for a target .xls path and, if the chosen name ends in xls, writes the Excel
        /// workbook there. fiName is cleared first, so cancelling the dialog leaves it empty and
        /// the method returns without exporting.
        /// </summary>
        private void OnFileName(object sender, System.EventArgs e)
        {
            int length = 0;
            string file_ext = "";
            string workDir = Directory.GetCurrentDirectory();

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel Files (*.xls)|*.xls";

            fiName = "";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                fiName = dlg.FileName;
            }

            if (fiName == "" || fiName == null)
            {
                return;
            }

            length = fiName.Length;
            // Names of three characters or fewer are skipped, which keeps Substring in range. The
            // test is case-sensitive: "trend.xls" yields "xls" and exports, while "TREND.XLS"
            // yields "XLS" and nothing is written.
            if (length > 3)
            {
                file_ext = fiName.Substring(length - 3, 3);

                if (file_ext == "xls") // XLS export
                {
                    OnExcelExport();
                }

                this.Cursor = Cursors.Default;
            }

            return;
        }

        /// <summary>
        /// Writes a CRF Reporter XML file to fiName, with one Variable element per value column of
        /// dsTEmis for every variable of the given gas that maps to a row in htTCatRow. It shows a
        /// message and returns false when no file name is set, the year text is empty,
        /// Country_profile has no rows, or a query or value read throws. Otherwise it returns true
        /// after writing the closing tags.
        /// </summary>
        private bool Export(string pollutant_abbr)
        {
            OleDbCommand cmd = null;
            OleDbDataReader dReader = null;
            string sql;
            string sy = sYear.ToString();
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

            if (sy == "")
            {
                MessageBox.Show("Select year.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            try
            {

                // An empty Country_profile stops the export before the output file is opened, so
                // in that case no file is created or truncated.
                sql = string.Format("SELECT COUNT(*) FROM Country_profile");
                cmd = new OleDbCommand(sql,conn);
                dReader = cmd.ExecuteReader();
                int count = 0;
                if(dReader.Read())
                    count = (int)dReader[0];
                dReader.Close();
                if(count == 0)
                {
                    MessageBox.Show("Country profile is empty.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }
            }
            catch(System.Exception ex)
            {
                this.Cursor = Cursors.Default;
                string str = ex.Message;
                MessageBox.Show(str, "Collecter", MessageBoxButtons.OK);
                return false;
            }
			
            // The StreamWriter creates or overwrites fiName. From here on, a failure closes it
            // holding the header and any Variable elements already written.
            StreamWriter sw = new StreamWriter(fiName);
            this.Cursor = Cursors.WaitCursor;

            string unit_uid;
            string unit_name;
            string category;
            string measure;
            string gas;
            string variable_uid;

            string crf_sec;
            string classification;

            double dValue;

            string category_id;

            int col, rowT, nc;

            DataRow workRow = null;

            string XML;

            // Get current time in UTC/GMT
            DateTime utcDateTime = DateTime.UtcNow;

            // Converter to LastModifiedTime
            string LastModifiedTime = utcDateTime.ToString("yyyy-MM-ddTHH:mmm:ss.000");

            // nc counts all columns of the first dsTEmis table. Value columns start at index 2, so
            // nc = 5 gives columns 2, 3 and 4: three elements per matched variable.
            nc = dsTEmis.Tables[0].Columns.Count;

            // The header and the opening Data element are written before the query, so the closing
            // tags at the end complete one document.
            XML = "<?xml version=\"1.0\" encoding=\"WINDOWS-1252\"?><CRFReporterXML xsi:noNamespaceSchemaLocation=\"http://unfccc.int/resource/ghg/crfreporter3_3.xsd\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n<Data>\r\n";
            sw.Write(XML);
  
            try
            {
                // The ? placeholder is positional under OleDb, so the @gas name only labels the
                // parameter; a null gas is sent as an empty string.
                sql = "SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr FROM XML_variable_and_unit WHERE gas = ?";
                cmd = new OleDbCommand(sql,conn);
                cmd.Parameters.AddWithValue("@gas", pollutant_abbr ?? "");
                dReader = cmd.ExecuteReader();

                while(dReader.Read())
                {
                    category_id = dReader["category_id"].ToString();
                    variable_uid = dReader["variable_uid"].ToString();
                    measure = dReader["measure"].ToString();
                    unit_uid = dReader["unit_uid"].ToString();
                    category = dReader["category"].ToString();
                    gas = dReader["gas"].ToString();

                    // Only rows whose gas equals the key_pollutant_abbr field go on; any other
                    // returned row is skipped.
                    if (gas == key_pollutant_abbr)
                    {
                        classification = dReader["classification"].ToString();
                        crf_sec = dReader["crf_sec"].ToString();
                        unit_name = dReader["uni_abbr"].ToString();
                

                        // htTCatRow maps category_id to the index of its row in dsTEmis.Tables[0].
                        // A variable whose category has no grid row produces no output.
                        if(htTCatRow[category_id] != null)
                        {
                    
                            rowT = (int)htTCatRow[category_id];
                            workRow = dsTEmis.Tables[0].Rows[rowT];

						
                            // A gas with no htPoll2 entry writes nothing for this variable.
                            if(htPoll2[gas] != null)
                            {
                                pollutant_abbr = (string)htPoll2[gas];
                                dValue = 0.0;

                                for(col = 2;col < nc;col++)
                                {
                                    // The cast needs a boxed double. A DBNull or any other type
                                    // throws InvalidCastException, which the catch below turns
                                    // into a message and a false result, leaving a partial file
                                    // behind.
                                    dValue = (double)workRow[col];

                                    // InvariantCulture keeps a '.' decimal separator, so 1234.5 is
                                    // written as 1234.5 rather than 1234,5 under a comma-decimal
                                    // culture. Every Record in one run shares the single UTC stamp
                                    // taken above.
                                    XML = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\"><Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" LastModified=\"{10}\"></Record></Variable>\r\n", variable_uid, unit_uid, unit_name, crf_sec, category, measure, gas, classification, sYear, dValue, LastModifiedTime);
                                    sw.Write(XML);
                                } // col for-loop
                            }
                        }  // if htTCatRow != null ends
                    }
                }  // While dReader.Read()
                dReader.Close();

            }  // Try Statement ending
            catch(System.Exception ex)
            {
                this.Cursor = Cursors.Default;
                string str = ex.Message;
                MessageBox.Show(str, "Collecter", MessageBoxButtons.OK);
                sw.Close();
                return false;
            }

            XML = "</Data></CRFReporterXML>\r\n";
            sw.Write(XML);
            sw.Close();

            this.Cursor = Cursors.Default;
            MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);

            return true;
        }

        /// <summary>
        /// Builds a six-sheet workbook with one sheet per tab grid, in tab order. It writes a label
        /// row at row 0 of each sheet, exports each grid from row 1, column 0 below it, and saves
        /// to fiName. Only the first sheet carries the title and the creation timestamp.
        /// </summary>
        private void OnExcelExport()
        {
            DateTime dt = DateTime.Today;
            WorksheetMergedCellsRegion mergedCells = null;
            Workbook wb = new Workbook();
            Worksheet sheet1 = wb.Worksheets.Add("CO2");
            Worksheet sheet2 = wb.Worksheets.Add("CH4");
            Worksheet sheet3 = wb.Worksheets.Add("N2O");
            Worksheet sheet4 = wb.Worksheets.Add("HFC's,PFC's, SF6");
            Worksheet sheet5 = wb.Worksheets.Add("GHG Emissions");
            Worksheet sheet6 = wb.Worksheets.Add("GHG Source and Sink Categories");

            dt = DateTime.Now;

            int index = ultraTabControlTT.ActiveTab.Index;

            // MergedCellsRegions.Add takes first row, first column, last row, last column, so
            // (0,0,0,0) is a one-cell region used as a labelled cell, while (0,4,0,5) below spans
            // two columns for the long date and time.
            mergedCells = sheet1.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCells.Value = "Emission Trends: ";
            mergedCells = sheet1.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCells.Value = "Sheet: ";

            mergedCells = sheet2.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCells.Value = "Sheet: ";

            mergedCells = sheet3.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCells.Value = "Sheet: ";

            mergedCells = sheet4.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCells.Value = "Sheet: ";

            mergedCells = sheet5.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCells.Value = "Sheet: ";

            mergedCells = sheet6.MergedCellsRegions.Add(0, 0, 0, 0);
            mergedCells.Value = "Sheet: ";

            mergedCells = sheet1.MergedCellsRegions.Add(0, 3, 0, 3);
            mergedCells.Value = "Creation Date: ";
            mergedCells = sheet1.MergedCellsRegions.Add(0, 4, 0, 5);
            mergedCells.Value = dt.ToLongDateString() + " " + dt.ToLongTimeString();

            mergedCells = sheet1.MergedCellsRegions.Add(0, 2, 0, 2);
            mergedCells.Value = "CO2";

            // Starting at row 1 puts the grid just under the label row; each sheet receives the
            // grid its label names, e.g. sheet4 gets ultraGridHPS.
            ultraGridExcelExporter1.Export(ultraGridBase, sheet1, 1, 0);

            mergedCells = sheet2.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCells.Value = "CH4";

            ultraGridExcelExporter1.Export(ultraGridCH4, sheet2, 1, 0);

            mergedCells = sheet3.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCells.Value = "N2O";

            ultraGridExcelExporter1.Export(ultraGridN2O, sheet3, 1, 0);

            mergedCells = sheet4.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCells.Value = "HFC's,PFC's, SF6";

            ultraGridExcelExporter1.Export(ultraGridHPS, sheet4, 1, 0);

            mergedCells = sheet5.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCells.Value = "GHG Emissions";

            ultraGridExcelExporter1.Export(ultraGridGasSecT, sheet5, 1, 0);

            mergedCells = sheet6.MergedCellsRegions.Add(0, 1, 0, 1);
            mergedCells.Value = "GHG Source and Sink Categories";

            ultraGridExcelExporter1.Export(ultraGridGasSecTT, sheet6, 1, 0);

            // Save writes every sheet in one call. An exception from it propagates to OnFileName,
            // and the success message below is shown only when Save returns.
            wb.Save(fiName);


            MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);

        }


		private void OnYearRowCombo_Selected(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{

		}

		private void ultraGridGasSecT_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{

		}

        /// <summary>
        /// Copies the selected rows of ultraGridBase to the clipboard as tab-separated text, one
        /// CRLF-terminated line per row with cells in column order. Only Selected rows count here,
        /// unlike the chart handlers, which also take the active row.
        /// </summary>
        private void ContextMenuStrip1_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string t;
            int j;
            int cr = 0;

            
            foreach (UltraGridRow row in ultraGridBase.DisplayLayout.Rows)
            {
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) s += "\t";

                        t = row.Cells[j].Value.ToString();
                        s += t;
                        // cr counts the cells copied so far, so it stays 0 only while every
                        // selected row met had no cells.
                        cr = cr + 1;
                    }
                    
                    s += "\r\n";

                    // A selected row with no cells, met before any cell was copied, ends the
                    // method without touching the clipboard, even if later rows are selected.
                    if (cr == 0)
                    {
                        return;
                    }
                }
            }

            // With no selected rows, s stays empty and the clipboard keeps its previous content.
            if (s != "")
            {
                Clipboard.SetText(s, TextDataFormat.Text);
            }

            return;
        }
        /// <summary>
        /// Performs the same copy as ContextMenuStrip1_Click for ultraGridCH4, but without the
        /// early return: a selected row with no cells adds just a line break.
        /// </summary>
        private void ContextMenuStrip2_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string t;
            int j;
                        
            foreach (UltraGridRow row in ultraGridCH4.DisplayLayout.Rows)
            {
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) s += "\t";

                        t = row.Cells[j].Value.ToString();
                        s += t;
                    }

                    s += "\r\n";
                }
            }

            if (s != "")
            {
                Clipboard.SetText(s, TextDataFormat.Text);
            }

            return;
        }
        /// <summary>
        /// Performs the same tab-separated copy of selected rows for ultraGridN2O.
        /// </summary>
        private void ContextMenuStrip3_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string t;
            int j;
            
            foreach (UltraGridRow row in ultraGridN2O.DisplayLayout.Rows)
            {
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) s += "\t";

                        t = row.Cells[j].Value.ToString();
                        s += t;
                    }

                    s += "\r\n";
                }
            }

            if (s != "")
            {
                Clipboard.SetText(s, TextDataFormat.Text);
            }

            return;
        }
        /// <summary>
        /// Performs the same tab-separated copy of selected rows for ultraGridHPS.
        /// </summary>
        private void ContextMenuStrip4_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string t;
            int j;
                        
            foreach (UltraGridRow row in ultraGridHPS.DisplayLayout.Rows)
            {
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) s += "\t";

                        t = row.Cells[j].Value.ToString();
                        s += t;
                    }

                    s += "\r\n";
                }
            }

            if (s != "")
            {
                Clipboard.SetText(s, TextDataFormat.Text);
            }

            return;
        }
        /// <summary>
        /// Performs the same tab-separated copy of selected rows for ultraGridGasSecT.
        /// </summary>
        private void ContextMenuStrip5_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string t;
            int j;
            
            foreach (UltraGridRow row in ultraGridGasSecT.DisplayLayout.Rows)
            {
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) s += "\t";

                        t = row.Cells[j].Value.ToString();
                        s += t;
                    }

                    s += "\r\n";
                }
            }

            if (s != "")
            {
                Clipboard.SetText(s, TextDataFormat.Text);
            }

            return;
        }
        /// <summary>
        /// Performs the same tab-separated copy of selected rows for ultraGridGasSecTT.
        /// </summary>
        private void ContextMenuStrip6_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string t;
            int j;
            
            foreach (UltraGridRow row in ultraGridGasSecTT.DisplayLayout.Rows)
            {
                if (row.Selected == true)
                {
                    for (j = 0; j < row.Cells.Count; j++)
                    {
                        if (j > 0) s += "\t";

                        t = row.Cells[j].Value.ToString();
                        s += t;
                    }

                    s += "\r\n";
                }
            }

            if (s != "")
            {
                Clipboard.SetText(s, TextDataFormat.Text);
            }

            return;
        }


        /// <summary>
        /// Marks the GHG Emissions view in Globals, then charts through the local variant, which
        /// does not itself copy the radio into Globals.
        /// </summary>
        private void OnGHGEmissions(object sender, System.EventArgs e)
        {
            Globals.GHGEmissions = true;
            OnGraphGHGEmisLocal();
        }

        /// <summary>
        /// Marks the source and sink view in Globals, then charts through the local variant.
        /// </summary>
        private void OnGHGSource(object sender, System.EventArgs e)
        {
            Globals.GHGEmissions = false;
            OnGraphGHGEmisLocal();
        }

        /// <summary>
        /// Keeps Globals.tindex in step with the tab and shows the radio pair only for index 4 or
        /// above; tab 4 is where both chart handlers read the radio.
        /// </summary>
        private void OnTab_Click(object sender, System.EventArgs e)
        {
            
            Globals.tindex = ultraTabControlTT.ActiveTab.Index;
     
            if (Globals.tindex >= 4)
            {
                radioButtonGHGEmissions.Visible = true;
                radioGHGSrcCat.Visible = true;
            }
            else
            {
                radioButtonGHGEmissions.Visible = false;
                radioGHGSrcCat.Visible = false;
            }

        }

        private void ultraGridBase_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

        }
	}
}
