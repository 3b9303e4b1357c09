/*
 * These tests check the CRF forms EmCRF and EmCRFB against known figures. The constructor starts
 * from TestApp.OpenFresh and TestData.PlantInventory and adds a cattle inventory. Each test then
 * opens a form and checks three things: the figures in its data sets, the CRF Reporter XML and
 * Excel files it saves, and the country profile it loads into the database. Every file dialog is
 * answered by ChooseFile, which reads the field file when the dialog appears. Save and
 * WriteProfile must therefore set that field before the click that opens the dialog. The messages
 * a ModalDriver collects are compared in the order they were shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace CollecterIII.Tests
{
    /// <summary>
    /// EmCRF and EmCRFB on TestData.PlantInventory plus cattle, over the XML variables and the
    /// country profile of the starter data. 2021 in the CRF unit (Gg): 1.A.1.a CO2 1.1352 from
    /// 12000 GJ of hard coal, 1.A.3.b CO2 4.158 from 60000 GJ of gasoline, 2.A.1 CO2 0.572 from
    /// 1100 t, 4.A.01 CH4 0.1197 and 4.B.01 CH4 0.021, N2O 0.00105 from 2100 head (2020: 0.946,
    /// 3.465, 0.52, 0.114 from 2000 head).
    /// </summary>
    public class EmCRFTests
    {
        /// <summary>
        /// Left null, its starting value, it makes ChooseFile press Cancel instead.
        /// </summary>
        string file;	// the path the next file dialog is answered with
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder under a
        /// fresh GUID and never sees another test's files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "emcrf-" + Guid.NewGuid().ToString("N"));

        public EmCRFTests()
        {
            Directory.CreateDirectory(dir);
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // Unit 40 counts animals as activity, and unit 41, marked as an emission unit, is the
            // factor in kilograms per head.
            TestApp.Exec("INSERT INTO Units (Unit_ID, Unit_Symbol, Unit_Name, Emission_Unit) VALUES (40, 'head', 'head', 0), (41, 'kg/head', 'kg per head', 1)");
            // Converting unit 41 by 1e-6 gives the figures in the class summary: 2100 head × 57
            // kg/head × 1e-6 = 0.1197, 2100 × 10 × 1e-6 = 0.021, 2100 × 0.5 × 1e-6 = 0.00105, and
            // 2000 × 57 × 1e-6 = 0.114 for 2020.
            TestApp.Exec("INSERT INTO UnitConversion (Unit_In, Unit_Out, Factor) VALUES (41, 4, 1e-6)");
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES "
                + "(5, 'NL', '4.A.01', '---', '---', 40, ''), (6, 'NL', '4.B.01', '---', '---', 40, '')");
            TestApp.Exec("INSERT INTO Technologies (Technology_ID, Technology_Code, Technology_Name, Activity_Unit, Comment) VALUES "
                + "(5, '4A01_---_0001', 'Cattle', 40, ''), (6, '4B01_---_0001', 'Cattle manure', 40, '')");
            // The cross join with Years gives sources 5 and 6 a row for every year, each pointing
            // at the technology with the same ID at fraction 1.
            TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) "
                + "SELECT Source_ID, Coll_Year, Source_ID, 1, '' FROM Sources, Years WHERE Source_ID >= 5");
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES "
                + "(5, 2020, 2000, '', ''), (5, 2021, 2100, '', ''), (6, 2020, 2000, '', ''), (6, 2021, 2100, '', '')");
            // The pollutant IDs become the data set column names: the tests read CH4 from column
            // 05_004 and N2O from 05_007.
            TestApp.Exec("INSERT INTO EmissionFactors (Technology_ID, Pollutant_ID, Em_Fact, Emission_Unit, Notation_Key, Comment) VALUES "
                + "(5, '05_004', 57, 41, 'none', ''), (6, '05_004', 10, 41, 'none', ''), (6, '05_007', 0.5, 41, 'none', '')");
        }

        ModalDriver Driver()
        {
            // The lambda reads the field file each time a form opens, not when the driver is
            // built, so a later Save or WriteProfile still takes effect.
            return new ModalDriver(null, f => ChooseFile(f, file));
        }

        /// <summary>
        /// Answers Mono's file dialog: types the path into its file name box and accepts, or
        /// cancels when path is null.
        /// </summary>
        internal static bool ChooseFile(Form dialog, string path)
        {
            // Searches every nested control, because the file name box and the buttons sit inside
            // panels of the dialog.
            ComboBox name = null;
            Button accept = null;
            foreach (Control c in All(dialog))
            {
                string text = c.Text.Replace("&", "");
                // Only a plain ComboBox in DropDown style counts as the name box; if several
                // match, the last one found is used.
                if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                    name = (ComboBox)c;
                // Button texts are compared with their '&' mnemonic markers removed, so "&Open"
                // matches "Open".
                if (c is Button && (path == null ? text == "Cancel" : text == "Open" || text == "Save"))
                    accept = (Button)c;
            }
            // Returns false without touching the form when it lacks either control.
            if (name == null || accept == null)
                return false;
            if (path != null)
                name.Text = path;
            accept.PerformClick();
            return true;
        }

        /// <summary>
        /// Depth-first and lazy: each control is yielded before its children.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>Clicks the button after pointing the file dialog it opens at a new file of the folder.</summary>
        string Save(Form form, string button, string name)
        {
            // The field must be set before the click, because the dialog opens during the click.
            file = Path.Combine(dir, name);
            TestApp.Click(form, button);
            // Pumping gives the form time to write the file after the dialog closes.
            TestApp.Pump(300);
            // The path is returned whether or not anything was written;
            // RefusesToExportWhileTheCountryProfileIsEmpty relies on this to check that no file
            // exists.
            return file;
        }

        static double Cell(Form form, string dataSet, string filter, string column)
        {
            // Reads the first matching row of table 0; it throws if no row matches, and the cast
            // throws on DBNull, so a test that expects an empty cell reads it directly.
            return (double)TestApp.Field<DataSet>(form, dataSet).Tables[0].Select(filter)[0][column];
        }

        /// <summary>The DValue of each variable in a CRF Reporter XML file, by UID and year.</summary>
        static Dictionary<string, double> Values(string path)
        {
            Dictionary<string, double> values = new Dictionary<string, double>();
            foreach (XElement v in XDocument.Load(path).Root.Element("Data").Elements("Variable"))
                foreach (XElement r in v.Elements("Record"))
                    values[(string)v.Attribute("UID") + " " + (string)r.Attribute("YearName")] = double.Parse((string)r.Attribute("DValue"), CultureInfo.InvariantCulture);
            return values;
        }

        static void SelectTab(EmCRF form, int index)
        {
            UltraTabControl tabs = TestApp.Field<UltraTabControl>(form, "ultraTabControl");
            tabs.Tabs[index].Visible = true;	// the designer hides the tabs after the second
            tabs.ActiveTab = tabs.Tabs[index];
        }

        /// <summary>
        /// Also sets the field file, so the next dialog, opened by btnLoadCP, picks this profile.
        /// </summary>
        void WriteProfile(string name, params string[] lines)
        {
            file = Path.Combine(dir, name);
            File.WriteAllLines(file, lines);
        }

        [Fact]
        public void ShowsEachTabsFiguresForTheChosenYear()
        {
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                Assert.Equal(2021, TestApp.Field<UltraCombo>(form, "yearCombo").Value);
                // From these figures the factor is 1.1352 / 12000 = 9.46e-5 Gg per GJ; in 2020 the
                // same factor gives 10000 × 9.46e-5 = 0.946.
                Assert.Equal(1.1352, Cell(form, "dsEmis", "category_id = '1.A.1.a'", "05_006"), 9);
                // The category 1 total is 1.1352 + 4.158 = 5.2932; the 0.572 of 2.A.1 is not in
                // it.
                Assert.Equal(5.2932, Cell(form, "dsEmis", "category_id = '1'", "05_006"), 9);
                Assert.Equal(12000, Cell(form, "dsEmisB", "fuel_type = 'Solid Fuels'", "act_rate"), 9);
                Assert.Equal(4.158, Cell(form, "dsEmisB", "fuel_type = 'Gasoline'", "05_006"), 9);
                Assert.Equal(2100, Cell(form, "dsEmisA", "category_id = '4.A.01'", "act_rate"), 9);
                Assert.Equal(0.1197, Cell(form, "dsEmisA", "category_id = '4.A.01'", "05_004"), 9);
                Assert.Equal(0.00105, Cell(form, "dsEmisAA", "category_id = '4.B.01'", "05_007"), 9);
                Assert.Equal(1100, Cell(form, "dsEmisInd", "category_id = '2.A.1'", "act_rate"), 9);

                // Setting the combo's value is enough to reload every data set for 2020.
                TestApp.Field<UltraCombo>(form, "yearCombo").Value = 2020;
                Assert.Equal(0.946, Cell(form, "dsEmis", "category_id = '1.A.1.a'", "05_006"), 9);
                Assert.Equal(10000, Cell(form, "dsEmisB", "fuel_type = 'Solid Fuels'", "act_rate"), 9);
                Assert.Equal(0.114, Cell(form, "dsEmisA", "category_id = '4.A.01'", "05_004"), 9);
            }
        }

        [Fact]
        public void ActivityRatesStayOnTheirCategorysRowWhateverTheOtherCategoriesHold()
        {
            // Buffaloes counted in 2020 only, 100 more cattle counted in t, and a manure and an
            // industrial category without a CRF name.
            TestApp.Exec("INSERT INTO SourceCategories VALUES ('4.A.00', 'Buffalo', 'Buffalo', '4A0', 2, 0, 1, 1, 1), "
                + "('4.B.00', 'Other', NULL, '4B0', 2, 0, 1, 1, 1), ('2.A.0', 'Other', NULL, '2A0', 2, 0, 1, 1, 1)");
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES (7, 'NL', '4.A.00', '---', '---', 40, ''), "
                + "(8, 'NL', '4.A.01', '---', '---', 30, ''), (9, 'NL', '4.B.00', '---', '---', 40, ''), (10, 'NL', '2.A.0', '---', '---', 30, '')");
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES "
                + "(7, 2020, 500, '', ''), (8, 2021, 100, '', ''), (9, 2021, 700, '', ''), (10, 2021, 300, '', '')");
            using (ModalDriver driver = Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                // The buffalo source has a rate for 2020 only, so the 2021 row exists with no
                // activity rate.
                Assert.Equal(DBNull.Value, TestApp.Field<DataSet>(form, "dsEmisA").Tables[0].Select("category_id = '4.A.00'")[0]["act_rate"]);
                // 2200 = 2100 head + 100 from source 8, so the rate is added to 4.A.01 although
                // source 8 uses unit 30.
                Assert.Equal(2200, Cell(form, "dsEmisA", "category_id = '4.A.01'", "act_rate"), 9);
                // The 700 of 4.B.00 stays off 4.B.01, and the 300 of 2.A.0 stays off 2.A.1 on the
                // next line.
                Assert.Equal(2100, Cell(form, "dsEmisAA", "category_id = '4.B.01'", "act_rate"), 9);
                Assert.Equal(1100, Cell(form, "dsEmisInd", "category_id = '2.A.1'", "act_rate"), 9);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void SavesTheShownTabOfTheYearAsCrfReporterXmlFindingEachVariableByCategoryAndGas()
        {
            // Five more variables test five rules. PARENT on 1.A takes the sum of its
            // subcategories, and NODATA, with no figures, is written as 0. NOTCRF asks for a gas
            // the tab lacks, NOROW a category with no row, and NOFUEL a fuel that is not on the
            // fuel tab.
            TestApp.Exec("INSERT INTO XML_variable_and_unit (gr_id, category_id, variable_uid, category, gas, fuel_type) VALUES "
                + "('1', '1.A', 'PARENT', '1.A Fuel Combustion', 'CO2', ''), ('5', '5.A', 'NODATA', '5.A Forest Land', 'CH4', ''), "
                + "('1', '1.A.1.a', 'NOTCRF', '1.A.1.a', 'NOx', ''), ('9', '9.Z', 'NOROW', '9.Z', 'CO2', ''), "
                + "('1Aa', '1.A.3.b', 'NOFUEL', '1.A.3.b', '', 'Natural Gas')");
            using (ModalDriver driver = Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                Dictionary<string, double> emissions = Values(Save(form, "btnFname", "emissions.xml"));
                // 13 records, all for 2021, since only the shown year is saved.
                Assert.Equal(13, emissions.Count);
                Assert.Equal(1.1352, emissions["EM-1A1a-CO2 2021"], 9);
                Assert.Equal(0.1197, emissions["EM-4A1-CH4 2021"], 9);
                Assert.Equal(5.2932, emissions["PARENT 2021"], 9);
                Assert.Equal(0, emissions["NODATA 2021"]);
                Assert.False(emissions.ContainsKey("NOTCRF 2021") || emissions.ContainsKey("NOROW 2021"));

                SelectTab(form, 1);
                Dictionary<string, double> fuels = Values(Save(form, "btnFname", "fuels.xml"));
                // 12000 GJ is written as 12, so the fuel tab's activity is divided by 1000.
                Assert.Equal(12, fuels["FB-1A1a-SOL-AD 2021"], 9);
                Assert.Equal(4.158, fuels["FB-1A3b-GSL-CO2 2021"], 9);
                Assert.False(fuels.ContainsKey("NOFUEL 2021"));
                // Both exports confirm with this exact text, misspelling included.
                Assert.Equal(new[] { "Export was successfull.", "Export was successfull." }, driver.Messages);
            }
        }

        [Fact]
        public void SavesEveryYearInOneXmlFileWithAllYears()
        {
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                TestApp.Field<CheckBox>(form, "checkBoxAllYears").Checked = true;
                Dictionary<string, double> values = Values(Save(form, "btnFname", "all.xml"));
                // 22 records over the two years, 2020 and 2021.
                Assert.Equal(22, values.Count);
                Assert.Equal(0.572, values["EM-2A1-CO2 2021"], 9);
                Assert.Equal(0.52, values["EM-2A1-CO2 2020"], 9);
            }
        }

        [Fact]
        public void SavesTheGridAsAnExcelSheetForTheYearOrEachYear()
        {
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                // NPOI rows and cells count from 0, so row 6 is the seventh row of the sheet,
                // which is named after the year.
                IWorkbook book = new HSSFWorkbook(File.OpenRead(Save(form, "btnFname", "year.xls")));
                ISheet sheet = book.GetSheet("2021");
                Assert.Equal("CO2 [Gg]", sheet.GetRow(1).GetCell(3).StringCellValue);
                Assert.Equal("1.A.1.a", sheet.GetRow(6).GetCell(0).StringCellValue);
                Assert.Equal(1.1352, sheet.GetRow(6).GetCell(3).NumericCellValue, 9);

                TestApp.Field<CheckBox>(form, "checkBoxAllYears").Checked = true;
                book = new HSSFWorkbook(File.OpenRead(Save(form, "btnFname", "all.xls")));
                // With all years checked, the workbook holds one sheet for each year.
                Assert.Equal(2, book.NumberOfSheets);
                Assert.Equal(0.946, book.GetSheet("2020").GetRow(6).GetCell(3).NumericCellValue, 9);
            }
        }

        [Fact]
        public void LoadsTheCountryProfileFromATextFileOrTheTemplate()
        {
            // The template Country_profile_variables.txt is looked for in SetupFolder, here the
            // data folder next to the program.
            Properties.Settings.Default.SetupFolder = Path.Combine(TestApp.BinDir, "data");
            // The header has the eleven fields that the data lines must have.
            WriteProfile("cp.txt", "Variable_UID;Category;Measure;Parameter;Gas;AWMS;Classification;Climate;Unit_UID;FormulaDisabled;Value_type",
                "V1;1.A.1.a Public Electricity and Heat Production;Fuel consumption;;;;Solid Fuels;;TJ;false;double");
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                TestApp.Click(form, "btnLoadCP");
                TestApp.Pump(300);
                Assert.Equal("V1|1.A.1.a Public Electricity and Heat Production|Solid Fuels|double",
                    TestApp.Scalar("SELECT group_concat(Variable_UID || '|' || Category || '|' || Classification || '|' || Value_type) FROM Country_profile"));
                // Only the file name is stored under CP, not the folder.
                Assert.Equal("cp.txt", TestApp.Scalar("SELECT texts FROM Strings WHERE name = 'CP'"));
                Assert.Equal("Country profile is loaded.", TestApp.Field<Label>(form, "infText").Text);

                TestApp.Field<CheckBox>(form, "DefCheckBox").Checked = true;
                TestApp.Click(form, "btnLoadCP");
                // Checking DefCheckBox loads the template, which replaces the one-line profile
                // with five rows.
                Assert.Equal(5L, TestApp.Scalar("SELECT COUNT(*) FROM Country_profile"));
                Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM Country_profile WHERE Variable_UID = 'IP-2A1-PROD'"));
                Assert.Equal("Country_profile_variables.txt", TestApp.Scalar("SELECT texts FROM Strings WHERE name = 'CP'"));
                Assert.Equal("Default country profile is loaded.", TestApp.Field<Label>(form, "infText").Text);
            }
        }

        [Fact]
        public void RefusesAProfileFileWithoutTheVariableHeaderAndKeepsTheProfile()
        {
            using (ModalDriver driver = Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                WriteProfile("names.txt", "Name;Value", "V1;x");
                TestApp.Click(form, "btnLoadCP");
                TestApp.Pump(300);
                WriteProfile("short.txt", "Var");
                TestApp.Click(form, "btnLoadCP");
                TestApp.Pump(300);
                // A first header field other than Variable_UID gives the first message; a header
                // too short to hold it gives the second.
                Assert.Equal(new[] { "File is probably not a country profile", "File is not a country profile" }, driver.Messages);
                // Both files were refused, so the profile of the starter data, five rows from the
                // template, is left as it was.
                Assert.Equal(5L, TestApp.Scalar("SELECT COUNT(*) FROM Country_profile"));
                Assert.Equal("Country_profile_variables.txt", TestApp.Scalar("SELECT texts FROM Strings WHERE name = 'CP'"));
            }
        }

        [Fact]
        public void StoresOnlyProfileLinesOfElevenFieldsOutsideSectorsTotals()
        {
            // The file has the template's name, which is why the label below reads as for the
            // default profile although DefCheckBox is unchecked. V1 has quoted fields, V2 is under
            // Sectors/Totals, and V3 has only three fields.
            WriteProfile("Country_profile_variables.txt", "\"Variable_UID\";\"Category\"",
                "\"V1\";\"2.A.1 Cement Production\";\"Production\";\"\";\"\";\"\";\"\";\"\";\"kt\";\"false\";\"double\"",
                "V2;Sectors/Totals;Emissions;;CO2;;;;kt;false;double",
                "V3;2.A.1 Cement Production;Production");
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                TestApp.Click(form, "btnLoadCP");
                TestApp.Pump(300);
                // Only V1 is stored, with its quotes removed.
                Assert.Equal("V1|2.A.1 Cement Production|kt", TestApp.Scalar("SELECT group_concat(Variable_UID || '|' || Category || '|' || Unit_UID) FROM Country_profile"));
                Assert.Equal("Default country profile is loaded.", TestApp.Field<Label>(form, "infText").Text);
            }
        }

        [Fact]
        public void RefusesToExportWhileTheCountryProfileIsEmpty()
        {
            // A header with no data lines leaves the profile empty.
            WriteProfile("empty.txt", "Variable_UID;Category;Measure;Parameter;Gas;AWMS;Classification;Climate;Unit_UID;FormulaDisabled;Value_type");
            using (ModalDriver driver = Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                TestApp.Click(form, "btnLoadCP");
                TestApp.Pump(300);
                Assert.Equal("Country profile is empty.", TestApp.Field<Label>(form, "infText").Text);
                string xml = Save(form, "btnFname", "refused.xml");
                Assert.Equal(new[] { "Country profile is empty." }, driver.Messages);
                // The export is refused before any file is written.
                Assert.False(File.Exists(xml));
            }
        }

        [Fact]
        public void FindsAnimalAndIndustrialVariablesByTheCategorysRowName()
        {
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                // Animal rows match the CRF name to the last part of the category path, industrial
                // rows to the category without its number, in any case.
                SelectTab(form, 2);
                Dictionary<string, double> values = Values(Save(form, "btnFname", "fermentation.xml"));
                Assert.Equal(2.1, values["EF-4A1-POP 2021"], 9);
                Assert.Equal(0.1197, values["EF-4A1-CH4 2021"], 9);
                SelectTab(form, 3);
                Assert.Equal(0.021, Values(Save(form, "btnFname", "manure.xml"))["MM-4B1-CH4 2021"], 9);
                SelectTab(form, 4);
                values = Values(Save(form, "btnFname", "industrial.xml"));
                Assert.Equal(1.1, values["IP-2A1-PROD 2021"], 9);
                Assert.Equal(0.572, values["IP-2A1-CO2 2021"], 9);
            }
        }

        [Fact]
        public void SplitsFuelBackgroundByTheContributionOfTheFuelsFirstThreeCharacters()
        {
            // A contribution of 0.5 halves the fuel background of solid fuels: 12000 × 0.5 = 6000
            // GJ and 1.1352 × 0.5 = 0.5676.
            TestApp.Exec("UPDATE CRF_fuels SET contrib = 0.5 WHERE fuel_id = '101'");
            // 1000 GJ of a gasoline sub-fuel, and 1000 GJ of natural gas, which CRF_fuels does not
            // list for road transport.
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES "
                + "(7, 'NL', '1.A.3.b', '070102', '2081', 28, ''), (8, 'NL', '1.A.3.b', '070102', '301', 28, '')");
            TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) VALUES (7, 2021, 2, 1, ''), (8, 2021, 2, 1, '')");
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES (7, 2021, 1000, '', ''), (8, 2021, 1000, '', '')");
            using (Driver())
            using (EmCRF form = TestApp.Show(new EmCRF()))
            {
                Assert.Equal(6000, Cell(form, "dsEmisB", "fuel_type = 'Solid Fuels'", "act_rate"), 9);
                Assert.Equal(0.5676, Cell(form, "dsEmisB", "fuel_type = 'Solid Fuels'", "05_006"), 9);
                // 61000 = 60000 + the 1000 GJ of sub-fuel 2081, counted as gasoline; the 1000 GJ
                // of natural gas (301) is left off this tab.
                Assert.Equal(61000, Cell(form, "dsEmisB", "fuel_type = 'Gasoline'", "act_rate"), 9);
                // Technology 2 emits 4.158 / 60000 = 6.93e-5 Gg per GJ, so 4.158 + 1000 × 6.93e-5
                // = 4.2273.
                Assert.Equal(4.2273, Cell(form, "dsEmisB", "fuel_type = 'Gasoline'", "05_006"), 9);
                // The contribution only changes the fuel background; the category emissions of
                // 1.A.1.a stay whole.
                Assert.Equal(1.1352, Cell(form, "dsEmis", "category_id = '1.A.1.a'", "05_006"), 9);
                // Here both new sources count: 4.2273 + 0.0693 = 4.2966, natural gas included.
                Assert.Equal(4.2966, Cell(form, "dsEmis", "category_id = '1.A.3.b'", "05_006"), 9);
            }
        }

        [Fact]
        public void CrfBackgroundDataWritesTheNewestYearsFuelBackgroundXml()
        {
            using (ModalDriver driver = Driver())
            using (MDIParent main = TestApp.Show(new MDIParent()))
            {
                TestApp.Call(main, "OnEmCRFB", null, EventArgs.Empty);
                TestApp.Pump();
                // The report opened by the handler is the parent's first MDI child.
                EmCRFB report = (EmCRFB)main.MdiChildren[0];
                // Clicking btnFname chooses the output file; the export itself runs on btnExport.
                Save(report, "btnFname", "background.xml");
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // Exporting under a culture with a decimal comma checks that DValue is still
                // written with a point, which Values needs to parse it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");	// a decimal comma
                try
                {
                    TestApp.Click(report, "btnExport");
                }
                finally
                {
                    // The culture is restored even if the export throws, so the tests that follow
                    // run under the original culture.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                Dictionary<string, double> values = Values(file);
                // 20 records: the newest year's fuel background only.
                Assert.Equal(20, values.Count);
                Assert.Equal(12, values["FB-1A1a-SOL-AD 2021"], 9);
                Assert.Equal(4.158, values["FB-1A3b-GSL-CO2 2021"], 9);
                Assert.Equal(new[] { "Export was successfull." }, driver.Messages);
            }
        }
    }
}
