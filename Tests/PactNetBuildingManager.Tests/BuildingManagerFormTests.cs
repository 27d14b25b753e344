/*
 * Drives the building manager window through its controls on the non-linear sample project. It
 * checks that what the grids and boxes show and take reaches the loaded clsProject, its saved file
 * and its analysis data. Every test gets a fresh window: SetUp points Globals' cached data root at
 * the test binaries, opens the form and loads the sample, and TearDown marks the project clean
 * before closing so no save question appears. Modal dialogs are handled by queuing an action with
 * WhenShown before the click that opens them, and protected event methods are called through
 * Raise. Tests that switch to metric or load another project put back Imperial or reload the
 * sample in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using PactNet.BuildingProject;
using PactNet.Shared;

namespace PactNet.BuildingManager.Tests
{
    /// <summary>The building manager window on the shipped non-linear sample project.</summary>
    [TestFixture]
    public class BuildingManagerFormTests
    {
        /// <summary>
        /// GetTempPath ends in a directory separator, so file names are appended to it directly, as
        /// for the CSV path below.
        /// </summary>
        static readonly string TempDir = Path.GetTempPath();
        /// <summary>
        /// Replaced in every SetUp, so no test sees the form or project edits of another.
        /// </summary>
        frmBuildingManager Form;

        [SetUp]
        public void OpenTheSample()
        {
            string Bin = Path.GetDirectoryName(typeof(BuildingManagerFormTests).Assembly.Location);
            // Overwrites the private static cache behind Globals' data folders, so
            // Globals.Projects() and the other folders resolve under the test binaries, where the
            // samples are loaded from.
            typeof(Globals).GetField("DataFileRootCached", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Bin);
            clsUserOptions.ForceNoSave = true;
            Form = new frmBuildingManager();
            // Shown before the project is loaded, so the load runs against a window whose controls
            // already exist, as it would for a user.
            Form.Show();
            Form.LoadProject(Globals.Projects() + "\\SampleNonLinear.xml");
        }

        [TearDown]
        public void CloseWithoutSaving()
        {
            // Clearing the dirty flag first lets Close go ahead without the unsaved-changes
            // question, which would otherwise block the run.
            Form.CurrentProject.MarkClean();
            Form.Close();
        }

        T Find<T>(string Name) where T : Control
        {
            // Searches nested containers too and takes the first match; a name that matches
            // nothing throws IndexOutOfRangeException on the empty array.
            return (T)Form.Controls.Find(Name, true)[0];
        }

        /// <summary>Runs Act on the next window of type T the program opens with ShowDialog, once it waits for the user.</summary>
        static void WhenShown<T>(Action<T> Act) where T : Form
        {
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            EventHandler Idle = null;
            // ShowDialog runs its own message loop, which raises Application.Idle once it waits
            // for input. The handler ignores idle moments before the dialog exists, and it removes
            // itself before acting, so Act runs once even if it pumps messages. Callers register
            // it before the click, because PerformClick only returns after the dialog closes.
            Idle = (s, e) =>
            {
                T Dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (Dialog == null) return;
                Application.Idle -= Idle;
                Act(Dialog);
            };
            Application.Idle += Idle;
        }

        static void Raise(object Control, string Method, EventArgs Args)
        {
            // Calls the control's non-public instance method of that name, such as OnKeyDown, with
            // the given arguments, as if the control had raised the event itself, so the form's
            // handlers run.
            Control.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control, new object[] { Args });
        }

        [Test]
        public void Open_ShowsTheProjectFloorsAndThePerformanceGroupsOfTheChosenFloorAndDirection()
        {
            Assert.AreEqual("Sample office, non-linear", Find<TextBox>("ProjectIDTextBox").Text);
            Assert.AreEqual("3", Find<TextBox>("txtNumStories").Text);
            DataGridView Floors = Find<DataGridView>("dgvBuildingInfoFloorDefaults");
            // Three stories plus the roof row at index 3.
            Assert.AreEqual(4, Floors.Rows.Count);
            Assert.AreEqual("Roof", Floors[1, 3].FormattedValue);

            DataGridView PGs = Find<DataGridView>("dgvPerfGroups");
            clsBuildingFloor Floor1 = Form.CurrentProject.Building.Floors[0];
            // Until the radio buttons or the navigator pick another, the grid shows direction 0 of
            // the first floor.
            Assert.AreEqual(Floor1.GetDirection(0).PerformanceGroups.Count, PGs.Rows.Count);
            Assert.AreEqual("B1044.101", PGs["FragID", 0].Value);
            Assert.AreEqual("Slender concrete shear wall panel", PGs["FragilityName", 0].Value);
            Assert.AreEqual("Story Drift Ratio", PGs["DefaultDP", 0].Value);

            // Checking the non-directional option switches the grid to direction 2 of the same
            // floor.
            Find<RadioButton>("rdoPerfNonDir").Checked = true;
            Assert.AreEqual(Floor1.GetDirection(2).PerformanceGroups[0].FragilityID, PGs["FragID", 0].Value);
            // Moving the navigator's binding source to the next floor makes the grid follow floor
            // 1, still in direction 2.
            Find<BindingNavigator>("navFloorsPGs").BindingSource.MoveNext();
            Assert.AreEqual(Form.CurrentProject.Building.Floors[1].GetDirection(2).PerformanceGroups.Count, PGs.Rows.Count);
        }

        [Test]
        public void GridEdits_ReachTheProject_AndSaveKeepsThem()
        {
            DataGridView PGs = Find<DataGridView>("dgvPerfGroups");
            // Values are given as strings, as the grid receives typed text, and must be converted
            // on their way into the performance group.
            PGs["PGQuantities", 0].Value = "7";
            PGs["QuantityBeta", 0].Value = "2";
            DataGridView EDPs = Find<DataGridView>("dgvAnalysisSet");
            // Column 1, row 2 of the analysis grid is read back after saving from run 0, direction
            // 0, at index 0, 0 of the story drift data.
            EDPs[1, 2].Value = "0.005";
            TextBox ProjectID = Find<TextBox>("ProjectIDTextBox");
            ProjectID.Text = "Edited";
            // A text box binding normally writes on validation; WriteValue pushes the text into
            // the project without moving focus.
            ProjectID.DataBindings["Text"].WriteValue();
            Assert.IsTrue(Form.CurrentProject.IsDirty);

            // The file is read into a separate clsProject, so the checks see only what was
            // written.
            Assert.IsTrue(Form.SaveCurrentProject(TempDir, "BuildingManagerSave.xml"));
            clsProject Saved = new clsProject();
            Saved.LoadProject(TempDir, "BuildingManagerSave.xml");
            clsPerformanceGroup PG = Saved.Building.Floors[0].GetDirection(0).PerformanceGroups[0];
            Assert.AreEqual(7, PG.Quantity);
            Assert.AreEqual(0.2, PG.QuantityUncertainty);
            Assert.AreEqual("Edited", Saved.ProjectID);
            Assert.AreEqual(0.005, Saved.AllRuns.AllRuns[0].GetDirection(0).GetEDPData(0, 0, "Story Drift Ratio", DalvoVel.SSLocalization.GetUnit("Radian")), 1e-12);
            // After a successful save the window title no longer ends with the asterisk.
            Assert.IsFalse(Form.Text.EndsWith("*"));
        }

        [Test]
        public void DeleteKey_OnASelectedRow_RemovesTheGroupFromTheProject()
        {
            DataGridView PGs = Find<DataGridView>("dgvPerfGroups");
            var Groups = Form.CurrentProject.Building.Floors[0].GetDirection(0).PerformanceGroups;
            clsPerformanceGroup Deleted = Groups[2];
            // Row 2 is the last of the sample's three groups; after the key the grid keeps 2 rows
            // and the project's list no longer holds that object.
            PGs.Rows[2].Selected = true;
            Raise(PGs, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            CollectionAssert.DoesNotContain(Groups, Deleted);
            Assert.AreEqual(2, PGs.Rows.Count);
        }

        [Test]
        public void DemandCombo_CreateNewSpecialEdp_NamesTheGroupsDemand()
        {
            DataGridView PGs = Find<DataGridView>("dgvPerfGroups");
            // Making the DefaultDP cell current and starting an edit gives the grid's combo box
            // editing control.
            PGs.CurrentCell = PGs["DefaultDP", 1];
            PGs.BeginEdit(true);
            var Combo = (ComboBox)PGs.EditingControl;
            Combo.SelectedItem = "Create New Special EDP";
            // Registered before the commit below, because the dialog that the commit opens blocks
            // until this action types the name and clicks OK.
            WhenShown<frmEDPGroupNameCreate>(Dialog => { Dialog.Controls["txtCustomName"].Text = "Wall Drift"; ((Button)Dialog.Controls["btnOk"]).PerformClick(); });
            // Raised directly, since setting SelectedItem from code does not raise
            // SelectionChangeCommitted.
            Raise(Combo, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.AreEqual("Wall Drift", Form.CurrentProject.Building.Floors[0].GetDirection(0).PerformanceGroups[1].EDPGroupName);
        }

        [Test]
        public void ImportFromClipboard_UsesTheFloorsPopulation_AndShowsTheNewGroup()
        {
            // One tab-separated row, as a copied spreadsheet line, with fragility ID C1011.101
            // first.
            Clipboard.SetText("C1011.101\t5\t0.2\ttrue");
            string Population = null;
            // Captures what the import dialog shows in column 4 of its first row before accepting,
            // where the floor's population is expected.
            WhenShown<frmBuildingImportPGs>(Dialog => { Population = (string)((DataGridView)Dialog.Controls["dgvPerfGroups"])[4, 0].Value; ((Button)Dialog.Controls["btnOk"]).PerformClick(); });
            // PerformClick does nothing for a button that cannot be selected, so the tab holding
            // it is shown first.
            Find<TabControl>("tabMain").SelectedTab = Find<TabPage>("tabPerfGroups");
            Find<Button>("btnImportFromClipboard").PerformClick();
            Assert.AreEqual("Retail", Population);
            // The new group follows the sample's three, at row 3.
            Assert.AreEqual("C1011.101", Find<DataGridView>("dgvPerfGroups")["FragID", 3].Value);
        }

        [Test]
        public void FillFromDefaults_AddsTheGroupsOfTheTypicalAndFloorDefaults()
        {
            // the same component and population under a special demand group is a group of its own
            PactNet.BuildingProject.clsBuildingDirection Direction = Form.CurrentProject.Building.Floors[1].GetDirection(0);
            // Floor 1 already has a Commercial Office group set for this component in the
            // defaults; adding 5 under the special demand group Wall Drift must not merge with it.
            Direction.SetQuantity(PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID("C1011.101"), 5, 0, "Commercial Office", "Wall Drift", false);
            Find<TabControl>("tabMain").SelectedTab = Find<TabPage>("tabPerfGroups");
            // Same tab requirement as the import button.
            Find<Button>("btnFillPGDefaults").PerformClick();
            Assert.AreEqual("C1011.101", Find<DataGridView>("dgvPerfGroups")["FragID", 3].Value);
            Assert.AreEqual("Commercial Office", Direction.PerformanceGroups[3].PopulationModelName);
            Assert.AreEqual(5, Direction.GetQuantity("C1011.101", "Commercial Office", "Wall Drift"));
            // The sample's 3 groups, the Wall Drift group added above and the one filled from
            // defaults make 5.
            Assert.AreEqual(5, Direction.PerformanceGroups.Count);
        }

        [Test]
        public void FloorsGrid_TypedStoryHeightAndArea_ReachTheProjectAndTheSavedFile()
        {
            // Index 1 is the tab with the floors grid, which is shown so its cells can enter edit
            // mode.
            Find<TabControl>("tabMain").SelectedIndex = 1;
            DataGridView Floors = Find<DataGridView>("dgvBuildingInfoFloorDefaults");
            // Column 2 takes the story height and column 3 the area of floor 1, checked in feet
            // and square feet after saving.
            foreach (var Typed in new[] { new { Column = 2, Text = "14" }, new { Column = 3, Text = "22000" } })
            {
                Floors.CurrentCell = Floors[Typed.Column, 1];
                Floors.BeginEdit(true);
                Floors.EditingControl.Text = Typed.Text;
                // EndEdit parses and commits the typed text; leaving edit mode shows the grid
                // accepted it.
                Floors.EndEdit();
                Assert.IsFalse(Floors.IsCurrentCellInEditMode);
            }
            Assert.IsTrue(Form.SaveCurrentProject(TempDir, "BuildingManagerFloors.xml"));
            clsProject Saved = new clsProject();
            Saved.LoadProject(TempDir, "BuildingManagerFloors.xml");
            Assert.AreEqual(14, Saved.Building.Floors[1].Height.getValueAs("Foot"));
            Assert.AreEqual(22000, Saved.Building.Floors[1].Area.getValueAs("Square Foot"));
        }

        [Test]
        public void MetricOption_ShowsTheBuildingBoxesInMetric_AndLeavingThemChangesNothing()
        {
            // Switches the global unit system that the form's bindings format with; finally puts
            // back Imperial so later tests see the default.
            clsUserOptions.MeasureSystem = DalvoVel.SSLocalization.StandardSystems.Metric;
            try
            {
                TextBox Area = Find<TextBox>("txtTypicalFloorArea");
                // The sample's typical floor area of 10000 square feet, at 0.09290304 square
                // meters each, shows as 929.0304.
                Assert.AreEqual("929.0304", Area.Text);
                // Writing the shown metric text back converts it to square feet again; the stored
                // area must stay 10000 within round-off.
                Area.DataBindings["Text"].WriteValue();
                Assert.AreEqual(10000, Form.CurrentProject.Building.TypicalFloorArea.getValueAs("Square Foot"), 1e-6);
            }
            finally
            {
                clsUserOptions.MeasureSystem = DalvoVel.SSLocalization.StandardSystems.Imperial;
            }
        }

        [Test]
        public void MetricOption_MaxWorkersBoxShowsAndTakesWorkersPerSquareMeter()
        {
            Find<TabControl>("tabMain").SelectedIndex = 1;
            clsUserOptions.MeasureSystem = DalvoVel.SSLocalization.StandardSystems.Metric;
            try
            {
                TextBox Workers = Find<TextBox>("MaxWorkersPerSFTextBox");
                // 0.001 workers per square foot divided by 0.09290304 shows as about 0.01076 per
                // square meter.
                Assert.AreEqual(0.01076, double.Parse(Workers.Text), 1e-5);
                Workers.Text = "0.02";
                Workers.DataBindings["Text"].WriteValue();
                // 0.02 per square meter times 0.09290304 is about 0.001858 per square foot.
                Assert.AreEqual(0.00186, Form.CurrentProject.Building.MaxWorkersPerSF, 1e-5);
            }
            finally
            {
                clsUserOptions.MeasureSystem = DalvoVel.SSLocalization.StandardSystems.Imperial;
                Form.LoadProject(Globals.Projects() + "\\SampleNonLinear.xml");   // the box's imperial text would change the project on close
            }
        }

        [Test]
        public void NewProject_AfterTheRoofRowWasCurrent_ShowsTheNewBuilding()
        {
            Find<TabControl>("tabMain").SelectedIndex = 1;
            DataGridView Floors = Find<DataGridView>("dgvBuildingInfoFloorDefaults");
            // Row 3 is the sample's roof row; the new one-story building has only rows 0 and 1, so
            // the form must cope with a current row that no longer exists.
            Floors.CurrentCell = Floors[1, 3];
            try
            {
                Form.NewCurrentProject();
                Assert.AreEqual(2, Floors.Rows.Count);
                Assert.AreEqual("1", Find<TextBox>("txtNumStories").Text);
            }
            finally
            {
                Form.LoadProject(Globals.Projects() + "\\SampleNonLinear.xml");   // a new project counts as changed; the sample closes without asking
            }
        }

        [Test]
        public void PopulationTab_ShowsAndEditsTheBuildingAndFloorMix()
        {
            DataGridView Building = Find<DataGridView>("dgvTypicalPopulationPercents"), Floor = Find<DataGridView>("dgvFloorPopulationPercents");
            // Both population grids must be laid out wide enough to read, not collapsed.
            Assert.Greater(Building.Width, 300);
            Assert.Greater(Floor.Width, 300);
            Assert.AreEqual("Commercial Office", Building[0, 0].FormattedValue);

            Find<TabControl>("tabMain").SelectedIndex = 2;
            Building.CurrentCell = Building[1, 0];
            Building.BeginEdit(true);
            // Types 0.7 into the percentage cell of the first row.
            Building.EditingControl.Text = "0.7";
            // Moving the current cell commits the edit to the building's default population
            // percents.
            Building.CurrentCell = Building[1, 1];
            Assert.AreEqual(0.7, Form.CurrentProject.Building.DefaultPopulationPercents[0].Percent);
            Assert.AreEqual("Unoccupied", Building[0, 0].FormattedValue);
        }

        [Test]
        public void ResidualDriftGrid_ShowsItsLabelColumn()
        {
            // Column 0 holds the row labels; a width over 100 means they stay readable.
            Assert.Greater(Find<DataGridView>("dgvResidualDrift").Columns[0].Width, 100);
        }

        [Test]
        public void ResidualDriftGrid_ANonNumberInASimplifiedDispersionCellShowsTheDispersionAgain()
        {
            // The simplified sample is loaded over the one SetUp opened; TearDown still marks it
            // clean before closing.
            Form.LoadProject(Globals.Projects() + "\\SampleSimplified.xml");
            DataGridView Drift = Find<DataGridView>("dgvResidualDrift");
            object Before = Drift[2, 0].Value;
            // If assigning the bad value opens a modal message, this Windows Forms timer still
            // ticks inside that message loop and closes it; the timer is disposed once the
            // assignment returns.
            using (Timer Closer = new Timer { Interval = 500, Enabled = true })
            {
                Closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(F => F.Modal).ToList().ForEach(F => F.Close());
                Drift[2, 0].Value = "abc";
            }
            // The rejected non-number leaves the cell showing its earlier dispersion.
            Assert.AreEqual(Before, Drift[2, 0].Value);
        }

        [Test]
        public void AnalysisResultsCsv_ExportThenImport_RestoresTheDemands()
        {
            // Run 1, direction 1, index 2, story 1 is the single value used to check the round
            // trip.
            clsRun Run = Form.CurrentProject.AllRuns.AllRuns[1];
            DalvoVel.SSLocalization.Unit Radian = DalvoVel.SSLocalization.GetUnit("Radian");
            double Drift = Run.GetDirection(1).GetEDPData(2, 1, "Story Drift Ratio", Radian);
            string Csv = TempDir + "BuildingManagerResults.csv";
            Form.WriteAnalysisResultsToCSV(Csv);

            // Overwriting the value and setting the simplified flag make the import responsible
            // for restoring both.
            Run.GetDirection(1).SetEDPData(2, 1, "Story Drift Ratio", 0.5, Radian);
            Form.CurrentProject.AllRuns.IsSimplifiedAnalysis = true;
            Form.ReadAnalysisResultsFromCSV(Csv);
            Assert.IsFalse(Form.CurrentProject.AllRuns.IsSimplifiedAnalysis);
            // Fetched again because the import may have replaced the run objects.
            Run = Form.CurrentProject.AllRuns.AllRuns[1];
            Assert.AreEqual(Drift, Run.GetDirection(1).GetEDPData(2, 1, "Story Drift Ratio", Radian), 1e-12);
        }

        [Test]
        public void HazardRanges_SpreadTheIntensitiesOverTheRange_OnTheLogLogLine()
        {
            clsRuns Runs = Form.CurrentProject.AllRuns;
            // Registered before the click that opens the ranges dialog. With three analyses, 0.1
            // to 1.3 splits into three bins of width 0.4 whose midpoints are the expected 0.3, 0.7
            // and 1.1.
            WhenShown<frmHazardCurveRanges>(Ranges =>
            {
                Ranges.Controls["txtSAMin"].Text = "0.1";
                Ranges.Controls["txtSAMax"].Text = "1.3";
                Ranges.Controls["txtMAFEMin"].Text = "0.1";
                Ranges.Controls["txtMAFEMax"].Text = "0.001";
                ((Button)Ranges.Controls["btnOk"]).PerformClick();
            });
            Find<TabControl>("tabMain").SelectedTab = Find<TabPage>("tabHazardCurve");
            Find<Button>("btnHazardEnterRanges").PerformClick();

            Assert.AreEqual(new[] { 0.3, 0.7, 1.1 }, new[] { Runs.AllRuns[0].SA, Runs.AllRuns[1].SA, Runs.AllRuns[2].SA });
            Assert.AreEqual("1.3", Find<TextBox>("txtHazardSAMax").Text);
            // MAFE lies on the straight log-log line through (0.1, 0.1) and (1.3, 0.001), with
            // slope log(0.01)/log(13), so at SA 0.7 it is 0.1 times 7 raised to that slope.
            Assert.AreEqual(0.1 * System.Math.Pow(7, System.Math.Log(0.01) / System.Math.Log(13)), Runs.AllRuns[1].MAFE, 1e-12);
            // An empty message means the new intensities and frequencies pass the hazard curve
            // checks.
            Assert.AreEqual("", Runs.ValidateHazardCurve());
            // One grid row per analysis.
            Assert.AreEqual(3, Find<DataGridView>("dgvHazardCurve").Rows.Count);
        }
    }
}
