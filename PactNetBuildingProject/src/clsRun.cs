/*
 * Represents one analysis run. It holds two directional EDP input sets, directions 0 and 1, along
 * with a residual drift EDP array and scalar run settings such as SA, SABeta, MAFE, modeling
 * dispersion and the number of realizations. RunType decides whether the direction objects are
 * nonlinear or simplified, and changing it rebuilds any direction whose class does not match.
 * Direction 2 is never stored: GetDirection(2) builds it from the two stored directions by taking
 * the larger value in each cell and scaling it by NonDirConversionFactor. SetFloorHeights and
 * SetAllEDPNamesUsed cache the heights and the EDP dictionary that these rebuilds rely on, so they
 * need to be called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BusinessBase;
using BusinessRules;
using PactNet.Fragilities;
using DalvoVel;
using static DalvoVel.SSLocalization;
using System.Xml;


namespace PactNet.BuildingProject
{
    public class clsRun : clsBusinessBase<clsRun>
    {
        private clsEDPInput.RunTypes _runType;
        /// <summary>
        /// Holds the directional inputs by position. The sized constructor adds directions 0 and 1,
        /// and InputXML adds each EDP element that is not direction 2, in document order.
        /// </summary>
        private clsBusinessBaseBindingList<clsEDPInput> _directions = new clsBusinessBaseBindingList<clsEDPInput>();
        private int _numRealizations;
        private string _runName;
        private double _sA;
        private double _sABeta;
        /// <summary>
        /// This value is used when the XML has no NonDirConversionFactor element, because InputXML
        /// passes the current value as the default.
        /// </summary>
        private double _nonDirConversionFactor = 1.2d;
        private double _MAFE;
        /// <summary>
        /// This stays null until SetFloorHeights or the sized constructor assigns it. RunType
        /// changes and CreateNonDirectional read it.
        /// </summary>
        private SortableBindingList<Measurement> _lastFloorHeights;
        /// <summary>
        /// This stays null until SetAllEDPNamesUsed is called. CreateNonDirectional iterates its
        /// keys, so it must be assigned first.
        /// </summary>
        private Dictionary<string, clsEDPType> _lastAllEDPsUsed;
        private double _modelingDispersion;
        /// <summary>
        /// Every constructor gives this array the same setup: the "Building Residual Drift" type,
        /// one entry and the group name "Building Dispersion".
        /// </summary>
        private clsEDPArray _residualDriftEDPs = new clsEDPArray();


        private clsRun()
        {
            _residualDriftEDPs.EDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
            _residualDriftEDPs.NumEntries = 1;
            _residualDriftEDPs.EDPGroupName = "Building Dispersion";
        }

        /// <summary>
        /// Creates directions 0 and 1 with the class that matches TheRunType, and each one receives
        /// the same earthquake count and floor heights.
        /// </summary>
        public clsRun(int iRunNum, int iNumEqs, int iNumRealizations, SortableBindingList<Measurement> HeightArray, clsEDPInput.RunTypes TheRunType)
        {
            int c = 0;
            _residualDriftEDPs.EDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
            _residualDriftEDPs.NumEntries = 1;
            _residualDriftEDPs.EDPGroupName = "Building Dispersion";
            _residualDriftEDPs.NumEQs = iNumEqs;
            _lastFloorHeights = HeightArray;
            // This goes through the setter, so a negative count throws before any direction is
            // created.
            this.NumRealizations = iNumRealizations;
            this._runType = TheRunType;

            for (c = 0; c <= 1; c++)
            {
                if (TheRunType == clsEDPInput.RunTypes.NonLinear)
                {
                    _directions.Add(new clsEDPInputNonlinear(c, iNumEqs, HeightArray));
                }
                else
                {
                    _directions.Add(new clsEDPInputSimplified(c, iNumEqs, HeightArray));
                }
            }
        }
        /// <summary>
        /// _runType keeps its default enum value here, and InputXML uses it to choose the class for
        /// each direction.
        /// </summary>
        private clsRun(XElement XMLElement)
        {
            _residualDriftEDPs.EDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
            _residualDriftEDPs.NumEntries = 1;
            _residualDriftEDPs.EDPGroupName = "Building Dispersion";
            InputXML(XMLElement);
        }
        public clsRun(XElement XMLElement, clsEDPInput.RunTypes TheRunType)
        {
            // The run type must be set before InputXML, because InputXML picks the EDP class from
            // _runType.
            _runType = TheRunType;
            _residualDriftEDPs.EDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
            _residualDriftEDPs.NumEntries = 1;
            _residualDriftEDPs.EDPGroupName = "Building Dispersion";
            InputXML(XMLElement);
        }
        public clsRun(XmlNode XMLElement, clsEDPInput.RunTypes TheRunType)
        {
            this._runType = TheRunType;
            _residualDriftEDPs.EDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
            _residualDriftEDPs.NumEntries = 1;
            _residualDriftEDPs.EDPGroupName = "Building Dispersion";
            InputXMLold(XMLElement);
        }

        public int NumEQs
        {
            // Returns the first positive count found across the directions, or 0 when there are no
            // directions or every count is zero.
            get 
            {
                foreach (clsEDPInput e in _directions)
                {
                    if (e.NumEQs > 0)
                    {
                        return e.NumEQs;
                    }
                }

                return 0;

            }
            set 
            {
                // A valid value is pushed to every direction and to the residual drift array, and
                // the run is marked dirty even if nothing changed.
                if (value < 0)
                {
                    throw new ArgumentException("Number of Earthquakes must not be less than 0");
                }
                foreach (clsEDPInput e in _directions)
                {
                   e.NumEQs = value;
                }
                _residualDriftEDPs.NumEQs = value;
                MarkDirty();
            }
        }
        public clsEDPInput.RunTypes RunType
        {
            get { return this._runType; }
            set
            {
                if (this._runType != value)
                {
                    clsEDPInput currEDPInput = null;
                    for (int i = 0; i <= this._directions.Count - 1; i++)
                    {
                        currEDPInput = this._directions[i];
                        // Only directions of the wrong class are replaced. A nonlinear replacement
                        // keeps the direction number and the earthquake count, while a simplified
                        // replacement gets a count of 1. Each is built only from those values and
                        // the cached heights, and then it receives the cached EDP names.
                        if (value == clsEDPInput.RunTypes.NonLinear & currEDPInput.GetType() != typeof(clsEDPInputNonlinear))
                        {
                            this._directions[i] = new clsEDPInputNonlinear(currEDPInput.Direction, currEDPInput.NumEQs, _lastFloorHeights);
                            this._directions[i].SetAllEDPNamesUsed(_lastAllEDPsUsed);
                        }
                        if (value == clsEDPInput.RunTypes.Simplified & currEDPInput.GetType() != typeof(clsEDPInputSimplified))
                        {
                            this._directions[i] = new clsEDPInputSimplified(currEDPInput.Direction, 1, _lastFloorHeights);
                            this._directions[i].SetAllEDPNamesUsed(_lastAllEDPsUsed);
                        }
                    }
                    this._runType = value;
                    // The residual drift array is set to 1 earthquake whichever type is chosen.
                    _residualDriftEDPs.NumEQs = 1;
                    this.MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.RunType));
                }
            }
        }
        public int NumRealizations
        {
            get { return this._numRealizations; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("Number of Realizations must not be less than 0");
                }
                if (value != this._numRealizations)
                {
                    this._numRealizations = value;
                    MarkDirty();
                }
            }
        }
        public double SA
        {
            get { return this._sA; }
            set
            {
                // SA, MAFE, SABeta and ModelingDispersion check for negatives only when the value
                // changes, so an unchanged negative value loaded from XML does not throw here.
                if (value != this._sA)
                {
                    if (value < 0)
                    {
                        throw new ArgumentException("SA (T1) must not be less than 0");
                    }
                    this._sA = value;
                    this.MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.SA));
                }
            }
        }


        public double MAFE
        {
            get { return this._MAFE; }
            set
            {
                if (value != this._MAFE)
                {
                    if (value < 0)
                    {
                        throw new ArgumentException("MAFE must not be less than 0");
                    }
                    this._MAFE = value;
                    this.MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.MAFE));
                }
            }
        }
        
        public double SABeta
        {
            get { return this._sABeta; }
            set
            {
                if (value != this._sABeta)
                {
                    if (value < 0)
                    {
                        throw new ArgumentException("SA (T1) beta must not be less than 0");
                    }
                    this._sABeta = value;
                    this.MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.SABeta));
                }
            }
        }
        public double ModelingDispersion
        {
            get { return this._modelingDispersion; }
            set
            {
                if (value != this._modelingDispersion)
                {
                    if (value < 0)
                    {
                        throw new ArgumentException("Modeling Dispersion must not be less than 0");
                    }
                    this._modelingDispersion = value;
                    this.MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.ModelingDispersion));
                }
            }
        }
        public double NonDirConversionFactor
        {
            get { return this._nonDirConversionFactor; }
            set { 
                // Unlike the other numeric settings, this one has no range check.
                if (value != this._nonDirConversionFactor)
                {
                _nonDirConversionFactor = value;
                MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.NonDirConversionFactor));
                }
            }
        }
        public void SetFloorHeights(SortableBindingList<Measurement> HeightArray)
        {
            // The heights are cached so that directions rebuilt later by RunType or
            // CreateNonDirectional get the same heights.
            this._lastFloorHeights = HeightArray;
            foreach (clsEDPInput thisEDP in _directions)
            {
                thisEDP.SetFloorHeights(HeightArray);
            }
        }
        public void SetAllEDPNamesUsed(Dictionary<string,clsEDPType> AllEDPsUsed)
        {
            this._lastAllEDPsUsed = AllEDPsUsed;
            foreach (clsEDPInput thisEDP in _directions)
            {
                thisEDP.SetAllEDPNamesUsed(AllEDPsUsed);
            }
        }
        public clsEDPArray ResidualDriftEDPs
        {
            get { return _residualDriftEDPs; }
            set {
                // This is a reference comparison, so assigning the same array instance does
                // nothing.
                if (_residualDriftEDPs != value)
                {
                    _residualDriftEDPs = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.ResidualDriftEDPs));
                }
            }
        }
        public string RunName
        {
            get { return _runName; }
            set { if (value != _runName)
                    {
                   _runName = value;
                   MarkDirty();
                    }
            }
        }

        public clsEDPInput GetDirection(int DirectionNum)
        {
            // Directions 0 and 1 return the stored objects. Direction 2 is built fresh on every
            // call, so edits made to it are not kept in the run.
            if (DirectionNum == 2)
            {
                return CreateNonDirectional();
            }
            else
            {
                return _directions[DirectionNum];
            }
        }

        /// <summary>
        /// Needs both stored directions, the cached EDP names and the cached floor heights. The new
        /// object is not added to _directions.
        /// </summary>
        public clsEDPInput CreateNonDirectional()
        {
            clsEDPInput NonDirEDP;
            double thisdata;
            Unit currentUnit;
            int EDPNumFloors = 0;
            int i;
            int j;
            if (_runType == clsEDPInput.RunTypes.NonLinear)
            {
                NonDirEDP = new clsEDPInputNonlinear(2, NumEQs, _lastFloorHeights);
            }
            else
            {
                NonDirEDP = new clsEDPInputSimplified(2, NumEQs, _lastFloorHeights);
            }
            NonDirEDP.SetAllEDPNamesUsed(_lastAllEDPsUsed);
            foreach (string thisKey in _lastAllEDPsUsed.Keys)
            {
                currentUnit = _lastAllEDPsUsed[thisKey].DefaultUnits;
                // The dispersion is the mean of the two directions, so 0.3 and 0.5 give 0.4.
                NonDirEDP.GetArrayByEDPGroupName(thisKey).DispersionValue = (_directions[0].GetArrayByEDPGroupName(thisKey).DispersionValue + _directions[1].GetArrayByEDPGroupName(thisKey).DispersionValue) / 2;
                // The number of rows depends on the EDP dimension. With 4 floor heights,
                // NumLevelsPlusOne gives 5 rows, NumLevels gives 4 and SingleValue gives 1.
                if (_lastAllEDPsUsed[thisKey].Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    EDPNumFloors = _lastFloorHeights.Count + 1;
                }
                else if (_lastAllEDPsUsed[thisKey].Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    EDPNumFloors = _lastFloorHeights.Count;
                }
                else if (_lastAllEDPsUsed[thisKey].Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    EDPNumFloors = 1;
                }
                else if (_lastAllEDPsUsed[thisKey].Dimension == clsEDPType.DimensionType.Unknown)
                {
                    throw new ArgumentException("DimensionType \"Unknown\" is not allowed");
                }
                else
                {
                    throw new ArgumentException("clsEDPType.DimensionType not recognized");
                }
                for (j = 0; j < NumEQs; j++)
                {
                    for (i = 0; i < EDPNumFloors; i++)
                    {
                        // Both directions are read in the type's default unit, so they are
                        // compared on the same scale. For example, 0.010 and 0.012 with the
                        // default factor of 1.2 store 0.012 × 1.2 = 0.0144.
                        thisdata = Math.Max(_directions[0].GetEDPData(j, i, thisKey, currentUnit), _directions[1].GetEDPData(j, i, thisKey, currentUnit));
                        NonDirEDP.SetEDPData(j, i, thisKey, thisdata * this._nonDirConversionFactor, currentUnit);

                    }
                }
            }
            return NonDirEDP;
        }
        public void SetDirection(int DirectionNum, clsEDPInput NewEDP)
        {
            // Direction 2 is always derived, so it cannot be stored. Other indexes replace the
            // stored object without marking the run dirty and without checking its class against
            // RunType.
            if (DirectionNum == 2)
            {
                throw new ArgumentException("Direction Number 2 can not be set");
            }
            _directions[DirectionNum] = NewEDP;
        }

        public Dictionary<string, clsEDPType> GetAllUsedEDPTypesAndNames()
        {
            // Returns the union of the EDP group names across all directions. When a name appears
            // in more than one direction, the type from the earlier direction is kept.
            Dictionary<string, clsEDPType> newdict = new Dictionary<string, clsEDPType>();
            Dictionary<string, clsEDPType> CurrentList;

            foreach (clsEDPInput thisEDP in _directions)
            {
                CurrentList = thisEDP.GetAllUsedEDPGroupNames();
                foreach (string thiskey in CurrentList.Keys)
                {
                    if (!newdict.ContainsKey(thiskey))
                    {
                        newdict.Add(thiskey, CurrentList[thiskey]);
                    }
                }
            }
            return newdict;
        }
        public override void InputXML(XElement RunNode)
        {
            clsEDPInput thisEDP;
            // Fields are assigned directly, which skips the setters' range checks and the dirty
            // marking.
            _directions.Clear();
            _sA = SSXML.ReadXML(RunNode, "SA", 0.0d);
            _MAFE = SSXML.ReadXML(RunNode, "MAFE", 0.0d);
            _sABeta = SSXML.ReadXML(RunNode, "SABeta", 0.0d);
            _runName = SSXML.ReadXML(RunNode, "AnalysisName", "");
            _numRealizations =(int) SSXML.ReadXML(RunNode, "NumRealizations", 0, typeof(int));
            _modelingDispersion = SSXML.ReadXML(RunNode, "ModelingDispersion", 0.0d);
            _nonDirConversionFactor = SSXML.ReadXML(RunNode, "NonDirConversionFactor", _nonDirConversionFactor);
            XElement EDPNode = null;
            // The residual drift array is replaced only when the element exists. A fresh array
            // gets its EDP type here and reads its remaining settings from the EDPArray child.
            if (RunNode.Elements("ResidualDriftEDPs").Any())
            {
                EDPNode = RunNode.Elements("ResidualDriftEDPs").First().Elements("EDPArray").First();
                if (EDPNode != null)
                {
                    this._residualDriftEDPs = new clsEDPArray();
                    this._residualDriftEDPs.EDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");

                    this._residualDriftEDPs.InputXML(EDPNode);
                }
            }
            foreach (XElement XMLElement in RunNode.Elements("EDP"))
            {
                if (_runType == clsEDPInput.RunTypes.Simplified)
                {
                    thisEDP = new clsEDPInputSimplified(XMLElement);
                }
                else
                {
                    thisEDP = new clsEDPInputNonlinear(XMLElement);
                }
                // Saved direction-2 entries are skipped, because the non-directional input is
                // always rebuilt from directions 0 and 1.
                if (thisEDP._direction != 2)
                {
                    _directions.Add(thisEDP);
                }
            }
            // This runs after the loop so that the residual drift array takes the earthquake count
            // of the directions just loaded.
            _residualDriftEDPs.NumEQs = NumEQs;
            
        }
        /// <summary>
        /// This reads only RunName, NumRealizations and the EDP nodes, and the setters apply their
        /// checks. It appends one direction for each EDP node, in order.
        /// </summary>
        public void InputXMLold(XmlNode RunNode)
        {
            XmlNodeList _EDPNodes = null;
            XmlNode _Node = null;
            if (RunNode == null)
            {
                throw new Exception("Error reading XML source, no Run Node");
            }
            _Node = RunNode.SelectSingleNode("RunName");
            if (_Node != null && _Node.FirstChild != null)
            {
                this.RunName = _Node.FirstChild.Value.Trim();
            }
            _Node = RunNode.SelectSingleNode("NumRealizations");
            if (_Node != null && _Node.FirstChild != null)
            {
                this.NumRealizations = int.Parse(_Node.FirstChild.Value.Trim());
            }
            _EDPNodes = RunNode.SelectNodes("EDP");

            _directions.Clear();
            for (int i = 0; i <= _EDPNodes.Count - 1; i++)
            {
                _Node = _EDPNodes[i];
                if (_runType == clsEDPInput.RunTypes.Simplified)
                {
                    _directions.Add(new clsEDPInputSimplified(_Node));
                }
                else
                {
                    _directions.Add(new clsEDPInputNonlinear(_Node));
                }
            }
        }

        public override XElement OutputXML()
        {
            // The run type is not written, so a reader must pass it to the constructor. InputXML
            // reads the residual drift array from the EDPArray child inside ResidualDriftEDPs.
            XElement ThisElement = new XElement("Analysis",
                new XElement("AnalysisName", RunName),
                new XElement("SA", SA),
                new XElement("MAFE", MAFE),
                  new XElement("SABeta", SABeta),
                  new XElement("ModelingDispersion", ModelingDispersion),
                new XElement("NumRealizations", NumRealizations),
                  new XElement("NonDirConversionFactor", NonDirConversionFactor),
                new XElement("ResidualDriftEDPs", _residualDriftEDPs.OutputXML()),
                from c in _directions
                where c._direction != 2
                select c.OutputXML());
            return ThisElement;

        }



    }

}
