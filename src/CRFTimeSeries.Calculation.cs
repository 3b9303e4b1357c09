/*
 * Turns per-category emission records for one inventory year into per-category time series, then
 * builds a gas-by-gas summary table shown in a grid. CalcTEmis, CalcTEmisCH4, CalcTEmisN2O and
 * CalcTEEmis each read CalcEmPart records for a year and one pollutant and convert them through
 * the shared tconv unit table. Each rolls the results up into the dsEmis scratch table by
 * category-id prefix and copies them into the year column of its own dataset (dsTEmis, dsTEmisCH4,
 * dsTEmisN2O, dsTEEmis). All of them rebuild htCatRow and clear dsEmis, so dsEmis holds only the
 * last call's values. CalcGasSecTot reads the Total_incl_LULUCF and Total_excl_LULUCF rows of
 * dsTEmis, dsTEmisN2O and dsTEmisCH4 and the rows of dsEmisHPS, so those must be filled before it
 * runs; it then binds dsEmisTot to ultraGridGasSecT.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace CollecterIII
{
	public partial class CRFTimeSeries : System.Windows.Forms.Form
	{
		/// <summary>
		/// Appends rows to dsEmisTot in a fixed order: six gas rows copied from the per-gas time
		/// series, three F-gas rows summed from dsEmisHPS, then two grand totals that depend on the
		/// earlier rows already being in the table. Nothing is cleared first, so a second call
		/// appends another full set, and its totals also count the rows added by the first call.
		/// </summary>
		private void CalcGasSecTot()
		{
			string catid;
			int i,col;
			double DoubleVal = 0;
			DataRow newRow = null;

			// The column count comes from dsEmisTot but is also used to index rows of dsTEmis,
			// dsTEmisN2O and dsTEmisCH4, so those tables need at least as many columns in the same
			// order. The copy loops skip columns 0 and 1; column 0 holds the row label.
			col = dsEmisTot.Tables[0].Columns.Count;


			// The row is added to the table before its values are set; the copy loop below writes
			// into this same row object, which is already in the table.
			newRow = dsEmisTot.Tables[0].NewRow();
			newRow["Greenhouse Gas Emissions"] = "CO2 Emissions including net CO2 from LULUCF";
			dsEmisTot.Tables[0].Rows.Add(newRow);

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			// Copies every column from index 2 onward out of the source row whose key is
			// Total_incl_LULUCF. The double cast throws on DBNull, so each copied cell must hold a
			// number. If no such row exists, the new row keeps empty cells, which the totals
			// further down skip.
			foreach(DataRow dr in dsTEmis.Tables[0].Rows)
			{
				catid = dr[0].ToString();
				if (catid == "Total_incl_LULUCF")
				{
					for (i=2;i<col;i++)
					{
						newRow[i]=(double)dr[i];
					}
				}
			}


			newRow = dsEmisTot.Tables[0].NewRow();
			newRow["Greenhouse Gas Emissions"] = "CO2 Emissions excluding net CO2 from LULUCF";
			dsEmisTot.Tables[0].Rows.Add(newRow);

			// Same copy for the excluding-LULUCF total; the N2O and CH4 blocks below repeat the
			// pattern against their own datasets.
			foreach(DataRow dr in dsTEmis.Tables[0].Rows)
			{
				catid = dr[0].ToString();
				if (catid == "Total_excl_LULUCF")
				{
					for (i=2;i<col;i++)
					{
						newRow[i]=(double)dr[i];
					}
				}
			}



			newRow = dsEmisTot.Tables[0].NewRow();
			newRow["Greenhouse Gas Emissions"] = "N2O Emissions including N2O from LULUCF";
			dsEmisTot.Tables[0].Rows.Add(newRow);

			foreach(DataRow dr in dsTEmisN2O.Tables[0].Rows)
			{
				catid = dr[0].ToString();
				if (catid == "Total_incl_LULUCF")
				{
					for (i=2;i<col;i++)
					{
						newRow[i]=(double)dr[i];
					}
				}
			}


			newRow = dsEmisTot.Tables[0].NewRow();
			newRow["Greenhouse Gas Emissions"] = "N2O Emissions excluding N2O from LULUCF";
			dsEmisTot.Tables[0].Rows.Add(newRow);

			foreach(DataRow dr in dsTEmisN2O.Tables[0].Rows)
			{
				catid = dr[0].ToString();
				if (catid == "Total_excl_LULUCF")
				{
					for (i=2;i<col;i++)
					{
						newRow[i]=(double)dr[i];
					}
				}
			}


			newRow = dsEmisTot.Tables[0].NewRow();
			newRow["Greenhouse Gas Emissions"] = "CH4 Emissions including CH4 from LULUCF";
			dsEmisTot.Tables[0].Rows.Add(newRow);

			foreach(DataRow dr in dsTEmisCH4.Tables[0].Rows)
			{
				catid = dr[0].ToString();
				if (catid == "Total_incl_LULUCF")
				{
					for (i=2;i<col;i++)
					{
						newRow[i]=(double)dr[i];
					}
				}
			}


			newRow = dsEmisTot.Tables[0].NewRow();
			newRow["Greenhouse Gas Emissions"] = "CH4 Emissions excluding CH4 from LULUCF";
			dsEmisTot.Tables[0].Rows.Add(newRow);

			foreach(DataRow dr in dsTEmisCH4.Tables[0].Rows)
			{
				catid = dr[0].ToString();
				if (catid == "Total_excl_LULUCF")
				{
					for (i=2;i<col;i++)
					{
						newRow[i]=(double)dr[i];
					}
				}
			}


			string srr;
			{

				{

					newRow = dsEmisTot.Tables[0].NewRow();
					newRow["Greenhouse Gas Emissions"] = "HFCs";
					dsEmisTot.Tables[0].Rows.Add(newRow);
					{
						string s;

						// Each dsYear entry names a column present in both dsEmisHPS and
						// dsEmisTot. For each year, sums the dsEmisHPS rows whose column-1 text
						// starts with HFC, e.g. entries HFC-23 = 2 and HFC-134a = 3 give 5 in that
						// year's cell.
						foreach (DataRow dyear in dsYear.Tables[0].Rows)
						{

							s = dyear[0].ToString();
							DoubleVal = 0;
							foreach(DataRow dr in dsEmisHPS.Tables[0].Rows)
							{

								srr = dr[1].ToString();

								// Substring(0,3) throws when the column-1 text is shorter than
								// three characters, and the double cast throws on an empty cell,
								// so every dsEmisHPS row needs both, even rows of other gases.
								if (srr.Substring(0,3) == "HFC")
								{
									DoubleVal += (double)dr[s];
								}
							}
							newRow[s] = DoubleVal;
						}


						newRow = dsEmisTot.Tables[0].NewRow();
						newRow["Greenhouse Gas Emissions"] = "PFCs";
						dsEmisTot.Tables[0].Rows.Add(newRow);


						// Same per-year prefix sum, selecting PFC rows.
						foreach (DataRow dyear in dsYear.Tables[0].Rows)
						{

							s = dyear[0].ToString();
							DoubleVal = 0;
							foreach(DataRow dr in dsEmisHPS.Tables[0].Rows)
							{

								srr = dr[1].ToString();

								if (srr.Substring(0,3) == "PFC")
								{
									DoubleVal += (double)dr[s];
								}
							}
							newRow[s] = DoubleVal;
						}



						newRow = dsEmisTot.Tables[0].NewRow();
						newRow["Greenhouse Gas Emissions"] = "SF6";
						dsEmisTot.Tables[0].Rows.Add(newRow);


						// Same per-year prefix sum, selecting SF6 rows.
						foreach (DataRow dyear in dsYear.Tables[0].Rows)
						{

							s = dyear[0].ToString();
							DoubleVal = 0;
							foreach(DataRow dr in dsEmisHPS.Tables[0].Rows)
							{

								srr = dr[1].ToString();

								if (srr.Substring(0,3) == "SF6")
								{
									DoubleVal += (double)dr[s];
								}
							}
							newRow[s] = DoubleVal;
						}


						// Total with LULUCF

						double SubTotalI = 0;
						double SubTotalE = 0;

						string srow;

						newRow = dsEmisTot.Tables[0].NewRow();
						newRow["Greenhouse Gas Emissions"] = "Total (including LULUCF)";
						dsEmisTot.Tables[0].Rows.Add(newRow);
						
						// Sums, per year, every dsEmisTot row whose label contains "including",
						// which here means the three including-LULUCF gas rows. The HFCs, PFCs and
						// SF6 labels contain neither word, so they are not part of either total.
						// The new total row also matches, but its cell for the current year is
						// still DBNull while it is being summed, so the null check leaves it out.
						foreach(DataRow dyear in dsYear.Tables[0].Rows)
						{

							s = dyear[0].ToString();
							SubTotalI = 0;
						
							foreach(DataRow dr in dsEmisTot.Tables[0].Rows)
							{

								srow = dr[0].ToString();

								if (srow.Contains("including"))
								{
									if (dr[s] != DBNull.Value)
									{
										SubTotalI += (double)dr[s];
									}
								}
							}
							newRow[s] = SubTotalI;
						}


						newRow = dsEmisTot.Tables[0].NewRow();
						newRow["Greenhouse Gas Emissions"] = "Total (excluding LULUCF)";
						dsEmisTot.Tables[0].Rows.Add(newRow);
						
						// Same sum over labels containing "excluding"; the Total (including
						// LULUCF) row does not match this test.
						foreach(DataRow dyear in dsYear.Tables[0].Rows)
						{

							s = dyear[0].ToString();
							SubTotalE = 0;
						
							foreach(DataRow dr in dsEmisTot.Tables[0].Rows)
							{

								srow = dr[0].ToString();

								if (srow.Contains("excluding"))
								{
									if (dr[s] != DBNull.Value)
									{
										SubTotalE += (double)dr[s];
									}
								}
							}
							newRow[s] = SubTotalE;
						}


						foreach(DataRow dr in dsEmisHPS.Tables[0].Rows)
						{
							dr[0] = dr[0];
						}

					

						// Set data source
						this.ultraGridGasSecT.DataSource = dsEmisTot;

						int total_count = this.ultraGridGasSecT.Selected.Rows.Count;

						// deselect all grid rows

						i = 0;
						// After binding, clears the selection on any row that is selected or
						// active, so no row shows as selected when the grid opens.
						foreach (UltraGridRow row in this.ultraGridGasSecT.DisplayLayout.Rows)
						{ 
							if ( row.Selected || row.Activated )
							{ 
								row.Selected = false; 
							}
							i++;
						}
						this.Cursor = System.Windows.Forms.Cursors.Default;



					}
				}
			}

		}



		/// <summary>
		/// Computes one year of emissions for the pollutant key_pollutant_id and adds them to that
		/// year's column of dsTEmis. In the first pass, CalcEmPart records are converted and rolled
		/// up into dsEmis. In the second pass, each dsTEmis row takes the value of the dsEmis row
		/// with the same key. Any exception is shown in a message box and the method returns
		/// without rethrowing, so the caller cannot tell a failed run from a successful one.
		/// </summary>
		private void CalcTEmis(int sYear, string key_pollutant_id)
		{
			
			//Source table
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			string sql;
			int col_year;

			//Data from retrieved from source table
			string sname = ""; //CRF_name
			string sid = ""; //category_id
			double act_rate,fraction,em_fact,emis_conv,activ_conv;
			int emission_unit,crf_unit,unit_id,activity_unit;

			//Loop variables
			string strName, strTemp, strGas;

			double conv;

			int index;

			double totalIncl, totalExcl, tsum;

			DataRow newRow = null;
			int col,i,j;

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{

				conv = 0.0;

				// htCatRow is rebuilt on each call and maps each flagged category id other than
				// "0" to its position in the ordered query, e.g. ids 1, 1A and 1A1 get 0, 1 and 2.
				htCatRow = new Hashtable();

				//Build the columns in the table

				sql = string.Format("SELECT * FROM SourceCategories WHERE crf_flag = Yes ORDER BY category_id ASC");
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();
				newRow = null;

				index = 0;
				while (reader.Read()) 
				{
					sid = reader["category_id"].ToString();

					if (sid != "0")
					{
						sname = reader["CRF_name"].ToString();
						newRow = dsTEmis.Tables[0].NewRow();
						newRow["category_id"] = sid;

						//column description
						newRow["name"] = sname;

						//keep track of row number for each category
						htCatRow[sid] = index;

						index ++;
					}

				}
				reader.Close();


				//Generate emission data sql

				col_year = sYear;

				// Reads only records of crf-flagged categories that have a positive crf_unit in
				// the chosen collection year; the year is formatted into the SQL text as an
				// integer.
				sql = string.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",col_year);
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();			


				//Get number of data columns (years)
				col = dsEmis.Tables[0].Columns.Count;

				// dsEmis is scratch space shared by all four calculation methods, so every cell
				// from column 2 onward is emptied before accumulating. Without this, values left
				// by the previous call would be added in.
				foreach(DataRow dr in dsEmis.Tables[0].Rows)
				{
					for (i=2;i<col;i++)
					{
						dr[i] = DBNull.Value;
					}
				}

				// Totals
				totalIncl = totalExcl = 0.0;

				while(reader.Read())
				{

					conv = 0.0;

					sid = reader["category_id"].ToString();

					if (sid != "0")
					{

						strGas = reader["pollutant_id"].ToString();

						// Only records for the requested pollutant are converted; all other
						// records are read and skipped.
						if (strGas == key_pollutant_id)
						{
							//change to floats
							act_rate = (double)reader["act_rate"];
							fraction = (double)reader["fraction"];
							em_fact = (double)reader["em_fact"];

							

							//couhnt the conversion units
							emission_unit = (int)reader["emission_unit"];
							crf_unit = (int)reader["crf_unit"];
							unit_id = (int)reader["unit_id"];
							activity_unit = (int)reader["activity_unit"];

							// tconv is a flat table of conversion factors indexed as 256 times the
							// source unit plus the target unit, e.g. emission_unit 3 and crf_unit
							// 5 read entry 773. Unit codes must stay below 256 for each pair to
							// map to its own entry.
							emis_conv = tconv[(256*emission_unit)+crf_unit];
							activ_conv = tconv[(256*unit_id)+activity_unit];


							// The emission in CRF units is the product of activity rate, fraction,
							// emission factor and the two unit factors, e.g. 100 x 0.5 x 2 x 0.001
							// x 1 gives 0.1.
							conv = act_rate*fraction*em_fact*emis_conv*activ_conv;

							index=(int)htCatRow[sid];
						
							//assign to the correct row and column in the dataset
							foreach(DataRow row in dsEmis.Tables[0].Rows)
							{
								// Rolls the value up by prefix: every dsEmis row whose key is a
								// leading part of the record's category id receives it, so a
								// record for 1A2 adds to rows 1, 1A and 1A2. The target column is
								// named by the pollutant id, so key_pollutant_id must name a
								// dsEmis column.
								strName = (string)row[0];
								j = strName.Length;

								if (sid.Length >= j)
								{
							
									if (sid.Substring(0,j) == strName)
									{
										if (strGas == key_pollutant_id)
										{

											strTemp=strGas;

											// An empty cell takes the first value directly; later
											// values are added to it.
											if (row[strTemp] == DBNull.Value)
											{
												row[strTemp]=conv;
											}
											else
											{
												row[strTemp] = (double)row[strTemp]+conv;
											}
											
											// Only single-character rows feed the running totals,
											// so each record counts in them once and not once per
											// level; e.g. a 1A2 record is counted only through row
											// 1.
											if (strName.Length <=1)
											{
												totalIncl+=conv;

												// LULUCF categories (id starting with "5") count
												// toward totalIncl but not totalExcl.
												if ( sid.Substring(0,1)!="5")
												{
													totalExcl+=conv;
                                                    // When the record itself carries a total's key, the
                                                    // row receives the running sum in place of its
                                                    // accumulated value, and that running sum restarts
                                                    // at zero.
                                                    if (sid == "Total_incl_LULUCF")
                                                    {
                                                        row[strTemp] = totalIncl;
                                                        totalIncl = 0;
                                                    }
													
													if (sid == "Total_excl_LULUCF")
													{
														row[strTemp] = totalExcl;
														totalExcl = 0;
													}

                                                
												}
                                                

											}
										}
									}
								}
							}

						}
					}


				}

				int icount =0;
				icount = dsEmis.Tables[0].Rows.Count;

				String sCat;

				col = dsTEmis.Tables[0].Columns.Count;

				tsum=0.0;
				// Second pass: each dsTEmis row finds the dsEmis rows with the same column-0 key
				// and reads the pollutant value, using 0 when the cell is empty. It sets the cell
				// in the column named by the year's text when that cell is empty and adds to it
				// otherwise, so repeated calls for the same year add up rather than replace.
				foreach(DataRow srow in dsTEmis.Tables[0].Rows)
				{
					strName = (string)srow[0];


					foreach(DataRow row in dsEmis.Tables[0].Rows)
					{
						sCat = (string)row[0];
						if (sCat == strName)
						{
							strTemp= col_year.ToString();

							if (row[key_pollutant_id]!=DBNull.Value)
								tsum = Convert.ToDouble(row[key_pollutant_id]);
							else
								tsum=0;

							if (srow[strTemp]==DBNull.Value)
							{
								srow[strTemp]=tsum;
							}
							else
							{
								srow[strTemp] = (double)srow[strTemp] + tsum;
							}

                            
                            //Added totals
                            if (sCat == "Total_incl_LULUCF")
                            {
                                // Total rows are overwritten with the running totals from the
                                // first pass, replacing the sum just made. Because the running
                                // total is reset to zero here, a second row with the same key
                                // would receive 0.
                                srow[strTemp] = totalIncl;
                                totalIncl = 0;
                            }

                            if (sCat == "Total_excl_LULUCF")
                            {
                                srow[strTemp] = totalExcl;
                                totalExcl = 0;
                            }

						}
					}

				}

			

				reader.Close();



			}
			catch(System.Exception e)
			{
				// On any failure the cursor is reset, the message is shown and the open reader is
				// closed. Cells already written to dsEmis and dsTEmis keep their partial values.
				this.Cursor = System.Windows.Forms.Cursors.Default;

				//Handle errors and errors messages
				string ss1;
				ss1 = e.Message;
				MessageBox.Show(ss1 ,"Collecter",MessageBoxButtons.OK);
				if (reader != null)
					reader.Close();
				return;
			}
			
			this.Cursor = System.Windows.Forms.Cursors.Default;
			
		}



		/// <summary>
		/// Same two-pass calculation as CalcTEmis, with dsTEmisCH4 as the target. It also rebuilds
		/// htCatRow and clears dsEmis, so its results replace those of any earlier calculation
		/// call.
		/// </summary>
		private void CalcTEmisCH4(int sYear, string key_pollutant_id)
		{
			
			//Source table
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			string sql;
			int col_year;

			//Data from retrieved from source table
			string sname = ""; //CRF_name
			string sid = ""; //category_id
			double act_rate,fraction,em_fact,emis_conv,activ_conv;
			int emission_unit,crf_unit,unit_id,activity_unit;

			//Loop variables
			string strName, strTemp, strGas;

			double conv;

			int index;

			double totalIncl, totalExcl, tsum;

			DataRow newRow = null;
			int col,i,j;

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{

				conv = 0.0;

				htCatRow = new Hashtable();

				//Build the columns in the table

				sql = string.Format("SELECT * FROM SourceCategories WHERE crf_flag = Yes ORDER BY category_id ASC");
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();
				newRow = null;

				index = 0;
				while (reader.Read()) 
				{
					sid = reader["category_id"].ToString();

					if (sid != "0")
					{
						sname = reader["CRF_name"].ToString();
						newRow = dsTEmisCH4.Tables[0].NewRow();
						newRow["category_id"] = sid;

						//column description
						newRow["name"] = sname;

						//keep track of row number for each category
						htCatRow[sid] = index;

						index ++;
					}

				}
				reader.Close();


				//Generate emission data sql

				col_year = sYear;

				sql = string.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",col_year);
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();			


				//Get number of data columns (years)
				col = dsEmis.Tables[0].Columns.Count;

				// Empties the shared scratch cells before accumulating, as in CalcTEmis.
				foreach(DataRow dr in dsEmis.Tables[0].Rows)
				{
					for (i=2;i<col;i++)
					{
						dr[i] = DBNull.Value;
					}
				}

				// Totals
				totalIncl = totalExcl = 0.0;

				while(reader.Read())
				{

					conv = 0.0;

					sid = reader["category_id"].ToString();

					if (sid != "0")
					{

						strGas = reader["pollutant_id"].ToString();

						if (strGas == key_pollutant_id)
						{
							//change to floats
							act_rate = (double)reader["act_rate"];
							fraction = (double)reader["fraction"];
							em_fact = (double)reader["em_fact"];

							

							//couhnt the conversion units
							emission_unit = (int)reader["emission_unit"];
							crf_unit = (int)reader["crf_unit"];
							unit_id = (int)reader["unit_id"];
							activity_unit = (int)reader["activity_unit"];

							// Same flat table indexed by 256 x source unit + target unit.
							emis_conv = tconv[(256*emission_unit)+crf_unit];
							activ_conv = tconv[(256*unit_id)+activity_unit];


							conv = act_rate*fraction*em_fact*emis_conv*activ_conv;

							index=(int)htCatRow[sid];
						
							//assign to the correct row and column in the dataset
							foreach(DataRow row in dsEmis.Tables[0].Rows)
							{
								// Prefix roll-up: a record adds to every dsEmis row whose key
								// starts its category id; only single-character rows feed the
								// running totals.
								strName = (string)row[0];
								j = strName.Length;

								if (sid.Length >= j)
								{
							
									if (sid.Substring(0,j) == strName)
									{
										if (strGas == key_pollutant_id)
										{

											strTemp=strGas;

											if (row[strTemp] == DBNull.Value)
											{
												row[strTemp]=conv;
											}
											else
											{
												row[strTemp] = (double)row[strTemp]+conv;
											}
											
											if (strName.Length <=1)
											{
												totalIncl+=conv;

												if ( sid.Substring(0,1)!="5")
												{
													totalExcl+=conv;
													if (sid == "Total_incl_LULUCF")
													{
														row[strTemp] = totalIncl;
														totalIncl = 0;
													}
													
													if (sid == "Total_excl_LULUCF")
													{
														row[strTemp] = totalExcl;
														totalExcl = 0;
													}

                                                
												}

											}
										}
									}
								}
							}

						}
					}


				}

				int icount =0;
				icount = dsEmis.Tables[0].Rows.Count;

				String sCat;

				col = dsTEmisCH4.Tables[0].Columns.Count;

				tsum=0.0;
				// Copies the rolled-up pollutant values into the year column of dsTEmisCH4, adding
				// to any value already there.
				foreach(DataRow srow in dsTEmisCH4.Tables[0].Rows)
				{
					strName = (string)srow[0];


					foreach(DataRow row in dsEmis.Tables[0].Rows)
					{
						sCat = (string)row[0];
						if (sCat == strName)
						{
							strTemp= col_year.ToString();

							if (row[key_pollutant_id]!=DBNull.Value)
								tsum = Convert.ToDouble(row[key_pollutant_id]);
							else
								tsum=0;

							if (srow[strTemp]==DBNull.Value)
							{
								srow[strTemp]=tsum;
							}
							else
							{
								srow[strTemp] = (double)srow[strTemp] + tsum;
							}

							// Total rows take the first-pass running totals and reset them, as in
							// CalcTEmis.
							if (sCat == "Total_incl_LULUCF")
							{
								srow[strTemp] = totalIncl;
								totalIncl = 0;
							}
							
							if (sCat == "Total_excl_LULUCF")
							{
								srow[strTemp] = totalExcl;
								totalExcl = 0;
							}
						}
					}

				}

			

				reader.Close();



			}
			catch(System.Exception e)
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;

				//Handle errors and errors messages
				string ss1;
				ss1 = e.Message;
				MessageBox.Show(ss1 ,"Collecter",MessageBoxButtons.OK);
				if (reader != null)
					reader.Close();
				return;
			}
			
			this.Cursor = System.Windows.Forms.Cursors.Default;
			
		}

		/// <summary>
		/// Same two-pass calculation as CalcTEmis, with dsTEmisN2O as the target; it likewise
		/// rebuilds htCatRow and clears dsEmis.
		/// </summary>
		private void CalcTEmisN2O(int sYear, string key_pollutant_id)
		{
			
			//Source table
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			string sql;
			int col_year;

			//Data from retrieved from source table
			string sname = ""; //CRF_name
			string sid = ""; //category_id
			double act_rate,fraction,em_fact,emis_conv,activ_conv;
			int emission_unit,crf_unit,unit_id,activity_unit;

			//Loop variables
			string strName, strTemp, strGas;

			double conv;

			int index;

			double totalIncl, totalExcl, tsum;

			DataRow newRow = null;
			int col,i,j;

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{

				conv = 0.0;

				htCatRow = new Hashtable();

				//Build the columns in the table

				sql = string.Format("SELECT * FROM SourceCategories WHERE crf_flag = Yes ORDER BY category_id ASC");
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();
				newRow = null;

				index = 0;
				while (reader.Read()) 
				{
					sid = reader["category_id"].ToString();

					if (sid != "0")
					{
						sname = reader["CRF_name"].ToString();
						newRow = dsTEmisN2O.Tables[0].NewRow();
						newRow["category_id"] = sid;

						//column description
						newRow["name"] = sname;

						//keep track of row number for each category
						htCatRow[sid] = index;

						index ++;
					}

				}
				reader.Close();


				//Generate emission data sql

				col_year = sYear;

				sql = string.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",col_year);
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();			


				//Get number of data columns (years)
				col = dsEmis.Tables[0].Columns.Count;

				// Empties the shared scratch cells so that earlier calls do not add into this one.
				foreach(DataRow dr in dsEmis.Tables[0].Rows)
				{
					for (i=2;i<col;i++)
					{
						dr[i] = DBNull.Value;
					}
				}

				// Totals
				totalIncl = totalExcl = 0.0;

				while(reader.Read())
				{

					conv = 0.0;

					sid = reader["category_id"].ToString();

					if (sid != "0")
					{

						strGas = reader["pollutant_id"].ToString();

						if (strGas == key_pollutant_id)
						{
							//change to floats
							act_rate = (double)reader["act_rate"];
							fraction = (double)reader["fraction"];
							em_fact = (double)reader["em_fact"];

							

							//couhnt the conversion units
							emission_unit = (int)reader["emission_unit"];
							crf_unit = (int)reader["crf_unit"];
							unit_id = (int)reader["unit_id"];
							activity_unit = (int)reader["activity_unit"];

							emis_conv = tconv[(256*emission_unit)+crf_unit];
							activ_conv = tconv[(256*unit_id)+activity_unit];


							// Example: an activity rate of 10, fraction 1, factor 0.02 and unit
							// factors 1 and 1 give 0.2.
							conv = act_rate*fraction*em_fact*emis_conv*activ_conv;

							index=(int)htCatRow[sid];
						
							//assign to the correct row and column in the dataset
							foreach(DataRow row in dsEmis.Tables[0].Rows)
							{
								strName = (string)row[0];
								j = strName.Length;

								if (sid.Length >= j)
								{
							
									if (sid.Substring(0,j) == strName)
									{
										if (strGas == key_pollutant_id)
										{

											strTemp=strGas;

											if (row[strTemp] == DBNull.Value)
											{
												row[strTemp]=conv;
											}
											else
											{
												row[strTemp] = (double)row[strTemp]+conv;
											}
											
											if (strName.Length <=1)
											{
												totalIncl+=conv;

												if ( sid.Substring(0,1)!="5")
												{
													totalExcl+=conv;
													if (sid == "Total_incl_LULUCF")
													{
														row[strTemp] = totalIncl;
														totalIncl = 0;
													}
													
													if (sid == "Total_excl_LULUCF")
													{
														row[strTemp] = totalExcl;
														totalExcl = 0;
													}

                                                
												}

											}
										}
									}
								}
							}

						}
					}


				}

				int icount =0;
				icount = dsEmis.Tables[0].Rows.Count;

				String sCat;

				col = dsTEmisN2O.Tables[0].Columns.Count;

				tsum=0.0;
				// Copies the rolled-up pollutant values into the year column of dsTEmisN2O,
				// setting empty cells and adding to filled ones.
				foreach(DataRow srow in dsTEmisN2O.Tables[0].Rows)
				{
					strName = (string)srow[0];


					foreach(DataRow row in dsEmis.Tables[0].Rows)
					{
						sCat = (string)row[0];
						if (sCat == strName)
						{
							strTemp= col_year.ToString();

							if (row[key_pollutant_id]!=DBNull.Value)
								tsum = Convert.ToDouble(row[key_pollutant_id]);
							else
								tsum=0;

							if (srow[strTemp]==DBNull.Value)
							{
								srow[strTemp]=tsum;
							}
							else
							{
								srow[strTemp] = (double)srow[strTemp] + tsum;
							}

							// Total rows take the first-pass running totals, which then restart at
							// zero.
							if (sCat == "Total_incl_LULUCF")
							{
								srow[strTemp] = totalIncl;
								totalIncl = 0;
							}
							
							if (sCat == "Total_excl_LULUCF")
							{
								srow[strTemp] = totalExcl;
								totalExcl = 0;
							}
						}
					}

				}

			

				reader.Close();



			}
			catch(System.Exception e)
			{
				// Failures are reported in a message box and the method returns; partially written
				// cells remain.
				this.Cursor = System.Windows.Forms.Cursors.Default;

				//Handle errors and errors messages
				string ss1;
				ss1 = e.Message;
				MessageBox.Show(ss1 ,"Collecter",MessageBoxButtons.OK);
				if (reader != null)
					reader.Close();
				return;
			}
			
			this.Cursor = System.Windows.Forms.Cursors.Default;
			
		}

		/// <summary>
		/// Follows the same flow as CalcTEmis with dsTEEmis as the target, but weights each record
		/// by the pollutant's CRF_GWP value from the Pollutants table. Its second pass copies
		/// rolled-up values without overwriting the total rows.
		/// </summary>
		private void CalcTEEmis(int sYear, string key_pollutant_id)
		{
			//Source table
			OleDbCommand cmd = null;
			OleDbCommand Pcmd = null;
			OleDbDataReader reader = null;
			OleDbDataReader Preader = null;
			string sql, Pql;
			int col_year;

			//Data from retrieved from source table
			string sname = ""; //CRF_name
			string sid = ""; //category_id
			double act_rate,fraction,em_fact,emis_conv,activ_conv;
			int emission_unit,crf_unit,unit_id,activity_unit;
			// Weighting factor applied to every converted record; it stays at 1 until a CRF_GWP
			// value is read.
			int npollnum = 1;

			//Loop variables
			string strName, strTemp, strGas;

			double conv;

			int index;

			double totalIncl, totalExcl, tsum;

			DataRow newRow = null;
			int col,i,j;

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{

				conv = 0.0;

				htCatRow = new Hashtable();

				//Build the columns in the table

				sql = string.Format("SELECT * FROM SourceCategories WHERE crf_flag = Yes ORDER BY category_id ASC");
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();
				newRow = null;

				index = 0;
				while (reader.Read()) 
				{
					sid = reader["category_id"].ToString();

					if (sid != "0")
					{
						sname = reader["CRF_name"].ToString();
						newRow = dsTEEmis.Tables[0].NewRow();
						newRow["category_id"] = sid;

						//column description
						newRow["name"] = sname;

						//keep track of row number for each category
						htCatRow[sid] = index;

						index ++;
					}

				}
				reader.Close();


				//Generate emission data sql

				col_year = sYear;

				sql = string.Format("SELECT a.category_id,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit FROM CalcEmPart a,SourceCategories b WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_unit>0 AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",col_year);
				cmd = new OleDbCommand(sql,conn);
				reader = cmd.ExecuteReader();			


				//Get number of data columns (years)
				col = dsEmis.Tables[0].Columns.Count;

				foreach(DataRow dr in dsEmis.Tables[0].Rows)
				{
					for (i=2;i<col;i++)
					{
						dr[i] = DBNull.Value;
					}
				}

				// Totals
				totalIncl = totalExcl = 0.0;

				while(reader.Read())
				{

					conv = 0.0;

					sid = reader["category_id"].ToString();

					if (sid != "0")
					{

						strGas = reader["pollutant_id"].ToString();

						if (strGas == key_pollutant_id)
						{
							// Looks up the weighting once per matching record with a parameterised
							// query. Every matching record has key_pollutant_id, so each lookup
							// reads the same Pollutants row. Convert.ToInt32 throws on an empty
							// CRF_GWP, which ends the run through the catch below.
							Pql = "SELECT CRF_GWP FROM Pollutants WHERE Pollutant_ID = ?";
							Pcmd = new OleDbCommand(Pql,conn);
							Pcmd.Parameters.AddWithValue("@pollutant_id", strGas);
							Preader = Pcmd.ExecuteReader();

							if (Preader.Read())
							{
								npollnum = Convert.ToInt32(Preader["CRF_GWP"]);
							}
							Preader.Close();
							//change to floats
							act_rate = (double)reader["act_rate"];
							fraction = (double)reader["fraction"];
							em_fact = (double)reader["em_fact"];

							

							//couhnt the conversion units
							emission_unit = (int)reader["emission_unit"];
							crf_unit = (int)reader["crf_unit"];
							unit_id = (int)reader["unit_id"];
							activity_unit = (int)reader["activity_unit"];

							emis_conv = tconv[(256*emission_unit)+crf_unit];
							activ_conv = tconv[(256*unit_id)+activity_unit];


							// Example: 0.1 in CRF units with a CRF_GWP of 25 gives 2.5.
							conv = act_rate*fraction*em_fact*emis_conv*activ_conv*npollnum;

							index=(int)htCatRow[sid];
						
							//assign to the correct row and column in the dataset
							foreach(DataRow row in dsEmis.Tables[0].Rows)
							{
								strName = (string)row[0];
								j = strName.Length;

								if (sid.Length >= j)
								{
							
									// No single-character row check guards the running totals
									// here, so they grow by conv for every row the prefix matches;
									// e.g. a 1A2 record matching rows 1, 1A and 1A2 adds conv
									// three times.
									if (sid.Substring(0,j) == strName)
									{

										strTemp=strGas;

										if (row[strTemp] == DBNull.Value)
										{
											row[strTemp]=conv;
										}
										else
										{
											row[strTemp] = (double)row[strTemp]+conv;
										}
										
										totalIncl+=conv;

										if ( sid.Substring(0,1)!="5")
										{
											totalExcl+=conv;
											if (sid == "Total_incl_LULUCF")
											{
												row[strTemp] = totalIncl;
												totalIncl = 0;
											}
											
											if (sid == "Total_excl_LULUCF")
											{
												row[strTemp] = totalExcl;
												totalExcl = 0;
											}

                                            
										}

									}
								}
							}

						}
					}


				}

				int icount =0;
				icount = dsEmis.Tables[0].Rows.Count;

				String sCat;

				col = dsTEEmis.Tables[0].Columns.Count;

				tsum=0.0;
				// Copies rolled-up values into the year column of dsTEEmis as in CalcTEmis. Total
				// rows keep the summed value because no overwrite follows in this pass.
				foreach(DataRow srow in dsTEEmis.Tables[0].Rows)
				{
					strName = (string)srow[0];


					foreach(DataRow row in dsEmis.Tables[0].Rows)
					{
						sCat = (string)row[0];
						if (sCat == strName)
						{
							strTemp= col_year.ToString();

							if (row[key_pollutant_id]!=DBNull.Value)
								tsum = Convert.ToDouble(row[key_pollutant_id]);
							else
								tsum=0;

							if (srow[strTemp]==DBNull.Value)
							{
								srow[strTemp]=tsum;
							}
							else
							{
								srow[strTemp] = (double)srow[strTemp] + tsum;
							}
						}
					}

				}

				reader.Close();



			}
			catch(System.Exception e)
			{
				// Same failure handling as the other calculation methods: cursor reset, message
				// shown, reader closed, no rethrow.
				this.Cursor = System.Windows.Forms.Cursors.Default;

				//Handle errors and errors messages
				string ss1;
				ss1 = e.Message;
				MessageBox.Show(ss1 ,"Collecter",MessageBoxButtons.OK);
				if (reader != null)
					reader.Close();
				return;
			}
			
			this.Cursor = System.Windows.Forms.Cursors.Default;
			
		}
	}
}
