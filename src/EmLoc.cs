/*
 * Shows, for one inventory year, the emissions of each pollutant summed per location, read from an
 * OLE DB database, and lets the user filter, hide all-zero rows, copy and export the table.
 * OnLoad, and OnReloadData after a filter dialog closes, builds dsEmis with three fixed location
 * columns plus one double column per pollutant and one row per location, and fills the unit
 * conversion table tconv. CalcEmisLocations then reads the chosen year's emission parts ordered by
 * location and adds each converted product into the matching row and pollutant column. The
 * selection flags and hashtables set by the filter dialogs are shared by the table build and the
 * calculation, so the table is rebuilt before each recalculation after a filter change.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Data;
using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Excel;

namespace CollecterIII
{
	/// <summary>
	/// Summary description for EmLoc.
	/// </summary>
	public class EmLoc : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Every query on this form runs on this shared connection taken from Globals; the form
		/// never opens or closes it.
		/// </summary>
		private OleDbConnection conn = Globals.conn;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		/// <summary>
		/// Unit conversion factors as a flat 256 by 256 matrix: the factor from unit i to unit j
		/// sits at index 256*i+j. Unit ids must be 0..255 for the index to land on the intended
		/// pair.
		/// </summary>
		private double[] tconv = new double[256*256];

		/// <summary>
		/// One table: Location_id, Location_Name and PointSource_flag, then one double column per
		/// pollutant, keyed by pollutant_id.
		/// </summary>
		private DataSet	dsEmis;

		private DataSet	dsYear;
		private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridEmLocations;
		private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;

		/// <summary>
		/// Most recent year in the Years table, or 0 when the table is empty; it is set by OnLoad.
		/// </summary>
		private int year;
		/// <summary>
		/// When true, only pollutant ids present as keys in htSelPollutants get columns and
		/// contributions.
		/// </summary>
		private bool SelPol_flag;
		private bool SelFuel_flag;
		private bool SelCat_flag;
		private bool SelGroup_flag;
		/// <summary>
		/// When true, only location ids present as keys in htSelLocations get rows and
		/// contributions.
		/// </summary>
		private bool SelLocation_flag;
		/// <summary>
		/// True while the "Non zero rows" view is active; filter changes and year changes reapply
		/// the hiding when it is set.
		/// </summary>
		private bool HideZer_flag;
		private Hashtable htSNAP;
		/// <summary>
		/// Maps pollutant_id to the column caption "abbreviation [unit symbol]".
		/// </summary>
		private Hashtable htPollutant;
		/// <summary>
		/// Keys are location ids; a lookup that returns null means the location is filtered out.
		/// The values must be strings, because the lookups cast them to string.
		/// </summary>
		private Hashtable htSelLocations;
		private Hashtable htSelPollutants;
		private Hashtable htSelCategory;
		private Hashtable htSelFuels;
		private Hashtable htSelGroups;

		/// <summary>
		/// Text written into the export header; in OnReloadData it only collects ids while a
		/// location filter is active.
		/// </summary>
		private string loc_filter = "";
		private string po_filter = "";
		/// <summary>
		/// Path chosen in the save dialog; both export methods write to it.
		/// </summary>
		private string fiName = "";

		public EmLoc()
		{
			InitializeComponent();
		}
	     
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			this.button1 = new System.Windows.Forms.Button();
			this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraGridEmLocations = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
			((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridEmLocations)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(710, 527);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Close";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.OnClose);
			// 
			// yearCombo
			// 
			this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.yearCombo.DisplayLayout.Appearance = appearance1;
			this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
			this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
			appearance17.BackColor = System.Drawing.SystemColors.Window;
			appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance17;
			appearance5.BackColor = System.Drawing.SystemColors.Highlight;
			appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance5;
			this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance9.BackColor = System.Drawing.SystemColors.Window;
			this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance9;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.yearCombo.DisplayLayout.Override.CellAppearance = appearance8;
			this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.yearCombo.DisplayLayout.Override.CellPadding = 0;
			appearance16.BackColor = System.Drawing.SystemColors.Control;
			appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance16.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance16.BorderColor = System.Drawing.SystemColors.Window;
			this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance16;
			appearance11.TextHAlignAsString = "Left";
			this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance11;
			this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance10.BackColor = System.Drawing.SystemColors.Window;
			appearance10.BorderColor = System.Drawing.Color.Silver;
			this.yearCombo.DisplayLayout.Override.RowAppearance = appearance10;
			this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
			this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
			this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
			this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.yearCombo.Location = new System.Drawing.Point(6, 4);
			this.yearCombo.Name = "yearCombo";
			this.yearCombo.Size = new System.Drawing.Size(100, 22);
			this.yearCombo.TabIndex = 1;
			this.yearCombo.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.YearCombo_RowSelected);
			// 
			// ultraGridEmLocations
			// 
			this.ultraGridEmLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGridEmLocations.ContextMenuStrip = this.contextMenuStrip1;
			appearance6.BackColor = System.Drawing.SystemColors.Window;
			appearance6.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGridEmLocations.DisplayLayout.Appearance = appearance6;
			this.ultraGridEmLocations.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridEmLocations.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance12.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridEmLocations.DisplayLayout.GroupByBox.Appearance = appearance12;
			appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridEmLocations.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
			this.ultraGridEmLocations.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridEmLocations.DisplayLayout.GroupByBox.Hidden = true;
			appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance14.BackColor2 = System.Drawing.SystemColors.Control;
			appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridEmLocations.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
			this.ultraGridEmLocations.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridEmLocations.DisplayLayout.MaxRowScrollRegions = 1;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGridEmLocations.DisplayLayout.Override.ActiveCellAppearance = appearance7;
			appearance21.BackColor = System.Drawing.SystemColors.Highlight;
			appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGridEmLocations.DisplayLayout.Override.ActiveRowAppearance = appearance21;
			this.ultraGridEmLocations.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridEmLocations.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance22.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGridEmLocations.DisplayLayout.Override.CardAreaAppearance = appearance22;
			appearance13.BorderColor = System.Drawing.Color.Silver;
			appearance13.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGridEmLocations.DisplayLayout.Override.CellAppearance = appearance13;
			this.ultraGridEmLocations.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridEmLocations.DisplayLayout.Override.CellPadding = 0;
			appearance20.BackColor = System.Drawing.SystemColors.Control;
			appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance20.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance20.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridEmLocations.DisplayLayout.Override.GroupByRowAppearance = appearance20;
			appearance19.TextHAlignAsString = "Left";
			this.ultraGridEmLocations.DisplayLayout.Override.HeaderAppearance = appearance19;
			this.ultraGridEmLocations.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridEmLocations.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance23.BackColor = System.Drawing.SystemColors.Window;
			appearance23.BorderColor = System.Drawing.Color.Silver;
			this.ultraGridEmLocations.DisplayLayout.Override.RowAppearance = appearance23;
			this.ultraGridEmLocations.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGridEmLocations.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
			this.ultraGridEmLocations.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridEmLocations.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridEmLocations.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGridEmLocations.Location = new System.Drawing.Point(6, 30);
			this.ultraGridEmLocations.Name = "ultraGridEmLocations";
			this.ultraGridEmLocations.Size = new System.Drawing.Size(778, 493);
			this.ultraGridEmLocations.TabIndex = 2;
			this.ultraGridEmLocations.Text = "ultraGridEmLocations";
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
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(710, 3);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "Save to File";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.OnSaveToFile);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(114, 3);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(155, 23);
			this.button3.TabIndex = 4;
			this.button3.Text = "Select Locations";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.OnSelectLocation);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(271, 3);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(158, 23);
			this.button4.TabIndex = 5;
			this.button4.Text = "Select Pollutants";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.OnSelectPollutants);
			// 
			// radioButton1
			// 
			this.radioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(6, 528);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(61, 17);
			this.radioButton1.TabIndex = 6;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "All rows";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.Click += new System.EventHandler(this.OnRB1);
			// 
			// radioButton2
			// 
			this.radioButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(127, 528);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(93, 17);
			this.radioButton2.TabIndex = 7;
			this.radioButton2.Text = "Non zero rows";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.Click += new System.EventHandler(this.OnRB2);
			// 
			// EmLoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(788, 552);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.ultraGridEmLocations);
			this.Controls.Add(this.yearCombo);
			this.Controls.Add(this.button1);
			this.Name = "EmLoc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Emissions by Locations";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridEmLocations)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds the empty emission table and the year list when the form loads. At that moment
		/// every selection flag still has its default false, so the filter checks below let every
		/// row through.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			int					pol_aa, loc_aa;
			OleDbCommand		aCommand	= null;
			OleDbDataReader		aReader		= null;

			ultraGridEmLocations.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			dsEmis			= new DataSet("Emissions");
			dsEmis.Tables.Add("Emissions");
			dsEmis.Tables[0].Columns.Add("Location_id", System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("Location_Name", System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("PointSource_flag", System.Type.GetType("System.String"));

			dsYear			= new DataSet("Years");
			dsYear.Tables.Add("Years");
			dsYear.Tables[0].Columns.Add("Year", System.Type.GetType("System.Int32"));
			// The year combo is bound before the rows are added, so the years read later show up
			// in it.
			yearCombo.DataSource = dsYear;

			try
			{
				// Resets the matrix so that a unit pair with no conversion row gives factor 0, and
				// a pair made of the same unit gives 1.
				for (pol_aa=0;pol_aa<256*256;pol_aa++) {tconv[pol_aa] = 0.0;}
				for (pol_aa=0;pol_aa<256;pol_aa++) {tconv[256*pol_aa+pol_aa] = 1.0;}

				string	cmd_string = "SELECT unit_in,unit_out,factor FROM UnitConversion";
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();

				while(aReader.Read())
				{
					int		inp_unit = (int)aReader["unit_in"];
					int		out_unit = (int)aReader["unit_out"];
					double	fac      = (double)aReader["factor"];
					// For example unit_in 3 and unit_out 5 with factor 0.001 store 0.001 at index
					// 256*3+5 = 773. A later duplicate pair overwrites the earlier one.
					tconv[256*inp_unit+out_unit] = fac;
				}
				aReader.Close();

				htPollutant = new Hashtable();

				//Pollutants
				cmd_string = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " + 
						" Pollutants a,Units b WHERE a.reporting_unit = b.unit_id " + 
						" ORDER BY MID(pollutant_id,4,3)");
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				po_filter = "";
				while(aReader.Read())
				{
					string poll				= aReader["pollutant_id"].ToString();
					if (SelPol_flag)
					{
						string	dum = (string)htSelPollutants[poll];
						if (dum == null) {continue;}
					}
					string polla			= aReader["pollutant_Abbreviation"].ToString();
					po_filter += " ; "+polla;
					string unit				= aReader["unit_symbol"].ToString();
					string column_name		= (poll);
					htPollutant[poll]		= string.Format("{0} [{1}]",polla,unit);
					// Column order in the table, and so in the grid, follows this query's order;
					// the loops further down rely on the pollutant columns starting at index 3.
					dsEmis.Tables[0].Columns.Add(column_name, System.Type.GetType("System.Double"));
				}
				aReader.Close();
				htSelLocations = new Hashtable();
				cmd_string = string.Format("SELECT a.Location_id,a.Location_Name,a.PointSource_flag FROM " + 
					" Locations a");
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				loc_filter = "";
				while(aReader.Read())
				{
					string location_id		= aReader["Location_id"].ToString();
					if (SelLocation_flag)
					{
						string	dum = (string)htSelLocations[location_id];
						if (dum == null) {continue;}
					}
					string location_na		= aReader["Location_Name"].ToString();
					string point_s	= aReader["PointSource_flag"].ToString();
					loc_filter += " ; "+location_na;
					string column_name		= (location_id);
					// htSelLocations is replaced here by a map of every location id to its name.
					htSelLocations[location_id]		= string.Format("{0}",location_na);
				}
				aReader.Close();
				// Rows are added in Location_id order. CalcEmisLocations depends on this order,
				// because it walks them forward in step with its own query, which is ordered the
				// same way.
				cmd_string = "SELECT c.Location_id,c.Location_Name,PointSource_flag FROM Locations"+
					" c ORDER BY c.Location_id";
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				loc_aa = 0;
				loc_filter = "";
				while(aReader.Read())
				{
					string location_id		= aReader["Location_id"].ToString();	
					if (SelLocation_flag)
					{
						string	dum = (string)htSelLocations[location_id];
						if (dum == null) {continue;}
					}
					loc_filter += " ; "+location_id;
					string location_na		= aReader["Location_Name"].ToString();
					string pointsource		= aReader["PointSource_flag"].ToString();

					if (SelLocation_flag)
					{
						string	dum = (string)htSelLocations[location_id];
						if (dum == null) {continue;}
					}
					DataRow new_row = dsEmis.Tables[0].NewRow();
					loc_aa++;
					new_row["Location_id"]			= location_id;
					new_row["Location_Name"]        = location_na;
					new_row["Location_id"]			= location_id;
					new_row["PointSource_flag"]		= pointsource;
					dsEmis.Tables[0].Rows.Add(new_row);
				}
				aReader.Close();

				//Years
			
				cmd_string = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				// The query is ordered newest first, so the first row read sets year to the latest
				// collection year.
				year = 0;
				while(aReader.Read())
				{
					int	year_ex = (int)aReader["coll_year"];
					if (year == 0)
					{
						year = year_ex;
					}
					DataRow new_year_row = dsYear.Tables[0].NewRow();
					new_year_row["Year"] = year_ex;
					dsYear.Tables[0].Rows.Add(new_year_row);
				}
				aReader.Close();
			}
			catch (System.Exception ex)
			{
				string text1 = ex.Message;
				System.Windows.Forms.MessageBox.Show(text1,"Emissons by Locations - OnLoad", System.Windows.Forms.MessageBoxButtons.OK);
				// On a database error the grid stays unbound and the layout code below is skipped.
				return;
			}
			ultraGridEmLocations.DataSource = dsEmis;
			ultraGridEmLocations.DisplayLayout.UseFixedHeaders = true;

			UltraGridBand aBand = ultraGridEmLocations.DisplayLayout.Bands[0];
			// The first three columns stay in place while the pollutant columns scroll
			// horizontally.
			aBand.Columns[0].Header.Fixed = true;
			aBand.Columns[1].Header.Fixed = true;
			aBand.Columns[2].Header.Fixed = true;
			
			aBand.Columns[0].Header.Caption = "Location_id";
			aBand.Columns[1].Header.Caption = "Location_Name";
			aBand.Columns[2].Header.Caption = "PointSource_flag";
						
			int	no_cols = ultraGridEmLocations.DisplayLayout.Bands[0].Columns.Count;
			// Columns from index 3 onward are pollutant columns; their key is the pollutant_id,
			// which maps to the caption.
			for (pol_aa=3;pol_aa<no_cols;pol_aa++)
			{
				string key = aBand.Columns[pol_aa].Key;
				aBand.Columns[pol_aa].Header.Caption	= (string)htPollutant[key];
				aBand.Columns[pol_aa].Width				= 100;
			}

			foreach (UltraGridColumn col in ultraGridEmLocations.DisplayLayout.Bands[0].Columns)	
			{
				col.Header.ToolTipText = string.Format("Column: {0}",col.Header.Caption);
			}
			// Selects the most recent year in the combo; this is skipped when there are no years.
			if ((year>0) && !SelLocation_flag) 
			{
				try
				{
					yearCombo.Value = year;
				}
				catch (System.Exception ex)
				{
					string text1 = ex.Message;
					System.Windows.Forms.MessageBox.Show(text1,"Som Tu!", System.Windows.Forms.MessageBoxButtons.OK);
				}
			}
		}

		/// <summary>
		/// Fills the pollutant cells of dsEmis for the year chosen in the combo. Each emission part
		/// contributes act_rate * fraction * em_fact * tconv[emission unit to reporting unit] *
		/// tconv[unit_id to activity_unit]. For example 100 * 0.5 * 2 * 0.001 * 1 = 0.1, which is
		/// added to its location row and pollutant column.
		/// </summary>
		private void CalcEmisLocations() 
		{
			OleDbCommand	aCommand = null;
			OleDbDataReader aReader = null;
			string			prev = "";
			DataRow			take_row=null;

			if (yearCombo.Value == null)
			{
				System.Windows.Forms.MessageBox.Show("Select Year.","Collecter", System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			// This local year hides the field of the same name, so the calculation always uses the
			// combo's current value.
			int year = (int)yearCombo.Value;
			int no_cols = ultraGridEmLocations.DisplayLayout.Bands[0].Columns.Count;
			//Set the appearence of columns:
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
			cellAppearance.TextHAlignAsString = "Right";
			for (int poll_col=3;poll_col<no_cols;poll_col++)
			{
				UltraGridColumn ugcol = ultraGridEmLocations.DisplayLayout.Bands[0].Columns[poll_col];
				ugcol.Format = "0.00000";
				ugcol.CellAppearance = cellAppearance;
			}
			// Clears every pollutant cell to DBNull so the sums start fresh; the DBNull test
			// further down tells a first contribution from a later one.
			foreach (DataRow dRow1 in dsEmis.Tables[0].Rows)
			{
				for (int poll_col=3;poll_col<no_cols;poll_col++)
				{
					dRow1[poll_col] = System.DBNull.Value;
				}
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				// Ordered by location so the row cursor below only has to move forward. group_id
				// is the first three characters of fuel_id.
				string cmd_string = string.Format("SELECT a.Location_id,c.Location_Name,a.category_id,a.Detail_ID,a.pollutant_id, "+
					"a.act_rate, a.fraction, a.em_fact, a.emission_unit, a.reporting_unit, a.unit_id, a.activity_unit, " +
					"MID(a.fuel_id,1,3) as group_id FROM " +
					"CalcEmPart a,SourceCategories b,Locations c"+
					" WHERE a.category_id = b.category_id AND " +
					"a.Location_id = c.Location_id AND " +
					"a.coll_year = {0} "+
					"ORDER BY a.Location_id,a.pollutant_id",year);

				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				prev="";
				
				int bb=0;
				try
				{
					// An empty table makes this indexer throw, which ends the calculation with the
					// message below.
					take_row = dsEmis.Tables[0].Rows[bb];
				}
				catch (System.Exception ex)
				{
					this.Cursor = System.Windows.Forms.Cursors.Default;
					string text1 = ex.Message;
					text1 = "No Emissions for Selected Location";
					System.Windows.Forms.MessageBox.Show(text1,"Emissions by Locations", System.Windows.Forms.MessageBoxButtons.OK);
					return;
				}
				while (aReader.Read())
				{
					// The id is upper-cased before the lookup, so htSelLocations keys only match
					// if they are upper case too.
					string sell			= aReader["Location_id"].ToString().ToUpperInvariant();
					if (SelLocation_flag)
					{
						string	dum = (string)htSelLocations[sell];
						if (dum == null) {continue;}
					}
					string Location_na	    = aReader["Location_Name"].ToString();
					string cat				= aReader["category_id"].ToString();
					string detail			= aReader["Detail_ID"].ToString();
					string sel				= aReader["pollutant_id"].ToString();
					if (SelPol_flag)
					{
						string	dum = (string)htSelPollutants[sel];
						if (dum == null) {continue;}
					}
					string group			= aReader["group_id"].ToString();
					if (SelGroup_flag)
					{
						string	dum = (string)htSelGroups[group];
						if (dum == null) {continue;}
					}
					// These unboxing casts need the database columns to be exactly double and int;
					// any other stored type throws, and the outer catch reports it.
					double ACT_RATE			= (double)aReader["act_rate"];
					double amf				= (double)aReader["fraction"];
					double EMFACT			= (double)aReader["em_fact"];
					int	   emission_unit	= (int)aReader["emission_unit"];
					int	   pollutant_unit	= (int)aReader["reporting_unit"];
					int	   act_unit			= (int)aReader["unit_id"];
					int	   fuel_unit		= (int)aReader["activity_unit"];
					group					= aReader["group_id"].ToString();
					double up				= tconv[256*emission_unit+pollutant_unit];
					double low				= tconv[256*act_unit+fuel_unit];
					double take				= ACT_RATE*amf*EMFACT*up*low;
					prev = "";
					// Merge step: advances bb through the table rows, which are in the same
					// Location_id order, until the row whose upper-cased id equals this record's
					// location. Running past the last row throws into the outer catch.
					while (true)
					{
						string	sld			= (string)take_row["Location_id"];
						prev				= sld.ToUpperInvariant();
						if (prev==sell.ToUpperInvariant()) {break;}
						bb++;
						take_row = dsEmis.Tables[0].Rows[bb];
					}
					string	polm			= (sel);
					// The first contribution replaces DBNull, and later ones are added to the
					// running total. A pollutant with no column here throws into the outer catch.
					if (take_row[polm] == System.DBNull.Value)
					{
						take_row[polm] = take;
					}
					else
					{
						take_row[polm] = (double)take_row[polm]+take;
					}
					take = 0;
				}
				aReader.Close();
			}
			catch (System.Exception ex)
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
				string text1 = ex.Message;
				System.Windows.Forms.MessageBox.Show(text1,"Emissions by Locations", System.Windows.Forms.MessageBoxButtons.OK);
				aReader.Close();
				return;
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void OnClose(object sender, System.EventArgs e)
		{
			Close();
		}

		private void YearCombo_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
		{
			CalcEmisLocations();
			// The non-zero view is redone for the new year's figures.
			if (HideZer_flag) {OnRB1(sender, e); OnRB2(sender, e);}
		}

		/// <summary>
		/// Shows the location filter dialog and always adopts the dialog's table. The dialog's OK
		/// flag decides whether the filter is applied, and the data is then rebuilt and
		/// recalculated.
		/// </summary>
		private void OnSelectLocation(object sender, System.EventArgs e)
		{
			SelLocations		F_sel_loc = new SelLocations();
			F_sel_loc.ShowDialog();
			htSelLocations = F_sel_loc.htSelLocations;

			if (F_sel_loc.fl_Location_OK)
			{
				this.SelLocation_flag = true;
				OnReloadData();
				if (this.HideZer_flag) {HideZer();}
			}
			else
			{
				this.SelLocation_flag = false;
				// The table is rebuilt without the filter, as the calculation now reads all
				// locations.
				OnReloadData();
				if (this.HideZer_flag) {HideZer();}
			}

		}

		/// <summary>
		/// Rebuilds dsEmis from scratch, honoring the current pollutant and location filters,
		/// rebinds the grid and recalculates. Unlike OnLoad, it stores location ids upper-cased,
		/// which matches the upper-cased keys used by the lookups.
		/// </summary>
		private void OnReloadData()
		{
			int					pol_aa, loc_aa;
			string				prev = "";
			OleDbCommand		aCommand	= null;
			OleDbDataReader		aReader		= null;

			ultraGridEmLocations.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			dsEmis			= new DataSet("Emissions");
			dsEmis.Tables.Add("Emissions");
			dsEmis.Tables[0].Columns.Add("Location_id", System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("Location_Name", System.Type.GetType("System.String"));
			dsEmis.Tables[0].Columns.Add("PointSource_flag", System.Type.GetType("System.String"));
			
			try
			{
				for (pol_aa=0;pol_aa<256*256;pol_aa++) {tconv[pol_aa] = 0.0;}
				for (pol_aa=0;pol_aa<256;pol_aa++) {tconv[256*pol_aa+pol_aa] = 1.0;}

				string	cmd_string = "SELECT unit_in,unit_out,factor FROM UnitConversion";
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();

				while(aReader.Read())
				{
					int		inp_unit = (int)aReader["unit_in"];
					int		out_unit = (int)aReader["unit_out"];
					double	fac      = (double)aReader["factor"];
					tconv[256*inp_unit+out_unit] = fac;
				}
				aReader.Close();

				htPollutant = new Hashtable();

				//Pollutants
				cmd_string = string.Format("SELECT a.pollutant_id,a.Pollutant_Abbreviation,b.unit_symbol FROM " + 
						" Pollutants a,Units b WHERE a.reporting_unit = b.unit_id " + 
						"ORDER BY MID(pollutant_id,4,3)");
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				po_filter = "";
				while(aReader.Read())
				{
				
					string poll				= aReader["pollutant_id"].ToString();
					if (SelPol_flag)
					{
						string	dum = (string)htSelPollutants[poll];
						if (dum == null) {continue;}
					}
					string polla			= aReader["pollutant_Abbreviation"].ToString();
					po_filter += " ; "+polla;
					string unit				= aReader["unit_symbol"].ToString();
					string column_name		= (poll);
					htPollutant[poll]		= string.Format("{0} [{1}]",polla,unit);
					dsEmis.Tables[0].Columns.Add(column_name, System.Type.GetType("System.Double"));
				}
				aReader.Close();

				//Location
				DataRow new_row = null;
				cmd_string = "SELECT c.Location_id,c.Location_Name,c.PointSource_flag FROM Locations"+
					" c ORDER BY c.Location_id";
				aCommand = new OleDbCommand(cmd_string, conn);
				aReader = aCommand.ExecuteReader();
				loc_aa = 0;
				loc_filter = "";
				while(aReader.Read())
				{
					string location_id		= aReader["Location_id"].ToString().ToUpperInvariant();	
					if (SelLocation_flag)
					{
						string	sel_flag = (string)htSelLocations[location_id.ToUpperInvariant()];
						if (sel_flag == null) {continue;}
						// Locations come in id order, so comparing against the previous id keeps
						// repeated ids out of the filter text.
						if (location_id != prev)
						{
							loc_filter += " ; "+location_id;
						}
						prev = location_id;
					}
					string location_na		= aReader["Location_Name"].ToString();
					string pointsource		= aReader["PointSource_flag"].ToString();
					new_row = dsEmis.Tables[0].NewRow();
					loc_aa++;
					new_row["Location_id"]			= location_id;
					new_row["Location_Name"]        = location_na;
					new_row["PointSource_flag"]		= pointsource;
					dsEmis.Tables[0].Rows.Add(new_row);
				}
				aReader.Close();
			}
			catch (System.Exception ex)
			{
				string text1 = ex.Message;
				System.Windows.Forms.MessageBox.Show(text1,"Emissons by Locations - Reload", System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			// Rebinding to the new DataSet discards the old grid columns, so the fixed headers and
			// captions are set again below.
			ultraGridEmLocations.DataSource = dsEmis;
			ultraGridEmLocations.DisplayLayout.UseFixedHeaders = true;
			UltraGridBand aBand = ultraGridEmLocations.DisplayLayout.Bands[0];
			aBand.Columns[0].Header.Fixed = true;
			aBand.Columns[1].Header.Fixed = true;
			aBand.Columns[2].Header.Fixed = true;
			aBand.Columns[0].Header.Caption = "Location_id";
			aBand.Columns[1].Header.Caption = "Location_Name";
			aBand.Columns[2].Header.Caption = "PointSource_flag";
			int	no_cols = ultraGridEmLocations.DisplayLayout.Bands[0].Columns.Count;
			for (pol_aa=3;pol_aa<no_cols;pol_aa++)
			{
				string key = aBand.Columns[pol_aa].Key;
				aBand.Columns[pol_aa].Header.Caption	= (string)htPollutant[key];
				aBand.Columns[pol_aa].Width				= 100;
			}

			foreach (UltraGridColumn col in ultraGridEmLocations.DisplayLayout.Bands[0].Columns)	
			{
				col.Header.ToolTipText = string.Format("Column: {0}",col.Header.Caption);
			}
			// With no location filter the combo is set back to the latest year before
			// recalculating.
			if ((year>0) && !SelLocation_flag) 
			{
				yearCombo.Value = year;
			}
			CalcEmisLocations();
		}

		/// <summary>
		/// Copies the selected grid rows to the clipboard as tab-separated text with one CRLF-ended
		/// line per row. A DBNull cell becomes an empty field, and if nothing is selected the
		/// clipboard is left unchanged.
		/// </summary>
		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string	output_str	= "";
			string	cell_val;
			foreach(UltraGridRow row in ultraGridEmLocations.DisplayLayout.Rows)
			{
				if(row.Selected)
				{
					for (int jj=0;jj<row.Cells.Count;jj++)
					{
						if (jj>0) {output_str += "\t";}
						cell_val = (row.Cells[jj].Value).ToString();
						output_str += cell_val;
					}
					output_str += "\r\n";
				}
			}
			if (output_str != "")
			{
				Clipboard.SetText(output_str,TextDataFormat.Text);
			}
		}

		/// <summary>
		/// Same flow as OnSelectLocation, for the pollutant filter.
		/// </summary>
		private void OnSelectPollutants(object sender, System.EventArgs e)
		{
			SelPollutants		F_sel_pol = new SelPollutants();
			F_sel_pol.ShowDialog();
			htSelPollutants = F_sel_pol.htSelPollutants;

			if (F_sel_pol.fl_Poll_OK)
			{
				this.SelPol_flag = true;
				OnReloadData();
				if (this.HideZer_flag) {HideZer();}
			}
			else
			{
				this.SelPol_flag = false;
				OnReloadData();
				if (this.HideZer_flag) {HideZer();}
			}
		}

		//HIDE rwos containing no values
		private void HideZer()
		{
			// Hides each row whose pollutant cells, from index 3 onward, are all empty or zero; an
			// empty cell counts as 0. Rows are only hidden here, never shown again, which is why
			// OnRB1 shows them all first.
			string	aa;
			double	bb;
			int		iter,count;
			foreach(UltraGridRow row in ultraGridEmLocations.DisplayLayout.Rows)
			{
				count = 0;
				for (iter=3;iter<row.Cells.Count;iter++)
				{
					aa = (row.Cells[iter].Value).ToString();
					if (aa == "") 
					{
						aa = "0";
					}
					bb = System.Convert.ToDouble(aa);
					if (bb != 0)
					{
						count += 1;
					}
				}
				if (count == 0)
				{
					row.Hidden = true;
				}
			}
		}

		/// <summary>
		/// Picks the exporter from the last three characters of the chosen name, compared
		/// case-sensitively: "txt" writes text and "xls" writes Excel. Any other ending, including
		/// upper case, writes nothing.
		/// </summary>
		private void OnSaveToFile(object sender, System.EventArgs e)
		{
			int		length=0;
			string	file_ext="";
			string	path = System.IO.Directory.GetCurrentDirectory();
			SaveFileDialog SaveFile = new SaveFileDialog();
			SaveFile.Filter = "TXT Files (*.txt)|*.txt|Excel Files (*.xls)|*.xls";
			fiName="";
			if(SaveFile.ShowDialog(this) == DialogResult.OK)
			{ 
				fiName = SaveFile.FileName;
			}
			if (fiName == "" || fiName == null) {return;}
			length = fiName.Length;
			if (length > 3)
			{
				file_ext = fiName.Substring(length-3,3);
				if (file_ext == "txt") {OnSaveLocations();}
				if (file_ext == "xls") {OnExcelExport();}
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// Writes a semicolon-separated text file with the visible grid rows only. The first header
		/// line written is blank because head_str is still empty, then come the date, year, version
		/// and filter lines, then the column captions.
		/// </summary>
		private void OnSaveLocations()
		{
			string		first_str		= "";
			string		second_str		= "";
			string		data_str		= "";
			string		head_str		= "";
			int			aa,ww,sum;
			double		out_val			= 0.0;
			string		outstr;
			string		loc;
			string		yearr			= (yearCombo.Value == null) ? "" : yearCombo.Value.ToString();
			//
			if (fiName == "")
			{
				MessageBox.Show("Select file name.","Collecter", System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			if (yearr == "")
			{
				MessageBox.Show("Select year.","Collecter", System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			UltraGridBand aBand = ultraGridEmLocations.DisplayLayout.Bands[0];
			//
			string	out_string;
			StreamWriter myStream = new StreamWriter(fiName);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			string	creatdate = System.DateTime.Now.ToString();
			myStream.WriteLine(head_str);
			// Takes the first ten characters of the current-culture date and time text.
			head_str = "# Date : "+creatdate.Substring(0,10);
			myStream.WriteLine(head_str);
			head_str = "# Year of emission : "+(int)yearCombo.Value;
			myStream.WriteLine(head_str);
			head_str = "# Version : 1.0";
			myStream.WriteLine(head_str);		
			head_str = "# Locations filter : "+loc_filter;
			myStream.WriteLine(head_str);		
			head_str = "# Pollutants Filter : "+po_filter+"\r\n";
			myStream.WriteLine(head_str);		

			for (aa=0;aa<ultraGridEmLocations.DisplayLayout.Bands[0].Columns.Count;aa++)
			{
				string key = aBand.Columns[aa].Header.Caption;;
				first_str +=  " ; "+key;
			}
			first_str +=  " ;\r\n";
			myStream.Write(first_str);
			// Each visible row starts on a new line with its three fixed fields. For example, a
			// row with cells A1, Town, N, empty, 2.5 produces " ; A1 ; Town ; N ; NE ; 2.5 ; ".
			foreach(UltraGridRow row in ultraGridEmLocations.DisplayLayout.Rows)
			{
				if (row.Hidden == false) 
				{
					first_str =  "\r\n";
					outstr		 = (row.Cells[0].Value).ToString();
					first_str +=  " ; "+outstr+" ; ";
					loc			 = (row.Cells[1].Value).ToString();		
					first_str +=  loc+" ; "; 
					// The point source flag has its own header column too.
					first_str +=  (row.Cells[2].Value).ToString()+" ; ";
					myStream.Write(first_str);
					second_str	 =  "";
					head_str		= "";
					for (aa=3;aa<row.Cells.Count;aa++)
					{
					sum = 0;
					// sum counts the row's non-zero pollutant cells. When it is zero, none of the
					// pollutant values are written and only the three fixed fields appear.
					for (ww=3;ww<row.Cells.Count;ww++)
					{
						outstr = (row.Cells[ww].Value).ToString();
						if (outstr == "") 
						{
							outstr = "0";
						}
						out_val = System.Convert.ToDouble(outstr);
						if (out_val != 0)
						{
							sum += 1;
						}
					}
					if (sum !=0)
					{
						outstr = (row.Cells[aa].Value).ToString();
						if (outstr == "") 
						{
							outstr = (row.Cells[aa].Value).ToString();
							if (outstr == "") 
							{
								// Empty cells, which hold no contribution, are written as "NE".
								outstr = "NE";
							}
						}
						second_str += outstr+" ; ";
					}
					}
					myStream.Write(second_str);
				}
			}
			myStream.Close();
			this.Cursor = System.Windows.Forms.Cursors.Default;
			MessageBox.Show("Export was successfull.","Collecter", System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Writes an Excel workbook: the first sheet row holds the year and the creation date and
		/// time, with the date merged across columns D to F. The grid itself is exported starting
		/// at row 1, column 0.
		/// </summary>
		private void OnExcelExport()
		{
			DateTime	aDate=System.DateTime.Today;
			WorksheetMergedCellsRegion	rang;

			Workbook EM = new Workbook();
			Worksheet sheet1 = EM.Worksheets.Add("Emissions by Locations");
			aDate = System.DateTime.Now;
			rang = sheet1.MergedCellsRegions.Add(0,0,0,0);rang.Value ="Inventory Year: ";
			string	ee		= yearCombo.Value.ToString();
			rang = sheet1.MergedCellsRegions.Add(0,1,0,1);rang.Value =" "+ee.ToString();
			rang = sheet1.MergedCellsRegions.Add(0,2,0,2);rang.Value = "Creation Date: ";
			rang = sheet1.MergedCellsRegions.Add(0,3,0,5); rang.Value = aDate.ToLongDateString()+" "+aDate.ToLongTimeString();
			ultraGridExcelExporter1.Export(ultraGridEmLocations, sheet1,1 ,0);
			EM.Save(fiName);
			MessageBox.Show("Export was successfull.","Collecter", System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// "All rows" view: clears the flag and shows every row again.
		/// </summary>
		private void OnRB1(object sender, System.EventArgs e)
		{
			HideZer_flag = false;
			foreach(UltraGridRow row in ultraGridEmLocations.DisplayLayout.Rows)
			{
				row.Hidden = false;
			}
		}

		/// <summary>
		/// "Non zero rows" view: sets the flag so later filter and year changes reapply HideZer,
		/// then hides the empty rows now.
		/// </summary>
		private void OnRB2(object sender, System.EventArgs e)
		{
			HideZer_flag = true;
			HideZer();
		}
	}
}
