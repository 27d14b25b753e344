/*
 * Sets up the hazard curve for easy entry: the user gives the SA range and the MAFE at both ends.
 * The range is cut into one equal interval per intensity, each intensity takes the SA at the middle
 * of its interval, and its MAFE is read off the straight line between the two end points on the
 * log-log plot (a hazard curve is close to straight there). RunsChanged tells the caller whether
 * OK was pressed with valid values.
 */
using System;
using System.Windows.Forms;
using PactNet.BuildingProject;

namespace PactNet.BuildingManager
{
    public class frmHazardCurveRanges : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal Label lblSAMin;
        internal Label lblSAMax;
        internal Label lblMAFEMin;
        internal Label lblMAFEMax;
        internal TextBox txtSAMin;
        internal TextBox txtSAMax;
        internal TextBox txtMAFEMin;
        internal TextBox txtMAFEMax;
        internal Button btnOk;
        internal Button btnCancel;

        /// <summary>
        /// The collection edited in place; SetRanges changes it only after OK passes validation.
        /// </summary>
        private clsRuns _runs;
        private bool _runsChanged;

        /// <summary>
        /// The text boxes start from the collection's current end points, so pressing OK without
        /// edits recomputes the same curve.
        /// </summary>
        public frmHazardCurveRanges(clsRuns runs)
        {
            InitializeComponent();
            _runs = runs;
            txtSAMin.Text = runs.MinPointSA.ToString();
            txtSAMax.Text = runs.MaxPointSA.ToString();
            txtMAFEMin.Text = runs.MinPointMAFE.ToString();
            txtMAFEMax.Text = runs.MaxPointMAFE.ToString();
        }

        public bool RunsChanged
        {
            get { return _runsChanged; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSAMin = new System.Windows.Forms.Label();
            this.lblSAMax = new System.Windows.Forms.Label();
            this.lblMAFEMin = new System.Windows.Forms.Label();
            this.lblMAFEMax = new System.Windows.Forms.Label();
            this.txtSAMin = new System.Windows.Forms.TextBox();
            this.txtSAMax = new System.Windows.Forms.TextBox();
            this.txtMAFEMin = new System.Windows.Forms.TextBox();
            this.txtMAFEMax = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblSAMin.Location = new System.Drawing.Point(12, 15);
            this.lblSAMin.Name = "lblSAMin";
            this.lblSAMin.Size = new System.Drawing.Size(160, 13);
            this.lblSAMin.Text = "Minimum SA (g):";
            this.txtSAMin.Location = new System.Drawing.Point(180, 12);
            this.txtSAMin.Name = "txtSAMin";
            this.txtSAMin.Size = new System.Drawing.Size(100, 20);
            this.txtSAMin.TabIndex = 0;
            this.lblMAFEMin.Location = new System.Drawing.Point(12, 41);
            this.lblMAFEMin.Name = "lblMAFEMin";
            this.lblMAFEMin.Size = new System.Drawing.Size(160, 13);
            this.lblMAFEMin.Text = "MAFE at minimum SA:";
            this.txtMAFEMin.Location = new System.Drawing.Point(180, 38);
            this.txtMAFEMin.Name = "txtMAFEMin";
            this.txtMAFEMin.Size = new System.Drawing.Size(100, 20);
            this.txtMAFEMin.TabIndex = 1;
            this.lblSAMax.Location = new System.Drawing.Point(12, 67);
            this.lblSAMax.Name = "lblSAMax";
            this.lblSAMax.Size = new System.Drawing.Size(160, 13);
            this.lblSAMax.Text = "Maximum SA (g):";
            this.txtSAMax.Location = new System.Drawing.Point(180, 64);
            this.txtSAMax.Name = "txtSAMax";
            this.txtSAMax.Size = new System.Drawing.Size(100, 20);
            this.txtSAMax.TabIndex = 2;
            this.lblMAFEMax.Location = new System.Drawing.Point(12, 93);
            this.lblMAFEMax.Name = "lblMAFEMax";
            this.lblMAFEMax.Size = new System.Drawing.Size(160, 13);
            this.lblMAFEMax.Text = "MAFE at maximum SA:";
            this.txtMAFEMax.Location = new System.Drawing.Point(180, 90);
            this.txtMAFEMax.Name = "txtMAFEMax";
            this.txtMAFEMax.Size = new System.Drawing.Size(100, 20);
            this.txtMAFEMax.TabIndex = 3;
            this.btnOk.Location = new System.Drawing.Point(124, 124);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 159);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblSAMin, this.txtSAMin, this.lblMAFEMin, this.txtMAFEMin,
                this.lblSAMax, this.txtSAMax, this.lblMAFEMax, this.txtMAFEMax, this.btnOk, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHazardCurveRanges";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hazard Curve Ranges";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            double saMin, saMax, mafeMin, mafeMax;
            // Values are parsed with the current culture. SA must satisfy 0 < min < max and MAFE
            // must satisfy min > max > 0; any failure shows the message and keeps the dialog open
            // with nothing changed.
            if (!double.TryParse(txtSAMin.Text, out saMin) || !double.TryParse(txtSAMax.Text, out saMax) ||
                !double.TryParse(txtMAFEMin.Text, out mafeMin) || !double.TryParse(txtMAFEMax.Text, out mafeMax) ||
                saMin <= 0 || saMax <= saMin || mafeMax <= 0 || mafeMin <= mafeMax)
            {
                MessageBox.Show("The SA values must be positive and increasing, and the MAFE values positive and decreasing.");
                return;
            }
            // The collection is updated before the flag and the close, so RunsChanged is true only
            // once the new values are in place.
            SetRanges(_runs, saMin, saMax, mafeMin, mafeMax);
            _runsChanged = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Does no checking of its own and expects AllRuns to hold at least NumRuns entries.
        /// Example: saMin 0.1, saMax 1.0, mafeMin 0.1, mafeMax 0.001 and three runs give slope
        /// ln(0.01)/ln(10) = -2. The SAs are 0.25, 0.55 and 0.85, and the MAFE at 0.25 is 0.1 ×
        /// 2.5^-2 = 0.016.
        /// </summary>
        public static void SetRanges(clsRuns runs, double saMin, double saMax, double mafeMin, double mafeMax)
        {
            runs.MinPointSA = saMin;
            runs.MaxPointSA = saMax;
            runs.MinPointMAFE = mafeMin;
            runs.MaxPointMAFE = mafeMax;
            // The slope is negative because MAFE falls as SA rises. The validated order in
            // btnOk_Click keeps both ratios positive, so the logarithms are defined.
            double slope = Math.Log(mafeMax / mafeMin) / Math.Log(saMax / saMin);
            for (int i = 0; i < runs.NumRuns; i++)
            {
                // Adding 0.5 puts each SA at the middle of its interval, so neither saMin nor
                // saMax is ever used as a run's SA.
                double sa = saMin + (i + 0.5) * (saMax - saMin) / runs.NumRuns;
                runs.AllRuns[i].SA = sa;
                // A power law through (saMin, mafeMin) with this slope passes exactly through
                // (saMax, mafeMax), so every run lies on the straight log-log line.
                runs.AllRuns[i].MAFE = mafeMin * Math.Pow(sa / saMin, slope);
            }
        }
    }
}
