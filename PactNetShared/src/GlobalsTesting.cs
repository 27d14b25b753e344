/*
 * NUnit tests for the lognormal and normal helpers in Globals. One test round-trips a mean through
 * ConvertMeanToMedian and back through ConvertMedianToMean. The other two assert nothing; they
 * print tables of inverse-CDF values to the debug output for a person to inspect. Each table has
 * one row per probability and one tab-separated column per dispersion.
 */
using NUnit.Framework;
using System.Diagnostics;
namespace PactNet.Shared
{
    [TestFixture]
    public class GlobalsTesting
    {
        [Test]
        public static void ConvertMeanToMedian()
        {
            double OriginalMean = 6000;
            double ConvertedMedian;
            double ConvertedMean;
            // With dispersion 0.3, exp(0.3²/2) is about 1.046, so the median comes out near 6000 /
            // 1.046 ≈ 5736 before being scaled back up.
            double Dispersion = 0.3;
            ConvertedMedian = Globals.ConvertMeanToMedian(OriginalMean,Dispersion);
            ConvertedMean = Globals.ConvertMedianToMean(ConvertedMedian, Dispersion);
            // Compares with no tolerance, so it needs the divide and multiply by exp(d²/2) to
            // cancel exactly in floating point.
            Assert.AreEqual(OriginalMean,ConvertedMean);
        }

        [Test]
        public static void ShowLognormal_VariousValues()
        {
            // The median is 1, so log(median) is 0 and each printed value is exp(dispersion * z)
            // for the standard normal z at that probability.
            double[] TestDispersions = { 0.1, 0.25, 0.5 };
            double UnadjustedMedian;
            UnadjustedMedian = 1;
            ShowLogNormalCumulativeDistributions(UnadjustedMedian, TestDispersions);
        }
        [Test]
        public static void ShowNormal_VariousValues()
        {
            // The same numbers act here as standard deviations around a mean of 1.
            double[] TestDispersions = { 0.1, 0.25, 0.5 };
            double UnadjustedMeans;
            UnadjustedMeans = 1;
            ShowNormalCumulativeDistributions(UnadjustedMeans, TestDispersions);
        }

        /// <summary>
        /// Rows are sampled densely in the lower tail, with steps of 0.001 below 0.01 and 0.01 up
        /// to 0.09. Above that they go in steps of 0.001 up to just below 1, so the probability
        /// never reaches 1.
        /// </summary>
        public static void ShowLogNormalCumulativeDistributions(double UnadjustedMedian, double[] Dispersions)
        {
            int NumDispersions = Dispersions.Length;
            string OutputString;
            double RandNum;
            int i;
	        for (RandNum = 0.001; RandNum < 0.01; RandNum += 0.001) 
            {
                OutputString = RandNum.ToString();
		        for (i = 0; i < NumDispersions; i++)
                {
                    OutputString += "\t" + Globals.LognormalINVRandom(UnadjustedMedian, Dispersions[i], RandNum).ToString();
                }
                Debug.Print(OutputString);
	        }
	        for (RandNum = 0.01; RandNum < 0.09; RandNum += 0.01) 
            {
                OutputString = RandNum.ToString();
		        for (i = 0; i < NumDispersions;i++)
                {
                    OutputString += "\t" + Globals.LognormalINVRandom(UnadjustedMedian, Dispersions[i], RandNum).ToString();
                }
                Debug.Print(OutputString);
	        }
	        for (RandNum = 0.09; RandNum < 1; RandNum += 0.001) 
            {
                OutputString = RandNum.ToString();
		        for (i = 0;i < NumDispersions;i++)
                {
                    OutputString += "\t" + Globals.LognormalINVRandom(UnadjustedMedian, Dispersions[i], RandNum).ToString();
                }
                Debug.Print (OutputString);
	        }
        }
        /// <summary>
        /// Mirrors the lognormal table but calls NormalINVRandom, so each column is mean + stdDev *
        /// z. A zero standard deviation would print the mean on every row.
        /// </summary>
        public static void ShowNormalCumulativeDistributions(double UnadjustedMeans, double[] StdDevs)
        {
            int NumDispersions = StdDevs.Length;
            string OutputString;
            double RandNum;
            int i;
            for (RandNum = 0.001; RandNum < 0.01; RandNum += 0.001)
            {
                OutputString = RandNum.ToString();
                for (i = 0; i < NumDispersions; i++)
                {
                    OutputString += "\t" + Globals.NormalINVRandom(UnadjustedMeans, StdDevs[i], RandNum).ToString();
                }
                Debug.Print(OutputString);
            }
            for (RandNum = 0.01; RandNum < 0.09; RandNum += 0.01)
            {
                OutputString = RandNum.ToString();
                for (i = 0; i < NumDispersions; i++)
                {
                    OutputString += "\t" + Globals.NormalINVRandom(UnadjustedMeans, StdDevs[i], RandNum).ToString();
                }
                Debug.Print(OutputString);
            }
            for (RandNum = 0.09; RandNum < 1; RandNum += 0.001)
            {
                OutputString = RandNum.ToString();
                for (i = 0; i < NumDispersions; i++)
                {
                    OutputString += "\t" + Globals.NormalINVRandom(UnadjustedMeans, StdDevs[i], RandNum).ToString();
                }
                Debug.Print(OutputString);
            }
        }
    }
}
