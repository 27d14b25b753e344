/*
 * Loads and saves the form's result set, and writes it out as files in the export directory.
 * LoadProjectResults and SaveResults pick a binary or XML format from the file extension, and a
 * failed load puts back the previous result set and file name. Every export handler first calls
 * ExportSetup, which requires a loaded result set and an existing export directory. Most handlers
 * hand the whole result set to clsExports, and the many-files radio button chooses the _MaxFiles
 * or _MinFiles variant. The per-realization handlers instead build one CSV themselves, filtered by
 * the floors, directions and PGs chosen in three list boxes whose first entry stands for all.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PactNet.Results;
using PactNet.Shared;
using PactNet.Fragilities;
using DalvoVel;
using log4net;

namespace PactNet.ResultManager
{
    public partial class frmResults1 : Form
    {
        /// <summary>
        /// Loads a .bin or .xml result file into CurrentResults, refreshes the form through
        /// ResultsChanged and ShowCurrentResults, and adds the path to the recent list. The
        /// extension test lowercases the path, so "Run.BIN" loads as binary. ReportCallBack, when
        /// given, is attached only on the XML path.
        /// </summary>
        public void LoadProjectResults(String FilePathAndName, clsResultSet.IOEventHandler ReportCallBack = null)
        {
            // Captured before anything is replaced, so the catch block can restore both the result
            // set and the file name after a failed load.
            clsResultSet PreviousResults = CurrentResults;
            String PreviousFileName = LastFileNameUsed;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ShowProgress("Loading File");

                if (FilePathAndName.ToLower().EndsWith(".bin"))
                {
                    Stream s = File.OpenRead(FilePathAndName);
                    try
                    {
                        // LoadingCallback is handed to the deserializer; the finally block closes
                        // the stream even when deserialization throws.
                        CurrentResults = SSSerializing.Deserialize<clsResultSet>(s, LoadingCallback);
                    }
                    finally
                    {
                        s.Close();
                    }
                }
                else if (FilePathAndName.ToLower().EndsWith(".xml"))
                {
                    // A fresh set is created and the caller's handler is subscribed before
                    // loading, so IO reports raised during LoadXMLProject2 reach the caller.
                    CurrentResults  = new clsResultSet();
                    if (ReportCallBack != null) CurrentResults.IOReport += ReportCallBack;
                    CurrentResults.LoadXMLProject2(FilePathAndName);
                }

                // Recorded only once the load call has returned without throwing.
                this.LastFileNameUsed = FilePathAndName;

                // ResultsChanged runs before the path goes into the recent list and before
                // ShowCurrentResults draws the new set.
                ResultsChanged();
                clsUserOptions.AddToRecentResultList(FilePathAndName);
                ShowCurrentResults();
            }
            catch (Exception e)
            {
                Mainlog.Error("Error loading file", e);
                MessageBox.Show("Error loading file: " + e.Message);
                // Restores the state captured at entry, because the XML path has already replaced
                // CurrentResults with a set that may be only partly loaded. ResultsChanged is then
                // called again so the form reflects the restored set.
                CurrentResults = PreviousResults;
                this.LastFileNameUsed = PreviousFileName;
                ResultsChanged();
            }
            finally
            {
                // Detaches the handler from whichever set is current after the try or catch, so
                // the loaded set keeps no reference to the caller's callback. Removing a handler
                // that was never added, as on the binary path, has no effect.
                if (CurrentResults != null) CurrentResults.IOReport -= ReportCallBack;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Suggests a folder and file name, shows the save dialog, and saves only when the user
        /// confirms with OK; cancelling changes nothing.
        /// </summary>
        private void SaveAsResults()
        {
            if (CurrentResults == null)
            {
                MessageBox.Show("Error: No Result Set Loaded");
                return;
            }

            // The projects folder is only the fallback start folder; it is replaced below when a
            // previous file name exists.
            saveFileDialog1.InitialDirectory = Globals.Projects();
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.Filter = "XML Files (*.xml)|*.xml|Binary Files (*.bin)|*.bin";

            String FileNameDefault = "";

            try
            {
                // With a previous file, the dialog opens in that file's folder and offers its
                // name. Otherwise the name is built from the master project's file name.
                if (LastFileNameUsed != "")
                {
                    string path, file;
                    SSString.SplitPathFileName(LastFileNameUsed, out path, out file);

                    saveFileDialog1.InitialDirectory = path;

                    FileNameDefault = file;
                }
                else
                {
                    if (!string.IsNullOrEmpty(CurrentResults.MasterProject.FileName))
                    {
                        // The last extension is stripped only when the dot is not the first
                        // character: "Bldg.v2.xml" gives "Bldg.v2", while ".hidden" stays whole.
                        if (CurrentResults.MasterProject.FileName.LastIndexOf(".")>0)
                            FileNameDefault = CurrentResults.MasterProject.FileName.Substring(0, CurrentResults.MasterProject.FileName.LastIndexOf("."));
                        else
                            FileNameDefault = CurrentResults.MasterProject.FileName;
                    }

                    // Appends a sortable timestamp from the "s" format with colons turned into
                    // dots, giving a name shaped like "Bldg_results_yyyy-MM-ddTHH.mm.ss", since
                    // Windows file names cannot hold colons. With no project file name, the result
                    // starts with "_results_".
                    FileNameDefault = FileNameDefault + "_results_" + DateTime.Now.ToString("s").Replace(':', '.');
                }
            }
            catch (Exception e)
            {
                // Any failure while building the default name ends the save before the dialog is
                // shown.
                Mainlog.Error("Defaultfilename not set correctly. Name = " + FileNameDefault, e);
                FileNameDefault = "";
                MessageBox.Show("Internal error creating default filename");
                return;
            }

            saveFileDialog1.FileName = FileNameDefault;

            DialogResult dlgResult = saveFileDialog1.ShowDialog(this);

            if (dlgResult == DialogResult.OK)
            {
                SaveResults(saveFileDialog1.FileName);
            }

            saveFileDialog1.Dispose();
        }

        /// <summary>
        /// Writes CurrentResults in the format named by the extension, then records the path,
        /// updates the window title and adds the path to the recent list. Errors are shown and
        /// logged here rather than thrown to the caller.
        /// </summary>
        public void SaveResults(String FilePathAndName)
        {
            if (CurrentResults == null)
            {
                MessageBox.Show("Nothing to save");
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The extension test is case-sensitive here. Any name not ending exactly in ".bin"
                // or ".xml" reaches the throw below and is reported by the catch.
                if (FilePathAndName.EndsWith(".bin"))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // FileMode.Create truncates an existing file, and FileShare.None keeps other
                    // handles off it while it is written.
                    Stream s = new FileStream(FilePathAndName, FileMode.Create, FileAccess.Write, FileShare.None);
                    try
                    {
                        b.Serialize(s, CurrentResults);
                    }
                    finally
                    {
                        s.Close();
                    }
                }
                else if (FilePathAndName.EndsWith(".xml"))
                {
                    CurrentResults.SaveProjectToXMLFile(FilePathAndName);
                }
                else throw new ApplicationException("Could not determine file format.");

               
                    // Reached only after the write succeeded, so a failed save leaves the previous
                    // file name, title and recent list unchanged.
                    LastFileNameUsed = FilePathAndName;

                    string path, file;
                    // The title shows only the file part, and it is left as it was when the split
                    // reports failure.
                    if (LastFileNameUsed != "")
                    if (SSString.SplitPathFileName(LastFileNameUsed, out path, out file))
                    {
                        this.Text = "Scenario/Intensity Results - " + file;
                    }

                    clsUserOptions.AddToRecentResultList(FilePathAndName);
            }
            catch (Exception e)
            {
                MessageBox.Show("Saving file failed " + e.Message);
                Mainlog.Error("Saving file failed", e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Precondition for every export handler. It returns false, after telling the user why,
        /// when no result set is loaded or when the export directory is missing and cannot be
        /// created; a missing directory is created here on demand.
        /// </summary>
        private Boolean ExportSetup()
        {
            if (CurrentResults == null)
            {
                MessageBox.Show("No Results have been loaded.");
                return false;
            }

            if (!Directory.Exists(Globals.ExportDir()))
            {
                try
                {
                    Directory.CreateDirectory(Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    Mainlog.Error("Could not create export directory", ex);
                    MessageBox.Show("Could not create export directory at " + Globals.ExportDir());
                    return false;
                }
            }

            return true;
        }

        private void btnExportEDPs_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            // The many-files radio button selects the _MaxFiles variant, otherwise _MinFiles. A
            // failure is shown in a message box and the handler returns normally; the whole-set
            // handlers below repeat this pattern.
            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportEDPs_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportEDPs_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }

        }

        private void btnExportDS_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportDS_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportDS_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }

        }

        private void btnExportCosts_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportCosts_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportCosts_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        private void btnExportTimes_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportTime_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportTime_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        private void btnExportDeaths_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    // Deaths and population share one try, so if the deaths export throws, the
                    // population file is not written.
                    clsExports.ExportDeaths_MaxFiles(CurrentResults, Globals.ExportDir());
                    clsExports.ExportPopulation_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportDeaths_MinFiles(CurrentResults, Globals.ExportDir());
                    clsExports.ExportPopulation_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        private void btnExportInjuries_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    // As with deaths, the population export is skipped when the injuries export
                    // throws.
                    clsExports.ExportInjuries_MaxFiles(CurrentResults, Globals.ExportDir());
                    clsExports.ExportPopulation_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportInjuries_MinFiles(CurrentResults, Globals.ExportDir());
                    clsExports.ExportPopulation_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        /// <summary>
        /// The summary is written first in either mode. If it fails, the handler returns and no
        /// per-mode files are written.
        /// </summary>
        private void btnExportRedTags_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            // Always save a summary file
            try
            {
                clsExports.ExportRedTags_Summary(CurrentResults, Globals.ExportDir());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file:" + ex.Message);
                return;
            }

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportRedTags_MaxFiles(CurrentResults, Globals.ExportDir());
                    // The status line is updated only when the export returned without throwing.
                    txtCurrentStatus.Text = "Exported Unsafe Placard data to " + Globals.ExportDir();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportRedTags_MinFiles(CurrentResults,Globals.ExportDir());
                    txtCurrentStatus.Text = "Exported Unsafe Placard data to " + Globals.ExportDir();
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        private void btnExportLongLeads_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportLongLeads_MaxFiles(CurrentResults, Globals.ExportDir());
                    txtCurrentStatus.Text = "Exported Long Lead data to " + Globals.ExportDir();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportLongLeads_MinFiles(CurrentResults, Globals.ExportDir());
                    txtCurrentStatus.Text = "Exported Long Lead data to " + Globals.ExportDir();
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        /// <summary>
        /// The collapse and residual-drift exports ignore the many-files option and always go
        /// through a single call.
        /// </summary>
        private void btnExportCollapse_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            try
            {
                clsExports.ExportCollapse(CurrentResults, Globals.ExportDir());
                txtCurrentStatus.Text = "Exported Collapse data to " + Globals.ExportDir();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file:" + ex.Message);
            }
        }

        private void btnResidualDrift_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            try
            {
                clsExports.ExportResidalDrift(CurrentResults, Globals.ExportDir());
                txtCurrentStatus.Text = "Exported Residual Drift data to " + Globals.ExportDir();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file:" + ex.Message);
            }
        }

        /// <summary>
        /// Turns list box selections into zero-based floor indices. Entry 0 is the all-floors
        /// choice, so selecting it, or selecting nothing, returns null, which callers pass on as no
        /// filter. Otherwise each index is shifted down by one: selecting entries 2 and 4 gives {1,
        /// 3}. A non-null result is never empty.
        /// </summary>
        public Int32[] GetSelectedExportFloors()
        {
            ListBox.SelectedIndexCollection indices = lstExportFloors.SelectedIndices;

            if (indices.Contains(0) || indices.Count == 0) return null;

            Int32[] selectedFloors = new int[indices.Count];

            for (int i = 0; i < indices.Count; i++)
            {
                selectedFloors[i] = indices[i] - 1;
            }

            return selectedFloors;
        }

        /// <summary>
        /// Same mapping for directions: null for all or none, otherwise each list index minus one,
        /// so entry 1 becomes direction 0.
        /// </summary>
        public Int32[] GetSelectedExportDirs()
        {
            ListBox.SelectedIndexCollection indices = lstExportDirections.SelectedIndices;

            if (indices.Contains(0) || indices.Count == 0) return null;

            Int32[] selectedDirs = new int[indices.Count];

            for (int i = 0; i < indices.Count; i++)
            {
                selectedDirs[i] = indices[i] - 1;
            }
            return selectedDirs;
        }

        /// <summary>
        /// Returns the PG IDs of the selected entries, or null when entry 0 or nothing is selected.
        /// Each selected item must be a string that contains a colon, and the ID is the text before
        /// the first colon, so "ABC:desc" gives "ABC".
        /// </summary>
        public String[] GetSelectedFragilities()
        {
            ListBox.SelectedIndexCollection indices = lstExportPGs.SelectedIndices;

            if (indices.Contains(0) || indices.Count == 0) return null;

            String[] selectedFrags = new string[indices.Count];

            for (int i = 0; i < indices.Count; i++)
            {
                String tag = (String)lstExportPGs.Items[indices[i]];
                String fname = tag.Substring(0, tag.IndexOf(":"));
                selectedFrags[i] = fname;
            }
            return selectedFrags;
        }

        /// <summary>
        /// Joins the floor, direction and PG tags. With spaces, the tags are separated by " - ",
        /// for example "All Floors - All Directions - All PGs" in a CSV title line. Without spaces,
        /// they run together, for example "AllFloorsAllDirsAllPGs" in file names.
        /// </summary>
        public String GetFullExportString(Int32[] SelectedFloors, Int32[] SelectedDirs, String[] SelectedFrags, Boolean IncludeSpaces)
        {
            String tag = "";
            if (IncludeSpaces)
            {
                tag = GetExportFloorString(SelectedFloors, IncludeSpaces) + " - ";
                tag += GetExportDirString(SelectedDirs, IncludeSpaces) + " - ";
                tag += GetExportFragsString(SelectedFrags, IncludeSpaces);
            }
            else
            {
                tag = GetExportFloorString(SelectedFloors, IncludeSpaces);
                tag += GetExportDirString(SelectedDirs, IncludeSpaces);
                tag += GetExportFragsString(SelectedFrags, IncludeSpaces);
            }
            return tag;

        }

        /// <summary>
        /// Shows floors one-based by adding 1 back to each index and joins them with dashes: {1, 3}
        /// gives "Floors2-4", or "Floors: 2-4" with spaces. The last element is written outside the
        /// loop, so the array must not be empty; the selection methods never return an empty one.
        /// </summary>
        public String GetExportFloorString(Int32[] SelectedFloors, Boolean IncludeSpaces)
        {
            String tag;
            if (SelectedFloors == null)
            {
                if (IncludeSpaces) tag = "All Floors"; else tag = "AllFloors";
            }
            else
            {
                if (IncludeSpaces) tag = "Floors: "; else tag = "Floors";

                for (int i = 0; i < SelectedFloors.Count() - 1; i++)
                {
                    tag += (SelectedFloors[i] + 1).ToString() + "-";
                }

                tag += (SelectedFloors[SelectedFloors.Count() - 1] + 1).ToString();
            }
            return tag;
        }

        /// <summary>
        /// Same layout as the floor tag, with "Dir" or "Directions: " as the prefix: {0, 1} gives
        /// "Dir1-2".
        /// </summary>
        public String GetExportDirString(Int32[] SelectedDirs, Boolean IncludeSpaces)
        {
            String tag;
            if (SelectedDirs == null)
            {
                if (IncludeSpaces) tag = "All Directions"; else tag = "AllDirs";
            }
            else
            {
                if (IncludeSpaces) tag = "Directions: "; else tag = "Dir";
                for (int i = 0; i < SelectedDirs.Count() - 1; i++)
                {
                    tag += (SelectedDirs[i] + 1).ToString() + "-";
                }

                tag += (SelectedDirs[SelectedDirs.Count() - 1] + 1).ToString();
            }
            return tag;

        }

        /// <summary>
        /// IDs are written as given and joined by dashes: {"A", "B"} gives "PGsA-B", or "PGs: A-B"
        /// with spaces.
        /// </summary>
        public String GetExportFragsString(String[] SelectedFragilties, Boolean IncludeSpaces)
        {
            String tag;
            if (SelectedFragilties == null)
            {
                if (IncludeSpaces) tag = "All PGs"; else tag = "AllPGs";
            }
            else
            {
                if (IncludeSpaces) tag = "PGs: "; else tag = "PGs";

                for (int i = 0; i < SelectedFragilties.Count() - 1; i++)
                {
                    tag += SelectedFragilties[i] + "-";
                }

                tag += SelectedFragilties[SelectedFragilties.Count() - 1];
            }
            return tag;
        }

        /// <summary>
        /// Writes one CSV row per analysis run and one column per realization, holding total cost
        /// filtered by the current floor, direction and PG selections. With nothing narrowed, the
        /// file is "RealCost_AllFloorsAllDirsAllPGs.csv".
        /// </summary>
        private void btnExportRealCosts_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            Int32[] selectedFloors = GetSelectedExportFloors();
            Int32[] selectedDirs = GetSelectedExportDirs();
            String[] selectedFrags = GetSelectedFragilities();

            // The file name carries the filter, so each combination of selections gets its own
            // file. A file with the same name is overwritten, because the append flag is false.
            String fname = "RealCost_" + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, false) + ".csv";

            StreamWriter fout;
            try
            {
                // The directory and file name are joined by plain concatenation, so ExportDir must
                // end with a path separator for the file to land inside it.
                fout = new StreamWriter(Globals.ExportDir() + fname, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file " + Globals.ExportDir() + fname + ". " + ex.Message);
                return;
            }

            // A failure to open the file is reported and ends the handler. Failures while writing
            // are not caught here and propagate, while the finally block still closes the file.
            try
            {
                fout.WriteLine(GetFullExportString(selectedFloors, selectedDirs, selectedFrags, true));

                fout.Write("Intensity");

                // The header's realization count comes from the first analysis run only, while
                // each data row uses its own run's count.
                for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
                {
                    fout.Write(",Real " + (i + 1).ToString());
                }
                fout.WriteLine();

                foreach (clsResultAnalysis ra in CurrentResults.AnalysisRuns)
                {
                    // The first column is the run number made one-based; run 0 is written as 1.
                    fout.Write((ra.RunNum + 1).ToString());
                    for (int i = 0; i < ra.NumRealizations; i++)
                    {
                        fout.Write("," + ra.Realizations[i].GetTotalCost(selectedFloors, selectedDirs, selectedFrags));
                    }
                    fout.WriteLine();
                }
                // In this handler the status is set inside the try, before the file is closed. The
                // time, fatality and injury handlers set it after closing.
                txtCurrentStatus.Text = "Wrote " + fname;
            }
            finally
            {
                fout.Close();
            }
        }


        /// <summary>
        /// Same layout as the cost export, but the values come from GetTotalTime with its extra
        /// flag set to true, and the title line begins with "Serial Time".
        /// </summary>
        private void btnExportRealTime_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            Int32[] selectedFloors = GetSelectedExportFloors();
            Int32[] selectedDirs = GetSelectedExportDirs();
            String[] selectedFrags = GetSelectedFragilities();

            String fname = "RealTime_" + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, false) + ".csv";

            StreamWriter fout;
            try
            {
                fout = new StreamWriter(Globals.ExportDir() + fname, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file " + Globals.ExportDir() + fname + ". " + ex.Message);
                return;
            }

            try
            {
                fout.WriteLine("Serial Time " + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, true));

                fout.Write("Intensity");

                for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
                {
                    fout.Write(",Real " + (i + 1).ToString());
                }

                fout.WriteLine();

                foreach (clsResultAnalysis ra in CurrentResults.AnalysisRuns)
                {
                    fout.Write((ra.RunNum + 1).ToString());
                    for (int i = 0; i < ra.NumRealizations; i++)
                    {
                        fout.Write("," + ra.Realizations[i].GetTotalTime(selectedFloors, selectedDirs, selectedFrags, true));
                    }
                    fout.WriteLine();
                }
            }
            finally
            {
                fout.Close();
            }
            txtCurrentStatus.Text = "Wrote " + fname;
        }
        /// <summary>
        /// Same layout as the cost export, filled with GetTotalDeaths for each realization under
        /// the same three filters.
        /// </summary>
        private void btnExportRealFatalities_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            Int32[] selectedFloors = GetSelectedExportFloors();
            Int32[] selectedDirs = GetSelectedExportDirs();
            String[] selectedFrags = GetSelectedFragilities();

            String fname = "RealFatalities_" + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, false) + ".csv";

            StreamWriter fout;
            try
            {
                fout = new StreamWriter(Globals.ExportDir() + fname, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file " + Globals.ExportDir() + fname + ". " + ex.Message);
                return;
            }

            try
            {
                fout.WriteLine(GetFullExportString(selectedFloors, selectedDirs, selectedFrags, true));

                fout.Write("Intensity");

                for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
                {
                    fout.Write(",Real " + (i + 1).ToString());
                }
                fout.WriteLine();

                foreach (clsResultAnalysis ra in CurrentResults.AnalysisRuns)
                {
                    fout.Write((ra.RunNum + 1).ToString());
                    for (int i = 0; i < ra.NumRealizations; i++)
                    {
                        fout.Write("," + ra.Realizations[i].GetTotalDeaths(selectedFloors, selectedDirs, selectedFrags));
                    }
                    fout.WriteLine();
                }
            }
            finally
            {
                fout.Close();
            }
            txtCurrentStatus.Text = "Wrote " + fname;
        }
        /// <summary>
        /// Same layout as the cost export, filled with GetTotalInjuries for each realization.
        /// </summary>
        private void btnExportRealInjuries_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            Int32[] selectedFloors = GetSelectedExportFloors();
            Int32[] selectedDirs = GetSelectedExportDirs();
            String[] selectedFrags = GetSelectedFragilities();

            String fname = "RealInjuries_" + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, false) + ".csv";

            StreamWriter fout;
            try
            {
                fout = new StreamWriter(Globals.ExportDir() + fname, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file " + Globals.ExportDir() + fname + ". " + ex.Message);
                return;
            }

            try
            {
                fout.WriteLine(GetFullExportString(selectedFloors, selectedDirs, selectedFrags, true));

                fout.Write("Intensity");

                for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
                {
                    fout.Write(",Real " + (i + 1).ToString());
                }
                fout.WriteLine();

                foreach (clsResultAnalysis ra in CurrentResults.AnalysisRuns)
                {
                    fout.Write((ra.RunNum + 1).ToString());
                    for (int i = 0; i < ra.NumRealizations; i++)
                    {
                        fout.Write("," + ra.Realizations[i].GetTotalInjuries(selectedFloors, selectedDirs, selectedFrags));
                    }
                    fout.WriteLine();
                }
            }
            finally
            {
                fout.Close();
            }
            txtCurrentStatus.Text = "Wrote " + fname;
        }

        /// <summary>
        /// Same layout as the cost export, filled with GetTotalECarbon for each realization.
        /// </summary>
        private void btnExportRealCarbon_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            Int32[] selectedFloors = GetSelectedExportFloors();
            Int32[] selectedDirs = GetSelectedExportDirs();
            String[] selectedFrags = GetSelectedFragilities();

            String fname = "RealCarbon_" + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, false) + ".csv";

            StreamWriter fout;
            try
            {
                fout = new StreamWriter(Globals.ExportDir() + fname, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file " + Globals.ExportDir() + fname + ". " + ex.Message);
                return;
            }

            try
            {
                fout.WriteLine(GetFullExportString(selectedFloors, selectedDirs, selectedFrags, true));

                fout.Write("Intensity");

                for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
                {
                    fout.Write(",Real " + (i + 1).ToString());
                }
                fout.WriteLine();

                foreach (clsResultAnalysis ra in CurrentResults.AnalysisRuns)
                {
                    fout.Write((ra.RunNum + 1).ToString());
                    for (int i = 0; i < ra.NumRealizations; i++)
                    {
                        fout.Write("," + ra.Realizations[i].GetTotalECarbon(selectedFloors, selectedDirs, selectedFrags));
                    }
                    fout.WriteLine();
                }

                txtCurrentStatus.Text = "Wrote " + fname;
            }
            finally
            {
                fout.Close();
            }
        }

        /// <summary>
        /// Same layout as the cost export, filled with GetTotalEEnergy for each realization.
        /// </summary>
        private void btnExportRealEnergy_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            Int32[] selectedFloors = GetSelectedExportFloors();
            Int32[] selectedDirs = GetSelectedExportDirs();
            String[] selectedFrags = GetSelectedFragilities();

            String fname = "RealEnergy_" + GetFullExportString(selectedFloors, selectedDirs, selectedFrags, false) + ".csv";

            StreamWriter fout;
            try
            {
                fout = new StreamWriter(Globals.ExportDir() + fname, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create file " + Globals.ExportDir() + fname + ". " + ex.Message);
                return;
            }

            try
            {
                fout.WriteLine(GetFullExportString(selectedFloors, selectedDirs, selectedFrags, true));

                fout.Write("Intensity");

                for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
                {
                    fout.Write(",Real " + (i + 1).ToString());
                }
                fout.WriteLine();

                foreach (clsResultAnalysis ra in CurrentResults.AnalysisRuns)
                {
                    fout.Write((ra.RunNum + 1).ToString());
                    for (int i = 0; i < ra.NumRealizations; i++)
                    {
                        fout.Write("," + ra.Realizations[i].GetTotalEEnergy(selectedFloors, selectedDirs, selectedFrags));
                    }
                    fout.WriteLine();
                }
                txtCurrentStatus.Text = "Wrote " + fname;
            }
            finally
            {
                fout.Close();
            }
        }

        /// <summary>
        /// Carbon and energy follow the same many-files or few-files choice as the other whole-set
        /// exports, and do not set the status line.
        /// </summary>
        private void btnExportCarbon_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportCarbon_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportCarbon_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }

        private void btnExportEnergy_Click(object sender, EventArgs e)
        {
            if (!ExportSetup()) return;

            if (rdoManyFiles.Checked)
            {
                try
                {
                    clsExports.ExportEnergy_MaxFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to create file:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    clsExports.ExportEnergy_MinFiles(CurrentResults, Globals.ExportDir());
                }
                catch (Exception ex1)
                {
                    MessageBox.Show("Unable to create file:" + ex1.Message);
                }
            }
        }
    }
}
