using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using PactNet.BuildingProject;

namespace PactNet.Results {

	public partial class clsResultDirectionEDPCommon {

		/// <summary>Takes the EDP arrays of this direction for every EDP group of the run, the building residual drift and the modeling dispersion of each combined EDP.</summary>
		protected void FillAllOriginalEDPInfo(clsProject MasterProject) {
			clsRun Run = MasterProject.AllRuns.AllRuns[this.AnalysisNum];
			clsEDPInput Direction = Run.GetDirection(this.DirectionNum);
			this.OriginalEDPValues = new Dictionary<string, clsEDPArray>();
			foreach (string EDPName in this.AllEDPTypesAndNames.Keys) {
				if (Direction.GetArrayByEDPGroupName(EDPName) != null) {
					this.OriginalEDPValues.Add(EDPName, Direction.GetArrayByEDPGroupName(EDPName));
				}
			}
			this.BuildingResidualDriftValues = this.UseBuildingResidualDrift ? Run.ResidualDriftEDPs : null;
			this.GlobalDispersionValues = Enumerable.Repeat(Run.ModelingDispersion, NumCombinedValues).ToArray();
		}

		/// <summary>The combined EDP matrix of this direction: a row per earthquake, the building residual drift first, then a column per group and floor.</summary>
		protected Matrix CreateOriginalCombinedMatrix(clsProject MasterProject) {
			Matrix TheMatrix = new Matrix(this._numEqs, NumCombinedValues);
			this.CombinedMatrixKeys = new CombinedMatrixKeyList();
			int Col = 0;
			if (this.UseBuildingResidualDrift) {
				AddCombinedColumn(TheMatrix, Col++, this.BuildingResidualDriftValues, 0, "Building Residual Drift");
			}
			foreach (string EDPName in this.OriginalEDPValues.Keys) {
				for (int Entry = 0; Entry < this.OriginalEDPValues[EDPName].NumEntries; Entry++) {
					AddCombinedColumn(TheMatrix, Col++, this.OriginalEDPValues[EDPName], Entry, EDPName);
				}
			}
			for (int EQ = 0; EQ < this._numEqs; EQ++) {
				TheMatrix.RowHeaders[EQ] = "EQ " + (EQ + 1);
			}
			return TheMatrix;
		}

		private void AddCombinedColumn(Matrix TheMatrix, int Col, clsEDPArray Source, int Entry, string GroupName) {
			for (int EQ = 0; EQ < this._numEqs; EQ++) {
				TheMatrix[EQ, Col] = Source.GetValue(EQ, Entry, Source.EDPType.DefaultUnits);
			}
			TheMatrix.ColHeaders[Col] = GroupName + " Floor " + (Entry + 1);
			this.CombinedMatrixKeys.AddRow(Col, GroupName, Entry);
		}
	}
}
