using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace CollecterIII {
	partial class Sources {
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private UltraGrid ultraGridSources;
		private Button btnNewSource;
		private Button btnCopySource;
		private Button btnEditSource;
		private Button btnNewDetail;
		private Button btnEditDetail;
		private Button btnEmissions;
		private Label label2;
		private UltraCombo yearCombo;
		private Label label3;
		private UltraGrid ultraGridTechnol;
		private Button btnNewTechnol;
		private Button btnEditTechnol;
		private Button btnNewYear;
		private Label label4;
		private UltraGrid ultraGridEmFact;
		private Button btnNewEmFact;
		private Button btnEditEmFact;
		private Button btnClose;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.label1 = new Label();
			this.ultraGridSources = new UltraGrid();
			this.btnNewSource = new Button();
			this.btnCopySource = new Button();
			this.btnEditSource = new Button();
			this.btnNewDetail = new Button();
			this.btnEditDetail = new Button();
			this.btnEmissions = new Button();
			this.label2 = new Label();
			this.yearCombo = new UltraCombo();
			this.label3 = new Label();
			this.ultraGridTechnol = new UltraGrid();
			this.btnNewTechnol = new Button();
			this.btnEditTechnol = new Button();
			this.btnNewYear = new Button();
			this.label4 = new Label();
			this.ultraGridEmFact = new UltraGrid();
			this.btnNewEmFact = new Button();
			this.btnEditEmFact = new Button();
			this.btnClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridSources)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yearCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridTechnol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridEmFact)).BeginInit();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(49, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Sources:";
			//
			// ultraGridSources
			//
			this.ultraGridSources.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ultraGridSources.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.ultraGridSources.Location = new Point(12, 27);
			this.ultraGridSources.Name = "ultraGridSources";
			this.ultraGridSources.Size = new Size(796, 180);
			this.ultraGridSources.TabIndex = 1;
			this.ultraGridSources.AfterRowActivate += new EventHandler(this.OnSourceActivate);
			//
			// btnNewSource
			//
			this.btnNewSource.Location = new Point(12, 213);
			this.btnNewSource.Name = "btnNewSource";
			this.btnNewSource.Size = new Size(90, 23);
			this.btnNewSource.TabIndex = 2;
			this.btnNewSource.Text = "New Source";
			this.btnNewSource.UseVisualStyleBackColor = true;
			this.btnNewSource.Click += new EventHandler(this.OnNewSource);
			//
			// btnCopySource
			//
			this.btnCopySource.Location = new Point(108, 213);
			this.btnCopySource.Name = "btnCopySource";
			this.btnCopySource.Size = new Size(90, 23);
			this.btnCopySource.TabIndex = 3;
			this.btnCopySource.Text = "Copy Source";
			this.btnCopySource.UseVisualStyleBackColor = true;
			this.btnCopySource.Click += new EventHandler(this.OnCopySource);
			//
			// btnEditSource
			//
			this.btnEditSource.Location = new Point(204, 213);
			this.btnEditSource.Name = "btnEditSource";
			this.btnEditSource.Size = new Size(90, 23);
			this.btnEditSource.TabIndex = 4;
			this.btnEditSource.Text = "Edit Source";
			this.btnEditSource.UseVisualStyleBackColor = true;
			this.btnEditSource.Click += new EventHandler(this.OnEditSource);
			//
			// btnNewDetail
			//
			this.btnNewDetail.Location = new Point(320, 213);
			this.btnNewDetail.Name = "btnNewDetail";
			this.btnNewDetail.Size = new Size(90, 23);
			this.btnNewDetail.TabIndex = 5;
			this.btnNewDetail.Text = "New Detail";
			this.btnNewDetail.UseVisualStyleBackColor = true;
			this.btnNewDetail.Click += new EventHandler(this.OnNewDetail);
			//
			// btnEditDetail
			//
			this.btnEditDetail.Location = new Point(416, 213);
			this.btnEditDetail.Name = "btnEditDetail";
			this.btnEditDetail.Size = new Size(90, 23);
			this.btnEditDetail.TabIndex = 6;
			this.btnEditDetail.Text = "Edit Detail";
			this.btnEditDetail.UseVisualStyleBackColor = true;
			this.btnEditDetail.Click += new EventHandler(this.OnEditDetail);
			//
			// btnEmissions
			//
			this.btnEmissions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnEmissions.Location = new Point(688, 213);
			this.btnEmissions.Name = "btnEmissions";
			this.btnEmissions.Size = new Size(120, 23);
			this.btnEmissions.TabIndex = 7;
			this.btnEmissions.Text = "Emissions";
			this.btnEmissions.UseVisualStyleBackColor = true;
			this.btnEmissions.Click += new EventHandler(this.OnEmissions);
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 249);
			this.label2.Name = "label2";
			this.label2.Size = new Size(32, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Year:";
			//
			// yearCombo
			//
			this.yearCombo.Location = new Point(50, 245);
			this.yearCombo.Name = "yearCombo";
			this.yearCombo.Size = new Size(100, 21);
			this.yearCombo.TabIndex = 9;
			this.yearCombo.RowSelected += new RowSelectedEventHandler(this.OnYearSelected);
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 274);
			this.label3.Name = "label3";
			this.label3.Size = new Size(74, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Technologies:";
			//
			// ultraGridTechnol
			//
			this.ultraGridTechnol.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.ultraGridTechnol.Location = new Point(12, 292);
			this.ultraGridTechnol.Name = "ultraGridTechnol";
			this.ultraGridTechnol.Size = new Size(390, 180);
			this.ultraGridTechnol.TabIndex = 11;
			this.ultraGridTechnol.AfterRowActivate += new EventHandler(this.OnTechnolActivate);
			//
			// btnNewTechnol
			//
			this.btnNewTechnol.Location = new Point(12, 478);
			this.btnNewTechnol.Name = "btnNewTechnol";
			this.btnNewTechnol.Size = new Size(63, 23);
			this.btnNewTechnol.TabIndex = 12;
			this.btnNewTechnol.Text = "New";
			this.btnNewTechnol.UseVisualStyleBackColor = true;
			this.btnNewTechnol.Click += new EventHandler(this.OnNewTechnol);
			//
			// btnEditTechnol
			//
			this.btnEditTechnol.Location = new Point(81, 478);
			this.btnEditTechnol.Name = "btnEditTechnol";
			this.btnEditTechnol.Size = new Size(63, 23);
			this.btnEditTechnol.TabIndex = 13;
			this.btnEditTechnol.Text = "Edit";
			this.btnEditTechnol.UseVisualStyleBackColor = true;
			this.btnEditTechnol.Click += new EventHandler(this.OnEditTechnol);
			//
			// btnNewYear
			//
			this.btnNewYear.Location = new Point(150, 478);
			this.btnNewYear.Name = "btnNewYear";
			this.btnNewYear.Size = new Size(75, 23);
			this.btnNewYear.TabIndex = 14;
			this.btnNewYear.Text = "New Year";
			this.btnNewYear.UseVisualStyleBackColor = true;
			this.btnNewYear.Click += new EventHandler(this.OnNewYear);
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new Point(418, 274);
			this.label4.Name = "label4";
			this.label4.Size = new Size(88, 13);
			this.label4.TabIndex = 15;
			this.label4.Text = "Emission factors:";
			//
			// ultraGridEmFact
			//
			this.ultraGridEmFact.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.ultraGridEmFact.Location = new Point(418, 292);
			this.ultraGridEmFact.Name = "ultraGridEmFact";
			this.ultraGridEmFact.Size = new Size(390, 180);
			this.ultraGridEmFact.TabIndex = 16;
			//
			// btnNewEmFact
			//
			this.btnNewEmFact.Location = new Point(418, 478);
			this.btnNewEmFact.Name = "btnNewEmFact";
			this.btnNewEmFact.Size = new Size(63, 23);
			this.btnNewEmFact.TabIndex = 17;
			this.btnNewEmFact.Text = "New";
			this.btnNewEmFact.UseVisualStyleBackColor = true;
			this.btnNewEmFact.Click += new EventHandler(this.OnNewEmFact);
			//
			// btnEditEmFact
			//
			this.btnEditEmFact.Location = new Point(487, 478);
			this.btnEditEmFact.Name = "btnEditEmFact";
			this.btnEditEmFact.Size = new Size(63, 23);
			this.btnEditEmFact.TabIndex = 18;
			this.btnEditEmFact.Text = "Edit";
			this.btnEditEmFact.UseVisualStyleBackColor = true;
			this.btnEditEmFact.Click += new EventHandler(this.OnEditEmFact);
			//
			// btnClose
			//
			this.btnClose.Location = new Point(745, 507);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(63, 23);
			this.btnClose.TabIndex = 19;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.OnClose);
			//
			// Sources
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(820, 540);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnEditEmFact);
			this.Controls.Add(this.btnNewEmFact);
			this.Controls.Add(this.ultraGridEmFact);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnNewYear);
			this.Controls.Add(this.btnEditTechnol);
			this.Controls.Add(this.btnNewTechnol);
			this.Controls.Add(this.ultraGridTechnol);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.yearCombo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnEmissions);
			this.Controls.Add(this.btnEditDetail);
			this.Controls.Add(this.btnNewDetail);
			this.Controls.Add(this.btnEditSource);
			this.Controls.Add(this.btnCopySource);
			this.Controls.Add(this.btnNewSource);
			this.Controls.Add(this.ultraGridSources);
			this.Controls.Add(this.label1);
			this.Name = "Sources";
			this.Text = "Sources";
			this.Load += new EventHandler(this.OnLoad);
			this.FormClosed += new FormClosedEventHandler(this.OnClosed);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridSources)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yearCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridTechnol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridEmFact)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
