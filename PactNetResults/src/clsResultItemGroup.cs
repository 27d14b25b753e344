/*
 * Represents one item group within a performance group for a realization: a unit count paired with
 * a damage-state result group that does the sampling. The totals multiply the damage group's
 * per-unit cost, time, energy, carbon and casualty areas by NumUnits, so they reflect whatever
 * Calculate last produced. The sampling constructor builds a clsResultDSGroupSeqCor from the
 * fragility curve and EDP. The XML path instead picks the damage-group class named by the curve's
 * DSGroupType.
 */
using System;
using System.Linq;
using PactNet.Shared;
using PactNet.Fragilities;
using PactNet.BuildingProject;
using DalvoVel;
using System.Xml.Linq;
using System.Collections.Generic;

namespace PactNet.Results
{
    [Serializable()]
    public class clsResultItemGroup
    {
        private double _numUnitsDamagedAcrossBuilding;
        private int _itemGroupNum;
        private double _numUnits;

        private SSRandom RandomObject;
        /// <summary>
        /// Null until the sampling constructor or a matching DSGroup in InputXML sets it. EDP, the
        /// totals and the count setter dereference it while it is still null.
        /// </summary>
        private clsResultDSGroup _damageStateGroup = null;

        public clsResultItemGroup(XElement ItemGroupNode, clsPerformanceGroup OriginalPG)
        {
            InputXML(ItemGroupNode, OriginalPG);
        }

        public clsResultItemGroup(clsPerformanceGroup PGGroupInfo, int TheItemGroupNum, double NewEDP, SSRandom NewRandomObject, double Quantity)
        {
            RandomObject = NewRandomObject;
            NumUnits = Quantity;
            ItemGroupNum = TheItemGroupNum;

            // The damage-state group receives the EDP and the shared random object, so its draws
            // come from the same stream as other groups using that object.
            _damageStateGroup = new clsResultDSGroupSeqCor(PGGroupInfo, PGGroupInfo.FragilityCurve.DamageStates, NewEDP, RandomObject);

        }

        public clsResultDSGroup DamageGroup
        {
            get { return _damageStateGroup; }
            set { _damageStateGroup = value; }
            
        }

        public int ItemGroupNum
        {
            get { return _itemGroupNum; }
            set { if (_itemGroupNum != value) { _itemGroupNum = value; } }
        }

        public double NumUnits
        {
            get { return _numUnits; }
            set { if (value != _numUnits) { _numUnits = value; } }
        }

        /// <summary>
        /// Write-only; it forwards straight to the damage group, so this object keeps no copy of
        /// the EDP.
        /// </summary>
        public double EDP { set { _damageStateGroup.EDP = value; } }

        public int NumUnitsDamaged
        {
            // The cast truncates rather than rounds, so 35% of 7 units is 2.45 and becomes 2.
            get { return (int)(PercentDamaged * NumUnits); }
        }

        public double PercentDamaged
        {
            get { return DamageGroup.PercentDamaged; }
        }

        public double NumUnitsDamagedAcrossBuilding
        {
            get { return _numUnitsDamagedAcrossBuilding; }
            set
            {
                if (value != _numUnitsDamagedAcrossBuilding)
                {
                    // The new count is pushed into the damage group before it is cached here. A
                    // value equal to the cached one is not forwarded at all.
                    _damageStateGroup.NumUnitsDamagedAcrossBuilding = value;
                    _numUnitsDamagedAcrossBuilding = value;
                }
            }
        }

        public double TotalCost
        {
            // Per-unit final cost times NumUnits; stays at whatever the damage group last computed
            // until Calculate runs.
            get { return _damageStateGroup.FinalCostPerUnit * NumUnits; }
        }

        public double TotalTime
        {
            get { return _damageStateGroup.FinalTimePerUnit * NumUnits; }
        }

        public double TotalEEnergy
        {
            get { return _damageStateGroup.FinalEEnergyPerUnit * NumUnits; }
        }

        public double TotalECarbon
        {
            get { return _damageStateGroup.FinalECarbonPerUnit * NumUnits; }
        }

        public double AllDeathArea
        {
            get { return _damageStateGroup.UnitDeathArea * NumUnits; }
        }

        public double AllInjuryArea
        {
            get { return _damageStateGroup.UnitInjuryArea * NumUnits; }
        }

        public void Calculate()
        {
            _damageStateGroup.CalculateFinalValues();
        }

        public bool LongLeadFlag
        {
            get { return _damageStateGroup.LongLeadFlag; }
        }

        public Dictionary<string, double> GetRedTagList
        {
            get
            {
                Dictionary<string, double> RedTagList = new Dictionary<string, double>();
                // Every red-tag entry maps to the full NumUnits. A string repeated in the list
                // makes Dictionary.Add throw ArgumentException.
                foreach (string s in _damageStateGroup.GetRedTagList)
                {
                    RedTagList.Add(s, NumUnits);
                }

                return RedTagList;
            }
        }

        public void InputXML(XElement ItemGroupNode, clsPerformanceGroup OriginalPG)
        {
            _itemGroupNum = (int)SSXML.ReadXML(ItemGroupNode, "ItemGroupNum", 0, typeof(int));
            _numUnits = (double)SSXML.ReadXML(ItemGroupNode, "NumUnits", 0.0, typeof(double));

            clsFragilityCurve OriginalCurve = OriginalPG.FragilityCurve ;

            // Only the first DSGroup child is read. With none, or a DSGroupType matching no
            // branch, _damageStateGroup stays null.
            if (ItemGroupNode.Elements("DSGroup").Any())
            {
                XElement DamageStateGroupNode = ItemGroupNode.Elements("DSGroup").First();
                if (OriginalCurve.DamageStates.DSGroupType == clsFragilityCurve.FragTypes.Simultaneous)
                {
                    _damageStateGroup = new clsResultDSGroupSimultCor(DamageStateGroupNode, OriginalCurve.DamageStates);
                }
                else if (OriginalCurve.DamageStates.DSGroupType == clsFragilityCurve.FragTypes.MutuallyExclusive)
                {
                    _damageStateGroup = new clsResultDSGroupMutExCor(DamageStateGroupNode, OriginalCurve.DamageStates);
                }
                else if (OriginalCurve.DamageStates.DSGroupType == clsFragilityCurve.FragTypes.Sequential)
                {
                    _damageStateGroup = new clsResultDSGroupSeqCor(DamageStateGroupNode, OriginalCurve.DamageStates);
                }
            }
        }

        public XElement OutputXML()
        {
            XElement ItemGroupNode = new XElement("ItemGroup",
                new XElement("ItemGroupNum", _itemGroupNum),
                new XElement("NumUnits", NumUnits),
                  _damageStateGroup == null ? null : _damageStateGroup.OutputXML());

            return ItemGroupNode;
        }
    }
}
