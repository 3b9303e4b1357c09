/*
 * Builds a table of yearly emission totals per pollutant for the sources listed in htSelSources,
 * and shows it in a grid with fixed ID, abbreviation and unit columns followed by one column per
 * collection year. OnLoad fills the table with every pollutant and flags pairs of cells that fail
 * a fixed consistency rule. LoadData rebuilds the table for a pollutant group or pollutant
 * selection picked in a dialog. Both methods use the same steps: a unit conversion lookup, the
 * year columns, the pollutant rows, then a forward-only merge of the ordered emission parts into
 * those rows. The finished grid can be filtered to non-zero rows, copied, graphed, or written to a
 * semicolon-separated text file or an Excel workbook.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Infragistics.Win.UltraWinGrid;

namespace CollecterIII {
	public class EmSources : System.Windows.Forms.Form		{
		/// <summary>
		/// Shared database connection; this form opens no connection of its own and closes none, so
		/// the connection must already be open before Load.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conn = Globals.conn;
	    private System.ComponentModel.IContainer components;
		public	string glocation_id = "";
		public	string gcategory_id = "";
		public	string gdetail_id = "";
		public	string gfuel_id = "";

		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Data.DataSet dsEmis;
		private System.Windows.Forms.Button btnGEmis;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnFname2;
		private System.Windows.Forms.TextBox fName;
		private System.Windows.Forms.Button ExportBtn;
		/// <summary>
		/// Path chosen in OnFileName; OnSave, OnExport and OnExcelExport all write to it.
		/// </summary>
		private string   fiName="";
		/// <summary>
		/// When true, LoadData filters by full pollutant id from htSelPollutants; when false, it
		/// filters by the two-character id prefix in htSelPollGroups. LoadData resets it to false
		/// after a successful load.
		/// </summary>
		private bool SelPol_flag;
		/// <summary>
		/// Keyed by integer source_id and set by the caller before the form loads; emission rows
		/// whose source is missing from it are skipped, and the stored value only needs to be a
		/// non-null string.
		/// </summary>
		public System.Collections.Hashtable htSelSources;
		/// <summary>
		/// Keyed by the first two characters of a pollutant id, as taken from the PollGroups
		/// dialog.
		/// </summary>
		private System.Collections.Hashtable htSelPollGroups;
		/// <summary>
		/// Keyed by full pollutant id, as taken from the SelPollutants dialog.
		/// </summary>
		private System.Collections.Hashtable htSelPollutants;		
		/// <summary>
		/// Maps pollutant_id to its row index in the table built by OnLoad; the consistency check
		/// uses it to find the three rows it compares.
		/// </summary>
		private System.Collections.Hashtable htPollRow;
		private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ImageList imageListErr;
        private System.Windows.Forms.ToolTip toolTipE;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;

	public EmSources()		{
			InitializeComponent();
			}
		protected override void Dispose( bool disposing ){
			if( disposing ){if (components != null) {components.Dispose();}}
			base.Dispose( disposing );
			}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The grid draws cell images from imageListErr, so setting a cell's
		/// Appearance.Image to 0 shows the first image in that list.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmSources));
			this.ultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListErr = new System.Windows.Forms.ImageList(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.btnGEmis = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.btnFname2 = new System.Windows.Forms.Button();
			this.fName = new System.Windows.Forms.TextBox();
			this.ExportBtn = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.toolTipE = new System.Windows.Forms.ToolTip(this.components);
			this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGrid
			// 
			this.ultraGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGrid.ContextMenuStrip = this.contextMenuStrip1;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGrid.DisplayLayout.Appearance = appearance1;
			this.ultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.ultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGrid.DisplayLayout.GroupByBox.Hidden = true;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.ultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGrid.DisplayLayout.Override.CellAppearance = appearance8;
			this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGrid.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			this.ultraGrid.DisplayLayout.Override.RowAppearance = appearance11;
			this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.ultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGrid.ImageList = this.imageListErr;
			this.ultraGrid.Location = new System.Drawing.Point(12, 33);
			this.ultraGrid.Name = "ultraGrid";
			this.ultraGrid.Size = new System.Drawing.Size(815, 571);
			this.ultraGrid.TabIndex = 4;
			this.ultraGrid.Text = "ultraGrid1";
			this.ultraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid_InitializeLayout);
			this.ultraGrid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid_MouseLeaveElement);
			this.ultraGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid_MouseEnterElement);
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
			// imageListErr
			// 
			this.imageListErr.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListErr.ImageStream")));
			this.imageListErr.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListErr.Images.SetKeyName(0, "error.bmp");
			this.imageListErr.Images.SetKeyName(1, "warn.bmp");
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(762, 612);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(63, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Close";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// radioButton1
			// 
			this.radioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(15, 618);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(61, 17);
			this.radioButton1.TabIndex = 120;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "All rows";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.Click += new System.EventHandler(this.OnRB1);
			// 
			// radioButton2
			// 
			this.radioButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(117, 618);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(93, 17);
			this.radioButton2.TabIndex = 121;
			this.radioButton2.Text = "Non zero rows";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.Click += new System.EventHandler(this.OnRB2);
			// 
			// btnGEmis
			// 
			this.btnGEmis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGEmis.Location = new System.Drawing.Point(691, 612);
			this.btnGEmis.Name = "btnGEmis";
			this.btnGEmis.Size = new System.Drawing.Size(65, 23);
			this.btnGEmis.TabIndex = 0;
			this.btnGEmis.Text = "Graph";
			this.btnGEmis.UseVisualStyleBackColor = true;
			this.btnGEmis.Click += new System.EventHandler(this.OnGraphEmis);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(121, 23);
			this.button1.TabIndex = 122;
			this.button1.Text = "Select Pollutant Group";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.OnSelPollGroups);
			// 
			// btnFname2
			// 
			this.btnFname2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFname2.Location = new System.Drawing.Point(744, 7);
			this.btnFname2.Name = "btnFname2";
			this.btnFname2.Size = new System.Drawing.Size(83, 23);
			this.btnFname2.TabIndex = 123;
			this.btnFname2.Text = "Save to File";
			this.btnFname2.UseVisualStyleBackColor = true;
			this.btnFname2.Click += new System.EventHandler(this.OnFileName);
			// 
			// fName
			// 
			this.fName.Location = new System.Drawing.Point(399, 7);
			this.fName.Name = "fName";
			this.fName.ReadOnly = true;
			this.fName.Size = new System.Drawing.Size(200, 20);
			this.fName.TabIndex = 124;
			this.fName.Visible = false;
			// 
			// ExportBtn
			// 
			this.ExportBtn.Location = new System.Drawing.Point(605, 4);
			this.ExportBtn.Name = "ExportBtn";
			this.ExportBtn.Size = new System.Drawing.Size(75, 23);
			this.ExportBtn.TabIndex = 125;
			this.ExportBtn.Text = "Export";
			this.ExportBtn.UseVisualStyleBackColor = true;
			this.ExportBtn.Visible = false;
			this.ExportBtn.Click += new System.EventHandler(this.OnExport);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(135, 4);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(121, 23);
			this.button2.TabIndex = 126;
			this.button2.Text = "Select Pollutants";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.OnSelectPollutants);
			// 
			// EmSources
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(839, 647);
			this.Controls.Add(this.fName);
			this.Controls.Add(this.ExportBtn);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.btnGEmis);
			this.Controls.Add(this.btnFname2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.ultraGrid);
			this.Name = "EmSources";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Emissions for selected sources";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Builds the full table for every pollutant. The first try block reads the lookups and
		/// rows, and any failure there leaves the grid unbound. The second block adds up the
		/// emissions and marks consistency problems.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)  	{
			System.Data.OleDb.OleDbCommand command    = null;
			System.Data.OleDb.OleDbDataReader reader  = null;
			// Overrides the designer's EditAndSelectText so that clicks select whole rows, which
			// the copy and graph handlers rely on.
			ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			// create data set
			dsEmis = new System.Data.DataSet("Emissions");
			// create table
			dsEmis.Tables.Add("Emissions");
			// create columns
			dsEmis.Tables[0].Columns.Add("pollutant_id",       System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("pollutant_Abbreviation",    System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("unit_symbol",       System.Type.GetType("System.String"));
	
			int n;
			string sqlt;
			double[]  factor;
			// fill unit conversion
			factor = new double[65536];
			// A 256 by 256 conversion matrix flattened to one array, indexed as from*256+to. Pairs
			// with no entry stay 0.0, so an unconvertible emission adds nothing to the totals.
			for(n = 0;n < 65536;n++) factor[n] = 0.0;
			// Each unit converts to itself with factor 1.0; for unit 7, for example, index 7*256+7
			// = 1799 holds 1.0.
			for(n = 0;n < 256;  n++) factor[n * 256 + n] = 1.0;
			
			string GG;
			int    year;
			DataRow dr = null;
			try {
				// read unit conversion
				sqlt = "SELECT unit_in,unit_out,factor FROM UnitConversion";				
				command = new System.Data.OleDb.OleDbCommand(sqlt, conn );
				reader = command.ExecuteReader();
				int un_in,un_out;
				double ff;
				while(reader.Read()) {
					un_in  = (int)   reader["unit_in"];
					un_out = (int)   reader["unit_out"];
					ff     = (double)reader["factor"];
					// Database factors overwrite the defaults. For example, unit_in 3 and unit_out
					// 5 store their factor at 3*256+5 = 773.
					factor[un_in * 256 + un_out] = ff;
				}
				reader.Close();

				// read years
				sqlt = "SELECT coll_year FROM Years ORDER BY coll_year";				
				command = new System.Data.OleDb.OleDbCommand(sqlt, conn );
				reader = command.ExecuteReader();
				string CY;
				while(reader.Read()) {
					year  = (int)reader[0];
					CY = String.Format("{0}",year);
					// Adds one Double column per year, named by the year's text. This puts years
					// in ascending order after the three fixed columns, so every column index from
					// 3 up is a year.
					dsEmis.Tables[0].Columns.Add(CY,System.Type.GetType("System.Double"));
				}
				reader.Close();

				// kk counts rows in insertion order, so each stored index matches the row's
				// position in dsEmis.Tables[0].Rows.
				htPollRow = new System.Collections.Hashtable();
				int kk;
			
				// read assigned pollutants
				sqlt = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM  Pollutants a,Units b WHERE a.reporting_unit = b.unit_id ORDER BY MID(a.pollutant_id,3,4)");					
				command = new System.Data.OleDb.OleDbCommand(sqlt,conn);
				reader = command.ExecuteReader();
				kk = 0;
				while(reader.Read()){
					GG            = reader["pollutant_id"].ToString();
					string GG_Abbr       = reader["pollutant_Abbreviation"].ToString();
					string unit_symbol   = reader["unit_symbol"].ToString();

					dr = dsEmis.Tables[0].NewRow();
					dr["pollutant_id"]      = GG;
					dr["pollutant_Abbreviation"]  = GG_Abbr;
					dr["unit_symbol"]       = unit_symbol;
					dsEmis.Tables[0].Rows.Add(dr);
					htPollRow[GG] = kk;
					kk++;

				}
				reader.Close();

			} //--- end try
			catch(System.Exception r){
				// Returns before binding the grid, so the form stays empty when the lookups fail.
				string E09 = r.Message;
				System.Windows.Forms.MessageBox.Show(E09,"Collecter",MessageBoxButtons.OK);
				return;
			}

			((UltraGridBase)this.ultraGrid).DataSource = dsEmis;
			((UltraGridBase)this.ultraGrid).DisplayLayout.UseFixedHeaders = true;

			UltraGridBand band = this.ultraGrid.DisplayLayout.Bands[0];
			UltraGridColumn uc;

			// Fixed headers keep the three descriptive columns in view while the year columns
			// scroll horizontally.
			uc    = band.Columns[0];
			uc.Header.Fixed   = true;
			uc    = band.Columns[1];
			uc.Header.Fixed   = true;
			uc    = band.Columns[2];
			uc.Header.Fixed   = true;

			band.Columns[0].Header.Caption = "Pol. ID";
			band.Columns[1].Header.Caption = "Pol. Abbreviation";
			band.Columns[2].Header.Caption = "Unit";
			int is_1;

			int jj;
			is_1     = dsEmis.Tables[0].Columns.Count;
			Infragistics.Win.Appearance app      = new Infragistics.Win.Appearance();
			app.TextHAlignAsString               = "Right";
			Infragistics.Win.UltraWinGrid.UltraGridColumn  selColumn;	

			// Only the year columns get three-decimal, right-aligned formatting.
			for(jj = 3;jj < is_1;jj++){
				selColumn                 = ultraGrid.DisplayLayout.Bands[0].Columns[jj];
				selColumn.Format          = "0.000";
				selColumn.CellAppearance  = app;

			}
			// Year cells start out as DBNull, and casting DBNull to double in the accumulation
			// below would throw, so every year cell is set to 0.0 first.
			foreach(DataRow dr1 in dsEmis.Tables[0].Rows){ //--- row in report table
				for(jj = 3;jj < is_1;jj++){ //--- columns
					dr1[jj] = 0.0;
				}
			}
			double AR,FR,EF,cfU,cfE;
			int PoU,SoU,EmU,AcU;
			int ykey;

			try{
				// Emission parts come sorted by the same pollutant key as the table rows, then by
				// year and source.
				sqlt = "SELECT source_id,pollutant_id,coll_year, act_rate, fraction, em_fact, "+
					"emission_unit, reporting_unit, unit_id, activity_unit FROM "+
					"CalcEmPart ORDER BY MID(pollutant_id,3,4),coll_year,source_id";
				command = new System.Data.OleDb.OleDbCommand(sqlt, conn );
				reader = command.ExecuteReader();
				int source_id;
				string ss;
				string Yf; 
				ykey=0;
				// dr and ykey act as a cursor that starts at the first pollutant row and only
				// moves forward.
				dr    = dsEmis.Tables[0].Rows[ykey];
				double emis;
				while(reader.Read()) {
					source_id      = (int)reader["source_id"];
					// A lookup that returns null means the source is not selected, so the part is
					// ignored.
					ss= (string)htSelSources[source_id];
					if(ss == null) continue;
					GG         = reader["pollutant_id"].ToString();    
				    year         = (int)reader["coll_year"];
					AR          = (double)reader["act_rate"];
					FR          = (double)reader["fraction"];
					EF          = (double)reader["em_fact"];
				    EmU         = (int   )reader["emission_unit"];
					PoU         = (int   )reader["reporting_unit"];
					SoU         = (int   )reader["unit_id"];
					AcU         = (int   )reader["activity_unit"];
					// cfU converts the source unit to the activity unit, and cfE converts the
					// emission unit to the reporting unit.
					cfU         = factor[SoU * 256 + AcU];
					cfE         = factor[EmU * 256 + PoU];
					// Example: act_rate 2, fraction 0.5, em_fact 10, cfU 1 and cfE 0.001 give
					// 2*0.5*10*1*0.001 = 0.01.
					emis          = AR * FR * EF * cfU * cfE;
			
					// Moves the cursor forward until its row's pollutant_id equals the part's id.
					// Because both sides share the same order, earlier rows never need to be
					// looked at again.
					while(true){
						ss     = (string)dr["pollutant_id"];
						if(ss == GG)break;
						ykey++;
						dr    = dsEmis.Tables[0].Rows[ykey];
					}
					Yf = String.Format("{0}",year);
					// Adds the part into that pollutant's year column, so several sources in the
					// same year add up to one total.
					dr[Yf] = (double)dr[Yf] + emis;
				
				}
				reader.Close();
				

				// The check needs all three pollutant rows; if any one is missing from the table,
				// the marking is skipped and the totals stay as they are.
				if(htPollRow[("07_013")] == null) return;
				if(htPollRow[("07_014")] == null) return;
				if(htPollRow[("07_009")] == null) return;
				int ind1,ind2, ind3 ;
				ind1 = (int)htPollRow["07_013"];
				ind2 = (int)htPollRow["07_014"];
				ind3 = (int)htPollRow["07_009"];

				// Goes through the year columns by grid row index, which relies on the grid rows
				// still being in table order right after binding.
				is_1 = ultraGrid.DisplayLayout.Bands[0].Columns.Count;
				for(jj = 3;jj < is_1;jj++){ //--- columns
					selColumn                 = ultraGrid.DisplayLayout.Bands[0].Columns[jj];
					Infragistics.Win.UltraWinGrid.UltraGridRow dr2 = ultraGrid.DisplayLayout.Rows[ind1];
					string cell_text = dr2.Cells[jj].Value.ToString();
					double vv1 = 0.0;
					if(cell_text != "")vv1 = Convert.ToDouble(cell_text);
					dr2 = ultraGrid.DisplayLayout.Rows[ind2];
					cell_text = dr2.Cells[jj].Value.ToString();
					double vv2 = 0.0;
					if(cell_text != "")vv2 = Convert.ToDouble(cell_text);
					dr2 = ultraGrid.DisplayLayout.Rows[ind3];
					cell_text = dr2.Cells[jj].Value.ToString();
					double vv3 = 0.0;
					if(cell_text != "")vv3 = Convert.ToDouble(cell_text);
					// If the first value is larger than the second, both cells get image 0. The
					// mouse-over tooltip then reports it as a consistency check error.
					if( vv1 > vv2 ){
						dr2 = ultraGrid.DisplayLayout.Rows[ind1];
						dr2.Cells[jj].Appearance.Image=0;
						dr2 = ultraGrid.DisplayLayout.Rows[ind2];
						dr2.Cells[jj].Appearance.Image=0;
					}
					// The same test for the second value against the third. A cell can be marked
					// by either comparison.
					if( vv2 > vv3 ){
						dr2 = ultraGrid.DisplayLayout.Rows[ind2];
						dr2.Cells[jj].Appearance.Image=0;
						dr2 = ultraGrid.DisplayLayout.Rows[ind3];
						dr2.Cells[jj].Appearance.Image=0;
					}
				}

			} //-- try
			catch(System.Exception e1){
				string E09 = e1.Message;
				System.Windows.Forms.MessageBox.Show(E09,"Collecter",MessageBoxButtons.OK);
			} //-- try
			
			return;
			}

		/// <summary>
		/// Hides each row whose year cells are all zero. It never unhides rows; OnRB1 does that.
		/// </summary>
		private void HideZer(){
			string ss;
			double ee;
			int jjj;
			int nonzero;
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow r1 in ultraGrid.DisplayLayout.Rows){ //--- row in report table
				nonzero = 0;
				for(jjj = 3;jjj < r1.Cells.Count;jjj++){ //--- columns
					ss = r1.Cells[jjj].Value.ToString();
					ee = Convert.ToDouble(ss);
					if(ee != 0.0)nonzero++;
				}
				if(nonzero == 0)r1.Hidden = true;
			}
			return;

		}
		private void OnCancel(object sender, System.EventArgs e) { 
			// close dialog screen
			Close();
		}

		/// <summary>
		/// Shows every row again, undoing HideZer.
		/// </summary>
		private void OnRB1(object sender, System.EventArgs e){
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow r1 in ultraGrid.DisplayLayout.Rows){ //--- row in report table
				r1.Hidden = false;

			}
		
		}

		private void OnRB2(object sender, System.EventArgs e){
			HideZer();
		}

		/// <summary>
		/// Builds tab-separated lines from all cells of the selected rows, one CRLF-ended line per
		/// row, in grid row order.
		/// </summary>
		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string str="";
			string copy;
			int ii;
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow r1 in ultraGrid.DisplayLayout.Rows){ //--- row in report table
				if(r1.Selected==true){
					for(ii=0;ii<r1.Cells.Count;ii++){
						if(ii > 0) str = str + "\t";
						copy = r1.Cells[ii].Value.ToString();
						str = str+copy;					
					}
					str = str + "\r\n";


				}

			}
			// When no row is selected nothing is copied and the clipboard keeps its old contents.
			if(str == "") return;
			Clipboard.SetText(str,TextDataFormat.Text);
			return;
		}

		/// <summary>
		/// Passes the whole table and the chosen pollutant ids to the graph dialog, which is shown
		/// modally.
		/// </summary>
		private void OnGraphEmis(object sender, System.EventArgs e){
            string ss;
			GEmis gemis = new GEmis();
			gemis.dsEmis = dsEmis;

			System.Collections.Hashtable htSelPol = new System.Collections.Hashtable();
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow r1 in ultraGrid.DisplayLayout.Rows){ //--- row in report table
				// The active row counts as chosen even when it is not selected. Each chosen
				// pollutant_id is added with the value "Y".
				if(r1.Selected == true || r1.Activated == true){
					ss = r1.Cells["pollutant_id"].Value.ToString();
                    htSelPol.Add(ss,"Y");
				}

			}
			gemis.htSelPol = htSelPol;
			gemis.ShowDialog();
			return;
		}

		private void ultraGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{



		}
		/// <summary>
		/// Rebuilds the table like OnLoad, keeping only pollutants that pass the current filter.
		/// Unlike OnLoad, it does not rebuild htPollRow and does not repeat the consistency
		/// marking.
		/// </summary>
		private void LoadData(){

			System.Data.OleDb.OleDbCommand command    = null;
			System.Data.OleDb.OleDbDataReader reader  = null;
			ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			// create data set
			dsEmis = new System.Data.DataSet("Emissions");
			// create table
			dsEmis.Tables.Add("Emissions");
			// create columns
			dsEmis.Tables[0].Columns.Add("pollutant_id",       System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("pollutant_Abbreviation",    System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("unit_symbol",       System.Type.GetType("System.String"));
	
			int n;
			string sqlt;
			double[]  factor;
			// fill unit conversion
			factor = new double[65536];
			for(n = 0;n < 65536;n++) factor[n] = 0.0;
			for(n = 0;n < 256;  n++) factor[n * 256 + n] = 1.0;
			
			string GG;
			int    year;
			DataRow dr = null;
			try {
				// read unit conversion
				sqlt = "SELECT unit_in,unit_out,factor FROM UnitConversion";				
				command = new System.Data.OleDb.OleDbCommand(sqlt, conn );
				reader = command.ExecuteReader();
				int un_in,un_out;
				double ff;
				while(reader.Read()) {
					un_in  = (int)   reader["unit_in"];
					un_out = (int)   reader["unit_out"];
					ff     = (double)reader["factor"];
					factor[un_in * 256 + un_out] = ff;
				}
				reader.Close();

				// read years
				sqlt = "SELECT coll_year FROM Years ORDER BY coll_year";				
				command = new System.Data.OleDb.OleDbCommand(sqlt, conn );
				reader = command.ExecuteReader();
				string CY;
				while(reader.Read()) {
					year  = (int)reader[0];
					CY = String.Format("{0}",year);
					dsEmis.Tables[0].Columns.Add(CY,System.Type.GetType("System.Double"));
				}
				reader.Close();

				// read assigned pollutants
				sqlt = String.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM  Pollutants a,Units b WHERE a.reporting_unit = b.unit_id ORDER BY MID(a.pollutant_id,3,4)");					
				command = new System.Data.OleDb.OleDbCommand(sqlt,conn);
				reader = command.ExecuteReader();
				
				while(reader.Read()){
					GG            = reader["pollutant_id"].ToString();
					string ss     = GG.Substring(0,2);
					string s;
                    // The filter comes from SelPol_flag: an exact id lookup or a two-character
                    // group lookup. Any pollutant whose lookup returns null is left out of the
                    // table.
                    if(SelPol_flag) {s     = (string)htSelPollutants[GG]; if(s == null)continue;}
                    else {s     = (string)htSelPollGroups[ss]; if(s == null)continue;}

					string GG_Abbr           = reader["pollutant_Abbreviation"].ToString();
					string unit_symbol       = reader["unit_symbol"].ToString();
					dr = dsEmis.Tables[0].NewRow();
					dr["pollutant_id"]        = GG;
					dr["pollutant_Abbreviation"]      = GG_Abbr;
					dr["unit_symbol"]         = unit_symbol;
					dsEmis.Tables[0].Rows.Add(dr);
				}
				reader.Close();

			} //--- end try
			catch(System.Exception r){
				string E09 = r.Message;
				System.Windows.Forms.MessageBox.Show(E09,"Collecter",MessageBoxButtons.OK);
				return;
			}

			((UltraGridBase)this.ultraGrid).DataSource = dsEmis;
			((UltraGridBase)this.ultraGrid).DisplayLayout.UseFixedHeaders = true;

			UltraGridBand band = this.ultraGrid.DisplayLayout.Bands[0];
			UltraGridColumn uc;

			uc    = band.Columns[0];
			uc.Header.Fixed   = true;
			uc    = band.Columns[1];
			uc.Header.Fixed   = true;
			uc    = band.Columns[2];
			uc.Header.Fixed   = true;
			band.Columns[0].Header.Caption = "Pol. ID";
			band.Columns[1].Header.Caption = "Pol. Abbreviation";
			band.Columns[2].Header.Caption = "Unit";
			int is_1;

			int jj;
			is_1     = dsEmis.Tables[0].Columns.Count;
			Infragistics.Win.Appearance app      = new Infragistics.Win.Appearance();
			app.TextHAlignAsString               = "Right";
			Infragistics.Win.UltraWinGrid.UltraGridColumn  selColumn;	

			for(jj = 3;jj < is_1;jj++){
				selColumn                 = ultraGrid.DisplayLayout.Bands[0].Columns[jj];
				selColumn.Format          = "0.000";
				selColumn.CellAppearance  = app;

			}
			foreach(DataRow dr1 in dsEmis.Tables[0].Rows){ //--- row in report table
				for(jj = 3;jj < is_1;jj++){ //--- columns
					dr1[jj] = 0.0;
				}
			}
			double AR,FR,EF,cfU,cfE,em;
			int PoU,SoU,EmU,AcU;
			int ykey;
			int source_id;
			try{
				sqlt = "SELECT source_id,pollutant_id,coll_year, act_rate, fraction, em_fact, "+
					"emission_unit, reporting_unit, unit_id, activity_unit FROM "+
					"CalcEmPart ORDER BY MID(pollutant_id,3,4),coll_year,source_id";
				command = new System.Data.OleDb.OleDbCommand(sqlt, conn );
				reader = command.ExecuteReader();
				
				string ss;
				string Yf; 
				ykey=0;
				dr    = dsEmis.Tables[0].Rows[ykey];
				while(reader.Read()) {
					source_id    = (int)reader["source_id"];
					ss= (string)htSelSources[source_id];
					if(ss == null) continue;
					GG         = reader["pollutant_id"].ToString();
					string sr     = GG.Substring(0,2);
                    // The emission parts get the same filter, so every part that is kept has a
                    // matching row for the cursor loop to find.
                    if(SelPol_flag) {ss    = (string)htSelPollutants[GG]; if(ss == null)continue;}
                    else {ss      = (string)htSelPollGroups[sr]; if(ss == null)continue;}

					year         = (int)reader["coll_year"];
					AR          = (double)reader["act_rate"];
					FR          = (double)reader["fraction"];
					EF          = (double)reader["em_fact"];
				    EmU         = (int   )reader["emission_unit"];
					PoU         = (int   )reader["reporting_unit"];
					SoU         = (int   )reader["unit_id"];
					AcU         = (int   )reader["activity_unit"];
					cfU         = factor[SoU * 256 + AcU];
					cfE         = factor[EmU * 256 + PoU];
					em          = AR * FR * EF * cfU * cfE;
			
					while(true){
						ss     = (string)dr["pollutant_id"];
						if(ss == GG)break;
						ykey++;
						dr    = dsEmis.Tables[0].Rows[ykey];
					}
					Yf = String.Format("{0}",year);
					dr[Yf] = (double)dr[Yf] + em;
				
				}
				reader.Close();
				// The new data starts with all rows visible and the All rows option checked, so
				// the radio buttons match the grid.
				foreach(Infragistics.Win.UltraWinGrid.UltraGridRow r1 in ultraGrid.DisplayLayout.Rows){ //--- row in report table
					r1.Hidden = false;
				}
				radioButton1.Checked = true;
				// Resetting the flag makes the next LoadData fall back to group filtering unless
				// OnSelectPollutants sets the flag again.
				SelPol_flag = false;
				return;
			
			} //-- try
			catch(System.Exception e1){
				string emess = e1.Message;
				System.Windows.Forms.MessageBox.Show(emess,"Collecter",MessageBoxButtons.OK);
				reader.Close();
			} //-- try
			return;
			
		}
		
		/// <summary>
		/// Reloads with the dialog's group set whether or not the user confirmed, because there is
		/// no OK check here.
		/// </summary>
		private void OnSelPollGroups(object sender, System.EventArgs e)
		{
			PollGroups pollGroups = new PollGroups();
			pollGroups.ShowDialog();
			htSelPollGroups = pollGroups.htSelPollGroups;
			LoadData();

		}

		/// <summary>
		/// Asks for a target file and chooses the writer from the last three characters of the
		/// name. For example, "report.xls" has length 10, so Substring(7,3) gives "xls". The
		/// comparison is case-sensitive, so "TXT" or "XLS" writes nothing.
		/// </summary>
		private void OnFileName(object sender, System.EventArgs e)
		{
			int indExt = 0;
			string exts="";
			string filename=System.IO.Directory.GetCurrentDirectory();
			SaveFileDialog folderBrowserDialog1 = new SaveFileDialog();
			folderBrowserDialog1.Filter="TXT Files (*.txt)|*.txt|Excel Files (*.xls)|*.xls";
			fiName ="";
			if(folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
				fiName=folderBrowserDialog1.FileName;
			// A cancelled dialog leaves fiName empty and nothing is written.
			if(fiName == "" || fiName == null)return;
			indExt=fiName.Length;
			// Names of three characters or fewer are too short to hold an extension and are
			// ignored.
			if(indExt > 3){
				exts=fiName.Substring(indExt-3,3);
				if(exts == "txt")OnSave();
				if(exts == "xls")OnExcelExport();
				this.Cursor = Cursors.Default;
			}
			return;
		}
		/// <summary>
		/// Writes one worksheet: a creation timestamp in row 0, and the grid exported below it from
		/// row 1, column 0.
		/// </summary>
		private void OnExcelExport(){
			DateTime cDate = DateTime.Today;
			Infragistics.Excel.WorksheetMergedCellsRegion WMCR = null;
			Infragistics.Excel.Workbook WB = new Infragistics.Excel.Workbook();
			Infragistics.Excel.Worksheet WT = WB.Worksheets.Add("Emissions by Locations");

			cDate = System.DateTime.Now;
			// The label takes row 0, column 1, and the date and time text is merged across columns
			// 2 to 4 of the same row.
			WMCR=WT.MergedCellsRegions.Add(0,1,0,1);
			WMCR.Value="Creation Date: ";
			WMCR=WT.MergedCellsRegions.Add(0,2,0,4);
			WMCR.Value=cDate.ToLongDateString()+" "+cDate.ToLongTimeString();

			ultraGridExcelExporter1.Export(ultraGrid,WT,1,0); 
			WB.Save(fiName);
			System.Windows.Forms.MessageBox.Show("Export was successfull.","Collecter",MessageBoxButtons.OK);


		}
		/// <summary>
		/// Writes two '#' header lines, then a line of column keys, then one line for each visible
		/// row. Every field ends with ';' and every line with CRLF, so rows hidden by HideZer are
		/// left out of the file.
		/// </summary>
		private void OnSave(){
			string str="";
			string deStr="";
			string YY1,YPR1,YVA1;
			string sty = "";
			if(fiName == ""){
				System.Windows.Forms.MessageBox.Show("Select file name.","Collecter",MessageBoxButtons.OK);
				return;
			}
			int kk;
			Infragistics.Win.UltraWinGrid.UltraGridBand band = this.ultraGrid.DisplayLayout.Bands[0];
			StreamWriter sw = new StreamWriter(fiName);
			this.Cursor = Cursors.WaitCursor;

			string dd =  DateTime.Now.ToString();
			// Takes only the first ten characters of the date-time text in the current culture.
			sty = "# Date : "+dd.Substring(0,10);
			sw.WriteLine(sty);
			sty ="# Version : 1.0";
			sw.WriteLine(sty);

			int selectedColumns;
			selectedColumns  = band.Columns.Count;
			// The header uses the column keys (the fixed field names and the year numbers), not
			// the captions shown in the grid.
			for(kk = 0;kk < selectedColumns;kk++){
				deStr=deStr +band.Columns[kk].Key+";";
			}
			deStr = deStr +"\r\n";
			sw.Write(deStr);
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow dr in ultraGrid.DisplayLayout.Rows){ //--- row in report table
				if(ultraGrid.DisplayLayout.Rows.Count > 0) {
					if(!dr.Hidden){
						YY1 = dr.Cells[0].Value.ToString();
						YPR1 = dr.Cells[1].Value.ToString();
						YVA1 = dr.Cells[2].Value.ToString();
						str = "";
						for(kk = 3;kk<dr.Cells.Count;kk++){
							string v  = dr.Cells[kk].Value.ToString();
							// An empty year cell is written as "NE", while a zero is written as a
							// number.
							if(v == "")v="NE";
							str = str + v + ";";
						}
						str = YY1+";"+YPR1+";"+YVA1+";"+str;
						sw.Write(str);
						sw.Write("\r\n");

					}
				}
			}
			sw.Close();
			this.Cursor = Cursors.Default;
			System.Windows.Forms.MessageBox.Show("Export was successfull.","Collecter",MessageBoxButtons.OK);


		}
		/// <summary>
		/// Writes the same text layout as OnSave to fiName. Its button is created hidden in the
		/// designer layout.
		/// </summary>
		private void OnExport(object sender, System.EventArgs e)
		{
			string str="";
			string deStr="";
			string YY1,YPR1,YVA1;
			string sty = "";
			if(fiName == ""){
				System.Windows.Forms.MessageBox.Show("Select file name.","Collecter",MessageBoxButtons.OK);
				return;
			}
			int kk;
			Infragistics.Win.UltraWinGrid.UltraGridBand band = this.ultraGrid.DisplayLayout.Bands[0];
			StreamWriter sw = new StreamWriter(fiName);
			this.Cursor = Cursors.WaitCursor;

			string dd =  DateTime.Now.ToString();
			sty = "# Date : "+dd.Substring(0,10);
			sw.WriteLine(sty);
			sty ="# Version : 1.0";
			sw.WriteLine(sty);

			int selectedColumns;
			selectedColumns  = band.Columns.Count;
			for(kk = 0;kk < selectedColumns;kk++){
				deStr=deStr +band.Columns[kk].Key+";";
			}
			deStr = deStr +"\r\n";
			sw.Write(deStr);
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow dr in ultraGrid.DisplayLayout.Rows){ //--- row in report table
				if(ultraGrid.DisplayLayout.Rows.Count > 0) {
					if(!dr.Hidden){
						YY1 = dr.Cells[0].Value.ToString();
						YPR1 = dr.Cells[1].Value.ToString();
						YVA1 = dr.Cells[2].Value.ToString();
						str = "";
						for(kk = 3;kk<dr.Cells.Count;kk++){
							string v  = dr.Cells[kk].Value.ToString();
							if(v == "")v="NE";
							str = str + v + ";";
						}
						str = YY1+";"+YPR1+";"+YVA1+";"+str;
						sw.Write(str);
						sw.Write("\r\n");

					}
				}
			}
			sw.Close();
			this.Cursor = Cursors.Default;
			System.Windows.Forms.MessageBox.Show("Export was successfull.","Collecter",MessageBoxButtons.OK);

		}

		/// <summary>
		/// Reloads only when the dialog sets fl_Poll_OK; the flag makes LoadData use the exact
		/// pollutant set.
		/// </summary>
		private void OnSelectPollutants(object sender, System.EventArgs e)
		{
			SelPollutants selPollutants = new SelPollutants();
			selPollutants.ShowDialog();
			if(!selPollutants.fl_Poll_OK) return;
			htSelPollutants = selPollutants.htSelPollutants;
			SelPol_flag = true;
			LoadData();
			
		}

		/// <summary>
		/// Shows the error tooltip over any cell that has an image, which means a cell marked by
		/// the consistency check in OnLoad.
		/// </summary>
		private void ultraGrid_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			object obj = e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell));

			if (obj != null)
			{
				Infragistics.Win.UltraWinGrid.UltraGridCell cell = (Infragistics.Win.UltraWinGrid.UltraGridCell)obj;
				if(cell.Appearance.Image != null) {
					this.toolTipE.Active = true;
					this.toolTipE.SetToolTip((Infragistics.Win.UltraWinGrid.UltraGrid)sender,"Consistency check error.");
				}
			}
		}

		private void ultraGrid_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			// Only leaving a cell element clears the tooltip, so moving across other grid parts
			// keeps it showing.
			if ( !(e.Element is Infragistics.Win.UltraWinGrid.CellUIElement) )
				return;

			this.toolTipE.Active = false;
			this.toolTipE.SetToolTip((Infragistics.Win.UltraWinGrid.UltraGrid)sender, string.Empty);
		}
	}
}
