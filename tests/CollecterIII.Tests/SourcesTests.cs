/*
 * Drives the Sources window and the dialogs it opens on TestData's four sources, and checks both
 * what the grids show and what lands in the database. Open builds a fresh database and shows the
 * window, while Activate, Row and Pick stand in for clicks on grid rows and tree nodes. Dialogs
 * runs a test's step inside every modal dialog as it opens and collects the message boxes it
 * answers. A test clicks a button on the window, the step fills and closes the dialog, and control
 * returns to the test when the modal loop ends. The test then asserts on the messages, grids and
 * tables.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using NPOI.HSSF.UserModel;
using Xunit;

namespace CollecterIII.Tests
{
    /// <summary>
    /// The Sources window and the dialogs it opens, on the small inventory of TestData. Each
    /// dialog is worked by a step run inside its own modal loop; message boxes are answered Yes/OK
    /// unless a test says otherwise.
    /// </summary>
    public class SourcesTests
    {
        /// <summary>
        /// Runs act on each modal dialog once it is shown; at the end disposes the dialogs (Mono
        /// fails finalizing an undisposed form that had an owner) and rethrows a step's failure.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Answers message boxes, through answer when one is given, and calls back for each
            /// form it sees; its Messages list is what the tests compare.
            /// </summary>
            readonly ModalDriver driver;
            /// <summary>
            /// Every form the callback sees, kept so that Dispose can dispose them once the driver
            /// is done.
            /// </summary>
            readonly System.Collections.Generic.List<Form> shown = new System.Collections.Generic.List<Form>();
            /// <summary>
            /// Holds only the first step failure; later ones are dropped.
            /// </summary>
            Exception failure;

            public Dialogs(Action<Form> act, Func<string, string> answer = null)
            {
                driver = new ModalDriver(answer, f =>
                {
                    shown.Add(f);
                    // BeginInvoke holds act back until the dialog's own message loop runs. The
                    // step therefore works on a shown dialog and can open nested dialogs, such as
                    // a picker, which this same callback then handles.
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        // On failure the dialog is closed so its modal loop ends and the test
                        // thread gets control back rather than staying in the dialog.
                        try { act(f); }
                        catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                    });
                    return true;
                });
            }

            public System.Collections.Generic.List<string> Messages { get { return driver.Messages; } }

            /// <summary>
            /// The driver is disposed first so no further forms are handled, then the dialogs are
            /// disposed. A failed step is rethrown last, with the original as inner exception, so
            /// it fails the test when the using block ends.
            /// </summary>
            public void Dispose()
            {
                driver.Dispose();
                shown.ForEach(f => f.Dispose());
                if (failure != null)
                    throw new Exception("A dialog step failed", failure);
            }
        }

        static Sources Open()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            return TestApp.Show(new Sources());
        }

        static UltraGrid Grid(Form form, string name)
        {
            return TestApp.Field<UltraGrid>(form, name);
        }

        /// <summary>
        /// Single throws unless exactly one row matches, and Equals needs the same boxed type. That
        /// is why a value read through Scalar goes through Convert.ToInt32 before it is looked up.
        /// </summary>
        static UltraGridRow Row(UltraGrid grid, string field, object value)
        {
            return grid.Rows.Cast<UltraGridRow>().Single(r => value.Equals(r.Cells[field].Value));
        }

        /// <summary>Makes the row holding value the active one, as a click on it does.</summary>
        static void Activate(Form form, string grid, string field, object value)
        {
            // Pumping after setting ActiveRow lets grids filled from the active row, like
            // ultraGridTechnol after a source is activated, catch up before the next step.
            Grid(form, grid).ActiveRow = Row(Grid(form, grid), field, value);
            TestApp.Pump(50);
        }

        /// <summary>When f is one of the pickers, picks the row holding value with OK.</summary>
        static bool PickRow(Form f, string field, object value)
        {
            // Returns false for any other form so the step can go on to handle the dialog that
            // opened the picker.
            if (!(f is DPick))
                return false;
            Activate(f, "ultraGrid", field, value);
            TestApp.Click(f, "btnOK");
            return true;
        }

        static UltraTreeNode Node(TreeNodesCollection nodes, string key)
        {
            // Depth-first search in node order: a node's own key is checked before its children,
            // and null comes back when no node has the key.
            for (int i = 0; i < nodes.Count; i++)
            {
                UltraTreeNode found = nodes[i].Key == key ? nodes[i] : Node(nodes[i].Nodes, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Picks the node of key in one of DNewSource's trees, as a click on it does.</summary>
        static void Pick(DNewSource dlg, string tree, string key)
        {
            UltraTree t = TestApp.Field<UltraTree>(dlg, tree);
            // A key not found in the tree leaves ActiveNode null.
            t.ActiveNode = Node(t.Nodes, key);
        }

        static object Scalar(string sql, params object[] values)
        {
            return TestApp.Scalar(sql, values);
        }

        [Fact]
        public void OpensFromTheMenuWithTheSources()
        {
            TestApp.OpenFresh();
            TestData.PlantInventory();
            using (new ModalDriver())
            using (MDIParent main = TestApp.Show(new MDIParent()))
            {
                // OnSources opens the window and stores it in Globals.frmSources; pumping lets it
                // load its grid before it is read.
                TestApp.Call(main, "OnSources", null, EventArgs.Empty);
                TestApp.Pump();
                Sources sources = Globals.frmSources;
                // Source 2's joined columns carry the names looked up for its location, detail,
                // fuel and unit.
                UltraGridRow row = Row(Grid(sources, "ultraGridSources"), "source_id", 2);
                Assert.Equal(4, Grid(sources, "ultraGridSources").Rows.Count);
                Assert.Equal(new object[] { "NL-P001", "Point source 1", "1.A.3.b", "070101", "Highway driving", "208", "Motor gasoline", "GJ" },
                    new[] { "location_id", "location_name", "category_id", "detail_id", "detail_name", "fuel_id", "fuel_name", "unit_symbol" }.Select(f => row.Cells[f].Value));
            }
        }

        [Fact]
        public void NewSourceSavesWhatItsTreesPickAndShowsItInTheGrid()
        {
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                DNewSource dlg = (DNewSource)f;
                // The four trees choose location, category, detail and fuel in turn; the unit
                // comes from the combo.
                Pick(dlg, "ultraTree1", "NL-P001");
                Pick(dlg, "ultraTree2", "1.A.1.a");
                Pick(dlg, "ultraTree3", "010101");
                Pick(dlg, "ultraTree4", "301");
                TestApp.Field<UltraCombo>(dlg, "unitCombo").Value = 28;
                TestApp.Click(dlg, "btnSave");
            }))
            {
                TestApp.Click(sources, "btnNewSource");
                // The new source is found by all five attributes, so the lookup also proves each
                // pick was saved.
                object id = Scalar("SELECT Source_ID FROM Sources WHERE Location_ID='NL-P001' AND Category_ID='1.A.1.a' AND Detail_ID='010101' AND Fuel_ID='301' AND Unit_ID=28");
                Assert.NotNull(id);
                // The grid shows the new row with its fuel name, so it was refilled after the
                // dialog closed.
                Assert.Equal("Natural gas", Row(Grid(sources, "ultraGridSources"), "source_id", Convert.ToInt32(id)).Cells["fuel_name"].Value);
            }
        }

        [Fact]
        public void NewSourceRefusesADuplicateAndAFuelThatDoesNotFitTheCategory()
        {
            using (Sources sources = Open())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                DNewSource dlg = (DNewSource)f;
                // The copy opens with source 1's picks, so saving it unchanged hits the duplicate
                // check. Next comes a non-combustion category with the fuel still set, then a
                // combustion category with no fuel ("---"); each save is refused with its own
                // message.
                TestApp.Click(dlg, "btnSave");
                Pick(dlg, "ultraTree2", "2.A.1");
                TestApp.Click(dlg, "btnSave");
                Pick(dlg, "ultraTree2", "1.A.1.a");
                Pick(dlg, "ultraTree4", "---");
                TestApp.Click(dlg, "btnSave");
                // Cancel after unsaved changes asks whether to close, and the Yes answer closes
                // the dialog.
                TestApp.Click(dlg, "btnCancel");
            }))
            {
                Activate(sources, "ultraGridSources", "source_id", 1);
                TestApp.Click(sources, "btnCopySource");
                Assert.Equal(new[] { "Source already exists.", "Fuel can be used only with combustion category.",
                    "Fuel has to be used with combustion category.", "Do you want to close without saving?" }, dialogs.Messages);
                // Nothing was saved, so there are still TestData's four sources.
                Assert.Equal(4, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Sources")));
            }
        }

        [Fact]
        public void SourceDialogShowsTheCategorysNFRAndCRFNamesInTheirOwnBoxes()
        {
            string[] names = new string[2];
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                DNewSource dlg = (DNewSource)f;
                // Reads both name boxes as one string so they can be compared together.
                Func<string> shown = () => TestApp.Field<TextBox>(dlg, "nfr_name").Text + " | " + TestApp.Field<TextBox>(dlg, "crf_name").Text;
                names[0] = shown();
                // After picking 2.A.1 and going back to 1.A.3.b, the boxes must show the same
                // names as when the dialog opened on source 2.
                Pick(dlg, "ultraTree2", "2.A.1");
                Pick(dlg, "ultraTree2", "1.A.3.b");
                names[1] = shown();
                TestApp.Click(dlg, "btnCancel");
            }))
            {
                Activate(sources, "ultraGridSources", "source_id", 2);
                TestApp.Click(sources, "btnEditSource");
                Assert.Equal(new[] { "Road transport | Road transportation", "Road transport | Road transportation" }, names);
            }
        }

        [Fact]
        public void LocationsTreeAddsRenamesAndDeletesThroughSourcesAndShowsItInTheTree()
        {
            UltraTreeNode added = null;
            using (Sources sources = Open())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // DNewLocation opens twice from this step. The add opens it with the parent's id
                // NL and an empty name; the edit opens it with the name already set.
                if (f is DNewLocation)
                {
                    DNewLocation loc = (DNewLocation)f;
                    // The add starts from the parent's id, which is replaced by a child id that
                    // begins with it.
                    if (loc.location_id.Text == "NL")
                        loc.location_id.Text = "NL-R01";
                    loc.location_name.Text = loc.location_name.Text == "" ? "Region" : "Region North";
                    TestApp.Click(loc, "btnSave");
                    return;
                }
                DNewSource dlg = (DNewSource)f;
                UltraTree tree = TestApp.Field<UltraTree>(dlg, "ultraTree1");
                Pick(dlg, "ultraTree1", "NL");
                // OnAddNode and OnEditNode open DNewLocation as nested dialogs, handled by the
                // branch above; the tree then shows the node as id-name.
                TestApp.Call(dlg, "OnAddNode", null, EventArgs.Empty);
                added = Node(tree.Nodes, "NL-R01");
                Assert.Equal("NL-R01-Region", added.Text);
                Pick(dlg, "ultraTree1", "NL-R01");
                TestApp.Call(dlg, "OnEditNode", null, EventArgs.Empty);
                Assert.Equal("NL-R01-Region North", added.Text);
                // The first delete asks for confirmation and is answered Yes. NL is then refused
                // for its sub-locations and NL-P001 for being used by sources, each with its own
                // message.
                TestApp.Call(dlg, "OnDeleteNode", null, EventArgs.Empty);
                Assert.Null(Node(tree.Nodes, "NL-R01"));
                Pick(dlg, "ultraTree1", "NL");
                TestApp.Call(dlg, "OnDeleteNode", null, EventArgs.Empty);
                Pick(dlg, "ultraTree1", "NL-P001");
                TestApp.Call(dlg, "OnDeleteNode", null, EventArgs.Empty);
                TestApp.Click(dlg, "btnCancel");
            }))
            {
                TestApp.Click(sources, "btnNewSource");
                Assert.NotNull(added);
                Assert.Equal(new[] { "Delete location NL-R01-Region North?", "Location has sub-locations.", "Location is used by sources.",
                    "Do you want to close without saving?" }, dialogs.Messages);
                // The deleted location is gone from the table, not only from the tree.
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Locations WHERE Location_ID='NL-R01'")));
            }
        }

        [Fact]
        public void TechnologyIsPickedForTheSourceAndYearAndItsFractionEdited()
        {
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                // The picker opened by btnSelTechnol chooses 2A1_---_0001, which the assertions
                // below find as technology 3.
                if (PickRow(f, "technology_code", "2A1_---_0001"))
                    return;
                // Only the new-technology dialog still has a technology and year to choose. In the
                // edit dialog this button is disabled, so only the fraction changes.
                if (TestApp.Field<Button>(f, "btnSelTechnol").Enabled)
                {
                    TestApp.Click(f, "btnSelTechnol");
                    TestApp.Field<UltraCombo>(f, "yearCombo").Value = 2021;
                }
                TestApp.Field<TextBox>(f, "fraction").Text = "0.25";
                TestApp.Click(f, "btnSave");
            }))
            {
                // Source 1 has technology 1 at fraction 1.0 in 2021. Technology 3 is added at
                // 0.25, then technology 1 is edited down to 0.25.
                Activate(sources, "ultraGridSources", "source_id", 1);
                TestApp.Click(sources, "btnNewTechnol");
                Activate(sources, "ultraGridTechnol", "technology_id", 1);
                TestApp.Click(sources, "btnEditTechnol");
                UltraGrid technologies = Grid(sources, "ultraGridTechnol");
                Assert.Equal(new object[] { 0.25, 0.25 }, new[] { 1, 3 }.Select(t => Row(technologies, "technology_id", t).Cells["fraction"].Value));
                Assert.Equal(0.25, Scalar("SELECT Fraction FROM SelectTechnologies WHERE Source_ID=1 AND Coll_Year=2021 AND Technology_ID=3"));
            }
        }

        [Fact]
        public void TechnologyFractionOutsideZeroToOneIsRefused()
        {
            using (Sources sources = Open())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // A fraction above 1 is refused before anything is saved. Cancel then asks whether
                // to close, and the stored fraction stays at 1.0.
                TestApp.Field<TextBox>(f, "fraction").Text = "1.5";
                TestApp.Click(f, "btnSave");
                TestApp.Click(f, "btnCancel");
            }))
            {
                Activate(sources, "ultraGridSources", "source_id", 1);
                Activate(sources, "ultraGridTechnol", "technology_id", 1);
                TestApp.Click(sources, "btnEditTechnol");
                Assert.Equal(new[] { "Fraction must be in 0-1 interval.", "Do you want to close without saving?" }, dialogs.Messages);
                Assert.Equal(1.0, Scalar("SELECT Fraction FROM SelectTechnologies WHERE Source_ID=1 AND Coll_Year=2021 AND Technology_ID=1"));
            }
        }

        [Fact]
        public void EmissionFactorIsAddedWithThePollutantPickerAndEdited()
        {
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                // The pollutant picker opened by btnSelPollut chooses 05_004, which the grid shows
                // as CH4.
                if (PickRow(f, "pollutant_id", "05_004"))
                    return;
                if (TestApp.Field<Button>(f, "btnSelPollut").Enabled)
                {
                    TestApp.Click(f, "btnSelPollut");
                    TestApp.Field<UltraCombo>(f, "unitECombo").Value = 12;
                }
                // An empty factor box means the new-factor dialog, which gets 2; the edit dialog
                // opens with the saved 2 and gets 3.
                TestApp.Field<TextBox>(f, "em_fact").Text = TestApp.Field<TextBox>(f, "em_fact").Text == "" ? "2" : "3";
                TestApp.Click(f, "btnSave");
            }))
            {
                // The factor grid follows the active technology, so technology 4 is activated
                // before the new factor is added.
                Activate(sources, "ultraGridSources", "source_id", 4);
                Activate(sources, "ultraGridTechnol", "technology_id", 4);
                TestApp.Click(sources, "btnNewEmFact");
                Assert.Equal(new object[] { "CH4", 2.0, "kg/t" }, new[] { "pollutant_Abbreviation", "em_fact", "unit_symbol" }
                    .Select(c => Row(Grid(sources, "ultraGridEmFact"), "pollutant_id", "05_004").Cells[c].Value));
                Activate(sources, "ultraGridEmFact", "pollutant_id", "05_004");
                TestApp.Click(sources, "btnEditEmFact");
                Assert.Equal(3.0, Row(Grid(sources, "ultraGridEmFact"), "pollutant_id", "05_004").Cells["em_fact"].Value);
            }
        }

        [Fact]
        public void NewDetailGoesUnderTheActiveSourcesDetailAndRenamingShowsInTheGrid()
        {
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                DNewDetail dlg = (DNewDetail)f;
                // The new-detail dialog opens with an editable id holding the parent detail's id
                // 010101, so appending 01 gives 01010101, stored at level 3. The edit dialog locks
                // the id and only renames.
                if (!dlg.detail_id.ReadOnly)
                    dlg.detail_id.Text += "01";
                dlg.detail_name.Text = dlg.detail_id.ReadOnly ? "Large plants" : "Boiler unit A";
                TestApp.Click(dlg, "btnSave");
            }))
            {
                Activate(sources, "ultraGridSources", "source_id", 1);
                TestApp.Click(sources, "btnNewDetail");
                Assert.Equal(3, Scalar("SELECT Detail_Level FROM SourceDetails WHERE Detail_ID='01010101' AND Detail_Name='Boiler unit A'"));
                // The edit works on the active source's own detail, so the new name shows in
                // source 1's row.
                TestApp.Click(sources, "btnEditDetail");
                Assert.Equal("Large plants", Row(Grid(sources, "ultraGridSources"), "source_id", 1).Cells["detail_name"].Value);
            }
        }

        [Fact]
        public void NewIdsMustBeginWithTheirParentsId()
        {
            using (Sources sources = Open())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // 0202 does not begin with the parent detail's id, so the save is refused and
                // cancel then asks whether to close.
                if (f is DNewDetail)
                {
                    ((DNewDetail)f).detail_id.Text = "0202";
                    TestApp.Click(f, "btnSave");
                    TestApp.Click(f, "btnCancel");
                    return;
                }
                // DE01 does not begin with the parent NL, so the location save is refused the same
                // way.
                if (f is DNewLocation)
                {
                    ((DNewLocation)f).location_id.Text = "DE01";
                    TestApp.Click(f, "btnSave");
                    TestApp.Click(f, "btnCancel");
                    return;
                }
                // Adding under NL opens DNewLocation nested in the source dialog; after it closes,
                // the source dialog's own cancel gives the fifth message.
                Pick((DNewSource)f, "ultraTree1", "NL");
                TestApp.Call(f, "OnAddNode", null, EventArgs.Empty);
                TestApp.Click(f, "btnCancel");
            }))
            {
                Activate(sources, "ultraGridSources", "source_id", 1);
                TestApp.Click(sources, "btnNewDetail");
                TestApp.Click(sources, "btnNewSource");
                // Messages come in dialog order: the detail dialog's two, the nested location
                // dialog's two, then the source dialog's close prompt.
                Assert.Equal(new[] { "Bad detail id.", "Do you want to close without saving?", "Bad location id.", "Do you want to close without saving?",
                    "Do you want to close without saving?" }, dialogs.Messages);
            }
        }

        /// <summary>Opens EmSources for sources 1 and 3, whose CO2 is 946 + 520 in 2020 and 1135.2 + 572 in 2021.</summary>
        static EmSources Emissions(Sources sources)
        {
            // Source 3 stays selected while source 1 becomes active, so EmSources covers both. The
            // form opens without blocking and is then found among the open forms.
            UltraGrid grid = Grid(sources, "ultraGridSources");
            Row(grid, "source_id", 3).Selected = true;
            Activate(sources, "ultraGridSources", "source_id", 1);
            TestApp.Click(sources, "btnEmissions");
            return Application.OpenForms.OfType<EmSources>().Single();
        }

        [Fact]
        public void EmissionsOfTheSelectedSourcesSumEachYearAndPollutantAndTheGroupSelectionNarrowsThem()
        {
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                // The group dialog opened by button1 keeps only the groups whose text starts with
                // 05.
                CheckedListBox groups = TestApp.Field<CheckedListBox>(f, "groupList");
                for (int i = 0; i < groups.Items.Count; i++)
                    groups.SetItemChecked(i, groups.Items[i].ToString().StartsWith("05"));
                TestApp.Click(f, "btnOK");
            }))
            using (EmSources emissions = Emissions(sources))
            {
                UltraGrid grid = Grid(emissions, "ultraGrid");
                UltraGridRow co2 = Row(grid, "pollutant_id", "05_006");
                // CO2 sums over both sources: 946 + 520 = 1466 in 2020 and 1135.2 + 572 = 1707.2
                // in 2021.
                Assert.Equal(1466, (double)co2.Cells["2020"].Value, 6);
                Assert.Equal(1707.2, (double)co2.Cells["2021"].Value, 6);
                Assert.Equal(0.25, (double)Row(grid, "pollutant_id", "07_013").Cells["2020"].Value, 6);
                TestApp.Click(emissions, "button1");
                // After narrowing, only the three 05 pollutants remain, and 07_013 is gone.
                Assert.Equal(new[] { "05_004", "05_006", "05_007" }, grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells["pollutant_id"].Value));
            }
        }

        [Fact]
        public void PollutantSelectionNarrowsTheEmissionsAndCancelKeepsThem()
        {
            bool cancel = false;
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                // Selects 05_006 and 07_013 in the list; the same step answers OK the first time
                // and Cancel the second.
                ListBox list = TestApp.Field<ListBox>(f, "listSel");
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetSelected(i, list.Items[i].ToString().StartsWith("05_006") || list.Items[i].ToString().StartsWith("07_013"));
                TestApp.Click(f, cancel ? "btnCancel" : "btnOK");
            }))
            using (EmSources emissions = Emissions(sources))
            {
                UltraGrid grid = Grid(emissions, "ultraGrid");
                TestApp.Click(emissions, "button2");
                // Rows left out are hidden, not removed, so only visible rows are compared.
                Assert.Equal(new[] { "05_006", "07_013" }, grid.Rows.Cast<UltraGridRow>().Where(r => !r.Hidden).Select(r => r.Cells["pollutant_id"].Value));
                cancel = true;
                TestApp.Click(emissions, "button2");
                // Cancel keeps the narrowing made by the earlier OK.
                Assert.Equal(new[] { "05_006", "07_013" }, grid.Rows.Cast<UltraGridRow>().Where(r => !r.Hidden).Select(r => r.Cells["pollutant_id"].Value));
            }
        }

        [Fact]
        public void GraphDrawsALineForEachChosenPollutant()
        {
            DataTable drawn = null;
            using (Sources sources = Open())
            using (new Dialogs(f =>
            {
                // The graph dialog is modal, so its chart data are captured inside the step before
                // it is closed.
                drawn = (DataTable)TestApp.Field<Infragistics.Win.UltraWinChart.UltraChart>(f, "ultraChart1").DataSource;
                TestApp.Click(f, "CloseButton");
            }))
            using (EmSources emissions = Emissions(sources))
            {
                UltraGrid grid = Grid(emissions, "ultraGrid");
                // Copy with no row selected leaves the clipboard as it was.
                Clipboard.SetText("before");
                TestApp.Call(emissions, "copyToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("before", Clipboard.GetText());
                Row(grid, "pollutant_id", "05_006").Selected = true;
                Row(grid, "pollutant_id", "07_013").Selected = true;
                TestApp.Click(emissions, "btnGEmis");
                // There is one chart row per selected grid row, and the CO2 row carries the 2021
                // sum of 1707.2.
                Assert.Equal(new[] { "05_006", "07_013" }, drawn.Rows.Cast<DataRow>().Select(r => r["pollutant_id"]).OrderBy(p => p));
                Assert.Equal(1707.2, (double)drawn.Select("pollutant_id='05_006'")[0]["2021"], 6);
            }
        }

        [Fact]
        public void TextAndExcelExportsWriteTheRowsShown()
        {
            string txt, xls;
            using (Sources sources = Open())
            using (new ModalDriver())
            using (EmSources emissions = Emissions(sources))
            {
                txt = Path.Combine(Path.GetDirectoryName(TestApp.Database), "emissions.txt");
                xls = Path.ChangeExtension(txt, ".xls");
                // radioButton2 sets the text format checked below.
                TestApp.Field<RadioButton>(emissions, "radioButton2").PerformClick();
                // Setting fiName skips the save dialog; OnSave and then OnExcelExport each write
                // to the name set just before.
                TestApp.SetField(emissions, "fiName", txt);
                TestApp.Call(emissions, "OnSave");
                TestApp.SetField(emissions, "fiName", xls);
                TestApp.Call(emissions, "OnExcelExport");
            }
            string[] lines = File.ReadAllLines(txt);
            // The text file has two lines before the column header, and every line, header
            // included, ends with a semicolon.
            Assert.Equal("pollutant_id;pollutant_Abbreviation;unit_symbol;2020;2021;", lines[2]);
            Assert.Contains("05_006;CO2;Mg;1466;1707.2;", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("06_"));
            using (FileStream stream = File.OpenRead(xls))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // Finds the CO2 row by the id in column 0; column 4 is the 2021 value, after id,
                // abbreviation, unit and 2020.
                var co2 = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Single(r => r != null && r.GetCell(0)?.ToString() == "05_006");
                Assert.Equal(1707.2, co2.GetCell(4).NumericCellValue, 6);
                Assert.Equal(lines.Length - 3, Enumerable.Range(2, sheet.LastRowNum - 1).Count(i => sheet.GetRow(i) != null));
            }
        }
    }
}
