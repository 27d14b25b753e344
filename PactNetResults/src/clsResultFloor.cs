/*
 * Holds one floor's results: a list of direction results, per-group floor area and head count, and
 * collapse outcomes. CreateResultTree builds three directions for a new realization, while
 * InputXML rebuilds them from XML and takes the floor factors from the matching building floor;
 * OutputXML writes the floor back. The totals either sum every direction or only the listed
 * direction numbers. Cost, EEnergy and ECarbon are then scaled by _costFactor, and time is divided
 * by _pMax times floor area. Deaths and injuries turn affected areas into people per population
 * group, a collapsed floor overrides them, and injuries are cut so that deaths plus injuries stay
 * within the floor population.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml; using System.Xml.Linq;
using System.Globalization;
using PactNet.BuildingProject;
using DalvoVel;

namespace PactNet.Results
{
    [Serializable()]
    public class clsResultFloor
    {
        private int _floorNum;
        /// <summary>
        /// Set by CreateResultTree and handed on to every direction it creates; InputXML leaves it
        /// untouched.
        /// </summary>
        private SSRandom RandomObject;
        private double _floorAreaFeet;
        /// <summary>
        /// Area per population group, keyed like PopulationPeople; GetTotalDeaths and
        /// GetTotalInjuries read PopulationPeople[key] for every key here, so both dictionaries
        /// must hold the same keys.
        /// </summary>
        public Dictionary<string, double> PopulationAreas;
        public Dictionary<string, double> PopulationPeople;
        public bool IsCollapsed;
        private double _collapseDeathRateBetaRand;
        private double _collapseInjuryRateBetaRand;
        /// <summary>
        /// Written by GetTotalInjuries when it cuts injuries and reset by
        /// DeathsAndInjuriesAdjusted; it is excluded from serialization, so it is only meaningful
        /// right after a call.
        /// </summary>
        [NonSerialized]
        private bool _injuriesAdjusted;

        #region "Properties"

        private SortableBindingList<clsResultDirection> _directions = new SortableBindingList<clsResultDirection>();
        public SortableBindingList<clsResultDirection> Directions
        {
            get
            {
                return _directions;
            }
            set
            {
                _directions = value;
            }
        }

        public double FloorPopulation
        {
            get
            {
                // Sums the head counts of all groups; it is 0 when PopulationPeople is null or
                // empty, e.g. groups of 20 and 10 give 30.
                double TotalPop = default(double);
                if (PopulationPeople == null)
                    return 0;

                foreach (string key in PopulationPeople.Keys)
                {
                    TotalPop += PopulationPeople[key];
                }
                return TotalPop;
            }
        }

        #region "Collapse Properties"

        private double _collapseDeaths;
        private double _collapseInjuries;
        private double _collapseProb;
        /// <summary>
        /// Product of the floor's height, hazmat and occupancy factors when loaded by InputXML;
        /// cost, EEnergy and ECarbon totals are multiplied by it, so a value of 0 makes them 0.
        /// </summary>
        private double _costFactor;

        public double CollapseProb
        {
            get
            {
                return _collapseProb;
            }
            set
            {
                _collapseProb = value;
            }
        }

        public double CollapseDeaths
        {
            get
            {
                return _collapseDeaths;
            }
            set
            {
                _collapseDeaths = value;
            }
        }

        public double CollapseInjuries
        {
            get
            {
                return _collapseInjuries;
            }
            set
            {
                _collapseInjuries = value;
            }
        }

        public double CollapseDeathRateBetaRand
        {
            get { return _collapseDeathRateBetaRand; }
            set { _collapseDeathRateBetaRand = value; }
        }

        public double CollapseInjuryRateBetaRand
        {
            get { return _collapseInjuryRateBetaRand; }
            set { _collapseInjuryRateBetaRand = value; }
        }

        #endregion

        /// <summary>
        /// Taken from the building's MaxWorkersPerSF in InputXML; together with _floorAreaFeet it
        /// forms the divisor in GetTotalTime.
        /// </summary>
        private double _pMax;

        public double PMax
        {
            get
            {
                return _pMax;
            }
            set
            {
                if ((value != _pMax))
                {
                    _pMax = value;
                }
            }
        }

        public double FloorAreaFeet
        {
            get
            {
                return _floorAreaFeet;
            }
            set
            {
                if ((value != _floorAreaFeet))
                {
                    _floorAreaFeet = value;
                }
            }
        }


        public double CostFactor
        {
            get { return _costFactor; }
            set { _costFactor = value; }
        }

        public int FloorNum
        {
            get
            {
                return _floorNum;
            }
            set
            {
                if ((value != _floorNum))
                {
                    _floorNum = value;
                }
            }
        }
        #endregion

        public void Calculate()
        {
            // Delegates to each direction in list order; the floor itself computes nothing here.
            foreach (clsResultDirection Direction in this.Directions)
            {
                Direction.Calculate();
            }
        }

        #region "EDP Results Related"

        public void CreateResultTree(clsProject MasterProject, Dictionary<string, clsResultRealizationEDPCollection> EDPInfo, SSRandom NewRandomObject)
        {
            clsResultDirection TempObject;
            int i;
            // Kept so the same random object reaches each of the three directions.
            RandomObject = NewRandomObject;

            //'Create all of the directions from 0-Max, passing the EDP information
            for (i = 0; (i <= 2); i++)
            {
                // i takes 0, 1 and 2, so exactly three directions are appended; Directions is not
                // cleared first, so a second call adds three more.
                TempObject = new clsResultDirection();
                TempObject.DirectionNum = i;
                // FloorNum is copied before the direction builds its own tree, so the floor number
                // must already be set when this method runs.
                TempObject.FloorNum = this.FloorNum;
                TempObject.CreateResultTree(MasterProject, EDPInfo, RandomObject);
                this.Directions.Add(TempObject);
            }
        }

        #endregion

        #region "Re-totaling Methods"

        public double GetTotalCost(int[] TheDirections, string[] ThePGs)
        {
            double TCost = default(double);

            // A null or empty direction array means all directions; ThePGs is passed to each
            // direction unchanged, e.g. direction totals of 100 and 50 with a cost factor of 1.2
            // give 180.
            if (TheDirections == null || TheDirections.Count() == 0)
            {
                foreach (clsResultDirection dir in _directions)
                {
                    TCost += dir.GetTotalCost(ThePGs);
                }
            }
            else
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    // Direction numbers not present in the floor are simply never matched, so an
                    // array that lists only such numbers gives 0.
                    if (TheDirections.Contains(Dir.DirectionNum))
                        TCost = Dir.GetTotalCost(ThePGs) + TCost;
                }
            }
            TCost *= _costFactor;

            return TCost;
        }

        public double GetTotalTime(IEnumerable<int> TheDirections = null, IEnumerable<string> ThePGs = null)
        {
            double TTime = default(double);
            double TFactor = default(double);
            if (TheDirections == null || TheDirections.Count() == 0)
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    TTime += Dir.GetTotalTime(ThePGs);
                }
            }
            else
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    if (TheDirections.Contains(Dir.DirectionNum))
                        TTime = Dir.GetTotalTime(ThePGs) + TTime;
                }
            }
            // The summed time is divided by the worker capacity of the floor, e.g. 400 with _pMax
            // 0.002 and 10000 square feet gives 400 / 20 = 20.
            TFactor = TTime / (_pMax * _floorAreaFeet);

            // 0/0, such as no time on a floor with no capacity, gives NaN and is reported as 0; a
            // positive total over a zero divisor is not caught here and yields infinity.
            if (double.IsNaN(TFactor))
                TFactor = 0;

            return TFactor;
        }

        /// <summary>
        /// Follows GetTotalCost step for step, summing each direction's EEnergy and scaling the
        /// result by _costFactor.
        /// </summary>
        public double GetTotalEEnergy(int[] TheDirections, string[] ThePGs)
        {
            double TEEnergy = default(double);

            if (TheDirections == null || TheDirections.Count() == 0)
            {
                foreach (clsResultDirection dir in _directions)
                {
                    TEEnergy += dir.GetTotalEEnergy(ThePGs);
                }
            }
            else
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    if (TheDirections.Contains(Dir.DirectionNum))
                        TEEnergy = Dir.GetTotalEEnergy(ThePGs) + TEEnergy;
                }
            }
            TEEnergy *= _costFactor;

            return TEEnergy;
        }

        /// <summary>
        /// Follows GetTotalCost step for step with ECarbon; the local is named TEEnergy but holds
        /// the ECarbon sum.
        /// </summary>
        public double GetTotalECarbon(int[] TheDirections, string[] ThePGs)
        {
            double TEEnergy = default(double);

            if (TheDirections == null || TheDirections.Count() == 0)
            {
                foreach (clsResultDirection dir in _directions)
                {
                    TEEnergy += dir.GetTotalECarbon(ThePGs);
                }
            }
            else
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    if (TheDirections.Contains(Dir.DirectionNum))
                        TEEnergy = Dir.GetTotalECarbon(ThePGs) + TEEnergy;
                }
            }
            TEEnergy *= _costFactor;

            return TEEnergy;
        }

        public double GetTotalDeaths(IEnumerable<int> TheDirections = null, IEnumerable<string> ThePGs = null)
        {
            double TDeaths = default(double);
            Dictionary<string, double> GroupDictionary;
            Dictionary<string, double> DeathAreas = new Dictionary<string, double>();

            // A collapsed floor ignores the directions entirely: it reports CollapseDeaths when
            // ThePGs is null or contains "Collapse", and 0 for any other group filter.
            if (IsCollapsed)
            {
                if (ThePGs == null || ThePGs.Contains("Collapse"))
                {
                    return CollapseDeaths;
                }
                else
                {
                    return 0;
                }
            }

            if (TheDirections == null || TheDirections.Count() == 0)
            {
                foreach (clsResultDirection dir in _directions)
                {
                    // Each direction returns affected area per population group; these are merged
                    // by key across the selected directions before being turned into people.
                    GroupDictionary = dir.GetTotalDeathAreas(ThePGs);

                    foreach (string key in GroupDictionary.Keys)
                    {
                        if (DeathAreas.ContainsKey(key))
                            DeathAreas[key] += GroupDictionary[key];
                        else
                            DeathAreas.Add(key, GroupDictionary[key]);
                    }
                }
            }
            else
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    if (TheDirections.Contains(Dir.DirectionNum))
                    {
                        GroupDictionary = Dir.GetTotalDeathAreas(ThePGs);

                        foreach (string key in GroupDictionary.Keys)
                        {
                            if (DeathAreas.ContainsKey(key))
                                DeathAreas[key] += GroupDictionary[key];
                            else
                                DeathAreas.Add(key, GroupDictionary[key]);
                        }
                    }
                }
            }

            TDeaths = 0;
            // Checked only after the direction areas are gathered; with no population data the
            // result is 0 whatever the damage.
            if (PopulationAreas == null)
                return 0;

            // Groups that appear only in DeathAreas have no population entry and are dropped.
            foreach (string key in PopulationAreas.Keys)
            {
                //'Get the amount affected
                double affected = DeathAreas.ContainsKey(key) ? DeathAreas[key] : 0;
                // The affected share is capped at the whole group, e.g. 250 of 1000 square feet
                // with 20 people gives 0.25 × 20 = 5 deaths, while 1500 of 1000 gives all 20.
                double percentAffected = Math.Min(affected / PopulationAreas[key], 1);
                TDeaths += percentAffected * PopulationPeople[key];
            }
            return TDeaths;
        }

        public double GetTotalInjuries(IEnumerable<int> TheDirections = null, IEnumerable<string> ThePGs = null)
        {
            double TInjuries = default(double);

            Dictionary<string, double> GroupDictionary;
            Dictionary<string, double> InjuryAreas = new Dictionary<string, double>();

            // Collapsed floors return CollapseInjuries before the cap below, so _injuriesAdjusted
            // is not touched on this path.
            if (IsCollapsed)
            {
                if (ThePGs == null || ThePGs.Contains("Collapse"))
                {
                    return CollapseInjuries;
                }
                else
                {
                    return 0;
                }
            }

            if (TheDirections == null || TheDirections.Count() == 0)
            {
                foreach (clsResultDirection dir in _directions)
                {
                    // Merged by group key exactly as death areas are in GetTotalDeaths.
                    GroupDictionary = dir.GetTotalInjuryAreas(ThePGs);

                    foreach (string key in GroupDictionary.Keys)
                    {
                        if (InjuryAreas.ContainsKey(key))
                            InjuryAreas[key] += GroupDictionary[key];
                        else
                            InjuryAreas.Add(key, GroupDictionary[key]);
                    }
                }
            }
            else
            {
                foreach (clsResultDirection Dir in _directions)
                {
                    if (TheDirections.Contains(Dir.DirectionNum))
                    {
                        GroupDictionary = Dir.GetTotalInjuryAreas(ThePGs);

                        foreach (string key in GroupDictionary.Keys)
                        {
                            if (InjuryAreas.ContainsKey(key))
                                InjuryAreas[key] += GroupDictionary[key];
                            else
                                InjuryAreas.Add(key, GroupDictionary[key]);
                        }
                    }
                }
            }

            TInjuries = 0;
            if (PopulationAreas == null)
                return 0;

            foreach (string key in PopulationAreas.Keys)
            {
                //'Get the amount affected
                double affected = InjuryAreas.ContainsKey(key) ? InjuryAreas[key] : 0;
                // Same cap as for deaths: no group can lose more than its own head count.
                double percentAffected = Math.Min(affected / PopulationAreas[key], 1);
                TInjuries += percentAffected * PopulationPeople[key];
            }

            // Deaths and injuries together never exceed the floor population
            double deaths = GetTotalDeaths(TheDirections, ThePGs);
            // Deaths are recomputed with the same direction and group filters so both counts cover
            // the same damage.
            _injuriesAdjusted = (deaths + TInjuries) > FloorPopulation;
            if (_injuriesAdjusted)
            {
                // Example: a population of 30 with 12 deaths and 25 injuries is cut to 18
                // injuries; because per-group deaths never exceed the head count, the result here
                // is not negative.
                TInjuries = FloorPopulation - deaths;
            }
            return TInjuries;
        }

        /// <summary>
        /// Checks the deaths and injuries to see if an adjustment will be made for the double counting
        /// </summary>
        public bool DeathsAndInjuriesAdjusted
        {
            get
            {
                // The flag is cleared before GetTotalInjuries, which sets it only when it actually
                // cuts injuries for a floor that is not collapsed.
                _injuriesAdjusted = false;
                double injuries = this.GetTotalInjuries();
                // For a collapsed floor the flag stays false, so the second test compares
                // CollapseDeaths plus CollapseInjuries with the population; deaths are aggregated
                // twice here, once inside GetTotalInjuries and once directly.
                if (_injuriesAdjusted || (this.GetTotalDeaths() + injuries) > this.FloorPopulation)
                {
                    return true;
                }
                return false;
            }
        }

        public List<string> GetLongLeadItems
        {
            get
            {
                List<string> TheList = new List<string>();
                foreach (clsResultDirection Dir in _directions)
                {
                    // Union drops names repeated across directions and keeps the order in which
                    // they are first seen.
                    TheList = TheList.Union(Dir.GetLongLeadItems).ToList();
                }
                return TheList;
            }
        }

        public Dictionary<clsResultRedTagItem, double> GetRedTagList
        {
            get
            {
                // Values for the same red tag item are added across directions, using the
                // dictionary's key comparison for clsResultRedTagItem.
                Dictionary<clsResultRedTagItem, double> TheList = new Dictionary<clsResultRedTagItem, double>();
                Dictionary<clsResultRedTagItem, double> TheTemp;

                foreach (clsResultDirection Dir in _directions)
                {
                    TheTemp = Dir.GetRedTagList;
                    foreach (clsResultRedTagItem key in TheTemp.Keys)
                    {
                        if (!(TheList.ContainsKey(key)))
                            TheList.Add(key, 0);
                        TheList[key] = TheList[key] + TheTemp[key];
                    }
                }

                return TheList;
            }
        }

        #endregion

        #region "Saving Methods"

        public void InputXML(XElement FloorNode, clsBuilding OriginalBuilding)
        {
            clsBuildingFloor OriginalFloor;
            clsResultDirection TempObject;

            // FloorNum is read first because it selects the building floor from which the area,
            // workers per square foot and factors are taken.
            _floorNum = (int)SSXML.ReadXML(FloorNode, "FloorNum", 0, typeof(int));

            OriginalFloor = OriginalBuilding.Floors[_floorNum];

            _pMax = OriginalBuilding.MaxWorkersPerSF;
            // The area is stored in square feet, matching the name used in GetTotalTime.
            _floorAreaFeet = OriginalFloor.Area.getValueAs("Square Foot");
            _costFactor = OriginalFloor.HeightFactor * OriginalFloor.HazmatFactor * OriginalFloor.OccupancyFactor;

            IsCollapsed = (bool)SSXML.ReadXML(FloorNode, "IsCollapsed", false, typeof(bool));
            _collapseDeaths = (double)SSXML.ReadXML(FloorNode, "CollapseDeaths", 0.0, typeof(double));
            _collapseInjuries = (double)SSXML.ReadXML(FloorNode, "CollapseInjuries", 0.0, typeof(double));
            _collapseProb = (double)SSXML.ReadXML(FloorNode, "CollapseProb", 0.0, typeof(double));
            _collapseDeathRateBetaRand = (double)SSXML.ReadXML(FloorNode, "CollapseDeathRateBetaRand", 0.0, typeof(double));
            _collapseInjuryRateBetaRand = (double)SSXML.ReadXML(FloorNode, "CollapseInjuryRateBetaRand", 0.0, typeof(double));

            // Replaces the direction list rather than adding to it, and each direction is loaded
            // against the same original floor.
            _directions = new SortableBindingList<clsResultDirection>();
            foreach (XElement DirectionNode in FloorNode.Elements("Direction"))
            {
                TempObject = new clsResultDirection();
                TempObject.InputXML(DirectionNode, OriginalFloor);
                _directions.Add(TempObject);
            }

            PopulationAreas = new Dictionary<string, double>();
            PopulationPeople = new Dictionary<string, double>();

            string PopulationString = "";
            string[] PopulationText;
            // Without a PopulationInfo element both dictionaries stay empty rather than null, so
            // population-based totals come out 0.
            if (FloorNode.Elements("PopulationInfo").Any())
            {
                PopulationString = (string) SSXML.ReadXML(FloorNode, "PopulationInfo", null, typeof(string));
                if (!string.IsNullOrEmpty(PopulationString))
                {
                    // The text uses "," between fields and "|" between groups, so splitting on
                    // both yields a flat list of name, area and people triples, e.g.
                    // "Office,1000,20|" gives Office, 1000 and 20. A group name containing either
                    // separator would shift the triples, and a repeated name fails on Add.
                    PopulationText = PopulationString.Split(new[] {"|", ","},
                                                            StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < PopulationText.Count(); i += 3)
                    {
                        PopulationAreas.Add(PopulationText[i], double.Parse(PopulationText[i + 1], CultureInfo.InvariantCulture));
                        PopulationPeople.Add(PopulationText[i], double.Parse(PopulationText[i + 2], CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        public XElement OutputXML()
        {
            string PopulationInfo = "";
            if (PopulationAreas != null)
            {
                foreach (string key in PopulationAreas.Keys)
                {
                    // Writes the format InputXML parses; the trailing "|" leaves an empty entry
                    // that RemoveEmptyEntries discards, and the invariant culture matches the
                    // parse.
                    PopulationInfo = PopulationInfo + key + "," + PopulationAreas[key].ToString(CultureInfo.InvariantCulture) + "," + PopulationPeople[key].ToString(CultureInfo.InvariantCulture) + "|";
                }
            }

            // _pMax, floor area and _costFactor are not written; InputXML recomputes them from the
            // building. Element order differs from the read order, which is harmless because
            // InputXML reads by name.
            return new XElement("Floor",
                                new XElement("FloorNum", _floorNum),
                                from TempObject in _directions
                                           select TempObject.OutputXML(),
                                new XElement("PopulationInfo", PopulationInfo),
                                new XElement("IsCollapsed", IsCollapsed),
                                new XElement("CollapseDeaths", _collapseDeaths),
                                new XElement("CollapseInjuries", _collapseInjuries),
                                new XElement("CollapseDeathRateBetaRand", CollapseDeathRateBetaRand),
                                new XElement("CollapseInjuryRateBetaRand", CollapseInjuryRateBetaRand),
                                new XElement("CollapseProb", _collapseProb));

        }
        #endregion
    }
}
