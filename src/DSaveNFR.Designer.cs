using System;
using System.Drawing;
using System.Windows.Forms;

namespace CollecterIII {
	partial class DSaveNFR {
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private ComboBox yearCombo;
		private Label label2;
		private TextBox fName;
		private Button btnSave;
		private Button btnCancel;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.label1 = new Label();
			this.yearCombo = new ComboBox();
			this.label2 = new Label();
			this.fName = new TextBox();
			this.btnSave = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new Size(32, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Year:";
			//
			// yearCombo
			//
			this.yearCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.yearCombo.Location = new Point(60, 15);
			this.yearCombo.Name = "yearCombo";
			this.yearCombo.Size = new Size(87, 21);
			this.yearCombo.TabIndex = 0;
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(26, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "File:";
			//
			// fName
			//
			this.fName.Location = new Point(60, 45);
			this.fName.Name = "fName";
			this.fName.ReadOnly = true;
			this.fName.Size = new Size(300, 20);
			this.fName.TabIndex = 5;
			this.fName.TabStop = false;
			//
			// btnSave
			//
			this.btnSave.Location = new Point(228, 77);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(63, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.OnSave);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(297, 77);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(63, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.OnCancel);
			//
			// DSaveNFR
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(374, 112);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.fName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.yearCombo);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DSaveNFR";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Save NFR Report";
			this.Load += new EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
