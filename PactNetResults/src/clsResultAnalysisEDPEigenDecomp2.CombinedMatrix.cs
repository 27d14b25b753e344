/*
 * Builds the combined EDP matrix for the two horizontal directions of one run.
 * FillAllOriginalEDPInfo collects the EDP arrays of every group the run has in direction 0 and
 * direction 1. It must run first, because CreateOriginalCombinedMatrix reads those dictionaries
 * and the residual drift array. Each column holds one entry of one group in one direction across
 * all earthquakes, and CombinedMatrixKeys records the group, entry and direction behind each
 * column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace PactNet.Results
{
    public partial class clsResultAnalysisEDPEigenDecomp2
    {
        /// <summary>
        /// Takes the EDP arrays of directions 1 and 2 for every EDP group of the run, the building residual drift and the modeling dispersion of each combined EDP
        /// </summary>
        protected void FillAllOriginalEDPInfo(BuildingProject.clsProject MasterProject)
        {
            BuildingProject.clsRun Run = MasterProject.AllRuns.AllRuns[AnalysisNum];
            for (Int32 DirNum = 0; DirNum <= 1; DirNum++)
            {
                OriginalEDPValues[DirNum] = new Dictionary<String, BuildingProject.clsEDPArray>();
                foreach (String EDPName in AllEDPTypesAndNames.Keys)
                {
                    // Groups that a direction lacks are skipped, so the two directions may list
                    // different groups and their columns need not pair up one for one.
                    if (Run.GetDirection(DirNum).GetArrayByEDPGroupName(EDPName) != null)
                    {
                        OriginalEDPValues[DirNum].Add(EDPName, Run.GetDirection(DirNum).GetArrayByEDPGroupName(EDPName));
                    }
                }
            }
            BuildingResidualDriftValues = UseBuildingResidualDrift ? Run.ResidualDriftEDPs : null;
            // One copy of the run's modeling dispersion per combined column.
            GlobalDispersionValues = Enumerable.Repeat(Run.ModelingDispersion, NumCombinedValues).ToArray();
        }

        /// <summary>
        /// The combined EDP matrix: a row per earthquake, a column per group, entry and direction, then the building residual drift
        /// </summary>
        protected Matrix CreateOriginalCombinedMatrix(BuildingProject.clsProject MasterProject)
        {
            Matrix TheMatrix = new Matrix(_numEqs, NumCombinedValues);
            CombinedMatrixKeys = new CombinedMatrixKeyList();
            // Columns run through the direction 0 groups entry by entry, then the direction 1
            // groups. For example, one group of 3 entries in each direction fills columns 0–2 and
            // 3–5, and the residual drift, if used, takes column 6.
            Int32 Col = 0;
            for (Int32 DirNum = 0; DirNum <= 1; DirNum++)
            {
                foreach (String EDPName in OriginalEDPValues[DirNum].Keys)
                {
                    for (Int32 Entry = 0; Entry < OriginalEDPValues[DirNum][EDPName].NumEntries; Entry++)
                    {
                        AddCombinedColumn(TheMatrix, Col++, OriginalEDPValues[DirNum][EDPName], Entry, EDPName, DirNum);
                    }
                }
            }
            if (UseBuildingResidualDrift)
            {
                // The residual drift is keyed with direction index 2, so its header reads "Floor 1
                // Dir 3".
                AddCombinedColumn(TheMatrix, Col, BuildingResidualDriftValues, 0, "Building Residual Drift", 2);
            }
            for (Int32 EQ = 0; EQ < _numEqs; EQ++)
            {
                TheMatrix.RowHeaders[EQ] = "EQ " + (EQ + 1);
            }
            return TheMatrix;
        }

        private void AddCombinedColumn(Matrix TheMatrix, Int32 Col, BuildingProject.clsEDPArray Source, Int32 Entry, String GroupName, Int32 DirNum)
        {
            for (Int32 EQ = 0; EQ < _numEqs; EQ++)
            {
                // Row EQ holds earthquake EQ's value, read in the EDP type's default units.
                TheMatrix[EQ, Col] = Source.GetValue(EQ, Entry, Source.EDPType.DefaultUnits);
            }
            TheMatrix.ColHeaders[Col] = GroupName + " Floor " + (Entry + 1) + " Dir " + (DirNum + 1);
            CombinedMatrixKeys.AddRow(Col, GroupName, Entry, DirNum);
        }
    }
}
