using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;

namespace CollecterIII {
	partial class GEmis {
		private System.ComponentModel.IContainer components = null;
		private UltraChart ultraChart;
		private Button btnClose;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.ultraChart = new UltraChart();
			this.btnClose = new Button();
			this.SuspendLayout();
			//
			// ultraChart
			//
			this.ultraChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ultraChart.Location = new Point(12, 12);
			this.ultraChart.Name = "ultraChart";
			this.ultraChart.Size = new Size(676, 440);
			this.ultraChart.TabIndex = 0;
			//
			// btnClose
			//
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Location = new Point(625, 462);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(63, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.OnClose);
			//
			// GEmis
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(700, 497);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.ultraChart);
			this.MinimizeBox = false;
			this.Name = "GEmis";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Emissions for selected sources";
			this.Load += new EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
	}
}
