using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace CollecterIII.Tests
{
    /// <summary>
    /// DRestore always restores into &lt;exe dir&gt;\data\CollectER_III.mdb, so these tests work on
    /// that file (the starter database the other tests copy) and put it back afterwards.
    /// </summary>
    public class DRestoreTests : IDisposable
    {
        const string Failed = "Operation was not successful. Original database was restored.";
        readonly string live = Path.Combine(TestApp.BinDir, "data", "CollectER_III.mdb");
        readonly string starter;
        readonly string backup;     // TestData's inventory, no country chosen yet

        public DRestoreTests()
        {
            backup = TestApp.OpenFresh();
            TestData.PlantInventory();
            TestApp.CloseDatabase();
            starter = Path.Combine(Path.GetDirectoryName(backup), "starter.mdb");
            File.Copy(live, starter);
            Properties.Settings.Default.Database = TestApp.Database = live;
            using (new ModalDriver())
                Assert.True(Globals.OpenDatabase());
        }

        public void Dispose()
        {
            // DRestore leaves its own connection to the file for the garbage collector, and itself
            // collects before it overwrites the file; so does this.
            TestApp.CloseDatabase();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            File.Copy(starter, live, true);
            foreach (string f in new[] { live + "-wal", live + "-shm", Path.Combine(TestApp.BinDir, "data", "CollectER_III_bkp.mdb") })
                File.Delete(f);
        }

        /// <summary>
        /// Restores file as a user does (its name as the file dialog leaves it, then OK) and returns the
        /// messages shown. The copy runs on the form's 1 s timer, so this pumps until the form closes
        /// or reports the failure. A country asked for is answered with NL.
        /// </summary>
        static string[] Restore(string file)
        {
            Func<Form, bool> pickCountry = f =>
            {
                if (!(f is DSelCC))
                    return false;
                ((DSelCC)f).country_codeX = "NL";
                f.Close();
                return true;
            };
            using (ModalDriver driver = new ModalDriver(null, pickCountry))
            using (DRestore form = TestApp.Show(new DRestore()))
            {
                TestApp.Field<TextBox>(form, "fName").Text = file;
                TestApp.Field<CheckBox>(form, "chkCmp").Checked = file.EndsWith(".zip");
                TestApp.Click(form, "button1");
                for (DateTime end = DateTime.Now.AddSeconds(10); TestApp.Field<Timer>(form, "timer1").Enabled && DateTime.Now < end; )
                    TestApp.Pump(50);
                TestApp.Pump();
                return driver.Messages.ToArray();
            }
        }

        /// <summary>Zips the backup under entry, keeping only the first length bytes of the zip when length is given.</summary>
        string Zip(string name, string entry, int length = 0)
        {
            string zip = Path.Combine(Path.GetDirectoryName(backup), name);
            using (ZipOutputStream z = new ZipOutputStream(File.Create(zip)))
            {
                z.PutNextEntry(new ZipEntry(entry));
                byte[] data = File.ReadAllBytes(backup);
                z.Write(data, 0, data.Length);
            }
            if (length > 0)
                File.WriteAllBytes(zip, File.ReadAllBytes(zip).Take(length).ToArray());
            return zip;
        }

        [Fact]
        public void ARestoreFromAnMdbOrAZipBackupBringsBackItsDataAndAsksForTheCountry()
        {
            string zip = Zip("backup.zip", "CollectER_III.mdb");
            Assert.Equal(new[] { "Operation was successful." }, Restore(backup));
            Assert.Equal(new object[] { 2L, 4L, "NL" }, new[] { TestApp.Scalar("SELECT COUNT(*) FROM Years"),
                TestApp.Scalar("SELECT COUNT(*) FROM Sources"), TestApp.Scalar("SELECT texts FROM Strings WHERE name = 'CC'") });

            TestApp.Exec("DELETE FROM Years");
            Assert.Equal(new[] { "Operation was successful." }, Restore(zip));
            Assert.Equal(2L, TestApp.Scalar("SELECT COUNT(*) FROM Years"));
        }

        [Fact]
        public void ARestoreWithNoFileNamedShowsWhyAndTheProgramGoesOnWithItsDatabase()
        {
            TestData.PlantInventory();
            Assert.Single(Restore(""));
            using (new ModalDriver())
            using (CreateYear form = TestApp.Show(new CreateYear()))
                Assert.Equal(2, TestApp.Field<UltraCombo>(form, "comboYear").Rows.Count);
        }

        [Fact]
        public void AFileThatIsNoDatabaseOfThisVersionIsRefusedAndThePreviousDataStay()
        {
            TestData.PlantInventory();
            string junk = Path.Combine(Path.GetDirectoryName(backup), "junk.mdb");
            File.WriteAllText(junk, "no database");
            string old = Path.Combine(Path.GetDirectoryName(backup), "old.mdb");
            File.Copy(starter, old);
            TestApp.Database = old;
            TestApp.Exec("UPDATE Strings SET texts = 'DATABASE-V-III_2.0' WHERE name = 'VR'");
            TestApp.Database = live;

            Assert.Equal(new[] { "Your current database is not a CollectER_III database.", Failed }, Restore(junk));
            Assert.Equal(new[] { "Wrong database version.", Failed }, Restore(old));
            Assert.Equal(new[] { "Not Collecter backup file." }, Restore(Zip("other.zip", "notes.mdb")));
            // A zip that breaks off partway has half written the database when the unzip fails.
            string broken = Zip("broken.zip", "CollectER_III.mdb", 2000);
            Assert.Single(Restore(broken));
            Assert.Equal(2L, TestApp.Scalar("SELECT COUNT(*) FROM Years"));
            using (CreateYear form = TestApp.Show(new CreateYear()))
                Assert.Equal(2, TestApp.Field<UltraCombo>(form, "comboYear").Rows.Count);
        }
    }
}
