/*
 * Starts the Windows Forms application: opens the database through Globals, reads the "useLogin"
 * setting from CollecterIII.config beside the executable, optionally shows DLogin, then runs
 * MDIParent as the main form. When the application exits, the handler closes the shared Globals
 * connection and writes Globals.fl_uselogin back to the same file as "Yes" or "No".
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Reflection;

namespace CollecterIII
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // The exit handler is registered before the database opens, so it can close
            // Globals.conn whenever ApplicationExit is raised.
            System.Windows.Forms.Application.ApplicationExit += new EventHandler(ApplicationExit);

            // If the database cannot be opened, Main returns without showing any form.
            bool fl = Globals.OpenDatabase();
            if (!fl)
                return;

            // The config path is built from the executable's folder, not from the working
            // directory.
            string sdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            ExeConfigurationFileMap efm = new ExeConfigurationFileMap();
            efm.ExeConfigFilename = sdir + "\\CollecterIII.config";
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(efm, ConfigurationUserLevel.None);
            string suselogin = "";
            // A missing key leaves suselogin empty, and only the exact value "No" turns login off.
            if (config.AppSettings.Settings.Count > 0 && config.AppSettings.Settings["useLogin"] != null)
                suselogin = config.AppSettings.Settings["useLogin"].Value;
            Globals.fl_uselogin = true;
            if (suselogin == "No")
                Globals.fl_uselogin = false;

            if (Globals.fl_uselogin)
            {
                DLogin dLogin = new DLogin();
                dLogin.ShowDialog();
                // An empty Globals.actUser after the dialog closes is treated as no successful
                // login, so Main ends.
                if (Globals.actUser == "")
                    return;
            }
            Globals.mDIPar = new MDIParent();
            Application.Run(Globals.mDIPar);
        }

        private static void ApplicationExit(Object sender, EventArgs e)
        {
            if (Globals.conn != null && Globals.conn.State == System.Data.ConnectionState.Open)
            {
                Globals.conn.Close();
                Globals.conn = null;
            }
            string sdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            ExeConfigurationFileMap efm = new ExeConfigurationFileMap();
            efm.ExeConfigFilename = sdir + "\\CollecterIII.config";
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(efm, ConfigurationUserLevel.None);
            // The key is added when it is missing, so the Value assignments below have an entry to
            // write to.
            if (config.AppSettings.Settings["useLogin"] == null)
                config.AppSettings.Settings.Add("useLogin", "");
            if (Globals.fl_uselogin)
                config.AppSettings.Settings["useLogin"].Value = "Yes";
            else
                config.AppSettings.Settings["useLogin"].Value = "No";

            config.Save(ConfigurationSaveMode.Full);

            // Makes ConfigurationManager reread appSettings on its next access instead of using
            // cached values.
            ConfigurationManager.RefreshSection("appSettings");

        }
    }
}
