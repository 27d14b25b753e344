/*
 * Fills and edits the collapse-mode grids and the analysis (EDP) grid of the building manager
 * form. Each fill method sets CollapseModesFilling or PGGridFilling while it writes cells, so the
 * CellValueChanged handlers ignore those writes and only user edits reach the model. Grids list
 * levels top-down, so handlers map a grid row r back to a level index with count - r - 1. An edit
 * is parsed and passed to a model setter; when parsing or the setter fails, the user sees a
 * message and the cell is reset from the model. The direction and EDP-type combos, the run-type
 * radios and the drift button all end in FillAnalysisGrid, which picks a nonlinear or simplified
 * layout from the current run's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DalvoVel;
using Nevron.Chart.WinForm;
using PactNet.Shared;
using PactNet.BuildingProject;
using PactNet.Fragilities;

namespace PactNet.BuildingManager
{
	public partial class frmBuildingManager : System.Windows.Forms.Form
	{

    #region CollapseModeGridActions

    /// <summary>
    /// Rebuilds the floor-percentage grid: a read-only Floor column, then one column per mode
    /// headed "Mode 1" to "Mode N", with one row per floor starting from the top. For example, 3
    /// floors and 2 modes give rows for floor indexes 2, 1, 0, and cell [j + 1] of each row holds
    /// mode j's percentage for that floor.
    /// </summary>
    public void FillCollapseFloorPercentsDGV(clsCollapseModes CollapseModes)
    {
        int i = 0;
        int j = 0;

        CollapseModesFilling = true;
        if (CollapseModes == null)
        {
            return;
        }

        //Setup the grid control
        int NumModes = CollapseModes.NumModes;
        int NumFloors = CollapseModes.NumFloors;

        // Columns are cleared along with rows because the number of modes can differ between
        // calls.
        dgvCollapseFloorPercents.Rows.Clear();
        dgvCollapseFloorPercents.Columns.Clear();
        int colFloorUpper = dgvCollapseFloorPercents.Columns.Add("dgvcolCollapseModeLevel", "Floor");
        dgvCollapseFloorPercents.Columns[colFloorUpper].ReadOnly = true;

        for (i = 1; i <= NumModes; i++)
        {
            dgvCollapseFloorPercents.Columns.Add("Mode" + i.ToString(), "Mode " + i.ToString());
        }
        int NewRow = default(int);
        // Floor names are taken from the building currently in bsClsBuilding, so Floors[i] must
        // exist for every index below NumFloors.
        clsBuilding tempBuilding = (clsBuilding)bsClsBuilding.Current;
        // Counting down puts the top floor in row 0; the label adds the one-based floor number, as
        // in "Name (3)".
        for (i = NumFloors - 1; i >= 0; i--)
        {
            NewRow = dgvCollapseFloorPercents.Rows.Add(tempBuilding.Floors[i].FloorName + " (" + (i + 1).ToString() + ")");

            for (j = 0; j < NumModes; j++)
            {
                // The + 1 skips the Floor name column, so grid column c holds mode c - 1.
                dgvCollapseFloorPercents.Rows[NewRow].Cells[j + 1].Value = CollapseModes.GetCollapseMode(j).GetFloorPercentage(i).ToString();
            }
        }
        CollapseModesFilling = false;

    }

    /// <summary>
    /// Builds a one-row grid with one column per mode and no name column, so a cell's column index
    /// equals its mode index, which the probability handler relies on.
    /// </summary>
    public void FillCollapseModeProbabilityDGV(clsCollapseModes CollapseModes)
    {
        int i = 0;

        CollapseModesFilling = true;
        dgvCollapseModeProbability.Rows.Clear();
        dgvCollapseModeProbability.Columns.Clear();

        // A null or empty collection leaves the grid with no rows or columns and clears the flag
        // before returning.
        if (CollapseModes == null || CollapseModes.NumModes == 0)
        {
            CollapseModesFilling = false;
            return;
        }

        int NumModes = CollapseModes.NumModes;
        for (i = 1; i <= NumModes; i++)
        {
            dgvCollapseModeProbability.Columns.Add("Mode" + i.ToString(), "Mode " + i.ToString());
        }

        dgvCollapseModeProbability.Rows.Add();

        for (i = 1; i <= NumModes; i++)
        {
            // Column i - 1 shows mode i - 1, keeping the zero-based grid column and mode index
            // equal.
            dgvCollapseModeProbability.Rows[0].Cells[i - 1].Value = CollapseModes.GetCollapseMode(i - 1).Probability.ToString();
        }
        CollapseModesFilling = false;

    }

    /// <summary>
    /// Fills the consequence grid for one collapse mode. Only rows are cleared, so the columns must
    /// already exist in this order: name, death rate, death-rate beta, injury rate, injury-rate
    /// beta; the change handler maps columns 1 to 4 in the same order.
    /// </summary>
    public void FillCollapseConsequenceDGV(clsCollapseMode CollapseMode)
    {

        int i = 0;

        // A null mode returns before the flag is set and before the rows are cleared, so the grid
        // keeps what it showed.
        if (CollapseMode == null)
        {
            return;
        }
        CollapseModesFilling = true;
        int NumFloors = CollapseMode.NumFloors;

        dgvCollapseConsequence.Rows.Clear();

        clsBuilding tempBuilding = (clsBuilding)bsClsBuilding.Current;

        // Same top-down order as the floor-percentage grid, so row r is floor NumFloors - r - 1.
        for (i = NumFloors - 1; i >= 0; i--)
        {
            string tempName = tempBuilding.Floors[i].FloorName + " (" + (i + 1).ToString() + ")";
            dgvCollapseConsequence.Rows.Add(tempName, CollapseMode.GetFloorDeathRates(i).ToString(), CollapseMode.GetFloorDeathRateBeta(i).ToString(),
                CollapseMode.GetFloorInjuryRates(i).ToString(), CollapseMode.GetFloorInjuryRateBeta(i).ToString());
        }
        CollapseModesFilling = false;

    }

    #endregion
    #region Grid Value Changed

    /// <summary>
    /// Writes a user-edited floor percentage back to the collapse mode for that column and floor.
    /// </summary>
    private void dgvCollapseFloorPercents_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {

        clsCollapseModes tmpCollapseModes;
        try
        {
            // A failed cast of the binding source's current item is logged and rethrown.
            tmpCollapseModes = (clsCollapseModes)bsClsCollapseModes.Current;
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvCollapseFloorPercents_CellValueChanged1 failed", Excep);
            throw;
        }
        clsCollapseMode tmpCollapseMode;
        Int32 LevelNum = 0;
        Int32 ModeNum = 0;
        try
        {
            // Ignores changes made by FillCollapseFloorPercentsDGV itself.
            if (CollapseModesFilling)
            {
                return;
            }
            if (e.ColumnIndex == 0)
            {
                //Column 0 contains names
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            // Column 1 holds mode 0, since column 0 holds floor names.
            ModeNum = e.ColumnIndex - 1;

            int Numlevels = tmpCollapseModes.NumFloors;
            // Converts the top-down row back to a floor index: with 4 floors, row 0 is floor 3 and
            // row 3 is floor 0.
            LevelNum = Numlevels - e.RowIndex - 1;

            tmpCollapseMode = tmpCollapseModes.GetCollapseMode(ModeNum);
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvCollapseFloorPercents_CellValueChanged1 failed", Excep);
            throw;
        }

        try
        {
            // Double.Parse throws on text that is not a number, and the setter may also reject the
            // value; both land in the catch below.
            tmpCollapseMode.SetFloorPercentages(LevelNum, Double.Parse(dgvCollapseFloorPercents[e.ColumnIndex, e.RowIndex].Value.ToString()));
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvCollapseFloorPercents_CellValueChanged2 failed", Excep);
            MessageBox.Show(Excep.Message);
            // Resetting the cell from the model raises CellValueChanged again, and that pass
            // parses the model's own value and stores it unchanged.
            dgvCollapseFloorPercents[e.ColumnIndex, e.RowIndex].Value = tmpCollapseMode.GetFloorPercentage(LevelNum);
        }
    }

    /// <summary>
    /// Sets a mode's probability from the single-row probability grid, where column index equals
    /// mode index.
    /// </summary>
    private void dgvCollapseModeProbability_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {

        clsCollapseModes tmpCollapseModes;
        try
        {
            tmpCollapseModes = (clsCollapseModes)bsClsCollapseModes.Current;
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvCollapseModeProbability_CellValueChanged failed 1", Excep);
            throw;
        }

        try
        {

            if (CollapseModesFilling)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            // No column is skipped here because this grid has no name column.
            tmpCollapseModes.GetCollapseMode(e.ColumnIndex).Probability = Double.Parse(dgvCollapseModeProbability[e.ColumnIndex, e.RowIndex].Value.ToString());
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvCollapseModeProbability_CellValueChanged failed 2", Excep);
            MessageBox.Show(Excep.Message);
            // Restores the stored probability after a failed parse or rejected value; this write
            // re-enters the handler with a valid number.
            dgvCollapseModeProbability[e.ColumnIndex, e.RowIndex].Value = tmpCollapseModes.GetCollapseMode(e.ColumnIndex).Probability;
        }
    }

    /// <summary>
    /// Writes an edited consequence value for the mode selected in bsClsCollapseMode, picking the
    /// setter by column.
    /// </summary>
    private void dgvCollapseConsequence_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            // Uses the single selected mode, not the mode collection used by the other two
            // handlers.
            clsCollapseMode tmpCollapseMode = (clsCollapseMode)bsClsCollapseMode.Current;

            int LevelNum = 0;
            int Numlevels = 0;

            if (CollapseModesFilling)
            {
                return;
            }
            if (e.ColumnIndex == 0)
            {
                //Column 0 contains names
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            Numlevels = tmpCollapseMode.NumFloors;
            // Same row-to-floor mapping as the floor-percentage grid.
            LevelNum = Numlevels - e.RowIndex - 1;

            // Columns 1 to 4 map to death rate, death-rate beta, injury rate and injury-rate beta,
            // in the order FillCollapseConsequenceDGV adds values to each row.
            if (e.ColumnIndex == 1)
            {
                try
                {
                    tmpCollapseMode.SetFloorDeathRates(LevelNum, Double.Parse(dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()));
                }
                catch (Exception Excep)
                {
                    // Parse and setter errors are shown and undone here without logging; only
                    // errors outside these inner blocks reach the outer catch, which logs and
                    // rethrows.
                    MessageBox.Show(Excep.Message);
                    dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tmpCollapseMode.GetFloorDeathRates(LevelNum);
                }
            }
            else if (e.ColumnIndex == 2)
            {
                try
                {
                    tmpCollapseMode.SetFloorDeathRateBeta(LevelNum, Double.Parse(dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()));
                }
                catch (Exception Excep)
                {
                    MessageBox.Show(Excep.Message);
                    dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tmpCollapseMode.GetFloorDeathRateBeta(LevelNum);
                }
            }
            else if (e.ColumnIndex == 3)
            {
                try
                {
                    tmpCollapseMode.SetFloorInjuryRates(LevelNum, Double.Parse(dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()));
                }
                catch (Exception Excep)
                {
                    MessageBox.Show(Excep.Message);
                    dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tmpCollapseMode.GetFloorInjuryRates(LevelNum);
                }
            }
            else if (e.ColumnIndex == 4)
            {
                try
                {
                    tmpCollapseMode.SetFloorInjuryRateBeta(LevelNum, Double.Parse(dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()));
                }
                catch (Exception Excep)
                {
                    MessageBox.Show(Excep.Message);
                    dgvCollapseConsequence.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tmpCollapseMode.GetFloorInjuryRateBeta(LevelNum);
                }
            }
            else
            {
                // Any column past 4 ends here and is logged and rethrown by the outer catch.
                throw (new ApplicationException("Illegal row number in collapse consequences"));
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvCollapseConsequence_CellValueChanged failed", Excep);
            throw;
        }
    }

    /// <summary>
    /// These DataError handlers only log; because a handler is attached, the grid does not show its
    /// default error dialog for bad cell values.
    /// </summary>
    private void dgvCollapseModeProbability_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        Mainlog.Error("dgvCollapseModeProbability_DataError Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);
    }

    private void dgvCollapseFloorPercents_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        Mainlog.Error("dgvCollapseModeProbability_DataError Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);
    }

    private void dgvCollapseConsequence_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        Mainlog.Error("dgvCollapseModeProbability_DataError Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);
    }

    #endregion

    /// <summary>
    /// Both combo handlers refill the analysis grid; errors are logged and not rethrown, so the
    /// grid may be left partly filled.
    /// </summary>
    private void cboAnalysisDirection_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            FillAnalysisGrid();
        }
        catch (Exception Excep)
        {
            Mainlog.Error("cboAnalysisDirection_SelectedIndexChanged", Excep);
        }
    }

    private void cboEDPType_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            FillAnalysisGrid();
        }
        catch (Exception Excep)
        {
            Mainlog.Error("cboEDPType_SelectedIndexChanged", Excep);
        }
    }
	 
    /// <summary>
    /// Chooses the grid layout for the run in bsClsRun, the direction chosen in
    /// cboAnalysisDirection and the EDP group chosen in cboEDPType.
    /// </summary>
    public void FillAnalysisGrid()
    {
        clsRun tmpRun = default(clsRun);
        clsEDPInput tmpDirection = default(clsEDPInput);

        // With no direction, no EDP type or no run there is nothing to show, so the grid is
        // emptied.
        if (cboAnalysisDirection.SelectedIndex == -1 | cboEDPType.SelectedIndex == -1 | bsClsRun.Current == null)
        {
            ClearAnalysisGrid();
            return;
        }

        tmpRun = (clsRun)bsClsRun.Current;
        // The combo's selected index is used directly as the run's direction index.
        tmpDirection = tmpRun.GetDirection(cboAnalysisDirection.SelectedIndex);
        string tmpEDPGroupName = (string)cboEDPType.SelectedItem;

        if (tmpRun.RunType == clsEDPInput.RunTypes.NonLinear)
        {
            FillAnalysisDGVNonLinear(tmpDirection, tmpEDPGroupName);
        }
        else
        {
            // Any run type other than NonLinear is cast to the simplified input, so the direction
            // object must be a clsEDPInputSimplified.
            FillAnalysisDGVSimplified((clsEDPInputSimplified)tmpDirection, tmpEDPGroupName);
        }
    }

    public void ClearAnalysisGrid()
    {
        dgvAnalysisSet.Rows.Clear();
        dgvAnalysisSet.Columns.Clear();
    }

    /// <summary>
    /// Nonlinear layout: one column per earthquake record ("EQ1", "EQ2" and so on) and one row per
    /// level, top level first, with values shown in the user's measure system.
    /// </summary>
    public void FillAnalysisDGVNonLinear(clsEDPInput EDPInput, string EDPGroupName)
    {
        clsEDPType TheType = default(clsEDPType);
        Int32 i = 0;
        Int32 j = 0;
        // The dispersion box applies only to simplified runs, so it is hidden here.
        lblSimplifiedDispersion.Visible = false;
        txtSimplifiedDispersion.Visible = false;

        PGGridFilling = true;
        dgvAnalysisSet.Rows.Clear();
        dgvAnalysisSet.Columns.Clear();

        if (EDPInput == null)
        {
            return;
        }
        // The group must be in the input's used-group dictionary and must also exist in the input;
        // either failure throws.
        Dictionary<string, clsEDPType> AllEDPTypes = EDPInput.GetAllUsedEDPGroupNames();
        if (!AllEDPTypes.ContainsKey(EDPGroupName))
        {
            throw (new ApplicationException("Error finding EDPType"));
        }
        TheType = AllEDPTypes[EDPGroupName];

        if (!EDPInput.DoesEDPGroupNameExist(EDPGroupName))
        {
            throw (new ApplicationException("Error getting EDPType"));
        }

        //Convert the units
        SSLocalization.StandardSystems TheSystem = clsUserOptions.MeasureSystem;
        SSLocalization.StandardSystems CurrentSystem = TheType.DefaultUnits.MeasurementSystem;
        // NewUnit is the counterpart of the type's default unit in the user's measure system;
        // values are shown in it here and read back in it when edited.
        SSLocalization.Unit NewUnit = SSLocalization.GetEquivUnit(TheType.DefaultUnits, TheSystem);

        if (EDPInput.DoesEDPGroupNameExist(EDPGroupName))
        {
            Int32 NumLevels = EDPInput.NumLevels(EDPGroupName);
            Int32 NumEQs = EDPInput.NumEQs;

            DataGridViewColumn TmpDGVCol = new DataGridViewTextBoxColumn();
            TmpDGVCol.Name = "dgvcolAnalysisLevel";
            TmpDGVCol.HeaderText = "Floor/Story";
            TmpDGVCol.ReadOnly = true;
            dgvAnalysisSet.Columns.Add(TmpDGVCol);

            // Column names use zero-based indexes and headers use one-based ones: EQ index 0 is
            // named "dgvcolAnalysis0" with header "EQ1".
            for (i = 0; i < NumEQs; i++)
            {
                // add column
                TmpDGVCol = new DataGridViewTextBoxColumn();
                TmpDGVCol.Name = "dgvcolAnalysis" + i.ToString();
                TmpDGVCol.HeaderText = "EQ" + (i + 1).ToString();
                TmpDGVCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvAnalysisSet.Columns.Add(TmpDGVCol);
            }

            int NewRow = default(int);
            string StoryName = null;
            for (i = NumLevels - 1; i >= 0; i--)
            {
                // Row labels depend on what the EDP measures. With 3 levels and NumLevels, rows
                // read "Floor 3-Roof", "Floor 2-3", "Floor 1-2"; with NumLevelsPlusOne they read
                // "Roof", "Floor 2", "Floor 1". Each label ends with the unit abbreviation.
                if (TheType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    if (i == NumLevels - 1)
                    {
                        StoryName = "Floor " + (i + 1).ToString() + "-Roof (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                    else
                    {
                        StoryName = "Floor " + (i + 1).ToString() + "-" + (i + 2).ToString() + " (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                }
                else if (TheType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    if (i == NumLevels - 1)
                    {
                        StoryName = "Roof (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                    else
                    {
                        StoryName = "Floor " + (i + 1).ToString() + " (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                }
                else if (TheType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    //analyzes maximums over whole building
                    StoryName = "Building (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                }
                else //Must be  DimensionType.NA
                {
                    StoryName = "Val " + (i + 1).ToString() + " (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                }

                NewRow = dgvAnalysisSet.Rows.Add(StoryName);
                for (j = 0; j < NumEQs; j++)
                {
                    // Cell [j + 1, row] holds earthquake j at level i, converted to NewUnit and
                    // stored as text.
                    dgvAnalysisSet[j + 1, NewRow].Value = EDPInput.GetEDPData(j, i, EDPGroupName, NewUnit).ToString();
                }
            }
        }
        else
        {
            dgvAnalysisSet.Rows.Clear();
        }
        PGGridFilling = false;
    }

    /// <summary>
    /// Simplified layout: a single Median column and one row per level, with the group's dispersion
    /// shown in the text box next to the grid.
    /// </summary>
    public void FillAnalysisDGVSimplified(clsEDPInputSimplified EDPInput, string EDPGroupName)
    {
        Int32 i = 0;
        clsEDPType TheType = default(clsEDPType);

        PGGridFilling = true;
        lblSimplifiedDispersion.Visible = true;
        txtSimplifiedDispersion.Visible = true;
        // The box is filled while PGGridFilling is set, so its Validating handler makes no change
        // to the model.
        txtSimplifiedDispersion.Text = EDPInput.GetDispersion(EDPGroupName).ToString();
        dgvAnalysisSet.Rows.Clear();
        dgvAnalysisSet.Columns.Clear();
        if (EDPInput == null)
        {
            return;
        }

        Dictionary<string, clsEDPType> AllEDPTypes = EDPInput.GetAllUsedEDPGroupNames();

        if (!AllEDPTypes.ContainsKey(EDPGroupName))
        {
            throw (new ApplicationException("Error finding EDPType"));
        }
        TheType = AllEDPTypes[EDPGroupName];

        if (!EDPInput.DoesEDPGroupNameExist(EDPGroupName))
        {
            throw (new ApplicationException("Error getting EDPType"));
        }

        //Convert the units
        SSLocalization.StandardSystems TheSystem = clsUserOptions.MeasureSystem;

        SSLocalization.StandardSystems CurrentSystem = TheType.DefaultUnits.MeasurementSystem;
        SSLocalization.Unit NewUnit = SSLocalization.GetEquivUnit(TheType.DefaultUnits, TheSystem);

        if (EDPInput.DoesEDPGroupNameExist(EDPGroupName))
        {
            Int32 NumLevels = EDPInput.NumLevels(EDPGroupName);

            DataGridViewColumn TmpDGVCol = new DataGridViewTextBoxColumn();
            TmpDGVCol.Name = "dgvcolAnalysisLevel";
            TmpDGVCol.HeaderText = "Floor/Story";
            TmpDGVCol.ReadOnly = true;
            dgvAnalysisSet.Columns.Add(TmpDGVCol);

            // add column
            TmpDGVCol = new DataGridViewTextBoxColumn();
            TmpDGVCol.Name = "dgvcolAnalysis" + "1";
            TmpDGVCol.HeaderText = "Median";
            // Unlike the EQ columns, the Median column does not stretch to fill the grid.
            TmpDGVCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvAnalysisSet.Columns.Add(TmpDGVCol);

            int NewRow = default(int);
            string StoryName = null;

            for (i = NumLevels - 1; i >= 0; i--)
            {
                if (TheType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    if (i == NumLevels - 1)
                    {
                        // Same labels as the nonlinear layout except that "Level" is used in place
                        // of "Floor".
                        StoryName = "Level " + (i + 1).ToString() + "-Roof (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                    else
                    {
                        StoryName = "Level " + (i + 1).ToString() + "-" + (i + 2).ToString() + " (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                }
                else if (TheType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    if (i == NumLevels - 1)
                    {
                        StoryName = "Roof (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                    else
                    {
                        StoryName = "Level " + (i + 1).ToString() + " (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                    }
                }
                else if (TheType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    //analyzes maximums over whole building
                    StoryName = "Building (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                }
                else //Must be DimensionType.NA
                {
                    StoryName = "Val " + (i + 1).ToString() + " (" + TheType.DefaultUnits.getAs(TheSystem).Abbr + ")";
                }

                NewRow = dgvAnalysisSet.Rows.Add(StoryName);
                // The median is stored as the first (index 0) earthquake slot of the simplified
                // input.
                dgvAnalysisSet[1, NewRow].Value = EDPInput.GetEDPData(0, i, EDPGroupName, NewUnit).ToString();
            }
        }
        else
        {
            dgvAnalysisSet.Rows.Clear();
        }
        PGGridFilling = false;
    }

    /// <summary>
    /// Column 0 holds level labels, and changes made while the grid is being filled are ignored.
    /// </summary>
    private void dgvAnalysisSet_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            //Level contains names
            if (e.ColumnIndex < 1 | PGGridFilling)
            {
                return;
            }
            AnalysisGridChanged(e.RowIndex, e.ColumnIndex);
        }
        catch (Exception Excep)
        {
            Mainlog.Error("dgvAnalysisSet_CellValueChanged failed", Excep);
            throw;
        }
    }

    /// <summary>
    /// Looks up the run, direction and EDP group again from the binding source and combos, so these
    /// must still match what the grid was filled from.
    /// </summary>
    private void AnalysisGridChanged(int Row, int Col)
    {
        //Level contains names
        if (Col < 1 | PGGridFilling)
        {
            return;
        }
        clsRun Run = (clsRun)bsClsRun.Current;
        clsEDPInput TheDirection = Run.GetDirection(cboAnalysisDirection.SelectedIndex);

        clsEDPType TheType = default(clsEDPType);
        string TheEDPGroupName = (string)cboEDPType.SelectedItem;

        Dictionary<string, clsEDPType> AllEDPTypes = TheDirection.GetAllUsedEDPGroupNames();

        if (!AllEDPTypes.ContainsKey(TheEDPGroupName))
        {
            throw (new ApplicationException("Error finding EDPType"));
        }
        TheType = AllEDPTypes[TheEDPGroupName];

        if (!TheDirection.DoesEDPGroupNameExist(TheEDPGroupName))
        {
            throw (new ApplicationException("Error getting EDPType"));
        }

        SSLocalization.StandardSystems TheSystem = clsUserOptions.MeasureSystem;
        SSLocalization.StandardSystems CurrentSystem = TheType.DefaultUnits.MeasurementSystem;
        SSLocalization.Unit NewUnit = SSLocalization.GetEquivUnit(TheType.DefaultUnits, TheSystem);

        int NumLevels = TheDirection.NumLevels(TheEDPGroupName);
        // With 4 levels, row 0 is level 3 and row 3 is level 0.
        int LevIndex = NumLevels - Row - 1;
        double TempValue = 0;

        // On bad text the cell is reset from the model, which raises CellValueChanged again with a
        // valid number.
        if (Double.TryParse(dgvAnalysisSet[Col, Row].Value.ToString(), out TempValue))
        {
            // Col - 1 is the earthquake index (0 for the simplified Median column); the value is
            // passed with NewUnit, the unit it was displayed in.
            TheDirection.SetEDPData(Col - 1, LevIndex, TheEDPGroupName, TempValue, NewUnit);
        }
        else
        {
            MessageBox.Show("Value must be a number");
            dgvAnalysisSet[Col, Row].Value = TheDirection.GetEDPData(Col - 1, LevIndex, TheEDPGroupName, NewUnit).ToString();
        }
    }

    /// <summary>
    /// Stores the typed dispersion for the selected EDP group in the simplified direction. Text
    /// that is not a number sets e.Cancel, which keeps focus in the box until a number is entered.
    /// </summary>
    private void txtSimplifiedDispersion_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            if (!PGGridFilling)
            {
                string tmpVal = txtSimplifiedDispersion.Text;
                double NewVal = 0;
                if (Double.TryParse(tmpVal, out NewVal))
                {
                    clsRun Run = (clsRun)bsClsRun.Current;
                    // Compares exact types, so only a clsEDPInputSimplified direction passes.
                    if (Run.GetDirection(cboAnalysisDirection.SelectedIndex).GetType() != typeof(clsEDPInputSimplified))
                    {
                        throw (new Exception("Internal Error: bsClsRun.Current.Directions[" + cboAnalysisDirection.SelectedIndex.ToString() + "] was not a simplified type"));
                    }
                    clsEDPInputSimplified TheDirection = (clsEDPInputSimplified)Run.GetDirection(cboAnalysisDirection.SelectedIndex);

                    clsEDPType TheType = default(clsEDPType);
                    string TheEDPGroupName = (string)cboEDPType.SelectedItem;

                    Dictionary<string, clsEDPType> AllEDPTypes = TheDirection.GetAllUsedEDPGroupNames();

                    if (AllEDPTypes.ContainsKey(TheEDPGroupName) == false)
                    {
                        throw (new ApplicationException("Error finding EDPType"));
                    }
                    TheType = AllEDPTypes[TheEDPGroupName];

                    if (TheDirection.DoesEDPGroupNameExist(TheEDPGroupName) == false)
                    {
                        throw (new ApplicationException("Error getting EDPType"));
                    }

                    TheDirection.SetDispersion(TheEDPGroupName, NewVal);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("txtSimplifiedDispersion_Validating failed", Excep);
            throw;
        }
    }
	 
    /// <summary>
    /// Switching to simplified changes the runs' type only when it differs, then refills the
    /// analysis and residual-drift views.
    /// </summary>
    private void rdoAnalysisSimplified_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Unchecking this radio does nothing here; the other radio's handler reacts to the
            // same switch.
            if (this.rdoAnalysisSimplified.Checked)
            {
                clsRuns Runs = (clsRuns)bsClsRuns.Current;

                if (Runs.RunType != clsEDPInput.RunTypes.Simplified)
                {
                    Runs.RunType = clsEDPInput.RunTypes.Simplified;
                    this.FillAnalysisGrid();
                    this.FillResidualDriftNonLinear();
                }
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("rdoAnalysisSimplified_CheckedChanged failed", Excep);
            throw;
        }
    }
	 
    private void rdoAnalysisNonLinear_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Notes, benchmark labels and the modeling dispersion box are shown only while
            // nonlinear is checked.
            if (this.rdoAnalysisNonLinear.Checked)
            {
                lblBM1.Visible = true;
                lblBM2.Visible = true;
                lblBM3.Visible = true;
                pnlBMNotes.Visible = true;
                txtModelingDisp.Visible = true;

                clsRuns Runs = (clsRuns)bsClsRuns.Current;

                if (Runs.RunType != clsEDPInput.RunTypes.NonLinear)
                {
                    Runs.RunType = clsEDPInput.RunTypes.NonLinear;
                    this.FillAnalysisGrid();
                    this.FillResidualDriftNonLinear();
                }
            }
            else
            {
                lblBM1.Visible = false;
                lblBM2.Visible = false;
                lblBM3.Visible = false;
                pnlBMNotes.Visible = false;
                txtModelingDisp.Visible = false;
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("rdoAnalysisNonLinear_CheckedChanged error", Excep);
            throw;
        }
    }
	 
    /// <summary>
    /// Passes the building's used EDP names to the runs collection, creates a new run and moves the
    /// binding source to it.
    /// </summary>
    private void navAnalysisAddNewItem_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            clsProject tmpProject = (clsProject)bsClsProject.Current;
            clsRuns tmpRuns = tmpProject.AllRuns;
            clsRun NewRun = default(clsRun);
            int Position = 0;

            if (tmpRuns != null)
            {
                tmpRuns.SetAllEDPNamesUsed(tmpProject.Building.AllEDPsUsed);
                NewRun = tmpRuns.CreateNewRun();
                Position = bsClsRun.IndexOf(NewRun);
                // When IndexOf returns -1 the binding source does not list the new run, and its
                // position is left unchanged.
                if (Position != -1)
                {
                    bsClsRun.Position = Position;
                }
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("navAnalysisAddNewItem_Click failed", Excep);
            throw;
        }
    }

    /// <summary>
    /// CheckedChanged fires for the button being cleared as well as the one being set, so only the
    /// newly checked button updates the controls.
    /// </summary>
    private void rdoAssesIntensity_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            if (rdoAssesIntensity.Checked)
            {
                UpdateAnalysisControls();
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("rdoAssesIntensity_CheckedChanged failed", Excep);
            throw;
        }
    }

    private void rdoAssesScenario_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            if (rdoAssesScenario.Checked)
            {
                UpdateAnalysisControls();
            }
        }
        catch (Exception Excep)
        {
            Mainlog.Error("rdoAssesScenario_CheckedChanged failed", Excep);
            throw;
        }
    }

    /// <summary>
    /// Divides the drifts across the whole project by floor height, then refills the grid so it
    /// shows the new values; errors are logged and not rethrown.
    /// </summary>
    private void btnDivideAllDrifts_Click(object sender, EventArgs e)
    {
        try
        {
            clsProject Proj = (clsProject)bsClsProject.Current;
            Proj.DivideAllDriftsByFloorHeight();
            FillAnalysisGrid();
        }
        catch (Exception Excep)
        {
            Mainlog.Error("btnDivideAllDrifts_Click failed", Excep);
        }
    }
}
}
