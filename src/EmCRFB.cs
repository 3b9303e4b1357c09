/*
 * Builds a table of energy activity rates and pollutant emissions for one year, with one row per
 * category and fuel type, shows it in a grid and writes selected cells to an XML file. OnLoad
 * fills a unit conversion matrix and adds one numeric column per pollutant that has a background
 * report unit. It then adds one row per distinct category and fuel type pair from CRF_fuels, loads
 * the fuel contribution fractions and calls CalcEmis. CalcEmis clears the numeric cells, sums
 * converted activity rates and then emissions into every row whose category is a prefix of the
 * source category. Export maps each variable definition to a row and a column and writes one
 * Variable element for each match. The public year field must be set before the form loads,
 * because OnLoad runs CalcEmis at once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Data.OleDb;
using System.IO;
using System.Xml.Serialization;

namespace CollecterIII
{
	/// <summary>
	/// CRF background data report form.
	/// </summary>
	public class EmCRFB : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The form shares the global connection and never opens or closes it, so it must already
		/// be open before OnLoad runs any query.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conn = Globals.conn;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridB;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnFname;
		private System.Windows.Forms.TextBox fName;

		/// <summary>
		/// Filters both CalcEmis queries and becomes YearName in Export; nothing in this form
		/// assigns it.
		/// </summary>
		public int year;
		/// <summary>
		/// Column 0 is category_id, 1 is fuel_type and 2 is act_rate; from 3 on there is one double
		/// column per pollutant, keyed by pollutant_id. CalcEmis and Export rely on these
		/// positions.
		/// </summary>
		private System.Data.DataSet dsEmisB;
		private System.Data.DataSet dsYear;

		/// <summary>
		/// This is a flattened 256 by 256 matrix indexed as 256*unit_in+unit_out, so converting
		/// unit 3 to unit 28 reads index 796. Both unit ids must stay below 256 to land in the
		/// right cell.
		/// </summary>
		double[] tconv = new double[65536];

		/// <summary>
		/// Maps pollutant_id to the column caption, written as "abbreviation [unit symbol]".
		/// </summary>
		Hashtable htPollutantB;
		/// <summary>
		/// Maps "category|fuel_type" to a row position. It stays valid because rows are added in
		/// the same order as the counter and are never removed.
		/// </summary>
		Hashtable htCatRowB;
		/// <summary>
		/// Maps pollutant abbreviation to pollutant_id; Export uses it to turn a gas name into a
		/// column key.
		/// </summary>
		Hashtable htPoll2B;

		/// <summary>
		/// Both tables are keyed by "category|fuel_id" as stored in CRF_fuels; CalcEmis looks them
		/// up with the first three characters of a source fuel id.
		/// </summary>
		Hashtable htCatFuelType;
		Hashtable htCatFuelContrib;

		public EmCRFB()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
          }

        private void OnLoad(object sender, EventArgs e)
		{
			int kt;
			OleDbCommand cmd=null;
			OleDbDataReader dr=null;

			// Replaces the designer's EditAndSelectText, so a click selects the whole row.
			ultraGridB.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

			//
			dsEmisB = new System.Data.DataSet("Emissions");
			dsEmisB.Tables.Add("Emissions");
			dsEmisB.Tables[0].Columns.Add("category_id",System.Type.GetType("System.String"));
			dsEmisB.Tables[0].Columns.Add("fuel_type",System.Type.GetType("System.String")); 
			dsEmisB.Tables[0].Columns.Add("act_rate", System.Type.GetType("System.Double"));

			string sqlstr;
			DataRow dRow=null;
			string pollutant;
			int unit_in, unit_out;
			double fact;

			string abbr,symbol;

			string category_id, fuel_id, fuel_type, unit_name;
			double fract;
			int column; 
			string comment;

			try
			{
				// Pairs without a UnitConversion row give factor 0, which wipes out any
				// contribution that uses them, and the diagonal gives 1 for same-unit pairs.
				// Database rows written below override both, the diagonal included.
				for (kt = 0; kt < 256 * 256; kt++)
				{
					tconv[kt] = 0;
				}
				for (kt = 0; kt < 256; kt++)
				{
					tconv[256 * kt + kt] = 1;
				}

				sqlstr = "SELECT unit_in,unit_out,factor FROM UnitConversion";
				cmd=new OleDbCommand(sqlstr,conn);
				dr=cmd.ExecuteReader();
				while(dr.Read())
				{
					unit_in=(int)dr["unit_in"];
					unit_out=(int)dr["unit_out"];
					fact=(double)dr["factor"];
					tconv[256*unit_in+unit_out]=fact;
				}

				dr.Close();

				htPollutantB = new Hashtable();
				htPoll2B = new Hashtable();
				sqlstr = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " + 
					" Pollutants a,Units b WHERE a.CRF_Bckg_Unit>0 AND a.CRF_Bckg_Unit = b.unit_id ORDER BY a.pollutant_id");
				cmd=new OleDbCommand(sqlstr,conn);
				dr=cmd.ExecuteReader();
				while(dr.Read())
				{
					pollutant = dr["pollutant_id"].ToString();
					abbr = dr["pollutant_Abbreviation"].ToString();
					symbol = dr["unit_symbol"].ToString();
					// Columns are appended in pollutant_id order after the three fixed columns, so
					// grid columns 3 onward follow the same order.
					column = dsEmisB.Tables[0].Columns.Add(pollutant,System.Type.GetType("System.Double")).Ordinal;
					htPollutantB[pollutant] = abbr + " [" + symbol.ToString() + "]";
					htPoll2B[abbr] = pollutant;
				}
				dr.Close();

				htCatRowB = new Hashtable();
				// DISTINCT gives each pair exactly one row, and ir equals that row's position in
				// the table.
				sqlstr = "SELECT DISTINCT category_id,fuel_type FROM CRF_fuels ORDER BY category_id,fuel_type";
				cmd=new OleDbCommand(sqlstr,conn);
				dr=cmd.ExecuteReader();
				int ir = 0;
				while(dr.Read())
				{
					category_id = dr["category_id"].ToString();
					fuel_type = dr["fuel_type"].ToString();
					dRow = dsEmisB.Tables[0].NewRow();
					dRow["category_id"] = category_id;
					dRow["fuel_type"] = fuel_type;
					dsEmisB.Tables[0].Rows.Add(dRow);
					htCatRowB[category_id + "|" + fuel_type] = ir;
					ir++;
				}
				dr.Close();

				htCatFuelType = new Hashtable();
				htCatFuelContrib = new Hashtable();

				// There is no DISTINCT here, so when several rows share a category and fuel_id,
				// the last one read wins.
				sqlstr="SELECT  category_id,fuel_id,fuel_type,contrib FROM CRF_fuels ORDER BY category_id,fuel_type";
				cmd=new OleDbCommand(sqlstr,conn);
				dr=cmd.ExecuteReader();
				while(dr.Read())
				{
					category_id = dr["category_id"].ToString();
					fuel_id = dr["fuel_id"].ToString();
					fuel_type = dr["fuel_type"].ToString();
					// A null or non-double contrib makes this cast throw, which ends loading
					// through the catch below.
					fract = (double)dr["contrib"];
					htCatFuelType[category_id + "|" + fuel_id]  = fuel_type;
					htCatFuelContrib[category_id + "|" + fuel_id] = fract;
				}
				dr.Close();
			}
			catch (Exception ex)
			{
				comment = ex.Message;
				MessageBox.Show(comment, "Collecter", MessageBoxButtons.OK);
				// Returning here leaves the grid unbound and skips CalcEmis.
				return;
			}

			// Binding creates grid columns in table order, so the column Key values from index 3
			// on are the pollutant_ids used for the captions.
			this.ultraGridB.DataSource = dsEmisB; 

			UltraGridBand band=this.ultraGridB.DisplayLayout.Bands[0];
			band.Columns[0].Header.Caption = "Category";
			band.Columns[1].Header.Caption = "Fuel type";
			band.Columns[2].Header.Caption = "Activity rate [GJ]";

			int kc = this.ultraGridB.DisplayLayout.Bands[0].Columns.Count;
			for (kt = 3; kt < kc; kt++)
			{
				pollutant = band.Columns[kt].Key;
				band.Columns[kt].Header.Caption = (string)htPollutantB[pollutant];
			}

			CalcEmis();
		}

		/// <summary>
		/// Recomputes every numeric cell in two passes over the bound table: first the activity
		/// rates converted to unit 28, then the emissions from CalcEmPart. Both passes add into
		/// rows by category prefix.
		/// </summary>
		private void CalcEmis()
		{
			OleDbCommand cmd=null;
			OleDbDataReader dr=null;
			string comment;

			int kc = this.ultraGridB.DisplayLayout.Bands[0].Columns.Count;
			UltraGridColumn col;
			Infragistics.Win.Appearance apr= new Infragistics.Win.Appearance();

			apr.TextHAlignAsString ="Right";
			// Column 2 and every pollutant column share one right-aligned Appearance and show
			// three decimals.
			for (int kt = 2; kt < kc; kt++)
			{
				col = this.ultraGridB.DisplayLayout.Bands[0].Columns[kt];
				col.Format = "0.000";
				col.CellAppearance = apr;
			}

			// Clearing the cells first stops a repeated call from adding onto old sums.
			foreach (DataRow dRow in dsEmisB.Tables[0].Rows)
			{ //czyszczenie
					for (int kt = 2; kt < kc; kt++)
					{
						dRow[kt] = DBNull.Value;
					}
			}

			//activity rate calculation
			
			{	
				string sqlstr, category_id, pollutant, fuel_id, fuel_type, fuel_type_b;
				double act_rate, ar, fact,facv, arc; //ar-energy content [GJ]
				int ru, rc, activity_rate_unit, ir;

				string category_idb, fuel_type_idb;
				double arb;
				int kfirst;

				string coltoset;
				double valtoset;

				int lidb;

				try
				{
					sqlstr =string.Format("SELECT b.coll_year, a.source_id, a.location_id, a.category_id, "+
						"a.detail_id, a.fuel_id, b.act_rate, a.unit_id "+
						"FROM Sources a, ActivityRates b,SourceCategories c "+
						"WHERE a.category_id=c.category_id AND a.source_id=b.source_id AND c.crf_flag=Yes AND b.coll_year={0} "+
						"ORDER BY b.coll_year, a.location_id, a.category_id, "+
						"a.detail_id, a.fuel_id",
						year);
	
					cmd=new OleDbCommand(sqlstr,conn);
					dr=cmd.ExecuteReader();
					while(dr.Read())
					{
						category_id = dr["category_id"].ToString();
						fuel_id = dr["fuel_id"].ToString();
						act_rate = (double)dr["act_rate"];
						activity_rate_unit=(int)dr["unit_id"];
						// 28 is the target unit, labelled GJ in the code; a missing conversion
						// pair gives factor 0.
						ru = 28; //GJ

						fact = tconv[256*activity_rate_unit+ru];
						// Fuel ids shorter than three characters, or whose three-character prefix
						// has no CRF_fuels entry for the category, add nothing.
						if (fuel_id.Length >= 3)
						{
							fuel_type_b = fuel_id.Substring(0,3);
							if (htCatFuelType[category_id + "|" + fuel_type_b] != null)
							{
								fuel_type = (string)htCatFuelType[category_id + "|" + fuel_type_b];
								facv = (double)htCatFuelContrib[category_id + "|" + fuel_type_b];

								// For example, act_rate 500 with conversion factor 0.5 and contrib
								// 0.8 gives arc = 200.
								arc = act_rate * fact * facv;

								ir = (int)htCatRowB[category_id + "|" + fuel_type];

								foreach (DataRow dRow in dsEmisB.Tables[0].Rows)
								{
									 category_idb = (string)dRow[0];
									 fuel_type_idb = (string)dRow[1];
									 lidb = category_idb.Length;
									 // A source in category "1A1a" adds to the rows "1A1a", "1A1"
									 // and "1A" that have the same fuel type, so a parent row
									 // holds the sum of its children.
									 if (category_id.Length >= lidb && category_id.Substring(0,lidb) == category_idb &&  fuel_type == fuel_type_idb)
									 {
											coltoset = "act_rate";
											// The first contribution replaces DBNull and later
											// ones add to it; cells that never match stay DBNull.
											if (dRow[coltoset] == DBNull.Value)
											{
												dRow[coltoset] = arc;
											}
											else
											{
												dRow[coltoset] = (double)dRow[coltoset] + arc;
											}
									 }
								}
							}
						}
					}
				}
				
				catch(Exception ex)
				{
					this.Cursor = Cursors.Default;
					comment = ex.Message;
					MessageBox.Show(comment, "Collecter", MessageBoxButtons.OK);
					// An error returns before the emission pass, leaving the activity sums partial
					// and the pollutant columns empty.
					return;
				}
			}

		    {
				this.Cursor = Cursors.WaitCursor;

				string sqlstr, category_id, pollutant, fuel_id, fuel_type, fuel_type_b;
				double activity_rate, fraction, emission_factor, cf, fc, efc, efcb, fact, facv;
				int emission_unit, crf_bckg_unit, unit_id, activity_unit, ir;

				string category_idb, fuel_type_idb;
				double emission;
				int kfirst;

				string coltoset;
				double valtoset;

				int lidb;

				try
				{
					// Each CalcEmPart row carries its own factors. dRow[pollutant] throws if no
					// column has that pollutant_id, which ends the pass through the catch.
					sqlstr =string.Format("SELECT a.category_id,a.fuel_id,a.pollutant_id, "+ 
						"a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.crf_bckg_unit, a.unit_id, a.activity_unit "+
						"FROM CalcEmPart a,SourceCategories b "+
						"WHERE a.category_id=b.category_id AND b.crf_flag=Yes AND a.crf_bckg_unit>0 "+
						"AND a.coll_year={0} ORDER BY a.category_id,a.pollutant_id",
						year);
	
					cmd=new OleDbCommand(sqlstr,conn);
					dr=cmd.ExecuteReader();
					while(dr.Read())
					{
						category_id = dr["category_id"].ToString();
						fuel_id = dr["fuel_id"].ToString();
						pollutant = dr["pollutant_id"].ToString();
						activity_rate = (double)dr["act_rate"];
						fraction = (double)dr["fraction"];
						emission_factor = (double)dr["em_fact"];
						emission_unit=(int)dr["emission_unit"];
						crf_bckg_unit=(int)dr["crf_bckg_unit"];
						unit_id=(int)dr["unit_id"];
						activity_unit=(int)dr["activity_unit"];

						// fc converts emission_unit to the report unit, and fact converts unit_id
						// to activity_unit.
						fc = tconv[256*emission_unit+crf_bckg_unit];
						fact = tconv[256*unit_id+activity_unit];

						if (fuel_id.Length >= 3)
						{
							fuel_type_b = fuel_id.Substring(0,3);
							if (htCatFuelType[category_id + "|" + fuel_type_b] != null)
							{
								fuel_type = (string)htCatFuelType[category_id + "|" + fuel_type_b];
								facv = (double)htCatFuelContrib[category_id + "|" + fuel_type_b];

								// For example, 1000 * 1 * 2 * 0.001 * 1 * 0.5 gives 1.
								emission = activity_rate * fraction * emission_factor * fc * fact * facv;

								ir = (int)htCatRowB[category_id + "|" + fuel_type];
	
								foreach (DataRow dRow in dsEmisB.Tables[0].Rows)
								{
									 category_idb = (string)dRow[0];
									 fuel_type_idb = (string)dRow[1];
									 lidb = category_idb.Length;
									 if (category_id.Length >= lidb && category_id.Substring(0,lidb) == category_idb &&  fuel_type == fuel_type_idb)
									 {
											coltoset = pollutant;
											if (dRow[coltoset] == DBNull.Value)
											{
												dRow[coltoset] = emission;
											}
											else
											{
												dRow[coltoset] = (double)dRow[coltoset] + emission;
											}
									 }
								}
							}
						}
					}
				}
				
				catch(Exception ex)
				{
					this.Cursor = Cursors.Default;
					comment = ex.Message;
					MessageBox.Show(comment, "Collecter", MessageBoxButtons.OK);
					return;
				}

			
				this.Cursor = Cursors.Default;
			}
		}
		private void OnClose(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Stores the path chosen in the save dialog in the read-only text box; cancelling keeps
		/// the previous path.
		/// </summary>
		private void OnFileName(object sender, System.EventArgs e)
		{			
			string tPath = Directory.GetCurrentDirectory();
			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.Filter = "TXT Files (*.xml)|*.xml";

			if (fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				fName.Text = fileDialog.FileName; 
			}

		}

		private void OnExport(object sender, System.EventArgs e)
		{
			Export();
		}

		/// <summary>
		/// Returns false and writes nothing when no file is chosen or Country_profile is empty;
		/// otherwise it writes the XML and returns true unless reading fails.
		/// </summary>
		private bool Export()
		{
			OleDbCommand cmd=null;
			OleDbDataReader dr=null;
			string comment;

			string yr = year.ToString();

		    if (fName.Text == "")
			{
					MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
					return false;
			}
	
			if (yr == "")
			{
				MessageBox.Show("Select year.", "Collecter", MessageBoxButtons.OK);
				return false;
			}

			int kc;

			try
			{
				comment =string.Format("SELECT COUNT(*) FROM Country_profile");
				cmd=new OleDbCommand(comment, conn);
				dr=cmd.ExecuteReader();
				kc = 0;
				if(dr.Read())
				{
					// A reader that returns no row leaves kc at 0, which counts as an empty
					// profile.
					kc = (int )dr[0];
				}

				dr.Close();

				if (kc == 0)
				{
					MessageBox.Show("Country profile is empty.", "Collecter", MessageBoxButtons.OK);
					return false;
				}
			}

			catch(Exception ex)
			{
				this.Cursor = Cursors.Default;
				comment = ex.Message;
				MessageBox.Show(comment, "Collecter", MessageBoxButtons.OK);
				return false;
			}

			// Creates or overwrites the target file before any data is read.
			StreamWriter outp = new StreamWriter(fName.Text);
			this.Cursor = Cursors.WaitCursor;

			string category_id, variable_uid, measure, unit_uid, category, gas, classification, crf_sec, uni_abbr;
			string fuel_type;

			double val;
			string strval; 
			string colcol;
			int rc;

			DataRow dRow = null;

			string st;

			// One timestamp is taken here and reused as LastModified for every record.
			DateTime dtu = DateTime.UtcNow;
			string modl = dtu.ToString("yyyy-MM-ddTHH:mmm:ss.000");
			
			st = "<?xml version=\"1.0\" encoding=\"WINDOWS-1252\"?>"
				+ "<CRFReporterXML xsi:noNamespaceSchemaLocation=\"http://unfccc.int/resource/ghg/crfreporter3_3.xsd\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" 
				+ "\r\n" 
				+ "<Data>" 
				+ "\r\n";

			outp.Write(st);

			try
			{
				// Only variable definitions with gr_id '1Aa' are exported.
				comment =string.Format("SELECT category_id,variable_uid,measure,unit_uid,category,gas,classification,crf_sec,uni_abbr,fuel_type"+
					" FROM XML_variable_and_unit WHERE gr_id='1Aa' ORDER BY category_id");
				cmd=new OleDbCommand(comment, conn);
				dr=cmd.ExecuteReader();
				while(dr.Read())
				{
					category_id = dr["category_id"].ToString();
					variable_uid = dr["variable_uid"].ToString();
					measure = dr["measure"].ToString();
					unit_uid = dr["unit_uid"].ToString();
					category = dr["category"].ToString();
					gas = dr["gas"].ToString();
					classification = dr["classification"].ToString();
					crf_sec = dr["crf_sec"].ToString();
					uni_abbr = dr["uni_abbr"].ToString();
					fuel_type = dr["fuel_type"].ToString();

					// Definitions whose category and fuel pair has no table row produce no
					// element.
					if (htCatRowB[category_id + "|" + fuel_type] != null)
					{
						rc = (int)htCatRowB[category_id + "|" + fuel_type];
						dRow = dsEmisB.Tables[0].Rows[rc];

						// A gas that matches a pollutant abbreviation selects that pollutant's
						// column; any other gas falls back to the activity rate.
						if (htPoll2B[gas] != null)
						{
							colcol = (string)htPoll2B[gas];
						}
						else
						{
							colcol = "act_rate";
						}
						val = 0;

						// An empty cell is written as 0.
						if (dRow[colcol] != System.DBNull.Value)
						{
							val = (double)dRow[colcol];
						}

						if (colcol == "act_rate")
						{
							// Divides GJ by 1000, so 200000 GJ is written as 200.
							val = val/1000.0;

						}

						// InvariantCulture keeps a dot as the decimal separator whatever the
						// machine locale.
						st = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<Variable UID=\"{0}\" UnitUID=\"{1}\" UnitName=\"{2}\" " +
							"NodePrefix=\"{3}\" Category=\"{4}\" Measure=\"{5}\" Parameter=\"\" Gas=\"{6}\" AWMS=\"\" " +
							"Classification=\"{7}\" Climate=\"\" CountrySpecific=\"\">" +
							"<Record YearName=\"{8}\" DValue=\"{9}\" EFUsed=\"\" MethodApplied=\"\" Comment=\"\" StringValue=\"\" NotationKeys=\"\" " +
							"LastModified=\"{10}\">" +
							"</Record></Variable>" +
							"\r\n",
							variable_uid,unit_uid,uni_abbr,crf_sec,category,measure,gas,classification,yr,val, modl);

						outp.Write(st);

					}
				}
				dr.Close();
			}		
			
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				comment = ex.Message;
				MessageBox.Show(comment, "Collecter", MessageBoxButtons.OK);
				// The file is closed without its closing tags, so an error leaves partial XML on
				// disk.
				outp.Close();
				return false;
			}

			// The closing tags are written only after every definition has been read.
			st = "</Data></CRFReporterXML>" 
				+ "\r\n";
			outp.Write(st);
			outp.Close();
			this.Cursor = Cursors.Default;

			MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
			return true;

		}
		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.ultraGridB = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnFname = new System.Windows.Forms.Button();
			this.fName = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridB)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGridB
			// 
			this.ultraGridB.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGridB.DisplayLayout.Appearance = appearance1;
			this.ultraGridB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridB.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridB.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.ultraGridB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridB.DisplayLayout.GroupByBox.Hidden = true;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridB.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.ultraGridB.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridB.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGridB.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGridB.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.ultraGridB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGridB.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGridB.DisplayLayout.Override.CellAppearance = appearance8;
			this.ultraGridB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridB.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridB.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.ultraGridB.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.ultraGridB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			this.ultraGridB.DisplayLayout.Override.RowAppearance = appearance11;
			this.ultraGridB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGridB.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.ultraGridB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGridB.Location = new System.Drawing.Point(12, 41);
			this.ultraGridB.Name = "ultraGridB";
			this.ultraGridB.Size = new System.Drawing.Size(368, 436);
			this.ultraGridB.TabIndex = 129;
			this.ultraGridB.Text = "ultraGrid1";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(669, 502);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(63, 23);
			this.btnCancel.TabIndex = 130;
			this.btnCancel.Text = "Close";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnClose);
			// 
			// btnExport
			// 
			this.btnExport.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnExport.Location = new System.Drawing.Point(656, 10);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(75, 23);
			this.btnExport.TabIndex = 139;
			this.btnExport.Text = "Export";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.OnExport);
			// 
			// btnFname
			// 
			this.btnFname.Location = new System.Drawing.Point(206, 10);
			this.btnFname.Name = "btnFname";
			this.btnFname.Size = new System.Drawing.Size(76, 23);
			this.btnFname.TabIndex = 138;
			this.btnFname.Text = "File name";
			this.btnFname.UseVisualStyleBackColor = true;
			this.btnFname.Click += new System.EventHandler(this.OnFileName);
			// 
			// fName
			// 
			this.fName.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.fName.Location = new System.Drawing.Point(289, 12);
			this.fName.Name = "fName";
			this.fName.ReadOnly = true;
			this.fName.Size = new System.Drawing.Size(361, 20);
			this.fName.TabIndex = 137;
			// 
			// EmCRFB
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(743, 532);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnFname);
			this.Controls.Add(this.fName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.ultraGridB);
			this.Name = "EmCRFB";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CRF Background data Report";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
