/*
 * Fills the performance-group grid and the two fragility-defaults grids, and writes the user's
 * edits in them back to the performance groups and default items. The PG grid has one row per
 * performance group of the current floor and direction, in list order, so a row index is a PG
 * index. While the grid writes an edit back, PGGridFilling is set so the refill that the item
 * change triggers does not rebuild the row being edited.
 */
using System;
using System.Windows.Forms;
using PactNet.BuildingProject;
using PactNet.Fragilities;

namespace PactNet.BuildingManager
{
    public partial class frmBuildingManager
    {
        public void FillPerfGroups()
        {
            // Calls made while a fill or a write-back is already running end here and leave the
            // grid as it is.
            if (PGGridFilling)
            {
                return;
            }
            // The flag is set before the grid is cleared, so the CellValueChanged events raised by
            // adding rows and setting cells are ignored by dgvPerfGroups_CellValueChanged. The
            // finally block resets it on every path.
            PGGridFilling = true;
            try
            {
                ClearPerfGroups();
                var floor = (clsBuildingFloor)bsFloorsPGs.Current;
                var building = (clsBuilding)bsClsBuilding.Current;
                // If no floor or no building is selected, the grid stays empty. The finally block
                // still clears the flag.
                if (floor == null || building == null)
                {
                    return;
                }
                // Rows are added in the order of the direction's PerformanceGroups list. The
                // write-back handler depends on this when it uses the row index to pick a group.
                foreach (clsPerformanceGroup pg in floor.GetDirection(GetCurrentPerfDirection()).PerformanceGroups)
                {
                    DataGridViewRow row = dgvPerfGroups.Rows[dgvPerfGroups.Rows.Add()];
                    clsFragilityCurve curve = pg.FragilityCurve;
                    row.Cells["FragID"].Value = pg.FragilityID;
                    // A group without a curve shows an empty name, and its DefaultDP list then
                    // offers no EDP names from the building.
                    row.Cells["FragilityName"].Value = curve == null ? "" : curve.Name;
                    row.Cells["PGQuantities"].Value = pg.Quantity.ToString();
                    row.Cells["QuantityBeta"].Value = pg.QuantityUncertainty.ToString();
                    row.Cells["Correlation"].Value = pg.CorrelationBool;

                    // The cell's items are the floor's population names followed by the group's
                    // own name. The group's name is added only if it is not already listed, so the
                    // value set just below is always one of the items. For example, a floor with
                    // Office and Retail and a group using Hospital gives Office, Retail, Hospital.
                    var popCell = (DataGridViewComboBoxCell)row.Cells["OriginatingPopulationModel"];
                    foreach (clsPopulationPercent popPercent in floor.PopulationPercents)
                    {
                        if (popPercent.PopulationModel != null)
                        {
                            AddComboItem(popCell, popPercent.PopulationModel.Name);
                        }
                    }
                    AddComboItem(popCell, pg.PopulationModelName);
                    popCell.Value = pg.PopulationModelName;

                    // The items are the building's EDP names for the curve's EDP type, then the
                    // type name, then the group's own EDP group name. "Create New Special EDP"
                    // always goes last and is added without the duplicate check.
                    var dpCell = (DataGridViewComboBoxCell)row.Cells["DefaultDP"];
                    if (curve != null)
                    {
                        foreach (string name in building.GetAllEDPNamesUsed(curve.EDPType))
                        {
                            AddComboItem(dpCell, name);
                        }
                        AddComboItem(dpCell, curve.EDPType.TypeName);
                    }
                    AddComboItem(dpCell, pg.EDPGroupName);
                    dpCell.Items.Add("Create New Special EDP");
                    dpCell.Value = pg.EDPGroupName;
                }
            }
            finally
            {
                PGGridFilling = false;
            }
        }

        /// <summary>
        /// Null, empty and already present items are skipped. A group with an empty name therefore
        /// adds nothing, and its cell value is set to that empty name.
        /// </summary>
        private static void AddComboItem(DataGridViewComboBoxCell cell, string item)
        {
            if (!string.IsNullOrEmpty(item) && !cell.Items.Contains(item))
            {
                cell.Items.Add(item);
            }
        }

        private void dgvPerfGroups_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Edits are ignored during a fill, and so is the header row (index -1).
            if (PGGridFilling || e.RowIndex < 0)
            {
                return;
            }
            try
            {
                var floor = (clsBuildingFloor)bsFloorsPGs.Current;
                // The row index is used directly as the index into the current floor and
                // direction's group list.
                clsPerformanceGroup pg = floor.GetDirection(GetCurrentPerfDirection()).PerformanceGroups[e.RowIndex];
                string val = Convert.ToString(dgvPerfGroups[e.ColumnIndex, e.RowIndex].Value);
                double num;
                // With the flag set, any FillPerfGroups triggered by the property change returns
                // at once. The finally block clears the flag again.
                PGGridFilling = true;
                switch (dgvPerfGroups.Columns[e.ColumnIndex].Name)
                {
                    case "PGQuantities":
                        // Text that does not parse leaves the group's quantity unchanged, while
                        // the cell keeps the typed text.
                        if (double.TryParse(val, out num)) pg.Quantity = num;
                        break;
                    case "QuantityBeta":
                        // Only values from 0 to 1, inclusive, are applied. For example, "0.4" is
                        // stored, but "1.5" and "-0.1" are dropped.
                        if (double.TryParse(val, out num) && num >= 0 && num <= 1) pg.QuantityUncertainty = num;
                        break;
                    case "Correlation":
                        pg.CorrelationBool = (bool)dgvPerfGroups[e.ColumnIndex, e.RowIndex].Value;
                        break;
                    // DefaultDP is not handled here. Its choices arrive through the
                    // SelectionChangeCommitted hook attached when its editor is shown.
                    case "OriginatingPopulationModel":
                        pg.PopulationModelName = val;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so the grid still sees the failure.
                Mainlog.Error("dgvPerfGroups_CellValueChanged failed", ex);
                throw;
            }
            finally
            {
                PGGridFilling = false;
            }
        }

        /// <summary>
        /// Mono's grid removes the selected rows on Delete without raising UserDeletingRow, so the key
        /// raises it here for a selected row. The refill leaves no row selected for the grid to remove.
        /// </summary>
        private void dgvPerfGroups_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && dgvPerfGroups.SelectedRows.Count > 0)
            {
                // Only the first selected row is passed on, even when several rows are selected.
                dgvPerfGroups_UserDeletingRow(dgvPerfGroups, new DataGridViewRowCancelEventArgs(dgvPerfGroups.SelectedRows[0]));
                FillPerfGroups();
            }
        }

        private void dgvPerfGroups_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var cb = e.Control as DataGridViewComboBoxEditingControl;
            if (cb != null && dgvPerfGroups.CurrentCell.OwningColumn.Name == "DefaultDP")
            {
                // The grid reuses its editing control across edits. Removing the handler before
                // adding it keeps it attached once instead of once per edit.
                cb.SelectionChangeCommitted -= dgvPerfGroups_DefaultDpCombo_SelectedIndexChanged;
                cb.SelectionChangeCommitted += dgvPerfGroups_DefaultDpCombo_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// One row per default item (fragility, direction 1 and 2 flags, population), tagged with the item's ID.
        /// The population choices are "None" and the populations of the building (typical grid) or of the current floor.
        /// </summary>
        public void FillDefaultsGrid(DataGridView grid, clsDefaults defaults)
        {
            // This flag makes dgvDefaults_CellValueChanged ignore the events raised while rows are
            // added.
            DefaultsFilling = true;
            try
            {
                grid.Rows.Clear();
                // The defaults are kept on the grid so the change handler can find the item each
                // row belongs to.
                grid.Tag = defaults;
                // Column 3 is the population column, which matches the fourth value passed to
                // Rows.Add below.
                var popCol = (DataGridViewComboBoxColumn)grid.Columns[3];
                popCol.Items.Clear();
                popCol.Items.Add("None");
                // The typical grid takes the building's default populations. Any other grid takes
                // those of the floor selected in bsFloorsPopulationPercents.
                var populations = grid == dgvTypicalNonStructDefaults ? ((clsBuilding)bsClsBuilding.Current).DefaultPopulationPercents
                    : ((clsBuildingFloor)bsFloorsPopulationPercents.Current).PopulationPercents;
                foreach (clsPopulationPercent popPercent in populations)
                {
                    if (popPercent.PopulationModel != null && !popCol.Items.Contains(popPercent.PopulationModel.Name))
                    {
                        popCol.Items.Add(popPercent.PopulationModel.Name);
                    }
                }
                foreach (clsDefaultItem item in defaults.Items)
                {
                    // An empty population is shown as "None".
                    string population = string.IsNullOrEmpty(item.Population) ? "None" : item.Population;
                    // An item's population that is not among the current populations is still
                    // added, so the row's value is a valid choice.
                    if (!popCol.Items.Contains(population))
                    {
                        popCol.Items.Add(population);
                    }
                    int r = grid.Rows.Add(item.FragilityID, item.Dir1Bool, item.Dir2Bool, population);
                    // The row is tagged with the item's ID, so the handler looks items up by ID
                    // rather than by row position.
                    grid.Rows[r].Tag = item.ID;
                }
            }
            finally
            {
                DefaultsFilling = false;
            }
        }

        private void dgvDefaults_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DefaultsFilling || e.RowIndex < 0)
            {
                return;
            }
            try
            {
                var grid = (DataGridView)sender;
                // The row whose cell was changed is recorded in LastDefaultsRowUsed.
                LastDefaultsRowUsed = grid.Rows[e.RowIndex];
                clsDefaultItem item = ((clsDefaults)grid.Tag).GetItem((Guid)LastDefaultsRowUsed.Tag);
                object val = grid[e.ColumnIndex, e.RowIndex].Value;
                // Column 0, the fragility ID, is never written back. Choosing "None" stores the
                // text "None" as the population.
                if (e.ColumnIndex == 1)
                    item.Dir1Bool = (bool)val;
                else if (e.ColumnIndex == 2)
                    item.Dir2Bool = (bool)val;
                else if (e.ColumnIndex == 3)
                    item.Population = (string)val;
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown.
                Mainlog.Error("dgvDefaults_CellValueChanged failed", ex);
                throw;
            }
        }

        private void dgvDefaults_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Bad cell values are only logged, with the grid name, column and row.
            Mainlog.Error("dgvDefaults_DataError  Grid: " + ((DataGridView)sender).Name + "  Column:" + e.ColumnIndex + "  Row: " + e.RowIndex, e.Exception);
        }
    }
}
