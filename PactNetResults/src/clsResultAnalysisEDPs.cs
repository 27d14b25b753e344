/*
 * Abstract base for per-analysis EDP results: it keeps the map from EDP name to EDP type, the
 * analysis index and a random source, and declares the lookups that derived classes supply. The
 * project constructor fills the map from the run at the given index. The XML constructor fills it
 * from the project, and InputXML then rebuilds the map from the node when the node has a type
 * list. OutputXML writes the same element names that InputXML reads, so its output can be fed back
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PactNet.BuildingProject;
using DalvoVel;
using PactNet.Fragilities;

namespace PactNet.Results
{
    [Serializable]
    public abstract class clsResultAnalysisEDPs
    {
        #region Fields

        /// <summary>
        /// Keyed by EDP name; derived classes iterate these keys to decide which EDP collections
        /// exist.
        /// </summary>
        public Dictionary<string, clsEDPType> AllEDPTypesAndNames;


        public int AnalysisNum = 0;

        internal SSRandom RandomObject;

        #endregion Fields

        #region Constructors and Initializers

        #region Abstract Methods and Propertes
        public abstract double GetEDPValue(int DirNum, int ValueNum, string EDPGroupName, int Realization);

        #endregion
        /// <summary>
        /// AnalysisNum is set before FillAllEDPTypesUsed because that call reads the run at this
        /// index.
        /// </summary>
        public clsResultAnalysisEDPs(clsProject TheMasterProject, int TheAnalysisNum, SSRandom NewRandomObject)
        {            
            AnalysisNum = TheAnalysisNum;
            RandomObject = NewRandomObject;
            FillAllEDPTypesUsed(TheMasterProject);
        }

        public clsResultAnalysisEDPs(XElement EDPNode, clsProject OriginalProject)
        {           
            // AnalysisNum has not been read from the node yet and still holds 0, so the types come
            // from the first run unless InputXML later replaces them.
            FillAllEDPTypesUsed(OriginalProject);
        }

        internal void FillAllEDPTypesUsed(clsProject MasterProject)
        {
            AllEDPTypesAndNames = MasterProject.AllRuns.AllRuns[this.AnalysisNum].GetAllUsedEDPTypesAndNames();
        }
        public abstract Dictionary<string, clsResultRealizationEDPCollection> GetRealizationEDPs(int RealizationNum, clsProject MasterProject);

        #endregion Constructors and Initializers

        #region IO

        #region Input
                
        public virtual void InputXML(XElement ThisNode)
        {
            Dictionary<string, clsEDPType> TempEDPTypes = new Dictionary<string, clsEDPType>();

            // find the EDP types
            if (ThisNode.Elements("AllEDPTypesAndNames").Any())
            {
                XElement AllEDPNames = ThisNode.Elements("AllEDPTypesAndNames").First();

                string EDPName;
                string EDPTypeName;
                clsEDPType TempEDPType;
                XElement EDPTypeNode;

                foreach (XElement EDPTypeAndNameNode in AllEDPNames.Elements())
                {
                    EDPTypeNode = EDPTypeAndNameNode.Element("EDPType");
                    EDPName = (string)SSXML.ReadXML(EDPTypeAndNameNode, "EDPName", "", typeof(string));
                    EDPTypeName = (string)SSXML.ReadXML(EDPTypeNode, "TypeName", "", typeof(string));

                    // An EDP type already registered under this name is reused as is; the stored
                    // type XML is read only for a newly created type, from the first child of the
                    // EDPType node.
                    if (clsEDPType.DoesEDPTypeExist( EDPTypeName))
                    {
                        TempEDPType  = clsEDPType.GetEDPTypeByName( EDPTypeName);
                    }
                    else
                    {

                        TempEDPType = clsEDPType.NewEDPType(EDPTypeName);

                        TempEDPType.InputXML(EDPTypeNode.Elements().First());
                    }

                    // Two entries with the same EDPName make Dictionary.Add throw
                    // ArgumentException.
                    TempEDPTypes.Add(EDPName, TempEDPType);

                }
                AllEDPTypesAndNames = TempEDPTypes;
            }
                       
            // A missing AnalysisNum element yields the default 0 passed here.
            AnalysisNum = (int)SSXML.ReadXML(ThisNode, "AnalysisNum", 0, typeof(int));
    
        }

                


        #endregion Input

        #region Output
        public virtual XElement OutputXML()
        {

            XElement AllTypesNode = new XElement("AllEDPTypesAndNames");

            // Each pair becomes an EDPTypeAndName element whose EDPName child and type XML match
            // what InputXML reads back.
            foreach (string name in this.AllEDPTypesAndNames.Keys)
            {                
                AllTypesNode.Add(new XElement("EDPTypeAndName", 
                    new XElement("EDPName", name), 
                    AllEDPTypesAndNames[name].OutputXML()));
            }


            XElement returnNode = new XElement("AnalysisEDPInfo",
               AllTypesNode,
               new XElement( "AnalysisNum", AnalysisNum));

            return returnNode;
        }


        #endregion Output

        #endregion IO

    }// class
}// namespace
