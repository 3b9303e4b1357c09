/*
 * Dialog that adds a row to SourceDetails or renames an existing one over Globals.conn. The caller
 * sets the public fl_update flag. In update mode detail_id.Text must hold the existing id; for a
 * new detail, par_detail_id and level are read. OnLoad locks the id and loads the name in update
 * mode, and Save validates and writes. The FormClosing handler asks before unsaved edits are lost,
 * and afterwards fl_save tells the caller whether a save succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII
{
	public class DNewDetail : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnSave;
		public System.Windows.Forms.TextBox detail_name;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox detail_id;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Written as detail_level of a new row, converted to its string form.
		/// </summary>
		public int level;
		/// <summary>
		/// Set true only after a successful insert or update; it suppresses the close prompt.
		/// </summary>
		public bool fl_save;
		public bool fl_update;
		OleDbConnection conn=Globals.conn;
		/// <summary>
		/// Required prefix of a new detail id.
		/// </summary>
		public string par_detail_id;
		/// <summary>
		/// The name as loaded in update mode; FormClosing compares the text box with it to detect
		/// an edit.
		/// </summary>
		private string IDetail_name="";

		public DNewDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//===================================================
		private bool Save()
		{
			OleDbCommand cmd=null;
			OleDbDataReader dr=null;
			int n;
			string sql;
			
			if(fl_update==false)	// new
			{
				// The id must start with the parent id. With parent "1A", "1A3" gives 0 and
				// passes, while "2B1A" gives 2 and is rejected.
				n=detail_id.Text.IndexOf(par_detail_id);
				if(n!=0)
				{
					MessageBox.Show("Bad detail id.", "Collecter", MessageBoxButtons.OK);
					return false;
				}
				try
				{
					// OleDb binds ? placeholders by position, not by name, so the AddWithValue
					// calls must follow the order of the ? marks.
					sql="SELECT COUNT(*) FROM SourceDetails WHERE detail_id=?";
					cmd=new OleDbCommand(sql,conn);
					cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
					dr=cmd.ExecuteReader();	
					dr.Read();
					n=(int)dr[0];
					dr.Close();
					// Any existing row with the same id rejects the new one.
					if(n>0)
					{
						MessageBox.Show("Detail id already exists.", "Collecter", MessageBoxButtons.OK);
						return false;
					}
					sql="INSERT INTO SourceDetails(detail_id,detail_name,detail_level) VALUES(?,?,?)";
					cmd=new OleDbCommand(sql,conn);
					cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
					cmd.Parameters.AddWithValue("@detail_name", detail_name.Text);
					cmd.Parameters.AddWithValue("@detail_level", level.ToString());
					cmd.ExecuteNonQuery();	
				}
				catch(Exception ex)
				{
					string s1=ex.Message;
					MessageBox.Show(s1, "Collecter", MessageBoxButtons.OK);
					return false;
				}
			}
			else		// update
			{
				try
				{
					sql="UPDATE SourceDetails SET detail_name=? WHERE detail_id=?";
					cmd=new OleDbCommand(sql,conn);
					cmd.Parameters.AddWithValue("@detail_name", detail_name.Text);
					cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
					cmd.ExecuteNonQuery();	
				}
				catch(Exception ex)
				{
					string s1=ex.Message;
					MessageBox.Show(s1, "Collecter", MessageBoxButtons.OK);
					return false;
				}
			}
			// Setting fl_save before Close lets the FormClosing handler skip its prompt.
			fl_save=true;
			Close();
			return true;
		}
		//===================================================
		private void OnSave(object sender, System.EventArgs e)
		{
			Save();
		}
		
		//===================================================
		private void OnLoad(object sender, System.EventArgs e)
		{
			if(fl_update==false)	// new
				return;
			// The id is the key used in the UPDATE's WHERE clause, so it cannot be edited in
			// update mode.
			detail_id.ReadOnly=true;
			detail_id.TabStop=false;

			OleDbCommand cmd=null;
			OleDbDataReader dr=null;
			try
			{
				string sql="SELECT detail_name FROM SourceDetails WHERE detail_id=?";
				cmd=new OleDbCommand(sql,conn);
				cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
				dr=cmd.ExecuteReader();	
				// If no row matches, reading dr[0] throws, the error is shown, and IDetail_name
				// stays empty.
				dr.Read();
				detail_name.Text=dr[0].ToString();
				dr.Close();
			}
			catch(Exception ex)
			{
				string s1=ex.Message;
				MessageBox.Show(s1, "Collecter", MessageBoxButtons.OK);
				return;
			}
			IDetail_name=detail_name.Text;
		}
		//===================================================
		private void DNewDetail_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(fl_update==false)				// New
			{
				// An id equal to the bare parent prefix with an empty name counts as nothing
				// entered.
				if(detail_id.Text==par_detail_id && detail_name.Text=="")  // nothing to save
					return;
			}
			else		// update
			{
				if(detail_name.Text==IDetail_name)	// nothing to save
					return;
			}
			if(fl_save==false)
			{
				// Answering No cancels the close; Yes closes with fl_save still false.
				if(MessageBox.Show("Do you want to close without saving?", "Collecter", MessageBoxButtons.YesNo)==DialogResult.No)
					e.Cancel=true;
			}
		}
		//===================================================
		private void OnCancel(object sender, System.EventArgs e)
		{
			Close();
		}
		
		#region InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnSave = new System.Windows.Forms.Button();
            this.detail_name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.detail_id = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(292, 88);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.OnSave);
            // 
            // detail_name
            // 
            this.detail_name.Location = new System.Drawing.Point(101, 60);
            this.detail_name.Name = "detail_name";
            this.detail_name.Size = new System.Drawing.Size(255, 20);
            this.detail_name.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Detail_id:";
            // 
            // detail_id
            // 
            this.detail_id.Location = new System.Drawing.Point(101, 24);
            this.detail_id.Name = "detail_id";
            this.detail_id.Size = new System.Drawing.Size(100, 20);
            this.detail_id.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(222, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // DNewDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 121);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.detail_name);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.detail_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNewDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Detail";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DNewDetail_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
