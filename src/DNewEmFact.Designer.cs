namespace CollecterIII
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.OleDb;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinChart;

    public partial class DNewEmFact
    {
        /// <summary>
        ///  Class fields
        /// </summary>
        public int technology_id;      
        public bool fl_save = false;
        public bool fl_update = false;
        OleDbConnection conn = Globals.conn; // dbase connection
        int err_code;
        private DataSet dsUnitE;
        private DataSet dsNot;
        private Hashtable htInitVals;

        // Event handlers
        // ---------------------------------------------------------------
        // Main events
        // Called when form loaded
        private void OnLoad(object sender, System.EventArgs e)
        {
            OleDbCommand oleCmd = null;
            OleDbDataReader oleRd = null;
            string sql;
            string message;

            // Store initial field inputs for change tests. Field names must be unique over form
            htInitVals = new Hashtable();

            dsUnitE = new DataSet("UnitData");
            dsUnitE.Tables.Add("Units");
            dsUnitE.Tables[0].Columns.Add("unit_id", Type.GetType("System.Int32"));
            dsUnitE.Tables[0].Columns.Add("unit_Symbol", Type.GetType("System.String"));
            dsUnitE.Tables[0].Columns.Add("unit_Name", Type.GetType("System.String"));
            dsUnitE.Tables[0].Columns.Add("emission_Unit", Type.GetType("System.Boolean"));

            dsNot = new DataSet("NotationKeys");
            dsNot.Tables.Add("NotationKeys");
            dsNot.Tables[0].Columns.Add("Notation_key", Type.GetType("System.String"));
            dsNot.Tables[0].Columns.Add("Explanation", Type.GetType("System.String"));
            notationCombo.DataSource = dsNot;
            notationCombo.DisplayLayout.Bands[0].Columns[0].Header.Caption = "Notation Keys";

            try
            {
                sql = string.Format("SELECT a.technology_code,a.technology_name,b.unit_symbol FROM "
                + "Technologies a,Units b WHERE a.activity_unit=b.unit_id AND a.technology_id={0}", technology_id);
                oleCmd = new OleDbCommand(sql, conn);
                oleRd = oleCmd.ExecuteReader();

                if (oleRd.Read())
                {
                    technology_code.Text = oleRd["technology_code"].ToString();
                    technology_name.Text = oleRd["technology_name"].ToString();
                    unitA.Text = oleRd["unit_symbol"].ToString();
                }
                oleRd.Close();

                // Init unit table forcombo
                DataRow dsRow = null;
                sql = string.Format("SELECT unit_id,unit_Symbol,unit_Name,emission_Unit FROM Units ORDER BY unit_id");
                oleCmd = new OleDbCommand(sql, conn);
                oleRd = oleCmd.ExecuteReader();

                while (oleRd.Read())
                {
                    int unit_id = (int)oleRd["unit_id"];
                    string unit_Symbol = oleRd["unit_Symbol"].ToString();
                    string unit_Name = oleRd["unit_Name"].ToString();
                    bool emission_Unit = (bool)oleRd["emission_Unit"];

                    dsRow = dsUnitE.Tables["Units"].NewRow();
                    dsRow["unit_id"] = unit_id;
                    dsRow["unit_Symbol"] = unit_Symbol;
                    dsRow["unit_Name"] = unit_Name;
                    dsRow["emission_Unit"] = emission_Unit;
                    dsUnitE.Tables["Units"].Rows.Add(dsRow);
                }
                oleRd.Close();

                unitECombo.DataSource = dsUnitE;
                unitECombo.ValueMember = "unit_id";
                unitECombo.DisplayMember = "unit_Symbol";

                // Apply emission unit filter
                unitECombo.Rows.ColumnFilters["emission_Unit"].FilterConditions.Add(FilterComparisionOperator.Equals, "true");

                // Add notation keys
                sql = "SELECT notation_key,explanation FROM NotationKeys WHERE ef_flag=Yes ORDER BY notation_key";
                oleCmd = new OleDbCommand(sql, conn);
                oleRd = oleCmd.ExecuteReader();

                while (oleRd.Read())
                {
                    string ckey = oleRd[0].ToString();
                    string cexpl = oleRd[1].ToString();

                    dsRow = dsNot.Tables[0].NewRow();
                    dsRow["Notation_key"] = ckey;
                    dsRow["Explanation"] = cexpl;
                    dsNot.Tables[0].Rows.Add(dsRow);
                }
                oleRd.Close();

                notationCombo.Value = "none";
            }
            catch (Exception caught)
            {
                message = caught.Message;
                MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
                return;
            }

            if (fl_update)
            {
                this.Text = "Edit Emission Factor";
                btnSelPollut.Enabled = false;
                ReadPoll();
                try
                {
                    sql = string.Format("SELECT em_fact,emission_unit,notation_key,comment,err_code FROM "
                    + "EmissionFactors WHERE technology_id={0} AND pollutant_id=?", technology_id);
                    oleCmd = new OleDbCommand(sql, conn);
                    oleCmd.Parameters.AddWithValue("?", pollutant_id.Text);
                    oleRd = oleCmd.ExecuteReader();

                    if (oleRd.Read())
                    {
                        em_fact.Text = oleRd["em_fact"].ToString();
                        unitECombo.Value = (int)oleRd["emission_unit"];
                        notationCombo.Value = oleRd["notation_key"].ToString();
                        comment.Text = oleRd["comment"].ToString();                        
                        err_code = (int)oleRd["err_code"];
                    }
                    oleRd.Close();
                    errText.Text = "";  
                    if (err_code > 0)
                    {
                        sql = string.Format("SELECT err_text FROM Err_table WHERE err_code={0}", err_code);
                        oleCmd = new OleDbCommand(sql, conn);
                        oleRd = oleCmd.ExecuteReader();

                        while (oleRd.Read())
                        {
                            errText.Text = oleRd["err_text"].ToString();
                        }
                        oleRd.Close();
                    }
                }
                catch (Exception caught)
                {
                    message = caught.Message;
                    MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
                    return;
                }
            }

            // Store initial field inputs for fl_change tests. All fields should be storable.
            foreach (Control ctl in this.Controls)
            {
                string ctype = ctl.GetType().ToString();
                if (ctype == "System.Windows.Forms.TextBox" || ctype == "Infragistics.Win.UltraWinGrid.UltraCombo")
                {
                    htInitVals[ctl.Name] = ctl.Text;
                }
            }
        }

        // Selects pollutant
        private void SelectPoll(object sender, System.EventArgs e)
        {
            DSelPoll dSelPollForm = new DSelPoll();
            dSelPollForm.ShowDialog();

            if (dSelPollForm.pollutant_idX != "")
            {
                this.pollutant_id.Text = dSelPollForm.pollutant_idX;
                ReadPoll();
            }
        }

        // Read pollutant name and abbreviation
        private void ReadPoll()
        {
            OleDbCommand oleCmd = null;
            OleDbDataReader oleRd = null;

            try
            {
                string sql = "SELECT pollutant_Abbreviation ,pollutant_Name,pol_level FROM Pollutants WHERE"
                + " pollutant_id=?";
                oleCmd = new OleDbCommand(sql, conn);
                oleCmd.Parameters.AddWithValue("?", pollutant_id.Text);
                oleRd = oleCmd.ExecuteReader();

                if (oleRd.Read())
                {
                    pollutant_Abbreviation.Text = oleRd["pollutant_Abbreviation"].ToString();
                    pollutant_Name.Text = oleRd["pollutant_Name"].ToString();
                }
                oleRd.Close();
            }
            catch (Exception caught)
            {
                if (oleRd != null)
                {
                    if (!oleRd.IsClosed) oleRd.Close();
                }

                string message = caught.Message;
                MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
            }
            return;
        }

        // Save values to dbase
        private void OnSave(object sender, System.EventArgs e)
        {
            Save();
        }

        // Save data
        private bool Save()
        {
            OleDbCommand oleCmd = null;
            OleDbDataReader oleRd = null;
            int rCount;
            double value;

            if (pollutant_id.Text == "")
            {
                MessageBox.Show("Select pollutant.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            if (!double.TryParse(em_fact.Text, out value))
            {
                MessageBox.Show("Bad value for factor.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            if (unitECombo.Value == null)
            {
                MessageBox.Show("Select emission unit.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            string emf = Globals.Format(value);

            if (!fl_update)
            {
                // Check for existing record
                try
                {
                    string sql = string.Format("SELECT COUNT(*) FROM EmissionFactors WHERE technology_id={0} AND "
                    + "pollutant_id=?", technology_id);
                    oleCmd = new OleDbCommand(sql, conn);
                    oleCmd.Parameters.AddWithValue("?", pollutant_id.Text);
                    oleRd = oleCmd.ExecuteReader();
                    oleRd.Read();
                    rCount = (int)oleRd[0];
                    oleRd.Close();

                    if (rCount > 0)
                    {
                        MessageBox.Show("Em. factor already exists.", "Collecter", MessageBoxButtons.OK);
                        return false;
                    }
                    if (notationCombo.Value == null)
                    {
                        MessageBox.Show("Select notation key.", "Collecter", MessageBoxButtons.OK);
                        return false;
                    }
                    string nk = (string)(notationCombo.Value);

                    // Default error update
                    sql = string.Format("INSERT INTO EmissionFactors(technology_id, pollutant_id,em_fact,emission_unit,"
                    + "notation_key,comment,err_code) VALUES({0},?,{1},?,?,?,0)",
                        technology_id, emf);

                    oleCmd = new OleDbCommand(sql, conn);
                    oleCmd.Parameters.AddWithValue("?", pollutant_id.Text);
                    oleCmd.Parameters.AddWithValue("?", Convert.ToString(unitECombo.Value));
                    oleCmd.Parameters.AddWithValue("?", nk ?? "");
                    oleCmd.Parameters.AddWithValue("?", comment.Text);
                    oleCmd.ExecuteNonQuery();
                }
                catch (Exception caught)
                {
                    string message = caught.Message;
                    MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
                    return false;
                }
            }
            else  // Update table
            {
                string nk = (string)(notationCombo.Value);
                // Error code to zero if value has been changed from code 1XX
                try
                {
                    if (err_code < 100) err_code = 0;

                    // Default error update
                    string sql = string.Format("UPDATE EmissionFactors SET em_fact={1},emission_unit=?,"
                    + "notation_key=?,comment=?,err_code={2} WHERE technology_id={0} AND pollutant_id=?",
                        technology_id, emf, err_code);
                    oleCmd = new OleDbCommand(sql, conn);
                    oleCmd.Parameters.AddWithValue("?", Convert.ToString(unitECombo.Value));
                    oleCmd.Parameters.AddWithValue("?", nk ?? "");
                    oleCmd.Parameters.AddWithValue("?", comment.Text);
                    oleCmd.Parameters.AddWithValue("?", pollutant_id.Text);
                    oleCmd.ExecuteNonQuery();
                }
                catch (Exception caught)
                {
                    string message = caught.Message;
                    MessageBox.Show(message, "Collecter", MessageBoxButtons.OK);
                    return false;
                }
            }

            fl_save = true;
            this.Close();
            return true;
        }

        private void DNewEmFact_FormClosing(object sender, FormClosingEventArgs e)
        {
            string cvalue;
            bool fl_change = false;

            foreach (Control ctl in this.Controls)
            {
                string ctype = ctl.GetType().ToString();
                if (ctype == "System.Windows.Forms.TextBox" || ctype == "Infragistics.Win.UltraWinGrid.UltraCombo")
                {
                    cvalue = (string)htInitVals[ctl.Name];
                    if (cvalue == null) cvalue = "";
                    if (cvalue != ctl.Text) fl_change = true;
                }
            }

            if (!fl_change) return;

            if (!fl_save &&
               MessageBox.Show("Do you want to close without saving?", "Collecter",
               MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        // Close form
        private void OnCancel(object sender, System.EventArgs e)
        {
            this.Close();
        }
        // Event handlers end
    }
}
