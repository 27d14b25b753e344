/*
 * Checks the fragility library loaded from the shipped data root: curves with their nested damage
 * states and consequences, saving and loading single curves with images, reading the library back
 * from the XML that result files embed, the element code tree, default population models, and the
 * messages given for broken library folders. SetUp points Globals' cached data root at the test
 * binaries and reloads the user's current library before every test, since some tests edit curves
 * or switch the root. Library reads clsFragilityCurveLibraries.CurrentLibrary on each use, so it
 * follows the latest reload.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using NUnit.Framework;
using PactNet.Shared;

namespace PactNet.Fragilities.Tests
{
    /// <summary>The fragility library, damage states, consequences and population models on the shipped data root.</summary>
    [TestFixture]
    public class FragilityLibraryTests
    {
        static readonly string Bin = Path.GetDirectoryName(typeof(FragilityLibraryTests).Assembly.Location);
        /// <summary>
        /// A folder of its own under the temp folder, for saved curves and the broken-root layout.
        /// </summary>
        static readonly string TempDir = Path.Combine(Path.GetTempPath(), "PactNetFragilities.Tests");

        static void UseDataRoot(string Root)
        {
            // Sets the private static cache behind Globals' data folder lookups through
            // reflection.
            typeof(Globals).GetField("DataFileRootCached", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Root);
        }

        [SetUp]
        public void LoadShippedLibrary()
        {
            UseDataRoot(Bin);
            // An empty string means the library loaded without messages.
            Assert.AreEqual("", clsFragilityCurveLibraries.UseUsersCurrentLibrary());
        }

        static clsFragilityCurveLibrary Library { get { return clsFragilityCurveLibraries.CurrentLibrary; } }

        [Test]
        public void ShippedLibrary_LoadsEveryCurveWithItsDamageStateTree()
        {
            // Any order here; the next check fixes the order given by the curves' own comparison.
            CollectionAssert.AreEquivalent(new[] { "B1044.101", "B2022.101", "C1011.101", "C1011.102", "C3032.101", "D3031.101" }, Library.FragilityCurves.Select(c => c.ID));
            Assert.IsNull(Library.GetCurveByID("B1044.999"));
            // OrderBy(c => c) sorts with the curve type's default comparer, which must order by
            // ID.
            CollectionAssert.AreEqual(new[] { "B1044.101", "B2022.101", "C1011.101", "C1011.102", "C3032.101", "D3031.101" }, Library.FragilityCurves.OrderBy(c => c).Select(c => c.ID));

            clsFragilityCurve Wall = Library.GetCurveByID("B1044.101");
            Assert.AreEqual("Story Drift Ratio", Wall.EDPType.TypeName);
            Assert.AreEqual("Radian", Wall.EDPType.DefaultUnits.Name);
            Assert.IsTrue(Wall.Directional);
            // Sequential damage states, each with its own median demand.
            Assert.AreEqual(new[] { 0.0055, 0.0095, 0.016 }, Wall.DamageStates.States.Cast<clsFragSeqDamageState>().Select(s => s.Median).ToArray());
            // State 2 is the third and last sequential state.
            clsFragConsequenceGroup Crushing = Wall.DamageStates.GetState(2).ConsequenceGroup;
            Assert.IsTrue(Crushing.IsPossibleRedTag);
            Assert.AreEqual(0.2, Crushing.RedTagMedian);
            Assert.AreEqual(225000, Crushing.CostConsequence.MaxAmount);
            Assert.AreEqual(clsFragStandardConsequence.CurveTypes.LogNormal, Crushing.TimeConsequence.CurveType);

            // State 1 of B2022.101 splits into mutually exclusive sub-states whose percents add up
            // to 1.
            clsFragDamageStates Glass = Library.GetCurveByID("B2022.101").DamageStates.GetState(1).SubStates;
            Assert.AreEqual(clsFragilityCurve.FragTypes.MutuallyExclusive, Glass.DSGroupType);
            Assert.AreEqual(new[] { 0.7, 0.3 }, Glass.States.Cast<clsFragMutExDamageState>().Select(s => s.Percent).ToArray());
            Assert.IsTrue(Glass.GetState(1).ConsequenceGroup.UseCasualty);
            Assert.AreEqual(1.5, Glass.GetState(1).ConsequenceGroup.AffectedFloorArea.getValueAs("Square Foot"));
            // A sub-state with no affected area reads as zero.
            Assert.AreEqual(0.0, Glass.GetState(0).ConsequenceGroup.AffectedFloorArea.getValueAs("Square Foot"));

            clsFragilityCurve Chiller = Library.GetCurveByID("D3031.101");
            Assert.AreEqual("Acceleration", Chiller.EDPType.TypeName);
            Assert.IsFalse(Chiller.Directional);
            // Simultaneous sub-states sit under the first state, which carries no consequence
            // group of its own.
            clsFragDamageStates Simultaneous = Chiller.DamageStates.GetState(0).SubStates;
            Assert.AreEqual(clsFragilityCurve.FragTypes.Simultaneous, Simultaneous.DSGroupType);
            Assert.IsInstanceOf<clsFragSimultDamageState>(Simultaneous.GetState(1));
            Assert.IsTrue(Simultaneous.GetState(1).ConsequenceGroup.LongLeadFlag);
            Assert.AreEqual(clsFragConsequenceGroup.CurveTypes.Lognormal, Simultaneous.GetState(1).ConsequenceGroup.CarbonCurveType);
            Assert.IsNull(Chiller.DamageStates.GetState(0).ConsequenceGroup);
            Assert.IsTrue(Library.GetCurveByID("C3032.101").UseEDPValueOfFloorAbove);
        }

        [Test]
        public void Fragility_SavedAndLoadedAgain_IsUnchangedWithItsImages()
        {
            clsFragilityCurve Glass = Library.GetCurveByID("B2022.101");
            // The trailing separator lets file names be appended directly, as for the image
            // written next.
            string ImageFolder = Path.Combine(TempDir, "Images") + "\\";
            Directory.CreateDirectory(ImageFolder);
            File.WriteAllText(ImageFolder + "fallout.jpg", "image");
            clsFragDamageState Fallout = Glass.DamageStates.GetState(1).SubStates.GetState(1);
            Fallout.DamageImagePath = ImageFolder;
            Fallout.DamageImageName = "fallout.jpg";
            // State 0 names an image that does not exist on disk.
            Glass.DamageStates.GetState(0).DamageImageName = "missing.jpg";

            // Saves into a Saved folder under TempDir, with the existing image copied there.
            Glass.Save(TempDir, "Saved");
            Assert.IsTrue(File.Exists(TempDir + "\\Saved\\fallout.jpg"), "the image is copied beside the fragility");
            // A blank curve from a fresh library receives the saved one.
            clsFragilityCurve Loaded = new clsFragilityCurveLibrary().NewFragility("new");
            Loaded.Load(TempDir, "Saved");

            Assert.AreEqual("", Loaded.DamageStates.GetState(0).DamageImageName, "a missing image is dropped");
            // The original's missing image name is cleared so the XML comparison matches what
            // loading produces.
            Glass.DamageStates.GetState(0).DamageImageName = "";
            Assert.AreEqual(Glass.OutputXML().ToString(), Loaded.OutputXML().ToString());
            // Loading leaves the curve without unsaved changes.
            Assert.IsFalse(Loaded.IsDirty);
        }

        [Test]
        public void Library_RoundTripsThroughTheXmlOfResultFiles()
        {
            // Wraps the XML of every curve the way result files embed the library, under the
            // element name as spelled here.
            XElement Embedded = new XElement("AllUniqueFragilites", from c in Library.FragilityCurves select c.OutputXML());
            string Errors;
            clsFragilityCurveLibrary Read = clsFragilityCurveLibraries.CreateLibraryFromXML(Embedded, out Errors);
            Assert.AreEqual("", Errors);
            // Reading and writing again must give the same XML text.
            Assert.AreEqual(Embedded.ToString(), new XElement("AllUniqueFragilites", from c in Read.FragilityCurves select c.OutputXML()).ToString());

            // An extra curve uses the known Acceleration type with Radian units, which contradicts
            // the library's Acceleration type.
            Embedded.Add(new XElement("FragilityCurve", new XAttribute("FileVersion", "2.0"), new XElement("ID", "B9999.001"),
                new XElement("EDPType", new XElement("TypeName", "Acceleration"), new XElement("DefaultUnits", "Radian"))));
            Read = clsFragilityCurveLibraries.CreateLibraryFromXML(Embedded, out Errors);
            Assert.AreEqual(6, Read.FragilityCurves.Count, "a curve whose EDP type contradicts the known one is left out");
            StringAssert.Contains("B9999.001", Errors);
        }

        [Test]
        public void ElementCodeTree_ListsEveryCurveOnceUnderItsCodes()
        {
            // Descriptions are loaded first so the node texts can include them.
            clsElementCodes.LoadElementDescriptions(Globals.DataFiles() + "\\ElementLibraryCodes.xml");
            // A code the file does not describe gives an empty description.
            Assert.AreEqual("", clsElementCodes.GetElementCodeDescription("Collapse"));
            TreeNode Top = new TreeNode("Fragility Specifications");
            // Builds the tree of element codes and curves under Top.
            Utilities.FragilityFirstTreeNodeFill("", Top, Library);

            // The top level holds the first letter of each code.
            CollectionAssert.AreEqual(new[] { "B", "C", "D" }, Top.Nodes.Cast<TreeNode>().Select(n => n.Name));
            TreeNode Partitions = Utilities.FindNode(Top, "C1011");
            Assert.AreEqual("C1011 - Fixed partitions", Partitions.Text);
            CollectionAssert.AreEqual(new[] { "C1011.101", "C1011.102" }, Partitions.Nodes.Cast<TreeNode>().Select(n => n.Name));
            // Nodes nest by code: C1011 sits two levels below C10.
            Assert.AreEqual("C10", Partitions.Parent.Parent.Name);
            foreach (clsFragilityCurve Curve in Library.FragilityCurves)
            {
                // Every curve ID appears exactly once anywhere in the tree.
                Assert.AreEqual(1, Top.Nodes.Find(Curve.ID, true).Length, Curve.ID);
            }

            TreeNode NonDirectional = new TreeNode();
            // With false, only non-directional curves go in; of the library, just C3032.101 and
            // D3031.101 end up in this tree.
            Utilities.FragilityFirstTreeNodeFillDirectional("", NonDirectional, false, Library);
            CollectionAssert.AreEquivalent(new[] { "C3032.101", "D3031.101" }, Library.FragilityCurves.Select(c => c.ID).Where(id => Utilities.FindNode(NonDirectional, id) != null));
        }

        [Test]
        public void PopulationModel_GivesPeoplePerSquareFootOnWeekdaysAndWeekends()
        {
            // Reads the default models from the templates' Occupancy folder; an unknown name then
            // gives null.
            clsPopulationModel.ReadDefaultModels(Globals.Templates() + @"\Occupancy\");
            clsPopulationModel Retail = clsPopulationModel.GetDefaultModel("Retail");
            Assert.IsNull(clsPopulationModel.GetDefaultModel("Stadium"));

            // Both days give 2.8 / 1000 times 0.85 times the hour's fraction, 0.55 on the weekday
            // (the weekday value at hour 10, checked below) and 0.75 on the weekend day.
            Assert.AreEqual(2.8 / 1000 * 0.55 * 0.85, Retail.CalculatePopulationPerSF(new DateTime(2026, 3, 18, 10, 30, 0)), 1e-12, "a Wednesday in March");
            Assert.AreEqual(2.8 / 1000 * 0.75 * 0.85, Retail.CalculatePopulationPerSF(new DateTime(2026, 3, 21, 10, 30, 0)), 1e-12, "a Saturday in March");

            clsPopulationModel Copy = Retail.Clone();
            // Changing the copy's weekday value at hour 10 must leave the original at 0.55.
            Copy.SetWeekdayOccupantsByHour(10, 0.1);
            Assert.AreEqual(0.55, Retail.GetWeekdayOccupantsByHour(10), "a clone has arrays of its own");
        }

        [Test]
        public void MissingOrBrokenFragilityFolders_GiveAMessage()
        {
            string Root = Path.Combine(TempDir, "Root");
            // Starts from an empty root, since earlier runs leave their folders behind.
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            // One folder without any file and one with truncated XML, next to a valid saved curve.
            Directory.CreateDirectory(Path.Combine(Root, "ATCCurves", "Empty"));
            Directory.CreateDirectory(Path.Combine(Root, "ATCCurves", "Broken"));
            File.WriteAllText(Path.Combine(Root, "ATCCurves", "Broken", "Broken.xml"), "<FragilityCurve FileVersion=\"2.0\"><ID>");
            Library.GetCurveByID("C1011.101").Save(Path.Combine(Root, "ATCCurves"), "C1011.101");
            // The library is loaded from this root next.
            UseDataRoot(Root);

            string Message = clsFragilityCurveLibraries.UseUsersCurrentLibrary();
            StringAssert.Contains("Empty", Message);
            StringAssert.Contains("Broken", Message);
            // Only the valid curve is loaded, while both bad folders are named in the message.
            CollectionAssert.AreEqual(new[] { "C1011.101" }, Library.FragilityCurves.Select(c => c.ID));

            // A root folder that does not exist gives a load failure and an empty library.
            UseDataRoot(Path.Combine(Root, "Nothing"));
            StringAssert.Contains("Could not load the fragility library", clsFragilityCurveLibraries.UseUsersCurrentLibrary());
            Assert.AreEqual(0, Library.FragilityCurves.Count);
        }
    }
}
