/*
 * Drives the checking form on TestData's inventory changed by SQL, and asserts the lines of the
 * check report it writes. Notepad.Install puts a shell script named notepad.exe first on the PATH;
 * when the program opens the report, the script only records the argument, and Notepad.Started
 * reads it back. Inventory rebuilds the database for each test and is shared with the completeness
 * tests. Check installs the script, runs one button for a year or for all years, and returns
 * Checkfile.txt from the program's directory. Errors and warnings are counted by splitting the
 * report on those words.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace CollecterIII.Tests
{
    /// <summary>
    /// A notepad.exe put first on the PATH that only records the argument it was started with, in
    /// place of the stand-in in stubs/notepad, which would open a window.
    /// </summary>
    static class Notepad
    {
        /// <summary>
        /// The GUID makes the directory unique to this process; Dir and Argument are fixed once per
        /// process.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "collecter-notepad-" + Guid.NewGuid().ToString("N"));
        static readonly string Argument = Path.Combine(Dir, "argument");

        public static void Install()
        {
            // The script is written and PATH extended only once per process; later calls just
            // clear the last argument.
            if (!Directory.Exists(Dir))
            {
                Directory.CreateDirectory(Dir);
                string exe = Path.Combine(Dir, "notepad.exe");
                // The script writes its first argument to argument.new and then renames it to
                // argument, so Started never reads a half-written file.
                File.WriteAllText(exe, "#!/bin/sh\nprintf '%s' \"$1\" > \"$(dirname \"$0\")/argument.new\" && mv \"$(dirname \"$0\")/argument.new\" \"$(dirname \"$0\")/argument\"\n");
                // chmod is run and awaited so the file is executable before anything starts it.
                System.Diagnostics.Process.Start("chmod", "+x " + exe).WaitForExit();
                // Prepending Dir makes this notepad.exe be found before any other file of that
                // name on the PATH.
                Environment.SetEnvironmentVariable("PATH", Dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            }
            // Deleting the last argument makes Started wait for the next start rather than return
            // an old one.
            File.Delete(Argument);
        }

        /// <summary>The argument of the last start, waiting for it a few seconds.</summary>
        public static string Started()
        {
            // Polls up to 100 times at 50 ms, about 5 seconds, and returns null when no start was
            // recorded in that time.
            for (int i = 0; i < 100 && !File.Exists(Argument); i++)
                Thread.Sleep(50);
            return File.Exists(Argument) ? File.ReadAllText(Argument) : null;
        }
    }

    public class CheckingTests
    {
        /// <summary>A fresh database with TestData's inventory, changed by the SQL given.</summary>
        internal static void Inventory(params string[] changes)
        {
            // Each call starts from a fresh database, then applies the changes in the order given.
            TestApp.OpenFresh();
            TestData.PlantInventory();
            foreach (string sql in changes)
                TestApp.Exec(sql);
        }

        /// <summary>Runs a check of the year chosen (all years when null) and returns the report.</summary>
        static string Check(string button, int? year = 2021)
        {
            Notepad.Install();
            using (ModalDriver driver = new ModalDriver())
            using (Checking form = TestApp.Show(new Checking()))
            {
                // null ticks the all-years box and leaves the year combo untouched; otherwise the
                // combo gets the year.
                if (year == null)
                    TestApp.Field<CheckBox>(form, "AllYearsCheckBox").Checked = true;
                else
                    TestApp.Field<UltraCombo>(form, "comboYear").Value = year.Value;
                TestApp.Click(form, button);
                // The success message is required even when the report lists errors.
                Assert.Contains("Check of CollectER III database successful. Additional info see in checkfile.txt", driver.Messages);
            }
            // The file is read after the form and driver are disposed. It is named Checkfile.txt
            // here and checkfile.txt in the notepad argument.
            return File.ReadAllText(Path.Combine(TestApp.BinDir, "Checkfile.txt"));
        }

        [Fact]
        public void ReportsAPlantedUnitMismatchFractionSumAndPM25AbovePM10AndOpensTheReport()
        {
            Inventory("UPDATE Sources SET Unit_ID = 30 WHERE Source_ID = 2",
                "UPDATE SelectTechnologies SET Fraction = 0.5 WHERE Source_ID = 3",
                "UPDATE EmissionFactors SET Em_Fact = 40 WHERE Technology_ID = 1 AND Pollutant_ID = '07_013'",
                // Each factor in its technology's activity unit, as the COPERT import stores it.
                "UPDATE EmissionFactors SET Activity_Unit = (SELECT Activity_Unit FROM Technologies t WHERE t.Technology_ID = EmissionFactors.Technology_ID)",
                "UPDATE EmissionFactors SET Emission_Unit = 28 WHERE Technology_ID = 3 AND Pollutant_ID = '05_006'");
            // button3 is the check whose report holds the unit, fraction and particulate lines
            // asserted here.
            string report = Check("button3");
            Assert.Contains("Error: Units - missing conversion | 1st unit: t | 2nd unit: GJ |  Source :2 |  Location : NL-P001 |  Year : 2021", report);
            Assert.Contains("Warning : Activity Rates - Fractions  |  Source :3 |  Location : NL | 2021 | 0.5 |  Year : 2021", report);
            // PM25, raised to 40, is above PM10's 30.
            Assert.Contains("Error: Emission Factors  - Particulate Matter - Consistency Check |  Technology_ID : 1 |  TSP: 50 | PM25: 40 | PM10: 30 | ", report);
            Assert.Contains("Error: Emission Factors  - incorrect emission unit used |  Source : 3 |  Location : NL | defined: GJ | used: t |  Year : 2021", report);
            // Splitting on both words yields one more piece than there are occurrences, so this
            // asks for exactly four Error or Warning lines.
            Assert.Equal(4, report.Split(new[] { "Error", "Warning" }, StringSplitOptions.None).Length - 1);
            // Mono hands notepad the program's "<exe dir>\checkfile.txt" with the backslash dropped.
            Assert.Equal(TestApp.BinDir + "checkfile.txt", Notepad.Started());
        }

        [Fact]
        public void UnitsOfASourceAndItsTechnologyNeedAConversionAndMustBeActivityUnits()
        {
            // Source 1 in TJ has a conversion to its technology's GJ; source 3 in kg/t is no activity unit.
            Inventory("UPDATE Sources SET Unit_ID = 12 WHERE Source_ID = 3");
            string report = Check("button3");
            // The trailing space keeps this from matching sources such as 10.
            Assert.DoesNotContain("Source :1 ", report);
            Assert.Contains("Error: Sources - invalid unit defined | defined: kg/t |  |  Source :3 |", report);
        }

        [Fact]
        public void FractionsOfAllYearsAreSummedPerSourceAndYearAndOnlyASumBelowOneIsReported()
        {
            Inventory("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction) VALUES (1, 2021, 2, 0.3), (1, 2021, 3, 0.4), (2, 2021, 1, 0.5)",
                "UPDATE SelectTechnologies SET Fraction = 0.3 WHERE Source_ID = 1 AND Technology_ID = 1 AND Coll_Year = 2021",
                "UPDATE SelectTechnologies SET Fraction = 0.2 WHERE Source_ID = 4 AND Coll_Year = 2020");
            // All years are checked. Source 1 in 2021 sums 0.3 + 0.3 + 0.4 = 1 and source 2 gets
            // 0.5 added, and neither is reported; only source 4 in 2020, at 0.2, appears.
            string all = Check("button3", null);
            Assert.Contains("Warning : Activity Rates - Fractions  |  Source :4 |  Location : NL | 2020 | 0.2 |", all);
            Assert.Equal(1, all.Split(new[] { "Fractions  |" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void PMFactorsOfATechnologyInDifferentUnitsAreReported()
        {
            Inventory("UPDATE EmissionFactors SET Emission_Unit = 11 WHERE Technology_ID = 2 AND Pollutant_ID = '07_014'");
            // Technology 2's 07_013 factor keeps unit 10 while its 07_014 factor moves to 11, so
            // the two PM units differ.
            Assert.Contains("Warning: Emission Factors  - Particulate Matter - Consistency Check - different emission units |  Technology_ID : 2 | unit 013: 10 | unit 014: 11 |  | ", Check("button3"));
        }

        [Fact]
        public void TheImportCheckReportsStoredErrorCodesAsErrorsBelow100AndWarningsAbove()
        {
            Inventory("INSERT INTO err_table (err_code, err_text) VALUES (120, 'rate estimated')",
                "UPDATE ActivityRates SET err_code = 120 WHERE Source_ID = 2 AND Coll_Year = 2021",
                "UPDATE EmissionFactors SET err_code = 5 WHERE Technology_ID = 1 AND Pollutant_ID = '01_002'");
            // button1 reports stored err_code values: 120, above 100, becomes a Warning with the
            // err_table text, and 5 becomes an Error.
            string report = Check("button1");
            Assert.Contains("Warning: Activity Rates |  No.:120 | rate estimated |  Source :2 |  Location : NL-P001 |  Year : 2021", report);
            Assert.Contains("Error: Emission Factors  |  No.:5 | incorrect emission unit |  Pollutant : NOx |  Source :1 |  Year : 2021", report);
            Assert.Equal(2, report.Split(new[] { "Error", "Warning" }, StringSplitOptions.None).Length - 1);
        }
    }
}
