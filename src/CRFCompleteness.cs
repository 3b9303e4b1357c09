/*
 * Shows, for a chosen year, which CRF source categories have no computed emission for certain
 * pollutants, on two grid tabs, and can save both grids to an Excel workbook. OnLoad builds the
 * empty tables and fills them from the database: a unit-conversion matrix, one Double column per
 * pollutant, one row per CRF category, and the list of years. It then binds the grids and runs
 * CalcEmis, CalcNotEstimated and CalcReportedElsewhere in that order. Picking another year reruns
 * the same three steps. The order matters because the last two read the emission table that
 * CalcEmis fills, treating a DBNull cell as "no emission".
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Resources;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Excel;

namespace CollecterIII
{
	/// <summary>
	/// Summary description for Completeness.
	/// </summary>
	public class CRFCompleteness : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// All queries in this form run on the shared connection from Globals; the form neither
		/// opens nor closes it.
		/// </summary>
		private OleDbConnection conn = Globals.conn;

		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridCompletenessNE;
		private System.Windows.Forms.Button CloseButton;
		private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlCOMPLET;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridCompletenessRE;
		private System.Windows.Forms.Button ExportExcel;
		private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter2;
		/// <summary>
		/// Working table: columns category_id and name, then one Double column per pollutant id.
		/// CalcEmis fills it, and the two Calc methods that follow read it.
		/// </summary>
		private System.Data.DataSet dsEmis;
        private DataSet dsEmisNE;
        private DataSet dsEmisRE;
        private DataSet dsYear;
		/// <summary>
		/// Most recent year found in OnLoad; it starts the combo's selection.
		/// </summary>
		private int year;

		/// <summary>
		/// Maps pollutant id to a "abbreviation [unit symbol]" label.
		/// </summary>
		private Hashtable htPollutant;
		/// <summary>
		/// Maps category id to its row index in the dsEmis table, in insertion order.
		/// </summary>
		private Hashtable htCatRow;
		/// <summary>
		/// Reverse lookup from pollutant abbreviation to pollutant id.
		/// </summary>
		private Hashtable htPoll2;
		private Hashtable htPollutantB;

		private Hashtable htCatRowB;
		private Hashtable htPoll2B;
		private Hashtable htCatFuelType;
		private Hashtable htCatFuelContrib;
		/// <summary>
		/// Path chosen in OnFilename and read by OnExcelExport when it saves the workbook.
		/// </summary>
		private string fiName;
		/// <summary>
		/// Conversion factors indexed by 256*unit_in + unit_out, so both unit ids are expected to
		/// be in 0..255. For example, converting unit 3 to unit 5 reads slot 773.
		/// </summary>
		private double[] tconv = new double[65536];

		/// <summary>
		/// Text loaded in OnLoad from the Strings row named DP.
		/// </summary>
		private string cProfD = "";
		private System.Windows.Forms.TextBox textBox1;

		public CRFCompleteness()
		{
			InitializeComponent();
		}

		private void OnClose(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Builds the empty tables, loads lookup data, lays out both grids, then computes
		/// everything for the default year. Any database error shows a message and returns before
		/// the grids are bound or computed.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			int		i, j;
			OleDbCommand    cmd;
			OleDbDataReader dr = null;
 			
			// Replaces the designer's EditAndSelectText, so a click on the Not Estimated grid
			// selects the whole row.
			ultraGridCompletenessNE.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

			// Set up Empty DataSets
			dsEmis = new DataSet("Emissions");
			dsEmis.Tables.Add("Emissions");
			dsEmis.Tables[0].Columns.Add("category_id",System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("name",System.Type.GetType("System.String"));

			dsEmisNE = new DataSet ("EmissionsNE");
			dsEmisNE.Tables.Add("EmissionsNE");
			dsEmisNE.Tables[0].Columns.Add("pollutant_abbr", System.Type.GetType("System.String"));
            dsEmisNE.Tables[0].Columns.Add("sector",System.Type.GetType("System.String"));
            dsEmisNE.Tables[0].Columns.Add("Source/Sink category",System.Type.GetType("System.String"));
            dsEmisNE.Tables[0].Columns.Add("Explanation",System.Type.GetType("System.String"));
		
			dsEmisRE = new DataSet ("EmissionsRE");
			dsEmisRE.Tables.Add("EmissionsRE");
			dsEmisRE.Tables[0].Columns.Add("pollutant_abbr",System.Type.GetType("System.String"));
            dsEmisRE.Tables[0].Columns.Add("sector/Sink category",System.Type.GetType("System.String"));
            dsEmisRE.Tables[0].Columns.Add("Allocation per IPCC",System.Type.GetType("System.String"));
            dsEmisRE.Tables[0].Columns.Add("Allocation per Party",System.Type.GetType("System.String"));
            dsEmisRE.Tables[0].Columns.Add("Explanation",System.Type.GetType("System.String"));

			dsYear = new System.Data.DataSet("Years");
			dsYear.Tables.Add("Years");
			dsYear.Tables[0].Columns.Add("Year",System.Type.GetType("System.Int32"));
			// The combo is bound before its rows exist; the rows added further down appear through
			// the binding.
			yearCombo.DataSource = dsYear;

			// Read the units
			try{
				// Every pair of units starts at factor 0. A conversion missing from UnitConversion
				// therefore turns an emission into 0 instead of leaving it empty.
				for (i=0; i<65536;i++)
				{
					tconv[i]=0;
				}
				// Same-unit pairs sit on the diagonal (256*i+i) and get factor 1.0, unless
				// UnitConversion overrides them.
				for (i=0; i<256;i++)
				{
					tconv[256*i+i]=1.0;
				}
                String SQL = "SELECT unit_in,unit_out,factor FROM UnitConversion";
                cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					int unit_in = (int) dr["unit_in"];
					int unit_out = (int) dr["unit_out"];
					double factor = (double) dr["factor"];
					// A later row for the same unit pair overwrites an earlier one.
					tconv[256*unit_in+unit_out]=factor;
				}
				dr.Close();

				htPollutant = new Hashtable();
				htPoll2 = new Hashtable();
                // Only pollutants with a CRF unit are included, and the SQL orders them by
                // characters 4-6 of their id. That order becomes the column order of dsEmis.
                SQL = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol " +
                                    "FROM  Pollutants a,Units b " +
                                    "WHERE a.crf_unit>0 AND " +
                                    "a.crf_unit = b.unit_id " +
                                    " ORDER BY MID(Pollutant_ID,4,3)"
                    );
                cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();

				while (dr.Read())
				{
					string p_id = dr["pollutant_id"].ToString();
					string p_abbr = dr["pollutant_Abbreviation"].ToString();
					string unit_symbol = dr["unit_symbol"].ToString();
					string colName = p_id;
					htPollutant[p_id] = p_abbr + " [" + unit_symbol + "]";
					htPoll2[p_abbr] = p_id;
					// Each pollutant id becomes a Double column. CalcEmis writes to it by id, and
					// the other Calc methods check it for DBNull.
					dsEmis.Tables[0].Columns.Add(colName, System.Type.GetType("System.Double"));
				}
				dr.Close();

				htCatRow = new Hashtable();
                SQL = "SELECT category_id,CRF_name FROM " +
                    "SourceCategories WHERE crf_flag=Yes ORDER BY category_id";

                cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();
				int count=0;
				while (dr.Read())
				{
					string cat_id = dr["category_id"].ToString();
					string cat_name = dr["CRF_name"].ToString();
					DataRow newRow = dsEmis.Tables[0].NewRow();
					newRow["category_id"] = cat_id;
					newRow["name"] = cat_name;
					dsEmis.Tables[0].Rows.Add(newRow);
					// The row index is recorded so that a category id can be mapped back to its
					// dsEmis row.
					htCatRow[cat_id]= count;
					count++;
				}
				dr.Close();

                SQL = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
                cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();
				year = 0;
				// Years come newest first, so the first row read sets year to the latest one. If
				// the table is empty, year stays 0.
				while (dr.Read())
				{
					int yyyy = (int) dr[0];
					if (year == 0) year = yyyy;
					DataRow newRow = dsYear.Tables[0].NewRow();
					newRow["Year"] = yyyy;
					dsYear.Tables[0].Rows.Add(newRow);
				}
				dr.Close();
				// Setting the text selects the matching combo row. The Calc methods then read
				// yearCombo.Value as an int.
				yearCombo.Text=year.ToString();

                SQL = String.Format("SELECT COUNT(*) FROM Country_profile");
                cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();
				if(dr.Read())
				{
					int rowCount = (int) dr[0];
				}
				dr.Close();

                SQL = String.Format("SELECT texts FROM Strings " +
                    "WHERE name='CP'");
				cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();
				if(dr.Read())
				{
					string strData = dr[0].ToString();
				}
				dr.Close();

				// CRF Description Sector Table
                SQL = String.Format("SELECT texts FROM Strings " +
                    "WHERE name='DP'");
				cmd = new OleDbCommand(SQL, conn);
				dr = cmd.ExecuteReader();
				cProfD = "";
				if(dr.Read())
				{
					//Register to field.
					cProfD = dr[0].ToString();
				}
				dr.Close();
			} 
			catch (Exception ex)
			{
				string errorMessage = ex.Message;
				MessageBox.Show(errorMessage
					, "Collecter"
					, MessageBoxButtons.OK
					);
				return;
			}

			ultraGridCompletenessNE.DataSource = dsEmisNE;
			ultraGridCompletenessRE.DataSource = dsEmisRE;

			// Not Estimated grid layout
			ultraGridCompletenessNE.DisplayLayout.UseFixedHeaders = true;
			UltraGridBand bandNE = ultraGridCompletenessNE.DisplayLayout.Bands[0];
			bandNE.Columns[0].Header.Fixed = true;
			bandNE.Columns[1].Header.Fixed = true;
			bandNE.Columns[0].Header.Caption = "Pollutant_Name";
			bandNE.Columns[1].Header.Caption = "Sector";
			bandNE.Columns[2].Header.Caption = "Source/Sink Category";
			bandNE.Columns[3].Header.Caption = "Explanation";
			bandNE.Columns[0].Width = 100;
			bandNE.Columns[1].Width = 120;
			bandNE.Columns[2].Width = 200;
			bandNE.Columns[3].Width = 200;

			Infragistics.Win.UltraWinGrid.UltraGridColumn colNE;
			Infragistics.Win.Appearance appearanceNE = new Infragistics.Win.Appearance();
			// j counts the grid columns bound from dsEmisNE. The loop below left-aligns every
			// column from index 2 onward.
			j = ultraGridCompletenessNE.DisplayLayout.Bands[0].Columns.Count;
			appearanceNE.TextHAlignAsString = "Left";
			for (i = 2; i < j; i++)
			{
				colNE = ultraGridCompletenessNE.DisplayLayout.Bands[0].Columns[i];
				colNE.CellAppearance = appearanceNE;
			}

			// Reported Elsewhere grid layout
			ultraGridCompletenessRE.DataSource = dsEmisRE;
			ultraGridCompletenessRE.DisplayLayout.UseFixedHeaders = true;
			UltraGridBand bandRE = ultraGridCompletenessRE.DisplayLayout.Bands[0];
			bandRE.Columns[0].Header.Fixed = true;
			bandRE.Columns[1].Header.Fixed = true;
			bandRE.Columns[0].Header.Caption = "Pollutant_Name";
			bandRE.Columns[1].Header.Caption = "Sector/Sink Category";
			bandRE.Columns[2].Header.Caption = "Allocation per IPCC";
			bandRE.Columns[3].Header.Caption = "Allocation per Party";
			bandRE.Columns[4].Header.Caption = "Explanation";
			bandRE.Columns[0].Width = 80;
			bandRE.Columns[1].Width = 80;
			bandRE.Columns[2].Width = 100;
			bandRE.Columns[3].Width = 150;
			bandRE.Columns[4].Width = 250;

			// CalcEmis must run first, because both later methods look for DBNull cells in the
			// dsEmis table it fills.
			CalcEmis();
			CalcNotEstimated();
			CalcReportedElsewhere();
		}

        /// <summary>
        /// Rebuilds the Not Estimated table. For each listed pollutant, every category row whose
        /// dsEmis cell is still DBNull gets a row with the sector name and a fixed explanation.
        /// </summary>
        private void CalcNotEstimated()
        {
            OleDbCommand    cmd = null;
			OleDbDataReader dr = null;
			DataRow newRow = null;
            string SQL = null;
            string sectorAbbr = null;
            string sector = null;
            string category_Content = null;
            string category = null;
            string category_Id = null;
            string poll = null;
            string pollutant_Abbr = null;
            int numOfCol = 0;

			if(yearCombo.Value == null)
			{
				MessageBox.Show("Select Year."
					, "Collecter"
					, MessageBoxButtons.OK
					);
				return;
			}
			else
			{
				int col_year = (int) yearCombo.Value;

                this.Cursor = Cursors.WaitCursor;
				// Rows from a previous year are removed before the rebuild.
				dsEmisNE.Tables[0].Clear();

				// Pollutants List
                numOfCol = dsEmis.Tables[0].Columns.Count;
				// Columns 0 and 1 are category_id and name, so pollutant columns start at index 2.
				for (int i = 2; i < numOfCol; i++)
				{
					poll = dsEmis.Tables[0].Columns[i].ToString();
                    SQL = "SELECT Pollutant_Abbreviation FROM Pollutants WHERE Pollutant_ID = ?";
                    cmd = new OleDbCommand(SQL, conn);
                    // OleDb binds ? placeholders by position, so the parameter name here is only a
                    // label.
                    cmd.Parameters.AddWithValue("@Pollutant_ID", poll);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        pollutant_Abbr = dr["Pollutant_Abbreviation"].ToString();
                    }
                    dr.Close();

                    // Only these three pollutant columns produce rows. For every other column, the
                    // abbreviation lookup above is the only work done.
                    if (poll == "05_004" || poll == "05_006" || poll == "05_007")
                    {
                        // Get Category List of NE
                        foreach (DataRow row in dsEmis.Tables[0].Rows)
                        {
                            category_Content = row[0].ToString();
                            category_Id = row[1].ToString();
                            // The first character of the category id is taken as the sector code.
                            // For example, "1A3" looks up category "1" for the sector name.
                            sectorAbbr = category_Content.Substring(0, 1);
                            sector = poll;
                            // DBNull means CalcEmis added nothing to this category and pollutant
                            // for the selected year.
                            if (row[sector] == System.DBNull.Value)
                            {
                                newRow = dsEmisNE.Tables[0].NewRow();
								 
                                // Pollutant
                                newRow["pollutant_abbr"] = pollutant_Abbr;

                                // Get Sector
                                SQL = "SELECT CRF_Name FROM SourceCategories WHERE Category_ID = ?";
                                cmd = new OleDbCommand(SQL, conn);
                                cmd.Parameters.AddWithValue("@Category_ID", sectorAbbr);
                                dr = cmd.ExecuteReader();
                                if (dr.Read())
                                {
                                    // Removes the lowercase word "total" from the sector's CRF
                                    // name before it is shown.
                                    category = dr["CRF_Name"].ToString().Replace("total","");
                                }
                                dr.Close();
                                sector = sectorAbbr + " " + category;
                                newRow["Sector"] = sector;

                                //Source Category
                                sector = category_Content + " " + category_Id;
                                newRow["Source/Sink Category"] = sector;

                                // Explanation
                                newRow["Explanation"] = "Not Available";
								
                                dsEmisNE.Tables[0].Rows.Add(newRow);

							
                            }
                        }
                    }
				}
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the Reported Elsewhere table. It scans the same empty cells as
        /// CalcNotEstimated, but adds a row only when an ActivityRates entry for that exact
        /// category carries the notation key IE.
        /// </summary>
        private void CalcReportedElsewhere()
        {
            OleDbCommand    cmd = null;
			OleDbDataReader dr = null;
			DataRow newRow = null;
            string SQL = null;
            string sectorAbbr = null;
            string sector = null;
            string category_Content = null;
            string category = null;
            string category_Id = null;
            string poll = null;
            string pollutant_Abbr = null;
            string notation = null;
            int numOfCol = 0;

			if(yearCombo.Value == null)
			{
				MessageBox.Show("Select Year."
					, "Collecter"
					, MessageBoxButtons.OK
					);
				return;
			}
			else
			{
				int col_year = (int) yearCombo.Value;

                this.Cursor = Cursors.WaitCursor;
				dsEmisRE.Tables[0].Clear();

				// Pollutants List
                numOfCol = dsEmis.Tables[0].Columns.Count;
                for (int i = 2; i < numOfCol; i++)
				{
					poll = dsEmis.Tables[0].Columns[i].ToString();
                    SQL = "SELECT Pollutant_Abbreviation FROM Pollutants WHERE Pollutant_ID = ?";
                    cmd = new OleDbCommand(SQL, conn);
                    cmd.Parameters.AddWithValue("@Pollutant_ID", poll);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        pollutant_Abbr = dr["Pollutant_Abbreviation"].ToString();
                    }
                    dr.Close();

                    if (poll == "05_004" || poll == "05_006" || poll == "05_007")
                    {
                        // Get Category List of NE
                        foreach (DataRow row in dsEmis.Tables[0].Rows)
                        {
                            category_Id = row[0].ToString();
                            category_Content = row[1].ToString();
                            // The first character of the category id gives the sector code used
                            // for the sector name lookup.
                            sectorAbbr = category_Id.Substring(0, 1);
                            sector = poll;
                            if (row[sector] == System.DBNull.Value)
                            {
                                newRow = dsEmisRE.Tables[0].NewRow();

                                // Pollutant
                                newRow["pollutant_abbr"] = pollutant_Abbr;

                                // Get Sector
                                SQL = "SELECT CRF_Name FROM SourceCategories WHERE Category_ID = ?";
                                cmd = new OleDbCommand(SQL, conn);
                                cmd.Parameters.AddWithValue("@Category_ID", sectorAbbr);
                                dr = cmd.ExecuteReader();
                                if (dr.Read())
                                {
                                    category = dr["CRF_Name"].ToString().Replace("total","");
                                }
                                dr.Close();
                                
                                // Notation Key
                                SQL = String.Format("SELECT DISTINCT(a.Notation_Key) as NotKey FROM (" +
                                    "SELECT DISTINCT(b.Category_ID),c.CRF_Name,a.Notation_Key " +
                                    "FROM ActivityRates a, Sources b, SourceCategories c " +
                                    "WHERE a.Source_ID = b.Source_ID " +
                                    "AND b.Category_ID = c.Category_ID " +
                                    "AND c.crf_flag = Yes " +
                                    "AND (a.Notation_Key = '{0}' OR a.Notation_Key = '{1}')" +
                                    "AND b.Category_ID = ?)",
                                    "IE",
									"IE");
                                cmd = new OleDbCommand(SQL, conn);
                                cmd.Parameters.AddWithValue("@Category_ID", category_Id);
                                dr = cmd.ExecuteReader();
                                if (dr.Read())
                                {
                                    notation = dr["NotKey"].ToString().Replace("total","");
                                }
                                dr.Close();

                                if (notation == "IE")
                                {
                                    // notation is reset after a match, so a category whose query
                                    // returns no row cannot reuse the previous category's IE.
                                    notation = null;

                                    // Sector
                                    sector = sectorAbbr + " " + category;
                                    newRow["Sector/Sink Category"] = sector;

                                    //Source Category
                                    sector = category_Id + " " + category_Content;
                                    // The same id-and-name text goes into both allocation columns.
                                    newRow["Allocation per IPCC"] = sector;
                                    newRow["Allocation per Party"] = sector;

                                    // Explanation
                                    newRow["Explanation"] = "Explanation";
                                
                                    dsEmisRE.Tables[0].Rows.Add(newRow);
                                }
                            }
                        }
                    }
				}
                this.Cursor = Cursors.Default;
            }
        }

		/// <summary>
		/// Clears all pollutant cells in dsEmis, then sums the year's emissions from CalcEmPart
		/// into every category row whose id is a prefix of the record's category id. Parent
		/// categories therefore receive the totals of their subcategories.
		/// </summary>
		private void CalcEmis()
		{
			OleDbCommand    cmd = null;
			OleDbDataReader dr = null;
            Infragistics.Win.UltraWinGrid.UltraGridColumn col;
            string SQL;
            string catCode;
            string catsum;
            string column;
            int namelength;
			double emfact;
			double factor1;
			double factor2;
			int ubounds;
			int i;
				
			if(yearCombo.Value == null)
			{
				MessageBox.Show("Select Year."
					, "Collecter"
					, MessageBoxButtons.OK
					);
				return;
			}
			else
			{
				int col_year = (int) yearCombo.Value;
				// Counts the Not Estimated grid's columns, for the format loop below.
				ubounds = ultraGridCompletenessNE.DisplayLayout.Bands[0].Columns.Count;

                this.Cursor = Cursors.WaitCursor;

				// Set the format of result to 3 decimal
                Infragistics.Win.Appearance appearanceCat = new Infragistics.Win.Appearance();
                // Gives columns 2 onward of the Not Estimated grid a three-decimal format and
                // right alignment, replacing the left alignment set in OnLoad.
                for (i = 2; i < ubounds; i++)
                {
                    col = this.ultraGridCompletenessNE.DisplayLayout.Bands[0].Columns[i];
                    col.Format = "0.000";
                    appearanceCat.TextHAlignAsString = "Right";
                    col.CellAppearance = appearanceCat;
                }

				// Resets every pollutant cell to DBNull, so totals from a previously selected year
				// are not carried into the new sums.
				foreach (DataRow row in dsEmis.Tables[0].Rows)
				{
					for (i=2;i<dsEmis.Tables[0].Columns.Count;i++)
					{
						row[i] = System.DBNull.Value;
					}
				}

                this.Cursor = Cursors.WaitCursor;

				try
				{
                    SQL = String.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit " +
                        "FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",
                        col_year);
                    cmd = new OleDbCommand(SQL, conn);
                    dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
						catCode = dr["category_id"].ToString();
						string pollId = dr["pollutant_id"].ToString();
						double act_rate = (double) dr["act_rate"];
						double fraction = (double) dr["fraction"];
						double em_fact  = (double) dr["em_fact"];
						int emission_unit = (int) dr["emission_unit"];
						int crf_unit = (int) dr["crf_unit"];
						int unit_id = (int) dr["unit_id"];
						int activity_unit = (int) dr["activity_unit"];

						// Converts the emission unit to the pollutant's CRF unit and the record's
						// unit to its activity unit. Either factor is 0 when the pair has no
						// conversion row.
						factor1 = tconv[256 * emission_unit + crf_unit];
						factor2 = tconv[256 * unit_id + activity_unit];
						// Worked example: act_rate 200, fraction 0.5, em_fact 3, factor1 0.001 and
						// factor2 1 give 0.3.
						emfact = act_rate * fraction * em_fact * factor1 * factor2;
						// A category id missing from htCatRow makes this unboxing throw, and the
						// catch below then stops the whole calculation.
						int cat_row_no = (int) htCatRow[catCode];

						foreach (DataRow row in dsEmis.Tables[0].Rows)
						{
							catsum = (string) row[0];
							namelength = catsum.Length;
							// Prefix match: a record for "1A3b" is added to rows "1", "1A", "1A3"
							// and "1A3b", if those rows exist. The length check keeps Substring in
							// range.
							if (catCode.Length >= namelength && catCode.Substring(0,namelength) == catsum)
							{	
								column = pollId;
								// The first contribution replaces DBNull. Later ones are added to
								// the running total.
								if(row[column] == System.DBNull.Value)
								{
									row[column] = emfact;
								}
								else
								{
									row[column] = (double) row[column] + emfact;
								}
							}
						}
					}
					dr.Close();
				}
				catch (Exception ex)
				{
                    // On failure, the cursor is restored and the reader closed. Cells filled
                    // before the error keep their partial sums.
                    this.Cursor = Cursors.Default;
					string errorMessage = ex.Message;
					MessageBox.Show(errorMessage
						, "Collecter"
						, MessageBoxButtons.OK
						);

					if (dr != null) dr.Close();
					return;
				}
                this.Cursor = Cursors.Default;
			}
		}
        #region ### Windows Form Designer generated code ###
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer-created components, such as the Excel exporters registered in the
			// container, only on an explicit dispose.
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
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridCompletenessNE = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridCompletenessRE = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.CloseButton = new System.Windows.Forms.Button();
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraTabControlCOMPLET = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ExportExcel = new System.Windows.Forms.Button();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraGridExcelExporter2 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCompletenessNE)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCompletenessRE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCOMPLET)).BeginInit();
            this.ultraTabControlCOMPLET.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridCompletenessNE);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(703, 449);
            // 
            // ultraGridCompletenessNE
            // 
            this.ultraGridCompletenessNE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridCompletenessNE.DisplayLayout.Appearance = appearance41;
            this.ultraGridCompletenessNE.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCompletenessNE.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance42.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance42.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance42.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCompletenessNE.DisplayLayout.GroupByBox.Appearance = appearance42;
            appearance43.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCompletenessNE.DisplayLayout.GroupByBox.BandLabelAppearance = appearance43;
            this.ultraGridCompletenessNE.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCompletenessNE.DisplayLayout.GroupByBox.Hidden = true;
            appearance44.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance44.BackColor2 = System.Drawing.SystemColors.Control;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance44.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCompletenessNE.DisplayLayout.GroupByBox.PromptAppearance = appearance44;
            this.ultraGridCompletenessNE.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridCompletenessNE.DisplayLayout.MaxRowScrollRegions = 1;
            appearance45.BackColor = System.Drawing.SystemColors.Window;
            appearance45.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridCompletenessNE.DisplayLayout.Override.ActiveCellAppearance = appearance45;
            appearance46.BackColor = System.Drawing.SystemColors.Highlight;
            appearance46.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridCompletenessNE.DisplayLayout.Override.ActiveRowAppearance = appearance46;
            this.ultraGridCompletenessNE.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridCompletenessNE.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridCompletenessNE.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridCompletenessNE.DisplayLayout.Override.CellAppearance = appearance48;
            this.ultraGridCompletenessNE.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridCompletenessNE.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCompletenessNE.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = "Left";
            this.ultraGridCompletenessNE.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.ultraGridCompletenessNE.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridCompletenessNE.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridCompletenessNE.DisplayLayout.Override.RowAppearance = appearance51;
            this.ultraGridCompletenessNE.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridCompletenessNE.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.ultraGridCompletenessNE.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridCompletenessNE.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridCompletenessNE.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridCompletenessNE.Location = new System.Drawing.Point(3, 3);
            this.ultraGridCompletenessNE.Name = "ultraGridCompletenessNE";
            this.ultraGridCompletenessNE.Size = new System.Drawing.Size(697, 443);
            this.ultraGridCompletenessNE.TabIndex = 1;
            this.ultraGridCompletenessNE.Text = "ultraGrid1";
            this.ultraGridCompletenessNE.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridCompleteness_InitializeLayout);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGridCompletenessRE);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(703, 449);
            // 
            // ultraGridCompletenessRE
            // 
            this.ultraGridCompletenessRE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance53.BackColor = System.Drawing.SystemColors.Window;
            appearance53.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridCompletenessRE.DisplayLayout.Appearance = appearance53;
            this.ultraGridCompletenessRE.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCompletenessRE.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance54.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance54.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance54.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCompletenessRE.DisplayLayout.GroupByBox.Appearance = appearance54;
            appearance55.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCompletenessRE.DisplayLayout.GroupByBox.BandLabelAppearance = appearance55;
            this.ultraGridCompletenessRE.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCompletenessRE.DisplayLayout.GroupByBox.Hidden = true;
            appearance56.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance56.BackColor2 = System.Drawing.SystemColors.Control;
            appearance56.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance56.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridCompletenessRE.DisplayLayout.GroupByBox.PromptAppearance = appearance56;
            this.ultraGridCompletenessRE.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridCompletenessRE.DisplayLayout.MaxRowScrollRegions = 1;
            appearance57.BackColor = System.Drawing.SystemColors.Window;
            appearance57.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridCompletenessRE.DisplayLayout.Override.ActiveCellAppearance = appearance57;
            appearance58.BackColor = System.Drawing.SystemColors.Highlight;
            appearance58.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridCompletenessRE.DisplayLayout.Override.ActiveRowAppearance = appearance58;
            this.ultraGridCompletenessRE.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridCompletenessRE.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance59.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridCompletenessRE.DisplayLayout.Override.CardAreaAppearance = appearance59;
            appearance60.BorderColor = System.Drawing.Color.Silver;
            appearance60.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridCompletenessRE.DisplayLayout.Override.CellAppearance = appearance60;
            this.ultraGridCompletenessRE.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridCompletenessRE.DisplayLayout.Override.CellPadding = 0;
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridCompletenessRE.DisplayLayout.Override.GroupByRowAppearance = appearance1;
            appearance2.TextHAlignAsString = "Left";
            this.ultraGridCompletenessRE.DisplayLayout.Override.HeaderAppearance = appearance2;
            this.ultraGridCompletenessRE.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridCompletenessRE.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridCompletenessRE.DisplayLayout.Override.RowAppearance = appearance3;
            this.ultraGridCompletenessRE.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridCompletenessRE.DisplayLayout.Override.TemplateAddRowAppearance = appearance4;
            this.ultraGridCompletenessRE.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridCompletenessRE.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridCompletenessRE.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridCompletenessRE.Location = new System.Drawing.Point(3, 4);
            this.ultraGridCompletenessRE.Name = "ultraGridCompletenessRE";
            this.ultraGridCompletenessRE.Size = new System.Drawing.Size(697, 442);
            this.ultraGridCompletenessRE.TabIndex = 0;
            this.ultraGridCompletenessRE.Text = "ultraGrid1";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(636, 515);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.OnClose);
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.yearCombo.DisplayLayout.Appearance = appearance5;
            this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance9;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.yearCombo.DisplayLayout.Override.CellAppearance = appearance12;
            this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.yearCombo.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance14.TextHAlignAsString = "Left";
            this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance14;
            this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this.yearCombo.DisplayLayout.Override.RowAppearance = appearance15;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.yearCombo.Location = new System.Drawing.Point(4, 6);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(61, 22);
            this.yearCombo.TabIndex = 2;
            this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.OnYearComboRowSelected);
            // 
            // ultraTabControlCOMPLET
            // 
            this.ultraTabControlCOMPLET.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlCOMPLET.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControlCOMPLET.Location = new System.Drawing.Point(4, 34);
            this.ultraTabControlCOMPLET.Name = "ultraTabControlCOMPLET";
            this.ultraTabControlCOMPLET.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCOMPLET.Size = new System.Drawing.Size(707, 475);
            this.ultraTabControlCOMPLET.TabIndex = 145;
            ultraTab4.TabPage = this.ultraTabPageControl1;
            ultraTab4.Text = "Not Estimated";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            ultraTab5.Text = "Reported Elsewhere";
            this.ultraTabControlCOMPLET.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5});
            this.ultraTabControlCOMPLET.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(703, 449);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(430, 415);
            // 
            // ExportExcel
            // 
            this.ExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportExcel.Location = new System.Drawing.Point(566, 29);
            this.ExportExcel.Name = "ExportExcel";
            this.ExportExcel.Size = new System.Drawing.Size(143, 23);
            this.ExportExcel.TabIndex = 146;
            this.ExportExcel.Text = "Save to MS Excel file";
            this.ExportExcel.UseVisualStyleBackColor = true;
            this.ExportExcel.Click += new System.EventHandler(this.OnFilename);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(206, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(297, 26);
            this.textBox1.TabIndex = 147;
            this.textBox1.Text = "CRF Completeness Tab9(a)";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CRFCompleteness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 541);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ExportExcel);
            this.Controls.Add(this.ultraTabControlCOMPLET);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.CloseButton);
            this.Name = "CRFCompleteness";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CRFCompleteness Tab9(a)";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCompletenessNE)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCompletenessRE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCOMPLET)).EndInit();
            this.ultraTabControlCOMPLET.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        #endregion

		/// <summary>
		/// Recomputes all three tables for the newly selected year, in the same order OnLoad uses.
		/// </summary>
		private void OnYearComboRowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
		{
			CalcEmis();
			CalcNotEstimated();
			CalcReportedElsewhere();
		}

		/// <summary>
		/// Wired to the Not Estimated grid's InitializeLayout event; the grid layout is set in
		/// OnLoad instead.
		/// </summary>
		private void ultraGridCompleteness_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			
		}

		private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{

		}

		/// <summary>
		/// Asks for a target path, then exports only when the name is longer than three characters
		/// and ends in "xls". A cancelled dialog leaves fiName null and returns.
		/// </summary>
		private void OnFilename(object sender, System.EventArgs e)
		{
			int 	n=0;
			string filextn="";
			string dir;
			dir = Directory.GetCurrentDirectory();
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "Excel Files (*.xls)|*.xls";
			if (sfd.ShowDialog(this) == DialogResult.OK)
			{
				fiName=sfd.FileName;
			}
			else
			{
				fiName = null;
			}
			if (fiName == "" || fiName == null) { return; }
		
			n=fiName.Length;
			if (n > 3) {
				// Takes the last three characters. For example, "out.xls" gives "xls".
				filextn=fiName.Substring(n-3,3);
				if (filextn == "xls") { 
					OnExcelExport();
				}
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Writes both grids into a new workbook, with one sheet for each tab, and saves it to
		/// fiName. Row 0 holds header labels, and each grid is exported starting at row 1, column
		/// 0.
		/// </summary>
		private void OnExcelExport()
		{	
			DateTime dt = DateTime.Today;
			WorksheetMergedCellsRegion mcr = null;
			Workbook workbook = new Workbook();
			
			Worksheet wsheetNE = workbook.Worksheets.Add("Not estimated");
			Worksheet wsheetRE = workbook.Worksheets.Add("Reported elsewhere");
			
			dt = DateTime.Now;

			int selIdx = ultraTabControlCOMPLET.ActiveTab.Index;

			#region NE
			// Completeness
			mcr = wsheetNE.MergedCellsRegions.Add(0,0,0,0);
			mcr.Value = "Completeness: ";
			mcr = wsheetRE.MergedCellsRegions.Add(0,0,0,0);
			mcr.Value = "Completeness: ";
			
			// Sheet
			mcr = wsheetNE.MergedCellsRegions.Add(0,1,0,1);
			mcr.Value = "Sheet: ";
			mcr = wsheetRE.MergedCellsRegions.Add(0,1,0,1);
			mcr.Value = "Sheet: ";

			// Creation Date
			mcr = wsheetNE.MergedCellsRegions.Add(0,3,0,3);
			mcr.Value = "Creation Date: ";
			mcr = wsheetNE.MergedCellsRegions.Add(0,4,0,5);
			mcr.Value = dt.ToLongDateString() + " " + dt.ToLongTimeString();
			
			// Type
			mcr = wsheetNE.MergedCellsRegions.Add(0,2,0,2);
			mcr.Value = "Not estimated";
			
			ultraGridExcelExporter1.Export(this.ultraGridCompletenessNE, wsheetNE,1,0);
			#endregion
			
			#region RE

			// Type
			mcr = wsheetRE.MergedCellsRegions.Add(0,2,0,2);
			mcr.Value = "Reported elsewhere";
			
			ultraGridExcelExporter1.Export(this.ultraGridCompletenessRE, wsheetRE,1,0);
			#endregion

			#region Save
			// Saves to the path chosen in OnFilename. An I/O error here is not caught in this
			// method.
			workbook.Save(fiName);
			#endregion

			MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
		}
	}
}
