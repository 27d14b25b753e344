using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PactNet.BuildingProject;
using DalvoVel;


namespace PactNet.Results
{
    public class clsResultSetViewCurve
    {           
        //This is the array of Y values that happen when X = CurveIncrement * n
        internal double[] _curveArray;

        //The number of analyses used to create the curve
        public int NumRuns;

        //This is the percent increment in the x-axis of the result curve.
        internal double _curveIncrement;

        //The maximum value for the curve (maximum x value)
        internal double _curveMax;

        //The minimum value for the curve (minimum x value)
        internal double _curveMin;

        //This is the number of increments in the x-axis of the result curve.  This can be used to calculate the maximum percent of cost.
        internal int _numCurveIncrements;

        //Maximum total y value (maximum height of one of the bars)
        internal double _maxTotalYValue;

        //Array of all the individual curve values.  First dimension is run number, second is Y percent.
        internal double[,] _allCurvesArray;

        //These are the intensity adjustment factors for each individual run.
        internal double[] _intensityAdjustmentTotals;

        //A list of all of the clsResultAnalysisViewCurve objects in this clsResultSetViewCurve object.  There is one clsResultAnalysisViewCurve object for each analysis run.
        internal List<clsResultAnalysisViewCurve> _allAnalysisViewCurves = new List<clsResultAnalysisViewCurve>();
        #region Public Properties and Functions

        internal double[] _iMs;
        public double[] IMs
        {
            get { return _iMs; }
            set
            {
                if (_iMs != value) { _iMs = value; }
            }
        }

        public double[,] AllCurvesArray
        {
            get { return _allCurvesArray; }
        }
        public List<clsResultAnalysisViewCurve> AllAnalysisViewCurves
        {
            get { return _allAnalysisViewCurves; }
        }

        public double[] IntensityAdjustmentTotals
        {
            get { return _intensityAdjustmentTotals; }
        }


        public int NumCurveIncrements
        {
            get
            {
                return _numCurveIncrements;
            }
            set
            {
                if (value != _numCurveIncrements)
                {
                    _numCurveIncrements = value;
                }
            }
        }

        public double CurveMax
        {
            get
            {
                return _curveMax;
            }
        }

        internal void FillHazardInfo(clsProject MasterProject)
        {
            int M = MasterProject.AllRuns.AllRuns.Count;

            IMs = new double[M];

            for( int i = 0; i < M; i++ )
            {
                IMs[i] = MasterProject.AllRuns.AllRuns[i].MAFE;
            }

        }

        public double DetermineMaxOfAllCurves(List<clsResultAnalysisView> OriginalViews)
        {
            double tMax = 0;

            foreach (clsResultAnalysisView View in OriginalViews)
            {
                if (View.GetMaxValue() > tMax)
                {
                    tMax = View.GetMaxValue();
                }
            }

            return tMax;
        }

        public int ReasonableTotalXMaxPoint
        {
            get
            {
                //Start at the smallest x value and go to the maximum x value.  Return when we find a value that is less than ReasonableYMin
                for (int i = 0; i < _curveArray.Count(); i++)
                {
                    if (_curveArray[i] < ReasonableTotalYMin)
                    {
                        return i;
                    }
                }

                //If we don't find anything that is less than ReasonableYMin then return the max x value
                return _numCurveIncrements - 1;
            }
        }
        public double ReasonableTotalXMaxValue
        {
            get
            {
                return _curveIncrement * ReasonableTotalXMaxPoint;
            }
        }
        public double ReasonableTotalYMin
        {
            get { return _maxTotalYValue / 100; }
        }

        public int GetReasonableXMaxPointForAllCurves(bool UseAdjustedCurves)
        {            

            //Get a reasonable y chop point for all of the curves
            double ChopY = GetReasonableYOfAllCurves(UseAdjustedCurves);

            //To be used for the individual values at any XPoint
            double value;

            int ChopX;

            int ChopXValue = 0;

            //Go through each curve
            for (int ThisCurveNum = 0; ThisCurveNum < NumRuns; ThisCurveNum++)
            {
                //Default the chop value to the maximum
                ChopX = _numCurveIncrements - 1;

                //Go through each point in the curve until we find the chop point
                for (int XPoint = 0; XPoint < _numCurveIncrements; XPoint++)
                {
                    if (UseAdjustedCurves)
                    {
                        if (_allCurvesArray[ThisCurveNum, XPoint] < ChopY)
                        {
                            ChopX = XPoint;
                                break; 
                        }        
                    }
                    else
                    {
                        value = 1 - (AllAnalysisViewCurves[ThisCurveNum].GetCurvePercent(this.CurveIncrement * XPoint));
                        if (value < ChopY)
                        {
                            ChopX = XPoint;
                                break; 
                        }        
                    }

                    
                }

                //Compare all the chop point for all the curves so we return the maximum point
                if (ChopX > ChopXValue)
                {
                    ChopXValue = ChopX;
                }

            }//For ThisCurveNum

            //kick back the maximum chop point
            return ChopXValue;
        }

        public double GetReasonableYOfAllCurves(bool UseAdjustedCurves)
        {
            //Get the max y value of any point on any curve
            double WhatYShouldReallyBe = GetMaxYOfAnyCurve(UseAdjustedCurves);

            //Now divide by 100 since we just use 1/100th of the max y value as a reasonable y max
            WhatYShouldReallyBe = WhatYShouldReallyBe / 100;

            //Kick it back
            return WhatYShouldReallyBe;
        }

        public double GetMaxYOfAnyCurve(bool UseAdjustedCurves)
        {          

            double MaxYValue = 0;

            double value;

            //Go through each curve
            for (int ThisCurveNum = 0; ThisCurveNum < NumRuns; ThisCurveNum++)
            {                
                //Go through each point in the curve until we find the chop point
                for (int XPoint = 0; XPoint < _numCurveIncrements; XPoint++)
                {
                    if (UseAdjustedCurves)
                    {
                        //Comparing the y values of all the curves to find the max height bar
                        if (_allCurvesArray[ThisCurveNum, XPoint] > MaxYValue)
                        {
                            MaxYValue = _allCurvesArray[ThisCurveNum, XPoint];
                        }      
                    }
                    else
                    {
                        value = 1 - ( AllAnalysisViewCurves[ThisCurveNum].GetCurvePercent(this.CurveIncrement * XPoint) );
                        if (value > MaxYValue)
                        {
                            MaxYValue = value;
                        }      
                    }
                    
                }//For XPoint
            }


            //kick back the max height bar on any of the curves
            return MaxYValue;
        }

        public double CurveIncrement
        {
            get
            {
                return _curveIncrement;
            }
            set
            {
                if (value != _curveIncrement)
                {
                    _curveIncrement = value;
                }
            }
        }

        public double MaxTotalYValue
        {
            get
            {
                return _maxTotalYValue;
            } 
        }

        #region AreaStuff
        public double CalculateGrandTotal()
        {
            //Calculate the area under the curve, add up the area under the curve for each curve increment            
            double GrandTotal = 0;
            for (int i = 0; i < _numCurveIncrements ; i++)
            {
                //Area of a trapazoid = base times the average height of the sides or  
                //Area of curve increment = Curve Increment * (Y1 + Y2) /2
                GrandTotal += (_curveIncrement * (_curveArray[i] + _curveArray[i + 1]) / 2);                
            }

            return GrandTotal;
        }

        #endregion AreaStuff

        internal void CalculateIntensityAdjustmentTotals()
        {
            //Values of MAFE for the uppper and lower levels of intensity that have equal probabilities of happening
            double[] IntensityUpperLimits = new double[NumRuns];
            double[] IntensityLowerLimits = new double[NumRuns];
                        
            _intensityAdjustmentTotals = new double[NumRuns];

            //Fill the arrays of UpperLimit and LowerLimit.  There are numAnalsies number of them.
            //Assume that the Intensity factor [ii] occurs from:
            //     Intensity_Factor[ii] + (0.5 * Distance to Intensity_Factor[ii +/- 1]) to
            //      Intensity_Factor[ii] - (0.5 * Distance to Intensity_Factor[ii +/- 1])

            //Set the first element to non-inclusive values
            IntensityUpperLimits[0] = _iMs[0] + (_iMs[0] - _iMs[1]) / 2;
            IntensityLowerLimits[0] = _iMs[0] - (_iMs[0] - _iMs[1]) / 2;
            _intensityAdjustmentTotals[0] = IntensityUpperLimits[0] - IntensityLowerLimits[0];

            //set the last element to non-inclusive values
            IntensityUpperLimits[NumRuns - 1] = _iMs[NumRuns - 1] + (_iMs[NumRuns - 2] - _iMs[NumRuns - 1]) / 2;
            IntensityLowerLimits[NumRuns - 1] = _iMs[NumRuns - 1] - (_iMs[NumRuns - 2] - _iMs[NumRuns - 1]) / 2;
            _intensityAdjustmentTotals[NumRuns - 1] = IntensityUpperLimits[NumRuns - 1] - IntensityLowerLimits[NumRuns - 1];
            

            for (int ii = 1; ii < NumRuns - 1; ii++)
            {
                IntensityUpperLimits[ii] = _iMs[ii] + (_iMs[ii - 1] - _iMs[ii]) / 2;
                IntensityLowerLimits[ii] = _iMs[ii] - (IMs[ii] - IMs[ii + 1]) / 2;
                _intensityAdjustmentTotals[ii] = IntensityUpperLimits[ii] - IntensityLowerLimits[ii];
            }

        }

        internal void CreateCurveArray()
        {
            int analysis;
            int curveIncr_k;

            _allCurvesArray = new double[NumRuns, _numCurveIncrements + 1];

            //Create _allCurvesArray

            //For each analysis
            for (analysis = 0; analysis < NumRuns; analysis++)
            {
                //for each curve increment
                for (curveIncr_k = 0; curveIncr_k <= _numCurveIncrements; curveIncr_k++)
                {
                    //Find the probability at that point                    
                    _allCurvesArray[analysis, curveIncr_k] = 1 - _allAnalysisViewCurves[analysis].GetCurvePointValue(curveIncr_k);

                }//k
            }//analysis

            //Find the maximum y value of the new created curve for the graph's maximum y value
            _maxTotalYValue = 0;


            //This function will fill the _IntensityAdjustmentTotals member
            CalculateIntensityAdjustmentTotals();

            //Take all the curves for each analysis and the intesnity adjustment factors and store it all in the _curveArray array
            //All curves have the same number of points, so go through each one point at a time
            int NumCurves = NumRuns;

            _curveArray = new double[_numCurveIncrements + 1];

            for (curveIncr_k = 0; curveIncr_k <= _numCurveIncrements; curveIncr_k++)
            {
                double CostValue = 0;

                for (int curveNum = 0; curveNum < NumCurves; curveNum++)
                {
                    //Transform the points into Complimentary Cumulative Distribution (CCDF) and EDP intensity
                    _allCurvesArray[curveNum, curveIncr_k] = _intensityAdjustmentTotals[curveNum] * _allCurvesArray[curveNum, curveIncr_k];

                    CostValue += _allCurvesArray[curveNum, curveIncr_k];

                }//curveNum

                //Assign the total of all of the analysis' intensity adjusted points at this point into the _curveArray
                //This is Total loss * IntensityAdjustment for each analysis all added up for this point
                _curveArray[curveIncr_k] = CostValue;

                //Get the max value of the total result curve
                if (CostValue > _maxTotalYValue)
                {
                    _maxTotalYValue = CostValue;
                }

            }//curveIncr_k
        } //Create curve array      

        public double GetCurvePointValue(int DataPointNum)
        {
            return _curveArray[DataPointNum];
        }
        #endregion

    }//Class




    public class clsResultSetViewHistogram : clsResultSetViewCurve
    {
        #region Constructors and Initializers

        public clsResultSetViewHistogram(clsProject MasterProject, List<clsResultAnalysisView> AllAnalysisViews, int NumBinsDesired)
        {
            NumRuns = MasterProject.AllRuns.AllRuns.Count;

            FillHazardInfo(MasterProject);

            _curveMax = DetermineMaxOfAllCurves(AllAnalysisViews);

            //Figure out the max values and the increments based on the maximum of any cost curve            
            double NewMin;
            double NewMax;
            double NewIncrement;
            SSGraphing.FindRoundedValues(0, _curveMax, NumBinsDesired, out NewMin, out NewMax, out NewIncrement, true);

            CurveIncrement = NewIncrement;
            _curveMax = NewMax;
            _curveMin = NewMin;
            NumCurveIncrements = (int)(NewMax / NewIncrement);
            if (NewMax == 0 | NewIncrement == 0)
            {
                NumCurveIncrements = 0;
            }
            //Make histogram results for each and put them into allanalysisviewcurve
            foreach (clsResultAnalysisView ThisAnalysisView in AllAnalysisViews)
            {
                clsResultAnalysisViewHistogram ThisAnalysisHistogram = ThisAnalysisView.GetHistogram(_numCurveIncrements, _curveIncrement);
                StringBuilder HistText = new StringBuilder();
                HistText.Append(_allAnalysisViewCurves.Count + "Step1");
                for (int ii = 0; ii < ThisAnalysisHistogram.NumCurveIncrements; ii++)
                {
                    HistText.Append("," + ThisAnalysisHistogram.GetData(ii).ToString());
                }
                HistText.AppendLine();

                HistText.Append(_allAnalysisViewCurves.Count + "Step2");
                clsResultAnalysisViewHistogram HistHist = ThisAnalysisHistogram.ReturnPercentages();
                for (int ii = 0; ii < HistHist.NumCurveIncrements; ii++)
                {
                    HistText.Append("," + HistHist.GetData(ii).ToString());
                }
                HistText.AppendLine();

                clsResultAnalysisViewHistogram HistCum = HistHist.ReturnCumulative();
                HistText.Append(_allAnalysisViewCurves.Count + "Step3");
                for (int ii = 0; ii < HistCum.NumCurveIncrements; ii++)
                {
                    HistText.Append("," + HistCum.GetData(ii).ToString());
                }
                HistText.AppendLine();

                _allAnalysisViewCurves.Add(HistCum);

            }

            CreateCurveArray();
        }


        #endregion
    }//Class
}
