using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Distributions = MathNet.Numerics.Distributions;
using System.Drawing;
using MathNet.Numerics.LinearAlgebra;

namespace PactNet.Shared
{
    public class Globals
    {
        public const int MaxDir = 2;
        private static string DataFileRootCached = "";
        public enum ResultViewTypes
        {
            None,
            Cost,
            Time,
            Injuries,
            Deaths,
            Carbon,
            Energy
        };
        /// <summary>
        /// Gets the export directory below the data file root.
        /// </summary>
        public static string ExportDir()
        {
            return GetDataFileRoot() + "\\Exports\\";
        }
        /// <summary>
        /// Opens the export directory in the desktop's file viewer: the full path gives the real
        /// folder, and as Mono's shell opens no folder, Linux hands it to xdg-open. Throws if the
        /// folder cannot be handed on.
        /// </summary>
        public static void OpenExportDir()
        {
            string Folder = Path.GetFullPath(ExportDir());
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + Folder + "\"");
            else
                System.Diagnostics.Process.Start(Folder);
        }
        public static string DataFiles()
        {
            return GetDataFileRoot() + "\\DataFiles";
        }
        public static string Templates()
        {
            return GetDataFileRoot() + "\\Templates";
        }
        public static string Projects()
        {
            return GetDataFileRoot() + "\\Projects";
        }
        public static string Reports()
        {

            return GetDataFileRoot() + "\\Reports";
        }
        /// <summary>
        /// Gets the data file root - looks in the common application data folder first, then in the
        /// application's startup directory.
        /// </summary>
        public static string GetDataFileRoot()
        {
            if (DataFileRootCached != "")
            {
                return DataFileRootCached;
            }
            string commondata = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            if (System.IO.Directory.Exists(commondata))
            {
                if (Directory.Exists(commondata + "\\Pact"))
                {
                    if (Directory.Exists(commondata + "\\Pact\\ATCCurves"))
                    {
                        DataFileRootCached = commondata + @"\Pact";
                        return DataFileRootCached;
                    }
                 }
            }

            if (System.IO.Directory.Exists(Application.StartupPath + "\\ATCCurves"))
            {
                DataFileRootCached = Application.StartupPath;
                return DataFileRootCached;
            }
            MessageBox.Show("Could not find data directory");
            throw new ApplicationException("Could not find data directory");

        }

        /// <summary>
        /// This calculates a single lognormal normal value for a distribution 
        /// given a median and a dispersion (standard deviation).
        /// </summary>
        /// <param name="CalcPoint">Point on the x axis to calculate the "probability that the calculation is above that point" (real word values)</param>
        /// <param name="Median">Single lognormal "median" value (real world values) - i.e. the cumulative distribution is 0.5000 at this point on the x-axis</param>
        /// <param name="Dispersion">the "standard deviation" in real world natural log space</param>
        public static double SingleLogNormCalculation(double CalcPoint, 
            double Median, double Dispersion)
        {
            double retval = 0;

            if (Double.IsNaN(CalcPoint))
            {
                throw new ArgumentException("Can not do a lognorm calculation on a NaN");
            }
            else if (Double.IsInfinity(CalcPoint))
            {
                throw new ArgumentException(
                    "Can't do a lognorm calculation on an infinite number");
            }
            if (CalcPoint == 0)
            {
                CalcPoint = .0001; //Even for "no delay" there are small costs - use a tiny value so this will work
            }
            if (Dispersion == 0)
            {
                if (CalcPoint >= Median)
                {
                    return 1;
                } else
                { return 0;
                }
            }

            Distributions.LognormalDistribution NormCalc = new
                Distributions.LognormalDistribution(
                Math.Log(Median), Dispersion);

            retval = NormCalc.CumulativeDistribution(CalcPoint);
            return retval;
        }


        /// <summary>
        /// Converts a median to a mean with a given dispersion, given
        /// the NRI resilience equation: Mean = Median * exp(Dispersion^2 / 2)
        /// </summary>
        /// <param name="LognormalMedian">Median to convert to a mean, in the same scale as the mean</param>
        /// <param name="LognormalDispersion">dispersion around the mean</param>
        public static double ConvertMedianToMean(double LognormalMedian, double LognormalDispersion)
        {
            double mean = LognormalMedian * Math.Exp(LognormalDispersion * LognormalDispersion / 2);
            return mean;
        }

        /// <summary>
        /// Converts a mean to a median with a given dispersion, using
        /// Median = Mean / sqrt(1 + Dispersion^2)
        /// </summary>
        /// <param name="LognormalMean">Estimate to convert to a median, in the same scale as the mean</param>
        /// <param name="LognormalDispersion">dispersion around the median</param>
        /// <returns></returns>
        private static double ConvertMeanToMedianPorter(double LognormalMean, double LognormalDispersion)
        {
            double retval = LognormalMean / Math.Sqrt(1 + Math.Pow(LognormalDispersion, 2)); 
            return retval;
        }
        /// <summary>
        /// Converts a mean to a median with a given dispersion, the inverse of
        /// Mean = Median * exp(Dispersion^2 / 2)
        /// </summary>
        /// <param name="LognormalMean">Estimate to convert to a median, in the same scale as the mean</param>
        /// <param name="LognormalDispersion">dispersion around the median</param>
        /// <returns></returns>
        public static double ConvertMeanToMedian(double LognormalMean, double LognormalDispersion)
        {
            if (LognormalDispersion == 0)
            { return LognormalMean; }
            double FromPorter = 1 / (Math.Exp(Math.Pow(LognormalDispersion, 2) / 2) / LognormalMean);
            return FromPorter;
        }

        /// <summary>
        /// This does a the back calculation from normal log space to real world space
        /// </summary>
        /// <param name="Median">Median real world value on the x-axis of the lognormal distribution</param>
        /// <param name="Dispersion">Standard deviation in natural log space</param>
        /// <param name="RandNum">Random number (the y-value - probability of happening)</param>
        public static double LognormalINVRandom(double Median, double Dispersion, double RandNum)
        {
            if (Dispersion == 0)
            {
                return Median;  //It's a point-valued distribution, get median value.
            }
            else
            {
                Distributions.LognormalDistribution LogCalc = new Distributions.LognormalDistribution(Math.Log(Median), Dispersion);
                return LogCalc.InverseCumulativeDistribution(RandNum);
            }

        }
        /// <summary>
        /// This calcuates the back calculation for normal distributions.
        /// </summary>
        /// <param name="Mean">mean value on the x-axis of the normal distribution</param>
        /// <param name="StdDeviation">Standard deviation of the normal distribution.</param>
        /// <param name="RandNum">Random number (the y-value - probability of happening)</param>
        public static double NormalINVRandom(double Mean, double StdDeviation, double RandNum)
        {
            if (StdDeviation == 0)
            {
                return Mean;
            }
            double RetVal;
            Distributions.NormalDistribution LogCalc =
                new Distributions.NormalDistribution(Mean, StdDeviation);
            RetVal = LogCalc.InverseCumulativeDistribution(RandNum);
            return RetVal;
        }

   
        public static Color[] GetDSColors(int NumDamageStates)
        {
            Color[] ds_colors = null;
            ds_colors = new Color[NumDamageStates];
            if (NumDamageStates == 1)
            {
                ds_colors[0] = Color.Red;
            }
            if (NumDamageStates == 2)
            {
                ds_colors[0] = Color.ForestGreen;
                ds_colors[1] = Color.Red;
            }
            if (NumDamageStates == 3)
            {
                ds_colors[0] = Color.ForestGreen;
                ds_colors[1] = Color.Yellow;
                ds_colors[2] = Color.Red;
            }

            if (NumDamageStates == 4)
            {
                ds_colors[0] = Color.ForestGreen;
                ds_colors[1] = Color.Yellow; 
                ds_colors[2] = Color.Orange;
                ds_colors[3] = Color.Red;
            }

            if (NumDamageStates == 5)
            {
                ds_colors[0] = Color.ForestGreen;
                ds_colors[1] = Color.FromArgb(128, 255, 0);
                ds_colors[2] = Color.FromArgb(255, 255, 0);
                ds_colors[3] = Color.FromArgb(255, 128, 0);
                ds_colors[4] = Color.FromArgb(255, 0, 0);
            }

            if (NumDamageStates > 5)
            {
                for (int c = 0; c <= (NumDamageStates - 1) / 2; c++)
                {

                    ds_colors[c] = Color.FromArgb((int)(c /
                         ((NumDamageStates - 1) / 2.0) * 255), 255, 0);


                }
                for (int c = (NumDamageStates - 1) / 2 + 1; c <= NumDamageStates - 1; c++)
                {
                    ds_colors[c] = Color.FromArgb(255,
                        (int)((NumDamageStates - 1 - c) / (NumDamageStates * 1.0 / 2) * 255),
                        0);

                }
            }
            return ds_colors;
        }
        /// <summary>
        /// Writes a matrix to a file.  No headers or tags are included.
        /// </summary>
        /// <param name="Filename">Path and filename</param>
        /// <param name="MatrixToWrite">Matrix to write</param>
        public static void WriteMatrixToFile(string Filename, Matrix MatrixToWrite)
        {
            WriteMatrixToFile(Filename, MatrixToWrite, false);
        }
        /// <summary>
        /// Writes a matrix to a file.  Can either use just values or headers and values
        /// </summary>
        /// <param name="Filename">Path and file name</param>
        /// <param name="MatrixToWrite">Matrix to write</param>
        /// <param name="IncludeHeaders">Use headers</param>
        public static void WriteMatrixToFile(string Filename, Matrix MatrixToWrite, bool IncludeHeaders)
        {
            int r, c;
            StringBuilder outputstring = new StringBuilder(MatrixToWrite.RowCount * MatrixToWrite.ColumnCount * 20);
            string parent = Path.GetDirectoryName(Path.GetFullPath(Filename));
            if (!Directory.Exists(parent))
            {
                Directory.CreateDirectory(parent);
            }
            if (IncludeHeaders)
            {
                for (c = 0; c < MatrixToWrite.ColumnCount; c++)
                {
                    outputstring.Append(",");
                    outputstring.Append(MatrixToWrite.ColHeaders[c]);
                }
                outputstring.AppendLine();
            }
            for (r = 0; r < MatrixToWrite.RowCount; r++)
            {
                if (IncludeHeaders)
                {
                    outputstring.Append(MatrixToWrite.RowHeaders[r]);
                    outputstring.Append(",");
                }
                outputstring.Append(MatrixToWrite[r, 0]);
                for (c = 1; c < MatrixToWrite.ColumnCount; c++)
                {
                    outputstring.Append(",");
                    outputstring.Append(MatrixToWrite[r,c]);
                }
                outputstring.AppendLine();
            }
            StreamWriter strm = File.CreateText(Filename);
            try
            {
                strm.Write(outputstring.ToString());
            }
            finally
            {
                strm.Close();
            }
        }

        /// <summary>
        /// Reads a matrix from a file.  Does not allow any headers at all.
        /// </summary>
        /// <param name="Filename">Filename to read</param>
        public static Matrix ReadMatrixFromFile(string Filename)
        {
            string fileContents =  File.ReadAllText(Filename);
            double[,] vals = DalvoVel.SSArrayConversion.String2DToArray(fileContents);
            return Matrix.Create(vals);
        }
        /// <summary>
        /// Reads a matrix from a file.  Allows for headers - the top most header should probably be blank.
        /// </summary>
        /// <param name="Filename">Filename to read</param>
        public static Matrix ReadMatrixFromFileWithHeaders(string Filename)
        {
            string fileContents = File.ReadAllText(Filename);
            double[,] vals = DalvoVel.SSArrayConversion.String2DToArrayIgnoreHeaders(fileContents);
            return Matrix.Create(vals);
        }

        /// <summary>
        /// Writes a string out to a file.
        /// </summary>
        /// <param name="Filename">File path and name</param>
        /// <param name="StringInfo">String info to write</param>
        public static void WriteStringToFile(string Filename, string StringInfo)
        {
            string parent = Path.GetDirectoryName(Path.GetFullPath(Filename));
            if (!Directory.Exists(parent))
            {
                Directory.CreateDirectory(parent);
            }
            StreamWriter strm = File.CreateText(Filename);
            try
            {
                strm.WriteLine(StringInfo);
            }
            catch
            {
                throw;
            }
            finally
            {
                strm.Close();
            }
        }

         public static string VersionNum = "3.0.0";
    }
}
