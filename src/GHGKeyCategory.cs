using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Resources;

namespace CollecterIII
{
  public partial class GHGKeyCategory : System.Windows.Forms.Form
  {
    private void OnClose(object sender, System.EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Order matters here: each table and its columns exist and are bound before the fill methods
    /// add rows, Sel_Year and Sel_Pollutant are then read from the combos' chosen values, and
    /// LoadData runs before LoadDataLULUCF because each load replaces the shared dsEmis and
    /// finishes its own calculation on it before the next load starts.
    /// </summary>
    private void OnLoad(object sender, System.EventArgs e)
    {
      dsYears = new DataSet("Coll_Years");
      dsYears.Tables.Add("Years");
      dsYears.Tables["Years"].Columns.Add("Year", System.Type.GetType("System.Int32"));
      ultraComboYear.DataSource = dsYears;
      FillYearCombo();
      dsPollutants = new DataSet("Pollutants");
      dsPollutants.Tables.Add("Pollutant");
      dsPollutants.Tables.Add("Pollutant_Name");
      dsPollutants.Tables["Pollutant"].Columns.Add("Pollutant", System.Type.GetType("System.String"));
      dsPollutants.Tables["Pollutant"].Columns.Add("Pollutant_Name", System.Type.GetType("System.String"));
      ultraComboPollutants.DataSource = dsPollutants;
      FillPollutantsCombo();
      Sel_Year = Convert.ToInt32(ultraComboYear.Value);
      Sel_Pollutant = ultraComboPollutants.Value.ToString();
      LoadData();
      LoadDataLULUCF();
    }

    /// <summary>
    /// Reads the newest year with MAX(Coll_Year) to use as the default, then lists every year
    /// newest first into the table behind the combo. Any database error returns false with the rows
    /// added so far kept and the message discarded; an empty Years table gives a DBNull MAX, which
    /// Convert.ToInt32 rejects, so that case also ends in the catch with an empty list.
    /// </summary>
    private bool FillYearCombo()
    { // Fill Year Combo on Load
      int year = 1990;
      OleDbConnection conn = Globals.conn;
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;
      OleDbDataReader dr_Year = null;
      string stSql = null, stSql_Year = null;
      
      // Cleared first so a repeat call does not append duplicate years.
      dsYears.Tables["Years"].Clear();
      try
      {
        DataRow myrow = null;
        // Get Max year
        stSql_Year = "SELECT MAX(Coll_Year) as c_year FROM Years";
        cmd = new OleDbCommand(stSql_Year, conn);
        dr_Year = cmd.ExecuteReader();
        if (dr_Year.Read())
        {
          year = Convert.ToInt32(dr_Year["c_year"]);
        }
        dr_Year.Close();
        // Get years
        stSql = "SELECT Coll_Year as c_year FROM Years ORDER BY Coll_Year DESC";
        cmd = new OleDbCommand(stSql, conn);
        dr = cmd.ExecuteReader();
       while (dr.Read())
        {
          // Sel_Year is overwritten for each row and ends on the oldest year; OnLoad replaces it
          // afterwards with the combo's value.
          Sel_Year = Convert.ToInt32(dr["c_year"]);
          myrow = dsYears.Tables["Years"].NewRow();
          myrow["Year"] = Sel_Year;
          dsYears.Tables["Years"].Rows.Add(myrow);
          Sel_Year = Convert.ToInt32(dr["c_year"]);
        }
        dr.Close();
        // The default is the MAX year, which is also the first row listed because of the
        // descending order.
        ultraComboYear.Value = year;
        ultraComboYear.ValueMember = "Year";
        ultraComboYear.DisplayMember = "Year";
      }
      catch (System.Exception ex1)
      {
        string stMsgex = ex1.Message;
        return false;
      }
       
      return true;
   }
    /// <summary>
    /// Lists pollutants whose id is longer than two characters and that have a CRF unit, ordered by
    /// characters four to six of the id, descending. The combo's default is the last row read, i.e.
    /// the one sorting lowest on those characters. If no row comes back on the first call,
    /// Sel_Pollutant is still null, its ToString throws and the method returns false through the
    /// catch.
    /// </summary>
    private bool FillPollutantsCombo()
    { // Fill Pollutants Combo on Load
      
      OleDbConnection conn = Globals.conn;
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;
      string stSql = null;
      string stName = null;
      // Both tables are emptied so reloading does not duplicate entries; only the Pollutant table
      // receives rows.
      dsPollutants.Tables["Pollutant"].Clear();
      dsPollutants.Tables["Pollutant_Name"].Clear();
      try
      {
        DataRow myrow = null;
        
        // Get pollutants
        stSql = "SELECT Pollutant_Abbreviation AS poll_abbr,Pollutant_Name "
          + " FROM Pollutants "
          + " WHERE LEN(Pollutant_ID) > 2 AND CRF_Unit IS NOT NULL "
          + " ORDER BY MID(pollutant_id,4,3) DESC";
        cmd = new OleDbCommand(stSql, conn);
        dr = cmd.ExecuteReader();
        while (dr.Read())
        {
          Sel_Pollutant = dr["poll_abbr"].ToString();
          stName= dr["Pollutant_Name"].ToString();
          myrow = dsPollutants.Tables["Pollutant"].NewRow();
          myrow["Pollutant"] = Sel_Pollutant;
          myrow["Pollutant_Name"] = stName;
          dsPollutants.Tables["Pollutant"].Rows.Add(myrow);
         }
        dr.Close();
        ultraComboPollutants.Value = Sel_Pollutant.ToString();
        ultraComboPollutants.ValueMember = "Pollutant";
        ultraComboPollutants.DisplayMember = "Pollutant";
      }
      catch (System.Exception ex1)
      {
        string stMsgex = ex1.Message;
        return false;
      }
      return true;
   }
    /// <summary>
    /// Builds the dataset for the excluding-LULUCF grid: resets tconv from the UnitConversion
    /// table, adds one row per CRF-flagged category outside the '5' range, binds it, sets headers,
    /// reads the country code and hands over to CalcGHGEmis, which fills the numeric columns.
    /// </summary>
    private void LoadData()
    {
      int i;
      OleDbConnection conn = Globals.conn;
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;

      ultraGridGHGKeyCategories.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
      // A new dataset is made on every call and stored in the shared dsEmis field; LoadDataLULUCF
      // does the same, so CalcGHGEmis must run on this one before LoadDataLULUCF is called.
      dsEmis = new DataSet("Emissions");
      dsEmis.Tables.Add("Emissions");

      int bc = ultraGridGHGKeyCategories.DisplayLayout.Bands[0].Columns.Count;
   
      // Column order is relied on elsewhere by ordinal: cells 1 and 2 in the exports, ordinal 4 as
      // the estimate in OnSaveDir, ordinals from 3 in CalcGHGEmis, and the header captions set
      // below.
      dsEmis.Tables["Emissions"].Columns.Add("category_id", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("crf_category_id", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("name", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("pollutant", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("estimate", System.Type.GetType("System.Double"));
      dsEmis.Tables["Emissions"].Columns.Add("GWP_estimate", System.Type.GetType("System.Double"));
      dsEmis.Tables["Emissions"].Columns.Add("level", System.Type.GetType("System.Double"));
      dsEmis.Tables["Emissions"].Columns.Add("total", System.Type.GetType("System.Double"));

      string stSql;
      DataRow myrow = null;
      int from_unit, to_unit;
      double factor;
      string category_id;
      string crf_category_id;
      string cat_name = null;
      string stMsg = null;
      
      try
      {
        // tconv is a 256 x 256 matrix flattened row by row, row = source unit and column = target
        // unit. It starts as zero with 1.0 on the diagonal, so converting a unit to itself gives 1
        // and any pair with no UnitConversion row gives 0, which makes the computed emission 0.
        for (i = 0; i < 256 * 256; i++)
        {
          tconv[i] = 0.0;
        }
        for (i = 0; i < 256; i++)
        {
          tconv[256 * i + i] = 1.0;
        }
        stSql = "SELECT unit_in,unit_out,factor FROM UnitConversion";
        cmd = new OleDbCommand(stSql, conn);
        dr = cmd.ExecuteReader();
        while (dr.Read())
        {
          from_unit = (int)dr["unit_in"];
          to_unit = (int)dr["unit_out"];
          factor = (double)dr["factor"];
          // Index = 256 * unit_in + unit_out; for example unit_in 3 and unit_out 5 land at 773.
          // Unit ids must lie in 0..255, otherwise the index falls outside the array or onto
          // another pair's slot.
          tconv[256 * from_unit + to_unit] = factor;
        }
        dr.Close();

        // The filter drops every category whose id begins with '5'; CalcGHGEmis reuses this field
        // in both of its queries.
        cond_LULUCF = " AND b.Category_ID NOT LIKE '5%'";

        // One grid row per category, ordered by category_id; CalcGHGEmis walks these rows forward
        // in step with its own query ordered the same way, so both orderings must stay identical.
        stSql = string.Format("SELECT b.category_id, b.CRF_Name,b.category_id as crf_category_id "
          + " FROM SourceCategories b "
          + " WHERE b.crf_flag=Yes " + cond_LULUCF + " ORDER BY b.category_id");

        cmd = new OleDbCommand(stSql, conn);
        dr = cmd.ExecuteReader();
        
        cat_name="";
        while (dr.Read())
        {
          category_id = dr["category_id"].ToString();
          cat_name= dr["CRF_name"].ToString();
          crf_category_id = dr["crf_category_id"].ToString();
          myrow = dsEmis.Tables["Emissions"].NewRow();
          myrow["category_id"] = category_id;
          myrow["crf_category_id"] = crf_category_id;
          myrow["name"] = cat_name;
          dsEmis.Tables["Emissions"].Rows.Add(myrow);
         }
        dr.Close();
      }
      catch (System.Exception ex)
      {
        // On failure the method returns before binding, so the grid keeps showing its previous
        // data source and CalcGHGEmis is not run.
        stMsg = ex.Message;
        MessageBox.Show(stMsg, "CollectER III", MessageBoxButtons.OK);
        return;
      }
      
      // Clearing the source first makes the grid drop its old band layout and rebuild columns from
      // the new dataset.
      ultraGridGHGKeyCategories.DataSource = null;
      ultraGridGHGKeyCategories.DataSource = dsEmis;
      ultraGridGHGKeyCategories.DisplayLayout.UseFixedHeaders = true;

      UltraGridBand band = ultraGridGHGKeyCategories.DisplayLayout.Bands[0];

      // Width 0 hides category_id; the captions below are assigned by ordinal and must follow the
      // column order created above.
      band.Columns[0].Width = 0;
      band.Columns[0].Header.Fixed = true;
      band.Columns[1].Header.Fixed = true;
      band.Columns[2].Header.Fixed = true;
      band.Columns[3].Header.Fixed = true;
      band.Columns[4].Header.Fixed = true;
      band.Columns[5].Header.Fixed = true;
      band.Columns[6].Header.Fixed = true;
      band.Columns[7].Header.Fixed = true;

      band.Columns[0].Header.Caption = "CRF Category";
      band.Columns[1].Header.Caption = "CRF Category Code";
      band.Columns[2].Header.Caption = "CRF Category";
      band.Columns[3].Header.Caption = "Gas";
      band.Columns[4].Header.Caption = "Emission";
      band.Columns[5].Header.Caption = "CO2 equivalent";
      band.Columns[6].Header.Caption = "Level Assessment";
      band.Columns[7].Header.Caption = "Cumulative Total";
      
      band.Columns[3].Width = 145;


      foreach (UltraGridColumn column in ultraGridGHGKeyCategories.DisplayLayout.Bands[0].Columns)
      {
        if (column.Header.Caption == "Gas")
        {
          column.Header.ToolTipText = string.Format("Column: {0} Abbreviation", column.Header.Caption);
        }
        else
          column.Header.ToolTipText = string.Format("Column: {0}", column.Header.Caption);
      }
      // Coll_Year is only set by the year combo handler, so this restores that choice after a
      // reload; at start it is 0 and the combo keeps the default from FillYearCombo.
      if (Coll_Year > 0)
      {
        ultraComboYear.Value = Coll_Year;
      }
      // The country code comes from the Strings row named CC and keeps its previous value if none
      // exists. This query sits outside the try, so a database error here reaches the caller.
      stSql = string.Format("SELECT texts FROM Strings WHERE name='CC'");
      cmd = new OleDbCommand(stSql, conn);
      dr = cmd.ExecuteReader();
      if (dr.Read())
      {
        country_code = dr[0].ToString();
      }
      dr.Close();
      CalcGHGEmis();
    }

    /// <summary>
    /// Handler for the hidden text-only save button. The dialog offers only .txt; a cancel leaves
    /// fiName empty, and OnSaveDir then asks the user to select a file name.
    /// </summary>
    private void OnFilename(object sender, System.EventArgs e)
    {
      string stCurrDir = Directory.GetCurrentDirectory();
      SaveFileDialog saveFileDialog1 = new SaveFileDialog();
      saveFileDialog1.Filter = "TXT Files (*.txt)|*.txt";
      fiName = "";
      if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
      {
        fiName = saveFileDialog1.FileName;
      }
      OnSaveDir();
    }
    /// <summary>
    /// Writes both grids to fiName as semicolon-separated text: comment header lines starting with
    /// '#', then a section heading and column line per grid, then one line per row. Each line holds
    /// the country code, the year, an empty field, the category code and the category name, then
    /// the pollutant and numeric columns, each replaced by NFR_Na text when GetNA finds one.
    /// </summary>
    private void OnSaveDir()
    {
      string stOut=null;
      string stOut_Value;
      int i;
      bool ok_value=true;
      string stNFR,stPollutant;
      string country_code=this.country_code;
      string stYear=ultraComboYear.Value.ToString();
      int curTab = ultraTabControl1.ActiveTab.Index;
      UltraGridBand band;
      string key;
      if ( fiName == "")
      {
        MessageBox.Show("Select file name.","CollectER III",MessageBoxButtons.OK);
        return;
      }
      if ( stYear == "")
      {
        MessageBox.Show("Select year.","CollectER III",MessageBoxButtons.OK);
        return;
      }
      // The StreamWriter replaces any existing file with this name.
      StreamWriter sw = new StreamWriter(fiName);
      this.Cursor = Cursors.WaitCursor;		
      string stCr=DateTime.Now.ToString();
      stOut="\r\nGHG Key Categories Excluding LULUCF;\r\n\r\n";
      
      stOut_Value="# GHG Key Categories Approach 1 Level Assessment ";
      sw.WriteLine(stOut_Value);
      stOut_Value="# Country (as ISO2 code) : "+country_code;
      sw.WriteLine(stOut_Value);
      // The date is the first ten characters of DateTime.Now in the current culture's format, so
      // its layout changes with regional settings.
      stOut_Value="# Date : "+stCr.Substring(0,10);
      sw.WriteLine(stOut_Value);
      stOut_Value="# Year of emission : "+stYear;
      sw.WriteLine(stOut_Value);
      stOut_Value="# Version : "+"1.0";
      sw.WriteLine(stOut_Value);
      stOut_Value="# ISO2;YEAR;SECTOR;POLLUTANT;LATEST YEAR ESTIMATE;LEVEL ASSESSMENT;CUMULATIVE TOTAL";
      // The section heading goes out before the column line, which is kept in stHeader for the
      // second section.
      sw.Write(stOut);
      sw.WriteLine(stOut_Value);
      string stHeader = stOut_Value;
      
      band = ultraGridGHGKeyCategories.DisplayLayout.Bands[0];
     
      foreach (UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
      {
        // Given the dataset column order, cell 1 is crf_category_id and cell 2 is the category
        // name.
        stNFR = r.Cells[1].Value.ToString();
        stPollutant= r.Cells[2].Value.ToString();
        stOut = country_code + ";" + stYear + ";";
        stOut += ";" + stNFR.Replace(".", ".") + "; " + stPollutant;
        for (i = 3; i < r.Cells.Count; i++)
        {
          key = band.Columns[i].Key;
          stOut +=" ; ";
          // The column key (pollutant, estimate, GWP_estimate, level or total) is passed as the
          // pollutant id, so an NFR_Na row for this category and key overrides the cell's value;
          // one query runs per exported cell.
          stOut_Value = GetNA(stNFR, key);
          if (stOut_Value == "")
          {
            stOut_Value = r.Cells[i].Value.ToString();
            // An empty estimate (ordinal 4) without NA text ends this section: the row is not
            // written, later rows are skipped, and writing goes on with the second section.
            if (stOut_Value == "" && i == 4)
            {
              ok_value = false;
            }
          }
          stOut += stOut_Value;
          string hkey = stYear + "|" + stNFR + "|" + key;
          if (htEmis[hkey] != null)
          {
            double temp_val = (double)htEmis[hkey];
          }
        }
        if (!ok_value)
        {
          break;
        }
        stOut +=";\r\n";
        sw.Write(stOut);      
      }
      
      // including LULUCF and saving
      stOut="\r\nGHG Key Categories Including LULUCF;\r\n\r\n";
      sw.Write(stOut);
      sw.WriteLine(stHeader);
      band = ultraGridLULUCFGHGKeyCategories.DisplayLayout.Bands[0];
     
      foreach (UltraGridRow r in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Rows)
      {
        stNFR = r.Cells[1].Value.ToString();
        stPollutant= r.Cells[2].Value.ToString();
        stOut = country_code + ";" + stYear + ";";
        stOut += ";" + stNFR.Replace(".", ".") + "; " + stPollutant;
        for (i = 3; i < r.Cells.Count; i++)
        {
          key = band.Columns[i].Key;
          stOut +=" ; ";
          stOut_Value = GetNA(stNFR, key);
          if (stOut_Value == "")
          {
            stOut_Value= r.Cells[i].Value.ToString();
            // In the including section the first row without an estimate or NA text closes the
            // file and ends the export there; that row and all after it are left out, and the
            // closing message differs from the full one.
            if (stOut_Value == "" && i == 4)
            {
              //Only save before NRF with zero emission estimate
              stOut_Value = "NE";
              sw.Close();
              this.Cursor = Cursors.Default;		
              MessageBox.Show("Export of non-zero values was successfull.", "CollectER III", MessageBoxButtons.OK);
              return;
            }
          }
          stOut += stOut_Value;
          string hkey = stYear+ "|" + stNFR +"|" + key;
          if (htEmis[hkey] != null)
          {
            double temp_val = (double)htEmis[hkey] ;
          }
       }
        stOut +=";\r\n";
       sw.Write(stOut);      
      }
      sw.Close();
      this.Cursor = Cursors.Default;		
      MessageBox.Show("Export was successfull.", "CollectER III", MessageBoxButtons.OK);
   }
    /// <summary>
    /// Returns the NFR_Na text for a category and pollutant id, or an empty string when no row
    /// matches, the value is null, or the query fails (after a message box). OleDb binds the ?
    /// markers by position, so the two AddWithValue calls must stay in this order.
    /// </summary>
    private string GetNA(string category_id, string pollutant_id)
    {
      string stNA = "";
      OleDbConnection conn = Globals.conn;
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;

      try
      {
        string stSql = "SELECT na FROM NFR_Na WHERE category_id=? AND pollutant_id=?";
        cmd = new OleDbCommand(stSql, conn);
        cmd.Parameters.AddWithValue("@category_id", category_id);
        cmd.Parameters.AddWithValue("@pollutant_id", pollutant_id);
        dr = cmd.ExecuteReader();
        if (dr.Read())
        {
          stNA = dr["na"].ToString();
        }
        dr.Close();
      }
      catch (System.Exception ex)
      {
        string stMsg = ex.Message;
        MessageBox.Show(stMsg, "CollectER III", MessageBoxButtons.OK);
        return "";
      }
      return stNA;

    }


    /// <summary>
    /// Fills estimate, GWP_estimate, level and total for the rows LoadData created, then colours
    /// the grid. It reads the GWP of the chosen pollutant, counts matching CalcEmPart rows for the
    /// year, sums each category's emission, divides each estimate by the grand total for its level,
    /// accumulates levels in the grid's displayed order and marks the key categories. Every exit
    /// taken after the wait cursor is shown puts the cursor back to default.
    /// </summary>
    private void CalcGHGEmis()
    {
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;
      OleDbConnection conn = Globals.conn;
      string sql;
      string category_id = "";
      string pollutant_id = "";
      string fieldName= "";
      double tot_emis = 0.0;
      double tot_GWP_emis = 0.0;
      double em_unit_GWP = 1.0;
      DataRow myrow = null;

      // A year must be chosen; the int cast below also needs the combo value to be an int, which
      // the Int32 Year column provides.
      if (ultraComboYear.Value == null)
      {
        MessageBox.Show("Select Year.", "CollectER III", MessageBoxButtons.OK);
        return ;
      }
      int temp_year = (int)ultraComboYear.Value;

      key_pollutant_abbr = ultraComboPollutants.Value.ToString();
  
      // em_unit_GWP keeps 1.0 when CRF_GWP is null or no pollutant matches, making the
      // CO2-equivalent equal to the plain emission; with several matching rows the last non-null
      // value wins and is shown in the GWP box.
      sql = "SELECT a.pollutant_id,a.CRF_GWP,a.estimated_CRF_GWP FROM Pollutants a "        
          + "WHERE a.Pollutant_Abbreviation = ?";
      cmd = new OleDbCommand(sql, conn);
      cmd.Parameters.AddWithValue("@abbr", key_pollutant_abbr);
      dr = cmd.ExecuteReader();
      GWP.Text = "";
      while (dr.Read())
      {
        if (dr["CRF_GWP"] != System.DBNull.Value)
        {
          em_unit_GWP = Convert.ToDouble(dr["CRF_GWP"]);
          GWP.Text = dr["CRF_GWP"].ToString();
        }
      }
      dr.Close();
     
      int n = ultraComboYear.DisplayLayout.Bands[0].Columns.Count;
      UltraGridColumn column;
      foreach ( DataRow r in dsEmis.Tables[0].Rows)
      {
        for (int i = 4; i < n; i++)
        {
          r[i] = System.DBNull.Value;
        }
      }

      Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();

      cellAppearance.TextHAlignAsString = "Center";
      n = ultraGridGHGKeyCategories.DisplayLayout.Bands[0].Columns.Count;
      // Columns from ordinal 3 get three-decimal display and a descending sort indicator. The
      // level and cumulative loops later walk the grid's displayed rows, so the cumulative totals
      // follow the order the grid shows.
      for (int i = 3; i < n; i++)
      {
        column = ultraGridGHGKeyCategories.DisplayLayout.Bands[0].Columns[i];
        column.Format = "0.000";
        column.CellAppearance = cellAppearance;
        column.SortIndicator = SortIndicator.Descending;
      }
      htEmis = new Hashtable();
      this.Cursor = Cursors.WaitCursor;		
      try
      {
        int npoll ;
      // Counts CalcEmPart rows for the year and pollutant that pass the category filters; the year
      // is formatted into the text, while the pollutant goes in as the single ? parameter. A count
      // of 0 stops here with a message, leaving the figures blank.
      sql = string.Format("SELECT COUNT(*) AS pocet FROM (SELECT a.category_id,a.pollutant_id, "
          +" a.act_rate,a.fraction, a.em_fact, "
          +" a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit "
          +" FROM CalcEmPart a,SourceCategories b WHERE "
          +" a.category_id=b.category_id "+cond_LULUCF
        +" AND a.pollutant_id = ? AND b.crf_flag = Yes "
          +" AND a.crf_unit>0 AND a.coll_year={0} ORDER BY "
          +" a.category_id,a.pollutant_id) ", temp_year);
      cmd = new OleDbCommand(sql, conn);
      cmd.Parameters.AddWithValue("@pollutant_id", key_pollutant_id);
      dr = cmd.ExecuteReader();
        while (dr.Read())
        {
          npoll = (int)dr["pocet"];
          if (npoll == 0)
          {
            string stMsg = "No emissions for CRF pollutant "+key_pollutant_abbr;
            MessageBox.Show(stMsg);
            this.Cursor = Cursors.Default;		
            dr.Close();
            return;
          }
        }
        dr.Close();
      // Same rows without the pollutant filter; rows of other pollutants are skipped in the loop.
      // The ORDER BY category_id matches LoadData's order, which the forward row scan below
      // depends on.
      sql = string.Format("SELECT a.category_id,a.pollutant_id, "
	  +" a.act_rate,a.fraction, a.em_fact, "
	  +" a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit "
	  +" FROM CalcEmPart a,SourceCategories b WHERE "
	  +" a.category_id=b.category_id "+cond_LULUCF
	  +"AND b.crf_flag = Yes "
	  +" AND a.crf_unit>0 AND a.coll_year={0} ORDER BY "
	  +" a.category_id,a.pollutant_id", temp_year);
	cmd = new OleDbCommand(sql, conn);
        dr = cmd.ExecuteReader();
	// i is a cursor into dsEmis that only moves forward and is never reset between readings, so
	// CalcEmPart rows must arrive in the same category order as the dataset rows. With no
	// categories at all, Rows[0] throws and the catch shows the message.
	int i = 0;
	myrow = dsEmis.Tables[0].Rows[i];
        while (dr.Read())
        {
          this.Text = "Key Categories";

          category_id= dr["category_id"].ToString();
          pollutant_id = dr["pollutant_id"].ToString();
          // key_pollutant_id is set only in ultraComboPollutants_RowSelected; rows for any other
          // pollutant contribute nothing.
          if (pollutant_id != key_pollutant_id) continue;
          double act_rate = (double)dr["act_rate"];
          double fraction = (double)dr["fraction"];
          double em_fact = (double)dr["em_fact"];
          int uemi = (int)dr["emission_unit"];
          int ucrf = (int)dr["crf_unit"];
          int uact = (int)dr["unit_id"];
          int rep_unit = (int)dr["activity_unit"];
          // Two conversion factors from tconv: emission unit to CRF unit, and unit_id to
          // activity_unit. A pair missing from UnitConversion reads as 0, which zeroes this row's
          // emission.
          double factoremi = tconv[256 * uemi + ucrf];
          double factoract = tconv[256 * uact + rep_unit];
          // Emission = activity rate x fraction x emission factor x both unit factors; e.g. 200 x
          // 0.5 x 3 x 1 x 0.001 = 0.3. GWP_emis multiplies that by the GWP, so with a GWP of 25 it
          // is 7.5.
          double emis = act_rate* fraction * em_fact * factoremi* factoract;
          double GWP_emis = act_rate* fraction * em_fact * factoremi* factoract * em_unit_GWP;
          string key = "";
          
	  // Advances to the dataset row with this category. Because both sides are sorted by
	  // category_id the match is at or after the current position; a category present in
	  // CalcEmPart but missing from the grid rows runs i past the end, and the resulting index
	  // exception lands in the catch.
	  while (true)
	  {
		  key = (string)myrow["category_id"];
      if (key == category_id) break;
		  i++;
		  myrow = dsEmis.Tables[0].Rows[i];
	  }
    myrow["Pollutant"] = key_pollutant_abbr;
		fieldName = "GWP_estimate";
    // The first contribution replaces DBNull; later rows for the same category add to it, so
    // several CalcEmPart rows per category sum into one grid row.
    if (myrow[fieldName] == DBNull.Value)
    {
      myrow[fieldName] = GWP_emis;
    }
    else
    {
      myrow[fieldName] = (double)myrow[fieldName] + GWP_emis;
    }
    
    tot_GWP_emis += GWP_emis;
	  fieldName = "estimate";
    if (myrow[fieldName] == DBNull.Value)
    {
      myrow[fieldName] = emis;
    }
    else
    {
      myrow[fieldName] = (double)myrow[fieldName] + emis;
    }
    
    tot_emis += emis;
     
        }
        dr.Close();
        // A zero total ends here, before the level step divides by it.
        if (tot_emis == 0.0)
        {
          string stMsg = "No emission for pollutant " + pollutant_id ;
          MessageBox.Show(stMsg);
          this.Cursor = Cursors.Default;		
          return;
        }
      }
      catch (System.Exception ex1)
      {
        this.Cursor = Cursors.Default;		
        string stMsgex = ex1.Message;
        MessageBox.Show(stMsgex, "CollectER III",MessageBoxButtons.OK);
        return ;
      }
      

      int i2 = 0;
    myrow = dsEmis.Tables[0].Rows[i2];

    double val;
    string s_val;
    double tempval;
    // level - calculation
    foreach (UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      tempval = 0.0;
      // fieldName still holds "estimate", the last name assigned in the loop, so level is each
      // category's share of the plain emission total. Example: estimates 6, 3 and 1 give a total
      // of 10 and levels 0.60000, 0.30000 and 0.10000. Rows with no estimate get no level.
      if (r.Cells[fieldName].Value != System.DBNull.Value)
      {
        s_val = r.Cells[fieldName].Value.ToString();
        double.TryParse(s_val, out val);
        tempval = val / tot_emis;
        s_val = tempval.ToString("0.00000");
        UltraGridCell rc = r.Cells["level"];
        // The level is stored as a five-decimal string in the Double column, so the cumulative
        // step adds rounded values.
        rc.Value = s_val;
      }
    }


    // cumulative total - calculation
    i2 = 0;
    myrow = dsEmis.Tables[0].Rows[i2];

    double sumVal = 0.0;
    // Running sum of the levels in displayed order: the example's levels 0.6, 0.3 and 0.1 give
    // totals 0.6, 0.9 and 1.0.
    foreach (UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      if (r.Cells["level"].Value != System.DBNull.Value)
      {
        s_val = r.Cells["level"].Value.ToString();
        double.TryParse(s_val, out val);
        sumVal += val;
        s_val = sumVal.ToString("0.00000");
        UltraGridCell rc = r.Cells["total"];
        rc.Value = s_val;
      }
    }


    // Clears earlier highlighting before the threshold passes recolour the rows.
    foreach (UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
    {
      r.CellAppearance.BackColor = System.Drawing.Color.White;
      r.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
    }

    int nr = 0; 
    int nb = 0;
    foreach (UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      if (r.Cells["total"].Value != System.DBNull.Value)
      {
        s_val = r.Cells["total"].Value.ToString();
        double.TryParse(s_val, out val);
        // nr counts rows whose cumulative total is still below 0.8; they are tinted pink until the
        // next pass recolours them.
        if (val < 0.8)
        {
          r.CellAppearance.BackColor = System.Drawing.Color.LightPink;
          r.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
          nr++;
        }
        else
        {
          r.CellAppearance.BackColor = System.Drawing.Color.LightGray;
          nb++;
        }
      }
      // Puts the active cell back on the first row's first cell; inside this loop Rows[0] always
      // exists.
      ultraGridGHGKeyCategories.ActiveCell = ultraGridGHGKeyCategories.Rows[0].Cells[0];
    }
    string stFieldName="";
    int nc = 0;
    foreach (UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      if (r.Cells["total"].Value != System.DBNull.Value)
      {
        nc++;
        // Marks the first nr + 1 rows that have a total, in displayed order, as key categories: in
        // the example nr is 1 (only 0.6 is below 0.8), so the rows with 0.6 and 0.9 are marked,
        // the second being the one that crosses 0.8. This picks the rows below 0.8 only when they
        // are displayed first.
        if (nc <= nr+1)
        {
          r.CellAppearance.BackColor = System.Drawing.Color.Aquamarine;
          r.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
          // Image index 0 is the first picture in imageList1, which the designer keys as
          // Key-32x32.png.
          r.Cells["crf_category_id"].Appearance.Image = 0;
        }
        else
        {
          r.CellAppearance.BackColor = System.Drawing.Color.LightGray;
        }

      }
      ultraGridGHGKeyCategories.ActiveCell = ultraGridGHGKeyCategories.Rows[0].Cells[0];
    }
      string hash_key;
      foreach (DataRow myr in dsEmis.Tables[0].Rows)
      {
        category_id= myr["category_id"].ToString();
        foreach (DataColumn c in dsEmis.Tables[0].Columns)
        {
          if (c.Ordinal >= 3)
          {
            stFieldName = c.ColumnName;
            hash_key = temp_year.ToString() + "|" + category_id + "|" + stFieldName;
            if (htEmis[hash_key] != null)
            {
		    myr[c] = htEmis[hash_key];
            }
          }
       }
    }
     
      this.Cursor = Cursors.Default;		
      this.Cursor = Cursors.Default ; 
    }

	
    /// <summary>
    /// Stores the chosen year in Coll_Year, which both loads push back into the combo, then
    /// rebuilds both grids.
    /// </summary>
    private void ultraComboYear_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
    {
      Coll_Year = (int)ultraComboYear.Value;
      LoadData();
      LoadDataLULUCF();
    }

    /// <summary>
    /// Looks up the id for the chosen abbreviation; with several rows the last one wins, and with
    /// none key_pollutant_id keeps its previous value. Both grids are then rebuilt for that
    /// pollutant.
    /// </summary>
    private void ultraComboPollutants_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
    { // Select Pollutant
      OleDbConnection conn = Globals.conn;
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;

      key_pollutant_abbr = ultraComboPollutants.Value.ToString();

      string stSql = "SELECT pollutant_id FROM Pollutants WHERE Pollutant_Abbreviation = ?";
      cmd = new OleDbCommand(stSql, conn);
      cmd.Parameters.AddWithValue("@abbr", key_pollutant_abbr);
      dr = cmd.ExecuteReader();
      while (dr.Read())
      {
        key_pollutant_id = dr["pollutant_id"].ToString();
      }
      dr.Close();
      LoadData();
      LoadDataLULUCF();
    }
    
    /// <summary>
    /// Reloads only the excluding-LULUCF grid; On50years and On500years below do the same.
    /// </summary>
    private void On20years(object sender, System.EventArgs e)
    {
      LoadData();
    }

    private void On50years(object sender, System.EventArgs e)
    {
      LoadData();
    }

    private void On500years(object sender, System.EventArgs e)
    {
      LoadData();
    }

    /// <summary>
    /// Copies the selected rows of the excluding-LULUCF grid to the clipboard, one line per row
    /// with cells separated by tabs, the hidden category_id included. If nothing is selected stOut
    /// stays empty and the clipboard is left as it was.
    /// </summary>
    private void ContextMenuStrip1_Click(object sender, System.EventArgs e)
    {
      string stOut="";
      string stValue;
      int i;
      int ns = 0;
      foreach(UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
      {
        if (r.Selected)
        { // RIGHT CLICK QUALIFIER+C
          for (i=0;i< r.Cells.Count; i++)
          {
            if (i>0) stOut +="\t";	
            // DBNull cells become empty strings, so blank figures still keep their tab slot.
            stValue = r.Cells[i].Value.ToString();	
          stOut +=stValue;
            ns++;
          }
          stOut +="\r\n";
          if (ns == 0 ) return ;
        }
      }
      if (stOut != "")
      {
        Clipboard.SetText(stOut, TextDataFormat.Text);
      }
      return ;
  }

    /// <summary>
    /// Same copy as ContextMenuStrip1_Click, for the Copy item: selected rows of the
    /// excluding-LULUCF grid as tab-separated lines.
    /// </summary>
    private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      string stOut="";
      string stValue;
      int i;
      foreach(UltraGridRow r in ultraGridGHGKeyCategories.DisplayLayout.Rows)
      {
        if (r.Selected)
        { // RIGHT CLICK QUALIFIER+C
          for (i=0;i< r.Cells.Count; i++)
          {
            if (i>0) stOut +="\t";	
            stValue = r.Cells[i].Value.ToString();	
            stOut +=stValue;
          }
          stOut +="\r\n";
        }
      }
      if (stOut != "")
      {
        Clipboard.SetText(stOut, TextDataFormat.Text);
      }
      return ;	
    }

    /// <summary>
    /// Changes the info line and reloads the excluding-LULUCF grid; OnKnown below does the same
    /// with its own text.
    /// </summary>
    private void OnEstimated(object sender, System.EventArgs e)
    {
      infText.Text = "GHG Key categories for Pollutant with GWP estimated";
      LoadData();
    }
    private void OnKnown(object sender, System.EventArgs e)
    {
      infText.Text = "GHG Key categories for Pollutant with known GWP";
      LoadData();
    }
    private void OnInc_LULUCF(object sender, System.EventArgs e)
    {
      cond_LULUCF = " ";
      infText.Text = "LULUCF categories included";
      LoadData();
    }
    private void OnExcl_LULUCF(object sender, System.EventArgs e)
    {
      cond_LULUCF = " AND b.Category_ID NOT LIKE '5%'";
      infText.Text = "LULUCF categories excluded";
      LoadData();
    }
    private void ultraGridLULUCFGHGKeyCategories_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {

    }

    /// <summary>
    /// Counterpart of LoadData for the including-LULUCF grid: same dataset layout, tconv rebuild
    /// and header setup, but with no category filter, bound to ultraGridLULUCFGHGKeyCategories and
    /// followed by CalcGHGEmisLULUCF. After this call dsEmis refers to this dataset, not the one
    /// behind the first grid.
    /// </summary>
    private void LoadDataLULUCF()
    {
      int i;
      OleDbConnection conn = Globals.conn;
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;

      ultraGridLULUCFGHGKeyCategories.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
      dsEmis = new DataSet("Emissions");
      dsEmis.Tables.Add("Emissions");

      int bc = ultraGridLULUCFGHGKeyCategories.DisplayLayout.Bands[0].Columns.Count;
   
      dsEmis.Tables["Emissions"].Columns.Add("category_id", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("crf_category_id", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("name", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("pollutant", System.Type.GetType("System.String"));
      dsEmis.Tables["Emissions"].Columns.Add("estimate", System.Type.GetType("System.Double"));
      dsEmis.Tables["Emissions"].Columns.Add("GWP_estimate", System.Type.GetType("System.Double"));
      dsEmis.Tables["Emissions"].Columns.Add("level", System.Type.GetType("System.Double"));
      dsEmis.Tables["Emissions"].Columns.Add("total", System.Type.GetType("System.Double"));

      string stSql;
      DataRow myrow = null;
      int from_unit, to_unit;
      double factor;
      string category_id;
      string crf_category_id;
      string cat_name = null;
      string stMsg = null;
      
      try
      {
        for (i = 0; i < 256 * 256; i++)
        {
          tconv[i] = 0.0;
        }
        for (i = 0; i < 256; i++)
        {
          tconv[256 * i + i] = 1.0;
        }
        stSql = "SELECT unit_in,unit_out,factor FROM UnitConversion";
        cmd = new OleDbCommand(stSql, conn);
        dr = cmd.ExecuteReader();
        while (dr.Read())
        {
          from_unit = (int)dr["unit_in"];
          to_unit = (int)dr["unit_out"];
          factor = (double)dr["factor"];
          tconv[256 * from_unit + to_unit] = factor;
        }
        dr.Close();

        // An empty condition keeps every CRF-flagged category, including those whose id begins
        // with '5'; CalcGHGEmisLULUCF reuses this value in its queries.
        cond_LULUCF = "";

        stSql = string.Format("SELECT b.category_id, b.CRF_Name,b.category_id as crf_category_id "
          + " FROM SourceCategories b "
          + " WHERE b.crf_flag=Yes " + cond_LULUCF + " ORDER BY b.category_id");

        cmd = new OleDbCommand(stSql, conn);
        dr = cmd.ExecuteReader();
        
        cat_name="";
        while (dr.Read())
        {
          category_id = dr["category_id"].ToString();
          cat_name= dr["CRF_name"].ToString();
          crf_category_id = dr["crf_category_id"].ToString();
          myrow = dsEmis.Tables["Emissions"].NewRow();
          myrow["category_id"] = category_id;
          myrow["crf_category_id"] = crf_category_id;
          myrow["name"] = cat_name;
          dsEmis.Tables["Emissions"].Rows.Add(myrow);
         }
        dr.Close();
      }
      catch (System.Exception ex)
      {
        stMsg = ex.Message;
        MessageBox.Show(stMsg, "CollectER III", MessageBoxButtons.OK);
        return;
      }
      
      ultraGridLULUCFGHGKeyCategories.DataSource = null;
      ultraGridLULUCFGHGKeyCategories.DataSource = dsEmis;
      ultraGridLULUCFGHGKeyCategories.DisplayLayout.UseFixedHeaders = true;

      UltraGridBand band = ultraGridLULUCFGHGKeyCategories.DisplayLayout.Bands[0];

      band.Columns[0].Width = 0;
      band.Columns[0].Header.Fixed = true;
      band.Columns[1].Header.Fixed = true;
      band.Columns[2].Header.Fixed = true;
      band.Columns[3].Header.Fixed = true;
      band.Columns[4].Header.Fixed = true;
      band.Columns[5].Header.Fixed = true;
      band.Columns[6].Header.Fixed = true;
      band.Columns[7].Header.Fixed = true;

      band.Columns[0].Header.Caption = "CRF Category";
      band.Columns[1].Header.Caption = "CRF Category Code";
      band.Columns[2].Header.Caption = "CRF Category";
      band.Columns[3].Header.Caption = "Gas";
      band.Columns[4].Header.Caption = "Emission";
      band.Columns[5].Header.Caption = "CO2 eq. emission";
      band.Columns[6].Header.Caption = "Level Assessment";
      band.Columns[7].Header.Caption = "Cumulative Total";
      
      band.Columns[3].Width = 145;


      foreach (UltraGridColumn column in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Bands[0].Columns)
      {
        if (column.Header.Caption == "Gas")
        {
          column.Header.ToolTipText = string.Format("Column: {0} Abbreviation", column.Header.Caption);
        }
        else
          column.Header.ToolTipText = string.Format("Column: {0}", column.Header.Caption);
      }
      if (Coll_Year > 0)
      {
        ultraComboYear.Value = Coll_Year;
      }
      stSql = string.Format("SELECT texts FROM Strings WHERE name='CC'");
      cmd = new OleDbCommand(stSql, conn);
      dr = cmd.ExecuteReader();
      if (dr.Read())
      {
        country_code = dr[0].ToString();
      }
      dr.Close();
      CalcGHGEmisLULUCF();
    }


    /// <summary>
    /// Same steps as CalcGHGEmis on the including-LULUCF grid, except that the level divides each
    /// estimate's absolute value by the sum of absolute estimates, so negative category totals
    /// count by their size.
    /// </summary>
    private void CalcGHGEmisLULUCF()
    {
      OleDbCommand cmd = null;
      OleDbDataReader dr = null;
      OleDbConnection conn = Globals.conn;
      string sql;
      string category_id = "";
      string pollutant_id = "";
      string fieldName= "";
      double tot_emis = 0.0;
      double tot_GWP_emis = 0.0;
      double em_unit_GWP = 1.0;
      DataRow myrow = null;

      if (ultraComboYear.Value == null)
      {
        MessageBox.Show("Select Year.", "CollectER III", MessageBoxButtons.OK);
        return ;
      }
      int temp_year = (int)ultraComboYear.Value;

      key_pollutant_abbr = ultraComboPollutants.Value.ToString();
  
      sql = "SELECT a.pollutant_id,a.CRF_GWP,a.estimated_CRF_GWP FROM Pollutants a "        
          + "WHERE a.Pollutant_Abbreviation = ?";
      cmd = new OleDbCommand(sql, conn);
      cmd.Parameters.AddWithValue("@abbr", key_pollutant_abbr);
      dr = cmd.ExecuteReader();
      GWP.Text = "";
      while (dr.Read())
      {
        if (dr["CRF_GWP"] != System.DBNull.Value)
        {
          em_unit_GWP = Convert.ToDouble(dr["CRF_GWP"]);
          GWP.Text = dr["CRF_GWP"].ToString();
        }
      }
      dr.Close();
     
      int n = ultraComboYear.DisplayLayout.Bands[0].Columns.Count;
      UltraGridColumn column;
      foreach ( DataRow r in dsEmis.Tables[0].Rows)
      {
        for (int i = 4; i < n; i++)
        {
          r[i] = System.DBNull.Value;
        }
      }

      Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();

      cellAppearance.TextHAlignAsString = "Center";
      n = ultraGridLULUCFGHGKeyCategories.DisplayLayout.Bands[0].Columns.Count;
      for (int i = 3; i < n; i++)
      {
        column = ultraGridLULUCFGHGKeyCategories.DisplayLayout.Bands[0].Columns[i];
        column.Format = "0.000";
        column.CellAppearance = cellAppearance;
        column.SortIndicator = SortIndicator.Descending;
      }
      htEmis = new Hashtable();
      this.Cursor = Cursors.WaitCursor;		
      infText.Text = "LULUCF categories included";
      try
      {
        int npoll ;
      sql = string.Format("SELECT COUNT(*) AS pocet FROM (SELECT a.category_id,a.pollutant_id, "
          +" a.act_rate,a.fraction, a.em_fact, "
          +" a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit "
          +" FROM CalcEmPart a,SourceCategories b WHERE "
          +" a.category_id=b.category_id "+cond_LULUCF
        +" AND a.pollutant_id = ? AND b.crf_flag = Yes "
          +" AND a.crf_unit>0 AND a.coll_year={0} ORDER BY "
          +" a.category_id,a.pollutant_id) ", temp_year);
      cmd = new OleDbCommand(sql, conn);
      cmd.Parameters.AddWithValue("@pollutant_id", key_pollutant_id);
      dr = cmd.ExecuteReader();
        while (dr.Read())
        {
          npoll = (int)dr["pocet"];
          if (npoll == 0)
          {
            string stMsg = "No emissions for CRF pollutant "+key_pollutant_abbr;
            MessageBox.Show(stMsg);
            this.Cursor = Cursors.Default;		
            dr.Close();
            return;
          }
        }
        dr.Close();
      sql = string.Format("SELECT a.category_id,a.pollutant_id, "
	  +" a.act_rate,a.fraction, a.em_fact, "
	  +" a.emission_unit, a.crf_unit, a.unit_id, a.activity_unit "
	  +" FROM CalcEmPart a,SourceCategories b WHERE "
	  +" a.category_id=b.category_id "+cond_LULUCF
	  +"AND b.crf_flag = Yes "
	  +" AND a.crf_unit>0 AND a.coll_year={0} ORDER BY "
	  +" a.category_id,a.pollutant_id", temp_year);
	cmd = new OleDbCommand(sql, conn);
        dr = cmd.ExecuteReader();
	int i = 0;
	myrow = dsEmis.Tables[0].Rows[i];
        while (dr.Read())
        {
          this.Text = "Key Categories";

          category_id= dr["category_id"].ToString();
          pollutant_id = dr["pollutant_id"].ToString();
          if (pollutant_id != key_pollutant_id) continue;
          double act_rate = (double)dr["act_rate"];
          double fraction = (double)dr["fraction"];
          double em_fact = (double)dr["em_fact"];
          int uemi = (int)dr["emission_unit"];
          int ucrf = (int)dr["crf_unit"];
          int uact = (int)dr["unit_id"];
          int rep_unit = (int)dr["activity_unit"];
          double factoremi = tconv[256 * uemi + ucrf];
          double factoract = tconv[256 * uact + rep_unit];
          double emis = act_rate* fraction * em_fact * factoremi* factoract;
          double GWP_emis = act_rate* fraction * em_fact * factoremi* factoract * em_unit_GWP;
          string key = "";
          
	  while (true)
	  {
		  key = (string)myrow["category_id"];
      if (key == category_id) break;
		  i++;
		  myrow = dsEmis.Tables[0].Rows[i];
	  }
    myrow["Pollutant"] = key_pollutant_abbr;
		fieldName = "GWP_estimate";
    if (myrow[fieldName] == DBNull.Value)
    {
      myrow[fieldName] = GWP_emis;
    }
    else
    {
      myrow[fieldName] = (double)myrow[fieldName] + GWP_emis;
    }
    
    tot_GWP_emis += GWP_emis;
	  fieldName = "estimate";
    if (myrow[fieldName] == DBNull.Value)
    {
      myrow[fieldName] = emis;
    }
    else
    {
      myrow[fieldName] = (double)myrow[fieldName] + emis;
    }
    
    tot_emis += emis;
     
        }
        dr.Close();
        // This test uses the signed sum: estimates that cancel to exactly 0.0 stop here even when
        // the absolute sum used below would not be zero.
        if (tot_emis == 0.0)
        {
          string stMsg = "No emission for pollutant " + pollutant_id ;
          MessageBox.Show(stMsg);
          this.Cursor = Cursors.Default;		
          return;
        }
      }
      catch (System.Exception ex1)
      {
        this.Cursor = Cursors.Default;		
        string stMsgex = ex1.Message;
        MessageBox.Show(stMsgex, "CollectER III",MessageBoxButtons.OK);
        return ;
      }
      

      int i2 = 0;
    myrow = dsEmis.Tables[0].Rows[i2];

    double val;
    string s_val;
    double tempval;
    // level - calculation
    double abs_tot = 0.0;
    // abs_tot sums the magnitudes of all estimates: 8, -4 and 2 give 14.
    foreach (DataRow erow in dsEmis.Tables[0].Rows)
    {
      if (erow[fieldName] != System.DBNull.Value)
      {
        abs_tot += Math.Abs(Convert.ToDouble(erow[fieldName]));
      }
    }
    foreach (UltraGridRow r in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      tempval = 0.0;
      if (r.Cells[fieldName].Value != System.DBNull.Value)
      {
        s_val = r.Cells[fieldName].Value.ToString();
        double.TryParse(s_val, out val);
        // Level = |estimate| / abs_tot; the example gives 0.57143, 0.28571 and 0.14286, so levels
        // are never negative and add up to about 1 whatever the signs.
        tempval = Math.Abs(val) / abs_tot;
        s_val = tempval.ToString("0.00000");
        UltraGridCell rc = r.Cells["level"];
        rc.Value = s_val;
      }
    }


    // cumulative total - calculation
    i2 = 0;
    myrow = dsEmis.Tables[0].Rows[i2];

    double sumVal = 0.0;
    // The cumulative total therefore climbs steadily toward 1.0, and the 0.8 rule below works as
    // in CalcGHGEmis.
    foreach (UltraGridRow r in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      if (r.Cells["level"].Value != System.DBNull.Value)
      {
        s_val = r.Cells["level"].Value.ToString();
        double.TryParse(s_val, out val);
        sumVal += val;
        s_val = sumVal.ToString("0.00000");
        UltraGridCell rc = r.Cells["total"];
        rc.Value = s_val;
      }
    }


    foreach (UltraGridRow r in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Rows)
    {
      r.CellAppearance.BackColor = System.Drawing.Color.White;
      r.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
    }

    int nr = 0; 
    int nb = 0;
    foreach (UltraGridRow r in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      if (r.Cells["total"].Value != System.DBNull.Value)
      {
        s_val = r.Cells["total"].Value.ToString();
        double.TryParse(s_val, out val);
        if (val < 0.8)
        {
          r.CellAppearance.BackColor = System.Drawing.Color.LightPink;
          r.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
          nr++;
        }
        else
        {
          r.CellAppearance.BackColor = System.Drawing.Color.LightGray;
          nb++;
        }
      }
      ultraGridLULUCFGHGKeyCategories.ActiveCell = ultraGridLULUCFGHGKeyCategories.Rows[0].Cells[0];
    }
    string stFieldName="";
    int nc = 0;
    foreach (UltraGridRow r in ultraGridLULUCFGHGKeyCategories.DisplayLayout.Rows)
    {
      val = 0.0;
      if (r.Cells["total"].Value != System.DBNull.Value)
      {
        nc++;
        if (nc <= nr+1)
        {
          r.CellAppearance.BackColor = System.Drawing.Color.Aquamarine;
          r.CellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
          r.Cells["crf_category_id"].Appearance.Image = 0;
        }
        else
        {
          r.CellAppearance.BackColor = System.Drawing.Color.LightGray;
        }

      }
      ultraGridLULUCFGHGKeyCategories.ActiveCell = ultraGridLULUCFGHGKeyCategories.Rows[0].Cells[0];
    }
      string hash_key;
      foreach (DataRow myr in dsEmis.Tables[0].Rows)
      {
        category_id= myr["category_id"].ToString();
        foreach (DataColumn c in dsEmis.Tables[0].Columns)
        {
          if (c.Ordinal >= 3)
          {
            stFieldName = c.ColumnName;
            hash_key = temp_year.ToString() + "|" + category_id + "|" + stFieldName;
            if (htEmis[hash_key] != null)
            {
		    myr[c] = htEmis[hash_key];
            }
          }
       }
    }
     
      this.Cursor = Cursors.Default;		
      this.Cursor = Cursors.Default ; 
    }

    /// <summary>
    /// Handler for Save to File. The dialog offers .txt and .xls; cancelling leaves fiName empty
    /// and returns. The exporter is picked by the last three characters of the name, compared
    /// case-sensitively: report.xls goes to OnExcelExport, while REPORT.TXT matches neither branch
    /// and nothing is written.
    /// </summary>
    private void OnFileName(object sender, System.EventArgs e)
    {
      int slength = 0;
      string sformat = "";
      string stCurrDir = Directory.GetCurrentDirectory();
      SaveFileDialog saveFileDialog1 = new SaveFileDialog();
      saveFileDialog1.Filter = "TXT Files (*.txt)|*.txt|Excel Files (*.xls)|*.xls";
      fiName = "";
      if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
      {
        fiName = saveFileDialog1.FileName;
      }
      if (fiName == "" || fiName == null)
      {
        return ;
      }
      slength = fiName.Length;
      // The length test keeps Substring from running on names shorter than four characters.
      if (slength > 3)
      {
        sformat = fiName.Substring(slength-3,3);
        if (sformat == "txt")
        {
          OnSaveDir();
        }
        if (sformat == "xls")
          OnExcelExport();
        this.Cursor = Cursors.Default ; 
      }

    }

    
    /// <summary>
    /// Builds a workbook with one sheet per grid, writes label cells in row 0, exports each grid
    /// below them and saves to fiName. Only the first sheet gets the creation date.
    /// </summary>
    private void OnExcelExport()
    {
      System.DateTime d1;
      Infragistics.Excel.WorksheetMergedCellsRegion mergedCellsRegion = null;
      // used for exporting to Excel

      Workbook workbook = new Workbook();
      Worksheet sheet0 = workbook.Worksheets.Add("Excluding LULUCF");
      Worksheet sheet1 = workbook.Worksheets.Add("Including LULUCF");

      d1 = System.DateTime.Now;

      int curTab = ultraTabControl1.ActiveTab.Index;


      // Add takes first row, first column, last row and last column, so each of these one-cell
      // regions is a label cell in row 0.
      mergedCellsRegion = sheet0.MergedCellsRegions.Add(0, 0, 0, 0);
      mergedCellsRegion.Value = @"Sheet: ";
      mergedCellsRegion = sheet1.MergedCellsRegions.Add(0, 0, 0, 0);
      mergedCellsRegion.Value = @"Sheet: ";

      mergedCellsRegion = sheet0.MergedCellsRegions.Add(0, 2, 0, 2);
      mergedCellsRegion.Value = @"Creation Date: ";
      // The creation date and time span columns 3 to 5 of row 0.
      mergedCellsRegion = sheet0.MergedCellsRegions.Add(0, 3, 0, 5);
      mergedCellsRegion.Value = d1.ToLongDateString() + " " + d1.ToLongTimeString();
      mergedCellsRegion = sheet0.MergedCellsRegions.Add(0, 1, 0, 1);
      mergedCellsRegion.Value = @"Excluding LULUCF";

      // Each grid is exported from row 1, column 0, under its label row.
      ultraGridExcelExporter1.Export(ultraGridGHGKeyCategories, sheet0, 1, 0);


      mergedCellsRegion = sheet1.MergedCellsRegions.Add(0, 1, 0, 1);
      mergedCellsRegion.Value = @"Including LULUCF";
      ultraGridExcelExporter1.Export(ultraGridLULUCFGHGKeyCategories, sheet1, 1, 0);


      workbook.Save(fiName);
      MessageBox.Show("Export was successfull.", "Collecter", MessageBoxButtons.OK);
    }
   
  }
}
