/*
 * Imports damage definitions from an Excel workbook into the current fragility library. It reads
 * the workbook over an OLE DB connection into a DataTable whose columns are renamed by adapter
 * mappings, shows that table in the preview grid, and passes it to UniversalImport. For each row,
 * UniversalImport builds a queue of ParseErrorInfo entries, one per field; ParseDSHeirarchy and
 * ParseDSLevel add entries for the damage-state tree, and ParseField then applies each entry to
 * its target object by reflection. Errors found along the way set the row's outcome: warnings are
 * written to the curve's notes, DataMissing marks the curve incomplete, and Fatal rejects the row
 * or reloads the curve it was overwriting. Results are written to the error log text box, and the
 * progress bar advances once per row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PactNet.Fragilities;
using DalvoVel;
using static DalvoVel.SSLocalization;
using PactNet.Shared;
using log4net;

namespace PactNet.FragilityManager
{
    public partial class frmImportFromExcel : Form
    {
        /// <summary>
        /// InitializeComponent creates every control that the import methods read, such as the file
        /// name box, format radios, check boxes, grid, log and progress bar, so it has to run
        /// before any other member is used.
        /// </summary>
        public frmImportFromExcel()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Entry point for an import run. It resets the log, dispatches to the reader for the
        /// selected format and restores the cursor afterwards; both readers catch their own
        /// exceptions, so control returns here and the cursor is put back.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Each run starts a fresh log, so earlier results are lost when Import is pressed
            // again.
            txtErrorLog.Text = "";
            this.Cursor = Cursors.WaitCursor;

            // DoEvents lets the form repaint the new log text and the wait cursor before the
            // reader blocks the UI thread on the workbook.
            txtErrorLog.Text += "Reading File\r\n\r\n"; Application.DoEvents();
            // The radios are checked in order, so if neither is selected nothing is imported and
            // only the "Reading File" line appears.
            if (rdoImportATC58Format.Checked) ImportATC58Spreadsheet();
            else if (rdoImportTelvetroFormat.Checked) ImportTelvetroSpreadsheet();

            // Runs after either reader returns, including after a failed import, because the
            // readers show their errors in message boxes and do not rethrow.
            this.Cursor = Cursors.Default;
        }

        

        #region ATC58 Format Files
        /// <summary>
        /// Reads the two-sheet workbook layout. PERFORMANCE DATA gives the damage and
        /// consequence-flag columns and COST DATA gives the cost and time curves; the two are
        /// joined row by row into one table that is then handed to UniversalImport.
        /// </summary>
        private void ImportATC58Spreadsheet()
        {
            // HDR=No makes the provider name the columns F1, F2, F3 and so on instead of taking
            // names from the first row; the mappings below depend on these names. IMEX=1 has the
            // driver read mixed-type columns as text.
            string defaultProvider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txtFileName.Text + ";Extended Properties=\"Excel 8.0;HDR=No;IMEX=1;\"";

            //Because Microsoft refuses to support 64-bit machines (as of 7/15/2011)
            //If you plan to import an Excel spreadsheet, use a 32-bit machine

            OleDbConnection tempOleDBCon = new OleDbConnection(defaultProvider);
            // Used as the startRecord argument of Fill, so the first nine sheet rows are skipped
            // and data starts on the tenth row. This applies to both sheets.
            int headerRows = 9;
            
            try
            {
                // IntPtr.Size is 8 only in a 64-bit process. The user may cancel at this point,
                // before any connection is opened.
                if (IntPtr.Size == 8)
                    if (MessageBox.Show("You appear to be using a 64-bit machine, but because Microsoft has not provided a Jet OleDB driver for 64 bit machines, the import will likely not work. It is recomended to use a 32 bit machine for importing. Do you want to try anyway?", "64 bit machine warning", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                // An error opening the file, such as a bad path or an absent provider, goes to the
                // outer catch blocks and is reported as "Could not open database".
                tempOleDBCon.Open();
                try
                {
                    // The sheet name plus "$" selects the entire worksheet. The brackets are
                    // needed because the name contains a space.
                    OleDbCommand selectCommand = new OleDbCommand("SELECT * FROM [PERFORMANCE DATA$]", tempOleDBCon);
                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = selectCommand;
                    // Each mapping renames a positional column Fn to the logical name that
                    // UniversalImport and the parse methods use to index the row. Columns that are
                    // not listed keep their Fn names and are ignored.
                    List<System.Data.Common.DataColumnMapping> mainColumns = new List<System.Data.Common.DataColumnMapping>();
                    // The ID column is the row key. Rows whose ID is blank are skipped during
                    // import, and an ID that already exists in the library is rejected unless
                    // overwrite is checked.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F6", "ID"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F7", "Name"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F8", "Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F11", "BasicUnit1"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F12", "BasicUnit2"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F13", "EDPName"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F14", "EDPUnit"));
                    // An optional tree expression such as "Seq(DS1,MutEx(DS2,DS3))". When it is
                    // blank, ParseDSHeirarchy builds a plain sequence from the DS medians that are
                    // filled in.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F26", "DSHierarchy"));
                    // Per-state columns are named DS1 to DS5 plus a suffix. ParseDamageStateInfo
                    // and ParseConsequenceGroupInfo rebuild these names from the state number, so
                    // the prefix and suffix spelling has to match them exactly.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F31", "DS1Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F32", "DS2Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F33", "DS3Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F34", "DS4Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F35", "DS5Description"));

                    // The probabilities are read only for states created inside MutEx or Simul
                    // groups. Sequential states use the median and dispersion instead.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F36", "DS1Probability"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F37", "DS2Probability"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F38", "DS3Probability"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F39", "DS4Probability"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F40", "DS5Probability"));
                    // Sequential states read their median and Beta from these columns. When a
                    // value cannot be parsed, 500 and 0.5 are used and the curve is marked
                    // incomplete.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F41", "DS1Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F42", "DS2Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F43", "DS3Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F44", "DS4Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F45", "DS5Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F46", "DS1Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F47", "DS2Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F48", "DS3Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F49", "DS4Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F50", "DS5Dispersion"));
                    
                    // These flags go through ConvertFieldToBoolean, so only text beginning with y
                    // or n, or the values true, false, 1 or 0, is accepted; anything else falls
                    // back to the default.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F51", "Correlated"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F52", "Directional"));

                    // The four rating columns feed the Ratings object that UniversalImport
                    // creates. An unparsable value there is only a MinorWarning.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F53", "RatingQuality"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F54", "RatingRelevance"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F55", "RatingDocumentation"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F56", "RatingRationality"));
                    
                    // The repair text goes into the consequence group's RepairMeasures, and only
                    // for leaf states, meaning items written as DSn in the hierarchy.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F57", "DS1RepairDescription"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F58", "DS2RepairDescription"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F59", "DS3RepairDescription"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F60", "DS4RepairDescription"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F61", "DS5RepairDescription"));

                    // The long lead, casualty and red tag flags are parsed before anything else in
                    // the consequence group, because the casualty and red tag flags decide whether
                    // the rate columns further on are read.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F62", "DS1LongLeadTime"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F63", "DS2LongLeadTime"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F64", "DS3LongLeadTime"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F65", "DS4LongLeadTime"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F66", "DS5LongLeadTime"));

                    // When a state's casualty flag parses to true, the affected area and the
                    // injury and death rate columns below are read for that state; otherwise those
                    // columns are ignored.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F67", "DS1CasualtyPotential"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F68", "DS2CasualtyPotential"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F69", "DS3CasualtyPotential"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F70", "DS4CasualtyPotential"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F71", "DS5CasualtyPotential"));
                    
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F72", "DS1CasualtyAffectedArea"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F73", "DS2CasualtyAffectedArea"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F74", "DS3CasualtyAffectedArea"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F75", "DS4CasualtyAffectedArea"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F76", "DS5CasualtyAffectedArea"));

                    // The injury and death columns alternate median and dispersion by state, F77
                    // and F78 being DS1, F79 and F80 being DS2, and so on, unlike the grouped
                    // blocks above.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F77", "DS1InjuryRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F78", "DS1InjuryRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F79", "DS2InjuryRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F80", "DS2InjuryRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F81", "DS3InjuryRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F82", "DS3InjuryRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F83", "DS4InjuryRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F84", "DS4InjuryRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F85", "DS5InjuryRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F86", "DS5InjuryRateDispersion"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F87", "DS1DeathRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F88", "DS1DeathRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F89", "DS2DeathRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F90", "DS2DeathRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F91", "DS3DeathRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F92", "DS3DeathRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F93", "DS4DeathRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F94", "DS4DeathRateDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F95", "DS5DeathRateMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F96", "DS5DeathRateDispersion"));

                    // A state whose red tag flag parses to true has its RedTagMedian and
                    // RedTagBeta read from the two blocks that follow.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F97", "DS1RedTagFlag"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F98", "DS2RedTagFlag"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F99", "DS3RedTagFlag"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F100", "DS4RedTagFlag"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F101", "DS5RedTagFlag"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F102", "DS1RedTagMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F103", "DS2RedTagMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F104", "DS3RedTagMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F105", "DS4RedTagMedian"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F106", "DS5RedTagMedian"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F107", "DS1RedTagDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F108", "DS2RedTagDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F109", "DS3RedTagDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F110", "DS4RedTagDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F111", "DS5RedTagDispersion"));
                    // These curve-level columns are mapped to the property names that
                    // UniversalImport's ParseErrorInfo entries use, apart from Date Created, which
                    // no entry reads.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F112", "Notes"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F113", "Date Created"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F114", "Approved"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F115", "Official"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F116", "Author"));

                    // The image names are resolved against the workbook's folder; when a named
                    // file does not exist, ParseDamageStateInfo flags it as a MiscWarning.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F117", "DS1Image"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F118", "DS2Image"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F119", "DS3Image"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F120", "DS4Image"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F121", "DS5Image"));
                    

                    // A boolean column. A value that cannot be parsed becomes false and is logged
                    // as a warning.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F122", "UseEDPValueOfFloorAbove"));

                    // Fill is called with "Sheet1Mapping" as its source table name, which makes
                    // the adapter apply this mapping and store the rows in a table called
                    // MainData; that table becomes TempDS.Tables[0].
                    System.Data.Common.DataTableMapping Test1TableMapping = new System.Data.Common.DataTableMapping("Sheet1Mapping", "MainData", mainColumns.ToArray());
                    adapter.TableMappings.Add(Test1TableMapping);

                    DataSet TempDS = new DataSet();

                    // maxRecords of 0 reads every row after the skipped header rows, including
                    // blank trailing rows. Those end up with an empty ID and are skipped later.
                    adapter.Fill(TempDS, headerRows, 0, "Sheet1Mapping");

                    #region Copy over Cost Data

                    // The same open connection is reused, but a new adapter is needed so the cost
                    // mapping is not mixed with the performance mapping.
                    selectCommand = new OleDbCommand("SELECT * FROM [COST DATA$]", tempOleDBCon);
                    adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = selectCommand;
                    List<System.Data.Common.DataColumnMapping> costColumns = new List<System.Data.Common.DataColumnMapping>();
                    // ID is mapped on the cost sheet but never compared with the performance
                    // sheet. The two sheets are joined only by row position, so the sheets must
                    // list components in the same order.
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F6", "ID"));

                    // Each damage state's block starts 15 columns after the previous one, running
                    // from DS1 cost at F11 to DS5 time at F146. Only seven columns of each block
                    // are read.
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F11", "DS1CostCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F13", "DS1CostDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F14", "DS1CostLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F15", "DS1CostLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F19", "DS1CostUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F21", "DS1CostUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F22", "DS1CostQtyUnit"));

                    costColumns.Add(new System.Data.Common.DataColumnMapping("F26", "DS2CostCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F28", "DS2CostDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F29", "DS2CostLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F30", "DS2CostLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F34", "DS2CostUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F36", "DS2CostUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F37", "DS2CostQtyUnit"));
                    
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F41", "DS3CostCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F43", "DS3CostDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F44", "DS3CostLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F45", "DS3CostLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F49", "DS3CostUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F51", "DS3CostUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F52", "DS3CostQtyUnit"));
                    
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F56", "DS4CostCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F58", "DS4CostDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F59", "DS4CostLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F60", "DS4CostLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F64", "DS4CostUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F66", "DS4CostUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F67", "DS4CostQtyUnit"));
                                        
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F71", "DS5CostCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F73", "DS5CostDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F74", "DS5CostLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F75", "DS5CostLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F79", "DS5CostUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F81", "DS5CostUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F82", "DS5CostQtyUnit"));
                    
                    // The time curve blocks follow the five cost blocks and use the same offsets.
                    // They reuse the LowerQtyCost and UpperQtyCost suffixes, which is the form
                    // ParseConsequenceInfo builds for both "Time" and "Cost".
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F86", "DS1TimeCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F88", "DS1TimeDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F89", "DS1TimeLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F90", "DS1TimeLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F94", "DS1TimeUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F96", "DS1TimeUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F97", "DS1TimeQtyUnit"));

                    costColumns.Add(new System.Data.Common.DataColumnMapping("F101", "DS2TimeCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F103", "DS2TimeDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F104", "DS2TimeLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F105", "DS2TimeLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F109", "DS2TimeUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F111", "DS2TimeUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F112", "DS2TimeQtyUnit"));

                    costColumns.Add(new System.Data.Common.DataColumnMapping("F116", "DS3TimeCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F118", "DS3TimeDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F119", "DS3TimeLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F120", "DS3TimeLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F124", "DS3TimeUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F126", "DS3TimeUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F127", "DS3TimeQtyUnit"));
                    
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F131", "DS4TimeCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F133", "DS4TimeDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F134", "DS4TimeLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F135", "DS4TimeLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F139", "DS4TimeUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F141", "DS4TimeUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F142", "DS4TimeQtyUnit"));
                    
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F146", "DS5TimeCurveType"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F148", "DS5TimeDispersion"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F149", "DS5TimeLowerQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F150", "DS5TimeLowerQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F154", "DS5TimeUpperQtyCost"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F156", "DS5TimeUpperQty"));
                    costColumns.Add(new System.Data.Common.DataColumnMapping("F157", "DS5TimeQtyUnit"));


                    // Maps into a second table, CostData, which becomes TempDS.Tables[1] because
                    // it is added after MainData.
                    System.Data.Common.DataTableMapping costMapping = new System.Data.Common.DataTableMapping("Sheet2Mapping", "CostData", costColumns.ToArray());
                    adapter.TableMappings.Add(costMapping);

                    // The same headerRows skip is used here, so the first data row of each sheet
                    // lines up with the first data row of the other.
                    adapter.Fill(TempDS, headerRows, 0, "Sheet2Mapping");

                    // Make sure there are the same number of rows in the two spreadsheets
                    if (TempDS.Tables[1].Rows.Count != TempDS.Tables[0].Rows.Count)
                    {
                        // With Yes, rows are dropped from the end of the longer table so the
                        // row-by-row copy below has a partner for every row. With No, the
                        // ArgumentException is caught by the inner catch and shown as "Error ...".
                        DialogResult r = MessageBox.Show("PERFORMANCE DATA and COST DATA worksheets are not the same size. Do you want to truncate the large one?", "Data Error", MessageBoxButtons.YesNo);
                        if (r == DialogResult.Yes)
                        {
                            System.Data.DataTable Row_StartTable;
                            System.Data.DataTable Row_EndTable;
                            // The longer table is the one that gets trimmed. For example, 120
                            // performance rows against 118 cost rows removes performance rows 119
                            // and 120.
                            if (TempDS.Tables[0].Rows.Count > TempDS.Tables[1].Rows.Count)
                            {
                                Row_StartTable = TempDS.Tables[0];
                                Row_EndTable = TempDS.Tables[1];
                            }
                            else
                            {
                                Row_StartTable = TempDS.Tables[1];
                                Row_EndTable = TempDS.Tables[0];
                            }
                            
                            // Removing from the last index downwards keeps the lower indexes valid
                            // while rows are deleted.
                            for (int i = Row_StartTable.Rows.Count - 1; i >= Row_EndTable.Rows.Count; i--)
                            {
                                Row_StartTable.Rows.RemoveAt(i);
                            }
                        }
                        else throw new ArgumentException("PERFORMANCE DATA and COST DATA worksheets are not the same size");
                    }

                    // Copy over excel columns
                    foreach (System.Data.Common.DataColumnMapping dc in costColumns)
                    {
                        // The cost columns are added to MainData as String columns, so
                        // ParseField's ToString reads them as text just like the performance
                        // fields. ID is skipped because MainData already has one.
                        if (dc.DataSetColumn != "ID")
                            TempDS.Tables[0].Columns.Add(dc.DataSetColumn, typeof(System.String));
                    }

                    // Row i of the cost table fills row i of the main table. After the size check
                    // both tables have the same count, so every main row receives its cost and
                    // time values.
                    for (int i = 0; i < TempDS.Tables[1].Rows.Count; i++)
                        foreach (System.Data.Common.DataColumnMapping dc in costColumns)
                        {
                            if (dc.DataSetColumn != "ID")
                                TempDS.Tables[0].Rows[i][dc.DataSetColumn] = TempDS.Tables[1].Rows[i][dc.DataSetColumn];
                        }
                    #endregion

                    // The grid shows the merged table before parsing. ParseConsequenceInfo later
                    // writes "copy" replacements back into these rows, so the grid can change
                    // while the import runs.
                    dgvPreview.DataSource = TempDS.Tables[0].DefaultView;
                    dgvPreview.Refresh();

                    string DamageImagePath;
                    string fileName;
                    // Only the folder part is kept. It becomes each damage state's
                    // DamageImagePath, so image names in the sheet are looked up next to the
                    // workbook.
                    SSString.SplitPathFileName(txtFileName.Text, out DamageImagePath, out fileName);

                    // Runs while the connection is still open, and the finally block closes it
                    // afterwards. An exception that escapes UniversalImport is reported by the
                    // catch below.
                    UniversalImport(TempDS.Tables[0], DamageImagePath);
                }
                catch (Exception ex)
                {
                    // Errors after the open succeeds, such as a misnamed sheet, a size mismatch
                    // the user declined, or an escaped import error, are reported here and the
                    // connection is still closed.
                    MessageBox.Show("Error " + ex.Message);
                }
                finally
                {
                    // Close connection
                    tempOleDBCon.Close();
                }
            }
            catch (System.InvalidOperationException ioex)
            {
                // This handler is listed before the general one, so it catches
                // InvalidOperationException from Open. Both handlers show the same message prefix.
                MessageBox.Show("Could not open database: " + ioex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open database: " + ex.Message);
            }
        }

        #endregion

        #region Telvetro's Format
        /// <summary>
        /// Reads the single-sheet Telvetro layout into one table and imports it with the same
        /// UniversalImport path. Columns that this layout does not map are absent from the table;
        /// reading them fails inside ParseField, which logs an error for the field and uses its
        /// default.
        /// </summary>
        private void ImportTelvetroSpreadsheet()
        {
            string defaultProvider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txtFileName.Text + ";Extended Properties=\"Excel 8.0;HDR=No;IMEX=1;\"";
            OleDbConnection tempOleDBCon = new OleDbConnection(defaultProvider);
            // This layout has one header row fewer than the ATC58 sheets, so data starts on the
            // ninth row.
            int headerRows = 8;
            try
            {
                // Open connection
                tempOleDBCon.Open();
                try
                {
                    // Only the worksheet named Sheet1 is read. A workbook without it fails in Fill
                    // and is reported by the inner catch.
                    OleDbCommand selectCommand = new OleDbCommand("SELECT * FROM [Sheet1$]", tempOleDBCon);
                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = selectCommand;
                    List<System.Data.Common.DataColumnMapping> mainColumns = new List<System.Data.Common.DataColumnMapping>();
                    // Here the DS fields sit in fixed column positions on one sheet, and the time
                    // consequence columns are read alongside them instead of coming from a second
                    // cost sheet.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F1", "ID"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F2", "Name"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F3", "Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F4", "BasicUnit1"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F5", "EDPName"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F6", "Directional"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F7", "Correlated"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F8", "DS1Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F9", "DS1Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F10", "DS1Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F11", "DS1RepairDescription"));

                    // Only the Time consequence columns are mapped. Lookups for DSnCost... columns
                    // fail inside ParseField, so cost values fall back to their defaults with
                    // DataMissing warnings, which marks the curves incomplete.
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F18", "DS1TimeLowerQty"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F19", "DS1TimeLowerQtyCost"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F20", "DS1TimeUpperQty"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F21", "DS1TimeUpperQtyCost"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F22", "DS1TimeDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F23", "DS1TimeCurveType"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F33", "DS2Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F34", "DS2Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F35", "DS2Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F36", "DS2RepairDescription"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F43", "DS2TimeLowerQty"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F44", "DS2TimeLowerQtyCost"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F45", "DS2TimeUpperQty"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F46", "DS2TimeUpperQtyCost"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F47", "DS2TimeDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F48", "DS2TimeCurveType"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F49", "DS3Median"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F50", "DS3Dispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F51", "DS3Description"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F52", "DS3RepairDescription"));

                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F59", "DS3TimeLowerQty"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F60", "DS3TimeLowerQtyCost"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F61", "DS3TimeUpperQty"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F62", "DS3TimeUpperQtyCost"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F63", "DS3TimeDispersion"));
                    mainColumns.Add(new System.Data.Common.DataColumnMapping("F64", "DS3TimeCurveType"));

                    System.Data.Common.DataTableMapping Test1TableMapping = new System.Data.Common.DataTableMapping("Sheet1Mapping", "MainData", mainColumns.ToArray());
                    adapter.TableMappings.Add(Test1TableMapping);

                    DataSet TempDS = new DataSet();

                    // The same Fill overload as the ATC58 reader: skip headerRows rows, then read
                    // everything that remains.
                    adapter.Fill(TempDS, headerRows, 0, "Sheet1Mapping");

                    dgvPreview.DataSource = TempDS.Tables[0].DefaultView;
                    dgvPreview.Refresh();

                    string DamageImagePath;
                    string fileName;
                    SSString.SplitPathFileName(txtFileName.Text, out DamageImagePath, out fileName);

                    UniversalImport(TempDS.Tables[0], DamageImagePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error " + ex.Message);
                }
                finally
                {
                    // Close connection
                    tempOleDBCon.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open database: " + ex.Message);
            }
            // Clears the progress bar even when the open or the import failed, since
            // UniversalImport's own reset does not run in those cases.
            pbMain.Value = 0;
        }

        #endregion
        
        
        #region Common Code

        /// <summary>
        /// Turns each table row into a fragility curve in the current library. For one row it
        /// builds ParseErrorInfo entries for the curve fields, adds the damage-state entries from
        /// ParseDSHeirarchy, applies them all through ParseField, then sorts the errors by level.
        /// Fatal means the row is rejected, DataMissing sets Incomplete, and any other error level
        /// is only a warning. Rows are handled independently, so one bad row does not stop the
        /// rest.
        /// </summary>
        public void UniversalImport(System.Data.DataTable ImportTable, string DamageImagePath)
        {
            // The maximum is the full row count, blank rows included, because the value is
            // incremented for every row before the blank-ID check.
            pbMain.Maximum = ImportTable.Rows.Count;
            pbMain.Value = 0;
            txtErrorLog.Text += "Parsing File\r\n\r\n";

            // DefaultView has no filter or sort here, so rows come in sheet order and every row is
            // visited.
            foreach (System.Data.DataRowView TempRow in ImportTable.DefaultView)
            {
                bool FatalError = false;
                bool overWritingAnother = false;
                // All of these are per-row, so the error list, message and flags start empty for
                // each component.
                List<ParseErrorInfo> tempErrorList = new List<ParseErrorInfo>();
                string errorMessage = "";
                string errorString;

                // Incremented before the ID check so the bar still reaches Maximum when trailing
                // blank rows are skipped.
                pbMain.Value += 1;
                // A blank ID means a blank or filler sheet row. It is skipped silently, with no
                // log line.
                if (TempRow["ID"].ToString() != "")
                {
                    // This header, for example "B1011.001:", starts every error line for the row.
                    // Deeper parse levels append "DS2:" and "Time:" to it.
                    errorString = TempRow["ID"].ToString() + ":";
                    clsFragilityCurve TempFragCurve = null;
                    try
                    {
                        #region Create basic fragility object
                        // When overwrite is on, the existing curve object is reset and refilled in
                        // place rather than replaced. That is why a fatal error later has to
                        // reload it.
                        if (clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(TempRow["ID"].ToString()) != null)
                        {
                            if (chkOverwrite.Checked)
                            {
                                overWritingAnother = true;
                                TempFragCurve = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(TempRow["ID"].ToString());
                                TempFragCurve.ResetFragility();
                            }
                            else
                            {
                                txtErrorLog.Text += TempRow["ID"].ToString() + " Failed to import.\r\n\tFragility already exists (use overwrite checkbox to override)\r\n\r\n";
                                // Skips the rest of this row, including the log scroll at the
                                // bottom of the loop body, and moves on to the next row.
                                continue;
                            }
                        }
                        else
                            TempFragCurve = clsFragilityCurveLibraries.CurrentLibrary.NewFragility(TempRow["ID"].ToString());
                        // Starts the curve as complete. The loop below sets it back to true when
                        // any DataMissing entry reports an error.
                        TempFragCurve.Incomplete = false;

                        // These entries are only queued here; no value is read until the loop
                        // further on calls ParseField. The arguments give the target object,
                        // property name, whether to use the default, the default value, the source
                        // column, the row and the error level, followed by the log header, message
                        // and resolution.
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Approved", true, false,
                            "Approved", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "", ""));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Author", true, "",
                            "Author", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "", ""));

                        // The unit defaults to Each/Each. ConvertFieldToBasicUnit also accepts the
                        // abbreviations sf, lf and ea.
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "BasicUnit", true,
                            MeasurementType.GetMeasurementType("Each").GetUnit("Each"),
                           "BasicUnit1", "BasicUnit2", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "Could not parse Unit Type", "Assuming Each"));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "CorrelationBool", true,
                            true,
                            "Correlated", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "Could not parse Correlation",
                            "Assuming Correlated"));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Description", true, "",
                            "Description", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "Could not read description", "using blank"));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Directional", true, false,
                            "Directional", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "Could not parse direction",
                            "Assuming non-directional"));

                        // The only curve-level field at DataMissing. An EDP type that cannot be
                        // resolved sets it to the "Unknown" type and marks the curve incomplete.
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "EDPType", true,
                            clsEDPType.GetEDPTypeByName("Unknown"),
                            "EDPName", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, errorString, "Could not parse EDP Type", "Using Unknown"));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "UseEDPValueOfFloorAbove", true, false,
                            "UseEDPValueOfFloorAbove", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "Could not parse Demand Location",
                            "Using False"));
                            
                        // The default is read from TempFragCurve.ID when the entry is created, so
                        // an unreadable name falls back to the row's ID.
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Name", true, TempFragCurve.ID,
                            "Name", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "Could not parse name", "Using ID"));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Notes", true, "",
                           "Notes", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "", ""));

                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve, "Official", true, false,
                            "Official", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, errorString, "", ""));

                        // Ratings has to exist before the entries below are created, because they
                        // keep a reference to this object as their target.
                        TempFragCurve.Ratings = new clsFragilityRating();

                        // QualityRatings values come from ConvertFieldToQualityRatings, which
                        // returns Unknown for unrecognized text instead of throwing.
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "DataQualityString", true,
                            clsFragilityRating.QualityRatings.NA.ToString(), "RatingQuality", TempRow, ParseErrorInfo.ErrorLevels.MinorWarning, errorString, "", ""));
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "DataRelevanceString", true,
                            clsFragilityRating.QualityRatings.NA.ToString(), "RatingRelevance", TempRow, ParseErrorInfo.ErrorLevels.MinorWarning, errorString, "", ""));
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "DocumentationString", true,
                            clsFragilityRating.QualityRatings.NA.ToString(), "RatingDocumentation", TempRow, ParseErrorInfo.ErrorLevels.MinorWarning, errorString, "", ""));
                        tempErrorList.Add(new ParseErrorInfo(TempFragCurve.Ratings, "RationalityString", true,
                            clsFragilityRating.QualityRatings.NA.ToString(), "RatingRationality", TempRow, ParseErrorInfo.ErrorLevels.MinorWarning, errorString, "", ""));
                        #endregion
                        #region Parse Damage States

                        // Builds the damage-state tree on the curve immediately; most of its
                        // entries have already been parsed by the time they come back in this
                        // list.
                        tempErrorList.AddRange(this.ParseDSHeirarchy(TempFragCurve, TempRow, errorString, DamageImagePath));
                        #endregion
                        #region Check if fatal errors fully

                        // The ordering matters. Curve fields are applied here, after the damage
                        // states were built, and ParseField skips entries already marked
                        // IsChecked, so damage-state entries keep the values they were given
                        // without being read again.
                        foreach (ParseErrorInfo p in tempErrorList)
                        {
                            // ParseField only ever sets WasError, never clears it, so entries that
                            // were flagged as errors when they were created are still reported
                            // here.
                            ParseField(p);
                            if (p.WasError)
                            {
                                // Entries whose text comes out empty still count toward the fatal
                                // and incomplete flags, but add no line to the log.
                                if (p.ToString() != "")
                                    errorMessage += p.ToString() + "\r\n";
                                if (p.ErrorLevel == ParseErrorInfo.ErrorLevels.Fatal)
                                    FatalError = true;
                                if (p.ErrorLevel == ParseErrorInfo.ErrorLevels.DataMissing)
                                    TempFragCurve.Incomplete = true;
                            }
                        }
                        #endregion

                        // Applied after parsing, so it overrides the Official and Approved values
                        // read from the sheet. It is applied to fatal rows too, which does not
                        // matter because those are reloaded or only logged.
                        if (chkOfficial.Checked)
                        {
                            TempFragCurve.Official = true;
                            TempFragCurve.Approved = true;
                            TempFragCurve.ForceSaveAsOfficial = true;
                        }

                        // Non-fatal rows remain in the library with their parsed values. Warnings
                        // are shown in the log and also written into the curve's notes.
                        if (!FatalError)
                        {
                            
                            txtErrorLog.Text += TempRow["ID"].ToString() + " imported";
                            if (overWritingAnother) txtErrorLog.Text += " (overwriting previous version)";

                            if (errorMessage != "")
                            {
                                // The import errors are appended to any notes read from the sheet,
                                // separated by a line break, so existing notes are kept.
                                if (!String.IsNullOrEmpty(TempFragCurve.Notes))
                                    TempFragCurve.Notes += "\r\n";
                                else TempFragCurve.Notes = "";
                                TempFragCurve.Notes += "Import errors:\r\n " + errorMessage;
                                // Indents every line for the log. For example, "A\r\nB\r\n"
                                // becomes "\tA\r\n\tB\r\n\t".
                                errorMessage = "\t" + errorMessage;
                                errorMessage = errorMessage.Replace("\r\n", "\r\n\t");
                                txtErrorLog.Text += " with warnings:\r\n" + errorMessage + "\r\n";
                            }
                            else
                                txtErrorLog.Text += " with no errors\r\n\r\n";

                            // The imported record goes into the library folder (a failed save is reported below as a failed import).
                            TempFragCurve.Save();
                            // Lets the log and progress bar repaint between rows during a long
                            // import.
                            Application.DoEvents();
                        }
                        else
                        {
                            string FailMessage = TempRow["ID"].ToString() + " Failed to import.\r\n";
                            FailMessage += errorMessage;
                            try
                            {
                                // Only a curve that was reset for overwriting is reloaded. A curve
                                // created by NewFragility is taken out of the library again.
                                if (overWritingAnother && TempFragCurve != null)
                                    TempFragCurve.Reload();
                                else if (TempFragCurve != null)
                                    clsFragilityCurveLibraries.CurrentLibrary.FragilityCurves.Remove(TempFragCurve);
                            }
                            catch
                            {
                                FailMessage += "And could not reload original fragility from disc";
                            }
                            txtErrorLog.Text += FailMessage + "\r\n";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches exceptions thrown outside the individual parse helpers, such as
                        // a library lookup or NewFragility failing, and tries the same reload
                        // (or removal of a new curve) before logging.
                        string errorString2 = TempRow["ID"].ToString() + " Failed to import";
                        try
                        {
                            if (overWritingAnother && TempFragCurve != null)
                                TempFragCurve.Reload();
                            else if (TempFragCurve != null)
                                clsFragilityCurveLibraries.CurrentLibrary.FragilityCurves.Remove(TempFragCurve);
                        }
                        catch
                        {
                            errorString2 += " (and could not reload original fragility from disc!)";
                        }
                        errorString2 += ":\r\n" + ex.Message;
                        
                        txtErrorLog.Text += errorString2 + "\r\n\r\n";
                    }
                }
                // Keeps the newest log text visible after each row.
                txtErrorLog.SelectionStart = txtErrorLog.Text.Length;
                txtErrorLog.ScrollToCaret();
            }
            // The bar is cleared once all rows have been processed.
            pbMain.Value = 0;
        }

        #region DS Heirarchy Parsing
        /// <summary>
        /// Rebuilds the damage-state tree of a curve from the row's DSHierarchy text. Each state is
        /// parsed as it is created, so the returned list holds entries that are already applied,
        /// plus error entries. Any exception that is not handled deeper is turned into one Fatal
        /// entry, which rejects the row.
        /// </summary>
        public List<ParseErrorInfo> ParseDSHeirarchy(clsFragilityCurve TempFragCurve, System.Data.DataRowView TempRow, string ErrorStringHeader, string DamageImagePath)
        {
            List<ParseErrorInfo> tempErrorList = new List<ParseErrorInfo>();

            #region Parse Fragility DS Heirarchy
            try
            {
                // Replaces any states left over from a reset curve. The Seq type set here is
                // overwritten by ParseDSLevel with whatever group the outer expression names.
                TempFragCurve.DamageStates = new clsFragDamageStates();
                TempFragCurve.DamageStates.DSGroupType = clsFragilityCurve.FragTypes.Sequential;
                string DSHeirarchy = TempRow.Row.Table.Columns.Contains("DSHierarchy") ? TempRow["DSHierarchy"].ToString() : "";
                // DS1 is always included and DS2 to DS5 only when their median cell is filled in;
                // a column the layout lacks, as in Telvetro's, counts as blank. For example,
                // medians in DS1, DS2 and DS4 produce "Seq(DS1,DS2,DS4)".
                if (DSHeirarchy == "")
                {
                    //Construct DS Heirarchy manually
                    DSHeirarchy = "Seq(DS1";
                    for (int i = 2; i <= 5; i++)
                    {
                        string tempDSString = "DS" + i.ToString();
                        if (TempRow.Row.Table.Columns.Contains(tempDSString + "Median") && TempRow[tempDSString + "Median"].ToString() != "")
                        {
                            DSHeirarchy += "," + tempDSString;
                        }
                    }
                    DSHeirarchy += ")";
                }
                // Makes sure the top level always matches ParseDSLevel's pattern. For example,
                // "MutEx(DS1,DS2)" becomes "Seq(MutEx(DS1,DS2))" and "DS1,DS2" becomes
                // "Seq(DS1,DS2)".
                if (!DSHeirarchy.ToLower().StartsWith("seq"))
                    DSHeirarchy = "Seq(" + DSHeirarchy + ")";

                // Numbering of actual states starts at 1 and goes up as ParseDSLevel creates
                // states in order.
                tempErrorList = ParseDSLevel(1, TempFragCurve.DamageStates, TempRow, ErrorStringHeader, DSHeirarchy, DamageImagePath);
            }
            catch (Exception ex)
            {
                ParseErrorInfo tempErrorInfo = new ParseErrorInfo(TempFragCurve, "DSHeirarchy", false, null, "DS Heirarchy", TempRow, ParseErrorInfo.ErrorLevels.Fatal,
                    ErrorStringHeader, "DSHierarchy was in the wrong format: " + ex.Message + " \r\n", "");
                tempErrorInfo.WasError = true;
                tempErrorInfo.ExceptionObject = ex;
                tempErrorList.Add(tempErrorInfo);
            }
            #endregion
            return tempErrorList;
        }

        /// <summary>
        /// Parses one group expression of the form Type(item,item,...) into TempFragCurveDSGroup.
        /// Each item adds a state: a DSn item gets its damage-state fields and consequences from
        /// column block n, while a nested group item gets its fields from the first DSn in its text
        /// and its children from a recursive call. After the items are handled, Seq groups get
        /// ordering and overlap checks and MutEx groups get a probability sum check.
        /// </summary>
        public List<ParseErrorInfo> ParseDSLevel(int CurrentActualDS, clsFragDamageStates TempFragCurveDSGroup, System.Data.DataRowView TempRow, string ErrorStringHeader, string DSHeirarchy, string DamageImagePath)
        {
            List<ParseErrorInfo> tempErrorList = new List<ParseErrorInfo>();
            clsFragilityCurve.FragTypes DSGroupType = clsFragilityCurve.FragTypes.Sequential;
            try
            {
                // Case-insensitive, and anchored at both ends with a greedy inner match. For
                // "Seq(DS1,MutEx(DS2,DS3))", group 1 is "Seq" and group 2 is "DS1,MutEx(DS2,DS3)".
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("^(Seq|MutEx|Simul)\\((.*)\\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                System.Text.RegularExpressions.Match mat = rx.Match(DSHeirarchy);
                // If the text does not match, the type stays None, no states are added and neither
                // check below runs, so an empty list is returned with no error.
                DSGroupType = clsFragilityCurve.FragTypes.Unknown;
                string DSName = "DS" + CurrentActualDS.ToString();
                if (mat.Success)
                {
                    if (mat.Groups[1].Value.ToLower() == "seq")
                        DSGroupType = clsFragilityCurve.FragTypes.Sequential;
                    else if (mat.Groups[1].Value.ToLower() == "mutex")
                        DSGroupType = clsFragilityCurve.FragTypes.MutuallyExclusive;
                    else if (mat.Groups[1].Value.ToLower() == "simul")
                        DSGroupType = clsFragilityCurve.FragTypes.Simultaneous;
                    // The group type is set before any AddState call, so the states added next are
                    // created for this group's type. ParseDamageStateInfo then branches on the
                    // runtime type of each state.
                    TempFragCurveDSGroup.DSGroupType = DSGroupType;

                    string DSHeirarchyContents = mat.Groups[2].Value;
                    // Splits only at commas outside parentheses, which keeps each nested group
                    // together as a single item.
                    List<string> SplitDSHeirarchyString = this.SplitDSHeirarchy(DSHeirarchyContents);
                    foreach (string s in SplitDSHeirarchyString)
                    {
                        // Reset for each item so the log header names the actual state number, for
                        // example "B1011.001:DS3:".
                        DSName = "DS" + CurrentActualDS.ToString();
                        string ErrorStringHeaderAdd = ErrorStringHeader + DSName + ":";
                        #region Damage State
                        clsFragDamageState TempFragDS = TempFragCurveDSGroup.AddState();
                        TempFragDS.DamageImagePath = DamageImagePath;
                        int SpreadsheetDSNum = 0;
                        try
                        {
                            // Reads the single digit that follows the first "ds". "DS3" gives 3,
                            // and "MutEx(DS2,DS3)" gives 2. A missing digit makes Substring or
                            // Parse throw, and the catch below turns that into a Fatal entry.
                            SpreadsheetDSNum = Int32.Parse(s.Substring(s.ToLower().IndexOf("ds") + 2, 1)); //Get number after 'DS' in string "DS#"
                            // This runs for nested groups too, so a container state takes its
                            // median or probability from the first DS its group mentions.
                            tempErrorList.AddRange(ParseDamageStateInfo(SpreadsheetDSNum, CurrentActualDS, TempFragDS, TempRow, ErrorStringHeaderAdd));
                            // Only leaf items get a consequence group; a container state gets only
                            // SubStates.
                            if (s.ToLower().StartsWith("ds"))
                            {
                                TempFragDS.ConsequenceGroup = new clsFragConsequenceGroup();
                                TempFragDS.ConsequenceGroup.TimeConsequence = new clsFragTimeConsequence();
                                TempFragDS.ConsequenceGroup.CostConsequence = new clsFragCostConsequence();
                                tempErrorList.AddRange(ParseConsequenceGroupInfo(SpreadsheetDSNum, TempFragDS.ConsequenceGroup, TempRow, ErrorStringHeaderAdd));
                            }
                            else if (s.ToLower().StartsWith("mutex") || s.ToLower().StartsWith("simul") || s.ToLower().StartsWith("seq"))
                            {
                                // The nested group is built under the container state and parsed
                                // from the item text, for example "MutEx(DS2,DS3)".
                                TempFragDS.SubStates = new clsFragDamageStates();
                                // Passes the current number by value, so the nested states are
                                // numbered from the container's number onwards. The count kept at
                                // this level still advances by only one for the whole item.
                                tempErrorList.AddRange(ParseDSLevel(CurrentActualDS, TempFragDS.SubStates, TempRow, ErrorStringHeaderAdd, s, DamageImagePath));
                            }
                            // Advances once for each item at this level. For "DS1,DS2" the states
                            // are numbered 1 and 2.
                            CurrentActualDS += 1;
                        }
                        catch (Exception dsEx)
                        {
                            // A failure on one item stops the group: the items after it are not
                            // created and the Seq or MutEx checks are skipped.
                            ParseErrorInfo dsErrorInfo = new ParseErrorInfo(TempFragCurveDSGroup, DSHeirarchy, false, null, "DS Heirarchy", TempRow, ParseErrorInfo.ErrorLevels.Fatal,
                                ErrorStringHeaderAdd, "DSHierarchy was in the wrong format: " + dsEx.Message + " \r\n", "");
                            dsErrorInfo.WasError = true;
                            dsErrorInfo.ExceptionObject = dsEx;
                            tempErrorList.Add(dsErrorInfo);
                            return tempErrorList;
                        }
                        #endregion
                    }
                }
                // Nested Seq groups are checked as well, since every recursive level reaches this
                // point.
                if (DSGroupType == clsFragilityCurve.FragTypes.Sequential)
                    tempErrorList.AddRange(this.ExtensiveCheckOfSeqFragility(TempFragCurveDSGroup, ErrorStringHeader));
                else

                if (DSGroupType == clsFragilityCurve.FragTypes.MutuallyExclusive)
                {
                    // Uses the Percent values that ParseDamageStateInfo has already applied. That
                    // earlier application is what makes the sum meaningful at this point.
                    double PercentSum = 0;
                    foreach (clsFragDamageState tempFragSubDS in TempFragCurveDSGroup.States)
                    {
                        // If a state in a MutEx group is not a clsFragMutExDamageState, the cast
                        // throws and the outer catch reports the hierarchy as fatal.
                        clsFragMutExDamageState tempFragMutDS = (clsFragMutExDamageState)tempFragSubDS;
                        PercentSum += tempFragMutDS.Percent;
                    }
                    // Compares with a tolerance rather than exact equality. For example, 0.6 + 0.3
                    // = 0.9 is reported, which marks the curve incomplete but still imports it.
                    if (!SSMath.IsClose(PercentSum, 1))
                    {
                        ParseErrorInfo tempErrorInfo = new ParseErrorInfo(TempFragCurveDSGroup, ErrorStringHeader + DSName + ":", false, null,
                            "DS Probability", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader + DSName + ":", "The total probability of all the damagestates is equal to " + PercentSum.ToString(),
                            "Check all probabilities");
                        tempErrorInfo.WasError = true;
                        tempErrorList.Add(tempErrorInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-item handler, such as an invalid cast in the
                // checks, and turns them into a Fatal entry that rejects the row.
                ParseErrorInfo tempErrorInfo = new ParseErrorInfo(TempFragCurveDSGroup, DSHeirarchy, false, null, "DS Heirarchy", TempRow, ParseErrorInfo.ErrorLevels.Fatal,
                    ErrorStringHeader, "DSHierarchy was in the wrong format: " + ex.Message + " \r\n", "");
                tempErrorInfo.WasError = true;
                tempErrorInfo.ExceptionObject = ex;
                tempErrorList.Add(tempErrorInfo);
                return tempErrorList;
            }
            return tempErrorList;
        }

        #region Extensive Damage State Error Checking

        /// <summary>
        /// Checks one sequential group. Medians must rise strictly from state to state: an equal
        /// median is DataMissing and a smaller one is Fatal. It then compares each neighbouring
        /// pair of states at a set of sample demands built from every median, and reports where the
        /// higher state's value is above the lower state's as an OverlapWarning, which only adds to
        /// the log and notes. Every state is cast to clsFragSeqDamageState, so other state types
        /// throw and the exception goes to the caller's catch.
        /// </summary>
        public List<ParseErrorInfo> ExtensiveCheckOfSeqFragility(clsFragDamageStates DamageStateGroupToCheck, string ErrorStringHeader)
        {
            List<ParseErrorInfo> TempErrorList = new List<ParseErrorInfo>();

            #region Check to make sure median increase monotonically
            // Starting from 0 means DS1 is also compared: a zero median counts as equal and a
            // negative median counts as smaller.
            double previousMedian = 0d;
            // A group with zero or one state is never checked, not even for the zero-median case
            // above.
            if (DamageStateGroupToCheck.States.Count <= 1) return TempErrorList;
            for (int i = 0; i < DamageStateGroupToCheck.States.Count(); i++)
            {
                // Example: medians 0.4, 0.4 and 0.3 give a DataMissing entry for DS2 and a Fatal
                // entry for DS3, so that row is not imported.
                if (((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median == previousMedian)
                {
                    ParseErrorInfo tempErrorInfo = new ParseErrorInfo(
                        DamageStateGroupToCheck, "clsFragDamageStates", false, null,
                        "DS Median Demands", null, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader + " DS" + (i + 1).ToString(),
                        "Damage State has the same median as the previous damage state.",
                        "Replace damage states");
                    tempErrorInfo.WasError = true;
                    TempErrorList.Add(tempErrorInfo);
                }
                else
                if (((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median < previousMedian)
                {
                    ParseErrorInfo tempErrorInfo = new ParseErrorInfo(
                        DamageStateGroupToCheck, "clsFragDamageStates", false, null,
                        "DS Median Demands", null, ParseErrorInfo.ErrorLevels.Fatal, ErrorStringHeader + " DS" + (i + 1).ToString(),
                        "Damage State has a smaller median than the previous damage state.",
                        "Re-order damage states");

                    tempErrorInfo.WasError = true;
                    TempErrorList.Add(tempErrorInfo);
                }
                // Updated after both checks, so each state is compared only with the state
                // directly before it, not with the largest median seen so far.
                previousMedian = ((clsFragSeqDamageState)DamageStateGroupToCheck.GetState(i)).Median;
            }
            #endregion

            #region Check to make sure there isn't too much overlap of one DS into the next
            // Five sample demands per state: a quarter, half, one, two and four times its median.
            // For medians 0.01 and 0.02, 0.01 and 0.02 each appear twice in the pooled list.
            List<double> medianDemands = new List<double>();
            foreach (clsFragDamageState tempClsFragDamageState in DamageStateGroupToCheck.States)
            {
                clsFragSeqDamageState tempSeqDS = (clsFragSeqDamageState)tempClsFragDamageState;
                medianDemands.Add(tempSeqDS.Median / 4);
                medianDemands.Add(tempSeqDS.Median * 4);
                medianDemands.Add(tempSeqDS.Median / 2);
                medianDemands.Add(tempSeqDS.Median * 2);
                medianDemands.Add(tempSeqDS.Median);    
            }
            // The index i is the higher state and i-1 the lower. Every pair is tested against the
            // full pooled list, not only its own two medians.
            for (int i = 1; i < DamageStateGroupToCheck.States.Count; i++)
            {
                double minVal = double.MaxValue;
                double maxVal = double.MinValue;
                bool overlaps = false;
                foreach (double d in medianDemands)
                {
                    double x = (double)d;
                    // Overlap means the value Globals.SingleLogNormCalculation returns for the
                    // higher state at demand x exceeds the value for the lower state. The smallest
                    // and largest such x give the range that is reported.
                    if(Globals.SingleLogNormCalculation(x,((clsFragSeqDamageState)DamageStateGroupToCheck.States[i]).Median,((clsFragSeqDamageState)DamageStateGroupToCheck.States[i]).Beta) >
                        Globals.SingleLogNormCalculation(x, ((clsFragSeqDamageState)DamageStateGroupToCheck.States[i-1]).Median, ((clsFragSeqDamageState)DamageStateGroupToCheck.States[i-1]).Beta))
                    {
                        overlaps = true; 
                        if(x < minVal) minVal = x;
                        if(x > maxVal) maxVal = x;
                    }
                }
                if(overlaps)
                {
                    // Equal minimum and maximum mean only one sample demand overlapped, so a
                    // single point is reported instead of a range.
                    if(minVal != maxVal)
                    {
                        // The message counts from 1, so pair (i-1, i) is reported as "DSi overlaps
                        // DSi+1".
                        ParseErrorInfo tempErrorInfo = new ParseErrorInfo(
                            DamageStateGroupToCheck, "clsFragDamageStates", false, null,
                            "DS Demands", null, ParseErrorInfo.ErrorLevels.OverlapWarning, ErrorStringHeader,ErrorStringHeader + " DS" + i.ToString() + " overlaps DS" + (i+1).ToString() + " in the range of " + minVal.ToString() + " to " + maxVal.ToString(),
                            "Make sure damage states are minimally overlapping");

                        tempErrorInfo.WasError = true;
                        TempErrorList.Add(tempErrorInfo);

                    }
                    else
                    {
                        ParseErrorInfo tempErrorInfo = new ParseErrorInfo(
                            DamageStateGroupToCheck, "clsFragDamageStates", false, null,
                            "DS Demands", null, ParseErrorInfo.ErrorLevels.OverlapWarning, ErrorStringHeader,ErrorStringHeader + " DS" + i.ToString() + " overlaps DS" + (i+1).ToString() + " at " + maxVal.ToString(),
                            "Make sure damage states are minimally overlapping");

                        tempErrorInfo.WasError = true;
                        TempErrorList.Add(tempErrorInfo);
                    }
                }
            }
            #endregion

            return TempErrorList;

        }
        #endregion
        /// <summary>
        /// Splits a group body into its top-level items. For example, "DS1,MutEx(DS2,DS3),DS4"
        /// gives "DS1", "MutEx(DS2,DS3)" and "DS4". An empty body gives one empty item, and a
        /// trailing comma gives an empty last item.
        /// </summary>
        public List<string> SplitDSHeirarchy(string HeirarchyString)
        {
            List<string> tempList = new List<string>();
            int BracketCounter = 0;
            int BeginSubstring = 0;
            //Splits the string at the commas. Excludes comma if it's within a bracketed
            //portion of the string
            for (int i = 0; i < HeirarchyString.Length; i++)
            {
                if (HeirarchyString[i] == '(')
                    BracketCounter++;
                if (HeirarchyString[i] == ')')
                    BracketCounter--;
                // The bracket depth is updated before the comma test, so commas inside a nested
                // group are never split on.
                if (HeirarchyString[i] == ',' && BracketCounter == 0)
                {
                    tempList.Add(HeirarchyString.Substring(BeginSubstring, i - BeginSubstring).Trim());
                    BeginSubstring = i + 1;
                }
            }
            // The text after the last top-level comma, or the whole string when there was no such
            // comma, becomes the final item.
            tempList.Add(HeirarchyString.Substring(BeginSubstring, HeirarchyString.Length - BeginSubstring).Trim());
            return tempList;
        }
        #endregion

        #region TextFileParsingInfo
        #region Convert Field to BOOL, Single, Quality Ratings, measure, Unit and so on
        /// <summary>
        /// Case-insensitive after trimming. Anything starting with y, or "true" or "1", is true,
        /// and anything starting with n, or "false" or "0", is false. An empty cell throws, and
        /// ParseField turns that into the entry's default.
        /// </summary>
        public bool ConvertFieldToBoolean(string InputField)
        {
            string teststr = InputField.Trim().ToLower();
            if (teststr.StartsWith("y") || teststr == "true" || teststr == "1")
                return true;
            else if (teststr.StartsWith("n") || teststr == "false" || teststr == "0")
                return false;
            else throw new ArgumentException(InputField + " not valid");
        }

        /// <summary>
        /// Only the first letter is checked: text starting with n is Normal and text starting with
        /// l is Lognormal. An empty or other value throws.
        /// </summary>
        public clsFragStandardConsequence.CurveTypes ConvertFieldToCurveType(string InputField)
        {
            if (InputField.ToLower().StartsWith("n"))
                return clsFragStandardConsequence.CurveTypes.Normal;
            else if (InputField.ToLower().StartsWith("l"))
                return clsFragStandardConsequence.CurveTypes.LogNormal;
            else throw new ArgumentException("Consequence curve type could not be parsed");
        }

        /// <summary>
        /// TryParse uses the current culture, so the decimal separator follows the machine
        /// settings. An empty cell throws, which makes the caller use the default.
        /// </summary>
        public double ConvertFieldToDouble(string InputField)
        {
            double result;
            if (double.TryParse(InputField, out result))
                return result;
            else throw new ArgumentException("Could not parse " + InputField);
        }


        /// <summary>
        /// Matches enum names exactly, case included, and returns Unknown for any other text, so
        /// this converter never reports an error.
        /// </summary>
        public clsFragilityRating.QualityRatings ConvertFieldToQualityRatings(string InputField)
        {
            if (Enum.IsDefined(typeof(clsFragilityRating.QualityRatings), InputField))
                return (clsFragilityRating.QualityRatings)Enum.Parse(typeof(clsFragilityRating.QualityRatings), InputField);
            else return clsFragilityRating.QualityRatings.NA;
        }

        /// <summary>
        /// The abbreviations are expanded to a measurement type and unit pair, for example "SF"
        /// becomes Area/Square Foot. Any other text is taken as the measurement type name, with
        /// BasicUnit2 as the unit name.
        /// </summary>
        public Unit ConvertFieldToBasicUnit(string BasicUnit1, string BasicUnit2)
        {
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

            MeasurementType mt = null;
            try
            {
                // Wraps lookup failures in ArgumentExceptions that name the bad type or unit;
                // ParseField catches these and applies the default unit.
                mt = MeasurementType.GetMeasurementType(BasicUnit1);
            }
            catch (Exception)
            {
                throw new ArgumentException("Measurement Type " + BasicUnit1 + " not valid.");
            }
            try
            {
                Unit u = mt.GetUnit(BasicUnit2);
                return u;
            }
            catch (Exception)
            {
                throw new ArgumentException("Unit Type " + BasicUnit2 + " not valid.");
            }
        }

        /// <summary>
        /// Measurement.TryParse decides the accepted text form. A failure throws, so the entry
        /// falls back to its default, which for the casualty affected area is 0 square feet.
        /// </summary>
        public Measurement ConvertFieldToMeasurement(string BasicUnit1)
        {
            Measurement m;
            if (Measurement.TryParse(BasicUnit1, out m)) return m;
            else throw new ArgumentException("Could not convert measurement");
        }

        /// <summary>
        /// The initial value is overwritten by TryParse, so an unparsable date always throws
        /// instead of returning the current time.
        /// </summary>
        public DateTime ConvertFieldToDate(string DateField)
        {
            DateTime tempDate = DateTime.Now;
            if (DateTime.TryParse(DateField, out tempDate))
                return tempDate;
            else throw new ArgumentException(DateField + " not valid.");
        }

        /// <summary>
        /// Matches common spellings to library names: anything starting with "accel" or "peak floor
        /// acceleration" becomes Acceleration, and "drift" or "story drift" becomes Story Drift
        /// Ratio. Other text is looked up as it is written.
        /// </summary>
        public clsEDPType ConvertFieldToEDPType(string EDPTypeField)
        {
            if (EDPTypeField.ToLower().StartsWith("accel"))
                EDPTypeField = "Acceleration";
            if (EDPTypeField.ToLower() == "peak floor acceleration")
                EDPTypeField = "Acceleration";
            if (EDPTypeField.ToLower() == "story drift")
                EDPTypeField = "Story Drift Ratio";
            if (EDPTypeField.ToLower() == "drift")
                EDPTypeField = "Story Drift Ratio";
            if (EDPTypeField.ToLower() == "peak floor velocity")
                EDPTypeField = "Peak Floor Velocity";

            // Lookup by name returns null for an unknown type, and that null is turned into an
            // exception so ParseField applies the "Unknown" default.
            clsEDPType edp = clsEDPType.GetEDPTypeByName(EDPTypeField);
            if (edp == null) throw new ArgumentException("EDPType " + EDPTypeField + " not valid");
            else return edp;
        }

        #endregion
        #region Methods for Parsing Information

        /// <summary>
        /// Reads the damage fields for one state from the DSn columns, where n is the spreadsheet
        /// number rather than the actual state number. Fields are applied immediately so the MutEx
        /// sum check and the image check can use the values. The returned entries are already
        /// IsChecked, so UniversalImport only reads their error state later.
        /// </summary>
        public List<ParseErrorInfo> ParseDamageStateInfo(int SpreadsheetDSNum, int ActualDSNum, clsFragDamageState TheDamageState, System.Data.DataRowView TempRow, string ErrorStringHeader)
        {
            List<ParseErrorInfo> TempErrorList = new List<ParseErrorInfo>();
            List<ParseErrorInfo> FileImageErrorList = new List<ParseErrorInfo>();
            string DSString = "DS" + SpreadsheetDSNum.ToString();
            try
            {
                //Parse damage state fields 
                if (TheDamageState is clsFragSeqDamageState)
                {

                    // Sequential states use their median and Beta; a bad median becomes 500 and a
                    // bad dispersion 0.5, both at DataMissing.
                    TempErrorList.Add(new ParseErrorInfo(TheDamageState, "Median", true, 500,
                       DSString + "Median", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse median", "using 500"));
                    TempErrorList.Add(new ParseErrorInfo(TheDamageState, "Beta", true, .5, DSString + "Dispersion", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader,
                        "Could not parse dispersion", "using 0.5"));
                    TempErrorList.Add(new ParseErrorInfo(TheDamageState, "Description", true, "",
                        DSString + "Description", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Description", ""));
                }
                else if (TheDamageState is clsFragMutExDamageState || TheDamageState is clsFragSimultDamageState)
                {
                    // States in MutEx and Simul groups use a probability instead, defaulting to
                    // 0.1. Five states that all fall back to the default sum to 0.5, which also
                    // triggers the MutEx sum warning.
                    TempErrorList.Add(new ParseErrorInfo(TheDamageState, "Percent", true, .1,
                        DSString + "Probability", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse probability", "using 0.1"));
                    TempErrorList.Add(new ParseErrorInfo(TheDamageState, "Description", true, "",
                        DSString + "Description", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse Description", ""));
                }

                // This entry is kept in a variable so it can be flagged after parsing if the named
                // file does not exist.
                ParseErrorInfo tempCheckImageFile = new ParseErrorInfo(TheDamageState, "DamageImageName", true, "",
                DSString + "Image", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader, "Could not parse image name", "");
                TempErrorList.Add(tempCheckImageFile);

                // Applied now, before returning, because the image name is needed just below and
                // the Percent values are needed by ParseDSLevel's sum check.
                foreach (ParseErrorInfo p in TempErrorList)
                    ParseField(p);
                // "none", in any case, means no image, and is stored as an empty name so no file
                // check is made.
                if (TheDamageState.DamageImageName.ToLower() == "none")
                    TheDamageState.DamageImageName = "";

                // The path is the workbook folder joined directly to the image name, as produced
                // by SplitPathFileName. Only a name that is set but whose file is not found is
                // reported, as a MiscWarning.
                if (!String.IsNullOrEmpty(TheDamageState.DamageImageName) && !System.IO.File.Exists(TheDamageState.DamageImagePath + TheDamageState.DamageImageName))
                {
                    tempCheckImageFile.WasError = true;
                    // PublicErrorString is set to the full path that was checked.
                    tempCheckImageFile.PublicErrorString = "Could not find image " + TheDamageState.DamageImagePath + TheDamageState.DamageImageName;
                }
                TempErrorList.AddRange(FileImageErrorList);

                


            }
            catch (Exception e3)
            {
                // Any unexpected failure, such as the row indexer throwing on an absent column,
                // becomes one Fatal entry and rejects the whole row.
                ParseErrorInfo tempErrorInfo = new ParseErrorInfo(TheDamageState, "", false, null, "Damage State", TempRow, ParseErrorInfo.ErrorLevels.Fatal,
                    ErrorStringHeader, "Unknown error in damage state: " + e3.Message, "Check damage state data");
                tempErrorInfo.WasError = true;
                tempErrorInfo.ExceptionObject = e3;
                TempErrorList.Add(tempErrorInfo);
            }
            return TempErrorList;
        }

        /// <summary>
        /// Fills one leaf state's consequence group: repair text and three flags first, then the
        /// casualty and red tag values only when their flags are set, then the Time and Cost curves
        /// through ParseConsequenceInfo. Every entry is applied before it is returned.
        /// </summary>
        public List<ParseErrorInfo> ParseConsequenceGroupInfo(int DSNum, clsFragConsequenceGroup TheConsequenceGroup, System.Data.DataRowView TempRow, string ErrorStringHeader)
        {
            string DSString = "DS" + DSNum.ToString();
            List<ParseErrorInfo> TempErrorList = new List<ParseErrorInfo>();

            try
            {
                TempErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "RepairMeasures", true,
                    "", DSString + "RepairDescription", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning,
                    ErrorStringHeader, "Could not parse Repair Measures", ""));

                TempErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "UseCasualty", true,
                    false, DSString + "CasualtyPotential", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Casualty Use", "Assuming no"));

                TempErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "LongLeadFlag", true,
                    false, DSString + "LongLeadTime", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Long Lead Time", "Assuming no"));

                TempErrorList.Add(new ParseErrorInfo(TheConsequenceGroup, "IsPossibleRedTag", true,
                    false, DSString + "RedTagFlag", TempRow, ParseErrorInfo.ErrorLevels.MiscWarning, ErrorStringHeader,
                    "Could not parse Unsafe Placard Flag", "Assuming no"));

                // Applied before the checks below, because UseCasualty and IsPossibleRedTag must
                // hold their parsed values before they can decide which columns to read.
                foreach (ParseErrorInfo p in TempErrorList)
                    ParseField(p);

                // When the casualty flag is false or unparsable, no area or rate columns are read,
                // so blanks there are not reported.
                if (TheConsequenceGroup.UseCasualty)
                {
                    List<ParseErrorInfo> TempCasualtyList = new List<ParseErrorInfo>();
                    TempCasualtyList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedFloorArea", true,
                        new Measurement(0, "Square Foot"), DSString + "CasualtyAffectedArea", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse Casualty Affected Area", "Using 0"));

                    TempCasualtyList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedInjuryRate", true,
                       0, DSString + "InjuryRateMedian", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse Casualty Injury Rate Median", "Using 0"));

                    TempCasualtyList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedInjuryRateBeta", true,
                       .5, DSString + "InjuryRateDispersion", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse Casualty Injury Rate Dispersion", "Using 0.5"));

                    TempCasualtyList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedDeathRate", true,
                       0, DSString + "DeathRateMedian", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse Casualty Death Rate Median", "Using 0"));

                    TempCasualtyList.Add(new ParseErrorInfo(TheConsequenceGroup, "AffectedDeathRateBeta", true,
                       .5, DSString + "DeathRateDispersion", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse Casualty Death Rate Dispersion", "Using 0.5"));

                    foreach (ParseErrorInfo p in TempCasualtyList)
                        ParseField(p);

                    // Added after parsing so they are reported together with the flag entries;
                    // their IsChecked mark stops UniversalImport from applying them a second time.
                    TempErrorList.AddRange(TempCasualtyList);
                }

                // Read only when the red tag flag parsed to true. Its dispersion defaults to 0.5
                // and its median to 0.
                if (TheConsequenceGroup.IsPossibleRedTag)
                {
                    List<ParseErrorInfo> TempRedTagList = new List<ParseErrorInfo>();

                    TempRedTagList.Add(new ParseErrorInfo(TheConsequenceGroup, "RedTagMedian", true,
                        0, DSString + "RedTagMedian", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse unsafe placard Median", "Using 0"));

                    TempRedTagList.Add(new ParseErrorInfo(TheConsequenceGroup, "RedTagBeta", true,
                        .5, DSString + "RedTagDispersion", TempRow, ParseErrorInfo.ErrorLevels.DataMissing,
                        ErrorStringHeader, "Could not parse unsafe placard Beta", "Using 0.5"));

                    foreach (ParseErrorInfo p in TempRedTagList)
                        ParseField(p);

                    TempErrorList.AddRange(TempRedTagList);
                }

                // The header gains "Time:" or "Cost:" so the log shows which curve a message
                // belongs to. Both columns are built from DSnTime... and DSnCost... names.
                List<ParseErrorInfo> TempTimeConsequenceErrors = ParseConsequenceInfo(DSNum, "Time",
                    TheConsequenceGroup.TimeConsequence, TempRow, ErrorStringHeader + "Time:");
                TempErrorList.AddRange(TempTimeConsequenceErrors);

                List<ParseErrorInfo> TempCostConsequenceErrors = ParseConsequenceInfo(DSNum, "Cost",
                    TheConsequenceGroup.CostConsequence, TempRow, ErrorStringHeader + "Cost:");
                TempErrorList.AddRange(TempCostConsequenceErrors);
            }
            catch (Exception e3)
            {
                // Any unhandled failure in this group is Fatal for the row, even though each
                // single field here is only a warning or DataMissing.
                ParseErrorInfo tempErrorInfo = new ParseErrorInfo(TheConsequenceGroup, "", false, null, "Consequence", TempRow, ParseErrorInfo.ErrorLevels.Fatal,
                    ErrorStringHeader, "Unknown error in consequence: " + e3.Message, "Check consequence data");
                tempErrorInfo.WasError = true;
                tempErrorInfo.ExceptionObject = e3;
                TempErrorList.Add(tempErrorInfo);
            }
            return TempErrorList;
        }

        /// <summary>
        /// Reads one time or cost curve of a state from columns named DSn + ConsequenceType +
        /// suffix, for example "DS2CostLowerQty". After parsing, an amount or quantity that is zero
        /// takes the value of its partner, so a curve with only one end filled in becomes flat.
        /// </summary>
        public List<ParseErrorInfo> ParseConsequenceInfo(int DSNum, string ConsequenceType, clsFragStandardConsequence TheConsequence, System.Data.DataRowView TempRow, string ErrorStringHeader)
        {
            string DSString = "DS" + DSNum.ToString();
            List<ParseErrorInfo> TempErrorList = new List<ParseErrorInfo>();

            #region Cost Consequence
            // p1 to p4 are kept in variables because the filling-in below changes their WasError
            // or ResolveString after they have been parsed.
            ParseErrorInfo p1 = new ParseErrorInfo(TheConsequence, "LowerQuantity", true,
                            0, DSString + ConsequenceType + "LowerQty", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse Lower Quantity",
                        "Assuming 1");
            ParseErrorInfo p2 = new ParseErrorInfo(TheConsequence, "UpperQuantity", true,
            0, DSString + ConsequenceType + "UpperQty", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse Upper Quantity",
                "Assuming 1");
            // MinAmount is read from the upper-quantity cost column and MaxAmount from the
            // lower-quantity cost column.
            ParseErrorInfo p3 = new ParseErrorInfo(TheConsequence, "MinAmount", true,
                            0, DSString + ConsequenceType + "UpperQtyCost", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse Upper Quantity cost",
                            "Assuming 0");
            ParseErrorInfo p4 = new ParseErrorInfo(TheConsequence, "MaxAmount", true,
            0, DSString + ConsequenceType + "LowerQtyCost", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse Lower Quantity cost",
            "Assuming 0");
            // A literal "copy" in the upper cost cell is replaced in the row itself by the lower
            // cost value. This happens before ParseField reads the row, so MinAmount ends up equal
            // to MaxAmount. A layout without the column, such as Telvetro's for costs, has no copy.
            if (TempRow.Row.Table.Columns.Contains(DSString + ConsequenceType + "UpperQtyCost") && TempRow[DSString + ConsequenceType + "UpperQtyCost"].ToString().ToLower().Trim() == "copy")
                TempRow[DSString + ConsequenceType + "UpperQtyCost"] = TempRow[DSString + ConsequenceType + "LowerQtyCost"];
            
            TempErrorList.Add(new ParseErrorInfo(TheConsequence, "CurveType", true,
                            clsFragStandardConsequence.CurveTypes.Normal, DSString + ConsequenceType + "CurveType", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse CurveType",
                            "Assuming Normal"));

            TempErrorList.Add(p1);
            TempErrorList.Add(p2);
            TempErrorList.Add(p3);
            TempErrorList.Add(p4);

            TempErrorList.Add(new ParseErrorInfo(TheConsequence, "Uncertainty", true,
                            .5, DSString + ConsequenceType + "Dispersion", TempRow, ParseErrorInfo.ErrorLevels.DataMissing, ErrorStringHeader, "Could not parse Dispersion", "Assuming 0.5"));
            #endregion

            // Every entry here falls back to its default on failure, so zeros reaching the checks
            // below can come either from the sheet or from failed parses.
            foreach (ParseErrorInfo p in TempErrorList)
                ParseField(p);

            // Example: lower cost 1200 with upper cost blank gives MinAmount 0 and MaxAmount 1200;
            // MinAmount becomes 1200, and p3 keeps its error with a new resolution text. When both
            // amounts are zero they stay zero and nothing is changed here.
            if (TheConsequence.MaxAmount == 0 && TheConsequence.MinAmount != 0)
            {
                TheConsequence.MaxAmount = TheConsequence.MinAmount;
                p4.ResolveString = "Using MinAmount value";
            }
            else if (TheConsequence.MinAmount == 0 && TheConsequence.MaxAmount != 0)
            {
                TheConsequence.MinAmount = TheConsequence.MaxAmount;
                p3.ResolveString = "Using MaxAmount value";
            }

            // Example: lower quantity blank and upper quantity 10 makes both 10. The filled-in
            // side keeps its DataMissing error, so the curve is still marked incomplete.
            if (TheConsequence.LowerQuantity == 0 && TheConsequence.UpperQuantity != 0)
            {
                TheConsequence.LowerQuantity = TheConsequence.UpperQuantity;
                p1.ResolveString = "Using Upper Quantity value";
            }
            else if (TheConsequence.UpperQuantity == 0 && TheConsequence.LowerQuantity != 0)
            {
                TheConsequence.UpperQuantity = TheConsequence.LowerQuantity;
                p2.ResolveString = "Using Lower Quantity value";
            }
            else if (TheConsequence.UpperQuantity == 0 && TheConsequence.LowerQuantity == 0)
            {
                // When both quantities are zero, whether blank or entered, both are set to 1 and
                // their errors are cleared, so no warning is logged and Incomplete is not set.
                TheConsequence.UpperQuantity = 1;
                TheConsequence.LowerQuantity = 1;
                p1.WasError = false;
                p2.WasError = false;
            }
            return TempErrorList;
        }

        #endregion

        #region Parse a Particular Field
        /// <summary>
        /// Uses information stored in the ParseErrorInfo object and table mappings to set the various fields within objects
        /// </summary>
        /// <param name="ParseInfo"></param>
        public void ParseField(ParseErrorInfo ParseInfo)
        {
            // Makes each entry apply only once, so entries that helper methods already applied can
            // go through the final loop in UniversalImport without being read again.
            if (ParseInfo.IsChecked) return;
            try
            {
                // The property is looked up on the runtime type of the target object. A property
                // name that does not exist returns null, and the NullReferenceException that
                // follows is caught below, so the entry is marked as an error.
                Type FieldType = ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).PropertyType;
                #region Get data from table
                // Reading an absent column, or a null row as on the ExtensiveCheck entries, also
                // throws here and goes to the same catch.
                ParseInfo.TableFieldData1 = ParseInfo.TableRow[ParseInfo.TableFieldName1].ToString();
                if (ParseInfo.TableFieldName2 != null && ParseInfo.TableFieldName2 != "")
                {
                    ParseInfo.TableFieldData2 = ParseInfo.TableRow[ParseInfo.TableFieldName2].ToString();
                }
                else
                    ParseInfo.TableFieldData2 = "";
                #endregion
                #region Set fields to the imported values
                // String properties take the cell text unchanged, so an empty cell sets an empty
                // string and never counts as an error.
                if (FieldType == typeof(string))
                    ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, ParseInfo.TableFieldData1, null);
                else
                    if (FieldType == typeof(double))
                    {
                        // Each typed branch converts with a helper that throws on bad text. The
                        // catch then stores the entry's default, so a property is never left
                        // holding a partly converted value.
                        double tempDouble = ConvertFieldToDouble(ParseInfo.TableFieldData1);
                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempDouble, null);

                    }
                    else
                        if (FieldType == typeof(bool))
                        {
                            bool tempConvert = ConvertFieldToBoolean(ParseInfo.TableFieldData1);
                            ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);

                        }
                        else
                            if (FieldType == typeof(int))
                            {
                                // int.Parse uses the current culture and throws on an empty cell
                                // or a decimal like "2.5", which makes the catch apply the
                                // default.
                                int tempConvert = int.Parse(ParseInfo.TableFieldData1);
                                ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);

                            }
                            else
                                if (FieldType == typeof(clsFragStandardConsequence.CurveTypes))
                                {
                                    object tempConvert = ConvertFieldToCurveType(ParseInfo.TableFieldData1);
                                    ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);

                                }
                                else
                                    if (FieldType == typeof(clsFragilityRating.QualityRatings))
                                    {
                                        object tempConvert = ConvertFieldToQualityRatings(ParseInfo.TableFieldData1);
                                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);
                                    }
                                    else
                                        if (FieldType == typeof(clsEDPType))
                                        {
                                            object tempConvert = ConvertFieldToEDPType(ParseInfo.TableFieldData1);
                                            ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);
                                        }
                                        else
                                            if (FieldType == typeof(System.DateTime))
                                            {
                                                object tempConvert = ConvertFieldToDate(ParseInfo.TableFieldData1);
                                                ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);

                                            }
                                            else
                                                if (FieldType == typeof(Unit))
                                                {
                                                    object tempConvert = ConvertFieldToBasicUnit(ParseInfo.TableFieldData1, ParseInfo.TableFieldData2);
                                                    ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);
                                                }
                                                else
                                                    if(FieldType == typeof(Measurement))
                                                    {
                                                        object tempConvert = ConvertFieldToMeasurement(ParseInfo.TableFieldData1);
                                                        ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, tempConvert, null);
                                                    }
                                                    else
                                                    {
                                                        // Reached for property types with no converter. The
                                                        // entry is marked as an error and the default is
                                                        // applied, just as for a parse failure.
                                                        ParseInfo.ExceptionObject = new ArgumentException("Could not find a parser for this unit type");
                        ParseInfo.WasError = true;
                        if (ParseInfo.UseDefaultValue)
                        {
                            ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, ParseInfo.DefaultValue, null);
                        }
                    }
                #endregion
            }
            catch (Exception tempEx)
            {
                // Any failure is recorded on the entry, and the default is written only when
                // UseDefaultValue is set; otherwise the property keeps whatever value it had.
                ParseInfo.ExceptionObject = tempEx;
                ParseInfo.WasError = true;
                if (ParseInfo.UseDefaultValue)
                {
                    ParseInfo.BaseObject.GetType().GetProperty(ParseInfo.ObjectFieldName).SetValue(ParseInfo.BaseObject, ParseInfo.DefaultValue, null);
                }
            }
            finally
            {
                // Set in finally so the entry is marked as applied even after a failure; a failed
                // entry is never retried.
                ParseInfo.IsChecked = true;
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Fills txtFileName from a file dialog. Cancelling leaves the current path unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            // The first filter entry shows only .xls files; the "All" entry lets the user pick
            // other files, which the Jet Excel 8.0 connection may not open.
            openFileDialog1.Filter = "Excel|*.xls|All|*.*";
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            DialogResult result = openFileDialog1.ShowDialog(this);
            if (result == DialogResult.OK)
                txtFileName.Text = openFileDialog1.FileName;
            openFileDialog1.Dispose();
        }
    }
}
