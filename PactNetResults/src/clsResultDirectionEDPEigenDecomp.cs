using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;

using MathNet.Numerics.LinearAlgebra;

using DalvoVel;
using PactNet.Shared;
using PactNet.BuildingProject;
using PactNet.Fragilities;

namespace PactNet.Results
{
    [Serializable]
    public class clsResultDirectionEDPEigenDecomp : clsResultDirectionEDPCommon
    {
        #region Private Memeber Variables

        // Matrix of log of EDPs, used for eigen decomposition
        private MathNet.Numerics.LinearAlgebra.Matrix lnEDPs;

        // Means matrix
        private MathNet.Numerics.LinearAlgebra.Matrix lnEDPs_Means;

        // Covariance Matrix
        private MathNet.Numerics.LinearAlgebra.Matrix lnEDPs_cov;

        #endregion

        #region Creators

        public clsResultDirectionEDPEigenDecomp(clsProject TheMasterProject, int TheAnalysisNum, int TheDirectionNum, Dictionary<string, clsEDPType> TheEDPTypesAndNames, SSRandom NewRandomObject)
            : base(TheMasterProject, TheAnalysisNum, TheDirectionNum, TheEDPTypesAndNames, NewRandomObject)
        {
            // If no problems are found in the input, These Variables are used EDP Calculation:
            //      EDP Matrix of original values from Dynamic Analysis, Row for each realization, column for each probabilistic EDP Type
            //      EDPO
            //
            // The following matrices are saved as private memeber variables:
            //      lnEDPs:         Matrix of natural log of original combined EDP matrixes, column for each of probabilistic  EDP Type
            //      lnEDPS_means:   Vector of means of each EDP 
            //      lnEDPs_cov:     Covariance matrix of lnEDPS
            try
            {
                // Create directory to export to debugging information to
                string ExportDir = Globals.ExportDir() + TheMasterProject.FileName + "\\";
                if (!System.IO.Directory.Exists(ExportDir)) System.IO.Directory.CreateDirectory(ExportDir);

                // Create inital matrix with original EDP data
                this.EDPI = this.CreateOriginalCombinedMatrix(TheMasterProject);
                // Export the initial EDP matrix for debugging
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_1InputMatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", EDPI, true); }
                    catch { }

                // Create matrix of log of the original data
                this.lnEDPs = MatrixCommands.CreateOriginalCombinedLogMatrix(this.EDPI);
                // Export the log matrix for debugging
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_2ILogMatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", this.lnEDPs, true); }
                    catch { }
                // Look for invalid numbers in the matrix of log EDPs -- invalid numbers indicate invalid inputs into log operation
                if (this.lnEDPs.IsAnyInvalidNumbers)
                    throw new ArgumentException("The input appears to be invalid, taking the log of an input resulted in an invalid number.");


                // Create matrix of mean values for the logs of the EDPs and export
                this.lnEDPs_Means = MatrixCommands.FindMeansOfMatrix(this.lnEDPs);
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_3MeansMatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", this.lnEDPs_Means, true); }
                    catch { }


                // Create the covariance matrix for EDPs on a log scale and export
                this.lnEDPs_cov = MatrixCommands.FindCovarianceMatrix(this.lnEDPs);
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_4lnEDPsCov_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", this.lnEDPs_cov, true); }
                    catch { }



                #region #AdjustCov
                // Step 6.2 -- Make the covariance matrix account for model uncertianty; this makes changes to the covariance matrix
                /*
                     * Adjust the covariance matrix (ErrorT) to deal with the model uncertainties:
                            Step 6.2.1 - define the standard deviations: update diagonal terms in matrix ErrorT (just covariance matrix) to account for 
                                    the model uncertainty, 

                                    Sqrt(ErrorT[ii,ii]) = Sqrt(ErrorT[ii,ii] + DispModelUnc[ii]^2.0)
                            Step 6.2.2 - deal with dependency between variables: Update non-diagonal terms in matrix ErrorT (just covariance matrix) to account for 
                                    the model uncertainty,

                                     covariance[i,j]= covariance[i,j]*SigmaUpd[i]*SigmaUpd[j]/(Sigma[i]*Sigma[j])
                        */
                int ColumnCount = lnEDPs_cov.ColumnCount;   // Number of selected EDP parameters (columns)    
                double[] StDevs = new double[ColumnCount];
                double[] StDevsModelU = new double[ColumnCount];

                // Create standard deviations for each column (EDP type)
                for (int i = 0; i < ColumnCount; i++)
                {
                    StDevs[i] = Math.Sqrt(lnEDPs_cov[i, i]);

                    // Add the global dispersion (aka Model Uncertainty) based on EDP type
                    StDevsModelU[i] = Math.Sqrt(lnEDPs_cov[i, i] + Math.Pow(GlobalDispersionValues[i], 2));
                }

                // Create a new matrix of covariance that accounts for Model Uncertainty
                MathNet.Numerics.LinearAlgebra.Matrix MU_Cov = new MathNet.Numerics.LinearAlgebra.Matrix(ColumnCount, ColumnCount);
                for (int i = 0; i < ColumnCount; i++)
                {
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        if (StDevs[i] == 0 || StDevs[j] == 0)
                            throw new ArgumentException("Dispersion value of 0 in one or more values, can not do decomposition");
                        
                        MU_Cov[i, j] = this.lnEDPs_cov[i, j] / (StDevs[i] * StDevs[j]) * (StDevsModelU[i] * StDevsModelU[j]);
                    }
                }
                // Copy the headers over
                MU_Cov.RowHeaders = this.lnEDPs_cov.RowHeaders;
                MU_Cov.ColHeaders = this.lnEDPs_cov.ColHeaders;
                // Export the Covariance Matrix that account for the Model Uncertainty
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_5lnEDPsCovAugmented_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", MU_Cov, true); }
                    catch { }
                #endregion  // End Step 6.2

                #region Step7
                // Step 7 -- Eigen Value Decomposition. Break down the covariance into eigenvalues and eigenvectors.
                MathNet.Numerics.LinearAlgebra.EigenvalueDecomposition eigValueDecomp = new MathNet.Numerics.LinearAlgebra.EigenvalueDecomposition(MU_Cov);
                var eigen = eigValueDecomp.EigenValues;
                MathNet.Numerics.LinearAlgebra.Matrix EigVs = eigValueDecomp.EigenVectors;

                // Add the row and column headers of the MU_Cov to the eigen vectors
                EigVs.RowHeaders = MU_Cov.ColHeaders;
                EigVs.ColHeaders = MU_Cov.ColHeaders;

                MathNet.Numerics.LinearAlgebra.Matrix EigenM = new MathNet.Numerics.LinearAlgebra.Matrix(eigValueDecomp.RealEigenvalues,1);
                // Add the headers of the MU_Cov (original covariance matrix) to the Eigen Values Row Header, then transpose it.
                EigenM.ColHeaders = EigVs.RowHeaders;
                EigenM.Transpose();
                // Export the class of Eigen Values, aka D^2
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_6RealEigenValues(D2Total)_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", EigenM, true); }
                    catch { }

                // Export the Eigen Vectors Matrix
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_7EigenVectors(LTotal)_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", EigVs, true); }
                    catch { }
                #endregion
                #region Step9
                // Step 9 -- Select eigen values (D_use) and eigen values (L_use) used for analysis (those with eigen values > 0)

                List<int> EigensUsedRowIndicies = new List<int>();
                for (int i = 0; i < EigenM.RowCount; i++)
                    if (EigenM[i, 0] > 1.0e-6)  // ~0, but allow for rounding errors
                        EigensUsedRowIndicies.Add(i);
                
                // Create a bunch of new matrixes based on the indcies found above
                MathNet.Numerics.LinearAlgebra.Matrix EigenMUse = new MathNet.Numerics.LinearAlgebra.Matrix(EigensUsedRowIndicies.Count, 1);
                MathNet.Numerics.LinearAlgebra.Matrix EigVsUse = new MathNet.Numerics.LinearAlgebra.Matrix(EigVs.ColumnCount, EigensUsedRowIndicies.Count);

                int RowAddingCounter=0, RealRowPos;
                // Go through the original matrixes and copy the 'used' eigen vectors and values
                for (RealRowPos = 0; RealRowPos < EigenM.RowCount; RealRowPos++)
                    // Check the Eigen Values against the eigen values vector
                    if (EigensUsedRowIndicies.Contains(RealRowPos))
                    {
                        EigenMUse[RowAddingCounter, 0] = EigenM[RealRowPos, 0];
                        EigenMUse.RowHeaders[RowAddingCounter] = EigenM.RowHeaders[RealRowPos];

                        // Since Eigen Values are associated with a column, go through and copy over the data in each row too
                        for (int j = 0; j < EigVs.ColumnCount; j++)
                            EigVsUse[j, RowAddingCounter] = EigVs[j, RealRowPos];
                        
                        // Increase the row counter by 1
                        RowAddingCounter++;
                    }

                EigVsUse.RowHeaders = EigVs.ColHeaders;
                EigVsUse.ColHeaders = EigenMUse.RowHeaders;
                if (clsUserOptions.ExportInternalData)
                    try
                    {
                        // Export Values of W (aka D^2) and L
                        Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_8RealEigenValuesUsed(D2Use)_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", EigenMUse, true);
                        Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_9EigenVectorsUsed(LUse)_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", EigVsUse, true);
                    }
                    catch { }
                #endregion
                #region Step10&11

                /* Step 10 - Convert the values of eigen values matrix and select eigen values (W_use) and eigen vectors (L_use) used 
                 *          for analysis (those with eigen values >0)
                    V_use = diag(W_use)
                   Step 11 - 	Convert the values of V_use, the square matrix:  A_use=sqrt(V_use)
                     */
                // Create a diagonal matrix with the eigen values and then use the get the square root of the values
                MathNet.Numerics.LinearAlgebra.Matrix ASqrt = MatrixCommands.ConvertToDiag(EigenMUse.Clone());
                // Just take the square root of each element now.
                ASqrt.TransformAllElements(x =>  Math.Sqrt(x));
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_aEigenValuesUsedSqRt(DUse)_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", ASqrt, true); }
                    catch { }
                #endregion
                #region Step Step 12&13
             /* Step 12
             * B - create the Normal Random Variables Matrix. NormRN has size NumRealizations x size_EigVlsUsed_Col;
             *    For computational efficiency is recommended that rows is realizations as mean value matrix would be (size_ColumnCount x 1);
             *    Save this one as a public variable, NormRN_for_EDPs, in this format (NumRealizations x size_EigVsUsed_Col)
             * Step 13 - Compute matrix of random log values mapped into reduced space 
             *        Z_reduced =V_sqr * NormRN
                                mn_mat = log(mean value outputs)
            */
                // The NormRN matrix will be of size NumRealizations X EigenValuesUsed (ColumnCount)
                NormRN = MatrixCommands.GetNormalRandomMatrix(RandObject, ASqrt.RowCount, NumRealizations);
                NormRN.RowHeaders = ASqrt.RowHeaders;
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_bNormalRandMatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", NormRN, true); }
                    catch { }
                #endregion
                #region Generate of the Log Vectors
                MathNet.Numerics.LinearAlgebra.Matrix LambdaEDP = EigVsUse.Multiply(ASqrt);
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_cLambda_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", LambdaEDP, true); }
                    catch { }

                // Matrix of normalized FINAL(!) log converted matrix
                MathNet.Numerics.LinearAlgebra.Matrix ZLogNormRandMatrix = LambdaEDP.Multiply(NormRN); 
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_dLambdaXUmatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", ZLogNormRandMatrix, true); }
                    catch { }

                // Create matrix from logs of EDPs from the original output matrix; log means of each for each EDP type
                lnEDPs_Means.Transpose();
                MathNet.Numerics.LinearAlgebra.Matrix LogMeansMatrix = lnEDPs_Means.Multiply(new MathNet.Numerics.LinearAlgebra.Matrix(1,NumRealizations,1));

                // Matrix of normalized converted matrix + the means of the each EDP type works out to be a Log converted (and then normalized) matrix centered to Means
                ZLogNormRandMatrix.Add(LogMeansMatrix);
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_eZmatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", ZLogNormRandMatrix, true); }
                    catch { }
                
                // Take the exponential of the Normalized, Converted EDP matrix with the Log Means added back in
                this.EDPO = ZLogNormRandMatrix.Clone();
                this.EDPO.TransformAllElements(x => Math.Exp(x));
                if (clsUserOptions.ExportInternalData)
                    try { Globals.WriteMatrixToFile(ExportDir + "EDPEigenDecomp_fFinalMatrix_Int" + (TheAnalysisNum + 1).ToString() + "_Dir" + (TheDirectionNum + 1).ToString() + ".csv", EDPO, true); }
                    catch { }
                
                // Look for major errors in the final EDP matrix, throw exception if need be
                string MatrixErrors = MatrixCommands.CheckMatrix(this.EDPO);
                if (MatrixErrors != "") { throw new ArgumentException("Found major errors in final EDP Matrix\r\n" + MatrixErrors); }
                #endregion
            }
            catch (ApplicationException e)
            { throw new ApplicationException("Eigen Value Decomposition Failed. Please check your input data and try again. Analysis-" + (TheAnalysisNum + 1).ToString() + " Direction-" + (TheDirectionNum + 1).ToString() + " :\r\n" + e.Message, e); }
            catch (Exception e)
            { throw new ApplicationException("Error creating EDP vectors. Analysis-" + (TheAnalysisNum + 1).ToString() + " Direction-" + (TheDirectionNum + 1).ToString() + " :\r\n" + e.Message, e); }
        }

        public clsResultDirectionEDPEigenDecomp(XElement ThisNode)
            : base(ThisNode)
        { }

        #endregion

        #region Input

        public override void InputXML(System.Xml.Linq.XElement ResultDirectionEDP)
        {
            base.InputXML(ResultDirectionEDP);
        }

        #endregion

        #region Output

        public override System.Xml.Linq.XElement OutputXML()
        {
            XElement OutPut = base.OutputXML();
            return OutPut;
        }

        #endregion

        #region Private Static Methods

        // Below are some functions to make a few of the above functions a little easier
        static Func<double, double> Log2GetRound = x => Math.Log(x); static Func<double, double> Exp2TakeRound = x => Math.Exp(x);
        #endregion
    }
}
