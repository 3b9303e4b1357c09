/*
 * Copies two dBase files, COP_ACT and COP_EF, from a chosen folder into the staging tables CopAct
 * and CopEF on the shared Globals.conn database. It then turns the staged rows into Sources,
 * ActivityRates, Technologies, EmissionFactors and SelectTechnologies rows for the year picked in
 * the combo. OnLoad fills the year combo and builds htPollutant. OnSelectDirectory sets dirName,
 * and the import button runs ImportCOP in fixed phases: stage, create sources, write activity,
 * create technologies, then emission factors and fractions. Later phases read rows, and the
 * htTechId map, that earlier phases wrote, so the phase order must be kept.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace CollecterIII
{
	/// <summary>
	/// Imports the COPERT activity and emission factor files for a selected year.
	/// </summary>
	public class ImportCOPERT : System.Windows.Forms.Form
	{
		private OleDbConnection conn = Globals.conn;
		private string path;
		/// <summary>
		/// Backs the year combo: one table "Years" with a single Int32 column, Collection_Year.
		/// OnLoad creates it, so FillYearCombo must not run before OnLoad.
		/// </summary>
		private DataSet dsYears;
		private DataRow drow;
		private int Sel_Year;
		private System.IO.Stream myStream;
		/// <summary>
		/// Maps the last three characters of each pollutant_id to the full id, or the whole id when
		/// it has three characters or fewer. For example "EM_NOX" is stored under "NOX" and "CO"
		/// under "CO".
		/// </summary>
		private System.Collections.Hashtable htPollutant;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button ImpCOPERT;
		private System.Windows.Forms.Button Close;
		private System.Windows.Forms.TextBox dirName;
		private System.Windows.Forms.Button OnSelDir;
		private Infragistics.Win.UltraWinGrid.UltraCombo comboYearCOPERT;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		public ImportCOPERT()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Holds the folder of the running program's main module.
			path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		}

		private void OnExit(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Shows a wait cursor while the import runs. ImportCOP reports its own errors and success
		/// in message boxes, and its return value is not used here.
		/// </summary>
		private void OnImportCOPERT(object sender, System.EventArgs e)
		{

			this.Cursor = Cursors.WaitCursor;
			ImportCOP();
			this.Cursor = Cursors.Default;
		}
		private void OnFinishImport(object sender, System.EventArgs e)
		{
			// base.Close() is needed because the button field named Close hides Form.Close inside
			// this class.
			base.Close();
		}

		/// <summary>
		/// The browser starts at the process's current directory. The dialog result is not checked,
		/// so on Cancel SelectedPath keeps that starting folder and dirName is set to it. A missing
		/// file only produces a warning; dirName is updated anyway and the import can still be
		/// started.
		/// </summary>
		private void OnSelectDirectory(object sender, System.EventArgs e)
		{
			string path = Directory.GetCurrentDirectory();
			System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			string selFolder;
			folderBrowser.SelectedPath = path;
			folderBrowser.ShowNewFolderButton = false;
			folderBrowser.ShowDialog();
			selFolder = folderBrowser.SelectedPath.ToString();

			// The Jet dBase provider later opens this folder as the database, so these file names
			// become the COP_ACT and COP_EF table names in ImportCOP.
			string selFileAct	= selFolder + @"\COP_ACT.dbf";
			string selFileEF	= selFolder + @"\COP_EF.dbf";
			
			this.dirName.Text = selFolder;
			if(!File.Exists(selFileAct) || !File.Exists(selFileEF))
			{
				MessageBox.Show("Not all COPERT files(COP_ACT.DBF & COP_EF.DBF) are in selected directory");
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			OleDbConnection conn = Globals.conn;


			// The table and its column must exist before the combo is bound and before
			// FillYearCombo adds rows.
			this.dsYears = new DataSet("Coll_Years");
			this.dsYears.Tables.Add("Years");
			this.dsYears.Tables[0].Columns.Add("Collection_Year",System.Type.GetType("System.Int32"));

			this.comboYearCOPERT.DataSource = this.dsYears;
			
			FillYearCombo();
			string path = Directory.GetCurrentDirectory();
			// dirName defaults to the current directory, so an import can run without choosing a
			// folder first.
			this.dirName.Text = path;

			this.htPollutant = new Hashtable();
			try
			{
				string poll;
				string plPoll;
				// Rows come in pollutant_id order. When two ids share the same last three
				// characters, the later id overwrites the earlier one in the map. If an error
				// occurs, it is shown and the form stays open with whatever part of the map was
				// built.
				string sqlstr = string.Format("SELECT pollutant_id FROM Pollutants ORDER BY pollutant_id");
				cmd = new OleDbCommand(sqlstr,conn);
				reader = cmd.ExecuteReader();
				while(reader.Read())
				{
					poll = reader["pollutant_id"].ToString();
					plPoll = poll;
					int lenPoll = poll.Length;
					if(lenPoll > 3)
					{
						plPoll = poll.Substring(lenPoll-3);
					}
					htPollutant[plPoll] = poll;
				}
				reader.Close();
			}
			catch(System.Exception error)
			{
				string message = error.Message;
				MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
			}
		}	

		/// <summary>
		/// Refills the year table, newest first, and selects the first row, which is the most
		/// recent year. With no Years rows, Rows[0] throws and the method returns false without a
		/// message. The combo value then stays null and ImportCOP returns early. OnLoad ignores the
		/// result.
		/// </summary>
		private bool FillYearCombo()
		{
			OleDbConnection conn = Globals.conn;
			OleDbCommand cmd = null;
			OleDbDataReader reader = null;
			string sqlstr = null;

			this.dsYears.Tables["Years"].Clear();
			try
			{
				sqlstr = "SELECT Coll_Year as c_year FROM Years ORDER BY Coll_Year DESC";
				cmd = new OleDbCommand(sqlstr,conn);
				reader = cmd.ExecuteReader();
				while(reader.Read())
				{
					// Sel_Year only ever holds the year of the last row read.
					Sel_Year = Convert.ToInt32(reader["c_year"]);
					drow = dsYears.Tables["Years"].NewRow();
					drow["Collection_Year"] = Sel_Year;
					dsYears.Tables["Years"].Rows.Add(drow);
				}
				reader.Close();
				this.comboYearCOPERT.ValueMember = "Collection_Year";
				this.comboYearCOPERT.DisplayMember = "Collection_Year";
				this.comboYearCOPERT.ActiveRow = comboYearCOPERT.Rows[0];
			}
			catch(System.Exception error)
			{
				string message = error.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// OLE DB binds "?" placeholders by position, not by name. Values must therefore be passed
		/// in the same order as the placeholders appear in sqlstr. AddWithValue picks the parameter
		/// type from each value's .NET type.
		/// </summary>
		private static OleDbCommand CreateCommand(string sqlstr, OleDbConnection connection, params object[] values)
		{
			OleDbCommand command = new OleDbCommand(sqlstr, connection);
			foreach(object value in values)
			{
				command.Parameters.AddWithValue("?", value);
			}
			return command;
		}

		/// <summary>
		/// Returns true without importing when no folder or no year is set. It returns false after
		/// showing the message when the dBase folder cannot be opened or a phase throws, and true
		/// after the success message.
		/// </summary>
		private bool ImportCOP()
		{
			OleDbConnection conn = Globals.conn;
			int colYear;
			if(this.dirName.Text == "")
			{
				return true;
			}
			if(this.comboYearCOPERT.Value == null)
			{
				return true;
			}
			// The cast holds because the combo's value member is the Int32 Collection_Year column.
			colYear = (int)this.comboYearCOPERT.Value;
			// With the dBase III extended property, Data Source is a folder and each .dbf file in
			// it is a table.
			string connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+dirName.Text+";Extended Properties=dBase III";
			OleDbConnection conndb;
			try
			{
				conndb = new OleDbConnection(connectionstring);
				conndb.Open();	
			}
			catch(System.Exception error)
			{
				string message = error.Message;
				MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
				return (false);
			}
			OleDbCommand cmd			= null;
			OleDbDataReader reader		= null;
			OleDbDataReader readerS		= null;
			OleDbCommand selectCmd		= null;
			OleDbDataReader selectRdr	= null;
			int RecNo					= 0;
			string strText				= "";
			string sqlCalc				= "";
			string dbf1extractquery		= "";
			string fuel;
			string rubric;
			string snap;
			string strTon;
			double ton;
			string dTon; 
			string sqlstr;
			//*** first clear CopAct and CopEF ***
			try
			{
				// Both staging tables are emptied first, so CopAct and CopEF hold only the rows of
				// this run.
				sqlstr = string.Format("DELETE FROM CopAct");
				cmd		= new OleDbCommand(sqlstr, conn);
				cmd.ExecuteNonQuery();
				sqlstr = string.Format("DELETE FROM CopEF");
				cmd		= new OleDbCommand(sqlstr, conn);
				cmd.ExecuteNonQuery();
				dbf1extractquery = "SELECT fuel,rubric,snap,ton FROM COP_ACT";
				cmd		= new OleDbCommand(dbf1extractquery, conndb);
				reader	= cmd.ExecuteReader();
				while(reader.Read())
				{		
					fuel			= reader["fuel"].ToString();
					rubric			= reader["rubric"].ToString();
					snap			= reader["snap"].ToString();
					strTon			= reader["ton"].ToString();
					// When parsing fails, TryParse sets ton to 0, so that row is staged with zero
					// activity. Numbers are written into the SQL text through Globals.Format,
					// while the string fields are bound as parameters.
					double.TryParse(strTon, out ton);
					dTon			= Globals.Format(ton);
					sqlstr = string.Format("INSERT INTO CopAct (snap_id,fuel_id,spl_id,act_rate) VALUES (?,?,?,{0})", dTon);
					cmd		= CreateCommand(sqlstr, conn, snap, fuel, rubric);
					cmd.ExecuteNonQuery();
				}
				reader.Close();
				dbf1extractquery = "SELECT fuel,rubric,snap,codpol,ef_ton,ef_mass FROM COP_EF";
				string codpol;
				string strEF;
				double ef;
				string dEF; 
				string unitsym;
				cmd		= new OleDbCommand(dbf1extractquery, conndb);
				reader	= cmd.ExecuteReader();
				while(reader.Read())
				{
					fuel			= reader["fuel"].ToString();
					rubric			= reader["rubric"].ToString();
					snap			= reader["snap"].ToString();
					codpol			= reader["codpol"].ToString();
					strEF			= reader["ef_ton"].ToString();
					unitsym			= reader["ef_mass"].ToString();
					// As with activity, an unparseable ef_ton value is staged as 0.
					double.TryParse(strEF, out ef);
					dEF				= Globals.Format(ef);
					sqlstr = string.Format("INSERT INTO CopEF (snap_id,fuel_id,spl_id,pollutant_id,em_fact,unit_symbol) VALUES (?,?,?,?,{0},?)",dEF);
					cmd		= CreateCommand(sqlstr, conn, snap, fuel, rubric, codpol, unitsym);
					cmd.ExecuteNonQuery();
				}
				reader.Close();
			}
			catch(System.Exception error)
			{
				string message = error.Message;
				MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
				return (false);
			}
			//***** behandelen ***
			Hashtable htTechId = new Hashtable();
			try
			{
				string location;
				//LOCATION BEPALEN
				sqlstr = string.Format("SELECT texts FROM Strings WHERE name='CC'");
				selectCmd		= new OleDbCommand(sqlstr, conn);
				readerS			= selectCmd.ExecuteReader();
				location		= "";
				if(readerS.Read())
				{
					location = readerS["texts"].ToString();
				}
				readerS.Close();
				//EERST SOURCES
				sqlstr = string.Format("SELECT DISTINCT snap_id,fuel_id FROM CopAct");
				selectCmd		= new OleDbCommand(sqlstr, conn);
				selectRdr		= selectCmd.ExecuteReader();
				while(selectRdr.Read())
				{
					snap = selectRdr["snap_id"].ToString();
					fuel = selectRdr["fuel_id"].ToString();
					sqlstr = "SELECT category_id FROM NFR2SNAP_link WHERE detail_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, snap);
					readerS			= selectCmd.ExecuteReader();
					string nfr		= "";
					if(readerS.Read())
					{
						nfr = readerS["category_id"].ToString();
					}
					readerS.Close();
					sqlstr = "SELECT COUNT(*) FROM Sources WHERE location_id=? AND category_id=? AND detail_id=? AND fuel_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, location, nfr, snap, fuel);
					readerS			= selectCmd.ExecuteReader();
					readerS.Read();
					RecNo = (int)readerS[0];
					readerS.Close();
					if(RecNo == 0)
					{
						sqlstr = string.Format("INSERT INTO Sources(location_id,category_id,detail_id,fuel_id,unit_id,comment) VALUES(?,?,?,?,{0},'{1}')",28,"Import from COPERT");
						cmd		= CreateCommand(sqlstr, conn, location, nfr, snap, fuel);
						cmd.ExecuteNonQuery();
					}
				}
				selectRdr.Close();
				//behandel eerst activitydata
				sqlstr = string.Format("SELECT snap_id,fuel_id,sum(act_rate) AS act_rate FROM CopAct GROUP BY snap_id,fuel_id");
				selectCmd		= new OleDbCommand(sqlstr, conn);
				selectRdr		= selectCmd.ExecuteReader();
				while(selectRdr.Read())
				{
					snap = selectRdr["snap_id"].ToString();
					fuel = selectRdr["fuel_id"].ToString();
					ton = (double)selectRdr["act_rate"];
					sqlstr = "SELECT category_id FROM NFR2SNAP_link WHERE detail_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, snap);
					readerS			= selectCmd.ExecuteReader();
					string nfr		= "";
					if(readerS.Read())
					{
						nfr = readerS["category_id"].ToString();
					}
					readerS.Close();
					sqlstr = "SELECT source_id FROM Sources WHERE location_id=? AND category_id=? AND detail_id=? AND fuel_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, location, nfr, snap, fuel);
					readerS			= selectCmd.ExecuteReader();	
					int sourceId = 0;
					if(readerS.Read())
					{
						sourceId = (int)readerS["source_id"];
					}
					readerS.Close();

					sqlstr = "SELECT  fuel_lhv FROM Fuels WHERE fuel_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, fuel);
					readerS			= selectCmd.ExecuteReader();	
					double lhv = 0;
					if(readerS.Read() && readerS["fuel_lhv"] != System.DBNull.Value)
					{
						lhv = (double)readerS["fuel_lhv"];
					}
					readerS.Close();

					ton = ton * lhv;
					dTon = Globals.Format(ton);
					sqlstr = string.Format("DELETE FROM ActivityRates WHERE source_id={0} AND coll_year ={1}",sourceId,colYear);
					selectCmd		= new OleDbCommand(sqlstr, conn);
					selectCmd.ExecuteNonQuery();
					sqlstr = string.Format("DELETE FROM SelectTechnologies WHERE source_id={0} AND coll_year ={1}",sourceId,colYear);
					selectCmd		= new OleDbCommand(sqlstr, conn);
					selectCmd.ExecuteNonQuery();
					sqlstr = string.Format("INSERT INTO ActivityRates(source_id,coll_year,act_rate,notation_key,comment) VALUES({0},{1},{2},'{3}','{4}')",sourceId,colYear,dTon,"","Import from COPERT");
					selectCmd		= new OleDbCommand(sqlstr, conn);
					selectCmd.ExecuteNonQuery();
				}
				selectRdr.Close();

				// Adds one technology for each distinct fuel/rubric/snap combination in CopEF. The
				// lookup key sqlCalc is built from the raw rubric before an empty rubric is
				// replaced by "---". This lets later phases, which use the raw spl_id, find the
				// key.
				sqlstr = string.Format("SELECT DISTINCT snap_id,fuel_id,spl_id FROM CopEF");
				selectCmd		= new OleDbCommand(sqlstr, conn);
				selectRdr		= selectCmd.ExecuteReader();
				string[] tmpId;
				while(selectRdr.Read())
				{
					snap = selectRdr["snap_id"].ToString();
					fuel = selectRdr["fuel_id"].ToString();
					rubric = selectRdr["spl_id"].ToString();
					sqlstr = "SELECT category_id FROM NFR2SNAP_link WHERE detail_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, snap);
					readerS			= selectCmd.ExecuteReader();
					string nfr		= "";
					if(readerS.Read())
					{
						nfr = readerS["category_id"].ToString();
					}
					readerS.Close();
					tmpId = new string[5];
					tmpId[0] = fuel;
					tmpId[1] = "|";
					tmpId[2] = rubric;
					tmpId[3] = "|";
					tmpId[4] = snap;
					sqlCalc = string.Concat(tmpId);
					if(rubric == "")
					{
						rubric = "---";
					}
					tmpId = new string[5];
					tmpId[0] = nfr;
					tmpId[1] = "_";
					tmpId[2] = fuel;
					tmpId[3] = "_";
					tmpId[4] = rubric;
					strText = string.Concat(tmpId);
					// MAX on the code prefix finds the highest existing sequence. Its last four
					// characters are parsed and 1 is added. For example, if "1A1_F1_R_0007"
					// exists, the new code is "1A1_F1_R_0008"; with no match it is "_0001". A
					// suffix that does not parse becomes 0 and then 1. Each run adds a new
					// technology rather than reusing an old one.
					sqlstr = "SELECT MAX(technology_code) FROM technologies WHERE technology_code LIKE ?";
					selectCmd		= CreateCommand(sqlstr, conn, strText + "%");
					readerS			= selectCmd.ExecuteReader();
					string MaxTecCode = "";
					if(readerS.Read())
					{
						MaxTecCode = readerS[0].ToString();
					}
					readerS.Close();
					int highestTec = 1;
					if(MaxTecCode != "")
					{
						int len = MaxTecCode.Length;
						string tmpMax = MaxTecCode.Substring(len-4);
						int.TryParse(tmpMax, out highestTec);
						highestTec+=1;
					}
					strText = String.Format("{0}_{1}",strText,highestTec.ToString("D4"));
					sqlstr = string.Format("INSERT INTO Technologies(technology_code, technology_name,activity_unit,comment) VALUES(?,'{0}',{1},'{2}')","",28,"Import from COPERT");
					selectCmd		= CreateCommand(sqlstr, conn, strText);
					selectCmd.ExecuteNonQuery();
					// Later phases turn "fuel|rubric|snap" into the technology code through this
					// map. A CopAct combination that is absent from CopEF finds null here, which
					// is then bound as DBNull, matches nothing and leaves techId at 0.
					htTechId[sqlCalc] = strText;
				}
				selectRdr.Close();
				// For each staged factor, this step resolves the technology through htTechId and
				// the unit through Units.unit_symbol, using 0 when the unit is not found. A row is
				// inserted only when its pollutant code is a key in htPollutant. That short code
				// is replaced by the full pollutant_id, for example "NOX" becomes "EM_NOX".
				sqlstr = string.Format("SELECT snap_id,fuel_id,spl_id,pollutant_id,em_fact,unit_symbol FROM CopEF");
				selectCmd		= new OleDbCommand(sqlstr, conn);
				selectRdr		= selectCmd.ExecuteReader();
				int techId;
				string poll;
				double ef;
				string strEF;
				string unitsym;
				while(selectRdr.Read())
				{
					snap = selectRdr["snap_id"].ToString();
					fuel = selectRdr["fuel_id"].ToString();
					rubric = selectRdr["spl_id"].ToString();
					poll = selectRdr["pollutant_id"].ToString();
					ef = (double)selectRdr["em_fact"];
					unitsym = selectRdr["unit_symbol"].ToString();
					sqlstr = "SELECT category_id FROM NFR2SNAP_link WHERE detail_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, snap);
					readerS			= selectCmd.ExecuteReader();
					string nfr		= "";
					if(readerS.Read())
					{
						nfr = readerS["category_id"].ToString();
					}
					readerS.Close();
					tmpId = new string[5];
					tmpId[0] = fuel;
					tmpId[1] = "|";
					tmpId[2] = rubric;
					tmpId[3] = "|";
					tmpId[4] = snap;
					sqlCalc = string.Concat(tmpId);
					strText = (string)htTechId[sqlCalc];
					sqlstr = "SELECT technology_id FROM Technologies WHERE  technology_code=?";
					selectCmd		= CreateCommand(sqlstr, conn, (object)strText ?? System.DBNull.Value);
					readerS			= selectCmd.ExecuteReader();
					techId = 0;
					if(readerS.Read())
					{
						techId = (int)readerS[0];
					}
					readerS.Close();
					strEF = Globals.Format(ef);
					sqlstr = "SELECT unit_id FROM Units WHERE  unit_symbol=?";
					selectCmd		= CreateCommand(sqlstr, conn, unitsym);
					readerS			= selectCmd.ExecuteReader();
					int unitId = 0;
					if(readerS.Read())
					{
						unitId = (int)readerS[0];
					}
					readerS.Close();
					if (htPollutant[poll] != null)
					{
						poll = (string)htPollutant[poll];
						sqlstr = string.Format("INSERT INTO EmissionFactors(technology_id, pollutant_id,em_fact,emission_unit,notation_key,activity_unit,comment) VALUES({0},?,{1},'{2}','{3}',28,'{4}')",techId,strEF, unitId, "", "Import from COPERT");
						selectCmd		= CreateCommand(sqlstr, conn, poll);
						selectCmd.ExecuteNonQuery();
					}
				}
				selectRdr.Close();

				//*** nu activity
				sqlstr = string.Format("SELECT snap_id,fuel_id,spl_id,act_rate FROM CopAct");
				selectCmd		= new OleDbCommand(sqlstr, conn);
				selectRdr		= selectCmd.ExecuteReader();
				while(selectRdr.Read())
				{
					snap = selectRdr["snap_id"].ToString();
					fuel = selectRdr["fuel_id"].ToString();
					rubric = selectRdr["spl_id"].ToString();
					ton = (double)selectRdr["act_rate"];
					sqlstr = "SELECT category_id FROM NFR2SNAP_link WHERE detail_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, snap);
					readerS			= selectCmd.ExecuteReader();
					string nfr		= "";
					if(readerS.Read())
					{
						nfr = readerS["category_id"].ToString();
					}
					readerS.Close();
					sqlstr = "SELECT source_id FROM Sources WHERE location_id=? AND category_id=? AND detail_id=? AND fuel_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, location, nfr, snap, fuel);
					readerS			= selectCmd.ExecuteReader();	
					int sourceId = 0;
					if(readerS.Read())
					{
						sourceId = (int)readerS["source_id"];
					}
					readerS.Close();
					tmpId = new string[5];
					tmpId[0] = fuel;
					tmpId[1] = "|";
					tmpId[2] = rubric;
					tmpId[3] = "|";
					tmpId[4] = snap;
					sqlCalc = string.Concat(tmpId);
					strText = (string)htTechId[sqlCalc];
					sqlstr = "SELECT technology_id FROM Technologies WHERE  technology_code=?";
					selectCmd		= CreateCommand(sqlstr, conn, (object)strText ?? System.DBNull.Value);
					readerS			= selectCmd.ExecuteReader();
					techId = 0;
					if(readerS.Read())
					{
						techId = (int)readerS[0];
					}
					readerS.Close();


					sqlstr = "SELECT  fuel_lhv FROM Fuels WHERE fuel_id=?";
					selectCmd		= CreateCommand(sqlstr, conn, fuel);
					readerS			= selectCmd.ExecuteReader();	
					double lhv = 0;
					if(readerS.Read() && readerS["fuel_lhv"] != System.DBNull.Value)
					{
						lhv = (double)readerS["fuel_lhv"];
					}
					readerS.Close();

					ton = ton * lhv;

					// This reads back the total that the activity phase stored for the same source
					// and year, so that phase must run first.
					sqlstr = string.Format("SELECT sum(act_rate) AS act_rate FROM ActivityRates  WHERE source_id={0} AND coll_year ={1}",sourceId,colYear);
					selectCmd		= new OleDbCommand(sqlstr, conn);
					readerS			= selectCmd.ExecuteReader();
					double tmpAct = 0;
					if(readerS.Read())
					{
						tmpAct = (double)readerS["act_rate"];
					}
					readerS.Close();
					double fraction = 0;
					if(tmpAct != 0)
					{
						fraction = ton / tmpAct;
					}
					string strFraction = Globals.Format(fraction);

					sqlstr = string.Format("INSERT INTO SelectTechnologies(source_id,coll_year,technology_id,fraction,comment) VALUES({0},{1},{2},{3},'{4}')",sourceId,colYear,techId,strFraction, "Import from COPERT");
					selectCmd		= new OleDbCommand(sqlstr, conn);
					selectCmd.ExecuteNonQuery();
				}
				selectRdr.Close();
			}
			catch(System.Exception e)
			{
				string message = e.Message;
				MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
				return (false);
			}
			// Shown only after every phase has finished without an exception.
			MessageBox.Show("Import of COPERT data was successfull", "IMPORT COPERT", MessageBoxButtons.OK);
			return (true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container before the base form releases its own
			// resources.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. It wires the three buttons to OnSelectDirectory, OnImportCOPERT and
		/// OnFinishImport, and Load to OnLoad. dirName is read-only, so only OnLoad and
		/// OnSelectDirectory change it.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCOPERT));
			this.ImpCOPERT = new System.Windows.Forms.Button();
			this.Close = new System.Windows.Forms.Button();
			this.dirName = new System.Windows.Forms.TextBox();
			this.OnSelDir = new System.Windows.Forms.Button();
			this.comboYearCOPERT = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.comboYearCOPERT)).BeginInit();
			this.SuspendLayout();
			// 
			// ImpCOPERT
			// 
			this.ImpCOPERT.Location = new System.Drawing.Point(162, 75);
			this.ImpCOPERT.Name = "ImpCOPERT";
			this.ImpCOPERT.Size = new System.Drawing.Size(101, 23);
			this.ImpCOPERT.TabIndex = 3;
			this.ImpCOPERT.Text = "Start import";
			this.ImpCOPERT.UseVisualStyleBackColor = true;
			this.ImpCOPERT.Click += new System.EventHandler(this.OnImportCOPERT);
			// 
			// Close
			// 
			this.Close.Location = new System.Drawing.Point(288, 75);
			this.Close.Name = "Close";
			this.Close.Size = new System.Drawing.Size(115, 23);
			this.Close.TabIndex = 4;
			this.Close.Text = "Cancel";
			this.Close.UseVisualStyleBackColor = true;
			this.Close.Click += new System.EventHandler(this.OnFinishImport);
			// 
			// dirName
			// 
			this.dirName.Location = new System.Drawing.Point(13, 49);
			this.dirName.Name = "dirName";
			this.dirName.ReadOnly = true;
			this.dirName.Size = new System.Drawing.Size(390, 20);
			this.dirName.TabIndex = 5;
			// 
			// OnSelDir
			// 
			this.OnSelDir.Location = new System.Drawing.Point(13, 75);
			this.OnSelDir.Name = "OnSelDir";
			this.OnSelDir.Size = new System.Drawing.Size(107, 23);
			this.OnSelDir.TabIndex = 2;
			this.OnSelDir.Text = "Select Directory";
			this.OnSelDir.UseVisualStyleBackColor = true;
			this.OnSelDir.Click += new System.EventHandler(this.OnSelectDirectory);
			// 
			// comboYearCOPERT
			// 
			this.comboYearCOPERT.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.comboYearCOPERT.DisplayLayout.Appearance = appearance1;
			this.comboYearCOPERT.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.comboYearCOPERT.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.comboYearCOPERT.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.comboYearCOPERT.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.comboYearCOPERT.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.comboYearCOPERT.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.comboYearCOPERT.DisplayLayout.MaxColScrollRegions = 1;
			this.comboYearCOPERT.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.comboYearCOPERT.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.comboYearCOPERT.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.comboYearCOPERT.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.comboYearCOPERT.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			this.comboYearCOPERT.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.comboYearCOPERT.DisplayLayout.Override.CellAppearance = appearance8;
			this.comboYearCOPERT.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.comboYearCOPERT.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			this.comboYearCOPERT.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.comboYearCOPERT.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.comboYearCOPERT.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.comboYearCOPERT.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			this.comboYearCOPERT.DisplayLayout.Override.RowAppearance = appearance11;
			this.comboYearCOPERT.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.comboYearCOPERT.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.comboYearCOPERT.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.comboYearCOPERT.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.comboYearCOPERT.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.comboYearCOPERT.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
			this.comboYearCOPERT.Location = new System.Drawing.Point(286, 7);
			this.comboYearCOPERT.Name = "comboYearCOPERT";
			this.comboYearCOPERT.Size = new System.Drawing.Size(117, 22);
			this.comboYearCOPERT.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(161, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(109, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select Year for Import";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(392, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Select Directory including COP_ACT.DBF and COP_EF.DBF COPERT export files";
			// 
			// ImportCOPERT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(407, 105);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboYearCOPERT);
			this.Controls.Add(this.OnSelDir);
			this.Controls.Add(this.dirName);
			this.Controls.Add(this.Close);
			this.Controls.Add(this.ImpCOPERT);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportCOPERT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import COPERT";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.comboYearCOPERT)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
