/*
 * Drives the main engine window: it loads a building project from the Open dialog or the
 * recent-projects menu, flags missing and incomplete fragilities, runs the evaluation through
 * clsResultSet and saves the results as binary or XML. Load copies the user options into the
 * menus, with InFormLoad set so the CheckedChanged handlers do not write them back. Calculate
 * builds one overall progress bar and one bar per run, subscribes ShowProgress to the result set's
 * progress event and blocks until the run ends, while the same button serves as a cancel switch.
 * XML saving runs on a BackgroundWorker that reports progress through IOReport and unhooks itself
 * when done. CurrentProject and CurrentResults are the shared state every step reads.
 */
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Results;
using PactNet.Shared;
using DalvoVel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace PactNet.PactEngine
{
    public partial class frmMainEngine
    {
        public frmMainEngine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised by BroadcastNewAvailableResult only after CurrentResults.Calculate has returned,
        /// including after a canceled run, when CurrentResults is already null.
        /// </summary>
        public event NewResultAvailableEventHandler NewResultAvailable;

        public delegate void NewResultAvailableEventHandler(object sender);

        public void BroadcastNewAvailableResult()
        {
            // Checked for null because an event with no subscribers holds no delegate, and
            // invoking it would throw.
            if (NewResultAvailable != null)
                NewResultAvailable(this);
        }

        /// <summary>
        /// Null until the first Calculate, and set back to null when a run is canceled or fails;
        /// SaveResults_Click and SaveFile refuse to save while it is null.
        /// </summary>
        public clsResultSet CurrentResults;

        /// <summary>
        /// Starts as an empty project so Calculate can read AllRuns before anything is loaded; any
        /// failed load replaces it with a fresh empty one.
        /// </summary>
        private clsProject CurrentProject = new clsProject();

        /// <summary>
        /// Index 0 is the overall bar with a maximum of 100, and indexes 1 to NumRuns are one bar
        /// per run; ShowProgress uses the AnalysisCase it receives as this index.
        /// </summary>
        private List<ProgressBar> ProgressBarList;

        /// <summary>
        /// Replaced by a new worker on every XML save and set to null once that save completes.
        /// </summary>
        private BackgroundWorker backgroundWorker1 = new BackgroundWorker();

        /// <summary>
        /// True only while frmMainEngine_Load runs, so the option menu handlers ignore the
        /// CheckedChanged events raised when Load sets their initial state.
        /// </summary>
        private bool InFormLoad = false;

        /// <summary>
        /// Static, configured and assigned in frmMainEngine_Load.
        /// </summary>
        private static log4net.ILog Mainlog;

        /// <summary>
        /// While true, the calculate button acts as a cancel button; it is set just before the
        /// engine starts and cleared in Calculate's finally block.
        /// </summary>
        private bool RunningEngine = false;

        //Load the program defaults before displaying the form
        private void frmMainEngine_Load(object sender, EventArgs e)
        {
            InFormLoad = true;

            // The configuration file path is relative, so it resolves against the process's
            // current directory.
            log4net.Config.XmlConfigurator.Configure(new FileInfo("Log4Net.config"));
            Mainlog = log4net.LogManager.GetLogger(typeof(frmMainEngine));

            ProgressBarList = new List<ProgressBar>();

            // Setting Checked here fires CheckedChanged, which is why InFormLoad is already true
            // at this point.
            if (clsUserOptions.UseThreading)
                mnurdoMainOptionsThreadingYes.Checked = true;
            else
                mnurdoMainOptionsThreadingNo.Checked = true;

            if (clsUserOptions.ExportInternalData)
                mnurdoMainOptionsExportYes.Checked = true;
            else
                mnurdoMainOptionsExportNo.Checked = true;

            // Default seed shown until a loaded project supplies its own EngineSeedValue.
            mnutxtMainOptionsSeedValue.Text = "5";

            clsElementCodes.LoadElementDescriptions(PactNet.Shared.Globals.DataFiles() + "\\ElementLibraryCodes.xml");

            // Runs only when no fragility library is current yet; a non-empty returned string is a
            // message for the user.
            if (clsFragilityCurveLibraries.CurrentLibrary == null)
            {
                string s = clsFragilityCurveLibraries.UseUsersCurrentLibrary();

                if (!string.IsNullOrEmpty(s))
                    MessageBox.Show(s);
            }

            FillRecentProjects();

            InFormLoad = false;
        }

        /// <summary>
        /// Appends one menu item per stored project path without clearing existing items. Each item
        /// shows only the file name, keeps the full path in Tag and ToolTipText, and opens it
        /// through RecentBuildingProjects_Click. Any failure is logged, and the menu keeps the
        /// items added before it.
        /// </summary>
        public void FillRecentProjects()
        {
            try
            {
                List<string> BuildingProjectList = clsUserOptions.GetBuildingProjectList();
                ToolStripMenuItem tsmi;
                string fn, pn;

                foreach (string s in BuildingProjectList)
                {
                    SSString.SplitPathFileName(s, out pn, out fn);
                    tsmi = new ToolStripMenuItem(fn);
                    tsmi.Tag = s;
                    tsmi.Click += RecentBuildingProjects_Click;
                    tsmi.ToolTipText = s;
                    recentProjectsToolStripMenuItem.DropDownItems.Add(tsmi);
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error filling recent project", ex);
            }
        }

        /// <summary>
        /// Tag carries the full path set in FillRecentProjects, which the one-argument LoadProject
        /// splits again.
        /// </summary>
        private void RecentBuildingProjects_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            LoadProject((string)tsmi.Tag);
        }

        /// <summary>
        /// Only file-load, format and argument errors are caught. Each is reported and logged, and
        /// CurrentProject is reset to an empty project so a half-loaded one is never kept; other
        /// exception types reach the caller.
        /// </summary>
        public void LoadProject(string ProjectPath, string ProjectName)
        {
            try
            {
                LoadProjectInternal(ProjectPath, ProjectName);
            }
            catch (FileLoadException ex)
            {
                MessageBox.Show("Error loading file.");
                Mainlog.Error("Error loading file", ex);
                CurrentProject = new clsProject();
            }
            catch (FormatException ex)
            {
                MessageBox.Show("Error reading file, invalid format");
                Mainlog.Error("Error reading file", ex);
                CurrentProject = new clsProject();
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
                Mainlog.Error(ex.Message, ex);
                CurrentProject = new clsProject();
            }
        }

        /// <summary>
        /// Throws ArgumentException when the file does not exist, which LoadProject turns into a
        /// message box.
        /// </summary>
        public void LoadProjectInternal(string ProjectPath, string ProjectName)
        {
            txtMisc.Text = "Loading";

            // Ensures a trailing backslash so that path and file name join into one full path, for
            // example Proj plus a.xml gives Proj\a.xml.
            if (!ProjectPath.EndsWith(@"\"))
                ProjectPath = ProjectPath + @"\";

            if (File.Exists(ProjectPath + ProjectName))
            {
                CurrentProject.LoadProject(ProjectPath, ProjectName);

                // Missing fragilities are only listed; the load still goes ahead and the project
                // is still added to the recent list.
                if (CurrentProject.Building.GetMissingFrags().Count > 0)
                {
                    string s = "There were some missing fragilities loading the project:\r\n";

                    foreach (string missingFrag in CurrentProject.Building.GetMissingFrags())
                    {
                        s = s + missingFrag + "\r\n";
                    }

                    s = s + "Please check that your current fragility library is correct and reload this project.";

                    MessageBox.Show(s);
                }

                // Recorded only after a successful load, since a missing file throws before this
                // point.
                clsUserOptions.AddToRecentBuildingProject(ProjectPath + ProjectName);

                lblInputFilename.Text = ProjectPath + ProjectName;
                // Replaces the seed in the options menu with the project's own value, which
                // Calculate later reads back from this text box.
                mnutxtMainOptionsSeedValue.Text = CurrentProject.EngineSeedValue.ToString();
            }
            else
                throw new ArgumentException("Project file " + ProjectPath + ProjectName + " not found");

            // Flattens every floor, direction and fragility used into one sequence and keeps the
            // sorted IDs of the incomplete fragilities. The query is deferred, so Any and Distinct
            // below each evaluate it again.
            var incompletes =
                from f in
                    from Floor in CurrentProject.Building.Floors
                    from Direction in Floor.AllDirections
                    from Fragility in Direction.GetFragilitiesUsed(null)
                    select new { Floor = Floor, Direction = Direction, Fragility = Fragility }
                where f.Fragility.Incomplete == true
                select f.Fragility.ID
                into fID
                orderby fID
                select fID;

            if (incompletes.Any())
            {
                lblPGWarning1.Visible = true;
                lblPGWarning2.Visible = true;
                lblPGWarning2.Text = "";

                // Distinct because the same fragility ID can appear for several floors and
                // directions.
                foreach (string s in incompletes.Distinct())
                {
                    lblPGWarning2.Text = lblPGWarning2.Text + s + "\r\n";
                }

                // In batch mode the same warning text also goes to the console.
                if (InBatchMode)
                {
                    Console.WriteLine(lblPGWarning1.Text + " " + lblPGWarning2.Text);
                }
            }
            else
            {
                lblPGWarning1.Visible = false;
                lblPGWarning2.Visible = false;
            }

            txtMisc.Text = "Project Loaded";
        }

        /// <summary>
        /// Splits a full path into folder and file name with SSString.SplitPathFileName and hands
        /// them to the two-argument LoadProject, which handles the errors.
        /// </summary>
        public void LoadProject(string ProjectPathAndName)
        {
            string PathName;
            string FileName;

            SSString.SplitPathFileName(ProjectPathAndName, out PathName, out FileName);

            LoadProject(PathName, FileName);
        }

        /// <summary>
        /// Yes and No form a pair, and each handler acts only when its own item becomes checked, so
        /// the item being unchecked does not write the option a second time.
        /// </summary>
        private void mnurdoMainOptionsThreadingYes_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.InFormLoad)
            {
                if (mnurdoMainOptionsThreadingYes.Checked == true)
                    clsUserOptions.UseThreading = true;
            }
        }

        private void mnurdoMainOptionsThreadingNo_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.InFormLoad)
            {
                if (mnurdoMainOptionsThreadingNo.Checked == true)
                    clsUserOptions.UseThreading = false;
            }
        }

        /// <summary>
        /// Same pattern as the threading pair, for the ExportInternalData option that Calculate
        /// reports on.
        /// </summary>
        private void mnurdoMainOptionsExportYes_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.InFormLoad)
            {
                if (mnurdoMainOptionsExportYes.Checked == true)
                    clsUserOptions.ExportInternalData = true;
            }
        }

        private void mnurdoMainOptionsExportNo_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.InFormLoad)
            {
                if (mnurdoMainOptionsExportNo.Checked == true)
                    clsUserOptions.ExportInternalData = false;
            }
        }

        /// <summary>
        /// Cancelling the event keeps focus in the box while its text is not an integer; a valid
        /// value is stored on the current project at once.
        /// </summary>
        private void mnutxtMainOptionsSeedValue_Validating(object sender, CancelEventArgs e)
        {
            int result;
            if (int.TryParse(mnutxtMainOptionsSeedValue.Text, out result))
            {
                CurrentProject.EngineSeedValue = result;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void OpenProject_Click(object sender, EventArgs e)
        {
            string initDir = null;
            // Starts in the configured projects folder; canceling the dialog loads nothing.
            initDir = PactNet.Shared.Globals.Projects();
            openFileDialog1.InitialDirectory = initDir;
            openFileDialog1.DefaultExt = "xml";

            //Clear any previously selected filename 
            openFileDialog1.FileName = "";

            DialogResult result = openFileDialog1.ShowDialog(this);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                LoadProject(openFileDialog1.FileName);
            }

            openFileDialog1.Dispose();
        }

        /// <summary>
        /// Refuses to open the dialog while there are no results. It proposes a name made of the
        /// project file name without its extension, then _results_, then the current time.
        /// </summary>
        private void SaveResults_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = PactNet.Shared.Globals.Projects();
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.Filter = "XML Files (*.xml)|*.xml|Binary Files (*.bin)|*.bin";
            saveFileDialog1.FilterIndex = 0;
            string InitialName = "";

            if (CurrentResults == null)
            {
                MessageBox.Show("No results found");
                return;
            }

            if (!string.IsNullOrEmpty(CurrentProject.FileName))
            {
                // LastIndexOf greater than zero strips the extension, so Bldg.xml gives Bldg; a
                // name whose only dot is at position 0 is kept whole.
                if (CurrentProject.FileName.LastIndexOf(".") > 0)
                {
                    InitialName = CurrentProject.FileName.Substring(0, CurrentProject.FileName.LastIndexOf("."));
                }
                else
                {
                    InitialName = CurrentProject.FileName;
                }
            }

            // The sortable "s" time format contains colons, which Windows file names cannot hold,
            // so they become dots.
            InitialName = InitialName + "_results_" + DateTime.Now.ToString("s").Replace(':', '.');

            saveFileDialog1.FileName = InitialName;
            DialogResult result = saveFileDialog1.ShowDialog(this);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // SaveFile picks binary or XML from the extension of the chosen name.
                SaveFile(saveFileDialog1.FileName);
            }

            saveFileDialog1.Dispose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnutxtMainOptionsSeedValue_Click(object sender, EventArgs e)
        {
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PactNet.Shared.frmAbout frm = new PactNet.Shared.frmAbout();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Rebuilds the progress panel from scratch: an overall bar with a maximum of 100, a status
        /// text box under it, and one bar per run with a maximum of NumRealizations.
        /// </summary>
        public void SetupProgressBars(int NumRuns, int NumRealizations)
        {
            try
            {
                int i = 0;
                int lblHeight;
                int Height;
                int ProgressBarTop;
                int Width;
                ProgressBar pb_i = null;

                Width = pnlProgressBar.DisplayRectangle.Width - 4;
                ProgressBarList.Clear();
                pnlProgressBar.Controls.Clear();

                lblHeight = 20;
                // The panel height, minus the text box and a small margin, is split among NumRuns
                // plus one bars. With the designer's 144-pixel panel and two runs, Height is (144
                // - 20 - 4) / 3 = 40, so the overall bar sits at 0, the text box at 40 and the run
                // bars at 60 and 100, each 39 pixels tall.
                Height = (pnlProgressBar.Height - lblHeight - 4) / (NumRuns + 1);

                //Add the overall progress bar
                pb_i = new ProgressBar();
                pb_i.Location = new Point(0, 0);
                pb_i.Name = "ProgressBar" + i.ToString();
                pb_i.Size = new Size(Width, Height - 1);
                pb_i.TabIndex = 12;
                pb_i.Maximum = 100;
                pb_i.ForeColor = System.Drawing.Color.Red;
                ProgressBarList.Add(pb_i);
                pnlProgressBar.Controls.Add(pb_i);

                //And the status label
                txtProgressInfo = new TextBox();
                txtProgressInfo.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                txtProgressInfo.Name = "txtProgressInfo";
                txtProgressInfo.Size = new Size(Width, lblHeight);
                txtProgressInfo.TabIndex = 21;
                txtProgressInfo.Location = new Point(0, Height);
                pnlProgressBar.Controls.Add(txtProgressInfo);

                for (i = 1; i <= NumRuns; i++)
                {
                    ProgressBarTop = (Height * i) + lblHeight;
                    pb_i = new ProgressBar();

                    pb_i.Location = new Point(0, ProgressBarTop);
                    pb_i.Name = "ProgressBar" + i.ToString();
                    pb_i.Size = new Size(Width, Height - 1);
                    pb_i.TabIndex = 12;
                    pb_i.Maximum = NumRealizations;
                    ProgressBarList.Add(pb_i);

                    pnlProgressBar.Controls.Add(pb_i);
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown so Calculate's error handling still reports the failure.
                Mainlog.Error("Setup progress bar failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Resets every bar to zero and marks the status box Done; both null checks cover a call
        /// made before any progress bars were built.
        /// </summary>
        public void ClearProgressBars()
        {
            int i;

            if (ProgressBarList != null)
            {
                for (i = 0; i < ProgressBarList.Count; i++)
                    ProgressBarList[i].Value = 0;
            }

            if (txtProgressInfo != null)
                txtProgressInfo.Text = "Done";
        }

        /// <summary>
        /// AnalysisCase picks the bar: 0 is the overall bar and 1 to NumRuns are the run bars. A
        /// negative case or realization number updates only the text.
        /// </summary>
        public void ShowProgress(string Description, int AnalysisCase, int RealNum)
        {
            if ((AnalysisCase >= 0) & (RealNum >= 0))
                ProgressBarList[AnalysisCase].Value = RealNum;
            txtProgressInfo.Text = Description;
            // Pumps pending window messages so the bars repaint and a click on the Cancel button
            // is handled while the calculation is still running.
            Application.DoEvents();
        }

        public void ShowProgress(string Description)
        {
            txtProgressInfo.Text = Description;
            Application.DoEvents();
        }

        /// <summary>
        /// While the engine runs, a click only sets AttemptingCancel on the result set and returns;
        /// Calculate reads that flag after the run returns.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            if (RunningEngine)
            {
                CurrentResults.AttemptingCancel = true;
            }
            else
            {
                Calculate();
            }
        }

        /// <summary>
        /// Runs the whole evaluation synchronously on the caller's thread. Failures are reported by
        /// message box, or in batch mode by console output and a rethrow. The finally block always
        /// restores the button, cursor and progress bars, even after the early return for a project
        /// with no runs.
        /// </summary>
        public void Calculate()
        {
            try
            {
                if (clsUserOptions.ExportInternalData)
                    lblExportLocation.Text = "Exporting to " + PactNet.Shared.Globals.ExportDir();

                // At least one run is required, because the realization count for every bar is
                // taken from the first run.
                if (CurrentProject.AllRuns.AllRuns.Count == 0)
                {
                    MessageBox.Show("This project file appears to be blank or has no runs");
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                txtMisc.Text = "Calculating";
                this.SetupProgressBars(CurrentProject.AllRuns.AllRuns.Count, CurrentProject.AllRuns.AllRuns[0].NumRealizations);

                this.CurrentResults = new clsResultSet();
                // int.Parse throws if the seed text is not an integer, and that lands in the
                // general catch below.
                int SeedValue = int.Parse(mnutxtMainOptionsSeedValue.Text);
                this.CurrentResults.MasterProject = this.CurrentProject;
                // Removing the handler before adding it leaves exactly one ShowProgress
                // subscription.
                this.CurrentResults.ProgressReport -= ShowProgress;
                this.CurrentResults.ProgressReport += ShowProgress;
                this.btnCalculate.Text = "Cancel";
                this.CurrentResults.AttemptingCancel = false;
                this.RunningEngine = true;

                // Blocks until the engine finishes; the returned string is parsed as a number that
                // the code below divides by 1000 to get seconds.
                string ts = CurrentResults.Calculate(clsUserOptions.UseThreading, SeedValue);

                long totalMs;
                string tssec = "";

                // For 3725000, dividing by 1000 gives 3725, which splits into 62 and 5, printed as
                // Minutes and Seconds; 62 splits again into 1 and 2, giving 1 Hours 2 Minutes 5
                // Seconds. If the string does not parse, the time text stays empty.
                if (long.TryParse(ts, out totalMs))
                {
                    long secs = totalMs / 1000;
                    long mins = 0;
                    long hours = 0;

                    if (secs >= 60)
                    {
                        mins = secs / 60;
                        secs = secs - mins * 60;
                    }

                    tssec = secs.ToString() + " Seconds";

                    if (mins >= 60)
                    {
                        hours = mins / 60;
                        mins = mins - hours * 60;
                    }

                    tssec = mins.ToString() + " Minutes " + tssec;

                    if (hours > 0)
                    {
                        tssec = hours.ToString() + " Hours " + tssec;
                    }
                }

                ts = "Total Calculation Time: " + tssec;

                // A canceled run discards its results, so there is nothing to save and subscribers
                // see a null CurrentResults.
                if (this.CurrentResults.AttemptingCancel)
                {
                    MessageBox.Show("User canceled");
                    this.CurrentResults = null;
                }

                this.txtMisc.Text = ts;

                this.BroadcastNewAvailableResult();
            }
            catch (Exception ex)
            {
                // A failed run, such as one with a seed that is not a number, leaves no result set.
                this.CurrentResults = null;
                string Message1 = "Calculation failed. Please check all input data and retry. If the problem persists, please email the log file and the original project file (if possible) to the developer. \r\nError: " + ex.Message;

                // In batch mode the error is written to the console and rethrown, so the logging
                // and status line below are skipped; the finally block still runs.
                if (!InBatchMode)
                    MessageBox.Show(Message1);
                else
                {
                    Console.WriteLine(Message1);
                    throw;
                }

                Mainlog.Error("Calculation Failed", ex);
                this.txtMisc.Text = "Calculation failed. " + ex.Message;
            }
            finally
            {
                this.RunningEngine = false;
                this.ClearProgressBars();
                this.btnCalculate.Text = "Run Evaluation";
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes CurrentResults to FilePathAndName and picks the format from the extension, which
        /// is compared case-sensitively. A .bin file is written here with BinaryFormatter. A .xml
        /// file is handed to a BackgroundWorker, and this method returns while it is still being
        /// written. Any other extension throws and ends in the catch.
        /// </summary>
        public void SaveFile(string FilePathAndName)
        {
            if (CurrentResults == null)
            {
                MessageBox.Show("Please run calculate before saving results");
                return;
            }

            try
            {
                txtMisc.Text = "Saving";
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                if (FilePathAndName.EndsWith(".bin"))
                {
                    var serializer = new BinaryFormatter();
                    Stream stream = new FileStream(FilePathAndName, FileMode.Create, FileAccess.Write, FileShare.None);
                    try
                    {
                        serializer.Serialize(stream, CurrentResults);
                    }
                    finally
                    {
                        stream.Close();
                    }

                    serializer = null;
                    stream = null;

                    txtMisc.Text = "Save Completed";
                }
                else if (FilePathAndName.EndsWith(".xml"))
                    SaveProjectToXMLFile(FilePathAndName);
                else
                    throw new ApplicationException("Could not determine file format.");

                // Reached as soon as the save starts, so an XML file is listed before the worker
                // finishes writing it.
                clsUserOptions.AddToRecentResultList(FilePathAndName);
            }
            catch (Exception ex)
            {
                txtMisc.Text = "Saving file failed " + ex.Message;
                if (!InBatchMode)
                    MessageBox.Show("Saving file failed " + ex.Message);
                else
                {
                    Console.WriteLine("Saving file failed " + ex.Message);
                    throw;
                }

                Mainlog.Error("Saving file failed", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Detaches this form's IOReport handler and drops both references when the window closes.
        /// </summary>
        private void frmMainEngine_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CurrentResults != null)
                CurrentResults.IOReport -= clsResultSet_IOReport;

            CurrentResults = null;
            CurrentProject = null;
        }

        /// <summary>
        /// Set before the worker starts and read by backgroundWorker1_DoWork on the worker thread.
        /// </summary>
        private string CurrentSaveFilePathAndName;

        /// <summary>
        /// Starts the XML save on a new BackgroundWorker and returns at once. Errors raised inside
        /// DoWork do not reach this catch; they arrive in RunWorkerCompleted as e.Error.
        /// </summary>
        public void SaveProjectToXMLFile(string SaveFilePathAndName)
        {
            if (backgroundWorker1 != null && backgroundWorker1.IsBusy)
                throw new InvalidOperationException("An XML save is already in progress.");
            CurrentSaveFilePathAndName = SaveFilePathAndName;
            backgroundWorker1 = new BackgroundWorker();

            try
            {
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.WorkerSupportsCancellation = false;
                backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
                backgroundWorker1.DoWork += backgroundWorker1_DoWork;
                backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;

                backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("Internal error generating XML data", ex);
            }
        }

        /// <summary>
        /// Same as the one-argument overload, plus a caller's completion handler, which runs after
        /// this form's own handler because it is added second.
        /// </summary>
        public void SaveProjectToXMLFile(string SaveFilePathAndName, RunWorkerCompletedEventHandler CompletedHandler)
        {
            if (backgroundWorker1 != null && backgroundWorker1.IsBusy)
                throw new InvalidOperationException("An XML save is already in progress.");
            CurrentSaveFilePathAndName = SaveFilePathAndName;
            backgroundWorker1 = new BackgroundWorker();

            try
            {
                this.backgroundWorker1.WorkerReportsProgress = true;
                this.backgroundWorker1.WorkerSupportsCancellation = false;
                this.backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
                this.backgroundWorker1.RunWorkerCompleted += CompletedHandler;
                this.backgroundWorker1.DoWork += backgroundWorker1_DoWork;
                this.backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;

                this.backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("Internal error generating XML data", ex);
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, so it can update txtMisc directly.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.txtMisc.Text = "Saving - " + e.ProgressPercentage.ToString() + "%";
        }

        /// <summary>
        /// Runs on a worker thread. The IOReport handler is removed before it is added, so repeated
        /// saves of the same result set attach it only once.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CurrentResults.IOReport -= clsResultSet_IOReport;
                CurrentResults.IOReport += clsResultSet_IOReport;
                CurrentResults.SaveProjectToXMLFile2(CurrentSaveFilePathAndName);
            }
            catch (Exception ex)
            {
                // The wrapped exception becomes e.Error in backgroundWorker1_RunWorkerCompleted.
                throw new Exception("Internal error generating XML data", ex);
            }
        }

        /// <summary>
        /// Forwards only the progress value, and Description and AnalysisCase are not used.
        /// ReportProgress works because WorkerReportsProgress is set before the worker starts, and
        /// it raises ProgressChanged back on the starting thread.
        /// </summary>
        private void clsResultSet_IOReport(string Description, int AnalysisCase, int progress)
        {
            this.backgroundWorker1.ReportProgress(progress);
        }

        /// <summary>
        /// Runs on the starting thread once DoWork ends, whether it succeeded or threw. It unhooks
        /// every handler so the finished worker and the result set are no longer linked.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.txtMisc.Text = "Saving file failed: " + e.Error.Message;
            }

            try
            {
                if (CurrentResults != null)
                    this.CurrentResults.IOReport -= clsResultSet_IOReport;

                if (this.backgroundWorker1 != null)
                {
                    this.backgroundWorker1.RunWorkerCompleted -= backgroundWorker1_RunWorkerCompleted;
                    this.backgroundWorker1.DoWork -= backgroundWorker1_DoWork;
                    this.backgroundWorker1.ProgressChanged -= backgroundWorker1_ProgressChanged;
                    this.backgroundWorker1.ProgressChanged -= backgroundWorker1_ProgressChanged;
                    this.backgroundWorker1 = null;
                }
            }
            catch (Exception ex)
            {
                Mainlog.Warn("Error in frmEngine cleanup" + ex.Message);
            }

            if (e.Error == null)
                this.txtMisc.Text = "Saving complete";
            GC.Collect();
        }

        /// <summary>
        /// Opens the export folder that Calculate names in this label's text.
        /// </summary>
        private void lblExportLocation_Click(object sender, EventArgs e)
        {
            PactNet.Shared.Globals.OpenExportDir();
        }
    }
}
