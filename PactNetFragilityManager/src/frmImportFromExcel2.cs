/*
 * Reads three fixed worksheets of an .xlsx package into string-only tables by fixed column
 * position, merges them row by row into the first table, shows it in the preview grid and passes
 * it to UniversalImport. For each row, UniversalImport finds or creates the library record by ID
 * and queues ParseErrorInfo entries, each naming a target object, a property and a source column.
 * ParseField fills each property by reflection and falls back to the entry's default when that
 * fails. Damage-state hierarchy text is parsed recursively into nested groups and then checked.
 * Entry outcomes feed the text log, the record's Notes and its Incomplete flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DalvoVel;
using static DalvoVel.SSLocalization;
using PactNet.Fragilities;
using PactNet.Shared;
using System.Text.RegularExpressions;
using System.IO;

namespace PactNet.FragilityManager
{
    public partial class frmImportFromExcel2 : Form
    {
        public frmImportFromExcel2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole import synchronously on the UI thread: it clears the log, shows a wait
        /// cursor, lets the first log line paint, then reads, merges, previews and imports the
        /// chosen file in one call.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            txtErrorLog.Text = "";
            Cursor = Cursors.WaitCursor;
            txtErrorLog.Text += "Reading File\r\n\r\n";
            // DoEvents processes pending paint messages so "Reading File" appears before the long
            // blocking read; without it the log stays blank until the import ends.
            Application.DoEvents();
            ImportATC58Spreadsheet();
            // ImportATC58Spreadsheet catches every exception itself, so the cursor is reset after
            // both success and failure.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds one DataSet of three tables in the fixed order performance (index 0), cost (index
        /// 1) and environmental (index 2); later steps address them only by these indexes. Any
        /// exception not handled per row, such as a missing sheet or an unreadable file, ends the
        /// whole import in the catch blocks at the bottom with a message box.
        /// </summary>
        private void ImportATC58Spreadsheet()
        {
            try
            {
                // Only the exact lowercase ".xls" suffix is turned away here with a clear message;
                // any other file that is not an Open XML package fails inside
                // SpreadsheetDocument.Open and reaches the general catch.
                if (txtFileName.Text.EndsWith(".xls"))
                {
                    throw (new ArgumentException("The file type must be the newer XLSX format"));
                }

                //Open the docment and load into a DataSet
                using (SpreadsheetDocument theDoc = SpreadsheetDocument.Open(txtFileName.Text, false))
                {
                    // Data rows are expected from spreadsheet row 9 onward. All three sheet
                    // loops skip rows whose RowIndex is below 9.
                    int skip = 9;
                    DataSet ds = new DataSet();

                    // SET UP PERFORMANCE DATA COMPONENT OF DATASET
                    //************************************************
                    Dictionary<string, int> perfFields = new Dictionary<string, int>();
                    // Maps each performance column name to its one-based spreadsheet column
                    // number, which GetExcelColumnName turns into letters when reading: 6 is F, 26
                    // is Z, 31 is AE and 122 is DR. These keys become the column names of the
                    // merged table, and UniversalImport and the damage-state parsers look values
                    // up by exactly these names, so renaming a key means renaming every lookup of
                    // it.
                    perfFields.Add("ID", 6);
                    perfFields.Add("Name", 7);
                    perfFields.Add("Description", 8);
                    perfFields.Add("BasicUnit1", 11);
                    perfFields.Add("BasicUnit2", 12);
                    perfFields.Add("EDPName", 13);
                    perfFields.Add("EDPUnit", 14);
                    perfFields.Add("DSHierarchy", 26);
                    perfFields.Add("DS1Description", 31);
                    perfFields.Add("DS2Description", 32);
                    perfFields.Add("DS3Description", 33);
                    perfFields.Add("DS4Description", 34);
                    perfFields.Add("DS5Description", 35);
                    perfFields.Add("DS1Probability", 36);
                    perfFields.Add("DS2Probability", 37);
                    perfFields.Add("DS3Probability", 38);
                    perfFields.Add("DS4Probability", 39);
                    perfFields.Add("DS5Probability", 40);
                    perfFields.Add("DS1Median", 41);
                    perfFields.Add("DS2Median", 42);
                    perfFields.Add("DS3Median", 43);
                    perfFields.Add("DS4Median", 44);
                    perfFields.Add("DS5Median", 45);
                    perfFields.Add("DS1Dispersion", 46);
                    perfFields.Add("DS2Dispersion", 47);
                    perfFields.Add("DS3Dispersion", 48);
                    perfFields.Add("DS4Dispersion", 49);
                    perfFields.Add("DS5Dispersion", 50);
                    perfFields.Add("Correlated", 51);
                    perfFields.Add("Directional", 52);
                    perfFields.Add("RatingQuality", 53);
                    perfFields.Add("RatingRelevance", 54);
                    perfFields.Add("RatingDocumentation", 55);
                    perfFields.Add("RatingRationality", 56);
                    perfFields.Add("DS1RepairDescription", 57);
                    perfFields.Add("DS2RepairDescription", 58);
                    perfFields.Add("DS3RepairDescription", 59);
                    perfFields.Add("DS4RepairDescription", 60);
                    perfFields.Add("DS5RepairDescription", 61);
                    perfFields.Add("DS1LongLeadTime", 62);
                    perfFields.Add("DS2LongLeadTime", 63);
                    perfFields.Add("DS3LongLeadTime", 64);
                    perfFields.Add("DS4LongLeadTime", 65);
                    perfFields.Add("DS5LongLeadTime", 66);
                    perfFields.Add("DS1CasualtyPotential", 67);
                    perfFields.Add("DS2CasualtyPotential", 68);
                    perfFields.Add("DS3CasualtyPotential", 69);
                    perfFields.Add("DS4CasualtyPotential", 70);
                    perfFields.Add("DS5CasualtyPotential", 71);
                    perfFields.Add("DS1CasualtyAffectedArea", 72);
                    perfFields.Add("DS2CasualtyAffectedArea", 73);
                    perfFields.Add("DS3CasualtyAffectedArea", 74);
                    perfFields.Add("DS4CasualtyAffectedArea", 75);
                    perfFields.Add("DS5CasualtyAffectedArea", 76);
                    perfFields.Add("DS1InjuryRateMedian", 77);
                    perfFields.Add("DS1InjuryRateDispersion", 78);
                    perfFields.Add("DS2InjuryRateMedian", 79);
                    perfFields.Add("DS2InjuryRateDispersion", 80);
                    perfFields.Add("DS3InjuryRateMedian", 81);
                    perfFields.Add("DS3InjuryRateDispersion", 82);
                    perfFields.Add("DS4InjuryRateMedian", 83);
                    perfFields.Add("DS4InjuryRateDispersion", 84);
                    perfFields.Add("DS5InjuryRateMedian", 85);
                    perfFields.Add("DS5InjuryRateDispersion", 86);
                    perfFields.Add("DS1DeathRateMedian", 87);
                    perfFields.Add("DS1DeathRateDispersion", 88);
                    perfFields.Add("DS2DeathRateMedian", 89);
                    perfFields.Add("DS2DeathRateDispersion", 90);
                    perfFields.Add("DS3DeathRateMedian", 91);
                    perfFields.Add("DS3DeathRateDispersion", 92);
                    perfFields.Add("DS4DeathRateMedian", 93);
                    perfFields.Add("DS4DeathRateDispersion", 94);
                    perfFields.Add("DS5DeathRateMedian", 95);
                    perfFields.Add("DS5DeathRateDispersion", 96);
                    perfFields.Add("DS1RedTagFlag", 97);
                    perfFields.Add("DS2RedTagFlag", 98);
                    perfFields.Add("DS3RedTagFlag", 99);
                    perfFields.Add("DS4RedTagFlag", 100);
                    perfFields.Add("DS5RedTagFlag", 101);
                    perfFields.Add("DS1RedTagMedian", 102);
                    perfFields.Add("DS2RedTagMedian", 103);
                    perfFields.Add("DS3RedTagMedian", 104);
                    perfFields.Add("DS4RedTagMedian", 105);
                    perfFields.Add("DS5RedTagMedian", 106);
                    perfFields.Add("DS1RedTagDispersion", 107);
                    perfFields.Add("DS2RedTagDispersion", 108);
                    perfFields.Add("DS3RedTagDispersion", 109);
                    perfFields.Add("DS4RedTagDispersion", 110);
                    perfFields.Add("DS5RedTagDispersion", 111);
                    perfFields.Add("Notes", 112);
                    perfFields.Add("Date Created", 113);
                    perfFields.Add("Approved", 114);
                    perfFields.Add("Official", 115);
                    perfFields.Add("Author", 116);
                    perfFields.Add("DS1Image", 117);
                    perfFields.Add("DS2Image", 118);
                    perfFields.Add("DS3Image", 119);
                    perfFields.Add("DS4Image", 120);
                    perfFields.Add("DS5Image", 121);
                    perfFields.Add("UseEDPValueOfFloorAbove", 122);
                    // Every column is typed String, so numbers, flags and dates stay as cell text
                    // until ParseField converts them; a missing cell is stored as an empty string.
                    DataTable ImportTable = new DataTable("PERFORMANCE DATA");
                    foreach (string Temp in perfFields.Keys)
                    {
                        ImportTable.Columns.Add(Temp, typeof(String));
                    }
                    // Added first, so this table is ds.Tables[0], the one the cost and
                    // environmental columns are later merged into.
                    ds.Tables.Add(ImportTable);

                    // SET UP COST DATA COMPONENT OF DATASET
                    //************************************************
                    Dictionary<string, int> repFields = new Dictionary<string, int>();
                    // Cost and repair-time columns sit in blocks of fifteen columns per damage
                    // state: cost for DS1 starts at column 11 (K), DS2 at 26, and the time blocks
                    // start at 86 for DS1. Within a block the offsets repeat: curve type +0,
                    // dispersion +2, lower quantity +3, its amount +4, upper amount +8, upper
                    // quantity +10 and unit +11. The other columns of each block are not read. ID
                    // is used only to drop blank rows, not to match rows across sheets.
                    repFields.Add("ID", 6);


                    repFields.Add("DS1CostCurveType", 11);
                    repFields.Add("DS1CostDispersion", 13);
                    repFields.Add("DS1CostLowerQty", 14);
                    repFields.Add("DS1CostLowerQtyCost", 15);
                    repFields.Add("DS1CostUpperQtyCost", 19);
                    repFields.Add("DS1CostUpperQty", 21);
                    repFields.Add("DS1CostQtyUnit", 22);

                    repFields.Add("DS2CostCurveType", 26);
                    repFields.Add("DS2CostDispersion", 28);
                    repFields.Add("DS2CostLowerQty", 29);
                    repFields.Add("DS2CostLowerQtyCost", 30);
                    repFields.Add("DS2CostUpperQtyCost", 34);
                    repFields.Add("DS2CostUpperQty", 36);
                    repFields.Add("DS2CostQtyUnit", 37);

                    repFields.Add("DS3CostCurveType", 41);
                    repFields.Add("DS3CostDispersion", 43);
                    repFields.Add("DS3CostLowerQty", 44);
                    repFields.Add("DS3CostLowerQtyCost", 45);
                    repFields.Add("DS3CostUpperQtyCost", 49);
                    repFields.Add("DS3CostUpperQty", 51);
                    repFields.Add("DS3CostQtyUnit", 52);

                    repFields.Add("DS4CostCurveType", 56);
                    repFields.Add("DS4CostDispersion", 58);
                    repFields.Add("DS4CostLowerQty", 59);
                    repFields.Add("DS4CostLowerQtyCost", 60);
                    repFields.Add("DS4CostUpperQtyCost", 64);
                    repFields.Add("DS4CostUpperQty", 66);
                    repFields.Add("DS4CostQtyUnit", 67);

                    repFields.Add("DS5CostCurveType", 71);
                    repFields.Add("DS5CostDispersion", 73);
                    repFields.Add("DS5CostLowerQty", 74);
                    repFields.Add("DS5CostLowerQtyCost", 75);
                    repFields.Add("DS5CostUpperQtyCost", 79);
                    repFields.Add("DS5CostUpperQty", 81);
                    repFields.Add("DS5CostQtyUnit", 82);

                    repFields.Add("DS1TimeCurveType", 86);
                    repFields.Add("DS1TimeDispersion", 88);
                    repFields.Add("DS1TimeLowerQty", 89);
                    repFields.Add("DS1TimeLowerQtyCost", 90);
                    repFields.Add("DS1TimeUpperQtyCost", 94);
                    repFields.Add("DS1TimeUpperQty", 96);
                    repFields.Add("DS1TimeQtyUnit", 97);

                    repFields.Add("DS2TimeCurveType", 101);
                    repFields.Add("DS2TimeDispersion", 103);
                    repFields.Add("DS2TimeLowerQty", 104);
                    repFields.Add("DS2TimeLowerQtyCost", 105);
                    repFields.Add("DS2TimeUpperQtyCost", 109);
                    repFields.Add("DS2TimeUpperQty", 111);
                    repFields.Add("DS2TimeQtyUnit", 112);

                    repFields.Add("DS3TimeCurveType", 116);
                    repFields.Add("DS3TimeDispersion", 118);
                    repFields.Add("DS3TimeLowerQty", 119);
                    repFields.Add("DS3TimeLowerQtyCost", 120);
                    repFields.Add("DS3TimeUpperQtyCost", 124);
                    repFields.Add("DS3TimeUpperQty", 126);
                    repFields.Add("DS3TimeQtyUnit", 127);

                    repFields.Add("DS4TimeCurveType", 131);
                    repFields.Add("DS4TimeDispersion", 133);
                    repFields.Add("DS4TimeLowerQty", 134);
                    repFields.Add("DS4TimeLowerQtyCost", 135);
                    repFields.Add("DS4TimeUpperQtyCost", 139);
                    repFields.Add("DS4TimeUpperQty", 141);
                    repFields.Add("DS4TimeQtyUnit", 142);

                    repFields.Add("DS5TimeCurveType", 146);
                    repFields.Add("DS5TimeDispersion", 148);
                    repFields.Add("DS5TimeLowerQty", 149);
                    repFields.Add("DS5TimeLowerQtyCost", 150);
                    repFields.Add("DS5TimeUpperQtyCost", 154);
                    repFields.Add("DS5TimeUpperQty", 156);
                    repFields.Add("DS5TimeQtyUnit", 157);

                    // Second table, ds.Tables[1]; its rows are later paired with the performance
                    // rows by position.
                    DataTable ImportTableRepair = new DataTable("COST DATA");
                    foreach (string Temp in repFields.Keys)
                    {
                        ImportTableRepair.Columns.Add(Temp, typeof(String));
                    }
                    ds.Tables.Add(ImportTableRepair);

                    // SET UP SUS DATA COMPONENT OF DATASET
                    //************************************************
                    Dictionary<string, int> susFields = new Dictionary<string, int>();
                    // Environmental columns run contiguously in groups of three per damage state
                    // (value, curve type, dispersion), with carbon in columns 8 to 22 (H to V) and
                    // energy in columns 23 to 37 (W to AK).
                    susFields.Add("ID", 6);
                    susFields.Add("DS1Carbon", 8);
                    susFields.Add("DS1CarbonCurveType", 9);
                    susFields.Add("DS1CarbonDispersion", 10);
                    susFields.Add("DS2Carbon", 11);
                    susFields.Add("DS2CarbonCurveType", 12);
                    susFields.Add("DS2CarbonDispersion", 13);
                    susFields.Add("DS3Carbon", 14);
                    susFields.Add("DS3CarbonCurveType", 15);
                    susFields.Add("DS3CarbonDispersion", 16);
                    susFields.Add("DS4Carbon", 17);
                    susFields.Add("DS4CarbonCurveType", 18);
                    susFields.Add("DS4CarbonDispersion", 19);
                    susFields.Add("DS5Carbon", 20);
                    susFields.Add("DS5CarbonCurveType", 21);
                    susFields.Add("DS5CarbonDispersion", 22);

                    susFields.Add("DS1Energy", 23);
                    susFields.Add("DS1EnergyCurveType", 24);
                    susFields.Add("DS1EnergyDispersion", 25);
                    susFields.Add("DS2Energy", 26);
                    susFields.Add("DS2EnergyCurveType", 27);
                    susFields.Add("DS2EnergyDispersion", 28);
                    susFields.Add("DS3Energy", 29);
                    susFields.Add("DS3EnergyCurveType", 30);
                    susFields.Add("DS3EnergyDispersion", 31);
                    susFields.Add("DS4Energy", 32);
                    susFields.Add("DS4EnergyCurveType", 33);
                    susFields.Add("DS4EnergyDispersion", 34);
                    susFields.Add("DS5Energy", 35);
                    susFields.Add("DS5EnergyCurveType", 36);
                    susFields.Add("DS5EnergyDispersion", 37);
                    DataTable ImportTableSUS = new DataTable("ENV DATA");
                    foreach (string Temp in susFields.Keys)
                    {
                        ImportTableSUS.Columns.Add(Temp, typeof(String));
                    }
                    // Third table, ds.Tables[2].
                    ds.Tables.Add(ImportTableSUS);

                    //Parse the PerformanceData worksheet
                    //************************************************
                    WorkbookPart wbPart = theDoc.WorkbookPart;
                    // Find the sheet with the supplied name, and then use that 
                    // Sheet object to retrieve a reference to the first worksheet.
                    Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().
                      Where(s => s.Name == "PERFORMANCE DATA").FirstOrDefault();

                    // FirstOrDefault yields null when no sheet has exactly this name, and reading
                    // theSheet.Id then throws; the outer catch reports it as "Could not open
                    // spreadsheet".
                    WorksheetPart theSheetPerformance = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
                    // Holds the spreadsheet row number of the row being read.
                    int LoopIndex = 0;
                    foreach (Row theRow in theSheetPerformance.Worksheet.Descendants<Row>())
                    {
                        // Any exception while reading a row discards that row silently and the
                        // loop moves on; nothing reaches the log.
                        try
                        {
                            // NewRow only creates a detached row; it joins the table only if the
                            // ID test below passes, so skipped and blank rows leave nothing
                            // behind.
                            DataRow datarow = ImportTable.NewRow();
                            // RowIndex is the spreadsheet row number, so rows 1 to 8 are skipped
                            // whatever the XML holds.
                            LoopIndex = (int)theRow.RowIndex.Value;
                            if (LoopIndex < skip)
                            {
                                LoopIndex += 1;
                                continue;
                            }

                            //Parse only those parameters we have requested

                            foreach (string Temp in perfFields.Keys)
                            {
                                int key = perfFields[Temp];
                                // Each requested column is read with a fresh search of this row's
                                // cells by reference, for example G12 for Name on row 12.
                                datarow[Temp] = GetCellValue(wbPart, theSheetPerformance, theRow, GetExcelColumnName(key));
                            }

                            // Rows with an empty ID cell are dropped, so blank lines and empty
                            // formatted rows do not become records.
                            if (datarow["ID"].ToString() != "")
                            {
                                ImportTable.Rows.Add(datarow);
                            }
                        }
                        catch
                        {
                        }

                        LoopIndex++;
                    }

                    //Parse the RepairData worksheet
                    //************************************************
                    Sheet theSheetRepair = wbPart.Workbook.Descendants<Sheet>().
                      Where(s => s.Name == "COST DATA").FirstOrDefault();

                    // Same pattern as the performance sheet.
                    WorksheetPart theSheetRepairData = (WorksheetPart)wbPart.GetPartById(theSheetRepair.Id);
                    LoopIndex = 0;
                    foreach (Row theRow in theSheetRepairData.Worksheet.Descendants<Row>())
                    {
                        try
                        {
                            DataRow datarow = ImportTableRepair.NewRow();
                            // RowIndex is the spreadsheet row number, so rows 1 to 8 are skipped
                            // whatever the XML holds. A Row element without a RowIndex throws here
                            // and is dropped by the catch below.
                            LoopIndex = (int)theRow.RowIndex.Value;
                            if (LoopIndex < skip)
                            {
                                LoopIndex += 1;
                                continue;
                            }

                            //Parse only those parameters we have requested
                            foreach (string Temp in repFields.Keys)
                            {
                                int key = repFields[Temp];
                                datarow[Temp] = GetCellValue(wbPart, theSheetRepairData, theRow, GetExcelColumnName(key));
                            }

                            // Blank-ID rows are dropped here as in the performance sheet, so only
                            // the order of the non-blank rows matters when the sheets are paired.
                            if (datarow["ID"].ToString() != "")
                            {
                                ImportTableRepair.Rows.Add(datarow);
                            }
                        }
                        catch
                        {
                        }

                        LoopIndex++;
                    }

                    //Parser the SUSData worksheet
                    //************************************************
                    Sheet theSheetSUS = wbPart.Workbook.Descendants<Sheet>().
                      Where(s => s.Name == "ENV DATA").FirstOrDefault();

                    // Same RowIndex-based skip as the cost sheet.
                    WorksheetPart theSheetSUSData = (WorksheetPart)wbPart.GetPartById(theSheetSUS.Id);
                    LoopIndex = 0;
                    foreach (Row theRow in theSheetSUSData.Worksheet.Descendants<Row>())
                    {
                        try
                        {
                            DataRow datarow = ImportTableSUS.NewRow();
                            LoopIndex = (int)theRow.RowIndex.Value;
                            if (LoopIndex < skip)
                            {
                                LoopIndex += 1;
                                continue;
                            }

                            //Parse only those parameters we have requested
                            foreach (string Temp in susFields.Keys)
                            {
                                int key = susFields[Temp];
                                datarow[Temp] = GetCellValue(wbPart, theSheetSUSData, theRow, GetExcelColumnName(key));
                            }
                            // Same empty-ID filter as the other two sheets.
                            if (datarow["ID"].ToString() != "")
                            {
                                ImportTableSUS.Rows.Add(datarow);
                            }
                        }
                        catch
                        {
                        }

                        LoopIndex++;

                    }

                    //Error Check That data worksheets are the same length'
                    //***********************************************************
                    if (ds.Tables[1].Rows.Count != ds.Tables[0].Rows.Count)
                    {
                        // Only the performance and cost tables are compared; the environmental
                        // table is merged below with whatever row count it has.
                        DialogResult dr = MessageBox.Show("PERFORMANCE DATA and COST DATA worksheets are not the same size. Do you want to truncate the large one?", "Data Error", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes)
                        {
                            DataTable BigTable;
                            DataTable SmallTable;
                            // Picks the larger of the two tables; the smaller one is left
                            // untouched.
                            if (ds.Tables[0].Rows.Count > ds.Tables[1].Rows.Count)
                            {
                                BigTable = ds.Tables[0];
                                SmallTable = ds.Tables[1];
                            }
                            else
                            {
                                BigTable = ds.Tables[1];
                                SmallTable = ds.Tables[0];
                            }

                            // Removes rows from the end so indexes stay valid: with 12 and 10
                            // rows, indexes 11 and 10 are removed and the first 10 rows of each
                            // table stay paired.
                            for (int i = BigTable.Rows.Count - 1; i >= SmallTable.Rows.Count; i--)
                            {
                                BigTable.Rows.RemoveAt(i);
                            }
                        }
                        else
                        {
                            // Declining aborts the whole import through the general catch, before
                            // anything is previewed or written.
                            throw (new ArgumentException("PERFORMANCE DATA and COST DATA worksheets are not the same size"));
                        }
                    }

                    // Create a single datatable in the first position
                    //*************************************************
                    foreach (string Temp in repFields.Keys)
                    {
                        // Adds every cost column except ID to the performance table so one merged
                        // row carries all three sheets. The new columns hold DBNull for every
                        // existing row until filled below, and they must exist before the copy
                        // loops assign them.
                        if (Temp != "ID")
                        {
                            ImportTable.Columns.Add(Temp, typeof(String));
                        }
                    }

                    // Create a single datatable in the first position
                    //*************************************************
                    foreach (string Temp in susFields.Keys)
                    {
                        // Environmental columns are appended the same way, after the cost columns.
                        if (Temp != "ID")
                        {
                            ImportTable.Columns.Add(Temp, typeof(String));
                        }
                    }

                    //Fill in datatable from repair and sus
                    //*************************************************
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        foreach (string Temp in repFields.Keys)
                        {
                            if (Temp != "ID")
                            {
                                // Rows are paired purely by position: the i-th non-blank cost row
                                // fills the i-th performance row and the IDs are never compared,
                                // so the sheets must list the same components in the same order.
                                ds.Tables[0].Rows[i][Temp] = ds.Tables[1].Rows[i][Temp];
                            }
                        }
                    }

                    // If the environmental table has fewer rows, the remaining merged rows keep
                    // DBNull in those columns, which reads as an empty string later and so falls
                    // back to each field's default. If it has more, Rows[i] on the merged table
                    // runs past its end and throws to the general catch.
                    for (int i = 0; i < ds.Tables[2].Rows.Count; i++)
                    {
                        foreach (string Temp in susFields.Keys)
                        {
                            if (Temp != "ID")
                            {
                                ds.Tables[0].Rows[i][Temp] = ds.Tables[2].Rows[i][Temp];
                            }
                        }
                    }

                    //Bind table to dgv
                    //*************************************************
                    dgvPreview.DataSource = ds.Tables[0].DefaultView;
                    // The grid is bound before the import runs, and the import works through the
                    // same table's DefaultView, so any value the parsers write back into the rows,
                    // such as a resolved "copy" cell, shows in the preview.
                    dgvPreview.Refresh();

                    string FileName, ExtensionlessFileNameWithPath;
                    // Splits the chosen path; the first out value is what UniversalImport joins
                    // directly in front of each damage-state image name when checking that the
                    // image file exists.
                    SSString.SplitPathFileName(txtFileName.Text, out ExtensionlessFileNameWithPath, out FileName);
                    UniversalImport(ds.Tables[0], ExtensionlessFileNameWithPath);
                }

            }
            catch (InvalidOperationException Ex1)
            {
                // Both catches show the same message, whether the failure came from opening the
                // package, a missing sheet, a size mismatch the user declined or an error outside
                // the per-row handling.
                MessageBox.Show("Could not open spreadsheet: " + Ex1.Message);
            }
            catch (Exception Ex2)
            {
                MessageBox.Show("Could not open spreadsheet: " + Ex2.Message);
            }
        }

        /// <summary>
        /// Get the excel column name from a number
        /// </summary>
        /// <param name="columnNumber"></param>
        /// <returns></returns>
        public string GetExcelColumnName(int columnNumber)
        {
            // Converts a one-based column number to Excel letters in base 26 without a zero digit.
            // For 28: (28-1)%26 = 1 gives B, then (28-1)/26 = 1 gives A, so the result is AB. For
            // 26 the digit is Z and the quotient is 0, giving Z. Zero or a negative number returns
            // an empty string.
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;

            while (dividend > 0)
            {
                // Subtracting one before the modulo maps 1 to A and 26 to Z, so no zero digit
                // appears.
                modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }

        /// <summary>
        /// Get the value of the cell found by Sheet/Row
        /// </summary>
        /// <param name="wbPart">The workbook part</param>
        /// <param name="theSheetPart">The sheet part</param>
        /// <param name="Row">The Row number as shown in excel</param>
        /// <param name="Col">Exel letter column name</param>
        /// <returns>The cell contents as a string</returns>
        public string GetCellValue(WorkbookPart wbPart, WorksheetPart theSheetPart, int Row, string Col)
        {
            // Overload for a row number: finds the Row element first and returns an empty string
            // when the sheet has no element for that row.
            Row TheRow = GetRow(wbPart, theSheetPart, Row);
            if (TheRow == null)
            {
                return ("");
            }
            return (GetCellValue(wbPart, theSheetPart, TheRow, Col));
        }

        /// <summary>
        /// Gets the Row object from the Excel row reference (i.e. row numver in the spreadsheet)
        /// </summary>
        /// <param name="wbPart">The workbook part</param>
        /// <param name="theSheetPart">The worksheet part</param>
        /// <param name="Row">The row number (as per the excel spreadheet)</param>
        /// <returns>The Row object for that row</returns>
        public Row GetRow(WorkbookPart wbPart, WorksheetPart theSheetPart, int Row)
        {
            // Scans every Row in the sheet on each call, so the cost grows with sheet size; the
            // import loops pass the Row object to the other overload instead.
            Row theRow = theSheetPart.Worksheet.Descendants<Row>().
            Where(p => p.RowIndex == Row).FirstOrDefault();
            return theRow;
        }

        /// <summary>
        /// Gets the cell value
        /// </summary>
        /// <param name="wbPart">The workbook part (entire document)</param>
        /// <param name="theSheetPart">The worksheetpart (page within workbook)</param>
        /// <param name="Row">The row object in the worksheet</param>
        /// <param name="Col">The column EXCEL REFERENCE (i.e. A or AB or BC)</param>
        /// <returns>The cell contents as a string</returns>
        /// <remarks>This is actually very fast as we are using the row object directly and not searching for the whole sheet</remarks>
        public string GetCellValue(WorkbookPart wbPart, WorksheetPart theSheetPart, Row Row, string Col)
        {
            // Builds the full reference, such as AE12, from the column letters and this row's
            // RowIndex, and matches it against each cell's CellReference; a cell is found only
            // through that attribute.
            string CellExcelName = Col + Row.RowIndex.ToString();

            // Use its Worksheet property to get a reference to the cell

            Cell theCell = Row.Descendants<Cell>().
              Where(p => p.CellReference == CellExcelName).FirstOrDefault();

            // Verify that the cell contains a value, and then display it in the text box.

            string value = string.Empty;

            // Find the string in the shared string table

            if (theCell != null)
            {
                // A cell with no DataType, or any DataType other than SharedString (a boolean or
                // a formula's string result), returns its stored value, such as 0.35; for a
                // formula cell that is the cached result, not the formula text. An inline string
                // holds its text in its own element instead of a stored value.
                if (theCell.DataType != null)
                {
                    if (theCell.DataType == CellValues.SharedString)
                    {
                        int cellValue = -1;
                        // The text of a shared-string cell is an index into the workbook's shared
                        // string table; text that is not an integer leaves the value empty.
                        if (int.TryParse(theCell.InnerText, out cellValue))
                        {
                            SharedStringItem item = GetSharedStringItemById(wbPart, cellValue);
                            // A plain item has a single Text element. A rich-text item keeps its
                            // text in runs, so Text is null and InnerText gives the runs' text
                            // joined together.
                            if (item.Text != null)
                            {
                                value = item.Text.Text;
                            }
                            else if (item.InnerText != null)
                            {
                                value = item.InnerText;
                            }
                            else if (item.InnerXml != null)
                            {
                                value = item.InnerXml;
                            }
                        }
                    }
                    else if (theCell.CellValue != null)
                    {
                        value = theCell.CellValue.Text;
                    }
                    else if (theCell.InlineString != null)
                    {
                        value = theCell.InlineString.InnerText;
                    }
                }
                else if (theCell.CellValue != null)
                {
                    value = theCell.CellValue.Text;
                }
            }

            return value;
        }

        /// <summary>
        /// Retrives the shared string item
        /// </summary>
        /// <param name="workbookPart"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private static SharedStringItem GetSharedStringItemById(WorkbookPart workbookPart, int id)
        {
            // ElementAt walks the table from the start on every call, and an index past the
            // table's end throws ArgumentOutOfRangeException.
            return workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(id);
        }

        /// <summary>
        /// Gets a cell value based on row and column number
        /// </summary>
        /// <param name="wbPart"></param>
        /// <param name="theSheetPart"></param>
        /// <param name="Row"></param>
        /// <param name="Col"></param>
        /// <returns></returns>
        public string GetCellValue(WorkbookPart wbPart, WorksheetPart theSheetPart, int Row, int Col)
        {
            // Converts the numeric column first, so GetCellValue(wb, sheet, 12, 7) reads G12.
            string CellExcelName = GetExcelColumnName(Col);
            return (GetCellValue(wbPart, theSheetPart, Row, CellExcelName));

        }

        /// <summary>
        /// Imports the dataset of fragility data into the Fragility Manager
        /// </summary>
        /// <param name="ImportTable">The dataset to import</param>
        /// <param name="DamageImagePath">The path to the damage images folder</param>
        public void UniversalImport(DataTable ImportTable, string DamageImagePath)
        {
            //Ready Progress Bar
            //********************************
            pbMain.Maximum = ImportTable.Rows.Count;
            // One progress step per table row, including rows skipped for an empty ID or an
            // existing record, so the bar reaches its maximum exactly at the end.
            pbMain.Value = 0;

            //Ready log
            //******************************
            txtErrorLog.Text += "Parsing File\r\n\r\n";

            //Iterate over every row
            //********************************
            foreach (DataRowView TempRow in ImportTable.DefaultView)
            {

                //booleans declared here as they reset to false for every iteration through table
                bool MajorError = false;
                // Per-row state. MajorError is set when any entry ends at the Fatal level.
                // OverwriteFlag records that an existing record was reset, which decides whether a
                // failure must reload it from disc.
                bool OverwriteFlag = false;

                //list of generic errors to be populated when parsing invidivual table fields
                List<ParseErrorInfo> ErrorList = new List<ParseErrorInfo>();

                //declare variables
                string OutError = "",
                    CatchErrorString = "",
                    ErrorStringHeader;

                pbMain.Value += 1;

                // Rows without an ID produce no record and no log line.
                if (TempRow["ID"].ToString() != "")
                {
                    // Every error line for this row starts with the ID and a colon; the
                    // damage-state parsers append DS labels, and Time: or Cost:, to this prefix.
                    ErrorStringHeader = TempRow["ID"].ToString() + ":";
                    clsFragilityCurve TempFragCurve = null;
                    try
                    {
                        // 1.) Find or make new Fragility
                        //********************************
                        if (clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(TempRow["ID"].ToString()) != null)
                        {
                            // An existing ID is replaced only when Overwrite is checked: the
                            // library's own record is reset and refilled, so a failed parse must
                            // reload it to restore the saved version.
                            if (chkOverwrite.Checked)
                            {
                                OverwriteFlag = true;
                                TempFragCurve = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(TempRow["ID"].ToString());
                                TempFragCurve.ResetFragility();
                            }
                            else
                            {
                                // continue skips the rest of this iteration, including the log
                                // scroll at the bottom of the loop.
                                txtErrorLog.Text += TempRow["ID"].ToString() + " Failed to import.\r\n\tFragility already exists (use overwrite checkbox to override)\r\n\r\n";
                                continue;
                            }
                        }
                        else
                        {
                            TempFragCurve = clsFragilityCurveLibraries.CurrentLibrary.NewFragility(TempRow["ID"].ToString());
                        }
                        // Cleared before parsing and set again below only when some entry ends at
                        // the DataMissing level, so the flag reflects this import alone.
                        TempFragCurve.Incomplete = false;

                        // 2.) Parse Fragility Properties
                        //********************************

                        //Add all parameters for the fragility curve
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Approved", true, false, "Approved", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Author", true, "", "Author", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader));
                        // Shorthand SF, LF and EA in BasicUnit1 select a full measurement type and
                        // unit; anything that cannot be resolved falls back to Each and is logged
                        // as a warning.
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "BasicUnit", true, MeasurementType.GetMeasurementType("Each").GetUnit("Each"), "BasicUnit1", "BasicUnit2", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Unit Type", "Assuming Each"));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "CorrelationBool", true, true, "Correlated", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Correlation", "Assuming Correlated"));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Description", true, "", "Description", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not read description", "using blank"));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Directional", true, false, "Directional", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse direction", "Assuming non-directional"));
                        // EDPType uses the DataMissing level, so an unreadable demand type both
                        // logs a line and sets Incomplete on the record, and the Unknown EDP type
                        // is used instead.
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "EDPType", true, clsEDPType.GetEDPTypeByName("Unknown"), "EDPName", TempRow,
                            ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse EDP Type", "Using Unknown"));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "UseEDPValueOfFloorAbove", true, false, "UseEDPValueOfFloorAbove", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Demand Location", "Using False"));
                        // String properties take the cell text as it is, so an empty Name cell
                        // gives an empty name; the ID default applies only if reading the field
                        // itself fails.
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Name", true, TempFragCurve.ID, "Name", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse name", "Using ID"));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Notes", true, "", "Notes", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve, "Official", true, false, "Official", TempRow,
                            ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader));

                        // A fresh rating object replaces any previous one. It must be assigned
                        // before the four rating entries below are created, because each entry
                        // holds a reference to the object it fills.
                        TempFragCurve.Ratings = new clsFragilityRating();

                        // Rating entries are MinorWarning level, so a failure is logged but
                        // neither blocks the import nor marks the record incomplete.
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "DataQualityString", true, clsFragilityRating.QualityRatings.NA.ToString(), "RatingQuality", TempRow,
                            ParseErrorInfo.ErrorLevels.MinorWarning, ErrorStringHeader));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "DataRelevanceString", true, clsFragilityRating.QualityRatings.NA.ToString(), "RatingRelevance", TempRow,
                            ParseErrorInfo.ErrorLevels.MinorWarning, ErrorStringHeader));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "DocumentationString", true, clsFragilityRating.QualityRatings.NA.ToString(), "RatingDocumentation", TempRow,
                            ParseErrorInfo.ErrorLevels.MinorWarning, ErrorStringHeader));
                        ErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "RationalityString", true, clsFragilityRating.QualityRatings.NA.ToString(), "RatingRationality", TempRow,
                            ParseErrorInfo.ErrorLevels.MinorWarning, ErrorStringHeader));

                        // The hierarchy parser builds the damage states and parses their fields at
                        // once, returning those entries together with any structural errors;
                        // adding them here lets the loop below fold their outcomes into the log
                        // and the flags.
                        ErrorList.AddRange(ParseDSHeirarchy(TempFragCurve, TempRow, ErrorStringHeader, DamageImagePath));

                        //Parse all parameters for the fragility curve
                        foreach (ParseErrorInfo PE in ErrorList)
                        {
                            // ParseField does nothing for entries already marked checked, so
                            // fields parsed inside the hierarchy parser are not read twice.
                            ParseField(PE);
                            if (PE.WasError)
                            {
                                if (PE.ToString() != "")
                                {
                                    // Each failed entry adds one line. OutError later becomes both
                                    // the log text and the "Import errors" section of the Notes.
                                    OutError += PE.ToString() + "\r\n";
                                }
                                // A single Fatal entry fails the whole record, for example a
                                // malformed hierarchy or a damage state with a smaller median than
                                // the one before it.
                                if (PE.ErrorLevel == ParseErrorInfo.ErrorLevels.Fatal)
                                {
                                    MajorError = true;
                                }

                                // DataMissing marks the record incomplete but still lets it
                                // import, for example a missing median that was replaced with 500.
                                if (PE.ErrorLevel == ParseErrorInfo.ErrorLevels.DataMissing)
                                {
                                    TempFragCurve.Incomplete = true;
                                }
                            }
                        }

                        // With the designer's settings this box is checked and hidden, so every
                        // record reaching this point is marked official and approved, overriding
                        // the Official and Approved values just parsed.
                        if (chkOfficial.Checked)
                        {
                            TempFragCurve.Official = true;
                            TempFragCurve.Approved = true;
                            TempFragCurve.ForceSaveAsOfficial = true;
                        }

                        // 3.) Update progress bar and log
                        //********************************

                        if (!MajorError)
                        {
                            txtErrorLog.Text += TempRow["ID"].ToString() + " imported";
                            if (OverwriteFlag)
                            {
                                txtErrorLog.Text += " (overwriting previous version)";

                            }

                            if (OutError != "")
                            {
                                // Existing notes, including those just read from the Notes column,
                                // get a line break before the appended section; a null note
                                // becomes empty so the append works.
                                if (!string.IsNullOrEmpty(TempFragCurve.Notes))
                                {
                                    TempFragCurve.Notes += "\r\n";
                                }
                                else
                                {
                                    TempFragCurve.Notes = "";
                                }

                                TempFragCurve.Notes += "Import errors:\r\n " + OutError;

                                // Indents the log copy: "A\r\nB\r\n" becomes "\tA\r\n\tB\r\n\t",
                                // putting each warning on its own tabbed line under the ID.
                                OutError = "\t" + OutError;
                                OutError = OutError.Replace("\r\n", "\r\n\t");
                                txtErrorLog.Text += " with warnings:\r\n" + OutError + "\r\n";
                            }
                            else
                            {
                                txtErrorLog.Text += " with no errors\r\n\r\n";
                            }
                            // The imported record goes into the library folder (a failed save is reported below as a failed import).
                            TempFragCurve.Save();
                            // Lets the log and progress bar repaint between records, since the
                            // import blocks the UI thread.
                            Application.DoEvents();
                        }
                        else
                        {

                            // A fatal record is logged with all its collected error lines; nothing
                            // is appended to the record's Notes in this case.
                            CatchErrorString = TempRow["ID"].ToString() + " Failed to import.\r\n";
                            CatchErrorString += OutError;
                            try
                            {
                                if (OverwriteFlag && TempFragCurve != null)
                                {
                                    // Reload restores an overwritten record from disc after the
                                    // failed parse has partly refilled it; a newly created record
                                    // is taken out of the library, as it was not saved.
                                    TempFragCurve.Reload();
                                }
                                else if (TempFragCurve != null)
                                {
                                    clsFragilityCurveLibraries.CurrentLibrary.FragilityCurves.Remove(TempFragCurve);
                                }
                            }
                            catch
                            {
                                CatchErrorString += "And could not reload original fragility from disc";
                            }
                            txtErrorLog.Text += CatchErrorString + "\r\n";
                        }
                    }
                    catch (Exception Ex1)
                    {
                        // Exceptions outside the per-entry handling, for example from the library
                        // lookup, NewFragility or Save, end here and are logged with their message;
                        // a new record is taken out of the library again.
                        CatchErrorString = TempRow["ID"].ToString() + " Failed to import";
                        try
                        {
                            if (OverwriteFlag && TempFragCurve != null)
                            {
                                TempFragCurve.Reload();
                            }
                            else if (TempFragCurve != null)
                            {
                                clsFragilityCurveLibraries.CurrentLibrary.FragilityCurves.Remove(TempFragCurve);
                            }
                        }
                        catch
                        {
                            CatchErrorString += " (and could not reload original fragility from disc!)";
                        }
                        CatchErrorString = CatchErrorString + ":\r\n" + Ex1.Message;
                        txtErrorLog.Text += CatchErrorString + "\r\n\r\n";
                    }
                }

                //scroll the text to the bottom (has to be done before process
                //message wait as clears selection
                txtErrorLog.SelectionStart = txtErrorLog.Text.Length;
                // Moving the caret to the end of the text and calling ScrollToCaret keeps the
                // newest log line in view.
                txtErrorLog.ScrollToCaret();
            }
            //set the progress bar to zero to reset
            //******************************
            pbMain.Value = 0;
        }

        #region Damage State Parsing

        /// <summary>
        /// Top level parser for the damage state group heirarchy
        /// </summary>
        /// <param name="TempFragCurve">The fragility to set the DS Heirarchy for</param>
        /// <param name="TempRow">The temp fragility row object</param>
        /// <param name="ErrorStringHeader">THe error string header to add for all damge state heirarchy errors</param>
        /// <param name="DamageImagePath">THe path of where to find the images for the fragilites</param>
        /// <returns>A list of parser errors in constructing the heirarchy</returns>
        public List<ParseErrorInfo> ParseDSHeirarchy(clsFragilityCurve TempFragCurve, DataRowView TempRow, string ErrorStringHeader, string DamageImagePath)
        {
            // Always starts from an empty top-level group typed Seq, so overwriting a record
            // discards its earlier damage states.
            List<ParseErrorInfo> ReturnList = new List<ParseErrorInfo>();
            try
            {
                //Create the damage state group, set the to be seq type - this will eventually be a cluster of damages states
                TempFragCurve.DamageStates = new clsFragDamageStates();
                TempFragCurve.DamageStates.DSGroupType = clsFragilityCurve.FragTypes.Sequential;

                //Pull in the heirarchy string from the table
                string HeirarchyString = TempRow["DSHierarchy"].ToString();
                // An empty DSHierarchy cell builds a plain sequence from DS1 plus every later
                // state whose median cell is not empty: medians in DS1, DS2 and DS4 give
                // "Seq(DS1,DS2,DS4)". DS1 is always included, even with an empty median.
                if (HeirarchyString == "")
                {
                    HeirarchyString = "Seq(DS1";
                    for (int i = 2; i <= 5; i++)
                    {
                        string DamageStateID = "DS" + i.ToString();
                        if (TempRow[DamageStateID + "Median"].ToString() != "")
                        {
                            HeirarchyString += "," + DamageStateID;
                        }
                    }
                    HeirarchyString += ")";
                }

                //add a seq to the heirarchy string if it does not exist
                if (!HeirarchyString.ToLower().StartsWith("seq"))
                {
                    // Text not starting with "seq", in any case, is wrapped: "DS1,DS2" becomes
                    // "Seq(DS1,DS2)" and "MutEx(DS1,DS2)" becomes "Seq(MutEx(DS1,DS2))", so the
                    // top level is always a sequence.
                    HeirarchyString = "Seq(" + HeirarchyString + ")";
                }

                //pull and parse the heirarchy string, recursively parse the damage state information
                ReturnList = ParseDSLevel(1, TempFragCurve.DamageStates, TempRow, ErrorStringHeader, HeirarchyString, DamageImagePath);
            }
            catch (Exception Ex1)
            {
                // A failure at this level yields one Fatal entry, so the record is not imported.
                ParseErrorInfo PE = new ParseErrorInfo(TempFragCurve, "DSHeirarchy", false, null, "DS Heirarchy", TempRow,
                    ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader,
                    "DSHierarchy was in the wrong format: " + Ex1.Message + " \r\n");
                PE.WasError = true;
                PE.ExceptionObject = Ex1;
                ReturnList.Add(PE);
            }
            return ReturnList;
        }

        /// <summary>
        /// Parses one level of the damage state group heirarchy
        /// </summary>
        /// <param name="CurrentActualDS">The DS number; from 1 to 5</param>
        /// <param name="TempFragCurveDSGroup">The damage state group that we are to populate with state information</param>
        /// <param name="TempRow">The row object</param>
        /// <param name="ErrorStringHeader">The error string header to add for all damge state heirarchy errors</param>
        /// <param name="DSHeirarchy">The DS Heirarchy</param>
        /// <param name="DamageImagePath">THe path of where to find the images for the fragilites</param>
        /// <returns>A list of parse errors contructing the heirarchy</returns>
        public List<ParseErrorInfo> ParseDSLevel(int CurrentActualDS, clsFragDamageStates TempFragCurveDSGroup, DataRowView TempRow, string ErrorStringHeader, string DSHeirarchy, string DamageImagePath)
        {
            // Parses one "Type(item,item,...)" level into TempFragCurveDSGroup and recurses into
            // nested groups. CurrentActualDS counts states in the order they are added and only
            // labels error messages, while the digit inside each item chooses which spreadsheet
            // columns are read: with Seq(DS1,DS2,DS4) the third state is labelled DS3 but reads
            // the DS4 columns.
            List<ParseErrorInfo> BackList = new List<ParseErrorInfo>();
            try
            {
                //Use Regex to figure out what the heirarchy is
                //**************************************************
                Regex rx = new Regex(@"^(Seq|MutEx|Simul)\((.*)\)$", RegexOptions.IgnoreCase);
                // The greedy (.*) with the $ anchor takes everything between the first opening
                // parenthesis and the last closing one: "Seq(DS1,MutEx(DS2,DS3))" gives type Seq
                // and inner text "DS1,MutEx(DS2,DS3)". Text that does not match adds no states and
                // returns no error.
                Match m = rx.Match(DSHeirarchy);

                //Update the damage state group as this level's heirarchy is now known
                //**************************************************
                clsFragilityCurve.FragTypes Type = clsFragilityCurve.FragTypes.Simultaneous;
                // Also used after the loop in the MutEx total message, where it holds the label of
                // the last state processed.
                string DamageStateID = "DS" + CurrentActualDS.ToString();

                if (m.Success)
                {
                    //Set the update the heirarchy of the damage state group
                    if (m.Groups[1].Value.ToLower() == "seq")
                    {
                        // The type is set on the group before any AddState call, and the checks
                        // after the loop use it too.
                        Type = clsFragilityCurve.FragTypes.Sequential;
                    }
                    else if (m.Groups[1].Value.ToLower() == "mutex")
                    {
                        Type = clsFragilityCurve.FragTypes.MutuallyExclusive;
                    }
                    else if (m.Groups[1].Value.ToLower() == "simul")
                    {
                        Type = clsFragilityCurve.FragTypes.Simultaneous;
                    }

                    //update the damage state group
                    TempFragCurveDSGroup.DSGroupType = Type;

                    //Get the substring within the Seq/Mutex/Simul definition
                    string DSHeaderInner = m.Groups[2].Value;

                    //Split the substring in to individual damage states that are either:
                    //       -DS# (an indiidual DS)
                    //       -Seq(...) - a subtree
                    //       -MutEx(...) - a subtree
                    //       -Simul(...) - a subtree
                    //This will need to be recursively called
                    //( this is a manual method (instead of using a regular expression) to make things easier)
                    List<string> DSHeirarchySplit = SplitDSHeirarchy(DSHeaderInner);


                    //Populate each damage states
                    //**************************************************
                    foreach (string SplitDS in DSHeirarchySplit)
                    {
                        DamageStateID = "DS" + CurrentActualDS.ToString();
                        // Child errors carry the position label, giving headers such as "ID:DS2:".
                        string ErrorStringChild = ErrorStringHeader + DamageStateID + ":";


                        //This loop is for a single damage state - okay, not all damge states in the dataset row, just one
                        //****************************

                        //Add a damage state
                        clsFragDamageState TempDamageState = TempFragCurveDSGroup.AddState();

                        //Update the image information
                        TempDamageState.DamageImagePath = DamageImagePath;

                        //update the appropriate damage state parameters for the subtree (i.e. time and cost)
                        int SpreadsheetDamageStateNumber = 0;
                        // Any failure for one item, such as no digit after "ds", records a Fatal
                        // entry and returns at once, so later items are not added and this group's
                        // ordering or probability check is skipped.
                        try
                        {
                            // Reads the single character after the first "ds" in the item, in any
                            // case: "DS3" gives 3, and a subtree "Simul(DS4,DS5)" gives 4, so a
                            // nested group reads its own probability or median from its first
                            // member's columns. Only one digit is read, so usable numbers are 1 to
                            // 9.
                            SpreadsheetDamageStateNumber = int.Parse(SplitDS.Substring(SplitDS.ToLower().IndexOf("ds") + 2, 1));

                            //Parse the damge state 
                            BackList.AddRange(ParseDamageStateInfo(SpreadsheetDamageStateNumber, CurrentActualDS, TempDamageState, TempRow, ErrorStringChild));

                            //if this is a damage state group, we couldl have a consequence
                            if (SplitDS.ToLower().StartsWith("ds"))
                            {
                                //Create new consequence groups
                                TempDamageState.ConsequenceGroup = new clsFragConsequenceGroup();
                                // Only plain DS items get consequences. Both the time and the cost
                                // object are created first, because ParseConsequenceGroupInfo
                                // passes them on to be filled.
                                TempDamageState.ConsequenceGroup.TimeConsequence = new clsFragTimeConsequence();
                                TempDamageState.ConsequenceGroup.CostConsequence = new clsFragCostConsequence();

                                //Parse information from these
                                BackList.AddRange(ParseConsequenceGroupInfo(SpreadsheetDamageStateNumber, TempDamageState.ConsequenceGroup, TempRow, ErrorStringChild));
                            } // end consquence group sections
                            else if (SplitDS.ToLower().StartsWith("mutex") || SplitDS.ToLower().StartsWith("simul") || SplitDS.ToLower().StartsWith("seq"))
                            {
                                //Create a damage state group within this damage state (i.e. the seq/mutex/simul damage state we just added)
                                TempDamageState.SubStates = new clsFragDamageStates();

                                //Recursively call this function - to the parser to parse
                                BackList.AddRange(ParseDSLevel(CurrentActualDS, TempDamageState.SubStates, TempRow, ErrorStringChild, SplitDS, DamageImagePath));
                            }

                            //Increment the counter so that can check for the next thing
                            CurrentActualDS++;
                        }
                        catch (Exception Ex1)
                        {
                            // The entry targets the group and names the whole hierarchy text as
                            // its field, so it carries a message only; its header uses the label
                            // of the item that failed.
                            ParseErrorInfo PE = new ParseErrorInfo(TempFragCurveDSGroup, DSHeirarchy, false, null, "DS Heirarchy", TempRow,
                                ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader + DamageStateID + ":",
                                "DSHierarchy was in the wrong format: " + Ex1.Message + " \r\n");
                            PE.WasError = true;
                            PE.ExceptionObject = Ex1;
                            BackList.Add(PE);
                            return BackList;
                        }
                    } //end single damage state loop
                } //end success section

                //Check the ordering and overlap of sequential damage states
                if (Type == clsFragilityCurve.FragTypes.Sequential)
                {
                    // Sequential groups are checked for rising medians and overlap once all their
                    // states exist; Simul groups get no check.
                    BackList.AddRange(ExtensiveCheckOfSeqFragility(TempFragCurveDSGroup, ErrorStringHeader));
                }
                else if (Type == clsFragilityCurve.FragTypes.MutuallyExclusive)
                {
                    //Make sure that the probabilites of the damages within this sub section add up to one
                    //**************************************************
                    double val = 0;
                    foreach (clsFragDamageState DS in TempFragCurveDSGroup.States)
                    {
                        // Every state in a MutEx group must be a clsFragMutExDamageState; any
                        // other type throws here and becomes a Fatal entry in the catch below.
                        clsFragMutExDamageState MDS = (clsFragMutExDamageState)DS;
                        val += MDS.Percent;
                    }

                    // Probabilities in a MutEx group must total one within SSMath.IsClose. For
                    // example, 0.6 and 0.3 give 0.9 and a DataMissing entry, so the record imports
                    // but is marked incomplete. A missing probability counts as its default 0.1 in
                    // this total.
                    if (!SSMath.IsClose(val, 1))
                    {
                        ParseErrorInfo PE = new ParseErrorInfo(TempFragCurveDSGroup, ErrorStringHeader + DamageStateID + ":", false, null, "DS Probability", TempRow,
                            ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader + DamageStateID + ":",
                            "The total probability of all the damagestates is equal to " + val.ToString(), "Check all probabilities");
                        PE.WasError = true;
                        BackList.Add(PE);
                    }
                }
            }
            catch (Exception Ex1)
            {
                // Failures outside the per-item handling, such as the cast above, become one Fatal
                // entry for the group.
                ParseErrorInfo PE = new ParseErrorInfo(TempFragCurveDSGroup, DSHeirarchy, false, null, "DS Heirarchy", TempRow,
                    ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader,
                    "DSHierarchy was in the wrong format: " + Ex1.Message + " \r\n");
                PE.WasError = true;
                PE.ExceptionObject = Ex1;
                BackList.Add(PE);
            }

            return BackList;
        }

        /// <summary>
        /// Goes through damage state heirarchy strings and breaks it in to individual damge hierarchy strings
        /// </summary>
        /// <param name="HeirarchyString">THe heirarchy string for all fragilities</param>
        /// <returns>List of strings of all the damage states and substates</returns>
        public List<string> SplitDSHeirarchy(string HeirarchyString)
        {
            // Splits on commas at parenthesis depth zero only, so nested groups stay whole: "DS1,
            // MutEx(DS2,DS3) ,DS4" gives "DS1", "MutEx(DS2,DS3)" and "DS4", each trimmed. An empty
            // string gives a list with one empty item.
            List<string> ReturnList = new List<string>();
            int level = 0;
            int lastindex = 0;
            for (int i = 0; i < HeirarchyString.Length; i++)
            {
                if (HeirarchyString[i] == '(')
                {
                    level++;
                }
                if (HeirarchyString[i] == ')')
                {
                    level--;
                }

                // Commas inside parentheses raise the depth above zero and so never split.
                if (HeirarchyString[i] == ',' && level == 0)
                {
                    ReturnList.Add(HeirarchyString.Substring(lastindex, i - lastindex).Trim());
                    lastindex = i + 1;
                }
            }
            // The text after the last top-level comma is added after the loop, so a string without
            // commas comes back as its single item.
            ReturnList.Add(HeirarchyString.Substring(lastindex, HeirarchyString.Length - lastindex).Trim());
            return ReturnList;
        }

        #endregion

        #region Parse Field Information

        /// <summary>
        /// Converts the input field to boolean
        /// </summary>
        /// <param name="InputField"></param>
        /// <returns></returns>
        public bool ConvertFieldToBoolean(string InputField)
        {
            // Trimmed and case-insensitive. Anything starting with y, or exactly true or 1, is
            // true; anything starting with n, or exactly false or 0, is false. "2" or an empty
            // cell throws, which ParseField treats as a failure and replaces with the default.
            string TempString = InputField.Trim().ToLower();
            if (TempString.StartsWith("y") || TempString == "true" || TempString == "1")
            {
                return true;
            }
            else if (TempString.StartsWith("n") || TempString == "false" || TempString == "0")
            {
                return false;
            }
            throw (new ArgumentException(InputField + " not valid"));
        }

        /// <summary>
        /// Converts the input field to curve type
        /// </summary>
        /// <param name="InputField"></param>
        /// <returns></returns>
        public clsFragStandardConsequence.CurveTypes ConvertFieldToCurveType(string InputField)
        {
            // Only the first letter matters: "Normal" or "n" give Normal, and "Lognormal" or "LOG"
            // give Lognormal; empty text throws and ParseField uses the default.
            if (InputField.ToLower().StartsWith("n"))
            {
                return clsFragStandardConsequence.CurveTypes.Normal;
            }
            else if (InputField.ToLower().StartsWith("l"))
            {
                return clsFragStandardConsequence.CurveTypes.LogNormal;
            }
            throw (new ArgumentException("Consequence curve type could not be parsed"));
        }

        /// <summary>
        /// Converts an input field to curve type (of version 2)
        /// </summary>
        /// <param name="InputField"></param>
        /// <returns></returns>
        public clsFragConsequenceGroup.CurveTypes ConvertFieldToCurveType2(string InputField)
        {
            // Same first-letter rule for the consequence group's own curve type enum, used by the
            // energy and carbon fields.
            if (InputField.ToLower().StartsWith("n"))
            {
                return clsFragConsequenceGroup.CurveTypes.Normal;
            }
            else if (InputField.ToLower().StartsWith("l"))
            {
                return clsFragConsequenceGroup.CurveTypes.Lognormal;
            }
            throw (new ArgumentException("Consequence curve type could not be parsed"));
        }

        /// <summary>
        /// Converts an input field to a double and checks for parsing errors
        /// </summary>
        /// <param name="InputField"></param>
        /// <returns></returns>
        public double ConvertFieldToDouble(string InputField)
        {
            double retval;
            // TryParse uses the invariant culture, because the package stores numbers with a dot
            // whatever the machine's settings. Values are rounded to four decimals, so 0.123456 is
            // stored as 0.1235, and the equality tests in ParseConsequenceInfo and the Seq check
            // compare these rounded numbers.
            if (double.TryParse(InputField, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out retval))
            {
                retval = Math.Round(retval, 4);
                return retval;
            }
            throw (new ArgumentException("Could not parse " + InputField));
        }

        /// <summary>
        /// Converts the input field to quality ratings
        /// </summary>
        /// <param name="InputField"></param>
        /// <returns></returns>
        public clsFragilityRating.QualityRatings ConvertFieldToQualityRatings(string InputField)
        {
            // Enum.IsDefined matches enum names exactly, including case; any other text, such as
            // "poor" in lowercase, silently becomes Poor without raising a parse error.
            if (Enum.IsDefined(typeof(clsFragilityRating.QualityRatings), InputField))
            {
                return ((clsFragilityRating.QualityRatings)Enum.Parse(typeof(clsFragilityRating.QualityRatings), InputField));
            }
            else
            {
                return clsFragilityRating.QualityRatings.NA;
            }
        }

        /// <summary>
        /// Converts the input field to basic unit
        /// </summary>
        /// <param name="BasicUnit1"></param>
        /// <param name="BasicUnit2"></param>
        /// <returns></returns>
        public Unit ConvertFieldToBasicUnit(string BasicUnit1, string BasicUnit2)
        {
            // Shorthand codes are matched in any case and replaced by full names: SF becomes Area
            // with Square Foot, LF becomes Length with Foot, and EA becomes Each with Each. Other
            // text is used unchanged as the measurement type and unit names.
            if (BasicUnit1.ToLower() == "sf")
            {
                BasicUnit1 = "Area";
                BasicUnit2 = "Square Foot";
            }

            if (BasicUnit1.ToLower() == "lf")
            {
                BasicUnit1 = "Length";
                BasicUnit2 = "Foot";
            }

            if (BasicUnit1.ToLower() == "ea")
            {
                BasicUnit1 = "Each";
                BasicUnit2 = "Each";
            }

            MeasurementType MT = null;
            try
            {
                // Each lookup failure is rethrown as an ArgumentException naming the bad part,
                // which ParseField keeps as the entry's exception.
                MT = MeasurementType.GetMeasurementType(BasicUnit1);
            }
            catch (Exception)
            {
                throw (new ArgumentException("Measurement Type " + BasicUnit1 + " not valid."));
            }
            try
            {
                Unit ReturnUnit = MT.GetUnit(BasicUnit2);
                return ReturnUnit;
            }
            catch (Exception)
            {
                throw (new ArgumentException("Unit Type " + BasicUnit2 + " not valid."));
            }
        }

        /// <summary>
        /// Converts the input field to measurment
        /// </summary>
        /// <param name="BasicUnit1"></param>
        /// <returns></returns>
        public Measurement ConvertFieldToMeasurement(string BasicUnit1)
        {
            Measurement TempMeasurement;
            // Parsing is left to Measurement.TryParse; a failure throws so that ParseField applies
            // the default.
            if (Measurement.TryParse(BasicUnit1, out TempMeasurement))
            {
                return TempMeasurement;
            }
            throw (new ArgumentException("Could not convert measurement"));
        }

        /// <summary>
        /// Converts an input field to date
        /// </summary>
        /// <param name="DateField"></param>
        /// <returns></returns>
        public DateTime ConvertFieldToDate(string DateField)
        {
            // The initial value is only a placeholder that TryParse overwrites; text that does not
            // parse as a date in the current culture throws.
            DateTime Hold = DateTime.Now;

            if (DateTime.TryParse(DateField, out Hold))
            {
                return Hold;
            }

            throw new ArgumentException(DateField + " not valid.");
        }

        /// <summary>
        /// Converts an input field to EDP type
        /// </summary>
        /// <param name="EDPTypeField"></param>
        /// <returns></returns>
        public clsEDPType ConvertFieldToEDPType(string EDPTypeField)
        {
            // Normalises common spellings before the lookup: any text starting with "accel", and
            // "peak floor acceleration", map to Acceleration; "story drift" and "drift" map to
            // Story Drift Ratio. Anything else is looked up unchanged, and a null result throws so
            // ParseField uses the Unknown type.
            if (EDPTypeField.ToLower().StartsWith("accel"))
            {
                EDPTypeField = "Acceleration";
            }

            if (EDPTypeField.ToLower() == "peak floor acceleration")
            {
                EDPTypeField = "Acceleration";
            }

            if (EDPTypeField.ToLower() == "story drift")
            {
                EDPTypeField = "Story Drift Ratio";
            }

            if (EDPTypeField.ToLower() == "drift")
            {
                EDPTypeField = "Story Drift Ratio";
            }

            if (EDPTypeField.ToLower() == "peak floor velocity")
            {
                EDPTypeField = "Peak Floor Velocity";
            }

            clsEDPType ReturnValue = clsEDPType.GetEDPTypeByName(EDPTypeField);
            if (ReturnValue == null)
            {
                throw (new ArgumentException("EDPType " + EDPTypeField + " not valid"));
            }
            return ReturnValue;
        }

        #endregion

        #region Validation of Fragility By Type

        /// <summary>
        /// Parses damage state information given the relevant fragility and consequence data in the row in the table
        /// </summary>
        /// <param name="SpreadsheetDSNum">The damage state number in the spreadsheet (DS1)</param>
        /// <param name="ActualDSNum">The damage state number in the spreaheet taking sub damage states in to accout</param>
        /// <param name="TheDamageState">The damage state object</param>
        /// <param name="TempRow">The temporary table row object</param>
        /// <param name="ErrorStringHeader">The header of the error</param>
        /// <returns>List of errors when parsing</returns>
        public List<ParseErrorInfo> ParseDamageStateInfo(int SpreadsheetDSNum, int ActualDSNum, clsFragDamageState TheDamageState, DataRowView TempRow, string ErrorStringHeader)
        {
            // Reads one damage state's fields from columns named after the spreadsheet number,
            // such as DS4Median, so ActualDSNum does not change which columns are used. The
            // runtime type of the state decides the fields: sequential states take a median and a
            // dispersion, mutually exclusive and simultaneous states take a probability.
            List<ParseErrorInfo> ErrorList = new List<ParseErrorInfo>();
            List<ParseErrorInfo> WarningList = new List<ParseErrorInfo>();

            string DSID = "DS" + SpreadsheetDSNum.ToString();

            try
            {
                //Create different sets of ParseErrorInfo objects based on different circumstances
                //***********************************
                if (TheDamageState is clsFragSeqDamageState)
                {
                    // A missing median becomes 500 at the DataMissing level;
                    // ExtensiveCheckOfSeqFragility reports consecutive 500 values as missing
                    // medians rather than as duplicates.
                    ErrorList.Add(new ParseErrorInfo(TheDamageState, "Median", true, 500, DSID + "Median", TempRow,
                        ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse median", "using 500"));

                    ErrorList.Add(new ParseErrorInfo(TheDamageState, "Beta", true, 0.5, DSID + "Dispersion", TempRow,
                        ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse dispersion", "using 0.5"));

                    ErrorList.Add(new ParseErrorInfo(TheDamageState, "Description", true, "", DSID + "Description", TempRow,
                        ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Description", ""));
                }
                else if (TheDamageState is clsFragMutExDamageState || TheDamageState is clsFragSimultDamageState)
                {
                    // A missing probability becomes 0.1, which then counts toward the MutEx total
                    // check in ParseDSLevel.
                    ErrorList.Add(new ParseErrorInfo(TheDamageState, "Percent", true, 0.1, DSID + "Probability", TempRow,
                        ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse probability", "using 0.1"));

                    ErrorList.Add(new ParseErrorInfo(TheDamageState, "Description", true, "", DSID + "Description", TempRow,
                        ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Description", ""));
                }

                // Kept in a variable so the missing-file check below can flag this same entry
                // after parsing.
                ParseErrorInfo PE = new ParseErrorInfo(TheDamageState, "DamageImageName", true, "", DSID + "Image", TempRow,
                        ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse image name", "");
                ErrorList.Add(PE);

                //Parse the fields that have been added
                //***********************************
                foreach (ParseErrorInfo error in ErrorList)
                {
                    // Parsed here rather than by the caller, so the damage state is fully filled
                    // before its consequences are parsed; these entries come back already checked.
                    ParseField(error);
                }

                //Check to ensure the picture is there - if not add a warning
                //***********************************
                if (TheDamageState.DamageImageName.ToLower() == "none")
                {
                    // The word "none", in any case, means no image.
                    TheDamageState.DamageImageName = "";
                }
                // DamageImagePath and the image name are joined by plain concatenation, so the
                // path value must already end where the name begins. A missing file marks the
                // image entry as failed with its own message, which the caller logs as a warning.
                if (!String.IsNullOrEmpty(TheDamageState.DamageImageName) && !File.Exists(TheDamageState.DamageImagePath + TheDamageState.DamageImageName))
                {
                    PE.WasError = true;
                    PE.PublicErrorString = "Could not find image " + TheDamageState.DamageImagePath + TheDamageState.DamageImageName;
                }
                ErrorList.AddRange(WarningList);
            }
            catch (Exception Ex1)
            {
                // Anything unexpected, such as an exception from the image check, fails the whole
                // record through one Fatal entry.
                ParseErrorInfo PE = new ParseErrorInfo(TheDamageState, "", false, null, "Damage State", TempRow,
                        ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader, "Unknown error in damage state: " + Ex1.Message,
                        "Check damage state data");
                PE.WasError = true;
                PE.ExceptionObject = Ex1;
                ErrorList.Add(PE);
            }
            return ErrorList;
        }

        /// <summary>
        /// Parses consequence group information
        /// </summary>
        /// <param name="DSNum">THe DS number in the spreadsheet (which can be difference as we skip empty DSs)</param>
        /// <param name="TheConsequenceGroup">The consequence group object to add information to</param>
        /// <param name="TempRow">The temporary table row object</param>
        /// <param name="ErrorStringHeader">The header of the error</param>
        /// <returns>A list of errors when parsing</returns>
        public List<ParseErrorInfo> ParseConsequenceGroupInfo(int DSNum, clsFragConsequenceGroup TheConsequenceGroup, DataRowView TempRow, string ErrorStringHeader)
        {
            // Column names are built from the spreadsheet DS number, such as DS2CasualtyPotential
            // from the performance sheet and DS2Carbon from the environmental sheet, both now in
            // the merged row.
            string DSID = "DS" + DSNum.ToString();
            List<ParseErrorInfo> ErrorList = new List<ParseErrorInfo>();
            try
            {
                //Parse the error information
                //***********************
                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "RepairMeasures", true, "", DSID + "RepairDescription", TempRow,
                                ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                                "Could not parse Repair Measures", ""));

                // The flags are parsed in the loop below before the dependent blocks run, because
                // UseCasualty and IsPossibleRedTag decide whether those blocks run at all.
                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "UseCasualty", true, false, DSID + "CasualtyPotential", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Casualty Use", "Assuming no"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "LongLeadFlag", true, false, DSID + "LongLeadTime", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Long Lead Time", "Assuming no"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "IsPossibleRedTag", true, false, DSID + "RedTagFlag", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Unsafe Placard Flag", "Assuming no"));

                // Energy and carbon fields are MiscWarning level with zero defaults, so missing
                // environmental data never marks a record incomplete.
                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "EnergyMedian", true, 0, DSID + "Energy", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Damage state embodied energy median", "Assuming 0"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "EnergyDispersion", true, 0, DSID + "EnergyDispersion", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Damage state embodied energy dispersion", "Assuming 0"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "EnergyCurveType", true, clsFragConsequenceGroup.CurveTypes.Normal, DSID + "EnergyCurveType", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Damage state embodied energy curve type", "Assuming Normal"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "CarbonMedian", true, 0, DSID + "Carbon", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Damage state embodied carbon median", "Assuming 0"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "CarbonDispersion", true, 0, DSID + "CarbonDispersion", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Damage state embodied carbon dispersion", "Assuming 0"));

                ErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "CarbonCurveType", true, clsFragConsequenceGroup.CurveTypes.Normal, DSID + "CarbonCurveType", TempRow,
                    ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Damage state embodied carbon curve type", "Assuming Normal"));

                //Parse the errors
                //***********************************
                foreach (ParseErrorInfo PE in ErrorList)
                {
                    ParseField(PE);
                }

                //Parse sub values for the casualties
                //***********************************
                if (TheConsequenceGroup.UseCasualty)
                {

                    // Casualty values are read only when the casualty flag parsed as true. A
                    // missing area, rate or dispersion is DataMissing and marks the record
                    // incomplete.
                    List<ParseErrorInfo> TempList = new List<ParseErrorInfo>();
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedFloorArea", true, new Measurement(0, "Square Foot"), DSID + "CasualtyAffectedArea", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse Casualty Affected Area", "Using 0"));
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedInjuryRate", true, 0, DSID + "InjuryRateMedian", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse Casualty Injury Rate Median", "Using 0"));
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedInjuryRateBeta", true, 0.5, DSID + "InjuryRateDispersion", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse Casualty Injury Rate Dispersion", "Using 0.5"));
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedDeathRate", true, 0, DSID + "DeathRateMedian", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse Casualty Death Rate Median", "Using 0"));
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedDeathRateBeta", true, 0.5, DSID + "DeathRateDispersion", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse Casualty Death Rate Dispersion", "Using 0.5"));

                    foreach (ParseErrorInfo PE in TempList)
                    {
                        ParseField(PE);
                    }
                    ErrorList.AddRange(TempList);
                }

                //Parse sub values for the possible red tag
                //***********************************
                if (TheConsequenceGroup.IsPossibleRedTag)
                {
                    // Likewise, the unsafe placard median and dispersion are read only for a state
                    // flagged as a possible red tag.
                    List<ParseErrorInfo> TempList = new List<ParseErrorInfo>();
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "RedTagMedian", true, 0, DSID + "RedTagMedian", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse unsafe placard Median", "Using 0"));
                    TempList.Add(new ParseErrorInfo(TheConsequenceGroup, "RedTagBeta", true, 0.5, DSID + "RedTagDispersion", TempRow,
                                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                                "Could not parse unsafe placard Beta", "Using 0.5"));
                    foreach (ParseErrorInfo PE in TempList)
                    {
                        ParseField(PE);
                    }
                    ErrorList.AddRange(TempList);
                }

                //Parse consequence information
                //***********************************
                List<ParseErrorInfo> TempList2 = ParseConsequenceInfo(DSNum, "Time", TheConsequenceGroup.TimeConsequence, TempRow, ErrorStringHeader + "Time:");
                // Time and cost use the same parser with different column prefixes, giving columns
                // such as DS2TimeLowerQty and DS2CostLowerQty; their errors get Time: or Cost:
                // added to the header.
                ErrorList.AddRange(TempList2);
                List<ParseErrorInfo> TempList3 = ParseConsequenceInfo(DSNum, "Cost", TheConsequenceGroup.CostConsequence, TempRow, ErrorStringHeader + "Cost:");
                ErrorList.AddRange(TempList3);
            }
            catch (Exception Ex1)
            {
                // An unexpected exception adds one Fatal entry; entries already collected are
                // still returned with it.
                ParseErrorInfo PE = new ParseErrorInfo(TheConsequenceGroup, "", false, null, "Consequence", TempRow,
                        ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader, "Unknown error in consequence: " + Ex1.Message,
                        "Check consequence data");
                PE.WasError = true;
                PE.ExceptionObject = Ex1;
                ErrorList.Add(PE);
            }
            return ErrorList;
        }

        /// <summary>
        /// Parses consequence information including cost and time parsing
        /// </summary>
        /// <param name="DSNum">The DS number in the spreadsheet</param>
        /// <param name="ConsequenceType">The type of consequence - (cost or time)</param>
        /// <param name="TheConsequence">The consequence object to add information to</param>
        /// <param name="TempRow">The temporary table row object</param>
        /// <param name="ErrorStringHeader">The string header</param>
        /// <returns>List of errors when parsing</returns>
        public List<ParseErrorInfo> ParseConsequenceInfo(int DSNum, string ConsequenceType, clsFragStandardConsequence TheConsequence, DataRowView TempRow, string ErrorStringHeader)
        {
            //Make the correct column header
            string DSID = "DS" + DSNum.ToString();

            // Reads one time or cost consequence: curve type, lower and upper quantity, the
            // amounts at those quantities and a dispersion. It then fills gaps from the paired
            // value. Missing values are DataMissing, except where the gap-filling below clears
            // that status.
            List<ParseErrorInfo> ErrorList = new List<ParseErrorInfo>();
            ErrorList.Add(new ParseErrorInfo(TheConsequence, "CurveType", true, clsFragStandardConsequence.CurveTypes.Normal, DSID + ConsequenceType + "CurveType", TempRow,
                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                "Could not parse CurveType", "Assuming Normal"));


            // Both quantities default to 0, which the gap-filling step below treats as missing.
            ParseErrorInfo LowerQty = new ParseErrorInfo(TheConsequence, "LowerQuantity", true, 0, DSID + ConsequenceType + "LowerQty", TempRow,
                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                "Could not parse Lower Quantity", "Assuming 1");
            ErrorList.Add(LowerQty);

            ParseErrorInfo UpperQty = new ParseErrorInfo(TheConsequence, "UpperQuantity", true, 0, DSID + ConsequenceType + "UpperQty", TempRow,
                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                "Could not parse Upper Quantity", "Assuming 1");
            ErrorList.Add(UpperQty);

            // The amount in the upper-quantity column goes to MinAmount, and the amount in the
            // lower-quantity column goes to MaxAmount.
            ParseErrorInfo MinAmount = new ParseErrorInfo(TheConsequence, "MinAmount", true, 0, DSID + ConsequenceType + "UpperQtyCost", TempRow,
                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                "Could not parse Upper Quantity cost", "Assuming 0");
            ErrorList.Add(MinAmount);

            ParseErrorInfo MaxAmount = new ParseErrorInfo(TheConsequence, "MaxAmount", true, 0, DSID + ConsequenceType + "LowerQtyCost", TempRow,
                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                "Could not parse Lower Quantity cost", "Assuming 0");
            ErrorList.Add(MaxAmount);

            // An UpperQtyCost cell reading "copy" is replaced in the row by the LowerQtyCost
            // value. This runs after the entries are built but before ParseField reads the row, so
            // the copied value is what gets parsed; the change is also written into the merged
            // table and shows in the preview grid.
            if (TempRow[DSID + ConsequenceType + "UpperQtyCost"].ToString().ToLower().Trim() == "copy")
            {
                TempRow[DSID + ConsequenceType + "UpperQtyCost"] = TempRow[DSID + ConsequenceType + "LowerQtyCost"];
            }

            ErrorList.Add(new ParseErrorInfo(TheConsequence, "Uncertainty", true, 0.5, DSID + ConsequenceType + "Dispersion", TempRow,
                ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                "Could not parse Dispersion", "Assuming 0.5"));

            foreach (ParseErrorInfo PE in ErrorList)
            {
                ParseField(PE);
            }

            // If only one amount parsed as non-zero, the other takes its value: a lower cost of
            // 1200 with an empty upper cost gives 1200 for both, and the resolve text of the
            // failed entry says which value was used. If both are 0, they stay 0 and any errors
            // remain.
            if (TheConsequence.MaxAmount == 0 && TheConsequence.MinAmount != 0)
            {
                TheConsequence.MaxAmount = TheConsequence.MinAmount;
                MaxAmount.ResolveString = "Using MinAmount value";
            }
            else if (TheConsequence.MinAmount == 0 && TheConsequence.MaxAmount != 0)
            {
                TheConsequence.MinAmount = TheConsequence.MaxAmount;
                MinAmount.ResolveString = "Using MaxAmount value";
            }

            //Clean up errors
            //***********************************
            if (TheConsequence.LowerQuantity == 0 && TheConsequence.UpperQuantity != 0)
            {
                // Quantities follow the same rule: a lower quantity of 5 with an empty upper
                // quantity gives 5 for both.
                TheConsequence.LowerQuantity = TheConsequence.UpperQuantity;
                LowerQty.ResolveString = "Using Upper Quantity value";
            }
            else if (TheConsequence.UpperQuantity == 0 && TheConsequence.LowerQuantity != 0)
            {
                TheConsequence.UpperQuantity = TheConsequence.LowerQuantity;
                UpperQty.ResolveString = "Using Lower Quantity value";
            }
            else if (TheConsequence.UpperQuantity == 0 && TheConsequence.LowerQuantity == 0)
            {
                // With no quantities at all, both are set to 1 and their errors are cleared, so a
                // consequence without a quantity range is not reported.
                TheConsequence.UpperQuantity = 1;
                TheConsequence.LowerQuantity = 1;
                LowerQty.WasError = false;
                UpperQty.WasError = false;
            }

            return ErrorList;
        }

        #endregion

        #region Parsing field
        /// <summary>
        /// Parses the field contained in the parse error object and either updates the parse errorobject or 
        /// adds a value to the objects paremeters
        /// </summary>
        /// <param name="ParseInfo"></param>
        public void ParseField(ParseErrorInfo ParseInfo)
        {
            // Each entry is parsed once: the IsChecked guard makes a second call on the same entry
            // do nothing, which lets callers gather already-parsed entries into wider lists.
            if (ParseInfo.IsChecked)
            {
                return;
            }
            try
            {
                try
                {
                    // The target property is looked up by name on the object's runtime type, so
                    // ObjectFieldName must match a public property exactly; the property's
                    // declared type picks the converter below.
                    Type FragilityPropertyType = ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).PropertyType;
                    // Reads the cell text from the merged row. DBNull, as in merged columns left
                    // unfilled, reads as an empty string, and a column name absent from the table
                    // throws into the catch below.
                    ParseInfo.TableFieldData1 = ParseInfo.TableRow[ParseInfo.TableFieldName1].ToString();


                    if (ParseInfo.TableFieldName2 != null && ParseInfo.TableFieldName2 != "")
                    {
                        ParseInfo.TableFieldData2 = ParseInfo.TableRow[ParseInfo.TableFieldName2].ToString();
                    }
                    else
                    {
                        ParseInfo.TableFieldData2 = "";
                    }

                    // Strings are written exactly as read, so an empty cell gives an empty string
                    // and no error; the default is used only when reading the column fails.
                    if (FragilityPropertyType == typeof(String))
                    {
                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, ParseInfo.TableFieldData1, null);
                    }
                    else if (FragilityPropertyType == typeof(double))
                    {
                        // Each typed branch converts with a ConvertField method that throws on
                        // text it cannot parse, so every conversion failure passes through the
                        // catch below, which applies the default.
                        double TempValue = ConvertFieldToDouble(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(bool))
                    {
                        bool TempValue = ConvertFieldToBoolean(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(int))
                    {
                        int TempValue = int.Parse(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(clsFragStandardConsequence.CurveTypes))
                    {
                        object TempValue = ConvertFieldToCurveType(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(clsFragConsequenceGroup.CurveTypes))
                    {
                        object TempValue = ConvertFieldToCurveType2(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(clsFragilityRating.QualityRatings))
                    {
                        object TempValue = ConvertFieldToQualityRatings(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(clsEDPType))
                    {
                        object TempValue = ConvertFieldToEDPType(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(DateTime))
                    {
                        object TempValue = ConvertFieldToDate(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(Unit))
                    {
                        // The unit converter is the only one that takes two cell values.
                        object TempValue = ConvertFieldToBasicUnit(ParseInfo.TableFieldData1, ParseInfo.TableFieldData2);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }
                    else if (FragilityPropertyType == typeof(Measurement))
                    {
                        object TempValue = ConvertFieldToMeasurement(ParseInfo.TableFieldData1);

                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, TempValue, null);
                    }

                    else
                    {
                        // A property type with no converter is reported as an error and, when
                        // allowed, given the default without looking at the cell.
                        ParseInfo.ExceptionObject = new ArgumentException("Could not find a parser for this unit type");
                        ParseInfo.WasError = true;
                        if (ParseInfo.UseDefaultValue)
                        {
                            ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, ParseInfo.DefaultValue, null);
                        }
                    }
                }
                catch (Exception Ex1)
                {
                    // Any exception is stored on the entry and marks it failed; with
                    // UseDefaultValue set, the default is written to the property by reflection.
                    ParseInfo.ExceptionObject = Ex1;
                    ParseInfo.WasError = true;
                    if (ParseInfo.UseDefaultValue)
                    {
                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, ParseInfo.DefaultValue, null);
                    }
                }
            }
            finally
            {
                // Marked checked in finally, so even an entry whose default could not be written
                // is not parsed again.
                ParseInfo.IsChecked = true;
            }
        }
        #endregion

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Clears the designer's placeholder name so the dialog opens with an empty file box.
            openFileDialog1.FileName = "";
            // The filter offers .xlsx first, matching the only format the import accepts, with all
            // files as a fallback.
            openFileDialog1.Filter = "Excel|*.xlsx|All|*.*";
            // Starts in the user's Documents folder each time.
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            DialogResult dr = openFileDialog1.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                // The path is replaced only when the user confirms; cancelling keeps the previous
                // text.
                txtFileName.Text = openFileDialog1.FileName;
            }
            openFileDialog1.Dispose();
        }

        /// <summary>
        /// Makes sure that the seq fragility is within the damage state ranges, in the correct order, and contains (essentially) no overlap
        /// </summary>
        /// <param name="DamageStateGroupToCheck">The damage state group to check</param>
        /// <param name="ErrorStringHeader">The header of the error</param>
        /// <returns></returns>
        public List<ParseErrorInfo> ExtensiveCheckOfSeqFragility(clsFragDamageStates DamageStateGroupToCheck, string ErrorStringHeader)
        {
            // Checks a sequential group in two passes: first that medians rise from state to
            // state, then that neighbouring states do not overlap at a shared set of test demands.
            // It only reports entries and never changes the states.
            List<ParseErrorInfo> ReturnList = new List<ParseErrorInfo>();
            double LastEDP = 0;
            // A group with zero or one state has nothing to compare.
            if (DamageStateGroupToCheck.States.Count <= 1)
            {
                return ReturnList;
            }
            //Check ordering
            //********************************
            for (int i = 0; i < DamageStateGroupToCheck.States.Count(); i++)
            {
                // The first state is compared against 0. An equal median that is not 500 is a
                // DataMissing warning, so medians 0.4 then 0.4 flag the second state. The label i
                // + 1 counts position within this group, not the spreadsheet number.
                if (((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median == LastEDP && ((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median != 500)
                {
                    ParseErrorInfo PE = new ParseErrorInfo(DamageStateGroupToCheck, "clsFragDamageStates", false, null, "DS Median Demands", null,
                        ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader + " DS" + (i + 1).ToString(),
                        "Damage State has the same median as the previous damage state.", "Replace damage states");
                    PE.WasError = true;
                    ReturnList.Add(PE);
                }
                else if (((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median == LastEDP && ((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median == 500)
                {
                    // Consecutive medians of 500, the default for an unreadable median, are
                    // reported as a missing median rather than as a duplicate.
                    ParseErrorInfo PE = new ParseErrorInfo(DamageStateGroupToCheck, "clsFragDamageStates", false, null, "DS Median Demands", null,
                        ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader + " DS" + (i + 1).ToString(),
                        "Damage State has median of Zero.", "Add median value");
                    PE.WasError = true;
                    ReturnList.Add(PE);
                }
                else if (((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median < LastEDP)
                {
                    // A falling median, such as 0.6 then 0.4, is Fatal and stops the record from
                    // importing.
                    ParseErrorInfo PE = new ParseErrorInfo(DamageStateGroupToCheck, "clsFragDamageStates", false, null, "DS Median Demands", null,
                        ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader + " DS" + (i + 1).ToString(),
                        "Damage State has a smaller median than the previous damage state.", "Re-order damage states");
                    PE.WasError = true;
                    ReturnList.Add(PE);
                }

                // Updated after every state, flagged or not, so each state is compared only with
                // the one directly before it.
                LastEDP = ((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median;
            }

            //Check overlap
            //********************************
            //This code is to check to see if there is overlap between the DSs
            List<double> TestEDPRanges = new List<double>();
            // Builds one shared list of test demands from all states in the group, five per state.
            foreach (clsFragDamageState DS in DamageStateGroupToCheck.States)
            {
                clsFragSeqDamageState SDS = (clsFragSeqDamageState)DS;

                // For a median of 0.02, the points are 0.005, 0.08, 0.01, 0.04 and 0.02. Because
                // the list is shared, each pair of neighbours is tested from a quarter of the
                // smallest median up to four times the largest.
                TestEDPRanges.Add(SDS.Median / 4);  //four times less
                TestEDPRanges.Add(SDS.Median * 4);  //four times more
                TestEDPRanges.Add(SDS.Median / 2);  //two times less
                TestEDPRanges.Add(SDS.Median * 2);  //two times more
                TestEDPRanges.Add(SDS.Median);  //in range
            }

            // Starts at 1 so each state i is compared with state i - 1.
            for (int i = 1; i < DamageStateGroupToCheck.States.Count; i++)
            {
                // MinRange starts at the largest double and MaxRange at the most negative one, so
                // the first overlapping point sets both.
                double MinRange = Double.MaxValue, MaxRange = Double.MinValue;
                bool IsOverlap = false;
                foreach (double testEDP in TestEDPRanges)
                {
                    // Overlap is counted at any test demand where Globals.SingleLogNormCalculation
                    // gives a larger value for the later state than for the earlier one, using
                    // each state's median and Beta.
                    if (Globals.SingleLogNormCalculation(testEDP,
                        ((clsFragSeqDamageState)DamageStateGroupToCheck.States[i]).Median,
                        ((clsFragSeqDamageState)DamageStateGroupToCheck.States[i]).Beta)
                        > Globals.SingleLogNormCalculation(testEDP,
                        ((clsFragSeqDamageState)DamageStateGroupToCheck.States[i - 1]).Median,
                        ((clsFragSeqDamageState)DamageStateGroupToCheck.States[i - 1]).Beta))
                    {
                        IsOverlap = true;
                        if (testEDP < MinRange)
                            MinRange = testEDP;
                        if (testEDP > MaxRange)
                            MaxRange = testEDP;
                    }
                }
                if (IsOverlap)
                {
                    // OverlapWarning is neither Fatal nor DataMissing, so overlap is only logged.
                    // When all overlapping points share one value, the message names that single
                    // demand instead of a range; positions are shown one-based, so the pair at i =
                    // 1 reads "DS1 overlaps DS2".
                    if (MinRange != MaxRange)
                    {
                        ParseErrorInfo PE = new ParseErrorInfo(DamageStateGroupToCheck, "clsFragDamageStates", false, null, "DS Demands", null,
                                ParseErrorInfo.ErrorLevels.OverlapWarning, ErrorStringHeader, (ErrorStringHeader + " DS" + i + " overlaps DS" + (i + 1) + " in the range of " + MinRange + " to " + MaxRange), "Make sure damage states are minimally overlapping");
                        PE.WasError = true;
                        ReturnList.Add(PE);
                    }
                    else
                    {
                        ParseErrorInfo PE = new ParseErrorInfo(DamageStateGroupToCheck, "clsFragDamageStates", false, null, "DS Demands", null,
                                ParseErrorInfo.ErrorLevels.OverlapWarning, ErrorStringHeader, (ErrorStringHeader + " DS" + i + " overlaps DS" + (i + 1) + " at " + MaxRange), "Make sure damage states are minimally overlapping");
                        PE.WasError = true;
                        ReturnList.Add(PE);
                    }
                }
            }

            return ReturnList;
        }
    }
}
