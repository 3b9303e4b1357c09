/*
 * Tests the program's start-up, login and database compaction by driving its real forms. RunMain
 * invokes the private Program.Main by reflection while a ModalDriver hands the login dialog to a
 * handler and a timer closes the main window. Exit invokes the private exit handler so the login
 * choice is saved for the next start. All tests share the static Globals state, so each one resets
 * the fields it checks before running.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CollecterIII.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Program is looked up by name in the assembly that holds Globals, so its non-public Main
        /// and ApplicationExit can be invoked by reflection.
        /// </summary>
        static readonly Type Program = typeof(Globals).Assembly.GetType("CollecterIII.Program");

        /// <summary>Runs the program's Main; the handler answers the login and closes the main window.</summary>
        static void RunMain(Func<Form, bool> handler)
        {
            // With no answer function the driver presses OK or Yes on any message box, and the
            // handler receives the other modal windows, such as the login.
            using (new ModalDriver(null, handler))
            {
                System.Windows.Forms.Timer close = new System.Windows.Forms.Timer();
                close.Interval = 50;
                // The timer checks every 50 ms and closes Globals.mDIPar as soon as it is visible,
                // so the test does not wait on the open main window.
                close.Tick += (s, e) =>
                {
                    if (Globals.mDIPar != null && Globals.mDIPar.Visible)
                        Globals.mDIPar.Close();
                };
                close.Start();
                Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                close.Dispose();
            }
        }

        /// <summary>The program's exit handler saves the login choice to CollecterIII.config.</summary>
        static void Exit(bool useLogin)
        {
            Globals.fl_uselogin = useLogin;
            // The handler takes a sender and EventArgs; a null sender is passed.
            Program.GetMethod("ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty });
        }

        static Func<Form, bool> Login(string user, string password, Action<DLogin> seen = null)
        {
            // Returning false for any window that is not a DLogin leaves that window unhandled, so
            // ModalDriver offers it again on its next tick.
            return f =>
            {
                DLogin login = f as DLogin;
                if (login == null)
                    return false;
                // seen runs before the fields are filled, which lets a test record that the login
                // appeared at all.
                if (seen != null)
                    seen(login);
                login.user_name.Text = user;
                login.password.Text = password;
                TestApp.Click(login, "btnOK");
                return true;
            };
        }

        [Fact]
        public void FirstStartOpensTheDatabaseNamedByTheSetupIniAndLogsInAdmin()
        {
            // Saving true first makes this start show the login.
            Exit(true);
            string data = Path.Combine(TestApp.BinDir, "data");
            File.WriteAllLines(Path.Combine(TestApp.BinDir, "CollectER_Setup.ini"), new[] { "[Main]", "dataDirectory=" + data });
            // An empty Database setting leaves the setup ini as the only source for the database
            // location.
            Properties.Settings.Default.Database = "";
            Globals.actUser = "";
            Globals.mDIPar = null;
            RunMain(Login("admin", ""));

            Assert.Equal("admin", Globals.actUser);
            Assert.NotNull(Globals.mDIPar);
            Assert.False(File.Exists(Path.Combine(TestApp.BinDir, "CollectER_Setup.ini")));
            Assert.Equal(data + @"\CollectER_III.mdb", Properties.Settings.Default.Database);
            Assert.Equal(data, Properties.Settings.Default.SetupFolder);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndCancelLeavesNoUser()
        {
            TestApp.OpenFresh();
            Globals.actUser = "";
            using (ModalDriver driver = new ModalDriver())
            using (DLogin login = TestApp.Show(new DLogin()))
            {
                login.user_name.Text = "admin";
                login.password.Text = "secret";
                TestApp.Click(login, "btnOK");
                // Pumping lets the refusal message box appear and be answered, so its text is in
                // driver.Messages before the asserts run.
                TestApp.Pump();
                Assert.Equal("", Globals.actUser);
                Assert.Contains("Wrong user name or password.", driver.Messages);
                TestApp.Click(login, "btnCancel");
                Assert.Equal("", Globals.actUser);
            }
        }

        [Fact]
        public void UseLoginSwitchedOffIsRememberedAndTheNextStartSkipsTheLogin()
        {
            TestApp.OpenFresh();
            Globals.fl_uselogin = true;
            using (MDIParent main = TestApp.Show(new MDIParent()))
            {
                TestApp.Click(main, "useLoginMenuItem");
                Assert.False(Globals.fl_uselogin);
            }
            // Writing the switched-off flag now is what the fresh start below reads back.
            Exit(Globals.fl_uselogin);

            TestApp.OpenFresh();
            bool loginShown = false;
            Globals.mDIPar = null;
            RunMain(Login("admin", "", l => loginShown = true));
            Assert.False(loginShown);
            Assert.NotNull(Globals.mDIPar);
            Assert.False(Globals.fl_uselogin);
        }

        [Fact]
        public void CompactDatabaseShrinksTheFileAndTheProgramGoesOnWorking()
        {
            string db = TestApp.OpenFresh();
            TestData.PlantInventory();
            // 200 rows, each with a 2000-character comment, are added and then deleted, which
            // leaves free space in the file; the four planted sources keep IDs 1 to 4 and survive
            // the delete.
            for (int i = 0; i < 200; i++)
                TestApp.Exec("INSERT INTO Sources (Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES ('NL', '2.A.1', '---', '---', 30, ?)", new string('x', 2000));
            TestApp.Exec("DELETE FROM Sources WHERE Source_ID > 4");
            // The checkpoint writes the journal back into the main file, so its measured length
            // includes that free space.
            TestApp.Exec("PRAGMA wal_checkpoint(TRUNCATE)");
            long before = new FileInfo(db).Length;
            using (MDIParent main = TestApp.Show(new MDIParent()))
            using (new ModalDriver())
            {
                TestApp.Click(main, "compactMenuItem");
            }
            Assert.True(new FileInfo(db).Length < before);
            Assert.Equal(4L, TestApp.Scalar("SELECT COUNT(*) FROM Sources"));
            // The report still reads the years after compaction, and 2021 is the later of the two
            // planted years.
            using (GHGKeyCategory report = TestApp.Show(new GHGKeyCategory()))
                Assert.Equal(2021, TestApp.Field<Infragistics.Win.UltraWinGrid.UltraCombo>(report, "ultraComboYear").Value);
        }
    }
}
