/*
 * Exercises clsProject and the building, runs and EDP arrays behind it on the shipped non-linear
 * and simplified samples, without any window. The fixture points Globals' cached data root at the
 * test binaries once and loads the user's current fragility library from there, which the
 * missing-fragility checks are measured against. Load and LoadSample read a project from a folder,
 * and Drift reads one story drift ratio in radians from a run. Round trips write to the temp
 * folder and compare the file read back with what was written.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DalvoVel;
using NUnit.Framework;
using PactNet.Fragilities;
using PactNet.Shared;

namespace PactNet.BuildingProject.Tests
{
    /// <summary>The building project through clsProject on the shipped sample projects and fragility library.</summary>
    [TestFixture]
    public class ProjectTests
    {
        const string NonLinearProject = "SampleNonLinear.xml", SimplifiedProject = "SampleSimplified.xml";
        static readonly string TempDir = Path.GetTempPath();
        /// <summary>
        /// All drift reads and writes in these tests use this unit.
        /// </summary>
        static readonly SSLocalization.Unit Radian = SSLocalization.GetUnit("Radian");

        /// <summary>
        /// Runs once for the whole fixture, since no test here changes the data root or the
        /// library.
        /// </summary>
        [TestFixtureSetUp]
        public void UseShippedDataRoot()
        {
            string Bin = Path.GetDirectoryName(typeof(ProjectTests).Assembly.Location);
            typeof(Globals).GetField("DataFileRootCached", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Bin);
            clsFragilityCurveLibraries.UseUsersCurrentLibrary();
        }

        static clsProject Load(string Path, string Name)
        {
            clsProject Project = new clsProject();
            Project.LoadProject(Path, Name);
            return Project;
        }

        static clsProject LoadSample(string Name)
        {
            // A separator is added between the projects folder and the file name.
            return Load(Globals.Projects() + "\\", Name);
        }

        /// <summary>
        /// Dir 0 and 1 are the two directions and 2 the non-directional data; Eq and Story are
        /// passed on as the first two indexes of GetEDPData.
        /// </summary>
        static double Drift(clsRun Run, int Dir, int Eq, int Story)
        {
            return Run.GetDirection(Dir).GetEDPData(Eq, Story, "Story Drift Ratio", Radian);
        }

        [Test]
        public void SampleProjects_LoadSaveAndLoadAgainEqual()
        {
            // Both samples go through the same checks; Name labels any failed assertion.
            foreach (string Name in new[] { NonLinearProject, SimplifiedProject })
            {
                clsProject Project = LoadSample(Name);
                CollectionAssert.IsEmpty(Project.Building.GetMissingFrags(), Name);
                Assert.AreEqual(3, Project.Building.Floors[1].GetDirection(0).PerformanceGroups.Count, Name);
                // One drift entry per story of the three-story sample.
                Assert.AreEqual(3, Project.AllRuns.AllRuns[0].GetDirection(0).GetArrayByEDPGroupName("Story Drift Ratio").NumEntries);
                // a population row without a model (as the population grid adds it) is saved too
                Project.Building.Floors[1].PopulationPercents.Add(new clsPopulationPercent());
                Project.SaveProjectToFile(TempDir, "BuildingProjectTest.xml");
                // Comparing the generated XML of the project with that of the reloaded file shows
                // the file keeps everything, the empty population row included.
                Assert.AreEqual(Project.OutputXML().ToString(), Load(TempDir, "BuildingProjectTest.xml").OutputXML().ToString(), Name);
            }
        }

        [Test]
        public void NewProject_FloorAreasEnteredInTheFloorTableSaveAndLoad()
        {
            clsProject Project = new clsProject();
            Project.Building.NumFloors = 2;
            // Position 1 makes floor 1 current, as the floor grid's binding would;
            // ParseUnitMeasurements reads 5000 for that source's Area in imperial units.
            BindingSource Floors = new BindingSource { DataSource = Project.Building.Floors, Position = 1 };
            ((clsBuildingFloor)Floors.Current).Area = SSLocalization.ParseUnitMeasurements(Floors, "Area", "5000", SSLocalization.StandardSystems.Imperial);
            Project.SaveProjectToFile(TempDir, "BuildingProjectTest.xml");
            Assert.AreEqual(5000, Load(TempDir, "BuildingProjectTest.xml").Building.Floors[1].Area.getValueAs("Square Foot"));
        }

        [Test]
        public void NumberOfStories_ResizesFloorsEDPsAndCollapseFloorsTogether()
        {
            clsProject Project = LoadSample(NonLinearProject);
            // Growing from 3 to 5 stories gives 6 floors with the roof last; drift has one level
            // per story and acceleration one per floor, roof included.
            Project.Building.NumFloors = 5;
            clsRun Run = Project.AllRuns.AllRuns[0];
            Assert.AreEqual(6, Project.Building.Floors.Count());
            Assert.IsTrue(Project.Building.Floors[5].IsRoof);
            Assert.AreEqual(0, Project.Building.Floors[5].Height.Value, "the roof has no story height");
            Assert.AreEqual(13, Project.Building.Floors[4].Height.Value);
            Assert.AreEqual(5, Run.GetDirection(1).NumLevels("Story Drift Ratio"));
            Assert.AreEqual(6, Run.GetDirection(0).NumLevels("Acceleration"));
            Assert.AreEqual(5, Project.Building.CollapseModes.NumFloors);
            Assert.AreEqual(1, Project.Building.CollapseModes.GetCollapseMode(1).GetFloorPercentage(4), "new floors copy the top story");

            // a file whose collapse modes disagree with the building is brought in step on loading
            XDocument Doc = XDocument.Load(Globals.Projects() + "\\" + NonLinearProject);
            // Every NumFloors under CollapseModes, the building's and each mode's, is set to 1
            // while the file still has 3 stories.
            foreach (XElement NumFloors in Doc.Descendants("CollapseModes").Descendants("NumFloors"))
                NumFloors.Value = "1";
            Project = new clsProject();
            Project.InputXML(Doc);
            Assert.AreEqual(3, Project.Building.CollapseModes.NumFloors);
            Assert.AreEqual(3, Project.Building.CollapseModes.GetCollapseMode(1).NumFloors);
        }

        [Test]
        public void NonDirectionalEDPs_AreTheLargerDirectionTimesTheFactor()
        {
            clsRun Run = LoadSample(NonLinearProject).AllRuns.AllRuns[1];
            // The sample's factor is 1.2: drifts of 0.010 and 0.012 in the two directions give a
            // non-directional 0.0144.
            Assert.AreEqual(Math.Max(Drift(Run, 0, 2, 2), Drift(Run, 1, 2, 2)) * 1.2, Drift(Run, 2, 2, 2), 1e-12);
            SSLocalization.Unit G = SSLocalization.GetUnit("g");
            // Acceleration index 3 is the roof floor, which has no story but still an
            // acceleration.
            Assert.AreEqual(Math.Max(Run.GetDirection(0).GetEDPData(2, 3, "Acceleration", G), Run.GetDirection(1).GetEDPData(2, 3, "Acceleration", G)) * 1.2,
                Run.GetDirection(2).GetEDPData(2, 3, "Acceleration", G), 1e-12, "the roof");
        }

        [Test]
        public void DivideAllDrifts_DividesByTheStoryHeightInInches()
        {
            clsProject Project = LoadSample(NonLinearProject);
            double Before = Drift(Project.AllRuns.AllRuns[0], 1, 0, 0);
            Project.DivideAllDriftsByFloorHeight();
            // Story 0 of the sample is 15 feet, which is 180 inches, and the result is rounded to
            // six decimals.
            Assert.AreEqual(Math.Round(Before / (15 * 12), 6), Drift(Project.AllRuns.AllRuns[0], 1, 0, 0), 1e-12);
        }

        [Test]
        public void BusinessRules_FlagInvalidValuesAndAcceptValidOnes()
        {
            clsProject Project = LoadSample(NonLinearProject);
            clsBuildingFloor Floor = Project.Building.Floors[1];
            Assert.IsTrue(Project.Building.IsValid);
            // A negative area breaks a rule on the floor, which makes the whole building invalid.
            Floor.Area = new SSLocalization.Measurement(-100, "Square Foot");
            Assert.IsFalse(Project.Building.IsValid);
            // The floor's string indexer gives the rule's message for the Area column.
            Assert.IsNotNull(Floor["Area"]);

            Assert.AreEqual("", Project.AllRuns.ValidateHazardCurve());
            // Run index 2 appears as analysis 3 in the message; an SA of 0.5 is not above the one
            // before it.
            Project.AllRuns.AllRuns[2].SA = 0.5;
            StringAssert.Contains("The SA for analysis 3 is not greater", Project.AllRuns.ValidateHazardCurve());
        }

        [Test]
        public void ReplacementEnergyAndCarbonEdits_MarkTheProjectChanged()
        {
            clsProject Project = LoadSample(NonLinearProject);
            foreach (Action<clsBuilding> Edit in new Action<clsBuilding>[] { B => B.ReplacementEnergy += 1, B => B.ReplacementCarbon += 1 })
            {
                // Each edit starts from a clean project, so the check sees only that edit.
                Project.MarkClean();
                Edit(Project.Building);
                Assert.IsTrue(Project.IsDirty);
            }
        }

        [Test]
        public void EDPGridReadAsText_KeepsAllItsIntensitiesAndStories()
        {
            // Starts with one analysis and one entry, fewer than the 2 by 2 text read next.
            clsEDPArray EDPs = new clsEDPArray { EDPType = clsEDPType.GetEDPTypeByName("Story Drift Ratio"), NumEQs = 1, NumEntries = 1 };
            EDPs.ReadMainArrayCSVString(SSArrayConversion.Array2DToString(new double[,] { { 0.01, 0.02 }, { 0.03, 0.04 } }, 0));
            // GetValue(1, 1) is the last cell, so reading must grow the array to hold it.
            Assert.AreEqual(0.04, EDPs.GetValue(1, 1).Value, 1e-12);
        }

        [Test]
        public void RemovingAPopulationRow_BesideARowWithoutAModel_TakesItsPopulationOffTheGroups()
        {
            clsBuildingFloor Floor = LoadSample(NonLinearProject).Building.Floors[1];
            // A row without a model is added after row 0, and ResetItem signals a change to row 0
            // as a grid edit would.
            Floor.PopulationPercents.Add(new clsPopulationPercent());
            Floor.PopulationPercents.ResetItem(0);
            string Removed = Floor.PopulationPercents[0].PopulationModel.Name;
            Assert.IsTrue(Floor.GetDirection(0).PerformanceGroups.Any(PG => PG.PopulationModelName == Removed));
            // Removing the row that has a model must still take its population off the floor's
            // groups while the empty row sits beside it.
            Floor.PopulationPercents.RemoveAt(0);
            Assert.IsFalse(Floor.GetDirection(0).PerformanceGroups.Any(PG => PG.PopulationModelName == Removed));
        }

        /// <summary>
        /// Under de-DE the dot is a group separator, so culture-dependent parsing would turn 2.5
        /// into 25; the old format must read its numbers independently of culture.
        /// </summary>
        [Test, SetCulture("de-DE")]
        public void OldFormatProject_ReadsItsNumbersWhereTheDecimalSeparatorIsAComma()
        {
            clsProject Project = new clsProject();
            // An old-format file with one IntensityRun holding an EDP element per direction.
            Project.InputXML(XDocument.Parse("<Project><Building><NumStories>1</NumStories><ReplacementCost>2.5</ReplacementCost></Building><IntensityRun><EDP><Direction>0</Direction><BetaM>0.25</BetaM></EDP><EDP><Direction>1</Direction></EDP></IntensityRun></Project>"));
            Assert.AreEqual(2.5, Project.Building.ReplacementCost);
            Assert.AreEqual(0.25, Project.AllRuns.AllRuns[0].GetDirection(0).BetaM);
        }

        [Test]
        public void AFragilityTheLibraryLacks_IsReportedMissing()
        {
            XDocument Doc = XDocument.Load(Globals.Projects() + "\\" + SimplifiedProject);
            // Only the first element with C1011.101 gets an ID the library lacks.
            Doc.Descendants("FragilityType").First(F => F.Value == "C1011.101").Value = "Z9999.999";
            clsProject Project = new clsProject();
            Project.InputXML(Doc);
            CollectionAssert.AreEqual(new[] { "Z9999.999 not found" }, Project.Building.GetMissingFrags());
            Assert.AreEqual(2, Project.Building.Floors[0].GetDirection(1).PerformanceGroups.Count);
        }
    }
}
