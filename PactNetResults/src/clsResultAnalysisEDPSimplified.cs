/*
 * Holds the EDP values of a simplified analysis, one set per realization. The constructor draws
 * every value once. For each realization and EDP group it fills a three-direction collection,
 * drawing each value from the input median and the group's dispersion, and it adds a building
 * residual drift entry when the building uses it. The getters only index into the stored draws.
 * OutputXML and InputXML write and read them as one Real element per realization, holding one
 * EDPInfo per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PactNet.BuildingProject;
using PactNet.Shared;
using DalvoVel;

namespace PactNet.Results
{
    /// <summary>EDPs of a simplified analysis: each realization draws every EDP lognormally from the input median and the input dispersion of its EDP group.</summary>
    [Serializable()]
    public class clsResultAnalysisEDPSimplified : clsResultAnalysisEDPs
    {
        /// <summary>
        /// One dictionary per realization, keyed by EDP group name, in realization order.
        /// </summary>
        private List<Dictionary<string, clsResultRealizationEDPCollection>> AllRealizationEDPs = new List<Dictionary<string, clsResultRealizationEDPCollection>>();

        public clsResultAnalysisEDPSimplified(clsProject TheMasterProject, int TheAnalysisNum, SSRandom RandObject)
            : base(TheMasterProject, TheAnalysisNum, RandObject)
        {
            clsRun Run = TheMasterProject.AllRuns.AllRuns[AnalysisNum];
            // Index 2 is the third direction, which the residual drift draw also uses below.
            clsEDPInput[] Directions = { Run.GetDirection(0), Run.GetDirection(1), Run.GetDirection(2) };
            // Random numbers are taken in realization, group, direction and value order, so
            // changing the loop order changes the draws for the same seed.
            for (int Real = 0; Real < TheMasterProject.AllRuns.NumRealizations; Real++)
            {
                Dictionary<string, clsResultRealizationEDPCollection> RealEDPs = new Dictionary<string, clsResultRealizationEDPCollection>();
                foreach (string EDPGroupName in AllEDPTypesAndNames.Keys)
                {
                    // The entry count comes from direction 0 and is used for every direction.
                    clsResultRealizationEDPCollection TheEDPs = new clsResultRealizationEDPCollection(AllEDPTypesAndNames[EDPGroupName], 3, Directions[0].GetArrayByEDPGroupName(EDPGroupName).NumEntries);
                    for (int Dir = 0; Dir <= Globals.MaxDir; Dir++)
                    {
                        for (int Value = 0; Value < TheEDPs.NumValues; Value++)
                        {
                            DrawEDP(TheEDPs, Dir, Value, Directions[Dir].GetArrayByEDPGroupName(EDPGroupName));
                        }
                    }
                    RealEDPs.Add(EDPGroupName, TheEDPs);
                }
                if (TheMasterProject.Building.UseResidualDrift)
                {
                    clsResultRealizationEDPCollection TheEDPs = new clsResultRealizationEDPCollection(Run.ResidualDriftEDPs.EDPType, 3, 1);
                    // Residual drift has a single value, stored only in direction index 2.
                    DrawEDP(TheEDPs, 2, 0, Run.ResidualDriftEDPs);
                    RealEDPs.Add("Building Residual Drift", TheEDPs);
                }
                AllRealizationEDPs.Add(RealEDPs);
            }
        }

        public clsResultAnalysisEDPSimplified(XElement EDPNode, clsProject OriginalProject)
            : base(EDPNode, OriginalProject)
        {
            InputXML(EDPNode);
        }

        private void DrawEDP(clsResultRealizationEDPCollection TheEDPs, int Dir, int Value, clsEDPArray Source)
        {
            // The uniform number, median and dispersion are all kept with the drawn value, so each
            // value carries the inputs it came from.
            double Rand = RandomObject.NextDouble();
            // The median is read from the source's first row (index 0), in the EDP type's default
            // units.
            double Median = Source.GetValue(0, Value, Source.EDPType.DefaultUnits);
            TheEDPs.SetRand(Dir, Value, Rand);
            TheEDPs.SetMedian(Dir, Value, Median);
            TheEDPs.SetBeta(Dir, Value, Source.DispersionValue);
            TheEDPs[Dir, Value] = Globals.LognormalINVRandom(Median, Source.DispersionValue, Rand);
        }

        public override double GetEDPValue(int DirNum, int ValueNum, string EDPGroupName, int Realization)
        {
            // Indexes by realization first, then group name, then direction and value; a group
            // name that is not present throws KeyNotFoundException.
            return AllRealizationEDPs[Realization][EDPGroupName][DirNum, ValueNum];
        }

        public override Dictionary<string, clsResultRealizationEDPCollection> GetRealizationEDPs(int RealizationNum, clsProject MasterProject)
        {
            // Returns the stored dictionary itself, so a caller that changes it changes this
            // analysis's results.
            return AllRealizationEDPs[RealizationNum];
        }

        public override void InputXML(XElement ThisNode)
        {
            base.InputXML(ThisNode);
            // Replaces any existing draws, so loading does not append to them.
            AllRealizationEDPs = new List<Dictionary<string, clsResultRealizationEDPCollection>>();
            foreach (XElement Real in ThisNode.Elements("Real"))
            {
                // Each EDPInfo's EDPName child becomes its key; two EDPInfo elements with the same
                // name make ToDictionary throw.
                AllRealizationEDPs.Add(Real.Elements("EDPInfo").ToDictionary(EDP => (string)SSXML.ReadXML(EDP, "EDPName", "", typeof(string)), EDP => new clsResultRealizationEDPCollection(EDP)));
            }
        }

        public override XElement OutputXML()
        {
            XElement ThisElement = base.OutputXML();
            ThisElement.Add(new XAttribute("EDPType", "Simplified"));
            foreach (Dictionary<string, clsResultRealizationEDPCollection> RealEDPs in AllRealizationEDPs)
            {
                XElement TempReal = new XElement("Real");
                foreach (string EDPGroupName in RealEDPs.Keys)
                {
                    XElement TempEDPInfo = RealEDPs[EDPGroupName].OutputXML();
                    // The group name is added as a child so that InputXML can rebuild the
                    // dictionary key.
                    TempEDPInfo.Add(new XElement("EDPName", EDPGroupName));
                    TempReal.Add(TempEDPInfo);
                }
                ThisElement.Add(TempReal);
            }
            return ThisElement;
        }
    }
}
