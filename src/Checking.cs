/*
 * Runs consistency checks over the database on the shared Globals.conn connection and appends what
 * it finds to Checkfile.txt in the executable's folder. When the form loads, OnLoad fills a
 * unit-conversion lookup table from UnitConversion and a year list from Years. Each start button
 * sets Import_flag and Other_Data_flag so that only one of them is on, then calls OnStartChecking.
 * OnStartChecking filters every pass by the chosen year, or by all years, and runs one of two
 * groups of SQL passes. The import group reports rows carrying an err_code. The other-data group
 * checks references, units, fraction sums and particulate ordering, and writes err_code back on
 * some EmissionFactors rows. Every finding goes through SaveToCheck, which counts and writes only
 * the kinds whose checkbox is ticked. The connection must already be open, because every pass
 * calls ExecuteReader on it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace CollecterIII
{
    //---------------------------------------------------------------
    // Checking of project.
    //---------------------------------------------------------------
  
	public class Checking : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
        /// <summary>
        /// SaveToCheck reads this box and WarningCheckBox on every call to decide what it counts
        /// and writes, so changing them between runs changes the report; both start checked.
        /// </summary>
        private System.Windows.Forms.CheckBox ErrorCheckBox;
        private System.Windows.Forms.CheckBox WarningCheckBox;
        private System.Windows.Forms.Button button3;
        private Infragistics.Win.UltraWinGrid.UltraCombo comboYear;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// When this box is ticked, OnStartChecking matches every year above 0 instead of the
        /// combo's year, and OnAllYears disables the combo.
        /// </summary>
        private System.Windows.Forms.CheckBox AllYearsCheckBox;
        public System.Windows.Forms.Button button2;
        private DataSet ds;
  
        /// <summary>
        /// FillYearCombo overwrites this with each year it reads, in ascending order, so it ends as
        /// the latest year and becomes the combo's value; if Years has no rows it keeps 1990, and
        /// the combo is still given that value.
        /// </summary>
        private int Sel_Year = 1990;
        private int Coll_Year = 0;
        private int Select_Year = 0;
        private string New_Year;
        private int conv1 = 0;
        private int conv2 = 0;
        private int conv3 = 0;
        /// <summary>
        /// A flat 256 by 256 matrix of conversion factors, indexed as 256 * unit_in + unit_out,
        /// which only fits unit IDs from 0 to 255; for example, units 3 to 7 sit at index 775.
        /// </summary>
        private double[] tconv = new double[256 * 256];
        /// <summary>
        /// The full checkfile path; the constructor and OnStartChecking both build it from the
        /// executing module's folder, and SaveToCheck appends to it.
        /// </summary>
        private string path;
        /// <summary>
        /// These two counters are fields, so they keep their values across runs on the same form;
        /// only findings whose checkbox is ticked increase them.
        /// </summary>
        private int cnt_warning = 0;
        private int cnt_error = 0;
        /// <summary>
        /// Technology_ID, Category_ID and pollutant_id are scratch values that the passes rewrite
        /// for each row; Technology_ID and pollutant_id also feed the err_code UPDATE parameters.
        /// </summary>
        private int Technology_ID;
        private String Category_ID;
        private String pollutant_id;   
        /// <summary>
        /// Captured from Globals.conn when the form is constructed, so the form keeps using that
        /// connection object even if Globals.conn is later reassigned.
        /// </summary>
        OleDbConnection target_DB = Globals.conn;
        /// <summary>
        /// Together with Other_Data_flag, this selects which passes OnStartChecking runs; both
        /// start true, but each button handler sets them before every run.
        /// </summary>
        private bool Import_flag = true;
        private bool Other_Data_flag = true;

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds one Years table with a single Int32 Year column; OnLoad creates it and binds it to
        /// comboYear before FillYearCombo fills it.
        /// </summary>
        private DataSet dsYears;
    
        public Checking()
		{
			// The checkfile sits next to the program's first loaded module, not in the current
			// working directory.
			string chcheckfile = "\\Checkfile.txt";
			path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			path += chcheckfile;
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form. Three buttons start the import check, start the other-data check and
        /// close the form. The Errors and Warnings boxes start checked. The All Years box is wired
        /// to OnAllYears, and Load is wired to OnLoad, so the conversion table and year list are
        /// ready before any button is pressed.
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.ErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.WarningCheckBox = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.comboYear = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.AllYearsCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.comboYear)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(102, 41);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(207, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Start Checking Import";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnStartCheckingImport);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(102, 95);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(207, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Close Checking";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnFinishChecking);
            // 
            // ErrorCheckBox
            // 
            this.ErrorCheckBox.AutoSize = true;
            this.ErrorCheckBox.Checked = true;
            this.ErrorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ErrorCheckBox.Location = new System.Drawing.Point(17, 50);
            this.ErrorCheckBox.Name = "ErrorCheckBox";
            this.ErrorCheckBox.Size = new System.Drawing.Size(53, 17);
            this.ErrorCheckBox.TabIndex = 2;
            this.ErrorCheckBox.Text = "Errors";
            this.ErrorCheckBox.UseVisualStyleBackColor = true;
            // 
            // WarningCheckBox
            // 
            this.WarningCheckBox.AutoSize = true;
            this.WarningCheckBox.Checked = true;
            this.WarningCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WarningCheckBox.Location = new System.Drawing.Point(17, 71);
            this.WarningCheckBox.Name = "WarningCheckBox";
            this.WarningCheckBox.Size = new System.Drawing.Size(71, 17);
            this.WarningCheckBox.TabIndex = 3;
            this.WarningCheckBox.Text = "Warnings";
            this.WarningCheckBox.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(102, 68);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(207, 23);
            this.button3.TabIndex = 6;
            this.button3.Text = "Start Checking Other Data";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.OnStartCheckingOther);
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
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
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
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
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
            this.comboYear.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.comboYear.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.comboYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboYear.Location = new System.Drawing.Point(102, 11);
            this.comboYear.Name = "comboYear";
            this.comboYear.Size = new System.Drawing.Size(104, 22);
            this.comboYear.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(212, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Checked Year";
            // 
            // AllYearsCheckBox
            // 
            this.AllYearsCheckBox.AutoSize = true;
            this.AllYearsCheckBox.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.AllYearsCheckBox.Location = new System.Drawing.Point(17, 15);
            this.AllYearsCheckBox.Name = "AllYearsCheckBox";
            this.AllYearsCheckBox.Size = new System.Drawing.Size(67, 17);
            this.AllYearsCheckBox.TabIndex = 13;
            this.AllYearsCheckBox.Text = "All Years";
            this.AllYearsCheckBox.UseVisualStyleBackColor = true;
            this.AllYearsCheckBox.CheckedChanged += new System.EventHandler(this.OnAllYears);
            // 
            // Checking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 129);
            this.Controls.Add(this.AllYearsCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboYear);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.WarningCheckBox);
            this.Controls.Add(this.ErrorCheckBox);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Checking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Checking";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.comboYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        //-------------------------------------------------------------------------------------
        // Setting initial values for unit conversion.
        //-------------------------------------------------------------------------------------
        private void OnLoad(object sender, System.EventArgs e)
        {
            int i;
            OleDbConnection conn = Globals.conn;
            OleDbCommand queryCommand = null;
            OleDbDataReader reader = null;
            string selectString = "";
    
            // Every pair of units starts with factor 0. A 0 read back later means that no
            // conversion is known for the pair.
            for (i = 0; i < 256 * 256; i++)
            {
                tconv[i] = 0.0;
            }  
            // The diagonal is set to 1 so that converting a unit to itself needs no row in
            // UnitConversion; for example, tconv[256 * 4 + 4] = 1.
            for (i = 0; i < 256; i++)
            {
                tconv[256 * i + i] = 1;
            }   
            // Rows from UnitConversion overwrite both the zeros and the diagonal, so a stored
            // factor for a unit to itself replaces the 1.
            selectString = "SELECT unit_in,unit_out,factor FROM UnitConversion";
            queryCommand = new OleDbCommand(selectString, conn);
            reader = queryCommand.ExecuteReader();
            while (reader.Read())
            {
                // The direct casts need unit_in and unit_out to come back as Int32 and factor as
                // Double; a DBNull or any other column type throws InvalidCastException and stops
                // the load.
                int cunit_1 = (int)reader["unit_in"];
                int cunit_2 = (int)reader["unit_out"];
                double cfactor = (double) reader["factor"];
                // For example, a row with unit_in 2, unit_out 5 and factor 1000 stores 1000 at
                // index 517; the reverse direction stays 0 unless a row of its own supplies it.
                tconv[256 * cunit_1 + cunit_2] = cfactor;
            }
            reader.Close();
            // The designer leaves All Years unchecked, so at load the year list is normally built;
            // if the box were checked here, the combo would only be disabled and left unbound.
            if (AllYearsCheckBox.Checked == false)
            {
                dsYears = new DataSet("Coll_Years");
                dsYears.Tables.Add("Years");
                dsYears.Tables[0].Columns.Add("Year", System.Type.GetType("System.Int32"));
                comboYear.DataSource = dsYears;
                this.FillYearCombo();
            }
            else
            {
                comboYear.Enabled = false;
            }
        }
        //-----------------------------------------------------------------------------------
        // Filling combobox with year
        //-----------------------------------------------------------------------------------
        private bool FillYearCombo()
        {
            OleDbConnection conn = Globals.conn;
            OleDbCommand queryCommand = null;
            OleDbDataReader reader = null;
            string sqlString = null;
            // Clearing first lets the method rebuild the list without leaving duplicate years
            // behind.
            dsYears.Tables["Years"].Clear();
            try
            {
                DataRow newYear = null;
                // The ascending ORDER BY is what makes the final Sel_Year the latest year, and
                // that year becomes the preselected entry.
                sqlString = "SELECT Coll_Year as c_year FROM Years ORDER BY Coll_Year";
                queryCommand = new OleDbCommand(sqlString, conn);
                reader = queryCommand.ExecuteReader();
                while (reader.Read())
                {
                    // Convert.ToInt32 accepts any numeric column type here, unlike the direct
                    // casts in OnLoad.
                    Sel_Year = Convert.ToInt32(reader["c_year"]);
                    newYear = dsYears.Tables["Years"].NewRow();
                    newYear["Year"] = Sel_Year;
                    dsYears.Tables["Years"].Rows.Add(newYear);
                }
                reader.Close();
                // The value is a boxed int, which lets OnStartChecking unbox it with (int) later.
                comboYear.Value = Sel_Year;
                comboYear.ValueMember = "Year";
                comboYear.DisplayMember = "Year";
            }
            catch (Exception)
            {
                // Any failure, such as a missing table, is reported only by the false return; the
                // combo keeps whatever rows were added before the failure.
                return false;
            }
            return true;
        }
        //-----------------------------------------------------------------------------------     
        // Starting Checking
        //-----------------------------------------------------------------------------------
        private void OnStartChecking()
        {
            OleDbCommand queryCommand = null;
            OleDbDataReader reader = null;
            OleDbCommand queryCommand1 = null;
            OleDbDataReader reader1 = null;
            OleDbCommand updateCommand = null;
            OleDbTransaction transaction = null;
            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
            DialogResult result;
            string sqlString = null;
            string sqlString2 = null;
            int err_code = 0;
            string err_text = null;
            string Location_id = null;
            string msg = null;
            string msg1 = null;
            string msg2 = null;
            int Source_ID = 0;
         
            this.Cursor = Cursors.WaitCursor;
            int year_param = 0;
            String capt_msg = "Checkfile already exsits. Delete it? If Yes file will be deleted. If No messages will be added into existing file.";
            String capt = "Checkfile question";
            string checkfile = "\\Checkfile.txt";
            // Each query ends with Coll_Year followed by this clause. All Years gives " >0", which
            // matches every positive year. A chosen year of 2005 gives " =2005".
            string clause = " >{0}";
            if (AllYearsCheckBox.Checked == true)
            {
                year_param = 0;
            }
            else
            {
                // This unboxing needs the combo to hold an int, as FillYearCombo supplies; an
                // empty combo gives null, and the cast then throws.
                year_param = (int)comboYear.Value;
                clause = " ={0}";
            }
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            path += checkfile; 
            // Yes deletes the old file so the run starts fresh; No keeps it, and this run's lines
            // are appended after the old ones.
            if (File.Exists(path) == true)
            {
                result = MessageBox.Show(capt_msg, capt, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    File.Delete(path);
                }
            }
            // AppendText creates the file if it is missing, so the timestamped header line always
            // starts this run's block.
            using (StreamWriter sw = File.AppendText(path))
            {
                sw.Flush();
                string chdate = (System.DateTime.Now).ToString();
                string chmessage = "This is CollectER III checkfile generated on " + chdate;
                sw.WriteLine(chmessage);
            }
            // Import pass for Sources. It joins through SelectTechnologies to get the year, so a
            // source appears once for each of its technology rows in that year.
            if (Import_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Sources check (Import)"; 
                    sw.WriteLine(chmessage);
                }
                // Only rows whose err_code is above 0 and also has a matching err_table row are
                // returned; a code missing from err_table is silently dropped by the join.
                sqlString = string.Format("SELECT b.err_code,b.err_text,a.Location_id,a.Source_ID,c.Coll_Year FROM Sources a,err_table b,SelectTechnologies c WHERE a.err_code = b.err_code AND a.Source_ID = c.Source_ID AND a.err_code > 0 AND c.Coll_Year" + clause, year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    err_code = Convert.ToInt32(reader["err_code"]);
                    err_text = reader["err_text"].ToString();
                    Location_id = reader["Location_id"].ToString();
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    // Codes below 100 count as errors and the rest as warnings; for example, 5
                    // becomes "Error: Sources" and 120 becomes "Warning: Sources".
                    if (err_code < 100)
                    {
                        msg = "Error: Sources";
                    }       
                    else
                    {
                        msg = "Warning: Sources";
                    }
                    this.SaveToCheck(msg, " No.:" + err_code.ToString(), err_text, " Source :" + Source_ID.ToString(), " Location : " + Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                }
                reader.Close();
            }
           // Other-data pass. It lists sources in the selected years whose Fuel_ID has no row in
           // Fuels.
           if (Other_Data_flag == true)
           {
                string Source_id = null;              
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Sources: Fuels check";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT  a.Source_ID, a.Location_ID, a.Fuel_ID,c.Coll_Year FROM Sources a, SelectTechnologies c WHERE a.Source_ID = c.Source_ID AND c.Coll_Year " + clause + " AND NOT EXISTS(SELECT Fuel_ID FROM Fuels b WHERE a.Fuel_ID = b.Fuel_ID)", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    Location_id = reader["Location_id"].ToString();
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    Source_id = reader["Fuel_ID"].ToString();
                    msg = "Error: Sources - invalid fuel";
                    this.SaveToCheck(msg, " Fuel: " + Source_id.ToString(), " Source :" + Source_ID.ToString(), " Location : ", Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                }
                reader.Close();
            }
            // Lists sources whose Category_ID has no row in SourceCategories. Category_ID goes in
            // param1, and param2 is left empty.
            if (Other_Data_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Sources: Categories check";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT  a.Source_ID, a.Location_ID, a.Category_ID,c.Coll_Year FROM Sources a,SelectTechnologies c WHERE a.Source_ID = c.Source_ID AND c.Coll_Year " + clause + " AND NOT EXISTS(SELECT Category_ID FROM SourceCategories b WHERE a.Category_ID = b.Category_ID)", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    Location_id = reader["Location_id"].ToString();
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    Category_ID = reader["Category_ID"].ToString();
                    msg = "Error: Sources - invalid Category_ID";
                    this.SaveToCheck(msg, Category_ID.ToString(), "", " Source :" + Source_ID.ToString(), " Location : " + Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                }
                reader.Close();
            }
            // Compares each source's Unit_ID with the activity unit of the technologies selected
            // for it. Only pairs that differ are returned, so matching units are never checked
            // further.
            if (Other_Data_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Sources: Units check ";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT a.Source_ID, a.Location_ID,a.Unit_ID,e.Activity_Unit,f.Coll_Year FROM Sources a,Technologies e,SelectTechnologies f WHERE a.Source_ID = f.Source_ID AND f.Technology_ID = e.Technology_ID AND f.Coll_Year " + clause + " AND a.Unit_ID  <>  e.Activity_Unit", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    int Unit_in = 0;
                    int Unit_out = 0;
                    int tech_unit = 0;
                    Location_id = reader["Location_id"].ToString();
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    Unit_in = Convert.ToInt32(reader["Unit_ID"]);
                    String Unit_in_symbol = UniSymbol(Unit_in);
                    Unit_out = Convert.ToInt32(reader["Activity_Unit"]);
                    String Unit_out_symbol = UniSymbol(Unit_out);
                    // Reports only the first problem found. First the source unit must be a
                    // non-emission unit, then the technology's activity unit must be one too, and
                    // only then is a conversion looked up.
                    if (CheckUnit(Unit_in, false) == false)
                    {
                        msg = "Error: Sources - invalid unit defined";
                        this.SaveToCheck(msg, "defined: " + Unit_in_symbol, "", " Source :" + Source_ID.ToString(), " Location : " + Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                    }
                    else if (CheckUnit(Unit_out, false) == false)
                    {
                        msg = "Error: Technologies - invalid activity unit used";
                        this.SaveToCheck(msg, "defined: " + Unit_in_symbol, "used: " + Unit_out_symbol, " Source :" + Source_ID.ToString(), " Location : " + Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                    }
                else
                    {						
                        // Looks for a stored conversion from the source unit to the technology
                        // unit in that direction only; a row for the opposite direction does not
                        // count.
                        string db_param = string.Format("SELECT COUNT(Factor) AS poc FROM UnitConversion WHERE Unit_In = {0} AND Unit_Out = {1}", Unit_in, Unit_out);
                        queryCommand1 = new OleDbCommand(db_param, target_DB);
                        reader1 = queryCommand1.ExecuteReader();
                        if (reader1.Read() == true)
                        {
                            // A DBNull count is treated as 0, so that case is also reported as a
                            // missing conversion.
                            if (reader1["poc"] == System.DBNull.Value)
                            {
                                tech_unit = 0;
                            }
                            else
                            {
                                tech_unit = Convert.ToInt32(reader1["poc"]);
                            }
                            // For example, source unit 3 and activity unit 7 with no
                            // UnitConversion row where Unit_In = 3 and Unit_Out = 7 give "Units -
                            // missing conversion".
                            if (tech_unit == 0)
                            {
                                msg = "Error: Units - missing conversion";
                                this.SaveToCheck(msg, "1st unit: " + Unit_in_symbol, "2nd unit: " + Unit_out_symbol, " Source :" + Source_ID.ToString(), " Location : " + Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                            }
                        }
                        reader1.Close();
                    }
                }
                reader.Close();
            }
            // Import pass for ActivityRates. Here the year filter applies to
            // ActivityRates.Coll_Year itself, and Sources supplies the location.
            if (Import_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Activity rates check (Import)";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT b.err_code,b.err_text,c.Location_id,a.Source_ID,a.Coll_Year FROM ActivityRates a,err_table b, Sources c WHERE a.err_code = b.err_code AND a.Source_ID = c.Source_ID AND a.Coll_Year " + clause + " AND a.err_code > 0", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    err_code = Convert.ToInt32(reader["err_code"]);
                    err_text = reader["err_text"].ToString();
                    Location_id = reader["Location_id"].ToString();
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    if (err_code < 100)
                    {
                        msg = "Error: Activity Rates";
                    }
                    else
                    {
                        msg = "Warning: Activity Rates";
                    }
                    this.SaveToCheck(msg, " No.:" + err_code.ToString(), err_text, " Source :" + Source_ID.ToString(), " Location : " + Location_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                }
                reader.Close();
            }
            // Sums SelectTechnologies.Fraction for each source, year and location, rounded to 6
            // places so that tiny floating-point remainders do not trigger the check.
            if (Other_Data_flag == true)
            {
                double sum_frac = 1.0;
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Fractions check";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT  ROUND(SUM(a.Fraction),6) AS Sum_fraction,a.Source_ID,b.Location_ID,a.Coll_Year FROM SelectTechnologies a, Sources b WHERE a.Source_ID = b.Source_ID AND a.Coll_Year " + clause + "  GROUP BY a.Source_ID,a.Coll_Year,b.Location_ID", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    msg = "Warning : Activity Rates - Fractions ";
                    sum_frac = Convert.ToDouble(reader["Sum_fraction"]);
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    Location_id = reader["Location_ID"].ToString();
                    int ycoll = Convert.ToInt32(reader["Coll_Year"]);
                    // Only sums below 1.0 are reported; for example, fractions 0.4 and 0.5 give
                    // 0.9 and a warning, while 0.6 and 0.6 give 1.2 and nothing is reported.
                    if (sum_frac < 1.0)
                    {
                        // This line appears only when warnings are ticked, because the message
                        // begins with "Warn".
                        this.SaveToCheck(msg, " Source :" + Source_ID.ToString(), " Location : " + Location_id, ycoll.ToString(), sum_frac.ToString()," Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                    }
                }
                reader.Close();
            }
            // Import pass for Technologies. It joins through SelectTechnologies for the year, so a
            // technology used by several sources is listed once per row.
            if (Import_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Technologies check (Import)";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT b.err_code,b.err_text,a.Technology_ID,c.Coll_Year FROM Technologies a,err_table b,SelectTechnologies c  WHERE a.err_code = b.err_code AND a.Technology_ID = c.Technology_ID AND c.Coll_Year " + clause + " AND a.err_code > 0", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    err_code = Convert.ToInt32(reader["err_code"]);
                    err_text = reader["err_text"].ToString();
                    Technology_ID = Convert.ToInt32(reader["Technology_ID"]);
                    if (err_code < 100)
                    {
                        msg = "Error: Technologies";
                    }
                    else
                    {
                        msg = "Warning: Technologies";
                    }
                    this.SaveToCheck(msg, " No.:" + err_code.ToString(), err_text, " Technology_ID :", Technology_ID.ToString(), " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                }
                reader.Close();
            }
            if (Import_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "Emission factors check (Import)";
                    sw.WriteLine(chmessage);
                }
                string pol_code = "";
                // Emission-factor rows are matched to sources through their technology, and
                // Pollutants supplies the abbreviation that is printed in place of the raw ID.
                sqlString = string.Format("SELECT b.err_code,b.err_text,a.Pollutant_ID,d.Pollutant_Abbreviation,c.Source_ID,c.Coll_Year FROM EmissionFactors a,err_table b, SelectTechnologies c, Pollutants d WHERE a.err_code = b.err_code AND a.Technology_ID = c.Technology_ID AND d.Pollutant_ID = a.Pollutant_ID AND c.Coll_Year " + clause + " AND a.err_code > 0", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    err_code = Convert.ToInt32(reader["err_code"]);
                    err_text = reader["err_text"].ToString();
                    pol_code = reader["Pollutant_Abbreviation"].ToString();
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    if (err_code < 100)
                    {
                        msg = "Error: Emission Factors ";
                    }
                    else
                    {
                        msg = "Warning: Emission Factors ";
                    }
                    this.SaveToCheck(msg, " No.:" + err_code.ToString(), err_text, " Pollutant : " + pol_code, " Source :" + Source_ID.ToString(), " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                }
                reader.Close();
            }
            // Lists emission factors whose Pollutant_ID has no row in pollutants, then marks each
            // of them with err_code 11.
            if (Other_Data_flag == true)
            {
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "EmissionFactors: Pollutants check";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT d.Source_ID, d.Location_ID,d.Category_ID,a.Technology_ID, a.Pollutant_ID,c.Coll_Year FROM EmissionFactors a,SelectTechnologies c,Sources d WHERE a.Technology_ID = c.Technology_ID AND d.Source_ID = c.Source_ID AND c.Coll_Year " + clause + " AND NOT EXISTS(SELECT Pollutant_ID FROM pollutants b WHERE a.Pollutant_ID = b.Pollutant_ID)", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    Location_id = reader["Location_id"].ToString();
                    Category_ID = reader["Category_ID"].ToString();
                    Technology_ID = Convert.ToInt32(reader["Technology_ID"]);
                    pollutant_id = reader["Pollutant_ID"].ToString();
                    msg = "Error: Emission Factors - invalid Pollutant";
                    this.SaveToCheck(msg, " Source : " + Source_ID.ToString(), " Location : " + Location_id, " Technology : " + Technology_ID.ToString(), " Pollutant : " + pollutant_id, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                    // Each flagged row is updated in its own transaction and committed at once, so
                    // earlier updates stay even if a later row fails; a later import check reports
                    // them only if err_table has a row for code 11.
                    transaction = target_DB.BeginTransaction();
                    sqlString2 = "UPDATE EmissionFactors SET err_code = ? WHERE Technology_ID = ? AND Pollutant_ID = ?";
                    updateCommand = new System.Data.OleDb.OleDbCommand(sqlString2, target_DB);
                    updateCommand.Parameters.AddWithValue("@err_code", 11);
                    updateCommand.Parameters.AddWithValue("@technology_id", Technology_ID);
                    // OleDb binds ? placeholders by position, so these three AddWithValue calls
                    // must stay in the same order as the placeholders; the @ names are ignored.
                    updateCommand.Parameters.AddWithValue("@pollutant_id", pollutant_id);
                    updateCommand.Transaction = transaction;
                    updateCommand.ExecuteNonQuery();
                    transaction.Commit();
                }
                reader.Close();
            }
            // This pass covers emission factors whose pollutant does exist and checks their two
            // units, using the same header text as the previous pass.
            if (Other_Data_flag == true)
            {
                int unit_in = 0;
                int unit_out = 0;
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "EmissionFactors: Pollutants check";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT d.Source_ID, d.Location_ID,d.Category_ID,a.Technology_ID, a.Emission_Unit, a.Activity_Unit,a.Pollutant_ID,c.Coll_Year FROM EmissionFactors a,SelectTechnologies c,Sources d WHERE a.Technology_ID = c.Technology_ID AND d.Source_ID = c.Source_ID AND c.Coll_Year " + clause + " AND EXISTS(SELECT Pollutant_ID FROM pollutants b WHERE a.Pollutant_ID = b.Pollutant_ID)", year_param);
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    Source_ID = Convert.ToInt32(reader["Source_ID"]);
                    Location_id = reader["Location_id"].ToString();
                    Category_ID = reader["Category_ID"].ToString();
                    Technology_ID = Convert.ToInt32(reader["Technology_ID"]);
                    unit_in = Convert.ToInt32(reader["Emission_Unit"]);
                    msg1 = UniSymbol(unit_in);
                    unit_out = Convert.ToInt32(reader["Activity_Unit"]);
                    msg2 = UniSymbol(unit_out);
                    pollutant_id = reader["Pollutant_ID"].ToString();
                    // An emission unit whose Units.Emission_Unit flag is false is reported and
                    // written back as err_code 5. A bad activity unit is only reported and is not
                    // written back.
                    if (CheckUnit(unit_in, true) == false)
                    {
                        msg = "Error: Emission Factors  - incorrect emission unit used";
                        this.SaveToCheck(msg, " Source : " + Source_ID.ToString(), " Location : " + Location_id, "defined: " + msg1, "used: " + msg2, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                        transaction = target_DB.BeginTransaction();
                        sqlString2 = "UPDATE EmissionFactors SET err_code = ? WHERE Technology_ID = ? AND Pollutant_ID = ?";
                        updateCommand = new System.Data.OleDb.OleDbCommand(sqlString2, target_DB);
                        updateCommand.Parameters.AddWithValue("@err_code", 5);
                        updateCommand.Parameters.AddWithValue("@technology_id", Technology_ID);
                        updateCommand.Parameters.AddWithValue("@pollutant_id", pollutant_id);
                        updateCommand.Transaction = transaction;
                        updateCommand.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    else if (CheckUnit(unit_out, false) == false)
                    {
                        msg = "Error: Emission Factors  - incorrect activity unit used";
                        this.SaveToCheck(msg, " Source : " + Source_ID.ToString(), " Location : " + Location_id, "defined: " + msg1, "used: " + msg2, " Year : " + Convert.ToInt32(reader["Coll_Year"]).ToString());
                    }
                }
                reader.Close();
                // The particulate pass works on each technology that has at least one of the
                // pollutant IDs 07_009, 07_013 or 07_014. This query has no year clause, so it
                // covers every technology whatever year is chosen.
                double emfact_tsp = 0.0;
                double emfact_pm25 = 0.0;
                double emfact_pm10 = 0.0;
                int e_unit_tsp = 0;
                string pollutant;
                using (StreamWriter sw = File.AppendText(path))
                {
                    sw.Flush();
                    string chmessage = "EmissionFactors: Particulate Matter - consistency check";
                    sw.WriteLine(chmessage);
                }
                sqlString = string.Format("SELECT DISTINCT(Technology_ID) AS Technology FROM EmissionFactors WHERE  (Pollutant_ID = '{0}' OR Pollutant_ID = '{1}' OR Pollutant_ID = '{2}')", "07_009", "07_013", "07_014");
                queryCommand = new OleDbCommand(sqlString, target_DB);
                reader = queryCommand.ExecuteReader();
                while (reader.Read() == true)
                {
                    int e_unit_tsp1 = 0;
                    int e_unit_pm25 = 0;
                    int e_unit_pm10 = 0;
                    double factor = 0.0;
                    double factor3 = 0.0;
                    // The values are reset for each technology, so a pollutant row that is missing
                    // counts as factor 0 with unit 0 instead of carrying over the previous
                    // technology's values.
                    emfact_tsp = 0.0;
                    emfact_pm25 = 0.0;
                    emfact_pm10 = 0.0;
                    pollutant = "07_009";
                    // Despite its name, e_unit_tsp holds the current Technology_ID in this loop,
                    // and it is printed as that ID.
                    e_unit_tsp = Convert.ToInt32(reader["Technology"]);
                    string sel_group = string.Format("SELECT em_fact,emission_unit FROM EmissionFactors WHERE Technology_ID = {0} AND Pollutant_ID = '{1}'", e_unit_tsp, pollutant);
                    queryCommand1 = new OleDbCommand(sel_group, target_DB);
                    reader1 = queryCommand1.ExecuteReader();
                    if (reader1.Read() == true)
                    {
                        string vall = "0";
                        e_unit_tsp1 = Convert.ToInt32(reader1["emission_unit"]);
                        // A DBNull em_fact becomes "0", so a factor that is present but empty is
                        // compared as zero.
                        if (reader1["em_fact"] != System.DBNull.Value)
                            vall = reader1["em_fact"].ToString();
                        emfact_tsp = Convert.ToDouble(vall);
                    }
                    reader1.Close();
                    pollutant = "07_013";
                    e_unit_tsp = Convert.ToInt32(reader["Technology"]);
                    sel_group = string.Format("SELECT em_fact,emission_unit FROM EmissionFactors WHERE Technology_ID = {0} AND Pollutant_ID = '{1}'", e_unit_tsp, pollutant);
                    queryCommand1 = new OleDbCommand(sel_group, target_DB);
                    reader1 = queryCommand1.ExecuteReader();
                    if (reader1.Read() == true)
                    {
                        string vall = "0";
                        e_unit_pm25 = Convert.ToInt32(reader1["emission_unit"]);
                        if (reader1["em_fact"] != System.DBNull.Value)
                            vall = reader1["em_fact"].ToString();
                        emfact_pm25 = Convert.ToDouble(vall);
                    }
                    reader1.Close();
                    // A unit of 0 means the row was missing, so the warning needs both units to be
                    // present and different; the factor from tconv for the pair is taken only in
                    // that case.
                    if (e_unit_tsp1 > 0 && e_unit_pm25 > 0 && e_unit_tsp1 != e_unit_pm25)
                    {
                        factor = tconv[256 * e_unit_tsp1 + e_unit_pm25];
                        msg = "Warning: Emission Factors  - Particulate Matter - Consistency Check - different emission units";
                        this.SaveToCheck(msg, " Technology_ID : " + e_unit_tsp.ToString(), "unit TSP: " + e_unit_tsp1.ToString(), "unit PM25: " + e_unit_pm25.ToString(), "", "");
                    }
                    pollutant = "07_014";
                    e_unit_tsp = Convert.ToInt32(reader["Technology"]);
                    sel_group = string.Format("SELECT em_fact,emission_unit FROM EmissionFactors WHERE Technology_ID = {0} AND Pollutant_ID = '{1}'", e_unit_tsp, pollutant);
                    queryCommand1 = new OleDbCommand(sel_group, target_DB);
                    reader1 = queryCommand1.ExecuteReader();
                    if (reader1.Read() == true)
                    {
                        string vall = "0";
                        e_unit_pm10 = Convert.ToInt32(reader1["emission_unit"]);
                        if (reader1["em_fact"] != System.DBNull.Value)
                            vall = reader1["em_fact"].ToString();
                        emfact_pm10 = Convert.ToDouble(vall);
                    }
                    reader1.Close();
                    // The same unit comparison is made between 07_013 and 07_014.
                    if (e_unit_pm25 > 0 && e_unit_pm10 > 0 && e_unit_pm25 != e_unit_pm10)
                    {
                        factor3 = tconv[256 * e_unit_pm25 + e_unit_pm10];
                        msg = "Warning: Emission Factors  - Particulate Matter - Consistency Check - different emission units";
                        this.SaveToCheck(msg, " Technology_ID : " + e_unit_tsp.ToString(), "unit 013: " + e_unit_pm25.ToString(), "unit 014: " + e_unit_pm10.ToString(), "", "");
                    }
                    if (factor != 0.0 && factor3 != 0.0 && factor != factor3)
                    {
                        MessageBox.Show("Som TU");
                    }
                    // The raw factors are compared without unit conversion and must satisfy 07_013
                    // ≤ 07_014 ≤ 07_009. For example, 5, 12 and 10 fail because 12 > 10. A
                    // technology with only 07_013 = 2 also fails, because the missing 07_014
                    // counts as 0.
                    if (emfact_pm25 > emfact_pm10 || emfact_pm10 > emfact_tsp)
                    {
                        msg = "Error: Emission Factors  - Particulate Matter - Consistency Check";
                        this.SaveToCheck(msg, " Technology_ID : " + e_unit_tsp.ToString(), " TSP: " + emfact_tsp.ToString(), "PM25: " + emfact_pm25.ToString(), "PM10: " + emfact_pm10.ToString(), "");
                    }
                }
            }
            this.Cursor = Cursors.Default;
            // The "Finish" call makes SaveToCheck build the summary from the error and warning
            // counters.
            SaveToCheck("Finish", "", "", "", "", "");
            MessageBox.Show("Check of CollectER III database successful. Additional info see in checkfile.txt", "", MessageBoxButtons.OK);
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // The file is opened in notepad.exe from the same folder that path was built from.
            Process.Start("notepad.exe", path + "\\checkfile.txt");
       }
        //---------------------------------------------------------------     
        // Finishing Checking
        //---------------------------------------------------------------
        private void OnFinishChecking(object sender, System.EventArgs e)
        {
            this.Close();
        }
        //------------------------------------------------------------------
        // Saving errors in file 
        //------------------------------------------------------------------
		private bool SaveToCheck(string message, string param1, string param2, string param3, string param4, string param5)
		{
			// The message must be at least four characters long, or Substring throws; its first
			// four characters decide how it is handled ("Warn", "Erro" or "Fini").
			string buff = null;
            // Counting depends on the checkbox, so an unticked kind is neither counted nor
            // written.
            if (message.Substring(0, 4) == "Warn" && WarningCheckBox.Checked == true)
                cnt_warning++;
            if (message.Substring(0, 4) == "Erro" && ErrorCheckBox.Checked == true)
                cnt_error++;
            // "Finish" is renamed "Summary". The error count goes in param2 and the warning count
            // in param1, each only when its box is ticked; otherwise that parameter stays empty.
            if (message.Substring(0, 4) == "Fini")
            {
                message = "Summary";
                if (ErrorCheckBox.Checked == true)
                    param2 = "Errors : " + cnt_error.ToString();
                if (WarningCheckBox.Checked == true)
                    param1 = "Warnings : " + cnt_warning.ToString();
            }
            if (ErrorCheckBox.Checked == true)
            {
                if (message.Substring(0, 4) == "Erro" )
                {
                    // The file is opened and closed for each line, so lines written before an
                    // exception stay on disk.
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        // For example, ("Error: Sources", " No.:5", "text", " Source :12", "
                        // Location : A", " Year : 2005") is written as those six parts joined with
                        // " | ".
                        buff = message + " | " + param1 + " | " + param2 + " | " + param3 + " | " + param4 + " | " + param5;
                        sw.Write(buff);
                        sw.WriteLine();
                   }
                }
            }
            if (WarningCheckBox.Checked == true) 
            { 
                if (message.Substring(0, 4) == "Warn")
                { 
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        buff = message + " | " + param1 + " | " + param2 + " | " + param3 + " | " + param4 + " | " + param5;
                        sw.Write(buff);
                        sw.WriteLine();
                    }
                }
            }
            return true;
        }
        //----------------------------------------------------------
        // Unit symbol
        //----------------------------------------------------------
        private String UniSymbol(int unit_id)
        {
            OleDbCommand queryCommand = null;
            OleDbDataReader reader = null;
            string sqlString = "";
            // If Units has no row for the ID, the symbol shown in messages is "none".
            string unitabbreviation = "none";
            sqlString = string.Format("SELECT Unit_Symbol FROM Units WHERE Unit_ID = {0}", unit_id);
            queryCommand = new OleDbCommand(sqlString, target_DB);
            reader = queryCommand.ExecuteReader();
            if (reader.Read() == true)
            {
                unitabbreviation = Convert.ToString(reader["Unit_Symbol"]);
            }
            reader.Close();
            return unitabbreviation;
        }
        //---------------------------------------------------------------
        // Check if unit parameters are correct.
        //---------------------------------------------------------------
        private bool CheckUnit(int unit_id, bool emission)
        {
            OleDbCommand queryCommand = null;
            OleDbDataReader reader = null;
            string sqlString = "";  
            // em starts true, so an ID missing from Units counts as an emission unit. It then
            // passes a check with emission true and fails one with emission false.
            bool em = true;
            sqlString = string.Format("SELECT Emission_Unit FROM Units WHERE Unit_ID = {0}", unit_id);
            queryCommand = new OleDbCommand(sqlString, target_DB);
            reader = queryCommand.ExecuteReader();
            if (reader.Read() == true)
            {
                // The direct cast needs Emission_Unit to come back as a boolean; a DBNull value
                // throws InvalidCastException.
                em = (bool) reader["Emission_Unit"];
            }
            reader.Close();
            // Returns true exactly when the unit's flag equals the requested kind; for example, a
            // unit flagged as emission checked with emission false returns false.
            if (em == true)
            {
                if (emission == true)
                {
                    return true;
                }
            }
            if (em == false)
            {
                if (emission == false)
                {
                    return true;
                }
            }
            return false;
        }
        //-------------------------------------------------------------------
        // Start checking of data coming from import.
        //-------------------------------------------------------------------
        private void OnStartCheckingImport(object sender, System.EventArgs e)
        {
            // Checking is for import data.
            Import_flag = true;
            // Turning off Other_Data_flag limits the run to the four err_code passes, which only
            // read data.
            Other_Data_flag = false;
            this.OnStartChecking();
        }
        //-------------------------------------------------------------------
        // Start checking of other data.
        //-------------------------------------------------------------------
        private void OnStartCheckingOther(object sender, System.EventArgs e)
        {
            // Checking for inventory data.
            Import_flag = false;
            // Only this path runs the passes that write err_code back to EmissionFactors.
            Other_Data_flag = true;
            this.OnStartChecking();
        }
        //-------------------------------------------------------------------
        // Set of all years.
        //-------------------------------------------------------------------
        private void OnAllYears(object sender, System.EventArgs e)
        {
            // Disabling the combo only shows which mode is active; OnStartChecking reads the
            // checkbox itself and ignores the combo while it is ticked.
            if (AllYearsCheckBox.Checked == true)
                comboYear.Enabled = false;
            else
                comboYear.Enabled = true;
        }
	}
}
