using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace CollecterIII {
	partial class DPick {
		private System.ComponentModel.IContainer components = null;
		private UltraGrid ultraGrid;
		private Button btnOK;
		private Button btnCancel;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.ultraGrid = new UltraGrid();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			this.SuspendLayout();
			//
			// ultraGrid
			//
			this.ultraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.ultraGrid.Location = new Point(12, 12);
			this.ultraGrid.Name = "ultraGrid";
			this.ultraGrid.Size = new Size(440, 270);
			this.ultraGrid.TabIndex = 0;
			//
			// btnOK
			//
			this.btnOK.Location = new Point(320, 290);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(63, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.OnOK);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(389, 290);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(63, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.OnCancel);
			//
			// DPick
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(464, 325);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.ultraGrid);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPick";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
