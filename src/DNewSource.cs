/*
 * Runs a dialog that picks a location, sector, detail and fuel from four trees, plus a unit, and
 * inserts or updates one row of the Sources table with them. OnLoad fills the trees and the unit
 * list first. When fl_from or fl_update is set, it then reads the row for source_id and fills the
 * fields. Finally it records each text field's value so DNewSource_FormClosing can ask before
 * edits are discarded. Activating a tree node copies its key into the matching id box and looks up
 * its names. Save validates and writes, sets fl_save and closes; source_id, the flags and
 * par_source are public and are read here, so they must be set before the form loads.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;


namespace CollecterIII
{
    public partial class DNewSource : Form
    {
        //--------------------------------------------------------
        OleDbConnection conn =Globals.conn;
        /// <summary>
        /// Id of the Sources row being edited, or -1 for none. OnLoad reads the row with this id
        /// when fl_from or fl_update is set. Save excludes it from the duplicate check and targets
        /// it in the UPDATE.
        /// </summary>
        public int source_id=-1;
        /// <summary>
        /// Holds the in-memory Units table that unitCombo is bound to.
        /// </summary>
        DataSet ds;
        /// <summary>
        /// When true, OnLoad copies an existing row's values into the form and then resets
        /// source_id to -1, so Save inserts them as a new row instead of updating.
        /// </summary>
        public bool fl_from;
        /// <summary>
        /// Makes Save run an UPDATE of source_id instead of an INSERT, and makes OnLoad keep
        /// source_id after reading the row.
        /// </summary>
        public bool fl_update;
        /// <summary>
        /// Starts false. Save sets it just before closing the form, so the unsaved-changes prompt
        /// in DNewSource_FormClosing is skipped after a successful write.
        /// </summary>
        public bool fl_save;
        /// <summary>
        /// Receives the Add, Edit and Delete requests from the Locations tree's context menu, so it
        /// must be set before that menu is used.
        /// </summary>
        public Sources par_source;
        /// <summary>
        /// Error code read from the loaded row; it stays 0 for a new source. Save clears values
        /// below 100 and writes the value back only on update.
        /// </summary>
        int err_code;

        /// <summary>
        /// Maps each control name to the Text it held when OnLoad finished; DNewSource_FormClosing
        /// compares against it.
        /// </summary>
        Hashtable htInitVals;

        //---------------------------------------------------------
        public DNewSource()
        {
            InitializeComponent();
        }
        //--------------------------------------------------------
        private void OnLoad(object sender, EventArgs e)
        {
            OleDbCommand olecmd = null;
            OleDbDataReader reader = null;
            // Created before anything can fail, so DNewSource_FormClosing can always index it. If
            // loading returns early it stays empty, and every field is then compared against an
            // empty string.
            htInitVals = new Hashtable();
            // The trees are filled before the unit and source queries. A failure in LoadTrees
            // shows its own message, and loading continues here.
            this.LoadTrees();
            string com;

            try
            {
                // Builds an in-memory copy of the Units table row by row, so the combo gets typed
                // columns, including the emission_Unit column used by the filter below.
                ds = new DataSet("UnitData");
                
                ds.Tables.Add("Units");
                ds.Tables["Units"].Columns.Add("unit_id", System.Type.GetType("System.Int32"));
                ds.Tables["Units"].Columns.Add("unit_Symbol", System.Type.GetType("System.String"));
                ds.Tables["Units"].Columns.Add("unit_Name", System.Type.GetType("System.String"));
                ds.Tables["Units"].Columns.Add("emission_Unit", System.Type.GetType("System.Boolean"));

                DataRow dr = null;
                
                com = "SELECT unit_id,unit_Symbol,unit_Name,emission_Unit FROM Units ORDER BY unit_id";
                // conn comes from Globals and must already be open. Every command in this form
                // runs on it, one reader at a time.
                olecmd = new OleDbCommand(com, conn);
                reader = olecmd.ExecuteReader();
                while (reader.Read())
                {
                    // Direct casts expect non-null int and bool values; a null throws and ends
                    // loading through the catch.
                    int un_id = (int)reader["unit_id"];
                    string unit_sy = reader["unit_Symbol"].ToString();
                    string un_name = reader["unit_Name"].ToString();
                    bool em_un = (bool)reader["emission_Unit"];
                    dr = ds.Tables["Units"].NewRow();
                    dr["unit_id"] = un_id;
                    dr["unit_Symbol"] = unit_sy;
                    dr["unit_Name"] = un_name;
                    dr["emission_Unit"] = em_un;
                    ds.Tables["Units"].Rows.Add(dr);
                }
                reader.Close();

                // The combo shows the DataSet's only table. ValueMember makes the combo's Value
                // the unit_id, which OnLoad sets and Save writes.
                this.unitCombo.DataSource = (object)this.ds;
                this.unitCombo.ValueMember = "unit_id";
                this.unitCombo.DisplayMember = "unit_Symbol";

                // Keeps only rows whose emission_Unit is false, so emission units cannot be picked
                // in this dialog.
                this.unitCombo.Rows.ColumnFilters["emission_Unit"].FilterConditions.Add(FilterComparisionOperator.Equals, "false");
            }
            catch (Exception eq)
            {
                // Closes a reader left open by a failed read, so later commands on conn do not
                // meet an open reader.
                if (reader != null && reader.IsClosed == false) reader.Close();
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
                return;
            }    
            
            // Copy (fl_from) and edit (fl_update) both start from the stored row; a plain new
            // source skips this block and opens with empty fields.
            if (fl_from || fl_update)
            {
                try
                {
                    com = string.Format("SELECT location_id,category_id,detail_id,fuel_id,unit_id,comment,err_code FROM Sources WHERE source_id={0}", this.source_id);
                    olecmd = new OleDbCommand(com, conn);
                    reader = olecmd.ExecuteReader();
                    int un_id = 0;
                    // If no row has this source_id, the id boxes stay as they were and un_id stays
                    // 0.
                    if (reader.Read())
                    {
                        this.location_id.Text = reader["location_id"].ToString();
                        this.category_id.Text = reader["category_id"].ToString();
                        this.detail_id.Text = reader["detail_id"].ToString();
                        this.fuel_id.Text = reader["fuel_id"].ToString();
                        un_id = (int)reader["unit_id"];
                        this.comment.Text = reader["comment"].ToString();
                        err_code = (int)reader["err_code"];
                        
                        
                    }
                    reader.Close();
                    errText.Text = "";
                    // The error text is looked up only for a positive code; if several rows match,
                    // the last one read is shown.
                    if (err_code > 0)
                    {
                        com = string.Format("SELECT err_text FROM Err_table WHERE err_code={0}", err_code );
                        olecmd = new OleDbCommand(com, conn);
                        reader = olecmd.ExecuteReader();
                        while (reader.Read())
                        {
                            errText.Text = reader["err_text"].ToString();
                        }
                        reader.Close();
                    }

                    // For a copy, dropping the id makes Save insert. The duplicate check then no
                    // longer excludes the copied row, so saving with all four ids unchanged is
                    // refused as an existing source.
                    if (fl_update == false)  this.source_id = -1;
                                         
                    
                    // Names are looked up by the ids now in the boxes. Each reader is closed
                    // before the next command, since all of them share conn.
                    com = "SELECT location_name FROM Locations WHERE location_id=?";
                    olecmd = new OleDbCommand(com, conn);
                    olecmd.Parameters.AddWithValue("@location_id", this.location_id.Text);
                    reader = olecmd.ExecuteReader();
                    location_name.Text = "";
                    if (reader.Read())
                    {
                        location_name.Text = reader[0].ToString();
                    }
                    reader.Close();

                    // Fills the NFR and CRF names and the combustion box, which Save checks
                    // against the chosen fuel.
                    com = "SELECT NFR_name,CRF_name,category_level,combustion_flag FROM SourceCategories WHERE category_id =?";
                    olecmd = new OleDbCommand(com, conn);
                    olecmd.Parameters.AddWithValue("@category_id", this.category_id.Text);
                    reader = olecmd.ExecuteReader();
                    crf_name.Text = "";
                    if (reader.Read())
                    {
                        string cr_name = reader[1].ToString();
                        string nfr_nam  = reader[0].ToString();
                        nfr_name.Text = nfr_nam;
                        crf_name.Text = cr_name;
                        this.combustion_flag.Checked = (bool)reader["combustion_flag"];
                        
                    }
                    reader.Close();

                    com = "SELECT detail_name FROM SourceDetails WHERE detail_id =?";
                    olecmd = new OleDbCommand(com, conn);
                    olecmd.Parameters.AddWithValue("@detail_id", this.detail_id.Text);
                    reader = olecmd.ExecuteReader();
                    detail_name.Text = "";
                    if (reader.Read())
                    {
                        detail_name.Text = reader[0].ToString();
                    }
                    reader.Close();

                    com = "SELECT fuel_name FROM Fuels WHERE fuel_id =?";
                    olecmd = new OleDbCommand(com, conn);
                    olecmd.Parameters.AddWithValue("@fuel_id", this.fuel_id.Text);
                    reader = olecmd.ExecuteReader();
                    this.fuel_name.Text = "";
                    if (reader.Read())
                    {
                        fuel_name.Text = reader[0].ToString();
                    }
                    reader.Close();

                    // Set after the combo is bound so the value can match a unit_id row; it is set
                    // even when un_id stayed 0.
                    this.unitCombo.Value = un_id;
                }
                catch (Exception eq)
                {
                    if (reader != null && reader.IsClosed == false) reader.Close();
                    string smess = eq.Message;
                    MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
                    return;
                }    
            }

            // Snapshots only controls placed directly on the form whose exact type is TextBox or
            // UltraCombo. The read-only id and name boxes are included, so changing a tree
            // selection also counts as an edit.
            foreach (Control c in this.Controls)
            {
                string com1 = c.GetType().ToString();
                if (com1 == "System.Windows.Forms.TextBox" || com1 == "Infragistics.Win.UltraWinGrid.UltraCombo")
                {
                    htInitVals[c.Name] = c.Text;
                }

            }

        }
        //---------------------------------------------------
        private void LoadTrees()
        {
            OleDbCommand olecmd = null;
            OleDbDataReader reader = null;
            // Clears all four trees so they are rebuilt from scratch. Each tree then gets one root
            // node whose key is an empty string.
            this.ultraTree1.ResetNodes();
            this.ultraTree2.ResetNodes();
            this.ultraTree3.ResetNodes();
            this.ultraTree4.ResetNodes();
            try
            {
                int level;
                string command = "SELECT location_id,location_name,location_level FROM Locations ORDER BY location_id";
                olecmd = new OleDbCommand(command, conn);
                reader = olecmd.ExecuteReader();
                UltraTreeNode nd = null;
                UltraTreeNode nd1 = null;
                // alNode holds the latest node added at each depth, with index 0 as the tree's
                // root. A row at stored level L becomes depth L+1 and is attached to the latest
                // node at depth L. The code relies on each ORDER BY on the id listing every parent
                // before its children.
                ArrayList alNode = new ArrayList();
                // Eight slots allow stored levels 0 to 6. A level of 7 or more, or below 0,
                // throws; the catch reports it and the remaining trees are left unfilled.
                for (int i = 0; i < 8; i++) alNode.Add(null);

                nd = this.ultraTree1.Nodes.Add("", "Locations");
                alNode[0] = nd;
                while (reader.Read())
                {
                    string loc_id = reader["location_id"].ToString();
                    string loc_name = reader["location_name"].ToString();
                    // Example: a location at level 0 gets depth 1 and hangs under the root. A
                    // following row at level 1 gets depth 2 and hangs under that location, until
                    // another level-0 row replaces alNode[1].
                    level = (int)reader["location_level"] + 1;
                    nd = (UltraTreeNode)alNode[level - 1];
                    // The node key is the bare id, which the AfterActivate handlers copy into the
                    // id box; the node text shows the id and the name.
                    nd1 = nd.Nodes.Add(loc_id, loc_id + "-" + loc_name);
                    alNode[level] = nd1;

                }
                reader.Close();
                this.ultraTree1.Nodes[0].Expanded = true;
                             
                
                command = "SELECT category_id,NFR_name,CRF_name,category_level,combustion_flag FROM SourceCategories ORDER BY category_id";
                olecmd = new OleDbCommand(command, conn);
                reader = olecmd.ExecuteReader();
                nd = this.ultraTree2.Nodes.Add("", "Categories");
                alNode[0] = nd;
                while (reader.Read())
                {
                    string cat_id = reader["category_id"].ToString();
                    // A category whose id is xxx is left out of the tree.
                    if (cat_id == "xxx") continue;
                    string cat_name = reader["NFR_name"].ToString() + " (" + reader["CRF_name"].ToString() + ")";
                    level = (int)reader["category_level"] + 1;
                    bool com = (bool)reader["combustion_flag"];
                    nd = (UltraTreeNode)alNode[level - 1];
                    nd1 = nd.Nodes.Add(cat_id, cat_id + "-" + cat_name);
                    // Picks an index into imageList: 0 by default, 1 for combustion categories,
                    // then each matching id prefix overrides it, so the last match wins. Example:
                    // 1.A.3.b.i with combustion true becomes 1 and then 11, and 4.B.05 becomes 26.
                    // The Length guards keep Substring from throwing on short ids.
                    int img = 0;
                    if (com) img = 1;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "2.C") img = 3;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "2.B") img = 5;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "2.A") img = 8;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "3.A") img = 25;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "3.B") img = 5;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "3.C") img = 5;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "4.C") img = 28;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "1.B") img = 6;
                    if (cat_id.Length > 3 && cat_id.Substring(0, 4) == "11.B") img = 21;
                    if (cat_id.Length > 3 && cat_id.Substring(0, 4) == "11.A") img = 9;
                    if (cat_id.Length > 6 && cat_id.Substring(0, 7) == "1.A.3.b") img = 11;
                    if (cat_id.Length > 6 && cat_id.Substring(0, 7) == "1.A.3.a") img = 10;
                    if (cat_id.Length > 6 && cat_id.Substring(0, 7) == "1.A.3.c") img = 12;
                    if (cat_id.Length > 7 && (cat_id.Substring(0, 8) == "4.A.01.a" || cat_id.Substring(0, 8) == "4.B.01.a")) img = 13;
                    if (cat_id.Length > 7 && (cat_id.Substring(0, 8) == "4.A.01.b" || cat_id.Substring(0, 8) == "4.B.01.b")) img = 14;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.02" || cat_id.Substring(0, 6) == "4.B.02")) img = 15;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.03" || cat_id.Substring(0, 6) == "4.B.03")) img = 16;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.04" || cat_id.Substring(0, 6) == "4.B.04")) img = 17;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.05" || cat_id.Substring(0, 6) == "4.B.05")) img = 26;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.06" || cat_id.Substring(0, 6) == "4.B.06")) img = 18;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.07" || cat_id.Substring(0, 6) == "4.B.07")) img = 27;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.08" || cat_id.Substring(0, 6) == "4.B.08")) img = 19;
                    if (cat_id.Length > 5 && (cat_id.Substring(0, 6) == "4.A.09" || cat_id.Substring(0, 6) == "4.B.09")) img = 20;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "5.A") img = 7;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "5.B") img = 22;
                    if (cat_id.Length > 2 && cat_id.Substring(0, 3) == "5.C") img = 24;
                    if (cat_id.Length > 1 && cat_id.Substring(0, 2) == "6.") img = 29;
                    // The index is resolved against the ImageList that the designer assigns to
                    // ultraTree2.
                    nd1.LeftImages.Add(img);
                    alNode[level] = nd1;
                    
                }
                reader.Close();
                this.ultraTree2.Nodes[0].Expanded = true;
                             
                command = "SELECT detail_id,detail_name,detail_level FROM SourceDetails ORDER BY detail_id";
                olecmd = new OleDbCommand(command, conn);
                reader = olecmd.ExecuteReader();
                nd = this.ultraTree3.Nodes.Add("", "Details");
                alNode[0] = nd;
                while (reader.Read())
                {
                    string d_id = reader["detail_id"].ToString();
                    string d_name = reader["detail_name"].ToString();
                    level = (int)reader["detail_level"] + 1;
                    nd = (UltraTreeNode)alNode[level - 1];
                    nd1 = nd.Nodes.Add(d_id, d_id + "-" + d_name);
                    alNode[level] = nd1;
                }
                reader.Close();
                this.ultraTree3.Nodes[0].Expanded = true;

                command = "SELECT fuel_id,fuel_name,fuel_level FROM Fuels ORDER BY fuel_id";
                olecmd = new OleDbCommand(command, conn);
                reader = olecmd.ExecuteReader();
                nd = this.ultraTree4.Nodes.Add("", "Fuels");
                alNode[0] = nd;
                while (reader.Read())
                {
                    string f_id = reader["fuel_id"].ToString();
                    string f_name = reader["fuel_name"].ToString();
                    level = (int)reader["fuel_level"] + 1;
                    nd = (UltraTreeNode)alNode[level - 1];
                    nd1 = nd.Nodes.Add(f_id, f_id + "-" + f_name);
                    alNode[level] = nd1;
                }
                reader.Close();
                this.ultraTree4.Nodes[0].Expanded = true;
            
            }
            catch (Exception eq)
            {
                // One catch covers all four queries, so a failure stops the later trees from
                // loading while the earlier ones stay filled.
                if (reader != null && reader.IsClosed == false) reader.Close();
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
            }
        }
        //--------------------------------------------------
        private void ultraTree1_AfterActivate(object sender, NodeEventArgs e)
        {
            // The root's key is empty, so activating the root changes nothing.
            string tag = e.TreeNode.Key;
            if (tag == "") return;
            // The id is set before the lookup, so if the lookup fails the box holds the new id
            // while the name box keeps its old text.
            location_id.Text = e.TreeNode.Key;
            OleDbCommand olecmd = null;
            OleDbDataReader reader = null;
            try
            {
                string com = "SELECT location_name FROM Locations WHERE location_id=?";
                olecmd = new OleDbCommand(com, conn);
                olecmd.Parameters.AddWithValue("@location_id", location_id.Text);
                reader = olecmd.ExecuteReader();
                // The result of Read is not tested, so an id with no Locations row makes reader[0]
                // throw, and the catch shows that message.
                reader.Read();
                location_name.Text = reader[0].ToString();
                reader.Close();
            }
            catch (Exception eq)
            {
                if (reader != null && reader.IsClosed == false) reader.Close();
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
            }    
        }
        //--------------------------------------------------
        private void ultraTree2_AfterActivate(object sender, NodeEventArgs e)
        {
            string tag = e.TreeNode.Key;
            if (tag == "") return;
            // Also refreshes the combustion box, which decides in Save whether a fuel id other
            // than --- is allowed.
            category_id.Text = e.TreeNode.Key;
            OleDbCommand olecmd = null;
            OleDbDataReader reader = null;
            try
            {
                string com = "SELECT NFR_name,CRF_name,category_level,combustion_flag FROM SourceCategories WHERE category_id =?";
                olecmd = new OleDbCommand(com, conn);
                olecmd.Parameters.AddWithValue("@category_id", category_id.Text);
                reader = olecmd.ExecuteReader();
                reader.Read();
                string cr_name = reader[1].ToString();
                string nfr_nam = reader[0].ToString();
                nfr_name.Text = nfr_nam;
                crf_name.Text = cr_name;
                combustion_flag.Checked = (bool)reader["combustion_flag"];
                
                reader.Close();

            }
            catch (Exception eq)
            {
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
            }    
        }
        //---------------------------------------------------
        private void ultraTree3_AfterActivate(object sender, NodeEventArgs e)
        {
            string tag = e.TreeNode.Key;
            if (tag == "") return;
            // Same pattern as the location handler: the key goes into detail_id and the name comes
            // from SourceDetails.
            detail_id.Text = e.TreeNode.Key;
            OleDbCommand olecmd = null;
            OleDbDataReader reader = null;
            try
            {
                string com = "SELECT detail_name FROM SourceDetails WHERE detail_id =?";
                olecmd = new OleDbCommand(com, conn);
                olecmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
                reader = olecmd.ExecuteReader();
                reader.Read();
                string cr_name = reader[0].ToString();
                detail_name.Text = cr_name;
                reader.Close();

            }
            catch (Exception eq)
            {
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
            }    
        }
        //--------------------------------------------------
        private void ultraTree4_AfterActivate(object sender, NodeEventArgs e)
        {
            string tag = e.TreeNode.Key;
            if (tag == "") return;
            // The fuel chosen here feeds the combustion rule in Save.
            fuel_id.Text = e.TreeNode.Key;
            OleDbCommand olecmd = null;
            OleDbDataReader reader = null;
            try
            {
                string com = "SELECT fuel_name FROM Fuels WHERE fuel_id =?";
                olecmd = new OleDbCommand(com, conn);
                olecmd.Parameters.AddWithValue("@fuel_id", fuel_id.Text);
                reader = olecmd.ExecuteReader();
                reader.Read();
                string cr_name = reader[0].ToString();
                this.fuel_name.Text = cr_name;
                reader.Close();

            }
            catch (Exception eq)
            {
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
            }    
        }
        //----------------------------------------------------------
        private bool Save()
        {
            // Checks run cheapest first, empty fields and then queries. The first failing check
            // shows a message and returns false, which leaves the form open.
            OleDbCommand cmd = null;
            OleDbDataReader reader = null;
            
            if (location_id.Text == "")
            {
                MessageBox.Show("Select Location.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
            
            if (category_id.Text == "")
            {
                MessageBox.Show("Select Sector.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
                
            
            if (detail_id.Text == "")
            {
                MessageBox.Show("Select Detail.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            if (fuel_id.Text == "")
            {
                MessageBox.Show("Select Fuel.", "Collecter", MessageBoxButtons.OK);
                return false;
            }

            // Value is null until a unit row is chosen or OnLoad sets one.
            if (this.unitCombo.Value == null)
            {
                MessageBox.Show("Select Unit.", "Collecter", MessageBoxButtons.OK);
                return false;
            }
            
            try
            {
                // OleDb binds ? placeholders by position, not by name, so parameters must be added
                // in placeholder order. The source_id<>? term keeps an edited row from counting as
                // its own duplicate; with source_id -1, every row is compared.
                string com = "SELECT COUNT(*) FROM Sources WHERE location_id=? AND category_id=? AND detail_id=? AND fuel_id=? AND source_id<>?";
                cmd = new OleDbCommand(com, conn);
                cmd.Parameters.AddWithValue("@location_id", location_id.Text);
                cmd.Parameters.AddWithValue("@category_id", category_id.Text);
                cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
                cmd.Parameters.AddWithValue("@fuel_id", fuel_id.Text);
                cmd.Parameters.AddWithValue("@source_id", source_id);
                reader = cmd.ExecuteReader();
                reader.Read();
                int rws = (int)reader[0];
                reader.Close();
                // Any existing row with the same four ids blocks the save, whatever its unit or
                // comment.
                if (rws > 0)
                {
                    MessageBox.Show("Source already exists.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }

                // Together these two checks tie the fuel to the sector: a non-combustion sector
                // needs fuel id --- and a combustion sector needs any other fuel id.
                if (!combustion_flag.Checked && (this.fuel_id.Text != "---"))
                {
                    MessageBox.Show("Fuel can be used only with combustion category.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }

                if (combustion_flag.Checked && (this.fuel_id.Text == "---"))
                {
                    MessageBox.Show("Fuel has to be used with combustion category.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }
                
                // Only categories whose src_def_flag is true may define a source. A category id
                // with no row leaves fl false, so it is refused too.
                com = "SELECT src_def_flag FROM SourceCategories WHERE category_id =?";
                cmd = new OleDbCommand(com, conn);
                cmd.Parameters.AddWithValue("@category_id", this.category_id.Text);
                reader = cmd.ExecuteReader();
                bool fl = false;
                if (reader.Read())
                {
                    fl = (bool)reader["src_def_flag"];
                }
                reader.Close();
                if (!fl)
                {
                    MessageBox.Show("Sector must be from highest level when defining source.", "Collecter", MessageBoxButtons.OK);
                    return false;
                }
                
                // Example: a loaded err_code of 5 is written back as 0 on update, while 120 is
                // kept.
                if (err_code < 100) err_code = 0;
                    
                string comt;
                // INSERT fixes err_code at 0 inside the SQL and takes six parameters. UPDATE takes
                // eight, with err_code and then source_id last to match its placeholders.
                if (this.fl_update == false)
                {
                    comt = "INSERT INTO Sources(location_id,category_id,detail_id,fuel_id,unit_id,comment,err_code) VALUES(?,?,?,?,?,?,0)";
                }
                else
                {
                    comt = "UPDATE Sources SET location_id=?, category_id=?, detail_id=?, fuel_id=?,unit_id=?,comment=?,err_code = ? WHERE source_id=?";
                }
                cmd = new OleDbCommand(comt, conn);
                cmd.Parameters.AddWithValue("@location_id", location_id.Text);
                cmd.Parameters.AddWithValue("@category_id", category_id.Text);
                cmd.Parameters.AddWithValue("@detail_id", detail_id.Text);
                cmd.Parameters.AddWithValue("@fuel_id", fuel_id.Text);
                cmd.Parameters.AddWithValue("@unit_id", this.unitCombo.Value);
                cmd.Parameters.AddWithValue("@comment", comment.Text);
                if (this.fl_update)
                {
                    cmd.Parameters.AddWithValue("@err_code", err_code);
                    cmd.Parameters.AddWithValue("@source_id", source_id);
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception eq)
            {
                // Validation failures have already returned, so only query or write errors arrive
                // here; the form stays open.
                if (reader != null && reader.IsClosed == false) reader.Close();
                string smess = eq.Message;
                MessageBox.Show(smess, "Collecter", MessageBoxButtons.OK);
                return false;
            }    
                               
            // fl_save must be set before Close, because Close raises FormClosing, which would
            // otherwise ask about the edits just saved.
            this.fl_save = true;
            this.Close();
            return true;
        }
        //----------------------------------------------------------
        private void OnSave(object sender, EventArgs e)
        {
            // The result is not needed here: success closes the form inside Save, and failure has
            // already shown its message.
            Save();
        }
        //----------------------------------------------------------
        private void DNewSource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // fl becomes true if any snapshotted control's text differs from its value at load. A
            // name missing from the snapshot compares as an empty string.
            bool fl = false;
            foreach (Control c in this.Controls)
            {
                string com1 = c.GetType().ToString();
                if (com1 == "System.Windows.Forms.TextBox" || com1 == "Infragistics.Win.UltraWinGrid.UltraCombo")
                {
                    string com = (string)htInitVals[c.Name];
                    if (com == null) com = "";
                    if (com != c.Text)
                    {
                        fl = true;
                    }
                }
            }

            if (!fl) return;

            // Answering No cancels the close and keeps the dialog open. Answering Yes, or having
            // saved, lets it close.
            if (fl_save == false && MessageBox.Show("Do you want to close without saving?", "Collecter", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }
        //-----------------------------------------
        private void OnAddNode(object sender, EventArgs e)
        {
            // The menu action is chosen by the active tab's caption, and only Locations has an
            // action. The designer attaches the menu only to ultraTree1.
            string com1 = this.ultraTabControl1.ActiveTab.Text;
            if (com1 == "Locations")
            {
                // Passes the active node, which can be the root with its empty key; par_source
                // must already be set.
                par_source.AddLocation(ultraTree1.ActiveNode);
                return;
            }
        }
        //-----------------------------------------
        private void OnEditNode(object sender, EventArgs e)
        {
            string com1 = this.ultraTabControl1.ActiveTab.Text;
            if (com1 == "Locations")
            {
                // Editing is delegated the same way, with the active location node.
                par_source.EditLocation(this.ultraTree1.ActiveNode);
                return;
            }
        }
        //-------------------------------------------
        private void OnDeleteNode(object sender, EventArgs e)
        {
            string com1 = this.ultraTabControl1.ActiveTab.Text;
            if (com1 == "Locations")
            {
                // Deletion is also left to par_source; this form's tree is not reloaded here.
                par_source.DeleteLocation(ultraTree1.ActiveNode);
                return;
            }
        }
        //------------------------------------------
        private void OnCancel(object sender, EventArgs e)
        {
            // Goes through FormClosing like any other close, so unsaved edits still prompt.
            this.Close();
        }
    }
}
