/*
 * Shows, for one collection year, the emissions summed by detail code (Detail_ID) and pollutant in
 * a grid, and saves or copies them. On load the form builds a table with four fixed text columns
 * and one numeric column per pollutant, one row per distinct detail code, a unit-conversion table
 * and the year list. Choosing a year runs CalcEmisSNAP, which clears the pollutant cells and sums
 * activity rate × fraction × emission factor × two unit factors into them. Picking pollutants
 * rebuilds the table with only those columns through OnReloadData, which recalculates at once;
 * tconv, htPollutant, htSelPollutants, SelPol_flag and HideZer_flag carry state between these
 * steps. Saving writes a semicolon text file or an Excel sheet, chosen by the file's extension.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;


namespace CollecterIII
{
	
	/// <summary>
	/// Form for the detail-level emission grid; all work happens in event handlers wired in
	/// InitializeComponent, with OnLoad preparing the tables the other handlers use.
	/// </summary>
	public class EmSNAP : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared connection taken once when the form is built; every query here runs on it, and
		/// this form never opens or closes it, so it must already be open.
		/// </summary>
		OleDbConnection conn=Globals.conn;
		/// <summary>
		/// Bound to ultraGridES; OnReloadData replaces it wholesale with a new DataSet.
		/// </summary>
		private System.Data.DataSet dsEmis;
		/// <summary>
		/// Source of yearCombo; filled once in OnLoad and left as is on reload.
		/// </summary>
		private System.Data.DataSet dsYear;
		private System.Windows.Forms.Button CloseBtn;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridES;
		private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
		/// <summary>
		/// Newest collection year found by the year query; CalcEmisSNAP reads the combo's value
		/// into a local instead.
		/// </summary>
		private int year;
		/// <summary>
		/// Unit conversion factors indexed by 256*from+to, so it covers unit ids 0 to 255 on each
		/// side; for example from 3 to 5 is entry 773. Pairs not listed in UnitConversion stay 0,
		/// which makes any emission using them come out as 0.
		/// </summary>
		double[] tconv=new double[256*256];
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox fName;
		/// <summary>
		/// Path chosen in OnSaveToFile; OnSave and OnExcelExport read it rather than taking a
		/// parameter, so it must be set before they run.
		/// </summary>
		private string fiName;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		/// <summary>
		/// True once the user has confirmed a pollutant selection; from then on only pollutants in
		/// htSelPollutants get columns and sums.
		/// </summary>
		private bool SelPol_flag;
		private bool SelCat_flag;
		private Hashtable htSNAP;
		/// <summary>
		/// Maps a pollutant id to its caption text "abbreviation [unit]"; rebuilt together with the
		/// column set.
		/// </summary>
		private Hashtable htPollutant;
		/// <summary>
		/// Filled by the SelPollutants dialog; a pollutant counts as selected when its id maps to a
		/// non-null string.
		/// </summary>
		private Hashtable htSelPollutants;
		private Hashtable htSelCategory;

		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.TextBox SNAPBox;
		private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
		/// <summary>
		/// Set while the "Non zero rows" option is active, so each recalculation hides empty rows
		/// again.
		/// </summary>
		private bool HideZer_flag;

		private System.ComponentModel.IContainer components = null;

		public EmSNAP()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}		

		private void OnLoad(object sender, System.EventArgs e)
		{
			int i;
			OleDbCommand command=null;
			OleDbDataReader reader=null;
			// Overrides the designer's EditAndSelectText so a click selects whole rows, which the
			// Copy menu item relies on.
			ultraGridES.DisplayLayout.Override.CellClickAction=CellClickAction.RowSelect;

			// On first load every pollutant gets a column; htSelPollutants has not been set yet
			// and must not be read.
			SelPol_flag=false;

			// The first four columns are fixed text columns; CalcEmisSNAP, HideZer and OnSave
			// treat index 4 onward as pollutant values.
			dsEmis=new DataSet("Emissions");			
			dsEmis.Tables.Add("Emissions");			
			dsEmis.Tables[0].Columns.Add("SNAP_id", Type.GetType("System.String"));		
			dsEmis.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));	
			dsEmis.Tables[0].Columns.Add("nfr_category_id", Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("name", Type.GetType("System.String"));
			dsYear=new DataSet("Years");
			dsYear.Tables.Add("Years");
			dsYear.Tables[0].Columns.Add("Year", Type.GetType("System.Int32"));
			yearCombo.DataSource=dsYear;	

			string strSQL;
			DataRow dr=null;
	
			SNAPBox.Text="Emissions by SNAP codes(Details)";

			try
			{
				//------  Conversional table 
				for(i=0; i<65536; i++)
				{
					tconv[i]=0;
				}
			
			

				// Every unit converts to itself with factor 1; rows from UnitConversion, read
				// next, can overwrite any entry including these.
				for(i=0; i<256; i++)
				{
					tconv[256*i+i]=1;
				}

				strSQL="SELECT unit_in,unit_out,factor FROM UnitConversion";
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();
				while(reader.Read())  
				{
					// The casts require non-null integer and double fields; a null throws and the
					// catch below abandons the whole load.
					int unit_in=(int)(reader["unit_in"]);
					int unit_out=(int)(reader["unit_out"]);
					double factor=(double)(reader["factor"]);	
					tconv[256*unit_in+unit_out]=factor;
				}
				reader.Close();


				htPollutant= new Hashtable();		
				// Pollutant columns are added in the order of characters 4 to 6 of the id (MID is
				// 1-based), and each column's key is the pollutant id, which CalcEmisSNAP uses to
				// address cells.
				strSQL=string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " + 
					" Pollutants a,Units b WHERE a.reporting_unit = b.unit_id "  + 
					" ORDER BY MID(pollutant_id,4,3)");
				command=new OleDbCommand(strSQL,conn);
				reader=command.ExecuteReader();
				while(reader.Read())
				{
					string pol_id= reader["pollutant_id"].ToString();

					if(SelPol_flag)
					{
						string xxx=(string)htSelPollutants[pol_id];				
						if(xxx==null) continue;
					}			

					string pol_abb= reader["pollutant_Abbreviation"].ToString();
					string pol_u=reader["unit_symbol"].ToString();
					string cName= pol_id;
					htPollutant[pol_id]= string.Format("{0} [{1}]",pol_abb,pol_u);
					dsEmis.Tables[0].Columns.Add(cName, Type.GetType("System.Double"));					
					
				}
				reader.Close();

				// The join keeps only sources whose category exists, and LEN>4 keeps only detail
				// codes longer than four characters, the same cut CalcEmisSNAP makes before
				// matching rows.
				strSQL="SELECT a.Category_ID,a.NFR_Name,a.NFR_Category_ID,b.Detail_ID FROM " + 
					" SourceCategories a,Sources b WHERE a.Category_ID = b.category_id AND LEN(b.Detail_ID)>4" +
					" ORDER BY b.Detail_ID" ;
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();


				string cID,catN,nCatK,SNAP_Id="",SNAP_Name;
				int count=0;
				while(reader.Read())
				{				
					
					cID= reader["Category_ID"].ToString();
					catN=reader["NFR_Name"].ToString();
					nCatK=reader["NFR_category_ID"].ToString();
					SNAP_Name=reader["Detail_ID"].ToString();
				
					// A null Detail_ID comes back as "" through ToString, so such rows are
					// skipped; SNAP_Id still holds the previous row's detail, so a detail that
					// several sources share gets one row.
					if(SNAP_Name=="" || SNAP_Name==SNAP_Id) continue;

					// Sorting by Detail_ID puts equal ids next to each other, so comparing with
					// the last kept id is enough; category, NFR id and name come from the first
					// source row of each detail.
					SNAP_Id=reader["Detail_ID"].ToString();
							
					dr=dsEmis.Tables[0].NewRow();			
					count++;
					dr["SNAP_id"]=SNAP_Id;	
					dr["category_id"]=cID;	
					dr["nfr_category_id"]=nCatK;									
					dr["name"]=catN;
					dsEmis.Tables[0].Rows.Add(dr);

				
				}
				reader.Close();



				// Descending order makes the first row read the newest year, which is kept in
				// year.
				strSQL="SELECT coll_year FROM Years ORDER BY coll_year DESC";
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();
				year=0;
				while(reader.Read())
				{
					int y=(int)(reader[0]);
					if(year==0)
					{
						year=y;
					}
					dr=dsYear.Tables[0].NewRow();
					dr["Year"]=y;
					dsYear.Tables[0].Rows.Add(dr);				
				}
				reader.Close();

			}
			catch(Exception ex)
			{
				// On any failure the message is shown and the method returns before the grid is
				// bound, so the grid stays empty.
				string p=ex.Message;
				MessageBox.Show(p, "Emissons by SNAP", MessageBoxButtons.OK);
				return;
			}

	
			ultraGridES.DataSource=dsEmis;
			ultraGridES.DisplayLayout.UseFixedHeaders = true;
			UltraGridBand band=ultraGridES.DisplayLayout.Bands[0];
			// Fixed headers keep the four identifying columns in view while the pollutant columns
			// scroll sideways.
			band.Columns[0].Header.Fixed = true;
			band.Columns[1].Header.Fixed = true;
			band.Columns[2].Header.Fixed = true;
			band.Columns[3].Header.Fixed = true;
			band.Columns[0].Header.Caption="SNAP_ID";
			band.Columns[1].Header.Caption="Calc Category_ID";
			band.Columns[2].Header.Caption="Rep NFR_Category_ID";
			band.Columns[3].Header.Caption="NFR_CategoryName";
			int cc=ultraGridES.DisplayLayout.Bands[0].Columns.Count;
			// Captions come from htPollutant by column key; OnSave later writes these captions as
			// its header line.
			for( i = 4; i < cc; i++)
			{
				string xR=band.Columns[i].Key;			
				band.Columns[i].Header.Caption= (string)htPollutant[xR];
				band.Columns[i].Width = 100;
			}
			foreach(UltraGridColumn column in ultraGridES.DisplayLayout.Bands[0].Columns )
				column.Header.ToolTipText = string.Format("Column: {0}", column.Header.Caption);
			// The combo is preset to the newest year only on the unfiltered first load.
			if(year>0 && !SelPol_flag) 
			{
				yearCombo.Value=year;
			}

		}

	
		private void OnReloadData()
		{
			int i;
			OleDbCommand command=null;
			OleDbDataReader reader=null;
			ultraGridES.DisplayLayout.Override.CellClickAction=CellClickAction.RowSelect;

			// The new table carries only the currently selected pollutant columns; it is rebound
			// to the grid below, so every row starts visible and without figures.
			dsEmis=new DataSet("Emissions");			
			
			dsEmis.Tables.Add("Emissions");			
			dsEmis.Tables[0].Columns.Add("SNAP_id", Type.GetType("System.String"));		
			dsEmis.Tables[0].Columns.Add("category_id", Type.GetType("System.String"));	
			dsEmis.Tables[0].Columns.Add("nfr_category_id", Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("name", Type.GetType("System.String"));
	

			string strSQL;
			string pol;
			DataRow dr=null;


			try
			{
				//------  Conversional table 
				for(i=0; i<65536; i++)
				{
					// The conversion table is rebuilt from scratch here, so factors changed in
					// UnitConversion since load are picked up.
					tconv[i]=0;
				}
			
			

				for(i=0; i<256; i++)
				{
					tconv[256*i+i]=1;
				}

				strSQL="SELECT unit_in,unit_out,factor FROM UnitConversion";
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();
				while(reader.Read())  
				{
					int unit_in=(int)(reader["unit_in"]);
					int unit_out=(int)(reader["unit_out"]);
					double factor=(double)(reader["factor"]);	
					tconv[256*unit_in+unit_out]=factor;
				}
				reader.Close();


				htPollutant= new Hashtable();		
				strSQL=string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " + 
									" Pollutants a,Units b WHERE a.reporting_unit = b.unit_id "  + 
									" ORDER BY MID(pollutant_id,4,3)");
				command=new OleDbCommand(strSQL,conn);
				reader=command.ExecuteReader();
				while(reader.Read())
				{
					string pol_id= reader["pollutant_id"].ToString();

					// Pollutants outside the selection get no column, so their cells cannot be
					// addressed later.
					if(SelPol_flag)
					{
						string xxx=(string)htSelPollutants[pol_id];				
						if(xxx==null) continue;
					}			

					string pol_abb= reader["pollutant_Abbreviation"].ToString();
					string pol_u=reader["unit_symbol"].ToString();
					string cName= pol_id;
					htPollutant[pol_id]= string.Format("{0} [{1}]",pol_abb,pol_u);
					dsEmis.Tables[0].Columns.Add(cName, Type.GetType("System.Double"));					
					
				}
				reader.Close();

				strSQL="SELECT a.Category_ID,a.NFR_Name,a.NFR_Category_ID,b.Detail_ID " +
					" FROM SourceCategories a,Sources b WHERE a.Category_ID = b.category_id AND LEN(b.Detail_ID)>4" +
					" ORDER BY b.Detail_ID" ;
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();

				string cID,catN,nCatK,SNAP_Id="",SNAP_Name;
				int count=0;
				while(reader.Read())
				{				
					
					cID= reader["Category_ID"].ToString();
					catN=reader["NFR_Name"].ToString();
					nCatK=reader["NFR_category_ID"].ToString();
					SNAP_Name=reader["Detail_ID"].ToString();
				
					// Same skip of empty and repeated detail codes as in OnLoad, relying on the
					// same Detail_ID ordering.
					if(SNAP_Name=="" || SNAP_Name==SNAP_Id) continue;

					SNAP_Id=reader["Detail_ID"].ToString();
							
					dr=dsEmis.Tables[0].NewRow();			
					count++;
					dr["SNAP_id"]=SNAP_Id;	
					dr["category_id"]=cID;	
					dr["nfr_category_id"]=nCatK;									
					dr["name"]=catN;
					dsEmis.Tables[0].Rows.Add(dr);
				
				}
				reader.Close();	
				

				strSQL="SELECT coll_year FROM Years ORDER BY coll_year DESC";
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();
				year=0;
				while(reader.Read())
				{
					int y=(int)(reader[0]);
					if(year==0)
					{
						year=y;
					}
					// OnLoad has listed the years already.
					if(dsYear.Tables[0].Rows.Count>0) break;
					dr=dsYear.Tables[0].NewRow();
					dr["Year"]=y;
					dsYear.Tables[0].Rows.Add(dr);				
				}
				reader.Close();	


				ultraGridES.DataSource=dsEmis;
				ultraGridES.DisplayLayout.UseFixedHeaders = true;
				UltraGridBand band=ultraGridES.DisplayLayout.Bands[0];
			
				band.Columns[0].Header.Fixed = true;
				band.Columns[1].Header.Fixed = true;
				band.Columns[2].Header.Fixed = true;
				band.Columns[3].Header.Fixed = true;
				band.Columns[0].Header.Caption="SNAP_ID";
				band.Columns[1].Header.Caption="Calc Category_ID";
				band.Columns[2].Header.Caption="Rep NFR_Category_ID";
				band.Columns[3].Header.Caption="NFR_CategoryName";
				int cc=ultraGridES.DisplayLayout.Bands[0].Columns.Count;
				for( i = 4; i < cc; i++)
				{				
					pol=band.Columns[i].Key;

					if(SelPol_flag)
					{
						string eee=(string)htSelPollutants[pol];				
						if(eee==null) continue;
					}				

					band.Columns[i].Header.Caption= (string)htPollutant[pol];
					band.Columns[i].Width = 100;

				}
				foreach(UltraGridColumn column in ultraGridES.DisplayLayout.Bands[0].Columns )
					column.Header.ToolTipText = string.Format("Column: {0}", column.Header.Caption);
				// OnReloadData is called only from OnSelPollutants after SelPol_flag is set, so
				// this branch never runs there and the combo keeps the year the user chose.
				if(year>0 && !SelPol_flag) 
				{
					yearCombo.Value=year;
				}

				// The new table has no figures and no hidden rows, so the sums and the non-zero
				// filter must both be redone.
				CalcEmisSNAP();
				if(HideZer_flag) HideZer();
			}
			catch(Exception ex)
			{
				string p=ex.Message;
				MessageBox.Show(p, "Emissons by SNAP", MessageBoxButtons.OK);
			}
		}




		private void OnClose(object sender, System.EventArgs e)
		{
			Close();		
		}

		private void YearCombo_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
		{		
			// OnRB1 must run before OnRB2: it unhides every row first, since HideZer only hides,
			// and a row hidden for the old year would otherwise stay hidden even when the new year
			// gives it figures.
			CalcEmisSNAP();
			// The non-zero view is redone for the new year's figures.
			if(HideZer_flag) { OnRB1(sender, e); OnRB2(sender, e); }
		}



		/// <summary>
		/// Fills the pollutant cells for the year in the combo. It walks the CalcEmPart rows,
		/// sorted by Detail_ID, and the table rows with one forward-only index, which works because
		/// the table rows were added in the same Detail_ID order; it uses DataTable order, not the
		/// grid's sorted view. Each CalcEmPart detail longer than four characters needs a table
		/// row: if one is missing, the index runs past the last row and the catch reports the
		/// error, keeping the sums made so far.
		/// </summary>
		private void CalcEmisSNAP()
		{
			if(yearCombo.Value==null) 
			{
				MessageBox.Show("Select Year.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			
			//----- clear 
			int year=(int)yearCombo.Value;
			int i,cc;
			UltraGridColumn column;
			Infragistics.Win.Appearance a=new Infragistics.Win.Appearance();
			a.TextHAlignAsString="Right";
			cc=ultraGridES.DisplayLayout.Bands[0].Columns.Count;
			// Pollutant columns get five decimals and right alignment on each run, so a freshly
			// rebound table gets them too.
			for(i=4; i<cc; i++)
			{
				column=ultraGridES.DisplayLayout.Bands[0].Columns[i];
				column.Format="0.00000";
				column.CellAppearance=a;				
			}


			foreach(DataRow dr in dsEmis.Tables[0].Rows)
			{
				for(i=4; i<cc; i++)
				{
					// Clearing to DBNull lets the summing below tell a first value from a running
					// total, and leaves cells with no data empty rather than 0.
					if(dr[i]!=DBNull.Value) dr[i]=DBNull.Value;
				}
			}
			
			//----- get data
			Cursor=Cursors.WaitCursor;
			string strSQL;
			OleDbCommand command=null;
			OleDbDataReader reader=null;
			// The join with SourceCategories drops rows whose category does not exist there; only
			// the selected year is read.
			strSQL=string.Format("SELECT a.category_id,a.Detail_ID,a.pollutant_id, a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.reporting_unit, a.unit_id, a.activity_unit " +
				" FROM CalcEmPart a,SourceCategories b WHERE a.category_id = b.category_id AND a.coll_year = {0} " +
				" ORDER BY a.Detail_ID,a.pollutant_id",year);
			
			try
			{
				command=new OleDbCommand(strSQL, conn);
				reader=command.ExecuteReader();

				string keyA,keyB,rCat;
				string cID;
				int index=0;
				double emis;
				DataRow dr=null;
				
				rCat="";

				index=0;
				// Starts at the first table row; an empty table makes this lookup throw, which the
				// catch reports.
				dr=(DataRow)dsEmis.Tables[0].Rows[index];
				
				while(reader.Read())
				{	
					string sn="";
					cID=reader["category_id"].ToString();
					sn=reader["Detail_ID"].ToString();
					// Only details longer than four characters have a grid row (see OnLoad).
					if(sn.Length <= 4) continue;
					keyA=reader["Detail_ID"].ToString();
					keyB=reader["pollutant_id"].ToString();

					// Skipping unselected pollutants is required: their columns were never
					// created, so addressing dr by that id would throw.
					if(SelPol_flag)
					{
						string xxxx=(string)htSelPollutants[keyB];
						if(xxxx==null) continue;
					}

					// A null in any of these fields makes its cast throw and ends the whole
					// calculation in the catch.
					double eAR=(double)(reader["act_rate"]);
					double fr=(double)(reader["fraction"]);
					double ef=(double)(reader["em_fact"]);								
					int u1=(int)(reader["emission_unit"]);
					int u2=(int)(reader["reporting_unit"]);
					int u3=(int)(reader["unit_id"]);
					int ua=(int)(reader["activity_unit"]);
					// Both factors come from tconv as built in OnLoad; a pair absent from
					// UnitConversion gives 0 and so a zero contribution.
					double factor1=tconv[256*u1+u2];
					double factor2=tconv[256*u3+ua];

					
					// Example: rate 2000, fraction 0.5, factor 0.01 and unit factors 0.001 and 1
					// give 2000*0.5*0.01*0.001*1 = 0.01.
					emis=(eAR * fr * ef * factor1 * factor2);

					rCat="";

					// Moves only forward; index is never reset, so each detail must sit at or
					// after the row where the previous one was found.
					for(;;)
					{
						rCat=(string)dr["SNAP_id"];
						if(rCat==keyA) break;
						index++;
						dr=(DataRow)dsEmis.Tables[0].Rows[index];

					}
					
					string thisCol=keyB;

					// Several CalcEmPart rows for the same detail and pollutant are added up: the
					// first sets the cell, later ones add to it.
					if(dr[thisCol]==DBNull.Value)
					{
						dr[thisCol]=emis;
					}
					else
					{
						dr[thisCol]=(double)(dr[thisCol])+emis;
					}

		
					emis=0;
				
				}
				reader.Close();

	
			}
			catch(Exception ex)
			{
				Cursor=Cursors.Default;
				string p=ex.Message;
				MessageBox.Show(p, "Emissions by SNAP", MessageBoxButtons.OK);
				if(reader!=null) reader.Close();
				return;
			

			}
			Cursor=Cursors.Default;
		}


		/// <summary>
		/// The extension is taken as the last three characters and compared case-sensitively, so
		/// only names ending exactly in "txt" or "xls" are written; any other name, or a cancelled
		/// dialog, writes nothing.
		/// </summary>
		private void OnSaveToFile(object sender, System.EventArgs e)
		{
			int nLen=0;
			string s="";
			string CurrentDir=Directory.GetCurrentDirectory();

			SaveFileDialog openFileDialog = new SaveFileDialog();
			openFileDialog.Filter = "TXT Files (*.txt)|*.txt|Excel Files (*.xls)|*.xls";
			fiName="";
			if(openFileDialog.ShowDialog(this)==DialogResult.OK)
			{
				fiName=openFileDialog.FileName;

			}
			if(fiName=="" || fiName==null) return;							

			nLen=fiName.Length;
			if(nLen>3) 
			{
				s=fiName.Substring(nLen-3,3);
				if(s=="txt") 
				{ 
					OnSave();
				}
				if(s=="xls") 
				{ 
					OnExcelExport();
				}			
				
				Cursor=Cursors.Default;
			}
		}

		
		
		/// <summary>
		/// Row 0 holds the year and the creation time, the grid is exported from row 1, column 0
		/// below them, and the workbook is saved to fiName.
		/// </summary>
		private void OnExcelExport()
		{
			DateTime dt =DateTime.Today;
			WorksheetMergedCellsRegion cells=null;
			Workbook workbook=new Workbook();
			Worksheet sheet=workbook.Worksheets.Add("Emissions by Locations");
			dt=DateTime.Now;

			cells=sheet.MergedCellsRegions.Add(0,0,0,0);
			cells.Value="Inventory Year: ";
			string xz=yearCombo.Value.ToString();
			cells=sheet.MergedCellsRegions.Add(0,1,0,1);
			cells.Value=" " + xz.ToString();
			cells=sheet.MergedCellsRegions.Add(0,2,0,2);
			cells.Value="Creation Date: ";
			cells=sheet.MergedCellsRegions.Add(0,3,0,5);
			cells.Value=dt.ToLongDateString() + " " + dt.ToLongTimeString();

			ultraGridExcelExporter1.Export(ultraGridES, sheet, 1, 0);
			
			workbook.Save(fiName);
			MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
		}

		/// <summary>
		/// Writes a semicolon-separated text file: an empty line, date, year and version lines, a
		/// header of all captions, then one line per visible row, so the "Non zero rows" view
		/// limits what is saved.
		/// </summary>
		private void OnSave()
		{
			string s="";
			string st="";
			string st2="";
	
			if(fiName=="" || fiName==null) 
			{
				MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			string sy=yearCombo.Value.ToString();
			if(sy=="")		
			{
				MessageBox.Show("Select year.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			UltraGridBand band=ultraGridES.DisplayLayout.Bands[0];
				
			StreamWriter sw=new StreamWriter(fiName);	
			Cursor=Cursors.WaitCursor;		

			DateTime dt =new DateTime();
			dt=DateTime.Now;
			st= dt.ToString();
			sw.WriteLine(st2);
			// Takes the first ten characters of the current culture's date-time text, so what the
			// date line holds depends on that culture's format.
			st2="# Date : " + st.Substring(0,10);
			sw.WriteLine(st2);
			st2="# Year of emission : " + sy;
			sw.WriteLine(st2);		
			st2="# Version : 1.0";
			sw.WriteLine(st2);
			
            int i;
            for(i=0;i<ultraGridES.DisplayLayout.Bands[0].Columns.Count;i++) 
            {                    
                string xt= ultraGridES.DisplayLayout.Bands[0].Columns[i].Header.Caption;
				s=s + " ; " + xt;
            }
            // Header example: captions A and B give " ; A ; B ;" followed by CRLF.
            s=s + " ;\r\n";
            sw.Write(s);

			string sa="",sb="";
			foreach(UltraGridRow row in ultraGridES.DisplayLayout.Rows)
			{					
				if(row.Hidden==true) continue;
				sa="";
				sb=((object)row.Cells[0].Value).ToString();
				sa=sa + sb + " ; ";
				sb=((object)row.Cells[1].Value).ToString();
				sa=sa + sb + " ; ";
				sb=((object)row.Cells[2].Value).ToString();
				sa=sa + sb + " ; ";
				sb=((object)row.Cells[3].Value).ToString();
				sa=sa + sb + " ; ";
				sb="";
				// Each pollutant cell writes its value's ToString, not the grid's five-decimal
				// format, or NE when the cell is DBNull and its text is empty; cells end with ";"
				// and the line gets one extra ";". Example: values 1.5 and empty give "1.5;NE;;".
				for(i=4;i<row.Cells.Count;i++) 
				{
					string key=band.Columns[i].Key;
					if(sb=="")		
					{
						sb=((object)row.Cells[i].Value).ToString();
						if(sb=="") sb="NE";
					}
				
					sa=sa + sb + ";";
					sb="";
				}
				sa=sa + ";\r\n";
				sw.Write(sa);
				
			}
			
			sw.Close();
			Cursor=Cursors.Default;
			MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
		}
		
		/// <summary>
		/// Writes to the path in fName: a header like OnSave's, then for each row one line per
		/// column from index 3 on, built from the empty data_source, the combo's year, the row's
		/// NFR id with dots turned into spaces, the caption split at "[" and the cell value or NE.
		/// Example: NFR id "1.A.1", caption "NOx [Gg]", value 2.5 and year Y give ";Y; 1 A 1;NOx
		/// ;Gg;2.5;".
		/// </summary>
		private void OnExport(object sender, System.EventArgs e)
		{
			string s="";
			string st="";
			string st2="";
			string data_source="";
			string agg_id;
			
			string yID=yearCombo.Value.ToString();
			string xx="";

			if(fName.Text=="") 
			{
				MessageBox.Show("Select file name.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			if(yID=="")		
			{
				MessageBox.Show("Select year.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			UltraGridBand band=ultraGridES.DisplayLayout.Bands[0];
				
			StreamWriter sw=new StreamWriter(fName.Text);	
			Cursor=Cursors.WaitCursor;		

			DateTime dt =new DateTime();
			dt=DateTime.Now;
			st= dt.ToString();
			sw.WriteLine(st2);
			st2="# Date : " + st.Substring(0,10);
			sw.WriteLine(st2);
			st2="# Year of emission : 2008";
			sw.WriteLine(st2);
			st2="# Version : 1.0";
			sw.WriteLine(st2);
		

			foreach(UltraGridRow row in ultraGridES.DisplayLayout.Rows)
			{
				s="E: ";
				string p=((object)row.Cells[0].Value).ToString();
				s=s + p + " ; ";
				string p1=((object)row.Cells[1].Value).ToString();
				s=s + p1 + " ; ";
				string p2=((object)row.Cells[2].Value).ToString();
				s=s + p2 + " ; ";
				string p4=((object)row.Cells[3].Value).ToString();
				s=s + p4 + " ;\r\n";
				for(int i=3;i<row.Cells.Count;i++) 
				{
					
					agg_id=band.Columns[i].Key;
					s=data_source + ";"  + yID + ";";  
					s=s + " " + p2.Replace(".", " ") + ";";
					string p3=band.Columns[i].Header.Caption;
					p3=p3.Replace("]","");
					p3=p3.Replace("[",";");
					s=s + p3 + ";";
					if(xx=="")		
					{
						xx=((object)row.Cells[i].Value).ToString();
						if(xx=="") xx="NE";
					}
					s=s + xx + ";\r\n";
					sw.Write(s);
					xx="";
				
				}				
				sw.Write(s);
				
			}
			
			sw.Close();
			Cursor=Cursors.Default;
			MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
		}

		
		

		/// <summary>
		/// The dialog is modal; on OK its hashtable replaces the selection and the table is rebuilt
		/// with only those pollutant columns.
		/// </summary>
		private void OnSelPollutants(object sender, System.EventArgs e)
		{
			SelPollutants frmSelPol=new SelPollutants();
			frmSelPol.ShowDialog();

			// Cancel leaves the grid and its selections as they are.
			if(!frmSelPol.fl_Poll_OK) return;
			htSelPollutants=frmSelPol.htSelPollutants;
			SelPol_flag=true;

			if(frmSelPol.fl_Poll_OK) OnReloadData();

		}

		/// <summary>
		/// Hides each row whose pollutant cells are all empty or zero, an empty cell counting as 0;
		/// a row with no pollutant columns at all is hidden too. It never unhides, so OnRB1 has to
		/// clear earlier hiding first.
		/// </summary>
		private void HideZer()
		{
			double c;
			int j,i;
			string ss;
			foreach(UltraGridRow row in ultraGridES.DisplayLayout.Rows)
			{					
				j=0;
				for(i=4; i< row.Cells.Count; i++)
				{
					ss=((object)row.Cells[i].Value).ToString();
					if(ss=="") ss="0";

					c=Convert.ToDouble(ss);
					if(c!=0) j++;
				}
				if(j==0) row.Hidden=true;
			}		

		}

		/// <summary>
		/// Shows every row again and stops later recalculations from reapplying the non-zero
		/// filter.
		/// </summary>
		private void OnRB1(object sender, System.EventArgs e)
		{
			HideZer_flag=false;
			foreach(UltraGridRow row in ultraGridES.DisplayLayout.Rows)
			{
				row.Hidden=false;
			}
		
		}

		private void OnRB2(object sender, System.EventArgs e)
		{
			HideZer_flag=true;
			HideZer();
		}

		private void ultraGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{

		}

		/// <summary>
		/// Copies the selected rows as tab-separated text, one CRLF-ended line per row with all its
		/// cells; with no row selected the clipboard is left untouched.
		/// </summary>
		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{	
			string s="";
			string clip;			
			foreach(UltraGridRow row in ultraGridES.DisplayLayout.Rows)
			{	
				if(row.Selected) 
				{
					for(int i=0; i<row.Cells.Count;i++)
					{
						if(i>0) s=s + "\t";
						clip=((object)row.Cells[i].Value).ToString();
						s=s + clip;
					}
					s=s+"\r\n";
				}

			}
			if(s!="") Clipboard.SetText(s,TextDataFormat.Text);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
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
			this.CloseBtn = new System.Windows.Forms.Button();
			this.ultraGridES = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.button1 = new System.Windows.Forms.Button();
			this.fName = new System.Windows.Forms.TextBox();
			this.button3 = new System.Windows.Forms.Button();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.SNAPBox = new System.Windows.Forms.TextBox();
			this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridES)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// CloseBtn
			// 
			this.CloseBtn.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.CloseBtn.Location = new System.Drawing.Point(794, 612);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new System.Drawing.Size(75, 23);
			this.CloseBtn.TabIndex = 0;
			this.CloseBtn.Text = "OK";
			this.CloseBtn.UseVisualStyleBackColor = true;
			this.CloseBtn.Click += new System.EventHandler(this.OnClose);
			// 
			// ultraGridES
			// 
			this.ultraGridES.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.ultraGridES.ContextMenuStrip = this.contextMenuStrip1;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGridES.DisplayLayout.Appearance = appearance1;
			this.ultraGridES.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridES.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridES.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridES.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.ultraGridES.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridES.DisplayLayout.GroupByBox.Hidden = true;
			appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance5.BackColor2 = System.Drawing.SystemColors.Control;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridES.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
			this.ultraGridES.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridES.DisplayLayout.MaxRowScrollRegions = 1;
			appearance6.BackColor = System.Drawing.SystemColors.Window;
			appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGridES.DisplayLayout.Override.ActiveCellAppearance = appearance6;
			appearance7.BackColor = System.Drawing.SystemColors.Highlight;
			appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGridES.DisplayLayout.Override.ActiveRowAppearance = appearance7;
			this.ultraGridES.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridES.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGridES.DisplayLayout.Override.CardAreaAppearance = appearance8;
			appearance9.BorderColor = System.Drawing.Color.Silver;
			appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGridES.DisplayLayout.Override.CellAppearance = appearance9;
			this.ultraGridES.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridES.DisplayLayout.Override.CellPadding = 0;
			appearance10.BackColor = System.Drawing.SystemColors.Control;
			appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance10.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridES.DisplayLayout.Override.GroupByRowAppearance = appearance10;
			appearance11.TextHAlignAsString = "Left";
			this.ultraGridES.DisplayLayout.Override.HeaderAppearance = appearance11;
			this.ultraGridES.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridES.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance12.BackColor = System.Drawing.SystemColors.Window;
			appearance12.BorderColor = System.Drawing.Color.Silver;
			this.ultraGridES.DisplayLayout.Override.RowAppearance = appearance12;
			this.ultraGridES.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGridES.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
			this.ultraGridES.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridES.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridES.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGridES.Location = new System.Drawing.Point(12, 29);
			this.ultraGridES.Name = "ultraGridES";
			this.ultraGridES.Size = new System.Drawing.Size(857, 581);
			this.ultraGridES.TabIndex = 1;
			this.ultraGridES.Text = "ultraGridES";
			this.ultraGridES.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid_InitializeLayout);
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
			appearance15.BackColor = System.Drawing.SystemColors.Window;
			appearance15.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.yearCombo.DisplayLayout.Appearance = appearance15;
			this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance20.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance20.BorderColor = System.Drawing.SystemColors.Window;
			this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance20;
			appearance21.ForeColor = System.Drawing.SystemColors.GrayText;
			this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance21;
			this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance22.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance22.BackColor2 = System.Drawing.SystemColors.Control;
			appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance22.ForeColor = System.Drawing.SystemColors.GrayText;
			this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance22;
			this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
			this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
			appearance23.BackColor = System.Drawing.SystemColors.Window;
			appearance23.ForeColor = System.Drawing.SystemColors.ControlText;
			this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance23;
			appearance24.BackColor = System.Drawing.SystemColors.Highlight;
			appearance24.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance24;
			this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance25.BackColor = System.Drawing.SystemColors.Window;
			this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance25;
			appearance26.BorderColor = System.Drawing.Color.Silver;
			appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.yearCombo.DisplayLayout.Override.CellAppearance = appearance26;
			this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.yearCombo.DisplayLayout.Override.CellPadding = 0;
			appearance27.BackColor = System.Drawing.SystemColors.Control;
			appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance27.BorderColor = System.Drawing.SystemColors.Window;
			this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance27;
			appearance28.TextHAlignAsString = "Left";
			this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance28;
			this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance29.BackColor = System.Drawing.SystemColors.Window;
			appearance29.BorderColor = System.Drawing.Color.Silver;
			this.yearCombo.DisplayLayout.Override.RowAppearance = appearance29;
			this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
			this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
			this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
			this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.yearCombo.Location = new System.Drawing.Point(12, 3);
			this.yearCombo.Name = "yearCombo";
			this.yearCombo.Size = new System.Drawing.Size(100, 22);
			this.yearCombo.TabIndex = 2;
			this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.YearCombo_RowSelected);
			// 
			// button1
			// 
			this.button1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.button1.Location = new System.Drawing.Point(794, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "Save to File";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.OnSaveToFile);
			// 
			// fName
			// 
			this.fName.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.fName.Location = new System.Drawing.Point(687, 4);
			this.fName.Name = "fName";
			this.fName.Size = new System.Drawing.Size(0, 20);
			this.fName.TabIndex = 4;
			this.fName.Visible = false;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(119, 3);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(103, 23);
			this.button3.TabIndex = 6;
			this.button3.Text = "Select Pollutants";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.OnSelPollutants);
			// 
			// radioButton1
			// 
			this.radioButton1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(14, 614);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(61, 17);
			this.radioButton1.TabIndex = 7;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "All rows";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.Click += new System.EventHandler(this.OnRB1);
			// 
			// radioButton2
			// 
			this.radioButton2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(114, 614);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(93, 17);
			this.radioButton2.TabIndex = 8;
			this.radioButton2.Text = "Non zero rows";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.Click += new System.EventHandler(this.OnRB2);
			// 
			// SNAPBox
			// 
			this.SNAPBox.BackColor = System.Drawing.SystemColors.MenuBar;
			this.SNAPBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SNAPBox.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.SNAPBox.Location = new System.Drawing.Point(322, 5);
			this.SNAPBox.Name = "SNAPBox";
			this.SNAPBox.Size = new System.Drawing.Size(308, 20);
			this.SNAPBox.TabIndex = 9;
			this.SNAPBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// EmSNAP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(878, 637);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.SNAPBox);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.yearCombo);
			this.Controls.Add(this.ultraGridES);
			this.Controls.Add(this.fName);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.CloseBtn);
			this.Name = "EmSNAP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Emissions by SNAP(Detail)";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridES)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion




	}
}
