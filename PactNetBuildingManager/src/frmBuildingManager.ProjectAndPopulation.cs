/*
 * Handles the project lifecycle, unit-aware display of floor defaults, and the editable
 * population-percent grids of the building manager form. Saving asks the user when needed, falls
 * back to a Save As dialog, and refreshes the recent-projects menu and the window title.
 * Measurements are converted to and from text in the user's chosen measure system by delegating to
 * SSLocalization. The population grids are not data-bound. FillPopulationPercent rebuilds their
 * rows from a population-percent list, and the edit handlers change that list and then call
 * FillPopulationPercent again. The handlers share the grid's Tag (the list), each row's Tag (the
 * item's Guid ID) and the PopulationPercentsFilling and AddingNewFloorPopRow flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using PactNet.Fragilities;
using DalvoVel;
using log4net;
using PactNet.Shared;
using PactNet.BuildingProject;

namespace PactNet.BuildingManager
{
    public partial class frmBuildingManager
    {
        #region Filling



        /// <summary>
        /// Returns true when there is nothing to lose: no project, an unchanged project, the user
        /// answering No, or a successful save. Callers such as RecentBuildingProjects_Click must
        /// stop on false.
        /// </summary>
        public bool IsOKToCloseProject()
        {
            if(CurrentProject == null)
            {
                return true;
            }
            if(!CurrentProject.IsDirty)
            {
                return true;
            }
            const string message = "The current project has been changed, do you want to save it?";
            DialogResult result = MessageBox.Show(message, "Save file?", MessageBoxButtons.YesNoCancel);
            
            if ( result == DialogResult.Yes)
            {
                // A cancelled Save As dialog or a failed write returns false here, so a failed
                // save also stops the close.
                return SaveCurrentProject();
            }
            if(result == DialogResult.No)
            {
                return true;
            }
            // Cancel, or closing the message box, lands here and keeps the current project open.
            return false;//cancel
        }
        /// <summary>
        /// Expects CurrentProject to be set. The project goes back to its own folder and name, and
        /// if either is missing the user is asked through the Save As dialog.
        /// </summary>
        public bool SaveCurrentProject()
        {
            if(string.IsNullOrEmpty(CurrentProject.FilePath) | string.IsNullOrEmpty(CurrentProject.FileName))
            {
                return SaveAsCurrentProject();
            }
            return SaveCurrentProject(CurrentProject.FilePath, CurrentProject.FileName);
        }
        /// <summary>
        /// Opens a save dialog at the project's current folder and file name. On OK the chosen full
        /// path is split into folder and name and passed to the two-argument save. FilterIndex is
        /// 1-based, so 2 preselects "All files". The dialog is disposed on both the OK and the
        /// cancel path.
        /// </summary>
        public bool SaveAsCurrentProject()
        {
            SaveFileDialog MyOpenFileDialog = new SaveFileDialog();

            string FileNameTemp;
            string FileFolder;
            MyOpenFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            MyOpenFileDialog.FilterIndex = 2;
            MyOpenFileDialog.RestoreDirectory = false;
            MyOpenFileDialog.InitialDirectory = CurrentProject.FilePath;
            MyOpenFileDialog.FileName = CurrentProject.FileName;

            if (MyOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                SSString.SplitPathFileName(MyOpenFileDialog.FileName, out FileFolder, out FileNameTemp);
                MyOpenFileDialog.Dispose();
                return SaveCurrentProject(FileFolder, FileNameTemp);
            }
            MyOpenFileDialog.Dispose();
            return false;
        }

        /// <summary>
        /// Writes the project, then records it in the recent list, rebuilds that menu and refreshes
        /// the title. Any exception is logged and shown, and false is returned so the caller aborts
        /// whatever depended on the save.
        /// </summary>
        public bool SaveCurrentProject(string FilePath, string FileName)
        {
            try
            {
                CurrentProject.SaveProjectToFile(FilePath, FileName);
                // The recent entry is FilePath followed directly by FileName, with no separator
                // inserted here.
                clsUserOptions.AddToRecentBuildingProject(FilePath + FileName);
                FillRecentProjects();
                UpdateFormText();
                return true;
            }
            catch(Exception ex)
            {
                Mainlog.Error("Error saving project", ex);
                MessageBox.Show("Error saving the current project to " + FilePath + FileName + ". " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Binds the given project to bsClsProject before filling the dependent views. The hazard
        /// curve is drawn only for a non-null project, while the other fills always run. Errors are
        /// logged and rethrown to the caller.
        /// </summary>
        public void InitProject(BuildingProject.clsProject MainProject)
        {
            try
            {
                CurrentProject = MainProject;
                bsClsProject.DataSource = CurrentProject;

                if (CurrentProject != null)
                {
                    DrawHazardCurve(chrtHazardCurve, CurrentProject.AllRuns);
                }

                FillAnalysisGrid();
                FillResidualDriftNonLinear();
                FillPerfGroups();
                UpdateFormText();
            }
            catch(Exception ex)
            {
                Mainlog.Error("Error initing project", ex);
                throw;
            }
        }
       
        /// <summary>
        /// Refreshes the title only when the project is dirty and the asterisk is not yet shown, so
        /// the title is not rewritten on every tick.
        /// </summary>
        private void tmrCheckStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                if (CurrentProject.IsDirty && !Text.Contains("*"))
                {
                    UpdateFormText();
                }
            }
            catch(Exception ex)
            {
                Mainlog.Error("tmrCheckStatus_Tick failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the title from the first non-empty of ProjectID, FileName or "Unknown project",
        /// plus " *" when dirty. Example: ProjectID empty, FileName "Tower.xml", dirty gives "PACT
        /// Building Modeler - Tower.xml *". That asterisk is what tmrCheckStatus_Tick looks for.
        /// </summary>
        private void UpdateFormText()
        {
            Text = "PACT Building Modeler - ";
            if (!string.IsNullOrEmpty(CurrentProject.ProjectID))
            {
                Text += CurrentProject.ProjectID;
            }
            else if (!string.IsNullOrEmpty(CurrentProject.FileName))
            {
                Text += CurrentProject.FileName;
            }
            else
            {
                Text += "Unknown project";
            }
            if (CurrentProject.IsDirty)
            {
                Text += " *";
            }
        }

        /// <summary>
        /// Rebuilds the menu from scratch from the stored list. Each item shows only the file name
        /// and keeps the full path in Tag, which RecentBuildingProjects_Click reads back, and in
        /// ToolTipText.
        /// </summary>
        public void FillRecentProjects()
        {
            try
            {
                recentProjectsToolStripMenuItem.DropDownItems.Clear();
                var items = clsUserOptions.GetBuildingProjectList();
                foreach(var path in items)
                {
                    string FileName;
                    string FilePath;
                    SSString.SplitPathFileName(path, out FilePath, out FileName);
                    var newitem = new ToolStripMenuItem(FileName);
                    newitem.Tag = path;
                    // Removing the handler before adding it guarantees one subscription per item.
                    newitem.Click -= RecentBuildingProjects_Click;
                    newitem.Click += RecentBuildingProjects_Click;
                    newitem.ToolTipText = path;
                    recentProjectsToolStripMenuItem.DropDownItems.Add(newitem);
                }
            }
            catch(Exception ex)
            {
                Mainlog.Error("Error filling recent projects", ex);
                throw;
            }
        }
        private void RecentBuildingProjects_Click(object sender, EventArgs e)
        {
            try
            {
                var NewMenuItem = (ToolStripMenuItem)sender;

                // Lets the user save or discard changes first. On Cancel, or a failed save, the
                // current project stays loaded.
                if (!IsOKToCloseProject())
                {
                    return;
                }

                LoadProject((string)NewMenuItem.Tag);
            }
            catch(Exception ex)
            {
                Mainlog.Error("RecentBuildingProjects_Click failed",ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike the other handlers here, a failure is not rethrown; it is logged and the user is
        /// told to restart.
        /// </summary>
        public void FillDefaultLabels()
        {
            try
            {
                FillDefaultBuildingLabels();
                FillDefaultFloorLabels();
            }
            catch(Exception ex)
            {
                Mainlog.Error("Error in FillDefaultLabels",ex);
                MessageBox.Show("There has been an internal error. Please restart program.");
            }
        }
        /// <summary>
        /// The labels show the unit abbreviation of the user's measure system, taken by converting
        /// the building's own typical values. With no current building the labels keep their
        /// previous text.
        /// </summary>
        public void FillDefaultBuildingLabels()
        {
            var Building = (clsBuilding) bsClsBuilding.Current;
            var System = clsUserOptions.MeasureSystem;
            if (Building != null)
            {
                lblTypicalFloorArea.Text = "Floor Area (" + Building.TypicalFloorArea.getAs(System).MUnit.Abbr + "):";
                lblTypicalFloorHeight.Text = "Story Height (" + Building.TypicalFloorHeight.getAs(System).MUnit.Abbr + "):";
                // The area unit comes from converting a localized "Square Foot" unit to the user's
                // system.
                MaxWorkersPerSFLabel.Text = "Max Workers per " + SSLocalization.GetUnit("Square Foot").getAs(System).Abbr;
            }
        }
        /// <summary>
        /// Column headers are looked up by column name and take their unit from the current
        /// floor-defaults row. With no current row the headers are left as they are.
        /// </summary>
        public void FillDefaultFloorLabels()
        {
            var Floor = (clsBuildingFloor)bsBuildingSpecFloorDefaults.Current;
            var System = clsUserOptions.MeasureSystem;
            if(Floor != null)
            {
                dgvBuildingInfoFloorDefaults.Columns["dgvcolArea"].HeaderText = "Area (" + Floor.Area.getAs(System).MUnit.Abbr + "):";
                dgvBuildingInfoFloorDefaults.Columns["dgvcolHeight"].HeaderText = "Story Height (" + Floor.Height.getAs(System).MUnit.Abbr + "):";
            }
        }


        /// <summary>
        /// Null cells are shown as empty text. Area and Height cells hold Measurement objects and
        /// are converted to text in the user's system with the column's format string. Other
        /// columns fall through to the grid's default formatting.
        /// </summary>
        private void dgvFloorDefaults_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.Value == null)
                {
                    e.Value = "";
                    e.FormattingApplied = true;
                    return;
                }
                if (dgvBuildingInfoFloorDefaults.Columns[e.ColumnIndex].DataPropertyName == "Area" |
                dgvBuildingInfoFloorDefaults.Columns[e.ColumnIndex].DataPropertyName == "Height")
                {
                    e.Value = FormatUnitMeasurements((SSLocalization.Measurement)e.Value, e.CellStyle.Format);
                    e.FormattingApplied = true;
                }
            }
            catch(Exception ex)
            {
                Mainlog.Error("dgvFloorDefaults_CellFormatting failed",ex);
                throw;
            }
        }


        /// <summary>
        /// Converts typed text in Area and Height cells back into a Measurement using the grid's
        /// BindingSource and the column's property name. A parse failure is logged and
        /// ParsingApplied is set to false, so the grid's own parsing and DataError handling take
        /// over.
        /// </summary>
        private void dgvFloorDefaults_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            try
            {
                if (dgvBuildingInfoFloorDefaults.Columns[e.ColumnIndex].DataPropertyName == "Area" |
                dgvBuildingInfoFloorDefaults.Columns[e.ColumnIndex].DataPropertyName == "Height")
                {
                    try
                    {

                        var Result = ParseUnitMeasurements(e.Value.ToString(), dgvBuildingInfoFloorDefaults.Columns[e.ColumnIndex]);
                        // Column 2 of the last row is stored as 0 whatever the user types.
                        // dgvBuildingInfoFloorDefaults_CellPainting gives the same cell a black
                        // background.
                        if (e.RowIndex == dgvBuildingInfoFloorDefaults.RowCount - 1 && e.ColumnIndex == 2)
                        {
                            Result.Value = 0;
                        }
                        e.Value = Result;
                        e.ParsingApplied = true;
                    }
                    catch(Exception ex)
                    {
                        Mainlog.Error("Parsing FloorDefaults Failed", ex);
                        e.ParsingApplied = false;
                    }

                }
            }
            catch(Exception ex)
            {
                Mainlog.Error("dgvFloorDefaults_CellParsing failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Converts a Measurement to display text in the user's current measure system, logging and
        /// rethrowing any error.
        /// </summary>
        public string FormatUnitMeasurements(SSLocalization.Measurement OldValue, string FormatString)
        {
            try
            {
                return SSLocalization.FormatUnitMeasurements(OldValue, clsUserOptions.MeasureSystem, FormatString);
            }
            catch(Exception ex)
            {
                Mainlog.Error("FormatUnitMeasurements failed", ex);
                throw;
            }
        }

        /// <summary>
        /// The column's grid must have a BindingSource as its DataSource, otherwise the cast
        /// throws. The property name tells SSLocalization which member of the bound item is being
        /// parsed.
        /// </summary>
        public SSLocalization.Measurement ParseUnitMeasurements(string NewValue, DataGridViewColumn CurrentColumn)
        {
            try
            {
                return SSLocalization.ParseUnitMeasurements((BindingSource)CurrentColumn.DataGridView.DataSource, CurrentColumn.DataPropertyName, NewValue, clsUserOptions.MeasureSystem);
            }
            catch(Exception ex)
            {
                Mainlog.Error("ParseUnitMeasurements failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Has the ConvertEventHandler signature, so it can be attached to a Binding's Parse event.
        /// It parses in the user's measure system.
        /// </summary>
        public void ParseUnitMeasurements(object sender, ConvertEventArgs e)
        {
            try
            {
                SSLocalization.ParseUnitMeasurements(sender, e, clsUserOptions.MeasureSystem);
            }
            catch(Exception ex)
            {
                Mainlog.Error("ParseUnitMeasurements failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Casts sender to Binding to read its FormatString, so it only works when attached to a
        /// Binding's Format event.
        /// </summary>
        public void FormatUnitMeasurements(object sender, ConvertEventArgs e)
        {
            try
            {
                var CurrentBinding = (Binding)sender;
                SSLocalization.FormatUnitMeasurements(e, clsUserOptions.MeasureSystem, CurrentBinding.FormatString);
            }
            catch(Exception ex)
            {
                Mainlog.Error("FormatUnitMeasurements failed", ex);
                throw;
            }
        }
        #endregion
        #region Populationd Percents
        private void dgvBuildingInfoFloorDefaults_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Marks the cell whose parsed value is forced to 0 in
                // dgvFloorDefaults_CellParsing.
                if (e.RowIndex == dgvBuildingInfoFloorDefaults.RowCount - 1 && e.ColumnIndex == 2)
                {
                    e.CellStyle.BackColor = Color.Black;
                }
            }
            catch(Exception ex)
            {
                Mainlog.Error("dgvBuildingInfoFloorDefaults_CellPainting failed", ex);
                throw;
            }
        }
        #endregion
        #region Default Labels
        /// <summary>
        /// Only logs. Having a DataError handler at all keeps the grid from showing its default
        /// error dialog.
        /// </summary>
        private void dgvBuildingInfoFloorDefaults_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Mainlog.Error("dgvBuildingInfoFloorDefaults_DataError Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);
        }

        #endregion
        #region FloorPopulation

        /// <summary>
        /// On a change of selected floor, puts the floor name in both tool-strip labels and refills
        /// that floor's population and non-structural default grids.
        /// </summary>
        private void bsFloorsPopulationPercents_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                var CurrentFloor = (clsBuildingFloor)((BindingSource) sender).Current;
                if (CurrentFloor != null)
                {
                    tslContentsFloorName.Text = "(" + CurrentFloor.FloorName + ")";
                    tslPopFloorName.Text = "(" + CurrentFloor.FloorName + ")";

                    FillFloorPopulationPercents();
                    FillDefaultsGrid(dgvNonStructFloorDefaults, CurrentFloor.FragilityDefaults);
                }
            }
            catch(Exception ex)
            {
                Mainlog.Error("Error in bsFloorsTemplates_CurrentChanged", ex);
                throw;
            }
        }

        /// <summary>
        /// CurrentItemChanged also fires when a property of the current floor changes, so this
        /// refill also runs after edits, and it refreshes the performance groups as well.
        /// </summary>
        private void bsFloorsPopulationPercents_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                var CurrentFloor = (clsBuildingFloor)((BindingSource)sender).Current;
                if (CurrentFloor == null) { return; }
                FillFloorPopulationPercents();
                FillDefaultsGrid(dgvNonStructFloorDefaults, CurrentFloor.FragilityDefaults);
                FillPerfGroups();
            }
            catch(Exception ex)
            {
                Mainlog.Error("bsFloorsPopulationPercents_CurrentItemChanged failed", ex);
                throw;
            } 
            
        }
        
        /// <summary>
        /// Column 0 of both population grids gets "Unoccupied" followed by every default model
        /// name. Items are appended, not cleared, so a second call would list each name twice.
        /// </summary>
        public void FillPopulationPercentsComboBoxes()
        {

            var col = (DataGridViewComboBoxColumn)dgvTypicalPopulationPercents.Columns[0];
           
            
            col.Items.Add("Unoccupied");
            foreach (var model in clsPopulationModel.DefaultPopulationModels)
            {
                col.Items.Add(model.Name);
               
            }
           
            col = (DataGridViewComboBoxColumn)dgvFloorPopulationPercents.Columns[0];
            col.Items.Add("Unoccupied");
            foreach (var model in clsPopulationModel.DefaultPopulationModels)
            {
                 col.Items.Add(model.Name);
            }
        }

        /// <summary>
        /// Expects a current building; its default percents fill the typical-population grid.
        /// </summary>
        public void FillTypicalPopulationPercents()
        { 
            var building = (clsBuilding)bsClsBuilding.Current;
            FillPopulationPercent(dgvTypicalPopulationPercents, building.DefaultPopulationPercents);
        }

         /// <summary>
         /// Expects a current floor in bsFloorsPopulationPercents; its own percents fill the floor
         /// grid.
         /// </summary>
         public void FillFloorPopulationPercents()
        {
            var Floor = (clsBuildingFloor)bsFloorsPopulationPercents.Current;
            FillPopulationPercent(dgvFloorPopulationPercents, Floor.PopulationPercents);
        }

        /// <summary>
        /// Rebuilds a grid from the list and keeps the user's selection in place. It returns at
        /// once while dgvPopulationPercents_UserAddedRow is registering a new item, so the row the
        /// user just started is not cleared mid-event. PopulationPercentsFilling makes
        /// dgvPopulationPercents_CellValueChanged ignore the rows added here.
        /// </summary>
        public void FillPopulationPercent(DataGridView ThisGrid, SortableBindingList<clsPopulationPercent> CurrentPopulationPercents)
        {
            if (AddingNewFloorPopRow)
            {
                return;
            }
            PopulationPercentsFilling = true;
            int SelectedRow = 0;
            int SelectedColumn = 0;
            // Only the first selected cell is remembered, as a row and column index in the grid
            // being rebuilt.
            if (ThisGrid.SelectedCells.Count > 0)
            {
                SelectedRow = ThisGrid.SelectedCells[0].RowIndex;
                SelectedColumn = ThisGrid.SelectedCells[0].ColumnIndex;
            }
            
            ThisGrid.Rows.Clear();
            var TotalPercent = 0d;

            foreach (var item in CurrentPopulationPercents)
            {
                // Items without a model are neither shown nor counted in the total.
                if (item.PopulationModel != null)
                {
                    TotalPercent += item.Percent;
                    var rowindex = ThisGrid.Rows.Add(item.PopulationModel.Name, item.Percent.ToString());
                    // The row's Tag holds the item's ID; every edit handler uses it to find the
                    // list item behind a row.
                    ThisGrid.Rows[rowindex].Tag = item.ID;
                }
            }
          
            // Percents are fractions of 1.0. The remainder goes to a synthetic "Unoccupied" row at
            // the top with no Tag. Example: Office 0.5 and Retail 0.25 total 0.75, so "Unoccupied
            // 0.25" is inserted first. A total of exactly 1.0 adds no row.
            if (TotalPercent < 1.0)
            {
                ThisGrid.Rows.Insert(0, "Unoccupied", 1.0 - TotalPercent);
            }

            // An over-allocated total, such as 0.75 plus 0.5, turns every percent cell red instead
            // of adding a row.
            if (TotalPercent > 1.0)
            {
                for (int i = 0; i < ThisGrid.Rows.Count; i++)
                {
                    ThisGrid.Rows[i].Cells[1].Style.ForeColor = Color.Red;
                }
            }

            
            // Storing the list on the grid is how the handlers, which only get the grid as sender,
            // find the list they edit.
            ThisGrid.Tag = CurrentPopulationPercents;
            if (ThisGrid.Rows.Count > SelectedRow)
            {
                ThisGrid[SelectedColumn, SelectedRow].Selected = true;
                // Calls the row-enter handler directly because the rebuild does not go through a
                // user row change, so the population panel would otherwise go stale.
                dgvPopulationPercents_RowEnter(ThisGrid, new DataGridViewCellEventArgs(SelectedColumn, SelectedRow));
            }



            PopulationPercentsFilling = false;
        }

        private void dgvPopulationPercents_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Skips changes made by FillPopulationPercent itself, which would otherwise
                // recurse into refills.
                if (PopulationPercentsFilling)
                {
                    return;
                }
                var grid = (DataGridView)sender;
                var CurrentPopulationPercents = (SortableBindingList<clsPopulationPercent>)grid.Tag;
                if (CurrentPopulationPercents == null)
                {
                    return;
                }

                if (e.RowIndex < 0)
                {
                    return;
                }
                double TempPercent;

                clsPopulationPercent ThisPopulationPercent = null;
                // Rows without a Tag, such as the synthetic "Unoccupied" row, leave
                // ThisPopulationPercent null.
                if (grid.Rows[e.RowIndex].Tag != null)
                {
                    Guid rowID = (Guid)grid.Rows[e.RowIndex].Tag;
                    foreach (clsPopulationPercent popPercent in CurrentPopulationPercents)
                    {
                        if (popPercent.ID == rowID)
                        {
                            ThisPopulationPercent = popPercent;
                            break;
                        }
                    }
                }

                if (e.ColumnIndex == 0)
                {

                    if (grid[e.ColumnIndex, e.RowIndex].Value == null ||
                        grid[e.ColumnIndex, e.RowIndex].Value.ToString() == "")
                    {
                        return;
                    }
                    var PopModelName = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                    // Choosing "Unoccupied" on a real item removes it, so its share returns to the
                    // computed remainder row after the refill.
                    if (PopModelName == "Unoccupied" && ThisPopulationPercent!=null)
                    {
                        CurrentPopulationPercents.Remove(ThisPopulationPercent);
                        PopulationForm.ClearAllInfo();
                        FillPopulationPercent(grid, CurrentPopulationPercents);
                        return;

                    }
                    var PopModel = clsPopulationModel.GetDefaultModel(PopModelName);
                    if (PopModel == null)
                    {
                        MessageBox.Show("Internal error, that population was not found");
                        Mainlog.Error("Population model " + PopModelName + " was not found");
                        PopulationForm.ClearAllInfo();
                        FillPopulationPercent(grid, CurrentPopulationPercents);
                        return;
                    }

                    // A row with no item becomes a new item with the row's current percent, or 0
                    // if that does not parse. Example: changing the synthetic "Unoccupied 0.25"
                    // row to Retail adds a Retail item at 0.25, bringing the total to 1.0, so no
                    // "Unoccupied" row remains.
                    if (ThisPopulationPercent == null)
                    {
                        ThisPopulationPercent = new clsPopulationPercent();
                        CurrentPopulationPercents.Add(ThisPopulationPercent);
                        Double.TryParse(grid[1, e.RowIndex].Value.ToString(), out TempPercent);
                        ThisPopulationPercent.Percent = TempPercent;
                        grid.Rows[e.RowIndex].Tag = ThisPopulationPercent.ID;
                    }
                    // The item gets a clone of the default model, so later edits to it leave the
                    // shared default untouched.
                    ThisPopulationPercent.PopulationModel = PopModel.Clone();

                    ShowPopulationModel(ThisPopulationPercent.PopulationModel);
                    FillPopulationPercent(grid, CurrentPopulationPercents);
                }
                else if (e.ColumnIndex == 1)
                {
                    // Unparsable text becomes 0. On rows with no item nothing is stored, and the
                    // refill recomputes the row, which discards the typed value.
                    Double.TryParse(grid[e.ColumnIndex, e.RowIndex].Value.ToString(), out TempPercent);
                    if (ThisPopulationPercent != null)
                    {
                        try
                        {
                            ThisPopulationPercent.Percent = TempPercent;
                        }
                        catch(ArgumentException aex)
                        {
                            Mainlog.Error("dgvPopulationPercents_CellValueChanged/CurrentPopulationPercents1 failed", aex);
                            MessageBox.Show(aex.Message);
                            // Writing the stored value back into the cell raises this handler
                            // again with that value.
                            grid[e.ColumnIndex, e.RowIndex].Value = ThisPopulationPercent.Percent;
                        }
                        catch(Exception ex)
                        {
                            Mainlog.Error("dgvPopulationPercents_CellValueChanged/CurrentPopulationPercents2 failed", ex);
                            MessageBox.Show("Error: " + ex.Message);
                        }
                    }
                    FillPopulationPercent(grid, CurrentPopulationPercents);
                }

            }
            catch(Exception ex)
            {
                Mainlog.Error("dgvPopulationPercents_CellValueChanged failed",ex);
                throw;
            }
            
        }
       
        /// <summary>
        /// When the user starts typing in the new-row line, WinForms adds a fresh blank row below
        /// it, so e.Row is that blank row and the row being edited is at index - 1. With index 0
        /// there is no row above to register.
        /// </summary>
        private void dgvPopulationPercents_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                var grid = (DataGridView)sender;
                var CurrentPopulationPercents = (SortableBindingList<clsPopulationPercent>)grid.Tag;
                if (CurrentPopulationPercents == null)
                {
                    return;
                }
                var NewPopulationPercent = new clsPopulationPercent();
                var NewRowIndex = e.Row.Index;

                if (e.Row.Index < 1)
                {
                    //first row do nothing
                    return;
                }

                NewRowIndex = e.Row.Index;
                var temprow = NewRowIndex - 1;

                // The flag makes FillPopulationPercent skip any refill while the item is added, so
                // the row being edited survives.
                AddingNewFloorPopRow = true;
                CurrentPopulationPercents.Add(NewPopulationPercent);
                AddingNewFloorPopRow = false;
                var addedrow = grid.Rows[temprow];
                // Tagging the row now lets dgvPopulationPercents_CellValueChanged find this item
                // instead of creating a second one.
                addedrow.Tag = NewPopulationPercent.ID;
            }
            catch(Exception ex)
            {
                Mainlog.Error("dgvPopulationPercents_UserAddedRow failed", ex);
                throw;
            }
        }

        private void dgvPopulationPercents_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
        }

        /// <summary>
        /// Removes the first list item whose ID matches the deleted row. An untagged "Unoccupied"
        /// row removes nothing but reappears on the refill, which also recomputes the remainder and
        /// the red highlighting.
        /// </summary>
        private void dgvPopulationPercents_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.Tag == null) { return; }
                var RowID = (Guid)e.Row.Tag;
                var CurrentPopulationPercents = (SortableBindingList<clsPopulationPercent>)((DataGridView)sender).Tag;
                if (CurrentPopulationPercents == null) { return; }
                for (int i = 0; i < CurrentPopulationPercents.Count(); i++)
                {
                    clsPopulationPercent popPercent = CurrentPopulationPercents[i];
                    if (popPercent.ID == RowID)
                    {
                        CurrentPopulationPercents.RemoveAt(i);
                        break;
                    }
                }
                FillPopulationPercent((DataGridView)sender, CurrentPopulationPercents);
            }
            catch(Exception ex)
            {
                Mainlog.Error("dgvPopulationPercents_UserDeletedRow failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Shows the entered row's model in PopulationForm. The panel is cleared when there is no
        /// list, the first cell is empty, the row has no Tag, or no item matches.
        /// FillPopulationPercent also calls this directly after a rebuild.
        /// </summary>
        private void dgvPopulationPercents_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var grid = (DataGridView)sender;
                var CurrentPopulationPercents = (SortableBindingList<clsPopulationPercent>)grid.Tag;
                if (CurrentPopulationPercents == null)
                {
                    PopulationForm.ClearAllInfo();
                    return;
                }

                if (grid[0, e.RowIndex].Value == null)
                {
                    PopulationForm.ClearAllInfo();
                    return;
                }
                clsPopulationPercent ThisPopulationPercent = null;
                if (grid.Rows[e.RowIndex].Tag != null)
                {
                    Guid rowID = (Guid)grid.Rows[e.RowIndex].Tag;
                    foreach (clsPopulationPercent popPercent in CurrentPopulationPercents)
                    {
                        if (popPercent.ID == rowID)
                        {
                            ThisPopulationPercent = popPercent;
                            break;
                        }
                    }

                }
                if (ThisPopulationPercent != null)
                {
                    ShowPopulationModel(ThisPopulationPercent.PopulationModel);
                }
                else
                {
                    PopulationForm.ClearAllInfo();
                }

             
            }
            catch(Exception ex)
            {
                PopulationForm.ClearAllInfo();
                Mainlog.Error("dgvPopulationPercents_RowEnter failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Applies the building's default percents to every floor through
        /// ReadParentPopulationDefaults. ResetCurrentItem refreshes controls bound to the current
        /// floor, and the floor grid is refilled explicitly because it is not bound.
        /// </summary>
        private void btnApplyPopulationDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                var building = (clsBuilding)bsClsBuilding.Current;
                foreach (var floor in building.Floors)
                {
                    floor.ReadParentPopulationDefaults(building.DefaultPopulationPercents);
                }
                bsFloorsPopulationPercents.ResetCurrentItem();
                FillFloorPopulationPercents();
            }
            catch(Exception ex)
            {
                Mainlog.Error("btnApplyPopulationDefaults_Click failed", ex);
                throw;
            }
            
        }
        #endregion 

        #region Population Control

        private void ShowPopulationModel(clsPopulationModel PopModel)
        {
            PopulationForm.ShowPopulationModel(PopModel);
        }

        #endregion

        #region Egress Path Grids
      
        /// <summary>
        /// Only logs, with the grid name to tell the two population grids apart. The handler's
        /// presence suppresses the grid's default error dialog.
        /// </summary>
        private void dgvPopulationPercents_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Mainlog.Error("dgvPopulationPercents_DataError  Grid: " + ((DataGridView)sender).Name + "  Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);
        }

        #endregion
    }

}
