/*
 * Shows the scenario/intensity results viewer, a partial form whose other members do the loading,
 * drawing and saving that it calls. Load mirrors the user options into the menus while InFormLoad
 * is set, so the CheckedChanged handlers do not write them back, and then prepares the charts.
 * Loaded results flow through LoadProjectResults with CurrentResults_ProgressReport as the
 * progress sink, ResultsChanged refills the export lists and title, and ShowCurrentResults fills
 * cboAnalysis, whose selection redraws the main charts. Clicks on a main chart are turned into an
 * X value on that chart's scale and passed to SetCursorPoint.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using log4net;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using PactNet.Fragilities;
using PactNet.Results;
using PactNet.Shared;
using PrintControl;
using DalvoVel;
using DalvoVel.SSControlMods;

#endregion

namespace PactNet.ResultManager
{
	public partial class frmResults1 : Form
	{
		/// <summary>
		/// Null means no results are loaded; ResultsChanged then only resets the title.
		/// </summary>
		public clsResultSet CurrentResults = null;
		public string LastFileNameUsed = "";
		/// <summary>
		/// One analysis view and one draw point per measure: cost, time, deaths, injuries, carbon
		/// and energy.
		/// </summary>
		public clsResultAnalysisView CurrentCostView = null;
		public clsResultAnalysisView CurrentTimeView = null;
		public clsResultAnalysisView CurrentDeathView = null;
		public clsResultAnalysisView CurrentInjuryView = null;
        public clsResultAnalysisView CurrentCarbonView = null;
        public clsResultAnalysisView CurrentEnergyView = null;
		public VectorWrapper CurrentCostDrawPoint = new VectorWrapper();
		public VectorWrapper CurrentTimeDrawPoint = new VectorWrapper();
		public VectorWrapper CurrentDeathDrawPoint = new VectorWrapper();
		public VectorWrapper CurrentInjuryDrawPoint = new VectorWrapper();
        public VectorWrapper CurrentCarbonDrawPoint = new VectorWrapper();
        public VectorWrapper CurrentEnergyDrawPoint = new VectorWrapper();
		public frmResultsTimeBased NewResultsScreen;
		private static ILog Mainlog;
		public Globals.ResultViewTypes CurrentRealizationsGraphDisplay;
		/// <summary>
		/// Set for the whole of frmResults1_Load so that setting the option menus' Checked state
		/// there does not write back to clsUserOptions.
		/// </summary>
		private bool InFormLoad = false;
		private NChartControl CurrentlySelectedChart;
		private bool SplitterResizing = false;

		public frmResults1()
		{
			Mainlog = Logger.Mainlog;
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Only the six main charts get drill-down clicks; the PG, realization and red-tag
			// charts do not.
			chrtCostMain.MouseClick += OnCostChartMouseClick;
			chrtTimeMain.MouseClick += OnTimeChartMouseClick;
			chrtDeathMain.MouseClick += OnDeathChartMouseClick;
			chrtInjuryMain.MouseClick += OnInjuryChartMouseClick;
            chrtEnviroCarbonMain.MouseClick += OnCarbonChartMouseClick;
            chrtEnviroEnergyMain.MouseClick += OnEnergyChartMouseClick;
		}

#region STARTUP

		private void frmResults1_Load(object sender, EventArgs e)
		{
			clsElementCodes.LoadElementDescriptions(Globals.DataFiles() + "\\ElementLibraryCodes.xml");
			// Set before the menus are checked, because each Checked assignment raises a
			// CheckedChanged handler that tests this flag.
			InFormLoad = true;
			if (clsUserOptions.UseLognormalCurves)
			{
				mnurdoMainOptionsCursormodeCurve.Checked = true;
			}
			else
			{

				mnurdoMainOptionsCursormodeBuckets.Checked = true;
			}
			SetFragilityGroupingLevelMenu();
			if (clsUserOptions.FragilityAlwaysRemoveZeroResults)
			{
				tsbRemoveZeroTrue.Checked = true;
			}
			else
			{
				tsbRemoveZeroFalse.Checked = true;
			}
			tstxtMinFragPercent.Text = clsUserOptions.FragilityShowMinPercent.ToString();
			// Hooked in code; an edit to the minimum percent is validated and the charts are
			// redrawn when the box loses focus.
			tstxtMinFragPercent.LostFocus += tstxtMinFragPercent_LostFocus;
			FillRecentResults();
			NevronRoutines.AddCommandBars(chrtCostMain, false);
			NevronRoutines.AddCommandBars(chrtCostPGs, false);
			NevronRoutines.AddCommandBars(chrtDeathMain, false);
			NevronRoutines.AddCommandBars(chrtDeathPGs, false);
			NevronRoutines.AddCommandBars(chrtInjuryMain, false);
			NevronRoutines.AddCommandBars(chrtInjuryPGs, false);
            NevronRoutines.AddCommandBars(chrtEnviroEnergyMain, false);
            NevronRoutines.AddCommandBars(chrtEnviroEnergyPGs, false);
            NevronRoutines.AddCommandBars(chrtEnviroCarbonMain, false);
            NevronRoutines.AddCommandBars(chrtEnviroCarbonPGs, false);
			NevronRoutines.AddCommandBars(chrtRealizations, false);
			NevronRoutines.AddCommandBars(chrtRedTags, false);
			NevronRoutines.AddCommandBars(chrtTimeMain, false);
			NevronRoutines.AddCommandBars(chrtTimePGs, false);

			SetupGraphs();
			// Cleared only after SetupGraphs, so option handlers raised during chart setup are
			// also ignored.
			InFormLoad = false;
		}

		private void ResultsChanged()
		{
			try
			{
				if (CurrentResults == null)
				{
					Text = "Scenario/Intensity Results";
					return;
				}
				// Each list is rebuilt with an "All ..." entry at index 0, so the real entries
				// start at index 1.
				lstExportPGs.Items.Clear();
				lstExportFloors.Items.Clear();
				lstExportDirections.Items.Clear();
				lstExportDirections.Items.Add("All Directions");
				lstExportFloors.Items.Add("All Floors");
				lstExportPGs.Items.Add("All Performance Groups");
				int i;
				// The bound is inclusive, giving NumFloors + 1 floors; with NumFloors 3, floors 0
				// to 3 are listed with labels (1) to (4).
				for (i = 0; i <= CurrentResults.MasterProject.Building.NumFloors; i++)
				{
					lstExportFloors.Items.Add(CurrentResults.MasterProject.Building.GetFloor(i).FloorName + " (" + (i + 1).ToString() + ")");
				}
				lstExportDirections.Items.Add("Direction 1");
				lstExportDirections.Items.Add("Direction 2");
				lstExportDirections.Items.Add("Non-Directional");
				// The performance groups come from the first realization of the first analysis, so
				// at least one of each must exist; otherwise the exception is logged and rethrown.
				foreach (string id in CurrentResults.AnalysisRuns[0].Realizations[0].AllFrags.Keys)
				{
					var fc = CurrentResults.AllUniqueFragilities.GetCurveByID(id);

					if (fc != null)
					{
						lstExportPGs.Items.Add(id + ":" + fc.Name);
					}
					else
					{
						lstExportPGs.Items.Add(id + ":Unknown");
					}
				}
				lstExportPGs.SelectedIndex = 0;
				lstExportFloors.SelectedIndex = 0;
				lstExportDirections.SelectedIndex = 0;
				string p1 = "";
				string p2 = "";
				// The title shows only the file-name part of the last path; an empty path or a
				// failed split gives "Unsaved Results".
				if (LastFileNameUsed != "" && SSString.SplitPathFileName(LastFileNameUsed, out p1, out p2))
				{
					Text = "Scenario/Intensity Results - " + p2;
				}
				else
				{
					Text = "Scenario/Intensity Results - Unsaved Results";
				}
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error reading new results", ex);
				// Rethrown after logging so the caller sees that the results could not be shown.
				throw;
			}
		}

		public void FillRecentResults()
		{
			List<string> fileList = clsUserOptions.GetRecentResultList();
			ToolStripMenuItem tsbi;
			string fileName;
			string filePath;

			foreach (string filePathAndName in fileList)
			{
				SSString.SplitPathFileName(filePathAndName, out filePath, out fileName);
				tsbi = new ToolStripMenuItem(fileName);
				// The full path is kept in Tag for RecentResults_Click; the menu text and tooltip
				// are only for display.
				tsbi.Tag = filePathAndName;
				tsbi.Click -= RecentResults_Click;
				tsbi.Click += RecentResults_Click;
				tsbi.ToolTipText = filePathAndName;
				recentResultsToolStripMenuItem.DropDownItems.Add(tsbi);
			}
		}

		private void RecentResults_Click(object sender, EventArgs e)
		{
			var tsbi = (ToolStripMenuItem)sender;
			LoadProjectResults((string)tsbi.Tag, CurrentResults_ProgressReport);
		}

		private void mnurdoMainOptionsCursormodeCurve_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio items raise this event on a switch; only the one becoming checked writes
			// the option, so each switch writes once.
			if (!InFormLoad && mnurdoMainOptionsCursormodeCurve.Checked)
			{
				clsUserOptions.UseLognormalCurves = true;
			}
		}

		private void mnurdoMainOptionsCursormodeBuckets_CheckedChanged(object sender, EventArgs e)
		{
			if (!InFormLoad && mnurdoMainOptionsCursormodeBuckets.Checked)
			{
				clsUserOptions.UseLognormalCurves = false;
			}
		}

        #endregion

        #region File Saving

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pathLastUsed = null;
            pathLastUsed = Globals.Projects();
            openFileDialog1.InitialDirectory = pathLastUsed;
            // Filter index 1 is the binary format, so it is the default choice in the dialog.
            openFileDialog1.Filter = "Binary Files (*.bin)|*.bin|XML Files (*.xml)|*.xml";
            openFileDialog1.FileName = "";
            DialogResult oResult = openFileDialog1.ShowDialog(this);
            if (oResult == DialogResult.OK)
            {
                LoadProjectResults(openFileDialog1.FileName, CurrentResults_ProgressReport);
            }
            openFileDialog1.Dispose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Print

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SSUI.CopyFromFormControlToClipboard(this);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SSUI.SelectAllInFormControl(this);
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printDialog1.ShowDialog(this);
            printDialog1.Dispose();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the selected tab is printed, using the printer settings chosen in the
                // page-setup dialog.
                var CurrentTab = tabcMain.SelectedTab;
                ControlPrint PrintForm = new ControlPrint(CurrentTab);
                PrintForm.PrinterSettings = printDialog1.PrinterSettings;
                PrintForm.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Print Failed" + ex.Message);
            }
        }

		private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				var CurrentTab = tabcMain.SelectedTab;
				var PrintForm = new ControlPrint(CurrentTab);
				PrintForm.PrinterSettings = printDialog1.PrinterSettings;
				printPreviewDialog1.Document = PrintForm;
				printPreviewDialog1.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Print Preview Failed" + ex.Message);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveAsResults();
		}

#endregion

#region Drawing Charts

		private void rdoSerialOrParallel_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler; acting only for the newly checked one redraws
			// the time chart once per switch.
			if (((RadioButton)sender).Checked)
			{
				try
				{
					NChartControl currentChart = chrtTimeMain;
					Cursor = System.Windows.Forms.Cursors.WaitCursor;
					bool TimeSerial = rdoSerial.Checked;
					DrawTimeMain(currentChart, GetSelectedAnalysis(), TimeSerial);
				}
				catch (Exception ex)
				{
					Mainlog.Error("Error drawing time chart", ex);
					MessageBox.Show("There was an error drawing the chart");
				}
				finally
				{
					Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
		}

#endregion

#region About

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
            frmAbout AboutScreen = new frmAbout();
            AboutScreen.ShowDialog();
            AboutScreen.Dispose();
		}

		private void tstxtMinFragPercent_LostFocus(object sender, EventArgs e)
		{
			int resultPercent;
			// Only whole numbers from 0 to 100 are kept; for example "150" or "abc" restores the
			// saved value. The charts are redrawn in either case.
			if (int.TryParse(tstxtMinFragPercent.Text, out resultPercent) && resultPercent >= 0 && resultPercent <= 100)
			{
				clsUserOptions.FragilityShowMinPercent = resultPercent;
			}
			else
			{
				tstxtMinFragPercent.Text = clsUserOptions.FragilityShowMinPercent.ToString();
			}
			DrawMainCharts();
		}

		private void tstxtMinFragPercent_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter is swallowed and only closes the menus; the value is checked and applied in
			// tstxtMinFragPercent_LostFocus.
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				tstxtMinFragPercent.Owner.Hide();
				toolsToolStripMenuItem.HideDropDown();
				Application.DoEvents();
			}
		}
#endregion

#region Status routines

		public void ShowProgress(string Description)
		{
			txtCurrentStatus.Text = Description;
			// DoEvents lets the status text repaint during long synchronous work, but it also lets
			// other queued UI events run before this call returns.
			Application.DoEvents();
		}

		public void LoadingCallback(object Sender, ProgressChangedEventArgs e)
		{
			ShowProgress("Loading file: " + e.ProgressPercentage.ToString() + "%");
		}

		private void CurrentResults_ProgressReport(string Description, int AnalysisCase, int progress)
		{
			// The analysis-case number is not shown; only the description and percentage are.
			ShowProgress(Description + " " + progress.ToString() + "%");
		}
#endregion

#region RESULT SETS COLLECTION
		public void ShowCurrentResults()
		{
			try
			{
				Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// Cleared to -1 first so that selecting index 0 afterwards always raises
				// SelectedIndexChanged, even when the old index was also 0.
				cboAnalysis.SelectedIndex = -1;
				cboAnalysis.Items.Clear();
				for (int analsysCaseIndex = 0; analsysCaseIndex <= CurrentResults.AnalysisRuns.Count - 1; analsysCaseIndex++)
				{
					// Entries are 1-based numbers; three analysis runs give 1, 2 and 3 at indexes
					// 0 to 2.
					cboAnalysis.Items.Add(analsysCaseIndex + 1);
				}
				ShowProgress("Changing Index");
				// Raises cboAnalysis_SelectedIndexChanged, which draws the main charts for the
				// first analysis. With no runs this throws, and the error is logged and shown as
				// status.
				cboAnalysis.SelectedIndex = 0;
				ShowProgress("");
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error showing current results", ex);
				ShowProgress("Error showing current results");
			}
			finally
			{
				Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
#endregion

#region ButtonsClick
		private void btnCost_Click(object sender, EventArgs e)
		{
			try
			{
				DrawAllRealizationsCost(chrtRealizations, GetSelectedAnalysis());
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error Drawing Chart", ex);
				ShowProgress("Error Drawing Chart");
			}
		}

		private void btnTime_Click(object sender, EventArgs e)
		{
			// The realization time chart is always drawn serial here, whatever rdoSerial shows for
			// the main time chart.
			bool TimeSerial = true;
			try
			{
				DrawAllRealizationsTime(chrtRealizations, GetSelectedAnalysis(), TimeSerial);
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error Drawing Chart", ex);
				ShowProgress("Error Drawing Chart");
			}
		}

		private void btnDeaths_Click(object sender, EventArgs e)
		{
			try
			{
				DrawAllRealizationsDeaths(chrtRealizations, GetSelectedAnalysis());
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error Drawing Chart", ex);
				ShowProgress("Error Drawing Chart");
			}
		}

		private void btnInjuries_Click(object sender, EventArgs e)
		{
			try
			{
				DrawAllRealizationsInjuries(chrtRealizations, GetSelectedAnalysis());
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error Drawing Chart", ex);
				ShowProgress("Error Drawing Chart");
			}
		}

        private void btnCarbon_Click(object sender, EventArgs e)
        {
            try
            {
                DrawAllRealizationsCarbon(chrtRealizations, GetSelectedAnalysis());
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error Drawing Chart", ex);
                ShowProgress("Error Drawing Chart");
            }
        }

        private void btnEnergy_Click(object sender, EventArgs e)
        {
            try
            {
                DrawAllRealizationsEnergy(chrtRealizations, GetSelectedAnalysis());
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error Drawing Chart", ex);
                ShowProgress("Error Drawing Chart");
            }
        }

		private void cboAnalysis_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips the -1 index set while the list is being refilled.
			if (cboAnalysis.SelectedIndex >= 0)
			{
				DrawMainCharts();
			}
		}
#endregion

#region CHART DRILL DOWN
		public void OnCostChartMouseClick(object sender, MouseEventArgs e)
		{
			CostGraphClicked(sender, e);
		}

		public void OnTimeChartMouseClick(object sender, MouseEventArgs e)
		{
			TimeGraphClicked(sender, e);
		}

		public void OnInjuryChartMouseClick(object sender, MouseEventArgs e)
		{
			InjuryGraphClicked(sender, e);
		}

		public void OnDeathChartMouseClick(object sender, MouseEventArgs e)
		{
			DeathGraphClicked(sender, e);
		}
        public void OnCarbonChartMouseClick(object sender, MouseEventArgs e)
		{
            CarbonGraphClicked(sender, e);
		}
        public void OnEnergyChartMouseClick(object sender, MouseEventArgs e)
		{
            EnergyGraphClicked(sender, e);
		}

		/// <summary>
		/// Each drill-down handler maps the pixel position onto the first chart's scale and keeps
		/// only X; Y is passed as 0. Any failure, such as a first chart that is not an
		/// NCartesianChart, is only logged.
		/// </summary>
		protected void CostGraphClicked(object sender, MouseEventArgs e)
		{
			try
			{
				var Ctrl = chrtCostMain;
				var CartChrt = (NCartesianChart)chrtCostMain.Charts[0];
				var pt = NevronRoutines.ClientToScalePoint2D(Ctrl, CartChrt, e.X, e.Y);
				SetCursorPoint(pt.X, 0, Globals.ResultViewTypes.Cost, false);
			}
			catch (Exception ex)
			{
				Mainlog.Error("CostGraphClicked", ex);
			}
		}

		protected void TimeGraphClicked(object sender, MouseEventArgs e)
		{
			try
			{
				var Ctrl = chrtTimeMain;
				var CartChrt = (NCartesianChart)Ctrl.Charts[0];
				var pt = NevronRoutines.ClientToScalePoint2D(Ctrl, CartChrt, e.X, e.Y);
				SetCursorPoint(pt.X, 0, Globals.ResultViewTypes.Time, false);
			}
			catch (Exception ex)
			{
				Mainlog.Error("TimeGraphClicked", ex);
			}
		}

		protected void DeathGraphClicked(object sender, MouseEventArgs e)
		{
			try
			{
				var Ctrl = chrtDeathMain;
				var CartChrt = (NCartesianChart)Ctrl.Charts[0];
				var pt = NevronRoutines.ClientToScalePoint2D(Ctrl, CartChrt, e.X, e.Y);
				SetCursorPoint(pt.X, 0, Globals.ResultViewTypes.Deaths, false);
			}
			catch (Exception ex)
			{
				Mainlog.Error("DeathGraphClicked", ex);
			}
		}

		protected void InjuryGraphClicked(object sender, MouseEventArgs e)
		{
			try
			{
				var Ctrl = chrtInjuryMain;
				var CartChrt = (NCartesianChart)Ctrl.Charts[0];
				var pt = NevronRoutines.ClientToScalePoint2D(Ctrl, CartChrt, e.X, e.Y);
				SetCursorPoint(pt.X, 0, Globals.ResultViewTypes.Injuries, false);
			}
			catch (Exception ex)
			{
				Mainlog.Error("InjuryGraphClicked", ex);
			}
		}

		#endregion
    }
}
