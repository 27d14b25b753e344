/*
 * Static helpers that escape text for SQL literals and convert database values to strings, doubles
 * or ints, defaulting to empty or zero.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace DalvoVel
{
    public static class SSConvert
    {
        public static string SDBStr(string textString)
        {
            Regex rUpdate = new Regex("'");
            // Doubling each single quote keeps it inside a quoted literal: it's becomes it''s.
            return rUpdate.Replace(textString, "''");
        }
        public static string SNStr(object Variable1)
        {
            if (Variable1 == DBNull.Value) return "";
            else return Convert.ToString(Variable1);
        }
        public static double SNDbl(object InString)
        {
            double dValue;
            // Text that fails to parse, such as DBNull's empty string, yields 0 rather than
            // throwing.
            if (double.TryParse(InString.ToString(), out dValue)) return dValue;
            else return 0;
        }
        public static int SNInt(object InString)
        {
            int iValue;
            if (int.TryParse(InString.ToString(), out iValue)) return iValue;
            else return 0;
        }

    }
}
