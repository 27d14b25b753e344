/*
 * Simulates correlated sets of EDP realizations for one analysis. It takes the natural log of a
 * combined matrix of raw EDP values, finds the means and covariance, widens each variable's spread
 * by its global dispersion while keeping the correlations, and eigendecomposes the result. It then
 * scales standard normal random values by the kept eigenvectors and the square roots of the
 * eigenvalues, adds the means back, and exponentiates. The first constructor fills the original
 * EDP info before calling CalculateEDPs, which needs that data. GetEDPValue and GetRealizationEDPs
 * read the finished EDPO matrix through the CombinedMatrixKeys row lookup. InputXML and OutputXML
 * round-trip that state so a saved analysis can be restored without recomputing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace PactNet.Results
{
    /// <summary>
    /// Does an eigen value decomposition on a combination of EDP Values
    /// </summary>
    [Serializable]
    public partial class clsResultAnalysisEDPEigenDecomp2 : clsResultAnalysisEDPs
    {
        /// <summary>
        /// Holds one dictionary of original EDP arrays, keyed by EDP group name, for each of
        /// direction 0 and direction 1. NumCombinedValues sums entries across exactly these two
        /// slots.
        /// </summary>
        protected Dictionary<String, BuildingProject.clsEDPArray>[] OriginalEDPValues = new Dictionary<String, BuildingProject.clsEDPArray>[2];

        /// <summary>
        /// For each combined EDP within the master EDP matrix these are the keys to find that EDP in the original EDP matrix.
        /// </summary>
        protected CombinedMatrixKeyList CombinedMatrixKeys = new CombinedMatrixKeyList();

        /// <summary>
        /// Used in the Eigen decomposition, it is the Global Dispersion
        /// </summary>
        private Double NonDirectionalFactor;

        /// <summary>
        /// Natural log of EDPI: one row per combined EDP and one column per input sample. It must
        /// contain no NaN or infinite value before the means and covariance are taken.
        /// </summary>
        private Matrix lnEDPs;
        /// <summary>
        /// Means of the log values. CalculateEDPs transposes this field in place into a column
        /// before using it, so it keeps that orientation afterwards.
        /// </summary>
        private Matrix lnEDPs_Means;
        /// <summary>
        /// Covariance of the log values. Its column count sets how many variables enter the
        /// decomposition.
        /// </summary>
        private Matrix lnEDPs_cov;

        /// <summary>
        /// The number of realizations in this collection
        /// </summary>
        public Int32 NumRealizations;

        /// <summary>
        /// Earthquake count copied from the run in the first constructor and round-tripped through
        /// the NumEqs XML element.
        /// </summary>
        protected Int32 _numEqs;

        /// <summary>
        /// The matrix of raw EDP values
        /// </summary>
        protected Matrix EDPI;

        /// <summary>
        /// Whether or not residual drift was included in the EDPHazard
        /// </summary>
        protected Boolean UseBuildingResidualDrift;

        /// <summary>
        /// The building residual drift values, can be: maxdriftall, maxdiffall, maxdriftfloors, maxdifffloors
        /// </summary>
        protected BuildingProject.clsEDPArray BuildingResidualDriftValues;

        /// <summary>
        /// The matrix of output combined EDP values
        /// </summary>
        protected Matrix EDPO;

        /// <summary>
        /// The values of the global dispersion found from the eigendecomposition
        /// </summary>
        protected Double[] GlobalDispersionValues;

        /// <summary>
        /// The matrix of random normal values
        /// </summary>
        protected Matrix NormRN;

        /// <summary>
        /// Order matters here: the scalar settings are read first, then FillAllOriginalEDPInfo
        /// runs, then CalculateEDPs. CalculateEDPs uses NumRealizations and the original EDP data,
        /// so calling it earlier would work on empty state. AnalysisNum has already been set by the
        /// base constructor when it is used to index AllRuns.
        /// </summary>
        public clsResultAnalysisEDPEigenDecomp2(BuildingProject.clsProject TheMasterProject, Int32 TheAnalysisNum, SSRandom RandObject)
            :base(TheMasterProject, TheAnalysisNum, RandObject)
        {
            BuildingProject.clsProject MasterProject = TheMasterProject;
            NonDirectionalFactor = TheMasterProject.AllRuns.NonDirConversionFactor;
            NumRealizations = TheMasterProject.AllRuns.AllRuns[AnalysisNum].NumRealizations;
            _numEqs = MasterProject.AllRuns.AllRuns[AnalysisNum].NumEQs;
            UseBuildingResidualDrift = TheMasterProject.Building.UseResidualDrift;
            FillAllOriginalEDPInfo(MasterProject);
            CalculateEDPs(MasterProject,AnalysisNum);
        }

        /// <summary>
        /// Restores a saved analysis from XML without recomputing it: EDPO and NormRN come straight
        /// from the stored matrices.
        /// </summary>
        public clsResultAnalysisEDPEigenDecomp2(XElement EDPNode, BuildingProject.clsProject OriginalProject)
            :base(EDPNode, OriginalProject)
        {
            InputXML(EDPNode);
        }

        /// <summary>
        /// Returns the value of the eigen value decomposed EDP
        /// </summary>
        /// <param name="DirNum">Since eigen decomposition combines all the directions except vertical, any direction but 2 will return the same value.</param>
        /// <param name="ValueNum">Will be the floor number. Can be from 0 to NumFloors</param>
        /// <param name="EDPGroupName">The EDP group name of the output value.</param>
        /// <param name="Realization">The realization to look it up for</param>
        /// <returns></returns>
        public override Double GetEDPValue(Int32 DirNum, Int32 ValueNum, String EDPGroupName, Int32 Realization)
        {
            // Direction 0 or 1, and the building residual drift group, read one stored row
            // directly. Any other direction is derived from the two horizontal rows. For example,
            // V1 = 0.01, V2 = 0.02 and NonDirectionalFactor = 1.2 give 0.024. The residual drift
            // check comes first, so that group is never scaled by the factor.
            Int32 iRow;
            //Since eigen decomposition combined all directions except vertical then any direction gets the same value
            if (DirNum < 2 || EDPGroupName == "Building Residual Drift")
            {
                // The row comes from the key list built for the combined matrix. The column index
                // is the realization number, which runs from 0 to NumRealizations - 1.
                iRow = CombinedMatrixKeys.GetRow(EDPGroupName, ValueNum, DirNum);
                return EDPO[iRow, Realization];
            }
            else
            {
                Int32 iRow1 = CombinedMatrixKeys.GetRow(EDPGroupName, ValueNum, 0);
                Int32 iRow2 = CombinedMatrixKeys.GetRow(EDPGroupName, ValueNum, 1);
                Double V1 = EDPO[iRow1, Realization];
                Double V2 = EDPO[iRow2, Realization];
                return Math.Max(V1, V2) * NonDirectionalFactor;
            }
        }

        /// <summary>
        /// Gets a dictionary containing all the EDPs for a certain realization
        /// </summary>
        /// <param name="RealizationNum">The realization number</param>
        /// <param name="MasterProject">The project that was used for all of these analyses.</param>
        /// <returns>A dictionary of EDPs. The key is the EDP Group Name.</returns>
        public override Dictionary<String, clsResultRealizationEDPCollection> GetRealizationEDPs(Int32 RealizationNum, BuildingProject.clsProject MasterProject)
        {
            // Builds a fresh three-direction collection for every EDP name and fills each cell
            // through GetEDPValue. Because of this, direction 2 in the result holds the scaled
            // maximum of directions 0 and 1.
            Fragilities.clsEDPType tempType = null;
            clsResultRealizationEDPCollection tempCollection = null;
            Dictionary<string, clsResultRealizationEDPCollection> TheDictionary;

            //Create a type for each EDP that we can possibly get back from the original EDPMatrix
            TheDictionary = new Dictionary<string, clsResultRealizationEDPCollection>();
            foreach (String EDPName in AllEDPTypesAndNames.Keys)
            {
                tempType = AllEDPTypesAndNames[EDPName];
                // The number of values per direction follows the EDP dimension. With 5 entries in
                // Floors, NumLevels gives 4 values, NumLevelsPlusOne gives 5 and SingleValue gives
                // 1. Any other dimension throws before anything is added to the dictionary.
                if (tempType.Dimension == Fragilities.clsEDPType.DimensionType.NumLevels)
                {
                    tempCollection = new clsResultRealizationEDPCollection(tempType, 3, MasterProject.Building.Floors.Count() - 1);
                }
                else if (tempType.Dimension == Fragilities.clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    tempCollection = new clsResultRealizationEDPCollection(tempType, 3, MasterProject.Building.Floors.Count());
                }
                else if (tempType.Dimension == Fragilities.clsEDPType.DimensionType.SingleValue)
                {
                    tempCollection = new clsResultRealizationEDPCollection(tempType, 3, 1);
                }
                else
                {
                    throw new NotImplementedException("Invalid EDPType dimension");
                }

                for (Int32 DirNum = 0; DirNum <= tempCollection.NumDirections - 1; DirNum++)
                {
                    for (Int32 ValueNum = 0; ValueNum <= tempCollection.NumValues - 1; ValueNum++)
                    {
                        tempCollection[DirNum, ValueNum] = GetEDPValue(DirNum, ValueNum, EDPName, RealizationNum);
                    }
                }
                // Dictionary.Add throws on a duplicate key, so every EDP name must appear only
                // once.
                TheDictionary.Add(EDPName, tempCollection);
            }
            return TheDictionary;
        }

        /// <summary>
        /// Runs the whole simulation and leaves the result in EDPO: a matrix of combined EDPs by
        /// NumRealizations. Every intermediate matrix can be written to the export folder, and each
        /// write swallows its own errors so a failed export never stops the calculation. The
        /// explicit ArgumentExceptions are not ApplicationExceptions, so they reach the second
        /// catch and are wrapped as "Error creating EDP vectors".
        /// </summary>
        public void CalculateEDPs(BuildingProject.clsProject TheMasterProject, Int32 TheAnalysisNum)
        {
            try
            {
                // Eigenvalues at or below this threshold are treated as zero and dropped, which
                // also discards small negative values caused by rounding.
                Double ACCURACY = 0.000001;
                // The export folder is per project file. It is created even when export is off,
                // because the optional override file for the final matrix is also looked for here.
                String LocationName = Shared.Globals.ExportDir() + (TheMasterProject.FileName + "\\");
                if (!System.IO.Directory.Exists(LocationName))
                {
                    System.IO.Directory.CreateDirectory(LocationName);
                }

                EDPI = CreateOriginalCombinedMatrix(TheMasterProject);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_1InputMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", EDPI, true);
                    }
                    catch { }
                }
                lnEDPs = CreateOriginalCombinedLogMatrix(EDPI);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_2ILogMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", lnEDPs, true);
                    }
                    catch { }
                }
                // A log of zero gives negative infinity and a log of a negative value gives NaN,
                // so any non-positive raw EDP stops the run here.
                if (lnEDPs.IsAnyInvalidNumbers)
                {
                    throw new ArgumentException("The input appears to be invalid, taking the log of an input resulted in an invalid number.");
                }
                //NOTE that this is a matrix of means of estimates measures
                lnEDPs_Means = MatrixCommands.FindMeansOfMatrix(lnEDPs);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_3MeansMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", lnEDPs_Means, true);
                    }
                    catch { }
                }

                lnEDPs_cov = MatrixCommands.FindCovarianceMatrix(lnEDPs);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_4lnEDPsCov_Int" + (TheAnalysisNum + 1).ToString() + ".csv", lnEDPs_cov, true);
                    }
                    catch { }
                }
                // The covariance matrix is square, so its column count is the number of variables.
                // GlobalDispersionValues must have at least this many entries, matched to the same
                // order.
                Int32 NumCovEntries = lnEDPs_cov.ColumnCount;
                Double[] TheEDPsCovariances = new Double[NumCovEntries];
                Double[] TheRandomCovariances = new Double[NumCovEntries];
                for (Int32 i = 0; i < NumCovEntries; i++)
                {
                    // Despite the array names, these hold standard deviations. The first is the
                    // observed log standard deviation. The second adds the global dispersion in
                    // quadrature. For example, a variance of 0.09 (sigma 0.3) with a dispersion of
                    // 0.4 gives sqrt(0.09 + 0.16) = 0.5.
                    TheEDPsCovariances[i] = Math.Sqrt(lnEDPs_cov[i, i]);
                    TheRandomCovariances[i] = Math.Sqrt(lnEDPs_cov[i, i] + Math.Pow(GlobalDispersionValues[i], 2));
                }
                Matrix TheOtherCovMat = new Matrix(NumCovEntries, NumCovEntries);
                for (Int32 i = 0; i < NumCovEntries; i++)
                {
                    for (Int32 j = 0; j < NumCovEntries; j++)
                    {
                        // The check runs for every pair, so a single variable with zero spread
                        // aborts the whole decomposition, because the correlation below would
                        // divide by zero.
                        if (TheEDPsCovariances[i] == 0 | TheEDPsCovariances[j] == 0)
                        {
                            throw new ArgumentException("Dispersion value of 0 in one or more values, can not do decomposition");
                        }
                        // This converts the covariance to a correlation and rescales it by the
                        // widened standard deviations, so correlations are kept while variances
                        // grow. On the diagonal it reduces to the widened variance, for example
                        // 0.09 / 0.09 * 0.25 = 0.25.
                        TheOtherCovMat[i, j] = lnEDPs_cov[i, j] / (TheEDPsCovariances[i] * TheEDPsCovariances[j])
                            * (TheRandomCovariances[i] * TheRandomCovariances[j]);
                    }
                }
                //The same variables are extracted from both matrices observed and augmented
                //no need to extract same values again
                TheOtherCovMat.RowHeaders = lnEDPs_cov.RowHeaders;
                // The augmented matrix has the same variable order as the covariance, so the
                // headers carry over unchanged.
                TheOtherCovMat.ColHeaders = lnEDPs_cov.ColHeaders;
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_5lnEDPsCovAugmented_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheOtherCovMat, true);
                    }
                    catch { }
                }

                //This is where we do the pca, extracting the nonzero eigen values and vectors
                MathNet.Numerics.LinearAlgebra.EigenvalueDecomposition TheMatEigenStructure = new MathNet.Numerics.LinearAlgebra.EigenvalueDecomposition(TheOtherCovMat);
                // The eigenvector matrix is square, one column per eigenvalue. Its headers are
                // taken from the covariance matrix so that rows stay labelled by EDP.
                var TheNormalEigenValues = TheMatEigenStructure.EigenValues; //We don't really use this
                Matrix TheEigenVectorMat = TheMatEigenStructure.EigenVectors;
                //Take the stuff from the cov mat, not from the eigenvector matrix
                TheEigenVectorMat.RowHeaders = TheOtherCovMat.ColHeaders;
                TheEigenVectorMat.ColHeaders = TheOtherCovMat.ColHeaders;
                // RealEigenvalues becomes a one-row matrix, receives headers, and is transposed
                // into a column. That is why the loops below index it as [i, 0] over RowCount.
                Matrix TheEigenValueMat = new Matrix(TheMatEigenStructure.RealEigenvalues,1);
                TheEigenValueMat.ColHeaders = TheEigenVectorMat.RowHeaders;
                TheEigenValueMat.Transpose();

                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_6RealEigenValues(D2Total)_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheEigenValueMat, true);
                    }
                    catch { }
                }

                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_7EigenVectors(LTotal)_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheEigenVectorMat, true);
                    }
                    catch { }
                }
                Matrix TheNewEigenVale;
                Matrix TheNewEigenVectors;
                //Find only the columns in the eigen value matrix with non-zero values
                List<Int32> NonZeroValues = new List<Int32>();
                // Keeps only eigenvalues above ACCURACY. For eigenvalues 0.5, 1e-9 and -1e-8, only
                // index 0 survives, so one principal component is used and the random matrix gets
                // one row.
                for (Int32 i = 0; i < TheEigenValueMat.RowCount; i++)
                {
                    if (TheEigenValueMat[i, 0] > ACCURACY)
                    {
                        NonZeroValues.Add(i);
                    }
                }
                // The kept eigenvectors are packed column by column, in the same order as the kept
                // eigenvalues, so column k of TheNewEigenVectors pairs with row k of
                // TheNewEigenVale.
                TheNewEigenVale = new Matrix(NonZeroValues.Count, 1);
                TheNewEigenVectors = new Matrix(TheEigenVectorMat.ColumnCount, NonZeroValues.Count);
                Int32 NewIndex = 0;
                for (Int32 i = 0; i < TheEigenValueMat.RowCount; i++)
                {
                    if (NonZeroValues.Contains(i))
                    {
                        TheNewEigenVale[NewIndex, 0] = TheEigenValueMat[i, 0];
                        TheNewEigenVale.RowHeaders[NewIndex] = TheEigenValueMat.RowHeaders[i];
                        for (Int32 j = 0; j < TheEigenVectorMat.ColumnCount; j++)
                        {
                            TheNewEigenVectors[j, NewIndex] = TheEigenVectorMat[j, i];
                        }
                        NewIndex++;
                    }
                }
                //The col headers only hold the non-zero values.
                TheNewEigenVectors.RowHeaders = TheEigenVectorMat.ColHeaders;
                TheNewEigenVectors.ColHeaders = TheNewEigenVale.RowHeaders;

                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_8RealEigenValuesUsed(D2Use)_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheNewEigenVale, true);
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_9EigenVectorsUsed(LUse)_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheNewEigenVectors, true);
                    }
                    catch { }
                }
                // Builds a diagonal matrix of the square roots of the kept eigenvalues. The Clone
                // keeps TheNewEigenVale itself unchanged for the export above.
                Matrix TheEigenValueMat2 = MatrixCommands.ConvertToDiag(TheNewEigenVale.Clone());
                TheEigenValueMat2.TransformAllElements(x => Math.Sqrt(x));
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_aEigenValuesUsedSqRt(DUse)_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheEigenValueMat2, true);
                    }
                    catch { }
                }
                // One row of standard normal values per kept component and one column per
                // realization. It draws from the shared RandomObject, so results depend on that
                // generator's state.
                NormRN = MatrixCommands.GetNormalRandomMatrix(RandomObject, TheEigenValueMat2.RowCount, NumRealizations);
                NormRN.RowHeaders = TheEigenValueMat2.RowHeaders;
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try { Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_bNormalRandMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", NormRN, true); }
                    catch { }
                }
                // Lambda, the eigenvectors times the root eigenvalues, has size variables by kept
                // components. Multiplying it by the normal matrix gives zero-mean samples whose
                // covariance approximates the augmented matrix.
                Matrix TheLambdaMat = TheNewEigenVectors.Multiply(TheEigenValueMat2);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_cLambda_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheLambdaMat, true);
                    }
                    catch { }
                }
                Matrix TheLambdaXUmatrix = TheLambdaMat.Multiply(NormRN);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_dLambdaXUmatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheLambdaXUmatrix, true);
                    }
                    catch { }
                }
                // The transposed means column is multiplied by a row of ones, one per realization,
                // which repeats the mean in every column. Adding it shifts each simulated column
                // onto the log means.
                lnEDPs_Means.Transpose();
                Matrix TheMs = lnEDPs_Means.Multiply(new Matrix(1, NumRealizations, 1));
                TheLambdaXUmatrix.Add(TheMs);
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_eZmatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", TheLambdaXUmatrix, true);
                    }
                    catch { }
                }
                // Exponentiating returns the samples from log space to EDP units, so every output
                // value is positive.
                EDPO = TheLambdaXUmatrix.Clone();
                EDPO.TransformAllElements(x => Math.Exp(x));
                // If a file with this INPUT_ name exists in the export folder, its matrix replaces
                // the simulated one. The computed headers are put back on it, so row lookups still
                // match.
                if (System.IO.File.Exists(LocationName + "INPUT_EDPEigenDecomp_fFinalMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv"))
                {
                    Matrix tempMat = Shared.Globals.ReadMatrixFromFileWithHeaders(LocationName + "INPUT_EDPEigenDecomp_fFinalMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv");
                    tempMat.ColHeaders = EDPO.ColHeaders;
                    tempMat.RowHeaders = EDPO.RowHeaders;
                    EDPO = tempMat;
                }
                if (Shared.clsUserOptions.ExportInternalData)
                {
                    try
                    {
                        Shared.Globals.WriteMatrixToFile(LocationName + "EDPEigenDecomp_fFinalMatrix_Int" + (TheAnalysisNum + 1).ToString() + ".csv", EDPO, true);
                    }
                    catch { }
                }
                //Check the matrix to see if it's valid
                String TempString = MatrixCommands.CheckMatrix(EDPO);
                // CheckMatrix returns an empty string when it finds nothing wrong. Any other text
                // aborts the run and is included in the message.
                if (TempString != "")
                {
                    throw new ArgumentException("Found major errors in final EDP Matrix" + Environment.NewLine + TempString);
                }
            }
            catch (ApplicationException ex)
            {
                throw new ApplicationException("Eigen Value Decomposition Failed. Please check your input data and try again. Analysis-" + (TheAnalysisNum + 1).ToString() + " :" + Environment.NewLine + ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error creating EDP vectors. Analysis-" + (TheAnalysisNum + 1).ToString() + " :" + Environment.NewLine + ex.Message, ex);
            }
        }

        /// <summary>
        /// The number of values for all combined EDPS
        /// </summary>
        protected Int32 NumCombinedValues
        {
            // Total count of entries across both direction dictionaries, plus one for building
            // residual drift when that is used. Two arrays of 3 entries in each direction give 12,
            // or 13 with residual drift.
            get
            {
                Int32 NumCombined = 0;
                for (Int32 DirNum = 0; DirNum <= 1; DirNum++)
                {
                    foreach (BuildingProject.clsEDPArray TempArray in OriginalEDPValues[DirNum].Values)
                    {
                        NumCombined += TempArray.NumEntries;
                    }
                }
                if (UseBuildingResidualDrift)
                {
                    NumCombined++;
                }
                return NumCombined;
            }
        }

        /// <summary>
        /// Takes the natural log of all input values. Remember to do this before you take the means.
        /// </summary>
        /// <param name="OriginalEDPI">An EDP matrix made by CreateOriginalCombinedMatrix</param>
        /// <returns>The answer will always be the same size, just with different values</returns>
        protected Matrix CreateOriginalCombinedLogMatrix(Matrix OriginalEDPI)
        {
            // The Clone leaves EDPI holding raw values while the copy is logged element by
            // element.
            Matrix LogMatrix = OriginalEDPI.Clone();
            LogMatrix.TransformAllElements(x => Math.Log(x));
            return LogMatrix;
        }

        /// <summary>
        /// Base data is read first, then EDP types, original values, row keys, scalars and
        /// matrices. Each missing section or element falls back to an empty collection, 0, false or
        /// a null node.
        /// </summary>
        public override void InputXML(XElement AnalysisNode)
        {
            base.InputXML(AnalysisNode);

            //Input types
            Dictionary<String, Fragilities.clsEDPType> TempTypes = new Dictionary<string, PactNet.Fragilities.clsEDPType>();
            if (AnalysisNode.Elements("AllEDPTypesAndNames").Any())
            {
                XElement TypesNode = AnalysisNode.Elements("AllEDPTypesAndNames").First();
                foreach (XElement TypeAndNameNode in TypesNode.Elements())
                {
                    XElement TypeNode = TypeAndNameNode.Element("EDPType");
                    String EDPName = (string)DalvoVel.SSXML.ReadXML(TypeAndNameNode, "EDPName", "", typeof(String));
                    String EDPTypeName = (string)DalvoVel.SSXML.ReadXML(TypeNode, "TypeName", "", typeof(String));
                    Fragilities.clsEDPType NewType;
                    // An EDP type that is already registered is reused. Otherwise a new one is
                    // created and read from the first child of the EDPType node.
                    if (Fragilities.clsEDPType.DoesEDPTypeExist(EDPTypeName))
                    {
                        NewType = Fragilities.clsEDPType.GetEDPTypeByName(EDPTypeName);
                    }
                    else
                    {
                        NewType = Fragilities.clsEDPType.NewEDPType(EDPTypeName);
                        NewType.InputXML(TypeNode.Elements().First());
                    }
                    TempTypes.Add(EDPName, NewType);
                }
            }

            //Input original EDP Values
            OriginalEDPValues = new Dictionary<string, PactNet.BuildingProject.clsEDPArray>[2];
            OriginalEDPValues[0] = new Dictionary<string, BuildingProject.clsEDPArray>();
            OriginalEDPValues[1] = new Dictionary<string, BuildingProject.clsEDPArray>();
            if (AnalysisNode.Elements("OriginalEDPValues1").Any())
            {
                XElement OriginalValueNode = AnalysisNode.Elements("OriginalEDPValues1").First();
                foreach (XElement OriginalValueColl in OriginalValueNode.Elements())
                {
                    String EDPName = (string)DalvoVel.SSXML.ReadXML(OriginalValueColl, "EDPName", "", typeof(String));
                    XElement TempNode = OriginalValueColl.Element("EDPArray");
                    String EDPTypeName = (string)DalvoVel.SSXML.ReadXML(TempNode, "EDPTypeName", "", typeof(String));
                    // Every stored array must name an EDP type that is already registered,
                    // otherwise loading stops with an ApplicationException.
                    if (!Fragilities.clsEDPType.DoesEDPTypeExist(EDPTypeName))
                    {
                        throw new ApplicationException("Could not find EDP type " + EDPTypeName);
                    }
                    else
                    {
                        Fragilities.clsEDPType TempType = Fragilities.clsEDPType.GetEDPTypeByName(EDPTypeName);
                    }
                    BuildingProject.clsEDPArray TempArray = new PactNet.BuildingProject.clsEDPArray();
                    TempArray.InputXML(OriginalValueColl.Elements("EDPArray").First());
                    OriginalEDPValues[0].Add(EDPName, TempArray);
                }
            }
            if (AnalysisNode.Elements("OriginalEDPValues2").Any())
            {
                XElement OriginalValueNode = AnalysisNode.Elements("OriginalEDPValues2").First();
                foreach (XElement OriginalValueColl in OriginalValueNode.Elements())
                {
                    String EDPName = (string)DalvoVel.SSXML.ReadXML(OriginalValueColl, "EDPName", "", typeof(String));
                    XElement TempNode = OriginalValueColl.Element("EDPArray");
                    String EDPTypeName = (string)DalvoVel.SSXML.ReadXML(TempNode, "EDPTypeName", "", typeof(String));
                    if (!Fragilities.clsEDPType.DoesEDPTypeExist(EDPTypeName))
                    {
                        throw new ApplicationException("Could not find EDP type " + EDPTypeName);
                    }
                    else
                    {
                        Fragilities.clsEDPType TempType = Fragilities.clsEDPType.GetEDPTypeByName(EDPTypeName);
                    }
                    BuildingProject.clsEDPArray TempArray = new PactNet.BuildingProject.clsEDPArray();
                    TempArray.InputXML(OriginalValueColl.Elements("EDPArray").First());
                    OriginalEDPValues[1].Add(EDPName, TempArray);
                }
            }

            // The key list is replaced even when the XML has no CombinedMatrixKeys node. In that
            // case every later GetRow call returns -1.
            CombinedMatrixKeys = new CombinedMatrixKeyList();
            if (AnalysisNode.Elements("CombinedMatrixKeys").Any())
            {
                CombinedMatrixKeys.InputXML(AnalysisNode.Elements("CombinedMatrixKeys").First());
            }

            //Input other properties
            AnalysisNum = (Int32)DalvoVel.SSXML.ReadXML(AnalysisNode, "AnalysisNum", 0, typeof(Int32));
            NumRealizations = (Int32)DalvoVel.SSXML.ReadXML(AnalysisNode, "NumRealizations", 0, typeof(Int32));
            _numEqs = (Int32)DalvoVel.SSXML.ReadXML(AnalysisNode, "NumEqs", 0, typeof(Int32));

            NonDirectionalFactor = (Double)DalvoVel.SSXML.ReadXML(AnalysisNode, "NonDirectionalFactor", 0.0, typeof(Double));
            UseBuildingResidualDrift = (Boolean)DalvoVel.SSXML.ReadXML(AnalysisNode, "UseBuildingResidualDrift", false, typeof(Boolean));

            //Input the matrices
            EDPI = MatrixCommands.XMLToMatrix(AnalysisNode.Elements("EDPI").FirstOrDefault());
            EDPO = MatrixCommands.XMLToMatrix(AnalysisNode.Elements("EDPO").FirstOrDefault());
            NormRN = MatrixCommands.XMLToMatrix(AnalysisNode.Elements("NormRN").FirstOrDefault());
        }

        public override XElement OutputXML()
        {
            // Writes the element names that InputXML reads back. Every name in either direction
            // dictionary must also exist in AllEDPTypesAndNames, or the indexer lookups throw.
            XElement tempElem = base.OutputXML();

            //The total types
            XElement TypesNode = new XElement("AllEDPTypesAndNames");
            foreach (String EDPName in AllEDPTypesAndNames.Keys)
            {
                TypesNode.Add(new XElement("EDPTypeAndName",
                new XElement("EDPName", EDPName), AllEDPTypesAndNames[EDPName].OutputXML()));
            }

            XElement OriginalEDPValuesNode1 = new XElement("OriginalEDPValues1");
            foreach (String tempCombinedName in OriginalEDPValues[0].Keys)
            {
                Fragilities.clsEDPType tempEDPType = AllEDPTypesAndNames[tempCombinedName];
                OriginalEDPValuesNode1.Add(new XElement("EDPTypeAndName",
                    new XElement("EDPName", tempCombinedName),
                    OriginalEDPValues[0][tempCombinedName].OutputXML()));
            }
            XElement OriginalEDPValuesNode2 = new XElement("OriginalEDPValues2");
            foreach (String tempCombinedName in OriginalEDPValues[1].Keys)
            {
                Fragilities.clsEDPType tempEDPType = AllEDPTypesAndNames[tempCombinedName];
                OriginalEDPValuesNode2.Add(new XElement("EDPTypeAndName",
                    new XElement("EDPName", tempCombinedName),
                    OriginalEDPValues[1][tempCombinedName].OutputXML()));
            }
            // XElement ignores null content, so a matrix that was never computed is simply left
            // out rather than written as empty.
            tempElem.Add(new XAttribute("EDPType", "EigenDecompCombined"), TypesNode,
                OriginalEDPValuesNode1, OriginalEDPValuesNode2, CombinedMatrixKeys.OutputXML(),
                new XElement("NumEqs", _numEqs),
                new XElement("AnalysisNum", AnalysisNum), new XElement("NumRealizations", NumRealizations),
                 new XElement("NonDirectionalFactor", NonDirectionalFactor), 
                 new XElement("UseBuildingResidualDrift", UseBuildingResidualDrift),
                EDPI == null ? null : new XElement("EDPI",MatrixCommands.MatrixToXML(EDPI)),
                EDPO == null ? null : new XElement("EDPO",MatrixCommands.MatrixToXML(EDPO)),
                NormRN == null ? null : new XElement("NormRN",MatrixCommands.MatrixToXML(NormRN)));
            return tempElem;
        }

        /// <summary>
        /// Ordered list of keys that map an EDP group, floor and direction to a row of the combined
        /// matrix.
        /// </summary>
        [Serializable]
        protected class CombinedMatrixKeyList
        {
            /// <summary>
            /// Gets the row in the Combined EDP Matrix for a specific GroupName, FloorNum, and DirNum combo. Will return -1 if nothing is found.
            /// </summary>
            /// <param name="GroupName"></param>
            /// <param name="FloorNum">Can be 0 to NumFloors-1 (for the EDPs) or 0 to NumFloors (for the Building Residual Drift)</param>
            /// <param name="DirNum">Can be from 0 to 2, if just one direction, all the values that return will be the same.</param>
            /// <returns></returns>
            public Int32 GetRow(String GroupName, Int32 FloorNum, Int32 DirNum)
            {
                // Linear search that returns the first matching key. Because AddRow does not
                // reject duplicates, a later key with the same group, floor and direction is never
                // found.
                foreach (CombinedMatrixKeyValue TempValue in CombinedMatrixKeys)
                {
                    if (TempValue.FloorNum == FloorNum && TempValue.GroupName == GroupName && TempValue.DirNum == DirNum)
                    {
                        return TempValue.Row;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Stores that the combined matrix row corresponds to the Group name, Floor and Direction we ran the analysis for.
            /// </summary>
            /// <param name="Row">The row in the combined EDP matrix</param>
            /// <param name="GroupName">The group name of the EDP</param>
            /// <param name="FloorNum">The floor number corresponding to the EDP</param>
            /// <param name="DirNum">The direction of the EDP</param>
            public void AddRow(Int32 Row, String GroupName, Int32 FloorNum, Int32 DirNum)
            {
                CombinedMatrixKeyValue NewValue = new CombinedMatrixKeyValue(Row, GroupName, FloorNum, DirNum);
                CombinedMatrixKeys.Add(NewValue);
            }

            /// <summary>
            /// Replaces the whole list, keeping the order of the KeyValue elements in the XML.
            /// </summary>
            public void InputXML(XElement CombinedMatrixKeysNode)
            {
                CombinedMatrixKeys = new List<CombinedMatrixKeyValue>();
                foreach (XElement KeyValueNode in CombinedMatrixKeysNode.Elements("KeyValue"))
                {
                    CombinedMatrixKeyValue NewVal = new CombinedMatrixKeyValue(KeyValueNode);
                    CombinedMatrixKeys.Add(NewVal);
                }
            }

            /// <summary>
            /// Writes one KeyValue element per key, in list order, which InputXML reads back in the
            /// same order.
            /// </summary>
            public XElement OutputXML()
            {
                XElement tempElem = new XElement("CombinedMatrixKeys",
                    from TempObject in CombinedMatrixKeys
                    select TempObject.OutputXML());
                return tempElem;
            }

            public List<CombinedMatrixKeyValue> CombinedMatrixKeys = new List<CombinedMatrixKeyValue>();
        }

        /// <summary>
        /// Key for each combined EDP, tells its relationship with the original EDPs
        /// </summary>
        [Serializable]
        protected class CombinedMatrixKeyValue
        {
            /// <summary>
            /// Key for one combined row. All fields are set either from the constructor arguments
            /// or from XML.
            /// </summary>
            public CombinedMatrixKeyValue(XElement KeyValueNode)
            {
                InputXML(KeyValueNode);
            }

            public CombinedMatrixKeyValue(Int32 TheRow, String TheGroupName, Int32 TheFloorNum, Int32 TheDirNum)
            {
                Row = TheRow;
                GroupName = TheGroupName;
                FloorNum = TheFloorNum;
                DirNum = TheDirNum;
            }

            /// <summary>
            /// The row in the combined EDP Matrix
            /// </summary>
            public Int32 Row;

            /// <summary>
            /// The Group name of the EDP in the combined matrix
            /// </summary>
            public String GroupName;

            /// <summary>
            /// The floor number of the EDP in the combined matrix
            /// </summary>
            public Int32 FloorNum;

            /// <summary>
            /// The direction number of the EDP in the combined matrix
            /// </summary>
            public Int32 DirNum;

            public XElement OutputXML()
            {
                XElement tempElem = new XElement("KeyValue",
                    new XElement("Row", Row), new XElement("GroupName", GroupName),
                    new XElement("FloorNum", FloorNum), new XElement("DirNum", DirNum));
                return tempElem;
            }

            /// <summary>
            /// A missing Row, FloorNum or DirNum element reads as 0, and a missing GroupName reads
            /// as null, which no lookup by group name will match.
            /// </summary>
            public void InputXML(XElement KeyValue)
            {
                Row = (Int32)DalvoVel.SSXML.ReadXML(KeyValue, "Row", 0, typeof(Int32));
                GroupName = (String)DalvoVel.SSXML.ReadXML(KeyValue, "GroupName", null, typeof(String));
                FloorNum = (Int32)DalvoVel.SSXML.ReadXML(KeyValue, "FloorNum", 0, typeof(Int32));
                DirNum = (Int32)DalvoVel.SSXML.ReadXML(KeyValue, "DirNum", 0, typeof(Int32));
            }
        }
    }
}
