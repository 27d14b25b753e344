/*
 * Handles the residual drift grid and chart, the hazard curve chart, the file, print, edit and
 * help menus, and the binding chain from the current project down to its building, floors and
 * collapse modes. Choosing a project in bsClsProject sets CurrentProject and feeds bsClsBuilding
 * and bsClsRuns. The building handler then rebinds the floor and collapse-mode sources,
 * re-subscribes to the building's change events, and fills the EDP combo box, default grids and
 * residual drift chart. FillResidualDriftNonLinear and the residual drift cell handlers share the
 * ResidualDriftFilling flag, so cell changes made while the grid is rebuilt are not written back
 * to the run. Menu handlers log failures and show them in a message box instead of rethrowing.
 */
namespace PactNet.BuildingManager
{
	using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;
    using Nevron.Chart;
    using Nevron.Chart.WinForm;
    using Nevron.GraphicsCore;
	using PactNet.BuildingProject;
	using Fragilities;
    using DalvoVel;
    using PactNet.Shared;
	using log4net;


    /// <summary>
    /// Main form for editing a building project
    /// </summary>
    public partial class frmBuildingManager : Form
    {

        #region Methods

        /// <summary>
        /// The run-editing controls are enabled only when the current item's exact type is clsRun.
        /// A null current item, or any subclass, leaves them disabled.
        /// </summary>
        public void UpdateAnalysisControls()
        {
            // Update control for showing scenario or intesnity
            if (this.bsClsRun.Current != null && this.bsClsRun.Current.GetType() ==  typeof(clsRun))
            {
                this.RunNameTextBox.Enabled = true;
                this.cboAnalysisDirection.Enabled = true;
                this.cboEDPType.Enabled = true;
                this.SATextBox.Enabled = true;
                this.SABetaTextBox.Enabled = true;
            }
            else
            {
                this.RunNameTextBox.Enabled = false;
                this.cboAnalysisDirection.Enabled = false;
                this.cboEDPType.Enabled = false;
                this.SABetaTextBox.Enabled = false;
                this.SATextBox.Enabled = false;
            }
          
            // Scenario mode shows the SA dispersion box and labels the run controls as scenarios.
            if (this.rdoAssesScenario.Checked)
            {
                this.grpIdAnalysis.Text = "Identify Scenario";
                this.RunNameLabel.Text = "Scenario ID";
                this.grpOneAnalysis.Text = "Scenario Set";
                this.BindingNavigatorDeleteItem1.Text = "Delete Scenario";
                this.navAnalysisAddNewItem1.Text = "Add New Scenario";
                this.navlblRun.Text = "Scenario";
                this.navlblRun2.Text = "Scenario";
                this.SABetaTextBox.Visible = true;
                this.SABetaLabel.Visible = true;
                this.lblSimplifiedDispersion.Text = "Dispersion in Response for this Demand Type";
            }
            // Intensity mode hides the SA dispersion box. If neither radio button is checked, the
            // labels keep whatever text they last had.
            if (this.rdoAssesIntensity.Checked)
            {
                this.grpIdAnalysis.Text = "Identify Intensity";
                this.RunNameLabel.Text = "Intensity ID";
                this.grpOneAnalysis.Text = "Intensity Set";
                this.BindingNavigatorDeleteItem1.Text = "Delete Intensity";
                this.navAnalysisAddNewItem1.Text = "Add New Intensity";
                this.navlblRun.Text = "Intensity";
                this.navlblRun2.Text = "Intensity";
                this.SABetaTextBox.Visible = false;
                this.SABetaLabel.Visible = false;
                this.lblSimplifiedDispersion.Text = "Dispersion in Response for this Demand Type";
            }

        }

        
        private void dgvAnalysisSet_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are logged with their column and row indexes and are not rethrown.
            Mainlog.Error("dgvAnalysisSet_DataError Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);

        }


        /// <summary>
        /// Rebuilds every column and the single row of dgvResidualDrift from the current run's
        /// ResidualDriftEDPs. ResidualDriftFilling is true while cells are written, so the
        /// CellValueChanged events raised here do not call ResidualDriftChanged. The flag is
        /// cleared on both the early return and the normal exit.
        /// </summary>
        public void FillResidualDriftNonLinear()
        {
            ResidualDriftFilling = true;
            var rundata = (clsRun)bsClsRun.Current;
            if (rundata == null)
            {
                // With no current run only the rows are cleared; the columns from the previous
                // fill stay.
                this.dgvResidualDrift.Rows.Clear();
                ResidualDriftFilling = false;
                return;
            }
            var MyEDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
            dgvResidualDrift.Rows.Clear();
            dgvResidualDrift.Columns.Clear();
            int NumEQ = rundata.NumEQs;

            // first the label column
            var c0 = new DataGridViewTextBoxColumn();
            // Column 0 holds the row label and is read-only. The change handlers skip it by
            // checking for a column index below 1.
            c0.Name = "dgvcolAnalysisLevel";
            c0.HeaderText = "";
            c0.ReadOnly = true;
            c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvResidualDrift.Columns.Add(c0);

            int i = 0;
            int r;
            string lbl;
            // A nonlinear run gets one editable column per earthquake after the label column. For
            // example, with NumEQs 3 the columns are the label, EQ1, EQ2 and EQ3.
            if (rundata.RunType == clsEDPInput.RunTypes.NonLinear)
            {
                // One per EQ
                for (i = 0; i < NumEQ ; i++)
                {
                    // add the first column title
                    var c1 = new DataGridViewTextBoxColumn();
                    c1.Name = "dgvcolResidual" + i.ToString();
                    c1.HeaderText = "EQ" + (i + 1).ToString ();
                    c1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    this.dgvResidualDrift.Columns.Add(c1);
                }
                lbl = "Maximum Residual Story Drift Ratio";
                // use EDP
                r = dgvResidualDrift.Rows.Add(lbl);
                for (i = 0; i < NumEQ; i++)
                {
                    // The grid column is offset by one from the earthquake index because of the
                    // label column. Earthquake 0 goes to column 1, earthquake 2 to column 3.
                    this.dgvResidualDrift[i + 1, r].Value = rundata.ResidualDriftEDPs.GetValue(i, 0).ToString ();
                }
            }
            else
            {
                // add the first column title
                var c1 = new DataGridViewTextBoxColumn();
                // Any other run type is shown as a Median column and a Dispersion column.
                c1.Name = "dgvcolResidualMedian";
                c1.HeaderText = "Median";
                c1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvResidualDrift.Columns.Add(c1);

                // add the second column title
                var c2 = new DataGridViewTextBoxColumn();
                c2.Name = "dgvcolResidualDispersion";
                c2.HeaderText = "Dispersion";
                c2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvResidualDrift.Columns.Add(c2);

                lbl = "Maximum Residual Story Drift Ratio" ;
                r = dgvResidualDrift.Rows.Add(lbl);
                // If the EDP array holds no earthquakes, the Median and Dispersion cells stay
                // empty.
                if (rundata.ResidualDriftEDPs.NumEQs > 0)
                {

                    // i is still 0 here, because only the nonlinear branch moves it. The median is
                    // therefore read from index (0, 0).
                    this.dgvResidualDrift[1, r].Value = rundata.ResidualDriftEDPs.GetValue(i, 0).ToString();
                    this.dgvResidualDrift[2, r].Value = (rundata.ResidualDriftEDPs.DispersionValue).ToString();
                    
                }
                
                
            }
            // the label column sizes to its text, which Mono's grid does not do when the row's values are set
            dgvResidualDrift.AutoResizeColumn(0);
            // Clearing the flag re-enables write-back for edits the user makes after the fill.
            ResidualDriftFilling = false;
        }

        private void dgvResidualDrift_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Edits to the label column, and changes raised during a fill, are ignored.
                if (e.ColumnIndex < 1 | ResidualDriftFilling) { return; } //use this to force a refill or to avoid filling only
                ResidualDriftChanged(e.RowIndex, e.ColumnIndex);
            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvResidualDrift_CellValueChanged failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Writes one edited residual drift cell back to the current run's ResidualDriftEDPs. The
        /// guard is repeated so that a direct call is also ignored during a fill or for the label
        /// column.
        /// </summary>
        private void ResidualDriftChanged(int Row, int Col)
        {
            if (Col < 1 | ResidualDriftFilling) { return; }; //use this to force a refill or to avoid filling only

            // row zero are EDps.
            // get current selected analysis set
            var currentrun = (clsRun)bsClsRun.Current;
            clsEDPArray edps = currentrun.ResidualDriftEDPs;
            double newval;
            string EDPName = (string)cboEDPType.SelectedItem;
            // Parsed values are stored in the default units of the array's EDP type.
            SSLocalization.Unit pUnit = edps.EDPType.DefaultUnits;
            // For a nonlinear run, column Col maps to earthquake index Col - 1. For example, an
            // edit in column EQ2 (Col 2) sets index (1, 0). If parsing fails here, the same text
            // also fails the second TryParse below, so control reaches the error message.
            if (currentrun.RunType == clsEDPInput.RunTypes.NonLinear)
            {
                if (double.TryParse(this.dgvResidualDrift[Col, Row].Value.ToString(), out newval))
                {
                    edps.SetValue(Col - 1, 0, newval, pUnit); // this is to deal with the edps
                    return;
                }

            }
            if (double.TryParse(this.dgvResidualDrift[Col, Row].Value.ToString(), out newval))
            {
                // For other run types, column 1 is the median, stored at index (0, 0), and column
                // 2 is the dispersion.
                if (Col == 1)
                {
                    edps.SetValue(Col - 1, 0, newval, pUnit); // this is to deal with the edps
                }
                else
                {
                    edps.DispersionValue = newval;
                }
                return;
            }
            
           

            // A non-numeric entry is reported and the cell is reset from the stored data. Setting
            // the cell raises CellValueChanged again, and the restored text parses, so the same
            // value is written back.
            MessageBox.Show("Value must be a number");
            // The dispersion is restored only for column 2 of a non-nonlinear run. Every other
            // column gets its stored earthquake value at Col - 1.
            this.dgvResidualDrift[Col, Row].Value = (currentrun.RunType != clsEDPInput.RunTypes.NonLinear && Col != 1) ? edps.DispersionValue.ToString() : edps.GetValue(Col - 1, 0).Value.ToString();
        }


        /// <summary>
        /// Use residual drift values for this building
        /// </summary>
        private void chkUseResidualDrift_CheckedChanged(object sender, EventArgs e)
        {
            // The median and dispersion text boxes and the grid are editable only while the
            // checkbox is checked.
            if (chkUseResidualDrift.Checked)
            {
                txtResidualDriftDisp.Enabled = true;
                txtResidualDriftMedian.Enabled = true;
                dgvResidualDrift.Enabled = true;
            }
            else
            {
                txtResidualDriftDisp.Enabled = false;
                txtResidualDriftMedian.Enabled = false;
                dgvResidualDrift.Enabled = false;
            }
        }

        /// <summary>
        /// Draws the series along with the legend
        /// </summary>
        public void DrawResidualCurve(Nevron.Chart.WinForm.NChartControl DSGraph, double Median, double Dispersion)
        {
            // Plots one line of the lognormal probability curve over drift, from zero up to a
            // rounded maximum based on three times the median. The chart's first legend is reused,
            // and its series are cleared before drawing.
            Color lineColor = Color.Red;
            double fDrift = 0;
            double min = 0;
            double max = 0;
            double majorStep = 0;

                   
            //---- Determine the drift range
            SSGraphing.FindRoundedValues(0, Median * 3, 5, out min, out max, out majorStep);
            // This call overwrites min, max and majorStep from the call above, so the loop uses
            // its results.
            SSGraphing.FindRoundedValues(0, Median * 3, 100, out min, out max, out majorStep);

            var MyChart = DSGraph.Charts[0];
            MyChart.Series.Clear();
            // With a zero step the loop below could never end. The chart is left without a series.
            if (majorStep == 0) {return ;}
			
            NLineSeries DataSeries = null;
			
            //'get the ds legend
            NLegend dsLegend = null;
            dsLegend = DSGraph.Legends[0];

            MyChart.DisplayOnLegend = dsLegend;

            //'style the series
            //'set title
            //'----x is the loading parameter
			
			NLinearScaleConfigurator MyScaleConfigurator = new NLinearScaleConfigurator();
			// Each draw replaces the x-axis configurator with a new linear scale and titles it.
			// Only the title of the existing y-axis configurator is changed.
			MyScaleConfigurator.Title.Text = "Building Residual Story Drift Ratio";
			MyChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = MyScaleConfigurator;
			MyChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = "P(DS)";
            
			DataSeries = (NLineSeries)MyChart.Series.Add(SeriesType.Line);
			DataSeries.BorderStyle.Width = new NLength(2);
			DataSeries.MarkerStyle.Visible = false;
			DataSeries.DataLabelStyle.Visible = false;
			// The chart has a single series, named for the first damage state.
			DataSeries.Name = "Damage State 1 - Irrepairable";
			fDrift = 0;

            //---- Draw the series
			while (fDrift <= max)
			{
				DataSeries.AddDataPoint(new NDataPoint(fDrift, PactNet.Shared.Globals.SingleLogNormCalculation(fDrift, Median, Dispersion)));
				fDrift += majorStep;
			}
            DataSeries.FillStyle = new NColorFillStyle(lineColor);
            DataSeries.BorderStyle.Color = lineColor;
			// UseXValues makes the drift values, not the point indexes, the x coordinates.
			DataSeries.UseXValues = true;

			DSGraph.Refresh();
        }

        

        /// <summary>
        /// Redraw the residual drift curve after the values are edited
        /// </summary>
        private void txtResidualDrift_Validated(object sender, EventArgs e)
        {
            // The curve is redrawn from the median and dispersion stored on the current building,
            // not from the text boxes. A current building is needed.
            var currentBuilding = (clsBuilding)this.bsClsBuilding.Current;
            DrawResidualCurve(chrtResidualDrift, currentBuilding.ResidualDriftMedian, currentBuilding.ResidualDriftDisp);
        }
        
        private void dgvResidualDrift_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Logged with column and row indexes; not rethrown.
            Mainlog.Error("dgvResidualDrift_DataError Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);

        }


        #region Site Hazard Tab

        /// <summary>
        /// Draw the hazard curve
        /// </summary>
        /// <param name="GraphControl"></param>
        public void DrawHazardCurve(NChartControl GraphControl, clsRuns AllRuns)
        {
            // Redraws the hazard curve from scratch: legends and series are cleared, the x axis is
            // a linear spectral acceleration scale, and the y axis is a logarithmic frequency
            // scale. GraphControl's first chart must be an NCartesianChart, or the cast throws.
            var MyChart = (NCartesianChart)GraphControl.Charts[0];
            GraphControl.Legends.Clear();
            MyChart.Series.Clear();

            NLinearScaleConfigurator MyScaleConfigurator = new NLinearScaleConfigurator();
            MyChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = MyScaleConfigurator;
            MyChart.Axis(StandardAxis.PrimaryX).ScaleConfigurator.Title.Text = "Spectral Acceleration (g)";

            // The log scale draws interlaced strips and dotted minor grid lines on the back wall
            // and floor, with three minor ticks between major ticks.
            NLogarithmicScaleConfigurator MyLogarithmicScaleConfigurator = new NLogarithmicScaleConfigurator();
            MyLogarithmicScaleConfigurator.MajorGridStyle.SetShowAtWall(ChartWallType.Back, true);
            MyLogarithmicScaleConfigurator.MinorGridStyle.LineStyle.Pattern = LinePattern.Dot;
            MyLogarithmicScaleConfigurator.MinorGridStyle.SetShowAtWall(ChartWallType.Back, true);
            MyLogarithmicScaleConfigurator.MinorTickCount = 3;
            MyLogarithmicScaleConfigurator.MajorTickMode = MajorTickMode.AutoMinorTicks;
            NScaleStripStyle MyScaleStripStyle = new NScaleStripStyle();
            MyScaleStripStyle.FillStyle = new NColorFillStyle(Color.LightGoldenrodYellow);
            MyScaleStripStyle.SetShowAtWall(ChartWallType.Back, true);
            MyScaleStripStyle.SetShowAtWall(ChartWallType.Floor, true);
            MyScaleStripStyle.Interlaced = true;
            MyLogarithmicScaleConfigurator.StripStyles.Add(MyScaleStripStyle);
            MyLogarithmicScaleConfigurator.CustomStep = 1d;
            MyChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator = MyLogarithmicScaleConfigurator;
            MyChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = "Mean Annual Frequency of Exceedance";
            

            
            double MAFE;  // Mean annual frequency of exceedance
            double SA; // spectem value in g

            NLineSeries DataSeries = null;
            DataSeries = (NLineSeries)MyChart.Series.Add(SeriesType.Line);
            DataSeries.MarkerStyle.PointShape = PointShape.Sphere;
            DataSeries.MarkerStyle.Visible = true;
            DataSeries.DataLabelStyle.Visible = false;

            //'style the series

            DataSeries.FillStyle = new NColorFillStyle(Color.Red);
            DataSeries.BorderStyle = new NStrokeStyle(Color.Red) ;
            DataSeries.MarkerStyle.FillStyle = new NColorFillStyle(Color.DarkRed);
            DataSeries.MarkerStyle.BorderStyle = new NStrokeStyle (Color.DarkRed);  
            DataSeries.MarkerStyle.Width = new NLength(2, NRelativeUnit.ParentPercentage);  // 2% of parent width
            DataSeries.MarkerStyle.Height = new NLength(2, NRelativeUnit.ParentPercentage);  // 2% of parent width

            //---- Write starting point
            double LastSA = AllRuns.MinPointSA;
            // The first point is the run set's minimum point. Each run then adds two points: its
            // own (SA, MAFE) and the end point from GetDeltaSAEnd and GetDeltaMAFEEnd. This gives
            // 1 + 2 × NumRuns points in all.
            DataSeries.AddDataPoint(new NDataPoint(LastSA, AllRuns.MinPointMAFE));

            //---- Write all intermittent points
            int i;
            for (i = 0; i <= AllRuns.NumRuns - 1; i++)
            {
                MAFE = AllRuns.AllRuns[i].MAFE;
                SA = AllRuns.AllRuns[i].SA;

                DataSeries.AddDataPoint(new NDataPoint(SA, MAFE));
                DataSeries.AddDataPoint(new NDataPoint(AllRuns.GetDeltaSAEnd(i), AllRuns.GetDeltaMAFEEnd(i)));

            }

            //---Change marker styles for intermittent markers
            NMarkerStyle tmpNMarkerStyle = new NMarkerStyle();
            tmpNMarkerStyle.FillStyle = new NColorFillStyle(Color.White);
            tmpNMarkerStyle.PointShape = DataSeries.MarkerStyle.PointShape;
            tmpNMarkerStyle.Visible = true;
            tmpNMarkerStyle.Height = DataSeries.MarkerStyle.Height;
            tmpNMarkerStyle.Width = DataSeries.MarkerStyle.Width;
            // Index 0, the minimum point, gets a white marker, and the loop below repeats this for
            // every even index. With two runs, indexes 0, 2 and 4 (the minimum and both end
            // points) are white, and 1 and 3 (the runs) keep the dark red marker.
            DataSeries.MarkerStyles[0] = tmpNMarkerStyle;
            for (i = 0 ; i < DataSeries.Values.Count ; i += 2)
            {
                    // set white marker
                    DataSeries.MarkerStyles[i] = tmpNMarkerStyle;
            }
            // X values come from the SA values of the points, not from their positions.
            DataSeries.UseXValues = true;
            GraphControl.Refresh();
        }

        

        /// <summary>
        /// Draws the graph of the hazard curve
        /// </summary>
        private void btnHazardDraw_Click(System.Object sender, System.EventArgs e)
        {
            string msgerr;
            // The curve is validated before drawing, but it is drawn even when validation fails. A
            // drawing failure is only logged. The validation message, if not empty, is shown after
            // the draw.
            msgerr = CurrentProject.AllRuns.ValidateHazardCurve();
            try
            {
                DrawHazardCurve(this.chrtHazardCurve, CurrentProject.AllRuns);
            }
            catch (Exception ex)
            { 
                Mainlog.Error("Error drawing graph", ex);
            };
            
            if (msgerr != "")
            {
                MessageBox.Show("The hazard curve has an error:\r\n" + msgerr);
            }

        }
       

        private void dgvHazardCurve_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            

        }
        private void dgvHazardCurve_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {

        }


        private void dgvHazardCurve_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Mainlog.Error("dgvHazardCurve_CellContentClick Column:" + e.ColumnIndex.ToString() + "  Row: " + e.RowIndex.ToString(), e.Exception);

        }
        #endregion


        /// <summary>
        /// Sets up the hazard curve for easy entry
        /// </summary>
        private void btnHazardEnterRanges_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog edits the run set that is current in bsClsRuns. The chart is redrawn
                // and the bindings refreshed only if the dialog reports a change.
                // ResetBindings(false) signals changed values, not a changed list schema.
                var currentRuns = (clsRuns)bsClsRuns.Current;
                frmHazardCurveRanges FrmHaz = new frmHazardCurveRanges(currentRuns);
                FrmHaz.ShowDialog();
                if (FrmHaz.RunsChanged)
                {
                    DrawHazardCurve(this.chrtHazardCurve, currentRuns);
                    bsClsRuns.ResetBindings(false);
                } 
                // ShowDialog does not dispose the form when it closes, so it is disposed here.
                FrmHaz.Dispose();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Could not open hazard ranges form", ex);
                throw;
            }

        }
        #endregion

        #region Main tool strip

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If IsOKToCloseProject returns false, the open is abandoned and the current
                // project stays loaded.
                if (!IsOKToCloseProject()) { return; }
                OpenProject();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error opening project", ex);
                MessageBox.Show("Could not open project :" + ex.Message);
            }

        }
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Save failures are logged and shown to the user, and the project stays open.
                SaveAsCurrentProject();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error saving project", ex);
                MessageBox.Show("Could not save project :" + ex.Message);
            }


        }

        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // As with Open, the new project is created only after IsOKToCloseProject agrees.
                if (!IsOKToCloseProject()) { return; }
                NewCurrentProject();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error creating new project", ex);
                MessageBox.Show("Could not create new project :" + ex.Message);
            }

        }
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Validate runs validation on the focused control first, so an edit still being typed
            // is checked before the save reads the project.
            this.Validate();
            try
            {
                SaveCurrentProject();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error saving project", ex);
                MessageBox.Show("Could not save project :" + ex.Message);
            }


        }
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handler asks IsOKToCloseProject and may cancel the
            // close.
            this.Close();

        }
        private void OptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The options dialog is modal and is disposed once it closes.
                PactNet.Shared.frmUserOptions uo = new PactNet.Shared.frmUserOptions();
                uo.ShowDialog();
                uo.Dispose();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error showing user options", ex);
                MessageBox.Show("Error showing user options :" + ex.Message);
            }

        }

        #endregion
        #region PrintTools
        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings chosen here are read from printDialog1.PrinterSettings by the print
                // and preview commands.
                printDialog1.ShowDialog(this);

                printDialog1.Dispose();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error showing print dialog", ex);
                MessageBox.Show("Error showing print dialog:" + ex.Message);
            }
        }
        private void PrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the selected tab page is printed, using the settings from the page setup
                // dialog.
                TabPage currentpage =  tabMain.SelectedTab;
                PrintControl.ControlPrint MyPrintDoc = new PrintControl.ControlPrint(currentpage);
                MyPrintDoc.PrinterSettings = printDialog1.PrinterSettings;
                MyPrintDoc.Print();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Print Failed", ex);
                MessageBox.Show("Print Failed" + ex.Message);
            }
        }
        private void PrintPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview uses the same document type and printer settings as Print. The
                // document is disposed after the modal preview closes.
                PrintControl.ControlPrint MyPrintDoc = new PrintControl.ControlPrint(tabMain.SelectedTab);
                MyPrintDoc.PrinterSettings = printDialog1.PrinterSettings;
                printPreviewDialog1.Document = MyPrintDoc;
                printPreviewDialog1.ShowDialog();
                MyPrintDoc.Dispose();
            }
            catch (Exception ex)
            {
                Mainlog.Error("Print Preview Failed", ex);
                MessageBox.Show("Print Preview Failed" + ex.Message);
            }
        }
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region Edit
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The edit commands act on this form through SSUI. Failures are logged but not
                // shown to the user.
                SSUI.CopyFromFormControlToClipboard(this);
            }
            catch (Exception ex)
            {
                Mainlog.Error("Copy Failed", ex);
            }

        }
        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SSUI.PasteToFormControlFromClipboard(this);
            }
            catch (Exception ex)
            {
                Mainlog.Error("Paste Failed", ex);
            }
        }
        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SSUI.CutFromFormControlToClipboard(this);
            }
            catch (Exception ex)
            {
                Mainlog.Error("Cut failed", ex);
            }
        }
        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SSUI.SelectAllInFormControl(this);
            }
            catch (Exception ex)
            {
                Mainlog.Error("Select all failed", ex);
            }
        }
        #endregion
        #region Help
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The About form is modal and is disposed after it closes.
                PactNet.Shared.frmAbout AboutForm = new PactNet.Shared.frmAbout();
                AboutForm.ShowDialog();
                AboutForm.Dispose();
            }
            catch (Exception ex)
            {
                Mainlog.Error("About Menu failed", ex);
            }

        }
        #endregion



        /// <summary>
        /// When the current building project changes this is where links are
        /// managed between the building and the new runs data
        /// </summary>
        private void bsClsProject_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler is the root of the binding chain. Setting the building and run-set
                // sources feeds the bsClsBuilding and bsClsRuns handlers, which rebind the floor,
                // run and collapse sources in turn.
                this.CurrentProject = (clsProject)bsClsProject.Current;
                // set some local businessobject directly for easier coding in this class
                this.bsClsBuilding.DataSource = CurrentProject.Building;  // in this case this essentially the project
                this.bsClsRuns.DataSource = CurrentProject.AllRuns;

            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsProject_CurrentChanged failed", ex);
                throw;
            }
        }


        private void bsClsBuilding_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                // The building is used without a null check. With no current building, the handler
                // throws, and the error is logged and rethrown.
                var localbuilding = (clsBuilding)bsClsBuilding.Current;

                //And fill other grids and details (complement to filling CGrid form datatable)
                // the building groups
                this.bsBuildingSpecFloorDefaults.DataSource = localbuilding.Floors;

                // The same Floors list feeds three binding sources, and each keeps its own current
                // position. This lets the defaults, performance-group and percent views select
                // different floors.
                this.bsFloorsPGs.DataSource = localbuilding.Floors;


                // percents
                this.bsFloorsPopulationPercents.DataSource = localbuilding.Floors;

                // specified tab
                this.bsClsCollapseModes.DataSource = localbuilding.CollapseModes;

                // add event handler for resetting
                localbuilding.NumFloorsChanged -= this.FloorsChanged;
                // Each handler is removed before it is added, so selecting the same building again
                // does not subscribe it twice.
                localbuilding.EDPsChanged -= this.CurrentBuilding_EDPsChanged;
                localbuilding.PropertyChanged -= this.CurrentBuilding_PropertyChanged;

                localbuilding.NumFloorsChanged += this.FloorsChanged;
                localbuilding.EDPsChanged += this.CurrentBuilding_EDPsChanged;
                localbuilding.PropertyChanged += this.CurrentBuilding_PropertyChanged;


                //Refresh current data in EDP type box
                FillCboEDPType();
                FillDefaultBuildingLabels();
              
                // typical non structural components tab
                var localdefaults = localbuilding.FragilityDefaults;
                FillDefaultsGrid(dgvTypicalNonStructDefaults, localdefaults);
                FillTypicalPopulationPercents();
                DrawResidualCurve(chrtResidualDrift, localbuilding.ResidualDriftMedian, localbuilding.ResidualDriftDisp);
                
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsBuilding_CurrentChanged failed", ex);
                throw;
            }
        }


        /// <summary>
        /// Deal with updating a default percentile change
        /// </summary>
        private void CurrentBuilding_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Only a change to DefaultPopulationPercents refills the defaults grid; other
                // property changes are ignored. The grid is filled from the building that raised
                // the event.
                if (e.PropertyName == "DefaultPopulationPercents")
                {
                    FillDefaultsGrid(dgvTypicalNonStructDefaults, ((clsBuilding)sender).FragilityDefaults);
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("CurrentBuilding_PropertyChanged failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Handle when the EDPs change
        /// </summary>
        private void CurrentBuilding_EDPsChanged(object sender, clsBuilding.EDPsChangedEvent e)
        {
            try
            {
                // Any change to the building's EDPs rebuilds the EDP combo box.
                FillCboEDPType();
            }
            catch (Exception ex)
            {
                Mainlog.Error("FillCboEDPType failed", ex);
                throw;
            }
        }


        /// <summary>
        /// This returns the list of EDPs that are currently used in the fragility curves etc in a combo box
        /// for reference when editing / viewing other parts of the data
        /// </summary>
        public void FillCboEDPType()
        {
            // Lists the EDP names used by the current building. Keys containing "Default"
            // (case-sensitive) are added to sortededps first and the others after. The combo box
            // is then filled by enumerating sortededps.
            var localbuilding = (clsBuilding)bsClsBuilding.Current;
            var edps = localbuilding.AllEDPsUsed;
            if (edps.Count == 0)
            {
                // With no EDPs, the selection is cleared before the items are removed, which
                // leaves the box empty.
                cboEDPType.SelectedIndex = -1;
                cboEDPType.Items.Clear();
                return;
            }
            // Sort into default and user default
            var sortededps = new Dictionary<string, clsEDPType>();
            //---- Default EDP from shared program
            foreach (string key in edps.Keys)
            {
                if (key.Contains("Default"))
                {
                    sortededps.Add(key, edps[key]);
                }
            }
            //---- User created EDP
            foreach (string key in edps.Keys)
            {
                if (!key.Contains("Default"))
                {
                    sortededps.Add(key, edps[key]);
                }
            }

            // fill useables with array
            cboEDPType.Items.Clear();
            foreach (string key in sortededps.Keys)
            {
                cboEDPType.Items.Add(key);
            }
            // When there is at least one EDP, the first entry is always selected.
            cboEDPType.SelectedIndex = 0;            // pick first one

        }
        /// <summary>
        /// Change the number of floors.
        /// </summary>
        public void FloorsChanged(System.Object sender, clsBuilding.BuildingEvent e)
        {
            try
            {
                var build = (clsBuilding)bsClsBuilding.Current;
                // A change in floor count refills the analysis grid and the performance groups.
                // ResetCurrentItem then makes controls bound to the floor defaults re-read the
                // current floor.
                this.FillAnalysisGrid();
                this.FillPerfGroups();
                this.bsBuildingSpecFloorDefaults.ResetCurrentItem();
            }
            catch (Exception ex)
            {
                Mainlog.Error("FloorsChanged failed", ex);
                throw;
            }
        }

        
        private void bsClsCollapseModes_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                var collapse = (clsCollapseModes)bsClsCollapseModes.Current;
                // The grids are filled for the selected set before bsClsCollapseMode is rebound to
                // its modes. The single-mode handler below then fills the consequence grid.
                FillCollapseDGVs(collapse);
                bsClsCollapseMode.DataSource = collapse.AllCollapseModes;
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsCollapseModes_CurrentChanged failed", ex);
                throw;
            }
        }

        private void bsClsCollapseMode_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                var collapse = (clsCollapseMode)bsClsCollapseMode.Current;
                // Refills the consequence grid for the collapse mode that is now current.
                FillCollapseConsequenceDGV(collapse);
            }
            catch (Exception ex)
            {
                Mainlog.Error("bsClsCollapseMode_CurrentChanged failed", ex);
                throw;
            }
        }
    }
}
