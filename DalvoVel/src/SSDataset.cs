/*
 * Wraps ADO.NET calls for SQL Server discovery and a few DataTable chores. The discovery methods
 * build a connection string with GetConnString. Each opens a SqlConnection just long enough for
 * one GetSchema call and returns that schema table. FilterDataSet rewrites a table in place so
 * that only the rows a DataView selects remain. The remaining helpers turn a column into a comma
 * list for SQL, compare or pick between loosely typed cell values, and map booleans to and from 0
 * and 1.
 */
using System;
using System.Collections.Generic;
using IEnumerable=System.Collections.IEnumerable;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;

namespace DalvoVel
{
    public static class SSDataset
    {
        /// <summary>
        /// Asks SqlDataSourceEnumerator for the SQL Server instances it can see; the named empty
        /// table made first is replaced by the enumerator's result.
        /// </summary>
        public static System.Data.DataTable GetAllSqlDataSources()
        {
            System.Data.DataTable tempresult = new System.Data.DataTable("DataSources");
            tempresult = SqlDataSourceEnumerator.Instance.GetDataSources();
            return tempresult;
        }

        public static System.Data.DataTable GetAllDatabases(String SqlServerName, bool IntegratedLogin, String UserName, String Password)
        {
            System.Data.DataTable TheDataTable = new System.Data.DataTable("AllDatabases");

            // Passing an empty database name leaves the database key out of the connection string,
            // so the list is read through the login's default database.
            using (SqlConnection SqlCon = new SqlConnection(GetConnString(SqlServerName, "", IntegratedLogin, UserName, Password)))
            {
                SqlCon.Open();

                TheDataTable = SqlCon.GetSchema("Databases");
            }

            return TheDataTable;
        }

        public static System.Data.DataTable GetAllTables(String SqlServerName, String Database, bool IntegratedLogin, String UserName, String Password)
        {
            System.Data.DataTable TheDataTable = new System.Data.DataTable();

            using (SqlConnection SqlConn = new SqlConnection(GetConnString(SqlServerName, Database, IntegratedLogin, UserName, Password)))
            {
                SqlConn.Open();

                TheDataTable = SqlConn.GetSchema("Tables");
            }

            return TheDataTable;
        }

        public static System.Data.DataTable GetAllFields(String SqlServerName, String Database, String TableName, bool IntegratedLogin, String UserName, String Password)
        {
            System.Data.DataTable TheDataTable = new System.Data.DataTable("AllFields");

            using (SqlConnection SqlConn = new SqlConnection(GetConnString(SqlServerName, Database, IntegratedLogin, UserName, Password)))
            {
                SqlConn.Open();
                // The Columns schema takes four restrictions in the order catalog, schema, table,
                // column, and null means unrestricted, so setting only index 2 returns every
                // column of tables with that name.
                String[] restrictionValues = new String[4];
                for (int i = 0; i <= 3; i++)
                {
                    restrictionValues[i] = null;
                }
                restrictionValues[2] = TableName;
                TheDataTable = SqlConn.GetSchema("Columns", restrictionValues);
            }

            return TheDataTable;
        }

        /// <summary>
        /// Appends only non-empty pieces: ("srv", "db", false, "u", "p") gives
        /// "Server=srv;database=db;uid=u;pwd=p". A null server or database is not equal to "" and
        /// is appended as an empty value. With IntegratedLogin the user name and password are
        /// ignored.
        /// </summary>
        public static String GetConnString(String DatabaseServer, String Database, bool IntegratedLogin, String UserName, String Password)
        {
            String ConnString = "";

            if (DatabaseServer != "")
            {
                ConnString = "Server=" + DatabaseServer + ";";
            }            
            if (Database != "")
            {
                ConnString = ConnString + "database=" + Database + ";";
            }
            if (IntegratedLogin == true)
            {
                ConnString = ConnString + "integrated security=SSPI;persist security info=False;Trusted_Connection=Yes";
            }
            else
            {
                ConnString = ConnString + "uid=" + UserName + ";pwd=" + Password;
            }            

            return ConnString;
        }


        public static void FilterDataSet(ref System.Data.DataSet theDataSet, String TableName, String Filter)
        {
            FilterDataSet(ref theDataSet, TableName, Filter, "", DataViewRowState.CurrentRows);
        }

        public static void FilterDataSet(ref System.Data.DataSet theDataSet, String TableName, String Filter, String Sort)
        {
            FilterDataSet(ref theDataSet, TableName, Filter, Sort, DataViewRowState.CurrentRows);
        }

        public static void FilterDataSet(ref System.Data.DataSet theDataSet, String TableName, String Filter, String Sort, DataViewRowState RowState)
        {
            // Matching rows are copied out first because the view reads from the same table that
            // is cleared next; the clone carries the schema only.
            System.Data.DataTable tempResult = theDataSet.Tables[TableName].Clone();
            var theDataView = new System.Data.DataView(theDataSet.Tables[TableName], Filter, Sort, RowState);
            foreach (DataRowView dataRowView in theDataView)
            {
                tempResult.Rows.Add(dataRowView.Row.ItemArray);
            }
            // After the clear, the kept rows are added back as new rows in the view's sort order,
            // so their earlier row states and original values are not kept.
            theDataSet.Tables[TableName].Clear();
            foreach (DataRow r in tempResult.Rows)
            {
                theDataSet.Tables[TableName].Rows.Add(r.ItemArray);
            }
        }

        /// <summary>
        /// Both null counts as equal and exactly one null as unequal; otherwise A's runtime Equals
        /// decides, so a boxed int 1 and a boxed double 1.0 are not equal.
        /// </summary>
        public static bool ColumnEqual(object A, object B)
        {
            if ((A == null & B == null))
            {
                return true;
            }
            else if ((A == null | B == null))
            {
                return false;
            }
            return A.Equals(B);
        }

        /// <summary>
        /// A null argument yields the other one. Values compare through SSMath.ObjectToDouble,
        /// where text that is not a number counts as 0, so ReturnGreater("abc", -1) returns "abc".
        /// On a tie B is returned.
        /// </summary>
        public static object ReturnGreater(object A, object B)
        {
            if (A == null)
            {
                return B;
            }
            if (B == null)
            {
                return A;
            }
            if (DalvoVel.SSMath.ObjectToDouble(A) > DalvoVel.SSMath.ObjectToDouble(B))
            {
                return A;
            }
            else
            {
                return B;
            }
        }

        /// <summary>
        /// Builds the body of an SQL IN list. Strings are quoted and embedded quotes doubled, so
        /// O'Brien and Ann give 'O''Brien','Ann', while numbers are joined bare, as 1,2. The
        /// trailing comma is cut, and with no rows the result is "0", quoted or not.
        /// </summary>
        public static String GetSQLStringFromColumn(ref System.Data.DataTable theDataTable, String theColumnName, bool isString){
            String tempresult = "";
            if (isString)
            {
                foreach (DataRow r in theDataTable.Rows)
                {
                    tempresult = tempresult + "'" + r[theColumnName].ToString().Replace("'", "''") + "',";
                }
            }
            else
            {
                foreach (DataRow r in theDataTable.Rows)
                {
                    tempresult = tempresult + r[theColumnName].ToString() + ",";
                }
            }
            if (tempresult != "")
            {
                tempresult = tempresult.Substring(0, tempresult.Length - 1);
            }
            else
            {
                tempresult = "0";
            }
            return tempresult;
        }

        /// <summary>
        /// Same as the DataTable version, but it walks the view, so only rows that pass the view's
        /// filter and row state are listed, in the view's sort order.
        /// </summary>
        public static String GetSqlStringFromColumn(ref System.Data.DataView theDataView, String theColumnName, bool isString){
            String tempresult = "";
            if (isString)
            {
                foreach (DataRowView r in theDataView)
                {
                    tempresult = tempresult + "'" + r.Row[theColumnName].ToString().Replace("'", "''") + "',";
                }
            }
            else
            {
                foreach (DataRowView r in theDataView)
                {
                    tempresult = tempresult + r.Row[theColumnName].ToString() + ",";
                }
            }
            if (tempresult != "")
            {
                tempresult = tempresult.Substring(0, tempresult.Length - 1);
            }
            else
            {
                tempresult = "0";
            }
            return tempresult;
        }

        public static String BooleanToDB(bool Value)
        {
            if (Value)
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// Any nonzero value, negatives included, maps to true.
        /// </summary>
        public static bool DBToBoolean(int value)
        {
            if (value == 0)
            {
                return false;
            }
            return true;
        }

    }   
}
