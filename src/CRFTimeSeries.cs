/*
 * Declares the fields of a Windows Forms window made of Infragistics grids, combos and a tab
 * control with five page controls, six context menus each paired with one menu item, two radio
 * buttons and a grid Excel exporter. It also holds the form's data state: several DataSets, two
 * OleDb connections, lookup Hashtables, byte buffers, and year, pollutant and path settings. The
 * Dispose override releases the components container only on an explicit dispose, then always
 * defers to the base Form.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win;
using Microsoft.Win32;
using System.Data;
using System.Data.OleDb;
using System.IO.Compression;
using Infragistics.Excel;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;

namespace CollecterIII {
    public partial class CRFTimeSeries : Form {
        /// <summary>
        /// Container whose contents are released in Dispose; it may be null, which Dispose checks
        /// for before use.
        /// </summary>
        private IContainer components;
        private Button CloseButton;
        private UltraGrid ultraGridBase;
        private UltraCombo ultraComboPollutants;
        private TextBox textBox1;
        private Button btnCRFmis;
        private Button button1;
        private UltraCombo yearCombo;
        private UltraTabControl ultraTabControlTT;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraGrid ultraGridHPS;
        private UltraGrid ultraGridGasSecT;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraGrid ultraGridCH4;
        private UltraGrid ultraGridN2O;
        private UltraGrid ultraGridGasSecTT;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem copyToolStripMenuItem2;
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem copyToolStripMenuItem3;
        private ContextMenuStrip contextMenuStrip6;
        private ToolStripMenuItem copyToolStripMenuItem4;
        private RadioButton radioButtonGHGEmissions;
        private RadioButton radioGHGSrcCat;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;

        /// <summary>
        /// These DataSets are public, so other classes can read or replace them, and renaming or
        /// retyping one can break those callers.
        /// </summary>
        public DataSet dsEmis;
        public DataSet dsTEmis;
        public DataSet dsTEmisCH4;
        public DataSet dsTEmisN2O;
        public DataSet dsTEEmis;
        public DataSet dsEmisTot;
        public DataSet dsEmisTott;
        /// <summary>
        /// Two separate OleDb connections are held as fields, so their lifetime spans the form
        /// rather than a single method.
        /// </summary>
        private OleDbConnection conn1;
        private OleDbConnection src_DB;
        private Hashtable htEmis;
        private DataSet dsEmisHPS;
        private DataSet dsEmisB;
        private DataSet dsYear;
        private int year;
        private Hashtable htPollutant;
        /// <summary>
        /// Unlike the other Hashtables, these two are public and reachable from outside the form.
        /// </summary>
        public Hashtable htCatRow;
        public Hashtable htTCatRow;
        private Hashtable htPoll2;
        private Hashtable htPollutantB;
        private Hashtable htCatRowB;
        private Hashtable htPoll2B;
        private Hashtable htCatFuelType;
        private Hashtable htCatFuelContrib;
        private byte[] info;
        private byte[] log_info;
        private string path;
        private int Coll_Year;
        private int sYear;
        private string Sel_Pollutant;
        private string New_Year;
        private string DB_File;
        private string AppFolder;
        private bool LULU_flag;
        private DataSet dsYears;
        private DataSet dsPollutants;

        /// <summary>
        /// Standard dispose pattern: disposing is true for an explicit Dispose call and false when
        /// run from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed objects such as the container are touched only when disposing is true, since
            // during finalization they may already be collected.
            if (disposing && components != null) {
                components.Dispose();
            }
            // Runs in both cases so the base Form releases its own resources.
            base.Dispose(disposing);
        }
    }
}
