using System;
using System.Drawing;
using System.Windows.Forms;

namespace CollecterIII {
	partial class MDIParent {
		private System.ComponentModel.IContainer components = null;
		private MenuStrip menuStrip;
		private ToolStripMenuItem fileMenu;
		private ToolStripMenuItem compactMenuItem;
		private ToolStripMenuItem restoreMenuItem;
		private ToolStripMenuItem useLoginMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem exitMenuItem;
		private ToolStripMenuItem dataMenu;
		private ToolStripMenuItem sourcesMenuItem;
		private ToolStripMenuItem createYearMenuItem;
		private ToolStripMenuItem importCOPERTMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem clearDBMenuItem;
		private ToolStripMenuItem checkMenu;
		private ToolStripMenuItem checkingMenuItem;
		private ToolStripMenuItem completenessMenuItem;
		private ToolStripMenuItem lrtapMenu;
		private ToolStripMenuItem emNFRMenuItem;
		private ToolStripMenuItem emSNAPMenuItem;
		private ToolStripMenuItem emLocMenuItem;
		private ToolStripMenuItem emFuelGroupsMenuItem;
		private ToolStripMenuItem unfcccMenu;
		private ToolStripMenuItem ghgKeyCategoryMenuItem;
		private ToolStripMenuItem ghgKeyLULUCFMenuItem;
		private ToolStripMenuItem crfTimeSeriesMenuItem;
		private ToolStripMenuItem crfRecalculationMenuItem;
		private ToolStripMenuItem crfCompletenessMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem emCRFMenuItem;
		private ToolStripMenuItem emCRFBMenuItem;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.menuStrip = new MenuStrip();
			this.fileMenu = new ToolStripMenuItem();
			this.compactMenuItem = new ToolStripMenuItem();
			this.restoreMenuItem = new ToolStripMenuItem();
			this.useLoginMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.exitMenuItem = new ToolStripMenuItem();
			this.dataMenu = new ToolStripMenuItem();
			this.sourcesMenuItem = new ToolStripMenuItem();
			this.createYearMenuItem = new ToolStripMenuItem();
			this.importCOPERTMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.clearDBMenuItem = new ToolStripMenuItem();
			this.checkMenu = new ToolStripMenuItem();
			this.checkingMenuItem = new ToolStripMenuItem();
			this.completenessMenuItem = new ToolStripMenuItem();
			this.lrtapMenu = new ToolStripMenuItem();
			this.emNFRMenuItem = new ToolStripMenuItem();
			this.emSNAPMenuItem = new ToolStripMenuItem();
			this.emLocMenuItem = new ToolStripMenuItem();
			this.emFuelGroupsMenuItem = new ToolStripMenuItem();
			this.unfcccMenu = new ToolStripMenuItem();
			this.ghgKeyCategoryMenuItem = new ToolStripMenuItem();
			this.ghgKeyLULUCFMenuItem = new ToolStripMenuItem();
			this.crfTimeSeriesMenuItem = new ToolStripMenuItem();
			this.crfRecalculationMenuItem = new ToolStripMenuItem();
			this.crfCompletenessMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.emCRFMenuItem = new ToolStripMenuItem();
			this.emCRFBMenuItem = new ToolStripMenuItem();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip
			//
			this.menuStrip.Items.AddRange(new ToolStripItem[] {
			this.fileMenu,
			this.dataMenu,
			this.checkMenu,
			this.lrtapMenu,
			this.unfcccMenu});
			this.menuStrip.Location = new Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new Size(900, 24);
			this.menuStrip.TabIndex = 0;
			//
			// fileMenu
			//
			this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
			this.compactMenuItem,
			this.restoreMenuItem,
			this.useLoginMenuItem,
			this.toolStripSeparator1,
			this.exitMenuItem});
			this.fileMenu.Name = "fileMenu";
			this.fileMenu.Text = "&File";
			//
			// compactMenuItem
			//
			this.compactMenuItem.Name = "compactMenuItem";
			this.compactMenuItem.Text = "Compact database";
			this.compactMenuItem.Click += new EventHandler(this.OnCompactDatabase);
			//
			// restoreMenuItem
			//
			this.restoreMenuItem.Name = "restoreMenuItem";
			this.restoreMenuItem.Text = "Restore database...";
			this.restoreMenuItem.Click += new EventHandler(this.OnRestoreDatabase);
			//
			// useLoginMenuItem
			//
			this.useLoginMenuItem.CheckOnClick = true;
			this.useLoginMenuItem.Name = "useLoginMenuItem";
			this.useLoginMenuItem.Text = "Use login";
			this.useLoginMenuItem.Click += new EventHandler(this.OnUseLogin);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			//
			// exitMenuItem
			//
			this.exitMenuItem.Name = "exitMenuItem";
			this.exitMenuItem.Text = "Exit";
			this.exitMenuItem.Click += new EventHandler(this.OnExit);
			//
			// dataMenu
			//
			this.dataMenu.DropDownItems.AddRange(new ToolStripItem[] {
			this.sourcesMenuItem,
			this.createYearMenuItem,
			this.importCOPERTMenuItem,
			this.toolStripSeparator2,
			this.clearDBMenuItem});
			this.dataMenu.Name = "dataMenu";
			this.dataMenu.Text = "&Data";
			//
			// sourcesMenuItem
			//
			this.sourcesMenuItem.Name = "sourcesMenuItem";
			this.sourcesMenuItem.Text = "Sources";
			this.sourcesMenuItem.Click += new EventHandler(this.OnSources);
			//
			// createYearMenuItem
			//
			this.createYearMenuItem.Name = "createYearMenuItem";
			this.createYearMenuItem.Text = "Create new year...";
			this.createYearMenuItem.Click += new EventHandler(this.OnCreateYear);
			//
			// importCOPERTMenuItem
			//
			this.importCOPERTMenuItem.Name = "importCOPERTMenuItem";
			this.importCOPERTMenuItem.Text = "Import COPERT...";
			this.importCOPERTMenuItem.Click += new EventHandler(this.OnImportCOPERT);
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			//
			// clearDBMenuItem
			//
			this.clearDBMenuItem.Name = "clearDBMenuItem";
			this.clearDBMenuItem.Text = "Clear database...";
			this.clearDBMenuItem.Click += new EventHandler(this.OnClearDatabase);
			//
			// checkMenu
			//
			this.checkMenu.DropDownItems.AddRange(new ToolStripItem[] {
			this.checkingMenuItem,
			this.completenessMenuItem});
			this.checkMenu.Name = "checkMenu";
			this.checkMenu.Text = "&Check";
			//
			// checkingMenuItem
			//
			this.checkingMenuItem.Name = "checkingMenuItem";
			this.checkingMenuItem.Text = "Checking...";
			this.checkingMenuItem.Click += new EventHandler(this.OnChecking);
			//
			// completenessMenuItem
			//
			this.completenessMenuItem.Name = "completenessMenuItem";
			this.completenessMenuItem.Text = "Completeness...";
			this.completenessMenuItem.Click += new EventHandler(this.OnCompleteness);
			//
			// lrtapMenu
			//
			this.lrtapMenu.DropDownItems.AddRange(new ToolStripItem[] {
			this.emNFRMenuItem,
			this.emSNAPMenuItem,
			this.emLocMenuItem,
			this.emFuelGroupsMenuItem});
			this.lrtapMenu.Name = "lrtapMenu";
			this.lrtapMenu.Text = "&LRTAP";
			//
			// emNFRMenuItem
			//
			this.emNFRMenuItem.Name = "emNFRMenuItem";
			this.emNFRMenuItem.Text = "Emissions by NFR categories";
			this.emNFRMenuItem.Click += new EventHandler(this.OnEmNFR);
			//
			// emSNAPMenuItem
			//
			this.emSNAPMenuItem.Name = "emSNAPMenuItem";
			this.emSNAPMenuItem.Text = "Emissions by SNAP details";
			this.emSNAPMenuItem.Click += new EventHandler(this.OnEmSNAP);
			//
			// emLocMenuItem
			//
			this.emLocMenuItem.Name = "emLocMenuItem";
			this.emLocMenuItem.Text = "Emissions by locations";
			this.emLocMenuItem.Click += new EventHandler(this.OnEmLoc);
			//
			// emFuelGroupsMenuItem
			//
			this.emFuelGroupsMenuItem.Name = "emFuelGroupsMenuItem";
			this.emFuelGroupsMenuItem.Text = "Emissions by fuel groups";
			this.emFuelGroupsMenuItem.Click += new EventHandler(this.OnEmFuelGroups);
			//
			// unfcccMenu
			//
			this.unfcccMenu.DropDownItems.AddRange(new ToolStripItem[] {
			this.ghgKeyCategoryMenuItem,
			this.ghgKeyLULUCFMenuItem,
			this.crfTimeSeriesMenuItem,
			this.crfRecalculationMenuItem,
			this.crfCompletenessMenuItem,
			this.toolStripSeparator3,
			this.emCRFMenuItem,
			this.emCRFBMenuItem});
			this.unfcccMenu.Name = "unfcccMenu";
			this.unfcccMenu.Text = "&UNFCCC";
			//
			// ghgKeyCategoryMenuItem
			//
			this.ghgKeyCategoryMenuItem.Name = "ghgKeyCategoryMenuItem";
			this.ghgKeyCategoryMenuItem.Text = "GHG key categories";
			this.ghgKeyCategoryMenuItem.Click += new EventHandler(this.OnGHGKeyCategory);
			//
			// ghgKeyLULUCFMenuItem
			//
			this.ghgKeyLULUCFMenuItem.Name = "ghgKeyLULUCFMenuItem";
			this.ghgKeyLULUCFMenuItem.Text = "GHG key categories including LULUCF";
			this.ghgKeyLULUCFMenuItem.Click += new EventHandler(this.OnGHGKeyLULUCF);
			//
			// crfTimeSeriesMenuItem
			//
			this.crfTimeSeriesMenuItem.Name = "crfTimeSeriesMenuItem";
			this.crfTimeSeriesMenuItem.Text = "CRF time series";
			this.crfTimeSeriesMenuItem.Click += new EventHandler(this.OnCRFTimeSeries);
			//
			// crfRecalculationMenuItem
			//
			this.crfRecalculationMenuItem.Name = "crfRecalculationMenuItem";
			this.crfRecalculationMenuItem.Text = "CRF Table 8(a) recalculation";
			this.crfRecalculationMenuItem.Click += new EventHandler(this.OnCRFRecalculation);
			//
			// crfCompletenessMenuItem
			//
			this.crfCompletenessMenuItem.Name = "crfCompletenessMenuItem";
			this.crfCompletenessMenuItem.Text = "CRF Table 9(a) completeness";
			this.crfCompletenessMenuItem.Click += new EventHandler(this.OnCRFCompleteness);
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			//
			// emCRFMenuItem
			//
			this.emCRFMenuItem.Name = "emCRFMenuItem";
			this.emCRFMenuItem.Text = "CRF Reporter data";
			this.emCRFMenuItem.Click += new EventHandler(this.OnEmCRF);
			//
			// emCRFBMenuItem
			//
			this.emCRFBMenuItem.Name = "emCRFBMenuItem";
			this.emCRFBMenuItem.Text = "CRF background data";
			this.emCRFBMenuItem.Click += new EventHandler(this.OnEmCRFB);
			//
			// MDIParent
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(900, 650);
			this.Controls.Add(this.menuStrip);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MDIParent";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "CollectER III";
			this.WindowState = FormWindowState.Maximized;
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
