/*
 * Shows one damage consequence's figures in a read-only dialog. The constructor stores the result
 * record, the fragility group and the description text, builds the controls, and then fills every
 * label once through FillAllInfo. Each fill method only formats values into labels, so later
 * changes to those objects do not show. Once the form is shown, it grows taller to fit the
 * description.
 */
using System;
using System.Windows.Forms;
using PactNet.Results;
using PactNet.Fragilities;

namespace PactNet.ResultManager
{
    public partial class frmResultOneConsequence : Form
    {
        private String CurrentDescriptionString = "";
        private clsResultConsequence CurrentConsequence;
        public clsFragConsequenceGroup CurrentOriginalConsequence;

        public frmResultOneConsequence(clsResultConsequence Consequence,
                                       clsFragConsequenceGroup OriginalConsequence, 
                                       String DescriptionString)
        {
            CurrentOriginalConsequence = OriginalConsequence;
            CurrentConsequence = Consequence;
            CurrentDescriptionString = DescriptionString;
            // InitializeComponent must run before FillAllInfo, because the labels are null until
            // it creates them.
            InitializeComponent();
            FillAllInfo();
        }

        public void FillAllInfo()
        {
            // The repair line always adds a second line of text. Because lblDescription is docked
            // to the top and auto-sized, it grows taller to fit.
            lblDescription.Text = CurrentDescriptionString + "\r\n" + "Repair: " + CurrentOriginalConsequence.RepairMeasures;
            FillContext();
            FillCostConsequences();
            FillTimeConsequences();
            FillOtherConsequences();
        }

        public void FillContext()
        {
            lblNumDamagedAcrossBuilding.Text = CurrentConsequence.NumUnitsDamagedAcrossBuilding.ToString();
        }

        public void FillCostConsequences()
        {
            // "0.000###" shows three to six decimals: 12.5 gives "12.500" and 0.1234567 gives
            // "0.123457".
            lblCostMean.Text = CurrentConsequence.MeanCostPerUnit.ToString("0.000###");
            lblCostMedian.Text = CurrentConsequence.MedianCostPerUnit.ToString("0.000###");
            lblCostDCRand.Text = CurrentConsequence.DCRand.ToString("0.000");
            lblCostDispersion.Text = CurrentConsequence.CostDispersion.ToString("0.000###");
            lblCostLowerQuan.Text = CurrentConsequence.CostLowerQuan.ToString("0.000###");
            lblCostUpperQuan.Text = CurrentConsequence.CostUpperQuan.ToString("0.000###");
            // "C" formats as currency in the current culture, for example 1234.5 gives "$1,234.50"
            // under en-US.
            lblCostMax.Text = CurrentConsequence.CostMax.ToString("C");
            lblCostMin.Text = CurrentConsequence.CostMin.ToString("C");
            lblCostUnit.Text = CurrentConsequence.FinalCostPerUnit.ToString("C");
        }

        public void FillTimeConsequences()
        {
             // Time values use default formatting, so their number of decimals varies.
             lblTimeMean.Text = CurrentConsequence.MeanTimePerUnit.ToString();
             lblTimeMedian.Text = CurrentConsequence.MedianTimePerUnit.ToString();
             lblTimeDTRand.Text = CurrentConsequence.DTRand.ToString();
             lblTimeDispersion.Text = CurrentConsequence.TimeDispersion.ToString();
             lblTimeLowerQuan.Text = CurrentConsequence.TimeLowerQuan.ToString();
             lblTimeUpperQuan.Text = CurrentConsequence.TimeUpperQuan.ToString();
             lblTimeMax.Text = CurrentConsequence.TimeMax.ToString();
             lblTimeMin.Text = CurrentConsequence.TimeMin.ToString();
             // "#0.##" keeps at most two decimals: 3.456 gives "3.46" and 2 gives "2".
             lblTimeUnit.Text = CurrentConsequence.FinalTimePerUnit.ToString("#0.##");
        }

        public void FillOtherConsequences()
        {
            if (CurrentConsequence.LongLeadFlag)
            {
                lblLongLead.Text = "Yes";
            }
            else
            {
                lblLongLead.Text = "No";
            }

            if (CurrentConsequence.IsRedTaggable)
            {
                lblRedTaggable.Text = "Yes";
            }
            else
            {
                lblRedTaggable.Text = "No";
            }

            lblDeathArea.Text = CurrentConsequence.UnitDeathArea.ToString();
            lblInjuryArea.Text = CurrentConsequence.UnitInjuryArea.ToString();
            lblCarbon.Text = CurrentConsequence.FinalECarbonPerUnit.ToString();
            lblEnergy.Text = CurrentConsequence.FinalEEnergyPerUnit.ToString();
        }

        private void frmResultOneConsequence_Shown(object sender, EventArgs e)
        {
            // The layout assumes a 16-pixel description label. The form grows by any extra height
            // so the docked panel keeps its size, for example a 42-pixel label adds 26 pixels.
            this.Height += (lblDescription.Height - 16);
        }

    }
}
