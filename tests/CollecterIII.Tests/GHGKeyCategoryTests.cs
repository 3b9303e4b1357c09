/*
 * Checks the key-category window on TestData's inventory with CO2 chosen. It covers the gigagram
 * estimates per category for the chosen year, the level and running-total shares that mark key
 * categories, and a second grid that also counts the LULUCF sink. It also checks the copied text
 * and the Excel export. Each test builds a fresh database through Open and then reads the grids
 * straight from the form's private fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using NPOI.HSSF.UserModel;
using Xunit;

namespace CollecterIII.Tests
{
    public class GHGKeyCategoryTests
    {
        /// <summary>
        /// The tests read the grids right after this returns, so choosing the pollutant here is the
        /// step that leaves rows to check.
        /// </summary>
        static GHGKeyCategory Open()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            GHGKeyCategory form = TestApp.Show(new GHGKeyCategory());
            TestApp.Field<UltraCombo>(form, "ultraComboPollutants").Value = "CO2";
            return form;
        }

        /// <summary>
        /// Finds a row by category code rather than position and returns null when the category is
        /// not listed; a test uses that null to show 5.A is absent from the excluding grid.
        /// </summary>
        static UltraGridRow Row(UltraGrid grid, string category)
        {
            foreach (UltraGridRow r in grid.Rows)
                if ((string)r.Cells["category_id"].Value == category)
                    return r;
            return null;
        }

        [Fact]
        public void ShowsTheLatestYearsCO2InGigagramsLargestFirst()
        {
            using (new ModalDriver())
            using (GHGKeyCategory form = Open())
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridGHGKeyCategories");
                // With no year picked, the form starts on the newest year of the inventory, 2021.
                Assert.Equal(2021, TestApp.Field<UltraCombo>(form, "ultraComboYear").Value);
                // 60000 GJ x 69.3 kg/GJ = 4.158 Gg; 12 TJ x 94.6 kg/GJ = 1.1352 Gg; 1100 t x 0.52 t/t = 0.572 Gg.
                Assert.Equal("1.A.3.b", grid.Rows[0].Cells["category_id"].Value);
                Assert.Equal(4.158, (double)grid.Rows[0].Cells["estimate"].Value, 9);
                Assert.Equal(1.1352, (double)grid.Rows[1].Cells["estimate"].Value, 9);
                Assert.Equal(0.572, (double)grid.Rows[2].Cells["estimate"].Value, 9);
                Assert.Null(Row(grid, "5.A"));

                // Changing the year refills the grid, so the top row then holds the 2020 estimate.
                TestApp.Field<UltraCombo>(form, "ultraComboYear").Value = 2020;
                Assert.Equal(3.465, (double)grid.Rows[0].Cells["estimate"].Value, 9);
            }
        }

        [Fact]
        public void KeyCategoriesAreThoseBelowEightyPercentAndTheOneReachingIt()
        {
            using (new ModalDriver())
            using (GHGKeyCategory form = Open())
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridGHGKeyCategories");
                // Total 5.8652 Gg: levels 0.70893, 0.19355, 0.09752 and running totals 0.70893, 0.90248, 1.
                Assert.Equal(0.70893, (double)grid.Rows[0].Cells["level"].Value, 5);
                Assert.Equal(0.90248, (double)grid.Rows[1].Cells["total"].Value, 5);
                // Image 0 marks a key category. Row 0 (0.70893) stays under 80 percent, and row 1
                // is the one whose running total, 0.90248, first passes it, so both are marked.
                // Row 2, whose running total is 1, is not.
                Assert.Equal(0, grid.Rows[0].Cells["crf_category_id"].Appearance.Image);
                Assert.Equal(0, grid.Rows[1].Cells["crf_category_id"].Appearance.Image);
                Assert.Null(grid.Rows[2].Cells["crf_category_id"].Appearance.Image);
            }
        }

        [Fact]
        public void TheIncludingTabCountsTheLULUCFSink()
        {
            using (new ModalDriver())
            using (GHGKeyCategory form = Open())
            {
                // The including grid lists 5.A at -0.1 Gg, and its total is 5.9652 = 5.8652 + 0.1,
                // so the sink enters the total by its size, not its sign. 1.A.3.b's level there is
                // 4.158 / 5.9652, about 0.697.
                UltraGrid including = TestApp.Field<UltraGrid>(form, "ultraGridLULUCFGHGKeyCategories");
                Assert.Equal(-0.1, (double)Row(including, "5.A").Cells["estimate"].Value, 9);
                Assert.Equal(4.158 / 5.9652, (double)Row(including, "1.A.3.b").Cells["level"].Value, 5);
            }
        }

        [Fact]
        public void CopiesTheSelectedRowsAndExportsBothGridsToExcel()
        {
            using (new ModalDriver())
            using (GHGKeyCategory form = Open())
            {
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridGHGKeyCategories");
                // Only the selected row is copied, tab-separated, so the clipboard text starts
                // with the second-largest category, 1.A.1.a at 1.1352 Gg.
                grid.Rows[1].Selected = true;
                TestApp.Call(form, "copyToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.StartsWith("1.A.1.a\t1.A.1.a\tPublic electricity and heat production\tCO2\t1.1352", Clipboard.GetText());

                string file = Path.Combine(Path.GetDirectoryName(TestApp.Database), "key.xls");
                // Setting fiName directly gives OnExcelExport its target file without a file
                // dialog.
                TestApp.SetField(form, "fiName", file);
                TestApp.Call(form, "OnExcelExport");
                HSSFWorkbook book = new HSSFWorkbook(File.OpenRead(file));
                // There is one sheet per grid; on the first, row 1 holds the headers and row 2 the
                // largest category, with its estimate in column 4.
                Assert.Equal("Excluding LULUCF", book.GetSheetAt(0).SheetName);
                Assert.Equal("CRF Category Code", book.GetSheetAt(0).GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal(4.158, book.GetSheetAt(0).GetRow(2).GetCell(4).NumericCellValue, 9);
                Assert.Equal("Including LULUCF", book.GetSheetAt(1).SheetName);
            }
        }
    }
}
