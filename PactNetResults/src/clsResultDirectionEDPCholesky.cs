/*
 * Generates simulated demand values for one analysis and direction by fitting a correlated
 * lognormal model to the combined EDP matrix. The constructor runs a fixed pipeline: take the log
 * matrix, compute column means, sample standard deviations and a correlation matrix, factor the
 * correlations as L times its transpose, draw standard normal numbers, and return exp(mean +
 * σ·L·z). Each stage reads the fields set by the stage before it, so the steps must stay in this
 * order. When internal export is on, each intermediate matrix is written as CSV to a per-project
 * folder, named with the 1-based analysis and direction numbers.
 */
namespace PactNet.Results
{

    using System;
    using System.Xml.Linq;
    using MathNet.Numerics.LinearAlgebra;
    using PactNet.BuildingProject;
    using PactNet.Fragilities;
    using PactNet.Shared;

    [Serializable()]
    public class clsResultDirectionEDPCholesky : clsResultDirectionEDPCommon
    {
        /// <summary>
        /// Log-space copy of EDPI with samples as rows and EDPs as columns; the means, deviations
        /// and correlations below are all taken column by column from it.
        /// </summary>
        private Matrix EDPILog;

        private Matrix Means;

        private Matrix StdDevs;

        /// <summary>
        /// Pearson correlations of the log columns, with ones on the diagonal. The correlations are
        /// factored instead of the covariance, so scale is added later through StdDevs.
        /// </summary>
        private Matrix CorrCoef;

        /// <summary>
        /// Lower triangular factor of CorrCoef, carrying its headers, so that this factor times its
        /// transpose gives back the correlations.
        /// </summary>
        public Matrix CholeskyResults;

        /// <summary>
        /// Does Cholesky Decomposition using the MathNet Numerics library
        /// </summary>
        public clsResultDirectionEDPCholesky(clsProject TheMasterProject, int TheAnalysisNum, int TheDirectionNum, System.Collections.Generic.Dictionary<string, clsEDPType> TheEDPTypesAndNames, SSRandom NewRandomObject)
            : base(TheMasterProject, TheAnalysisNum, TheDirectionNum, TheEDPTypesAndNames, NewRandomObject)
        {
            try
            {

                // The folder is created even when export is off, so the export branches below can
                // assume it exists.
                string ExportDir = Globals.ExportDir() + TheMasterProject.FileName + "\\";
                if (System.IO.Directory.Exists(ExportDir) == false)
                {
                    System.IO.Directory.CreateDirectory(ExportDir);
                }

                this.EDPI = this.CreateOriginalCombinedMatrix(TheMasterProject);
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_InputMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.EDPI, true);
                }

                this.EDPILog = MatrixCommands.CreateOriginalCombinedLogMatrix(this.EDPI);
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_ILogMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.EDPILog, true);
                }

                this.Means = this.FindMeansOfMatrix(this.EDPILog);
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_MeansMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.Means, true);
                }

                this.StdDevs = this.FindStdDevsOfMatrix(this.EDPILog, this.Means);
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_StdDevsMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.StdDevs, true);
                }

                this.CorrCoef = this.GetCorrelationCoefficientMatrix(this.EDPILog, this.Means);
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_CorrCoefMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.CorrCoef, true);
                }

                CholeskyDecomposition objCholes = new CholeskyDecomposition(this.CorrCoef);

                EigenvalueDecomposition EIG = new EigenvalueDecomposition(this.CorrCoef);
                var objEigenValues = EIG.EigenValues;
                var objEigenVectors = EIG.EigenVectors;
                
                // Two log columns that move in exact step give a singular correlation matrix,
                // which is not positive definite and stops the run here.
                if (objCholes.IsSPD == false)
                {
                    Console.WriteLine("Cholesky result was not symmetric or Positive Definite");
                    // This is an ApplicationException, so the first catch below rewraps it as a
                    // Cholesky failure with the analysis and direction.
                    throw new System.ApplicationException("Cholesky result was not symmetric or Positive Definite");
                }

                this.CholeskyResults = objCholes.GetL();

                this.CholeskyResults.RowHeaders = this.CorrCoef.RowHeaders;
                this.CholeskyResults.ColHeaders = this.CorrCoef.ColHeaders;

                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_CholeskyMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.CholeskyResults, true);
                }

                // One row per EDP and one column per realization; naming the rows after the EDP
                // columns lines each row up with the matching column of the Cholesky factor.
                this.NormRN = MatrixCommands.GetNormalRandomMatrix(base.RandObject, this.EDPILog.ColumnCount, this.NumRealizations);
                this.NormRN.RowHeaders = this.EDPILog.ColHeaders;
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_NormalRandMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.NormRN, true);
                }

                this.EDPO = this.GetFinalMatrix(this.Means, this.StdDevs, this.NormRN, this.CholeskyResults);
                if (clsUserOptions.ExportInternalData)
                {
                    Globals.WriteMatrixToFile(ExportDir + @"EDPCholesky_FinalMatrix_Int" + (TheAnalysisNum + 1) + "_Dir" + (TheDirectionNum + 1) + ".csv", this.EDPO, true);
                }

                // CheckMatrix returns an empty string when it finds no problems; any other text
                // lists the problems found.
                string strValMsg = MatrixCommands.CheckMatrix(this.EDPO);
                if (strValMsg != "")
                {
                    // ArgumentException is not an ApplicationException, so this error reaches the
                    // general catch and is reported as an EDP vector error.
                    throw new System.ArgumentException("Found major errors in final EDP Matrix\r\n" + strValMsg);
                }
            }
            catch (System.ApplicationException ex)
            {
                throw new System.ApplicationException("Cholesky Decomposition Failed. Please check your input data and try again. Analysis-" + (TheAnalysisNum + 1) + " Direction-" + (TheDirectionNum + 1), ex);
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException("Error creating EDP vectors. Analysis-" + (TheAnalysisNum + 1) + " Direction-" + (TheDirectionNum + 1), ex);
            }
        }

        /// <summary>
        /// Rebuilds the object from saved XML through the base class only; the statistics fields of
        /// this class stay unassigned.
        /// </summary>
        public clsResultDirectionEDPCholesky(XElement ThisNode)
            : base(ThisNode)
        {

        }

        /// <summary>
        /// Returns means by column
        /// </summary>
        private Matrix FindMeansOfMatrix(Matrix SourceMatrix)
        {
            Matrix ReturnMatrix;

            // Result is a single row with one mean per source column. For example, a column
            // holding 1, 2 and 3 sums to 6 and averages to 2.
            ReturnMatrix = new Matrix(1, SourceMatrix.ColumnCount);
            ReturnMatrix.RowHeaders[0] = "Means";
            ReturnMatrix.ColHeaders = SourceMatrix.ColHeaders;

            for (int ColNum = 0; ColNum < SourceMatrix.ColumnCount; ColNum++)
            {
                ReturnMatrix[0, ColNum] = 0;
                for (int RowNum = 0; RowNum < SourceMatrix.RowCount; RowNum++)
                {
                    ReturnMatrix[0, ColNum] = ReturnMatrix[0, ColNum] + SourceMatrix[RowNum, ColNum];
                }
                ReturnMatrix[0, ColNum] = ReturnMatrix[0, ColNum] / SourceMatrix.RowCount;
            }
            return ReturnMatrix;
        }

        /// <summary>
        /// Returns std devs by col
        /// </summary>
        private Matrix FindStdDevsOfMatrix(Matrix SourceMatrix, Matrix MeanMatrix)
        {
            Matrix ReturnMatrix;

            // Square matrix with each column's deviation on its diagonal, so that multiplying it
            // by the Cholesky factor scales row i of the factor by the deviation of EDP i. Entries
            // off the diagonal are never written here.
            ReturnMatrix = new Matrix(MeanMatrix.ColumnCount, MeanMatrix.ColumnCount);
            ReturnMatrix.ColHeaders = MeanMatrix.ColHeaders;
            ReturnMatrix.RowHeaders = MeanMatrix.ColHeaders;

            for (int ColNum = 0; ColNum < SourceMatrix.ColumnCount; ColNum++)
            {
                ReturnMatrix[ColNum, ColNum] = 0;
                for (int RowNum = 0; RowNum < SourceMatrix.RowCount; RowNum++)
                {
                    ReturnMatrix[ColNum, ColNum] = ReturnMatrix[ColNum, ColNum] + System.Math.Pow(SourceMatrix[RowNum, ColNum] - MeanMatrix[0, ColNum], 2);
                }
                // Divides by n-1 for the sample deviation. For 1, 2 and 3 with mean 2, the squared
                // gaps 1, 0 and 1 sum to 2, and 2/(3-1) gives a deviation of 1. A single row makes
                // the divisor zero.
                ReturnMatrix[ColNum, ColNum] = System.Math.Sqrt(ReturnMatrix[ColNum, ColNum] / (SourceMatrix.RowCount - 1));
            }

            return ReturnMatrix;
        }

        /// <summary>
        /// Sums for the formula followed by dividing by std devs
        /// </summary>
        private Matrix GetCorrelationCoefficientMatrix(Matrix SourceMatrix, Matrix MeanMatrix)
        {
            int ColNum;
            int Col2Num;
            int RowNum;
            Matrix PreMatrix;
            Matrix ReturnMatrix;

            //figure out premat
            PreMatrix = new Matrix(SourceMatrix.ColumnCount, SourceMatrix.ColumnCount);
            // Each entry sums the products of deviations from the means for a pair of columns. The
            // count factor is left out because it cancels in the division below.
            for (ColNum = 0; ColNum < SourceMatrix.ColumnCount; ColNum++)
            {
                for (Col2Num = 0; Col2Num < SourceMatrix.ColumnCount; Col2Num++)
                {
                    PreMatrix[ColNum, Col2Num] = 0;
                    for (RowNum = 0; RowNum < SourceMatrix.RowCount; RowNum++)
                    {
                        PreMatrix[ColNum, Col2Num] = PreMatrix[ColNum, Col2Num] + ((SourceMatrix[RowNum, ColNum] - MeanMatrix[0, ColNum]) * (SourceMatrix[RowNum, Col2Num] - MeanMatrix[0, Col2Num]));
                    }
                }
            }

            //get final corr coef matrix
            ReturnMatrix = new Matrix(SourceMatrix.ColumnCount, SourceMatrix.ColumnCount);
            ReturnMatrix.RowHeaders = SourceMatrix.ColHeaders;
            ReturnMatrix.ColHeaders = SourceMatrix.ColHeaders;
            for (ColNum = 0; ColNum < SourceMatrix.ColumnCount; ColNum++)
            {
                for (Col2Num = 0; Col2Num < SourceMatrix.ColumnCount; Col2Num++)
                {
                    // The write is transposed, but the sums are symmetric, so the result is the
                    // same. Dividing by the root of the two diagonal sums gives 1 on the diagonal.
                    // A column with no spread makes the divisor zero.
                    ReturnMatrix[Col2Num, ColNum] = PreMatrix[ColNum, Col2Num] / System.Math.Sqrt(PreMatrix[ColNum, ColNum] * PreMatrix[Col2Num, Col2Num]);
                }
            }

            return ReturnMatrix;
        }

        /// <summary>
        /// Turns correlated normal draws into lognormal values: each output row is one EDP and each
        /// column is one realization, and the row's log mean is added before exponentiating.
        /// </summary>
        private Matrix GetFinalMatrix(Matrix MeanMatrix, Matrix StdDevMatrix, Matrix NormRNMatrix, Matrix CholeskyMatrix)
        {
            Matrix YMatrix;
            Matrix ReturnMatrix;

            YMatrix = this.GetYMatrix(StdDevMatrix, NormRNMatrix, CholeskyMatrix);

            ReturnMatrix = new Matrix(YMatrix.RowCount, YMatrix.ColumnCount);
            for (int RowNum = 0; RowNum < YMatrix.RowCount; RowNum++)
            {
                for (int ColNum = 0; ColNum < YMatrix.ColumnCount; ColNum++)
                {
                    // MeanMatrix is indexed by row because output rows are EDPs. For example, with
                    // a log mean of -4.6 and Y of 0, the value is exp(-4.6), about 0.01.
                    ReturnMatrix[RowNum, ColNum] = System.Math.Exp(YMatrix[RowNum, ColNum] + MeanMatrix[0, RowNum]);
                }
            }

            ReturnMatrix.RowHeaders = YMatrix.RowHeaders;
            ReturnMatrix.ColHeaders = YMatrix.ColHeaders;

            return ReturnMatrix;
        }

        /// <summary>
        /// Given a std dev vector, a normal random matrix (R by N) and a Cholesky Lovwer Triangular
        /// Matrix (R by R or N by N), does Stdev * Cholesly * NormalRanomMatrix
        /// </summary>
        private Matrix GetYMatrix(Matrix StdDevMatrix, Matrix NormRNMatrix, Matrix CholeskyMatrix)
        {
            Matrix ReturnMatrix;
            Matrix ResultMatrix;

            // The diagonal deviation matrix times L scales each row of L by the deviation of that
            // EDP, giving a square matrix with one row and column per EDP.
            ResultMatrix = StdDevMatrix.Multiply(CholeskyMatrix);

            ReturnMatrix = new Matrix(ResultMatrix.RowCount, NormRNMatrix.ColumnCount);
            ReturnMatrix.RowHeaders = CholeskyMatrix.RowHeaders;
            ReturnMatrix.ColHeaders = NormRNMatrix.ColHeaders;

            for (int ResultRowNum = 0; ResultRowNum < ReturnMatrix.RowCount; ResultRowNum++)
            {
                for (int ResultColNum = 0; ResultColNum < ReturnMatrix.ColumnCount; ResultColNum++)
                {
                    // The inner dimension reuses the output row count, which equals ResultMatrix's
                    // column count because the matrix is square. Each entry is accumulated onto
                    // the value the new matrix starts with.
                    for (int InternalDimNum = 0; InternalDimNum < ReturnMatrix.RowCount; InternalDimNum++)
                    {
                        ReturnMatrix[ResultRowNum, ResultColNum] = ReturnMatrix[ResultRowNum, ResultColNum] + (ResultMatrix[ResultRowNum, InternalDimNum] * NormRNMatrix[InternalDimNum, ResultColNum]);
                    }
                }
            }

            return ReturnMatrix;
        }

        /// <summary>
        /// Inputs the results direction edp Cholesky data from the XML file.
        /// </summary>
        /// <param name="ResultDirectionEDP">The Results direction EDP Cholesky data.</param>
        public override void InputXML(XElement ResultDirectionEDP)
        {
            // Input the Base Class data from the XML file
            base.InputXML(ResultDirectionEDP);
        }

        /// <summary>
        /// Outputs the results direction edp Cholesky to an XML file.
        /// </summary>
        /// <returns>The XML data output.</returns>
        public override XElement OutputXML()
        {
            XElement ResultDirectionEDPCholesky = null;

            // No fields of this class are added, so only the base class data is written.
            ResultDirectionEDPCholesky = base.OutputXML();

            return ResultDirectionEDPCholesky;
        }
    }
}
