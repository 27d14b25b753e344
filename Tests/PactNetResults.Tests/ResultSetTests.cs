/*
 * Runs the loss calculation end to end on the shipped sample projects and checks the
 * per-realization totals it produces. The fixture setup sets the data root, loads the current
 * fragility library and reads the default occupancy models, and every test relies on that state.
 * Each test loads a fresh project through Load, which fixes 20 realizations per run, and may
 * change the building, the demands or the shared library. It then calculates through Calculate
 * with a fixed seed and flattens the results through PerRealization for comparison.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using NUnit.Framework;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Shared;

namespace PactNet.Results.Tests
{
    /// <summary>The loss calculation through clsResultSet on the shipped sample projects and fragility library.</summary>
    [TestFixture]
    public class ResultSetTests
    {
        /// <summary>
        /// Both names are resolved under Globals.Projects() by Load.
        /// </summary>
        const string NonLinearProject = "SampleNonLinear.xml", SimplifiedProject = "SampleSimplified.xml";
        /// <summary>
        /// Fixes the array sizes checked below: NumRuns * 20 costs, and 21 fields in each exported
        /// CSV row.
        /// </summary>
        const int NumRealizations = 20;

        [TestFixtureSetUp]
        public void UseShippedDataRoot()
        {
            string Bin = Path.GetDirectoryName(typeof(ResultSetTests).Assembly.Location);
            // Writes the non-public static DataFileRootCached of Globals by reflection, setting it
            // to the folder holding the test assembly. This happens before the Templates() call
            // below and the Projects() call in Load.
            typeof(Globals).GetField("DataFileRootCached", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Bin);
            clsFragilityCurveLibraries.UseUsersCurrentLibrary();
            clsPopulationModel.ReadDefaultModels(Globals.Templates() + @"\Occupancy\");
        }

        static clsProject Load(string Name)
        {
            clsProject Project = new clsProject();
            // The folder passed to LoadProject ends in a backslash and the file name is given
            // separately.
            Project.LoadProject(Globals.Projects() + "\\", Name);
            // Overrides the project's own count so every test sees 20 realizations per run.
            Project.AllRuns.NumRealizations = NumRealizations;
            return Project;
        }

        static clsResultSet Calculate(clsProject Project, int Seed)
        {
            // MasterProject must be set before Calculate. Later tests read the building and the
            // runs back through it.
            clsResultSet Results = new clsResultSet { MasterProject = Project };
            // The same seed on a freshly loaded project gives identical results, as the first test
            // checks with exact equality.
            Results.Calculate(false, Seed);
            return Results;
        }

        /// <summary>Multiplies every EDP of every run (and its Sa) by a factor.</summary>
        static void ScaleDemands(clsProject Project, double EDPFactor, double SAFactor)
        {
            foreach (clsRun Run in Project.AllRuns.AllRuns)
            {
                // Sa is scaled once per run, apart from the per-direction EDPs.
                Run.SA *= SAFactor;
                // Both directions, 0 and 1, are scaled for every EDP group the run uses.
                for (int Dir = 0; Dir <= 1; Dir++)
                {
                    foreach (string Group in Run.GetAllUsedEDPTypesAndNames().Keys)
                    {
                        Scale(Run.GetDirection(Dir).GetArrayByEDPGroupName(Group), EDPFactor);
                    }
                }
                // Residual drift is held outside the per-direction groups, so it is scaled on its
                // own.
                Scale(Run.ResidualDriftEDPs, EDPFactor);
            }
        }

        static void Scale(clsEDPArray EDPs, double Factor)
        {
            for (int EQ = 0; EQ < EDPs.NumEQs; EQ++)
            {
                for (int Entry = 0; Entry < EDPs.NumEntries; Entry++)
                {
                    // Reading and writing in the type's default units scales the stored value by
                    // exactly Factor, whatever unit it was entered in.
                    EDPs.SetValue(EQ, Entry, EDPs.GetValue(EQ, Entry, EDPs.EDPType.DefaultUnits) * Factor, EDPs.EDPType.DefaultUnits);
                }
            }
        }

        static double[] PerRealization(clsResultSet Results, Func<clsResultReal, double> Value)
        {
            // Flattens the realizations of all analysis runs in run order. Two result sets compare
            // element by element only if they have the same runs and realization counts.
            return Results.AnalysisRuns.SelectMany(A => A.Realizations).Select(Value).ToArray();
        }

        static double[] Costs(clsResultSet Results)
        {
            // The three null arguments are the filters that ViewsOfOneFloor_HoldThatFloorsTotals
            // fills with a floor list in the first position.
            return PerRealization(Results, R => R.GetTotalCost(null, null, null));
        }

        [TestCase(NonLinearProject)]
        [TestCase(SimplifiedProject)]
        public void Calculation_GivesPlausibleLossesThatRepeatForTheSameSeed(string ProjectName)
        {
            clsResultSet Results = Calculate(Load(ProjectName), 7);
            clsBuilding Building = Results.MasterProject.Building;
            double[] Cost = Costs(Results);
            double[] Time = PerRealization(Results, R => R.GetTotalTime(null, null, null, true));
            double[] Casualties = PerRealization(Results, R => R.GetTotalDeaths(null, null, null) + R.GetTotalInjuries(null, null, null));

            // One cost per realization of every run.
            Assert.AreEqual(Results.MasterProject.AllRuns.NumRuns * NumRealizations, Cost.Length);
            // Every cost lies between 0 and the replacement cost, and the mean is positive.
            Assert.That(Cost.Average() > 0 && Cost.All(C => C >= 0 && C <= Building.ReplacementCost), "costs");
            Assert.That(Time.Average() > 0 && Time.All(T => T >= 0 && T <= Building.ReplacementTime), "times");
            Assert.That(Casualties.Sum() > 0 && Casualties.All(C => C >= 0), "casualties");

            // A new load and calculation with seed 7 must repeat the costs exactly. Seed 8 must
            // change at least one.
            Assert.AreEqual(Cost, Costs(Calculate(Load(ProjectName), 7)), "same seed");
            Assert.AreNotEqual(Cost, Costs(Calculate(Load(ProjectName), 8)), "other seed");
        }

        [Test]
        public void UncorrelatedUnitsOfEach_AreDamagedOneByOne()
        {
            clsProject Project = Load(NonLinearProject);
            // Takes the group with fragility B1044.101 on the first floor, direction 0.
            clsPerformanceGroup Walls = Project.Building.Floors[0].GetDirection(0).PerformanceGroups.First(PG => PG.FragilityID == "B1044.101");
            // With 3.5 uncorrelated units, the expected item groups are 1, 1 and 1.5: one per
            // whole unit, with the leftover half joined to the last.
            Walls.Quantity = 3.5;
            Walls.Correlation = 0;
            clsResultDirection Direction = Calculate(Project, 7).AnalysisRuns[0].Realizations[0].Floors[0].Directions[0];

            CollectionAssert.AreEqual(new[] { 1, 1, 1.5 }, Direction.PGs.First(PG => PG.FragilityID == "B1044.101").ItemGroups.Select(IG => IG.NumUnits));
            // The curtain-wall group in the same direction is expected to keep a single item
            // group.
            Assert.AreEqual(1, Direction.PGs.First(PG => PG.FragilityID == "B2022.101").ItemGroups.Count, "uncorrelated square feet: no dice per unit");
        }

        [Test]
        public void TinyDemands_GiveNoDamageAndNoCost()
        {
            clsProject Project = Load(NonLinearProject);
            // Shrinks both the EDPs and Sa by a factor of a million, so every demand falls far
            // below the fragility medians.
            ScaleDemands(Project, 1e-6, 1e-6);
            clsResultSet Results = Calculate(Project, 7);

            // The check is exact: not one realization may have any cost.
            Assert.That(Costs(Results).All(C => C == 0));
            Assert.That(PerRealization(Results, R => R.GetTotalTime(null, null, null, true) + R.GetTotalDeaths(null, null, null)).All(V => V == 0));
            // Red-tag and collapse percentages must be zero for every analysis run.
            Assert.That(Results.AnalysisRuns.All(A => A.GetRedTagPercent() == 0 && A.GetCollapsePercent() == 0));
        }

        [Test]
        public void LargeDemands_GiveCollapseAndUnsafePlacards()
        {
            // The curtain wall's fall-out (a sub-state) made red-taggable: it counts only if sub-state paths match.
            clsFragConsequenceGroup Fallout = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID("B2022.101").DamageStates.States[1].SubStates.States[1].ConsequenceGroup;
            Fallout.IsPossibleRedTag = true;
            Fallout.RedTagMedian = 0.05;
            try
            {
                clsProject Project = Load(NonLinearProject);
                // Multiplies the EDPs by 50 but leaves Sa alone, because Sa is set below.
                ScaleDemands(Project, 50, 1);
                foreach (clsRun Run in Project.AllRuns.AllRuns)
                {
                    // Sa equal to the collapse median gives a collapse probability of about one
                    // half, so among 20 realizations per run both collapsed and standing ones are
                    // expected.
                    Run.SA = Project.Building.CollapseModes.Median;
                }
                clsResultReal[] All = Calculate(Project, 7).AnalysisRuns.SelectMany(A => A.Realizations).ToArray();

                Assert.That(All.Any(R => R.IsCollapsed) && All.Any(R => !R.IsCollapsed), "some collapse, some stand");
                // A collapsed realization must be red-tagged and cost exactly the replacement
                // cost.
                Assert.That(All.Where(R => R.IsCollapsed).All(R => R.IsRedTagged() && R.GetTotalCost(null, null, null) == Project.Building.ReplacementCost));
                // A standing realization can be red-tagged only through the sub-state made
                // red-taggable above.
                Assert.That(All.Any(R => !R.IsCollapsed && R.GetRedTaggedItems().Contains("B2022.101")), "the fall-out gives an unsafe placard");
            }
            finally
            {
                Fallout.IsPossibleRedTag = false;
                Fallout.RedTagMedian = 0;
            }
        }

        [Test]
        public void ViewsOfOneFloor_HoldThatFloorsTotals()
        {
            clsResultAnalysis Analysis = Calculate(Load(NonLinearProject), 7).AnalysisRuns[0];
            // The floor number is taken from the results rather than assumed, so the filter
            // matches a floor that exists.
            int[] Floors = { Analysis.Realizations[0].Floors[0].FloorNum };

            // Each view's MainArray must hold, per realization, the same floor-filtered total that
            // the realization gives directly.
            Assert.AreEqual(Analysis.Realizations.Select(R => R.GetTotalCost(Floors, null, null)).ToArray(), Analysis.ReturnCostView(Floors, null, null).MainArray, "cost");
            Assert.AreEqual(Analysis.Realizations.Select(R => R.GetTotalDeaths(Floors, null, null)).ToArray(), Analysis.ReturnDeathView(Floors, null, null).MainArray, "deaths");
            Assert.AreEqual(Analysis.Realizations.Select(R => R.GetTotalInjuries(Floors, null, null)).ToArray(), Analysis.ReturnInjuryView(Floors, null, null).MainArray, "injuries");
            Assert.AreEqual(Analysis.Realizations.Select(R => R.GetTotalECarbon(Floors, null, null)).ToArray(), Analysis.ReturnCarbonView(Floors, null, null).MainArray, "carbon");
            Assert.AreEqual(Analysis.Realizations.Select(R => R.GetTotalEEnergy(Floors, null, null)).ToArray(), Analysis.ReturnEnergyView(Floors, null, null).MainArray, "energy");
        }

        [Test]
        public void SavedResults_LoadBackWithTheSameTotals()
        {
            clsProject Project = Load(NonLinearProject);
            // A non-default floor value is set before calculating, so it is part of what gets
            // saved and reloaded.
            Project.Building.Floors[0].HazmatFactor = 1.5;
            clsResultSet Results = Calculate(Project, 7);
            // A fixed file in the temp folder, overwritten on each run.
            string Saved = Path.Combine(Path.GetTempPath(), "PactNetResults.Tests.xml");
            Results.SaveProjectToXMLFile(Saved);
            clsResultSet FromDom = new clsResultSet(), FromStream = new clsResultSet();
            // LoadXMLProject and LoadXMLProject2 read the same file, so both readers are checked
            // against one save.
            FromDom.LoadXMLProject(Saved);
            FromStream.LoadXMLProject2(Saved);
            MemoryStream Stream = new MemoryStream();
            // The binary round trip runs in memory and needs clsResultSet and its contents to be
            // serializable.
            new BinaryFormatter().Serialize(Stream, Results);
            Stream.Position = 0;
            clsResultSet FromBinary = (clsResultSet)new BinaryFormatter().Deserialize(Stream);

            string Group = Results.MasterProject.AllRuns.AllRuns[0].GetAllUsedEDPTypesAndNames().Keys.First();
            foreach (clsResultSet Loaded in new[] { FromDom, FromStream, FromBinary })
            {
                AssertClose(Costs(Results), Costs(Loaded));
                // Compared as text: DateTime.ToString() drops fractions of a second that a text
                // save would not keep.
                Assert.AreEqual(Results.RunDate.ToString(), Loaded.RunDate.ToString());
                AssertClose(PerRealization(Results, R => R.GetTotalDeaths(null, null, null)), PerRealization(Loaded, R => R.GetTotalDeaths(null, null, null)));
                AssertClose(new[] { Results.AnalysisRuns[0].AnalysisEDPInfo.GetEDPValue(0, 0, Group, 1) }, new[] { Loaded.AnalysisRuns[0].AnalysisEDPInfo.GetEDPValue(0, 0, Group, 1) });
            }
        }

        [Test, SetCulture("de-DE")]
        public void SavedResults_LoadBackWithTheSameTotalsWhereTheDecimalSeparatorIsAComma()
        {
            // SetCulture makes the comma the decimal separator for this run, so saving and loading
            // must not depend on the current culture.
            SavedResults_LoadBackWithTheSameTotals();
        }

        static void AssertClose(double[] Expected, double[] Actual)
        {
            Assert.AreEqual(Expected.Length, Actual.Length);
            for (int i = 0; i < Expected.Length; i++)
            {
                // The tolerance is relative: an expected value of 2,000,000 allows about 0.002,
                // and an expected 0 allows 1e-9.
                Assert.AreEqual(Expected[i], Actual[i], 1e-9 * (1 + Math.Abs(Expected[i])));
            }
        }

        [Test]
        public void ExportAll_WritesEveryKindAsOneFileOrManyFiles()
        {
            clsResultSet Results = Calculate(Load(NonLinearProject), 7);
            // The trailing slash is needed because the file names are appended by plain
            // concatenation.
            string One = Path.Combine(Path.GetTempPath(), "PactNetResults.One") + "/", Many = Path.Combine(Path.GetTempPath(), "PactNetResults.Many") + "/";
            Directory.CreateDirectory(One);
            Directory.CreateDirectory(Many);
            // False is expected to give one CSV per kind. True gives several per kind, such as
            // Costs_Total.csv and Energy_Floor 1.csv.
            clsExports.ExportAll(Results, One, false);
            clsExports.ExportAll(Results, Many, true);

            foreach (string Kind in new[] { "EDPs", "DamageStates", "Costs", "Times", "Deaths", "Injuries", "Population", "RedTags", "RedTags_Summary", "LongLeads", "Collapse", "ResidualDrift", "Carbon", "Energy" })
            {
                Assert.That(File.Exists(One + Kind + ".csv"), Kind);
            }
            foreach (string Csv in new[] { One + "Costs.csv", Many + "Costs_Total.csv", Many + "Energy_Floor 1.csv" })
            {
                // Only rows whose first field is 1 are checked. Each must have 21 fields: the
                // leading field plus one per realization.
                string[] Rows = File.ReadAllLines(Csv).Where(L => L.StartsWith("1,")).ToArray();
                Assert.That(Rows.Length > 0 && Rows.All(L => L.Split(',').Length == NumRealizations + 1), Csv);
            }
            Assert.That(Directory.GetFiles(Many).Length > Directory.GetFiles(One).Length);
        }
    }
}
