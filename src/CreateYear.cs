/*
 * A Windows Forms dialog that adds a collection year to an OLE DB database, either as an empty
 * year or seeded by copying rows from a year already present. On load it builds an in-memory
 * one-column table, binds it to the year drop-down and fills it from the Years table, newest
 * first. The OK handler checks the typed year, refuses it when ActivityRates or SelectTechnologies
 * already hold rows for it, and copies activity rates and/or technology selections from the year
 * chosen in the drop-down, depending on the check boxes. It then inserts the Years row and refills
 * the drop-down. All queries run on Globals.conn, which must already be open because nothing here
 * opens it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;
using Infragistics.Excel;
using ICSharpCode.SharpZipLib.Zip;
using Infragistics.Win.UltraWinGrid;

namespace CollecterIII
{
	/// <summary>
	/// Dialog for creating a new collection year.
	/// </summary>
	public class CreateYear : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button5;
		private Infragistics.Win.UltraWinGrid.UltraCombo comboYear;
		private System.Windows.Forms.TextBox NewYear;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox act_rates_flag;
		private System.Windows.Forms.CheckBox Technologies_flag;
        private byte[] info;
        private byte[] log_info;
		private	string path;
		private System.Data.DataSet ds;
        /// <summary>
        /// Captured once at construction; transactions begin on it while commands use Globals.conn
        /// read at call time, so both refer to one connection only while Globals.conn has not been
        /// replaced.
        /// </summary>
        private System.Data.OleDb.OleDbConnection target_DB = Globals.conn;
        private System.Data.OleDb.OleDbConnection conn1;
        private int Coll_Year; // current collecter year to select   
        private int Select_Year; // Year to copy data from
        /// <summary>
        /// Overwritten by every row FillYearCombo reads; because rows arrive newest first, it ends
        /// up holding the oldest year, and CreateNewYear starts from it before the drop-down value
        /// replaces it.
        /// </summary>
        private int Sel_Year = 1990;
        private string New_Year; // Year to be created
        /// <summary>
        /// Set from the Empty radio button on each OK click; true means only the Years row is
        /// inserted and nothing is copied.
        /// </summary>
        private bool DB_empty;
        private	string DB_File;
        private string AppFolder;
        private bool display_log_mess_flag = true;
        private bool write_log_mess_flag = true;
        private System.Data.DataSet dsYears;
        /// <summary>
        /// Last row added to the year table; it stays null until at least one year has been read,
        /// and CreateNewYear uses null to mean there is no year to copy from.
        /// </summary>
        private System.Data.DataRow drow;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.button5 = new System.Windows.Forms.Button();
            this.comboYear = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.NewYear = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Technologies_flag = new System.Windows.Forms.CheckBox();
            this.act_rates_flag = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.comboYear)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(105, 150);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(63, 23);
            this.button5.TabIndex = 10;
            this.button5.Text = "OK";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.CreateNewYear);
            // 
            // comboYear
            // 
            this.comboYear.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.comboYear.DisplayLayout.Appearance = appearance1;
            this.comboYear.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.comboYear.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.comboYear.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.comboYear.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.comboYear.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.comboYear.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.comboYear.DisplayLayout.MaxColScrollRegions = 1;
            this.comboYear.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboYear.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.comboYear.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.comboYear.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.comboYear.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.comboYear.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.comboYear.DisplayLayout.Override.CellAppearance = appearance8;
            this.comboYear.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.comboYear.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.comboYear.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.comboYear.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.comboYear.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.comboYear.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.comboYear.DisplayLayout.Override.RowAppearance = appearance11;
            this.comboYear.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.comboYear.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.comboYear.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.comboYear.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.comboYear.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.comboYear.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
            this.comboYear.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.comboYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboYear.Location = new System.Drawing.Point(152, 3);
            this.comboYear.Name = "comboYear";
            this.comboYear.Size = new System.Drawing.Size(63, 22);
            this.comboYear.TabIndex = 7;
            // 
            // NewYear
            // 
            this.NewYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewYear.Location = new System.Drawing.Point(166, 5);
            this.NewYear.MaxLength = 4;
            this.NewYear.Multiline = true;
            this.NewYear.Name = "NewYear";
            this.NewYear.Size = new System.Drawing.Size(63, 20);
            this.NewYear.TabIndex = 8;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(171, 150);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(63, 23);
            this.button2.TabIndex = 11;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.ExitOnClick);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(7, 5);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(93, 17);
            this.radioButton1.TabIndex = 12;
            this.radioButton1.Text = "From Selected";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Click += new System.EventHandler(this.FromSelected);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(7, 77);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(54, 17);
            this.radioButton2.TabIndex = 13;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Empty";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Click += new System.EventHandler(this.EmptyYear);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "New Year";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.Technologies_flag);
            this.panel1.Controls.Add(this.act_rates_flag);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.comboYear);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Location = new System.Drawing.Point(12, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 110);
            this.panel1.TabIndex = 15;
            // 
            // Technologies_flag
            // 
            this.Technologies_flag.AllowDrop = true;
            this.Technologies_flag.AutoSize = true;
            this.Technologies_flag.Enabled = false;
            this.Technologies_flag.Location = new System.Drawing.Point(27, 54);
            this.Technologies_flag.Name = "Technologies_flag";
            this.Technologies_flag.Size = new System.Drawing.Size(193, 17);
            this.Technologies_flag.TabIndex = 15;
            this.Technologies_flag.Text = "Technologies and Emission Factors";
            this.Technologies_flag.UseVisualStyleBackColor = true;
            this.Technologies_flag.CheckStateChanged += new System.EventHandler(this.OnChecked);
            // 
            // act_rates_flag
            // 
            this.act_rates_flag.AllowDrop = true;
            this.act_rates_flag.AutoSize = true;
            this.act_rates_flag.Enabled = false;
            this.act_rates_flag.Location = new System.Drawing.Point(27, 31);
            this.act_rates_flag.Name = "act_rates_flag";
            this.act_rates_flag.Size = new System.Drawing.Size(91, 17);
            this.act_rates_flag.TabIndex = 14;
            this.act_rates_flag.Text = "Activity Rates";
            this.act_rates_flag.UseVisualStyleBackColor = true;
            // 
            // CreateYear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 179);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.NewYear);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateYear";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Year";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.comboYear)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public CreateYear()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private void OnLoad(Object sender, EventArgs e)
        {
            // The table name "Years" and column "Year" must match the names FillYearCombo fills
            // and uses as the drop-down's value and display members.
            dsYears = new DataSet("Coll_Years");
            dsYears.Tables.Add("Years");
            dsYears.Tables[0].Columns.Add("Year", Type.GetType("System.Int32"));
            comboYear.DataSource = dsYears;
            FillYearCombo();
        }

        //fill year list
        private bool FillYearCombo()
        {
            OleDbConnection conn1 = Globals.conn;
            OleDbCommand lcmd = null;
            OleDbDataReader dr = null;
            string sqlQuery = null;

            // Clearing first lets the method be called again after an insert without listing the
            // existing years twice.
            dsYears.Tables["Years"].Clear();

            try
            {
                // Descending order puts the newest year in Rows[0], which becomes the drop-down's
                // default selection.
                sqlQuery = "SELECT Coll_Year as c_year FROM Years ORDER BY Coll_Year DESC";
                lcmd = new OleDbCommand(sqlQuery, conn1);
                dr = lcmd.ExecuteReader();

                while (dr.Read())
                {
                    Sel_Year = Convert.ToInt32(dr["c_year"]);
                    drow = dsYears.Tables["Years"].NewRow();
                    drow["Year"] = Sel_Year;
                    dsYears.Tables["Years"].Rows.Add(drow);
                }

                dr.Close();
                comboYear.ValueMember = "Year";
                comboYear.DisplayMember = "Year";
                comboYear.ActiveRow = comboYear.Rows[0];
            }
            catch (Exception ex)
            {
                // Any exception makes the method return false without a message; the text is kept
                // only in this local.
                string ss = ex.Message;
                return false;
            }

            return true;
        }


        private void CreateNewYear(Object sender, EventArgs e)
        {
            OleDbConnection conn1 = Globals.conn;
            OleDbTransaction t = null;
            OleDbCommand lcmd = null;
            OleDbDataReader dr = null;
            string sqlQuery = null;
            string sqlCheck = null;
            int existcount = 0;

            int coll_year = 0;
            int source_id = 0;
            double act_rate = 0;
            string comment = null;
            string notat_key = null;
            int err_code = 0;

            int technology_id = 0;
            double fraction = 0;

            // Default source year; it is replaced by the drop-down value in each copy branch.
            Select_Year = Sel_Year;

            if (radioButton2.Checked)
            {
                DB_empty = true;
            }
            else
            {
                DB_empty = false;
            }


            NewYear.Focus();

            // The box accepts at most four characters; text such as "19a0" or an empty box fails
            // the parse and stops here.
            if (Int32.TryParse(NewYear.Text, out coll_year)) {}
            else
            {
                MessageBox.Show("Wrong format for Year!");
                return;
            }

            // Bounds are inclusive: 1900 and 2050 pass, 1899 or 2051 are rejected.
            if ((coll_year < 1900) || (coll_year > 2050)) {
                MessageBox.Show("Year must be in range from 1900 to 2050!");
                return;
            }

            // A count of, say, 12 rows for the typed year means data already exists, and nothing
            // is written.
            sqlCheck = String.Format("SELECT COUNT(*) AS cnt FROM ActivityRates WHERE Coll_Year = {0}", coll_year);
            lcmd = new OleDbCommand(sqlCheck, conn1);
            dr = lcmd.ExecuteReader();

            if (dr.Read())
            {
                existcount = Convert.ToInt32(dr["cnt"]);

                if (existcount > 0)
                {
                    MessageBox.Show("Error. Data for year already in database.");
                    dr.Close();
                    return;
                }
            }
            dr.Close();

            // The same existence check for technology selections; the Years table itself is only
            // checked by the final insert failing.
            sqlCheck = String.Format("SELECT COUNT(*) AS cnt FROM SelectTechnologies WHERE Coll_Year = {0}", coll_year);
            lcmd = new OleDbCommand(sqlCheck, conn1);
            dr = lcmd.ExecuteReader();

            if (dr.Read())
            {
                existcount = Convert.ToInt32(dr["cnt"]);

                if (existcount > 0)
                {
                    MessageBox.Show("Error. Technologies for year already in database.");
                    dr.Close();
                    return;
                }
            }
            dr.Close();

	        // Copy branch for "From Selected" with Activity Rates ticked; technologies are copied
	        // inside it only when that box is ticked too.
	        if (!DB_empty && act_rates_flag.Checked)
	        {
                if (drow == null)
                {
                    MessageBox.Show("No yearly data available!");
                    return;
                }

	            // The source year comes from the drop-down's active row, not from Sel_Year.
	            Select_Year = (int)comboYear.Value;
	        	sqlQuery = String.Format("SELECT Source_ID,Act_Rate,Comment,Notation_Key,err_code FROM ActivityRates WHERE Coll_Year = {0}",Select_Year); 

	        	lcmd = new OleDbCommand(sqlQuery, conn1);
	        	dr = lcmd.ExecuteReader();

                this.Cursor = Cursors.WaitCursor;

	        	// copy all activity rates (rows) to the new year
	        	while (dr.Read())
	        	{
			        source_id = Convert.ToInt32(dr["Source_ID"]);
			        act_rate = Convert.ToDouble(dr["Act_Rate"]);
			        comment = dr["Comment"].ToString();
                    notat_key = dr["Notation_Key"].ToString();
			        err_code = Convert.ToInt32(dr["err_code"]);

			        try
			        {
				        // Each copied row gets its own transaction, so a failure rolls back only
				        // that row; rows committed earlier remain, and the method returns before
				        // the Years row is inserted.
				        t = target_DB.BeginTransaction();
				        sqlQuery = "INSERT INTO ActivityRates(Source_ID,Coll_Year,Act_Rate,Comment,Notation_Key,err_code) VALUES(?,?,?,?,?,?)"; 
				        lcmd = new OleDbCommand(sqlQuery, conn1);
				        lcmd.Parameters.AddWithValue("@Source_ID", source_id);
				        lcmd.Parameters.AddWithValue("@Coll_Year", coll_year);
				        lcmd.Parameters.AddWithValue("@Act_Rate", act_rate);
				        lcmd.Parameters.AddWithValue("@Comment", comment);
				        lcmd.Parameters.AddWithValue("@Notation_Key", notat_key);
				        lcmd.Parameters.AddWithValue("@err_code", err_code);
				        lcmd.Transaction = t;
				        lcmd.ExecuteNonQuery ();
				        t.Commit();
				        t = null;
			        }
			        catch (Exception ex)
			        {
				        if (t != null) t.Rollback();
				        dr.Close();
				        this.Cursor = Cursors.Default;
				        string ss=ex.Message;
				        MessageBox.Show(ss, "Copy of activity rates failed", MessageBoxButtons.OK);
				        return;
			        }
		        }

                this.Cursor = Cursors.Default;
		        dr.Close();
		
	            if (!DB_empty && act_rates_flag.Checked && Technologies_flag.Checked)
	            {
		            Select_Year = (int)comboYear.Value;
                    this.Cursor = Cursors.WaitCursor;
		            // This copy skips selections whose source has fuel_ID 'DE'; the
		            // technologies-only branch below applies no such filter.
		            sqlQuery = String.Format("SELECT a.Technology_ID,a.Source_ID,a.fraction FROM (SelectTechnologies AS a INNER JOIN Sources AS b ON a.Source_ID = b.Source_ID)  WHERE b.fuel_ID <> 'DE' AND  a.Coll_Year = {0}",Select_Year); 

		            lcmd = new OleDbCommand(sqlQuery, conn1);
		            dr = lcmd.ExecuteReader();
    	
		            // copy all technology selections (rows) to the new year
		            while (dr.Read())
		            {
			            technology_id = Convert.ToInt32(dr["Technology_ID"]);
			            source_id = Convert.ToInt32(dr["Source_ID"]);
			            fraction = Convert.ToDouble(dr["fraction"]);
			            // The text from Globals.Format is spliced unquoted into the VALUES list,
			            // so it must be a valid numeric literal for the database.
			            String StrFrac = Globals.Format(fraction);
			            String SQL_fraction = StrFrac;
			
			            try
			            {
				            t = target_DB.BeginTransaction();
				            sqlQuery = String.Format("INSERT INTO SelectTechnologies(Technology_ID,Coll_Year,Source_ID,fraction) VALUES({0},{1},{2},{3})",technology_id,coll_year,source_id,SQL_fraction); 
				            lcmd = new OleDbCommand(sqlQuery, conn1);
				            lcmd.Transaction = t;
				            lcmd.ExecuteNonQuery ();
				            t.Commit();
				            t = null;
			            }
			            catch (Exception ex)
			            {
				            if (t != null) t.Rollback();
				            dr.Close();
				            this.Cursor = Cursors.Default;
				            string ss=ex.Message;
				            MessageBox.Show(ss, "Copy of technologies failed", MessageBoxButtons.OK);
				            return;
			            }
		            }
		            this.Cursor = Cursors.Default;
	            }		
    	 
	            // Closes whichever reader was opened last in this branch, either the technologies
	            // reader or the already-closed activity-rate reader.
	            dr.Close();

	        }

	        // Technologies-only copy: every selection row of the source year is copied, and the
	        // cursor is not changed.
	        if (!DB_empty && Technologies_flag.Checked && !act_rates_flag.Checked)
	        {
                if (drow == null)
                {
                    MessageBox.Show("No yearly data available!");
                    return;
                }

		        Select_Year = (int)comboYear.Value;
		        sqlQuery = String.Format("SELECT Technology_ID,Source_ID,fraction FROM SelectTechnologies WHERE Coll_Year = {0}",Select_Year); 

		        lcmd = new OleDbCommand(sqlQuery, conn1);
		        dr = lcmd.ExecuteReader();
    	
		        // copy all technology selections (rows) to the new year
		        while (dr.Read())
		        {
			        technology_id = Convert.ToInt32(dr["Technology_ID"]);
			        source_id = Convert.ToInt32(dr["Source_ID"]);
			        fraction = Convert.ToDouble(dr["fraction"]);
			        String StrFrac = Globals.Format(fraction);
			        String SQL_fraction = StrFrac;
			
			        try
			        {
				        t = target_DB.BeginTransaction();
				        // Here the columns are listed in a different order from the other insert,
				        // and the values follow that order.
				        sqlQuery = String.Format("INSERT INTO SelectTechnologies(Coll_Year,Source_ID,Technology_ID,fraction) VALUES({0},{1},'{2}',{3})",coll_year,source_id,technology_id,SQL_fraction); 
				        lcmd = new OleDbCommand(sqlQuery, conn1);
				        lcmd.Transaction = t;
				        lcmd.ExecuteNonQuery ();
				        t.Commit();
				        t = null;
			        }
			        catch (Exception ex)
			        {
				        if (t != null) t.Rollback();
				        dr.Close();
				        string ss=ex.Message;
				        MessageBox.Show(ss, "Copy of technologies failed", MessageBoxButtons.OK);
				        return;
			        }
		        }
		        dr.Close();
	        }

	        // Reached only when no copy was requested or every copied row committed; inserting the
	        // Years row is the last step.
	        try
	        {
		        t = target_DB.BeginTransaction();

                sqlQuery = String.Format("INSERT INTO Years(Coll_Year) VALUES('{0}')", coll_year);
		        lcmd = new OleDbCommand(sqlQuery, conn1);
		        lcmd.Transaction = t;
		        lcmd.ExecuteNonQuery ();
		        t.Commit();
	        }
	        catch (Exception ex)
	        {
		        if (t != null) t.Rollback();
		        string ss=ex.Message;
                MessageBox.Show("Year " + coll_year + " is already in databses!", "Insert of new year failed", MessageBoxButtons.OK);
		        return;
	        }
	        // Both outcomes refill the drop-down so the new year appears and becomes selectable as
	        // a copy source.
	        if (!DB_empty)
	        {
                string s = "Data for year " + coll_year + " imported successfully";
                MessageBox.Show(s);
                FillYearCombo();
	        }
	        else
	        {
                string s = "New year " + coll_year + " added successfully";
                MessageBox.Show(s);
                FillYearCombo();
            }
	   }

        /// <summary>
        /// Inserts only the Years row from the text box, with none of the checks CreateNewYear
        /// makes.
        /// </summary>
        private void AddNewYear(Object sender, EventArgs e) {
            OleDbConnection conn1 = Globals.conn;
            OleDbCommand lcmd = null;
            OleDbTransaction t = null;

            path = Directory.GetCurrentDirectory();
            string sqlQuery = null;
            int newYear = 0;
            string s = null;

            AppFolder = Directory.GetCurrentDirectory();
            DB_File = AppFolder + "\\Data\\Collecter_III.mdb";

            // This conversion sits outside the try, so non-numeric text throws a FormatException
            // to the caller instead of showing the message below.
            newYear = Convert.ToInt32(NewYear.Text);

            try
            {
                t = target_DB.BeginTransaction();
                sqlQuery = String.Format("INSERT INTO Years(Coll_Year) VALUES('{0}')", newYear);
                lcmd = new OleDbCommand(sqlQuery, conn1);
                lcmd.Transaction = t;
                lcmd.ExecuteNonQuery();
                t.Commit();
                s = "New year " + newYear + " added successfully";
                MessageBox.Show(s);
                FillYearCombo();
            }
            catch (Exception ex)
            {
                t.Commit();
                string ss = ex.Message;
                MessageBox.Show(ss, "Insert of new year failed", MessageBoxButtons.OK);
            }
        }

        private void ExitOnClick(Object sender, EventArgs e)
        {
            ListBox	lst1 = new ListBox();
            int		cnt=3;
		
            for (int i=1;i<=cnt;i++) lst1.Items.Add(i);

            // Answering No returns and leaves the dialog open; Yes falls through to Close.
            while (MessageBox.Show("Cancel NewYear function?","",MessageBoxButtons.YesNo) == DialogResult.No) {
                cnt++;lst1.Items.Add(cnt);
                return;
            }
		    Close();
        	
        }

        private void FromSelected(Object sender, EventArgs e)
        {
           	// Choosing "From Selected" ticks and enables both boxes, so by default a copy includes
           	// both activity rates and technologies.
           	Technologies_flag.Checked = true;
            Technologies_flag.Enabled = true;
	      	act_rates_flag.Checked = true;
    	    act_rates_flag.Enabled = true;
        }

        private void EmptyYear(Object sender, EventArgs e)
        {
	        if ((DB_empty = true))
	        {
		      	// Clearing and disabling both boxes keeps the copy branches from running once
		      	// Empty is chosen, even though DB_empty is also read from the radio button.
		      	Technologies_flag.Checked  = false;
	            Technologies_flag.Enabled = false;
	      		act_rates_flag.Checked = false;
    	    	act_rates_flag.Enabled = false;
	        }
        }

        private void OnChecked(Object sender, EventArgs e)
        {

        }

        private void OnEmFaChecked(Object sender, EventArgs e)
        {
        }	
    }
}
