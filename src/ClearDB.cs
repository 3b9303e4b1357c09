/*
 * Confirmation dialog that empties the data tables reached through the shared Globals.conn
 * connection. Clicking the Clear Database button, or the form's own background, runs OnClearDB.
 * OnClearDB asks once more, then deletes table by table, each DELETE in its own transaction. The
 * Cancel button only closes the form. The first step that fails shows its error and stops, so the
 * tables deleted before it stay emptied and the form stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII
{
    // v8.02 added Years
    public class ClearDB : System.Windows.Forms.Form
    {

        #region InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal. InitializeComponent never assigns components, so in
            // practice only the base disposal runs.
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Clear Database";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnClearDB);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(111, 13);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnCancel);
            // 
            // ClearDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(201, 46);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Location = new System.Drawing.Point(150, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClearDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Are you sure?";
            this.Click += new System.EventHandler(this.OnClearDB);
            this.ResumeLayout(false);
        }
        #endregion InitializeComponent

        //**********************************************
        //**********************************************
        #region variables

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The "Clear Database" button, whose Click is wired to OnClearDB.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// The "Cancel" button, whose Click is wired to OnCancel.
        /// </summary>
        private System.Windows.Forms.Button button2;

        #endregion variables

        public ClearDB()
        {
            InitializeComponent();
        }
        //**********************************************

        //**********************************************
        private void OnClearDB(object sender, System.EventArgs e)
        {
            // TR is reused by all six steps. Each try block begins a fresh transaction and commits
            // it before the next one starts, because an OleDbConnection supports only one active
            // transaction at a time.
            OleDbTransaction TR = null;
            OleDbCommand cmd=null;
            // BeginTransaction needs this shared connection to be open already; the form neither
            // opens nor closes it.
            OleDbConnection conn = Globals.conn;
            DialogResult MBoxResult = DialogResult.Yes;
            string sql=null;
            // i stays 0, so each Coll_Year > 0 filter below removes only rows with a positive
            // year. Rows whose Coll_Year is 0, negative or null are kept.
            int i = 0;

            string message = null;

		
            // Only Cancel stops here; OK goes on to the deletes.
            MBoxResult = MessageBox.Show("All data in the actual database will get lost! Continue?", "Clear Database", MessageBoxButtons.OKCancel);
            if (MBoxResult == DialogResult.Cancel)
            {
                this.Close();
                return;
            }
            try
            {
                // The order is ActivityRates, Technologies, EmissionFactors, Sources,
                // SelectTechnologies, Years. Each step commits on its own, so a failure partway
                // leaves every earlier table already cleared.
                TR = conn.BeginTransaction();
                //delete Activity rates		
                sql = string.Format("DELETE FROM ActivityRates WHERE Coll_Year > {0}", i);
                cmd=new OleDbCommand(sql,conn);
                cmd.Transaction = TR;
                cmd.ExecuteNonQuery();
                TR.Commit();
               
            }
            catch(Exception ex)
            {
                // The failing table's transaction is rolled back, so that table keeps its rows.
                // The method then returns without touching the later tables or closing the form.
                TR.Rollback();
                string ss1=ex.Message;
                MessageBox.Show(ss1,"Delete Activity rates",MessageBoxButtons.OK);
                return;		
            }

		
            try
            {
                TR = conn.BeginTransaction();
                //delete from Technologies
                
                sql = string.Format("DELETE FROM Technologies");
                cmd=new OleDbCommand(sql,conn);
                cmd.Transaction = TR;
                cmd.ExecuteNonQuery();
                TR.Commit();

            }
            catch(Exception ex)
            {
                TR.Rollback();
                string ss1=ex.Message;
                MessageBox.Show(ss1,"Delete Technologies",MessageBoxButtons.OK);
                return;		
            }
      
            try
            {
                TR = conn.BeginTransaction();
                //delete Emission Factors		
               
                sql = string.Format("DELETE  FROM EmissionFactors");
                cmd=new OleDbCommand(sql,conn);
                cmd.Transaction = TR;
                cmd.ExecuteNonQuery();
                TR.Commit();
            }
            catch(Exception ex)
            {
                TR.Rollback();
                string ss1=ex.Message;
                MessageBox.Show(ss1,"Delete Emission Factors",MessageBoxButtons.OK);
                return;		
            }
            //delete from Sources	
            try
            {
                TR = conn.BeginTransaction();
              
                sql = string.Format("DELETE  FROM Sources");
                cmd=new OleDbCommand(sql,conn);
                cmd.Transaction = TR;
                cmd.ExecuteNonQuery();
                TR.Commit();
            }
            catch(Exception ex)
            {
                TR.Rollback();
                string ss1=ex.Message;
                MessageBox.Show(ss1,"Delete Sources",MessageBoxButtons.OK);
                return;		
            }
      
            try
            {
                // SelectTechnologies uses the same positive-year filter as ActivityRates.
                TR = conn.BeginTransaction();
                //delete from SelectTechnologies	
               
                sql = string.Format("DELETE  FROM SelectTechnologies a  WHERE  Coll_Year > {0}",i);
                cmd=new OleDbCommand(sql,conn);
                cmd.Transaction = TR;
                cmd.ExecuteNonQuery();
                TR.Commit();
            }
            catch(Exception ex)
            {
                TR.Rollback();
                string ss1=ex.Message;
                MessageBox.Show(ss1,"Delete from SelectTechnologies",MessageBoxButtons.OK);
                return;		
            }

            try
            {
                // Years uses the same positive-year filter and runs last.
                TR = conn.BeginTransaction();
                //delete from Years	
               
                sql = string.Format("DELETE  FROM Years a  WHERE  Coll_Year > {0}", i);
                cmd = new OleDbCommand(sql, conn);
                cmd.Transaction = TR;
                cmd.ExecuteNonQuery();
                TR.Commit();
            }
            catch (Exception ex)
            {
                TR.Rollback();
                string ss1 = ex.Message;
                MessageBox.Show(ss1, "Delete from SelectTechnologies", MessageBoxButtons.OK);
                return;
            }

            // This point is reached only after all six commits have succeeded.
            this.Cursor=Cursors.Default;
            message = "Data removed";
            MessageBox.Show(message, "Data Remove", MessageBoxButtons.OK);
            this.Close();

        }
        //*****************************************
        private void OnCancel(object sender, System.EventArgs e)
        {
           // Closes the dialog without touching the database.
           ListBox mylb = new ListBox();

           int test=3;
            for(int i=1;i<=test;i++)
            {
                mylb.Items.Add(i);
            }
            this.Close();
        }
    }
}
