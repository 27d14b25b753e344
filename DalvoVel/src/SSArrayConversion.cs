using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DalvoVel
{
    /// <summary>
    /// Converts arrays to and from comma separated text (one row a line), as written to XML and .csv files.
    /// </summary>
    public static class SSArrayConversion
    {
        private static readonly char[] LineBreaks = new char[] { '\r', '\n' };

        public static double[,] String2DToArray(string CSVString)
        {
            return String2DToArray(CSVString, false);
        }

        /// <summary>
        /// Reads a table whose first row holds column names and whose first column holds row names.
        /// </summary>
        public static double[,] String2DToArrayIgnoreHeaders(string CSVString)
        {
            return String2DToArray(CSVString, true);
        }

        private static double[,] String2DToArray(string CSVString, bool IgnoreHeaders)
        {
            List<string> rows = CSVString.Split(LineBreaks, StringSplitOptions.RemoveEmptyEntries).Where(r => r.Trim() != "").ToList();
            int skip = IgnoreHeaders ? 1 : 0;
            if (IgnoreHeaders && rows.Count > 0) rows.RemoveAt(0);
            List<string[]> cells = rows.Select(r => r.Split(',').Skip(skip).ToArray()).ToList();
            int cols = cells.Count == 0 ? 0 : cells.Max(c => c.Length);
            double[,] ret = new double[cells.Count, cols];
            for (int i = 0; i < cells.Count; i++)
            {
                for (int j = 0; j < cells[i].Length; j++)
                {
                    ret[i, j] = ParseValue(cells[i][j]);
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the array a row a line; every value keeps at least MinDecimals decimal places.
        /// </summary>
        public static string Array2DToString(double[,] TheArray, int MinDecimals)
        {
            return Array2DToString(TheArray, null, null, MinDecimals);
        }

        /// <summary>
        /// Writes the array a row a line, each row starting with its name.
        /// </summary>
        public static string Array2DToString(double[,] TheArray, string[] RowNames)
        {
            return Array2DToString(TheArray, null, RowNames, 0);
        }

        /// <summary>
        /// Writes a header row of column names (after an empty corner cell), then each row starting with its name.
        /// </summary>
        public static string Array2DToString(double[,] TheArray, string[] ColNames, string[] RowNames)
        {
            return Array2DToString(TheArray, ColNames, RowNames, 0);
        }

        private static string Array2DToString(double[,] TheArray, string[] ColNames, string[] RowNames, int MinDecimals)
        {
            StringBuilder sb = new StringBuilder();
            if (ColNames != null)
            {
                sb.Append("," + string.Join(",", ColNames) + "\r\n");
            }
            for (int i = 0; i <= TheArray.GetUpperBound(0); i++)
            {
                List<string> values = new List<string>();
                if (RowNames != null) values.Add(RowNames[i]);
                for (int j = 0; j <= TheArray.GetUpperBound(1); j++)
                {
                    values.Add(FormatValue(TheArray[i, j], MinDecimals));
                }
                sb.Append(string.Join(",", values) + "\r\n");
            }
            return sb.ToString();
        }

        public static double[] String1DToArray(string CSVString)
        {
            return CSVString.Split(',').Where(s => s.Trim() != "").Select(ParseValue).ToArray();
        }

        public static string Array1DToString(double[] TheArray)
        {
            return string.Join(",", TheArray.Select(v => FormatValue(v, 0)));
        }

        private static string FormatValue(double Value, int MinDecimals)
        {
            string s = Value.ToString("R", CultureInfo.InvariantCulture);
            if (MinDecimals > 0 && !s.Contains("E") && !double.IsNaN(Value) && !double.IsInfinity(Value))
            {
                int decimals = s.Contains(".") ? s.Length - s.IndexOf('.') - 1 : 0;
                if (decimals == 0) s += ".";
                s += new string('0', Math.Max(0, MinDecimals - decimals));
            }
            return s;
        }

        private static double ParseValue(string Value)
        {
            return Value.Trim() == "" ? 0 : double.Parse(Value.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
