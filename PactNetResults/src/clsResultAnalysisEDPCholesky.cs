using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PactNet.BuildingProject;

namespace PactNet.Results {

	/// <summary>This class is used to hold either  EDPs for both horizontal directions, or to indicate that, when using a set of complimentary EDPs, the EDPs must be applied to cholesky factorizations.</summary>
	[Serializable()]
	public class clsResultAnalysisEDPCholesky : clsResultAnalysisEDPCommon {

		/// <summary>Creates a set of EDPs by going through inputs in a clsAnalysis object.</summary>
		public clsResultAnalysisEDPCholesky(clsProject TheMasterProject, int TheAnalysisNum, SSRandom RandObject)
			: base(TheMasterProject, TheAnalysisNum, RandObject) {


			this.AllDirections = new List<clsResultDirectionEDPCommon>();

			CalculateCholeskyValues(TheMasterProject);
		}

		/// <summary>Instantiates a set of EDPs for both horizontal directions/</summary>
		/// <param name="EDPNode">The XML Node</param>
		/// <param name="OriginalProject">The original clsProject object</param>
		public clsResultAnalysisEDPCholesky(XElement EDPNode, clsProject OriginalProject)
			: base(EDPNode, OriginalProject) {
			InputXML(EDPNode);
		}

		/// <summary>Calculate the final values of the EDPs in the Cholesky factorization.</summary>
		/// <param name="MasterProject">The original clsProject object.</param>
		private void CalculateCholeskyValues(clsProject MasterProject) {

			for (int BuildingDirection = 0; BuildingDirection <= Shared.Globals.MaxDir; BuildingDirection++) {
				clsResultDirectionEDPCholesky ThisDirection = null;
				try{
					ThisDirection = new clsResultDirectionEDPCholesky(MasterProject, this.AnalysisNum, BuildingDirection, this.AllEDPTypesAndNames, this.RandomObject);
				}catch (ApplicationException ex) {
					throw ex;
				}

				this.AllDirections.Add(ThisDirection);
			}
		}

		/// <summary>Populate the values of this object using an XML node.</summary>
		/// <param name="CholeskyAnalysis">The XML Node</param>
		public override void InputXML(XElement CholeskyAnalysis) {
			base.InputXML(CholeskyAnalysis);

			AllDirections = new List<clsResultDirectionEDPCommon>();
			foreach (XElement DirectionNode in CholeskyAnalysis.Elements("ResultDirectionEDPCholesky")) {
				clsResultDirectionEDPCholesky ResultDirection = new clsResultDirectionEDPCholesky(DirectionNode);
				ResultDirection.InputXML(DirectionNode);
				AllDirections.Add(ResultDirection);
			}

            foreach (XElement DirectionNode in CholeskyAnalysis.Elements("ResultDirectionEDP"))
            {
                clsResultDirectionEDPCholesky ResultDirection = new clsResultDirectionEDPCholesky(DirectionNode);
                ResultDirection.InputXML(DirectionNode);
                AllDirections.Add(ResultDirection);
            }
		}

		/// <summary>Outputs the information in this object to an XML node.</summary>
		/// <returns>The XML node</returns>
		public override XElement OutputXML() {
			XElement NewNode = base.OutputXML();
			NewNode.Add(new XAttribute("EDPType","Cholesky")); //Identify this as a cholesky EDP.
			return NewNode;
		}
	}
}
