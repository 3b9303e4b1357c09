/*
 * Replaces the application's database file with a user-chosen .mdb file, or with a zip archive
 * holding one, and then reopens it. Choosing a file sets chkCmp when the name ends in ".zip". OK
 * closes and clears the shared Globals.conn and starts a one-second timer. The timer tick saves
 * the current database as a backup, then copies or unzips the chosen file over it and reopens it
 * through Globals.OpenDatabase. If the copy or the reopen fails, the backup is put back. Last, if
 * the restored database has an empty CC string, the user is asked for a country code through
 * DSelCC.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace CollecterIII 
{
	public class DRestore : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox fName;
		private System.Windows.Forms.Button btnFname;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox chkCmp;
		private System.Windows.Forms.Timer timer1;

		private OleDbConnection conn = Globals.conn;

		public DRestore()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The compressed flag is set only when ".zip" is the last four characters of the name. For
		/// "b.zip", IndexOf gives 1 and the length is 5, so 1+4 == 5 and the box is checked. For
		/// "b.zip.mdb", the length is 9, so it stays unchecked. The match is case-sensitive.
		/// </summary>
		private void OnFileName(object sender, EventArgs e)
		{
			string curr_dir = Directory.GetCurrentDirectory();
			int i, j;
			OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
			OpenFileDialog1.InitialDirectory  = curr_dir;
			OpenFileDialog1.Filter = "MDB Files (*.mdb)|*.mdb|*.zip|*.zip";
			OpenFileDialog1.RestoreDirectory = true;
			if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				fName.Text = OpenFileDialog1.FileName;
				j = fName.Text.Length;
				i = fName.Text.IndexOf(".zip");
				chkCmp.Checked = false;
				if (i>0 && j == i+4)
				{
					chkCmp.Checked = true;
				}
			}

	}

		/// <summary>
		/// Nothing is copied here. The file work runs in OnTimer after the timer's 1000 ms
		/// interval. The shared connection is closed and set to null first, so the database file is
		/// no longer held open when OnTimer overwrites it.
		/// </summary>
		private void OnRestore(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			if(Globals.conn != null) 
			{
				if(Globals.conn.State == System.Data.ConnectionState.Open) 
				{
					Globals.conn.Close();
					Globals.conn.Dispose();
					Globals.conn = null;
				}
			}
			GC.Collect();
			timer1.Start();
		}


		/// <summary>
		/// The entry's bytes are streamed in 2048-byte chunks until Read returns 0, into fName0,
		/// which File.Create creates or truncates. Any exception is rethrown unchanged to OnTimer,
		/// which then puts the saved backup back.
		/// </summary>
		private void DecompressFile(string fNameI, string fName0)
		{
			try
			{
				using (ZipInputStream s = new ZipInputStream(File.OpenRead(fNameI))) 
				{
					ZipEntry theEntry;
					// Only the first entry is read, and it must be named exactly CollectER_III.mdb
					// at the archive root. Otherwise nothing is written, the current file stays in
					// place and the restore fails.
					if ((theEntry = s.GetNextEntry()) != null) 
					{
						string directoryName = Path.GetDirectoryName(theEntry.Name);
						string fileName      = Path.GetFileName(theEntry.Name);

						if (theEntry.Name != "CollectER_III.mdb")
							{
							throw new Exception("Not Collecter backup file.");
						}

						// create directory
						if (directoryName.Length > 0) 
						{
							Directory.CreateDirectory(directoryName);
						}

						if (fileName != String.Empty) 
						{
							using (FileStream streamWriter = File.Create(fName0)) 
							{
								int size = 2048;
								byte[] data = new byte[2048];
								while (true) 
								{
									size = s.Read(data, 0, data.Length);
									if (size > 0) 
									{
										streamWriter.Write(data, 0, size);
									} 
									else 
									{
										break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				throw;
			}
		}


		private void OnClose(object sender, EventArgs e)
		{
			this.Close();

		}

		private void DRestore_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The timer is stopped first so this work runs once per OK click. RootDirectory is the
		/// folder of the executing assembly's first module, and the database lives in its data
		/// subfolder.
		/// </summary>
		private void OnTimer(object sender, System.EventArgs e)
		{
			OleDbConnection conn = null;
			OleDbCommand command = null;
			OleDbDataReader reader = null;

			string RootDirectory;
			string tableName;
			string sql = null;
			string connectionString = null;
			timer1.Stop();

			RootDirectory = Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName );

			// This stays false if the backup copy itself fails, so the rollback never copies an
			// older or missing backup over the still-intact original.
			bool saved = false;
			try
			{
				// The current database is saved as CollectER_III_bkp.mdb, replacing any earlier
				// copy. Both rollbacks below depend on it.
				File.Copy(RootDirectory + "\\data\\CollectER_III.mdb", RootDirectory + "\\data\\CollectER_III_bkp.mdb", true);
				saved = true;
				if (!chkCmp.Checked)
				{
					File.Copy(fName.Text, RootDirectory + "\\data\\CollectER_III.mdb", true);
				}
				else
				{
					DecompressFile(fName.Text, RootDirectory + "\\data\\CollectER_III.mdb");
				}
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				string s = ex.Message;
				// A copy or unzip that failed partway leaves the file half written, so the saved
				// copy is put back before the database is reopened.
				if (saved)
					File.Copy(RootDirectory + "\\data\\CollectER_III_bkp.mdb", RootDirectory + "\\data\\CollectER_III.mdb", true);
				Globals.OpenDatabase();
				MessageBox.Show(s, "Collecter", MessageBoxButtons.OK);
				return;
			}

			this.Cursor = Cursors.Default;

			// If the restored file cannot be opened, the backup is copied back and reopened, so
			// the application keeps a usable database.
			bool b = Globals.OpenDatabase();

			if(!b)  
			{
				File.Copy(RootDirectory + "\\data\\CollectER_III_bkp.mdb", RootDirectory + "\\data\\CollectER_III.mdb", true);
				Globals.OpenDatabase();
				MessageBox.Show("Operation was not successful. Original database was restored.", "Collecter", MessageBoxButtons.OK);
				return;
			}

			// check country value
			tableName = RootDirectory + "\\data\\CollectER_III.mdb";
			// A separate connection is built with the Jet provider and Globals.u_name as the user
			// ID. It is independent of the Globals.conn that OpenDatabase just set up.
			connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source='"+tableName+"';" + "User ID="+Globals.u_name;
			String CC;

			conn = new OleDbConnection(connectionString);
			conn.Open();

			sql = string.Format("SELECT Texts FROM strings WHERE Name = '{0}'", "CC");
			command = new OleDbCommand(sql, conn);
			reader = command.ExecuteReader();
			// The user is prompted only when a CC row exists and its text is empty. With no row,
			// nothing is changed and success is reported. If the dialog returns an empty code, the
			// method returns without a message and the form stays open.
			if(reader.Read()) 
			{
				CC = reader["Texts"].ToString();
				if(CC == "")
				{
					CollecterIII.DSelCC aDlg = new CollecterIII.DSelCC();
					aDlg.ShowDialog();
					if(aDlg.country_codeX == "")
						return;

					OleDbCommand command1 = null;
					try
					{								
						sql = "UPDATE Strings SET texts=? WHERE name='CC'";
						command1 = new OleDbCommand(sql, conn);
						// OleDb binds "?" placeholders by position, so the parameter name does not
						// matter. A null code is stored as DBNull.
						command1.Parameters.AddWithValue("texts", (object)aDlg.country_codeX ?? DBNull.Value);
						command1.ExecuteNonQuery();

					}
					catch (Exception ex)
					{
						string s1 = ex.Message;
						MessageBox.Show(s1, "Collecter", MessageBoxButtons.OK);
						return;
					}
				}
			}
			MessageBox.Show("Operation was successful.", "Collecter", MessageBoxButtons.OK);
			Close();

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

		#region Windows Form Designer generated code
		/// <summary>
		/// chkCmp is hidden and disabled, so users never see or change it. It only carries the zip
		/// choice from OnFileName to OnTimer.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fName = new System.Windows.Forms.TextBox();
			this.btnFname = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.chkCmp = new System.Windows.Forms.CheckBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// fName
			// 
			this.fName.Location = new System.Drawing.Point(117, 12);
			this.fName.Name = "fName";
			this.fName.ReadOnly = true;
			this.fName.Size = new System.Drawing.Size(364, 20);
			this.fName.TabIndex = 3;
			// 
			// btnFname
			// 
			this.btnFname.Location = new System.Drawing.Point(10, 12);
			this.btnFname.Name = "btnFname";
			this.btnFname.Size = new System.Drawing.Size(99, 23);
			this.btnFname.TabIndex = 0;
			this.btnFname.Text = "Restore from File";
			this.btnFname.UseVisualStyleBackColor = true;
			this.btnFname.Click += new System.EventHandler(this.OnFileName);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(416, 41);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(63, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnClose);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(347, 41);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(63, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.OnRestore);
			// 
			// chkCmp
			// 
			this.chkCmp.AutoSize = true;
			this.chkCmp.Enabled = false;
			this.chkCmp.Location = new System.Drawing.Point(174, 45);
			this.chkCmp.Name = "chkCmp";
			this.chkCmp.Size = new System.Drawing.Size(84, 17);
			this.chkCmp.TabIndex = 1;
			this.chkCmp.Text = "Compressed";
			this.chkCmp.UseVisualStyleBackColor = true;
			this.chkCmp.Visible = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.OnTimer);
			// 
			// DRestore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(493, 72);
			this.Controls.Add(this.chkCmp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.fName);
			this.Controls.Add(this.btnFname);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DRestore";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore";
			this.Load += new System.EventHandler(this.DRestore_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
