using System;
using System.Drawing;
using System.Windows.Forms;

namespace CollecterIII {
	partial class DLogin {
		private System.ComponentModel.IContainer components = null;
		public TextBox user_name;
		public TextBox password;
		private Label label1;
		private Label label2;
		private Button btnOK;
		private Button btnCancel;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.user_name = new TextBox();
			this.password = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(20, 21);
			this.label1.Name = "label1";
			this.label1.Size = new Size(61, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "User name:";
			//
			// user_name
			//
			this.user_name.Location = new Point(100, 18);
			this.user_name.Name = "user_name";
			this.user_name.Size = new Size(150, 20);
			this.user_name.TabIndex = 0;
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(20, 49);
			this.label2.Name = "label2";
			this.label2.Size = new Size(56, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Password:";
			//
			// password
			//
			this.password.Location = new Point(100, 46);
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Size = new Size(150, 20);
			this.password.TabIndex = 1;
			//
			// btnOK
			//
			this.btnOK.Location = new Point(106, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(70, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.OnOK);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(180, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(70, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.OnCancel);
			//
			// DLogin
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(270, 118);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.password);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.user_name);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DLogin";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "CollectER Login";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
