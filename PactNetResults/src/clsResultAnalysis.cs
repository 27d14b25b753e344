/*
 * Holds one analysis run as a list of realizations and derives totals, fractions and per-fragility
 * breakdowns from them. After SetProject or InputXML ties it to a project, CreateResultTree builds
 * the shared EDP source and one realization per configured count, then Calculate evaluates them in
 * order; both raise RealCompleted per realization and CalcCompleted at the end, storing errors in
 * AnalysisException. The view, fraction and GetAllRealizations methods loop over realizations
 * asking each for its totals, and the interpolation methods weight the two realizations bracketing
 * a target. The XML readers and writers share one Analysis element layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections;
using DalvoVel;
using System.Xml;
using System.Xml.Linq;

using PactNet.Shared;
using PactNet.Fragilities;
using PactNet.BuildingProject;

namespace PactNet.Results
{

    /// <summary>
    /// MasterProject is excluded from serialization, so after deserialization SetProject must be
    /// called before anything reads the project.
    /// </summary>
    [Serializable]
    public class clsResultAnalysis
    {
        //These are all created prior to the analysis.
        [NonSerialized]
        public clsProject MasterProject;
        /// <summary>
        /// Checked after each realization in CreateResultTree and Calculate; setting it from
        /// another thread stops the loop after the current realization and keeps those already
        /// done.
        /// </summary>
        public bool AbortingViaThreadPool = false;
        /// <summary>
        /// Must run before CreateResultTree, which reads run counts and the building from the
        /// project.
        /// </summary>
        public void SetProject(clsProject TheMasterProject)
        {
            this.MasterProject = TheMasterProject; //added Aug 16, 2017
        }

        private int _analysisNum;
        /// <summary>
        /// Zero-based index of the run in the project's run list; the XML reader uses it to look up
        /// the run name, and the exports show it plus one.
        /// </summary>
        public int RunNum
        {
            get { return this._analysisNum; }
            set
            {
                if ((value != this._analysisNum))
                {
                    this._analysisNum = value;
                }
            }
        }
        private string _analysisName;
        public string RunName
        {
            get { return this._analysisName; }
            set
            {
                if ((value != this._analysisName))
                {
                    this._analysisName = value;
                }
            }
        }
        /// <summary>
        /// Filled in order by CreateResultTree or the XML readers; the aggregates loop over it or
        /// divide by its Count, and the setter swaps the whole list.
        /// </summary>
        private SortableBindingList<clsResultReal> _realizations = new SortableBindingList<clsResultReal>();
        public SortableBindingList<clsResultReal> Realizations
        {
            get { return this._realizations; }
            set
            { this._realizations = value; }
        }

        /// <summary>
        /// Starts as the combined eigen decomposition type; the XML readers overwrite it, and it
        /// then decides which EDP info class is rebuilt from file.
        /// </summary>
        public clsUserOptions.NonLinearTypes NonLinearAlgorithm = clsUserOptions.NonLinearTypes.EigenDecompCombined;

        /// <summary>
        /// Handed to the EDP info and to every realization as they are created, so the results
        /// depend on its state when CreateResultTree runs.
        /// </summary>
        public SSRandom RandomObject;

        /// <summary>
        /// CreateResultTree stores the zero-based index of the last realization built here, while
        /// Calculate stores the count finished so far.
        /// </summary>
        public int CurrentReal = 0;   //This is just for monitoring the analysis.
        /// <summary>
        /// Shared by all realizations of this run; CreateResultTree and the XML readers choose its
        /// concrete class, and both XML writers need it set.
        /// </summary>
        public clsResultAnalysisEDPs AnalysisEDPInfo;

        //This is set while/after realizations are created
        public int NumRealizations;
        /// <summary>
        /// GetBracketedTimeValue walks floors 0 to this value inclusive.
        /// </summary>
        public int NumFloors;
        public bool IsSimplifiedAnalysis = false;

        //Stores any exception that might happen within the realization.
        public Exception AnalysisException;
        public delegate void CalcCompletedEventHandler(object sender, DateTime endTime);
        private CalcCompletedEventHandler CalcCompletedEvent;
        /// <summary>
        /// Add and remove swap the delegate with Interlocked.CompareExchange and retry whenever
        /// another thread changed it between the read and the exchange, so concurrent subscriptions
        /// are not lost and no lock is taken.
        /// </summary>
        public event CalcCompletedEventHandler CalcCompleted
        {
            add
            {
                CalcCompletedEventHandler CalcCompletedEvent_Handler = CalcCompletedEvent;
                CalcCompletedEventHandler CalcCompletedEvent_InvokeHandler;
                do
                {
                    CalcCompletedEvent_InvokeHandler = CalcCompletedEvent_Handler;
                    CalcCompletedEventHandler CalcCompletedEventTemp = (CalcCompletedEventHandler)Delegate.Combine(CalcCompletedEvent_InvokeHandler, value);
                    CalcCompletedEvent_Handler = Interlocked.CompareExchange(ref CalcCompletedEvent, CalcCompletedEventTemp, CalcCompletedEvent_InvokeHandler);
                } while (CalcCompletedEvent_Handler != CalcCompletedEvent_InvokeHandler);
            }
            remove
            {
                CalcCompletedEventHandler CalcCompletedEvent_Handler = CalcCompletedEvent;
                CalcCompletedEventHandler CalcCompletedEvent_InvokeHandler;
                do
                {
                    CalcCompletedEvent_InvokeHandler = CalcCompletedEvent_Handler;
                    CalcCompletedEventHandler CalcCompletedEventTemp = (CalcCompletedEventHandler)Delegate.Remove(CalcCompletedEvent_InvokeHandler, value);
                    CalcCompletedEvent_Handler = Interlocked.CompareExchange(ref CalcCompletedEvent, CalcCompletedEventTemp, CalcCompletedEvent_InvokeHandler);
                } while (CalcCompletedEvent_Handler != CalcCompletedEvent_InvokeHandler);
            }
        }
        /// <summary>
        /// Handlers get the event object by reference and can set Cancel to end the current loop.
        /// </summary>
        public delegate void RealCompletedEventHandler(object sender, ref RealizationCompletedEvent RealEvent);
        private RealCompletedEventHandler RealCompletedEvent;
        /// <summary>
        /// Subscribed and removed with the same compare-and-retry loop as CalcCompleted.
        /// </summary>
        public event RealCompletedEventHandler RealCompleted
        {
            add
            {
                RealCompletedEventHandler RealizationCompletedEventHandler = RealCompletedEvent;
                RealCompletedEventHandler RealizationCompletedEvent_InvokeHandler;
                do
                {
                    RealizationCompletedEvent_InvokeHandler = RealizationCompletedEventHandler;
                    RealCompletedEventHandler RealizationCompletedEventTemp = (RealCompletedEventHandler)Delegate.Combine(RealizationCompletedEvent_InvokeHandler, value);
                    RealizationCompletedEventHandler = Interlocked.CompareExchange(ref RealCompletedEvent, RealizationCompletedEventTemp, RealizationCompletedEvent_InvokeHandler);
                } while (RealizationCompletedEventHandler != RealizationCompletedEvent_InvokeHandler);
            }
            remove
            {
                RealCompletedEventHandler RealizationCompletedEventHandler = RealCompletedEvent;
                RealCompletedEventHandler RealizationCompletedEvent_InvokeHandler;
                do
                {
                    RealizationCompletedEvent_InvokeHandler = RealizationCompletedEventHandler;
                    RealCompletedEventHandler RealizationCompletedEventTemp = (RealCompletedEventHandler)Delegate.Remove(RealizationCompletedEvent_InvokeHandler, value);
                    RealizationCompletedEventHandler = Interlocked.CompareExchange(ref RealCompletedEvent, RealizationCompletedEventTemp, RealizationCompletedEvent_InvokeHandler);
                } while (RealizationCompletedEventHandler != RealizationCompletedEvent_InvokeHandler);
            }
        }
        /// <summary>
        /// Progress data for RealCompleted; Cancel starts false and is read back after the handlers
        /// run.
        /// </summary>
        public class RealizationCompletedEvent
        {
            public int AnalysisNum;
            public int RealizationNum;
            public DateTime EndTime;
            public bool Cancel;
        }

        public void CreateResultTree()
        {
            CreateResultTree(null);
        }

        /// <summary>
        /// The object argument is ignored; it gives the method the one-argument shape of callbacks
        /// such as WaitCallback so it can be queued on a pool thread.
        /// </summary>
        public void CreateResultTree(object NotUsed)
        {
            try
            {
                //Create a results class for all realizations

                clsResultReal aRealization = null;
                int I = 0;

                // These counts come from the project, so MasterProject must already be set; the
                // loop runs to NumRealizations and adds to the existing list without clearing it.
                this.NumRealizations = this.MasterProject.AllRuns.NumRealizations;
                this.NumFloors = this.MasterProject.Building.NumFloors;
                this.IsSimplifiedAnalysis = this.MasterProject.AllRuns.IsSimplifiedAnalysis;

                // The EDP source is built once, before any realization, because every realization
                // receives this same instance.
                if (this.IsSimplifiedAnalysis)
                {
                    this.AnalysisEDPInfo = new clsResultAnalysisEDPSimplified(this.MasterProject, this.RunNum, RandomObject);
                }
                else
                {
                    this.AnalysisEDPInfo = new clsResultAnalysisEDPEigenDecomp2(this.MasterProject, this.RunNum, RandomObject);
                }
                for (I = 0; I <= this.NumRealizations - 1; I++)
                {
                    aRealization = new clsResultReal();
                    aRealization.AnalysisNum = RunNum;
                    // Realizations are created in index order from the one shared RandomObject, so
                    // the sequence of random draws follows that order.
                    aRealization.CreateResultTree(this.MasterProject, RandomObject, this.AnalysisEDPInfo, I);
                    this.CurrentReal = I;
                    //Put them in our collection.
                    Realizations.Add(aRealization);
                    // A handler that sets Cancel ends the loop with this realization already
                    // added; the abort flag below does the same without an event.
                    if (!(RealCompletedEvent == null))
                    {
                        RealizationCompletedEvent Ev = new RealizationCompletedEvent();
                        Ev.AnalysisNum = RunNum;
                        Ev.Cancel = false;
                        Ev.RealizationNum = this.CurrentReal;
                        Ev.EndTime = DateTime.Now;
                        RealCompletedEvent(this, ref Ev);
                        if (Ev.Cancel)
                            break;
                    }
                    if (this.AbortingViaThreadPool)
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are kept instead of rethrown, so callers must check AnalysisException;
                // realizations added before the error stay in the list.
                AnalysisException = ex;
            }
            finally
            {
                // Runs after success, cancellation and failure alike, so CalcCompleted is the one
                // signal that the work has stopped.
                if (!(CalcCompletedEvent == null))
                {
                    CalcCompletedEvent(this, DateTime.Now);
                }
            }
        }
        public void Calculate()
        {
            Calculate(null);
        }
        /// <summary>
        /// Evaluates realizations in list order, so CreateResultTree or a loader must have filled
        /// the list; cancel, abort, error and completion handling match CreateResultTree.
        /// </summary>
        public void Calculate(object NotUsed)
        {
            try
            {
                int RealNum = 0;
                foreach (clsResultReal aRealization in Realizations)
                {
                    aRealization.Calculate();
                    RealNum += 1;
                    // Here CurrentReal and the event's RealizationNum are counts of finished
                    // realizations, so after the first one both are 1, not 0.
                    this.CurrentReal = RealNum;
                    if (!(RealCompletedEvent == null))
                    {
                        RealizationCompletedEvent Ev = new RealizationCompletedEvent();
                        Ev.AnalysisNum = RunNum;
                        Ev.Cancel = false;
                        Ev.RealizationNum = this.CurrentReal;
                        Ev.EndTime = DateTime.Now;
                        RealCompletedEvent(this, ref Ev);
                        if (Ev.Cancel)
                            break;
                    }
                    if (this.AbortingViaThreadPool)
                        break;
                }
            }
            catch (Exception ex)
            {
                AnalysisException = ex;
            }
            finally
            {
                if (!(CalcCompletedEvent == null))
                {
                    CalcCompletedEvent(this, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// This overload always asks for serial times; the overload taking IsSerial is the way to
        /// get parallel ones.
        /// </summary>
        public clsResultAnalysisView ReturnView(Globals.ResultViewTypes AnalysisViewType, int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            switch (AnalysisViewType)
            {
                case Globals.ResultViewTypes.Cost:
                    return this.ReturnCostView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Time:
                    //assumes serial for parallel
                    return this.ReturnTimeView(TheFloors, TheDirections, ThePGs, true);
                case Globals.ResultViewTypes.Injuries:
                    return this.ReturnInjuryView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Deaths:
                    return this.ReturnDeathView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Carbon:
                    return this.ReturnCarbonView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Energy:
                    return this.ReturnEnergyView(TheFloors, TheDirections, ThePGs);
                default:
                    throw new ApplicationException("Could not find CurveType " + AnalysisViewType.ToString());
            }
        }

        /// <summary>
        /// Same dispatch as the overload above, except that IsSerial is passed on for Time.
        /// </summary>
        public clsResultAnalysisView ReturnView(Globals.ResultViewTypes AnalysisType, int[] TheFloors, int[] TheDirections, string[] ThePGs, bool IsSerial)
        {
            switch (AnalysisType)
            {
                case Globals.ResultViewTypes.Cost:
                    return this.ReturnCostView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Time:
                    return this.ReturnTimeView(TheFloors, TheDirections, ThePGs, IsSerial);
                case Globals.ResultViewTypes.Injuries:
                    return this.ReturnInjuryView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Deaths:
                    return this.ReturnDeathView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Carbon:
                    return this.ReturnCarbonView(TheFloors, TheDirections, ThePGs);
                case Globals.ResultViewTypes.Energy:
                    return this.ReturnEnergyView(TheFloors, TheDirections, ThePGs);
                default:
                    throw new ApplicationException("Could not find CurveType " + AnalysisType.ToString());
            }
        }

        /// <summary>
        /// Passes null for all three filters, as the Total export tables do.
        /// </summary>
        public clsResultAnalysisView ReturnCostView()
        {
            return ReturnCostView(null, null, null);
        }

        /// <summary>
        /// The view gets its own copy of the fragility array, so later changes by the caller do not
        /// alter it, while the totals are computed with the caller's array; every Return...View
        /// method follows this pattern.
        /// </summary>
        public clsResultAnalysisView ReturnCostView(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultAnalysisView TempView;
            if (ThePGs == null)
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, ThePGs);
            else
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, (string[])ThePGs.Clone());

            int I = 0;

            TempView.NumRealizations = this._realizations.Count;
            for (I = 0; I <= TempView.NumRealizations - 1; I++)
            {
                TempView.MainArray[I] = this._realizations[I].GetTotalCost(TheFloors, TheDirections, ThePGs);
            }
            TempView.ResultCurveType = Globals.ResultViewTypes.Cost;
            return TempView;
        }

        public clsResultAnalysisView ReturnDeathView(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultAnalysisView TempView;
            if (ThePGs == null)
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, ThePGs);
            else
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, (string[])ThePGs.Clone());

            int I = 0;

            TempView.NumRealizations = this._realizations.Count;
            for (I = 0; I <= TempView.NumRealizations - 1; I++)
            {
                TempView.MainArray[I] = this._realizations[I].GetTotalDeaths(TheFloors, TheDirections, ThePGs);
            }

            TempView.ResultCurveType = Globals.ResultViewTypes.Deaths;
            return TempView;
        }

        public clsResultAnalysisView ReturnInjuryView(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultAnalysisView TempView;
            if (ThePGs == null)
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, ThePGs);
            else
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, (string[])ThePGs.Clone());

            int I = 0;

            TempView.NumRealizations = this._realizations.Count;
            for (I = 0; I <= TempView.NumRealizations - 1; I++)
            {
                TempView.MainArray[I] = this._realizations[I].GetTotalInjuries(TheFloors, TheDirections, ThePGs);
            }

            TempView.ResultCurveType = Globals.ResultViewTypes.Injuries;
            return TempView;
        }

        public clsResultAnalysisView ReturnCarbonView(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultAnalysisView TempView;
            if (ThePGs == null)
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, ThePGs);
            else
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, (string[])ThePGs.Clone());

            int I = 0;

            TempView.NumRealizations = this._realizations.Count;
            for (I = 0; I <= TempView.NumRealizations - 1; I++)
            {
                TempView.MainArray[I] = this._realizations[I].GetTotalECarbon(TheFloors, TheDirections, ThePGs);
            }

            TempView.ResultCurveType = Globals.ResultViewTypes.Carbon;
            return TempView;
        }

        public clsResultAnalysisView ReturnEnergyView(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            clsResultAnalysisView TempView;
            if (ThePGs == null)
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, ThePGs);
            else
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, (string[])ThePGs.Clone());

            int I = 0;

            TempView.NumRealizations = this._realizations.Count;
            for (I = 0; I <= TempView.NumRealizations - 1; I++)
            {
                TempView.MainArray[I] = this._realizations[I].GetTotalEEnergy(TheFloors, TheDirections, ThePGs);
            }

            TempView.ResultCurveType = Globals.ResultViewTypes.Energy;
            return TempView;
        }

        /// <summary>
        /// IsSerial is handed unchanged to each realization's GetTotalTime.
        /// </summary>
        public clsResultAnalysisView ReturnTimeView(int[] TheFloors, int[] TheDirections, string[] ThePGs, bool IsSerial)
        {
            //IsSerial = True, then it does a serial downtimes calculation and anything with collapse is set to downtime of final collapse time
            clsResultAnalysisView TempView;
            if (ThePGs == null)
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, ThePGs);
            else
                TempView = new clsResultAnalysisView(TheFloors, TheDirections, (string[])ThePGs.Clone());

            int I = 0;

            TempView.NumRealizations = this._realizations.Count;
            for (I = 0; I <= TempView.NumRealizations - 1; I++)
            {
                TempView.MainArray[I] = this._realizations[I].GetTotalTime(TheFloors, TheDirections, ThePGs, IsSerial);
            }

            TempView.ResultCurveType = Globals.ResultViewTypes.Time;

            return TempView;
        }

        public List<string> GetAllDistinctFragilities()
        {
            // Collects the fragility ID of every performance group across all realizations, floors
            // and directions, ordered by ID and reduced to distinct values.
            List<string> fragilityList = (from Realization in this.Realizations
                              from Floor in Realization.Floors
                              from Direction in Floor.Directions
                              from PG in Direction.PGs
                              //this will never happen, but for some reason, a PG is sometimes null
                              where Realization != null & Direction != null & Floor != null & PG != null
                              orderby PG.FragilityID
                              select PG.FragilityID).Distinct().ToList();

            // The two pseudo-fragilities are appended after the sorted IDs in every case, so even
            // an empty run yields these two entries; the grouping and export code treat them as
            // their own keys.
            fragilityList.Add("Collapse");
            fragilityList.Add("Residual Drift");

            return fragilityList;
        }


        /// <summary>
        /// Maps each long lead tag to the number of times it appears across all realizations' long
        /// lead lists, kept sorted by key; a tag listed twice in one realization counts twice.
        /// </summary>
        public SortedDictionary<string, int> GetLongLeadItems()
        {
            SortedDictionary<string, int> longLeadTagCounts = new SortedDictionary<string, int>();

            List<string> realizationLongLeadtags = new List<string>();
            //For each realization, store it in a dictionary

            foreach (clsResultReal Realization in this.Realizations)
            {
                realizationLongLeadtags = Realization.GetLongLeadItems;
                foreach (string Tag in realizationLongLeadtags)
                {
                    //If the tag isn't in there, add it
                    if (!longLeadTagCounts.ContainsKey(Tag))
                    {
                        longLeadTagCounts.Add(Tag, 0);
                    }
                    //Now increase the tag count by one
                    longLeadTagCounts[Tag] += 1;
                }
            }
            return longLeadTagCounts;
        }
        /// <summary>
        /// Returns a fraction, not a percentage: 3 red-tagged realizations out of 12 give 0.25.
        /// With no realizations the division is 0.0 / 0, which yields NaN.
        /// </summary>
        public double GetRedTagPercent()
        {
            double redTags = 0.0;
            foreach (clsResultReal Realization in this.Realizations)
            {
                if (Realization.IsRedTagged())
                {
                    redTags += 1.0;
                }
            }

            return redTags / Realizations.Count;
        }

        /// <summary>
        /// Same fraction as GetRedTagPercent, counting realizations marked as collapsed.
        /// </summary>
        public double GetCollapsePercent()
        {
            double collapsePercent = 0.0;
            foreach (clsResultReal Realization in this.Realizations)
            {
                if (Realization.IsCollapsed)
                {
                    collapsePercent += 1.0;
                }
            }

            return collapsePercent / Realizations.Count;

        }
        /// <summary>
        /// Same fraction again, counting realizations flagged as failing on residual drift.
        /// </summary>
        public double GetResidualDriftPercent()
        {
            double percent = 0.0;
            foreach (clsResultReal Realization in this.Realizations)
            {
                if (Realization.ResidualDriftFail)
                {
                    percent += 1.0;
                }
            }

            return percent / Realizations.Count;


        }
        /// <summary>
        /// For each realization, maps every ID in AllPGs to that realization's cost restricted to
        /// that one ID and sets Total to the sum of those entries. The list is then sorted by the
        /// comparison defined on clsRealizationWithPGInfo, which the bracketing scans in
        /// FindClosestRealizations rely on.
        /// </summary>
        public List<clsRealizationWithPGInfo> GetAllRealizationsCost(IEnumerable<string> AllPGs)
        {
            List<clsRealizationWithPGInfo> allRealizationInfo = new List<clsRealizationWithPGInfo>();

            string pgFragilityID = null;
            double pgCost = 0.0;
            double realizationCost = 0.0;  //mostly for debugging

            clsRealizationWithPGInfo realization = null;

            foreach (clsResultReal Realization in this.Realizations)
            {
                realization = new clsRealizationWithPGInfo();
                realization.RealizationNum = Realization.RealizationNum;
                realizationCost = 0.0;
                foreach (string PGcol in AllPGs)
                {
                    //GETS THE AGGREGATED QUANTITIES AND SUBTOTALS THOSE
                    pgFragilityID = PGcol;

                    pgCost = 0.0;

                    //we are OnlyShowFinalLocationCost in the stacked bar charts, but not the source files code.  Doing this in a tree-oriented beast always confuses me.
                    //10/12/2009 - OK, right now we are updating all PGs with the correct floor and direction cost, this loop will now always result in 1 time through
                    //we need 1 x pgCost for summing up individuall costs, but this also helps us when aggregating by floor and direction

                    pgCost += Realization.GetTotalCost(null, null, new string[] {pgFragilityID});

                    realization.PGList.Add(pgFragilityID, pgCost);

                    realizationCost += pgCost;
                }

                realization.Total = realizationCost;
                allRealizationInfo.Add(realization);
            }

            allRealizationInfo.Sort();

            return allRealizationInfo;
        }

        /// <summary>
        /// Like the per-ID methods, but each fragility's value is added into the first group it
        /// belongs to; every group is first set to 0 so each realization has all group keys. Time
        /// uses serial totals.
        /// </summary>
        public List<clsRealizationWithPGInfo> GetAllRealizationsByGroup(int FragilityLevel, Globals.ResultViewTypes ResultType)
        {
            List<clsRealizationWithPGInfo> allRealizationInfo = new List<clsRealizationWithPGInfo>();
            List<string> PGs = this.GetAllDistinctFragilities();
            List<string> groups = this.GetAllDistinctFragilitiesOrGroups(FragilityLevel);

            string pgFragilityID = null;
            double pgValue = 0.0;
            double realizationTotal = 0.0;  //mostly for debugging

            clsRealizationWithPGInfo realization = null;

            foreach (clsResultReal Realization in this.Realizations)
            {
                realization = new clsRealizationWithPGInfo();
                foreach (string gr in groups)
                {
                    realization.PGList.Add(gr, 0);
                }

                realization.RealizationNum = Realization.RealizationNum;
                realizationTotal = 0.0;
                foreach (string PGcol in PGs)
                {
                    //GETS THE AGGREGATED QUANTITIES AND SUBTOTALS THOSE
                    pgFragilityID = PGcol;

                    pgValue = 0.0;

                    //we are OnlyShowFinalLocationCost in the stacked bar charts, but not the source files code.  Doing this in a tree-oriented beast always confuses me.
                    //10/12/2009 - OK, right now we are updating all PGs with the correct floor and direction cost, this loop will now always result in 1 time through
                    //we need 1 x pgCost for summing up individuall costs, but this also helps us when aggregating by floor and direction

                    if (ResultType == Globals.ResultViewTypes.Cost)
                    {
                        pgValue += Realization.GetTotalCost(null, null, new string[] { pgFragilityID });
                    }
                    else if (ResultType == Globals.ResultViewTypes.Deaths)
                    {
                        pgValue += Realization.GetTotalDeaths(null, null, new string[] { pgFragilityID });
                    }
                    else if (ResultType == Globals.ResultViewTypes.Injuries)
                    {
                        pgValue += Realization.GetTotalInjuries(null, null, new string[] { pgFragilityID });
                    }
                    else if (ResultType == Globals.ResultViewTypes.Time)
                    {
                        pgValue += Realization.GetTotalTime(null, null, new string[] { pgFragilityID },true);
                    }
                    else if (ResultType == Globals.ResultViewTypes.Carbon)
                    {
                        pgValue += Realization.GetTotalECarbon(null, null, new string[] { pgFragilityID });
                    }
                    else if (ResultType == Globals.ResultViewTypes.Energy)
                    {
                        pgValue += Realization.GetTotalEEnergy(null, null, new string[] { pgFragilityID });
                    }

                    foreach (string gr in groups)
                    {
                        // A fragility belongs to a group it equals or whose name it starts with,
                        // but Collapse only matches by equality. With groups A10 and Collapse, the
                        // ID A1010 adds to A10 and Collapse only to Collapse.
                        if ((pgFragilityID.StartsWith(gr) & pgFragilityID != "Collapse") | pgFragilityID == gr)
                        {
                            realization.PGList[gr] = realization.PGList[gr] + pgValue;
                            break;
                        }
                    }

                    // The total includes every fragility's value, even one that matched no group.
                    realizationTotal += pgValue;
                }

                realization.Total = realizationTotal;
                allRealizationInfo.Add(realization);
            }

            allRealizationInfo.Sort();

            return allRealizationInfo;
        }

        /// <summary>
        /// Trims a group list for display and folds small groups into a Miscellaneous entry in
        /// every realization; both lists are changed in place.
        /// </summary>
        public void RemovePGsOrGroupsWithNoValues(ref List<string> GroupList, ref List<clsRealizationWithPGInfo> PGInfoList, int ShowMinPercent, bool AlwaysRemoveZeroValueEntries)
        {
            //This removes PGS or Groups that have no values or that wom't show up in the charts.

            List<string> hasValue = new List<string>();

            if (AlwaysRemoveZeroValueEntries == true)
            {
                // Optional first pass, walking backward so RemoveAt does not shift indices not yet
                // visited: a group is removed unless some realization has a positive value for it.
                // Its entries stay in the PGList maps.
                for (int i = GroupList.Count - 1; i >= 0; i += -1)
                {
                    bool toRemove = false;
                    foreach (clsRealizationWithPGInfo p in PGInfoList)
                    {
                        if (p.PGList[GroupList[i]] > 0)
                        {
                            toRemove = true;
                            break;
                        }
                    }
                    if (toRemove == false)
                    {
                        GroupList.RemoveAt(i);
                    }
                }
            }

            // A group is shown when its share of at least one realization's total reaches
            // ShowMinPercent: 3 out of 60 is 5 percent and passes at 5. A zero entry over a zero
            // Total gives NaN, which fails the comparison.
            foreach (string g in GroupList)
            {
                foreach (clsRealizationWithPGInfo p in PGInfoList)
                {
                    if (p.PGList[g] / p.Total * 100.0 >= ShowMinPercent)
                    {
                        hasValue.Add(g);
                        break;
                    }
                }
            }

            // If any group fell short, every realization gets a Miscellaneous entry holding the
            // sum of all its entries not in hasValue, including those of groups dropped by the
            // first pass, and those entries are removed.
            if (hasValue.Count() != GroupList.Count())
            {
                hasValue.Add("Miscellaneous");
                GroupList.Add("Miscellaneous");
                foreach (clsRealizationWithPGInfo p in PGInfoList)
                {
                    double misc = 0;
                    // ToList takes a snapshot of the keys, so entries can be removed inside the
                    // loop.
                    foreach (string s in p.PGList.Keys.ToList())
                    {
                        if (!hasValue.Contains(s))
                        {
                            misc += p.PGList[s];
                            p.PGList.Remove(s);
                        }
                    }
                    p.PGList.Add("Miscellaneous", misc);
                }
            }

            // In the end only shown groups remain, plus Miscellaneous when it was added, because
            // it was also put in hasValue.
            for (int i = GroupList.Count - 1; i >= 0; i += -1)
            {
                if (!hasValue.Contains(GroupList[i]))
                {
                    GroupList.RemoveAt(i);
                }
            }

        }

        /// <summary>
        /// Level 6 returns the fragility list as it is. Any other level maps each ID through
        /// ReturnGlobalComponentLevel and keeps the first occurrence of each group, with Collapse
        /// and Residual Drift kept under their own names; group order follows the sorted ID order.
        /// </summary>
        public List<string> GetAllDistinctFragilitiesOrGroups(int FragilityLevel)
        {
            List<string> fragilities = new List<string>();
            List<string> def_frags = this.GetAllDistinctFragilities();

            if (FragilityLevel == 6)
            {
                fragilities = def_frags.ToList();
            }
            else
            {
                string group;
                foreach (string def in def_frags)
                {
                    if (def == "Residual Drift")
                    {
                        fragilities.Add("Residual Drift");
                    }
                    else if (def == "Collapse")
                    {
                        fragilities.Add("Collapse");
                    }
                    else
                    {
                        group = clsFragilityCurve.ReturnGlobalComponentLevel(FragilityLevel, def, true);
                        if (!fragilities.Contains(group))
                        {
                            fragilities.Add(group);
                        }
                    }
                }
            }
            return fragilities;
        }

        /// <summary>
        /// Same as GetAllRealizationsCost, with deaths per ID.
        /// </summary>
        public List<clsRealizationWithPGInfo> GetAllRealizationsDeaths(IEnumerable<string> AllPGs)
        {
            List<clsRealizationWithPGInfo> allRealizationInfo = new List<clsRealizationWithPGInfo>();

            string pgFragilityID = null;
            double pgDeaths = 0.0;
            double realizationDeaths = 0.0;  //mostly for debugging

            clsRealizationWithPGInfo realization = null;

            foreach (clsResultReal Realization in this.Realizations)
            {
                realization = new clsRealizationWithPGInfo();
                realization.RealizationNum = Realization.RealizationNum;
                realizationDeaths = 0.0;
                foreach (string PGcol in AllPGs)
                {
                    //GETS THE AGGREGATED QUANTITIES AND SUBTOTALS THOSE
                    pgFragilityID = PGcol;

                    pgDeaths = 0.0;

                    //we are OnlyShowFinalLocationCost in the stacked bar charts, but not the source files code.  Doing this in a tree-oriented beast always confuses me.
                    //10/12/2009 - OK, right now we are updating all PGs with the correct floor and direction cost, this loop will now always result in 1 time through
                    //we need 1 x pgCost for summing up individuall costs, but this also helps us when aggregating by floor and direction

                    pgDeaths += Realization.GetTotalDeaths(null, null, new string[] {pgFragilityID});

                    realization.PGList.Add(pgFragilityID, pgDeaths);

                    realizationDeaths += pgDeaths;
                }

                realization.Total = realizationDeaths;
                allRealizationInfo.Add(realization);
            }

            allRealizationInfo.Sort();

            return allRealizationInfo;
        }

        /// <summary>
        /// Same as GetAllRealizationsCost, with injuries per ID.
        /// </summary>
        public List<clsRealizationWithPGInfo> GetAllRealizationsInjuries(IEnumerable<string> AllPGs)
        {
            List<clsRealizationWithPGInfo> allRealizationInfo = new List<clsRealizationWithPGInfo>();

            string pgFragilityID = null;
            double pgInjuries = 0.0;
            double realizationInjuries = 0.0;  //mostly for debugging

            clsRealizationWithPGInfo realization = null;

            foreach (clsResultReal Realization in this.Realizations)
            {
                realization = new clsRealizationWithPGInfo();
                realization.RealizationNum = Realization.RealizationNum;
                realizationInjuries = 0.0;
                foreach (string PGcol in AllPGs)
                {
                    //GETS THE AGGREGATED QUANTITIES AND SUBTOTALS THOSE
                    pgFragilityID = PGcol;

                    pgInjuries = 0.0;

                    //we are OnlyShowFinalLocationCost in the stacked bar charts, but not the source files code.  Doing this in a tree-oriented beast always confuses me.
                    //10/12/2009 - OK, right now we are updating all PGs with the correct floor and direction cost, this loop will now always result in 1 time through
                    //we need 1 x pgCost for summing up individuall costs, but this also helps us when aggregating by floor and direction

                    pgInjuries += Realization.GetTotalInjuries(null, null, new string[] {pgFragilityID});

                    realization.PGList.Add(pgFragilityID, pgInjuries);

                    realizationInjuries += pgInjuries;
                }

                realization.Total = realizationInjuries;
                allRealizationInfo.Add(realization);
            }

            allRealizationInfo.Sort();

            return allRealizationInfo;
        }

        /// <summary>
        /// Same as GetAllRealizationsCost, with embodied carbon per ID.
        /// </summary>
        public List<clsRealizationWithPGInfo> GetAllRealizationsCarbon(IEnumerable<string> AllPGs)
        {
            List<clsRealizationWithPGInfo> allRealizationInfo = new List<clsRealizationWithPGInfo>();

            string pgFragilityID = null;
            double pgCarbon = 0.0;
            double realizationCarbon = 0.0;  //mostly for debugging

            clsRealizationWithPGInfo realization = null;

            foreach (clsResultReal Realization in this.Realizations)
            {
                realization = new clsRealizationWithPGInfo();
                realization.RealizationNum = Realization.RealizationNum;
                realizationCarbon = 0.0;
                foreach (string PGcol in AllPGs)
                {
                    //GETS THE AGGREGATED QUANTITIES AND SUBTOTALS THOSE
                    pgFragilityID = PGcol;

                    pgCarbon = 0.0;

                    //we are OnlyShowFinalLocationCost in the stacked bar charts, but not the source files code.  Doing this in a tree-oriented beast always confuses me.
                    //10/12/2009 - OK, right now we are updating all PGs with the correct floor and direction cost, this loop will now always result in 1 time through
                    //we need 1 x pgCost for summing up individuall costs, but this also helps us when aggregating by floor and direction

                    pgCarbon += Realization.GetTotalECarbon(null, null, new string[] {pgFragilityID});

                    realization.PGList.Add(pgFragilityID, pgCarbon);

                    realizationCarbon += pgCarbon;
                }

                realization.Total = realizationCarbon;
                allRealizationInfo.Add(realization);
            }

            allRealizationInfo.Sort();

            return allRealizationInfo;
        }

        /// <summary>
        /// Same as GetAllRealizationsCost, with embodied energy per ID.
        /// </summary>
        public List<clsRealizationWithPGInfo> GetAllRealizationsEnergy(IEnumerable<string> AllPGs)
        {
            List<clsRealizationWithPGInfo> allRealizationInfo = new List<clsRealizationWithPGInfo>();

            string pgFragilityID = null;
            double pgEnergy = 0.0;
            double realizationEnergy = 0.0;  //mostly for debugging

            clsRealizationWithPGInfo realization = null;

            foreach (clsResultReal Realization in this.Realizations)
            {
                realization = new clsRealizationWithPGInfo();
                realization.RealizationNum = Realization.RealizationNum;
                realizationEnergy = 0.0;
                foreach (string PGcol in AllPGs)
                {
                    //GETS THE AGGREGATED QUANTITIES AND SUBTOTALS THOSE
                    pgFragilityID = PGcol;

                    pgEnergy = 0.0;

                    //we are OnlyShowFinalLocationCost in the stacked bar charts, but not the source files code.  Doing this in a tree-oriented beast always confuses me.
                    //10/12/2009 - OK, right now we are updating all PGs with the correct floor and direction cost, this loop will now always result in 1 time through
                    //we need 1 x pgCost for summing up individuall costs, but this also helps us when aggregating by floor and direction

                    pgEnergy += Realization.GetTotalEEnergy(null, null, new string[] {pgFragilityID});

                    realization.PGList.Add(pgFragilityID, pgEnergy);

                    realizationEnergy += pgEnergy;
                }

                realization.Total = realizationEnergy;
                allRealizationInfo.Add(realization);
            }

            allRealizationInfo.Sort();

            return allRealizationInfo;
        }

        // This function gets the closest realizations that have a specified total cost
        private List<clsRealizationWithPGInfo> FindClosestRealizations(Globals.ResultViewTypes AnalysisType,  double TargetCost)
        {
            // Returns two entries from the sorted list: the last whose Total is at or below the
            // target and the first at or above it. Time has no per-ID builder here and throws;
            // time targets go through FindClosestTimeRealizationNums.
            List<string> fragilities = null;

            fragilities = this.GetAllDistinctFragilities();
            List<clsRealizationWithPGInfo> allRealizations;

            switch (AnalysisType)
            {
                case Globals.ResultViewTypes.Cost:
                    allRealizations = this.GetAllRealizationsCost(fragilities);
                    break;
                case Globals.ResultViewTypes.Time:
                    throw new ApplicationException("FindClosestRealizations not setup to do downtime calculations. Check your code.");
                case Globals.ResultViewTypes.Injuries:
                    allRealizations = this.GetAllRealizationsInjuries(fragilities);
                    break;
                case Globals.ResultViewTypes.Deaths:
                    allRealizations = this.GetAllRealizationsDeaths(fragilities);
                    break;
                case Globals.ResultViewTypes.Carbon:
                    allRealizations = this.GetAllRealizationsCarbon(fragilities);
                    break;
                case Globals.ResultViewTypes.Energy:
                    allRealizations = this.GetAllRealizationsEnergy(fragilities);
                    break;
                default:
                    throw new ApplicationException("Could not find CurveType " + AnalysisType.ToString());
            }

            // With no realizations, null is returned.
            if (allRealizations.Count < 1)
            {
                return null;
            }

            List<clsRealizationWithPGInfo> returnRealizations = new List<clsRealizationWithPGInfo>(2);

            // Defaults apply when no entry qualifies: a target below every Total keeps lowIndex at
            // 0, one above all keeps highIndex at the last entry. With totals 10, 20, 30 and
            // target 25, lowIndex is 1 and highIndex 2; with target 20 both are 1.
            int lowIndex = 0;
            int highIndex = allRealizations.Count - 1;

            int i = 0;
            //find lower bound realization index
            for (i = allRealizations.Count - 1; i >= 0; i += -1)
            {
                if (allRealizations[i].Total <= TargetCost)
                {
                    lowIndex = i;
                    break;
                }
            }

            //find higher bound realization index
            for (i = 0; i <= allRealizations.Count - 1; i++)
            {
                if (allRealizations[i].Total >= TargetCost)
                {
                    highIndex = i;
                    break;
                }
            }

            returnRealizations.Add(allRealizations[lowIndex]);
            returnRealizations.Add(allRealizations[highIndex]);

            return returnRealizations;

        }

        // This function gets the closest realizations that have a specified total time
        private List<int> FindClosestTimeRealizationNums(double TargetTime, bool IsSerial)
        {
            // Returns the list indices of two realizations bracketing TargetTime by total time, or
            // null when there are none.
            if (Realizations.Count < 1)
            {
                return null;
            }

            double realizationTime;

            // Keyed by total time, so keys are visited in ascending order; a time already present
            // keeps its first realization, so ties go to the lowest index.
            SortedList<double, int> realTimes = new SortedList<double, int>();

            for (int i = 0; i < Realizations.Count; i++)
            {
                realizationTime = Realizations[i].GetTotalTime(null, null, null, IsSerial);
                if (!realTimes.Keys.Contains(realizationTime))
                    realTimes.Add(realizationTime, i);
            }

            //Get the index for the closest realization
            int lowIndex = int.MaxValue;
            int highIndex = int.MaxValue;

            double t;
            // lowIndex ends on the last time not above the target and highIndex on the first time
            // not below it, where the loop stops. Times 10, 20, 30 with target 25 give the
            // realizations of 20 and 30; target 20 gives the realization of 20 twice.
            foreach (double p in realTimes.Keys)
            {
                t = (double)p;
                if (t <= TargetTime)
                {
                    lowIndex = realTimes[t];
                }

                if (t >= TargetTime)
                {
                    highIndex = realTimes[t];
                    break;
                }
            }

            // A target below every time leaves lowIndex unset, so it falls back to the smallest
            // time: target 5 with times 10, 20, 30 returns the realization of 10 for both.
            if (lowIndex == int.MaxValue)
            {
                lowIndex = realTimes[realTimes.Keys[0]];
            }

            // Likewise, a target above every time uses the largest time for highIndex.
            if (highIndex == int.MaxValue)
            {
                highIndex = realTimes[realTimes.Keys[realTimes.Count - 1]];
            }

            List<int> RealizationIndices = new List<int>(2) { lowIndex, highIndex };
            
            return RealizationIndices;
        }

        /// <summary>
        /// Returns one dictionary per floor from 0 to NumFloors, mapping each fragility ID to a
        /// time weighted between the two realizations bracketing TargetTime. When either of them
        /// collapsed or failed on residual drift, a single dictionary is returned instead. Notes
        /// receives text naming the realizations used.
        /// </summary>
        public List<Dictionary<string,double>> GetBracketedTimeValue(double TargetTime, bool IsSerial, out string Notes)
        {
            List<string> fragilities = null;
            fragilities = this.GetAllDistinctFragilities();
            Dictionary<string, double> TempDict;
            List<Dictionary<string, double>> ReturnValues = new List<Dictionary<string, double>>();
            // These are list indices, not realization numbers.
            List<int> RealNum = this.FindClosestTimeRealizationNums(TargetTime, IsSerial);
            double aPGValue, bPGValue;
            int[] indices = new int[1];
            string[] pgparam = new string[1];
            double weight_a;
            double weight_b;

            clsResultReal ra = this.Realizations[RealNum[0]];  //less then
            clsResultReal rb = this.Realizations[RealNum[1]];  //greater then
            double alpha = ra.GetTotalTime(null, null, null, IsSerial);
            double beta = rb.GetTotalTime(null, null, null, IsSerial);
            double pgvalA;
            double cumval=0;

            // Same realization: full weight on it. Equal totals: an even split. Otherwise linear
            // weights, so alpha 20, beta 30 and target 25 give weight_b = (25 - 20) / 10 = 0.5 and
            // weight_a = 0.5.
            if (ra.RealizationNum == rb.RealizationNum)
            {
                weight_a = 1;
                weight_b = 0;
                Notes = "Realization " + (ra.RealizationNum + 1).ToString();
            }
            else if (alpha == beta)
            {
                weight_a = 0.5;
                weight_b = 0.5;
                Notes = "Weighted Average of Realizations " + (ra.RealizationNum + 1).ToString() + " and " + (rb.RealizationNum + 1).ToString();
            }
            else
            {
                weight_b = (TargetTime - alpha) / (beta - alpha);
                weight_a = 1 - weight_b;
                Notes = "Weighted Average of Realizations " + (ra.RealizationNum + 1).ToString() + " and " + (rb.RealizationNum + 1).ToString(); 
            }

            // Collapse is checked before residual drift. Either case returns one entry, keyed by
            // that pseudo-fragility and holding rb's serial total time, with no floor breakdown;
            // if both realizations qualify, the note names rb.
            if (ra.IsCollapsed || rb.IsCollapsed)
            {
                TempDict = new Dictionary<string, double>();
                TempDict.Add("Collapse", rb.GetTotalTime(null, null, null, true) );
                ReturnValues.Add(TempDict);
                if (ra.IsCollapsed)
                {
                    Notes = "Realization " + (ra.RealizationNum + 1).ToString() + " Collapsed";
                }
                if (rb.IsCollapsed)
                {
                    Notes = "Realization " + (rb.RealizationNum + 1).ToString() + " Collapsed";
                }
                return ReturnValues;
            }
            else if (ra.ResidualDriftFail || rb.ResidualDriftFail)
            {
                TempDict = new Dictionary<string, double>();
                TempDict.Add("Residual Drift", rb.GetTotalTime(null, null, null, true));
                ReturnValues.Add(TempDict);
                if (ra.ResidualDriftFail)
                {
                    Notes = "Realization " + (ra.RealizationNum + 1).ToString() + " is Not Repairable";
                }
                if (rb.ResidualDriftFail)
                {
                    Notes = "Realization " + (rb.RealizationNum + 1).ToString() + " is Not Repairable";
                }
                return ReturnValues;
            }

            // Per-floor values always use serial times, whatever IsSerial says; IsSerial only
            // affects the bracketing and the cumulative entry.
            for (int i = 0; i <= this.NumFloors; i++)
            {
                TempDict = new Dictionary<string, double>();
                indices[0] = i;
                //initialize pgvalue to perform a manual cumulative value
                pgvalA = 0;
                // In serial mode each floor after a nonzero running sum gets key 0 holding the
                // total of all earlier floors, so the floors stack: if floors 0 and 1 sum to 4 and
                // 6, floor 1 gets 0 = 4 and floor 2 gets 0 = 10.
                if (cumval > 0)
                {
                    //if not the first entry include the cumulative value
                    if (IsSerial)
                    {
                        TempDict.Add("0", cumval);
                    }
                }
                foreach (string pg in fragilities)
                {
                    pgparam[0] = pg;

                    // Each value is a·weight_a + b·weight_b; indices and pgparam are reused arrays
                    // that are overwritten before each call.
                    aPGValue = ra.GetTotalTime(indices, null, pgparam, true) * weight_a;
                    bPGValue = rb.GetTotalTime(indices, null, pgparam, true) * weight_b;
                    pgvalA += aPGValue + bPGValue;
                    TempDict.Add(pg, aPGValue + bPGValue);
                }
                cumval += pgvalA;
                ReturnValues.Add(TempDict);
            }

            return ReturnValues;

        }
        /// <summary>
        /// Builds a breakdown whose Total is the target by weighting the per-fragility values of
        /// the two bracketing realizations, as in GetBracketedTimeValue: totals 20 and 30 with
        /// target 25 weight each by 0.5. Both entries were built from the same fragility list, so
        /// the first one's keys cover the second.
        /// </summary>
        public clsRealizationWithPGInfo GetInterpolatedValues(Globals.ResultViewTypes AnalysisType, double TargetTotalValue)
        {
            clsRealizationWithPGInfo returnValues = new clsRealizationWithPGInfo();
            returnValues.Total = TargetTotalValue;

            List<clsRealizationWithPGInfo> returnRealizations = this.FindClosestRealizations(AnalysisType, TargetTotalValue);

            double wA;
            double wB;

            if (returnRealizations[0].RealizationNum == returnRealizations[1].RealizationNum)
            {
                wA = 1;
                wB = 0;
                returnValues.Notes = "Realization " + (returnRealizations[0].RealizationNum + 1).ToString();
            }
            else if (returnRealizations[0].Total == returnRealizations[1].Total)
            {
                wA = 0.5;
                wB = 0.5;
                returnValues.Notes = "Weighted Average of Realizations " + (returnRealizations[0].RealizationNum + 1).ToString() + " and " + (returnRealizations[1].RealizationNum + 1).ToString();
            }
            else
            {
                wB = (TargetTotalValue - returnRealizations[0].Total) / (returnRealizations[1].Total - returnRealizations[0].Total);
                wA = 1 - wB;
                returnValues.Notes = "Weighted Average of Realizations " + (returnRealizations[0].RealizationNum + 1).ToString() + " and " + (returnRealizations[1].RealizationNum + 1).ToString();
            }

            double pgValueA;
            double pgValueB;

            foreach (string pg in returnRealizations[0].PGList.Keys)
            {
                pgValueA = returnRealizations[0].PGList[pg] * wA;
                pgValueB = returnRealizations[1].PGList[pg] * wB;

                returnValues.PGList.Add(pg, pgValueA + pgValueB);
            }

            return returnValues;
        }
        //The main Input XML call
        public void InputXML(XElement Analysis, clsProject OriginalProject)
        {
            //Ok, we assume that the Analysis is parsed down to the analysis level
            //Always read in the runnum first.
            this._analysisNum = (int)SSXML.ReadXML(Analysis, "AnalysisNum", 0, typeof(int));
            // The number read just above indexes the project's run list to get the name, so it
            // must be a valid run index; the realization list is then replaced, not appended to.
            this.MasterProject = OriginalProject;
            clsRuns Runs = OriginalProject.AllRuns;
            clsRun aRun = Runs.AllRuns[this._analysisNum];
            this._analysisName = aRun.RunName;

            this._realizations = new SortableBindingList<clsResultReal>();

            // A UsingCholesky flag, when present, decides the algorithm: true gives Cholesky,
            // false EigenDecomp. Otherwise NonLinearAlgorithm is read, with EigenDecomp as
            // fallback rather than the field's initial value.
            if (Analysis.Element("UsingCholesky") != null)
            {
                bool temp = (bool)SSXML.ReadXML(Analysis, "UsingCholesky", false, typeof(bool));
                if (temp)
                {
                    this.NonLinearAlgorithm = clsUserOptions.NonLinearTypes.Cholesky;
                }
                else
                {
                    this.NonLinearAlgorithm = clsUserOptions.NonLinearTypes.EigenDecomp;
                }
            }
            else
            {
                this.NonLinearAlgorithm = (clsUserOptions.NonLinearTypes)SSXML.ReadXML(Analysis, "NonLinearAlgorithm", clsUserOptions.NonLinearTypes.EigenDecomp, typeof(clsUserOptions.NonLinearTypes));
            }


            foreach (XElement Realization in Analysis.Elements("Realization"))
            {
                clsResultReal aReal = new clsResultReal();
                aReal.InputXML(Realization, OriginalProject);
                this._realizations.Add(aReal);
            }

            // The algorithm is settled before this because it picks the EDP class: simplified
            // projects first, then EigenDecomp2 for the combined type, else EigenDecomp. Without
            // the element, AnalysisEDPInfo keeps its earlier value.
            if ((Analysis.Elements("AnalysisEDPInfo")).Any())
            {
                XElement edpInfo = Analysis.Elements("AnalysisEDPInfo").First();
                if (OriginalProject.AllRuns.IsSimplifiedAnalysis)
                {
                    this.AnalysisEDPInfo = new clsResultAnalysisEDPSimplified(edpInfo, OriginalProject);
                }
                else if (this.NonLinearAlgorithm == clsUserOptions.NonLinearTypes.EigenDecompCombined)
                {
                    this.AnalysisEDPInfo = new clsResultAnalysisEDPEigenDecomp2(edpInfo, OriginalProject);
                }
                else
                {
                    this.AnalysisEDPInfo = new clsResultAnalysisEDPEigenDecomp(edpInfo, OriginalProject);
                }
            }
            // Counts come from the project, not from the number of Realization elements read.
            this.NumRealizations = Runs.NumRealizations;
            this.NumFloors = OriginalProject.Building.NumFloors;
            this.IsSimplifiedAnalysis = Runs.IsSimplifiedAnalysis;
        }
        /// <summary>
        /// Streaming form of InputXML. Elements are handled in document order, so UsingCholesky or
        /// NonLinearAlgorithm must come before AnalysisEDPInfo for the right class to be chosen;
        /// OutputXMLStream writes them in that order.
        /// </summary>
        public void InputXMLStream(XmlReader TempReader, clsProject OriginalProject)
        {
            bool continueReading;
            // This first Read moves off the current node; with the reader on the Analysis start
            // tag it lands on that element's first child.
            continueReading = TempReader.Read();

            clsRuns Runs = OriginalProject.AllRuns;
            this.MasterProject = OriginalProject;

            this._realizations = new SortableBindingList<clsResultReal>();

            while (continueReading)
            {
                if (TempReader.NodeType == XmlNodeType.Element)
                {
                    // Branches that take an element through XElement.ReadFrom leave the reader on
                    // the node after it, so they do not call Read again.
                    if (TempReader.Name == "AnalysisNum")
                    {
                        clsRun aRun;
                        XElement subTempObject = (XElement)XElement.ReadFrom(TempReader);
                        // A value that does not parse leaves _analysisNum at 0, since TryParse
                        // sets its out argument to 0 on failure.
                        int.TryParse(subTempObject.Value, out this._analysisNum);
                        aRun = Runs.AllRuns[this._analysisNum];
                        this._analysisName = aRun.RunName;
                    }
                    else if (TempReader.Name == "UsingCholesky")
                    {
                        XElement subTempObject = (XElement)XElement.ReadFrom(TempReader);
                        bool temp;
                        bool.TryParse(subTempObject.Value, out temp);
                        if (temp)
                        {
                            this.NonLinearAlgorithm = clsUserOptions.NonLinearTypes.Cholesky;
                        }
                        else
                        {
                            this.NonLinearAlgorithm = clsUserOptions.NonLinearTypes.EigenDecomp;
                        }
                    }else if (TempReader.Name == "NonLinearAlgorithm")
                    {
                        XElement subTempObject = (XElement)XElement.ReadFrom(TempReader);

                        try
                        {
                            // A name not in the enum makes Enum.Parse throw, and the exception
                            // leaves the method.
                            this.NonLinearAlgorithm = (clsUserOptions.NonLinearTypes)Enum.Parse(typeof(clsUserOptions.NonLinearTypes), subTempObject.Value);
                        }
                        catch (Exception)
                        {
                            throw;
                        }

                    }
                    else if (TempReader.Name == "Realization")
                    {
                        XElement subTempObject = (XElement)XElement.ReadFrom(TempReader);
                        clsResultReal aReal = new clsResultReal();
                        aReal.InputXML(subTempObject, OriginalProject);
                        this._realizations.Add(aReal);
                    }
                    else if (TempReader.Name == "AnalysisEDPInfo")
                    {
                        XElement subTempObject = (XElement)XElement.ReadFrom(TempReader);
                        if (OriginalProject.AllRuns.IsSimplifiedAnalysis)
                        {
                            this.AnalysisEDPInfo = new clsResultAnalysisEDPSimplified(subTempObject, OriginalProject);
                        }
                        else if (this.NonLinearAlgorithm == clsUserOptions.NonLinearTypes.EigenDecompCombined)
                        {
                            this.AnalysisEDPInfo = new clsResultAnalysisEDPEigenDecomp2(subTempObject, OriginalProject);
                        }
                        else
                        {
                            this.AnalysisEDPInfo = new clsResultAnalysisEDPEigenDecomp(subTempObject, OriginalProject);
                        }
                    }
                    else
                    {
                        // Other elements are not skipped whole; Read steps into them one node at a
                        // time.
                        continueReading = TempReader.Read();
                    }
                }
                else if ((TempReader.Name == "Analysis") & (TempReader.NodeType == XmlNodeType.EndElement))
                {
                    // At the Analysis end tag the reader moves past it and reading stops; any
                    // other non-element node also ends the loop after one Read.
                    continueReading = TempReader.Read();
                    break;
                }
                else
                {
                    continueReading = TempReader.Read();
                    break;
                }

            }

            this.NumRealizations = Runs.NumRealizations;
            this.NumFloors = OriginalProject.Building.NumFloors;
            this.IsSimplifiedAnalysis = Runs.IsSimplifiedAnalysis;

        }

        /// <summary>
        /// Writes AnalysisNum, NonLinearAlgorithm, every realization and the EDP info, in the
        /// layout InputXML reads, so AnalysisEDPInfo must be set. Wrapping the EDP output in new
        /// XElement copies it.
        /// </summary>
        public XElement OutputXML()
        {
            XElement Analysis = new XElement("Analysis",
                new XElement("AnalysisNum", this._analysisNum),
                new XElement("NonLinearAlgorithm", Enum.GetName(typeof(clsUserOptions.NonLinearTypes), this.NonLinearAlgorithm)),
                    from TempObject in _realizations
                    select TempObject.OutputXML()
                ,
                new XElement(this.AnalysisEDPInfo.OutputXML())

            );

            // After the tree is built, RealCompleted is raised once with only AnalysisNum set, and
            // Cancel is not read.
            if (!(RealCompletedEvent == null))
            {
                RealizationCompletedEvent Ev = new RealizationCompletedEvent();
                Ev.AnalysisNum = this._analysisNum;
                RealCompletedEvent(this, ref Ev);
            }

            return Analysis;
        }

        /// <summary>
        /// Same element layout as OutputXML, but each realization is written to the writer as soon
        /// as it is built, and no event is raised; the caller owns the writer and any enclosing
        /// elements.
        /// </summary>
        public void OutputXMLStream(XmlWriter WriteStream)
        {
            WriteStream.WriteStartElement("Analysis");

            WriteStream.WriteElementString("AnalysisNum", this._analysisNum.ToString());
            WriteStream.WriteElementString("NonLinearAlgorithm", Enum.GetName(typeof(clsUserOptions.NonLinearTypes), this.NonLinearAlgorithm));

            int i;
            XElement temp;
            for (i = 0; i < this._realizations.Count(); i++)
            {
                temp = this._realizations[i].OutputXML();
                temp.WriteTo(WriteStream);
            }

            XElement outputEDPs = this.AnalysisEDPInfo.OutputXML();
            outputEDPs.WriteTo(WriteStream);

            WriteStream.WriteEndElement();
        }

        /// <summary>
        /// Returns the SQL text of one INSERT carrying the run number and the algorithm name in
        /// single quotes; realizations and EDP data are not included, and nothing is executed here.
        /// </summary>
        public string OutputToDatabase()
        {
            StringBuilder commandText = new StringBuilder();
            commandText.AppendFormat("INSERT INTO RESULTANALYSIS (AnalysisNum, NonLinearAlgorithm) VALUES ({0}, '{1}');",
                 this._analysisNum,
                 Enum.GetName(typeof(clsUserOptions.NonLinearTypes), this.NonLinearAlgorithm));
            return commandText.ToString();
        }
    }


}
