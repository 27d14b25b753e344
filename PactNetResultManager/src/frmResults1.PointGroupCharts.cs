/*
 * Links the result form's main distribution charts to their point-group charts: a cursor point on
 * each main chart picks an amount and its cumulative probability, and that amount drives the
 * point-group bar chart drawn beside it. Mouse clicks on the carbon and energy charts, Return in
 * the amount or percent text boxes, and each main-chart redraw all go through SetCursorPoint.
 * SetCursorPoint clamps the point, fills the two text boxes, moves the stored draw point and
 * redraws the point-group chart. SetCursorPoint reads the Current*View fields, so the Draw*Main
 * methods must set a view before they place the cursor. The menu and radio handlers change user
 * options and then rebuild every chart through DrawMainCharts, which uses the analysis run picked
 * in the combo box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using log4net;
using System.Linq;
using PactNet.Results;
using PactNet.Shared;

namespace PactNet.ResultManager
{
    public partial class frmResults1
    {
        #region SelectPoints

        #region CarbonPoints

        /// <summary>
        /// Converts the click's pixel position into chart scale values and moves the carbon cursor
        /// to the clicked X. Passing false leaves the axis cursor line where it is, and Y 0 is
        /// ignored because a nonzero X is given.
        /// </summary>
        protected void CarbonGraphClicked(object sender, MouseEventArgs e)
        {
            try {
                NChartControl c = chrtEnviroCarbonMain;
                NCartesianChart chart = (NCartesianChart)c.Charts[0];
                NVector3DF v = NevronRoutines.ClientToScalePoint2D(c, chart, (double)e.X, (double)e.Y);

                SetCursorPoint(v.X, 0, Globals.ResultViewTypes.Carbon, false);
            } catch (Exception ex) {
                Mainlog.Error("CarbonGraphClicked", ex);
            }
        }

        #endregion

        #region EnergyPoints

        /// <summary>
        /// Same path as CarbonGraphClicked, but for the energy main chart and its point-group
        /// chart.
        /// </summary>
        protected void EnergyGraphClicked(object sender, MouseEventArgs e)
        {
            try {
                NChartControl c = chrtEnviroEnergyMain;
                NCartesianChart chart = (NCartesianChart)c.Charts[0];
                NVector3DF v = NevronRoutines.ClientToScalePoint2D(c, chart, (double)e.X, (double)e.Y);

                SetCursorPoint(v.X, 0, Globals.ResultViewTypes.Energy, false);
            } catch (Exception ex) {
                Mainlog.Error("EnergyGraphClicked", ex);
            }
        }

        #endregion

        /// <summary>
        /// This will move the point on the main chart of the given view type, and redraw its point group chart. If no X value is passed
        /// it will be taken from the Y value
        /// </summary>
        public void SetCursorPoint(double XValue, double YValue, PactNet.Shared.Globals.ResultViewTypes ViewType,
                                   bool ChangeGraphCursorLine)
        {
            NChartControl ChartControl;
            NChartControl PGControl;
            clsResultAnalysisView ResultView;
            VectorWrapper DrawPoint;
            TextBox PointX = null;
            TextBox PointY = null;

            // Handles pending window messages before the charts and text boxes are changed.
            System.Windows.Forms.Application.DoEvents();

            double UseMaxY;
            double UseMinX;
            double UseMinY;
            double UseMaxX;
            NCartesianChart chart;
            double newPercent;

            // Picks the six controls and fields for the requested view; all later steps work only
            // on these locals. An unlisted view type throws here, before any state changes.
            switch (ViewType) {
                case Globals.ResultViewTypes.Cost:
                    ChartControl = chrtCostMain;
                    ResultView = CurrentCostView;
                    DrawPoint = CurrentCostDrawPoint;
                    PGControl = chrtCostPGs;
                    PointX = txtCostPointAmount;
                    PointY = txtCostPercent;
                    break;
                case Globals.ResultViewTypes.Time:
                    ChartControl = chrtTimeMain;
                    ResultView = CurrentTimeView;
                    DrawPoint = CurrentTimeDrawPoint;
                    PGControl = chrtTimePGs;
                    PointX = txtDowntimePointAmount;
                    PointY = txtDowntimePointPercent;
                    break;
                case Globals.ResultViewTypes.Injuries:
                    ChartControl = chrtInjuryMain;
                    ResultView = CurrentInjuryView;
                    DrawPoint = CurrentInjuryDrawPoint;
                    PGControl = chrtInjuryPGs;
                    PointX = txtInjuriesPointAmount;
                    PointY = txtInjuriesPointPercent;
                    break;
                case Globals.ResultViewTypes.Deaths:
                    ChartControl = chrtDeathMain;
                    ResultView = CurrentDeathView;
                    DrawPoint = CurrentDeathDrawPoint;
                    PGControl = chrtDeathPGs;
                    PointX = txtDeathPointAmount;
                    PointY = txtDeathPointPercent;
                    break;
                case Globals.ResultViewTypes.Carbon:
                    ChartControl = chrtEnviroCarbonMain;
                    ResultView = CurrentCarbonView;
                    DrawPoint = CurrentCarbonDrawPoint;
                    PGControl = chrtEnviroCarbonPGs;
                    PointX = txtCarbonPointAmount;
                    PointY = txtCarbonPointPercent;
                    break;
                case Globals.ResultViewTypes.Energy:
                    ChartControl = chrtEnviroEnergyMain;
                    ResultView = CurrentEnergyView;
                    DrawPoint = CurrentEnergyDrawPoint;
                    PGControl = chrtEnviroEnergyPGs;
                    PointX = txtEnergyPointAmount;
                    PointY = txtEnergyPointPercent;
                    break;
                default:
                    throw new ApplicationException("Result Curve Type type not found " + ViewType);
            }

            UseMaxX = 0;
            UseMaxY = 0;
            UseMinX = 0;
            UseMinY = 0;

            chart = (NCartesianChart)ChartControl.Charts[0];
            UseMinX = 0;
            // X may range from 0 to the view's largest value, and Y is a cumulative probability in
            // the range 0 to 1.
            UseMaxX = ResultView.GetMaxValue();
            UseMinY = 0;
            UseMaxY = 1;

            newPercent = 0;

            //see if we need to correct the input point
            if (YValue > UseMaxY) {
                YValue = 1;
            } else if (YValue < UseMinY) {
                YValue = 0;
            }

            // An X of exactly 0 means the caller passed a probability, so X becomes the curve
            // amount at that probability. Amount handlers pass Y 0, so a typed amount of 0 is
            // recomputed as the amount at probability 0.
            if (XValue == 0) {
                //interpolate using the Y value
                if (clsUserOptions.UseLognormalCurves) {
                    XValue = ResultView.GetFittedCurve(200, false, 1.2).GetCurveAmountValue(YValue);
                } else {
                    XValue = ResultView.GetHistogram(400, false, 1).ReturnPercentages().ReturnCumulative().GetCurveAmountValue(YValue);
                }
            }

            // Clamps X into the chart's value range, so an amount typed past the largest result
            // sits at the maximum.
            if (XValue > UseMaxX) {
                XValue = (float)UseMaxX;
            } else if (XValue < UseMinX) {
                XValue = (float)UseMinX;
            }

            //show the proper value
            if (clsUserOptions.UseLognormalCurves) {
                newPercent = (ResultView.GetFittedCurve(200, false, 1.2).GetCurvePercent(XValue));
            } else {
                newPercent = (ResultView.GetHistogram(400, false, 1).ReturnPercentages().ReturnCumulative().GetCurvePercent(XValue));
            }
            
            if (PointX != null) {
                PointX.Text = XValue.ToString();
            }
            if (PointY != null) {
                PointY.Text = newPercent.ToString();
            }

            //move the axis cursor
            if (ChangeGraphCursorLine) {
                ConfigureAxisCursors(chart, XValue);
            }

            //move the drawing point
            DrawPoint.InnerData.X = (float)XValue;
            DrawPoint.InnerData.Y = (float)newPercent;
            DrawPoint.InnerData.Z = 0;

            //show the new point group chart
            try {
                // A failure in the point-group chart is logged and shown in the progress area, not
                // thrown. The main chart below is still refreshed, so the moved point still shows.
                DrawPGBarsNew(PGControl, ViewType, GetSelectedAnalysis(), XValue); //this will also refresh all charts
            } catch (Exception ex) {
                Mainlog.Error("Error Drawing Chart", ex);
                ShowProgress("Error Drawing Chart");
            }
            ChartControl.Refresh();
        }

        /// <summary>
        /// Combo box items are 1-based run numbers stored as text, and this returns the 0-based run
        /// index: item "3" gives 2. With no selection or non-numeric text it throws, and
        /// DrawMainCharts catches that.
        /// </summary>
        public int GetSelectedAnalysis()
        {
            return int.Parse(cboAnalysis.SelectedItem.ToString()) - 1;
        }

        #endregion

        #region Point Group Charts

        #region Cost Point Group Charts

        /// <summary>
        /// Handles only the Return key. Text that is not a number is replaced by the current
        /// point's amount and nothing is redrawn; a valid amount moves both the point and the axis
        /// cursor line.
        /// </summary>
        private void txtCostPointAmount_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(txtCostPointAmount.Text, out Val)) {
                        txtCostPointAmount.Text = CurrentCostDrawPoint.InnerData.X.ToString();
                        return;
                    }
                    SetCursorPoint(Val, 0, Globals.ResultViewTypes.Cost, true);
                }
            } catch (Exception ex) {
                // Unlike the other views' handlers, the cost handlers log the error and then throw
                // it again to the caller.
                Mainlog.Error("Cost error", ex);
                throw;
            }
        }

        /// <summary>
        /// The percent box sends X 0, so SetCursorPoint finds the amount from the typed
        /// probability. Text that is not a number is replaced by the stored Y of the draw point.
        /// </summary>
        private void txtCostPercent_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(txtCostPercent.Text, out Val)) {
                        txtCostPercent.Text = CurrentCostDrawPoint.InnerData.Y.ToString();
                        return;
                    }
                    SetCursorPoint(0, Val, Globals.ResultViewTypes.Cost, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtCostPercent_KeyDown error", ex);
                throw;
            }
        }

        #endregion

        #region Injury Point Group Charts

        /// <summary>
        /// The text box is taken from sender rather than from a named field, so this handler uses
        /// whatever TextBox raised the event. Errors are logged and not thrown again.
        /// </summary>
        private void txtInjuriesPointAmount_KeyDown(object sender, KeyEventArgs e)
        {
            var ctrl = ((TextBox)(sender));
            try {
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentInjuryDrawPoint.InnerData.X.ToString();
                        return;
                    }
                    SetCursorPoint(Val, 0, Globals.ResultViewTypes.Injuries, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtInjuriesPointAmount_KeyDown", ex);
            }
        }

        /// <summary>
        /// Probability entry for injuries; the X 0 argument makes SetCursorPoint find the amount
        /// from this value.
        /// </summary>
        private void txtInjuriesPointPercent_KeyDown(object sender, KeyEventArgs e)
        {
            var ctrl = ((TextBox)(sender));
            try {
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentInjuryDrawPoint.InnerData.Y.ToString();
                        return;
                    }
                    SetCursorPoint(0, Val, Globals.ResultViewTypes.Injuries, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtInjuriesPointPercent_KeyDown", ex);
            }
        }

        #endregion

        #region Death Point Group Charts

        /// <summary>
        /// Deaths amount entry; works the same way as the injuries handler, with the cast done
        /// inside the try so a bad sender is also logged.
        /// </summary>
        private void txtDeathPointAmount_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentDeathDrawPoint.InnerData.X.ToString();
                        return;
                    }
                    SetCursorPoint(Val, 0, Globals.ResultViewTypes.Deaths, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtDeathPointAmount_KeyDown error", ex);
            }
        }

        /// <summary>
        /// Deaths probability entry; the X 0 argument makes the amount come from the typed
        /// probability.
        /// </summary>
        private void txtDeathPointPercent_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentDeathDrawPoint.InnerData.Y.ToString();
                        return;
                    }
                    SetCursorPoint(0, Val, Globals.ResultViewTypes.Deaths, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtDeathPointPercent_KeyDown Error", ex);
            }
        }

        #endregion

        #region Carbon Point Group Charts

        /// <summary>
        /// Carbon amount entry; unlike a mouse click on the carbon chart, this also moves the axis
        /// cursor line.
        /// </summary>
        private void txtCarbonPointAmount_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentCarbonDrawPoint.InnerData.X.ToString();
                        return;
                    }
                    SetCursorPoint(Val, 0, Globals.ResultViewTypes.Carbon, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtCarbonPointAmount_KeyDown error", ex);
            }
        }

        /// <summary>
        /// Carbon probability entry; passes X 0 so the amount is found on the chosen curve.
        /// </summary>
        private void txtCarbonPointPercent_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentCarbonDrawPoint.InnerData.Y.ToString();
                        return;
                    }
                    SetCursorPoint(0, Val, Globals.ResultViewTypes.Carbon, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtCarbonPointPercent_KeyDown Error", ex);
            }
        }

        #endregion

        #region Energy Point GRoup Charts

        /// <summary>
        /// Energy amount entry; works the same way as the carbon handler.
        /// </summary>
        private void txtEnergyPointAmount_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentEnergyDrawPoint.InnerData.X.ToString();
                        return;
                    }
                    SetCursorPoint(Val, 0, Globals.ResultViewTypes.Energy, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtEnergyPointAmount_KeyDown error", ex);
            }
        }

        /// <summary>
        /// Energy probability entry; passes X 0 so the amount is found on the chosen curve.
        /// </summary>
        private void txtEnergyPointPercent_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentEnergyDrawPoint.InnerData.Y.ToString();
                        return;
                    }
                    SetCursorPoint(0, Val, Globals.ResultViewTypes.Energy, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtEnergyPointPercent_KeyDown Error", ex);
            }
        }

        #endregion

        #region Downtime Point Group Charts

        /// <summary>
        /// Downtime boxes drive the Time view, whose draw point is CurrentTimeDrawPoint.
        /// </summary>
        private void txtDowntimePointAmount_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentTimeDrawPoint.InnerData.X.ToString();
                        return;
                    }
                    SetCursorPoint(Val, 0, Globals.ResultViewTypes.Time, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtDowntimePointAmount_KeyDown Error", ex);
            }
        }

        /// <summary>
        /// Downtime probability entry; passes X 0 so the amount is found on the chosen curve.
        /// </summary>
        private void txtDowntimePointPercent_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                TextBox ctrl = ((TextBox)(sender));
                if (e.KeyCode == Keys.Return) {
                    double Val;
                    if (!double.TryParse(ctrl.Text, out Val)) {
                        ctrl.Text = CurrentTimeDrawPoint.InnerData.Y.ToString();
                        return;
                    }
                    SetCursorPoint(0, Val, Globals.ResultViewTypes.Time, true);
                }
            } catch (Exception ex) {
                Mainlog.Error("txtDowntimePointPercent_KeyDown error", ex);
            }
        }

        #endregion

        #region Context Menu Stuff

        /// <summary>
        /// Builds tab-separated rows with CRLF line ends from the chart held in
        /// CurrentlySelectedChart and puts them on the clipboard as text. Each row is a series name
        /// followed by its values.
        /// </summary>
        private void mnuitemCopyToClip_Click(object sender, EventArgs e)
        {
            string clipString = "";

            NChart chart = CurrentlySelectedChart.Charts[0];

        // Only the time point-group chart gets a header row of its ordinal X-axis labels, and that
        // row starts with an empty cell so the labels line up over the value columns.
        if (CurrentlySelectedChart.Name == chrtTimePGs.Name) {
            NOrdinalScaleConfigurator xaxis = (NOrdinalScaleConfigurator)chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator;
            // Turning off automatic labels on the live axis is a lasting change to that chart, not
            // just a read.
            xaxis.AutoLabels = false;

            //get the labels
            clipString += "\t";
            for (var iLabel = 0; iLabel < xaxis.Labels.Count; iLabel++) {
                clipString += xaxis.Labels[iLabel] + "\t";
            }

            clipString += "\r\n";

            //now get the values
            foreach (NSeries s in chart.Series) {
                // The float-bar series is written under the row name "Lead Time" instead of its
                // series name.
                if (s.Name == "Floatbar series") {
                    clipString += "Lead Time" + "\t";
                } else {
                    // Line breaks and tabs in series names become spaces, so a name cannot split a
                    // row or shift the columns.
                    clipString += s.Name.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ") + "\t";
                }
                var ds = s.Values;
                for (var iPoint = 0; iPoint < ds.Count; iPoint++) {
                    clipString += ds[iPoint] + "\t";
                }
                clipString += "\r\n";
            }

        } else {
            // Every other chart is copied as series rows only, with no header row.
            foreach (NSeries s in chart.Series) {
                var ds = s.Values;
                clipString += s.Name.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ") + "\t";
                for (var iPoint = 0; iPoint < ds.Count; iPoint++) {
                clipString += ds[iPoint] + "\t";
                }
                clipString += "\r\n";
            }
        }

            Clipboard.SetData(DataFormats.StringFormat, clipString);
        }

        /// <summary>
        /// CheckedChanged fires both on the button that is cleared and on the one that is set. The
        /// Checked test means that changing the scale option redraws the charts only once.
        /// </summary>
        private void rdoLinear_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoLinear.Checked) {
                DrawMainCharts();
            }
        }

        private void rdoLinearBreaks_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoLinearBreaks.Checked) {
                DrawMainCharts();
            }
        }

        /// <summary>
        /// Checks the menu item for the saved grouping level. Levels 1 to 4 map to their own items,
        /// and any other value, including 5 or 0, checks the level-6 item.
        /// </summary>
        private void SetFragilityGroupingLevelMenu()
        {
            int level = clsUserOptions.FragilityGroupingLevel;
            if (level == 1) {
                mnuGroupingLevel1.Checked = true;
            } else if (level == 2) {
                mnuGroupingLevel2.Checked = true;
            } else if (level == 3) {
                mnuGroupingLevel3.Checked = true;
            } else if (level == 4) {
                mnuGroupingLevel4.Checked = true;
            } else {
                mnuGroupingLevel6.Checked = true;
            }
        }

        /// <summary>
        /// Reads the items in order 1, 2, 3, 4, and the first checked one wins; if none is checked
        /// the level becomes 6. The level is saved to the user options before the redraw, because
        /// the drawing code reads it from there.
        /// </summary>
        private void mnuGroupingLevel_Click(object sender, EventArgs e)
        {
            int level;
            if (mnuGroupingLevel1.Checked) {
                level = 1;
            } else if (mnuGroupingLevel2.Checked) {
                level = 2;
            } else if (mnuGroupingLevel3.Checked) {
                level = 3;
            } else if (mnuGroupingLevel4.Checked) {
                level = 4;
            } else {
                level = 6;
            }
            clsUserOptions.FragilityGroupingLevel = level;

            DrawMainCharts();
        }

        public int GetFragilityGroupingLevel()
        {
            return clsUserOptions.FragilityGroupingLevel;
        }

        /// <summary>
        /// When neither toolbar item is checked the option stays as it was, but the charts are
        /// still redrawn.
        /// </summary>
        private void tsbRemoveZero_Click(object sender, EventArgs e)
        {
            if (tsbRemoveZeroTrue.Checked) {
                clsUserOptions.FragilityAlwaysRemoveZeroResults = true;
            } else if (tsbRemoveZeroFalse.Checked) {
                clsUserOptions.FragilityAlwaysRemoveZeroResults = false;
            }

            DrawMainCharts();
        }
        #endregion
        #endregion

        #region Resultviews

        /// <summary>
        /// Redraws every main chart, the long-lead table, the red-tag chart and the realization
        /// chart for the selected run. The wait cursor is put back in the finally block, so that
        /// also happens on the early return.
        /// </summary>
        public void DrawMainCharts()
        {
            try {
                int RunNum = 0;

                this.Cursor = Cursors.WaitCursor;

                // A bad or empty analysis selection stops the redraw here, before any chart is
                // touched.
                try {
                    RunNum = GetSelectedAnalysis();
                } catch (Exception ex) {
                    Mainlog.Error("Error Drawing Chart", ex);
                    ShowProgress("Error showing current results");
                    return;
                }

                //draw the cost main chart
                DrawCostMain(chrtCostMain, RunNum);

                //draw the time main chart
                DrawTimeMain(chrtTimeMain, RunNum, rdoSerial.Checked);

                //draw the deaths main chart
                DrawDeathMain(chrtDeathMain, RunNum);

                //draw the injuries main chart
                DrawInjuryMain(chrtInjuryMain, RunNum);

                //draw the carbon main chart
                DrawCarbonMain(chrtEnviroCarbonMain, RunNum);

                //draw the energy main chart
                DrawEnergyMain(chrtEnviroEnergyMain, RunNum);

                //draw the long leads chart
                ShowLongLeads(dgvLongLeads, RunNum);

                //draw the red tags chart
                ShowRedTags(chrtRedTags, RunNum);

                //draw the realizations chart
                RedrawRealizationChart(chrtRealizations, RunNum);

                ShowProgress("Done");
            } catch (Exception ex) {
                Mainlog.Error("Error drawing main charts", ex);
                MessageBox.Show("There was an error drawing the charts.");
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists each long-lead item as its ID and the rounded percent of realizations that report
        /// it. For example, 37 of 200 realizations gives 18.5, and Math.Round rounds to the even
        /// number, giving 18.
        /// </summary>
        public void ShowLongLeads(DataGridView LongLeadTable, int RunNum)
        {
            LongLeadTable.DataSource = null;
            LongLeadTable.Rows.Clear();

            var dd = CurrentResults.AnalysisRuns[RunNum].GetLongLeadItems();
            foreach (string longLeadID in dd.Keys) {
                // The divisor is cast to double, so a run with zero realizations yields infinity
                // or NaN instead of throwing.
                LongLeadTable.Rows.Add(new object[] {longLeadID, Math.Round((dd[longLeadID] / (double) CurrentResults.AnalysisRuns[RunNum].NumRealizations)*100.0)});
            }
        }

        /// <summary>
        /// Removes the series and legends and repaints. Errors, such as a control with no charts,
        /// are logged and not thrown.
        /// </summary>
        public void ClearRealizationChart(NChartControl RealizationChart)
        {
            try {
                if (RealizationChart.Charts[0] != null) {
                    RealizationChart.Charts[0].Series.Clear();
                }
                RealizationChart.Legends.Clear();
                RealizationChart.Refresh();
            } catch (Exception ex) {
                Mainlog.Error("Error clearing charts", ex);
            }
        }

        /// <summary>
        /// Draws the realization chart for the view type held in CurrentRealizationsGraphDisplay;
        /// any other value leaves the chart empty. The time view is drawn with a fixed true as its
        /// last argument.
        /// </summary>
        public void RedrawRealizationChart(NChartControl RealizationChart, int RunNum)
        {
            ShowProgress("Drawing Realization Chart");
            if (CurrentRealizationsGraphDisplay == Globals.ResultViewTypes.Cost) {
                DrawAllRealizationsCost(RealizationChart, RunNum);
            } else if (CurrentRealizationsGraphDisplay == Globals.ResultViewTypes.Time) {
                DrawAllRealizationsTime(RealizationChart, RunNum, true);
            } else if (CurrentRealizationsGraphDisplay == Globals.ResultViewTypes.Deaths) {
                DrawAllRealizationsDeaths(RealizationChart, RunNum);
            } else if (CurrentRealizationsGraphDisplay == Globals.ResultViewTypes.Injuries) {
                DrawAllRealizationsInjuries(RealizationChart, RunNum);
            } else if (CurrentRealizationsGraphDisplay == Globals.ResultViewTypes.Carbon) {
                DrawAllRealizationsCarbon(RealizationChart, RunNum);
            } else if (CurrentRealizationsGraphDisplay == Globals.ResultViewTypes.Energy) {
                DrawAllRealizationsEnergy(RealizationChart, RunNum);
            } else {
                ClearRealizationChart(RealizationChart);
            }
            ShowProgress("Done");
        }


        #region Main Chart Management

        /// <summary>
        /// Resets only the cost main chart's tools, cursors and range selections, the cost
        /// point-group chart, the realization chart and the cost draw point. All other view charts
        /// are left as they are.
        /// </summary>
        public void ClearAllCharts()
        {
            ShowProgress("Clearing Charts");
            try {
                //first clear main cost chart
                chrtCostMain.Controller.Tools.Clear();
                chrtCostMain.Charts[0].Axis(StandardAxis.PrimaryX).Cursors.Clear();
                ((NCartesianChart)chrtCostMain.Charts[0]).RangeSelections.Clear();
                chrtCostMain.Refresh();

                //first clear point gropu cost chart
                chrtCostPGs.Charts[0].Series.Clear();
                chrtCostPGs.Legends.Clear();
                chrtCostPGs.Refresh();

                //overall realizations chart
                chrtRealizations.Charts[0].Series.Clear();
                chrtRealizations.Legends.Clear();
                chrtRealizations.Refresh();

                //reset variables
                CurrentCostDrawPoint.InnerData.X = 0;
                CurrentCostDrawPoint.InnerData.Y = 0;
            } catch (Exception ex) {
                Mainlog.Error("Error clearing charts", ex);
            }
            ShowProgress("Clearing Charts Done");
        }

        #endregion

        #region Draw Cost Main

        /// <summary>
        /// Builds the cost view for the run, with null passed for all three filter arguments, then
        /// draws the fitted cost curve and the cumulative cost histogram on the same control. It
        /// then places the cursor at probability 0.5, which is the median.
        /// </summary>
        public void DrawCostMain(NChartControl CostChartControl, int RunNum)
        {
            ShowProgress("Drawing Cost Main");
            try {
                // CurrentCostView must be set before SetCursorPoint below, because SetCursorPoint
                // reads the view to find the amount and the maximum X.
                CurrentCostView = CurrentResults.AnalysisRuns[RunNum].ReturnCostView(null, null, null);
                clsResultAnalysisViewFittedCurve CostResultCurve = CurrentCostView.GetFittedCurve(200, false, 1.2);
                clsResultAnalysisViewHistogram CostHistogram =
                    (CurrentCostView.GetHistogram(400, false, 1).ReturnPercentages().ReturnCumulative());

                //draw the cost curve
                CostResultCurve.XAxisTitle = "$C (U.S. Dollars)";
                CostResultCurve.YAxisTitle = "P (total repair cost <= $C)";
                CostResultCurve.CurveTitle = "Cost";
                // The draw point is passed by ref, so DrawCurve can replace CurrentCostDrawPoint.
                // SetCursorPoint must run afterwards so that it moves the point the chart actually
                // uses.
                DrawCostLine(CostChartControl, CostResultCurve, ref CurrentCostDrawPoint);

                DrawHistogram(CostChartControl, CostHistogram);

                //show the current position of the cost point
                SetCursorPoint(0, 0.5, Globals.ResultViewTypes.Cost, true);
            } catch (Exception ex) {
                // On failure the chart's series are cleared, so a half-drawn curve is not left on
                // screen; any error during that clearing is only logged.
                MessageBox.Show("Error drawing cost chart. Please verify that you have valid cost data. If this error persists, please notify the development team.", "Draw Error", MessageBoxButtons.OK);
                Mainlog.Error("Error drawing cost chart.", ex);
                try {
                    if (CostChartControl.Charts[0] != null) {
                        CostChartControl.Charts[0].Series.Clear();
                    }
                } catch (Exception ex2) {
                    Mainlog.Error("Error in DrawCostMain error trapping", ex2);
                }
            }

            ShowProgress("Drawing Cost Main Done");
        }

        /// <summary>
        /// Passes the cost curve to DrawCurve with 1 as the last argument, as DrawTimeLine does for
        /// time.
        /// </summary>
        public void DrawCostLine(NChartControl CostChartControl, clsResultAnalysisViewFittedCurve CostResultCurve,
                                 ref VectorWrapper CurrentCostPoint)
        {
            DrawCurve(CostChartControl, CostResultCurve, ref CurrentCostPoint, 1);
        }

        #endregion

        #region Draw Time Main

        /// <summary>
        /// Rebuilds the time main chart. IsSerial is passed into the time view, so the serial radio
        /// button changes the curve itself. The histogram here is built with 200 bins, while
        /// SetCursorPoint uses 400 when it reads the histogram.
        /// </summary>
        public void DrawTimeMain(NChartControl TimeChartControl, int RunNum, bool IsSerial)
        {
            try {
                ShowProgress("Drawing Time Main");
                TimeChartControl.Charts[0].Series.Clear();
                TimeChartControl.Legends.Clear();
                TimeChartControl.Refresh();


                // Also removes tools, axis cursors and range selections, so repeated redraws do
                // not stack interaction tools or cursor lines on the chart.
                TimeChartControl.Charts[0].Series.Clear();
                TimeChartControl.Controller.Tools.Clear();
                TimeChartControl.Charts[0].Axis(StandardAxis.PrimaryX).Cursors.Clear();
                ((NCartesianChart)TimeChartControl.Charts[0]).RangeSelections.Clear();

                CurrentTimeView = CurrentResults.AnalysisRuns[RunNum].ReturnTimeView(null, null, null, IsSerial);
                clsResultAnalysisViewFittedCurve TimeResultCurve = CurrentTimeView.GetFittedCurve(200, false, 1.2);
                clsResultAnalysisViewHistogram TimeHistogram =
                    (CurrentTimeView.GetHistogram(200, false, 1).ReturnPercentages().ReturnCumulative());

                //draw the curve
                TimeResultCurve.XAxisTitle = "Time (Days)";
                TimeResultCurve.YAxisTitle = "P (total repair time <= Days)";
                TimeResultCurve.CurveTitle = "Repair Time";
                // The draw point starts at the median before the curve is drawn, so DrawCurve gets
                // a point already on the curve. SetCursorPoint later sets it again from the
                // option-chosen curve.
                CurrentTimeDrawPoint.InnerData.Y = 0.5f;
                CurrentTimeDrawPoint.InnerData.X = (float)TimeResultCurve.GetCurveAmountValue(0.5f); ;
                this.DrawTimeLine(TimeChartControl, TimeResultCurve, ref CurrentTimeDrawPoint);

                DrawHistogram(TimeChartControl, TimeHistogram);
                // Repaints after the histogram is added and before the cursor is placed.
                TimeChartControl.Refresh();

                //show the current position of the time point
                SetCursorPoint(0, 0.5, Globals.ResultViewTypes.Time, true);
            } catch (Exception ex) {
                MessageBox.Show("Error drawing time chart. Please verify that you have valid time data. If this error persists, please notify the development team.", "Draw Error", MessageBoxButtons.OK);
                Mainlog.Error("Error drawing time chart.", ex);
                try {
                    if (TimeChartControl.Charts[0] != null) {
                        TimeChartControl.Charts[0].Series.Clear();
                    }
                } catch (Exception ex2) {
                    Mainlog.Error("Error in DrawTimeMain clear", ex2);
                }
            }

            ShowProgress("Drawing Time Main Done");
        }

        /// <summary>
        /// Passes the time curve to DrawCurve with 1 as the last argument; because the point is
        /// passed by ref, DrawCurve can replace CurrentTimeDrawPoint.
        /// </summary>
        public void DrawTimeLine(NChartControl ChartControl, clsResultAnalysisViewFittedCurve TimeResultCurve,
                                 ref VectorWrapper CurrentTimePoint)
        {
            DrawCurve(ChartControl, TimeResultCurve, ref CurrentTimePoint, 1);
        }

        #endregion

        #endregion
    }
}
