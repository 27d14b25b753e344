using System.Collections.Generic;
using PactNet.BuildingProject;
using DalvoVel;

namespace PactNet.Results
{
    /// <summary>Like clsResultSetViewHistogram, but every analysis contributes its fitted lognormal curve.</summary>
    public class clsResultSetViewFittedCurve : clsResultSetViewCurve
    {
        public clsResultSetViewFittedCurve(clsProject MasterProject, List<clsResultAnalysisView> AllAnalysisViews, int NumBinsDesired)
        {
            NumRuns = MasterProject.AllRuns.AllRuns.Count;

            FillHazardInfo(MasterProject);

            double NewMin;
            double NewMax;
            double NewIncrement;
            SSGraphing.FindRoundedValues(0, DetermineMaxOfAllCurves(AllAnalysisViews), NumBinsDesired, out NewMin, out NewMax, out NewIncrement, true);

            CurveIncrement = NewIncrement;
            _curveMax = NewMax;
            _curveMin = NewMin;
            NumCurveIncrements = (NewMax == 0 | NewIncrement == 0) ? 0 : (int)(NewMax / NewIncrement);

            //The curve array reads the points 0 to NumCurveIncrements, so each fitted curve needs one point more
            foreach (clsResultAnalysisView ThisAnalysisView in AllAnalysisViews)
            {
                _allAnalysisViewCurves.Add(ThisAnalysisView.GetFittedCurve(_numCurveIncrements + 1, _curveIncrement));
            }

            CreateCurveArray();
        }
    }
}
