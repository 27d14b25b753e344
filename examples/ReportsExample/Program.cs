/*
 * Example for PactNetReporting: loads a project file and a result file the way the program
 * does (the building manager's File > Open, the result viewer's File > Open Result) and writes
 * the project report and the result report as .docx files, filled from the shipped templates in
 * the data root's Reports folder. Start from build/bin (the result viewer window it loads the
 * results into needs a display):
 *   MONO_IOMAP=all xvfb-run -a mono ReportsExample.exe project.xml results.xml [output folder]
 * A missing output folder or a result file that does not load is told on the console, with exit code 2 or 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalvoVel;
using DocumentFormat.OpenXml.Packaging;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Reporting;
using PactNet.ResultManager;
using PactNet.Results;
using PactNet.Shared;

namespace PactNet.Examples
{
    static class ReportsExample
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2 || !File.Exists(args[0]) || !File.Exists(args[1]))
            {
                Console.WriteLine("Usage: ReportsExample.exe project.xml results.xml [output folder]");
                return 1;
            }
            string Output = Path.GetFullPath(args.Length > 2 ? args[2] : ".");
            if (!Directory.Exists(Output))
            {
                Console.WriteLine("No such output folder: " + Output);
                return 2;
            }
            Logger.SetupLogger();

            // What the building manager loads at start, then the project as its File > Open loads it.
            clsElementCodes.LoadElementDescriptions(Globals.DataFiles() + @"\ElementLibraryCodes.xml");
            Console.Write(clsFragilityCurveLibraries.UseUsersCurrentLibrary());
            clsPopulationModel.ReadDefaultModels(Globals.Templates() + @"\Occupancy\");
            string ProjectPath, ProjectName;
            SSString.SplitPathFileName(Path.GetFullPath(args[0]), out ProjectPath, out ProjectName);
            clsProject Project = new clsProject();
            Project.LoadProject(ProjectPath + "\\", ProjectName);
            Write("ProjectReport.docx", Output, Doc => { clsProjectReport Report = new clsProjectReport(Project, Doc); Report.UpdateAllFields(); return Report.ConversionErrors; });

            // The results, read as File > Open Result reads them, then handed to the result viewer's window
            // as a calculation hands them (its own load would stop on a message box nobody sees).
            using (frmResults1 ResultsForm = new frmResults1())
            using (frmResultsTimeBased TimeBasedForm = new frmResultsTimeBased())
            {
                ResultsForm.Show();
                try
                {
                    clsResultSet Results = new clsResultSet();
                    Results.LoadXMLProject2(Path.GetFullPath(args[1]));
                    ResultsForm.SetResultSet(Results);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Could not show the results of " + args[1] + ": " + (ex.InnerException ?? ex).Message);
                    return 3;
                }
                Write("ResultReport.docx", Output, Doc => { clsResultReport Report = new clsResultReport(ResultsForm, TimeBasedForm, Doc, null); Report.UpdateAllBodyFields(); return Report.ConversionErrors; });
            }
            return 0;
        }

        /// <summary>Copies the template into the output folder and lets the report fill the copy; prints what could not be filled.</summary>
        static void Write(string Template, string Folder, Func<WordprocessingDocument, List<Exception>> Fill)
        {
            string Target = Path.Combine(Folder, Template);
            File.Copy(Globals.Reports() + "\\" + Template, Target, true);
            using (WordprocessingDocument Doc = WordprocessingDocument.Open(Target, true))
            {
                foreach (Exception Error in Fill(Doc))
                    Console.WriteLine("  not filled: " + Error.Message);
            }
            Console.WriteLine("Written " + Target);
        }
    }
}
