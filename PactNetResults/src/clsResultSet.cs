/*
 * Runs a multi-scenario result calculation over a master project, stores one clsResultAnalysis per
 * run, and saves or loads the whole set as XML. Calculate is the entry point and needs
 * MasterProject already set: it seeds one random generator per run from a master generator and
 * builds the fragility library. It then builds every run's result tree (Pass 1), finds damaged
 * quantities on each realization, and computes values (Pass 2), either serially or on the thread
 * pool. Progress goes out through two events, and cancellation is a shared flag that the loops
 * poll. The finished runs feed per-view integrated results and MAFE-weighted sums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using DalvoVel;

using System.Runtime.Serialization;

namespace PactNet.Results
{
    /// <summary>
    /// Serialization goes through the private constructor and GetObjectData below, which rebuild
    /// the two [NonSerialized] fields from their own entries.
    /// </summary>
    [Serializable()]
    public class clsResultSet : ISerializable
    {
        /// <summary>
        /// Shared cancel flag. Calculate clears it at the start, callers set it, and the
        /// thread-pool loops also set it when any analysis reports an exception. Each pass polls it
        /// and stops early, and the RealCompleted handler passes it on to realizations.
        /// </summary>
        public bool AttemptingCancel;
        private DateTime _runDate;
        private SortableBindingList<clsResultAnalysis> _analysisRuns;
        /// <summary>
        /// Taken from the project's run count when a result tree is built, or read back from a
        /// file. It also sizes the MAFE arrays in the integrated sums and the thread-pool progress
        /// totals.
        /// </summary>
        private int _numRuns;
        /// <summary>
        /// The master generator only supplies seeds. Calculate draws them in run order before any
        /// work starts, so a given non-zero RandomSeed always yields the same per-run seeds,
        /// whether or not threads are used.
        /// </summary>
        public SSRandom MasterRandomObject;
        /// <summary>
        /// Indexed by run number. Both tree builders hand element N to analysis N, so the array
        /// must be filled (Calculate does this) before either builder runs.
        /// </summary>
        public SSRandom[] AnalysisRandomObjects;
        /// <summary>
        /// Label that the RealCompleted handler attaches to forwarded progress. Only the serial
        /// paths set it, because the thread-pool paths do not subscribe that handler.
        /// </summary>
        string StageName;
        [NonSerialized] private clsFragilityCurveLibrary _allUniqueFragilities;
        [NonSerialized] private clsProject _masterProject;

        /// <summary>
        /// AnalysisCase 0 means the overall bar, with progress as a 0–100 value. AnalysisCase N
        /// greater than 0 refers to run N-1, with progress as a realization count for that run.
        /// </summary>
        public delegate void ProgressReportEventHandler(string Description, int AnalysisCase, int progress);
        public event ProgressReportEventHandler ProgressReport;

        /// <summary>
        /// Raised only with AnalysisCase 0. Progress is a 0–100 value covering loading or saving.
        /// </summary>
        public delegate void IOEventHandler(string Description, int AnalysisCase, int progress);
        public event IOEventHandler IOReport;
        /// <summary>
        /// Number of queued work items that have not yet raised CalcCompleted. Each queue raises it
        /// under lock, and ThreadCompleted lowers it. The thread-pool loops wait until it reaches
        /// 0.
        /// </summary>
        public int RunningThreads;

        public clsResultSet()
        {
        }

        /// <summary>
        /// Raises ProgressReport only when there is a subscriber, so progress calls are harmless
        /// with no listener attached.
        /// </summary>
        public void UpdateProgressReport(string Description, int AnalysisCase, int progress)
        {
            if (!(ProgressReport == null))
            {
                ProgressReport(Description, AnalysisCase, progress);
            }
        }

        /// <summary>
        /// Same guard as UpdateProgressReport, for load and save progress.
        /// </summary>
        public void UpdateIOReport(string Description, int AnalysisCase, int progress)
        {
            if (!(IOReport == null))
            {
                IOReport(Description, AnalysisCase, progress);
            }
        }

        /// <summary>
        /// The run date as the result files hold it, the same on every machine.
        /// </summary>
        private string RunDateText
        {
            get
            {
                // The fixed pattern and invariant culture match the invariant parse that
                // InputXMLStream tries first when reading RunDate back.
                return _runDate.ToString("M/d/yyyy h:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public DateTime RunDate
        {
            get
            {
                return _runDate;
            }
            set
            {
                if ((value != _runDate))
                {
                    _runDate = value;
                }
            }
        }

        public SortableBindingList<clsResultAnalysis> AnalysisRuns
        {
            get
            {
                return _analysisRuns;
            }
            set
            {
                _analysisRuns = value;
            }
        }

        public int NumRuns
        {
            get
            {
                return _numRuns;
            }
            set
            {
                if ((value != _numRuns))
                {
                    _numRuns = value;
                }
            }
        }

        public clsFragilityCurveLibrary AllUniqueFragilities
        {
            get
            {
                return _allUniqueFragilities;
            }
            set
            {
                _allUniqueFragilities = value;
            }
        }

        public clsProject MasterProject
        {
            get
            {
                return _masterProject;
            }
            set
            {
                _masterProject = value;
            }
        }

        /// <summary>
        /// Returns the profiler count for the "Calculate" clock divided by 10000, as text, or
        /// "Aborted" if cancelled during either pass. Failures inside the passes come out as
        /// ApplicationException. The overall bar uses 0–45 for Pass 1, 46 for the quantity step,
        /// 50–95 for Pass 2 and 100 at the end.
        /// </summary>
        public string Calculate(bool UseThreads, int RandomSeed)
        {
            AttemptingCancel = false;

            RunDate = DateTime.Now;
            string TimeString = "";
            // A seed of 0 selects SSRandom's parameterless constructor, so the run is not
            // reproducible. Any other value seeds the master generator.
            if (RandomSeed == 0)
            {
                MasterRandomObject = new SSRandom();
            }
            else
            {
                MasterRandomObject = new SSRandom(RandomSeed);
            }
            // Seeds are drawn sequentially here, on the calling thread. The sequence each run gets
            // then depends only on the master seed and the run index, not on thread scheduling.
            AnalysisRandomObjects = new SSRandom[MasterProject.AllRuns.NumRuns];
            for (int i = 0; i < MasterProject.AllRuns.NumRuns; i++)
            {
                AnalysisRandomObjects[i] = new SSRandom(MasterRandomObject.Next());
            }
            DalvoVel.SSMisc.Profiler.StartClock("Calculate");
            string Errors;
            // The library is built from the building's fragilities, with all three filter
            // arguments null. Any creation messages in Errors are not used further here.
            AllUniqueFragilities = clsFragilityCurveLibraries.CreateLibraryFromList(_masterProject.Building.GetFragilitiesUsed(null, null, null), out Errors);
            UpdateProgressReport("Pass 1: Creating Tree", 0, 1);
            if (!UseThreads)
            {
                // Pass 1 fills the overall bar from 0 up to 45.
                CreateResultTree(45);
            }
            else
            {
                CreateResultTreeWithThreadPool(45);
            }
            if (AttemptingCancel)
            {
                return "Aborted";
            }
            UpdateProgressReport("Find Actual Quantities", 0, 46);
            // This step runs serially on the calling thread between the two passes. For every
            // realization it sets up the fragility curves, then finds and pushes the damaged
            // quantities, in that order, before Pass 2 starts.
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                foreach (clsResultReal TempReal in TempAnalysis.Realizations)
                {
                    TempReal.SetupAllFrags(AllUniqueFragilities.FragilityCurves);
                    TempReal.FindActualQuantitiesDamaged();
                    TempReal.PushActualQuantitiesDamaged();
                }
            }

            UpdateProgressReport("Pass 2: Calculate Values", 0, 50);
            // Resets each run's row (AnalysisCase RunNum+1) to 0 before Pass 2 begins counting
            // realizations again.
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                UpdateProgressReport("Pass 2: Calculate Values", TempAnalysis.RunNum + 1, 0);
            }
            if (!UseThreads)
            {
                // Pass 2 maps its completion fraction onto 50–95 of the overall bar.
                SubCalculate(50.0, 95.0);
            }
            else
            {
                SubCalculateWithThreadPool(50.0, 95.0);
            }
            if (AttemptingCancel)
            {
                return "Aborted";
            }
            UpdateProgressReport("Completed", 0, 100);
            TimeString += ((DalvoVel.SSMisc.Profiler.GetCurrentTick("Calculate") / 10000L).ToString());
            return TimeString;
        }

        /// <summary>
        /// Serial Pass 1. It rebuilds AnalysisRuns from the project, creating and building one
        /// analysis per run in order on the calling thread. Any failure is wrapped in an
        /// ApplicationException that names the scenario (run index + 1). On cancel it stops without
        /// adding the current analysis, so AnalysisRuns may hold fewer than NumRuns entries.
        /// </summary>
        public void CreateResultTree(double MaxProgressBarAmount)
        {
            int AnalysisCount = 0;
            clsResultAnalysis TempResultAnalysis = null;
            int NumRealizations = 0;
            try
            {
                NumRuns = _masterProject.AllRuns.NumRuns;
                AnalysisRuns = new SortableBindingList<clsResultAnalysis>();
                NumRealizations = _masterProject.AllRuns.NumRealizations;
            }
            catch (Exception ex)
            {
                // Failures while reading the project's run counts (for example, no project set)
                // surface with this generic message and the inner exception.
                throw new ApplicationException("There was an error creating the result tree.\r\n" + ex.Message, ex);
            }
            for (AnalysisCount = 0; AnalysisCount <= NumRuns - 1; AnalysisCount++)
            {
                try
                {
                    TempResultAnalysis = new clsResultAnalysis();
                    TempResultAnalysis.RunNum = AnalysisCount;
                    TempResultAnalysis.RunName = _masterProject.AllRuns.AllRuns[AnalysisCount].RunName;
                    TempResultAnalysis.SetProject(_masterProject);
                    TempResultAnalysis.RandomObject = AnalysisRandomObjects[AnalysisCount];
                    StageName = "Pass 1: Creating Tree";
                    // Removing before adding keeps exactly one subscription, even if the same
                    // analysis object were wired twice.
                    TempResultAnalysis.RealCompleted -= TempResultAnalysis_RealCompleted;
                    TempResultAnalysis.RealCompleted += TempResultAnalysis_RealCompleted;
                    // Cancel is checked both before and after building the tree, so an abort
                    // requested during a long build stops the loop before the analysis is added.
                    if (AttemptingCancel)
                    {
                        break;
                    }
                    TempResultAnalysis.CreateResultTree();
                    if (AttemptingCancel)
                    {
                        break;
                    }
                    if ((TempResultAnalysis.AnalysisException != null))
                    {
                        // Thrown inside the try, so the catch below wraps it with the scenario
                        // number.
                        throw TempResultAnalysis.AnalysisException;
                    }
                    AnalysisRuns.Add(TempResultAnalysis);
                    UpdateProgressReport("Pass 1: Creating Tree", AnalysisCount + 1, NumRealizations);
                    // Overall progress is the share of finished runs scaled to
                    // MaxProgressBarAmount. For example, with 4 runs and 45, finishing the second
                    // run reports (int)(2/4*45) = 22.
                    UpdateProgressReport("Pass 1: Creating Tree", 0, (int)((AnalysisCount + 1) / (double)NumRuns * MaxProgressBarAmount));
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("There was an error creating result tree in scenario " + (AnalysisCount + 1).ToString() + ".\r\n" + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Thread-pool Pass 1. Every analysis is created and added in run order, then its
        /// CreateResultTree is queued as a work item. The calling thread then polls every 200 ms
        /// until RunningThreads returns to 0. That means each queued analysis must raise
        /// CalcCompleted, even when it aborts or fails.
        /// </summary>
        public void CreateResultTreeWithThreadPool(double MaxProgressBarAmount)
        {
            // Both lock sites use the literal "Lock". Identical string literals are interned in
            // .NET, so this lock, the one in SubCalculateWithThreadPool and the one in
            // ThreadCompleted all use the same object.
            string myLock = "Lock";
            int TempCount = 0;
            clsResultAnalysis TempResultAnalysis;
            int TotalNumIters = 0;
            bool AnalysisExceptionOccured = false;
            try
            {
                NumRuns = _masterProject.AllRuns.NumRuns;
                AnalysisRuns = new SortableBindingList<clsResultAnalysis>();
                RunningThreads = 0;
                TotalNumIters = NumRuns * _masterProject.AllRuns.NumRealizations;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("There was an error creating the result tree.", ex);
            }
            try
            {
                for (TempCount = 0; TempCount <= NumRuns - 1; TempCount++)
                {
                    TempResultAnalysis = new clsResultAnalysis();
                    TempResultAnalysis.RunNum = TempCount;
                    TempResultAnalysis.RunName = _masterProject.AllRuns.AllRuns[TempCount].RunName;
                    TempResultAnalysis.SetProject(_masterProject);
                    TempResultAnalysis.RandomObject = AnalysisRandomObjects[TempCount];
                    TempResultAnalysis.AbortingViaThreadPool = false;
                    AnalysisRuns.Add(TempResultAnalysis);
                    TempResultAnalysis.CalcCompleted -= ThreadCompleted;
                    TempResultAnalysis.CalcCompleted += ThreadCompleted;
                    // RealCompleted is only removed here, not added. Per-run progress in this mode
                    // comes from polling CurrentReal below rather than from realization events.
                    TempResultAnalysis.RealCompleted -= TempResultAnalysis_RealCompleted;
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(TempResultAnalysis.CreateResultTree));
                    lock (myLock)
                    {
                        RunningThreads += 1;
                    }
                }
                // Each round sums CurrentReal over all runs to get the overall fraction. For
                // example, 3 runs × 100 realizations = 300, and 150 done reports (int)(150/300*45)
                // = 22.
                while (RunningThreads > 0)
                {
                    TempCount = 0;
                    foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
                    {
                        if (AttemptingCancel)
                        {
                            // Cancellation reaches running work items only through
                            // AbortingViaThreadPool. The loop keeps waiting until they finish.
                            TempAnalysis.AbortingViaThreadPool = true;
                        }
                        if ((TempAnalysis.AnalysisException != null))
                        {
                            // On the first failure it raises the cancel flag and stops this
                            // round's scan. Remaining analyses get AbortingViaThreadPool on later
                            // rounds, and the failure is rethrown after the wait.
                            AnalysisExceptionOccured = true;
                            AttemptingCancel = true;
                            break;
                        }
                        TempCount += TempAnalysis.CurrentReal;
                        UpdateProgressReport("Pass 1: Creating Tree", TempAnalysis.RunNum + 1, TempAnalysis.CurrentReal);
                    }
                    UpdateProgressReport("Pass 1: Creating Tree", 0, (int)(TempCount / (double)TotalNumIters * MaxProgressBarAmount));
                    System.Threading.Thread.Sleep(200);
                }
                // A user cancel with no failure returns quietly. A cancel caused by a failure
                // falls through to the check below.
                if (AttemptingCancel)
                {
                    if (!AnalysisExceptionOccured)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("There was an error creating the result tree.", ex);
            }
            // Throws for the first analysis, in run order, that holds an exception, naming its
            // scenario number.
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                if (TempAnalysis == null)
                {
                    throw new ApplicationException("One of the scenarios is null after creating result tree.");
                }
                if ((TempAnalysis.AnalysisException != null))
                {
                    throw new ApplicationException("There was an error creating result tree in scenario " + (TempAnalysis.RunNum + 1).ToString() + ".\r\n" + TempAnalysis.AnalysisException.Message, TempAnalysis.AnalysisException);
                }
            }
        }

        /// <summary>
        /// Serial Pass 2. It runs each analysis's Calculate in turn and forwards realization
        /// progress through the RealCompleted handler with the Pass 2 label. Cancel returns without
        /// error, and a failed analysis stops the loop with a scenario-numbered
        /// ApplicationException.
        /// </summary>
        public void SubCalculate(double StartProgressBarAmount, double MaxProgressBarAmount)
        {
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                try
                {
                    StageName = "Pass 2: Calculate Values";
                    TempAnalysis.RealCompleted -= TempResultAnalysis_RealCompleted;
                    TempAnalysis.RealCompleted += TempResultAnalysis_RealCompleted;
                    string RN = TempAnalysis.RunNum.ToString();
                    TempAnalysis.Calculate();
                    if (AttemptingCancel)
                    {
                        return;
                    }
                    if ((TempAnalysis.AnalysisException != null))
                    {
                        throw TempAnalysis.AnalysisException;
                    }
                    // Uses RunNum, not the loop position, so it relies on RunNum matching list
                    // order. For example, with 4 runs, Start 50 and Max 95, run 0 reports
                    // (int)(0.25*45+50) = 61.
                    double PercentComplete = (TempAnalysis.RunNum + 1) / (double)AnalysisRuns.Count;
                    UpdateProgressReport("Pass 2: Calculate Values", 0, (int)(PercentComplete * (MaxProgressBarAmount - StartProgressBarAmount) + StartProgressBarAmount));
                    UpdateProgressReport("Pass 2: Calculate Values", TempAnalysis.RunNum + 1, TempAnalysis.CurrentReal);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("There was an error subcalculating in scenario " + (TempAnalysis.RunNum + 1).ToString() + ".\r\n" + ex.Message, ex);
                }
            }
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                if ((TempAnalysis.AnalysisException != null))
                {
                    throw new ApplicationException("There was an error subcalculating in scenario " + (TempAnalysis.RunNum + 1).ToString() + ".\r\n" + TempAnalysis.AnalysisException.Message, TempAnalysis.AnalysisException);
                }
            }
        }

        /// <summary>
        /// Thread-pool Pass 2. It queues each analysis's Calculate and polls summed CurrentReal to
        /// map completion onto Start..Max. Like Pass 1, it waits until every work item has raised
        /// CalcCompleted, then rethrows the first stored analysis exception.
        /// </summary>
        public void SubCalculateWithThreadPool(double StartProgressBarAmount, double MaxProgressBarAmount)
        {
            try
            {
                string myLock = "Lock";
                bool SomeoneFailed = false;
                // Uses the NumRuns stored during Pass 1, so this method must run after a tree
                // builder has set it.
                int TotalNumIters = NumRuns * _masterProject.AllRuns.NumRealizations;
                // CurrentReal still holds Pass 1 counts, so it is cleared first so that the polled
                // sum measures Pass 2 only.
                foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
                {
                    TempAnalysis.CurrentReal = 0;
                }
                foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
                {
                    int TempCount = TempAnalysis.RunNum;
                    TempCount.ToString();
                    TempAnalysis.CalcCompleted -= ThreadCompleted;
                    TempAnalysis.CalcCompleted += ThreadCompleted;
                    TempAnalysis.RealCompleted -= TempResultAnalysis_RealCompleted;
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(TempAnalysis.Calculate));
                    lock (myLock)
                    {
                        RunningThreads += 1;
                    }
                }
                // RunningThreads is not reset here. The count starts from whatever Pass 1 left,
                // which is 0 once its own wait loop has ended.
                while (RunningThreads > 0)
                {
                    int TempCount = 0;
                    foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
                    {
                        if (AttemptingCancel)
                        {
                            TempAnalysis.AbortingViaThreadPool = true;
                        }
                        // Unlike Pass 1, a failure does not stop the scan. The failed analysis is
                        // flagged to abort at once, and the raised cancel flag marks all others
                        // from then on.
                        if ((TempAnalysis.AnalysisException != null))
                        {
                            SomeoneFailed = true;
                            AttemptingCancel = true;
                            TempAnalysis.AbortingViaThreadPool = true;
                        }
                        TempCount += TempAnalysis.CurrentReal;
                        UpdateProgressReport("Pass 2: Calculate Values", TempAnalysis.RunNum + 1, TempAnalysis.CurrentReal);
                    }
                    
                    double CompletionPercent = TempCount / (double)TotalNumIters;
                    UpdateProgressReport("Pass 2: Calculate Values", 0, (int)(CompletionPercent * (MaxProgressBarAmount - StartProgressBarAmount) + StartProgressBarAmount));
                }
                // A non-short-circuit & on two bools gives the same result as &&. Only a user
                // cancel without any failure returns quietly here.
                if ((!SomeoneFailed & AttemptingCancel))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("There was an error subcalculating.\r\n" + ex.Message, ex);
            }
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                if ((TempAnalysis.AnalysisException != null))
                {
                    throw new ApplicationException("There was an error subcalculating in scenario " + (TempAnalysis.RunNum + 1).ToString() + ".\r\n" + TempAnalysis.AnalysisException.Message, TempAnalysis.AnalysisException);
                }
            }
        }

        /// <summary>
        /// Handler for every queued analysis's CalcCompleted, in both passes. It lowers the shared
        /// counter under the same interned lock as the increments. EndTime is not used.
        /// </summary>
        public void ThreadCompleted(object sender, DateTime EndTime)
        {
            string myLock = "Lock";
            lock (myLock)
            {
                RunningThreads -= 1;
            }
        }
        /// <summary>
        /// e arrives by ref, so setting Cancel here is seen by the analysis that raised the event,
        /// letting a cancel request stop it between realizations.
        /// </summary>
        void TempResultAnalysis_RealCompleted(object sender, ref clsResultAnalysis.RealizationCompletedEvent e)
        {
            UpdateProgressReport(StageName, e.AnalysisNum + 1, e.RealizationNum);
            if (AttemptingCancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True only when the project has at least two runs and every run's MAFE is non-zero. For
        /// example, 3 runs with MAFE 0.02, 0.01 and 0 give false. The local NumRuns counts AllRuns
        /// directly and hides the field.
        /// </summary>
        public bool IsTimeBased
        {
            get
            {
                int NumRuns = _masterProject.AllRuns.AllRuns.Count;
                if (NumRuns < 2)
                {
                    return false;
                }
                for (int i = 0; i < NumRuns; i++)
                {
                    if (_masterProject.AllRuns.AllRuns[i].MAFE == 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Passes true for IfTimeUseSerial, which only the Time view uses.
        /// </summary>
        public clsResultSetView GetIntegratedResults(Shared.Globals.ResultViewTypes ViewType, int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            return GetIntegratedResults(ViewType, TheFloors, TheDirections, ThePGs, true);
        }

        /// <summary>
        /// Maps the view type to one GetIntegrated*Results call. None and any unlisted type return
        /// null, so callers must handle a null view.
        /// </summary>
        public clsResultSetView GetIntegratedResults(Shared.Globals.ResultViewTypes ViewType, int[] TheFloors, int[] TheDirections, string[] ThePGs, bool IfTimeUseSerial)
        {
            switch (ViewType)
            {
                case Shared.Globals.ResultViewTypes.None:
                    return null;
                case Shared.Globals.ResultViewTypes.Cost:
                    return GetIntegratedCostResults(TheFloors, TheDirections, ThePGs);
                case Shared.Globals.ResultViewTypes.Time:
                    return (GetIntegratedTimeResults(TheFloors, TheDirections, ThePGs, IfTimeUseSerial));
                case Shared.Globals.ResultViewTypes.Injuries:
                    return GetIntegratedInjuryResults(TheFloors, TheDirections, ThePGs);
                case Shared.Globals.ResultViewTypes.Deaths:
                    return GetIntegratedDeathResults(TheFloors, TheDirections, ThePGs);
                case Shared.Globals.ResultViewTypes.Carbon:
                    return GetIntegratedCarbonResults(TheFloors, TheDirections, ThePGs);
                case Shared.Globals.ResultViewTypes.Energy:
                    return GetIntegratedEnergyResults(TheFloors, TheDirections, ThePGs);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each GetIntegrated*Results builds one view per analysis, in AnalysisRuns order, and
        /// wraps the list with MasterProject. The list has as many views as AnalysisRuns has
        /// entries.
        /// </summary>
        public clsResultSetView GetIntegratedCostResults(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultSetView Ans;

            List<clsResultAnalysisView> TempViews = new List<clsResultAnalysisView>();
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                TempViews.Add(TempAnalysis.ReturnCostView(TheFloors, TheDirections, ThePGs));
            }

            Ans = new clsResultSetView(MasterProject, TempViews);
            return Ans;
        }

        /// <summary>
        /// UseSerial is forwarded unchanged to every analysis's time view.
        /// </summary>
        public clsResultSetView GetIntegratedTimeResults(int[] TheFloors, int[] TheDirections, string[] ThePGs, bool UseSerial)
        {
            clsResultSetView Ans;

            List<clsResultAnalysisView> TempViews = new List<clsResultAnalysisView>();
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                TempViews.Add(TempAnalysis.ReturnTimeView(TheFloors, TheDirections, ThePGs, UseSerial));
            }

            Ans = new clsResultSetView(MasterProject, TempViews);
            return Ans;
        }

        /// <summary>
        /// The same per-run pattern, asking each analysis for its death view with the same filters.
        /// </summary>
        public clsResultSetView GetIntegratedDeathResults(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultSetView Ans;

            List<clsResultAnalysisView> TempViews = new List<clsResultAnalysisView>();
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                TempViews.Add(TempAnalysis.ReturnDeathView(TheFloors, TheDirections, ThePGs));
            }

            Ans = new clsResultSetView(MasterProject, TempViews);
            return Ans;
        }

        /// <summary>
        /// The same per-run pattern, asking each analysis for its injury view.
        /// </summary>
        public clsResultSetView GetIntegratedInjuryResults(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultSetView Ans;

            List<clsResultAnalysisView> TempViews = new List<clsResultAnalysisView>();
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                TempViews.Add(TempAnalysis.ReturnInjuryView(TheFloors, TheDirections, ThePGs));
            }

            Ans = new clsResultSetView(MasterProject, TempViews);
            return Ans;
        }

        /// <summary>
        /// The same per-run pattern, asking each analysis for its carbon view.
        /// </summary>
        public clsResultSetView GetIntegratedCarbonResults(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultSetView Ans;

            List<clsResultAnalysisView> TempViews = new List<clsResultAnalysisView>();
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                TempViews.Add(TempAnalysis.ReturnCarbonView(TheFloors, TheDirections, ThePGs));
            }

            Ans = new clsResultSetView(MasterProject, TempViews);
            return Ans;
        }

        /// <summary>
        /// The same per-run pattern, asking each analysis for its energy view.
        /// </summary>
        public clsResultSetView GetIntegratedEnergyResults(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultSetView Ans;

            List<clsResultAnalysisView> TempViews = new List<clsResultAnalysisView>();
            foreach (clsResultAnalysis TempAnalysis in AnalysisRuns)
            {
                TempViews.Add(TempAnalysis.ReturnEnergyView(TheFloors, TheDirections, ThePGs));
            }

            Ans = new clsResultSetView(MasterProject, TempViews);
            return Ans;
        }
        /// <summary>
        /// Trapezoidal sum over the runs' MAFE values: |D[i]−D[i+1]| times the average of the two
        /// neighbouring red-tag values. For example, MAFE 0.02 and 0.01 with values 10 and 30 give
        /// 0.01*20 = 0.2. With NumRuns 0 or 1 the result is 0. AnalysisRuns must align with AllRuns
        /// by index.
        /// </summary>
        public double GetIntegratedRedTag()
        {
            int I;
            double Ans = 0;
            double[] D = new double[NumRuns];
            for (I = 0; I < NumRuns; I++)
            {
                D[I] = _masterProject.AllRuns.AllRuns[I].MAFE;
            }
            for (I = 0; I < NumRuns - 1; I++)
            {
                Ans += (Math.Abs(D[I] - D[I + 1]) * (Math.Abs(AnalysisRuns[I].GetRedTagPercent() + AnalysisRuns[I + 1].GetRedTagPercent()) / 2));
            }

            return Ans;
        }

        /// <summary>
        /// The same trapezoidal MAFE sum as GetIntegratedRedTag, using each run's collapse value.
        /// </summary>
        public double GetIntegratedCollapse()
        {
            int I;
            double Ans = 0;
            double[] D = new double[NumRuns];
            for (I = 0; I < NumRuns; I++)
            {
                D[I] = _masterProject.AllRuns.AllRuns[I].MAFE;
            }
            for (I = 0; I < NumRuns - 1; I++)
            {
                Ans += (Math.Abs(D[I] - D[I + 1]) * (Math.Abs(AnalysisRuns[I].GetCollapsePercent() + AnalysisRuns[I + 1].GetCollapsePercent()) / 2));
            }

            return Ans;
        }

        /// <summary>
        /// The same trapezoidal MAFE sum, using each run's residual-drift value.
        /// </summary>
        public double GetIntegratedResidualDrift()
        {
            int I;
            double Ans = 0;
            double[] D = new double[NumRuns];
            for (I = 0; I < NumRuns; I++)
            {
                D[I] = _masterProject.AllRuns.AllRuns[I].MAFE;
            }
            for (I = 0; I < NumRuns - 1; I++)
            {
                Ans += (Math.Abs(D[I] - D[I + 1]) * (Math.Abs(AnalysisRuns[I].GetResidualDriftPercent() + AnalysisRuns[I + 1].GetResidualDriftPercent()) / 2));
            }

            return Ans;
        }

        /// <summary>
        /// Reads a ResultSet element in dependency order. The fragility library comes first because
        /// the project's InputXML resolves fragilities against it. Each analysis then receives the
        /// finished project. Missing RunDate or NumRuns fall back to DateTime.MinValue and 0.
        /// </summary>
        public void InputXML(XElement AnalysisSet)
        {
            string Errors;

            int TempIndex = 0;
            int TempPercent = 0;
            // The element name must match exactly what OutputXML and OutputXMLStream write.
            var TempNode = AnalysisSet.Elements("AllUniqueFragilites").FirstOrDefault();
            if (TempNode == null) throw new ArgumentException("Could not find AllUniqueFragilities");
            _allUniqueFragilities = clsFragilityCurveLibraries.CreateLibraryFromXML(TempNode, out Errors);

            _masterProject = new clsProject();

             TempNode = AnalysisSet.Elements("Project").FirstOrDefault();
            if (TempNode == null) throw new ArgumentException("Could not find original project node");
            MasterProject.InputXML(TempNode,_allUniqueFragilities);

            _runDate = (DateTime)SSXML.ReadXML(AnalysisSet, "RunDate", DateTime.MinValue, typeof(DateTime));
            _numRuns = (int)SSXML.ReadXML(AnalysisSet, "NumRuns", 0, typeof(int));

            _analysisRuns = new SortableBindingList<clsResultAnalysis>();
            foreach (XElement TempAnalysis in AnalysisSet.Elements("Analysis"))
            {
                TempIndex += 1;
                // Reading analyses covers 50–100 of the IO bar. For example, with NumRuns 4 the
                // second analysis reports (int)(0.5*50)+50 = 75.
                TempPercent = ((int)((TempIndex / (double)_numRuns) * 50)) + 50;
                UpdateIOReport("Reading Analysis " + TempIndex, 0, TempPercent);
                var TempResultAnalysis = new clsResultAnalysis();
                TempResultAnalysis.InputXML(TempAnalysis,_masterProject);
                _analysisRuns.Add(TempResultAnalysis);
                

            }
        }

        /// <summary>
        /// Streaming reader for the same layout that OutputXMLStream writes. Known elements are
        /// consumed as whole subtrees, and any other node is stepped over one at a time. That
        /// includes the ResultSet start tag, whose children are then visited.
        /// </summary>
        public void InputXMLStream(System.Xml.XmlReader TempReader)
        {
            int TempIndex = 0;
            int TempPercent = 0;
            string Errors;
            bool StreamMoreToRead = TempReader.Read();
            _masterProject = new clsProject();
            _analysisRuns = new SortableBindingList<clsResultAnalysis>();
            while (StreamMoreToRead)
            {
                // XElement.ReadFrom consumes the whole element and leaves the reader on the next
                // node, so these branches do not call Read again. The Analysis branch relies on
                // clsResultAnalysis.InputXMLStream advancing the reader the same way.
                if (TempReader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (TempReader.Name == "RunDate")
                    {
                        var Temp = (System.Xml.Linq.XElement)System.Xml.Linq.XElement.ReadFrom(TempReader);
                        // Tries the invariant format first, then the current culture. If both
                        // fail, TryParse leaves _runDate at DateTime.MinValue.
                        if (!DateTime.TryParse(Temp.Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _runDate))
                            DateTime.TryParse(Temp.Value, out _runDate);
                    }
else if (TempReader.Name == "AllUniqueFragilites")
                    {
                        var Temp = (System.Xml.Linq.XElement)System.Xml.Linq.XElement.ReadFrom(TempReader);
                        _allUniqueFragilities = clsFragilityCurveLibraries.CreateLibraryFromXML(Temp,out Errors);
                    }
else if (TempReader.Name == "Project")
                    {
                        var Temp = (System.Xml.Linq.XElement)System.Xml.Linq.XElement.ReadFrom(TempReader);
                        // Uses the library read so far, so AllUniqueFragilites must come before
                        // Project in the stream, as OutputXMLStream writes them.
                        _masterProject.InputXML(Temp,_allUniqueFragilities);
                    }
else if (TempReader.Name == "NumRuns")
                    {
                        var Temp = (System.Xml.Linq.XElement)System.Xml.Linq.XElement.ReadFrom(TempReader);
                        // NumRuns must appear before the Analysis elements, because it is the
                        // divisor in their progress percentage. An unparsable value leaves 0.
                        int.TryParse(Temp.Value, out _numRuns);
                    }
else if (TempReader.Name == "Analysis")
                    {
                        TempIndex += 1;
                        TempPercent = ((int)((TempIndex / (double)_numRuns) * 50)) + 50;
                        UpdateIOReport("Reading Analysis " + TempIndex, 0, TempPercent);
                        var TempResultAnalysis = new clsResultAnalysis();
                        TempResultAnalysis.InputXMLStream(TempReader, _masterProject);
                        _analysisRuns.Add(TempResultAnalysis);
                    }
                    else
                    {
                        StreamMoreToRead = TempReader.Read();
                    }
                }
                else
                {
                    StreamMoreToRead = TempReader.Read();
                }
            }
        }

        public void InputXML(XDocument XMLDocument)
        {
            XElement AnalysisSet = null;
            // Takes the first ResultSet element at any depth in the document, not only the root.
            AnalysisSet = XMLDocument.Descendants("ResultSet").Select(TempNode => TempNode).FirstOrDefault();

            if (AnalysisSet == null)
            {
                throw new ArgumentException("This does not appear to be a Result file");
            }
            InputXML(AnalysisSet);
        }

        /// <summary>
        /// Child order is RunDate, fragilities, Project, NumRuns, then one element per analysis.
        /// Both XML readers depend on this order.
        /// </summary>
        public XElement OutputXML()
        {
            XElement XMLSet = new XElement("ResultSet");

            XMLSet.Add(new XElement("RunDate", RunDateText));
            XMLSet.Add(new XElement("AllUniqueFragilites", from TempFragility in _allUniqueFragilities.FragilityCurves select TempFragility.OutputXML()));
            XMLSet.Add(_masterProject.OutputXML());
            XMLSet.Add(new XElement("NumRuns", _numRuns));

            for (int i = 0; i < _analysisRuns.Count; i++)
            {
                var TempAnalysis = _analysisRuns[i];
                XMLSet.Add(TempAnalysis.OutputXML());
                // Building elements covers 0–80 of the IO bar. SaveProjectToXMLFile reports 80
                // before writing to disk.
                UpdateIOReport("Creating File", 0, (int)(((i+1) / (double)_analysisRuns.Count) * 80));
            }

            return XMLSet;
        }

        /// <summary>
        /// Writes the same structure as OutputXML, but only the project, each fragility curve and
        /// what each analysis writes are built in memory. Everything else goes straight to the
        /// writer.
        /// </summary>
        public void OutputXMLStream(System.Xml.XmlWriter WriteStream)
        {
            // WriteStartDocument emits the XML declaration, so the writer must not have written
            // anything yet.
            WriteStream.WriteStartDocument();
            WriteStream.WriteStartElement("ResultSet");

                WriteStream.WriteElementString("RunDate", RunDateText);

                WriteStream.WriteStartElement("AllUniqueFragilites");
                for (int i = 0; i < _allUniqueFragilities.FragilityCurves.Count;i++)
                {
                    var TempFragility = _allUniqueFragilities.FragilityCurves[i];
                    var Temp = TempFragility.OutputXML();
                    Temp.WriteTo(WriteStream);
                }
                WriteStream.WriteEndElement();

                var TempSubNode3 = _masterProject.OutputXML();
                TempSubNode3.WriteTo(WriteStream);
                WriteStream.WriteElementString("NumRuns", _numRuns.ToString());

                for (int i = 0; i < _analysisRuns.Count; i++)
                {
                    var TempAnalysis = _analysisRuns[i];
                    TempAnalysis.OutputXMLStream(WriteStream);
                    UpdateIOReport("Creating File", 0, (int)(((i + 1) / (double)_analysisRuns.Count) * 80));
                }

            WriteStream.WriteEndElement();
            WriteStream.WriteEndDocument();
        }

        public void LoadXMLProject(string FilePath, string FileName)
        {
            // A backslash is appended as the separator, so for example "C:\Data" and "r.xml"
            // become "C:\Data\r.xml".
            if (!FilePath.EndsWith("\\"))
            {
                FilePath += "\\";
            }
            LoadXMLProject(FilePath + FileName);
        }

        /// <summary>
        /// Loads the whole file into an XDocument, then parses it. Reported errors differ by step:
        /// a missing file gives ArgumentException, a read failure gives FileLoadException, and a
        /// content failure gives FormatException. IO progress goes 0, 50, 100.
        /// </summary>
        public void LoadXMLProject(string FilePathAndName)
        {
            XDocument TempDoc = new XDocument();
            UpdateIOReport("Loading", 0, 0);
            if (File.Exists(FilePathAndName))
            {
                try
                {
                    // DTDs are skipped and no XmlResolver is set, so no external resources are
                    // fetched while reading. Whitespace-only nodes are dropped.
                    System.Xml.XmlReaderSettings Settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
                    using (System.Xml.XmlReader Reader = System.Xml.XmlReader.Create(FilePathAndName, Settings))
                    {
                        TempDoc = XDocument.Load(Reader);
                    }
                }
                catch (Exception ex)
                {
                    throw new FileLoadException("Could not load file " + FilePathAndName, ex);
                }
                UpdateIOReport("Parsing", 0, 50);
                try
                {
                    InputXML(TempDoc);
                }
                catch (Exception ex)
                {
                    throw new FormatException("Error reading XML Document : " + FilePathAndName, ex);
                }
            }
            else
            {
                throw new ArgumentException("The file " + FilePathAndName + " does not exist");
            }
            UpdateIOReport("Loaded", 0, 100);
        }
        /// <summary>
        /// Streaming load through InputXMLStream, without building a full XDocument. Every failure
        /// during reading, including content errors, surfaces as FileLoadException.
        /// </summary>
        public void LoadXMLProject2(string FilePathAndName)
        {
            UpdateIOReport("Loading", 0, 0);
            if (File.Exists(FilePathAndName))
            {
                try
                {
                    using (System.Xml.XmlReader r = System.Xml.XmlReader.Create(FilePathAndName, new System.Xml.XmlReaderSettings { IgnoreWhitespace = true }))
                    {
                        // MoveToContent skips the declaration and any leading non-content nodes,
                        // so the stream reader starts on the root element.
                        r.MoveToContent();
                        InputXMLStream(r);
                    }
                }
                catch (Exception ex)
                {
                    throw new FileLoadException("Could not load file " + FilePathAndName, ex);
                }
            }
            else
            {
                throw new ArgumentException("The file " + FilePathAndName + " does not exist");
            }
            UpdateIOReport("Loaded", 0, 100);
        }

        public void SaveProjectToXMLFile(string SaveFilePath, string SaveFileName)
        {
            // Uses the same backslash joining as LoadXMLProject.
            if (!SaveFilePath.EndsWith("\\"))
            {
                SaveFilePath += "\\";
            }
            SaveProjectToXMLFile(SaveFilePath + SaveFileName);
        }

        /// <summary>
        /// Builds the whole result as an XDocument, then writes it. Generation and disk errors are
        /// wrapped with separate messages, and IO progress is 0 then 80.
        /// </summary>
        public void SaveProjectToXMLFile(string SaveFilePathAndName)
        {
            XDocument TempDoc = new XDocument();
            UpdateIOReport("Creating File", 0, 0);
            try
            {
                TempDoc.Add(OutputXML());
            }
            catch (Exception ex)
            {
                throw new Exception("Internal error generating XML data", ex);
            }

            UpdateIOReport("Saving To Disk", 0, 80);
            try
            {
                TempDoc.Save(SaveFilePathAndName);
            }
            catch (Exception ex)
            {
                throw new Exception("Error saving file", ex);
            }
            // Drops the only reference to the built document, then forces a garbage collection.
            TempDoc = null;
            GC.Collect();
        }

        public void SaveProjectToXMLFile2(string SaveFilePathAndName)
        {
            UpdateIOReport("Creating File", 0, 0);
            // The using block disposes the writer, which flushes the output. Exceptions from
            // OutputXMLStream propagate unwrapped here.
            using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(SaveFilePathAndName))
            {
                OutputXMLStream(w);
            }
        }

        #region ISerializable Support

        //The special constructor is used to deserialize values.
        private clsResultSet(SerializationInfo si, StreamingContext ctx)
        {

            // The project is carried as its XML text and rebuilt through InputXML. The fragility
            // library must be read first because the project resolves against it.
            string MasterSeries = si.GetString("MasterProject");
            var Temp2 = XElement.Parse(MasterSeries);
            _masterProject = new clsProject();
            _allUniqueFragilities = (clsFragilityCurveLibrary)si.GetValue("AllUniqueFragilities",typeof(clsFragilityCurveLibrary));
            MasterProject.InputXML(Temp2,AllUniqueFragilities);
            _runDate = si.GetDateTime("RunDate");
            // Read back as a 16-bit unsigned value, though GetObjectData stores an int.
            _numRuns = si.GetUInt16("NumRuns");
            _analysisRuns = (SortableBindingList<clsResultAnalysis>)si.GetValue("AnalysisRuns", typeof(SortableBindingList<clsResultAnalysis>));
            // Each deserialized analysis is attached to the rebuilt project again through
            // SetProject.
            foreach (clsResultAnalysis TempAnalysis in _analysisRuns)
            {
                TempAnalysis.SetProject(_masterProject);
            }
        }

        //Implement this method to serialize data. The method is called 
        //on serialization.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {


            // Only these five entries are written, and their keys must match the constructor
            // above. Random generators, StageName, AttemptingCancel, RunningThreads and event
            // subscribers are not carried across.
            info.AddValue("MasterProject", MasterProject.OutputXML().ToString());
            info.AddValue("AllUniqueFragilities", _allUniqueFragilities);
            info.AddValue("RunDate", _runDate);
            info.AddValue("AnalysisRuns", _analysisRuns);
            info.AddValue("NumRuns", _numRuns);
        }

        #endregion
    }
}
