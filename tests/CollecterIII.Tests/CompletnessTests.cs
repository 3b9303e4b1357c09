/*
 * Runs the completeness report on TestData's inventory with SQL changes and asserts the report's
 * lines. Report puts the recording notepad on the PATH, presses the form's button, expects one
 * finished message and reads Completfile.txt from the program's directory; the first test also
 * checks the argument notepad received.
 */
using System;
using System.IO;
using Xunit;

namespace CollecterIII.Tests
{
    public class CompletnessTests
    {
        static string Report()
        {
            Notepad.Install();
            using (ModalDriver driver = new ModalDriver())
            using (Completness form = TestApp.Show(new Completness()))
            {
                TestApp.Click(form, "button1");
                // Exactly one message is expected, matched with its wording as shown.
                Assert.Equal(new[] { "Completenss Report of CollectER III database finished. Info see in completfile.txt" }, driver.Messages);
            }
            return File.ReadAllText(Path.Combine(TestApp.BinDir, "Completfile.txt"));
        }

        [Fact]
        public void ListsASourceWithoutActivityRateAndOpensTheReport()
        {
            // Source 5 gets no ActivityRates row in any year.
            CheckingTests.Inventory("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES (5, 'NL', '4.A.01', '---', '---', 30, '')");
            string report = Report();
            Assert.Contains("Sources - missing activity rates" + Environment.NewLine + "Missing activity rate | ; Source   : | 5 | ; Category : | 4.A.01 | ", report);
            // Source 1 has rates, so it is not listed; the trailing space keeps source 10 and the
            // like from matching.
            Assert.DoesNotContain("Missing activity rate | ; Source   : | 1 ", report);
            Assert.Equal(TestApp.BinDir + "completfile.txt", Notepad.Started());
        }

        [Fact]
        public void ListsNotationKeysUnusedCategoriesAndSourcesWithoutTechnologyOrFactors()
        {
            // Each change sets up one line: NE and IE rates, source 2 with no technology,
            // technology 4 with no factors, and a factor replaced by NA.
            CheckingTests.Inventory("UPDATE ActivityRates SET Act_Rate = NULL, Notation_Key = 'NE' WHERE Source_ID = 3 AND Coll_Year = 2021",
                "UPDATE ActivityRates SET Notation_Key = 'IE' WHERE Source_ID = 4 AND Coll_Year = 2020",
                "DELETE FROM SelectTechnologies WHERE Source_ID = 2",
                "DELETE FROM EmissionFactors WHERE Technology_ID = 4",
                "UPDATE EmissionFactors SET Em_Fact = NULL, Notation_Key = 'NA' WHERE Technology_ID = 3 AND Pollutant_ID = '07_009'");
            string report = Report();
            Assert.Contains("Not estimated(NE) |  Sector:  | 2 |  Category :  | 2.A.1 | Source :3 Year:  2021", report);
            Assert.Contains("Included elsewhere(IE) |  Sector:  | 5 |  Category :  | 5.A | Source :4 Year:  2020", report);
            // Category 4.A.01 (Cattle) is listed as not estimated, while 1.A.1.a, which is used,
            // is not listed.
            Assert.Contains("Not estimated |  Category :  | 4.A.01 |  Name :  | Cattle | ", report);
            Assert.DoesNotContain("Category :  | 1.A.1.a |  Name", report);
            Assert.Contains("No Technology Selected |  Source : | 2 |  |  | ", report);
            Assert.Contains("Missing EFs |  Source : | 4 |  Technology : | 4 | ", report);
            Assert.Contains("Emission factors NE or NA | ; Source   : | 3 |  2.A.1 |  Technology :3 |  Pollutant : TSP |  EF Notation_Key NA", report);
        }
    }
}
