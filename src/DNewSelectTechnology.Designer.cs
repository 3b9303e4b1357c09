namespace CollecterIII
{
    partial class DNewSelectTechnology
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.label6 = new System.Windows.Forms.Label();
            this.yearCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.fuel_name = new System.Windows.Forms.TextBox();
            this.fuel_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.detail_name = new System.Windows.Forms.TextBox();
            this.detail_id = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.category_name = new System.Windows.Forms.TextBox();
            this.category_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.location_name = new System.Windows.Forms.TextBox();
            this.location_id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.comment = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.fraction = new System.Windows.Forms.TextBox();
            this.technology_name = new System.Windows.Forms.TextBox();
            this.technology_code = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelTechnol = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 206);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 70;
            this.label6.Text = "Year:";
            // 
            // yearCombo
            // 
            this.yearCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.yearCombo.DisplayLayout.Appearance = appearance4;
            this.yearCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.yearCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.yearCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.yearCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.yearCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.yearCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.yearCombo.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.yearCombo.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.yearCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.yearCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.yearCombo.DisplayLayout.Override.CellAppearance = appearance11;
            this.yearCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.yearCombo.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.yearCombo.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance13.TextHAlignAsString = "Left";
            this.yearCombo.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.yearCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.yearCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.yearCombo.DisplayLayout.Override.RowAppearance = appearance14;
            this.yearCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.yearCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.yearCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.yearCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.yearCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.yearCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.yearCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.yearCombo.Location = new System.Drawing.Point(93, 198);
            this.yearCombo.Name = "yearCombo";
            this.yearCombo.Size = new System.Drawing.Size(78, 22);
            this.yearCombo.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 66;
            this.label4.Text = "Fuel:";
            // 
            // fuel_name
            // 
            this.fuel_name.Location = new System.Drawing.Point(194, 103);
            this.fuel_name.Name = "fuel_name";
            this.fuel_name.ReadOnly = true;
            this.fuel_name.Size = new System.Drawing.Size(306, 20);
            this.fuel_name.TabIndex = 68;
            this.fuel_name.TabStop = false;
            // 
            // fuel_id
            // 
            this.fuel_id.Location = new System.Drawing.Point(93, 103);
            this.fuel_id.Name = "fuel_id";
            this.fuel_id.ReadOnly = true;
            this.fuel_id.Size = new System.Drawing.Size(87, 20);
            this.fuel_id.TabIndex = 67;
            this.fuel_id.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Detail:";
            // 
            // detail_name
            // 
            this.detail_name.Location = new System.Drawing.Point(194, 73);
            this.detail_name.Name = "detail_name";
            this.detail_name.ReadOnly = true;
            this.detail_name.Size = new System.Drawing.Size(306, 20);
            this.detail_name.TabIndex = 65;
            this.detail_name.TabStop = false;
            // 
            // detail_id
            // 
            this.detail_id.Location = new System.Drawing.Point(93, 73);
            this.detail_id.Name = "detail_id";
            this.detail_id.ReadOnly = true;
            this.detail_id.Size = new System.Drawing.Size(87, 20);
            this.detail_id.TabIndex = 64;
            this.detail_id.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 60;
            this.label2.Text = "Sector:";
            // 
            // category_name
            // 
            this.category_name.Location = new System.Drawing.Point(194, 45);
            this.category_name.Name = "category_name";
            this.category_name.ReadOnly = true;
            this.category_name.Size = new System.Drawing.Size(306, 20);
            this.category_name.TabIndex = 62;
            this.category_name.TabStop = false;
            // 
            // category_id
            // 
            this.category_id.Location = new System.Drawing.Point(93, 45);
            this.category_id.Name = "category_id";
            this.category_id.ReadOnly = true;
            this.category_id.Size = new System.Drawing.Size(87, 20);
            this.category_id.TabIndex = 61;
            this.category_id.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 57;
            this.label1.Text = "Location:";
            // 
            // location_name
            // 
            this.location_name.Location = new System.Drawing.Point(194, 19);
            this.location_name.Name = "location_name";
            this.location_name.ReadOnly = true;
            this.location_name.Size = new System.Drawing.Size(306, 20);
            this.location_name.TabIndex = 59;
            this.location_name.TabStop = false;
            // 
            // location_id
            // 
            this.location_id.Location = new System.Drawing.Point(93, 19);
            this.location_id.Name = "location_id";
            this.location_id.ReadOnly = true;
            this.location_id.Size = new System.Drawing.Size(87, 20);
            this.location_id.TabIndex = 58;
            this.location_id.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 71;
            this.label5.Text = "Code:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 169);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 72;
            this.label7.Text = "Name:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(439, 262);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.OnSave);
            // 
            // comment
            // 
            this.comment.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comment.Location = new System.Drawing.Point(93, 236);
            this.comment.Name = "comment";
            this.comment.Size = new System.Drawing.Size(406, 20);
            this.comment.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label8.Location = new System.Drawing.Point(20, 240);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 13);
            this.label8.TabIndex = 73;
            this.label8.Text = "Comment:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(222, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 76;
            this.label9.Text = "Fraction:";
            // 
            // fraction
            // 
            this.fraction.Location = new System.Drawing.Point(271, 200);
            this.fraction.Name = "fraction";
            this.fraction.Size = new System.Drawing.Size(100, 20);
            this.fraction.TabIndex = 2;
            // 
            // technology_name
            // 
            this.technology_name.Location = new System.Drawing.Point(93, 162);
            this.technology_name.Name = "technology_name";
            this.technology_name.ReadOnly = true;
            this.technology_name.Size = new System.Drawing.Size(277, 20);
            this.technology_name.TabIndex = 78;
            // 
            // technology_code
            // 
            this.technology_code.Location = new System.Drawing.Point(139, 136);
            this.technology_code.MaxLength = 3;
            this.technology_code.Name = "technology_code";
            this.technology_code.ReadOnly = true;
            this.technology_code.Size = new System.Drawing.Size(232, 20);
            this.technology_code.TabIndex = 79;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(373, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnSelTechnol
            // 
            this.btnSelTechnol.Location = new System.Drawing.Point(93, 134);
            this.btnSelTechnol.Name = "btnSelTechnol";
            this.btnSelTechnol.Size = new System.Drawing.Size(38, 23);
            this.btnSelTechnol.TabIndex = 0;
            this.btnSelTechnol.Text = "^";
            this.btnSelTechnol.UseVisualStyleBackColor = true;
            this.btnSelTechnol.Click += new System.EventHandler(this.OnSelTechnol);
            // 
            // DNewSelectTechnology
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 294);
            this.Controls.Add(this.btnSelTechnol);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.technology_code);
            this.Controls.Add(this.technology_name);
            this.Controls.Add(this.fraction);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.comment);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.yearCombo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.fuel_name);
            this.Controls.Add(this.fuel_id);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.detail_name);
            this.Controls.Add(this.detail_id);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.category_name);
            this.Controls.Add(this.category_id);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.location_name);
            this.Controls.Add(this.location_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNewSelectTechnology";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Technology";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DNewTechnology_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinGrid.UltraCombo yearCombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox fuel_name;
        public System.Windows.Forms.TextBox fuel_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox detail_name;
        public System.Windows.Forms.TextBox detail_id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox category_name;
        public System.Windows.Forms.TextBox category_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox location_name;
        public System.Windows.Forms.TextBox location_id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox comment;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox fraction;
        public System.Windows.Forms.TextBox technology_name;
        public System.Windows.Forms.TextBox technology_code;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelTechnol;

    }
}
