/*
 * Loads a tab-separated table from the clipboard into a grid, one row per candidate performance
 * group, fills missing or bad values with defaults, and writes what was wrong into the last
 * column. The constructor runs the first import. After that the user may edit cells, rerun the
 * checks over the edited grid, or paste again, which replaces every row. On OK the grid rows are
 * read back into NewPGs, each paired with its floor and direction, and Cancel empties that list.
 * Floor and direction columns are read only while the checkbox is ticked, and the checkbox also
 * shows those columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PactNet.BuildingProject;
using PactNet.Fragilities;

namespace PactNet.BuildingManager
{
    public partial class frmBuildingImportPGs : Form
    {
        /// <summary>
        /// Project whose building supplies the floors, population models and demand names for every
        /// lookup in the form.
        /// </summary>
        public clsProject CurrentProject;
        /// <summary>
        /// One-based floor used whenever a row gives no usable floor; it is the zero-based
        /// constructor argument plus one.
        /// </summary>
        public int CurrentFloor;
        /// <summary>
        /// One-based direction used whenever a row gives no usable direction; it is the zero-based
        /// constructor argument plus one.
        /// </summary>
        public int CurrentDir;

        /// <summary>
        /// Output list, rebuilt by CreateNewPGs on OK and emptied on Cancel; it stays empty until
        /// one of them runs.
        /// </summary>
        public List<ImportedPGInfo> NewPGs = new List<ImportedPGInfo>();

        /// <summary>
        /// Takes zero-based floor and direction indexes and shifts both to one-based, so floor
        /// index 0 becomes floor 1. The first import runs here while the direction checkbox is
        /// still unticked, so direction and floor columns on the clipboard are ignored until the
        /// user ticks it and pastes again.
        /// </summary>
        public frmBuildingImportPGs(clsProject TheCurrentProject, int TheCurrentFloor, int TheCurrentDir)
        {
            InitializeComponent();
            CurrentProject = TheCurrentProject;
            CurrentFloor = TheCurrentFloor + 1;
            CurrentDir = TheCurrentDir + 1;
            ImportFromClipboard();
        }

        /// <summary>
        /// Revalidates the cells as edited in the grid, reading fixed cell positions 0 to 8 rather
        /// than the layout detected at import, and overwrites each row's errors cell. It only
        /// reports problems and changes no other cell. Unlike the import, it does not range-check
        /// the floor or the direction.
        /// </summary>
        public void CheckForErrors()
        {
            foreach (DataGridViewRow row in dgvPerfGroups.Rows)
            {
                var ErrorList = new List<string>();
                var quantity = 0.0;
                var quantityUncertainty = 0.0;
                //Check fragility
                var FragID = row.Cells[0].Value.ToString();
                var CurrentFragility = PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(FragID);
                if (CurrentFragility == null) ErrorList.Add("Could not find fragility with ID=\"" + FragID + "\"");
                //Check quantity
                if (!Double.TryParse(row.Cells[1].Value.ToString(), out quantity)) ErrorList.Add("Could not parse quantity \"" + row.Cells[1].Value.ToString() + "\"");
                //Check quantity uncertainty
                if (!Double.TryParse(row.Cells[2].Value.ToString(), out quantityUncertainty)) ErrorList.Add("Could not parse quantity dispersion \"" + row.Cells[2].Value.ToString() + "\"");
                //Check pop model
                var FoundPopModel = false;
                var PopModel = row.Cells[4].Value.ToString();
                // The population lookup uses the row's floor when the checkbox is ticked and the
                // cell parses; otherwise it uses CurrentFloor.
                var FloorNum = CurrentFloor;
                //Check floor number
                if (chkAddDirInfo.Checked && !Int32.TryParse(row.Cells[7].Value.ToString(), out FloorNum)) FloorNum = CurrentFloor;
                foreach (clsPopulationPercent PopPercent in CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents)
                {
                    // Names compare case-insensitively, so "office" matches "Office".
                    if (PopPercent.PopulationModel.Name.ToLower() == PopModel.ToLower())
                    {
                        FoundPopModel = true;
                    }
                }
                if (!FoundPopModel) ErrorList.Add("Could not find a population model called \"" + PopModel + "\"");
                var FoundDemand = false;
                var DemandName = row.Cells[5].Value.ToString();
                // Demand names are checked only against the names the building uses for this
                // fragility's demand type, so no demand check is possible without a fragility.
                if (CurrentFragility != null)
                {
                    //Check EDP demand name
                    foreach (string TheDemandName in CurrentProject.Building.GetAllEDPNamesUsed(CurrentFragility.EDPType))
                    {
                        if (TheDemandName.ToLower() == DemandName.ToLower()) FoundDemand = true;
                    }
                    if (!FoundDemand) ErrorList.Add("Could not find a demand called \"" + DemandName + "\"");
                }
                else
                {
                    ErrorList.Add("Could not match demand without a valid fragility");
                }
                //Check the floor number
                FloorNum = CurrentFloor;
                // FloorNum is reset and parsed again only to report a bad value; nothing reads it
                // after this.
                if (chkAddDirInfo.Checked && !Int32.TryParse(row.Cells[7].Value.ToString(), out FloorNum)) ErrorList.Add("Floor number is invalid, using " + CurrentFloor.ToString());
                //Check direction
                var DirNum = CurrentDir;
                if (chkAddDirInfo.Checked && !Int32.TryParse(row.Cells[6].Value.ToString(), out DirNum)) ErrorList.Add("Direction number is invalid, using " + CurrentDir.ToString());
                //Write out the errors
                var AllErrors = "";
                foreach (string Error in ErrorList)
                    AllErrors += Error + ". ";
                // Errors are joined with a period and a space, so two errors give "A. B. "; an
                // empty string means the row passed.
                row.Cells[8].Value = AllErrors;
            }
        }

        /// <summary>
        /// Parses the clipboard text into an array indexed [column, row], so GetUpperBound(0) is
        /// the last column index and GetUpperBound(1) the last row index. Every row is added, even
        /// one with errors, and each missing column or bad value falls back to a default with the
        /// reason written to the errors cell.
        /// </summary>
        public void ImportFromClipboard()
        {
            var tabbed = DalvoVel.SSDataGridView.SplitAsciiTable(Clipboard.GetText());
            //Default to columns without Dir and FloorNum columns included
            int ColNumFragID = 0;
            // Default layout: ID, quantity, dispersion, correlation, population model, demand,
            // then direction and floor.
            int ColNumPerfGroup = 1;
            int ColNumQuantDispersion = 2;
            int ColNumFragCorrelated = 3;
            int ColNumPopID = 4;
            int ColNumDemandName = 5;
            int ColNumDir = 6;
            int ColNumFloorNum = 7;
            //if the first line is not numeric, the first text block must be FragID
            double tempval;
            // Only the first row is tested. If its second cell is not a number but its third and
            // fourth cells are, an extra text column is taken to follow the ID, and every later
            // column shifts right by one. For example, a row "ID, text, 4, 0.2, ..." reads
            // quantity 4 from column 2. The ID stays in column 0.
            if ((tabbed.GetUpperBound(0) >= 1 && !Double.TryParse(tabbed[1, 0], out tempval)) && tabbed.GetUpperBound(0) >= 3 && Double.TryParse(tabbed[2, 0], out tempval) && Double.TryParse(tabbed[3, 0], out tempval))
            {
                ColNumPerfGroup = 2;
                ColNumQuantDispersion = 3;
                ColNumFragCorrelated = 4;
                ColNumPopID = 5;
                ColNumDemandName = 6;
                ColNumDir = 7;
                ColNumFloorNum = 8;
            }
            // Clearing first makes every paste replace the grid rather than add to it.
            dgvPerfGroups.Rows.Clear();
            for (int j = 0; j <= tabbed.GetUpperBound(1); j++)
            {
                var ErrorList = new List<string>();
                clsFragilityCurve CurrentFragility = null;
                var FragilityID = "";
                var PerfGroup = 0.0;
                var QuantityDispersion = 0.0;
                // Defaults used when a column is missing or unreadable: quantity and dispersion 0,
                // correlated true, and floor and direction from the constructor.
                var FragilityCorrelated = true;
                var PopModelName = "";
                var DemandName = "";
                // The floor is settled before the population model check, because that check
                // searches this floor's models.
                var FloorNum = CurrentFloor;
                var DirNum = CurrentDir;
                //Check floor number
                if (chkAddDirInfo.Checked && tabbed.GetUpperBound(0) >= ColNumFloorNum)
                {
                    // The floor comes from the clipboard only when the checkbox is ticked and the
                    // column exists. A value that fails to parse, is zero or less, or exceeds
                    // NumFloors falls back to CurrentFloor, so 5 on a 3-floor building becomes
                    // CurrentFloor.
                    if (!Int32.TryParse(tabbed[ColNumFloorNum, j], out FloorNum))
                    {
                        FloorNum = CurrentFloor;
                        ErrorList.Add("Floor number is invalid, using " + CurrentFloor.ToString());
                    }
                    else if (FloorNum <= 0)
                    {
                        ErrorList.Add("Building floor " + FloorNum + " is invalid, assuming floor " + CurrentFloor);
                        FloorNum = CurrentFloor;
                    }
                    else if (CurrentProject.Building.NumFloors < FloorNum)
                    {
                        ErrorList.Add("Building does not have " + FloorNum + " floors, assuming floor " + CurrentFloor);
                        FloorNum = CurrentFloor;
                    }
                }
                //Check fragility
                if (tabbed.GetUpperBound(0) >= ColNumFragID)
                {
                    FragilityID = tabbed[ColNumFragID, j];
                    CurrentFragility = PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(FragilityID);
                    if (CurrentFragility == null)
                    {
                        ErrorList.Add("Could not find fragility with ID=\"" + FragilityID + "\"");
                    }
                    else
                    {
                        // On a match, the library's own ID replaces the pasted text. The demand
                        // name defaults to the fragility's demand type name until a matching
                        // demand is found below.
                        FragilityID = CurrentFragility.ID;
                        DemandName = CurrentFragility.EDPType.TypeName;
                    }
                }
                else
                {
                    ErrorList.Add("Could not find any valid data");
                }
                //Check quantity
                if (tabbed.GetUpperBound(0) >= ColNumPerfGroup)
                {
                    var strPerfGroup = tabbed[ColNumPerfGroup, j];
                    if (!Double.TryParse(strPerfGroup, out PerfGroup)) ErrorList.Add("Could not parse quantity \"" + strPerfGroup + "\", assuming 0");
                }
                else
                {
                    ErrorList.Add("Could not find quantity data, assuming 0");
                }
                //Check quantity uncertainty
                if (tabbed.GetUpperBound(0) >= ColNumQuantDispersion)
                {
                    var strQuantDispersion = tabbed[ColNumQuantDispersion, j];
                    if (!Double.TryParse(strQuantDispersion, out QuantityDispersion)) ErrorList.Add("Could not parse quantity dispersion \"" + strQuantDispersion + "\", assuming 0");
                }
                else
                {
                    ErrorList.Add("Could not find quantity dispersion, assuming 0");
                }
                //Check fragility correlated
                if (tabbed.GetUpperBound(0) >= ColNumFragCorrelated)
                {
                    var strFragCorrelated = tabbed[ColNumFragCorrelated, j];
                    // Boolean.TryParse accepts only "true" or "false", ignoring case and
                    // surrounding white space, so values such as 1 or yes are reported here.
                    if (!Boolean.TryParse(strFragCorrelated, out FragilityCorrelated)) ErrorList.Add("Could not parse correlation \"" + strFragCorrelated + "\", assuming true");
                }
                else
                {
                    ErrorList.Add("Could not find correlation data, assuming true");
                }
                // The default population model is the first one listed on the floor, or an empty
                // name if the floor has none.
                if (CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents.Count > 0)
                    PopModelName = CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents[0].PopulationModel.Name;
                //Check pop model
                if (tabbed.GetUpperBound(0) >= ColNumPopID)
                {
                    var PopModelID = tabbed[ColNumPopID, j];
                    var found = false;
                    foreach (clsPopulationPercent PopPercent in CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents)
                    {
                        // Matching ignores case, and the stored name replaces the pasted one, so
                        // the grid shows the model's own spelling; if several names match, the
                        // last one wins.
                        if (PopPercent.PopulationModel.Name.ToLower() == PopModelID.ToLower())
                        {
                            found = true;
                            PopModelName = PopPercent.PopulationModel.Name;
                        }
                    }
                    if (!found) ErrorList.Add("Could not find a population model called \"" + PopModelID + "\", assuming " + PopModelName);
                }
                else
                {
                    ErrorList.Add("Could not find population model data, assuming " + PopModelName);
                }
                //Check EDP demand name
                if (tabbed.GetUpperBound(0) >= ColNumDemandName && CurrentFragility != null)
                {
                    // The demand is looked up only when a fragility was found, because the
                    // candidate names are the building's demands of that fragility's type.
                    var DemName = tabbed[ColNumDemandName, j];
                    var found = false;
                    var AvailableDemandNames = CurrentProject.Building.GetAllEDPNamesUsed(CurrentFragility.EDPType);
                    foreach (var TheDemandName in AvailableDemandNames)
                    {
                        if (TheDemandName.ToLower() == DemName.ToLower())
                        {
                            found = true;
                            DemandName = TheDemandName;
                        }
                    }
                    if (!found) ErrorList.Add("Could not find a demand called \"" + DemName + "\", assuming default");
                }
                else
                {
                    ErrorList.Add("Could not find a demand parameter name, assuming default");
                }
                //Check the direction
                if (chkAddDirInfo.Checked && tabbed.GetUpperBound(0) >= ColNumDir)
                {
                    // Direction must be an integer from 1 to 3; anything else falls back to
                    // CurrentDir.
                    if (!Int32.TryParse(tabbed[ColNumDir, j], out DirNum) || DirNum < 1 || DirNum > 3)
                    {
                        DirNum = CurrentDir;
                        ErrorList.Add("Direction number is invalid, using " + CurrentDir.ToString());
                    }
                }
                var AllErrors = "";
                foreach (string Error in ErrorList)
                    AllErrors += Error + ". ";
                // Cell order must match the grid column order, because CheckForErrors and
                // CreateNewPGs read cells by index 0 to 8.
                dgvPerfGroups.Rows.Add(new object[] {
                        FragilityID,
                        PerfGroup,
                        QuantityDispersion,
                        FragilityCorrelated,
                        PopModelName,
                        DemandName,
                        DirNum,
                        FloorNum,
                        AllErrors});
            }
        }

        /// <summary>
        /// Pasting again discards all rows, including any edits made to them.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            ImportFromClipboard();
        }

        /// <summary>
        /// Builds one performance group for each grid row whose fragility ID is found in the
        /// library, and drops rows without one silently; other errors do not block a row. An
        /// unparsable quantity or dispersion becomes 0, because a failed TryParse sets its output
        /// to 0.
        /// </summary>
        public void CreateNewPGs()
        {
            NewPGs.Clear();
            foreach (DataGridViewRow row in dgvPerfGroups.Rows)
            {
                var quantity = 0.0;
                var quantityUncertainty = 0.0;
                var FloorNum = CurrentFloor;
                var DirNum = CurrentDir;
                var NewPG = new clsPerformanceGroup();
                //Fragility ID
                var FragilityID = row.Cells[0].Value.ToString();
                var CurrentFragility = PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(FragilityID);
                if (CurrentFragility != null)
                {
                    NewPG.FragilityCurve = CurrentFragility;
                    //Quantity
                    Double.TryParse(row.Cells[1].Value.ToString(), out quantity);
                    NewPG.Quantity = quantity;
                    //Quantity dispersion
                    Double.TryParse(row.Cells[2].Value.ToString(), out quantityUncertainty);
                    NewPG.QuantityUncertainty = quantityUncertainty;
                    //Fragility correlated
                    NewPG.CorrelationBool = (bool)row.Cells[3].Value;
                    //Population model
                    if (chkAddDirInfo.Checked && !Int32.TryParse(row.Cells[7].Value.ToString(), out FloorNum)) FloorNum = CurrentFloor;
                    // The population model defaults to the floor's first model and is replaced by
                    // any case-insensitive match of the cell text, as in the import.
                    if (CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents.Count > 0)
                        NewPG.PopulationModelName = CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents[0].PopulationModel.Name;
                    var PopModelName = row.Cells[4].Value.ToString();
                    foreach (clsPopulationPercent PopPercent in CurrentProject.Building.GetFloor(FloorNum - 1).PopulationPercents)
                    {
                        if (PopPercent.PopulationModel.Name.ToLower() == PopModelName.ToLower())
                        {
                            NewPG.PopulationModelName = PopPercent.PopulationModel.Name;
                        }
                    }
                    //EDP demand name
                    NewPG.EDPGroupName = CurrentFragility.EDPType.TypeName;
                    // The demand group defaults to the fragility's demand type name unless the
                    // cell text matches, ignoring case, a demand name the building uses for that
                    // type.
                    var PGName = row.Cells[5].Value.ToString();
                    foreach (string PGNameTest in CurrentProject.Building.GetAllEDPNamesUsed(CurrentFragility.EDPType))
                    {
                        if (PGNameTest.ToLower() == PGName.ToLower())
                        {
                            NewPG.EDPGroupName = PGNameTest;
                        }
                    }
                    //Direction Number
                    if (chkAddDirInfo.Checked && !Int32.TryParse(row.Cells[6].Value.ToString(), out DirNum)) DirNum = CurrentDir;
                    // Floor and direction stay one-based, as shown in the grid.
                    NewPGs.Add(new ImportedPGInfo(NewPG, FloorNum, DirNum));
                }
            }
        }

        /// <summary>
        /// NewPGs is filled before closing so that the caller can read it after the form has
        /// closed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            CreateNewPGs();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Emptying NewPGs leaves the caller nothing to add.
            NewPGs.Clear();
            Close();
        }

        private void btnErrorCheck_Click(object sender, EventArgs e)
        {
            CheckForErrors();
        }

        /// <summary>
        /// Only shows or hides the two columns; rows already in the grid are not re-read, so a new
        /// paste is needed to take floor and direction from the clipboard.
        /// </summary>
        private void chkAddDirInfo_CheckedChanged(object sender, EventArgs e)
        {
            dgvcolDirection.Visible = chkAddDirInfo.Checked;
            dgvcolFloorNum.Visible = chkAddDirInfo.Checked;
        }
    }
}
