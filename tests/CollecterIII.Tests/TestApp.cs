using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

// The program keeps its state in static fields (Globals), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CollecterIII.Tests
{
    /// <summary>
    /// Gives each test a fresh copy of the starter database, opened by the program's own
    /// Globals.OpenDatabase, and small means to reach the forms' handlers and fields.
    /// </summary>
    public static class TestApp
    {
        public static readonly string BinDir = Path.GetDirectoryName(typeof(Globals).Assembly.Location);
        public static string Database;

        /// <summary>Copies the starter database to a new folder and opens it as the program does.</summary>
        public static string OpenFresh()
        {
            CloseDatabase();
            string dir = Path.Combine(Path.GetTempPath(), "collecter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Database = Path.Combine(dir, "CollectER_III.mdb");
            File.Copy(Path.Combine(BinDir, "data", "CollectER_III.mdb"), Database);
            File.Delete(Path.Combine(BinDir, "CollectER_Setup.ini"));
            Properties.Settings.Default.Database = Database;
            Globals.DB_Open_flag = false;
            Assert.True(Globals.OpenDatabase());
            return Database;
        }

        public static void CloseDatabase()
        {
            if (Globals.conn != null)
                Globals.conn.Close();
            Globals.conn = null;
        }

        static SqliteCommand Command(SqliteConnection c, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, c);
            foreach (object v in values)
                cmd.Parameters.Add(new SqliteParameter { Value = v });
            return cmd;
        }

        /// <summary>Runs SQL on the test's database beside the program's own connection.</summary>
        public static void Exec(string sql, params object[] values)
        {
            using (SqliteConnection c = new SqliteConnection("Data Source=" + Database + ";Journal Mode=Default"))
            {
                c.Open();
                Command(c, sql, values).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (SqliteConnection c = new SqliteConnection("Data Source=" + Database + ";Journal Mode=Default"))
            {
                c.Open();
                return Command(c, sql, values).ExecuteScalar();
            }
        }

        /// <summary>Lets the forms handle their pending messages for a while.</summary>
        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (DateTime.Now < end);
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Pump();
            return form;
        }

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Field<T>(object target, string name)
        {
            return (T)FindField(target.GetType(), name).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            FindField(target.GetType(), name).SetValue(target, value);
        }

        static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f;
            }
            throw new MissingFieldException(type.Name, name);
        }

        /// <summary>Calls a form's method, such as an event handler, by name.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                    {
                        try
                        {
                            return m.Invoke(target, args);
                        }
                        catch (TargetInvocationException ex)
                        {
                            throw ex.InnerException;
                        }
                    }
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        /// <summary>Clicks a form's button (or menu item) held in the named field.</summary>
        public static void Click(object form, string name)
        {
            object c = Field<object>(form, name);
            if (c is ToolStripItem)
                ((ToolStripItem)c).PerformClick();
            else
                ((Button)c).PerformClick();
            Pump(50);
        }
    }

    /// <summary>
    /// While in use, answers the message boxes the program shows (recording their texts) and
    /// hands other modal windows to a handler, so no test waits on one.
    /// </summary>
    public sealed class ModalDriver : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        readonly Func<string, string> answer;
        readonly Func<Form, bool> handler;
        readonly HashSet<Form> handled = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();

        /// <param name="answer">The button to press for a message text; "OK" or "Yes" when null.</param>
        /// <param name="handler">Called once for each other new window; true when it handled it.</param>
        public ModalDriver(Func<string, string> answer = null, Func<Form, bool> handler = null)
        {
            this.answer = answer;
            this.handler = handler;
            timer.Interval = 20;
            timer.Tick += OnTick;
            timer.Start();
        }

        void OnTick(object sender, EventArgs e)
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            foreach (Form f in forms)
            {
                if (handled.Contains(f) || !f.Visible)
                    continue;
                if (f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    handled.Add(f);
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    Messages.Add(text);
                    string button = answer == null ? null : answer(text);
                    foreach (Control c in f.Controls)
                    {
                        if (c is Button && (button == null ? (c.Text == "OK" || c.Text == "Yes") : c.Text == button))
                        {
                            ((Button)c).PerformClick();
                            break;
                        }
                    }
                }
                else if (handler != null && f.Modal && handler(f))
                    handled.Add(f);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
