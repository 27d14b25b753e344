/*
 * Fills the project and result report templates from the Reports folder with the shipped sample
 * project and its calculated results. Fixture setup points Globals' private cached data root at
 * the test binary folder, so the Templates, Projects and Reports paths resolve there, loads the
 * library and occupancy models, and loads SampleNonLinear.xml with ten realizations. Fill runs a
 * report on a copy of a template, requires an empty error list, then reopens the saved file
 * read-only and requires that no simple field is left unfilled. One test checks merge field
 * detection inside an IF field without a template.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using NUnit.Framework;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.ResultManager;
using PactNet.Results;
using PactNet.Shared;

namespace PactNet.Reporting.Tests
{
    /// <summary>The two Word reports, from the shipped templates, on the shipped sample project and its results.</summary>
    [TestFixture]
    public class ReportTests
    {
        static readonly string Bin = Path.GetDirectoryName(typeof(ReportTests).Assembly.Location);
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "PactNetReporting.Tests");
        clsProject Project;

        [TestFixtureSetUp]
        public void LoadSample()
        {
            // The private static field is set by reflection; renaming it in Globals breaks this
            // line at run time.
            typeof(Globals).GetField("DataFileRootCached", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Bin);
            clsUserOptions.ForceNoSave = true;
            clsFragilityCurveLibraries.UseUsersCurrentLibrary();
            clsPopulationModel.ReadDefaultModels(Globals.Templates() + @"\Occupancy\");
            Project = new clsProject();
            Project.LoadProject(Globals.Projects() + "\\", "SampleNonLinear.xml");
            // The realization count is set before any result calculation uses the project.
            Project.AllRuns.NumRealizations = 10;
            Directory.CreateDirectory(Dir);
        }

        /// <summary>Copies a shipped template, lets the report fill it, and opens the saved result read-only.</summary>
        static WordprocessingDocument Fill(string Template, System.Func<WordprocessingDocument, System.Collections.Generic.List<System.Exception>> Report)
        {
            string Output = Path.Combine(Dir, Template);
            // The shipped template is copied with overwrite on, so the report writes only into the
            // copy in the temporary folder.
            File.Copy(Globals.Reports() + "\\" + Template, Output, true);
            // Disposing the writable document saves the report's changes before the file is
            // reopened.
            using (WordprocessingDocument Doc = WordprocessingDocument.Open(Output, true))
            {
                CollectionAssert.IsEmpty(Report(Doc));
            }
            // The read-only document is handed to the caller, whose using disposes it.
            WordprocessingDocument Saved = WordprocessingDocument.Open(Output, false);
            CollectionAssert.IsEmpty(Saved.MainDocumentPart.Document.Body.Descendants<SimpleField>().ToList(), "every field filled");
            return Saved;
        }

        [Test]
        public void ProjectReport_FillsTheFieldsAndTables()
        {
            using (WordprocessingDocument Doc = Fill("ProjectReport.docx", D => { var R = new clsProjectReport(Project, D); R.UpdateAllFields(); return R.ConversionErrors; }))
            {
                Body Body = Doc.MainDocumentPart.Document.Body;
                StringAssert.Contains("Project: " + Project.ProjectID, Body.InnerText);
                StringAssert.Contains("Assessment: Intensity, Non-Linear analysis, loss threshold 40%", Body.InnerText);
                Table[] Tables = Body.Elements<Table>().ToArray();
                // The story table has a header row, one row per floor and one for the roof.
                Assert.AreEqual(Project.Building.NumFloors + 2, Tables[0].Elements<TableRow>().Count(), "story table: header and a row per floor and roof");
                Table PGs = Tables.Single(T => T.InnerText.StartsWith("NISTR No"));
                // The performance group table is the one whose text begins "NISTR No"; its rows of
                // eight cells, less the header, must equal the groups summed over every floor and
                // directions 0 to 2.
                Assert.AreEqual(Project.Building.Floors.Sum(F => Enumerable.Range(0, 3).Sum(D => F.GetDirection(D).PerformanceGroups.Count)), PGs.Elements<TableRow>().Count(R => R.Elements<TableCell>().Count() == 8) - 1);
                StringAssert.Contains("Damage State Group", Body.InnerText);
                StringAssert.Contains("Fatality RateInjury RateMedianDispersion", Body.InnerText);
                StringAssert.Contains("LevelParamEQ1EQ2", Body.InnerText, "structural analysis tables, with their header row");
                Table Modes = Tables.Single(T => T.InnerText.Contains("Conditional Prob"));
                // Column widths are summed from the table grid and must not pass 9575.
                Assert.LessOrEqual(Modes.GetFirstChild<TableGrid>().Elements<GridColumn>().Sum(C => int.Parse(C.Width.Value)), 9575, "collapse mode table fits the page");
            }
        }

        [Test]
        public void MergeFieldInsideAnIfField_IsFoundInATemplate()
        {
            Paragraph P = new Paragraph();
            // The parts build an IF field holding a nested MERGEFIELD: each FieldCharValues
            // becomes a begin, separate or end marker, each string a field code run and each null
            // a result run with the text "x".
            foreach (object Part in new object[] { FieldCharValues.Begin, " IF ", FieldCharValues.Begin, " MERGEFIELD ProjectID ", FieldCharValues.Separate, null, FieldCharValues.End, " = \"\" \"\" \"x\" ", FieldCharValues.Separate, null, FieldCharValues.End })
                P.Append(Part is FieldCharValues ? new Run(new FieldChar { FieldCharType = (FieldCharValues)Part }) : Part == null ? new Run(new DocumentFormat.OpenXml.Wordprocessing.Text("x")) : new Run(new FieldCode((string)Part)));
            // Only the nested MERGEFIELD may be found; the IF that wraps it does not count.
            Assert.AreEqual(1, DalvoVel.OpenXMLUtils.GetAllMergeFieldElements(new Body(P)).Count);
        }

        [Test]
        public void ResultReport_WritesEachAnalysisWithChartsAndTheTimeBasedSection()
        {
            clsResultSet Results = new clsResultSet { MasterProject = Project };
            // The viewer form is what the result report reads, so the results are saved to XML and
            // loaded into it.
            Results.Calculate(false, 7);
            string XmlFile = Path.Combine(Dir, "Sample_results.xml");
            Results.SaveProjectToXMLFile(XmlFile);
            using (frmResults1 Form = new frmResults1())
            using (frmResultsTimeBased TimeBased = new frmResultsTimeBased())
            {
                Form.Show();
                Form.LoadProjectResults(XmlFile);
                using (WordprocessingDocument Doc = Fill("ResultReport.docx", D => { var R = new clsResultReport(Form, TimeBased, D, null); R.UpdateAllBodyFields(); return R.ConversionErrors; }))
                {
                    string Text = Doc.MainDocumentPart.Document.Body.InnerText;
                    foreach (clsResultAnalysis Analysis in Results.AnalysisRuns)
                    {
                        // Each analysis heading shows RunNum + 1 with the run name.
                        StringAssert.Contains("Intensity " + (Analysis.RunNum + 1) + " - " + Analysis.RunName, Text);
                    }
                    StringAssert.Contains("Annualized probability of collapse:" + Results.GetIntegratedCollapse(), Text);
                    // The image count must reach NumRuns * 6 + 5.
                    Assert.That(Doc.MainDocumentPart.ImageParts.Count(), Is.GreaterThanOrEqualTo(Results.NumRuns * 6 + 5));
                }
            }
        }
    }
}
