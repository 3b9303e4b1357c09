using System;
using System.Drawing;
using System.Windows.Forms;

namespace CollecterIII {
	partial class SelList {
		private System.ComponentModel.IContainer components = null;
		protected ListBox listSel;
		private Button btnOK;
		private Button btnCancel;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.listSel = new ListBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// listSel
			//
			this.listSel.IntegralHeight = false;
			this.listSel.Location = new Point(12, 12);
			this.listSel.Name = "listSel";
			this.listSel.SelectionMode = SelectionMode.MultiSimple;
			this.listSel.Size = new Size(300, 290);
			this.listSel.TabIndex = 0;
			//
			// btnOK
			//
			this.btnOK.Location = new Point(180, 310);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(63, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.OnOK);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(249, 310);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(63, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.OnCancel);
			//
			// SelList
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(324, 345);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listSel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelList";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
	}
}
