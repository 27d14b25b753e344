/*
 * Draws result charts for the results form onto Nevron chart controls. DrawCurve and DrawHistogram
 * work on a control that already has a chart at Charts[0]. DrawCurve redraws a fitted curve and,
 * given a selected point, adds selection tools; DrawHistogram adds a binned series and may break
 * the X axis over a long flat stretch. DrawPGBarsNew splits a run's result at one value into bars
 * per fragility or higher-level group, folds small shares into a Miscellaneous bar and colors bars
 * from a static palette. chrtBars_MouseDown later swaps that palette to highlight a clicked bar.
 * The DrawAllRealizations methods run the same steps for cost, fatalities, injuries and repair
 * time.
 */
#region "Usings"
using PactNet;
using PactNet.Shared;
using PactNet.Results;
using PactNet.Fragilities;

using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DalvoVel;

using Nevron.Chart;
using Nevron.Chart.WinForm;

using log4net;
#endregion


namespace PactNet.ResultManager
{
    #region "Form1"
    public partial class frmResults1
    {
        #region "Draw Single Curve"
        /// <summary>
        /// Charts[0] must be a cartesian chart. Tools, X-axis cursors, range selections and series
        /// are cleared first, so nothing from a previous curve or selection survives. X values are
        /// divided by PointIncrement for both the axis range and the points: with CurveMax
        /// 2,000,000 and PointIncrement 1,000 the axis runs from 0 to 2,000. The Y axis is fixed at
        /// 0 to 1.
        /// </summary>
        public void DrawCurve(NChartControl ChartControl, clsResultAnalysisViewFittedCurve ResultCurve, ref VectorWrapper SelectedPoint, double PointIncrement)
        {
            int i = 0;

            if (ChartControl.Controller.Tools.Count > 0)
            {
                ChartControl.Controller.Tools.Clear();
            }
            if (ChartControl.Charts[0].Axis(StandardAxis.PrimaryX).Cursors.Count > 0)
            {
                ChartControl.Charts[0].Axis(StandardAxis.PrimaryX).Cursors.Clear();
            }
            if (((NCartesianChart)ChartControl.Charts[0]).RangeSelections.Count > 0)
            {
                ((NCartesianChart)ChartControl.Charts[0]).RangeSelections.Clear();
            }

            NCartesianChart myChart = (NCartesianChart)ChartControl.Charts[0];

            // A legend is added only when the control has none, so the series can always be shown
            // on Legends[0].
            if (ChartControl.Legends.Count <= 0)
            {
                ChartControl.Legends.Add();
            }
            NLegend myLegend = ChartControl.Legends[0];


            NLineSeries series1 = null;

            ChartControl.Charts[0].Series.Clear();

            var xAxisScaleConfigurator = new NLinearScaleConfigurator();
            xAxisScaleConfigurator.RoundToTickMax = false;
            xAxisScaleConfigurator.RoundToTickMin = false;
            xAxisScaleConfigurator.Title.Text = ResultCurve.XAxisTitle;
            myChart.Axis(StandardAxis.PrimaryX).View = new NRangeAxisView(new Nevron.GraphicsCore.NRange1DD(0, ResultCurve.CurveMax / PointIncrement));
            ((NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator = xAxisScaleConfigurator;

            var yAxisScaleConfigurator = new NLinearScaleConfigurator();
            ((NAxisBase)myChart.Axis(StandardAxis.PrimaryY)).ScaleConfigurator = yAxisScaleConfigurator;
            yAxisScaleConfigurator.RoundToTickMax = false;
            yAxisScaleConfigurator.RoundToTickMin = false;
            yAxisScaleConfigurator.Title.Text = ResultCurve.YAxisTitle;
            myChart.Axis(StandardAxis.PrimaryY).View = new NRangeAxisView(new Nevron.GraphicsCore.NRange1DD(0, 1));

            series1 = (NLineSeries)myChart.Series.Add(SeriesType.Line);
            series1.LineSegmentShape = LineSegmentShape.Line;
            series1.DataLabelStyle.Visible = false;
            series1.Legend.Mode = SeriesLegendMode.None;
            series1.InflateMargins = true;
            series1.MarkerStyle.Visible = false;
            series1.Name = "Lognormal Fitted Curve";
            series1.Legend.DisplayOnLegend = myLegend;
            series1.Legend.Mode = SeriesLegendMode.Series;

            //create ticks on x-axis, based on data type                        

            //find proper scale value using data
            double scaleValue = DalvoVel.SSMath.GetScaleValue(ResultCurve.CurveIncrement);
            // Rescales the X labels by 1/scaleValue and appends the factor to the title. With
            // scaleValue 1000, a tick at 5,000 shows as 5 and the title ends "(x 1,000)". A factor
            // below 1 is written as is, e.g. "(x 0.01)", and exactly 1 changes nothing.
            if (scaleValue > 1)
            {
                ((NStandardScaleConfigurator)((NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator).LabelStyle.ValueScale = 1 / scaleValue;
                var labelValue = ((NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator.Title;
                labelValue.Text = labelValue.Text + " (x " + string.Format("{0:0,0}", scaleValue) + ")";
            }
            else if (scaleValue < 1)
            {
                ((NStandardScaleConfigurator)((NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator).LabelStyle.ValueScale = 1 / scaleValue;
                var labelValue = ((NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator.Title;
                labelValue.Text = labelValue.Text + " (x " + scaleValue.ToString() + ")";
            }

            // Point i lies at CurveIncrement * i / PointIncrement. The UseXValues setting below
            // makes the chart place points at these x values rather than by index.
            for (i = 0; i < ResultCurve.NumCurveIncrements; i++)
            {
                series1.AddDataPoint(new NDataPoint((ResultCurve.CurveIncrement * i / PointIncrement), ResultCurve.GetCurvePointValue(i)));
            }
            ((NXYScatterSeries)series1).UseXValues = true;

            // Only with a selected point does the chart get the paint callback, the range
            // selections and the selector and data-cursor tools. With null it stays a plain curve.
            if (!(SelectedPoint == null))
            {
                myChart.PaintCallback = new LineChartPaintCallback(this, ChartControl, SelectedPoint);
                ChartControl.Controller.Tools.Clear();
                ConfigureRangeSelections(myChart);
                ChartControl.Controller.Tools.Add(new NSelectorTool());
                ChartControl.Controller.Tools.Add(new NDataCursorTool());
            }

            ChartControl.Refresh();
        }
        #endregion

        #region "Draw Histogram"
        /// <summary>
        /// Adds a binned-value series to the existing Charts[0] and Legends[0]; series already on
        /// the chart remain.
        /// </summary>
        public void DrawHistogram(NChartControl ChartControl, clsResultAnalysisViewHistogram ResultHistogramData)
        {
            //GetLongestHorizontalLine, Find start and end
            int lngStart;
            int lngEnd;
            // The longest horizontal run of the data, as start and end increment indices, decides
            // whether a scale break is drawn.
            ResultHistogramData.GetLongestHorizontalLine(out lngStart, out lngEnd);

            int i = 0;

            NChart myChart = null;
            NLineSeries series1 = null;

            myChart = ChartControl.Charts[0];

            NLegend myLegend = ChartControl.Legends[0];

            series1 = (NLineSeries)myChart.Series.Add(SeriesType.Line);
            series1.LineSegmentShape = LineSegmentShape.Line;
            series1.DataLabelStyle.Visible = false;
            series1.Legend.Mode = SeriesLegendMode.None;
            series1.InflateMargins = true;
            series1.MarkerStyle.Visible = true;
            series1.MarkerStyle.PointShape = PointShape.Cylinder;
            series1.BorderStyle.Width = new Nevron.GraphicsCore.NLength(0);
            series1.MarkerStyle.Width = new Nevron.GraphicsCore.NLength(1.5f, Nevron.GraphicsCore.NRelativeUnit.ParentPercentage);
            series1.MarkerStyle.Height = new Nevron.GraphicsCore.NLength(1.5F, Nevron.GraphicsCore.NRelativeUnit.ParentPercentage);
            series1.Name = "Binned Values";

            myChart.DisplayOnLegend = myLegend;
            series1.Legend.DisplayOnLegend = myLegend;
            series1.Legend.Mode = SeriesLegendMode.Series;

            // One point per increment, placed at that increment's x value with its binned data.
            for (i = 0; i <= ResultHistogramData.NumCurveIncrements - 1; i++)
            {
                series1.AddDataPoint(new NDataPoint(ResultHistogramData.GetXValues(i), ResultHistogramData.GetData(i)));
            }
            ((NXYScatterSeries)series1).UseXValues = true;

            // Read from the primary X axis, so the scale break below is applied along X.
            NLinearScaleConfigurator yConfigurator = (NLinearScaleConfigurator)((NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator;

            // A break is considered only when the flat run covers over 40% of the increments.
            // Example: 400 increments with a run from 50 to 300 gives 250/400 = 0.625. Each end
            // moves in by 400/20 = 20, so the break spans 70 to 280 times CurveIncrement. Because
            // of integer division, fewer than 20 increments move nothing. With the option off,
            // existing breaks are cleared; with a run at or under 40%, breaks are left as they
            // are.
            if (((lngEnd - lngStart) / (double)ResultHistogramData.NumCurveIncrements > 0.4))
            {
                if (rdoLinearBreaks.Checked)
                {
                    lngStart = lngStart + (ResultHistogramData.NumCurveIncrements / 20);
                    lngEnd = lngEnd - (ResultHistogramData.NumCurveIncrements / 20);

                    NZigZagScaleBreakStyle ltBreakStyleZigZag = null;
                    ltBreakStyleZigZag = new NZigZagScaleBreakStyle();
                    ltBreakStyleZigZag.FillStyle = new Nevron.GraphicsCore.NGradientFillStyle(Nevron.GraphicsCore.GradientStyle.Horizontal, Nevron.GraphicsCore.GradientVariant.Variant2, System.Drawing.Color.LightGray, System.Drawing.Color.White);
                    ltBreakStyleZigZag.HorzStep = new Nevron.GraphicsCore.NLength(4);
                    ltBreakStyleZigZag.VertStep = new Nevron.GraphicsCore.NLength(4);
                    ltBreakStyleZigZag.Pattern = ScaleBreakPattern.Random;
                    Nevron.GraphicsCore.NRange1DD ltRange = new Nevron.GraphicsCore.NRange1DD(lngStart * ResultHistogramData.CurveIncrement, lngEnd * ResultHistogramData.CurveIncrement);
                    NCustomScaleBreak ltCustomScaleBreak = new NCustomScaleBreak();
                    ltCustomScaleBreak.Style = ltBreakStyleZigZag;
                    ltCustomScaleBreak.Range = ltRange;
                    // The content position assigned last is the one the break uses.
                    NScaleBreakPosition ltPosition = new NRangeScaleBreakPosition();
                    ltPosition = new Nevron.Chart.NContentScaleBreakPosition();
                    ltCustomScaleBreak.Position = ltPosition;
                    yConfigurator.ScaleBreaks.Add(ltCustomScaleBreak);
                }
                else
                {
                    yConfigurator.ScaleBreaks.Clear();
                }
            }
        }
        #endregion

        #region "Draw PG Bars"
        /// <summary>
        /// Draws one bar per performance group, or per higher-level group, valued at XValue on the
        /// chosen run's curve. Time is handed to DrawTimePGsNew with the serial option and returns
        /// at once. Result types not listed in the switch keep empty titles.
        /// </summary>
        public void DrawPGBarsNew(NChartControl ChartControl, Globals.ResultViewTypes CurveType, int RunNum, double XValue)
        {
            // NOTE:  RunNum is 0-based.
            // CurveType type: COST = 1 ; TIME = 2 ; INJURIES = 3 ; DEATHS = 4
            string title = "Performance Groups";
            string yAxisTitle = "";
            string displayNameOfResultValue = "";

            switch (CurveType)
            {
                case Globals.ResultViewTypes.Cost:
                    displayNameOfResultValue = "Costs";
                    yAxisTitle = "Cost (Current U.S. Dollars)";
                    break;
                case Globals.ResultViewTypes.Time:
                    displayNameOfResultValue = "Time";
                    DrawTimePGsNew(ChartControl, RunNum, XValue, rdoSerial.Checked);
                    return;
                case Globals.ResultViewTypes.Injuries:
                    displayNameOfResultValue = "Injuries";
                    yAxisTitle = "Injuries";
                    break;
                case Globals.ResultViewTypes.Deaths:
                    displayNameOfResultValue = "Deaths";
                    yAxisTitle = "Fatalities";
                    break;
                case Globals.ResultViewTypes.Carbon:
                    displayNameOfResultValue = "carbon";
                    yAxisTitle = "Carbon Emissions (kg)";
                    break;
                case Globals.ResultViewTypes.Energy:
                    displayNameOfResultValue = "Energy";
                    yAxisTitle = "Embodied Energy (MJ)";
                    break;
            }

            clsResultAnalysis anAnalysisRun;
            // RunNum is a 0-based index into AnalysisRuns. pgInfo holds each group's value at
            // XValue, their Total, and a Notes text shown in the axis title.
            anAnalysisRun = CurrentResults.AnalysisRuns[RunNum];
               
            var pgInfo = anAnalysisRun.GetInterpolatedValues(CurveType, XValue);

            NChart myChart;
            NLegend myLegend;
            // A blank control gets a new legend and chart added to its panels. Otherwise Charts[0]
            // is reused with its series cleared, and Legends[0] serves as its legend.
            if (ChartControl.Charts.Count < 1)
            {
                myChart = new NCartesianChart();
                myLegend = new NLegend();
                ChartControl.Panels.Add(myLegend);
                ChartControl.Panels.Add(myChart);
            }
            else
            {
                myChart = ChartControl.Charts[0];
                myChart.Series.Clear();
                myLegend = ChartControl.Legends[0];
            }
            // NOTE: Code like this can only be used AFTER the legend has already been added to the panels collection.
            myLegend.Dock = DockStyle.Right;
            myLegend.ContentAlignment = ContentAlignment.MiddleCenter;
            myLegend.Mode = LegendMode.Automatic;
            myLegend.Data.ExpandMode = LegendExpandMode.ColsFixed;
            myLegend.Data.ColCount = 1;
            myLegend.ShadowStyle.Type = Nevron.GraphicsCore.ShadowType.Solid;
            myLegend.Margins = new Nevron.GraphicsCore.NMarginsL(10, 10, 10, 10);
            myLegend.Header.Text = "PGs \r\n(Click on item to highlight)";

            myChart.Dock = DockStyle.Left;
            myChart.DisplayOnLegend = myLegend;
            myChart.Margins = new Nevron.GraphicsCore.NMarginsL(10, 10, 10, 10);

            ((Nevron.Chart.NAxisBase)myChart.Axis(StandardAxis.PrimaryX)).ScaleConfigurator.Title.Text = title + "\r\n(Showing " + pgInfo.Notes + ")";
            ((Nevron.Chart.NAxisBase)myChart.Axis(StandardAxis.PrimaryY)).ScaleConfigurator.Title.Text = yAxisTitle;

            this.ShowProgress("Drawing " + displayNameOfResultValue + " Bar");

            var chartBars = (NBarSeries)myChart.Series.Add(SeriesType.Bar);
            chartBars.Name = displayNameOfResultValue;
            chartBars.BorderStyle.Width = new Nevron.GraphicsCore.NLength(0, Nevron.GraphicsCore.NGraphicsUnit.Pixel);
            chartBars.ShadowStyle.Type = Nevron.GraphicsCore.ShadowType.GaussianBlur;
            chartBars.ShadowStyle.Offset = new Nevron.GraphicsCore.NPointL(3, 3);
            chartBars.ShadowStyle.Color = System.Drawing.Color.FromArgb(80, 0, 0, 0);
            chartBars.ShadowStyle.FadeLength = new Nevron.GraphicsCore.NLength(5);
            chartBars.HasBottomEdge = false;

            String p = null;
            // find proper scale value using data
            double scaleValue = SSMath.GetScaleValue(pgInfo.PGList.Values.Max() / 100);
            
            // The factor is found from one hundredth of the largest value, and Max throws if
            // PGList is empty. Unlike DrawCurve, only a factor above 1 rescales the Y labels and
            // appends "(x factor)" to the title.
            if (scaleValue > 1)
            {
                ((NStandardScaleConfigurator)((NAxisBase)myChart.Axis(StandardAxis.PrimaryY)).ScaleConfigurator).LabelStyle.ValueScale = 1 / scaleValue;
                var labelValue = ((NAxisBase)myChart.Axis(StandardAxis.PrimaryY)).ScaleConfigurator.Title;
                labelValue.Text = labelValue.Text + " (x " + string.Format("{0:0,0}", scaleValue) + ")";
            }

            var fraglevel = GetFragilityGroupingLevel();

            double otherValues = 0.0;
            // Level 6 plots each fragility on its own, labelled "ID : Name" and wrapped at 30
            // characters. A key with no matching curve uses the raw key as its label.
            if (fraglevel == 6)
            {
                //we are dealing with fragilities
                foreach (var pgid in pgInfo.PGList.Keys)
                {
                    clsFragilityCurve pg = CurrentResults.AllUniqueFragilities.GetCurveByID(pgid);
                    if (pg != null)
                    {
                        p = SSString.WrapString(pg.ID + " : " + pg.Name, 30, true);
                    }
                    else
                    {
                        p = pgid;
                    }
                    // Zero values are skipped only when FragilityAlwaysRemoveZeroResults is set. A
                    // value below FragilityShowMinPercent percent of Total is added to the
                    // Miscellaneous sum instead of getting its own bar. Example: with Total
                    // 1,000,000 and a minimum of 1, a value of 8,000 (0.8%) is folded in.
                    if ((!PactNet.Shared.clsUserOptions.FragilityAlwaysRemoveZeroResults || !(pgInfo.PGList[pgid] == 0)))
                    {
                        if ((pgInfo.PGList[pgid] / pgInfo.Total) * 100 < PactNet.Shared.clsUserOptions.FragilityShowMinPercent)
                        {
                            otherValues = otherValues + pgInfo.PGList[pgid];
                        }
                        else
                        {
                            chartBars.AddDataPoint(new NDataPoint(pgInfo.PGList[pgid], p));
                        }
                    }
                }
            }
            else
            {
                //group the results by a global or high level
                //now need to add to a new dictionary
                var lglPGlist = new Dictionary<string, double>();
                foreach (var pgid in pgInfo.PGList.Keys)
                {
                    // Collapse and Residual Drift keep their own entries. Every other key is
                    // mapped to its group code at fraglevel, and values sharing a code are summed
                    // before the same zero and minimum-percent rules apply.
                    string replacelevel;
                    // Final Collapse or RD PGs. cannot apply to these
                    if (pgid == "Collapse" | pgid == "Residual Drift") {replacelevel = pgid;} else { replacelevel = clsFragilityCurve.ReturnGlobalComponentLevel(fraglevel, pgid, true);}
                    if (!lglPGlist.ContainsKey(replacelevel))
                    {
                        lglPGlist.Add(replacelevel, 0.0);
                    }
                    lglPGlist[replacelevel] = lglPGlist[replacelevel] + pgInfo.PGList[pgid];
                }
                foreach (var lglPGid in lglPGlist.Keys)
                {
                    // The label is the group code followed by its element-code description.
                    p = SSString.WrapString(lglPGid + ":"+ clsElementCodes.GetElementCodeDescription(lglPGid), 30, true);
                    if ((!PactNet.Shared.clsUserOptions.FragilityAlwaysRemoveZeroResults || !(lglPGlist[lglPGid] == 0)))
                    {
                        if ((lglPGlist[lglPGid] / pgInfo.Total) * 100 < PactNet.Shared.clsUserOptions.FragilityShowMinPercent)
                        {
                            otherValues = otherValues + lglPGlist[lglPGid];
                        }
                        else
                        {
                            chartBars.AddDataPoint(new NDataPoint(lglPGlist[lglPGid], p));
                        }
                    }
                }

            }
            // The Miscellaneous bar comes last and appears only when something positive was folded
            // into it.
            if (otherValues > 0)
            {
                chartBars.AddDataPoint(new NDataPoint(otherValues, "Miscellaneous"));
            }

            // The legend lists each bar by its label, and the multi-color setting below gives each
            // bar its own palette color.
            chartBars.Legend.Mode = SeriesLegendMode.DataPoints;
            chartBars.Legend.Format = "<label>";
            chartBars.DataLabelStyle.Visible = false;

            NFillStyleSheetConfigurator oNstyle = new NFillStyleSheetConfigurator();
            // The palette length follows the number of PGList entries, not the number of bars
            // drawn.
            oNstyle.Palette.SeriesColors = SSGraphing.GetStaticColorList(pgInfo.PGList.Count);
            oNstyle.MultiColorSeries = true;
          
            NStyleSheet sheet = new NStyleSheet();
            oNstyle.ConfigureSheet(sheet);
            sheet.Apply(ChartControl.Document);

            ChartControl.Refresh();

            this.ShowProgress("Drawing Bars Done");
        }

        /// <summary>
        /// Clicking a bar dims every other bar and brightens the clicked one. Clicking the wall or
        /// background restores the standard palette. The legend header switches between the two
        /// hints to match. Errors are logged through Mainlog and shown in a message box instead of
        /// propagating.
        /// </summary>
        private void chrtBars_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                NChartControl ctrl = (NChartControl)sender;
                if (ctrl.Charts.Count == 0 || ctrl.Charts[0].Series.Count == 0)
                {
                    return;
                }
                // Colors are rebuilt for the bar count of the first series, the bar series
                // DrawPGBarsNew adds.
                var numItems = ((NBarSeries)ctrl.Charts[0].Series[0]).GetDataPointCount();

                NHitTestResult result = default(NHitTestResult);

                result = ctrl.HitTest(e.X, e.Y);

                if (result.ChartElement == ChartElement.ChartWall |
                    result.ChartElement == ChartElement.ControlBackground)
                {
                    ctrl.Legends[0].Header.Text = "PGs \r\n(Click on item to highlight)";
                    {
                        //refresh to same.
                        var v = SSGraphing.GetStaticColorList(numItems);
                        NFillStyleSheetConfigurator oNstyle = new NFillStyleSheetConfigurator();
                        oNstyle.Palette.SeriesColors = v;
                        oNstyle.MultiColorSeries = true;
                        NStyleSheet sheet = new NStyleSheet();
                        oNstyle.ConfigureSheet(sheet);
                        sheet.Apply(ctrl.Document);
                        ctrl.Refresh();
                    }
                }
                if (result.ChartElement == ChartElement.DataPoint)
                {
                    ctrl.Legends[0].Header.Text = "PGs \r\n(Click here to restore colors)";
                    int index = result.ObjectIndex;

                    var x = SSGraphing.GetStaticColorList(numItems);
                    int idx;
                    for (idx = 0; idx < numItems; idx++)
                    {
                        if (idx != index)
                        {
                            // Other bars keep a third of each channel, using integer division:
                            // (200, 90, 30) becomes (66, 30, 10).
                            x[idx] = System.Drawing.Color.FromArgb(
                                255,
                                x[idx].R / 3,
                                x[idx].G / 3,
                                x[idx].B / 3
                                );
                        }
                        else
                        {
                            int r1 = x[idx].R;
                            int g1 = x[idx].G;
                            int b1 = x[idx].B;

                            // For a dark color, with every channel at most 128, each nonzero
                            // channel goes to 255, so (0, 100, 128) becomes (0, 255, 255).
                            // Otherwise channels above 128 go to 255 and the rest to 0, so (200,
                            // 90, 30) becomes (255, 0, 0).
                            if ((r1 <= 128 & g1 <= 128 & b1 <= 128))
                            {
                                if ((r1 > 0))
                                {
                                    r1 = 255;
                                }
                                if ((g1 > 0))
                                {
                                    g1 = 255;
                                }
                                if ((b1 > 0))
                                {
                                    b1 = 255;
                                }
                            }
                            else
                            {
                                if ((r1 > 128))
                                {
                                    r1 = 255;
                                }
                                else
                                {
                                    r1 = 0;
                                }
                                if ((g1 > 128))
                                {
                                    g1 = 255;
                                }
                                else
                                {
                                    g1 = 0;
                                }
                                if ((b1 > 128))
                                {
                                    b1 = 255;
                                }
                                else
                                {
                                    b1 = 0;
                                }
                            }

                            x[idx] = System.Drawing.Color.FromArgb(
                                255, r1, g1, b1);
                        }
                    }

                    NFillStyleSheetConfigurator oNstyle = new NFillStyleSheetConfigurator();
                    oNstyle.Palette.SeriesColors = x;
                    oNstyle.MultiColorSeries = true;
                    NStyleSheet sheet = new NStyleSheet();
                    oNstyle.ConfigureSheet(sheet);
                    sheet.Apply(ctrl.Document);
                    ctrl.Refresh();
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("ncCurve_MouseDown error", ex);
                MessageBox.Show("Error changing chart. " + ex.Message);
            }
        }
        #endregion

        #region "Draw Distributions"
        /// <summary>
        /// Realization views share one sequence. First, collect the groups and per-realization
        /// values for the current grouping level and result type. Next, pass the minimum-percent
        /// and remove-zero user options to the removal step, with both lists given by ref so it can
        /// replace them. Then draw with DrawRealizationChart3 and record which type is shown.
        /// </summary>
        public void DrawAllRealizationsCost(NChartControl ChartControl, int Runnum)
        {
            List<string> allGroups;
            List<clsRealizationWithPGInfo> allRealizations = new List<clsRealizationWithPGInfo>();

            var anAnalysisRun = CurrentResults.AnalysisRuns[Runnum];
           

            allGroups = anAnalysisRun.GetAllDistinctFragilitiesOrGroups(PactNet.Shared.clsUserOptions.FragilityGroupingLevel);
            allRealizations = anAnalysisRun.GetAllRealizationsByGroup(PactNet.Shared.clsUserOptions.FragilityGroupingLevel, Globals.ResultViewTypes.Cost);

            anAnalysisRun.RemovePGsOrGroupsWithNoValues(ref allGroups, ref allRealizations, PactNet.Shared.clsUserOptions.FragilityShowMinPercent, PactNet.Shared.clsUserOptions.FragilityAlwaysRemoveZeroResults);

            this.DrawRealizationChart3(ChartControl, allGroups, allRealizations, "Total Repair Cost");
            // Records Cost as the type now on the realization chart.
            this.CurrentRealizationsGraphDisplay = Globals.ResultViewTypes.Cost;
        }

        public void DrawAllRealizationsDeaths(NChartControl ChartControl, int Runnum)
        {
            List<string> allGroups;
            List<clsRealizationWithPGInfo> allRealizations = new List<clsRealizationWithPGInfo>();

            var anAnalysisRun = CurrentResults.AnalysisRuns[Runnum];
            allGroups = anAnalysisRun.GetAllDistinctFragilitiesOrGroups(PactNet.Shared.clsUserOptions.FragilityGroupingLevel);
            allRealizations = anAnalysisRun.GetAllRealizationsByGroup(PactNet.Shared.clsUserOptions.FragilityGroupingLevel, Globals.ResultViewTypes.Deaths);

            anAnalysisRun.RemovePGsOrGroupsWithNoValues(ref allGroups, ref allRealizations, PactNet.Shared.clsUserOptions.FragilityShowMinPercent, PactNet.Shared.clsUserOptions.FragilityAlwaysRemoveZeroResults);

            this.DrawRealizationChart3(ChartControl, allGroups, allRealizations, "Total Fatalities");
            // Same sequence for fatalities, recorded as Deaths.
            this.CurrentRealizationsGraphDisplay = Globals.ResultViewTypes.Deaths;
        }

        public void DrawAllRealizationsInjuries(NChartControl ChartControl, int Runnum)
        {
            List<string> allGroups;
            List<clsRealizationWithPGInfo> allRealizations = new List<clsRealizationWithPGInfo>();

            var anAnalysisRun = CurrentResults.AnalysisRuns[Runnum];
            allGroups = anAnalysisRun.GetAllDistinctFragilitiesOrGroups(PactNet.Shared.clsUserOptions.FragilityGroupingLevel);
            allRealizations = anAnalysisRun.GetAllRealizationsByGroup(PactNet.Shared.clsUserOptions.FragilityGroupingLevel, Globals.ResultViewTypes.Injuries);
            anAnalysisRun.RemovePGsOrGroupsWithNoValues(ref allGroups, ref allRealizations, PactNet.Shared.clsUserOptions.FragilityShowMinPercent, PactNet.Shared.clsUserOptions.FragilityAlwaysRemoveZeroResults);

            this.DrawRealizationChart3(ChartControl, allGroups, allRealizations, "Total Injuries");
            this.CurrentRealizationsGraphDisplay = Globals.ResultViewTypes.Injuries;
        }

        public void DrawAllRealizationsTime(NChartControl ChartControl, int Runnum, bool IsSerial)
        {
            List<string> allGroups;
            List<clsRealizationWithPGInfo> allRealizations = new List<clsRealizationWithPGInfo>();

            var anAnalysisRun = CurrentResults.AnalysisRuns[Runnum];
            allGroups = anAnalysisRun.GetAllDistinctFragilitiesOrGroups(PactNet.Shared.clsUserOptions.FragilityGroupingLevel);
            allRealizations = anAnalysisRun.GetAllRealizationsByGroup(PactNet.Shared.clsUserOptions.FragilityGroupingLevel, Globals.ResultViewTypes.Time);


            anAnalysisRun.RemovePGsOrGroupsWithNoValues(ref allGroups, ref allRealizations, PactNet.Shared.clsUserOptions.FragilityShowMinPercent, PactNet.Shared.clsUserOptions.FragilityAlwaysRemoveZeroResults);

            // Repair time uses a title in days and is recorded as Time.
            this.DrawRealizationChart3(ChartControl, allGroups, allRealizations, "Total Repair Time (Days)");
            this.CurrentRealizationsGraphDisplay = Globals.ResultViewTypes.Time;
        }
        #endregion
        
    }
    #endregion
}
