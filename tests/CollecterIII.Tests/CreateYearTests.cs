/*
 * Drives the create-year dialog to add a year, either empty or copied from an existing one, and
 * checks the rows written to Years, ActivityRates and SelectTechnologies. Create fills in the
 * dialog: with no source year it picks the empty-year option, otherwise the copy option with the
 * source year and the two tick boxes, then presses OK. Count reads a table's rows for one year
 * through a parameterized query. The messages recorded by the ModalDriver show which requests were
 * refused.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace CollecterIII.Tests
{
    public class CreateYearTests
    {
        /// <summary>Fills in the dialog as a user does and presses OK; copy says which boxes stay ticked.</summary>
        static void Create(CreateYear form, int year, int? from = null, bool rates = true, bool technologies = true)
        {
            TestApp.Field<TextBox>(form, "NewYear").Text = year.ToString();
            // The tick boxes are set only for a copy; for an empty year they keep whatever state
            // they had.
            if (from == null)
                TestApp.Field<RadioButton>(form, "radioButton2").PerformClick();
            else
            {
                TestApp.Field<RadioButton>(form, "radioButton1").PerformClick();
                TestApp.Field<UltraCombo>(form, "comboYear").Value = from.Value;
                TestApp.Field<CheckBox>(form, "act_rates_flag").Checked = rates;
                TestApp.Field<CheckBox>(form, "Technologies_flag").Checked = technologies;
            }
            TestApp.Click(form, "button5");
        }

        static object Count(string table, int year)
        {
            return TestApp.Scalar("SELECT COUNT(*) FROM " + table + " WHERE Coll_Year = ?", year);
        }

        [Fact]
        public void ANewYearCopiedFromAnotherHoldsItsActivityRatesAndSelections()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (ModalDriver driver = new ModalDriver())
            using (CreateYear form = TestApp.Show(new CreateYear()))
            {
                Create(form, 2022, 2020);
                Assert.Equal("Data for year 2022 imported successfully", driver.Messages[0]);
            }
            // Rates are cast to integers and joined in source order, so the copy of 2020 must keep
            // all four values.
            Assert.Equal("10,50000,1000,100", TestApp.Scalar("SELECT group_concat(Act_Rate) FROM (SELECT CAST(Act_Rate AS INT) AS Act_Rate FROM ActivityRates WHERE Coll_Year = 2022 ORDER BY Source_ID)"));
            // Each source keeps its own technology with fraction 1.
            Assert.Equal("1-1,2-2,3-3,4-4", TestApp.Scalar("SELECT group_concat(s) FROM (SELECT Source_ID || '-' || Technology_ID AS s FROM SelectTechnologies WHERE Coll_Year = 2022 AND Fraction = 1 ORDER BY Source_ID)"));
            Assert.Equal(1L, Count("Years", 2022));
        }

        [Fact]
        public void AnEmptyYearHoldsNoDataAndAYearAlreadyThereOrOutOfRangeIsRefused()
        {
            TestApp.OpenFresh();
            using (ModalDriver driver = new ModalDriver())
            using (CreateYear form = TestApp.Show(new CreateYear()))
            {
                // No year to copy the selections from.
                TestApp.Field<TextBox>(form, "NewYear").Text = "2019";
                // The copy option is chosen with no year picked, on a database that has no
                // inventory planted.
                TestApp.Field<RadioButton>(form, "radioButton1").PerformClick();
                TestApp.Field<CheckBox>(form, "act_rates_flag").Checked = false;
                TestApp.Field<CheckBox>(form, "Technologies_flag").Checked = true;
                TestApp.Click(form, "button5");
                Assert.Equal(new[] { "No yearly data available!" }, driver.Messages);
            }
            TestData.PlantInventory();
            using (ModalDriver driver = new ModalDriver())
            using (CreateYear form = TestApp.Show(new CreateYear()))
            {
                // Four requests in a row on one form: an empty 2023, a copy onto the existing
                // 2021, 2023 again, and 2051, past the 1900 to 2050 range. Only the first
                // succeeds.
                Create(form, 2023);
                Create(form, 2021, 2020);
                Create(form, 2023);
                Create(form, 2051);
                Assert.Equal(new[] { "New year 2023 added successfully", "Error. Data for year already in database.",
                    "Year 2023 is already in databses!", "Year must be in range from 1900 to 2050!" }, driver.Messages);
            }
            // The empty year adds only its Years row, and 2021 keeps its four rates and selections
            // after the refused copy.
            Assert.Equal(new object[] { 1L, 0L, 0L }, new[] { Count("Years", 2023), Count("ActivityRates", 2023), Count("SelectTechnologies", 2023) });
            Assert.Equal(new object[] { 4L, 4L }, new[] { Count("ActivityRates", 2021), Count("SelectTechnologies", 2021) });
            Assert.Equal(0L, Count("Years", 2051));
        }

        [Fact]
        public void SelectionsCopiedWithTheRatesSkipFuelDEWhileCopiedAloneTheyAreAllTaken()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // Source 3 gets fuel DE, the case the copy of selections treats differently.
            TestApp.Exec("UPDATE Sources SET Fuel_ID = 'DE' WHERE Source_ID = 3");
            using (new ModalDriver())
            using (CreateYear form = TestApp.Show(new CreateYear()))
            {
                Create(form, 2022, 2021);
                Create(form, 2023, 2021, rates: false);
                Create(form, 2024, 2021, technologies: false);
            }
            // With both boxes ticked, 2022 gets all four rates but only three selections, none of
            // them for source 3.
            Assert.Equal(new object[] { 4L, 3L }, new[] { Count("ActivityRates", 2022), Count("SelectTechnologies", 2022) });
            Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM SelectTechnologies WHERE Coll_Year = 2022 AND Source_ID = 3"));
            // Selections copied alone take all four, source 3 included; rates copied alone add no
            // selections.
            Assert.Equal(new object[] { 0L, 4L }, new[] { Count("ActivityRates", 2023), Count("SelectTechnologies", 2023) });
            Assert.Equal(new object[] { 4L, 0L }, new[] { Count("ActivityRates", 2024), Count("SelectTechnologies", 2024) });
        }
    }
}
