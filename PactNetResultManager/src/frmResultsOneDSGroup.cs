/*
 * Shows the calculation results for one damage-state group. The constructor stores the result
 * group, its fragility definition and a description, and on load ShowCalculations fills the header
 * value, the state table and the per-unit totals. FillDSInfo builds one row per state, and the
 * layout depends on the runtime type of the result group: sequential, mutually exclusive or
 * simultaneous. Clicking a row finds the matching result by its state number and opens either a
 * nested copy of this form for its sub-states or a consequence window, each one modal. The
 * InFormLoad flag is set while the form is being filled, so clicks are not handled during that
 * time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PactNet.Results;
using PactNet.Fragilities;

namespace PactNet.ResultManager
{
    public partial class frmResultsOneDSgroup : Form
    {
        /// <summary>
        /// Stores the inputs before InitializeComponent so they are in place when Load fires.
        /// InFormLoad is raised around initialization so grid events are ignored.
        /// </summary>
        public frmResultsOneDSgroup(clsResultDSGroup ResultDSGroup, clsFragDamageStates OriginalDSGroup, string DescriptionString)
        {
            InFormLoad = true;
            this.CurrentDescriptionString = DescriptionString;
            this.CurrentResultDSGroup = ResultDSGroup;
            this.CurrentOriginalDSGroup = OriginalDSGroup;
            InitializeComponent();
            InFormLoad = false;
        }

        private void frmResultsOneDSgroup_Load(object sender, EventArgs e)
        {
            InFormLoad = true;
            this.lblDescription.Text = this.CurrentDescriptionString;
            this.ShowCalculations();
            InFormLoad = false;
        }

        /// <summary>
        /// show the results in the tables
        /// </summary>
        public void ShowCalculations()
        {
            this.lblItemgrpEDPValue.Text = this.CurrentResultDSGroup.EDP.ToString("#0.00###");

            this.FillDSInfo();
            this.FillDSCalculations();

            this.lblTotalUnitCost.Text = this.CurrentResultDSGroup.FinalCostPerUnit.ToString("C");
            this.lblTotalUnitTime.Text = this.CurrentResultDSGroup.FinalTimePerUnit.ToString("0.00###");
            this.lblDeathArea.Text = this.CurrentResultDSGroup.UnitDeathArea.ToString("0.00###");
            this.lblInjuryArea.Text = this.CurrentResultDSGroup.UnitInjuryArea.ToString("0.00###");
            this.chkLongLead.Checked = this.CurrentResultDSGroup.LongLeadFlag;
            // The unsafe placard box is checked when the red-tag list has any entry. Otherwise it
            // keeps its designer default, which is unchecked.
            if (this.CurrentResultDSGroup.GetRedTagList.Count() > 0)
            {
                this.chkRedTag.Checked = true;
            }
        }

        /// <summary>
        /// fill the table with the info about the damage states that occured.
        /// </summary>
        public void FillDSInfo()
        {
            // Clears any previous rows so a repeated call does not append duplicates.
            this.dgvDSInfo.Rows.Clear();

            //different actions based on the type of result.
            if (this.CurrentResultDSGroup is clsResultDSGroupSeqCor)
            {
                clsResultDSGroupSeqCor ResultSeqGroup = (clsResultDSGroupSeqCor)this.CurrentResultDSGroup;

                // For sequential states, column 5 gets each state's value from CalculateEDPValue
                // at this EDP. Column 4 of the row before it gets the previous value minus this
                // one, starting from 1 for the no-damage row. For example, values 0.8 then 0.3
                // give probabilities 0.2, 0.5 and 0.3.
                double RemainingProb = 1;
                // Row 0 stands for no damage. Its placeholder probability of 1 is overwritten in
                // the first iteration, or after the loop when there are no states.
                this.dgvDSInfo.Rows.Add(0, "No damage", 0, 0, 1, 0, 0, "No");
                int lastind = 0;
                for (int i = 0; i < this.CurrentOriginalDSGroup.States.Count(); i++)
                {
                    // Every state in a sequential group must be a clsFragSeqDamageState, otherwise
                    // the cast throws InvalidCastException.
                    clsFragSeqDamageState theState = (clsFragSeqDamageState)this.CurrentOriginalDSGroup.States[i];
                    double temp = ResultSeqGroup.EDP;
                    double ExceedProb = clsResultDSSeqCor.CalculateEDPValue(temp, theState.Median, theState.Beta);
                    RemainingProb -= ExceedProb;
                    lastind = this.dgvDSInfo.Rows.Add(i + 1, theState.Description, theState.Median.ToString("0.00###"), theState.Beta.ToString("0.00###"), "-", ExceedProb.ToString("0.000"), "", "No");
                    // lastind is the new row's index, so lastind-1 is the row before it, which
                    // gets its share now that the next value is known.
                    this.dgvDSInfo.Rows[lastind-1].Cells[4].Value = RemainingProb.ToString("0.000");
                    // Carries this state's value forward as the start of the next subtraction.
                    RemainingProb = ExceedProb;
                }
                // The last state has nothing after it, so its probability equals its own value.
                this.dgvDSInfo.Rows[lastind].Cells[4].Value = RemainingProb.ToString("0.000");
            }
            else if (this.CurrentResultDSGroup is clsResultDSGroupMutExCor)
            {
                for (int i = 0; i < this.CurrentOriginalDSGroup.States.Count(); i++)
                {
                    clsFragMutExDamageState theState = (clsFragMutExDamageState)this.CurrentOriginalDSGroup.States[i];
                    this.dgvDSInfo.Rows.Add(i + 1, theState.Description, "", "", theState.Percent.ToString("0.00###"), "", "", "No");
                }
                // Mutually exclusive states show only their percent, so the median, beta and
                // cumulative columns are hidden.
                this.dgvDSInfo.Columns[2].Visible = false;
                this.dgvDSInfo.Columns[3].Visible = false;
                this.dgvDSInfo.Columns[5].Visible = false;
            }
            else if (this.CurrentResultDSGroup is clsResultDSGroupSimultCor)
            {
                for (int i = 0; i < this.CurrentOriginalDSGroup.States.Count(); i++)
                {
                    clsFragSimultDamageState theState = (clsFragSimultDamageState)this.CurrentOriginalDSGroup.States[i];
                    // Simultaneous states also show only their percent, but the other columns stay
                    // visible and empty.
                    this.dgvDSInfo.Rows.Add(i + 1, theState.Description, "", "", theState.Percent.ToString("0.00###"), "", "", "No");
                }
            }

        }

        /// <summary>
        /// Shows the random numbers drawn for the group (one per state when simultaneous) and marks
        /// the states that occurred.
        /// </summary>
        private void FillDSCalculations()
        {
            clsResultDSGroupSimultCor SimultGroup = this.CurrentResultDSGroup as clsResultDSGroupSimultCor;
            foreach (DataGridViewRow Row in this.dgvDSInfo.Rows)
            {
                int DSNum = int.Parse(Row.Cells[0].Value.ToString());
                Row.Cells[6].Value = (SimultGroup == null ? this.CurrentResultDSGroup.DSRand : SimultGroup.AllSDSRands[DSNum - 1]).ToString("0.000");
                if (this.CurrentResultDSGroup.ActualResultDamageState.Any(DS => DS.DSNum == DSNum))
                    Row.Cells[7].Value = "Yes";
            }
        }

        private void dgvDSInfo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores clicks while the form is filling and clicks on the header row, whose index
            // is -1.
            if (this.InFormLoad || e.RowIndex < 0)
            {
                return;
            }

            // Column 0 holds the number shown for the state: i+1, or 0 for the no-damage row.
            int theDSNum = int.Parse(this.dgvDSInfo[0, e.RowIndex].Value.ToString());
            clsResultDS DSResult = null;
            string theDescription = this.CurrentDescriptionString;
            // If more than one result has the same number, the last one found is used.
            foreach (clsResultDS tempDS in this.CurrentResultDSGroup.ActualResultDamageState)
            {
                if (tempDS.DSNum == theDSNum)
                {
                    DSResult = tempDS;
                }
            }
            // No result with that number means the state did not occur, so nothing opens.
            if (DSResult == null)
            {
                MessageBox.Show("That state was not damaged");
                return;
            }
            else
            {

                // Appends this state's line to the inherited description so nested windows show
                // the full path down to this state.
                theDescription += "\r\nDamage State " + DSResult.DSNum + " - " +
                    this.CurrentOriginalDSGroup.States[theDSNum - 1].Description;
                // Sub-states take precedence, and a consequence window opens only when there are
                // none. If neither flag is set, nothing opens.
                if (DSResult.HasSubstates == true)
                {
                    // Opens a new instance of this same form for the sub-state group, so drilling
                    // down can repeat for deeper levels.
                    frmResultsOneDSgroup frmDSsDetails = new frmResultsOneDSgroup(DSResult.SubState,
                        this.CurrentOriginalDSGroup.States[theDSNum - 1].SubStates, theDescription);
                    frmDSsDetails.ShowDialog(this);
                    // ShowDialog blocks until the window closes, and a modal form is not disposed
                    // on close, so it is disposed here.
                    frmDSsDetails.Dispose();
                }
                else if (DSResult.HasConsequence == true)
                {
                    frmResultOneConsequence frmCostDetails = new frmResultOneConsequence(DSResult.Consequence,
                        this.CurrentOriginalDSGroup.States[theDSNum - 1].ConsequenceGroup, theDescription);
                    frmCostDetails.ShowDialog(this);
                    // Same pattern as above: the modal consequence window is disposed after it
                    // returns.
                    frmCostDetails.Dispose();
                }
            }
        }

        private string CurrentDescriptionString = "";
        private System.ComponentModel.IContainer components;
        private Label lblItemgrpEDPValue;
        private Label label54;
        private DataGridView dgvDSInfo;
        private DataGridViewTextBoxColumn dgvcolCostDSNum;
        private DataGridViewTextBoxColumn dgvcolCostDescription;
        private DataGridViewTextBoxColumn dgvcolDSMedian;
        private DataGridViewTextBoxColumn dgvcolCostBeta;
        private DataGridViewTextBoxColumn dgvcolCostEDPPercent;
        private DataGridViewTextBoxColumn dgvcolCumulativeProbability;
        private DataGridViewTextBoxColumn dgvcolDSRand;
        private DataGridViewTextBoxColumn dgvcolInDS;
        private Label label1;
        private Label lblDescription;
        private Panel panel1;
        private Label lblTotalUnitTime;
        private Label label3;
        private Label lblTotalUnitCost;
        private Label label2;
        private Label lblInjuryArea;
        private Label label6;
        private Label lblDeathArea;
        private CheckBox chkRedTag;
        private CheckBox chkLongLead;
        private Label label4;
        private clsResultDSGroup CurrentResultDSGroup = null;
        private clsFragDamageStates CurrentOriginalDSGroup = null;
        /// <summary>
        /// True while the constructor or Load runs. dgvDSInfo_CellClick returns early while it is
        /// set.
        /// </summary>
        private bool InFormLoad = false;

        private void frmResultsOneDSgroup_Shown(object sender, EventArgs e)
        {
            // correct the height to remove empty space associated with moving the lblDescription to the top:
            this.Height = this.Height+lblDescription.Height-16;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on an explicit
            // dispose, not during finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResultsOneDSgroup));
            this.dgvDSInfo = new System.Windows.Forms.DataGridView();
            this.dgvcolCostDSNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolCostDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolDSMedian = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolCostBeta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolCostEDPPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolCumulativeProbability = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolDSRand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolInDS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblItemgrpEDPValue = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblInjuryArea = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDeathArea = new System.Windows.Forms.Label();
            this.chkRedTag = new System.Windows.Forms.CheckBox();
            this.chkLongLead = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotalUnitTime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotalUnitCost = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDSInfo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDSInfo
            // 
            this.dgvDSInfo.AllowUserToAddRows = false;
            this.dgvDSInfo.AllowUserToDeleteRows = false;
            this.dgvDSInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDSInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDSInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcolCostDSNum,
            this.dgvcolCostDescription,
            this.dgvcolDSMedian,
            this.dgvcolCostBeta,
            this.dgvcolCostEDPPercent,
            this.dgvcolCumulativeProbability,
            this.dgvcolDSRand,
            this.dgvcolInDS});
            this.dgvDSInfo.Location = new System.Drawing.Point(0, 48);
            this.dgvDSInfo.Name = "dgvDSInfo";
            this.dgvDSInfo.RowHeadersVisible = false;
            this.dgvDSInfo.Size = new System.Drawing.Size(717, 204);
            this.dgvDSInfo.TabIndex = 78;
            this.dgvDSInfo.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDSInfo_CellClick);
            // 
            // dgvcolCostDSNum
            // 
            this.dgvcolCostDSNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolCostDSNum.FillWeight = 50F;
            this.dgvcolCostDSNum.HeaderText = "State";
            this.dgvcolCostDSNum.Name = "dgvcolCostDSNum";
            // 
            // dgvcolCostDescription
            // 
            this.dgvcolCostDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolCostDescription.FillWeight = 200F;
            this.dgvcolCostDescription.HeaderText = "Description";
            this.dgvcolCostDescription.Name = "dgvcolCostDescription";
            // 
            // dgvcolDSMedian
            // 
            this.dgvcolDSMedian.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolDSMedian.FillWeight = 50F;
            this.dgvcolDSMedian.HeaderText = "Median";
            this.dgvcolDSMedian.Name = "dgvcolDSMedian";
            // 
            // dgvcolCostBeta
            // 
            this.dgvcolCostBeta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolCostBeta.FillWeight = 50F;
            this.dgvcolCostBeta.HeaderText = "Beta";
            this.dgvcolCostBeta.Name = "dgvcolCostBeta";
            // 
            // dgvcolCostEDPPercent
            // 
            this.dgvcolCostEDPPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolCostEDPPercent.FillWeight = 50F;
            this.dgvcolCostEDPPercent.HeaderText = "Probability";
            this.dgvcolCostEDPPercent.Name = "dgvcolCostEDPPercent";
            // 
            // dgvcolCumulativeProbability
            // 
            this.dgvcolCumulativeProbability.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolCumulativeProbability.FillWeight = 55F;
            this.dgvcolCumulativeProbability.HeaderText = "Cumulative Probability";
            this.dgvcolCumulativeProbability.Name = "dgvcolCumulativeProbability";
            // 
            // dgvcolDSRand
            // 
            this.dgvcolDSRand.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolDSRand.FillWeight = 50F;
            this.dgvcolDSRand.HeaderText = "Random Number";
            this.dgvcolDSRand.Name = "dgvcolDSRand";
            // 
            // dgvcolInDS
            // 
            this.dgvcolInDS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolInDS.FillWeight = 50F;
            this.dgvcolInDS.HeaderText = "In this Damage State?";
            this.dgvcolInDS.Name = "dgvcolInDS";
            // 
            // lblItemgrpEDPValue
            // 
            this.lblItemgrpEDPValue.AutoSize = true;
            this.lblItemgrpEDPValue.Location = new System.Drawing.Point(64, 8);
            this.lblItemgrpEDPValue.Name = "lblItemgrpEDPValue";
            this.lblItemgrpEDPValue.Size = new System.Drawing.Size(13, 13);
            this.lblItemgrpEDPValue.TabIndex = 73;
            this.lblItemgrpEDPValue.Text = "0";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(0, 8);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(59, 13);
            this.label54.TabIndex = 72;
            this.label54.Text = "EDP Value";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(353, 13);
            this.label1.TabIndex = 79;
            this.label1.Text = "Click on any row to view details of sub-damage states and consequences";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Location = new System.Drawing.Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblDescription.Size = new System.Drawing.Size(60, 16);
            this.lblDescription.TabIndex = 80;
            this.lblDescription.Text = "Description";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblInjuryArea);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblDeathArea);
            this.panel1.Controls.Add(this.chkRedTag);
            this.panel1.Controls.Add(this.chkLongLead);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblTotalUnitTime);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblTotalUnitCost);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dgvDSInfo);
            this.panel1.Controls.Add(this.label54);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblItemgrpEDPValue);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(717, 286);
            this.panel1.TabIndex = 81;
            // 
            // lblInjuryArea
            // 
            this.lblInjuryArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInjuryArea.AutoSize = true;
            this.lblInjuryArea.Location = new System.Drawing.Point(504, 264);
            this.lblInjuryArea.Name = "lblInjuryArea";
            this.lblInjuryArea.Size = new System.Drawing.Size(13, 13);
            this.lblInjuryArea.TabIndex = 91;
            this.lblInjuryArea.Text = "0";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(416, 264);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 13);
            this.label6.TabIndex = 90;
            this.label6.Text = "Unit Injury Area";
            // 
            // lblDeathArea
            // 
            this.lblDeathArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDeathArea.AutoSize = true;
            this.lblDeathArea.Location = new System.Drawing.Point(376, 264);
            this.lblDeathArea.Name = "lblDeathArea";
            this.lblDeathArea.Size = new System.Drawing.Size(13, 13);
            this.lblDeathArea.TabIndex = 89;
            this.lblDeathArea.Text = "0";
            // 
            // chkRedTag
            // 
            this.chkRedTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkRedTag.AutoSize = true;
            this.chkRedTag.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRedTag.Location = new System.Drawing.Point(609, 262);
            this.chkRedTag.Name = "chkRedTag";
            this.chkRedTag.Size = new System.Drawing.Size(105, 17);
            this.chkRedTag.TabIndex = 88;
            this.chkRedTag.Text = "Unsafe Placard?";
            this.chkRedTag.UseVisualStyleBackColor = true;
            // 
            // chkLongLead
            // 
            this.chkLongLead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkLongLead.AutoSize = true;
            this.chkLongLead.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLongLead.Location = new System.Drawing.Point(528, 262);
            this.chkLongLead.Name = "chkLongLead";
            this.chkLongLead.Size = new System.Drawing.Size(77, 17);
            this.chkLongLead.TabIndex = 87;
            this.chkLongLead.Text = "Long Lead";
            this.chkLongLead.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(288, 264);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 86;
            this.label4.Text = "Unit Fatality Area";
            // 
            // lblTotalUnitTime
            // 
            this.lblTotalUnitTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalUnitTime.AutoSize = true;
            this.lblTotalUnitTime.Location = new System.Drawing.Point(232, 264);
            this.lblTotalUnitTime.Name = "lblTotalUnitTime";
            this.lblTotalUnitTime.Size = new System.Drawing.Size(13, 13);
            this.lblTotalUnitTime.TabIndex = 83;
            this.lblTotalUnitTime.Text = "0";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(144, 264);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "Total Time/Unit";
            // 
            // lblTotalUnitCost
            // 
            this.lblTotalUnitCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalUnitCost.AutoSize = true;
            this.lblTotalUnitCost.Location = new System.Drawing.Point(88, 264);
            this.lblTotalUnitCost.Name = "lblTotalUnitCost";
            this.lblTotalUnitCost.Size = new System.Drawing.Size(19, 13);
            this.lblTotalUnitCost.TabIndex = 81;
            this.lblTotalUnitCost.Text = "$0";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 264);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 80;
            this.label2.Text = "Total Cost/Unit";
            // 
            // frmResultsOneDSgroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 302);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblDescription);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmResultsOneDSgroup";
            this.ShowInTaskbar = false;
            this.Text = "Calculation result for one PG/Item group";
            this.Load += new System.EventHandler(this.frmResultsOneDSgroup_Load);
            this.Shown += new System.EventHandler(this.frmResultsOneDSgroup_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDSInfo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
        #endregion
    }
}
