using System;
using System.Drawing;
using System.Windows.Forms;

namespace CollecterIII {
	partial class PollGroups {
		private System.ComponentModel.IContainer components = null;
		private CheckedListBox groupList;
		private Button btnOK;
		private Button btnCancel;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.groupList = new CheckedListBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// groupList
			//
			this.groupList.CheckOnClick = true;
			this.groupList.Location = new Point(12, 12);
			this.groupList.Name = "groupList";
			this.groupList.Size = new Size(300, 214);
			this.groupList.TabIndex = 0;
			//
			// btnOK
			//
			this.btnOK.Location = new Point(180, 236);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(63, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.OnOK);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(249, 236);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(63, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.OnCancel);
			//
			// PollGroups
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(324, 271);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupList);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PollGroups";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select Pollutant Group";
			this.Load += new EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
	}
}
