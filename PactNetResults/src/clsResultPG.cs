/*
 * Holds the result of one performance group by splitting its quantity into item groups. The
 * constructor decides the split, Calculate runs each item group, and every total, count, casualty
 * area and red tag list is gathered from the item groups. OutputXML and InputXML write and read
 * the group's identity along with its item groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PactNet.BuildingProject;
using DalvoVel;

namespace PactNet.Results
{
    /// <summary>Results of one performance group in one floor and direction of a realization. A correlated group damages all its units together (one item group).
    /// An uncorrelated group counted in units of "each" throws the dice for each unit (one item group per unit, the remainder in the last one);
    /// other uncorrelated groups throw no dice per unit (NoDiceThrowing) and are one item group.</summary>
    [Serializable()]
    public class clsResultPG
    {
        /// <summary>
        /// Not serialized, so it is null after binary deserialization; the XML path restores it
        /// from the building direction.
        /// </summary>
        [NonSerialized()]
        private clsPerformanceGroup _performanceGroup;
        private string _fragilityID;
        private string _population;
        private string _eDPGroupName;
        /// <summary>
        /// Used only for writing and reading XML in this class.
        /// </summary>
        private double _EDP;
        private double _numUnits;
        private List<clsResultItemGroup> _itemGroups = new List<clsResultItemGroup>();

        public clsResultPG(clsPerformanceGroup PG, double EDP, SSRandom Rnd)
        {
            _performanceGroup = PG;
            _fragilityID = PG.FragilityID;
            _population = PG.PopulationModelName;
            _eDPGroupName = PG.EDPGroupName;
            _EDP = EDP;
            _numUnits = PG.Quantity;

            // Correlated groups, groups that throw no dice, and quantities of 1 or less become a
            // single item group holding every unit.
            if (PG.CorrelationBool || PG.NoDiceThrowing || _numUnits <= 1)
            {
                _itemGroups.Add(new clsResultItemGroup(PG, 1, EDP, Rnd, _numUnits));
            }
            else
            {
                // For example, 3.4 units give NumGroups 3: item groups 1 and 2 hold 1 unit each
                // and group 3 holds 3.4 - 2 = 1.4. Exactly 2.0 units give two groups of 1.
                int NumGroups = (int)Math.Floor(_numUnits);
                for (int i = 1; i <= NumGroups; i++)
                {
                    // Item groups are numbered from 1, and the last one takes the fraction so that
                    // the units still sum to the quantity.
                    _itemGroups.Add(new clsResultItemGroup(PG, i, EDP, Rnd, i < NumGroups ? 1 : _numUnits - (NumGroups - 1)));
                }
            }
        }

        public clsResultPG(XElement PGNode, clsBuildingDirection OriginalDirection)
        {
            InputXML(PGNode, OriginalDirection);
        }

        public string FragilityID
        {
            get { return _fragilityID; }
        }

        /// <summary>The population model name of this performance group</summary>
        public string Population
        {
            get { return _population; }
        }

        public string EDPGroupName
        {
            get { return _eDPGroupName; }
        }

        public double NumUnits
        {
            get { return _numUnits; }
        }

        public List<clsResultItemGroup> ItemGroups
        {
            get { return _itemGroups; }
        }

        public int NumUnitsDamaged
        {
            get { return _itemGroups.Sum(IG => IG.NumUnitsDamaged); }
        }

        /// <summary>
        /// Write-only; sets the same value on every item group.
        /// </summary>
        public double NumUnitsDamagedAcrossBuilding
        {
            set
            {
                foreach (clsResultItemGroup IG in _itemGroups)
                {
                    IG.NumUnitsDamagedAcrossBuilding = value;
                }
            }
        }

        public double TotalCost
        {
            get { return _itemGroups.Sum(IG => IG.TotalCost); }
        }

        public double TotalTime
        {
            get { return _itemGroups.Sum(IG => IG.TotalTime); }
        }

        public double TotalEEnergy
        {
            get { return _itemGroups.Sum(IG => IG.TotalEEnergy); }
        }

        public double TotalECarbon
        {
            get { return _itemGroups.Sum(IG => IG.TotalECarbon); }
        }

        /// <summary>Key: population model name; Value: the floor area affected by deaths</summary>
        public KeyValuePair<string, double> AllDeathArea
        {
            // Sums the item groups' death areas under this group's population model name.
            get { return new KeyValuePair<string, double>(_population, _itemGroups.Sum(IG => IG.AllDeathArea)); }
        }

        /// <summary>Key: population model name; Value: the floor area affected by injuries</summary>
        public KeyValuePair<string, double> AllInjuryArea
        {
            get { return new KeyValuePair<string, double>(_population, _itemGroups.Sum(IG => IG.AllInjuryArea)); }
        }

        public bool LongLeadFlag
        {
            // True if any item group has the long lead flag set.
            get { return _itemGroups.Any(IG => IG.LongLeadFlag); }
        }

        /// <summary>Key: fragility and damage state path ("ds/sub/"); Value: the number of units in it.</summary>
        public Dictionary<clsResultRedTagItem, double> GetRedTagList
        {
            get
            {
                Dictionary<clsResultRedTagItem, double> TheResult = new Dictionary<clsResultRedTagItem, double>();
                foreach (clsResultItemGroup IG in _itemGroups)
                {
                    foreach (KeyValuePair<string, double> DSPath in IG.GetRedTagList)
                    {
                        clsResultRedTagItem TheKey = new clsResultRedTagItem { FragID = _fragilityID, DamageStateID = DSPath.Key };
                        // Paths that recur across item groups add their unit counts into one
                        // entry; matching uses the key type's equality.
                        if (!TheResult.ContainsKey(TheKey))
                        {
                            TheResult.Add(TheKey, 0);
                        }
                        TheResult[TheKey] += DSPath.Value;
                    }
                }
                return TheResult;
            }
        }

        public void Calculate()
        {
            foreach (clsResultItemGroup IG in _itemGroups)
            {
                IG.Calculate();
            }
        }

        public void InputXML(XElement PGNode, clsBuildingDirection OriginalDirection)
        {
            _fragilityID = (string)SSXML.ReadXML(PGNode, "FragilityID", "", typeof(string));
            _population = (string)SSXML.ReadXML(PGNode, "PopulationModelName", "", typeof(string));
            _eDPGroupName = (string)SSXML.ReadXML(PGNode, "EDPGroupName", "", typeof(string));
            _EDP = (double)SSXML.ReadXML(PGNode, "EDP", 0.0, typeof(double));
            _numUnits = (double)SSXML.ReadXML(PGNode, "NumUnits", 0.0, typeof(double));
            // Looks up the live performance group by fragility, population and EDP group, and
            // passes it to each item group that is read.
            _performanceGroup = OriginalDirection.ReturnFragilityQuantities(_fragilityID, _population, _eDPGroupName);

            _itemGroups = new List<clsResultItemGroup>();
            // Only ItemGroup children are read, so a node without them gives no item groups.
            foreach (XElement ItemGroupNode in PGNode.Elements("ItemGroup"))
            {
                _itemGroups.Add(new clsResultItemGroup(ItemGroupNode, _performanceGroup));
            }
        }

        public XElement OutputXML()
        {
            return new XElement("PG",
                new XElement("FragilityID", _fragilityID),
                new XElement("PopulationModelName", _population),
                new XElement("EDPGroupName", _eDPGroupName),
                new XElement("EDP", _EDP),
                new XElement("NumUnits", _numUnits),
                from IG in _itemGroups select IG.OutputXML());
        }
    }
}
