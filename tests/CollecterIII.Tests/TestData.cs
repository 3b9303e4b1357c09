namespace CollecterIII.Tests
{
    /// <summary>
    /// A small inventory over the starter reference data, planted straight into the test's
    /// database. Two years (2020, 2021); four sources:
    ///   1  NL       1.A.1.a  010101  hard coal (101)  in TJ (29)  technology 1 "Coal boiler", GJ (28)
    ///   2  NL-P001  1.A.3.b  070101  gasoline (208)   in GJ (28)  technology 2 "Gasoline cars", GJ
    ///   3  NL       2.A.1    ---     ---              in t (30)   technology 3 "Cement kiln", t (30)
    ///   4  NL       5.A      ---     ---              in t (30)   technology 4 "Forest", t (30)
    /// Each source has its one technology with fraction 1 in both years. Activity rates
    /// (2020 / 2021): 10 / 12 TJ, 50000 / 60000 GJ, 1000 / 1100 t, 100 / 100 t.
    /// Emission factors: see the inserts. In the reporting unit (Mg) the 2020 CO2 emissions are
    /// 946, 3465, 520 and -100.
    /// </summary>
    public static class TestData
    {
        public static void PlantInventory()
        {
            TestApp.Exec("INSERT INTO Years (Coll_Year) VALUES (2020), (2021)");
            TestApp.Exec("INSERT INTO Sources (Source_ID, Location_ID, Category_ID, Detail_ID, Fuel_ID, Unit_ID, Comment) VALUES "
                + "(1, 'NL', '1.A.1.a', '010101', '101', 29, ''), (2, 'NL-P001', '1.A.3.b', '070101', '208', 28, ''), "
                + "(3, 'NL', '2.A.1', '---', '---', 30, ''), (4, 'NL', '5.A', '---', '---', 30, '')");
            TestApp.Exec("INSERT INTO Technologies (Technology_ID, Technology_Code, Technology_Name, Activity_Unit, Comment) VALUES "
                + "(1, '1A1a_101_0001', 'Coal boiler', 28, ''), (2, '1A3b_208_0001', 'Gasoline cars', 28, ''), "
                + "(3, '2A1_---_0001', 'Cement kiln', 30, ''), (4, '5A_---_0001', 'Forest', 30, '')");
            foreach (int year in new[] { 2020, 2021 })
                for (int s = 1; s <= 4; s++)
                    TestApp.Exec("INSERT INTO SelectTechnologies (Source_ID, Coll_Year, Technology_ID, Fraction, Comment) VALUES (?, ?, ?, 1, '')", s, year, s);
            TestApp.Exec("INSERT INTO ActivityRates (Source_ID, Coll_Year, Act_Rate, Notation_Key, Comment) VALUES "
                + "(1, 2020, 10, '', ''), (1, 2021, 12, '', ''), (2, 2020, 50000, '', ''), (2, 2021, 60000, '', ''), "
                + "(3, 2020, 1000, '', ''), (3, 2021, 1100, '', ''), (4, 2020, 100, '', ''), (4, 2021, 100, '', '')");
            // Units: 10 g/GJ, 11 kg/GJ, 12 kg/t, 13 t/t.
            TestApp.Exec("INSERT INTO EmissionFactors (Technology_ID, Pollutant_ID, Em_Fact, Emission_Unit, Notation_Key, Comment) VALUES "
                + "(1, '05_006', 94.6, 11, 'none', ''), (1, '05_004', 1, 10, 'none', ''), (1, '05_007', 1.5, 10, 'none', ''), "
                + "(1, '01_002', 200, 10, 'none', ''), (1, '01_001', 500, 10, 'none', ''), "
                + "(1, '07_013', 20, 10, 'none', ''), (1, '07_014', 30, 10, 'none', ''), (1, '07_009', 50, 10, 'none', ''), "
                + "(2, '05_006', 69.3, 11, 'none', ''), (2, '05_004', 20, 10, 'none', ''), (2, '05_007', 2, 10, 'none', ''), "
                + "(2, '01_002', 300, 10, 'none', ''), (2, '07_013', 5, 10, 'none', ''), (2, '07_014', 5, 10, 'none', ''), (2, '07_009', 5, 10, 'none', ''), "
                + "(3, '05_006', 0.52, 13, 'none', ''), (3, '07_013', 0.05, 12, 'none', ''), (3, '07_014', 0.1, 12, 'none', ''), (3, '07_009', 0.2, 12, 'none', ''), "
                + "(4, '05_006', -1, 13, 'none', '')");
        }
    }
}
