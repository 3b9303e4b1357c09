using System;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace CollecterIII.Tests
{
    public class GHGKeyCategoryTests
    {
        [Fact]
        public void ShowsTheKeyCategoryLevelAssessmentOfCO2()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (new ModalDriver())
            using (GHGKeyCategory form = TestApp.Show(new GHGKeyCategory()))
            {
                UltraCombo pollutants = TestApp.Field<UltraCombo>(form, "ultraComboPollutants");
                pollutants.Value = "CO2";
                UltraGrid grid = TestApp.Field<UltraGrid>(form, "ultraGridGHGKeyCategories");
                Assert.Equal(2021, TestApp.Field<UltraCombo>(form, "ultraComboYear").Value);
                UltraGridRow first = grid.Rows[0];
                Assert.Equal("1.A.3.b", first.Cells["category_id"].Value);
                Assert.Equal(4.158, (double)first.Cells["estimate"].Value, 6);
            }
        }
    }
}
