/*
 * Builds the Nevron charts for a result set's realizations and unsafe-placard (red tag)
 * probabilities, and handles the form events around them. The energy and carbon entry points
 * collect per-realization values by performance group, filter them, and pass them to
 * DrawRealizationChart3, which draws one stacked area series per group. ShowRedTags counts
 * red-tagged items across realizations, turns the counts into fractions, orders them, and hands
 * them to DrawRedTagBar. A legend click rebuilds the series palette to highlight one series or
 * restore the original colors. The remaining handlers keep paired splitters aligned, guarded by
 * the shared SplitterResizing flag, and open or swap result sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using Nevron.GraphicsCore;
using log4net;
using log4net.Config;
using DalvoVel;
using PactNet.Results;
using PactNet.Fragilities;
using PactNet.Shared;

namespace PactNet.ResultManager
{
	public partial class frmResults1 : System.Windows.Forms.Form
	{
    /// <summary>
    /// Group names and per-realization values are fetched at the same grouping level, then trimmed
    /// together by reference so both lists keep matching groups before drawing.
    /// CurrentRealizationsGraphDisplay is set only after a successful draw.
    /// </summary>
    public void DrawAllRealizationsEnergy(NChartControl ChartControl, int Runnum)
		{
			List<string> PGList;
			List<clsRealizationWithPGInfo> ListOfRealAndPG = new List<clsRealizationWithPGInfo>();
			clsResultAnalysis Results = (clsResultAnalysis)this.CurrentResults.AnalysisRuns[Runnum];

			PGList = Results.GetAllDistinctFragilitiesOrGroups(PactNet.Shared.clsUserOptions.FragilityGroupingLevel);
			ListOfRealAndPG = Results.GetAllRealizationsByGroup(PactNet.Shared.clsUserOptions.FragilityGroupingLevel, Globals.ResultViewTypes.Energy);
			Results.RemovePGsOrGroupsWithNoValues(ref PGList, ref ListOfRealAndPG, clsUserOptions.FragilityShowMinPercent, clsUserOptions.FragilityAlwaysRemoveZeroResults);
			DrawRealizationChart3(ChartControl, PGList, ListOfRealAndPG, "Total Energy");
			this.CurrentRealizationsGraphDisplay = Globals.ResultViewTypes.Energy;
		}

    /// <summary>
    /// Same pipeline as the energy view, but it requests Carbon values and uses a different Y-axis
    /// title.
    /// </summary>
    public void DrawAllRealizationsCarbon(NChartControl ChartControl, int Runnum)
		{
			List<string> PGList;
			List<clsRealizationWithPGInfo> ListOfRealAndPG = new List<clsRealizationWithPGInfo>();
			clsResultAnalysis Results = (clsResultAnalysis)this.CurrentResults.AnalysisRuns[Runnum];

			PGList = Results.GetAllDistinctFragilitiesOrGroups(PactNet.Shared.clsUserOptions.FragilityGroupingLevel);
			ListOfRealAndPG = Results.GetAllRealizationsByGroup(PactNet.Shared.clsUserOptions.FragilityGroupingLevel, Globals.ResultViewTypes.Carbon);
			Results.RemovePGsOrGroupsWithNoValues(ref PGList, ref ListOfRealAndPG, clsUserOptions.FragilityShowMinPercent, clsUserOptions.FragilityAlwaysRemoveZeroResults);
			DrawRealizationChart3(ChartControl, PGList, ListOfRealAndPG, "Carbon Emissions");
			this.CurrentRealizationsGraphDisplay = Globals.ResultViewTypes.Carbon;
		}

    /// <summary>
    /// Reuses the first chart and legend on the control when they exist, clearing old series, and
    /// creates them only when missing. Only a newly created legend is linked through
    /// DisplayOnLegend. One area series is added per entry in PGList, in list order, and each gets
    /// one point per realization in ListOfRealAndPG order.
    /// </summary>
    public void DrawRealizationChart3(NChartControl ChartControl, IEnumerable<string> PGList, List<clsRealizationWithPGInfo> ListOfRealAndPG, string YAxisTitle)
		{
			clsFragilityCurve FCurve;
			// Holds the largest single series value, not the stacked total. It drives the axis
			// scaling further down.
			double MaxAllValues = 0.0;
			bool firstArea = false;
			Random RandomNumber = new Random();
			NChart ChartObject;
			NAreaSeries Series1;
			NLegend ExternalLegend = null;

			// The legend click handler later reads Charts[0] and Legends[0], so the chart and
			// legend must stay at index 0.
			if (ChartControl.Charts.Count < 1)
			{
				ChartObject = new NCartesianChart();
				ChartControl.Panels.Add(ChartObject);
			}
			else
			{
				ChartObject = ChartControl.Charts[0];
				ChartObject.Series.Clear();
			}

			if (ChartControl.Legends.Count < 1)
			{
				ExternalLegend = new NLegend();
				ChartControl.Panels.Add(ExternalLegend);
				ChartObject.DisplayOnLegend = ExternalLegend;
			}
			else
			{
				ExternalLegend = ChartControl.Legends[0];
			}

			ChartObject.Axis(StandardAxis.Depth).Visible = false;
			ChartObject.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Text = "Realization";
			ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = YAxisTitle;

			ChartObject.Dock = DockStyle.Left;
			ChartObject.ContentAlignment = ContentAlignment.MiddleCenter;
			ChartObject.Margins = new NMarginsL(10, 10, 10, 10);

			ExternalLegend.Dock = DockStyle.Right;
			ExternalLegend.ContentAlignment = ContentAlignment.MiddleCenter;
			ExternalLegend.Mode = LegendMode.Automatic;
			ExternalLegend.Data.ExpandMode = LegendExpandMode.ColsFixed;
			ExternalLegend.Data.ColCount = 1;
			ExternalLegend.ShadowStyle.Type = ShadowType.Solid;
			ExternalLegend.Margins = new NMarginsL(10, 10, 10, 10);

			ExternalLegend.Header.Text = "PGs \r\n(Click on item to highlight)";
			foreach (string ListItem in PGList)
			{
				Series1 = (NAreaSeries)ChartObject.Series.Add(SeriesType.Area);
				string Legend = ListItem;
				// A group ID that matches a fragility curve is labeled with the curve name.
				// Otherwise it gets an element-code description, and only when that description is
				// non-empty.
				FCurve = this.CurrentResults.AllUniqueFragilities.GetCurveByID(ListItem);
				if (FCurve == null)
				{
					string Desription = clsElementCodes.GetElementCodeDescription(ListItem);
					if (Desription != "")
						Legend = Legend + ":" + Desription;
				}
				else
				{
					Legend = Legend + ":" + FCurve.Name;
				}

				// Legend labels are wrapped at 30 characters so the single-column legend stays
				// narrow.
				Series1.Name = SSString.WrapString(Legend, 30, true);
				Series1.DataLabelStyle.Visible = false;

				// The first list item (area) is drawn on its own, the rest are stacked on it
				if (firstArea != true)
				{
					Series1.MultiAreaMode = MultiAreaMode.Series;
					firstArea = true;
				}
				else
				{
					Series1.MultiAreaMode = MultiAreaMode.Stacked;
				}

				double ValueToUse;
				// Each realization's value for this group is the sum of its entries whose keys
				// start with the group name. For example, group "B10" with entries "B1011"=2 and
				// "B1012"=3 gives 5. "Collapse" is never picked up by prefix and only counts
				// toward the group named exactly "Collapse". A realization with no matching keys
				// contributes 0.
				foreach (clsRealizationWithPGInfo ListItem1 in ListOfRealAndPG)
				{
					ValueToUse = 0;
					foreach (string ListKey1 in ListItem1.PGList.Keys)
					{
						if (ListKey1 == "Collapse" && ListItem == "Collapse")
						{
							ValueToUse = ValueToUse + ListItem1.PGList[ListKey1];
						}
						else if (ListKey1.StartsWith(ListItem) && ListKey1 != "Collapse")
						{
							ValueToUse = ValueToUse + ListItem1.PGList[ListKey1];
						}
					}
					Series1.Values.Add(ValueToUse);

					if (ValueToUse > MaxAllValues)
					{
						MaxAllValues = ValueToUse;
					}
				}
			}

			NFillStyleSheetConfigurator Configurator1;
			Configurator1 = new NFillStyleSheetConfigurator();
			// The palette holds one color per group, and MultiColorSeries is false, so each series
			// takes one solid color in PG order. The mouse handler rebuilds this same list to
			// restore colors.
			Configurator1.Palette.SeriesColors = SSGraphing.GetStaticColorList(PGList.Count());
			Configurator1.MultiColorSeries = false;

			NStyleSheet StyleSheet = new NStyleSheet();
			Configurator1.ConfigureSheet(StyleSheet);
			StyleSheet.Apply(ChartControl.Document);

			// Picks the Y scale from the radio buttons. The plain linear and broken-linear modes
			// both install a fresh configurator with the title set again. If neither option is
			// checked, the existing configurator and its earlier title stay.
			if (rdoLinear.Checked == true)
			{
				NLinearScaleConfigurator ScaleConfigurator;
				ScaleConfigurator = new NLinearScaleConfigurator();
				ScaleConfigurator.Title.Text = YAxisTitle;
				ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator = ScaleConfigurator;
			}
			else if (rdoLinearBreaks.Checked == true)
			{
				NZigZagScaleBreakStyle ScaleBreakStyle;
				ScaleBreakStyle = null;
				ScaleBreakStyle = new NZigZagScaleBreakStyle();
				ScaleBreakStyle.FillStyle = 
					new NGradientFillStyle(GradientStyle.Vertical, GradientVariant.Variant2, Color.LightGray, Color.White);
				ScaleBreakStyle.HorzStep = new NLength(16);
				ScaleBreakStyle.VertStep = new NLength(3);
				ScaleBreakStyle.Pattern = ScaleBreakPattern.ZigZag;

				NLinearScaleConfigurator ScaleConfigurator;
				ScaleConfigurator = new NLinearScaleConfigurator();
				ScaleConfigurator.Title.Text = YAxisTitle;
				ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator = ScaleConfigurator;

				NAutoScaleBreak AutoScaleBreak;
				// Lets the chart insert at most one automatic zig-zag break, with 0.5 passed as
				// the break threshold.
				AutoScaleBreak = new NAutoScaleBreak(ScaleBreakStyle, 0.5F);
				AutoScaleBreak.MaxScaleBreakCount = 1;
				NScaleBreakPosition ScaleBreakPosition;
				ScaleBreakPosition = new NRangeScaleBreakPosition();
				ScaleBreakPosition = new NContentScaleBreakPosition();
				AutoScaleBreak.Position = ScaleBreakPosition;
				ScaleConfigurator.ScaleBreaks.Add(AutoScaleBreak);
			}

			// The scale factor comes from one hundredth of the largest value. Labels are divided
			// by the factor, and the factor is appended to the axis title. Above 1 it is shown
			// with thousands separators, below 1 it is shown raw, and at exactly 1 the axis is
			// left unscaled.
			double ScaleValue = SSMath.GetScaleValue(MaxAllValues / 100);

			if(ScaleValue > 1)
			{
				((NStandardScaleConfigurator)ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator).LabelStyle.ValueScale = (1.0 / ScaleValue);
				NScaleTitleStyle ScaleTitle = ((NStandardScaleConfigurator)ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator).Title;
				ScaleTitle.Text = ScaleTitle.Text + " (x " + string.Format("{0:0,0}", ScaleValue) + ")";
			}

			if(ScaleValue < 1)
			{
				((NStandardScaleConfigurator)ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator).LabelStyle.ValueScale = (1.0 / ScaleValue);
				NScaleTitleStyle ScaleTitle = ((NStandardScaleConfigurator)ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator).Title;
				ScaleTitle.Text = ScaleTitle.Text + " (x " + ScaleValue + ")";
			}

			// Adds beige interlaced strips on the back wall behind the Y axis for easier reading.
			NScaleStripStyle ScaleStripStyle = new NScaleStripStyle();
			ScaleStripStyle.SetShowAtWall(ChartWallType.Back, true);
			ScaleStripStyle.Interlaced = true;
			ScaleStripStyle.FillStyle = new NColorFillStyle(Color.Beige);
			ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator.StripStyles.Add(ScaleStripStyle);
			ChartControl.Refresh();
		}

		/// <summary>
		/// A right click records the chart and opens the context menu, then the hit test still runs
		/// for the same click. Any exception is logged and shown, so a failed recolor does not stop
		/// the form.
		/// </summary>
		private void chrtRealizations_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				NChartControl Chart = chrtRealizations;
				if (e.Button == MouseButtons.Right)
				{
					CurrentlySelectedChart = Chart;
					mnuGraphRightClick.Show(Chart.PointToScreen(e.Location));
				}
				// The series count sizes the palette so the colors line up with the series order
				// set in DrawRealizationChart3.
				int SeriesCount = Chart.Charts[0].Series.Count;
				NHitTestResult Result = Chart.HitTest(e.X, e.Y);
				// Clicking the legend header or body restores the original palette and resets the
				// header hint text.
				if (Result.ChartElement == ChartElement.LegendHeader || Result.ChartElement == ChartElement.Legend)
				{
					Chart.Legends[0].Header.Text = "PGs \r\n(Click on item to highlight)";
					List<Color> PredefinedColors;
					PredefinedColors = SSGraphing.GetStaticColorList(SeriesCount);
					NFillStyleSheetConfigurator Configurator;
					Configurator = new NFillStyleSheetConfigurator();
					Configurator.Palette.SeriesColors = PredefinedColors;
					Configurator.MultiColorSeries = false;
					NStyleSheet StyleSheet = new NStyleSheet();
					Configurator.ConfigureSheet(StyleSheet);
					StyleSheet.Apply(Chart.Document);
					Chart.Refresh();
				}
				// Clicking a legend entry highlights the series whose index equals the entry's
				// ObjectIndex and darkens all others.
				if (Result.ChartElement == ChartElement.LegendDataItem)
				{
					Chart.Legends[0].Header.Text = "PGs \r\n(Click here to restore colors)";
					int HighLightItem = Result.ObjectIndex;
					List<Color> PredefinedColors;
					PredefinedColors = SSGraphing.GetStaticColorList(SeriesCount);
					for (int i=0;i<SeriesCount;i++)
					{
						if (i != HighLightItem)
						{
							// Other series are darkened by dividing each channel by 3. For
							// example, (200,100,50) becomes (66,33,16).
							PredefinedColors[i] = Color.FromArgb(255, PredefinedColors[i].R / 3, PredefinedColors[i].G / 3, PredefinedColors[i].B / 3);
						}
						else
						{
							int R, G, B;
							R = PredefinedColors[i].R;
							G = PredefinedColors[i].G;
							B = PredefinedColors[i].B;
							// For a dark highlight color, with every channel at or below 128, each
							// nonzero channel is pushed to 255. For example, (0,128,64) becomes
							// (0,255,255). Otherwise each channel is snapped at 128, so
							// (200,100,50) becomes (255,0,0).
							if(R <= 128 && G <= 128 && B <= 128)
							{
								if (R > 0)
									R = 255;
								if (G > 0)
									G = 255;
								if (B > 0)
									B = 255;
							}
							else
							{
								if (R > 128)
									R = 255;
								else
									R = 0;

								if (G > 128)
									G = 255;
								else
									G = 0;

								if (B > 128)
									B = 255;
								else
									B = 0;
							}
							PredefinedColors[i] = Color.FromArgb(255, R, G, B);
						}
					}
					NFillStyleSheetConfigurator Configurator;
					Configurator = new NFillStyleSheetConfigurator();
					Configurator.Palette.SeriesColors = PredefinedColors;
					Configurator.MultiColorSeries = false;
					NStyleSheet StyleSheet = new NStyleSheet();
					Configurator.ConfigureSheet(StyleSheet);
					StyleSheet.Apply(Chart.Document);
					Chart.Refresh();
				}
			}
			catch (System.Exception ex)
			{
				Mainlog.Error("ncRealizations_MouseDown error", ex);
				MessageBox.Show(ex.Message, "Error changing chart. ");
			}
		}

		/// <summary>
		/// Counts, per red-tagged item, the number of realizations whose red-tag list contains it.
		/// "Total Probability" counts realizations with at least one red tag. Every count is then
		/// divided by the realization count. For example, 3 of 10 realizations tagging "Collapse"
		/// gives 0.3.
		/// </summary>
		public void ShowRedTags(NChartControl RedTagChart, int RunNum)
		{
			List<string> RedTags;
			Dictionary<string, double> AllRedTagValues = new Dictionary<string, double>();
			int TotalRedTagCount = 0;

			foreach (clsResultReal RealItem in ((clsResultAnalysis)this.CurrentResults.AnalysisRuns[RunNum]).Realizations)
			{
				RedTags = RealItem.GetRedTaggedItems();

				if (RedTags.Count > 0)
				{
					foreach (string RedTag in RedTags)
					{
						if (!AllRedTagValues.Keys.Contains(RedTag))
							AllRedTagValues.Add(RedTag, 0.0);
						// A tag is counted once for each time it appears in a realization's list.
						AllRedTagValues[RedTag] += 1;
					}
				}

				if (RedTags.Count > 0)
					TotalRedTagCount = TotalRedTagCount + 1;
			}
			// This key is added after the loop, so it is the last entry before sorting.
			AllRedTagValues.Add("Total Probability", TotalRedTagCount);
			int NumRealizations = ((clsResultAnalysis)this.CurrentResults.AnalysisRuns[RunNum]).Realizations.Count;
			
			Dictionary<string, double> AllRedTagValues2 = AllRedTagValues
				.Select(c => new KeyValuePair<string, double>(c.Key, c.Value / NumRealizations))
				.ToDictionary(o => o.Key, o => o.Value);

			// Copied into a list because a dictionary cannot be sorted. The sort then sets bar and
			// legend order.
			List<KeyValuePair<string, double>> AllRedTagValues3 = new List<KeyValuePair<string, double>>(AllRedTagValues2);

			// This puts the legend items in proper order
			AllRedTagValues3.Sort(delegate (KeyValuePair<string, double> FirstPair, KeyValuePair<string, double> SecondPair) 
			{
				// Sorted order is: other keys alphabetically, then "Residual Drift", then
				// "Collapse", and "Total Probability" last.
				if (FirstPair.Key == "Total Probability")
					return (1);
				if (SecondPair.Key == "Total Probability")
					return (-1);
				if (FirstPair.Key == "Collapse")
					return (1);
				if (SecondPair.Key == "Collapse")
					return (-1);
				if (FirstPair.Key == "Residual Drift")
					return (1);
				if (SecondPair.Key == "Residual Drift")
					return (-1);
				return FirstPair.Key.CompareTo(SecondPair.Key);
			});

			DrawRedTagBar(RedTagChart, AllRedTagValues3);
		}

		/// <summary>
		/// Requires the control to already hold a chart at index 0. Only a missing legend is
		/// created. Draws one bar per entry in list order, with each bar labeled and colored
		/// individually.
		/// </summary>
		public void DrawRedTagBar(NChartControl ChartControl, List<KeyValuePair<string, double>> AllRedTagValues)
		{
			ShowProgress("Calculating Unsafe Placard");
			clsFragilityCurve FCurve;
			NChart ChartObject = ChartControl.Charts[0];
			ChartObject.Series.Clear();

			NLegend ExternalLegend = null;
			if (ChartControl.Legends.Count == 0)
			{
				ExternalLegend = new NLegend();
				ChartControl.Panels.Add(ExternalLegend);
			}
			else
			{
				ExternalLegend = ChartControl.Legends[0];
			}

			ExternalLegend.Dock = DockStyle.Right;
			ExternalLegend.ContentAlignment = ContentAlignment.MiddleCenter;
			ExternalLegend.Mode = LegendMode.Automatic;
			ExternalLegend.Data.ExpandMode = LegendExpandMode.ColsFixed;
			ExternalLegend.Data.ColCount = 1;
			ExternalLegend.ShadowStyle.Type = ShadowType.Solid;
			ExternalLegend.Margins = new NMarginsL(10, 10, 10, 10);
			ChartObject.DisplayOnLegend = ExternalLegend;

			// The Y view is fixed to 0–1 because every value is a fraction of realizations.
			ChartObject.Axis(StandardAxis.PrimaryY).View = new NRangeAxisView(new NRange1DD(0.0, 1.0));
			ChartObject.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Text = "Performance Groups";
			ChartObject.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = "Probability of causing Unsafe Placard";

			NBarSeries Series1;
			ShowProgress("Drawing Unsafe Placard");
			Series1 = (NBarSeries)ChartObject.Series.Add(SeriesType.Bar);
			Series1.Name = "Costs";

			Series1.BorderStyle.Width = new NLength(0, NGraphicsUnit.Pixel);
			Series1.ShadowStyle.Type = ShadowType.GaussianBlur;
			Series1.ShadowStyle.Offset = new NPointL(3, 3);
			Series1.ShadowStyle.Color = Color.FromArgb(80, 0, 0, 0);
			Series1.ShadowStyle.FadeLength = new NLength(5);
			Series1.HasBottomEdge = false;

			string NewKey = null;
			foreach(KeyValuePair<string, double> ListItem in AllRedTagValues)
			{
				// Keys that match a fragility curve are shown as "ID : Name", wrapped at 30
				// characters. Keys such as "Collapse" or "Total Probability" are shown as they
				// stand.
				FCurve = this.CurrentResults.AllUniqueFragilities.GetCurveByID(ListItem.Key);
				if (FCurve != null)
				{
					NewKey = SSString.WrapString(FCurve.ID + " : " + FCurve.Name, 30, true);
				}
				else
				{
					NewKey = ListItem.Key;
				}

				Series1.AddDataPoint(new NDataPoint(ListItem.Value, NewKey));
			}

			// Each bar becomes its own legend entry, showing only its label.
			Series1.Legend.Mode = SeriesLegendMode.DataPoints;
			Series1.Legend.Format = "<label>";
			Series1.DataLabelStyle.Visible = false;

			NFillStyleSheetConfigurator Configurator1;
			Configurator1 = new NFillStyleSheetConfigurator();
			Configurator1.Palette.SeriesColors = SSGraphing.GetStaticColorList(AllRedTagValues.Count);
			// MultiColorSeries is true here, so the palette gives each bar of the single series
			// its own color.
			Configurator1.MultiColorSeries = true;

			NStyleSheet StyleSheet = new NStyleSheet();
			Configurator1.ConfigureSheet(StyleSheet);
			StyleSheet.Apply(ChartControl.Document);
			ChartControl.Refresh();
			ShowProgress("Done");
		}

		/// <summary>
		/// Removes the bars but leaves the chart, legend and axis settings in place for the next
		/// DrawRedTagBar call.
		/// </summary>
		public void ClearRedTags(NChartControl ChartControl)
		{
			NChart ChartObject = ChartControl.Charts[0];
			ChartObject.Series.Clear();
		}

		/// <summary>
		/// Clears existing X-axis cursors first, so only one cursor remains. Its value is set after
		/// it is added to the axis.
		/// </summary>
		private void ConfigureAxisCursors(NChart ChartObject, double StartPoint)
		{
			NAxisCursor curYCursor = new NAxisCursor();

			curYCursor.ValueSnapper = null;
			curYCursor.BeginEndAxis = 0;

			ChartObject.Axis(StandardAxis.PrimaryX).Cursors.Clear();
			ChartObject.Axis(StandardAxis.PrimaryX).Cursors.Add(curYCursor);
			curYCursor.SetValue(StartPoint);
		}

		/// <summary>
		/// Horizontal selection is unsnapped. The vertical edges snap to the axis ruler's min and
		/// max.
		/// </summary>
		private void ConfigureRangeSelections(NCartesianChart ChartObject)
		{
			NRangeSelection rangeSelection1 = new NRangeSelection();

			rangeSelection1.HorizontalValueSnapper = null;
			rangeSelection1.VerticalValueSnapper = new NAxisRulerMinMaxSnapper();

			ChartObject.RangeSelections.Add(rangeSelection1);
		}

		/// <summary>
		/// Mirrors the injuries splitter onto the deaths splitter, unless SplitterResizing shows
		/// that a container resize is underway.
		/// </summary>
		private void spltInjuries_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (SplitterResizing == false)
				this.spltDeaths.SplitterDistance = e.SplitY;
		}

		private void spltDeaths_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (SplitterResizing == false)
				this.spltInjuries.SplitterDistance = e.SplitY;
		}

		/// <summary>
		/// Sets the flag so splitter moves caused by the resize are not mirrored back and forth.
		/// </summary>
		private void spltCasualties_ResizingBegin(object sender, EventArgs e)
		{
			this.SplitterResizing = true;
		}

		/// <summary>
		/// Clears the flag and then aligns injuries to deaths, the reference distance.
		/// </summary>
		private void spltCasualties_Resize(object sender, EventArgs e)
		{
			this.SplitterResizing = false;
			if (this.spltInjuries.SplitterDistance != this.spltDeaths.SplitterDistance)
				this.spltInjuries.SplitterDistance = this.spltDeaths.SplitterDistance;
		}

		/// <summary>
		/// The environmental splitters use the same mirroring and flag as the casualty pair.
		/// </summary>
		private void spltEnvironmentalCarbon_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (SplitterResizing == false)
				this.spltEnvironmentalEnergy.SplitterDistance = e.SplitY;
		}

		private void spltEnvironmentalEnergy_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (SplitterResizing == false)
				this.spltEnvironmentalCarbon.SplitterDistance = e.SplitY;
		}

		private void pltEnvironmental_ResizingBegin(object sender, EventArgs e)
		{
			this.SplitterResizing = true;
		}

		/// <summary>
		/// After a resize, the carbon splitter is aligned to the energy splitter.
		/// </summary>
		private void spltEnvironmental_Resize(object sender, EventArgs e)
		{
			this.SplitterResizing = false;
			if (this.spltEnvironmentalCarbon.SplitterDistance != this.spltEnvironmentalEnergy.SplitterDistance)
				this.spltEnvironmentalCarbon.SplitterDistance = this.spltEnvironmentalEnergy.SplitterDistance;
		}

		/// <summary>
		/// The drilldown form is given the current result set and shown modeless, so both forms
		/// stay usable.
		/// </summary>
		private void btnDrilldown_Click(object sender, System.EventArgs e)
		{
			frmResultDrilldown DrilldownForm = new frmResultDrilldown();
			DrilldownForm.SetResultSet(this.CurrentResults);
			DrilldownForm.Show();
		}

		public void SetResultSet(clsResultSet NewResultSet)
		{
			DialogResult TestResult = DialogResult.Yes;

			// A canceled run hands over no result set: what is shown stays.
			if (NewResultSet == null)
				return;

			// A confirmation is requested only when results are already shown. A first result set
			// is taken without asking.
			if (this.CurrentResults != null)
			{
				TestResult = MessageBox.Show("New Result Set detected, do you want to view it?", "New Result set created", MessageBoxButtons.YesNo);
			}

			if (TestResult == DialogResult.Yes)
			{
				this.CurrentResults = NewResultSet;
				// The file name is cleared so that later window titles treat the new set as
				// unsaved.
				this.LastFileNameUsed = "";
				this.ResultsChanged();
				this.ShowCurrentResults();
			}
		}

		private void btnTimeBased_Click(object sender, System.EventArgs e)
		{
			// The time-based screen opens only when results exist and are marked time-based.
			// Otherwise the user is pointed at the MAFE values.
			if (this.CurrentResults != null && this.CurrentResults.IsTimeBased == true)
			{
				try
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					this.NewResultsScreen = new frmResultsTimeBased();
					// The screen is shown with this form as owner before the results are set. The
					// wait cursor is reset in finally even if loading fails.
					NewResultsScreen.Show(this);
					NewResultsScreen.SetResults(this.CurrentResults);
					string AFileName, APath;
					// The title uses the file part of the last saved path when it can be split.
					// Otherwise the results are shown as unsaved.
					if(this.LastFileNameUsed != "" && SSString.SplitPathFileName(this.LastFileNameUsed, out APath, out AFileName) == true)
					{
							NewResultsScreen.Text = "Time Based Results - " + AFileName;  
					}
					else
					{
						 NewResultsScreen.Text = "Time Based Results - Unsaved Results";
					}
				}
				catch (Exception exc)
				{
					frmResults1.Mainlog.Error("Results screen not loaded", exc);
					MessageBox.Show("Internal error showing log screen.");
				}
				finally
				{
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
			else
				MessageBox.Show("Sorry the required data is missing for this result set. Check your MAFE values.");
		}
	}
}
