/*
 * Shows the annualized results of a time-based result set (one whose analyses carry MAFE values):
 * the annual probabilities of collapse, unsafe placard and loss by residual drift, and one
 * exceedance chart per measure. Each chart is the hazard-integrated curve of the set, drawn by
 * DrawIntegratedChartArea, which the result report also uses to draw its charts off-screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using PactNet.Results;
using PactNet.Shared;

namespace PactNet.ResultManager
{
    public partial class frmResultsTimeBased : Form
    {
        private clsResultSet CurrentResults;
        private Label lblProbabilities;
        private TabControl tabcMain;

        /// <summary>
        /// The label is added after the fill-docked tab control, so the label takes the top strip
        /// and the tabs fill the rest.
        /// </summary>
        public frmResultsTimeBased()
        {
            this.Size = new Size(900, 650);
            this.tabcMain = new TabControl();
            this.tabcMain.Dock = DockStyle.Fill;
            this.lblProbabilities = new Label();
            this.lblProbabilities.Dock = DockStyle.Top;
            this.lblProbabilities.Height = 60;
            this.Controls.Add(this.tabcMain);
            this.Controls.Add(this.lblProbabilities);
            this.Text = "Time Based Results";
        }

        /// <summary>
        /// Fills the probabilities and one tab per measure from the set's integrated results.
        /// </summary>
        public void SetResults(clsResultSet NewResults)
        {
            this.CurrentResults = NewResults;
            this.lblProbabilities.Text = "Annualized probability of collapse: " + NewResults.GetIntegratedCollapse().ToString() +
                "\r\nAnnualized probability of unsafe placard: " + NewResults.GetIntegratedRedTag().ToString() +
                "\r\nAnnualized probability of complete loss due to residual drift: " + NewResults.GetIntegratedResidualDrift().ToString();
            // Cleared first so that calling SetResults again replaces the tabs instead of adding
            // to them.
            this.tabcMain.TabPages.Clear();
            // All charts use the same bin count from the user options.
            int Bins = clsUserOptions.DefaultHistogramBins;
            // The cost curve is kept in a variable because its CurveIncrement is shown in the
            // X-axis title.
            clsResultSetViewCurve Curve = NewResults.GetIntegratedCostResults(null, null, null).GetHistogram(Bins);
            AddChartTab("Repair Cost", Curve, "$C (U.S. " + Curve.CurveIncrement.ToString() + " Dollars)", "Annual P (total repair cost >= $C)");
            // Serial and parallel repair time are separate integrations, selected by the final
            // flag.
            AddChartTab("Serial Repair Time", NewResults.GetIntegratedTimeResults(null, null, null, true).GetHistogram(Bins),
                "Repair Time (Total Days) -- Using Serial", "Annual P (total repair time >= Time)");
            AddChartTab("Parallel Repair Time", NewResults.GetIntegratedTimeResults(null, null, null, false).GetHistogram(Bins),
                "Repair Time (Total Days) -- Using Parallel", "Annual P (total repair time >= Time)");
            AddChartTab("Fatalities", NewResults.GetIntegratedDeathResults(null, null, null).GetHistogram(Bins), "Number of Fatalities", "Annual P (Total >= Fatalities)");
            AddChartTab("Injuries", NewResults.GetIntegratedInjuryResults(null, null, null).GetHistogram(Bins), "Number of Injuries", "Annual P (Total >= Injuries)");
            AddChartTab("Carbon", NewResults.GetIntegratedCarbonResults(null, null, null).GetHistogram(Bins), "Embodied Carbon (kg)", "Annual P (Total >= Carbon)");
            AddChartTab("Energy", NewResults.GetIntegratedEnergyResults(null, null, null).GetHistogram(Bins), "Embodied Energy (MJ)", "Annual P (Total >= Energy)");
        }

        private void AddChartTab(string Title, clsResultSetViewCurve Curve, string XAxisTitle, string YAxisTitle)
        {
            TabPage Page = new TabPage(Title);
            NChartControl Chart = new NChartControl();
            Chart.Dock = DockStyle.Fill;
            Page.Controls.Add(Chart);
            // The page is added before drawing, and every tab is drawn with the intensity-adjusted
            // analysis lines.
            this.tabcMain.TabPages.Add(Page);
            DrawIntegratedChartArea(Chart, Curve, Title, XAxisTitle, YAxisTitle, true);
        }

        /// <summary>
        /// Draws the set's annual exceedance curve up to its reasonable maximum, with one line per
        /// analysis: its intensity-adjusted share when UseAdjustedCurves, else its own exceedance.
        /// </summary>
        public void DrawIntegratedChartArea(NChartControl ChartControl, clsResultSetViewCurve Curve, string ChartTitle, string XAxisTitle, string YAxisTitle, bool UseAdjustedCurves)
        {
            // The control must already have a chart and a legend at index 0. Clearing the series
            // lets a redraw on the same control replace the old lines.
            NChart myChart = ChartControl.Charts[0];
            NLegend myLegend = ChartControl.Legends[0];
            myLegend.Header.Text = ChartTitle;
            myChart.Series.Clear();
            myChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = new NLinearScaleConfigurator();
            myChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Text = XAxisTitle;
            myChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator = new NLinearScaleConfigurator();
            myChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = YAxisTitle;
            // The larger of the total's and the analyses' reasonable maxima is used, so no line is
            // cut short.
            int LastPoint = Math.Max(Curve.ReasonableTotalXMaxPoint, Curve.GetReasonableXMaxPointForAllCurves(UseAdjustedCurves));
            // The X axis runs from 0 to CurveIncrement × LastPoint; with an increment of 1000 and
            // LastPoint 50 it spans 0 to 50000.
            myChart.Axis(StandardAxis.PrimaryX).View = new NRangeAxisView(new Nevron.GraphicsCore.NRange1DD(0, Curve.CurveIncrement * LastPoint));

            NLineSeries Total = AddLine(myChart, myLegend, "Total");
            // The bound is inclusive, so each line has LastPoint + 1 points, 51 in the example
            // above.
            for (int i = 0; i <= LastPoint; i++)
                Total.AddDataPoint(new NDataPoint(Curve.CurveIncrement * i, Curve.GetCurvePointValue(i)));
            for (int Run = 0; Run < Curve.NumRuns; Run++)
            {
                NLineSeries RunLine = AddLine(myChart, myLegend, "Analysis " + (Run + 1).ToString());
                for (int i = 0; i <= LastPoint; i++)
                    RunLine.AddDataPoint(new NDataPoint(Curve.CurveIncrement * i, UseAdjustedCurves ? Curve.AllCurvesArray[Run, i]
                        : 1 - Curve.AllAnalysisViewCurves[Run].GetCurvePercent(Curve.CurveIncrement * i)));
            }
            // Refresh makes the new series appear even on a control that is not yet shown on
            // screen.
            ChartControl.Refresh();
        }

        private static NLineSeries AddLine(NChart myChart, NLegend myLegend, string Name)
        {
            NLineSeries Line = (NLineSeries)myChart.Series.Add(SeriesType.Line);
            Line.Name = Name;
            // UseXValues places points at the X values given instead of at their order in the
            // series.
            Line.UseXValues = true;
            Line.DataLabelStyle.Visible = false;
            Line.MarkerStyle.Visible = false;
            Line.Legend.DisplayOnLegend = myLegend;
            Line.Legend.Mode = SeriesLegendMode.Series;
            return Line;
        }
    }
}
