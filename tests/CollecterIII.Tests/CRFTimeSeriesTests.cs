/*
 * Builds a three-year inventory with an F-gas source, opens the CRF time-series form on it, and
 * checks its grids, totals, charts, Excel export and clipboard copy against hand-computed values.
 * PlantTimeSeries extends TestData's inventory after TestApp.OpenFresh, and Open chains both
 * before showing a new form, so every test starts from the same data. Value and Select find grid
 * rows by the text of their first cell. Chart captures the DataTable bound to a chart form that a
 * button opens while a ModalDriver is active. Each test runs inside a ModalDriver, whose recorded
 * Messages some tests assert.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using NPOI.HSSF.UserModel;
using Xunit;

namespace CollecterIII.Tests
{
    public class CRFTimeSeriesTests
    {
        /// <summary>
        /// TestData's inventory (CO2 in Gg 2020: 0.946 1.A.1.a, 3.465 1.A.3.b, 0.52 2.A.1, -0.1 5.A)
        /// plus a third year, 2022, with the activity rates of 2021, and an F-gas source in 2.F:
        /// 10 / 12 / 14 t (2020-2022) at 50 kg HFC-134a (GWP 1430) and 1 kg SF6 (GWP 22800) per t.
        /// </summary>
        static void PlantTimeSeries()
        {
            TestData.PlantInventory();
            TestApp.Exec("INSERT INTO Years (Coll_Year) VALUES (2022)");
            // Copies 2021's selections and rates under 2022, so every 2022 value of the first four
            // sources equals its 2021 value.
            TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) SELECT Source_ID, 2022, Technology_ID, Fraction, '' FROM SelectTechnologies WHERE Coll_Year = 2021");
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) SELECT Source_ID, 2022, Act_Rate, '', '' FROM ActivityRates WHERE Coll_Year = 2021");
            TestApp.Exec("INSERT INTO SourceCategories (Category_ID, CRF_Name, Category_Level, CRF_flag) VALUES ('2.F', 'Consumption of halocarbons and SF6', 1, 1)");
            // Source 5 and technology 5 both use activity unit 30, and each factor row links
            // technology 5 to one fluorinated pollutant with emission unit 12.
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES (5, 'NL', '2.F', '---', '---', 30, '')");
            TestApp.Exec("INSERT INTO Technologies (Technology_ID, Technology_Code, Technology_Name, Activity_Unit, Comment) VALUES (5, '2F_---_0001', 'Refrigeration', 30, '')");
            TestApp.Exec("INSERT INTO EmissionFactors (Technology_ID, Pollutant_ID, Em_Fact, Emission_Unit, Notation_Key, Comment) VALUES (5, '06_020', 50, 12, 'none', ''), (5, '06_022', 1, 12, 'none', '')");
            foreach (int year in new[] { 2020, 2021, 2022 })
            {
                TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) VALUES (5, ?, 5, 1, '')", year);
                // Rates are 10, 12 and 14 t for 2020 to 2022. At 50 kg/t of HFC-134a that is 0.5,
                // 0.6 and 0.7 Mg, which times 1430 gives the 715, 858 and 1001 checked in the grid
                // and clipboard tests.
                TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES (5, ?, ?, '', '')", year, 10 + 2 * (year - 2020));
            }
        }

        static CRFTimeSeries Open()
        {
            TestApp.OpenFresh();
            // The data is planted before the form is created and shown.
            PlantTimeSeries();
            return TestApp.Show(new CRFTimeSeries());
        }

        /// <summary>The value of a grid's row, found by its first column, in a year.</summary>
        static double Value(CRFTimeSeries form, string grid, string key, int year)
        {
            // Rows are matched on the string form of their first cell, and the value is read from
            // the column named after the year. The cell must hold a double or the cast throws.
            foreach (UltraGridRow row in TestApp.Field<UltraGrid>(form, grid).Rows)
                if (row.Cells[0].Value.ToString() == key)
                    return (double)row.Cells[year.ToString()].Value;
            // An unknown key fails the test with the key as the message instead of yielding a
            // default value.
            throw new ArgumentException(key);
        }

        static void Select(CRFTimeSeries form, string grid, params string[] keys)
        {
            // Every row is set: rows named in keys become selected and all others are deselected,
            // so an earlier selection does not carry over.
            foreach (UltraGridRow row in TestApp.Field<UltraGrid>(form, grid).Rows)
                row.Selected = Array.IndexOf(keys, row.Cells[0].Value.ToString()) >= 0;
        }

        /// <summary>Presses a button that opens a chart form and returns what the chart draws.</summary>
        static DataTable Chart<T>(Action press, Action<T> check = null) where T : Form
        {
            // Stays null when no form of type T appears while press runs.
            DataTable drawn = null;
            using (new ModalDriver(handler: f =>
            {
                // Forms that are not T are neither read nor closed here.
                if (!(f is T))
                    return false;
                if (check != null)
                    check((T)f);
                // The chart's DataSource is read before the form is closed.
                drawn = (DataTable)TestApp.Field<UltraChart>(f, "ultraChart1").DataSource;
                f.Close();
                return true;
            }))
                press();
            return drawn;
        }

        [Fact]
        public void OpensFromTheMenuWithTheTrendOfEachGasAndRecalculatesTheFirstTabForThePickedGas()
        {
            TestApp.OpenFresh();
            PlantTimeSeries();
            using (new ModalDriver())
            using (MDIParent main = TestApp.Show(new MDIParent()))
            {
                TestApp.Click(main, "crfTimeSeriesMenuItem");
                // The menu item opens the form as the first MDI child of the main window.
                CRFTimeSeries form = (CRFTimeSeries)main.MdiChildren[0];
                Assert.Equal(5, TestApp.Field<UltraTabControl>(form, "ultraTabControlTT").Tabs.Count);
                Assert.Equal(4.158, Value(form, "ultraGridBase", "1.A.3", 2021), 9);
                Assert.Equal(0.00101, Value(form, "ultraGridCH4", "1", 2020), 12);
                Assert.Equal(0.000138, Value(form, "ultraGridN2O", "Total_incl_LULUCF", 2022), 12);
                // In the sector grid, sector 2 shows 2.A.1's 0.52 and sector 5 keeps the negative
                // 5.A value of -0.1.
                Assert.Equal(0.52, Value(form, "ultraGridGasSecTT", "2  Industrial processes", 2020), 9);
                Assert.Equal(-0.1, Value(form, "ultraGridGasSecTT", "5  Land use, land-use change and forestry", 2020), 9);

                UltraCombo pollutants = TestApp.Field<UltraCombo>(form, "ultraComboPollutants");
                Assert.Equal("CO2", pollutants.Value);
                // Setting the combo's value alone triggers the recalculation; no button is
                // pressed.
                pollutants.Value = "CH4";
                Assert.Equal(0.0012, Value(form, "ultraGridBase", "1.A.3", 2021), 12);
                Assert.Equal(0, Value(form, "ultraGridBase", "5", 2021));
            }
        }

        [Fact]
        public void FluorinatedGasesAreInCO2EquivalentThroughTheirGWPAndSummedByFamily()
        {
            using (new ModalDriver())
            using (CRFTimeSeries form = Open())
            {
                // 0.7 Mg HFC-134a x 1430 and 0.014 Mg SF6 x 22800 in 2022.
                Assert.Equal(1001, Value(form, "ultraGridHPS", "06_020", 2022), 9);
                Assert.Equal(319.2, Value(form, "ultraGridHPS", "06_022", 2022), 9);
                // Family rows add their gases. HFCs equals the one HFC-134a row, and PFCs is 0
                // because no PFC is planted.
                Assert.Equal(1001, Value(form, "ultraGridGasSecT", "HFCs", 2022), 9);
                Assert.Equal(0, Value(form, "ultraGridGasSecT", "PFCs", 2022));
                Assert.Equal(319.2, Value(form, "ultraGridGasSecT", "SF6", 2022), 9);
            }
        }

        [Fact]
        public void TotalsLeaveOutLULUCFOnlyWhereSaidAndAddTheGasRowsOfTheirKind()
        {
            using (new ModalDriver())
            using (CRFTimeSeries form = Open())
            {
                // 2020 CO2 is 0.946 + 3.465 + 0.52 - 0.1 = 4.831 with LULUCF; leaving out 5.A's
                // -0.1 gives 4.931.
                Assert.Equal(4.831, Value(form, "ultraGridBase", "Total_incl_LULUCF", 2020), 9);
                Assert.Equal(4.931, Value(form, "ultraGridBase", "Total_excl_LULUCF", 2020), 9);
                Assert.Equal(4.931, Value(form, "ultraGridGasSecT", "CO2 Emissions excluding net CO2 from LULUCF", 2020), 9);
                // N2O is taken including LULUCF and CH4 excluding it. The two grand totals add
                // both of them to the CO2 figure with or without LULUCF.
                Assert.Equal(0.000115, Value(form, "ultraGridGasSecT", "N2O Emissions including N2O from LULUCF", 2020), 12);
                Assert.Equal(0.00101, Value(form, "ultraGridGasSecT", "CH4 Emissions excluding CH4 from LULUCF", 2020), 12);
                Assert.Equal(4.831 + 0.000115 + 0.00101, Value(form, "ultraGridGasSecT", "Total (including LULUCF)", 2020), 9);
                Assert.Equal(4.931 + 0.000115 + 0.00101, Value(form, "ultraGridGasSecT", "Total (excluding LULUCF)", 2020), 9);
            }
        }

        [Fact]
        public void GraphDrawsTheSelectedCategoriesOfTheActiveGasTab()
        {
            using (new ModalDriver())
            using (CRFTimeSeries form = Open())
            {
                // Selects 1.A.1 and 2 on the first tab, which is active; the chart receives
                // exactly these rows, in grid order.
                Select(form, "ultraGridBase", "1.A.1", "2");
                DataTable drawn = Chart<GPolTimeSeries>(() => TestApp.Click(form, "btnCRFmis"));
                Assert.Equal(2, drawn.Rows.Count);
                Assert.Equal("1.A.1", drawn.Rows[0]["category_id"]);
                Assert.Equal("2", drawn.Rows[1]["category_id"]);
                Assert.Equal(0.572, (double)drawn.Rows[1]["2022"], 9);
            }
        }

        [Fact]
        public void TheRadioButtonsOfTheTotalsTabGraphTheSelectedRowsOfTheirGrid()
        {
            using (new ModalDriver())
            using (CRFTimeSeries form = Open())
            {
                UltraTabControl tabs = TestApp.Field<UltraTabControl>(form, "ultraTabControlTT");
                // Tab index 4 is the last of the five tabs. Click is raised after setting
                // ActiveTab so the form's click handling runs, after which the radio button shows.
                tabs.ActiveTab = tabs.Tabs[4];
                TestApp.Call(tabs, "OnClick", EventArgs.Empty);
                RadioButton sourceRadio = TestApp.Field<RadioButton>(form, "radioGHGSrcCat");
                Assert.True(sourceRadio.Visible);
                // One row is selected in each of the two totals grids, so each radio button's
                // chart can be told apart.
                Select(form, "ultraGridGasSecT", "HFCs");
                Select(form, "ultraGridGasSecTT", "1  Energy");

                // The source radio charts the sector grid: 1 Energy in 2020 is 0.946 + 3.465 =
                // 4.411.
                DataTable drawn = Chart<GGHGTimeSeries>(sourceRadio.PerformClick, f => Assert.Equal("Source and sink category", f.Text));
                Assert.Equal("1  Energy", drawn.Rows[0][0]);
                Assert.Equal(4.411, (double)drawn.Rows[0]["2020"], 9);
                Assert.Equal(1, drawn.Rows.Count);

                // The emissions radio charts the gas grid instead, giving only the selected HFCs
                // row.
                drawn = Chart<GGHGTimeSeries>(TestApp.Field<RadioButton>(form, "radioButtonGHGEmissions").PerformClick);
                Assert.Equal("HFCs", drawn.Rows[0][0]);
                Assert.Equal(1, drawn.Rows.Count);
            }
        }

        [Fact]
        public void ExcelExportWritesTheSixGridsToSixSheets()
        {
            using (ModalDriver driver = new ModalDriver())
            using (CRFTimeSeries form = Open())
            {
                // The export goes next to the test database, and fiName is set directly as the
                // export path.
                string file = Path.Combine(Path.GetDirectoryName(TestApp.Database), "trend.xls");
                TestApp.SetField(form, "fiName", file);
                TestApp.Call(form, "OnExcelExport");
                Assert.Contains("Export was successfull.", driver.Messages);
                using (FileStream stream = File.OpenRead(file))
                {
                    HSSFWorkbook book = new HSSFWorkbook(stream);
                    Assert.Equal(6, book.NumberOfSheets);
                    Assert.Equal("GHG Source and Sink Categories", book.GetSheetName(5));
                    // On sheet 0, 1.A.3 sits on row 5 with its 2020 value, 3.465, in column 2.
                    Assert.Equal("1.A.3", book.GetSheetAt(0).GetRow(5).GetCell(0).StringCellValue);
                    Assert.Equal(3.465, book.GetSheetAt(0).GetRow(5).GetCell(2).NumericCellValue, 9);
                    Assert.Equal("HFCs", book.GetSheetAt(4).GetRow(8).GetCell(0).StringCellValue);
                }
            }
        }

        [Fact]
        public void CancelInTheSaveDialogAfterAnExportWritesNothing()
        {
            // The second handler is called for the file dialog with null for ChooseFile, which
            // stands for the cancel the test names.
            using (ModalDriver driver = new ModalDriver(null, f => EmCRFTests.ChooseFile(f, null)))
            using (CRFTimeSeries form = Open())
            {
                string file = Path.Combine(Path.GetDirectoryName(TestApp.Database), "trend.xls");
                TestApp.SetField(form, "fiName", file);
                TestApp.Call(form, "OnExcelExport");
                // The first export's file is removed so that any later write after button1 would
                // show up as a file.
                File.Delete(file);
                TestApp.Click(form, "button1");
                // Pumps messages for 300 ms so any work queued by the click finishes before the
                // file check.
                TestApp.Pump(300);
                Assert.False(File.Exists(file));
                // Only the first export's success message may appear; a second one would mean
                // button1 exported again.
                Assert.Equal(new[] { "Export was successfull." }, driver.Messages);
            }
        }

        [Fact]
        public void CopyPutsTheSelectedRowsOnTheClipboard()
        {
            using (new ModalDriver())
            using (CRFTimeSeries form = Open())
            {
                Select(form, "ultraGridHPS", "06_020", "06_022");
                TestApp.Click(form, "copyToolStripMenuItem2");
                // Cells are tab-separated and rows end in CRLF. 10, 12 and 14 t give 715, 858 and
                // 1001 for HFC-134a, and 228, 273.6 and 319.2 for SF6 (0.01, 0.012 and 0.014 Mg
                // times 22800).
                Assert.Equal("06_020\tHFC-134a\t715\t858\t1001\r\n06_022\tSF6\t228\t273.6\t319.2\r\n", Clipboard.GetText());
            }
        }
    }
}
