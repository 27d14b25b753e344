/*
 * Groups the analysis views of one project and passes them, together with the project, to
 * set-level fitted-curve and histogram builders. Both constructors copy the given views into a
 * private list, so later changes to the caller's list or array do not change this set, though the
 * view objects themselves are shared.
 */
using System.Collections.Generic;
using PactNet.BuildingProject;

namespace PactNet.Results
{
    public class clsResultSetView
    {
        #region Fields

        private List<clsResultAnalysisView> _allAnalysisViews = new List<clsResultAnalysisView>();
        private clsProject _masterProject;

        

        #endregion Fields

        #region Constructors and Initializers

        public clsResultSetView(clsProject MasterProject, List<clsResultAnalysisView> OriginalAnalysisViews)
        {
            _masterProject = MasterProject;
            foreach (clsResultAnalysisView ThisAnalysisView in OriginalAnalysisViews)
            {
                _allAnalysisViews.Add(ThisAnalysisView);
            }
        }

        public clsResultSetView(clsProject MasterProject, params clsResultAnalysisView[] OriginalAnalysisViews)
        {
            _masterProject = MasterProject;
            foreach (clsResultAnalysisView ThisAnalysisView in OriginalAnalysisViews)
            {
                _allAnalysisViews.Add(ThisAnalysisView);
            }
        } 
        #endregion Constructors and Initializers
        #region Properties

        public List<clsResultAnalysisView> AllAnalysisViews
        {
            get { return _allAnalysisViews; }
        }

        #endregion Properties

        #region Curve and Max Related Methods

        /// <summary>
        /// Counts the views held here, not the project's runs.
        /// </summary>
        public int NumRuns
        {
            get { return _allAnalysisViews.Count; }
        }

        /// <summary>
        /// Each call builds a new curve object from the current list; nothing is cached.
        /// </summary>
        public clsResultSetViewFittedCurve GetFittedCurves(int NumBinsDesired)
        {
            clsResultSetViewFittedCurve ReturnedCostResults = new clsResultSetViewFittedCurve(this._masterProject, this._allAnalysisViews, NumBinsDesired);

            return ReturnedCostResults;
        }

        public clsResultSetViewHistogram GetHistogram(int NumBinsDesired)
        {
            clsResultSetViewHistogram ReturnedResults = new clsResultSetViewHistogram(this._masterProject, this._allAnalysisViews, NumBinsDesired);

            return ReturnedResults;
        }


        #endregion

    }
}//Namespace
