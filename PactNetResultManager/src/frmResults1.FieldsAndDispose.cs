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
		/// One row per analysis, one column per realization: 1 when the realization has an unsafe
		/// placard from any of the selected PGs (any PG when none is selected), else 0. Placards
		/// are counted for the whole building, so only the PG selection applies.
		/// </summary>
		private void btnExportReadTags_Click(object sender, System.EventArgs e) {
			if (!ExportSetup()) return;

			string[] selectedFrags = GetSelectedFragilities();
			string fname = "RealUnsafePlacards_" + GetExportFragsString(selectedFrags, false) + ".csv";
			System.IO.StreamWriter fout;
			try
			{
				fout = new System.IO.StreamWriter(PactNet.Shared.Globals.ExportDir() + fname, false);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to create file " + PactNet.Shared.Globals.ExportDir() + fname + ". " + ex.Message);
				return;
			}

			try
			{
				fout.WriteLine("Unsafe Placards " + GetExportFragsString(selectedFrags, true));
				fout.Write("Intensity");
				for (int i = 0; i < CurrentResults.AnalysisRuns[0].NumRealizations; i++)
					fout.Write(",Real " + (i + 1).ToString());
				fout.WriteLine();

				foreach (PactNet.Results.clsResultAnalysis ra in CurrentResults.AnalysisRuns)
				{
					fout.Write((ra.RunNum + 1).ToString());
					for (int i = 0; i < ra.NumRealizations; i++)
					{
						System.Collections.Generic.List<string> RedTags = ra.Realizations[i].GetRedTaggedItems();
						fout.Write(RedTags.Exists(ID => selectedFrags == null || Array.IndexOf(selectedFrags, ID) >= 0) ? ",1" : ",0");
					}
					fout.WriteLine();
				}
			}
			finally
			{
				fout.Close();
			}
			txtCurrentStatus.Text = "Wrote " + fname;
		}



        private void lvlExportDir_Click(object sender, System.EventArgs e) {
            PactNet.Shared.Globals.OpenExportDir();
        }
    }

}
