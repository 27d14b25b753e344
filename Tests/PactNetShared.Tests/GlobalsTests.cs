/*
 * Checks the lognormal and normal helpers of Globals against closed-form values, their edge cases
 * at zero dispersion and invalid input, and a write-and-read round trip of a matrix CSV with and
 * without headers.
 */
using System;
using System.IO;
using MathNet.Numerics.LinearAlgebra;
using NUnit.Framework;

namespace PactNet.Shared.Tests
{
    [TestFixture]
    public class GlobalsTests
    {
        // Phi(1) and Phi(2) of the standard normal distribution.
        const double Phi1 = 0.841344746068543, Phi2 = 0.977249868051821;

        [Test]
        public void SingleLogNormCalculation_IsTheLognormalCdf()
        {
            // For x = 100·e^0.4, ln(x/100)/0.4 = 1, so the CDF must equal Phi(1).
            Assert.AreEqual(Phi1, Globals.SingleLogNormCalculation(100 * Math.Exp(0.4), 100, 0.4), 1e-9);
            // 0 is replaced by 0.0001, which equals the median here, so the result is 0.5.
            Assert.AreEqual(0.5, Globals.SingleLogNormCalculation(0, 0.0001, 0.3), 1e-9, "0 is taken as 0.0001");
            // With zero dispersion the CDF is 1 at or above the median and 0 below it.
            Assert.AreEqual(1, Globals.SingleLogNormCalculation(100, 100, 0), "zero dispersion is a step at the median");
            Assert.AreEqual(0, Globals.SingleLogNormCalculation(99, 100, 0));
            // NaN and infinite demands must throw rather than give a probability.
            Assert.Throws<ArgumentException>(() => Globals.SingleLogNormCalculation(double.NaN, 100, 0.4));
            Assert.Throws<ArgumentException>(() => Globals.SingleLogNormCalculation(double.PositiveInfinity, 100, 0.4));
        }

        [Test]
        public void LognormalINVRandom_IsTheInverseLognormalCdf()
        {
            // The inverse of the lognormal check above: p = Phi(1) gives back 100·e^0.4 ≈ 149.18.
            Assert.AreEqual(100 * Math.Exp(0.4), Globals.LognormalINVRandom(100, 0.4, Phi1), 1e-6);
            Assert.AreEqual(100, Globals.LognormalINVRandom(100, 0, 0.9));
        }

        [Test]
        public void NormalINVRandom_IsTheInverseNormalCdf()
        {
            // p = Phi(2) lies two standard deviations up: 10 + 2·2 = 14.
            Assert.AreEqual(14, Globals.NormalINVRandom(10, 2, Phi2), 1e-6);
            Assert.AreEqual(10, Globals.NormalINVRandom(10, 0, 0.9));
        }

        [Test]
        public void MedianMeanConversions_UseExpOfHalfDispersionSquared()
        {
            // exp(0.4^2 / 2) = exp(0.08) = 1.0832870676749586
            Assert.AreEqual(108.32870676749586, Globals.ConvertMedianToMean(100, 0.4), 1e-9);
            Assert.AreEqual(100, Globals.ConvertMeanToMedian(108.32870676749586, 0.4), 1e-9);
            // Zero dispersion makes the factor e^0 = 1, so mean and median are equal.
            Assert.AreEqual(250, Globals.ConvertMeanToMedian(250, 0));
        }

        [Test]
        public void MatrixFiles_RoundTripWithAndWithoutHeaders()
        {
            string file = Path.Combine(Path.GetTempPath(), "PactNetShared.Tests") + "\\Exports\\matrix.csv";
            Matrix m = new Matrix(2, 3);
            double[] values = { 1.5, -2.25, 0, 3e-5, 1234.5678, 7 };
            for (int i = 0; i < 6; i++)
            {
                // Fills row by row: i / 3 is the row and i % 3 the column, so row 0 is 1.5, -2.25,
                // 0.
                m[i / 3, i % 3] = values[i];
            }
            m.RowHeaders = new[] { "Floor 1", "Floor 2" };
            m.ColHeaders = new[] { "Dir 1", "Dir 2", "Non-Dir" };

            Globals.WriteMatrixToFile(file, m);
            AssertSameValues(m, Globals.ReadMatrixFromFile(file));

            Globals.WriteMatrixToFile(file, m, true);
            // With headers, the first line is an empty corner cell followed by the column headers.
            StringAssert.StartsWith(",Dir 1,Dir 2,Non-Dir", File.ReadAllText(file));
            AssertSameValues(m, Globals.ReadMatrixFromFileWithHeaders(file));
        }

        static void AssertSameValues(Matrix expected, Matrix actual)
        {
            Assert.AreEqual(expected.RowCount, actual.RowCount);
            Assert.AreEqual(expected.ColumnCount, actual.ColumnCount);
            for (int r = 0; r < expected.RowCount; r++)
                for (int c = 0; c < expected.ColumnCount; c++)
                    Assert.AreEqual(expected[r, c], actual[r, c]);
        }
    }
}
