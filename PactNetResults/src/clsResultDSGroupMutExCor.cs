/*
 * Damage state group result in which at most one of the mutually exclusive states happens. The
 * constructor wraps each fragility state in a clsResultDSMutExCor numbered from 1, then picks one
 * state from DSRand. CalculateFinalValues and PercentDamaged work only on the picked state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using DalvoVel;
using PactNet.Fragilities;
using PactNet.BuildingProject;

namespace PactNet.Results
{
    [Serializable]
    public class clsResultDSGroupMutExCor : clsResultDSGroup
    {
        public clsResultDSGroupMutExCor(XElement DSGroupNode, clsFragDamageStates OriginalDSGroup)
            :base(DSGroupNode, OriginalDSGroup){ 
        }

        public clsResultDSGroupMutExCor(clsPerformanceGroup PGGroupInfo, clsFragDamageStates DamageStates, double NewEDP, SSRandom NewRandomObject)
            : base(PGGroupInfo, DamageStates, NewEDP, NewRandomObject)
        {
            RandomObject = NewRandomObject;

            List<clsResultDS> AllGroupStates;
            int i = 0;
            clsResultDS NewState = null;

            //** Start By Damage States

            i = 1;
            AllGroupStates = new List<clsResultDS>();

            foreach (clsFragMutExDamageState DS in DamageStates.States)
            {
                NewState = new clsResultDSMutExCor(PGGroupInfo, DS, NewEDP, NewRandomObject);
                // States are numbered from 1, in the order the fragility lists them.
                NewState._dSNum = i;
                AllGroupStates.Add(NewState);
                i++;                
            }

            this.CalculateDamageState(AllGroupStates);
        }

        public override void CalculateDamageState(List<clsResultDS> AllResultDamageStates)
        {
            // Walks down from 1 by each state's percent. For example, percents 0.6, 0.3 and 0.1
            // give thresholds 0.4, 0.1 and 0.0, so DSRand 0.5 picks state 1, 0.35 picks state 2
            // and 0.05 picks state 3.
            double ProbSum = 1.0;

            foreach(clsResultDSMutExCor DS in AllResultDamageStates)
            {
                ProbSum -= DS.Percent;

                // If DSRand never exceeds a threshold, for example when the percents sum to less
                // than 1, no state is added and the group stays undamaged.
                if (DSRand > ProbSum)
                {                    
                    _actualDamageStates.Add(DS);
                    break;
                }
            }
        }

        public override void CalculateFinalValues()
        {
            foreach(clsResultDSMutExCor DS in _actualDamageStates)
            {
                DS.CalculateFinalValues();
            }
        }

        public override double PercentDamaged
        {
            get {
                if (_actualDamageStates.Count > 0)
                {
                    // Damage here is all or nothing.
                    return 1.0;
                }
                else
                {
                    return 0.0;
                }
            }
        }
    }
}
