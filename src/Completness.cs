/*
 * Builds a plain-text completeness report on the database reached through Globals.conn and opens
 * it in Notepad. StartCompletness runs from the Start button or can be called directly. It deletes
 * any old report next to the executable, writes a timestamped header, then runs one query per
 * section. For each section it appends a title and then one line per matching row. Each row line
 * goes through SaveToCompletness, which reopens the file in append mode, so the path field must
 * hold the full file path before any row is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;

namespace CollecterIII
{
    /// <summary>
    /// Two-button form; the whole report runs synchronously inside the Start click handler,
    /// blocking the UI thread until Notepad is launched.
    /// </summary>
    public class Completness : System.Windows.Forms.Form
    {
      
        #region variables

        /// <summary>
        /// The field initializer reads Globals.conn when the form is constructed, so a later
        /// replacement of Globals.conn is not seen here. The connection must be open before the
        /// report runs.
        /// </summary>
        private OleDbConnection target_DB = Globals.conn;
        private DataSet ds;
        private int Coll_Year;
        private int Select_Year;
        private int Sel_Year = 1990;
        private string New_Year;
        private bool Import_flag=true;
        private bool Other_Data_flag=true;
        /// <summary>
        /// Full path of the report file, set in the constructor and again at the start of
        /// StartCompletness. SaveToCompletness appends to it.
        /// </summary>
        private string path;
        private int cnt_warning;
        private int cnt_error;
        /// <summary>
        /// Scratch value shared by the loops. Its value carries over from one source row to the
        /// next, which the "No Technology Selected" check depends on.
        /// </summary>
        private int Technology_ID;
        private string Category_ID;
        private string pollutant_id;
        private DataSet dsYears;

        #endregion variables
      
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        public Completness()
        {
            
    
            // The leading backslash is needed because GetDirectoryName returns the directory
            // without a trailing separator. A directory D becomes D\completfile.txt.
            string Filename="\\completfile.txt";
            //Get Collecter.exe path name
            path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            path = path + Filename;
            InitializeComponent();
        }

      


		//**********************************************
		private void OnStartCompletness(object sender, System.EventArgs e)
		{
            StartCompletness();
		}

        public void StartCompletness()
        {
            OleDbCommand cmd=null;
            OleDbDataReader dr=null;
            OleDbCommand cmd2=null;
            OleDbDataReader dr2=null;
            OleDbCommand cmd3=null;
            OleDbDataReader dr3=null;

            string sql=null;
            string sql2=null;
            string sql3=null;

            string message=null;
            string cat_name = null;
            string Pollutant_Abbreviation=null;
            string notation_key = null;

            int Source_ID=0;
            this.Cursor = Cursors.WaitCursor; 
        
            // This spelling has a capital C. Windows file names ignore case, so it names the same
            // file as the constructor and the final Notepad call.
            string Filename = "\\Completfile.txt";
            path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            path = path + Filename;
            // Deleting the previous report makes the following File.AppendText calls start an
            // empty file. Each section opens and closes its own writer, so the file is not held
            // open between writes.
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);

            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = System.DateTime.Now.ToString();
                string inf_datum = "This is CollectER III Completeness report generated on " + inf_date;
                w.WriteLine(inf_datum);
            }


            #region NE Notation key
            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Completeness (Information on notation keys)- Sources and sinks not reported - estimated (NE)";
                w.WriteLine(inf_date);
            }
            // MID(Category_ID,1,1) takes the first character as the sector; for example, category
            // "1A2" gives sector "1". Grouping on category, source and year collapses several NE
            // activity rows for the same source and year into one report line.
            sql = string.Format("SELECT MID(b.Category_ID,1,1) AS Sector_ID,b.Category_ID,a.Source_ID,a.Coll_Year  " +
                "FROM ActivityRates a, Sources b WHERE a.Source_ID = b.Source_ID AND a.Notation_Key = '{0}' " +
                "GROUP BY b.Category_ID,a.Source_ID,a.Coll_Year ORDER BY b.Category_ID", "NE");
            
            cmd=new OleDbCommand(sql,target_DB);
			dr=cmd.ExecuteReader();
            while(dr.Read())
            {
                cat_name = dr["Sector_ID"].ToString();
                Category_ID = dr["Category_ID"].ToString();
                Source_ID = Convert.ToInt32(dr["Source_ID"]);
                int Year_ID = Convert.ToInt32(dr["Coll_Year"]);
                message = "Not estimated(NE)";
                // For sector "1", category "1A2", source 5 and year 2000, this writes "Not
                // estimated(NE) |  Sector:  | 1 |  Category :  | 1A2 | Source :5 Year:  2000".
                SaveToCompletness(message, " Sector: ", cat_name, " Category : ", Category_ID, "Source :" + Source_ID.ToString()+ " Year:  "+ Year_ID.ToString());

            }
            dr.Close();
            #endregion NE Notation key

            #region IE Notation key
            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Completeness (Information on notation keys)- Sources and sinks reported elsewhere(IE)";
                w.WriteLine(inf_date);
            }

            // Same query as the NE section, with 'IE' as the notation key.
            sql = string.Format("SELECT MID(b.Category_ID,1,1) AS Sector_ID,b.Category_ID,a.Source_ID,a.Coll_Year  " +
                "FROM ActivityRates a, Sources b WHERE a.Source_ID = b.Source_ID AND a.Notation_Key = '{0}' " +
                "GROUP BY b.Category_ID,a.Source_ID,a.Coll_Year ORDER BY b.Category_ID", "IE");

            cmd = new OleDbCommand(sql, target_DB);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                cat_name = dr["Sector_ID"].ToString();
                Category_ID = dr["Category_ID"].ToString();
                Source_ID = Convert.ToInt32(dr["Source_ID"]);
                int Year_ID = Convert.ToInt32(dr["Coll_Year"]);
                message = "Included elsewhere(IE)";
                SaveToCompletness(message, " Sector: ", cat_name, " Category : ", Category_ID, "Source :" + Source_ID.ToString() + " Year:  " + Year_ID.ToString());
            }
            dr.Close();
            #endregion IE Notation key

            #region Source categories that are not estimated and have no Sources defined for these categories

            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Source categories not estimated";
                w.WriteLine(inf_date);
            }

            // The correlated NOT EXISTS keeps categories flagged in both Src_def_flag and NFR_flag
            // that have no row at all in Sources.
            sql = string.Format("SELECT distinct(Category_ID), NFR_Name FROM SourceCategories a " +
                                " WHERE  a.Src_def_flag = true " +
                                " AND NFR_flag = true " +
                                "AND  NOT  EXISTS (SELECT Category_ID FROM Sources b WHERE a.Category_ID = b.Category_ID )");

            cmd = new OleDbCommand(sql, target_DB);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                
                Category_ID = dr["Category_ID"].ToString();
                cat_name = dr["NFR_Name"].ToString();
                message = "Not estimated";
                SaveToCompletness(message, " Category : ", Category_ID, " Name : ", cat_name, "");
              
            }

            dr.Close();
            #endregion Source categories that are not estimated and have no Sources defined for these categories

            #region Sources that have no Activity rates and are not notation keys

            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Sources - missing activity rates";
                w.WriteLine(inf_date);
            }
            // Lists sources that have no ActivityRates row whatever its notation key; sources that
            // have only NE or IE rows are not listed here.
            sql = string.Format("SELECT Source_ID, Category_ID FROM Sources a " +
                "WHERE  NOT EXISTS ( SELECT act_rate FROM ActivityRates b WHERE a.Source_ID = b.Source_ID)");

            cmd = new OleDbCommand(sql, target_DB);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                
                Category_ID = dr["Category_ID"].ToString();
                Source_ID = Convert.ToInt32(dr["Source_ID"]);
                message = "Missing activity rate";
                SaveToCompletness(message, "; Source   :", Source_ID.ToString(), "; Category :", Category_ID, "");
             
                

            }
            dr.Close();
            #endregion Sources that have no Activity rates and are not notation keys

            #region Sources that have Activity rates with NE and IE  notation keys

            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Sources - activity rates";
                w.WriteLine(inf_date);
            }
            // Lists every NE or IE activity row with its key and year, sorted by year and then
            // key. The same rows also appear in the two notation-key sections above, which are
            // sorted by category instead.
            sql = string.Format("SELECT a.Source_ID, Category_ID,b.Notation_Key,Coll_Year " +
                          "FROM Sources a, ActivityRates b WHERE  a.Source_ID = b.Source_ID AND (Notation_Key = '{0}' OR b.Notation_Key = '{1}') ORDER BY Coll_Year,Notation_Key", "NE", "IE");

            cmd = new OleDbCommand(sql, target_DB);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                Source_ID = Convert.ToInt32(dr["Source_ID"]);
                Category_ID = dr["Category_ID"].ToString();
                notation_key = dr["Notation_Key"].ToString();
                int Year_ID= Convert.ToInt32(dr["Coll_Year"]);
                message = "See notation key";
                
                SaveToCompletness(message, " Source :", Source_ID.ToString(), " Category :", Category_ID, notation_key+ "  "+ Year_ID.ToString());




            }
            dr.Close();
            #endregion Sources that have Activity rates with NE and IE  notation keys

            #region Sources that have no Technology selected or with selected Technology has not defined any emission factors

            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Sources - Emission Factors & Technologies";
                w.WriteLine(inf_date);
            }
            // The LEFT JOIN with COUNT(b.Technology_ID) counts only matched rows. A source with no
            // selected technology therefore appears with tech_pocet 0 instead of being dropped.
            sql = string.Format("SELECT a.Source_ID,COUNT(b.Technology_ID) AS tech_pocet FROM Sources a LEFT JOIN SelectTechnologies b " +
                                "ON a.Source_ID = b.Source_ID GROUP BY a.Source_ID");

            cmd = new OleDbCommand(sql, target_DB);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                
                Source_ID = Convert.ToInt32(dr["Source_ID"]);

                int sum_technology= Convert.ToInt32(dr["tech_pocet"]);
              
                

                if (sum_technology > 0)
                {
                    // Each technology selected for the source is checked for at least one
                    // EmissionFactors row. The outer reader dr stays open while cmd2 and cmd3 run
                    // on the same connection.
                    sql2 = string.Format("SELECT Technology_ID FROM SelectTechnologies WHERE Source_ID = {0}", Source_ID);
                    cmd2 = new OleDbCommand(sql2, target_DB);
                    dr2 = cmd2.ExecuteReader();
                    while (dr2.Read())
                    {

                        Technology_ID = Convert.ToInt32(dr2["Technology_ID"]);

                        sql3 = string.Format("SELECT COUNT(*) AS EF_POCET FROM EmissionFactors WHERE Technology_ID = {0}", Technology_ID);
                        cmd3 = new OleDbCommand(sql3, target_DB);
                        dr3 = cmd3.ExecuteReader();
                        // Starts at 0, so a count query that returns no row is treated as missing
                        // factors.
                        int pocet_ef = 0;

                        if (dr3.Read())
                        {
                            pocet_ef = Convert.ToInt32(dr3["EF_POCET"]);
                        }

                        if (pocet_ef == 0)
                        {
                            message = "Missing EFs";

                            SaveToCompletness(message, " Source :", Source_ID.ToString(), " Technology :", Technology_ID.ToString(),"");

                        }
                        dr3.Close();
                    }

                    dr2.Close();

                }
                else
                    Technology_ID = 0;

                // Technology_ID is 0 when the source has no selection. Otherwise it keeps the ID
                // last read in the inner loop, so this message is also written when that last
                // selected technology has ID 0.
                if (Technology_ID == 0)
                {

                    message = "No Technology Selected";
                    SaveToCompletness(message, " Source :", Source_ID.ToString(), "",  "", "");
                    
                }

              

            }

            dr.Close();
            #endregion Sources that have no Technology selected or with selected Technology has not defined any emission factors

            #region Sources that have Emission Factors with NE and NA  notation keys
            using (StreamWriter w = File.AppendText(path))
            {
                w.Flush();
                string inf_date = "Sources - Emission Factors & Technologies";
                w.WriteLine(inf_date);
            }
            // Joins sources to their selected technologies, emission factors and pollutants,
            // keeping factors whose key is NE or NA. DISTINCT drops repeated combinations.
            sql = string.Format("SELECT DISTINCT(b.Technology_ID),a.Source_ID,a.Category_ID,d.Pollutant_Abbreviation,c.Notation_Key " + 
                "FROM Sources a, SelectTechnologies b,EmissionFactors c, Pollutants d WHERE a.Source_ID = b.Source_ID AND b.Technology_ID = c.Technology_ID " +
                "AND d.Pollutant_ID = c.Pollutant_ID AND ( Notation_Key = 'NE' OR Notation_Key = 'NA')");

            cmd = new OleDbCommand(sql, target_DB);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {

                Source_ID = Convert.ToInt32(dr["Source_ID"]);
                Category_ID = dr["Category_ID"].ToString();
                Technology_ID = Convert.ToInt32(dr["Technology_ID"]);
                Pollutant_Abbreviation = dr["Pollutant_Abbreviation"].ToString();
                // notation_key changes only for a non-empty, non-null value; otherwise it keeps
                // the value from the previous row or section. The SQL filter already limits rows
                // to NE or NA.
                if (dr["Notation_Key"].ToString() != "")
                {
                    if (dr["Notation_Key"] != DBNull.Value)
                        {
                        notation_key = dr["Notation_Key"].ToString();
                    }
                }
                if (notation_key == "NE" || notation_key == "NA")
                {
                    message = "Emission factors NE or NA";
                    
                   
                    SaveToCompletness(message,"; Source   :",Source_ID.ToString()," "+Category_ID," Technology :"+ Technology_ID.ToString()+ " |  Pollutant : "+ Pollutant_Abbreviation, " EF Notation_Key "+ notation_key);  


                }




            }
            dr.Close();
            #endregion Sources that have Emission Factors with NE and NA  notation keys 

            this.Cursor = Cursors.Default;
            MessageBox.Show("Completenss Report of CollectER III database finished. Info see in completfile.txt", "", MessageBoxButtons.OK);

            // From here path holds only the directory; StartCompletness resets it to the full file
            // path on its next run.
            path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            // Process.Start launches Notepad on the report and returns without waiting for it to
            // close.
            System.Diagnostics.Process.Start("notepad.exe", path + "\\completfile.txt");
        }

        private void OnFinishCompletness(object sender, System.EventArgs e)
        {
            this.Close();
        }
        
        //******************************
        //******************************
        private bool SaveToCompletness(string message, string param1, string param2, string param3, string param4, string param5)
        {
            string fputs=null;

            // Opens and closes the file on every call. Exceptions from file I/O reach the caller;
            // otherwise the method returns true.
            using (StreamWriter w = File.AppendText(path))
            {
                // For message "Missing EFs", " Source :", "7", " Technology :", "3", "" this gives
                // "Missing EFs |  Source : | 7 |  Technology : | 3 | ".
                fputs = message + " | " + param1 + " | " + param2 + " | " + param3 + " | " + param4 + " | " + param5;
                w.Write(fputs);
                w.WriteLine();
              
            }
 
           
            return true;

        }

        #region InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal; components is not assigned in InitializeComponent.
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
            this.button1.Location = new System.Drawing.Point(42, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(201, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Start Completeness Report";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnStartCompletness);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(42, 41);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(201, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Close Completeness Report";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnFinishCompletness);
            // 
            // Completness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 75);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Completness";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Completeness";
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
    }
}
