namespace CollecterIII
{
    partial class CRFTimeSeries
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBase = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridCH4 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridN2O = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridHPS = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridGasSecT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip5 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraGridGasSecTT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip6 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ultraTabControlTT = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraComboPollutants = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnCRFmis = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButtonGHGEmissions = new System.Windows.Forms.RadioButton();
            this.radioGHGSrcCat = new System.Windows.Forms.RadioButton();
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBase)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCH4)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridN2O)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridHPS)).BeginInit();
            this.contextMenuStrip4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridGasSecT)).BeginInit();
            this.contextMenuStrip5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridGasSecTT)).BeginInit();
            this.contextMenuStrip6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlTT)).BeginInit();
            this.ultraTabControlTT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboPollutants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridBase);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridBase
            // 
            this.ultraGridBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridBase.ContextMenuStrip = this.contextMenuStrip1;
            this.ultraGridBase.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridBase.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridBase.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGridBase.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridBase.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridBase.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridBase.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridBase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridBase.DisplayLayout.Override.CellPadding = 0;
            this.ultraGridBase.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridBase.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGridBase.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridBase.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridBase.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridBase.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridBase.Location = new System.Drawing.Point(3, 3);
            this.ultraGridBase.Name = "ultraGridBase";
            this.ultraGridBase.Size = new System.Drawing.Size(771, 488);
            this.ultraGridBase.TabIndex = 0;
            this.ultraGridBase.Text = "ultraGridBase";
            this.ultraGridBase.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridBase_InitializeLayout);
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
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuStrip1_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridCH4);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridCH4
            // 
            this.ultraGridCH4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridCH4.ContextMenuStrip = this.contextMenuStrip2;
            this.ultraGridCH4.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridCH4.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridCH4.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGridCH4.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridCH4.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridCH4.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridCH4.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridCH4.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridCH4.DisplayLayout.Override.CellPadding = 0;
            this.ultraGridCH4.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridCH4.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGridCH4.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridCH4.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridCH4.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridCH4.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridCH4.Location = new System.Drawing.Point(3, 3);
            this.ultraGridCH4.Name = "ultraGridCH4";
            this.ultraGridCH4.Size = new System.Drawing.Size(771, 488);
            this.ultraGridCH4.TabIndex = 0;
            this.ultraGridCH4.Text = "ultraGridCH4";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(111, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem1.Text = "Copy";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.ContextMenuStrip2_Click);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGridN2O);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridN2O
            // 
            this.ultraGridN2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridN2O.ContextMenuStrip = this.contextMenuStrip3;
            this.ultraGridN2O.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridN2O.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridN2O.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGridN2O.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridN2O.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridN2O.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridN2O.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridN2O.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridN2O.DisplayLayout.Override.CellPadding = 0;
            this.ultraGridN2O.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridN2O.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGridN2O.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridN2O.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridN2O.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridN2O.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridN2O.Location = new System.Drawing.Point(3, 3);
            this.ultraGridN2O.Name = "ultraGridN2O";
            this.ultraGridN2O.Size = new System.Drawing.Size(771, 488);
            this.ultraGridN2O.TabIndex = 0;
            this.ultraGridN2O.Text = "ultraGridN2O";
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem1});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(111, 26);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.ContextMenuStrip3_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGridHPS);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridHPS
            // 
            this.ultraGridHPS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridHPS.ContextMenuStrip = this.contextMenuStrip4;
            this.ultraGridHPS.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridHPS.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridHPS.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGridHPS.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridHPS.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridHPS.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridHPS.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridHPS.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridHPS.DisplayLayout.Override.CellPadding = 0;
            this.ultraGridHPS.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridHPS.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGridHPS.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridHPS.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridHPS.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridHPS.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridHPS.Location = new System.Drawing.Point(3, 3);
            this.ultraGridHPS.Name = "ultraGridHPS";
            this.ultraGridHPS.Size = new System.Drawing.Size(771, 488);
            this.ultraGridHPS.TabIndex = 0;
            this.ultraGridHPS.Text = "ultraGridHPS";
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(111, 26);
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Name = "copyToolStripMenuItem2";
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem2.Text = "Copy";
            this.copyToolStripMenuItem2.Click += new System.EventHandler(this.ContextMenuStrip4_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.ultraGridGasSecT);
            this.ultraTabPageControl5.Controls.Add(this.ultraGridGasSecTT);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraGridGasSecT
            // 
            this.ultraGridGasSecT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridGasSecT.ContextMenuStrip = this.contextMenuStrip5;
            this.ultraGridGasSecT.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridGasSecT.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridGasSecT.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGridGasSecT.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridGasSecT.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridGasSecT.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridGasSecT.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridGasSecT.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridGasSecT.DisplayLayout.Override.CellPadding = 0;
            this.ultraGridGasSecT.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridGasSecT.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGridGasSecT.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridGasSecT.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridGasSecT.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridGasSecT.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridGasSecT.Location = new System.Drawing.Point(3, 3);
            this.ultraGridGasSecT.Name = "ultraGridGasSecT";
            this.ultraGridGasSecT.Size = new System.Drawing.Size(771, 290);
            this.ultraGridGasSecT.TabIndex = 0;
            this.ultraGridGasSecT.Text = "ultraGridGasSecT";
            this.ultraGridGasSecT.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridGasSecT_InitializeLayout);
            // 
            // contextMenuStrip5
            // 
            this.contextMenuStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem3});
            this.contextMenuStrip5.Name = "contextMenuStrip5";
            this.contextMenuStrip5.Size = new System.Drawing.Size(111, 26);
            // 
            // copyToolStripMenuItem3
            // 
            this.copyToolStripMenuItem3.Name = "copyToolStripMenuItem3";
            this.copyToolStripMenuItem3.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem3.Text = "Copy";
            this.copyToolStripMenuItem3.Click += new System.EventHandler(this.ContextMenuStrip5_Click);
            // 
            // ultraGridGasSecTT
            // 
            this.ultraGridGasSecTT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridGasSecTT.ContextMenuStrip = this.contextMenuStrip6;
            this.ultraGridGasSecTT.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridGasSecTT.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridGasSecTT.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGridGasSecTT.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridGasSecTT.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridGasSecTT.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridGasSecTT.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridGasSecTT.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridGasSecTT.DisplayLayout.Override.CellPadding = 0;
            this.ultraGridGasSecTT.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridGasSecTT.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGridGasSecTT.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridGasSecTT.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridGasSecTT.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridGasSecTT.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridGasSecTT.Location = new System.Drawing.Point(3, 299);
            this.ultraGridGasSecTT.Name = "ultraGridGasSecTT";
            this.ultraGridGasSecTT.Size = new System.Drawing.Size(771, 192);
            this.ultraGridGasSecTT.TabIndex = 1;
            this.ultraGridGasSecTT.Text = "ultraGridGasSecTT";
            // 
            // contextMenuStrip6
            // 
            this.contextMenuStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem4});
            this.contextMenuStrip6.Name = "contextMenuStrip6";
            this.contextMenuStrip6.Size = new System.Drawing.Size(111, 26);
            // 
            // copyToolStripMenuItem4
            // 
            this.copyToolStripMenuItem4.Name = "copyToolStripMenuItem4";
            this.copyToolStripMenuItem4.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem4.Text = "Copy";
            this.copyToolStripMenuItem4.Click += new System.EventHandler(this.ContextMenuStrip6_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(708, 563);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.OnClose);
            // 
            // ultraTabControlTT
            // 
            this.ultraTabControlTT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabControlTT.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlTT.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlTT.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControlTT.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControlTT.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControlTT.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControlTT.Location = new System.Drawing.Point(4, 37);
            this.ultraTabControlTT.Name = "ultraTabControlTT";
            this.ultraTabControlTT.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlTT.Size = new System.Drawing.Size(781, 520);
            this.ultraTabControlTT.TabIndex = 1;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "CO2";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "CH4";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "N2O";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "HFC's, PFC's, SF6";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "GHG Emissions";
            this.ultraTabControlTT.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.ultraTabControlTT.Click += new System.EventHandler(this.OnTab_Click);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(777, 494);
            // 
            // ultraComboPollutants
            // 
            this.ultraComboPollutants.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ultraComboPollutants.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraComboPollutants.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraComboPollutants.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.ultraComboPollutants.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.ultraComboPollutants.Location = new System.Drawing.Point(4, 9);
            this.ultraComboPollutants.Name = "ultraComboPollutants";
            this.ultraComboPollutants.Size = new System.Drawing.Size(80, 22);
            this.ultraComboPollutants.TabIndex = 2;
            this.ultraComboPollutants.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.ultraComboPollutants_RowSelected);
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.yearCombo.Location = new System.Drawing.Point(90, 9);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(67, 22);
            this.yearCombo.TabIndex = 3;
            this.yearCombo.Visible = false;
            this.yearCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.OnYearRowCombo_Selected);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(300, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(297, 26);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "CRF Time Series";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnCRFmis
            // 
            this.btnCRFmis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCRFmis.Location = new System.Drawing.Point(627, 563);
            this.btnCRFmis.Name = "btnCRFmis";
            this.btnCRFmis.Size = new System.Drawing.Size(75, 23);
            this.btnCRFmis.TabIndex = 5;
            this.btnCRFmis.Text = "Graph";
            this.btnCRFmis.UseVisualStyleBackColor = true;
            this.btnCRFmis.Click += new System.EventHandler(this.OnGraphGHGEmis);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(639, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(143, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Save to MS Excel file";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnFileName);
            // 
            // radioButtonGHGEmissions
            // 
            this.radioButtonGHGEmissions.AutoSize = true;
            this.radioButtonGHGEmissions.Checked = true;
            this.radioButtonGHGEmissions.Location = new System.Drawing.Point(100, 2);
            this.radioButtonGHGEmissions.Name = "radioButtonGHGEmissions";
            this.radioButtonGHGEmissions.Size = new System.Drawing.Size(97, 17);
            this.radioButtonGHGEmissions.TabIndex = 7;
            this.radioButtonGHGEmissions.TabStop = true;
            this.radioButtonGHGEmissions.Text = "GHG Emissions";
            this.radioButtonGHGEmissions.UseVisualStyleBackColor = true;
            this.radioButtonGHGEmissions.Visible = false;
            this.radioButtonGHGEmissions.Click += new System.EventHandler(this.OnGHGEmissions);
            // 
            // radioGHGSrcCat
            // 
            this.radioGHGSrcCat.AutoSize = true;
            this.radioGHGSrcCat.Location = new System.Drawing.Point(100, 18);
            this.radioGHGSrcCat.Name = "radioGHGSrcCat";
            this.radioGHGSrcCat.Size = new System.Drawing.Size(180, 17);
            this.radioGHGSrcCat.TabIndex = 8;
            this.radioGHGSrcCat.Text = "GHG Source and sink categories";
            this.radioGHGSrcCat.UseVisualStyleBackColor = true;
            this.radioGHGSrcCat.Visible = false;
            this.radioGHGSrcCat.Click += new System.EventHandler(this.OnGHGSource);
            // 
            // CRFTimeSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 591);
            this.Controls.Add(this.radioGHGSrcCat);
            this.Controls.Add(this.radioButtonGHGEmissions);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnCRFmis);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.ultraComboPollutants);
            this.Controls.Add(this.ultraTabControlTT);
            this.Controls.Add(this.CloseButton);
            this.Name = "CRFTimeSeries";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CRF Time Series";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBase)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridCH4)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridN2O)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridHPS)).EndInit();
            this.contextMenuStrip4.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridGasSecT)).EndInit();
            this.contextMenuStrip5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridGasSecTT)).EndInit();
            this.contextMenuStrip6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlTT)).EndInit();
            this.ultraTabControlTT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboPollutants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
