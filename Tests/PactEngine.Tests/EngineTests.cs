/*
 * Integration tests that start PactEngine.exe under mono as a separate process and check its
 * standard output and the files it writes. SetUp gives each test a fresh temp folder named after
 * the test and puts a copy of the sample project in it as Bldg.xml. Copy sets every
 * NumRealizations in the copy to 5. EngineIn quotes each argument, sets MONO_IOMAP, waits for the
 * engine to exit and returns everything it printed. Results removes the run date from a results
 * file, so the results of two runs can be compared as text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DalvoVel;
using NUnit.Framework;
using PactNet.Results;

namespace PactNet.PactEngine.Tests
{
    /// <summary>The command-line engine as a user starts it (mono PactEngine.exe in build/bin, MONO_IOMAP=all, a display), on copies of the shipped sample project.</summary>
    [TestFixture]
    public class EngineTests
    {
        /// <summary>
        /// The project file read from the Projects folder under Bin.
        /// </summary>
        const string Sample = "SampleNonLinear.xml";
        /// <summary>
        /// The test assembly's folder; the engine and the Projects folder must be found there.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(typeof(EngineTests).Assembly.Location);
        /// <summary>
        /// Set in SetUp for each test and used by Copy, Project and ResultFile.
        /// </summary>
        string Dir;

        [SetUp]
        public void CopySampleToATempFolder()
        {
            // Naming the folder after the test keeps tests apart, and deleting it first means old
            // output cannot satisfy a file-exists check.
            Dir = Path.Combine(Path.GetTempPath(), "PactEngine.Tests", TestContext.CurrentContext.Test.Name);
            if (Directory.Exists(Dir))
            {
                Directory.Delete(Dir, true);
            }
            Directory.CreateDirectory(Dir);
            Copy("Bldg.xml");
        }

        /// <summary>Copies the sample project into the test folder under a new name, with few realizations so the runs are short.</summary>
        string Copy(string Name)
        {
            XDocument Project = XDocument.Load(Path.Combine(Bin, "Projects", Sample));
            // Descendants finds every NumRealizations element at any depth, so all of them become
            // 5.
            foreach (XElement Count in Project.Descendants("NumRealizations"))
            {
                Count.Value = "5";
            }
            Project.Save(Path.Combine(Dir, Name));
            // Returns the full path so it can be passed straight to the engine.
            return Path.Combine(Dir, Name);
        }

        static string Engine(params string[] Args)
        {
            // Runs the engine with Bin as its working directory.
            return EngineIn(Bin, Args);
        }

        static string EngineIn(string WorkingDirectory, params string[] Args)
        {
            // Wrapping each argument in quotes keeps a path with spaces as one argument.
            ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "PactEngine.exe") + "\" " + string.Join(" ", Args.Select(A => "\"" + A + "\"")))
            {
                WorkingDirectory = WorkingDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Setting EnvironmentVariables and redirecting output both require UseShellExecute to
            // be false.
            Info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process P = Process.Start(Info))
            {
                // The output is read to the end before waiting, so a full output pipe cannot leave
                // both processes waiting on each other.
                string Output = P.StandardOutput.ReadToEnd();
                P.WaitForExit();
                return Output;
            }
        }

        /// <summary>A results file without its run date, for comparing two runs.</summary>
        static string Results(string File)
        {
            // The non-greedy pattern removes each RunDate element on its own; the date differs
            // from run to run and would make equal results compare as different.
            return Regex.Replace(System.IO.File.ReadAllText(File), "<RunDate>.*?</RunDate>", "");
        }

        string Project { get { return Path.Combine(Dir, "Bldg.xml"); } }
        string ResultFile { get { return Path.Combine(Dir, "Bldg_results.xml"); } }

        [Test]
        public void Help_ForHAndForAPatternMatchingNoFile()
        {
            StringAssert.Contains("PactEngine InputFileName(s) [OPTIONS]", Engine("-h"));
            // A pattern that matches no file must print the same usage text as -h.
            StringAssert.Contains("PactEngine InputFileName(s) [OPTIONS]", Engine(Path.Combine(Dir, "NoSuch*.xml")));
        }

        [Test]
        public void Run_WritesTheResultsBesideTheProjectOrInTheOutputFolder()
        {
            // Without -o the results go beside the project as Bldg_results.xml; with -o they go to
            // the given folder, and a folder that does not exist gives an error message.
            StringAssert.Contains("Result file saved to", Engine(Project));
            StringAssert.Contains("<ResultSet>", File.ReadAllText(ResultFile));
            string Out = Directory.CreateDirectory(Path.Combine(Dir, "out")).FullName;
            Engine(Project, "-o", Out);
            Assert.That(File.Exists(Path.Combine(Out, "Bldg_results.xml")));
            StringAssert.Contains("Error saving results", Engine(Project, "-o", Path.Combine(Dir, "NoSuchFolder")));
        }

        [Test]
        public void Binary_WritesABinFileThatTheResultsLoadAgain()
        {
            Engine(Project, "-b");
            using (Stream Saved = File.OpenRead(Path.Combine(Dir, "Bldg_results.bin")))
            {
                clsResultSet Loaded = SSSerializing.Deserialize<clsResultSet>(Saved, null);
                // There must be one analysis run for each run in the project, and each must have
                // the 5 realizations set by Copy.
                Assert.AreEqual(Loaded.MasterProject.AllRuns.AllRuns.Count, Loaded.AnalysisRuns.Count);
                Assert.That(Loaded.AnalysisRuns.All(A => A.Realizations.Count == 5));
            }
        }

        [Test]
        public void Seed_SameSeedSameResults_OtherSeedOtherResults()
        {
            // Both runs with seed 7 must give the same text once RunDate is removed, and seed 8
            // must give different text.
            Engine(Project, "-s", "7");
            string Seed7 = Results(ResultFile);
            Engine(Project, "-s", "7");
            Assert.AreEqual(Seed7, Results(ResultFile));
            Engine(Project, "-s", "8");
            Assert.AreNotEqual(Seed7, Results(ResultFile));
        }

        [Test]
        public void Threading_OnAndOffGiveTheSameResultsForASeed()
        {
            // -t+ and -t- turn threading on and off; with the same seed, both runs must write
            // identical results.
            StringAssert.Contains("Calculate completed successfully", Engine(Project, "-t+", "-s", "7"));
            string Threaded = Results(ResultFile);
            StringAssert.Contains("Calculate completed successfully", Engine(Project, "-t-", "-s", "7"));
            Assert.AreEqual(Threaded, Results(ResultFile));
        }

        [Test]
        public void DateSwitch_AddsATimeStampToTheFileName()
        {
            Engine(Project, "-d");
            // The name must be the results name, then a date, then T and a time that uses dots
            // between hours, minutes and seconds, then .xml.
            Assert.That(Directory.GetFiles(Dir).Any(F => Regex.IsMatch(Path.GetFileName(F), @"^Bldg_results_\d{4}-\d\d-\d\dT\d\d\.\d\d\.\d\d\.xml$")));
        }

        [Test]
        public void ExportSwitch_WritesTheInternalEDPMatricesUnderTheDataRoot()
        {
            // The export folder sits under Bin and is named after the project file, .xml included;
            // it is deleted before and after the run so only this run can satisfy the check.
            string Exports = Path.Combine(Bin, "Exports", "EngineExportTest.xml");
            if (Directory.Exists(Exports))
            {
                Directory.Delete(Exports, true);
            }
            Engine(Copy("EngineExportTest.xml"), "-e");
            Assert.That(Directory.GetFiles(Exports, "EDPEigenDecomp_fFinalMatrix_Int*.csv").Length > 0);
            Directory.Delete(Exports, true);
        }

        [Test]
        public void CSVSwitches_WriteOneFileOrManyFilesPerKind()
        {
            string Many = Directory.CreateDirectory(Path.Combine(Dir, "many")).FullName;
            // Without -o, -CSVOne writes a single Costs.csv beside the project; -CSVMany with -o
            // writes several Costs_ files and no single Costs.csv.
            StringAssert.Contains("Exported CSV files to", Engine(Project, "-CSVOne"));
            Engine(Project, "-CSVMany", "-o", Many);
            Assert.That(File.Exists(Path.Combine(Dir, "Costs.csv")));
            Assert.That(Directory.GetFiles(Many, "Costs_*.csv").Length > 1 && !File.Exists(Path.Combine(Many, "Costs.csv")));
        }

        [Test]
        public void Pattern_EvaluatesEveryMatchingProject_AndGoesOnAfterOneThatDoesNotLoad()
        {
            Copy("Second.xml");
            // The element is never closed, so this project fails to load; the engine must report
            // it and still write results for Bldg and Second.
            File.WriteAllText(Path.Combine(Dir, "Aborted.xml"), "<Project FileVersion=\"2.3\">");
            string Output = Engine(Path.Combine(Dir, "*.xml"));
            StringAssert.Contains("Error loading project " + Path.Combine(Dir, "Aborted.xml"), Output);
            Assert.That(File.Exists(ResultFile) && File.Exists(Path.Combine(Dir, "Second_results.xml")));

            // a pattern under a folder of the working directory
            Directory.CreateDirectory(Path.Combine(Dir, "Sub"));
            File.Move(Path.Combine(Dir, "Second.xml"), Path.Combine(Dir, "Sub", "Second.xml"));
            // The relative pattern is resolved against the working directory Dir, and the results
            // go beside the project inside Sub.
            EngineIn(Dir, "Sub/*.xml");
            Assert.That(File.Exists(Path.Combine(Dir, "Sub", "Second_results.xml")));
        }
    }
}
