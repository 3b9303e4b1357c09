/*
 * Links a technology to an emission source for a collection year in SelectTechnologies, or edits
 * an existing link. The caller sets source_id, year, technology_id and the mode flags before
 * showing the dialog. OnLoad fills the source's id and name boxes and the year list, loads the
 * technology through ReadTechnol in edit or new-year mode, then records every text box and combo
 * value in htInitVals. Save validates the input, writes one row, sets fl_save and closes. The
 * closing handler compares the controls against htInitVals to ask before discarding edits, and
 * every query runs on the shared Globals.conn.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CollecterIII
{
    public partial class DNewSelectTechnology : Form
    {
        /// <summary>
        /// Set true only after a successful insert or update; the caller reads it afterwards, and
        /// it also stops the closing handler from asking about unsaved changes.
        /// </summary>
        public bool fl_save;
        /// <summary>
        /// When true the dialog edits the row keyed by source_id, year and technology_id: year and
        /// technology are locked, and Save issues an UPDATE instead of an INSERT.
        /// </summary>
        public bool fl_update;
        /// <summary>
        /// When true the technology is preset and its picker disabled, but the year stays
        /// selectable, so Save inserts the same technology under the chosen year.
        /// </summary>
        public bool fl_newyear;
        /// <summary>
        /// Initial combo value in edit and new-year modes; in edit mode also the coll_year of the
        /// row that is read.
        /// </summary>
        public int year;
        public int source_id;
        public int technology_id;
        System.Data.OleDb.OleDbConnection conn = Globals.conn;
        /// <summary>
        /// Maps control name to its Text at the end of OnLoad; it stays null if loading returns
        /// early, and the closing handler then skips its prompt.
        /// </summary>
        private System.Collections.Hashtable htInitVals;
        private int oldYear;
        private string Iyear = "";

        public DNewSelectTechnology()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
           
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            DataSet dsYears = null;
            DataRow myRow = null;

            int iYear;

            // The combo is bound to a single Int32 column, so its Value is a boxed int that Save
            // casts directly.
            dsYears = new DataSet("Years");
            dsYears.Tables.Add("Years");
            dsYears.Tables[0].Columns.Add("Year", System.Type.GetType("System.Int32"));
            yearCombo.DataSource = dsYears;

            String sql;

            // Default fraction; edit mode overwrites it with the stored value.
            fraction.Text = "1";

            try
            {
                sql = String.Format("SELECT location_id,category_id,detail_id,fuel_id FROM Sources WHERE source_id={0}", source_id);
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                // The result of Read is not checked; a missing source row makes the indexer throw,
                // and the catch below ends loading.
                dr.Read();
                location_id.Text = dr["location_id"].ToString();
                category_id.Text = dr["category_id"].ToString();
                detail_id.Text = dr["detail_id"].ToString();
                fuel_id.Text = dr["fuel_id"].ToString();
                dr.Close();

                sql = "SELECT location_name FROM Locations WHERE location_id=?";
                cmd = new OleDbCommand(sql, conn);
                // OleDb binds "?" placeholders by position, so the parameter name is only a label;
                // the id is passed as the box's text.
                cmd.Parameters.AddWithValue("@location_id", location_id.Text);
                dr = cmd.ExecuteReader();
                location_name.Text = "";
                if (dr.Read())
                {
                    location_name.Text = dr[0].ToString();
                }
                dr.Close();

                sql = "SELECT NFR_name,CRF_name,category_level FROM SourceCategories WHERE category_id =?";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@category_id", category_id.Text);
                dr = cmd.ExecuteReader();
                category_name.Text = "";
                if (dr.Read())
                {
                    String strNFR = dr[0].ToString();
                    String strCRF = dr[1].ToString();
                    // Shows the CRF name followed by the NFR name, e.g. CRF "X" and NFR "Y" give
                    // "X (Y)".
                    category_name.Text = strCRF + " (" + strNFR + ")";
                }
                dr.Close();

                sql = "SELECT detail_name FROM SourceDetails WHERE detail_id =?";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
                dr = cmd.ExecuteReader();
                detail_name.Text = "";
                if (dr.Read())
                {
                    detail_name.Text = dr[0].ToString();
                }
                dr.Close();

                sql = "SELECT fuel_name FROM Fuels WHERE fuel_id =?";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@fuel_id", fuel_id.Text);
                dr = cmd.ExecuteReader();
                fuel_name.Text = "";
                if (dr.Read())
                {
                    fuel_name.Text = dr[0].ToString();
                }
                dr.Close();

                // Descending order puts the newest year first in the list.
                sql = "SELECT coll_year FROM Years ORDER BY coll_year DESC";
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The cast requires the provider to return coll_year as Int32.
                    iYear = (int)(dr[0]);
                    myRow = dsYears.Tables[0].NewRow();
                    myRow["Year"] = iYear;
                    dsYears.Tables[0].Rows.Add(myRow);

                }
                dr.Close();


            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                System.Windows.Forms.MessageBox.Show(msg, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                // Returning here skips the mode setup and the snapshot below.
                return;
            }

            if (fl_newyear)
            {
                btnSelTechnol.Enabled = false;
                ReadTechnol();
                yearCombo.Value = year;
            }

            // Edit mode locks the key fields so the UPDATE in Save targets the same row that is
            // read here.
            if (fl_update)
            {
                this.Text = "Edit technology";
                yearCombo.ReadOnly = true;
                yearCombo.TabStop = false;
                btnSelTechnol.Enabled = false;
                yearCombo.Value = year;

                ReadTechnol();


                try
                {
                    sql = String.Format("SELECT fraction,comment FROM SelectTechnologies WHERE source_id={0} AND coll_year={1} AND technology_id={2}",
                                        source_id, year, technology_id);
                    cmd = new OleDbCommand(sql, conn);
                    dr = cmd.ExecuteReader();
                    dr.Read();
                    // The fraction column must come back as Double for this cast.
                    Double dbFrac = (Double)(dr["fraction"]);
                    comment.Text = dr["comment"].ToString();
                    // Formats with the current culture, matching the culture used by
                    // double.TryParse in Save.
                    fraction.Text = String.Format("{0}",dbFrac);
                    dr.Close();
                }
                catch (Exception ex)
                {
                    String msg = ex.Message;
                    System.Windows.Forms.MessageBox.Show(msg, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
            }
            

            // The snapshot is taken after every box is filled, so prefilled values do not count as
            // user edits.
            htInitVals = new System.Collections.Hashtable();

            Control ctrl;
            String strType;

            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                ctrl = (Control)control;
                strType = ctrl.GetType().ToString();
                // Exact type-name comparison: labels, buttons and any subclass of these types are
                // ignored.
                if (strType == "System.Windows.Forms.TextBox" || strType == "Infragistics.Win.UltraWinGrid.UltraCombo")
                    htInitVals[ctrl.Name] = ctrl.Text;
            }
            



        }

        private void OnSave(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Returns true only after a row is written; each failed check shows a message and leaves
        /// the dialog open.
        /// </summary>
        private Boolean Save()
        {
            int iYear;
            double dbFr;
            String strF;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;



            if (technology_code.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Insert technology code.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            if (yearCombo.Value == null)
            {
                System.Windows.Forms.MessageBox.Show("Select Year.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            // Safe to cast because the year column is bound as Int32 and null was rejected above.
            iYear = (int)yearCombo.Value;

            if (fraction.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Insert fraction.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }

            if (!double.TryParse(fraction.Text, out dbFr))
            {
                System.Windows.Forms.MessageBox.Show("Bad value for fraction.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }


            // Inclusive range: 0 and 1 are accepted, while 1.5 or -0.1 are rejected.
            if (dbFr < 0 || dbFr > 1)
            {
                System.Windows.Forms.MessageBox.Show("Fraction must be in 0-1 interval.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
           }
           
            // The fraction is embedded in the SQL text as strF, while the comment is passed as a
            // parameter.
            strF = Globals.Format(dbFr);
            
            
            String sql;

            

           

           
            if (!fl_update)  //  NEW
            {

                try
                {
                    // Checks for an existing row with the same source, year and technology, so a
                    // duplicate gets a message instead of a failed INSERT.
                    sql = String.Format("SELECT COUNT(*) FROM SelectTechnologies WHERE " +
                        " source_id={0} AND coll_year={1} AND technology_id={2}",source_id,iYear,technology_id);

                    cmd = new OleDbCommand(sql, conn);
                    dr = cmd.ExecuteReader();
                    dr.Read();
                    // The cast requires COUNT(*) to be returned as Int32.
                    int iCount = (int)dr[0];
                    dr.Close();
                    if (iCount > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Technology already exists.", "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    String msg = ex.Message;
                    System.Windows.Forms.MessageBox.Show(msg, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }

                try
                {
                    sql = String.Format("INSERT INTO SelectTechnologies(source_id,coll_year,technology_id,fraction,comment)" +
                        " VALUES({0},{1},{2},{3},?)", source_id, iYear, technology_id, strF);

                    cmd = new OleDbCommand(sql, conn);
                    // Fills the single "?" in the statement, which is the comment.
                    cmd.Parameters.AddWithValue("@comment", comment.Text);
                    cmd.ExecuteNonQuery();



                }
                catch (Exception ex)
                {
                    String msg = ex.Message;
                    System.Windows.Forms.MessageBox.Show(msg, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }


            }
            else
            {
                try
                {
                    // Placeholders are numbered in argument order, so {3} is strF even though it
                    // appears first in the text.
                    sql = String.Format("UPDATE SelectTechnologies SET fraction={3},comment=? WHERE source_id={0} AND coll_year={1} AND technology_id={2}",
                                                      source_id, iYear, technology_id, strF);

                    cmd = new OleDbCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@comment", comment.Text);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    String msg = ex.Message;
                    System.Windows.Forms.MessageBox.Show(msg, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }

            }


            // Set before Close so the FormClosing handler, which Close triggers, skips the
            // unsaved-changes prompt.
            fl_save = true;

            Close();
            return true;


        }

       

        /// <summary>
        /// Runs on every close, including Cancel, Save and the window's close button, and prompts
        /// only if some snapshot value differs from the current text.
        /// </summary>
        private void DNewTechnology_FormClosing(object sender, FormClosingEventArgs e)
        {

            Boolean flEdit = false;

            if (htInitVals == null)
                return;

            Control ctrl;
            String strType, strVal;

            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                ctrl = (Control)control;
                strType = ctrl.GetType().ToString();
                if (strType == "System.Windows.Forms.TextBox" || strType == "Infragistics.Win.UltraWinGrid.UltraCombo")
                {
                    // A control missing from the snapshot is treated as having started empty.
                    strVal = (String)htInitVals[ctrl.Name];
                    if (strVal == null)
                        strVal = "";
                    if (strVal != ctrl.Text)
                        flEdit = true;
                }
            }

            if (!flEdit)
                return;

            if (!fl_save)
                if (System.Windows.Forms.MessageBox.Show("Do you want to close without saving?", "Collecter",
                    System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    // Cancelling keeps the dialog open with the user's edits intact.
                    e.Cancel = true;
                }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close();
        }

        private void OnSelTechnol(object sender, EventArgs e)
        {
            // The picker reports a negative technology_idX when nothing was chosen, which leaves
            // the current technology unchanged.
            PTechnol p = new PTechnol();
            p.ShowDialog();
            if (p.technology_idX < 0)
                return;
            technology_id = p.technology_idX;



            // Refreshes the code and name boxes; since they are in the snapshot, a new choice
            // counts as an edit when closing.
            ReadTechnol();

        }

        /// <summary>
        /// Fills the code and name for technology_id; if no row matches, both boxes keep their
        /// previous text.
        /// </summary>
        private void ReadTechnol()
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
           


            try
            {
                String sql = String.Format("SELECT technology_code,technology_name FROM Technologies WHERE technology_id={0}", technology_id);

                   
                cmd = new OleDbCommand(sql, conn);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    technology_code.Text = dr["technology_code"].ToString();
                    technology_name.Text = dr["technology_name"].ToString();
                   
                }
                dr.Close();

                 
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                System.Windows.Forms.MessageBox.Show(msg, "Collecter", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
        }


       
    }
}
