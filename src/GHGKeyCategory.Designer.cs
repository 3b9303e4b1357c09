using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Resources;

namespace CollecterIII
{
  public partial class GHGKeyCategory : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private Button button1;
    private UltraGrid ultraGridGHGKeyCategories;
    private UltraCombo ultraComboYear;
    private UltraCombo ultraComboPollutants;
    private TextBox textBox1;
    private Button button2;
    private OleDbConnection target_DB = Globals.conn;
    private int Sel_Year = 1990;
    private string country_code="";
    private string key_pollutant_abbr="";
    private string key_pollutant_id="";
    private TextBox GWP;
    private Label label1;
    private RadioButton CRF_GWP;
    private RadioButton est_CRF_GWP;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem copyToolStripMenuItem;
    private ImageList imageList1;
    private RadioButton inc_LULUCF;
    private RadioButton excl_LULUCF;
    public TextBox infText;
    private UltraTabControl ultraTabControl1;
    private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private UltraTabPageControl ultraTabPageControl1;
    private UltraTabPageControl ultraTabPageControl2;
    private UltraGrid ultraGridLULUCFGHGKeyCategories;
    private UltraGridExcelExporter ultraGridExcelExporter1;
    private Button button3;
    private string fiName="";
    private bool display_log_mess_flag = true;
    private bool write_log_mess_flag = true;
    private string cond_LULUCF = "";
    private DataSet dsEmis;
    private OleDbConnection conn1;
    private OleDbConnection src_DB;
    private Hashtable htEmis;
    private byte[] info;
    private byte[] log_info;
    private string path;
    private int Coll_Year;
    private string Sel_Pollutant;
    private string New_Year;
    private string DB_File;
    private string AppFolder;
    private bool LULU_flag;
    private DataSet dsYears;
    private DataSet dsPollutants;
    private double[] tconv = new double[256 * 256];

    public GHGKeyCategory()
    {
      InitializeComponent();
    }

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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GHGKeyCategory));
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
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
	  UltraTab ultraTab1 = new UltraTab();
	  UltraTab ultraTab2 = new UltraTab();

      this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.ultraGridGHGKeyCategories = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.ultraGridLULUCFGHGKeyCategories = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.button1 = new System.Windows.Forms.Button();
      this.ultraComboYear = new Infragistics.Win.UltraWinGrid.UltraCombo();
      this.ultraComboPollutants = new Infragistics.Win.UltraWinGrid.UltraCombo();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.button2 = new System.Windows.Forms.Button();
      this.GWP = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.CRF_GWP = new System.Windows.Forms.RadioButton();
      this.est_CRF_GWP = new System.Windows.Forms.RadioButton();
      this.inc_LULUCF = new System.Windows.Forms.RadioButton();
      this.excl_LULUCF = new System.Windows.Forms.RadioButton();
      this.infText = new System.Windows.Forms.TextBox();
      this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
      this.button3 = new System.Windows.Forms.Button();
      this.ultraTabPageControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridGHGKeyCategories)).BeginInit();
      this.contextMenuStrip1.SuspendLayout();
      this.ultraTabPageControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridLULUCFGHGKeyCategories)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraComboYear)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraComboPollutants)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
      this.ultraTabControl1.SuspendLayout();
      this.SuspendLayout();
			
      // 
      // ultraTabPageControl1
      // 
      this.ultraTabPageControl1.Controls.Add(this.ultraGridGHGKeyCategories);
      this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl1.Name = "ultraTabPageControl1";
      this.ultraTabPageControl1.Size = new System.Drawing.Size(970, 520);
      // 
      // ultraGridGHGKeyCategories
      // 
      this.ultraGridGHGKeyCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ultraGridGHGKeyCategories.ContextMenuStrip = this.contextMenuStrip1;
      appearance2.BackColor = System.Drawing.SystemColors.Window;
      appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ultraGridGHGKeyCategories.DisplayLayout.Appearance = appearance2;
      this.ultraGridGHGKeyCategories.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraGridGHGKeyCategories.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance10.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance10.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraGridGHGKeyCategories.DisplayLayout.GroupByBox.Appearance = appearance10;
      appearance9.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraGridGHGKeyCategories.DisplayLayout.GroupByBox.BandLabelAppearance = appearance9;
      this.ultraGridGHGKeyCategories.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraGridGHGKeyCategories.DisplayLayout.GroupByBox.Hidden = true;
      appearance11.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance11.BackColor2 = System.Drawing.SystemColors.Control;
      appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraGridGHGKeyCategories.DisplayLayout.GroupByBox.PromptAppearance = appearance11;
      this.ultraGridGHGKeyCategories.DisplayLayout.MaxColScrollRegions = 1;
      this.ultraGridGHGKeyCategories.DisplayLayout.MaxRowScrollRegions = 1;
      appearance5.BackColor = System.Drawing.SystemColors.Window;
      appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.ActiveCellAppearance = appearance5;
      appearance6.BackColor = System.Drawing.SystemColors.Highlight;
      appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.ActiveRowAppearance = appearance6;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance15.BackColor = System.Drawing.SystemColors.Window;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.CardAreaAppearance = appearance15;
      appearance1.BorderColor = System.Drawing.Color.Silver;
      appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.CellAppearance = appearance1;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.CellPadding = 0;
      appearance16.BackColor = System.Drawing.SystemColors.Control;
      appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance16.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance16.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.GroupByRowAppearance = appearance16;
      appearance3.TextHAlignAsString = "Left";
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.HeaderAppearance = appearance3;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance14.BackColor = System.Drawing.SystemColors.Window;
      appearance14.BorderColor = System.Drawing.Color.Silver;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.RowAppearance = appearance14;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance4.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ultraGridGHGKeyCategories.DisplayLayout.Override.TemplateAddRowAppearance = appearance4;
      this.ultraGridGHGKeyCategories.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraGridGHGKeyCategories.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraGridGHGKeyCategories.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
      this.ultraGridGHGKeyCategories.ImageList = this.imageList1;
      this.ultraGridGHGKeyCategories.Location = new System.Drawing.Point(3, 3);
      this.ultraGridGHGKeyCategories.Name = "ultraGridGHGKeyCategories";
      this.ultraGridGHGKeyCategories.Size = new System.Drawing.Size(962, 514);
      this.ultraGridGHGKeyCategories.TabIndex = 1;
      this.ultraGridGHGKeyCategories.Text = "ultraGridGHGKeyCategory";
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(111, 26);
      this.contextMenuStrip1.Click += new System.EventHandler(this.ContextMenuStrip1_Click);
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
      this.copyToolStripMenuItem.Text = "Copy";
      this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "Key-32x32.png");
      this.imageList1.Images.SetKeyName(1, "ico_agri.ico");
      // 
      // ultraTabPageControl2
      // 
      this.ultraTabPageControl2.Controls.Add(this.ultraGridLULUCFGHGKeyCategories);
      this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
      this.ultraTabPageControl2.Name = "ultraTabPageControl2";
      this.ultraTabPageControl2.Size = new System.Drawing.Size(970, 520);
      // 
      // ultraGridLULUCFGHGKeyCategories
      // 
      this.ultraGridLULUCFGHGKeyCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ultraGridLULUCFGHGKeyCategories.ContextMenuStrip = this.contextMenuStrip1;
      appearance17.BackColor = System.Drawing.SystemColors.Window;
      appearance17.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Appearance = appearance17;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance26.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.GroupByBox.Appearance = appearance26;
      appearance25.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.GroupByBox.BandLabelAppearance = appearance25;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.GroupByBox.Hidden = true;
      appearance27.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance27.BackColor2 = System.Drawing.SystemColors.Control;
      appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.GroupByBox.PromptAppearance = appearance27;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.MaxColScrollRegions = 1;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.MaxRowScrollRegions = 1;
      appearance18.BackColor = System.Drawing.SystemColors.Window;
      appearance18.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.ActiveCellAppearance = appearance18;
      appearance19.BackColor = System.Drawing.SystemColors.Highlight;
      appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.ActiveRowAppearance = appearance19;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance29.BackColor = System.Drawing.SystemColors.Window;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.CardAreaAppearance = appearance29;
      appearance20.BorderColor = System.Drawing.Color.Silver;
      appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.CellAppearance = appearance20;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.CellPadding = 0;
      appearance30.BackColor = System.Drawing.SystemColors.Control;
      appearance30.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance30.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance30.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.GroupByRowAppearance = appearance30;
      appearance31.TextHAlignAsString = "Left";
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.HeaderAppearance = appearance31;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance28.BackColor = System.Drawing.SystemColors.Window;
      appearance28.BorderColor = System.Drawing.Color.Silver;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.RowAppearance = appearance28;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance21.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.TemplateAddRowAppearance = appearance21;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraGridLULUCFGHGKeyCategories.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
      this.ultraGridLULUCFGHGKeyCategories.ImageList = this.imageList1;
      this.ultraGridLULUCFGHGKeyCategories.Location = new System.Drawing.Point(3, 3);
      this.ultraGridLULUCFGHGKeyCategories.Name = "ultraGridLULUCFGHGKeyCategories";
      this.ultraGridLULUCFGHGKeyCategories.Size = new System.Drawing.Size(962, 514);
      this.ultraGridLULUCFGHGKeyCategories.TabIndex = 24;
      this.ultraGridLULUCFGHGKeyCategories.Text = "ultraGridGHGKeyCategory";
      this.ultraGridLULUCFGHGKeyCategories.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridLULUCFGHGKeyCategories_InitializeLayout);
      // 
      // button1
      // 
      this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button1.Location = new System.Drawing.Point(904, 607);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(75, 23);
      this.button1.TabIndex = 0;
      this.button1.Text = "Close";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.OnClose);
      // 
      // ultraComboYear
      // 
      this.ultraComboYear.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      appearance32.BackColor = System.Drawing.SystemColors.Window;
      appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ultraComboYear.DisplayLayout.Appearance = appearance32;
      this.ultraComboYear.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraComboYear.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance33.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance33.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraComboYear.DisplayLayout.GroupByBox.Appearance = appearance33;
      appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraComboYear.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
      this.ultraComboYear.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      appearance34.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance34.BackColor2 = System.Drawing.SystemColors.Control;
      appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraComboYear.DisplayLayout.GroupByBox.PromptAppearance = appearance34;
      this.ultraComboYear.DisplayLayout.MaxColScrollRegions = 1;
      this.ultraComboYear.DisplayLayout.MaxRowScrollRegions = 1;
      appearance35.BackColor = System.Drawing.SystemColors.Window;
      appearance35.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ultraComboYear.DisplayLayout.Override.ActiveCellAppearance = appearance35;
      appearance36.BackColor = System.Drawing.SystemColors.Highlight;
      appearance36.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ultraComboYear.DisplayLayout.Override.ActiveRowAppearance = appearance36;
      this.ultraComboYear.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ultraComboYear.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance37.BackColor = System.Drawing.SystemColors.Window;
      this.ultraComboYear.DisplayLayout.Override.CardAreaAppearance = appearance37;
      appearance38.BorderColor = System.Drawing.Color.Silver;
      appearance38.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ultraComboYear.DisplayLayout.Override.CellAppearance = appearance38;
      this.ultraComboYear.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ultraComboYear.DisplayLayout.Override.CellPadding = 0;
      appearance39.BackColor = System.Drawing.SystemColors.Control;
      appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance39.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance39.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraComboYear.DisplayLayout.Override.GroupByRowAppearance = appearance39;
      appearance40.TextHAlignAsString = "Left";
      this.ultraComboYear.DisplayLayout.Override.HeaderAppearance = appearance40;
      this.ultraComboYear.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraComboYear.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance41.BackColor = System.Drawing.SystemColors.Window;
      appearance41.BorderColor = System.Drawing.Color.Silver;
      this.ultraComboYear.DisplayLayout.Override.RowAppearance = appearance41;
      this.ultraComboYear.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance42.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ultraComboYear.DisplayLayout.Override.TemplateAddRowAppearance = appearance42;
      this.ultraComboYear.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraComboYear.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraComboYear.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
      this.ultraComboYear.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
      this.ultraComboYear.Location = new System.Drawing.Point(4, 3);
      this.ultraComboYear.Name = "ultraComboYear";
      this.ultraComboYear.Size = new System.Drawing.Size(100, 22);
      this.ultraComboYear.TabIndex = 2;
      this.ultraComboYear.Text = "ultraComboYear";
      this.ultraComboYear.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.ultraComboYear_RowSelected);
      // 
      // ultraComboPollutants
      // 
      this.ultraComboPollutants.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      appearance43.BackColor = System.Drawing.SystemColors.Window;
      appearance43.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ultraComboPollutants.DisplayLayout.Appearance = appearance43;
      this.ultraComboPollutants.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraComboPollutants.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance44.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance44.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance44.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraComboPollutants.DisplayLayout.GroupByBox.Appearance = appearance44;
      appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraComboPollutants.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
      this.ultraComboPollutants.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      appearance46.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance46.BackColor2 = System.Drawing.SystemColors.Control;
      appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ultraComboPollutants.DisplayLayout.GroupByBox.PromptAppearance = appearance46;
      this.ultraComboPollutants.DisplayLayout.MaxColScrollRegions = 1;
      this.ultraComboPollutants.DisplayLayout.MaxRowScrollRegions = 1;
      appearance47.BackColor = System.Drawing.SystemColors.Window;
      appearance47.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ultraComboPollutants.DisplayLayout.Override.ActiveCellAppearance = appearance47;
      appearance48.BackColor = System.Drawing.SystemColors.Highlight;
      appearance48.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ultraComboPollutants.DisplayLayout.Override.ActiveRowAppearance = appearance48;
      this.ultraComboPollutants.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ultraComboPollutants.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance49.BackColor = System.Drawing.SystemColors.Window;
      this.ultraComboPollutants.DisplayLayout.Override.CardAreaAppearance = appearance49;
      appearance50.BorderColor = System.Drawing.Color.Silver;
      appearance50.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ultraComboPollutants.DisplayLayout.Override.CellAppearance = appearance50;
      this.ultraComboPollutants.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ultraComboPollutants.DisplayLayout.Override.CellPadding = 0;
      appearance51.BackColor = System.Drawing.SystemColors.Control;
      appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance51.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance51.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraComboPollutants.DisplayLayout.Override.GroupByRowAppearance = appearance51;
      appearance52.TextHAlignAsString = "Left";
      this.ultraComboPollutants.DisplayLayout.Override.HeaderAppearance = appearance52;
      this.ultraComboPollutants.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraComboPollutants.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance53.BackColor = System.Drawing.SystemColors.Window;
      appearance53.BorderColor = System.Drawing.Color.Silver;
      this.ultraComboPollutants.DisplayLayout.Override.RowAppearance = appearance53;
      this.ultraComboPollutants.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance54.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ultraComboPollutants.DisplayLayout.Override.TemplateAddRowAppearance = appearance54;
      this.ultraComboPollutants.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraComboPollutants.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraComboPollutants.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
      this.ultraComboPollutants.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
      this.ultraComboPollutants.Location = new System.Drawing.Point(4, 27);
      this.ultraComboPollutants.Name = "ultraComboPollutants";
      this.ultraComboPollutants.Size = new System.Drawing.Size(100, 22);
      this.ultraComboPollutants.TabIndex = 3;
      this.ultraComboPollutants.Text = "ultraComboPollutants";
      this.ultraComboPollutants.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.ultraComboPollutants_RowSelected);
      // 
      // textBox1
      // 
      this.textBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
      this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.textBox1.Location = new System.Drawing.Point(274, 3);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(438, 24);
      this.textBox1.TabIndex = 14;
      this.textBox1.Text = "GHG Key Categories Approach 1 Level  Assessment";
      this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // button2
      // 
      this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button2.Location = new System.Drawing.Point(842, 25);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(137, 23);
      this.button2.TabIndex = 15;
      this.button2.Text = "Save to File";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.OnFileName);
      // 
      // GWP
      // 
      this.GWP.Location = new System.Drawing.Point(110, 28);
      this.GWP.Name = "GWP";
      this.GWP.ReadOnly = true;
      this.GWP.Size = new System.Drawing.Size(48, 20);
      this.GWP.TabIndex = 16;
      this.GWP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(117, 11);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(36, 13);
      this.label1.TabIndex = 17;
      this.label1.Text = "GWP";
      // 
      // CRF_GWP
      // 
      this.CRF_GWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.CRF_GWP.AutoSize = true;
      this.CRF_GWP.Location = new System.Drawing.Point(705, 610);
      this.CRF_GWP.Name = "CRF_GWP";
      this.CRF_GWP.Size = new System.Drawing.Size(57, 17);
      this.CRF_GWP.TabIndex = 18;
      this.CRF_GWP.Text = "known";
      this.CRF_GWP.UseVisualStyleBackColor = true;
      this.CRF_GWP.Visible = false;
      this.CRF_GWP.Click += new System.EventHandler(this.OnKnown);
      // 
      // est_CRF_GWP
      // 
      this.est_CRF_GWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.est_CRF_GWP.AutoSize = true;
      this.est_CRF_GWP.Location = new System.Drawing.Point(768, 610);
      this.est_CRF_GWP.Name = "est_CRF_GWP";
      this.est_CRF_GWP.Size = new System.Drawing.Size(70, 17);
      this.est_CRF_GWP.TabIndex = 19;
      this.est_CRF_GWP.Text = "estimated";
      this.est_CRF_GWP.UseVisualStyleBackColor = true;
      this.est_CRF_GWP.Visible = false;
      this.est_CRF_GWP.Click += new System.EventHandler(this.OnEstimated);
      // 
      // inc_LULUCF
      // 
      this.inc_LULUCF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.inc_LULUCF.AutoSize = true;
      this.inc_LULUCF.Location = new System.Drawing.Point(141, 611);
      this.inc_LULUCF.Name = "inc_LULUCF";
      this.inc_LULUCF.Size = new System.Drawing.Size(112, 17);
      this.inc_LULUCF.TabIndex = 20;
      this.inc_LULUCF.Text = "Including LULUCF";
      this.inc_LULUCF.UseVisualStyleBackColor = true;
      this.inc_LULUCF.Visible = false;
      this.inc_LULUCF.Click += new System.EventHandler(this.OnInc_LULUCF);
      // 
      // excl_LULUCF
      // 
      this.excl_LULUCF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.excl_LULUCF.AutoSize = true;
      this.excl_LULUCF.Checked = true;
      this.excl_LULUCF.Location = new System.Drawing.Point(6, 611);
      this.excl_LULUCF.Name = "excl_LULUCF";
      this.excl_LULUCF.Size = new System.Drawing.Size(115, 17);
      this.excl_LULUCF.TabIndex = 21;
      this.excl_LULUCF.TabStop = true;
      this.excl_LULUCF.Text = "Excluding LULUCF";
      this.excl_LULUCF.UseVisualStyleBackColor = true;
      this.excl_LULUCF.Visible = false;
      this.excl_LULUCF.Click += new System.EventHandler(this.OnExcl_LULUCF);
      // 
      // infText
      // 
      this.infText.BackColor = System.Drawing.SystemColors.MenuBar;
      this.infText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.infText.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.infText.Location = new System.Drawing.Point(358, 29);
      this.infText.Name = "infText";
      this.infText.Size = new System.Drawing.Size(299, 20);
      this.infText.TabIndex = 22;
      this.infText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.infText.Visible = false;
      // 
      // ultraTabControl1
      // 
      this.ultraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
      this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
      this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
      this.ultraTabControl1.Location = new System.Drawing.Point(5, 55);
      this.ultraTabControl1.Name = "ultraTabControl1";
      this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.ultraTabControl1.Size = new System.Drawing.Size(974, 546);
      this.ultraTabControl1.TabIndex = 23;
      ultraTab1.TabPage = this.ultraTabPageControl1;
      ultraTab1.Text = "Excluding LULUCF";
      ultraTab2.TabPage = this.ultraTabPageControl2;
      ultraTab2.Text = "Including LULUCF";
      this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
      // 
      // ultraTabSharedControlsPage1
      // 
      this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(970, 520);
      // 
      // button3
      // 
      this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button3.Location = new System.Drawing.Point(684, 33);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(137, 23);
      this.button3.TabIndex = 8;
      this.button3.Text = "Save to MS Excel file";
      this.button3.UseVisualStyleBackColor = true;
      this.button3.Visible = false;
      this.button3.Click += new System.EventHandler(this.OnFilename);
      // 
      // GHGKeyCategory
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(983, 632);
      this.Controls.Add(this.ultraTabControl1);
      this.Controls.Add(this.infText);
      this.Controls.Add(this.button3);
      this.Controls.Add(this.excl_LULUCF);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.est_CRF_GWP);
      this.Controls.Add(this.inc_LULUCF);
      this.Controls.Add(this.CRF_GWP);
      this.Controls.Add(this.GWP);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.ultraComboPollutants);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.ultraComboYear);
      this.Controls.Add(this.button1);
      this.Name = "GHGKeyCategory";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "GHGKeyCategory";
      this.Load += new System.EventHandler(this.OnLoad);
      this.ultraTabPageControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridGHGKeyCategories)).EndInit();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ultraTabPageControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridLULUCFGHGKeyCategories)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraComboYear)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraComboPollutants)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
      this.ultraTabControl1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
