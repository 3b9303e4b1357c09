/*
 * Shows a summary grid that folds the rows of a caller-supplied grid into fuel groups, and lets
 * the user copy or export that summary. The caller must set pGridFG, and may set fu_filter, before
 * the form loads, because OnLoad reads that grid's columns and rows to build a new table. Adjacent
 * rows that share a code prefix are summed column by column from index 5 onward into one row per
 * group. That table is bound to ultraGridCumFuGr. Copy puts the selected rows on the clipboard as
 * tab-separated text, and Save to file asks for a path and writes the visible rows as a
 * semicolon-separated text report.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

#endregion

namespace CollecterIII
{
	/// <summary>
	/// Summary description for CumFuGr.
	/// </summary>
	public class CumFuGr : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Written into the export header as the filter line; the caller sets it.
		/// </summary>
		public string fu_filter = "";
		private System.Windows.Forms.Button button1;
		private UltraGrid ultraGridCumFuGr;

		/// <summary>
		/// Source grid read by OnLoad; it must be assigned before the form is shown, and its
		/// columns from index 5 on must hold numbers or empty text.
		/// </summary>
		public UltraGrid pGridFG;
		private double[] tconv = new double[65536];
		private ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.Button savetofile;
		/// <summary>
		/// Target path chosen in OnFileName; OnSaveFGroups refuses to write while it is empty.
		/// </summary>
		private string fName = "";
		private System.Windows.Forms.TextBox CumYearBox;

		public CumFuGr()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		/// <summary>
		/// Wired both to the OK button and to a click on the form itself.
		/// </summary>
		private void OnClose(object sender, System.EventArgs e)
		{
			this.Close();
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
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			this.button1 = new System.Windows.Forms.Button();
			this.ultraGridCumFuGr = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.savetofile = new System.Windows.Forms.Button();
			this.CumYearBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridCumFuGr)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(881, 338);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.OnClose);
			// 
			// ultraGridCumFuGr
			// 
			this.ultraGridCumFuGr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGridCumFuGr.ContextMenuStrip = this.contextMenuStrip1;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGridCumFuGr.DisplayLayout.Appearance = appearance1;
			this.ultraGridCumFuGr.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridCumFuGr.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridCumFuGr.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridCumFuGr.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.ultraGridCumFuGr.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridCumFuGr.DisplayLayout.GroupByBox.Hidden = true;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridCumFuGr.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.ultraGridCumFuGr.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridCumFuGr.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGridCumFuGr.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGridCumFuGr.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.ultraGridCumFuGr.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridCumFuGr.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGridCumFuGr.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGridCumFuGr.DisplayLayout.Override.CellAppearance = appearance8;
			this.ultraGridCumFuGr.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridCumFuGr.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridCumFuGr.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.ultraGridCumFuGr.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.ultraGridCumFuGr.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridCumFuGr.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			this.ultraGridCumFuGr.DisplayLayout.Override.RowAppearance = appearance11;
			this.ultraGridCumFuGr.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGridCumFuGr.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.ultraGridCumFuGr.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridCumFuGr.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridCumFuGr.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGridCumFuGr.Location = new System.Drawing.Point(4, 27);
			this.ultraGridCumFuGr.Name = "ultraGridCumFuGr";
			this.ultraGridCumFuGr.Size = new System.Drawing.Size(952, 305);
			this.ultraGridCumFuGr.TabIndex = 1;
			this.ultraGridCumFuGr.Text = "ultraGridCumFuGr";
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
			// savetofile
			// 
			this.savetofile.Location = new System.Drawing.Point(881, 2);
			this.savetofile.Name = "savetofile";
			this.savetofile.Size = new System.Drawing.Size(75, 23);
			this.savetofile.TabIndex = 2;
			this.savetofile.Text = "Save to file";
			this.savetofile.UseVisualStyleBackColor = true;
			this.savetofile.Click += new System.EventHandler(this.OnFileName);
			// 
			// CumYearBox
			// 
			this.CumYearBox.Location = new System.Drawing.Point(4, 3);
			this.CumYearBox.Name = "CumYearBox";
			this.CumYearBox.Size = new System.Drawing.Size(100, 20);
			this.CumYearBox.TabIndex = 3;
			// 
			// CumFuGr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(960, 362);
			this.Controls.Add(this.CumYearBox);
			this.Controls.Add(this.savetofile);
			this.Controls.Add(this.ultraGridCumFuGr);
			this.Controls.Add(this.button1);
			this.Name = "CumFuGr";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CumFuGr";
			this.Load += new System.EventHandler(this.OnLoad);
			this.Click += new System.EventHandler(this.OnClose);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridCumFuGr)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void OnLoad(object sender, System.EventArgs e)
		{
			int j;
			double[] sum;
			double dark=0.0;
			System.Data.OleDb.OleDbConnection myConn;
			
			myConn = Globals.conn;
			DataSet myFuels = null;
			DataSet CumFuels = null;

			myFuels = new DataSet("Emissions");            
			myFuels.Tables.Add("Emissions");
			myFuels.Tables[0].Columns.Add("Fuel_id",System.Type.GetType("System.String"));
			myFuels.Tables[0].Columns.Add("fuel_abbr",System.Type.GetType("System.String"));
			
			CumFuels = new DataSet("CumEmissions");            
			CumFuels.Tables.Add("CumEmissions");
			CumFuels.Tables[0].Columns.Add("Fuel_group",System.Type.GetType("System.String"));
			CumFuels.Tables[0].Columns.Add("Fuel_group_name",System.Type.GetType("System.String"));
			
			UltraGridBand gridBand0 = pGridFG.DisplayLayout.Bands[0];
			
			int num_columns    = pGridFG.DisplayLayout.Bands[0].Columns.Count;
			int num_rows	   = pGridFG.DisplayLayout.Bands[0].RowLayouts.Count;

			string val		   = "";
			string fuel_code    = "";
			string fuel_name    = "";
			string fuel_code_old= "";

			CumYearBox.Text = Globals.CumYear.ToString();
			// myFuels mirrors the source columns from index 2 on, so index j there matches column
			// j of pGridFG; it only serves as a scratch row for turning cells into text.
			for(j = 2; j < num_columns; j++)
			{
				val = gridBand0.Columns[j].Header.Caption;
				myFuels.Tables[0].Columns.Add(val,System.Type.GetType("System.String"));			
			}
			// CumFuels gets the same columns, but a caption beginning with NFR or Gro is replaced
			// by its column index, so column 3 becomes "3". Indexes still line up with the source
			// grid.
			for(j = 2; j < num_columns; j++)
			{
				val = gridBand0.Columns[j].Header.Caption;
				
				if (val.Substring(0,3) == "NFR" || val.Substring(0,3) == "Gro")
				{
					val = j.ToString();
				}
				
				CumFuels.Tables[0].Columns.Add(val,System.Type.GetType("System.String"));
			}
			int kk = 0;
			// Holds one running total per source column index. Columns 0 to 4 are never summed,
			// and the array's 50 slots bound the source grid to 50 columns.
			sum        = new double[50];

			DataRow dr         = myFuels.Tables[0].NewRow();
			DataRow cdr        = CumFuels.Tables[0].NewRow();
			
			foreach (UltraGridRow rowx in pGridFG.DisplayLayout.Rows)
			
			{
				UltraGridRow rowo = pGridFG.DisplayLayout.Rows[kk];
				// The group key is the first three characters of the code, or two if the code is
				// only two long: 1A1a and 1A1b both give 1A1, and 1A gives 1A.
				if (rowo.Cells[0].Value.ToString().Length > 2)
				{
					fuel_code    = rowo.Cells[0].Value.ToString().Substring(0,3);
				}
				else
				{
					fuel_code    = rowo.Cells[0].Value.ToString().Substring(0,2);
				}
				fuel_name    = rowo.Cells[1].Value.ToString();

				// A new key closes the previous group: its totals are copied into cdr and reset,
				// and the row is added. Only adjacent rows merge, so a key that reappears later
				// starts a second group.
				if (fuel_code != fuel_code_old && fuel_code_old != "")
				{
					for (j = 5; j < num_columns;j++)
					{
						cdr[j]     = sum[j];
						sum[j]     = 0.0;
					}
					CumFuels.Tables[0].Rows.Add(cdr);
					cdr = CumFuels.Tables[0].NewRow();
				}
				fuel_code_old = fuel_code;
				for (j = 5; j < num_columns;j++)
				{
					dr[j]   = rowo.Cells[j].Value.ToString();
					if (dr[j].ToString() == "")
					{
						dark        = 0.0;
					}
					else
					{
						dark        = Convert.ToDouble(dr[j]);
					}
					sum[j]      = sum[j] + dark;
					dark        = 0.0;
				}
				// These are overwritten on every row, so a group row keeps the name of its last
				// source row.
				cdr[0] = fuel_code;
				cdr[1] = fuel_name;
				kk++;
				}
			// The last group is never closed inside the loop, so it is written here from the
			// remaining totals and from the last row's code and name.
			cdr = CumFuels.Tables[0].NewRow();
			for (j = 5; j < num_columns;j++)
			{
				cdr[j]     = sum[j];
				sum[j]     = 0.0;
			}
			cdr[0] = fuel_code;
			cdr[1] = fuel_name;
			CumFuels.Tables[0].Rows.Add(cdr);
			int num_colu = CumFuels.Tables[0].Rows.Count;
			num_colu     = CumFuels.Tables[0].Columns.Count;
			ultraGridCumFuGr.DataSource = CumFuels;

			UltraGridBand gridBand = ultraGridCumFuGr.DisplayLayout.Bands[0];
			ultraGridCumFuGr.DisplayLayout.UseFixedHeaders = true;
			// Columns 2 to 4 were created but never filled, so they are unpinned and hidden.
			gridBand.Columns[2].Header.Fixed = false;
			gridBand.Columns[3].Header.Fixed = false;
			gridBand.Columns[4].Header.Fixed = false;
			gridBand.Columns[2].Hidden = true;
			gridBand.Columns[3].Hidden = true;
			gridBand.Columns[4].Hidden = true;

		}

		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
				string dark = "";
				string text;
				// Each selected row becomes one line of its cells joined by tabs and ended by
				// CRLF; the clipboard is left untouched when nothing is selected.
				foreach (UltraGridRow row in ultraGridCumFuGr.DisplayLayout.Rows)
				{
					if (row.Selected)
					{
						for (int i=0;i<row.Cells.Count;i++)
						{
							if (i > 0)
							{
								dark = dark + "\t";
							}
							text = row.Cells[i].Value.ToString();
							dark = dark + text;
						}
						dark = dark + "\r\n";
					}
				}
				if (dark != "")
				{
					Clipboard.SetText(dark,TextDataFormat.Text);
				}
			

		}

		private void OnFileName(object sender, System.EventArgs e)
		{
			string dark    = Directory.GetCurrentDirectory();
			SaveFileDialog FuelDlg = new SaveFileDialog();
			FuelDlg.Filter = "TXT Files (*.txt)|*.txt";

			// On cancel nothing is written.
			if ( FuelDlg.ShowDialog(this) == DialogResult.OK )
			{
				fName = FuelDlg.FileName;
			}
			else
			{
				return;
			}
			OnSaveFGroups();
			this.Cursor = Cursors.Default;

		}
		/// <summary>
		/// Writes a header block, then for each visible row an ID line, a line of column captions
		/// and a line of values, all separated by semicolons.
		/// </summary>
		private void OnSaveFGroups()
		{
			string var 	   = "";
			string bar 	   = "";
			string rec     = "";
			string citedum ="";
			if (fName == "")
			{
				MessageBox.Show( "Select file name.", "Collecter", MessageBoxButtons.OK);
				return;
			}
			int i,ii;
			string a;
			double aa = 0.0;
			UltraGridBand gridBand = ultraGridCumFuGr.DisplayLayout.Bands[0];

			StreamWriter sw = new StreamWriter(fName);
			this.Cursor = Cursors.WaitCursor;

			DateTime moment = DateTime.Now;
			string momentx = moment.ToString();

			sw.WriteLine(citedum);
			// Keeps the first ten characters of the local date-time text, so the layout depends on
			// the current culture.
			citedum = "# Date : " + momentx.Substring(0,10);	sw.WriteLine(citedum); 
			citedum = "# Year of emission : " + Globals.CumYear.ToString();	sw.WriteLine(citedum); 
			citedum = "# Version : 1.0";	sw.WriteLine(citedum); 
			citedum = "# filter : " + fu_filter;	sw.WriteLine(citedum); 
			int er =ultraGridCumFuGr.DisplayLayout.Rows.Count;


			foreach(UltraGridRow rowo in ultraGridCumFuGr.DisplayLayout.Rows)
			{
				if (!rowo.Hidden)
				{
					var					= "ID : ";
					a	   = rowo.Cells[0].Value.ToString();
					var    = "\r\n " + var + a + " ; ";
					bar    = rowo.Cells[1].Value.ToString();
					var    = var + bar + " ;\r\n ";
					sw.Write(var);
					rec   = "";
					for (i = 5; i < rowo.Cells.Count;i++)
					{
						// ii counts the non-zero cells from column 4 on across the whole row, not
						// only column i, so either every caption from column 5 on is written or
						// none is.
						ii = 0;
						for (int j = 4; j < rowo.Cells.Count;j++)
						{
							citedum = rowo.Cells[j].Value.ToString();
							if (citedum == "" || citedum == "---" || citedum == "DE")
							{
								citedum = "0";
							}
							aa = Convert.ToDouble(citedum);
							if (aa != 0.0)
							{
								ii++;
							}
						}
						if (ii != 0)
						{
							bar  = gridBand.Columns[i].Header.Caption;
							rec  = rec + bar + ";";
						}
					}
					rec = rec + ";\r\n";
					sw.Write(rec);
					rec   = "";
					for (i = 5; i < rowo.Cells.Count;i++)
					{
						ii = 0;
						for (int j = 4; j < rowo.Cells.Count;j++)
						{
							citedum = rowo.Cells[j].Value.ToString();
							if (citedum == "" || citedum == "---" || citedum == "DE")
							{
								citedum = "0";
							}
							aa = Convert.ToDouble(citedum);
							if (aa != 0.0)
							{
								ii++;
							}
						}
						if (ii != 0)
						{
							// Empty values are written as NE, so the value line stays aligned with
							// the caption line.
							citedum  = rowo.Cells[i].Value.ToString();
							if (citedum == "")
							{
								citedum  = rowo.Cells[i].Value.ToString();
								if (citedum == "") 
								{
									citedum = "NE";
								}
							}
							rec  = rec + citedum + " ; ";
						}
					}
					sw.Write(rec);

				}
			}
				
			sw.Close();
			this.Cursor = Cursors.Default;
			MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
		}

	}
}
