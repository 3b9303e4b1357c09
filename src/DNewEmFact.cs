/*
 * Lays out the add/edit emission factor dialog: read-only technology and pollutant boxes, value,
 * unit and notation inputs, and Save/Cancel buttons, with Load, FormClosing and button clicks
 * wired to handlers in the other partial part. OnLoad fills the two combos and, when fl_update is
 * set, the stored values; Save writes them and sets fl_save before closing.
 */
namespace CollecterIII
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// Dialog for adding or editing an emission factor.
    /// </summary>
    public partial class DNewEmFact : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // Component declarations

        public System.Windows.Forms.TextBox pollutant_id;
        /// <summary>
        /// Disabled by OnLoad when editing, so an existing factor's pollutant cannot change.
        /// </summary>
        private System.Windows.Forms.Button btnSelPollut;
        private System.Windows.Forms.TextBox pollutant_Abbreviation;
        private System.Windows.Forms.TextBox pollutant_Name;
        public System.Windows.Forms.TextBox technology_code;
        private System.Windows.Forms.TextBox technology_name;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox comment;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Value is a unit_id; Save refuses to run while it is null.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo unitECombo;
        private System.Windows.Forms.TextBox em_fact;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// A Label, so the close-time change check, which only compares TextBox and UltraCombo
        /// texts, ignores it.
        /// </summary>
        private System.Windows.Forms.Label errText;
        public System.Windows.Forms.TextBox unitA;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.UltraWinGrid.UltraCombo notationCombo;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public DNewEmFact()
        {
            // Must run before Load, since OnLoad binds data to these controls.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.pollutant_id = new System.Windows.Forms.TextBox();
            this.btnSelPollut = new System.Windows.Forms.Button();
            this.pollutant_Abbreviation = new System.Windows.Forms.TextBox();
            this.pollutant_Name = new System.Windows.Forms.TextBox();
            this.technology_code = new System.Windows.Forms.TextBox();
            this.technology_name = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.comment = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.unitECombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.em_fact = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.errText = new System.Windows.Forms.Label();
            this.unitA = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.notationCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.unitECombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notationCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // pollutant_id
            // 
            this.pollutant_id.Location = new System.Drawing.Point(142, 60);
            this.pollutant_id.Name = "pollutant_id";
            this.pollutant_id.ReadOnly = true;
            this.pollutant_id.Size = new System.Drawing.Size(87, 20);
            this.pollutant_id.TabIndex = 0;
            this.pollutant_id.TabStop = false;
            // 
            // btnSelPollut
            // 
            this.btnSelPollut.Location = new System.Drawing.Point(94, 60);
            this.btnSelPollut.Name = "btnSelPollut";
            this.btnSelPollut.Size = new System.Drawing.Size(38, 23);
            this.btnSelPollut.TabIndex = 0;
            this.btnSelPollut.Text = "^";
            this.btnSelPollut.UseVisualStyleBackColor = true;
            this.btnSelPollut.Click += new System.EventHandler(this.SelectPoll);
            // 
            // pollutant_Abbreviation
            // 
            this.pollutant_Abbreviation.Location = new System.Drawing.Point(235, 60);
            this.pollutant_Abbreviation.Name = "pollutant_Abbreviation";
            this.pollutant_Abbreviation.ReadOnly = true;
            this.pollutant_Abbreviation.Size = new System.Drawing.Size(87, 20);
            this.pollutant_Abbreviation.TabIndex = 2;
            this.pollutant_Abbreviation.TabStop = false;
            // 
            // pollutant_Name
            // 
            this.pollutant_Name.Location = new System.Drawing.Point(329, 59);
            this.pollutant_Name.Name = "pollutant_Name";
            this.pollutant_Name.ReadOnly = true;
            this.pollutant_Name.Size = new System.Drawing.Size(170, 20);
            this.pollutant_Name.TabIndex = 3;
            this.pollutant_Name.TabStop = false;
            // 
            // technology_code
            // 
            this.technology_code.Location = new System.Drawing.Point(93, 22);
            this.technology_code.Name = "technology_code";
            this.technology_code.ReadOnly = true;
            this.technology_code.Size = new System.Drawing.Size(87, 20);
            this.technology_code.TabIndex = 99;
            this.technology_code.TabStop = false;
            // 
            // technology_name
            // 
            this.technology_name.Location = new System.Drawing.Point(193, 21);
            this.technology_name.Name = "technology_name";
            this.technology_name.ReadOnly = true;
            this.technology_name.Size = new System.Drawing.Size(304, 20);
            this.technology_name.TabIndex = 98;
            this.technology_name.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 94;
            this.label5.Text = "Technology:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 101;
            this.label7.Text = "Pollutant:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 108);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 106;
            this.label8.Text = "Value:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(436, 212);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.OnSave);
            // 
            // comment
            // 
            this.comment.Location = new System.Drawing.Point(92, 186);
            this.comment.Name = "comment";
            this.comment.Size = new System.Drawing.Size(406, 20);
            this.comment.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 190);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 102;
            this.label9.Text = "Comment:";
            // 
            // unitECombo
            // 
            this.unitECombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.unitECombo.DisplayLayout.Appearance = appearance1;
            this.unitECombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.unitECombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.unitECombo.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.unitECombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.unitECombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.unitECombo.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.unitECombo.DisplayLayout.MaxColScrollRegions = 1;
            this.unitECombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unitECombo.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.unitECombo.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.unitECombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.unitECombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.unitECombo.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.unitECombo.DisplayLayout.Override.CellAppearance = appearance8;
            this.unitECombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.unitECombo.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.unitECombo.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.unitECombo.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.unitECombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.unitECombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.unitECombo.DisplayLayout.Override.RowAppearance = appearance11;
            this.unitECombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.unitECombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.unitECombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.unitECombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.unitECombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.unitECombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.unitECombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.unitECombo.Location = new System.Drawing.Point(214, 105);
            this.unitECombo.Name = "unitECombo";
            this.unitECombo.Size = new System.Drawing.Size(99, 22);
            this.unitECombo.TabIndex = 2;
            // 
            // em_fact
            // 
            this.em_fact.Location = new System.Drawing.Point(93, 107);
            this.em_fact.Name = "em_fact";
            this.em_fact.Size = new System.Drawing.Size(105, 20);
            this.em_fact.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(315, 108);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(12, 13);
            this.label10.TabIndex = 109;
            this.label10.Text = "/";
            // 
            // errText
            // 
            this.errText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.errText.Location = new System.Drawing.Point(18, 214);
            this.errText.Name = "errText";
            this.errText.Size = new System.Drawing.Size(318, 23);
            this.errText.TabIndex = 110;
            // 
            // unitA
            // 
            this.unitA.Location = new System.Drawing.Point(330, 107);
            this.unitA.Name = "unitA";
            this.unitA.ReadOnly = true;
            this.unitA.Size = new System.Drawing.Size(87, 20);
            this.unitA.TabIndex = 111;
            this.unitA.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(366, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // notationCombo
            // 
            this.notationCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.notationCombo.DisplayLayout.Appearance = appearance13;
            this.notationCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.notationCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.notationCombo.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.notationCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.notationCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.notationCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.notationCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.notationCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.notationCombo.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.notationCombo.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.notationCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.notationCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.notationCombo.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.notationCombo.DisplayLayout.Override.CellAppearance = appearance20;
            this.notationCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.notationCombo.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.notationCombo.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.notationCombo.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.notationCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.notationCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.notationCombo.DisplayLayout.Override.RowAppearance = appearance23;
            this.notationCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.notationCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.notationCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.notationCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.notationCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.notationCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.notationCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.notationCombo.Location = new System.Drawing.Point(92, 143);
            this.notationCombo.Name = "notationCombo";
            this.notationCombo.Size = new System.Drawing.Size(106, 22);
            this.notationCombo.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 119;
            this.label1.Text = "Notation key:";
            // 
            // DNewEmFact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 247);
            this.Controls.Add(this.notationCombo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.unitA);
            this.Controls.Add(this.errText);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.em_fact);
            this.Controls.Add(this.unitECombo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.comment);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.technology_code);
            this.Controls.Add(this.technology_name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pollutant_Name);
            this.Controls.Add(this.pollutant_Abbreviation);
            this.Controls.Add(this.btnSelPollut);
            this.Controls.Add(this.pollutant_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNewEmFact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Emission Factor";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DNewEmFact_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.unitECombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notationCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
