/*
 * Holds application-wide static state and helpers: the shared Jet database connection, login and
 * window references, and the data folder and user name that connection strings are built from.
 * OpenDatabase picks an .mdb file from a one-time setup ini, the saved setting or a file dialog.
 * It opens the file and checks a version row before saving the path to settings. fHash turns two
 * strings into an eight-character code, and Format writes values with a dot decimal separator.
 * CompactAccessDB compacts the same default or saved database file through a JRO COM object.
 */
using System;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace CollecterIII {
    public class Globals 
    {
        /// <summary>
        /// Replaced by OpenDatabase on each successful open, including the reconnect after a
        /// version mismatch.
        /// </summary>
        public static OleDbConnection conn = null;
		public static bool fl_sources = false;        
        public static string actUser = "";
        public static bool fl_uselogin = false;        
		/// <summary>
		/// When true and a database path is saved, OpenDatabase keeps the current fileName instead
		/// of reloading the saved path.
		/// </summary>
		public static bool DB_Open_flag = false;        
		/// <summary>
		/// Set true by OpenDatabase when the version row does not match, and false when it does.
		/// </summary>
		public static bool DB_Wrong_flag = false;        
		public static bool GHGEmissions = false;        


		public static MDIParent mDIPar = null;
		public static Sources frmSources = null;
		public static CRFTimeSeries CRFTimeSeries = null;         
        public static OleDbConnection src_DB = null;


		public static bool OpenDatabase()		 
        {                       
            string execPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            string iniPath = execPath + "\\CollectER_Setup.ini";

            INI.IniFile myIni;
            // An ini file beside the program is read once: its dataDirectory becomes datFolder and
            // SetupFolder, the file is deleted, and the saved Database is cleared so the default
            // file in that folder is chosen below.
            if (File.Exists(iniPath)) {
                myIni = new INI.IniFile(iniPath);
                datFolder = myIni.IniReadValue("Main", "dataDirectory");
                CollecterIII.Properties.Settings.Default.SetupFolder = datFolder;
                File.Delete(iniPath);
                CollecterIII.Properties.Settings.Default.Database = "";
            }
            // With no saved path, the default file in datFolder is used; if DB_Open_flag is set
            // and a path is saved, fileName keeps whatever value it already had.
            if (CollecterIII.Properties.Settings.Default.Database == "")
            {
                fileName = datFolder + @"\CollectER_III.mdb";
            }
            else if (! DB_Open_flag)
            {
                fileName = CollecterIII.Properties.Settings.Default.Database;
            }
            string connectionString = "";

            if (System.IO.File.Exists(fileName))
            {
                connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + fileName + "';User ID=" + u_name;                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Warning: Database file not found!");
                System.Windows.Forms.OpenFileDialog openFile1 = new OpenFileDialog();
                openFile1.InitialDirectory = (datFolder); 				
                openFile1.Filter = "DB Files (*.mdb)|*.mdb";
                // Cleared so that cancelling the dialog leaves it empty and the method returns
                // false without connecting.
                fileName = "";
                if (openFile1.ShowDialog() == DialogResult.OK) {
                    fileName = openFile1.FileName;
                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + fileName + "';User ID=" + u_name;
                }
                if (fileName == "" || fileName == null) {
                    return false;
                }
            }

            /// --------------------------------------------------------------
            /// connect to database
           
            try
            {
                conn = new OleDbConnection(connectionString);
				conn.Open();
            }
            catch (Exception ex)
            {
				string msg = ex.Message;
				MessageBox.Show (msg, "CollectER", MessageBoxButtons.OK);
				return false;
			}

			//----------------------------------------------------------
			// test database version
 			string ss;			
 			string VR;
 			OleDbCommand cmd = null;
 			OleDbDataReader dr = null;
			try{
				// The version is stored as the text of the Strings row named VR; if the query
				// fails, for example because the table is absent, the file is reported as a
				// foreign database.
				ss = "SELECT texts FROM Strings WHERE name='VR'";
            
				cmd = new OleDbCommand(ss, conn);
				dr = cmd.ExecuteReader() ;
            
				// Stays empty when no VR row exists, which then fails the version comparison
				// below.
				VR="";
				if (dr.Read()) {
					VR = dr[0].ToString();
				}
				dr.Close();
			}
			catch (Exception ex) {
				string msg = "Your current database is not a CollectER_III database.";
				
				MessageBox.Show (msg, "CollectER", MessageBoxButtons.OK);

				return false;
			}

			
				DB_Wrong_flag = false;				
				// On a mismatch, the path saved in settings is reopened so conn points there
				// again, but false is returned whether or not that reopen works.
				if ( VR != "DATABASE-V-III_3.0") {					
					MessageBox.Show ("Wrong database version.", "CollectER", MessageBoxButtons.OK);
					
					dr.Close();
					DB_Wrong_flag = true;				
                    fileName = CollecterIII.Properties.Settings.Default.Database;
                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + fileName + "';User ID=" + u_name;
                    try
                    {
                        conn = new OleDbConnection(connectionString);
                        conn.Open();
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message;
                        MessageBox.Show(msg, "CollectER", MessageBoxButtons.OK);
                    }
                    return false;
				}
				
            // The path is saved only after the version matches, so the next start opens this file
            // directly.
            Properties.Settings.Default.Database = fileName;
            Properties.Settings.Default.Save();
			return true;

		}
	
        //----------------------------------------------------------
        // 8 characters
        public static string fHash(string var1, string var2) 
        {
            // xarray and yarray hold the first eight characters of each input, padded with char 0;
            // var1t, var2t and var3t are working values and shift is the current rotation count.
            int i, var1t, var2t, var3t, shift, j, var1len;
            string var3;

            char[] xarray, yarray, rarray;
	        
	
	        xarray = new char [8];
	        yarray = new char [8];
	        rarray = new char [9];

	        // An empty second string gives "NP" without hashing.
	        if (var2 == "") {
		        return "NP";
	        }
	
	        var1len = (var1.Length);
	        if (var1len > 8) { 
		        var1len = 8;
	        }

	        for (i = 0; i < var1len; i++) {
		        xarray[i] = var1[i];
	        }
	        while (i < 8) {
		        xarray[i++] = (char)0;
	        }

	        var1len = (var2.Length);
	        if (var1len > 8) { 
		        var1len = 8;
	        }

	        for (i = 0; i < var1len; i++) {
		        yarray[i] = var2[i];
            }
	        while (i < 8) { 
		        yarray[i++] = (char)0;
		    }

	        // The forward pass XORs the two characters at each position, then shifts the result
	        // right shift times, moving each dropped low bit to 0x80. For example, 0x03 with shift
	        // 5 goes 0x81, 0xC0, 0x60, 0x30, 0x18.
	        shift=5;
	        for (i = 0; i < 8; i++) {
		        var1t = (char)xarray[i];
		        var2t = (char)yarray[i];

		        var3t = (char)((int)var1t ^ (int)var2t);
		
		        for (j = 0; j < shift; j++) {
			        if (((int)var3t & 1) > 0) {
				        var3t = (char)((int)var3t >> 1);
                        var3t = (char)((int)var3t + 0x80);
			        } 
			        else {
				        var3t = (char)((int)var3t >> 1);
			        }
		        }
		        yarray[i] = (char)var3t;
		        // The low three bits of each result set the next position's shift count, so 0x18
		        // gives 0 and each position depends on the ones before it.
		        shift = ((int)var3t & 7);
	        }
	        // The backward pass XORs xarray with the forward results and carries shift over from
	        // the first pass, so earlier positions also depend on later ones.
	        for (i = 7; i >= 0; i--) {
		        var1t = (char)xarray[i];
		        var2t = (char)yarray[i];
		        var3t = (char)((int)var1t ^ (int)var2t);

		        for (j = 0; j < shift; j++){
			        if ( ((int)var3t & 1) > 0) {
				        var3t = (char)((int)var3t >> 1);
                        var3t = (char)((int)var3t + 0x80);
			        } 
			        else {
				        var3t = (char)((int)var3t >> 1);
			        }
                }
                yarray[i] = (char)var3t;
                shift = ((int)var3t & 7);
	        }
	
	        var3 = "";
	        for (i = 0; i < 8; i++) {
		        // Each value is shifted right by two and offset by 0x30, so a byte from 0 to 255
		        // becomes one of the characters '0' to 'o'; for example, 0x18 gives '6'.
		        rarray[0] = (char)(((int)yarray[i] >> 2) + 0x30);
                var3 = var3 + rarray[0];
	        }
	        return var3;
        }

        //---------------------------------------------------
        /// <summary>
        /// gibt den Wert mit einem dezimalen Punkt zurück, statt dem dezimalen Komma
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Format(object value)
        {
            // The thread culture is switched to en-US for the round-trip "r" format, so 1.5 is
            // written as "1.5" rather than "1,5", and the previous culture is restored afterwards.
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            string s = string.Format("{0:r}",value);
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            return s;
        }
		//------------------------------
		public static int CumYear = 0;

        #region compact access database
        public static void CompactAccessDB()
        {
            string appPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            string compDB;
            // Chooses the same file that OpenDatabase uses by default: the saved path, or
            // CollectER_III.mdb in datFolder.
            if (CollecterIII.Properties.Settings.Default.Database == "")
            {
                compDB = datFolder + @"\CollectER_III.mdb";
            }
            else
            {
                compDB = CollecterIII.Properties.Settings.Default.Database;
            }
            string cnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + compDB + "';User ID=" + u_name;


            object JRO;
            // JetEngine is created and called by late binding, so no compile-time COM reference is
            // needed.
            JRO = Activator.CreateInstance(Type.GetType("JRO.JetEngine"));
            object[] oParams;
            // The compacted copy goes to the same path with ".bkp" appended, in Jet 4.0 format
            // (Engine Type 5).
            oParams = new object[] {cnString, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + compDB + ".bkp';Jet OLEDB:Engine Type=5"};                        
                        
            try
            {
                // Any earlier .bkp is removed first because CompactDatabase writes to a new file.
                System.IO.File.Delete(compDB + ".bkp");
                JRO.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, JRO, oParams);
                // The original file is replaced only after compaction succeeds; if any step fails,
                // the messages are shown and the method returns.
                System.IO.File.Delete(compDB);
                System.IO.File.Move(compDB + ".bkp", compDB);
            }            
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "CollectER A", MessageBoxButtons.OK);
                if (ex.InnerException != null)
                    MessageBox.Show(ex.InnerException.Message, "Collecer B", MessageBoxButtons.OK);
                return;
            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(JRO))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(JRO);
            JRO = null;                   
        }
       #endregion

        /// <summary>
        /// The database path most recently chosen by OpenDatabase, kept between calls.
        /// </summary>
        public static string fileName = "";
        /// <summary>
        /// The data directory read from the setup ini and the location of the default database
        /// file.
        /// </summary>
        public static string datFolder = "";
        public static string SetupFolder = "";

        /// <summary>
        /// The user ID placed in every connection string built in this class.
        /// </summary>
        public static string u_name = "";
		public static int tindex=0;
	
        public static bool KeyCat_flag = false;

    }
}
