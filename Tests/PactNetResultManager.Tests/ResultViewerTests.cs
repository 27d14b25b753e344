/*
 * Tests the result viewer and its related windows on results of the shipped sample project.
 * Fixture setup points Globals at the test binary folder, loads SampleNonLinear.xml with ten
 * realizations, calculates once and saves the set to XML; most tests open that file in a new
 * viewer. Get and Click reach private fields and event handlers by reflection, so renaming them
 * breaks the tests at run time. The tests compare what the viewer, its exports and the damage
 * state and time-based windows show against the in-memory result set.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Results;
using PactNet.Shared;

namespace PactNet.ResultManager.Tests
{
    /// <summary>The result viewer window (under the test display) on a result set of the shipped sample project.</summary>
    [TestFixture]
    public class ResultViewerTests
    {
        static readonly string Bin = Path.GetDirectoryName(typeof(ResultViewerTests).Assembly.Location);
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "PactNetResultManager.Tests");
        clsResultSet Results;
        string XmlFile;

        [TestFixtureSetUp]
        public void CalculateSampleAndSaveIt()
        {
            typeof(Globals).GetField("DataFileRootCached", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Bin);
            clsUserOptions.ForceNoSave = true;
            clsFragilityCurveLibraries.UseUsersCurrentLibrary();
            clsPopulationModel.ReadDefaultModels(Globals.Templates() + @"\Occupancy\");
            clsProject Project = new clsProject();
            Project.LoadProject(Globals.Projects() + "\\", "SampleNonLinear.xml");
            Project.AllRuns.NumRealizations = 10;
            Results = new clsResultSet { MasterProject = Project };
            Results.Calculate(false, 7);
            Directory.CreateDirectory(Dir);
            XmlFile = Path.Combine(Dir, "Sample_results.xml");
            Results.SaveProjectToXMLFile(XmlFile);
        }

        /// <summary>
        /// The viewer is shown before loading so its controls are created when the results are
        /// displayed.
        /// </summary>
        static frmResults1 Open(string File)
        {
            frmResults1 Form = new frmResults1();
            Form.Show();
            Form.LoadProjectResults(File);
            return Form;
        }

        static T Get<T>(object Form, string Name)
        {
            // Reads a private instance field of the form; a missing name gives a null field and a
            // null reference exception.
            return (T)Form.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        static void Click(frmResults1 Form, string Handler)
        {
            // The handler is invoked with a null sender and empty event arguments, as a click
            // would call it.
            typeof(frmResults1).GetMethod(Handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        [Test]
        public void ResultFileOpensWithTheCostOfEachAnalysisShown()
        {
            using (frmResults1 Form = Open(XmlFile))
            {
                Assert.AreEqual(Results.AnalysisRuns.Count, Get<ComboBox>(Form, "cboAnalysis").Items.Count);
                double[] Costs = Results.AnalysisRuns[0].Realizations.Select(R => R.GetTotalCost(null, null, null)).ToArray();
                // The shown cost must lie between the least and greatest total cost of the first
                // analysis's realizations.
                double Shown = double.Parse(Get<TextBox>(Form, "txtCostPointAmount").Text);
                Assert.That(Shown, Is.InRange(Costs.Min(), Costs.Max()));
                Assert.AreEqual("0.5", Get<TextBox>(Form, "txtCostPercent").Text);

                // Saved again as .bin, the set opens back to the same figure.
                string BinFile = Path.Combine(Dir, "Sample_results.bin");
                // Saved as .bin and opened again, the set must show the very text the parsed
                // figure formats back to.
                Form.SaveResults(BinFile);
                using (frmResults1 Again = Open(BinFile))
                    Assert.AreEqual(Shown.ToString(), Get<TextBox>(Again, "txtCostPointAmount").Text);
            }
        }

        [Test]
        public void StartHandsEachEngineCalculationToTheViewer()
        {
            clsResultSet Calculated = null, Shown = null;
            int Analyses = 0;
            EventHandler Idle = null;
            // The handler removes itself first, so it runs only on the first idle of the loop
            // started by the entry point.
            Idle = (sender, e) =>
            {
                Application.Idle -= Idle;
                PactEngine.frmMainEngine Engine = Application.OpenForms.OfType<PactEngine.frmMainEngine>().Single();
                Engine.LoadProject(Globals.Projects() + "\\SampleNonLinear.xml");
                Engine.Calculate();
                Calculated = Engine.CurrentResults;
                Engine.Close();
                frmResults1 Viewer = Application.OpenForms.OfType<frmResults1>().Single();
                Shown = Viewer.CurrentResults;
                Analyses = Get<ComboBox>(Viewer, "cboAnalysis").Items.Count;
                Viewer.Close();
            };
            Application.Idle += Idle;
            // The entry point is invoked with no arguments; the assertions run after it returns
            // and see the values the handler stored.
            typeof(frmResults1).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.IsNotNull(Calculated);
            // The viewer must hold the engine's own result set instance, not a copy.
            Assert.AreSame(Calculated, Shown);
            Assert.AreEqual(Calculated.AnalysisRuns.Count, Analyses);
        }

        [Test]
        public void RealizationExportsWriteOneRowPerAnalysisAndOneColumnPerRealization()
        {
            using (frmResults1 Form = Open(XmlFile))
            {
                Click(Form, "btnExportRealCosts_Click");
                Click(Form, "btnExportReadTags_Click");
            }
            string[] Cost = File.ReadAllLines(Globals.ExportDir() + "RealCost_AllFloorsAllDirsAllPGs.csv");
            string[] Tags = File.ReadAllLines(Globals.ExportDir() + "RealUnsafePlacards_AllPGs.csv");
            Assert.AreEqual(Results.AnalysisRuns.Count + 2, Cost.Length);
            Assert.AreEqual("Intensity,Real 1,Real 2,Real 3,Real 4,Real 5,Real 6,Real 7,Real 8,Real 9,Real 10", Cost[1]);
            clsResultAnalysis Last = Results.AnalysisRuns.Last();
            // Field 10 of the last line is realization 10 (index 9) of the last analysis, after
            // the intensity number in field 0.
            Assert.AreEqual(Last.Realizations[9].GetTotalCost(null, null, null), double.Parse(Cost.Last().Split(',')[10]), 1e-6);
            // Each placard line is the intensity number, then 1 or 0 for each realization by its
            // red tag.
            Assert.AreEqual(Last.RunNum + 1 + "," + string.Join(",", Last.Realizations.Select(R => R.IsRedTagged() ? 1 : 0)), Tags.Last());
        }

        [Test]
        public void TimeBasedWindowShowsTheAnnualProbabilities()
        {
            using (frmResults1 Form = Open(XmlFile))
            {
                Click(Form, "btnTimeBased_Click");
                // The window holds exactly one label, with the collapse probability, and a tab
                // control of seven tabs.
                string Shown = Form.NewResultsScreen.Controls.OfType<Label>().Single().Text;
                StringAssert.Contains("collapse: " + Results.GetIntegratedCollapse(), Shown);
                Assert.AreEqual(7, Form.NewResultsScreen.Controls.OfType<TabControl>().Single().TabCount);
                Form.NewResultsScreen.Close();
            }
        }

        static clsResultPG DamagedPG(clsResultSet Set)
        {
            // Walks the last analysis's realizations down through floors and directions to groups;
            // First throws if no group has a damaged unit.
            return Set.AnalysisRuns.Last().Realizations.SelectMany(R => R.Floors).SelectMany(F => F.Directions)
                .SelectMany(D => D.PGs).First(P => P.NumUnitsDamaged > 0);
        }

        [Test]
        public void DamageStateWindowMarksTheStatesThatOccurred()
        {
            clsResultPG PG = DamagedPG(Results);
            clsResultItemGroup Group = PG.ItemGroups.First(G => G.NumUnitsDamaged > 0);
            using (frmResultsOneDSgroup Form = new frmResultsOneDSgroup(Group.DamageGroup, Results.AllUniqueFragilities.GetCurveByID(PG.FragilityID).DamageStates, ""))
            {
                Form.Show();
                DataGridView Grid = Get<DataGridView>(Form, "dgvDSInfo");
                // A row is marked when column 7 reads "Yes"; column 0 holds its damage state
                // number. The comparison ignores order.
                var Marked = Grid.Rows.Cast<DataGridViewRow>().Where(R => (string)R.Cells[7].Value == "Yes").Select(R => Convert.ToInt32(R.Cells[0].Value));
                CollectionAssert.AreEquivalent(Group.DamageGroup.ActualResultDamageState.Select(S => S.DSNum), Marked);
            }
        }

        [Test]
        public void DamageStateWindowShowsTheEDPOfAGroupLoadedFromXml()
        {
            using (frmResults1 Form = Open(XmlFile))
            {
                clsResultPG PG = DamagedPG(Form.CurrentResults);
                using (frmResultsOneDSgroup Window = new frmResultsOneDSgroup(PG.ItemGroups.First(G => G.NumUnitsDamaged > 0).DamageGroup, Results.AllUniqueFragilities.GetCurveByID(PG.FragilityID).DamageStates, ""))
                {
                    Window.Show();
                    // The expected EDP comes from the in-memory set while the window shows the
                    // group loaded from XML, so the two must agree. The format keeps two to five
                    // decimals: 0.012345678 gives "0.01235".
                    double EDP = DamagedPG(Results).ItemGroups.First(G => G.NumUnitsDamaged > 0).DamageGroup.EDP;
                    Assert.AreEqual(EDP.ToString("#0.00###"), Get<Label>(Window, "lblItemgrpEDPValue").Text);
                }
            }
        }

        [Test]
        public void EnvironmentalFiguresShowWithCollapseSwitchedOff()
        {
            string NoCollapse = Path.Combine(Dir, "NoCollapse_results.xml");
            // The text replacement switches collapse off in a copy of the saved file.
            File.WriteAllText(NoCollapse, File.ReadAllText(XmlFile).Replace("<UseCollapse>true</UseCollapse>", "<UseCollapse>false</UseCollapse>"));
            using (frmResults1 Form = Open(NoCollapse))
            {
                clsResultReal[] Reals = Results.AnalysisRuns[0].Realizations.ToArray();
                Assert.That(double.Parse(Get<TextBox>(Form, "txtCarbonPointAmount").Text), Is.InRange(Reals.Min(R => R.GetTotalECarbon(null, null, null)), Reals.Max(R => R.GetTotalECarbon(null, null, null))));
                Assert.That(double.Parse(Get<TextBox>(Form, "txtEnergyPointAmount").Text), Is.InRange(Reals.Min(R => R.GetTotalEEnergy(null, null, null)), Reals.Max(R => R.GetTotalEEnergy(null, null, null))));
            }
        }

        [Test]
        public void FileThatIsNoResultLeavesTheShownResultsAndTheRecentList()
        {
            using (frmResults1 Form = Open(XmlFile))
            {
                clsResultSet Shown = Form.CurrentResults;
                string Recent = string.Join(",", clsUserOptions.GetRecentResultList());
                // The timer closes any modal box raised while a file that holds no results is
                // loaded.
                Timer CloseMessage = new Timer { Interval = 200 };
                CloseMessage.Tick += (S, E) => { foreach (Form Box in Application.OpenForms.Cast<Form>().Where(F => F.Modal).ToArray()) Box.Close(); };
                CloseMessage.Start();
                Form.LoadProjectResults(Globals.Projects() + "\\SampleNonLinear.xml");
                CloseMessage.Dispose();
                // The failed load must leave the same result set and the same recent result list.
                Assert.AreSame(Shown, Form.CurrentResults);
                Assert.AreEqual(Recent, string.Join(",", clsUserOptions.GetRecentResultList()));
            }
        }
    }
}
