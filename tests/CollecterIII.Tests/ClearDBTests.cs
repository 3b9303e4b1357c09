/*
 * Checks that the clear-database form empties the six inventory tables only after its confirmation
 * is accepted. Counts reads a row count for each table in InventoryTables order, and the tests
 * compare these counts before and after pressing the form's buttons, with a ModalDriver answering
 * the message boxes.
 */
using System;
using System.Linq;
using Xunit;

namespace CollecterIII.Tests
{
    public class ClearDBTests
    {
        /// <summary>
        /// This order fixes the order of Counts' result and of the expected arrays.
        /// </summary>
        static readonly string[] InventoryTables = { "ActivityRates", "Technologies", "EmissionFactors", "Sources", "SelectTechnologies", "Years" };

        static long[] Counts()
        {
            // Each scalar is cast to long, the type the expected arrays use.
            return InventoryTables.Select(t => (long)TestApp.Scalar("SELECT COUNT(*) FROM " + t)).ToArray();
        }

        [Fact]
        public void ClearDatabaseEmptiesTheInventoryTablesAfterItsConfirmation()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (ModalDriver driver = new ModalDriver())
            using (ClearDB form = TestApp.Show(new ClearDB()))
            {
                TestApp.Click(form, "button1");
                Assert.Equal(new[] { "All data in the actual database will get lost! Continue?", "Data removed" }, driver.Messages);
                Assert.False(form.Visible);
            }
            // All six counts are zero, while the Pollutants table still holds its 11 rows.
            Assert.Equal(new long[6], Counts());
            Assert.Equal(11L, TestApp.Scalar("SELECT COUNT(*) FROM Pollutants"));
        }

        [Fact]
        public void CancelInTheConfirmationOrTheDialogLeavesTheInventory()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            long[] before = Counts();
            // Every message box is answered with Cancel.
            using (new ModalDriver(text => "Cancel"))
            using (ClearDB form = TestApp.Show(new ClearDB()))
            {
                TestApp.Click(form, "button1");
                Assert.False(form.Visible);
            }
            // A second, fresh form is closed with button2, the dialog's own cancel path named in
            // the test.
            using (ClearDB form = TestApp.Show(new ClearDB()))
            {
                TestApp.Click(form, "button2");
                Assert.False(form.Visible);
            }
            Assert.Equal(before, Counts());
            // The non-zero counts taken before show the inventory was planted, so the equality
            // above is not between empty tables.
            Assert.Equal(new long[] { 8, 4, 20, 4, 8, 2 }, before);
        }
    }
}
