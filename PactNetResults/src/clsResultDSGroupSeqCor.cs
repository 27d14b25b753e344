/*
 * Damage-state group for sequential fragilities: it builds one result state per fragility state,
 * numbered from 1 in list order. It keeps at most one of them as the actual damage state by
 * comparing the group's random draw with each state's EDP percent. Final values are computed only
 * for the kept state, and PercentDamaged reports 1 or 0 depending on whether a state was kept.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using DalvoVel;

namespace PactNet.Results
{
    [Serializable]
    public class clsResultDSGroupSeqCor : clsResultDSGroup
    {
        #region Constructors and Initializers

        public clsResultDSGroupSeqCor(XElement DSGroupNode, clsFragDamageStates OriginalDSGroup) : base(DSGroupNode, OriginalDSGroup) {}

        public clsResultDSGroupSeqCor(clsPerformanceGroup PGGroupInfo, clsFragDamageStates DamageStates, double NewEDP, SSRandom NewRandomObject): base(PGGroupInfo, DamageStates, NewEDP, NewRandomObject)
        {
            RandomObject = NewRandomObject;
            List<clsResultDS> AllResultDamageStates =new List<clsResultDS>();
            int DamageStateNum = 0;

            clsResultDS ThisResultDamageState;

            DamageStateNum = 1;

            //Create all of the result damages states
            foreach (clsFragSeqDamageState DamageState in DamageStates.States)
            {
                ThisResultDamageState = new clsResultDSSeqCor(PGGroupInfo, DamageState, NewEDP, NewRandomObject);

                ThisResultDamageState._dSNum = DamageStateNum;

                AllResultDamageStates.Add(ThisResultDamageState);

                DamageStateNum++;
            }

            // Runs only after every state exists, because the pick compares across the whole list.
            CalculateDamageState(AllResultDamageStates);
        }
        #endregion
        #region CalculateDamageState
       
        public override void CalculateDamageState(List<clsResultDS> AllResultDamageStates)
        {

            //See which result damage state it fell into
            clsResultDS ActualDS = null;


            // The loop does not stop at the first match, so the last qualifying state in list
            // order wins: with percents 0.9, 0.5, 0.1 and DSRand 0.3, states 1 and 2 qualify and
            // state 2 is kept.
            foreach (clsResultDS ThisResultDS in AllResultDamageStates)
            {
                // The cast holds for lists built by this constructor; a list holding other
                // clsResultDS types would throw InvalidCastException here.
                if (this.DSRand <= ((clsResultDSSeqCor)ThisResultDS).EDPPercent)
                {
                    ActualDS = ThisResultDS;

                }//if

            }//foreach

            //put it into a list of actual damage states                
            if (ActualDS != null)
            {
                // If DSRand is above every percent, no state is added and the group counts as
                // undamaged.
                _actualDamageStates.Add(ActualDS);
            }
        }//CalculateDamageState

        public override void CalculateFinalValues()
        {
            foreach (clsResultDS DamStat in _actualDamageStates)
            {
                DamStat.CalculateFinalValues();
            }
        }

        public override double PercentDamaged
        {
            get 
            {
                // Reports all-or-nothing damage, since at most one state is ever added.
                if( _actualDamageStates.Count > 0 )
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            
            }
        }

        #endregion 

    }//class
} //namespace
