/*
 * Fits a lognormal distribution to one analysis's result values and exposes it as a cumulative
 * curve sampled at fixed x steps, with point, percent and inverse lookups. Each constructor calls
 * a Create overload: one takes a caller-chosen step and count, the other derives a rounded maximum
 * and step from the data's maximum. Both go through DetermineMean, which picks one of two fitting
 * methods by the data median. Both fall back to MarkAllDataAsZero when the data or the fit is all
 * zero, after which the lookups return fixed values. The distribution object is not serialized;
 * its two parameters are copied into fields around serialization and rebuilt afterwards.
 */
using DalvoVel;
using MathNet.Numerics.Distributions;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PactNet.Results
{
    //Returns an array of fitted curve points
    [Serializable]
    public class clsResultAnalysisViewFittedCurve : clsResultAnalysisViewCurve
    {

        #region Fields

        private double[] _curveArray;

        /// <summary>
        /// The distribution is skipped by serialization and field initializers do not run on
        /// deserialization, so the two hooks below carry Mu and Sigma through plain fields.
        /// </summary>
        [NonSerialized]
        private LognormalDistribution _logNorm = new LognormalDistribution();

        [OptionalField]
        private double _logNormMu;

        [OptionalField]
        private double _logNormSigma;

        [OnSerializing]
        private void OnSerializingLogNorm(StreamingContext context)
        {
            _logNormMu = _logNorm.Mu;
            _logNormSigma = _logNorm.Sigma;
        }

        [OnDeserialized]
        private void OnDeserializedLogNorm(StreamingContext context)
        {
            // Rebuilds the distribution from the stored parameters; without this step _logNorm
            // would be null after deserialization.
            _logNorm = new LognormalDistribution();
            _logNorm.Mu = _logNormMu;
            _logNorm.Sigma = _logNormSigma;
        }

        #endregion Fields

        #region Constructors and Initializers

        public clsResultAnalysisViewFittedCurve(double[] MainArray, int DesiredCurveNumIncrement, double AdjustmentFactor, bool ForcePowerOf10) : base(MainArray, DesiredCurveNumIncrement, AdjustmentFactor,  ForcePowerOf10)
        {
            Create(MainArray, DesiredCurveNumIncrement,  AdjustmentFactor, ForcePowerOf10);
        }

        public clsResultAnalysisViewFittedCurve(double[] MainArray, int NumIncrements, double IncrementValue) : base(MainArray, NumIncrements, IncrementValue)
        {
            Create(MainArray, NumIncrements, IncrementValue);
        }
        #endregion Constructors and Initializers
        #region Properties

        public LognormalDistribution LogNorm 
        {
            get { return _logNorm; }
            set { _logNorm = value; }
        }

        public double Mean
        {
            get { return _logNorm.Mu; }
            set { _logNorm.Mu = value; }
        }
        public double StdDev
        {
            get
            {
                // In the all-zero state this reports 0, while Mean still returns whatever Mu
                // holds.
                if (AllDataZero) { return 0; }
                else { return _logNorm.Sigma; }
            }
            set { _logNorm.Sigma = value; }
        }
        #endregion
        #region Curve and Max Related Methods

        private void DetermineMean(double[] MainArray, out double Mean, out double StdDev)
        {
            //Figure out the  anaysis result parameters Mean and stdDev by deciding if it is a sealed or unsealed bit of results data
            //if the number of zeros are less than some percentage, use the sealed form, if there is a large black for of zeros, then use unsealed form.

            if (SSMath.ArrayMedian(MainArray)  != 0)
            {
                // Data with a nonzero median is fitted from the median and the log spread; data
                // with a zero median is fitted from the arithmetic mean instead.
                FitCurveToValues(MainArray, out Mean, out StdDev);
            }
            else
            {
                FitCurveToValues2(MainArray, out Mean, out StdDev);
            }



        }//DetermineMean

        /// <summary>
        /// Returns NumIncrements CDF values, where index ii stands for x = TheCurveIncrement * ii;
        /// NumIncrements must be at least 1 for the write to index 0.
        /// </summary>
        private double[] FillCurveArray(int NumIncrements, double TheCurveIncrement, LognormalDistribution CurveDistributions)
        {
            //fill the curve array with X's and Y's for the appropriate curve series
            double[] returnArray = new double[0];
            Array.Resize(ref returnArray, NumIncrements);
            // The first point is taken at one thousandth of a step instead of at 0, where the
            // lognormal CDF is 0; with a step of 0.05 the first x is 0.00005, and later points
            // fall at 0.05 * ii.
            returnArray[0] = CurveDistributions.CumulativeDistribution(TheCurveIncrement / 1000.0);
            
            for( int ii = 1; ii < NumIncrements; ii++)
            {
                returnArray [ii ]    = CurveDistributions.CumulativeDistribution(TheCurveIncrement * ii);
           }
            
            return returnArray;
        }

        #endregion
      
        public void DetermineMaxValues(double ActualMaxValue, double AdjustmentFactor, int NumIncrements, out double NewMax, out double NewIncrement, bool ForcePowerOf10)
        {
            double junk;

            // Rounds the range from 0 to the scaled maximum into NumIncrements steps; the rounded
            // minimum is discarded because the curve starts at 0.
            SSGraphing.FindRoundedValues(0, ActualMaxValue * AdjustmentFactor, NumIncrements, out junk, out NewMax, out NewIncrement, ForcePowerOf10);

        }//DetermineMaxValues()

        public void Create(double[] MainArray, int NumIncrements, double IncrementValue)
        {
            double Mean = 0.0;
            double StdDev = 0.0;


            //From definition of Anaysis saying what the n-values are, generate curves and ascertain the mean and standard deviation.
            if (MainArray.Max() == 0)
            {
                // A maximum of 0 leaves nothing to fit, so the curve collapses to a single point.
                MarkAllDataAsZero();
            }
            else
            {
                DetermineMean(MainArray, out Mean, out StdDev);

                // A fit of exactly (0, 0) is how FitCurveToValues2 signals a zero mean, so it is
                // treated like all-zero data.
                if( Mean == 0.0 & StdDev == 0.0)
                {
                    MarkAllDataAsZero();
                }
                else
                {
                    _logNorm.Mu = Mean;
                    _logNorm.Sigma = StdDev;
                    _curveIncrement = IncrementValue;
                    _numCurveIncrements = NumIncrements;
                    // Example: 20 increments of 0.05 give a curve maximum of 1.0 and 20 CDF
                    // points.
                    _curveMax = NumIncrements * IncrementValue;
                    _curveArray = FillCurveArray(_numCurveIncrements, _curveIncrement, LogNorm);


                }
            }
        }//Create()

        /// <summary>
        /// Leaves a one-point curve whose value 1 means all probability is reached at x = 0;
        /// Array.Resize creates the array if it is still null.
        /// </summary>
        public void MarkAllDataAsZero()
        {
            AllDataZero = true;
            _curveMax = 0;
            _numCurveIncrements = 1;
            _curveIncrement = 0;
            Array.Resize(ref this._curveArray, 1);
            _curveArray[0] = 1;
        }
        public void Create(double[] MainArray, int NumIncrements, double AdjustmentFactor, bool ForcePowerOf10)
        {

            double Mean = 0.0;
            double StdDev = 0.0;


            //From definition of Anaysis saying what the n-values are, generate curves and ascertain the mean and standard deviation.
            DetermineMean(MainArray, out Mean, out StdDev);


            // This overload has no separate check on the raw maximum; a zero fit or a zero
            // increment both end in MarkAllDataAsZero.
            if (Mean == 0 & StdDev == 0)
            {
                MarkAllDataAsZero();
            }
            else {
                _logNorm.Mu = Mean;
                _logNorm.Sigma = StdDev;

                DetermineMaxValues(MainArray.Max(), AdjustmentFactor, NumIncrements, out _curveMax, out _curveIncrement, ForcePowerOf10);

                // Example: a rounded maximum of 2.0 with an increment of 0.25 gives 8 points.
                _numCurveIncrements = (int)(_curveMax / _curveIncrement);
                if (_curveIncrement == 0)
                {
                    MarkAllDataAsZero();
                }
                else {
                    _curveArray = FillCurveArray(_numCurveIncrements, _curveIncrement, LogNorm);
                }
            }

        }//Create()

        public override double GetCurvePointValue(int DataPointNum)
        {
            // In the all-zero state every point reads 1, matching the single stored point.
            if (this.AllDataZero) { return 1; }

            return _curveArray[DataPointNum];
        }

        public override double GetCurvePercent(double CostValue)
        {
            if (AllDataZero) { return 1; }
            
            return LogNorm.CumulativeDistribution(CostValue);
        }

        public override double GetCurveAmountValue(double Probability)
        {
            // In the all-zero state any probability maps to an amount of 0.
            if (AllDataZero) { return 0; }
            //probability to cost            
            if (Probability <= 0)
            {
                return 0;
            }
            else
            {
                // The lognormal inverse at 1 is unbounded, so probabilities of 1 or more are
                // capped at the 0.999 quantile.
                if (Probability >= 1)
                {
                    return LogNorm.InverseCumulativeDistribution(0.999);
                }
                else
                {
                    return LogNorm.InverseCumulativeDistribution(Probability);
                }
            }
        }

        #region FittingToResultData        

        /// <summary>
        /// Returns mu as the log of the median and sigma as the standard deviation of the logs:
        /// with median 10 and sigma 0.5, ExpectedValue is 10 * e^0.125 ≈ 11.33, and mu = ln(11.33)
        /// − 0.125 ≈ 2.303 = ln 10.
        /// </summary>
        private void FitCurveToValues(double[] MainArray, out double ReturnedLogMedian, out double ReturnedLogStdDev)
        {
            double[] LogArray = null;

            int UpperBound = 0;
            UpperBound = (MainArray.GetUpperBound(0)) + 1;
            LogArray = new double[UpperBound];


            int ii = 0;
            double Median = 0;
            double StdDev = 0;
            double ExpectedValue = 0;


            double ReturnedLogMu = 0;

            for (ii = 0; ii < UpperBound; ii++)
            {
                LogArray[ii] = Math.Log(MainArray[ii]);

                // A zero value logs to negative infinity, so it is replaced by 0.0001 to keep the
                // spread finite.
                if (double.IsInfinity(LogArray[ii]))
                {
                    LogArray[ii] =  0.0001;
                }
            }


            // The median is taken from the raw values, not the logs; the 0.001 substitute keeps
            // its later log finite.
            Median = SSMath.ArrayMedian(MainArray);
            if (Median == 0)
            {
                Median = 0.001;
            }

            StdDev = SSMath.ArrayStandardDeviation(LogArray);
            if (StdDev == 0 || double.IsInfinity(StdDev) || double.IsNaN(StdDev))
            {
                // A zero or invalid spread becomes double.Epsilon so the distribution gets a
                // positive sigma.
                StdDev = double.Epsilon;
            }


            ExpectedValue = Median * Math.Exp(Math.Pow(StdDev, 2.0) / 2);

            ReturnedLogMu = Math.Log(ExpectedValue) - Math.Pow(StdDev, 2.0) / 2;


            if (StdDev == 0 | double.IsInfinity(StdDev) | double.IsNaN(StdDev))
            {   
                //All the values are zero
                ReturnedLogMu = 0;
                StdDev = 0;
            }

            ReturnedLogMedian = ReturnedLogMu;
            ReturnedLogStdDev = StdDev;
        }

        /// <summary>
        /// Moment fit used when the median is zero: since a lognormal mean equals exp(mu +
        /// sigma²/2), mu = ln(mean / exp(sigma²/2)); with a mean of 2 and sigma 1, ExpectedValue ≈
        /// 1.213 and mu ≈ 0.193.
        /// </summary>
        private void FitCurveToValues2(double[] MainArray, out double ReturnedLogMedian, out double ReturnedLogStdDev)
        {
            double[] LogArray = null;

            int UpperBound = 0;
            UpperBound = (MainArray.GetUpperBound(0)) + 1;
            LogArray = new double[UpperBound];


            int ii = 0;
            double StdDev = 0;
            double MeanMeanMean = 0;

            for (ii = 0; ii <= UpperBound-1; ii++)
            {
                LogArray[ii] = Math.Log(MainArray[ii]);

                // Zeros enter the spread as a log value of 0, the log of 1.
                if (double.IsInfinity(LogArray[ii]))
                {
                    LogArray[ii] = 0.0; //The Geometric mean should be the mean of logs
                }
                
            }
            
            StdDev = SSMath.ArrayStandardDeviation(LogArray);
            // The mean is taken over the raw values, zeros included, so many zeros pull mu down.
            MeanMeanMean = SSMath.ArrayMean(MainArray);

            Double ExpectedValue = 0.0;
            Double ReturnedLogMu = 0.0;

            ExpectedValue = MeanMeanMean / Math.Exp((Math.Pow(StdDev, 2.0) / 2));
            ReturnedLogMu = Math.Log(ExpectedValue);

            // A zero mean makes ExpectedValue 0 and its log negative infinity; that log is
            // dropped, and (0, 0) is returned with AllDataZero set, which Create then treats as
            // all-zero data.
            if (ExpectedValue == 0)
            {
                AllDataZero = true;
                ReturnedLogMedian = 0;
                ReturnedLogStdDev = 0;
            }
            else {
                ReturnedLogMedian = ReturnedLogMu;
                ReturnedLogStdDev = StdDev;
            }
        }


        #endregion


    }//Class
}//namespace
