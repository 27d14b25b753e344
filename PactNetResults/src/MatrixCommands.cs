using System;
using System.Linq;
using PactNet.Shared;
using System.Xml.Linq;
using MathNet.Numerics.LinearAlgebra;
using DalvoVel;

namespace PactNet.Results {
    public class MatrixCommands {
        #region Random Generation Based on RandObject
        //Function to generate a random matrix of normal variables, with N column and M rows
        public static Matrix GetNormalRandomMatrix(SSRandom RandObject, int NumCols, int NumRows) {
            Matrix NewMatrix = new Matrix(NumCols, NumRows);

            for (int i = 0; i < NumRows; i++) {
                NewMatrix.ColHeaders[i] = "Real " + (i + 1);
            }

            for (int j = 0; j < NumCols; j++) {
                for (int k = 0; k < NumRows; k++) {
                    NewMatrix[j, k] = Globals.NormalINVRandom(0, 1, RandObject.NextDouble());
                }
            }

            return NewMatrix;
        }
        #endregion

        #region Eigen Factor Analysis

        //Checks a matrix and reports problematic values
        public static string CheckMatrix(Matrix MatrixToCheck) {

            string SummaryText = "";

            for (int i = 0; i < MatrixToCheck.RowCount; i++) {
                for (int j = 0; j < MatrixToCheck.ColumnCount; j++) {
                    //See if NaN
                    if (Double.IsNaN(MatrixToCheck[i, j])) {
                        SummaryText += "Entry at " + i + ":" + j + " is NaN\r\n";
                    }

                    //See if Infi
                    if (Double.IsInfinity(MatrixToCheck[i, j])) {
                        SummaryText += "Entry at " + i + ":" + j + " is infinite\r\n";
                    }
                }
            }

            return SummaryText;

        }

        //Takes an EDPI matrix and returns the Log N matrix
        public static Matrix CreateOriginalCombinedLogMatrix(Matrix OriginalEDPI) {
            Matrix NewMatrix = OriginalEDPI.Clone();
            NewMatrix.TransformAllElements(s => (Math.Log(s)));
            return NewMatrix;
        }

        //Converts a Matrix to X.Y Node
        public static XElement MatrixToXML(Matrix MatrixObject) {
            double[,] TheArray = MatrixObject.CopyToArray();
            string ConvertedArray = SSArrayConversion.Array2DToString(TheArray, 2);
            XElement NewXML = new XElement("Matrix");
            NewXML.Value = ConvertedArray;
            return NewXML;
        }

        //Takes a node of X,Y and sets as a matrix
        public static Matrix XMLToMatrix(XElement MatrixNode) {
            if (MatrixNode == null) {
                return new Matrix(1, 1);
            }
            string ConvertedArray = (string)SSXML.ReadXML(MatrixNode, "Matrix", (object)"");
            double[,] TheArray = SSArrayConversion.String2DToArray(ConvertedArray);
            Matrix NewMatrix = Matrix.Create(TheArray);
            return NewMatrix;
        }

        //Goes from an X,1 to an X,X matrix
        public static Matrix ConvertToDiag(Matrix OriginalMatrix) {
            Matrix NewMatrix = new Matrix(OriginalMatrix.RowCount, OriginalMatrix.RowCount);
            for (int i = 0; i < OriginalMatrix.RowCount; i++) {
                NewMatrix[i, i] = OriginalMatrix[i, 0];
            }
            NewMatrix.RowHeaders = OriginalMatrix.RowHeaders;
            NewMatrix.ColHeaders = OriginalMatrix.RowHeaders;
            return NewMatrix;
        }

        //Finds the means of a matrix (given an X,Y is returns a 1,Y)
        public static Matrix FindMeansOfMatrix(Matrix SourceMatrix) {
            Matrix MeanMatrix = new Matrix(1, SourceMatrix.ColumnCount);
            MeanMatrix.RowHeaders[0] = "Means";
            MeanMatrix.ColHeaders = SourceMatrix.ColHeaders;
            for (int i = 0; i < SourceMatrix.ColumnCount; i++) {
                MeanMatrix[0, i] = 0;
                for (int j = 0; j < SourceMatrix.RowCount; j++) {
                    MeanMatrix[0, i] += SourceMatrix[j, i];
                }
                MeanMatrix[0, i] = MeanMatrix[0, i] / SourceMatrix.RowCount;
            }
            return MeanMatrix;
        }

        //Finds the variance of an array
        public static double FindVariance(double[] OneDArray) {
            return FindVariance(FindMean(OneDArray), OneDArray);
        }

        //Finds the mean of an array
        public static double FindMean(double[] OneDArray) {
            return OneDArray.Average();
        }

        //Finds the variance of an array given its mean
        public static double FindVariance(double Mean, double[] OneDArray) {
            double SumSqr = 0;
            for (int j = 0; j < OneDArray.Length; j++) {
                SumSqr += Math.Pow(OneDArray[j] - Mean, 2);
            }
            return SumSqr / (OneDArray.Length - 1);
        }

        //Finds the covariance of two arrays (each of length X)
        public static double FindCovariance(double[] Array1, double[] Array2) {
            double Mean1 = FindMean(Array1);
            double Mean2 = FindMean(Array2);
            double TempCovar = 0;
            for (int j = 0; j < Array1.Length; j++) {
                TempCovar += ((Array1[j] - Mean1) * (Array2[j] - Mean2)) / (Array1.Length - 1);
            }
            return TempCovar;
        }

        //Counts the Eigen values less than zero (in a 1,X matrix)
        public static int NumEigenValuesLessThanZero(Matrix EigenValues) {
            int NumNegative = 0;
            foreach (double SingleEigen in EigenValues.GetArray()[0]) {
                if (SingleEigen < 0) {
                    NumNegative++;
                }
            }
            return NumNegative;
        }

        //Finds the covariance matrix from an Y, Real 1 to Y, Y matrix
        public static Matrix FindCovarianceMatrix(Matrix TempMatrix) {
            Matrix TransposedMatrix = TempMatrix.Clone();
            TransposedMatrix.Transpose();
            double[][] TransposedArray = TransposedMatrix.GetArray();
            double[,] TrueMatrix = new double[TransposedArray.Length, TransposedArray.Length];
            for (int j = 0; j < TransposedArray.Length; j++) {
                for (int k = 0; k < TransposedArray.Length; k++) {
                    TrueMatrix[j, k] = FindCovariance(TransposedArray[j], TransposedArray[k]);
                }
            }
            Matrix CovarianceMatrix = Matrix.Create(TrueMatrix);
            CovarianceMatrix.RowHeaders = TempMatrix.ColHeaders;
            CovarianceMatrix.ColHeaders = TempMatrix.ColHeaders;
            return CovarianceMatrix;
        }
        #endregion
    }
}
