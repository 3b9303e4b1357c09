/*
 * These tests check three forms against one data set: CRF Table 8(a) recalculation, Table 9(a)
 * completeness and the LULUCF key categories. Each test opens a fresh database, loads
 * TestData.PlantInventory and changes it with SQL where needed. It then shows the form under a
 * ModalDriver and reaches its private grids and combos by field name. It sets a year or gas and
 * checks the cell values. Exports are checked by reading the written .xls back with NPOI, or the
 * text file line by line.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using NPOI.HSSF.UserModel;
using Xunit;

namespace CollecterIII.Tests
{
    /// <summary>CRF Table 8(a) (recalculation) and Table 9(a) (completeness), and the LULUCF key categories.</summary>
    public class CRFTablesTests
    {
        /// <summary>
        /// Returns the first row whose cell in the named column, as text, equals value, or null. A
        /// missing row then fails the test with a NullReferenceException on Cells rather than with
        /// an assertion message.
        /// </summary>
        static UltraGridRow Row(UltraGrid grid, string column, string value)
        {
            foreach (UltraGridRow r in grid.Rows)
                if (r.Cells[column].Value.ToString() == value)
                    return r;
            return null;
        }

        [Fact]
        public void RecalculationSumsEachGasUpTheCategoriesForTheChosenYear()
        {
            TestApp.OpenFresh();
            // The Exec calls below change rows this data set puts in place, so they run after it
            // and before the form is shown; the assertions run straight after Show, so the form
            // must read the data as it opens.
            TestData.PlantInventory();
            // CH4 from cement (1100 t) and forest (100 t) at 1 kg/t.
            TestApp.Exec("INSERT INTO EmissionFactors (Technology_ID, Pollutant_ID, Em_Fact, Emission_Unit, Notation_Key, Comment) VALUES (3, '05_004', 1, 12, 'none', ''), (4, '05_004', 1, 12, 'none', '')");
            using (new ModalDriver())
            using (CRFRecalculation form = TestApp.Show(new CRFRecalculation()))
            {
                UltraGrid co2 = TestApp.Field<UltraGrid>(form, "ultraGridCO2Recalca");
                UltraGrid ch4 = TestApp.Field<UltraGrid>(form, "ultraGridCH4Recalca");
                // The third argument rounds both doubles to that many decimal places before
                // comparing, so sums built up over the categories do not fail on floating-point
                // error.
                Assert.Equal(4.158, (double)Row(co2, "category_id", "1.A.3").Cells["2021"].Value, 9);
                Assert.Equal(5.2932, (double)Row(co2, "category_id", "1").Cells["2021"].Value, 9);
                Assert.Equal(-0.1, (double)Row(co2, "category_id", "5").Cells["2021"].Value, 9);
                // 60000 GJ x 20 g/GJ = 0.0012 Gg; 12 TJ x 1 g/GJ = 0.000012 Gg.
                Assert.Equal(0.001212, (double)Row(ch4, "category_id", "1.A").Cells["2021"].Value, 12);
                // The totals add the 1.A value to the two new factors at 1 kg/t: 0.001212 + 0.0011
                // (cement) + 0.0001 (forest) = 0.002412 Gg. Leaving out the forest gives 0.002312
                // Gg.
                Assert.Equal(0.002412, (double)Row(ch4, "category_id", "Total_incl_LULUCF").Cells["2021"].Value, 12);
                Assert.Equal(0.002312, (double)Row(ch4, "category_id", "Total_excl_LULUCF").Cells["2021"].Value, 12);

                // Setting the combo's Value rebuilds the grids for that year. The CO2 band then
                // has three columns: the id, the name and the chosen year, with cells keyed by the
                // year as text.
                TestApp.Field<UltraCombo>(form, "yearCombo").Value = 2020;
                Assert.Equal(3, co2.DisplayLayout.Bands[0].Columns.Count);
                Assert.Equal(3.465, (double)Row(co2, "category_id", "1.A.3").Cells["2020"].Value, 9);

                // The menu handler is called by name with the row selected. It copies the selected
                // row's cells tab-separated and ended by CRLF, which here is the three columns of
                // the 2020 view.
                Row(co2, "category_id", "1.A.3").Selected = true;
                TestApp.Call(form, "ContextMenuStrip1_Click", null, EventArgs.Empty);
                Assert.Equal("1.A.3\tTransport\t3.465\r\n", Clipboard.GetText());

                string file = Path.Combine(Path.GetDirectoryName(TestApp.Database), "recalc.xls");
                // The export writes to the path held in fiName. The workbook then has the year as
                // a text header in row 1 and values as numbers from row 3 on, still for 2020.
                TestApp.SetField(form, "fiName", file);
                TestApp.Call(form, "OnExcelExport");
                HSSFWorkbook book = new HSSFWorkbook(File.OpenRead(file));
                Assert.Equal(3, book.NumberOfSheets);
                Assert.Equal("2020", book.GetSheet("Emissions CO2").GetRow(1).GetCell(2).StringCellValue);
                Assert.Equal(0.00101, book.GetSheet("Emissions CH4").GetRow(3).GetCell(2).NumericCellValue, 12);
            }
        }

        /// <summary>
        /// Compares by position: column 0 holds the gas and column 2 the category text. It is true
        /// if any row matches both.
        /// </summary>
        static bool Lists(UltraGrid grid, string gas, string category)
        {
            foreach (UltraGridRow r in grid.Rows)
                if (r.Cells[0].Value.ToString() == gas && r.Cells[2].Value.ToString() == category)
                    return true;
            return false;
        }

        [Fact]
        public void CompletenessListsTheGasesACategoryLacksAndThoseReportedElsewhere()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // No cement in 2020; cattle are reported elsewhere.
            TestApp.Exec("DELETE FROM ActivityRates WHERE Source_ID = 3 AND Coll_Year = 2020");
            // Source 5 has a zero rate with the notation key IE for 2021. The reported-elsewhere
            // grid lists it first, and it keeps three rows after the switch to 2020.
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES (5, 'NL', '4.A.01', '---', '---', 30, '')");
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES (5, 2021, 0, 'IE', '')");
            using (new ModalDriver())
            using (CRFCompleteness form = TestApp.Show(new CRFCompleteness()))
            {
                UltraGrid ne = TestApp.Field<UltraGrid>(form, "ultraGridCompletenessNE");
                UltraGrid re = TestApp.Field<UltraGrid>(form, "ultraGridCompletenessRE");
                Assert.True(Lists(ne, "CH4", "2.A.1 Cement production"));
                Assert.False(Lists(ne, "CO2", "2.A.1 Cement production"));
                Assert.False(Lists(ne, "CO2", "1.A.1.a Public electricity and heat production"));
                Assert.Equal(3, re.Rows.Count);
                Assert.Equal("4.A.01 Cattle", re.Rows[0].Cells["Allocation per IPCC"].Value);

                TestApp.Field<UltraCombo>(form, "yearCombo").Value = 2020;
                // Cement has no 2020 rates after the DELETE above, so in 2020 its CO2 counts as
                // lacking too, while in 2021 only its CH4 does.
                Assert.True(Lists(ne, "CO2", "2.A.1 Cement production"));
                Assert.Equal(3, re.Rows.Count);

                string file = Path.Combine(Path.GetDirectoryName(TestApp.Database), "complete.xls");
                TestApp.SetField(form, "fiName", file);
                TestApp.Call(form, "OnExcelExport");
                HSSFWorkbook book = new HSSFWorkbook(File.OpenRead(file));
                Assert.Equal("Reported elsewhere", book.GetSheetAt(1).SheetName);
                // The first grid row appears in sheet row 2, so the sheet has two rows above the
                // data.
                Assert.Equal(ne.Rows[0].Cells[2].Value, book.GetSheetAt(0).GetRow(2).GetCell(2).StringCellValue);
            }
        }

        [Fact]
        public void CompletenessGivesAYearTheSameListsWhenReachedFromAnotherYear()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // No road transport, and so no N2O of 1.A.3.b, in 2020.
            TestApp.Exec("DELETE FROM ActivityRates WHERE Source_ID = 2 AND Coll_Year = 2020");
            using (new ModalDriver())
            using (CRFCompleteness form = TestApp.Show(new CRFCompleteness()))
            {
                UltraGrid ne = TestApp.Field<UltraGrid>(form, "ultraGridCompletenessNE");
                Assert.False(Lists(ne, "N2O", "1.A.3.b Road transportation"));
                TestApp.Field<UltraCombo>(form, "yearCombo").Value = 2020;
                Assert.True(Lists(ne, "CO2", "1.A.3.b Road transportation"));
                // 2020 lacks road transport N2O while 2021 does not list it. Reaching 2020 from
                // 2021 must therefore recompute the list rather than keep the 2021 rows.
                Assert.True(Lists(ne, "N2O", "1.A.3.b Road transportation"));
            }
        }

        [Fact]
        public void LULUCFKeyCategoriesIncludeTheSinkAndFollowTheChosenGas()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (new ModalDriver())
            using (GHGKeyLULUCF form = TestApp.Show(new GHGKeyLULUCF()))
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridGHGLULUCF");
                UltraCombo gas = TestApp.Field<UltraCombo>(form, "ultraComboPollutants");
                gas.Value = "CO2";
                Assert.Equal(-0.1, (double)Row(grid, "category_id", "5.A").Cells["estimate"].Value, 9);
                // Changing the gas combo reloads the grid. The estimate column is in Gg and
                // GWP_estimate is that value times 298 for N2O.
                gas.Value = "N2O";
                // 60000 GJ x 2 g/GJ = 0.00012 Gg, times a GWP of 298.
                Assert.Equal(0.00012, (double)Row(grid, "category_id", "1.A.3.b").Cells["estimate"].Value, 12);
                Assert.Equal(0.00012 * 298, (double)Row(grid, "category_id", "1.A.3.b").Cells["GWP_estimate"].Value, 9);
                TestApp.Field<UltraCombo>(form, "ultraComboYear").Value = 2020;
                // At the same 2 g/GJ, 0.0001 Gg is 50000 GJ. The same activity at 69.3 kg/GJ gives
                // the 3.465 Gg of CO2 checked for 2020 above.
                Assert.Equal(0.0001, (double)Row(grid, "category_id", "1.A.3.b").Cells["estimate"].Value, 12);
            }
        }

        [Fact]
        public void LULUCFKeyCategoriesAreSavedToATextFileAsShown()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            string file = Path.Combine(Path.GetDirectoryName(TestApp.Database), "lulucf.txt");
            // The lambda given to the driver calls EmCRFTests.ChooseFile with the target path, so
            // the save goes to lulucf.txt. The driver also collects the messages shown.
            using (ModalDriver driver = new ModalDriver(null, f => EmCRFTests.ChooseFile(f, file)))
            using (GHGKeyLULUCF form = TestApp.Show(new GHGKeyLULUCF()))
            {
                TestApp.Field<UltraCombo>(form, "ultraComboPollutants").Value = "CO2";
                TestApp.Click(form, "SaveButton");
                // Lets the form finish saving and show its message before the file is read.
                TestApp.Pump(300);
                string[] lines = File.ReadAllLines(file);
                Assert.Contains("# Year of emission : 2021", lines);
                // 60000 GJ x 69.3 kg/GJ = 4.158 Gg, then the sink of 5.A, as the grid shows them.
                Assert.Contains(lines, l => l.StartsWith(";2021;;1.A.3.b; Road transportation ; CO2 ; 4.158 ; 4.158 ;"));
                Assert.Contains(lines, l => l.StartsWith(";2021;;5.A; Forest land ; CO2 ; -0.1 ;"));
                // Exactly one message is expected, with its text checked word for word, spelling
                // included.
                Assert.Equal(new[] { "Export of non-zero values was successfull." }, driver.Messages);
            }
        }
    }
}
