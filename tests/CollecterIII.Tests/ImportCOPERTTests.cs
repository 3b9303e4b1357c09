/*
 * Builds COPERT export tables as dBase III files in a folder beside the test database, runs the
 * COPERT import dialog on that folder and checks the rows it writes to Sources, ActivityRates,
 * Technologies, EmissionFactors and SelectTechnologies. WriteDbf lays out the files byte by byte,
 * and Import drives the dialog and returns its messages. Rows flattens a query into one string so
 * all of a table's new rows can be compared at once. The test then imports the same folder again
 * to check that the year's data is replaced rather than added to.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CollecterIII.Tests
{
    public class ImportCOPERTTests
    {
        /// <summary>
        /// Column names of the activity table and of the emission factor table; each row passed to
        /// WriteDbf lists its values in this order.
        /// </summary>
        static readonly string[] ActFields = { "FUEL", "RUBRIC", "SNAP", "TON" };
        static readonly string[] EFFields = { "FUEL", "RUBRIC", "SNAP", "CODPOL", "EF_TON", "EF_MASS" };

        /// <summary>
        /// Writes a dBase III table: a string value makes a character field (C, 20 wide), a double a
        /// numeric one (N, 20 wide, 4 decimals). Each field takes its type from the first row.
        /// </summary>
        static void WriteDbf(string file, string[] names, params object[][] rows)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // Byte 3 marks a dBase III table. The rest of the fixed 32-byte header follows:
                // three bytes of the date field, the record count, the header length, the record
                // length and 20 reserved bytes.
                w.Write(new byte[] { 3, 124, 1, 1 });
                w.Write(rows.Length);
                // The header length covers the 32-byte header, 32 bytes per field descriptor and
                // the 0x0D terminator: 161 bytes for the four activity fields, 225 for the six
                // factor fields.
                w.Write((short)(32 + 32 * names.Length + 1));
                // Each record is one deletion-flag byte plus 20 characters per field, so 81 bytes
                // for four fields.
                w.Write((short)(1 + 20 * names.Length));
                w.Write(new byte[20]);
                for (int f = 0; f < names.Length; f++)
                {
                    // A field descriptor is 32 bytes: the name zero-padded to 11 bytes, the type
                    // letter, 4 unused address bytes, width 20 and the decimal count, then 14
                    // reserved bytes.
                    byte[] name = new byte[11];
                    Encoding.ASCII.GetBytes(names[f]).CopyTo(name, 0);
                    w.Write(name);
                    w.Write((byte)(rows[0][f] is string ? 'C' : 'N'));
                    w.Write(new byte[4]);
                    w.Write(new byte[] { 20, (byte)(rows[0][f] is string ? 0 : 4) });
                    w.Write(new byte[14]);
                }
                w.Write((byte)0x0D);
                foreach (object[] row in rows)
                {
                    // A blank first byte marks the record as not deleted.
                    w.Write((byte)' ');
                    foreach (object value in row)
                    {
                        // Text is left-aligned and numbers right-aligned in 20 characters. The
                        // invariant culture keeps a dot as the decimal separator, so 1000.0
                        // becomes 1000.0000 padded on the left.
                        string text = value is string ? ((string)value).PadRight(20) : ((double)value).ToString("F4", CultureInfo.InvariantCulture).PadLeft(20);
                        w.Write(Encoding.ASCII.GetBytes(text));
                    }
                }
                // 0x1A ends the file after the last record.
                w.Write((byte)0x1A);
            }
        }

        static string NewFolder()
        {
            // Every call returns the same copert folder next to the current database, so a second
            // import reads the same files.
            string dir = Path.Combine(Path.GetDirectoryName(TestApp.Database), "copert");
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Imports the folder into the year the dialog offers first (the newest) and returns the messages.</summary>
        static string Import(string dir)
        {
            // Messages are joined with " / ", so an assertion on a single message also proves that
            // no other message was shown.
            using (ModalDriver driver = new ModalDriver())
            using (ImportCOPERT form = TestApp.Show(new ImportCOPERT()))
            {
                TestApp.Field<TextBox>(form, "dirName").Text = dir;
                TestApp.Click(form, "ImpCOPERT");
                return string.Join(" / ", driver.Messages);
            }
        }

        static object Rows(string sql)
        {
            // The query passed in must name its column r. SQLite's group_concat joins those values
            // with "; " in the order they arrive, so the tests add ORDER BY where more than one
            // row comes back.
            return TestApp.Scalar("SELECT group_concat(r, '; ') FROM (" + sql + ")");
        }

        [Fact]
        public void AnImportCreatesTheSourcesRatesTechnologiesAndFactorsAndASecondOneReplacesTheYearsData()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            // Sets the inventory's country so that the new source's location matches the NL that
            // the Sources assertion expects.
            TestApp.Exec("UPDATE Strings SET texts = 'NL' WHERE name = 'CC'");
            string dir = NewFolder();
            // Two PC rubrics of fuel 208 under SNAP 070101, 1000 t and 3000 t, which the import
            // merges into one source and splits into two technologies.
            WriteDbf(Path.Combine(dir, "COP_ACT.dbf"), ActFields,
                new object[] { "208", "PC_EURO4", "070101", 1000.0 }, new object[] { "208", "PC_EURO5", "070101", 3000.0 });
            // EURO4 gets one factor row and EURO5 three. Only the 002 and 013 codes show up in
            // EmissionFactors afterwards, so the 999 row is expected to be left out.
            WriteDbf(Path.Combine(dir, "COP_EF.dbf"), EFFields,
                new object[] { "208", "PC_EURO4", "070101", "002", 200.0, "g/GJ" }, new object[] { "208", "PC_EURO5", "070101", "002", 100.0, "g/GJ" },
                new object[] { "208", "PC_EURO5", "070101", "013", 1.5, "g/GJ" }, new object[] { "208", "PC_EURO5", "070101", "999", 7.0, "g/GJ" });

            Assert.Equal("Import of COPERT data was successfull", Import(dir));
            // Source_ID > 4 skips the four sources TestData plants, leaving only what the import
            // made.
            Assert.Equal("5 NL 1.A.3.b 070101 208 28", Rows("SELECT Source_ID || ' ' || Location_ID || ' ' || Category_ID || ' ' || Detail_ID || ' ' || Fuel_ID || ' ' || Unit_ID AS r FROM Sources WHERE Source_ID > 4"));
            // 4000 t of gasoline at 44.3 GJ/t, split by rubric 1000 : 3000.
            Assert.Equal("5 2021 177200.0", Rows("SELECT Source_ID || ' ' || Coll_Year || ' ' || Act_Rate AS r FROM ActivityRates WHERE Source_ID > 4"));
            Assert.Equal("1.A.3.b_208_PC_EURO4_0001 28; 1.A.3.b_208_PC_EURO5_0001 28", Rows("SELECT Technology_Code || ' ' || Activity_Unit AS r FROM Technologies WHERE Technology_ID > 4 ORDER BY 1"));
            Assert.Equal("5 01_002 200.0 10; 6 01_002 100.0 10; 6 07_013 1.5 10", Rows("SELECT Technology_ID || ' ' || Pollutant_ID || ' ' || Em_Fact || ' ' || Emission_Unit AS r FROM EmissionFactors WHERE Technology_ID > 4 ORDER BY 1"));
            // Fractions follow the rubrics' tonnage: 1000 / 4000 = 0.25 and 3000 / 4000 = 0.75.
            Assert.Equal("5 2021 5 0.25; 5 2021 6 0.75", Rows("SELECT Source_ID || ' ' || Coll_Year || ' ' || Technology_ID || ' ' || Fraction AS r FROM SelectTechnologies WHERE Source_ID > 4 ORDER BY 1"));

            // A second import makes new technologies (numbered _0002) and points the year at them.
            Assert.Equal("Import of COPERT data was successfull", Import(dir));
            // There are still five sources, because the second import reuses source 5 and keeps
            // one activity rate for 2021.
            Assert.Equal(5L, TestApp.Scalar("SELECT COUNT(*) FROM Sources"));
            Assert.Equal("5 2021 177200.0", Rows("SELECT Source_ID || ' ' || Coll_Year || ' ' || Act_Rate AS r FROM ActivityRates WHERE Source_ID > 4"));
            Assert.Equal("1.A.3.b_208_PC_EURO4_0002 0.25; 1.A.3.b_208_PC_EURO5_0002 0.75", Rows("SELECT Technology_Code || ' ' || Fraction AS r FROM SelectTechnologies s JOIN Technologies t ON t.Technology_ID = s.Technology_ID WHERE Source_ID = 5 ORDER BY 1"));
            // Source 5 still reaches exactly three factors, those of the _0002 technologies, so
            // the _0001 ones are no longer selected for the year.
            Assert.Equal(3L, TestApp.Scalar("SELECT COUNT(*) FROM EmissionFactors e JOIN SelectTechnologies s ON s.Technology_ID = e.Technology_ID WHERE Source_ID = 5"));
        }
    }
}
