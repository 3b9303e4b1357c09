using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;

namespace CollecterIII {
	partial class GPolTimeSeries {
		private System.ComponentModel.IContainer components = null;
		private UltraChart ultraChart1;
		private Button CloseButton;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.ultraChart1 = new UltraChart();
			this.CloseButton = new Button();
			this.SuspendLayout();
			//
			// ultraChart1
			//
			this.ultraChart1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.ultraChart1.Location = new Point(4, 4);
			this.ultraChart1.Name = "ultraChart1";
			this.ultraChart1.Size = new Size(632, 432);
			this.ultraChart1.TabIndex = 0;
			//
			// CloseButton
			//
			this.CloseButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.CloseButton.Location = new Point(561, 442);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new Size(75, 23);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new EventHandler(this.OnClose);
			//
			// GPolTimeSeries
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(640, 470);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ultraChart1);
			this.Name = "GPolTimeSeries";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Emission time series";
			this.Load += new EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
	}
}
