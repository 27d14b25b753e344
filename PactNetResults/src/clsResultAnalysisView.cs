/*
 * Keeps one result value per realization, together with the floor, direction and PG arrays that
 * label it, and passes those values to fitted-curve and histogram builders. The value array is
 * created either by setting NumRealizations to a new count or by assigning MainArray directly.
 * Both GetFittedCurve overloads copy the three label arrays onto the curve they return, while the
 * histograms receive only the values.
 */
using System;
using System.Linq;
using static PactNet.Shared.Globals;

namespace PactNet.Results
{
    [Serializable]
    public class clsResultAnalysisView
    {
        /// <summary>
        /// Null until NumRealizations changes or MainArray is assigned.
        /// </summary>
        private double[] _mainArray;

        private int[] _theFloors;
        private int[] _theDirections;
        private string[] _thePGs;
        public ResultViewTypes ResultCurveType;

        private int _numRealizations;


        /// <summary>
        /// The results of the analysis
        /// </summary>
        public clsResultAnalysisView(int[] TheFloors, int[] TheDirections, string[] ThePGs)
        {
            _theFloors = TheFloors;
            _theDirections = TheDirections;
            _thePGs = ThePGs;
        }

        #region Properties

        public int NumRealizations
        {
            get { return _numRealizations; }
            set
            {
                // Because the count starts at 0, setting 0 on a new object leaves the array null.
                if (value != _numRealizations)
                {
                    _numRealizations = value;

                    // Resizing a null array creates it, and resizing an existing one keeps its
                    // values up to the new length and zero-fills any added slots. For example,
                    // going from 3 to 5 keeps the first three values and adds two zeros.
                    System.Array.Resize(ref _mainArray, _numRealizations);
                }
            }
        }

        public int[] TheFloors
        {
            get { return _theFloors; }
            set { _theFloors = value; }
        }

        public int[] TheDirections
        {
            get { return _theDirections; }
            set { _theDirections = value; }
        }

        public string[] ThePGs
        {
            get { return _thePGs; }
            set { _thePGs = value; }
        }

        public double[] MainArray
        {
            get { return _mainArray; }
            // Assigning here does not update NumRealizations, so that count and the array length
            // can differ.
            set { _mainArray = value; }
        }
        #endregion



        public double GetMaxValue()
        {

            // Max throws if the array is null or empty.
            return _mainArray.Max();
        }


        public clsResultAnalysisViewFittedCurve GetFittedCurve(int DesiredCurveNumIncrement, bool ForcePowerof10, double AdjustmentFactor)
        {
            clsResultAnalysisViewFittedCurve TheNewData;

            TheNewData = new clsResultAnalysisViewFittedCurve(MainArray, DesiredCurveNumIncrement, AdjustmentFactor, ForcePowerof10);

            // These are reference copies, so changes to an element show through both objects.
            TheNewData.ThePGs = ThePGs;
            TheNewData.TheFloors = TheFloors;
            TheNewData.TheDirections = TheDirections;

            return TheNewData;
        }

        public clsResultAnalysisViewFittedCurve GetFittedCurve(int NumIncrements, double IncrementValue)
        {
            clsResultAnalysisViewFittedCurve TheNewData;

            TheNewData = new clsResultAnalysisViewFittedCurve(MainArray, NumIncrements, IncrementValue);

            TheNewData.ThePGs = ThePGs;
            TheNewData.TheFloors = TheFloors;
            TheNewData.TheDirections = TheDirections;

            return TheNewData;
        }


        /// <summary>
        /// A histogram of the demand parameters (EDPs)
        /// </summary>
        public clsResultAnalysisViewHistogram GetHistogram(int NumBins, bool ForcePowerOf10, double Adjustment)
        {
            clsResultAnalysisViewHistogram TheData = null;

            TheData = new clsResultAnalysisViewHistogram(_mainArray, NumBins, Adjustment, ForcePowerOf10);

            return TheData;
        }

        public clsResultAnalysisViewHistogram GetHistogram(int NumBins)
        {
            // Defaults to no power-of-10 forcing and an adjustment of 1.
            return GetHistogram(NumBins, false, 1);
        }

        public clsResultAnalysisViewHistogram GetHistogram(int NumBins, double BinAmount)
        {
            clsResultAnalysisViewHistogram TheData = null;

            TheData = new clsResultAnalysisViewHistogram(_mainArray, NumBins, BinAmount);

            return TheData;
        }
    }
}
