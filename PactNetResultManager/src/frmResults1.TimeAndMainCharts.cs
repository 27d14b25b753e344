using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PactNet.Shared;
using PactNet.Results;
using PactNet.Fragilities;
using log4net;

using Nevron.Chart.WinForm;
using Nevron.Chart;
using Nevron.GraphicsCore;

namespace PactNet.ResultManager
{
    public partial class frmResults1
    {
        #region time
        public void DrawTimePGsNew(NChartControl ChartControl, int RunNum, double XValue, bool IsSerial)
        {
            ShowProgress("Calculating Time Bar");
            clsResultAnalysis TmpResult = CurrentResults.AnalysisRuns[RunNum];
            string Notes;
            List<Dictionary<string, double>> FloorList = TmpResult.GetBracketedTimeValue(XValue, IsSerial, out Notes);
            ShowProgress("Drawing Time Bar");

            List<string> FloorNameList = new List<string>();
            for (int i = 0; i <= CurrentResults.MasterProject.Building.NumFloors; i++)
            {
                FloorNameList.Add(CurrentResults.MasterProject.Building.GetFloor(i).FloorName);
            }
            //Get all time results
            List<string> AllPGNames = new List<string>();
            foreach (Dictionary<string, double> Floor in FloorList)
            {
                foreach (string PG in Floor.Keys)
                {
                    if (!AllPGNames.Contains(PG))
                    {
                        AllPGNames.Add(PG);
                    }
                }
            }
            //only groups are shown, no PGs, so every PG is turned into its group
            List<string> AllGroupNames = new List<string>();
            if (clsUserOptions.FragilityGroupingLevel != 6)
            {
                foreach (string name in AllPGNames)
                {
                    // 'this isn't a collapse or global or special one so its a PG that needs changed to the desired group
                    if (name != "Collapse" && name != "Residual Drift")
                    {
                        string TmpName = clsFragilityCurve.ReturnGlobalComponentLevel(clsUserOptions.FragilityGroupingLevel, name, true);
                        if (TmpName != "" && !AllGroupNames.Contains(TmpName))
                        {
                            AllGroupNames.Add(TmpName);
                        }
                    }
                    else
                    {
                        //'these cant be changed and don't add an underscore
                        AllGroupNames.Add(name);
                    }
                }
            }
            else
            {
                AllGroupNames = AllPGNames;
            }

            List<Dictionary<string, double>> NewFloorList = new List<Dictionary<string, double>>();
            // 'keep track of the times of the floor
            List<double> floorTimes = new List<double>();
            double TmpFloorTime = 0;
            foreach (Dictionary<string, double> Floor in FloorList)
            {
                TmpFloorTime = 0;
                Dictionary<string, double> TmpFloor = new Dictionary<string, double>();
                foreach (string group in AllGroupNames)
                {
                    TmpFloor[group] = 0;
                    foreach (string name in Floor.Keys)
                    {
                        if (name == group || (name.StartsWith(group) && (name != "Collapse" && name != "Residual Drift")))
                        {
                            TmpFloor[group] = TmpFloor[group] + Floor[name];
                            // 'to get the floor time add up all the stuff to get the total floor time
                            if (name != "0")
                            {
                                TmpFloorTime = TmpFloorTime + Floor[name];
                            }
                        }
                    }
                }
                NewFloorList.Add(TmpFloor);
                floorTimes.Add(TmpFloorTime);
            }


            //Remove any PGs that don't meet the minimum graphing requirements
            List<string> finalPGNameLi = new List<string>();
            int i2 = 0;

            //'Now go through the floors and PGs and make sure criteria is met if not add it to a miscelleanous PG

            foreach (Dictionary<string, double> floor in NewFloorList)
            {
                foreach (string name in floor.Keys)
                {
                    //except 0-this is supposed to have a % set it to 100 to make it always show
                    if ((floor[name] / floorTimes[i2]) * 100 > clsUserOptions.FragilityShowMinPercent || (floor[name] == 0 && clsUserOptions.FragilityShowMinPercent == 0 && !clsUserOptions.FragilityAlwaysRemoveZeroResults) || name == "0")
                    {
                        if (!finalPGNameLi.Contains(name))
                            finalPGNameLi.Add(name);
                    }
                }
                i2++;
            }

            //see if the floor lists need fixed
            bool first = false;
            foreach (Dictionary<string, double> Floor in NewFloorList)
            {
                if (Floor.Count != finalPGNameLi.Count)
                {
                    first = true;
                    break;
                }
            }

            //lets just fix the list here if it needs fixed so we don't do a bunch of extra calculations
            List<double> mDSum = new List<double>();
            if (first == true)
            {
                foreach (Dictionary<string, double> floor in NewFloorList)
                {
                    double mSum = 0;
                    foreach (string name in floor.Keys.ToList())
                    {
                        if (finalPGNameLi.Contains(name) == false)
                        {
                            mSum += floor[name];
                            floor.Remove(name);
                        }
                    }
                    mDSum.Add(mSum);
                }
            }
            //'now see if there are still values here because there are extra ones that were never in the floors originally,if so 
            //' add it under a new miscellaneous PG
            if (mDSum.Sum() > 0)
            {
                finalPGNameLi.Add("Miscellaneous");
                for (int i = 0; i <= NewFloorList.Count - 1; i++)
                {
                    NewFloorList[i].Add("Miscellaneous", mDSum[i]);
                }
            }
            finalPGNameLi.Sort();
            //'sort puts zero as the first thing in the list
            if (finalPGNameLi.Contains("0"))
            {
                finalPGNameLi.Remove("0");
                finalPGNameLi.Insert(0, "0");
            }

            //'move these to the end of the list after sorting
            if (finalPGNameLi.Contains("Collapse"))
            {
                finalPGNameLi.Remove("Collapse");
                finalPGNameLi.Add("Collapse");
            }
            if (finalPGNameLi.Contains("Residual Drift"))
            {
                finalPGNameLi.Remove("Residual Drift");
                finalPGNameLi.Add("Residual Drift");
            }
            //'stock the list to be 1 miscelleaneous for all
            if (finalPGNameLi.Contains("Miscellaneous"))
            {
                finalPGNameLi.Remove("Miscellaneous");
                finalPGNameLi.Add("Miscellaneous");
            }
            //'Now that its done finally draw the bar
            ShowStackedFloatBar(ChartControl, finalPGNameLi, NewFloorList, 0, Notes, FloorNameList);
            ShowProgress("Drawing Time Bar Done");


        }

        //'Purpose: Shows the time on a stacked bar chart
        public void ShowStackedFloatBar(NChartControl ChartControl, List<string> AllGroupOrPGNames, List<Dictionary<string, double>> FloorList, double MobilizationTime, string Notes, List<string> FloorNames)
        {
            Random rnd = new Random();
            NChart dChart;


            if (ChartControl.Charts.Count < 1)
            {
                dChart = new NCartesianChart();
                ChartControl.Panels.Add(dChart);
            }
            else
            {
                dChart = ChartControl.Charts[0];
                dChart.Series.Clear();
            }
            NLegend dLegend;
            if (ChartControl.Legends.Count < 1)
            {
                dLegend = new NLegend();
                ChartControl.Panels.Add(dLegend);
            }
            else
            {
                dLegend = ChartControl.Legends[0];
            }
            //        'set the depth axis invisible
            dChart.Axis(StandardAxis.Depth).Visible = false;

            dChart.SetPredefinedChartStyle(PredefinedChartStyle.Vertical);
            //        'dock the axes
            dChart.Axis(StandardAxis.PrimaryY).Anchor = new NDockAxisAnchor(AxisDockZone.FrontLeft, true, 0, 100);
            dChart.Axis(StandardAxis.PrimaryX).Anchor = new NDockAxisAnchor(AxisDockZone.FrontBottom, true, 0, 100);
            dChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = "Time (Days)\r\n(" + Notes + ")";
            dChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Angle = new NScaleLabelAngle(90);
            dChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Text = "Floors";
            dChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Angle = new NScaleLabelAngle(0);
            ((NDockPanel)dChart).Dock = DockStyle.Left;
            ((NContentPanel)dChart).ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((NContentPanel)dChart).Margins = new NMarginsL(10, 10, 10, 10);
            ((NDockPanel)dLegend).Dock = DockStyle.Right;
            ((NContentPanel)dLegend).ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            dLegend.Mode = LegendMode.Automatic;
            dLegend.Data.ExpandMode = LegendExpandMode.ColsFixed;
            dLegend.ShadowStyle.Type = ShadowType.Solid;
            dLegend.Data.ColCount = 1;
            ((NContentPanel)dLegend).Margins = new NMarginsL(10, 10, 10, 10);
            ((NDockPanel)dLegend).Dock = DockStyle.Left;
            dLegend.Header.Text = "PGs \r\n(Click on item to highlight)";
            dChart.DisplayOnLegend = dLegend;

            NLinearScaleConfigurator Scale = dChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator as NLinearScaleConfigurator;
            NScaleStripStyle strip1 = new NScaleStripStyle(new NColorFillStyle(System.Drawing.Color.Beige), null, true, 0, 0, 1, 1);
            //        'add it to the back and left
            strip1.SetShowAtWall(ChartWallType.Back, true);
            strip1.SetShowAtWall(ChartWallType.Left, true);
            strip1.Interlaced = true;
            Scale.StripStyles.Add(strip1);


            NBarSeries Mobilize = null;
            if (MobilizationTime != 0)
            {
                Mobilize = (NBarSeries)dChart.Series.Add(SeriesType.Bar);
                Mobilize.Name = "Mobilization";
                Mobilize.MultiBarMode = MultiBarMode.Stacked;
                Mobilize.FillStyle = new NColorFillStyle(System.Drawing.Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255),
                rnd.Next(0, 255)));
                Mobilize.DataLabelStyle.Visible = false;
                Mobilize.Legend.DisplayOnLegend = ChartControl.Legends[0];
                Mobilize.Legend.Mode = SeriesLegendMode.Series;
                Mobilize.Legend.Format = "<value> <label>";
            }
            else
            {
                Mobilize = new NBarSeries();
            }

            NFloatBarSeries CurSeries = (NFloatBarSeries)dChart.Series.Add(SeriesType.FloatBar);
            CurSeries.MultiFloatBarMode = MultiFloatBarMode.Series;
            CurSeries.Name = "Floatbar series";
            CurSeries.DataLabelStyle.Visible = false;
            CurSeries.Legend.Mode = SeriesLegendMode.None;

            NBarSeries CurTimeSeries = null;
            CurSeries.BeginValues.Clear();
            CurSeries.EndValues.Clear();
            //        'then do a bar for each PG in the list

            List<NBarSeries> TimeSeriesList = new List<NBarSeries>();
            int i = 0, j = 0;
            for (i = 0; i <= AllGroupOrPGNames.Count - 1; i++)
            {
                if (AllGroupOrPGNames[i] != "0")
                {
                    clsFragilityCurve FragCurve;

                    string Name = AllGroupOrPGNames[i];
                    FragCurve = CurrentResults.AllUniqueFragilities.GetCurveByID(AllGroupOrPGNames[i]);
                    if (FragCurve==null)
                    {
                        string GlobalSpecialName = clsElementCodes.GetElementCodeDescription(AllGroupOrPGNames[i]);
                        if (GlobalSpecialName != "")
                        {
                            Name = Name + ":" + GlobalSpecialName;
                        }
                    }
                    else
                    {
                        Name = Name + ":" + FragCurve.Name;
                    }

                    CurTimeSeries = (NBarSeries)dChart.Series.Add(SeriesType.Bar);

                    CurTimeSeries.Name = DalvoVel.SSString.WrapString(Name, 30,true);
                    CurTimeSeries.MultiBarMode = MultiBarMode.Stacked;

                    CurTimeSeries.DataLabelStyle.Visible = false;
                    CurTimeSeries.Legend.DisplayOnLegend = ChartControl.Legends[0];
                    CurTimeSeries.Legend.Mode = SeriesLegendMode.Series;
                    CurTimeSeries.Legend.Format = "<value> <label>";
                    TimeSeriesList.Add(CurTimeSeries);

                }
            }

            //         'now go through the list backwards because this chart prints from the bottom to the top
            //         'values must be should be given FloorList.count-1 is the first floor, then 0 is the highest, so do this backwards
            for (i = FloorList.Count - 1; i >= 0; i += -1)
            {

                if (MobilizationTime != 0)
                {
                    Mobilize.Values.Add(MobilizationTime);
                }

                //            'to get the values for the floatbar you have to use the end and beginvalues
                if (FloorList[i].ContainsKey("0"))
                {
                    CurSeries.BeginValues.Add(FloorList[i]["0"] + MobilizationTime);
                    CurSeries.EndValues.Add(FloorList[i]["0"] + MobilizationTime);
                }
                else
                {
                    CurSeries.BeginValues.Add(MobilizationTime);
                    CurSeries.EndValues.Add(MobilizationTime);
                }

                //            'then go through each floor to add a time to the double list to feed back to the series
                j = 0;
                foreach (string Name1 in AllGroupOrPGNames)
                {
                    if (Name1 != "0")
                    {
                        double total = 0;
                        //    'foreach PG recursivley go through all the floor entries that end with that PG and add it up and assign it to that floor value
                        //The monte carlo chart represents a list of all floors, for each floor there is a list of all PG's and the time they contribute
                        //FloorList represents that-all floors, each floor has a list of all PGs and their corresponding time totals
                        //It goes through each PG in the list and adds it up which is pointless but used to in cases of groupings
                        //Important points to note- all PGs and groups are always present because there wouldn't be enough bars otherwise, so the groups just come out as
                        //duplicates.
                        foreach (string name2 in FloorList[i].Keys)
                        {

                            if ((name2.Contains(Name1)))
                            {
                                total += FloorList[i][name2];
                            }
                        }
                        TimeSeriesList[j].Values.Add(total);
                        j++;
                    }
                }
            }

            //'set the x axis strip line locations

            //        'use ordinal NOrdinalScaleConfigurator
            NOrdinalScaleConfigurator OrdinalY = dChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator as NOrdinalScaleConfigurator;
            //        'this can't be on top of labels
            OrdinalY.AutoLabels = false;
            //        'get x labels from the floor names
            OrdinalY.Labels.Clear();


            if (FloorList.Count == 1)
            {
                OrdinalY.Labels.Add("Building");
                dChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Text = "";
            }
            else
            {
                for (i = FloorList.Count - 1; i >= 0; i += -1)
                {
                    OrdinalY.Labels.Add(FloorNames[i]);
                }
            }

            //'color each one of the PG bars
            System.Collections.Generic.List<System.Drawing.Color> ColorList = new System.Collections.Generic.List<System.Drawing.Color>();
            NFillStyleSheetConfigurator sheetconfig = new NFillStyleSheetConfigurator();
            ColorList.Add(System.Drawing.Color.White);

            ColorList.AddRange(DalvoVel.SSGraphing.GetStaticColorList(AllGroupOrPGNames.Count));

            sheetconfig.Palette.SeriesColors = ColorList;
            //'color series isn't what we want to do here although there is no default flag color series is no use here
            sheetconfig.MultiColorSeries = false;
            NStyleSheet styleSheet = new NStyleSheet();
            sheetconfig.ConfigureSheet(styleSheet);
            styleSheet.Apply(ChartControl.Document);
            ((Control)ChartControl).Refresh();
        }

        #region events related to removing or changing the stack bar
        //Right mouse event or legend highlighting
        private void chrtTimeBar_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                NChartControl Chart = (NChartControl)sender;
                if ((e.Button == MouseButtons.Right))
                {
                    CurrentlySelectedChart = Chart;
                    mnuGraphRightClick.Show(Chart.PointToScreen(e.Location));
                }

                //Get number of items in chart control
                int numItems = Chart.Charts[0].Series.Count;

                //Return object clicked on
                NHitTestResult hit = Chart.HitTest(e.X, e.Y);

                //Nothing else should be done if the legend title is clicked on.
                //if the chart or a bar was clicked on- restore it to normal state
                if (hit.ChartElement == ChartElement.Chart | hit.ChartElement == ChartElement.DataPoint)
                {
                    Chart.Legends[0].Header.Text = "PGs \r\n(Click on item to highlight)";
                    List<System.Drawing.Color> ColorList = new List<System.Drawing.Color>() { System.Drawing.Color.White };
                    ColorList.AddRange(DalvoVel.SSGraphing.GetStaticColorList(numItems-1));
                    NFillStyleSheetConfigurator sheetconfig_time = new NFillStyleSheetConfigurator();
                    sheetconfig_time.Palette.SeriesColors = ColorList;
                    sheetconfig_time.MultiColorSeries = false;
                    NStyleSheet styleSheet_time = new NStyleSheet();
                    sheetconfig_time.ConfigureSheet(styleSheet_time);
                    styleSheet_time.Apply(Chart.Document);
                    ((Control)Chart).Refresh();
                }

                //Remove Color should be done
                if (hit.ChartElement == ChartElement.LegendDataItem)
                {
                    Chart.Legends[0].Header.Text = "PGs \r\n(Click here to restore colors)";
                    int unhilight = hit.ObjectIndex + 1;

                    List<System.Drawing.Color> ColorList = new List<System.Drawing.Color>() { System.Drawing.Color.White };
                    ColorList.AddRange(DalvoVel.SSGraphing.GetStaticColorList(numItems-1));

                    //darken all colors but the clicked one, which gets lightened
                    for (int i = 0; i < numItems; i++)
                    {
                        //I want the remaining colors to be darkened and the one clicked on to be restored to the value of the corresponding
                        //legend color-also the legend has one less than all the other arrays because it doesn't have numPGs=0s
                        if (i != unhilight)
                        {
                            ColorList[i] = System.Drawing.Color.FromArgb(255, ColorList[i].R / 3, ColorList[i].G / 3, ColorList[i].B / 3);
                        }
                        else
                        {
                            //read existing values
                            int R = ColorList[i].R;
                            int G = ColorList[i].G;
                            int B = ColorList[i].B;

                            //lighten the color
                            if ((R <= 128) && (G <= 128) && (B <= 128))
                            {
                                if (R > 0)
                                {
                                    R = 255;
                                }
                                if (G > 0)
                                {
                                    G = 255;
                                }
                                if (B > 0)
                                {
                                    B = 255;
                                }
                            }
                            else
                            {
                                if (R > 128)
                                {
                                    R = 255;
                                }
                                else
                                {
                                    R = 0;
                                }
                                if (G > 128)
                                {
                                    G = 255;
                                }
                                else
                                {
                                    G = 0;
                                }
                                if (B > 128)
                                {
                                    B = 255;
                                }
                                else
                                {
                                    B = 0;
                                }
                            }

                            //reassign it to the newly properted ColorList
                            ColorList[i] = System.Drawing.Color.FromArgb(255, R, G, B);
                        }
                    }
                    NFillStyleSheetConfigurator sheetconfig = new NFillStyleSheetConfigurator();
                    sheetconfig.Palette.SeriesColors = ColorList;
                    sheetconfig.MultiColorSeries = false;
                    NStyleSheet styleSheet = new NStyleSheet();
                    sheetconfig.ConfigureSheet(styleSheet);
                    styleSheet.Apply(Chart.Document);
                    ((System.Windows.Forms.Control)Chart).Refresh();
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("ncCurve_MouseDown error", ex);
                MessageBox.Show("Error changing chart. " + ex.Message);
            }

        }
        #endregion

        #endregion

        #region Death
        public void DrawDeathMain(NChartControl DeathMainChart, int RunNum)
        {
            ShowProgress("Drawing Fatality Main");
            try
            {
                if (!CurrentResults.MasterProject.Building.CollapseModes.UseCollapse)
                {
                    DeathMainChart.Charts[0].Series.Clear();
                }
                else
                {
                    CurrentDeathView = CurrentResults.AnalysisRuns[RunNum].ReturnDeathView(null, null, null);


                    clsResultAnalysisViewFittedCurve ResultCurve = CurrentDeathView.GetFittedCurve(200, false, 1.2);
                    ResultCurve.XAxisTitle = "Deaths";
                    ResultCurve.YAxisTitle = "P (Total <= Fatalities)";
                    ResultCurve.CurveTitle = "Deaths";

                    DrawCurve(DeathMainChart, ResultCurve, ref CurrentDeathDrawPoint, 1);
                    clsResultAnalysisViewHistogram ResultHist = CurrentDeathView.GetHistogram(400, false, 1.2).ReturnPercentages().ReturnCumulative();
                    DrawHistogram(DeathMainChart, ResultHist);
                    SetCursorPoint(0, 0.5, Globals.ResultViewTypes.Deaths, true);
                }
            }
            catch (System.Exception ex)
            {
                Mainlog.Error("Error drawing fatality chart.", ex);

                try
                {
                    DeathMainChart.Charts[0].Series.Clear();
                }
                catch (System.Exception ex1)
                {
                    Mainlog.Error("Error in DrawDeathMain error handler", ex1);
                }
            }
            ShowProgress("Drawing Fatality Main Done");
        }
        #endregion

        #region Injury

        public void DrawInjuryMain(NChartControl InjuryMainChart, int RunNum)
        {
            ShowProgress("Drawing Injury Main");
            try
            {
                if (!CurrentResults.MasterProject.Building.CollapseModes.UseCollapse)
                {
                    InjuryMainChart.Charts[0].Series.Clear();
                }
                else
                {
                    CurrentInjuryView = CurrentResults.AnalysisRuns[RunNum].ReturnInjuryView(null, null, null);

                    clsResultAnalysisViewFittedCurve ResultCurve = CurrentInjuryView.GetFittedCurve(200, false, 1.2);
                    ResultCurve.XAxisTitle = "Injuries";
                    ResultCurve.YAxisTitle = "P (Total <= Injuries)";
                    ResultCurve.CurveTitle = "Serious Injuries";

                    //Injury MAIN
                    DrawCurve(InjuryMainChart, ResultCurve, ref CurrentInjuryDrawPoint, 1);

                    clsResultAnalysisViewHistogram ResultHist = CurrentInjuryView.GetHistogram(400, false, 1.2).ReturnPercentages().ReturnCumulative();
                    DrawHistogram(InjuryMainChart, ResultHist);
                    SetCursorPoint(0, 0.5, Globals.ResultViewTypes.Injuries, true);
                }
            }
            catch (System.Exception ex)
            {
                Mainlog.Error("Error drawing injury chart.", ex);
                try
                {
                    InjuryMainChart.Charts[0].Series.Clear();
                }
                catch (System.Exception ex1)
                {
                    Mainlog.Error("Error in DrawDeathMain error handler", ex1);
                }
            }

            ShowProgress("Drawing Injury Main Done");
        }
        #endregion

        #region CarbonEnergyManipulation
        public void DrawCarbonMain(NChartControl CarbonMainChart, int RunNum)
        {
            ShowProgress("Drawing Carbon Main");
            try
            {
                {
                    CurrentCarbonView = CurrentResults.AnalysisRuns[RunNum].ReturnCarbonView(null, null, null);

                    clsResultAnalysisViewFittedCurve ResultCurve = CurrentCarbonView.GetFittedCurve(200, false, 1.2);
                    ResultCurve.XAxisTitle = "Carbon Emissions (kg)";
                    ResultCurve.YAxisTitle = "P (Total <= Carbon Emissions)";
                    ResultCurve.CurveTitle = "Carbon Emissions (kg)";

                    //Carbon MAIN
                    DrawCurve(CarbonMainChart, ResultCurve, ref CurrentCarbonDrawPoint, 1);

                    clsResultAnalysisViewHistogram ResultHist = CurrentCarbonView.GetHistogram(400, false, 1.2).ReturnPercentages().ReturnCumulative();
                    DrawHistogram(CarbonMainChart, ResultHist);
                    SetCursorPoint(0, 0.5, Globals.ResultViewTypes.Carbon, true);
                }
            }
            catch (System.Exception ex)
            {
                Mainlog.Error("Error drawing Carbon chart.", ex);
                try
                {
                    CarbonMainChart.Charts[0].Series.Clear();
                }
                catch (System.Exception ex1)
                {
                    Mainlog.Error("Error in DrawCarbonMain error handler", ex1);
                }
            }

            ShowProgress("Drawing Carbon Main Done");
        }
        public void DrawEnergyMain(NChartControl EnergyMainChart, int RunNum)
        {
            ShowProgress("Drawing Energy Main");
            try
            {
                {
                    CurrentEnergyView = CurrentResults.AnalysisRuns[RunNum].ReturnEnergyView(null, null, null);

                    clsResultAnalysisViewFittedCurve ResultCurve = CurrentEnergyView.GetFittedCurve(200, false, 1.2);
                    ResultCurve.XAxisTitle = "Embodied Energy (MJ)";
                    ResultCurve.YAxisTitle = "P (Total <= Embodied Energy)";
                    ResultCurve.CurveTitle = "Embodied Energy (MJ)";

                    //Embodied Energy MAIN
                    DrawCurve(EnergyMainChart, ResultCurve, ref CurrentEnergyDrawPoint, 1);

                    clsResultAnalysisViewHistogram ResultHist = CurrentEnergyView.GetHistogram(400, false, 1.2).ReturnPercentages().ReturnCumulative();
                    DrawHistogram(EnergyMainChart, ResultHist);
                    SetCursorPoint(0, 0.5, Globals.ResultViewTypes.Energy, true);
                }
            }
            catch (System.Exception ex)
            {
                Mainlog.Error("Error drawing Energy chart.", ex);
                try
                {
                    EnergyMainChart.Charts[0].Series.Clear();
                }
                catch (System.Exception ex1)
                {
                    Mainlog.Error("Error in DrawEnergyMain error handler", ex1);
                }
            }

            ShowProgress("Drawing Energy Main Done");
        }
        #endregion


        public void DrawCurve(NChartControl ChartControl, clsResultAnalysisViewFittedCurve ResultCurve, double PointIncrement)
        {
            VectorWrapper unused = null;
            DrawCurve(ChartControl, ResultCurve, ref unused, PointIncrement);
        }

        #region SetupGraphs
        public void SetupGraphs()
        {
            SetupLineGraph(this.chrtCostMain);
            SetupLineGraph(this.chrtTimeMain);
            SetupLineGraph(this.chrtDeathMain);
            SetupLineGraph(this.chrtInjuryMain);
            SetupLineGraph(this.chrtEnviroCarbonMain);
            SetupLineGraph(this.chrtEnviroEnergyMain);
        }

        public void SetupLineGraph(NChartControl ChartControl)
        {
            NCartesianChart dChart;
            if (ChartControl.Charts.Count < 1)
            {
                dChart = new NCartesianChart();
                ChartControl.Panels.Add(dChart);
            }
            else
            {
                dChart = (NCartesianChart)ChartControl.Charts[0];
            }
            NLegend dLegend;
            if (ChartControl.Legends.Count < 1)
            {
                dLegend = new NLegend();
                ChartControl.Panels.Add(dLegend);
            }
            else
            {
                dLegend = ChartControl.Legends[0];
            }


            ((NDockPanel)dChart).Dock = System.Windows.Forms.DockStyle.Fill;
            ((NContentPanel)dChart).Margins = new NMarginsL(10, 10, 10, 10);
            ((NDockPanel)dLegend).Dock = System.Windows.Forms.DockStyle.Right;
            ((NContentPanel)dLegend).ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            dLegend.Mode = LegendMode.Automatic;
            dLegend.Data.ExpandMode = LegendExpandMode.ColsFixed;
            dLegend.Data.ColCount = 1;
            dLegend.ShadowStyle.Type = ShadowType.Solid;
            ((NContentPanel)dLegend).Margins = new NMarginsL(10, 10, 10, 10);
            dLegend.Header.Text = "";
        }

        #endregion

    }
}
