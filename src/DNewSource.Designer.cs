namespace CollecterIII
{
    partial class DNewSource
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNewSource));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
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
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTree2 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTree3 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTree4 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.label1 = new System.Windows.Forms.Label();
            this.location_id = new System.Windows.Forms.TextBox();
            this.location_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.crf_name = new System.Windows.Forms.TextBox();
            this.category_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.detail_name = new System.Windows.Forms.TextBox();
            this.detail_id = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fuel_name = new System.Windows.Forms.TextBox();
            this.fuel_id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comment = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.unitCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.nfr_name = new System.Windows.Forms.TextBox();
            this.combustion_flag = new System.Windows.Forms.CheckBox();
            this.errText = new System.Windows.Forms.Label();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree2)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree3)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unitCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraTree1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(470, 215);
            // 
            // ultraTree1
            // 
            this.ultraTree1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraTree1.ContextMenuStrip = this.contextMenuStrip1;
            this.ultraTree1.Location = new System.Drawing.Point(11, 18);
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.Size = new System.Drawing.Size(442, 187);
            this.ultraTree1.TabIndex = 1;
            this.ultraTree1.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree1_AfterActivate);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.editToolStripMenuItem,
            this.DeleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(117, 70);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.AddToolStripMenuItem.Text = "Add";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.OnAddNode);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.OnEditNode);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.DeleteToolStripMenuItem.Text = "Delete";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteNode);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraTree2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(470, 215);
            // 
            // ultraTree2
            // 
            this.ultraTree2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraTree2.ImageList = this.imageList;
            this.ultraTree2.Location = new System.Drawing.Point(12, 18);
            this.ultraTree2.Name = "ultraTree2";
            this.ultraTree2.Size = new System.Drawing.Size(441, 186);
            this.ultraTree2.TabIndex = 2;
            this.ultraTree2.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree2_AfterActivate);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ico_ind.ico");
            this.imageList.Images.SetKeyName(1, "fire.ico");
            this.imageList.Images.SetKeyName(2, "tree.ico");
            this.imageList.Images.SetKeyName(3, "Steel.ico");
            this.imageList.Images.SetKeyName(4, "industry.ico");
            this.imageList.Images.SetKeyName(5, "Chemicals.ico");
            this.imageList.Images.SetKeyName(6, "Fugitive.png");
            this.imageList.Images.SetKeyName(7, "Forest.png");
            this.imageList.Images.SetKeyName(8, "Mineral.png");
            this.imageList.Images.SetKeyName(9, "volcano.ico");
            this.imageList.Images.SetKeyName(10, "CivilAviation.ico");
            this.imageList.Images.SetKeyName(11, "TruckYellow.png");
            this.imageList.Images.SetKeyName(12, "Train.ico");
            this.imageList.Images.SetKeyName(13, "catlle.ico");
            this.imageList.Images.SetKeyName(14, "cattle-icon.png");
            this.imageList.Images.SetKeyName(15, "Bull-icon.png");
            this.imageList.Images.SetKeyName(16, "Sheep.ico");
            this.imageList.Images.SetKeyName(17, "goat.png");
            this.imageList.Images.SetKeyName(18, "horse.ico");
            this.imageList.Images.SetKeyName(19, "swine.ico");
            this.imageList.Images.SetKeyName(20, "polutry.png");
            this.imageList.Images.SetKeyName(21, "Forest_fire.png");
            this.imageList.Images.SetKeyName(22, "cropland.png");
            this.imageList.Images.SetKeyName(23, "agriculture_soils.ico");
            this.imageList.Images.SetKeyName(24, "Grass.ico");
            this.imageList.Images.SetKeyName(25, "Paint.ico");
            this.imageList.Images.SetKeyName(26, "camel.png");
            this.imageList.Images.SetKeyName(27, "mule.png");
            this.imageList.Images.SetKeyName(28, "rice.png");
            this.imageList.Images.SetKeyName(29, "Waste.png");
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraTree3);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(470, 215);
            // 
            // ultraTree3
            // 
            this.ultraTree3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraTree3.Location = new System.Drawing.Point(13, 16);
            this.ultraTree3.Name = "ultraTree3";
            this.ultraTree3.Size = new System.Drawing.Size(437, 186);
            this.ultraTree3.TabIndex = 3;
            this.ultraTree3.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree3_AfterActivate);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraTree4);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(470, 215);
            // 
            // ultraTree4
            // 
            this.ultraTree4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraTree4.Location = new System.Drawing.Point(13, 16);
            this.ultraTree4.Name = "ultraTree4";
            this.ultraTree4.Size = new System.Drawing.Size(441, 183);
            this.ultraTree4.TabIndex = 3;
            this.ultraTree4.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree4_AfterActivate);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Location = new System.Drawing.Point(12, 6);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(474, 241);
            this.ultraTabControl1.TabIndex = 3;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Locations";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Categories";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Details";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Fuels";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(470, 215);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 262);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Location:";
            // 
            // location_id
            // 
            this.location_id.Location = new System.Drawing.Point(76, 259);
            this.location_id.Name = "location_id";
            this.location_id.ReadOnly = true;
            this.location_id.Size = new System.Drawing.Size(87, 20);
            this.location_id.TabIndex = 6;
            // 
            // location_name
            // 
            this.location_name.Location = new System.Drawing.Point(176, 259);
            this.location_name.Name = "location_name";
            this.location_name.ReadOnly = true;
            this.location_name.Size = new System.Drawing.Size(306, 20);
            this.location_name.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 288);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Sector:";
            // 
            // crf_name
            // 
            this.crf_name.Location = new System.Drawing.Point(214, 315);
            this.crf_name.Name = "crf_name";
            this.crf_name.ReadOnly = true;
            this.crf_name.Size = new System.Drawing.Size(268, 20);
            this.crf_name.TabIndex = 10;
            // 
            // category_id
            // 
            this.category_id.Location = new System.Drawing.Point(76, 285);
            this.category_id.Name = "category_id";
            this.category_id.ReadOnly = true;
            this.category_id.Size = new System.Drawing.Size(87, 20);
            this.category_id.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 356);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Detail:";
            // 
            // detail_name
            // 
            this.detail_name.Location = new System.Drawing.Point(176, 347);
            this.detail_name.Name = "detail_name";
            this.detail_name.ReadOnly = true;
            this.detail_name.Size = new System.Drawing.Size(306, 20);
            this.detail_name.TabIndex = 13;
            // 
            // detail_id
            // 
            this.detail_id.Location = new System.Drawing.Point(76, 347);
            this.detail_id.Name = "detail_id";
            this.detail_id.ReadOnly = true;
            this.detail_id.Size = new System.Drawing.Size(87, 20);
            this.detail_id.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 380);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Fuel:";
            // 
            // fuel_name
            // 
            this.fuel_name.Location = new System.Drawing.Point(176, 377);
            this.fuel_name.Name = "fuel_name";
            this.fuel_name.ReadOnly = true;
            this.fuel_name.Size = new System.Drawing.Size(306, 20);
            this.fuel_name.TabIndex = 16;
            // 
            // fuel_id
            // 
            this.fuel_id.Location = new System.Drawing.Point(76, 377);
            this.fuel_id.Name = "fuel_id";
            this.fuel_id.ReadOnly = true;
            this.fuel_id.Size = new System.Drawing.Size(87, 20);
            this.fuel_id.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 434);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Comment:";
            // 
            // comment
            // 
            this.comment.Location = new System.Drawing.Point(76, 430);
            this.comment.Name = "comment";
            this.comment.Size = new System.Drawing.Size(406, 20);
            this.comment.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(420, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.OnSave);
            // 
            // unitCombo
            // 
            this.unitCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.unitCombo.DisplayLayout.Appearance = appearance1;
            this.unitCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.unitCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.unitCombo.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.unitCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.unitCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.unitCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.unitCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.unitCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unitCombo.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.unitCombo.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.unitCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.unitCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.unitCombo.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.unitCombo.DisplayLayout.Override.CellAppearance = appearance8;
            this.unitCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.unitCombo.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.unitCombo.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.unitCombo.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.unitCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.unitCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.unitCombo.DisplayLayout.Override.RowAppearance = appearance11;
            this.unitCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.unitCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.unitCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.unitCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.unitCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.unitCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.unitCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.unitCombo.Location = new System.Drawing.Point(77, 403);
            this.unitCombo.Name = "unitCombo";
            this.unitCombo.Size = new System.Drawing.Size(99, 22);
            this.unitCombo.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 411);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Unit:";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(354, 456);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(175, 291);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 120;
            this.label7.Text = "NFR:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(175, 319);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 122;
            this.label8.Text = "CRF:";
            // 
            // nfr_name
            // 
            this.nfr_name.Location = new System.Drawing.Point(214, 287);
            this.nfr_name.Name = "nfr_name";
            this.nfr_name.ReadOnly = true;
            this.nfr_name.Size = new System.Drawing.Size(268, 20);
            this.nfr_name.TabIndex = 121;
            // 
            // combustion_flag
            // 
            this.combustion_flag.AutoSize = true;
            this.combustion_flag.Location = new System.Drawing.Point(78, 320);
            this.combustion_flag.Name = "combustion_flag";
            this.combustion_flag.Size = new System.Drawing.Size(56, 17);
            this.combustion_flag.TabIndex = 123;
            this.combustion_flag.Text = "Comb.";
            this.combustion_flag.UseVisualStyleBackColor = true;
            // 
            // errText
            // 
            this.errText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.errText.Location = new System.Drawing.Point(32, 456);
            this.errText.Name = "errText";
            this.errText.Size = new System.Drawing.Size(280, 21);
            this.errText.TabIndex = 124;
            // 
            // DNewSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 484);
            this.Controls.Add(this.errText);
            this.Controls.Add(this.combustion_flag);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.nfr_name);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.unitCombo);
            this.Controls.Add(this.comment);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.fuel_name);
            this.Controls.Add(this.fuel_id);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.detail_name);
            this.Controls.Add(this.detail_id);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.crf_name);
            this.Controls.Add(this.category_id);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.location_name);
            this.Controls.Add(this.location_id);
            this.Controls.Add(this.ultraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNewSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Source";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DNewSource_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree2)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree3)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.unitCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox location_id;
        private System.Windows.Forms.TextBox location_name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox crf_name;
        public System.Windows.Forms.TextBox category_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox detail_name;
        public System.Windows.Forms.TextBox detail_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox fuel_name;
        public System.Windows.Forms.TextBox fuel_id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox comment;
        private System.Windows.Forms.Button btnSave;
        private Infragistics.Win.UltraWinGrid.UltraCombo unitCombo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox nfr_name;
        private System.Windows.Forms.CheckBox combustion_flag;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label errText;
    }
}
