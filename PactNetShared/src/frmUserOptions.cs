using System;
using System.Windows.Forms;
using static DalvoVel.SSLocalization;

namespace PactNet.Shared
{
    /// <summary>
    /// Tools > Options: edits the measure system, histogram bins, fragility library and splash screen
    /// options. OK writes them through clsUserOptions (a new measure system raises MeasureSystemChanged).
    /// </summary>
    public partial class frmUserOptions : Form
    {
        public frmUserOptions()
        {
            InitializeComponent();
            cboMeasureSystem.Items.AddRange(new object[] { StandardSystems.Imperial, StandardSystems.Metric });
            cboMeasureSystem.SelectedItem = clsUserOptions.MeasureSystem;
            nudHistogramBins.Value = clsUserOptions.DefaultHistogramBins;
            txtFragilityLibrary.Text = clsUserOptions.FragilityLibrary;
            chkShowSplashScreen.Checked = clsUserOptions.ShowSplashScreen;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboMeasureSystem.SelectedItem != null)
            {
                clsUserOptions.MeasureSystem = (StandardSystems)cboMeasureSystem.SelectedItem;
            }
            clsUserOptions.DefaultHistogramBins = (int)nudHistogramBins.Value;
            clsUserOptions.FragilityLibrary = txtFragilityLibrary.Text;
            clsUserOptions.ShowSplashScreen = chkShowSplashScreen.Checked;
        }
    }
}
