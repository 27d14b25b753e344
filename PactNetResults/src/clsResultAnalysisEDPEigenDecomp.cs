/*
 * Holds the per-direction EDP results of one analysis for the eigen-decomposition variant. When
 * built from a project, it creates one clsResultDirectionEDPEigenDecomp for each of the three
 * direction indices 0 to 2, and each gets the analysis number, EDP types and shared random object.
 * When built from XML, it restores those directions from ResultDirectionEDP elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace PactNet.Results
{
   [Serializable()]
    public class clsResultAnalysisEDPEigenDecomp : clsResultAnalysisEDPCommon
    {
       public clsResultAnalysisEDPEigenDecomp(PactNet.BuildingProject.clsProject TheMasterProject, int TheAnalysisNum, SSRandom RandObject)
           : base(TheMasterProject, TheAnalysisNum, RandObject)
        {
            AllDirections = new List<clsResultDirectionEDPCommon>();
            CalculateEigenDecompValues(TheMasterProject);
        }
       public clsResultAnalysisEDPEigenDecomp(XElement EDPNode, PactNet.BuildingProject.clsProject OriginalProject)
           : base(EDPNode, OriginalProject)
        {
            InputXML(EDPNode);
        }
       private void CalculateEigenDecompValues(PactNet.BuildingProject.clsProject MasterProject)
        {

            // AllDirections is filled in index order, so a direction's position in the list equals
            // its direction index.
            for (int i = 0; i <= 2; i++)
            {
                clsResultDirectionEDPEigenDecomp TempResult = null;
                try
                {
                    TempResult = new clsResultDirectionEDPEigenDecomp(MasterProject, AnalysisNum, i, AllEDPTypesAndNames, RandomObject);
                }
                catch (ApplicationException e)
                {
                    throw e;
                }
                
                AllDirections.Add(TempResult);
            }
        }
       public override void InputXML(XElement CholeskyAnalysis)
       {
           base.InputXML(CholeskyAnalysis);
           // The list is replaced, so a reload discards any directions already held.
           AllDirections = new List<clsResultDirectionEDPCommon>();
           clsResultDirectionEDPEigenDecomp NewResult;
           foreach (XElement TempDirection in CholeskyAnalysis.Elements("ResultDirectionEDP"))
           {
               NewResult = new clsResultDirectionEDPEigenDecomp(TempDirection);
               NewResult.InputXML(TempDirection);
               AllDirections.Add(NewResult);
           }
       }

       public override XElement OutputXML()
       {
           XElement ThisElement = base.OutputXML();
           // Tags the base element so the saved output records which EDP variant produced it.
           ThisElement.Add(new XAttribute("EDPType", "EigenDecomp"));
           return ThisElement;
       }
    }
}
