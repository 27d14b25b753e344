/*
 * Runs project files through the calculation engine from the command line. Switches are read
 * first; every other argument is expanded by Glob into project paths. The main form is created in
 * batch mode and each project is loaded, given the optional seed, calculated, saved as results and
 * optionally exported as CSV. A failure at any stage is reported on the console and moves on to
 * the next project. XML saving finishes on a background worker, so TempReturnInfo carries its
 * completion flag back to a polling loop. If no project paths result, the help text is printed
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Linq;
using System.IO;
using DalvoVel;
using PactNet.Results;
using PactNet.Shared;
using System.ComponentModel;
using System.Windows.Forms;


namespace PactNet.PactEngine
{
    static class PactEngineStartup
    {

        /// <summary>
        /// Used only by the glob helpers to split patterns; other path building in Main appends a
        /// backslash directly.
        /// </summary>
        static char DirSep = Path.DirectorySeparatorChar;   

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the thread that creates the form.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Shared.Logger.SetupLogger();
            Shared.clsUserOptions.ForceNoSave = true;
            List<string> projectNames = new List<string>();
            // -1 means keep the project's own seed, so a seed of -1 cannot be forced from the
            // command line.
            int RunSeedVal = -1;
            string OutputDir = "";
            bool AddDateTimetoOutputFile = false;
            bool binary = false;
            bool CSVExport = false;
            bool CSVExportMany = false;
            try
            {
                // Arguments are read left to right, so a later switch overrides an earlier one;
                // for example "-CSVMany -CSVOne" ends with one file per data type.
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "-e")
                        Shared.clsUserOptions.ExportInternalData = true;
                    else if (args[i] == "-s")
                    {
                        // If the value is missing or not a number, the exception reaches the outer
                        // catch and the whole run stops with the "Unexpected input parameter"
                        // message.
                        RunSeedVal = int.Parse(args[i + 1]);
                        i++;
                    }
                    else if (args[i] == "-h" || args[i] == "/h" || args[i] == "-help" || args[i] == "-?")
                    {
                        OutputHelpInfo();
                        return;
                    }
                    else if (args[i] == "-t-")
                        Shared.clsUserOptions.UseThreading = false;
                    else if (args[i] == "-t+")
                        Shared.clsUserOptions.UseThreading = true;
                    else if (args[i].ToLower() == "-csvmany")
                    {
                        CSVExportMany = true;
                        CSVExport = true;
                    }
                    else if (args[i].ToLower() == "-csvone")
                    {
                        CSVExportMany = false;
                        CSVExport = true;
                    }
                    else if (args[i] == "-d")
                        AddDateTimetoOutputFile = true;
                    else if (args[i] == "-b")
                        binary = true;
                    else if (args[i] == "-o")
                    {
                        // Takes the next argument as the directory and ensures a trailing
                        // backslash, because output names are later built by plain string
                        // concatenation.
                        i++;
                        OutputDir = args[i];
                        if (!OutputDir.EndsWith("\\"))
                            OutputDir += "\\";

                    }
                    else
                    {
                        // Any argument that is not a switch is a file pattern, and one pattern can
                        // match many files. A file matched by two patterns is added, and
                        // processed, twice.
                        try
                        {
                            string inputName = args[i];
                            string tpath = "";
                            string tfilename = "";
                            if (!SSString.SplitPathFileName(inputName, out tpath, out tfilename))
                            {
                                Console.WriteLine("Could not parse input file names");
                                return;
                            }

                            // A bare file name or pattern, or one under a relative folder, is
                            // resolved against the current directory.
                            if (!Path.IsPathRooted(inputName))
                                tpath = Environment.CurrentDirectory + "\\" + tpath;

                            // Glob is lazy, so directory errors are raised here, inside this try,
                            // and end the program before any project runs. Glob splits at DirSep,
                            // while the split path above is joined with backslashes.
                            foreach (string s in Glob((tpath + tfilename).Replace('\\', DirSep)))
                            {
                                projectNames.Add(s);
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Could not parse input file names:" + ex.Message);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unexpected input parameter. type -h for help: " + ex.Message);
                return;
            }


            // Also reached when the patterns matched no files.
            if (projectNames.Count != 0)
            {
                try
                {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        frmMainEngine mainForm=new frmMainEngine ();
                        mainForm.Show();
                        // Batch mode is set after the form is shown and before any project is
                        // loaded.
                        mainForm.InBatchMode = true;
                        foreach (string p in projectNames)
                        {
                            //load
                            string tpath = "";
                            string tfilename = "";
                            string opath = "";
                            try
                            {

                                // The split result is not checked here because every path already
                                // passed through Glob.
                                SSString.SplitPathFileName(p, out tpath, out tfilename);
                                mainForm.LoadProjectInternal(tpath, tfilename);
                                Console.WriteLine("Project File " + p + " loaded");

                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Error loading project " + p + " : " + ex.Message); continue;
                            }
                            try
                            {
                                // The seed override goes through the form's seed text box before
                                // Calculate runs, so the same seed is used for every project.
                                if (RunSeedVal != -1)
                                {
                                    mainForm.mnutxtMainOptionsSeedValue.Text = RunSeedVal.ToString();
                                }
                                mainForm.Calculate();
                                Console.WriteLine("Calculate completed successfully");
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Calculate failed: " + ex.Message); continue;
                            }
                            //when runner is done...
                            try
                            {
                                string outFilename = "";
                                // Strips only the last extension: "run.v2.pct" becomes "run.v2".
                                // The "> 0" test keeps a name such as ".pct", whose only dot is
                                // first, unchanged.
                                if (tfilename.LastIndexOf(".") > 0)
                                {
                                    outFilename = tfilename.Substring(0, tfilename.LastIndexOf("."));
                                }
                                else
                                {
                                    outFilename = tfilename;
                                }

                                // Results go to the -o directory if one was given, otherwise
                                // beside the input. For example, C:\p\model.pct with no switches
                                // becomes C:\p\model_results.xml. opath is kept for the CSV
                                // export.
                                if (OutputDir != "")
                                {
                                    outFilename = OutputDir + outFilename;
                                    opath = OutputDir;
                                }
                                else
                                {
                                    outFilename = tpath + outFilename;
                                    opath = tpath;
                                }
                                // Without -d, a rerun overwrites the previous result file of the
                                // same name.
                                outFilename += "_results";
                                if (AddDateTimetoOutputFile)
                                {
                                    // The sortable "s" format contains colons, which Windows file
                                    // names cannot hold, so they become dots.
                                    outFilename = outFilename + "_" + DateTime.Now.ToString("s").Replace(':', '.');
                                }
                                if (binary)
                                {
                                    outFilename += ".bin";
                                    mainForm.SaveFile(outFilename);
                                }
                                else
                                {
                                    // The XML save finishes asynchronously and reports through the
                                    // completion handler passed in.
                                    outFilename += ".xml";
                                    TempReturnInfo tempret = new TempReturnInfo();
                                    RunWorkerCompletedEventHandler returnHandler = new RunWorkerCompletedEventHandler(tempret.backgroundWorker1_RunWorkerCompleted);
                                    mainForm.SaveProjectToXMLFile(outFilename, returnHandler);
                                    // Pumps the message loop so the background worker's completed
                                    // event can run and set Done; without DoEvents the flag would
                                    // never change on this thread.
                                    while (!(tempret.Done))
                                    {
                                        Application.DoEvents();
                                    }
                                    // A failed worker reports through the catch below, not as saved.
                                    if (tempret.Error != null)
                                        throw tempret.Error;

                                }
                                Console.WriteLine("Result file saved to " + outFilename);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Error saving results: " + ex.Message);
                                continue;
                            }
                            // Reached only if the result file was saved. An export failure is only
                            // logged, since the loop ends here anyway.
                            if (CSVExport)
                            {
                                try
                                {
                                    // Receives the directory rather than the result file name.
                                    clsExports.ExportAll(mainForm.CurrentResults,opath,CSVExportMany);
                                    Console.WriteLine("Exported CSV files to "+opath);
                                }

                                catch (Exception ex)
                                {
                                    Console.WriteLine("Error exporting CSV files: " + ex.Message);
                                }
                            }

                        }

                    return;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Unknown Error: " + ex.Message);
                    return;
                }
            }
            else
            {
                OutputHelpInfo();
                return;

            }

        }
        /// <summary>
        /// Prints the usage text; called for -h and when no input files are found.
        /// </summary>
        public static void OutputHelpInfo()
        {
            Console.Out.WriteLine("PACT 2 Engine Commandline");
            Console.Out.WriteLine("Ver "+Globals.VersionNum);
            Console.Out.WriteLine("");
            Console.Out.WriteLine("PactEngine InputFileName(s) [OPTIONS] -o OutputDirName");
            Console.Out.WriteLine("");
            Console.Out.WriteLine("The defaults set in the program GUI will apply unless overridden with a command line switch.");
            Console.Out.WriteLine("");
            Console.Out.WriteLine("-h\t\tHelp information");
            Console.Out.WriteLine("-t+\t\tTurn multi-threading on");
            Console.Out.WriteLine("-t-\t\tTurn multi-threading off");
            Console.Out.WriteLine("-s # \t\tOverride the seed value");
            Console.Out.WriteLine("-e\t\tExport internal decomposition Data");
            Console.Out.WriteLine("-d\t\tAdd Date/Time stamp to output filename");
            Console.Out.WriteLine("-b\t\tSave results as a binary formatted file (default is XML format)");
            Console.Out.WriteLine("-o\t\tSet the output directory");
            Console.Out.WriteLine("-CSVMany\tExport additional CSV files, with many files of uniform data");
            Console.Out.WriteLine("-CSVOne\t\tExport additional CSV files, with one file per type of data");
        }
        /// <summary>
        /// Splits the pattern at its first separator and re-adds the separator to the head. For
        /// example, "C:\data\run*\*.pct" becomes head "C:\" and tail "data\run*\*.pct".
        /// </summary>
        public static IEnumerable<string> Glob(string glob)
        {
            foreach (string path in Glob(PathHead(glob) + DirSep, PathTail(glob)))
                yield return path;
        }
        /// <summary>
        /// If the tail has no separator, it is a file pattern matched in head. Otherwise its first
        /// segment is a directory pattern, and the method recurses into each matching subdirectory
        /// with the rest of the tail. Results are sorted within each directory. Directory.GetFiles
        /// and Directory.GetDirectories return their paths joined to head, so they are used as given.
        /// </summary>
        public static IEnumerable<string> Glob(string head, string tail)
        {
            if (PathTail(tail) == tail)
                foreach (string path in Directory.GetFiles(head, tail).OrderBy(s => s))
                    yield return path;
            else
            {
                foreach (string subdir in Directory.GetDirectories(head, PathHead(tail)).OrderBy(s => s))
                    foreach (string subpath in Glob(subdir, PathTail(tail)))
                        yield return subpath;
            }
        }
        /// <summary>
        /// A UNC path keeps "\\server\share" together as its head, so recursion starts at the share
        /// rather than splitting the server name off alone. Other paths return their first segment,
        /// such as "C:".
        /// </summary>
        static string PathHead(string path)
        {
            if (path.StartsWith(DirSep + "" + DirSep))
                return (path.Substring(0, 2) + path.Substring(2).Split(DirSep)[0] + DirSep + path.Substring(2).Split(DirSep)[1]);
            return path.Split(DirSep)[0];
        }
        /// <summary>
        /// Returns everything after the head and its separator. A path with no separator is
        /// returned unchanged, which Glob uses as its test for the last segment.
        /// </summary>
        static string PathTail(string path)
        {
            if (!path.Contains(DirSep))
                return path;
            return path.Substring(1 + PathHead(path).Length);
        }


    }


    /// <summary>
    /// A completion flag shared between the XML save's background worker and the polling loop in
    /// Main.
    /// </summary>
    public class TempReturnInfo
    {

        public bool Done = false;
        public Exception Error;
        /// <summary>
        /// Sets Done whatever the outcome reported in e, so the polling loop always ends once the
        /// worker completes; a failure is kept in Error.
        /// </summary>
        public void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Error = e.Error;
            Done = true;
        }
    }

}
