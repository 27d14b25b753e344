/*
 * Builds the hazard-curve table for the Word report from the runs in CurrentProject. Rows are
 * appended in a fixed order: a header, an "Sa Min" row from the run collection's minimum point,
 * one row for each run, then an "Sa Max" row. Each data row passes a label, an SA value and a MAFE
 * value to the row builder.
 */
using PactNet.BuildingProject;
using DocumentFormat.OpenXml;
using Wordprocessing = DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        internal Wordprocessing.Table GenerateHazardCurveTable()
        {
            Wordprocessing.Table tbl = new Wordprocessing.Table();

            // Create a TableProperties object and specify its border information.
            Wordprocessing.TableProperties tblProp = GenerateHazardCurveTableProperties();
            // Append the TableProperties object to the empty table.
            tbl.Append(tblProp);

            // Create a TableGrid object.
            Wordprocessing.TableGrid tg = GenerateHazardCurveTableGrid();
            // Append the TableGrid object to the empty table.
            tbl.Append(tg);

            Wordprocessing.TableRow tr = GenerateHazardCurveTableHeaderRow();
            tbl.Append(tr);
            // CurrentProject must be assigned before this is called, or reading AllRuns throws a
            // NullReferenceException.
            tr = GenerateHazardCurveTableRow("Sa Min", CurrentProject.AllRuns.MinPointSA, CurrentProject.AllRuns.MinPointMAFE);
            tbl.Append(tr);
            for (int i = 0; i < CurrentProject.AllRuns.AllRuns.Count; i++)
            {
                clsRun thisRun = CurrentProject.AllRuns.AllRuns[i];
                // Labels are 1-based, so the run at index 2 named "R3" appears as "3 - R3".
                tr = GenerateHazardCurveTableRow((i + 1).ToString() + " - " + thisRun.RunName, thisRun.SA, thisRun.MAFE);
                tbl.Append(tr);
            }
            tr = GenerateHazardCurveTableRow("Sa Max", CurrentProject.AllRuns.MaxPointSA, CurrentProject.AllRuns.MaxPointMAFE);
            tbl.Append(tr);
            return tbl;
        }
    }
}
