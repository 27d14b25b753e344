/*
 * Builds the engine window's controls and menus and hooks their events to the handlers in the
 * other part of frmMainEngine. The File menu offers open, recent projects, save and exit. Tools
 * holds the threading, seed and export options, plus an EDP algorithm submenu that is hidden and
 * has no handlers. The Help entries other than About are disabled. The progress panel is left
 * empty for SetupProgressBars to fill at run time.
 */
using System.Windows.Forms;
namespace PactNet.PactEngine
{
    partial class frmMainEngine : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainEngine));
            this.btnCalculate = new System.Windows.Forms.Button();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmMainOptionsUseThreading = new System.Windows.Forms.ToolStripMenuItem();
            this.mnurdoMainOptionsThreadingYes = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsThreadingNo = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsEDPCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnurdoMainOptionsEDPCalcEigenDecomp = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsEDPCalcCholesky = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsEDPCalcNormal = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsEDPReadFromFile = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnuitmMainOptionsSeedValue = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutxtMainOptionsSeedValue = new DalvoVel.SSControlMods.SSToolStripTextBox();
            this.mnurdoMainOptionsExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnurdoMainOptionsExportYes = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsExportNo = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblInputFilename = new System.Windows.Forms.Label();
            this.pnlProgressBar = new System.Windows.Forms.Panel();
            this.txtMisc = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFragWarning = new System.Windows.Forms.Panel();
            this.lblPGWarning2 = new System.Windows.Forms.Label();
            this.lblPGWarning1 = new System.Windows.Forms.Label();
            this.lblExportLocation = new System.Windows.Forms.Label();
            this.mnuMain.SuspendLayout();
            this.pnlFragWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCalculate
            // 
            this.btnCalculate.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculate.Location = new System.Drawing.Point(8, 112);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(216, 64);
            this.btnCalculate.TabIndex = 25;
            this.btnCalculate.Text = "Run Evaluation";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(470, 24);
            this.mnuMain.TabIndex = 36;
            this.mnuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.recentProjectsToolStripMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.openToolStripMenuItem.Text = "&Open Building Project";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OpenProject_Click);
            // 
            // recentProjectsToolStripMenuItem
            // 
            this.recentProjectsToolStripMenuItem.Name = "recentProjectsToolStripMenuItem";
            this.recentProjectsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.recentProjectsToolStripMenuItem.Text = "Recent Projects";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(230, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.saveToolStripMenuItem.Text = "&Save Results";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveResults_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(230, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem1});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuitmMainOptionsUseThreading,
            this.mnurdoMainOptionsEDPCalc,
            this.mnuitmMainOptionsSeedValue,
            this.mnurdoMainOptionsExport});
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.optionsToolStripMenuItem1.Text = "&Options";
            // 
            // mnuitmMainOptionsUseThreading
            // 
            this.mnuitmMainOptionsUseThreading.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnurdoMainOptionsThreadingYes,
            this.mnurdoMainOptionsThreadingNo});
            this.mnuitmMainOptionsUseThreading.Name = "mnuitmMainOptionsUseThreading";
            this.mnuitmMainOptionsUseThreading.Size = new System.Drawing.Size(215, 22);
            this.mnuitmMainOptionsUseThreading.Text = "Use Threading";
            // 
            // mnurdoMainOptionsThreadingYes
            // 
            this.mnurdoMainOptionsThreadingYes.CheckOnClick = true;
            this.mnurdoMainOptionsThreadingYes.Name = "mnurdoMainOptionsThreadingYes";
            this.mnurdoMainOptionsThreadingYes.Size = new System.Drawing.Size(92, 22);
            this.mnurdoMainOptionsThreadingYes.Text = "Yes";
            this.mnurdoMainOptionsThreadingYes.CheckedChanged += new System.EventHandler(this.mnurdoMainOptionsThreadingYes_CheckedChanged);
            // 
            // mnurdoMainOptionsThreadingNo
            // 
            this.mnurdoMainOptionsThreadingNo.Checked = true;
            this.mnurdoMainOptionsThreadingNo.CheckOnClick = true;
            this.mnurdoMainOptionsThreadingNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnurdoMainOptionsThreadingNo.Name = "mnurdoMainOptionsThreadingNo";
            this.mnurdoMainOptionsThreadingNo.Size = new System.Drawing.Size(92, 22);
            this.mnurdoMainOptionsThreadingNo.Text = "No";
            this.mnurdoMainOptionsThreadingNo.CheckedChanged += new System.EventHandler(this.mnurdoMainOptionsThreadingNo_CheckedChanged);
            // 
            // mnurdoMainOptionsEDPCalc
            // 
            this.mnurdoMainOptionsEDPCalc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnurdoMainOptionsEDPCalcEigenDecomp,
            this.mnurdoMainOptionsEDPCalcCholesky,
            this.mnurdoMainOptionsEDPCalcNormal,
            this.mnurdoMainOptionsEDPReadFromFile});
            this.mnurdoMainOptionsEDPCalc.Name = "mnurdoMainOptionsEDPCalc";
            this.mnurdoMainOptionsEDPCalc.Size = new System.Drawing.Size(215, 22);
            this.mnurdoMainOptionsEDPCalc.Text = "EDP Calculation Algorithm";
            this.mnurdoMainOptionsEDPCalc.Visible = false;
            // 
            // mnurdoMainOptionsEDPCalcEigenDecomp
            // 
            this.mnurdoMainOptionsEDPCalcEigenDecomp.Checked = true;
            this.mnurdoMainOptionsEDPCalcEigenDecomp.CheckOnClick = true;
            this.mnurdoMainOptionsEDPCalcEigenDecomp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnurdoMainOptionsEDPCalcEigenDecomp.Name = "mnurdoMainOptionsEDPCalcEigenDecomp";
            this.mnurdoMainOptionsEDPCalcEigenDecomp.Size = new System.Drawing.Size(215, 22);
            this.mnurdoMainOptionsEDPCalcEigenDecomp.Text = "Eigenvalue Decomposition";
            // 
            // mnurdoMainOptionsEDPCalcCholesky
            // 
            this.mnurdoMainOptionsEDPCalcCholesky.CheckOnClick = true;
            this.mnurdoMainOptionsEDPCalcCholesky.Name = "mnurdoMainOptionsEDPCalcCholesky";
            this.mnurdoMainOptionsEDPCalcCholesky.Size = new System.Drawing.Size(215, 22);
            this.mnurdoMainOptionsEDPCalcCholesky.Text = "Cholesky";
            // 
            // mnurdoMainOptionsEDPCalcNormal
            // 
            this.mnurdoMainOptionsEDPCalcNormal.CheckOnClick = true;
            this.mnurdoMainOptionsEDPCalcNormal.Name = "mnurdoMainOptionsEDPCalcNormal";
            this.mnurdoMainOptionsEDPCalcNormal.Size = new System.Drawing.Size(215, 22);
            this.mnurdoMainOptionsEDPCalcNormal.Text = "Normally Distributed";
            // 
            // mnurdoMainOptionsEDPReadFromFile
            // 
            this.mnurdoMainOptionsEDPReadFromFile.CheckOnClick = true;
            this.mnurdoMainOptionsEDPReadFromFile.Name = "mnurdoMainOptionsEDPReadFromFile";
            this.mnurdoMainOptionsEDPReadFromFile.Size = new System.Drawing.Size(215, 22);
            this.mnurdoMainOptionsEDPReadFromFile.Text = "Input from File";
            // 
            // mnuitmMainOptionsSeedValue
            // 
            this.mnuitmMainOptionsSeedValue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnutxtMainOptionsSeedValue});
            this.mnuitmMainOptionsSeedValue.Name = "mnuitmMainOptionsSeedValue";
            this.mnuitmMainOptionsSeedValue.Size = new System.Drawing.Size(215, 22);
            this.mnuitmMainOptionsSeedValue.Text = "Seed Value";
            // 
            // mnutxtMainOptionsSeedValue
            // 
            this.mnutxtMainOptionsSeedValue.Name = "mnutxtMainOptionsSeedValue";
            this.mnutxtMainOptionsSeedValue.Size = new System.Drawing.Size(100, 23);
            this.mnutxtMainOptionsSeedValue.Text = "5";
            this.mnutxtMainOptionsSeedValue.Validating += new System.ComponentModel.CancelEventHandler(this.mnutxtMainOptionsSeedValue_Validating);
            this.mnutxtMainOptionsSeedValue.Click += new System.EventHandler(this.mnutxtMainOptionsSeedValue_Click);
            // 
            // mnurdoMainOptionsExport
            // 
            this.mnurdoMainOptionsExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnurdoMainOptionsExportYes,
            this.mnurdoMainOptionsExportNo});
            this.mnurdoMainOptionsExport.Name = "mnurdoMainOptionsExport";
            this.mnurdoMainOptionsExport.Size = new System.Drawing.Size(215, 22);
            this.mnurdoMainOptionsExport.Text = "Export Internal Data";
            // 
            // mnurdoMainOptionsExportYes
            // 
            this.mnurdoMainOptionsExportYes.CheckOnClick = true;
            this.mnurdoMainOptionsExportYes.Name = "mnurdoMainOptionsExportYes";
            this.mnurdoMainOptionsExportYes.Size = new System.Drawing.Size(92, 22);
            this.mnurdoMainOptionsExportYes.Text = "Yes";
            this.mnurdoMainOptionsExportYes.CheckedChanged += new System.EventHandler(this.mnurdoMainOptionsExportYes_CheckedChanged);
            // 
            // mnurdoMainOptionsExportNo
            // 
            this.mnurdoMainOptionsExportNo.CheckOnClick = true;
            this.mnurdoMainOptionsExportNo.Name = "mnurdoMainOptionsExportNo";
            this.mnurdoMainOptionsExportNo.Size = new System.Drawing.Size(92, 22);
            this.mnurdoMainOptionsExportNo.Text = "No";
            this.mnurdoMainOptionsExportNo.CheckedChanged += new System.EventHandler(this.mnurdoMainOptionsExportNo_CheckedChanged);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Enabled = false;
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.contentsToolStripMenuItem.Text = "&Contents";
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Enabled = false;
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            this.indexToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.indexToolStripMenuItem.Text = "&Index";
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Enabled = false;
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.searchToolStripMenuItem.Text = "&Search";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(119, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // lblInputFilename
            // 
            this.lblInputFilename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInputFilename.Location = new System.Drawing.Point(8, 40);
            this.lblInputFilename.Name = "lblInputFilename";
            this.lblInputFilename.Size = new System.Drawing.Size(456, 64);
            this.lblInputFilename.TabIndex = 37;
            this.lblInputFilename.Text = "Please Choose Project File (File/Open)";
            // 
            // pnlProgressBar
            // 
            this.pnlProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlProgressBar.Location = new System.Drawing.Point(8, 257);
            this.pnlProgressBar.Name = "pnlProgressBar";
            this.pnlProgressBar.Size = new System.Drawing.Size(144, 144);
            this.pnlProgressBar.TabIndex = 41;
            // 
            // txtMisc
            // 
            this.txtMisc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMisc.Location = new System.Drawing.Point(8, 409);
            this.txtMisc.Name = "txtMisc";
            this.txtMisc.Size = new System.Drawing.Size(459, 20);
            this.txtMisc.TabIndex = 42;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Project Building File";
            // 
            // pnlFragWarning
            // 
            this.pnlFragWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFragWarning.Controls.Add(this.lblPGWarning2);
            this.pnlFragWarning.Controls.Add(this.lblPGWarning1);
            this.pnlFragWarning.Location = new System.Drawing.Point(230, 112);
            this.pnlFragWarning.Name = "pnlFragWarning";
            this.pnlFragWarning.Size = new System.Drawing.Size(234, 166);
            this.pnlFragWarning.TabIndex = 44;
            // 
            // lblPGWarning2
            // 
            this.lblPGWarning2.AutoSize = true;
            this.lblPGWarning2.Location = new System.Drawing.Point(3, 47);
            this.lblPGWarning2.Name = "lblPGWarning2";
            this.lblPGWarning2.Size = new System.Drawing.Size(23, 13);
            this.lblPGWarning2.TabIndex = 1;
            this.lblPGWarning2.Text = "List";
            this.lblPGWarning2.Visible = false;
            // 
            // lblPGWarning1
            // 
            this.lblPGWarning1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPGWarning1.ForeColor = System.Drawing.Color.Red;
            this.lblPGWarning1.Location = new System.Drawing.Point(3, 5);
            this.lblPGWarning1.Name = "lblPGWarning1";
            this.lblPGWarning1.Size = new System.Drawing.Size(225, 42);
            this.lblPGWarning1.TabIndex = 0;
            this.lblPGWarning1.Text = "Warning, one or more fragilities used in this project is incomplete and requires " +
                "additonal user-supplied data:";
            this.lblPGWarning1.Visible = false;
            // 
            // lblExportLocation
            // 
            this.lblExportLocation.Location = new System.Drawing.Point(164, 362);
            this.lblExportLocation.Name = "lblExportLocation";
            this.lblExportLocation.Size = new System.Drawing.Size(299, 38);
            this.lblExportLocation.TabIndex = 45;
            this.lblExportLocation.Click += new System.EventHandler(this.lblExportLocation_Click);
            // 
            // frmMainEngine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 432);
            this.Controls.Add(this.lblExportLocation);
            this.Controls.Add(this.pnlFragWarning);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMisc);
            this.Controls.Add(this.pnlProgressBar);
            this.Controls.Add(this.lblInputFilename);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.btnCalculate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMainEngine";
            this.Text = "PACT Engine";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMainEngine_FormClosed);
            this.Load += new System.EventHandler(this.frmMainEngine_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.pnlFragWarning.ResumeLayout(false);
            this.pnlFragWarning.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Its text switches to Cancel while Calculate runs and back to Run Evaluation afterwards.
        /// </summary>
        internal Button btnCalculate;
        /// <summary>
        /// Not created in InitializeComponent; SetupProgressBars creates it on each run, so it is
        /// null until the first calculation.
        /// </summary>
        internal System.Windows.Forms.TextBox txtProgressInfo;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label lblInputFilename;
        /// <summary>
        /// Its height is divided among the progress bars that SetupProgressBars adds.
        /// </summary>
        internal System.Windows.Forms.Panel pnlProgressBar;
        private System.Windows.Forms.TextBox txtMisc;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem recentProjectsToolStripMenuItem;
        /// <summary>
        /// When true, the fragility warning and any calculation or save error are also written to
        /// the console, and calculation and save errors are rethrown rather than shown in a message
        /// box.
        /// </summary>
        public bool InBatchMode = false;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuitmMainOptionsUseThreading;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsThreadingYes;
        /// <summary>
        /// The designer checks No, but frmMainEngine_Load sets the pair from the saved threading
        /// option.
        /// </summary>
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsThreadingNo;
        private System.Windows.Forms.ToolStripMenuItem mnurdoMainOptionsEDPCalc;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsEDPCalcCholesky;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsEDPCalcNormal;
        private System.Windows.Forms.ToolStripMenuItem mnuitmMainOptionsSeedValue;
        /// <summary>
        /// A textbox within a menu strip for entering random number seed numbers
        /// </summary>
        /// <remarks></remarks>
        public DalvoVel.SSControlMods.SSToolStripTextBox mnutxtMainOptionsSeedValue;
        private System.Windows.Forms.ToolStripMenuItem mnurdoMainOptionsExport;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsExportYes;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsExportNo;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsEDPCalcEigenDecomp;
        private Panel pnlFragWarning;
        private Label lblPGWarning2;
        private Label lblPGWarning1;
        /// <summary>
        /// Empty until Calculate runs with export enabled; clicking it opens the export folder.
        /// </summary>
        private Label lblExportLocation;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsEDPReadFromFile;
    }
}
