/*
 * Extends clsResultDS with a Percent value taken from a clsFragMutExDamageState, and overrides the
 * four per-unit getters. Each getter returns the _subStates value when present, otherwise the
 * _consequence value, otherwise 0. An instance is built either from a saved XML node, where
 * InputXML runs on the same node after the base constructor, or from a performance group, damage
 * state, EDP and random object during a realization.
 */
using System;
using System.Threading.Tasks; using System.ComponentModel;
using System.Xml; using System.Xml.Linq;
using PactNet.Fragilities;
using PactNet.BuildingProject;
using DalvoVel;

namespace PactNet.Results
{
    [Serializable()]
    public class clsResultDSMutExCor : clsResultDS
    {

        #region "Properties"

        private double _percent;

        public double Percent
        {
            get { return _percent; }
            set
            {
                if (value != _percent)
                {
                    _percent = value;
                }
            }
        }

        #endregion

        #region "Constructors"

        public clsResultDSMutExCor(XElement DSNode, clsFragDamageStates OriginalDSGroup)
            : base(DSNode, OriginalDSGroup)
        {
            // Runs only after the base constructor has finished with the same node, so any value
            // InputXML assigns replaces what the base constructor set from it.
            InputXML(DSNode, OriginalDSGroup);
        }

        public clsResultDSMutExCor(clsPerformanceGroup PGGroupInfo, clsFragMutExDamageState DamageState, double NewEDP, SSRandom NewRandomObject)
            : base(PGGroupInfo, DamageState, NewEDP, NewRandomObject)
        {
            // Only this constructor copies Percent from the fragility damage state; the XML
            // constructor leaves it to what the base constructor and InputXML read.
            Percent = DamageState.Percent;
        }
        #endregion

        public override double FinalCostPerUnit
        {
            get
            {
                // Sub-states take precedence: when both _subStates and _consequence are set, only
                // the sub-state value is reported and the consequence is ignored.
                if ((_subStates != null))
                {
                    return _subStates.FinalCostPerUnit;
                }
                else if (_consequence != null)
                {
                    return _consequence.FinalCostPerUnit;
                }
                else
                {
                    return 0;
                }
            }

        }

        public override double FinalTimePerUnit
        {
            get
            {
                // Same precedence as FinalCostPerUnit: sub-states first, then the consequence,
                // then 0 when neither is set.
                if ((_subStates != null))
                {
                    return _subStates.FinalTimePerUnit;
                }
                else if (_consequence != null)
                {
                    return _consequence.FinalTimePerUnit;
                }
                else
                {
                    return 0;
                }
            }

        }

        public override double FinalEEnergyPerUnit
        {
            get
            {
                // Same precedence as FinalCostPerUnit, applied to FinalEEnergyPerUnit.
                if ((_subStates != null))
                {
                    return _subStates.FinalEEnergyPerUnit;
                }
                else if (_consequence != null)
                {
                    return _consequence.FinalEEnergyPerUnit;
                }
                else
                {
                    return 0;
                }
            }

        }

        public override double FinalECarbonPerUnit
        {
            get
            {
                // Same precedence as FinalCostPerUnit, applied to FinalECarbonPerUnit.
                if ((_subStates != null))
                {
                    return _subStates.FinalECarbonPerUnit;
                }
                else if (_consequence != null)
                {
                    return _consequence.FinalECarbonPerUnit;
                }
                else
                {
                    return 0;
                }
            }

        }

        #region "Save Methods"
        public override XElement OutputXML()
        {
            // No fields are added here, so the saved node is exactly the one the base class
            // produces.
            XElement DSNode = base.OutputXML();
            return DSNode;
        }

        #endregion
    }
}
