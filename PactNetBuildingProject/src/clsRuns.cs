/*
 * Holds the set of analysis runs for a building model, together with the hazard-curve end points
 * that bracket them. Model-wide settings (run type, non-directional factor, default earthquake
 * count, realizations) are stored here and pushed down to every clsRun when they change, and
 * cached floor heights and EDP names are handed to runs created later. The delta methods treat the
 * runs, in list order, as points on the hazard curve between the min and max points, using
 * arithmetic midpoints of SA and geometric midpoints of MAFE. InputXML rebuilds the whole state
 * from an AnalysisCases element, filling in missing end points by extrapolation, and OutputXML
 * writes the same settings back.
 */
using DalvoVel;
using static DalvoVel.SSLocalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace PactNet.BuildingProject
{
    public class clsRuns : BusinessBase.clsBusinessBase<clsRuns>
    {
        /// <summary>
        /// Read directly by the IsNonLinearAnalysis and IsSimplifiedAnalysis getters; changed
        /// through RunType, which also updates every run.
        /// </summary>
        private clsEDPInput.RunTypes _runType;
        private int _defaultNumEqs;
        private int _numRealizations;
        /// <summary>
        /// Cached by SetFloorHeights so that CreateNewRun can give new runs the same floor heights;
        /// null until that method is called.
        /// </summary>
        private SortableBindingList<Measurement> _lastFloorHeights;
        /// <summary>
        /// Cached by SetAllEDPNamesUsed, and passed to each run made by CreateNewRun.
        /// </summary>
        private Dictionary<string, Fragilities.clsEDPType> _lastAllEDPsUsed;

        /// <summary>
        /// Setting a new value copies it to every existing run before marking dirty; setting the
        /// current value does nothing.
        /// </summary>
        public double NonDirConversionFactor
        {
            get { return _nonDirConversionFactor; }
            set
            {
                if (value == _nonDirConversionFactor) { return; }
                _nonDirConversionFactor = value;

                foreach (clsRun lRun in this._allRuns)
                {
                    lRun.NonDirConversionFactor = _nonDirConversionFactor;
                }

                this.MarkDirty(this.GetPropertySymbol(o => o.NonDirConversionFactor));
            }
        }
        double _nonDirConversionFactor = 1.2;

        #region Delta min and max points
        /// <summary>
        /// The four end-point values are the outer bounds of the first and last deltas; they are
        /// also the first and last entries of GetAllMAFEPoints.
        /// </summary>
        public double MinPointSA
        {
            get { return _minPointSA; }
            set
            {
                if (value == _minPointSA) { return; }
                _minPointSA = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.MinPointSA));
            }
        }
        public double MaxPointSA
        {
            get { return _maxPointSA; }
            set
            {
                if (value == _maxPointSA) { return; }
                _maxPointSA = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.MaxPointSA));
            }
        }
        public double MinPointMAFE
        {
            get { return _minPointMAFE; }
            set
            {
                if (value == _minPointMAFE) { return; }
                _minPointMAFE = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.MinPointMAFE));
            }
        }
        public double MaxPointMAFE
        {
            get { return _maxPointMAFE; }
            set
            {
                if (value == _maxPointMAFE) { return; }
                _maxPointMAFE = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.MaxPointMAFE));
            }
        }
        double _minPointSA;
        double _maxPointSA;
        double _minPointMAFE;
        double _maxPointMAFE;

        /// <summary>
        /// Gets the SA value for the start of the delta for the specified analysis num (zero based).
        /// This is the average of the previous analysis and the specified analysis, or the minpoint if the
        /// analysis is the first analysis.  See the figure in the b06-08 report for a geometric representation of this
        /// calc.
        /// </summary>
        public double GetDeltaSAStart(int AnalysisNum)
        {
            // Valid analysis numbers are zero based, from 0 to NumRuns - 1.
            if (AnalysisNum >= NumRuns || AnalysisNum < 0)
                throw new ArgumentException("AnalysisNum " + AnalysisNum + " does not exist");

            // Example: run SAs 0.2, 0.4, 0.8 with MinPointSA 0.1 give a start of 0.1 for analysis
            // 0 and (0.2 + 0.4) / 2 = 0.3 for analysis 1.
            if (AnalysisNum == 0)
                return MinPointSA;
            else
                return (AllRuns[AnalysisNum - 1].SA + AllRuns[AnalysisNum].SA) / 2;
        }
        /// <summary>
        /// Mirror of GetDeltaSAStart. With run SAs 0.2, 0.4, 0.8, analysis 1 ends at (0.4 + 0.8) /
        /// 2 = 0.6, and the last analysis ends at MaxPointSA.
        /// </summary>
        public double GetDeltaSAEnd(int AnalysisNum)
        {
            if (AnalysisNum >= NumRuns || AnalysisNum < 0)
                throw new ArgumentException("AnalysisNum " + AnalysisNum + " does not exist");

            if (AnalysisNum == NumRuns - 1)
                return MaxPointSA;
            else
                return (AllRuns[AnalysisNum].SA + AllRuns[AnalysisNum + 1].SA) / 2;
        }
        /// <summary>
        /// Gets the MAFE at the start of an analysis's delta: MinPointMAFE for the first analysis,
        /// otherwise the geometric mean of the previous and current runs' MAFE.
        /// </summary>
        public double GetDeltaMAFEStart(int AnalysisNum)
        {
            if (AnalysisNum >= NumRuns || AnalysisNum < 0)
                throw new ArgumentException("AnalysisNum " + AnalysisNum + " does not exist");

            double[] lAllMAFEPoints;
            if (AnalysisNum == 0)
                return MinPointMAFE;
            else
            {
                // In the padded array, index AnalysisNum holds the previous run and AnalysisNum +
                // 1 holds this run. Example: MAFEs 0.01 and 0.004 give exp of the mean log, which
                // is sqrt(0.00004), about 0.0063. Both values must be positive for Math.Log to
                // give a finite result.
                lAllMAFEPoints = GetAllMAFEPoints();
                return Math.Exp((Math.Log(lAllMAFEPoints[AnalysisNum]) + Math.Log(lAllMAFEPoints[AnalysisNum + 1])) / 2.0);
            }


        }

        /// <summary>
        /// Gets the MAFE value for the end of the delta for the specified analysis num (zero based).
        /// This is the geometric mean of the specified analysis and the next analysis, or the maxpoint if the
        /// analysis is the last analysis.  See the figure in the b06-08 report for a geometric representation of this
        /// calc.
        /// </summary>
        public double GetDeltaMAFEEnd(int AnalysisNum)
        {
            if (AnalysisNum >= NumRuns || AnalysisNum < 0)
                throw new ArgumentException("AnalysisNum " + AnalysisNum + " does not exist");

            double[] lAllMAFEPoints;
            double DeltaMAFEEndLog;
            double DeltaMAFEEnd;

            if (AnalysisNum == NumRuns - 1)
                return MaxPointMAFE;
            else
            {
                // In the padded array, index AnalysisNum + 1 is this run and AnalysisNum + 2 is
                // the next one, so the result is sqrt(current MAFE × next MAFE).
                lAllMAFEPoints = GetAllMAFEPoints();

                // Every entry is converted to its log, including the min and max points, though
                // only two are used.
                double[] lAllMAFEPointsInPow = new double[lAllMAFEPoints.Length];
                for (int i = 0; i < lAllMAFEPoints.Length; i++)
                {
                    lAllMAFEPointsInPow[i] = Math.Log(lAllMAFEPoints[i]);
                }
                
                DeltaMAFEEndLog = (lAllMAFEPointsInPow[AnalysisNum + 1] + lAllMAFEPointsInPow[AnalysisNum + 2]) / 2.0;
                DeltaMAFEEnd = Math.Exp(DeltaMAFEEndLog);
                return DeltaMAFEEnd;

            }
        }

        /// <summary>
        /// Builds an array of length NumRuns + 2: MinPointMAFE at index 0, run i's MAFE at index i
        /// + 1, and MaxPointMAFE last. With three runs the layout is [min, r0, r1, r2, max].
        /// </summary>
        protected double[] GetAllMAFEPoints()
        {
            double[] lAllMAFEPoints = new double[NumRuns + 2];
            lAllMAFEPoints[0] = MinPointMAFE;
            lAllMAFEPoints[lAllMAFEPoints.Length - 1] = MaxPointMAFE;
            for (int lCount = 0; lCount < NumRuns; lCount++)
            {
                lAllMAFEPoints[lCount + 1] = AllRuns[lCount].MAFE;
            }
            return lAllMAFEPoints;

        }
        #endregion
        public int NumRuns
        {
            get { return _allRuns.Count(); }
        }
        /// <summary>
        /// Runs whose NumEQs is still 0 take the new default; runs with their own count keep it.
        /// Negative values throw, but only after the equality check.
        /// </summary>
        public int DefaultNumEqs
        {
            get { return _defaultNumEqs; }
            set
            {
                if (_defaultNumEqs == value) { return; }
                if (value < 0) { throw new ArgumentException("Number of Earthquakes must not be less than 0"); }

                _defaultNumEqs = value;

                foreach (clsRun run in this._allRuns)
                {
                    if (run.NumEQs == 0)
                    {
                        run.NumEQs = value;
                    }
                }

                this.MarkDirty(this.GetPropertySymbol(o => o.DefaultNumEqs));
            }
        }

        /// <summary>
        /// Setting false selects Simplified, so the two boolean properties are always opposite
        /// views of RunType.
        /// </summary>
        public bool IsNonLinearAnalysis
        {
            get { return this._runType == clsEDPInput.RunTypes.NonLinear; }
            set
            {
                if (value)
                {
                    this.RunType = clsEDPInput.RunTypes.NonLinear;
                }
                else
                {
                    this.RunType = clsEDPInput.RunTypes.Simplified;
                }
            }
        }

        public bool IsSimplifiedAnalysis
        {
            get { return this._runType == clsEDPInput.RunTypes.Simplified; }
            set
            {
                if (value)
                {
                    this.RunType = clsEDPInput.RunTypes.Simplified;
                }
                else
                {
                    this.RunType = clsEDPInput.RunTypes.NonLinear;
                }
            }
        }

        public clsEDPInput.RunTypes RunType
        {
            get { return this._runType; }
            set
            {
                if (this._runType == value) { return; }
                // The new type reaches every run before the local field changes and before the
                // change is marked dirty.
                foreach (clsRun run in this._allRuns)
                {
                    run.RunType = value;
                }
                this._runType = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.RunType));
            }
        }

        /// <summary>
        /// Copies the new count to every run, overwriting their own values.
        /// </summary>
        public int NumRealizations
        {
            get { return _numRealizations; }
            set
            {
                if (this._numRealizations == value) { return; }

                this._numRealizations = value;

                foreach (clsRun Run in this._allRuns)
                {
                    Run.NumRealizations = value;
                }

                this.MarkDirty(this.GetPropertySymbol(o => o.NumRealizations));
            }
        }

        public BusinessBase.clsBusinessBaseBindingList<clsRun> AllRuns
        {
            get { return this._allRuns; }
            set
            {
                this._allRuns = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.AllRuns));
            }
        }
        private BusinessBase.clsBusinessBaseBindingList<clsRun> _allRuns = new BusinessBase.clsBusinessBaseBindingList<clsRun>();

        /// <summary>
        /// Stores the heights for future runs as well as passing them to each existing run in
        /// order.
        /// </summary>
        public void SetFloorHeights(SortableBindingList<Measurement> HeightArray)
        {
            int i = 0;
            this._lastFloorHeights = HeightArray;
            for (i = 0; i <= this.NumRuns - 1; i++)
            {
                this._allRuns[i].SetFloorHeights(HeightArray);
            }
        }

        public void SetAllEDPNamesUsed(Dictionary<string, Fragilities.clsEDPType> AllEDPsUsed)
        {
            this._lastAllEDPsUsed = AllEDPsUsed;

            foreach (clsRun run in this._allRuns)
            {
                run.SetAllEDPNamesUsed(AllEDPsUsed);
            }

        }

        /// <summary>
        /// Merges the EDP types reported by all runs into one dictionary. When two runs report the
        /// same key, the first run's entry is kept.
        /// </summary>
        public Dictionary<string, Fragilities.clsEDPType> GetAllEDPNamesUsed()
        {
            Dictionary<string, Fragilities.clsEDPType> EDPsLocal;
            Dictionary<string, Fragilities.clsEDPType> EDPsTotal = new Dictionary<string, Fragilities.clsEDPType>();

            foreach (clsRun run in this._allRuns)
            {
                EDPsLocal = run.GetAllUsedEDPTypesAndNames();
                foreach (string type in EDPsLocal.Keys)
                {
                    if (!EDPsTotal.Keys.Contains(type))
                    {
                        EDPsTotal.Add(type, EDPsLocal[type]);
                    }
                }
            }
            return EDPsTotal;

        }
        #region Validation Code
        //Used after modifications to the xml files by the file upgrade tool or for all runs in the model editor
        public string ValidateHazardCurve()
        {
            // Walks the chain min point, run 1, run 2, ..., max point. Each SA must be strictly
            // greater than the one before it and each MAFE strictly smaller. Every failure appends
            // a line, and an empty string means no problems were found. With no runs, the max
            // point is compared directly to the min point.
            string lValidateString = "";
            double lLastSA = _minPointSA;
            double lLastMAFE = _minPointMAFE;
            string lLastPiece = "the starting point";
            string lThisPiece = "";

            for (int lCount = 0; lCount <= NumRuns - 1; lCount++)
            {
                // Analyses are named one based in the messages, while the list index is zero
                // based.
                lThisPiece = "analysis " + (lCount + 1).ToString();
                if (this.AllRuns[lCount].SA <= lLastSA)
                    lValidateString += "The SA for " + lThisPiece + " is not greater than the SA for " + lLastPiece + ".\r\n";

                if (this.AllRuns[lCount].MAFE >= lLastMAFE)
                    lValidateString += "The MAFE for " + lThisPiece + " is not less than the MAFE for " + lLastPiece + ".\r\n";

                lLastSA = this.AllRuns[lCount].SA;
                lLastMAFE = this.AllRuns[lCount].MAFE;
                lLastPiece = lThisPiece;
            }


            lThisPiece = "the ending point";
            if (this._maxPointSA <= lLastSA)
                lValidateString += "The SA for " + lThisPiece + " is not greater than the SA for " + lLastPiece + ".\r\n";

            if (this._maxPointMAFE >= lLastMAFE)
                lValidateString += "The MAFE for " + lThisPiece + " is not less than the MAFE for " + lLastPiece + ".\r\n";

            return lValidateString;

        }

        #endregion


        protected new object AddNewCore()
        {
            object NewItem;

            // Adds the item through the binding list's AddNew, so it goes straight into _allRuns.
            NewItem = this._allRuns.AddNew();
            return NewItem;
        }

        public clsRun CreateNewRun()
        {
            clsRun lRun = null;

            // The new run gets NumRuns as its number, which is the zero-based index it takes once
            // it is added. It also gets the current defaults and cached floor heights.
            lRun = new clsRun(this.NumRuns, this.DefaultNumEqs, this.NumRealizations, this._lastFloorHeights, this._runType);
            //By default put in the set EDPs
            lRun.SetAllEDPNamesUsed(this._lastAllEDPsUsed);

            this._allRuns.Add(lRun);
            return lRun;
        }

        /// <summary>
        /// Reads in the XML data from the AnalysisCasesNode in the XML file.  The runs from the XML data are read in
        /// one by one and added to the AllRuns property using the clsRun.InputXML method.
        /// </summary>
        /// <param name="AnalysisCasesNode">The analysis cases node.  This node is the XElement row of XML data associated with the analysis cases for the model.</param>
        public override void InputXML(XElement AnalysisCasesNode)
        {
            XAttribute lRunTypeAtt = null;

            clsRun lRun = null;

            // Clears the old runs so that a reload replaces them instead of appending.
            this._allRuns.Clear();
            lRunTypeAtt = AnalysisCasesNode.Attributes("RunType").FirstOrDefault();

            // Fields are set directly, so loading neither marks the object dirty nor pushes values
            // to runs.
            this._numRealizations = (int)SSXML.ReadXML(AnalysisCasesNode, "NumRealizations", 0, typeof(int));
            // A legacy NumEqs value serves as the fallback; a DefaultNumEqs element, when present,
            // overrides it.
            this._defaultNumEqs = (int)SSXML.ReadXML(AnalysisCasesNode, "NumEqs", 0, typeof(int));
            this._defaultNumEqs = (int)SSXML.ReadXML(AnalysisCasesNode, "DefaultNumEqs", this._defaultNumEqs, typeof(int));
            this._nonDirConversionFactor = SSXML.ReadXML(AnalysisCasesNode, "NonDirConversionFactor", this._nonDirConversionFactor);
            // Only an attribute equal to the Simplified enum name selects Simplified. A missing
            // attribute or any other text loads as NonLinear.
            if (lRunTypeAtt != null && lRunTypeAtt.Value == clsEDPInput.RunTypes.Simplified.ToString()) //Put in ToString so the project loads up in PACT PAL
                this._runType = clsEDPInput.RunTypes.Simplified;
            else
                this._runType = clsEDPInput.RunTypes.NonLinear;


            foreach (XElement AnalysisNode in AnalysisCasesNode.Elements("Analysis"))
            {
                lRun = new clsRun(AnalysisNode, this._runType);

                this._allRuns.Add(lRun);

                // The default earthquake count is raised to the largest count of any loaded run.
                if (lRun.NumEQs > this._defaultNumEqs)
                {
                    this._defaultNumEqs = lRun.NumEQs;
                }

                // When no realization count was read, the first run with a non-zero count supplies
                // it.
                if (this._numRealizations == 0 && lRun.NumRealizations != 0)
                {
                    this._numRealizations = lRun.NumRealizations;
                }

            }

            this._minPointMAFE = (double)SSXML.ReadXML(AnalysisCasesNode, "MinPointMAFE", 0.0, typeof(double));
            this._minPointSA = (double)SSXML.ReadXML(AnalysisCasesNode, "MinPointSA", 0.0, typeof(double));
            this._maxPointMAFE = (double)SSXML.ReadXML(AnalysisCasesNode, "MaxPointMAFE", 0.0, typeof(double));
            this._maxPointSA = (double)SSXML.ReadXML(AnalysisCasesNode, "MaxPointSA", 0.0, typeof(double));
            // A missing end point is one whose MAFE and SA are both read as 0. It is extrapolated
            // half a step beyond the outer run, which needs at least two runs.
            if (this.NumRuns > 1)
            {
                if (this.MinPointMAFE == 0 & this.MinPointSA == 0)
                {
                    // Example: run 0 has MAFE 0.01 and SA 0.2, run 1 has MAFE 0.004 and SA 0.4.
                    // This gives MinPointMAFE 0.01 - (-0.006) / 2 = 0.013 and MinPointSA 0.2 +
                    // (-0.2) / 2 = 0.1. These go through the setters, so the object is marked
                    // dirty.
                    this.MinPointMAFE = this.AllRuns[0].MAFE - (this.AllRuns[1].MAFE - this.AllRuns[0].MAFE) / 2;
                    this.MinPointSA = this.AllRuns[0].SA + (this.AllRuns[0].SA - this.AllRuns[1].SA) / 2;

                }
                if (this.MaxPointMAFE == 0 & this.MaxPointSA == 0)
                {
                    // With the same two runs as the last pair, MaxPointMAFE is 0.004 + (-0.006) /
                    // 2 = 0.001 and MaxPointSA is 0.4 - (-0.2) / 2 = 0.5.
                    this.MaxPointMAFE = this.AllRuns[this.NumRuns - 1].MAFE + (this.AllRuns[this.NumRuns - 1].MAFE - this.AllRuns[this.NumRuns - 2].MAFE) / 2;
                    this.MaxPointSA = this.AllRuns[this.NumRuns - 1].SA - (this.AllRuns[this.NumRuns - 2].SA - this.AllRuns[this.NumRuns - 1].SA) / 2;
                }
            }


            // Gathers the union of EDP names over the loaded runs, then hands it back to every run
            // and caches it for runs created later.
            this.SetAllEDPNamesUsed(this.GetAllEDPNamesUsed());
        }

        /// <summary>
        /// Reads in the XML data from the analysis case node from the PAL interface.  Not all of the nodes
        /// will have classes in this project, so reading through the XML file does not have the same structure as the
        /// Other read and write XML methods.
        /// </summary>
        /// <param name="HazardCurveNode">The hazard curve node for the PAL input.  Load case data is not processed in this version of the models.</param>
        public void InputXMLOldHazardCurve(XmlNode HazardCurveNode)
        {
            int i;
            XmlNodeList lHazardPoints = null;
            XmlNode lHazardPoint = null;
            XmlNode lNode = null;

            lHazardPoints = HazardCurveNode.SelectNodes("HazardPoint");

            for (i = 0; i < lHazardPoints.Count; i++)
            {
                lHazardPoint = lHazardPoints[i];
                int lAnalysisNum = 0;
                double lSA = 0.0;
                double lMAFE = 0.0;

                //For some reason this one was set at 1 for PACT, although the procedure 
                //did account for a zero based config.  Going to keep it at 1 but skip the point if it is set
                //to 0.
                lNode = lHazardPoint.SelectSingleNode("AnalysisNum");
                // A missing AnalysisNum leaves lAnalysisNum at 0, so the point is skipped.
                // Unparsable text also skips it, because TryParse returns false.
                if ((lNode == null) || lNode.FirstChild == null || int.TryParse(lNode.FirstChild.Value.Trim(), out lAnalysisNum))
                {
                    // AnalysisNum is one based here. Values from 1 to NumRuns update run index
                    // AnalysisNum - 1, and any point beyond the existing runs is ignored.
                    if (lAnalysisNum != 0 && lAnalysisNum <= NumRuns)
                    {
                        lNode = lHazardPoint.SelectSingleNode("SA");
                        // A missing SA or MAFE node leaves that value at 0.0, and 0.0 is still
                        // written to the run. Unparsable text skips the whole point.
                        if ((lNode == null) || lNode.FirstChild == null || double.TryParse(lNode.FirstChild.Value.Trim(), out lSA))
                        {
                            lNode = lHazardPoint.SelectSingleNode("MAFE");
                            if ((lNode == null) || lNode.FirstChild == null || double.TryParse(lNode.FirstChild.Value.Trim(), out lMAFE))
                            {
                                this.AllRuns[lAnalysisNum - 1].MAFE = lMAFE;
                                this.AllRuns[lAnalysisNum - 1].SA = lSA;
                            }
                        }
                    }
                }
            }
        }
        public override XElement OutputXML()
        {
           // Writes the element names that InputXML reads, with RunType as an attribute and each
           // run's own element after the settings; the legacy NumEqs element is read but never
           // written.
           XElement AnalysisCasesNode = new XElement("AnalysisCases",
           new XAttribute("RunType", _runType.ToString()),
           new XElement("NonDirConversionFactor", NonDirConversionFactor),
           new XElement("MinPointMAFE", MinPointMAFE),
           new XElement("MaxPointMAFE", MaxPointMAFE),
           new XElement("MinPointSA", MinPointSA),
           new XElement("MaxPointSA", MaxPointSA),
           new XElement("DefaultNumEqs", DefaultNumEqs),
           new XElement("NumRealizations", NumRealizations),
           from Runs in _allRuns select Runs.OutputXML());

            return AnalysisCasesNode;
        }


    }
}
