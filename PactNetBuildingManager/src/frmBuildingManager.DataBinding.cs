/*
 * Keeps the building manager form in step with its binding sources: when the selected run set,
 * run, floor, collapse mode or performance-group floor changes, the handlers refresh radio
 * buttons, grids, labels and warnings through the form's Fill methods. Each handler logs a failure
 * to Mainlog and rethrows it, so the error still reaches the caller. The performance-group floor
 * handlers keep the OccupancyListChanged subscription on the selected floor only, so edits to that
 * floor's occupancy list refresh its performance groups. The rest draws the tab headers, imports
 * performance groups chosen in a dialog, and unhooks the chart and unit-system events before
 * asking whether the project may close.
 */
#region Using Directives

using Nevron.Chart;
using System;
using System.Drawing;
using System.Windows.Forms;

using SSU = DalvoVel;
using PACT = PactNet;

using PactNet.BuildingProject;
using PactNet.Shared;
using PactNet.Fragilities;

using Nevron.Chart.WinForm;
using DalvoVel;
#endregion

namespace PactNet.BuildingManager
{
    public partial class frmBuildingManager : Form
    {
        #region  DataBinding stuff

        private void bsClsRuns_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                var CurrentRuns = (clsRuns)bsClsRuns.Current;

                if (CurrentRuns != null)
                {
                    // Any run type other than NonLinear selects the simplified radio button.
                    if (CurrentRuns.RunType == clsEDPInput.RunTypes.NonLinear)
                        rdoAnalysisNonLinear.Checked = true;
                    else
                        rdoAnalysisSimplified.Checked = true;
                        // This line runs for both run types and rebinds bsClsRun to the runs of
                        // the selected set.
                        bsClsRun.DataSource = CurrentRuns.AllRuns;
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsRuns_CurrentChanged failed", ex);
                throw;
            }
        }

        private void bsClsRun_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                // Need to update simp/non-linear radio buttons here.
                UpdateAnalysisControls();
                if (((BindingSource)sender).Current != null)
                {
                    // The exact type must match, so a subclass of clsRun does not refill the
                    // grids.
                    if (((BindingSource)sender).Current.GetType() == typeof(clsRun))
                    {
                        FillAnalysisGrid();
                        FillResidualDriftNonLinear();
                    }
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsRun_CurrentChanged failed", ex);
                throw;
            }
        }
        private void bsBuildingSpecFloorDefaults_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                clsBuildingFloor floor = (clsBuildingFloor)bsBuildingSpecFloorDefaults.Current;
               
                FillDefaultFloorLabels();
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsBuildingSpecFloorDefaults_CurrentChanged failed", ex);
                throw;
            }
        }


        private void bsFloorsDefaults_CurrentItemChanged(object sender, EventArgs e)
        {
        }

        private void bsClsCollapseModes_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                var P = (clsCollapseModes)bsClsCollapseModes.Current;
                FillCollapseDGVs(P);
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsCollapseModes_CurrentItemChanged failed", ex);

                throw;
            }
        }

        private void bsFloorsPGs_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                FillPerfGroups();
                clsBuildingFloor floor = (clsBuildingFloor)bsFloorsPGs.Current;
                if (floor != null)
                {
                    tslPGFloorName.Text = "(" + floor.FloorName + ")";
                }

                // This needs a current building. With none, reading Floors throws, and the error
                // is logged and rethrown.
                foreach (var flr in ((clsBuilding)bsClsBuilding.Current).Floors)
                {
                    flr.OccupancyListChanged -= CurrentFloor_OccupancyListChanged;
                }
                if (floor != null)
                {
                    // Removing the handler before adding it keeps the subscription single, even
                    // when this floor is not in the building's Floors list.
                    floor.OccupancyListChanged -= CurrentFloor_OccupancyListChanged;
                    floor.OccupancyListChanged += CurrentFloor_OccupancyListChanged;
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsFloorsPGs_CurrentChanged failed", ex);

                throw;
            }
        }
        
        private void bsFloorsPGs_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                var floor = (clsBuildingFloor)bsFloorsPGs.Current;
                if (floor != null)
                {
                    tslPGFloorName.Text = "(" + floor.FloorName + ")";
                }

                // This code is pretty hideous, but the message doesn't get passed in from the underlying classes that we need this info so we have to do it here.
                string FragilityIDs = "";
                if (floor != null)
                {
                    // Collects the IDs of incomplete fragility curves across all directions of the
                    // floor. A curve used in two directions is listed twice.
                    foreach (clsBuildingDirection dir in floor.AllDirections)
                    {
                        var TmpFragilities = dir.GetFragilitiesUsed(null);
                        foreach (clsFragilityCurve F in TmpFragilities)
                        {
                            if (F.Incomplete)
                            {
                                FragilityIDs = FragilityIDs + F.ID + ", ";
                            }
                        }
                    }
                }

                // An empty string means no incomplete curve was found. For example, with
                // incomplete curves B1 and C2 the loop builds "B1, C2, ", and the call below is
                // given 2, the length of the trailing ", ".
                if (FragilityIDs != "")
                {
                    this.lblPGWarning1.Visible = true;
                    this.lblPGWarning2.Visible = true;
                    FragilityIDs = FragilityIDs.RemoveLastChars(2);
                    this.lblPGWarning2.Text = FragilityIDs;
                }
                else
                {
                    this.lblPGWarning1.Visible = false;
                    this.lblPGWarning2.Visible = false;
                }

                // The performance groups are refilled on every item change, after the warning
                // labels are updated.
                FillPerfGroups();
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsFloorsPGs_CurrentItemChanged failed", ex);

                throw;
            }
        }

        /// <summary>
        /// Only the floor selected in bsFloorsPGs is subscribed, so this refreshes the groups shown
        /// for that floor.
        /// </summary>
        void CurrentFloor_OccupancyListChanged(object sender, EventArgs e)
        {
            try
            { 
                FillPerfGroups();
             }
            catch (Exception ex)
            {
                Mainlog.Error("CurrentFloor_OccupancyListChanged failed", ex);

                throw;
            }
        }

        private void bsClsProject_DataError(object sender, BindingManagerDataErrorEventArgs e)
        {
            // Data errors are only logged, not rethrown, so binding goes on.
            Mainlog.Error("bsClsProject_DataError", e.Exception);
        }

        private void bsClsProject_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // Only bindings that ended in an exception are logged. Errors from validation or other
            // states are ignored here.
            if (e.BindingCompleteState == BindingCompleteState.Exception)
                Mainlog.Error(e.ErrorText, e.Exception);
        }

        #endregion

        #region Mainform stuff
        /// <summary>
        /// Draws each tab header as the page's text, in the page's ForeColor and the tab control's
        /// font.
        /// </summary>
        public void tabMain_DrawItem(Object Sender, DrawItemEventArgs e)
        {

            try
            {
                Graphics g = e.Graphics;
                Brush TextBrush = new SolidBrush(tabMain.TabPages[e.Index].ForeColor);
                RectangleF TabTextArea = tabMain.GetTabRect(e.Index);
                string TabText = tabMain.TabPages[e.Index].Text;
                Font TabFont = tabMain.Font;
                // Shrinks the tab rectangle by one pixel on each side so the text does not touch
                // the tab border.
                TabTextArea.Inflate(-1, -1);
                g.DrawString(TabText, TabFont, TextBrush, TabTextArea);
            }
            catch (Exception ex)
            {
                Mainlog.Error("tabMain_DrawItem error", ex);

                throw;
            }

        }

        #endregion
        private void frmBuildingManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Errors during this cleanup are swallowed so that the close prompt below still
                // runs.
                NevronRoutines.RemoveCommandBar(chrtHazardCurve);
                clsUserOptions.MeasureSystemChanged -= MeasureSystemChanged;

            }
            catch (Exception)
            {
            }
            if (!IsOKToCloseProject())
            {
                // If IsOKToCloseProject returns false, the form stays open.
                e.Cancel = true;
            }
        }

        private void btnImportFromClipboard_Click(object sender, EventArgs e)
        {
            if (bsClsBuilding.Current != null)
            {
                clsBuildingFloor floor = (clsBuildingFloor)bsFloorsPGs.Current;
                if (floor != null)
                {
                    // The dialog opens on the current floor and the current performance direction.
                    // It is modal, so NewPGs is read only after the dialog closes.
                    frmBuildingImportPGs f = new frmBuildingImportPGs(CurrentProject, floor.FloorNum, GetCurrentPerfDirection());

                    f.ShowDialog();

                    if (f.NewPGs.Count > 0)
                    {
                        try
                        {

                            // FloorNum and DirNum are one-based. For example, FloorNum 3 and
                            // DirNum 1 add the group to GetFloor(2).GetDirection(0).
                            foreach (ImportedPGInfo PGInfo in f.NewPGs)
                            {
                                ((clsBuilding)this.bsClsBuilding.Current).GetFloor(PGInfo.FloorNum - 1).GetDirection(PGInfo.DirNum - 1).PerformanceGroups.Add(PGInfo.PG);
                            }
                        }
                        catch (Exception L)
                        {
                            // A failure stops the loop, but any groups added before it stay in the
                            // building.
                            MessageBox.Show("Error creating PGs, aborting:" + L.Message);
                        }
                        FillPerfGroups();
                    }
                }
            }
        }

        private void PercentLossThresholdTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
