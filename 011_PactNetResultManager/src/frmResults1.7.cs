/*
 * Holds the state of a results form: the loaded result set, one analysis view and draw point for
 * each measure (cost, time, deaths, injuries, carbon, energy), and the chart controls that show
 * them. When the form closes, the handler drops every reference it holds. It then removes each
 * chart's command bar and disposes that chart, so a newly added chart belongs in both lists.
 * Dispose itself only releases the designer's components container, because the charts are already
 * released at close. Clicking a label opens the export directory in the shell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.Chart;


namespace PactNet.ResultManager
{
	public partial class frmResults1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Set from outside the form and cleared to null when the form closes.
		/// </summary>
		public PactNet.Results.clsResultSet CurrentResults;

		/// <summary>
		/// Each view pairs with the draw point of the same measure below, and the close handler
		/// clears the two together.
		/// </summary>
		public PactNet.Results.clsResultAnalysisView CurrentCostView;
		public PactNet.Results.clsResultAnalysisView CurrentTimeView;
		public PactNet.Results.clsResultAnalysisView CurrentDeathView;
		public PactNet.Results.clsResultAnalysisView CurrentInjuryView;
		public PactNet.Results.clsResultAnalysisView CurrentCarbonView;
		public PactNet.Results.clsResultAnalysisView CurrentEnergyView;
		public frmResultsTimeBased NewResultsScreen;

//component designer generated code
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose call, not when called
			// from the finalizer.
			if ((disposing)) {
                if (!(components == null))
                    components.Dispose();

            }


			// Base disposal runs in both cases, after the container has been released.
			base.Dispose(disposing);
		}
        private System.ComponentModel.IContainer components;

		internal Nevron.Chart.WinForm.NChartControl chrtRealizations;
		internal Nevron.Chart.WinForm.NChartControl chrtCostPGs;
		internal Nevron.Chart.WinForm.NChartControl chrtTimePGs;
		internal Nevron.Chart.WinForm.NChartControl chrtTimeMain;
        private Nevron.Chart.WinForm.NChartControl chrtDeathPGs;
        private Nevron.Chart.WinForm.NChartControl chrtDeathMain;
        private Nevron.Chart.WinForm.NChartControl chrtInjuryPGs;
        private Nevron.Chart.WinForm.NChartControl chrtInjuryMain;
        private Nevron.Chart.WinForm.NChartControl chrtRedTags;
        internal Nevron.Chart.WinForm.NChartControl chrtCostMain;
        private Nevron.Chart.WinForm.NChartControl chrtEnviroCarbonPGs;
        private Nevron.Chart.WinForm.NChartControl chrtEnviroCarbonMain;
        private Nevron.Chart.WinForm.NChartControl chrtEnviroEnergyPGs;
        private Nevron.Chart.WinForm.NChartControl chrtEnviroEnergyMain;

        /// <summary>
        /// Command bars are removed while each chart is still alive, so for every chart the removal
        /// comes before its Dispose call.
        /// </summary>
        private void frmResults1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            CurrentResults = null;
            // Reset to an empty string rather than null, so later string use does not need a null
            // check.
            LastFileNameUsed = "";
            CurrentCostView = null;
            CurrentCostDrawPoint = null;
            CurrentTimeView = null;
            CurrentTimeDrawPoint = null;
            CurrentDeathView = null;
            CurrentDeathDrawPoint = null;
            CurrentInjuryView = null;
            CurrentInjuryDrawPoint = null;
            CurrentCarbonView = null;
            CurrentCarbonDrawPoint = null;
            CurrentEnergyView = null;
            CurrentEnergyDrawPoint = null;

            // Only the reference is dropped; the time-based screen itself is not closed here.
            NewResultsScreen = null;

            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtCostMain);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtCostPGs);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtDeathMain);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtDeathPGs);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtInjuryMain);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtInjuryPGs);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtEnviroEnergyMain);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtEnviroEnergyPGs);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtEnviroCarbonMain);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtEnviroCarbonPGs);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtRealizations);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtRedTags);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtTimeMain);
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtTimePGs);


            // The chart fields still point at these disposed controls afterwards, so nothing
            // should draw on them once the form has closed.
            chrtCostMain.Dispose();
            chrtCostPGs.Dispose();
            chrtDeathMain.Dispose();
            chrtDeathPGs.Dispose();
            chrtInjuryMain.Dispose();
            chrtInjuryPGs.Dispose();
            chrtRealizations.Dispose();
            chrtRedTags.Dispose();
            chrtTimeMain.Dispose();
            chrtTimePGs.Dispose();
            chrtEnviroEnergyMain.Dispose();
            chrtEnviroEnergyPGs.Dispose();
            chrtEnviroCarbonMain.Dispose();
            chrtEnviroCarbonPGs.Dispose();
        }



	

        /// <summary>
        /// Cleared to an empty string when the form closes.
        /// </summary>
        public string LastFileNameUsed;





		/// <summary>
		/// Each draw point is cleared on close alongside the view of the same measure.
		/// </summary>
		public VectorWrapper CurrentCostDrawPoint;
		public VectorWrapper CurrentTimeDrawPoint;
		public VectorWrapper CurrentDeathDrawPoint;
		public VectorWrapper CurrentInjuryDrawPoint;
        public VectorWrapper CurrentCarbonDrawPoint;
        public VectorWrapper CurrentEnergyDrawPoint;


		private void btnExportReadTags_Click(object sender, System.EventArgs e) {

		}



        private void lvlExportDir_Click(object sender, System.EventArgs e) {
            // The shell opens the path returned by ExportDir in its default handler, a window for
            // a folder; Process.Start throws if that path cannot be opened.
            System.Diagnostics.Process.Start(PactNet.Shared.Globals.ExportDir());
        }
    }

}
