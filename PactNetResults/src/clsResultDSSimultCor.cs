/*
 * Result of one state in a simultaneous damage state group. It carries the state's percent from
 * the fragility and exposes the final per-unit cost, time, energy and carbon values.
 */
using System;
using System.Xml.Linq;
using PactNet.Fragilities;
using PactNet.BuildingProject;

namespace PactNet.Results
{
    /// <summary>Damage state result object of a simultaneous damage state group: it happens when its SDSRand is below its percent.</summary>
    [Serializable()]
    public class clsResultDSSimultCor : clsResultDS
    {
        /// <summary>
        /// Copied from the fragility damage state when built from an EDP; the XML constructor here
        /// does not set it.
        /// </summary>
        private double _percent;

        public double Percent
        {
            get { return _percent; }
            set { _percent = value; }
        }

        public clsResultDSSimultCor(XElement DSNode, clsFragDamageStates OriginalDSGroup)
            : base(DSNode, OriginalDSGroup)
        {
        }

        public clsResultDSSimultCor(clsPerformanceGroup PGGroupInfo, clsFragSimultDamageState DamageState, double NewEDP, SSRandom NewRandomObject)
            : base(PGGroupInfo, DamageState, NewEDP, NewRandomObject)
        {
            Percent = DamageState.Percent;
        }

        public override double FinalCostPerUnit
        {
            // Sub-states, when present, take priority over this state's own consequence, and with
            // neither the value is 0. The three getters below follow the same order.
            get { return _subStates != null ? _subStates.FinalCostPerUnit : _consequence != null ? _consequence.FinalCostPerUnit : 0; }
        }

        public override double FinalTimePerUnit
        {
            get { return _subStates != null ? _subStates.FinalTimePerUnit : _consequence != null ? _consequence.FinalTimePerUnit : 0; }
        }

        public override double FinalEEnergyPerUnit
        {
            get { return _subStates != null ? _subStates.FinalEEnergyPerUnit : _consequence != null ? _consequence.FinalEEnergyPerUnit : 0; }
        }

        public override double FinalECarbonPerUnit
        {
            get { return _subStates != null ? _subStates.FinalECarbonPerUnit : _consequence != null ? _consequence.FinalECarbonPerUnit : 0; }
        }
    }
}
