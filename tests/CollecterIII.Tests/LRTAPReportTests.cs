/*
 * Tests drive four LRTAP report forms (EmNFR, EmSNAP, EmLoc, EmFuelGroups) over the inventory that
 * TestData.PlantInventory plants. They check the grid figures for each year, the selection
 * filters, the non-zero view and the text and Excel exports. Each test opens a fresh database,
 * plants its rows, then shows the form inside a ModalDriver whose Messages list records what the
 * form reported. Answers.Handle is given to the driver so that selection dialogs and the NFR save
 * dialog are answered without a user. Tests change Answers.Picks between clicks to steer the next
 * dialog, and read the grid through the Lrtap helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace CollecterIII.Tests
{
    /// <summary>
    /// The LRTAP reports over TestData's inventory. Figures by hand, 2021: source 1 burns 12 TJ =
    /// 12000 GJ of hard coal (SO2 500 g/GJ, CO2 94.6 kg/GJ): 6 Mg = 0.006 Gg SO2, 1135.2 Mg CO2.
    /// </summary>
    static class Lrtap
    {
        /// <summary>
        /// A natural-gas boiler (detail 010101, fuel 301) at the lower-case location 'nl-r01', with
        /// activity in 2021 only: 220 TJ at fraction 0.5, CO2 56.1 kg/GJ, i.e. 6171 Mg CO2.
        /// </summary>
        public static void PlantGasBoiler()
        {
            // 'NL-R02' gets no source, so it appears only while picked and drops out in the
            // non-zero view. The lower-case 'nl-r01' is what the EmLoc test expects to come back
            // as NL-R01.
            TestApp.Exec("INSERT INTO Locations (Location_ID, Location_Name, Location_Level, PointSource_flag) VALUES ('nl-r01', 'Region 1', 1, 0), ('NL-R02', 'Region 2', 1, 0)");
            // Detail 010101 is the coal source's SNAP detail too, so EmSNAP adds both into one row
            // (1135.2 + 6171 = 7306.2 Mg). Fuel 301 gets a row of its own in the fuel-group
            // report.
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES (5, 'nl-r01', '1.A.1.a', '010101', '301', 29, '')");
            // Id 5 is also used by the PM2.5 test's technology. Each test starts with OpenFresh,
            // so the two never meet in one database.
            TestApp.Exec("INSERT INTO Technologies (Technology_ID, Technology_Code, Technology_Name, Activity_Unit, Comment) VALUES (5, '1A1a_301_0001', 'Gas boiler', 28, '')");
            // The fraction halves the activity: 220 TJ x 0.5 = 110 TJ = 110000 GJ, and x 56.1
            // kg/GJ gives 6171000 kg = 6171 Mg.
            TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) VALUES (5, 2021, 5, 0.5, '')");
            // There is no 2020 row, so 2020 reports have no figure for this source. The fuel-301
            // cell is DBNull and the non-zero view drops NL-R01.
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES (5, 2021, 220, '', '')");
            TestApp.Exec("INSERT INTO EmissionFactors (Technology_ID, Pollutant_ID, Em_Fact, Emission_Unit, Notation_Key, Comment) VALUES (5, '05_006', 56.1, 11, 'none', '')");
        }

        /// <summary>The cell of the row whose first cell is key.</summary>
        public static object Cell(UltraGrid grid, string key, string column)
        {
            // The first row whose first-cell text equals key exactly (case-sensitive) wins, hidden
            // rows included, unlike Shown.
            foreach (UltraGridRow row in grid.Rows)
                if (row.Cells[0].Value.ToString() == key)
                    return row.Cells[column].Value;
            // A missing key fails the test naming the key, instead of handing back null.
            throw new ArgumentException("no row " + key);
        }

        public static double Value(UltraGrid grid, string key, string column)
        {
            // The unboxing cast throws when the cell holds DBNull or any non-double, so tests that
            // expect an empty cell use Cell and compare with DBNull.Value.
            return (double)Cell(grid, key, column);
        }

        /// <summary>The first cells of the rows not hidden.</summary>
        public static List<string> Shown(UltraGrid grid)
        {
            // Keys keep the order of grid.Rows, so comparing the list with an array also checks
            // the sort order.
            List<string> keys = new List<string>();
            foreach (UltraGridRow row in grid.Rows)
                if (!row.Hidden)
                    keys.Add(row.Cells[0].Value.ToString());
            return keys;
        }

        public static List<string> Columns(UltraGrid grid)
        {
            List<string> keys = new List<string>();
            // Only band 0 is read, in its collection order, hidden columns included; tests use it
            // to see which pollutant columns a selection left.
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                keys.Add(column.Key);
            return keys;
        }

        public static void SelectYear(Form form, int year)
        {
            TestApp.Field<UltraCombo>(form, "yearCombo").Value = year;
            // The pump follows the change so the tests read the grid after the form has acted on
            // the new year.
            TestApp.Pump(50);
        }

        /// <summary>
        /// Narrows the report to picks with the dialog of button, opens that dialog again, cancels
        /// it and chooses 2020.
        /// </summary>
        public static void PickThenCancel(Form form, Answers answers, string button, params string[] picks)
        {
            // Picks set before the first click make the dialog select those ids and press OK.
            answers.Picks = picks;
            TestApp.Click(form, button);
            // Null Picks make Answers press Cancel when the same dialog opens the second time.
            answers.Picks = null;
            TestApp.Click(form, button);
            // The report is recomputed for 2020 only after the cancel, which is where callers
            // check that the cancelled filter no longer narrows it.
            SelectYear(form, 2020);
        }

        public static string TempFile(string extension)
        {
            // One fixed name per extension beside the test database, so each export overwrites the
            // previous one.
            return Path.Combine(Path.GetDirectoryName(TestApp.Database), "export" + extension);
        }

        /// <summary>Calls a report's text writer with the file name where it reads it; the lines written.</summary>
        public static string[] SaveText(Form form, string writer)
        {
            // The writer takes its path from the form's fiName field, so that field must be set
            // before the call, and the same path is read back.
            TestApp.SetField(form, "fiName", TempFile(".txt"));
            TestApp.Call(form, writer);
            return File.ReadAllLines(TempFile(".txt"));
        }
    }

    /// <summary>
    /// Answers the dialogs the reports open: a selection dialog picks the lines of the ids in
    /// Picks and presses OK (Cancel when Picks is null); DSaveNFR saves the year in Year.
    /// </summary>
    class Answers
    {
        /// <summary>
        /// Ids in Picks must be followed by a space in the list line: "01_001" matches "01_001 ..."
        /// but not "01_0010 ...". Null means Cancel.
        /// </summary>
        public string[] Picks;
        /// <summary>
        /// Given as a string because it is assigned to the save dialog's yearCombo.SelectedItem.
        /// </summary>
        public string Year;

        /// <summary>
        /// Returns true for the two dialog types it answered and false for any other form, leaving
        /// that form to the driver.
        /// </summary>
        public bool Handle(Form f)
        {
            if (f is SelList)
            {
                ListBox list = TestApp.Field<ListBox>(f, "listSel");
                // Matching lines are only added to the current selection; nothing is deselected
                // first.
                for (int i = 0; i < list.Items.Count; i++)
                {
                    string line = list.Items[i].ToString();
                    if (Picks != null && Array.Exists(Picks, id => line.StartsWith(id + " ")))
                        list.SetSelected(i, true);
                }
                // OK is pressed even when no line matched a pick.
                TestApp.Click(f, Picks == null ? "btnCancel" : "btnOK");
                return true;
            }
            if (f is DSaveNFR)
            {
                TestApp.Field<ComboBox>(f, "yearCombo").SelectedItem = Year;
                // Saving shows a message, which the driver answers once this call is done.
                f.BeginInvoke(new MethodInvoker(() => TestApp.Click(f, "btnSave")));
                return true;
            }
            return false;
        }
    }

    public class EmNFRTests
    {
        [Fact]
        public void ShowsTheNewestYearInNFRUnitsAndRecomputesForTheYearChosen()
        {
            // The database is reopened empty before planting; planting first would put the rows
            // into the previous test's database.
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // The driver is created before the form, so dialogs opened while the form shows are
            // already covered, and it is disposed after the form.
            using (ModalDriver driver = new ModalDriver())
            using (EmNFR form = TestApp.Show(new EmNFR()))
            {
                // SO2 of 1.A.1.a: 12 TJ -> 12000 GJ, x 500 g/GJ = 6e6 g = 0.006 Gg (NFR unit).
                Assert.Equal(2021, TestApp.Field<UltraCombo>(form, "yearCombo").Value);
                Assert.Equal(0.006, Lrtap.Value(form.ultraGrid, "1.A.1.a", "01_001"), 12);
                // 01_002 of the road transport category in 2021, as planted by PlantInventory.
                Assert.Equal(0.018, Lrtap.Value(form.ultraGrid, "1.A.3.b", "01_002"), 12);
                Lrtap.SelectYear(form, 2020);
                Assert.Equal(0.005, Lrtap.Value(form.ultraGrid, "1.A.1.a", "01_001"), 12);
                // The parent category 1.A.1 has an empty cell for SO2, not zero, so Cell is used
                // here rather than Value.
                Assert.Equal(DBNull.Value, Lrtap.Cell(form.ultraGrid, "1.A.1", "01_001"));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void MarksARowWherePM25ExceedsPM10OnlyInTheYearItDoes()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // In 2021 the road transport source also runs a technology with PM2.5 alone.
            TestApp.Exec("INSERT INTO Technologies (Technology_ID, Technology_Code, Technology_Name, Activity_Unit, Comment) VALUES (5, '1A3b_208_0002', 'Old cars', 28, '')");
            TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) VALUES (2, 2021, 5, 1, '')");
            TestApp.Exec("INSERT INTO EmissionFactors (Technology_ID, Pollutant_ID, Em_Fact, Emission_Unit, Notation_Key, Comment) VALUES (5, '07_013', 10, 10, 'none', '')");
            using (new ModalDriver())
            using (EmNFR form = TestApp.Show(new EmNFR()))
            {
                UltraGrid grid = form.ultraGrid;
                // The planted factor of 10 lifts 07_013 above 07_014 for 1.A.3.b in 2021.
                Assert.True(Lrtap.Value(grid, "1.A.3.b", "07_013") > Lrtap.Value(grid, "1.A.3.b", "07_014"));
                // Row 5 is marked with image 0; row 3 shows that an unmarked row has no image.
                Assert.Equal(0, grid.Rows[5].Cells[0].Appearance.Image);
                Assert.Null(grid.Rows[3].Cells[0].Appearance.Image);
                Lrtap.SelectYear(form, 2020);
                // Row 5 is still 1.A.3.b after the switch, so the cleared image shows the mark is
                // recomputed per year and not left over from 2021.
                Assert.Equal("1.A.3.b", grid.Rows[5].Cells[0].Value);
                Assert.Null(grid.Rows[5].Cells[0].Appearance.Image);
            }
        }

        [Fact]
        public void SelectionDialogsNarrowTheGridForEveryYear()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Answers answers = new Answers();
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmNFR form = TestApp.Show(new EmNFR()))
            {
                // button1 is the pollutant dialog; CatButton next narrows the categories.
                answers.Picks = new[] { "01_001", "07_013" };
                TestApp.Click(form, "button1");
                answers.Picks = new[] { "1.A.1.a", "2.A.1" };
                TestApp.Click(form, "CatButton");
                // The three fixed columns come first, then only the picked pollutants in pick
                // order.
                Assert.Equal(new[] { "category_id", "nfr_category_id", "name", "01_001", "07_013" }, Lrtap.Columns(form.ultraGrid));
                Assert.Equal(new[] { "1.A.1.a", "2.A.1" }, Lrtap.Shown(form.ultraGrid));
                // Both filters must survive the year change, for rows and for columns.
                Lrtap.SelectYear(form, 2020);
                Assert.Equal(new[] { "1.A.1.a", "2.A.1" }, Lrtap.Shown(form.ultraGrid));
                Assert.Equal(5, Lrtap.Columns(form.ultraGrid).Count);
                // 2.A.1: 1000 t x 0.05 kg/t = 50 kg = 5e-5 Gg PM2.5.
                Assert.Equal(0.00005, Lrtap.Value(form.ultraGrid, "2.A.1", "07_013"), 12);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void TextExportWritesTheShownCategoriesWithNotationKeysFromNFRNa()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // The CC string supplies the country code written in the header and at the start of
            // each data line.
            TestApp.Exec("UPDATE Strings SET texts='NL' WHERE name='CC'");
            // A pair listed in NFR_Na is written with its key ('NA'); the unlisted 2.A.1 SO2 pair
            // comes out as NE.
            TestApp.Exec("INSERT INTO NFR_Na (category_id, pollutant_id, na) VALUES ('2.A.1', '01_002', 'NA')");
            // Year "2021" is what the DSaveNFR dialog will select before saving.
            Answers answers = new Answers { Picks = new[] { "1.A.1.a", "2.A.1" }, Year = "2021" };
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmNFR form = TestApp.Show(new EmNFR()))
            {
                TestApp.Click(form, "CatButton");
                // The NFR writer takes its path from Globals.fileName, not the form's fiName field
                // as the other reports do.
                Globals.fileName = Lrtap.TempFile(".txt");
                TestApp.Call(form, "OnSaveNFR");
                string[] lines = File.ReadAllLines(Globals.fileName);
                Assert.Contains("# Country (as ISO2 code) : NL", lines);
                Assert.Contains("# Year of emission : 2021", lines);
                // Two categories x five NFR pollutants after the six header lines.
                Assert.Equal(6 + 10, lines.Length);
                Assert.Contains("NL;2021;2A1;NOx [Gg];NA;", lines);
                Assert.Contains("NL;2021;2A1;SO2 [Gg];NE;", lines);
                // Field 4 of country;year;code;pollutant;value is the figure in Gg.
                string so2 = Array.Find(lines, l => l.StartsWith("NL;2021;1A1a;SO2 [Gg];")).Split(';')[4];
                Assert.Equal(0.006, double.Parse(so2), 12);
                Assert.Equal("Export was successfull.", driver.Messages[0]);
            }
        }

        [Fact]
        public void ExcelExportWritesTheYearAndTheFiguresShown()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (new ModalDriver())
            using (EmNFR form = TestApp.Show(new EmNFR()))
            {
                // Exported after switching, so the file must carry the 2020 figures and year.
                Lrtap.SelectYear(form, 2020);
                string file = Lrtap.TempFile(".xls");
                TestApp.SetField(form, "fiName", file);
                TestApp.Call(form, "OnExcelExport");
                using (FileStream stream = File.OpenRead(file))
                {
                    ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    // The year cell carries a leading space.
                    Assert.Equal(" 2020", sheet.GetRow(0).GetCell(1).StringCellValue);
                    Assert.Equal("SO2 [Gg]", sheet.GetRow(1).GetCell(3).StringCellValue);
                    // Data start at sheet row 2; 1.A.1.a is the fourth data row, index 5.
                    IRow row = sheet.GetRow(2 + 3);
                    Assert.Equal("1.A.1.a", row.GetCell(0).StringCellValue);
                    Assert.Equal(0.005, row.GetCell(3).NumericCellValue, 12);
                    // Compared exactly with the grid cell, so the sheet holds the figure the grid
                    // shows.
                    Assert.Equal(Lrtap.Value(form.ultraGrid, "1.A.1.a", "07_014"), row.GetCell(7).NumericCellValue);
                }
            }
        }
    }

    public class EmSNAPTests
    {
        [Fact]
        public void ShowsOneRowPerSNAPDetailInReportingUnits()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Lrtap.PlantGasBoiler();
            using (ModalDriver driver = new ModalDriver())
            using (EmSNAP form = TestApp.Show(new EmSNAP()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridES");
                // Sources without a SNAP detail ('---') have no row.
                Assert.Equal(new[] { "010101", "070101" }, Lrtap.Shown(grid));
                // 010101 in 2021: coal 1135.2 Mg + gas 220 TJ x 0.5 x 56.1 kg/GJ = 6171 Mg CO2.
                Assert.Equal(7306.2, Lrtap.Value(grid, "010101", "05_006"), 9);
                Lrtap.SelectYear(form, 2020);
                // Only coal remains in 2020, since the gas boiler has no 2020 activity.
                Assert.Equal(946, Lrtap.Value(grid, "010101", "05_006"), 9);
                Assert.Equal(3465, Lrtap.Value(grid, "070101", "05_006"), 9);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void PollutantSelectionNonZeroRowsAndTextExportShowTheSameFigures()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Answers answers = new Answers { Picks = new[] { "01_001" } };
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmSNAP form = TestApp.Show(new EmSNAP()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridES");
                // button3 opens the pollutant dialog; only 01_001 is picked.
                TestApp.Click(form, "button3");
                // radioButton2 turns on the view that hides rows without figures.
                TestApp.Field<RadioButton>(form, "radioButton2").PerformClick();
                answers.Picks = null;
                // The cancelled reopening and the year change still leave only the 01_001 column,
                // as the next assertion checks.
                TestApp.Click(form, "button3");
                Lrtap.SelectYear(form, 2020);
                Assert.Equal(new[] { "SNAP_id", "category_id", "nfr_category_id", "name", "01_001" }, Lrtap.Columns(grid));
                // Two years can be chosen from the planted inventory.
                Assert.Equal(2, TestApp.Field<UltraCombo>(form, "yearCombo").Rows.Count);
                // 070101 has no 01_001 figure, so the non-zero view hides it.
                Assert.Equal(new[] { "010101" }, Lrtap.Shown(grid));
                // 5 Mg here is the 0.005 Gg that EmNFR shows for 2020.
                Assert.Equal(5, Lrtap.Value(grid, "010101", "01_001"), 12);
                string[] lines = Lrtap.SaveText(form, "OnSave");
                Assert.Contains("# Year of emission : 2020", lines);
                // The last line holds the one shown row, fields joined by " ; ", with ";;" at the
                // end.
                Assert.Equal("010101 ; 1.A.1.a ; 1A1a ; Public electricity and heat production ; 5;;", lines[lines.Length - 1]);
                // Exactly one message: the export is the only thing that reported.
                Assert.Equal(new[] { "Export was successfull." }, driver.Messages);
            }
        }
    }

    public class EmLocTests
    {
        [Fact]
        public void ShowsEmissionsByLocationInReportingUnits()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (ModalDriver driver = new ModalDriver())
            using (EmLoc form = TestApp.Show(new EmLoc()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridEmLocations");
                // NL in 2021: coal 1135.2 + cement 1100 t x 0.52 t/t = 572 + forest -100 Mg CO2.
                Assert.Equal(1607.2, Lrtap.Value(grid, "NL", "05_006"), 9);
                // The 0.006 Gg of SO2 in the NFR report is 6 Mg in the reporting unit.
                Assert.Equal(6, Lrtap.Value(grid, "NL", "01_001"), 12);
                Lrtap.SelectYear(form, 2020);
                Assert.Equal(1366, Lrtap.Value(grid, "NL", "05_006"), 9);
                Assert.Equal(3465, Lrtap.Value(grid, "NL-P001", "05_006"), 9);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void LocationSelectionMatchesIdsUpperCasedAndKeepsTheNonZeroViewAndTextExportInStep()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Lrtap.PlantGasBoiler();
            // The lower-case pick must still match the location listed in the dialog.
            Answers answers = new Answers { Picks = new[] { "nl-r01", "NL-R02", "NL-P001" } };
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmLoc form = TestApp.Show(new EmLoc()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridEmLocations");
                TestApp.Click(form, "button3");
                // Ids come back upper-cased and sorted; NL-R02 is shown although it has no
                // emissions.
                Assert.Equal(new[] { "NL-P001", "NL-R01", "NL-R02" }, Lrtap.Shown(grid));
                Assert.Equal(6171, Lrtap.Value(grid, "NL-R01", "05_006"), 9);
                TestApp.Field<RadioButton>(form, "radioButton2").PerformClick();
                // The non-zero view drops NL-R02 but keeps the regions with figures.
                Assert.Equal(new[] { "NL-P001", "NL-R01" }, Lrtap.Shown(grid));
                string[] lines = Lrtap.SaveText(form, "OnSaveLocations");
                // The CO2 column is found by its header name, so the check does not depend on
                // column order.
                List<string> header = new List<string>(Array.Find(lines, l => l.StartsWith(" ; Location_id")).Split(new[] { " ; " }, StringSplitOptions.None));
                string[] region = Array.Find(lines, l => l.StartsWith(" ; NL-R01")).Split(new[] { " ; " }, StringSplitOptions.None);
                Assert.Equal("6171", region[header.IndexOf("CO2 [Mg]")]);
                // The gas boiler has no activity in 2020.
                Lrtap.SelectYear(form, 2020);
                Assert.Equal(new[] { "NL-P001" }, Lrtap.Shown(grid));
                Assert.Equal(new[] { "Export was successfull." }, driver.Messages);
            }
        }

        [Fact]
        public void CancelInASelectionDialogDropsItsFilterForTheNextYear()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Answers answers = new Answers();
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmLoc form = TestApp.Show(new EmLoc()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridEmLocations");
                // NL-P001 is picked, then the dialog is cancelled and 2020 chosen.
                Lrtap.PickThenCancel(form, answers, "button3", "NL-P001");
                // NL's full 2020 total shows that the location filter was dropped.
                Assert.Equal(1366, Lrtap.Value(grid, "NL", "05_006"), 9);
                // Only 05_006 is picked in the pollutant dialog before it is cancelled.
                Lrtap.PickThenCancel(form, answers, "button4", "05_006");
                // The 01_001 column is back after the cancel and the year change.
                Assert.Equal(5, Lrtap.Value(grid, "NL", "01_001"), 9);
                Assert.Empty(driver.Messages);
            }
        }
    }

    public class EmFuelGroupsTests
    {
        [Fact]
        public void ShowsEmissionsByFuelGroup()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Lrtap.PlantGasBoiler();
            using (ModalDriver driver = new ModalDriver())
            using (EmFuelGroups form = TestApp.Show(new EmFuelGroups()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridEmFuelGroups");
                Assert.Equal(1135.2, Lrtap.Value(grid, "101", "05_006"), 9);
                Assert.Equal(6171, Lrtap.Value(grid, "301", "05_006"), 9);
                // Cement 572 and forest -100 Mg CO2 burn no fuel.
                Assert.Equal(472, Lrtap.Value(grid, "---", "05_006"), 9);
                Lrtap.SelectYear(form, 2020);
                Assert.Equal(946, Lrtap.Value(grid, "101", "05_006"), 9);
                // Fuel 301 has no 2020 activity, so its cell is empty rather than zero.
                Assert.Equal(DBNull.Value, Lrtap.Cell(grid, "301", "05_006"));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void GroupSelectionNonZeroRowsAndTextExportShowTheSameFigures()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Lrtap.PlantGasBoiler();
            // 203 is picked but drops out in the non-zero view.
            Answers answers = new Answers { Picks = new[] { "101", "203", "301" } };
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmFuelGroups form = TestApp.Show(new EmFuelGroups()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridEmFuelGroups");
                TestApp.Click(form, "button3");
                TestApp.Field<RadioButton>(form, "radioButton2").PerformClick();
                Assert.Equal(new[] { "101", "301" }, Lrtap.Shown(grid));
                Lrtap.SelectYear(form, 2020);
                // Only coal fuel has figures in 2020.
                Assert.Equal(new[] { "101" }, Lrtap.Shown(grid));
                string[] lines = Lrtap.SaveText(form, "OnSaveGroups");
                // The export writes the 2020 row as the grid shows it (946 Mg CO2), with NE for
                // pollutants that have no figure.
                Assert.Equal(" ; 101 ; HC ; 5 ; 2 ; 0.01 ; 946 ; 0.015 ; 0.5 ; 0.2 ; 0.3 ; NE ; NE ; NE ; ", lines[lines.Length - 1]);
                Assert.Equal(new[] { "Export was successfull." }, driver.Messages);
            }
        }

        [Fact]
        public void CancelInASelectionDialogDropsItsFilterForTheNextYear()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            Answers answers = new Answers();
            using (ModalDriver driver = new ModalDriver(null, answers.Handle))
            using (EmFuelGroups form = TestApp.Show(new EmFuelGroups()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridEmFuelGroups");
                // The fuel-group filter on 208 is cancelled, so the no-fuel row must come back in
                // 2020.
                Lrtap.PickThenCancel(form, answers, "button3", "208");
                // Cement 520 and forest -100 Mg CO2 in 2020.
                Assert.Equal(420, Lrtap.Value(grid, "---", "05_006"), 9);
                Lrtap.PickThenCancel(form, answers, "button4", "05_006");
                // After the pollutant dialog is cancelled, the SO2 figure of fuel 101 in 2020 is
                // shown again.
                Assert.Equal(5, Lrtap.Value(grid, "101", "01_001"), 9);
                Assert.Empty(driver.Messages);
            }
        }
    }
}
