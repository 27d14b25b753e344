/*
 * Holds one analysis's engineering demand parameter results as a list of per-direction result
 * objects and answers lookups by direction, value index, EDP name and realization. The project
 * constructor lets the base load the EDP types used by the run, then creates the empty direction
 * list. The XML constructor lets the base load types from the project, after which InputXML may
 * replace them from the node. GetRealizationEDPs reshapes the direction data into one
 * three-direction collection per EDP name, and OutputXML appends each direction's XML after the
 * base node.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using DalvoVel;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using System.Linq;


namespace PactNet.Results
{
    [Serializable]
    public class clsResultAnalysisEDPCommon : clsResultAnalysisEDPs
    {

        #region Constructors and Initializers

        protected List<clsResultDirectionEDPCommon> AllDirections;//First dimnension is the Direction, second dimension is the EDP Set, Third is the NumericValueArray

        public clsResultAnalysisEDPCommon(clsProject TheMasterProject, int TheAnalysisNum, SSRandom RandObject) : base(TheMasterProject, TheAnalysisNum, RandObject)
        {            
            AllDirections = new List<clsResultDirectionEDPCommon>();
            CalculateValues(TheMasterProject);
        }

        public clsResultAnalysisEDPCommon(XElement EDPNode, clsProject OriginalProject): base(EDPNode, OriginalProject)
        {
            InputXML(EDPNode);
        }
        #endregion Constructors and Initializers
        private void CalculateValues(clsProject MasterProject)
        {
        }

        public override double GetEDPValue(int DirNum, int ValueNum, string EDPGroupName, int Realization)
        {
            // Delegates to the direction object at DirNum, so DirNum must be a valid index into
            // AllDirections.
            return AllDirections[DirNum].GetFinalValue(EDPGroupName, ValueNum, Realization);
        }
        
        public override Dictionary<string, clsResultRealizationEDPCollection> GetRealizationEDPs(int RealizationNum, clsProject MasterProject)
        {
            clsEDPType ThisEDPType;
            clsResultRealizationEDPCollection ThisREC = null;
            Dictionary<string, clsResultRealizationEDPCollection> returnDictionary = new Dictionary<string, clsResultRealizationEDPCollection>();
            

            foreach (string EDPTypeName in this.AllEDPTypesAndNames.Keys)
            {
                ThisEDPType = AllEDPTypesAndNames[EDPTypeName];

                // The value count follows the EDP's dimension: with 5 floors, NumLevels gives 4
                // values, NumLevelsPlusOne gives 5 and SingleValue gives 1, and every collection
                // is sized for 3 directions.
                if (ThisEDPType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    ThisREC = new clsResultRealizationEDPCollection(ThisEDPType, 3, MasterProject.Building.Floors.Count() - 1);//zero indexed
                }
                else
                    if (ThisEDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    ThisREC = new clsResultRealizationEDPCollection(ThisEDPType, 3, MasterProject.Building.Floors.Count());
                }
                else
                        if (ThisEDPType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    ThisREC = new clsResultRealizationEDPCollection(ThisEDPType, 3, 1);
                }
                else
                {
                    // Any other dimension ends the whole call, so no partial dictionary is
                    // returned.
                    throw new NotImplementedException("Invalid EDPType dimension");
                }

                 
                // Each cell is read from AllDirections by direction index, so the list must hold
                // at least NumDirections entries.
                for (int directionNum = 0; directionNum <= ThisREC.NumDirections - 1; directionNum++)
                {
                    for (int valueNum = 0; valueNum <= ThisREC.NumValues - 1; valueNum++)
                    {
                        ThisREC[directionNum, valueNum] = AllDirections[directionNum].GetFinalValue(EDPTypeName, valueNum, RealizationNum);
                    }
                }
                // Keys come from the type dictionary, so Add cannot meet a duplicate.
                returnDictionary.Add(EDPTypeName, ThisREC);
            }
            return returnDictionary;
        }
        #region IO

        public override System.Xml.Linq.XElement OutputXML()
        {
            XElement returnNode = base.OutputXML();

            // Each direction's node is appended after the base's type list and analysis number, in
            // list order.
            returnNode.Add(AllDirections.Select(TempObject => TempObject.OutputXML()));

            return returnNode;
        }
                
        #endregion IO
    }//Class
}//Namespace
