using System;
using System.Drawing;
using System.Windows.Forms;

namespace CollecterIII {
	partial class DNewLocation {
		private System.ComponentModel.IContainer components = null;
		public TextBox location_id;
		private Label label2;
		private Label label3;
		public TextBox location_name;
		private Button btnSave;
		private Button btnCancel;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.location_id = new TextBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.location_name = new TextBox();
			this.btnSave = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// location_id
			//
			this.location_id.Location = new Point(114, 18);
			this.location_id.Name = "location_id";
			this.location_id.Size = new Size(100, 20);
			this.location_id.TabIndex = 0;
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(29, 24);
			this.label2.Name = "label2";
			this.label2.Size = new Size(65, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Location_id:";
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new Point(30, 49);
			this.label3.Name = "label3";
			this.label3.Size = new Size(38, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Name:";
			//
			// location_name
			//
			this.location_name.Location = new Point(114, 49);
			this.location_name.Name = "location_name";
			this.location_name.Size = new Size(210, 20);
			this.location_name.TabIndex = 1;
			//
			// btnSave
			//
			this.btnSave.Location = new Point(260, 79);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(63, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.OnSave);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(189, 79);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(63, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.OnCancel);
			//
			// DNewLocation
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new Size(340, 119);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.location_name);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.location_id);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DNewLocation";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "New Location";
			this.Load += new EventHandler(this.OnLoad);
			this.FormClosing += new FormClosingEventHandler(this.DNewLocation_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
