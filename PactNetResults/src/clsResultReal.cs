/*
 * Models one Monte Carlo realization of a building's earthquake loss. CreateResultTree builds one
 * result floor per building floor, fixes this realization's random draws and samples each
 * population model's occupancy. Calculate then decides collapse and residual-drift failure, runs
 * each floor and folds per-floor red-tag quantities into the per-fragility records built by
 * SetupAllFrags. The GetTotal* queries add up cost, time, energy, carbon and casualties,
 * optionally filtered by floor, direction and performance group; collapse or residual-drift
 * failure replaces the floor sums with whole-building replacement values. InputXML and OutputXML
 * save and restore a realization, taking values that are not saved back from the project.
 */
using PactNet.BuildingProject;
namespace PactNet.Results
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using PactNet.Fragilities;
    using PactNet.Shared;
    using PactNet.Results;
    using DalvoVel;
    /// <summary>
    /// Marked serializable so a realization and its floor and fragility results can be serialized
    /// as one object graph.
    /// </summary>
    [Serializable]
    public class clsResultReal
    {
        #region Private
        /// <summary>
        /// Index into MasterProject.AllRuns.AllRuns. CreateResultTree reads it but does not set it,
        /// so AnalysisNum must be assigned before that call.
        /// </summary>
        private int _analysisNum;
        private int _realizationNum;
        /// <summary>
        /// Result floors in building order. FillPopulation and the casualty code reach them by
        /// position, so list index i must match building floor i.
        /// </summary>
        private SortableBindingList<clsResultFloor> _floors = new SortableBindingList<clsResultFloor>();
        /// <summary>
        /// Shared generator handed in by CreateResultTree and passed on to floors, fragility
        /// records and the population and casualty draws; it stays null until CreateResultTree
        /// runs.
        /// </summary>
        private SSRandom NewRandomObject;
        /// <summary>
        /// Sampled from _timeRand in CreateResultTree and then used by FillPopulation to get each
        /// population model's mean occupancy.
        /// </summary>
        private DateTime _realizationTime = new DateTime();
        /// <summary>
        /// Per-fragility totals for the whole building, keyed by fragility ID. Every FragilityID
        /// held by a performance group must be a key here, or the aggregation loops throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, clsResultRealFrag> _allFrags = new Dictionary<string, clsResultRealFrag>();
        private clsCollapseModes _collapseModes;
        private double _saT1Mean;
        private double _saT1Median;
        private double _saT1Beta;
        /// <summary>
        /// Stored draw for the spectral acceleration sample, kept so the realization can be
        /// recomputed and written to XML.
        /// </summary>
        private double _saT1Rand;
        private double _saT1Final;
        private double _collapseFragilityMedian;
        private double _collapseFragilityBeta;
        /// <summary>
        /// This draw and the three below are taken once in CreateResultTree and reused by
        /// CalculateCollapse, CalculateCollapseCasualties and CalculateResidualDrift.
        /// </summary>
        private double _collapseRand;
        private double _collapseEDPPercent;
        private bool _useResidualDrift;
        private double _residualDriftMedian;
        private double _residualDriftDisp;
        private double _residualDriftRand;
        private double _residualDriftEDP;
        private bool _residualDriftFail;
        private double _collapseModeRand;
        private double _collapseCost;
        private double _timeRand;
        #endregion

        #region Public
        /// <summary>
        /// Both multipliers scale only the summed repair cost in GetTotalCost. Replacement values
        /// and energy and carbon totals are returned without them.
        /// </summary>
        public double DateMultiplier;
        public double RegionMultiplier;

        protected bool _isCollapsed;

        public Dictionary<string, clsResultRealFrag> AllFrags
        {
            get
            {
                return _allFrags;
            }
        }

        /// <summary>
        /// Setting a new value also copies it to every result floor. Setting the same value again
        /// does nothing, and the backing field can be written directly, as InputXML does, without
        /// reaching the floors.
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                return _isCollapsed;
            }
            set
            {
                if (_isCollapsed != value)
                {
                    _isCollapsed = value;
                    foreach (var tempFloor in this._floors)
                    {
                        tempFloor.IsCollapsed = value;
                    }
                }
            }
        }

        /// <summary>
        /// Index into _collapseModes.AllCollapseModes, chosen by FindMode from _collapseModeRand
        /// when the building collapses.
        /// </summary>
        public int CollapseMode;

        public double BuildingReplacementTime;
        public double BuildingReplacementCost;
        public double BuildingCoreAndShellReplacementCost;
        public double BuildingReplacementEnergy;
        public double BuildingReplacementCarbon;
        /// <summary>
        /// Fraction of BuildingReplacementCost. Once the building-wide repair cost passes it,
        /// GetTotalCost reports full replacement instead.
        /// </summary>
        public double PercentLossThreshold;
        /// <summary>
        /// Taken from the building. CreateResultTree builds NumFloors + 1 result floors, but the
        /// population and collapse-casualty loops only visit indexes 0 to NumFloors - 1.
        /// </summary>
        public int NumFloors;

        public int AnalysisNum
        {
            get
            {
                return _analysisNum;
            }
            set
            {
                if (value != _analysisNum)
                {
                    _analysisNum = value;
                }
            }
        }
        public int RealizationNum
        {
            get
            {
                return _realizationNum;
            }
            set
            {
                if (value != _realizationNum)
                {
                    _realizationNum = value;
                }
            }
        }

        public SortableBindingList<clsResultFloor> Floors
        {
            get
            {
                return _floors;
            }
            set
            {
                _floors = value;
            }
        }
        public DateTime RealizationTime
        {
            get
            {
                return _realizationTime;
            }
            set
            {
                if (value != _realizationTime)
                {
                    _realizationTime = value;
                }
            }
        }
        /// <summary>
        /// Builds the realization from the project. It creates the result floors, then takes this
        /// realization's random draws and copies the building's replacement values and multipliers.
        /// Population is filled last because it needs the sampled realization time. Afterwards
        /// SetupAllFrags and Calculate can run.
        /// </summary>
        public void CreateResultTree(clsProject MasterProject, SSRandom RandObject, clsResultAnalysisEDPs AllEDPs, int RealNum)
        {
            _realizationNum = RealNum;
            clsResultFloor tempResultFloor;
            clsBuilding tempBuilding;
            clsBuildingFloor tempFloor;
            Dictionary<string, clsResultRealizationEDPCollection> RealizationEDPs;
            int i = 0;
            // Keep the generator so that later calls (SetupAllFrags, FillPopulation, casualty
            // sampling) draw from the same stream.
            NewRandomObject = RandObject;
            tempBuilding = MasterProject.Building;
            NumFloors = tempBuilding.NumFloors;
            RealizationEDPs = AllEDPs.GetRealizationEDPs(_realizationNum, MasterProject);
            // Inclusive bound: for NumFloors = 3 this builds floors 0, 1, 2 and 3, so the building
            // must hold at least four floor entries.
            for (i = 0; i <= NumFloors; i++)
            {
                tempFloor = tempBuilding.Floors[i];
                tempResultFloor = new clsResultFloor();
                tempResultFloor.FloorNum = i;
                tempResultFloor.PMax = MasterProject.Building.MaxWorkersPerSF;
                tempResultFloor.FloorAreaFeet = tempFloor.Area.getValueAs("Square Foot");
                // Combined cost factor for the floor. For example, factors of 1.1, 1.0 and 1.2
                // give 1.32.
                tempResultFloor.CostFactor = tempFloor.HeightFactor * tempFloor.HazmatFactor * tempFloor.OccupancyFactor;
                // Each floor builds its own subtree from this realization's EDPs and draws from
                // the shared generator before the building-level draws below.
                tempResultFloor.CreateResultTree(MasterProject, RealizationEDPs, NewRandomObject);
                Floors.Add(tempResultFloor);
            }
            _collapseFragilityMedian = tempBuilding.CollapseModes.Median;
            _collapseFragilityBeta = tempBuilding.CollapseModes.Beta;
            _saT1Mean = MasterProject.AllRuns.AllRuns[_analysisNum].SA;
            // For intensity runs the SA dispersion is forced to zero, so CalculateCollapse samples
            // SA with no spread around the run's SA.
            if (MasterProject.IsIntensity)
            {
                _saT1Beta = 0.0;
            }
            else
            {
                _saT1Beta = MasterProject.AllRuns.AllRuns[_analysisNum].SABeta;
            }
            // The draws are taken in a fixed order from the shared generator. Reordering them or
            // adding calls in between changes every later value for the same generator state.
            _collapseRand = NewRandomObject.NextDouble();
            _collapseModeRand = NewRandomObject.NextDouble();
            _saT1Rand = NewRandomObject.NextDouble();
            _collapseModes = MasterProject.Building.CollapseModes;
            _timeRand = NewRandomObject.NextDouble();
            _residualDriftMedian = MasterProject.Building.ResidualDriftMedian;
            _residualDriftDisp = MasterProject.Building.ResidualDriftDisp;
            _residualDriftRand = NewRandomObject.NextDouble();
            _useResidualDrift = MasterProject.Building.UseResidualDrift;
            // With residual drift disabled the EDP is stored as 0; CalculateResidualDrift then
            // leaves the failure flag alone.
            if (_useResidualDrift)
            {
                _residualDriftEDP = AllEDPs.GetEDPValue(2, 0, "Building Residual Drift", RealNum);
            }
            else
            {
                _residualDriftEDP = 0;
            }
            // Scales the largest DateTime tick count by the time draw, so the realization moment
            // falls proportionally through the DateTime range. For example, a draw of 0.25 gives a
            // date about a quarter of the way along. The cast to long truncates.
            this.RealizationTime = new DateTime((long)(DateTime.MaxValue.Ticks * _timeRand));
            BuildingReplacementCost = tempBuilding.ReplacementCost;
            BuildingCoreAndShellReplacementCost = tempBuilding.CoreReplacementCost;
            BuildingReplacementTime = tempBuilding.ReplacementTime;
            PercentLossThreshold = tempBuilding.PercentLossThreshold;
            BuildingReplacementEnergy = tempBuilding.ReplacementEnergy;
            BuildingReplacementCarbon = tempBuilding.ReplacementCarbon;
            DateMultiplier = MasterProject.DateMultiplier;
            RegionMultiplier = MasterProject.RegionMultiplier;
            // Must stay after RealizationTime is set, because each population model's mean
            // occupancy is computed for that moment.
            FillPopulation(tempBuilding);
        }
        /// <summary>
        /// Replaces any existing fragility records with one per unique fragility, keyed by ID. It
        /// uses NewRandomObject, so call it after CreateResultTree. Duplicate IDs in the input make
        /// Dictionary.Add throw.
        /// </summary>
        public void SetupAllFrags(SortableBindingList<clsFragilityCurve> AllUniqueFragilities)
        {
            _allFrags = new Dictionary<string, clsResultRealFrag>();
            foreach (var tempFragility in AllUniqueFragilities)
            {
                this._allFrags.Add(tempFragility.ID, new clsResultRealFrag(tempFragility, NewRandomObject));
            }
        }
        /// <summary>
        /// Adds every performance group's damaged and total units into its fragility's
        /// building-wide totals. The sums use +=, so a second call without fresh records doubles
        /// them.
        /// </summary>
        public void FindActualQuantitiesDamaged()
        {
            foreach (var tempFloor in Floors)
            {
                foreach (var tempDir in tempFloor.Directions)
                {
                    foreach (var tempPG in tempDir.PGs)
                    {
                        this._allFrags[tempPG.FragilityID].FragDamageTotals += tempPG.NumUnitsDamaged;
                        this._allFrags[tempPG.FragilityID].Totals += tempPG.NumUnits;
                    }
                }
            }
        }
        /// <summary>
        /// Copies each fragility's building-wide damaged total back onto every performance group
        /// that uses it, so groups can see damage summed across floors. Run it after the totals are
        /// complete, as FindActualQuantitiesDamaged or InputXML leave them.
        /// </summary>
        public void PushActualQuantitiesDamaged()
        {
            foreach (var tempFloor in this.Floors)
            {
                foreach (var tempDir in tempFloor.Directions)
                {
                    foreach (var tempPG in tempDir.PGs)
                    {
                        tempPG.NumUnitsDamagedAcrossBuilding = this._allFrags[tempPG.FragilityID].FragDamageTotals;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: collapse is decided first, residual drift checks the collapse flag, and
        /// the red-tag totals read results that the floor calculations produce.
        /// </summary>
        public void Calculate()
        {
            CalculateCollapse();
            CalculateResidualDrift();
            foreach (var tempFloor in Floors)
            {
                tempFloor.Calculate();
            }
            FindQuantitiesInEachDamageState();
        }

        /// <summary>
        /// One draw per population model name, shared across floors, so every floor using a model
        /// gets the same people-per-square-foot in this realization.
        /// </summary>
        public Dictionary<string, double> PopulationModelRands = new Dictionary<string, double>();
        public Dictionary<string, double> PopulationModel_PopPerSF = new Dictionary<string, double>();

        /// <summary>
        /// For each floor, splits its area among population models by their percents and multiplies
        /// by each model's sampled occupancy. The first floor that meets a model draws its random
        /// value and samples the lognormal occupancy; later floors reuse it.
        /// </summary>
        public void FillPopulation(clsBuilding BuildingObject)
        {
            double TotalPopulation = 0;
            // Runs over indexes 0 to NumFloors - 1, so the result floor at index NumFloors gets no
            // population areas or people here.
            for (int i = 0; i < NumFloors; i++)
            {
                Dictionary<string, double> tempPopulationArea = new Dictionary<string, double>();
                Dictionary<string, double> tempPopulationPeople = new Dictionary<string, double>();
                clsBuildingFloor tempFloor = BuildingObject.Floors[i];
                double FloorArea = _floors[i].FloorAreaFeet;
                foreach (var tempPopPercent in tempFloor.PopulationPercents)
                {
                    var tempPopModel = tempPopPercent.PopulationModel;
                    // A model already in the dictionary (from an earlier floor or from InputXML)
                    // is not drawn again.
                    if (!PopulationModelRands.ContainsKey(tempPopModel.Name))
                    {
                        PopulationModelRands.Add(tempPopModel.Name, NewRandomObject.NextDouble());
                        double Mean = tempPopModel.CalculatePopulationPerSF(_realizationTime);
                        double PopInSFSingle = PactNet.Shared.Globals.LognormalINVRandom(Mean, tempPopModel.PopulationUncertainty, PopulationModelRands[tempPopModel.Name]);
                        PopulationModel_PopPerSF.Add(tempPopModel.Name, PopInSFSingle);
                    }
                    double percent = tempPopPercent.Percent;
                    // Percent is used as a fraction. Example: 10,000 sq ft at 0.6 gives 6,000 sq
                    // ft; at 0.004 people per sq ft that is 24 people.
                    double SquareFeet = FloorArea * percent;
                    double PeopleTotal = SquareFeet * PopulationModel_PopPerSF[tempPopModel.Name];
                    // The same model listed twice on one floor would make Add throw.
                    tempPopulationArea.Add(tempPopModel.Name, SquareFeet);
                    tempPopulationPeople.Add(tempPopModel.Name, PeopleTotal);
                    TotalPopulation += PeopleTotal;
                }
                _floors[i].PopulationAreas = tempPopulationArea;
                _floors[i].PopulationPeople = tempPopulationPeople;
            }
        }
        /// <summary>
        /// Sums FloorPopulation over indexes 0 to NumFloors - 1, matching the range FillPopulation
        /// fills.
        /// </summary>
        public double GetFinalFloorPopulation()
        {
            double TotalPop = 0;
            for (int i = 0; i < NumFloors; i++)
            {
                TotalPop += _floors[i].FloorPopulation;
            }
            return TotalPop;
        }
        
        /// <summary>
        /// Does nothing when collapse is disabled, leaving IsCollapsed unchanged. Otherwise it
        /// samples SA, turns it into a collapse probability from the building's collapse fragility
        /// and compares that with the stored draw.
        /// </summary>
        public void CalculateCollapse()
        {
            if (_collapseModes.UseCollapse)
            {
                _saT1Median = _saT1Mean;
                // The SA mean is passed as the median together with the SA beta and the stored
                // draw, so the sampled SA is repeatable for this realization.
                _saT1Final = PactNet.Shared.Globals.LognormalINVRandom(_saT1Median, _saT1Beta, _saT1Rand);
                _collapseEDPPercent = PactNet.Shared.Globals.SingleLogNormCalculation(_saT1Final, _collapseFragilityMedian, _collapseFragilityBeta);
                // Collapse when the draw does not exceed the probability. For example, a
                // probability of 0.30 collapses the building for a draw of 0.25 but not for 0.35.
                if (_collapseRand <= _collapseEDPPercent)
                {
                    IsCollapsed = true;
                    // The mode must be set before casualties, because CalculateCollapseCasualties
                    // looks up rates from AllCollapseModes[CollapseMode].
                    CollapseMode = _collapseModes.FindMode(_collapseModeRand);
                    CalculateCollapseCost();
                    CalculateCollapseCasualties();
                }
                else
                {
                    // Goes through the setter, so floors are also cleared when they were
                    // previously marked collapsed.
                    IsCollapsed = false;
                }
            }
        }

        /// <summary>
        /// The new version for collapse repair costs just assumes that you repair the building fully
        /// There is no need to calculate individual collapse costs
        /// </summary>
        public void CalculateCollapseCost()
        {
            if (IsCollapsed)
            {
                _collapseCost = BuildingReplacementCost;
            }
        }

        /// <summary>
        /// For each floor, multiplies the collapse mode's death and injury rates by the floor
        /// population and the share of the floor that collapses. It then samples each count with
        /// fresh draws and keeps them within the floor's population. Relies on FillPopulation
        /// having run.
        /// </summary>
        private void CalculateCollapseCasualties()
        {
            if (IsCollapsed)
            {
                double CollapseCasualties1, CollapseCasualties2;
                double DeathMean, InjuryMean, DeathBeta, InjuryBeta;
                for (int i = 0; i < NumFloors; i++)
                {
                    DeathMean = _collapseModes.AllCollapseModes[CollapseMode].GetFloorDeathRates(i);
                    InjuryMean = _collapseModes.AllCollapseModes[CollapseMode].GetFloorInjuryRates(i);
                    DeathBeta = _collapseModes.AllCollapseModes[CollapseMode].GetFloorDeathRateBeta(i);
                    InjuryBeta = _collapseModes.AllCollapseModes[CollapseMode].GetFloorInjuryRateBeta(i);
                    // The collapse mode's share for this floor is stored on the floor and used to
                    // scale both expected counts.
                    _floors[i].CollapseProb = _collapseModes.AllCollapseModes[CollapseMode].GetFloorPercentage(i);
                    // Example: a death rate of 0.1, population 200 and floor share 0.5 give 10
                    // expected deaths before sampling.
                    CollapseCasualties1 = DeathMean * _floors[i].FloorPopulation * _floors[i].CollapseProb;
                    CollapseCasualties2 = InjuryMean * _floors[i].FloorPopulation * _floors[i].CollapseProb;
                    //use device from text uncertainty to make assigning injuries and deaths accurate
                    CollapseDeathRateBetaRand = NewRandomObject.NextDouble();
                    CollapseInjuryRateBetaRand = NewRandomObject.NextDouble();
                    // The spread argument is beta times the expected count, so it grows with the
                    // count; a zero expected count gives zero spread.
                    CollapseCasualties1 = Globals.NormalINVRandom(CollapseCasualties1, DeathBeta * CollapseCasualties1, CollapseDeathRateBetaRand);
                    CollapseCasualties2 = Globals.NormalINVRandom(CollapseCasualties2, InjuryBeta * CollapseCasualties2, CollapseInjuryRateBetaRand);
                    // Sampling can go below zero, so negative counts are clamped to 0.
                    if (CollapseCasualties1 < 0)
                    {
                        CollapseCasualties1 = 0;
                    }
                    if (CollapseCasualties2 < 0)
                    {
                        CollapseCasualties2 = 0;
                    }
                    // Deaths are capped first, then injuries are limited to the people left. For
                    // example, population 100, 30 deaths and 80 injuries become 30 deaths and 70
                    // injuries.
                    if (CollapseCasualties1 > _floors[i].FloorPopulation)
                    {
                        CollapseCasualties1 = _floors[i].FloorPopulation;
                    }
                    if (CollapseCasualties2 + CollapseCasualties1 > _floors[i].FloorPopulation)
                    {
                        CollapseCasualties2 = _floors[i].FloorPopulation - CollapseCasualties1;
                    }

                    // The draws are stored on each floor as well. The class fields below end up
                    // holding only the last floor's draws.
                    _floors[i].CollapseInjuries = CollapseCasualties2;
                    _floors[i].CollapseDeaths = CollapseCasualties1;
                    _floors[i].CollapseDeathRateBetaRand = CollapseDeathRateBetaRand;
                    _floors[i].CollapseInjuryRateBetaRand = CollapseInjuryRateBetaRand;
                }
            }
        }

        public double CollapseDeathRateBetaRand;
        public double CollapseInjuryRateBetaRand;

        /// <summary>
        /// Collapse takes precedence: a collapsed realization never counts as a residual-drift
        /// failure. With drift disabled and no collapse, the flag keeps its current value.
        /// </summary>
        public void CalculateResidualDrift()
        {
            if (IsCollapsed)
            {
                _residualDriftFail = false;
            }
            else if (_useResidualDrift)
            {
                // Probability of failure at this realization's residual drift, from the building's
                // drift median and dispersion. Failure occurs when the stored draw is at or below
                // it.
                double Prob = PactNet.Shared.Globals.SingleLogNormCalculation(_residualDriftEDP, _residualDriftMedian, _residualDriftDisp);
                if (_residualDriftRand <= Prob)
                {
                    _residualDriftFail = true;
                }
                else
                {
                    _residualDriftFail = false;
                }
            }
        }
        /// <summary>
        /// Returns repair cost, optionally limited to floor numbers, direction indexes and
        /// performance-group names. When collapsed or failed by residual drift, only an unfiltered
        /// query, or a group filter naming "Collapse" or "Residual Drift", gets the replacement
        /// value; any other filter gets 0.
        /// </summary>
        public double GetTotalCost(int[] TheFloors, int[] TheDirections, String[] ThePGs)
        {
            double TotalCost = 0;
            if (IsCollapsed)
            {
                // Any floor or direction filter, or a group filter without "Collapse", returns 0,
                // because a collapse cost belongs to no single floor, direction or group.
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Collapse")))
                {
                    return 0;
                }
                else
                {
                    return _collapseCost;
                }
            }
            else if (this._residualDriftFail)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Residual Drift")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementCost;
                }
            }
            // A null or empty floor filter means every floor. The direction and group filters are
            // still passed down to each floor.
            if (TheFloors == null || TheFloors.Count() == 0)
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    TotalCost = TotalCost + FloorResult.GetTotalCost(TheDirections, ThePGs);
                }
                // Multipliers apply to the summed floor costs only, never to the collapse or
                // residual-drift replacement returns above.
                TotalCost = TotalCost * DateMultiplier * RegionMultiplier;
                // Example: a replacement cost of 1,000,000 and a threshold of 0.4 with a scaled
                // sum of 495,000 exceeds 400,000, so 1,000,000 is returned. A zero replacement
                // cost turns the cap off.
                if (BuildingReplacementCost > 0 && TotalCost > BuildingReplacementCost * this.PercentLossThreshold)
                {
                    TotalCost = BuildingReplacementCost;
                }
            }
            else
            {
                // The floor-filtered branch sums only the listed floors and applies no replacement
                // cap.
                foreach (clsResultFloor FloorResult in Floors)
                {
                    if (TheFloors.Contains(FloorResult.FloorNum))
                    {
                        TotalCost = FloorResult.GetTotalCost(TheDirections, ThePGs) + TotalCost;
                    }
                }
                // Multipliers are applied here too, after summing only the selected floors.
                TotalCost = TotalCost * DateMultiplier * RegionMultiplier;
            }
            return TotalCost;
        }
        /// <summary>
        /// Returns repair time with the same filter rules as GetTotalCost. Serial mode adds floor
        /// times; parallel mode takes the longest floor. For floor times of 10, 20 and 5, serial
        /// gives 35 and parallel gives 20. Every branch that reaches the end is capped at
        /// BuildingReplacementTime.
        /// </summary>
        public double GetTotalTime(int[] TheFloors, int[] TheDirections, String[] ThePGs, bool IsSerial)
        {
            double TotalTime = 0;
            // Collapse and residual-drift failure both return the full replacement time for
            // unfiltered queries and 0 for filtered ones.
            if (IsCollapsed)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Collapse")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementTime;
                }
            }
            else if (this.ResidualDriftFail)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Residual Drift")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementTime;
                }
            }
            else if (TheFloors == null || TheFloors.Count() == 0)
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    // In parallel mode FloorResult.GetTotalTime is called twice per floor, once to
                    // compare and once to assign.
                    if (IsSerial)
                    {
                        TotalTime = TotalTime + FloorResult.GetTotalTime(TheDirections, ThePGs);
                    }
                    else if (FloorResult.GetTotalTime(TheDirections, ThePGs) > TotalTime)
                    {
                        TotalTime = FloorResult.GetTotalTime(TheDirections, ThePGs);
                    }
                }
            }
            else
            {
                // A floor filter is only accepted in serial mode; parallel mode with a floor list
                // throws ArgumentException.
                if (!IsSerial)
                {
                    throw new ArgumentException("You can not have parallel and look floor by floor");
                }
                foreach (clsResultFloor FloorResult in Floors)
                {
                    if (TheFloors.Contains(FloorResult.FloorNum))
                    {
                        TotalTime = FloorResult.GetTotalTime(TheDirections, ThePGs) + TotalTime;
                    }
                }
            }
            // Example: a serial total of 35 with a replacement time of 30 returns 30.
            if (TotalTime > BuildingReplacementTime)
            {
                TotalTime = BuildingReplacementTime;
            }
            return TotalTime;
        }

        /// <summary>
        /// Embodied energy, using the same collapse and residual-drift filter rules as
        /// GetTotalCost, but with no multipliers and no replacement cap on the floor sums.
        /// </summary>
        public double GetTotalEEnergy(int[] TheFloors, int[] TheDirections, String[] ThePGs)
        {
            double TotalEnergy = 0;
            if (IsCollapsed)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Collapse")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementEnergy;
                }
            }
            else if (_residualDriftFail)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Residual Drift")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementEnergy;
                }
            }
            // A null or empty floor filter sums every floor; otherwise only floors whose FloorNum
            // is listed are summed.
            if (TheFloors == null || TheFloors.Count() == 0)
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    TotalEnergy = TotalEnergy + FloorResult.GetTotalEEnergy(TheDirections, ThePGs);
                }
            }
            else
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    if (TheFloors.Contains(FloorResult.FloorNum))
                    {
                        TotalEnergy = FloorResult.GetTotalEEnergy(TheDirections, ThePGs) + TotalEnergy;
                    }
                }
            }
            return TotalEnergy;
        }

        /// <summary>
        /// Embodied carbon, following the same rules as GetTotalEEnergy with the carbon replacement
        /// value.
        /// </summary>
        public double GetTotalECarbon(int[] TheFloors, int[] TheDirections, String[] ThePGs)
        {
            double TotalCarbon = 0;
            if (IsCollapsed)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Collapse")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementCarbon;
                }
            }
            else if (_residualDriftFail)
            {
                if ((TheFloors != null && TheFloors.Count() > 0) ||
                    (TheDirections != null && TheDirections.Count() > 0) ||
                    (ThePGs != null && ThePGs.Count() > 0 && !ThePGs.Contains("Residual Drift")))
                {
                    return 0;
                }
                else
                {
                    return BuildingReplacementCarbon;
                }
            }

            if (TheFloors == null || TheFloors.Count() == 0)
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    TotalCarbon = TotalCarbon + FloorResult.GetTotalECarbon(TheDirections, ThePGs);
                }
            }
            else
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    if (TheFloors.Contains(FloorResult.FloorNum))
                    {
                        TotalCarbon = FloorResult.GetTotalECarbon(TheDirections, ThePGs) + TotalCarbon;
                    }
                }
            }
            return TotalCarbon;
        }

        /// <summary>
        /// Unlike cost and time, there is no collapse or drift override here: deaths are always
        /// summed from the floors, with the floor filter chosen as in the other totals.
        /// </summary>
        public double GetTotalDeaths(int[] TheFloors, int[] TheDirections, String[] ThePGs)
        {
            double TotalDeaths = 0;
            if (TheFloors == null || TheFloors.Count() == 0)
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    TotalDeaths = TotalDeaths + FloorResult.GetTotalDeaths(TheDirections, ThePGs);
                }
            }
            else
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    if (TheFloors.Contains(FloorResult.FloorNum))
                    {
                        TotalDeaths = TotalDeaths + FloorResult.GetTotalDeaths(TheDirections, ThePGs);
                    }
                }
            }
            return TotalDeaths;
        }
        /// <summary>
        /// Mirrors GetTotalDeaths for injuries, summing the floors' values under the same floor,
        /// direction and group filters.
        /// </summary>
        public double GetTotalInjuries(int[] TheFloors, int[] TheDirections, String[] ThePGs)
        {
            double TotalInjuries = 0;
            if (TheFloors == null || TheFloors.Count() == 0)
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    TotalInjuries = TotalInjuries + FloorResult.GetTotalInjuries(TheDirections, ThePGs);
                }
            }
            else
            {
                foreach (clsResultFloor FloorResult in Floors)
                {
                    if (TheFloors.Contains(FloorResult.FloorNum))
                    {
                        TotalInjuries = TotalInjuries + FloorResult.GetTotalInjuries(TheDirections, ThePGs);
                    }
                }
            }
            return TotalInjuries;
        }
        /// <summary>
        /// Union merges each floor's list into the running one, so an item appearing on several
        /// floors is listed once.
        /// </summary>
        public List<string> GetLongLeadItems
        {
            get
            {
                List<string> AllItems = new List<string>();
                foreach (clsResultFloor tempFloor in this.Floors)
                {
                    AllItems = AllItems.Union(tempFloor.GetLongLeadItems).ToList();
                }
                return AllItems;
            }
        }
        /// <summary>
        /// Merges every floor's red-tag quantities into one total per red-tag item, then adds each
        /// total to its fragility's damage-state count. Items merge only when the dictionary treats
        /// their keys as equal.
        /// </summary>
        private void FindQuantitiesInEachDamageState()
        {
            string FragID;
            string DSID;
            Dictionary<clsResultRedTagItem, double> AllRedTags = new Dictionary<clsResultRedTagItem, double>();
            foreach (var tempFloor in this.Floors)
            {
                var tempRedTag = tempFloor.GetRedTagList;
                foreach (var tempRedTagItem in tempRedTag.Keys)
                {
                    if (!AllRedTags.ContainsKey(tempRedTagItem))
                    {
                        AllRedTags.Add(tempRedTagItem, 0);
                    }
                    AllRedTags[tempRedTagItem] = AllRedTags[tempRedTagItem] + tempRedTag[tempRedTagItem];
                }
            }
            // Each red-tag item's FragID must be a key in AllFrags, or the lookup throws.
            foreach (var tempRedTag in AllRedTags.Keys)
            {
                FragID = tempRedTag.FragID;
                DSID = tempRedTag.DamageStateID;
                this.AllFrags[FragID].IncrementDamageState(FragID, DSID, AllRedTags[tempRedTag]);
            }
        }
        public double ResidualDriftEDP
        {
            get
            {
                return this._residualDriftEDP;
            }
        }
        public bool ResidualDriftFail
        {
            get
            {
                return this._residualDriftFail;
            }
        }
        /// <summary>
        /// True when any item is red-tagged, or the building collapsed or failed by residual drift.
        /// </summary>
        public bool IsRedTagged()
        {
            if (this.GetRedTaggedItems().Count() > 0)
                return true;
            if (IsCollapsed)
                return true;
            if (_residualDriftFail)
                return true;
            return false;
        }
        /// <summary>
        /// A collapsed realization yields only "Collapse". Otherwise it lists "Residual Drift"
        /// first when that failed, followed by the ID of each fragility marked red-tagged.
        /// </summary>
        public List<string> GetRedTaggedItems()
        {
            List<string> RedTaggedItems = new List<string>();
            if (IsCollapsed)
            {
                RedTaggedItems.Add("Collapse");
            }
            else
            {
                if (_residualDriftFail)
                {
                    RedTaggedItems.Add("Residual Drift");
                }
                foreach (String FragID in _allFrags.Keys)
                {
                    if (_allFrags[FragID].IsRedTagged)
                    {
                        RedTaggedItems.Add(FragID);
                    }
                }
            }
            return RedTaggedItems;
        }
        public double GetSAT1Final()
        {
            return this._saT1Final;
        }
        /// <summary>
        /// Rebuilds a saved realization from XML plus the project. Stored draws, flags and results
        /// come from the element; collapse fragility values, SA mean and beta, replacement values
        /// and NumFloors come from the project. The generator is not restored.
        /// </summary>
        public void InputXML(XElement Realization, clsProject OriginalProject)
        {
            clsBuilding OriginalBuilding = OriginalProject.Building;
            // The analysis number is read first because the run lookup just below depends on it.
            this._analysisNum = (int)SSXML.ReadXML(Realization, "AnalysisNum", 0, typeof(int));
            this._realizationNum = (int)SSXML.ReadXML(Realization, "RealizationNum", 0, typeof(int));
            var Run = OriginalProject.AllRuns.AllRuns[_analysisNum];
            this._floors = new SortableBindingList<clsResultFloor>();
            clsResultFloor NewFloor;
            foreach (var Floor in Realization.Elements("Floor"))
            {
                NewFloor = new clsResultFloor();
                NewFloor.InputXML(Floor, OriginalBuilding);
                this._floors.Add(NewFloor);
            }
            // Stored with DateTime.ToString in OutputXML and read back here; a missing element
            // gives the default DateTime.
            this._realizationTime = (DateTime)SSXML.ReadXML(Realization, "RealizationTime", new DateTime(), typeof(DateTime));
            this._allFrags = new Dictionary<string, clsResultRealFrag>();
            clsResultRealFrag NewRealFrag;
            foreach (var FragResult in Realization.Elements("RealFragility"))
            {
                NewRealFrag = new clsResultRealFrag(FragResult);
                this._allFrags.Add(NewRealFrag.FragilityID, NewRealFrag);
            }
            // Both population sections are optional. When one is absent, the matching dictionary
            // keeps whatever it held before.
            if (Realization.Elements("PopulationModelRands").Any())
            {
                var PopulationModelRand = Realization.Elements("PopulationModelRands").First();
                PopulationModelRands = new Dictionary<string, double>();
                foreach (var tempPopRand in PopulationModelRand.Elements("Pop"))
                {
                    string Name = (string)SSXML.ReadXML(tempPopRand, "Name", "", typeof(string));
                    double Value = (double)SSXML.ReadXML(tempPopRand, "Value", "", typeof(double));
                    PopulationModelRands.Add(Name, Value);
                }
            }
            if (Realization.Elements("PopulationModel_PopPerSF").Any())
            {
                var PopulationModelRand = Realization.Elements("PopulationModel_PopPerSF").First();
                PopulationModel_PopPerSF = new Dictionary<string, double>();
                foreach (var tempPopRand in PopulationModelRand.Elements("Pop"))
                {
                    string Name = (string)SSXML.ReadXML(tempPopRand, "Name", "", typeof(string));
                    double Value = (double)SSXML.ReadXML(tempPopRand, "Value", "", typeof(double));
                    PopulationModel_PopPerSF.Add(Name, Value);
                }
            }
            this._collapseModes = OriginalBuilding.CollapseModes;
            this.BuildingReplacementTime = OriginalProject.Building.ReplacementTime;
            this.BuildingReplacementCost = OriginalProject.Building.ReplacementCost;
            this.BuildingReplacementEnergy = OriginalProject.Building.ReplacementEnergy;
            this.BuildingReplacementCarbon = OriginalProject.Building.ReplacementCarbon;
            this.BuildingCoreAndShellReplacementCost = OriginalProject.Building.CoreReplacementCost;
            this.PercentLossThreshold = OriginalProject.Building.PercentLossThreshold;
            this.NumFloors = OriginalProject.Building.NumFloors;  //floors includes stories and roof
            this._collapseFragilityMedian = OriginalBuilding.CollapseModes.Median;
            this._collapseFragilityBeta = OriginalBuilding.CollapseModes.Beta;
            this._saT1Mean = Run.SA;
            this._saT1Beta = Run.SABeta;
            // The SA median is recomputed here from the project's mean and beta; it is not read
            // from the XML.
            this._saT1Median = Globals.ConvertMeanToMedian(_saT1Mean, _saT1Beta);
            this._saT1Rand = (double)SSXML.ReadXML(Realization, "SaT1Rand", 0.0, typeof(double));
            this._saT1Final = (double)SSXML.ReadXML(Realization, "SaT1Final", 0.0, typeof(double));
            this._collapseRand = (double)SSXML.ReadXML(Realization, "CollapseRand", 0.0, typeof(double));
            this._collapseEDPPercent = (double)SSXML.ReadXML(Realization, "CollapseEDPPercent", 0.0, typeof(double));
            this._collapseModeRand = (double)SSXML.ReadXML(Realization, "CollapseModeRand", 0.0, typeof(double));
            this._collapseCost = (double)SSXML.ReadXML(Realization, "CollapseCost", 0.0, typeof(double));
            this._timeRand = (double)SSXML.ReadXML(Realization, "TimeRand", 0.0, typeof(double));
            // Written to the backing field so the setter does not push the flag to the floors just
            // loaded.
            this._isCollapsed = (bool)SSXML.ReadXML(Realization, "IsCollapsed", false, typeof(bool));
            this.CollapseMode = (int)SSXML.ReadXML(Realization, "CollapseMode", 0, typeof(int));
            this._useResidualDrift = (bool)SSXML.ReadXML(Realization, "UseResidualDrift", false, typeof(bool));
            this._residualDriftMedian = (double)SSXML.ReadXML(Realization, "ResidualDriftMedian", 0.0, typeof(double));
            this._residualDriftDisp = (double)SSXML.ReadXML(Realization, "ResidualDriftDisp", 0.0, typeof(double));
            this._residualDriftRand = (double)SSXML.ReadXML(Realization, "ResidualDriftRand", 0.0, typeof(double));
            this._residualDriftEDP = (double)SSXML.ReadXML(Realization, "ResidualDriftEDP", 0.0, typeof(double));
            this._residualDriftFail = (bool)SSXML.ReadXML(Realization, "ResidualDriftFail", false, typeof(bool));
            // A missing multiplier element defaults to 1, leaving costs unscaled.
            this.RegionMultiplier = (double)SSXML.ReadXML(Realization, "RegionMultiplier", 1, typeof(double));
            this.DateMultiplier = (double)SSXML.ReadXML(Realization, "DateMultiplier", 1, typeof(double));
            // Runs last, after the floors and fragility records are loaded, because it copies the
            // loaded fragility totals onto each performance group.
            PushActualQuantitiesDamaged();
        }
        /// <summary>
        /// Writes the realization as a Realization element with child elements named to match what
        /// InputXML reads. Values InputXML takes from the project, such as collapse fragility
        /// median and beta, SA mean and beta, and NumFloors, are not written.
        /// </summary>
        public XElement OutputXML()
        {
            // Floors and fragility records are added through LINQ queries, so each adds its own
            // child elements in list and dictionary order.
            XElement Realization = new XElement("Realization",
                                       new XElement("AnalysisNum", this._analysisNum),
                                       new XElement("RealizationNum", this._realizationNum),
                                       from TempResultFloor in this._floors
                                       select TempResultFloor.OutputXML(),
                                       new XElement("RealizationTime", this._realizationTime.ToString()),
                                       from TempFrag in this._allFrags.Values
                                       select TempFrag.OutputXML(),

                                        new XElement("SaT1Rand", this._saT1Rand),
                                       new XElement("SaT1Final", this._saT1Final),
                                       new XElement("CollapseRand", this._collapseRand),
                                       new XElement("CollapseEDPPercent", this._collapseEDPPercent),
                                       new XElement("CollapseModeRand", this._collapseModeRand),
                                       new XElement("CollapseCost", this._collapseCost),
                                       new XElement("TimeRand", this._timeRand),
                                       new XElement("IsCollapsed", this._isCollapsed),
                                       new XElement("CollapseMode", this.CollapseMode),

                                       new XElement("ResidualDriftMedian", this._residualDriftMedian),
                                       new XElement("ResidualDriftDisp", this._residualDriftDisp),
                                       new XElement("ResidualDriftRand", this._residualDriftRand),
                                       new XElement("ResidualDriftEDP", this._residualDriftEDP),
                                       new XElement("UseResidualDrift", this._useResidualDrift),
                                       new XElement("ResidualDriftFail", this._residualDriftFail),

                                       new XElement("RegionMultiplier", this.RegionMultiplier),
                                       new XElement("DateMultiplier", this.DateMultiplier),

                                       new XElement("PopulationModelRands", from EachPopName in this.PopulationModelRands.Keys
                                                                            select
                                           new XElement("Pop",
                                                        new XElement("Name", EachPopName),
                                                        new XElement("Value", this.PopulationModelRands[EachPopName]))),
                                       new XElement("PopulationModel_PopPerSF", from EachPopName in this.PopulationModel_PopPerSF.Keys
                                                                                select
                                           new XElement("Pop",
                                                        new XElement("Name", EachPopName),
                                                        new XElement("Value", this.PopulationModel_PopPerSF[EachPopName])))
                                       );
            return Realization;
        }


        #endregion Public
    }
}
