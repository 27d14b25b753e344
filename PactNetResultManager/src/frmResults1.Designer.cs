namespace PactNet.ResultManager
{
    partial class frmResults1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
            System.Windows.Forms.Button btnExportRealFatalities;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResults1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabCasualties = new System.Windows.Forms.TabPage();
            this.spltCasualties = new DalvoVel.SSSplitContainer();
            this.spltDeaths = new DalvoVel.SSSplitContainer();
            this.chrtDeathPGs = new Nevron.Chart.WinForm.NChartControl();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDeathPointPercent = new System.Windows.Forms.TextBox();
            this.txtDeathPointAmount = new System.Windows.Forms.TextBox();
            this.chrtDeathMain = new Nevron.Chart.WinForm.NChartControl();
            this.label5 = new System.Windows.Forms.Label();
            this.spltInjuries = new DalvoVel.SSSplitContainer();
            this.chrtInjuryPGs = new Nevron.Chart.WinForm.NChartControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtInjuriesPointPercent = new System.Windows.Forms.TextBox();
            this.txtInjuriesPointAmount = new System.Windows.Forms.TextBox();
            this.chrtInjuryMain = new Nevron.Chart.WinForm.NChartControl();
            this.tabPropViewer = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnResidualDrift = new System.Windows.Forms.Button();
            this.btnExportCollapse = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnExportRealEnergy = new System.Windows.Forms.Button();
            this.btnExportRealCarbon = new System.Windows.Forms.Button();
            this.btnExportRealTags = new System.Windows.Forms.Button();
            this.btnExportRealInjuries = new System.Windows.Forms.Button();
            this.btnExportRealTime = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lstExportPGs = new System.Windows.Forms.ListBox();
            this.lstExportDirections = new System.Windows.Forms.ListBox();
            this.lstExportFloors = new System.Windows.Forms.ListBox();
            this.btnExportRealCosts = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnExportEnergy = new System.Windows.Forms.Button();
            this.btnExportCarbon = new System.Windows.Forms.Button();
            this.btnExportEDPs = new System.Windows.Forms.Button();
            this.btnExportLongLeads = new System.Windows.Forms.Button();
            this.btnExportDS = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoFewerFiles = new System.Windows.Forms.RadioButton();
            this.rdoManyFiles = new System.Windows.Forms.RadioButton();
            this.btnExportRedTags = new System.Windows.Forms.Button();
            this.btnExportCosts = new System.Windows.Forms.Button();
            this.btnExportInjuries = new System.Windows.Forms.Button();
            this.btnExportTimes = new System.Windows.Forms.Button();
            this.btnExportDeaths = new System.Windows.Forms.Button();
            this.lvlExportDir = new System.Windows.Forms.Label();
            this.btnDrilldown = new System.Windows.Forms.Button();
            this.btnTime = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.tabRedTag = new System.Windows.Forms.TabPage();
            this.chrtRedTags = new Nevron.Chart.WinForm.NChartControl();
            this.chrtRealizations = new Nevron.Chart.WinForm.NChartControl();
            this.chrtCostPGs = new Nevron.Chart.WinForm.NChartControl();
            this.spltCost = new System.Windows.Forms.SplitContainer();
            this.txtCostPercent = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCostPointAmount = new System.Windows.Forms.TextBox();
            this.chrtCostMain = new Nevron.Chart.WinForm.NChartControl();
            this.tabCost = new System.Windows.Forms.TabPage();
            this.tabcMain = new System.Windows.Forms.TabControl();
            this.tabTime = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDowntimePointPercent = new System.Windows.Forms.TextBox();
            this.txtDowntimePointAmount = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoParallel = new System.Windows.Forms.RadioButton();
            this.rdoSerial = new System.Windows.Forms.RadioButton();
            this.dgvLongLeads = new System.Windows.Forms.DataGridView();
            this.dgvcolLongLeadFragID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolLongLeadPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.spltTime = new System.Windows.Forms.SplitContainer();
            this.chrtTimePGs = new Nevron.Chart.WinForm.NChartControl();
            this.chrtTimeMain = new Nevron.Chart.WinForm.NChartControl();
            this.tabEnvironmental = new System.Windows.Forms.TabPage();
            this.spltEnvironmental = new DalvoVel.SSSplitContainer();
            this.spltEnvironmentalEnergy = new DalvoVel.SSSplitContainer();
            this.chrtEnviroCarbonPGs = new Nevron.Chart.WinForm.NChartControl();
            this.label15 = new System.Windows.Forms.Label();
            this.txtCarbonPointPercent = new System.Windows.Forms.TextBox();
            this.txtCarbonPointAmount = new System.Windows.Forms.TextBox();
            this.chrtEnviroCarbonMain = new Nevron.Chart.WinForm.NChartControl();
            this.label16 = new System.Windows.Forms.Label();
            this.spltEnvironmentalCarbon = new DalvoVel.SSSplitContainer();
            this.chrtEnviroEnergyPGs = new Nevron.Chart.WinForm.NChartControl();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtEnergyPointPercent = new System.Windows.Forms.TextBox();
            this.txtEnergyPointAmount = new System.Windows.Forms.TextBox();
            this.chrtEnviroEnergyMain = new Nevron.Chart.WinForm.NChartControl();
            this.tabRealizations = new System.Windows.Forms.TabPage();
            this.btnEnergy = new System.Windows.Forms.Button();
            this.btnCarbon = new System.Windows.Forms.Button();
            this.btnInjuries = new System.Windows.Forms.Button();
            this.btnDeaths = new System.Windows.Forms.Button();
            this.btnCost = new System.Windows.Forms.Button();
            this.cboAnalysis = new System.Windows.Forms.ComboBox();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmMainOptionsCursormode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnurdoMainOptionsCursormodeCurve = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnurdoMainOptionsCursormodeBuckets = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.pGGroupingLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGroupingLevel6 = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnuGroupingLevel4 = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnuGroupingLevel3 = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnuGroupingLevel2 = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.mnuGroupingLevel1 = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.minimumPGRequiredToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tstxtMinFragPercent = new System.Windows.Forms.ToolStripTextBox();
            this.alwaysRemovePGsWithZeroResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRemoveZeroTrue = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.tsbRemoveZeroFalse = new DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtCurrentStatus = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnTimeBased = new System.Windows.Forms.Button();
            this.rdoLinear = new System.Windows.Forms.RadioButton();
            this.rdoLinearBreaks = new System.Windows.Forms.RadioButton();
            this.grpScaleBreaks = new System.Windows.Forms.GroupBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.mnuGraphRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuitemCopyToClip = new System.Windows.Forms.ToolStripMenuItem();
            saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnExportRealFatalities = new System.Windows.Forms.Button();
            this.tabCasualties.SuspendLayout();
            this.spltCasualties.Panel1.SuspendLayout();
            this.spltCasualties.Panel2.SuspendLayout();
            this.spltCasualties.SuspendLayout();
            this.spltDeaths.Panel1.SuspendLayout();
            this.spltDeaths.Panel2.SuspendLayout();
            this.spltDeaths.SuspendLayout();
            this.spltInjuries.Panel1.SuspendLayout();
            this.spltInjuries.Panel2.SuspendLayout();
            this.spltInjuries.SuspendLayout();
            this.tabPropViewer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabRedTag.SuspendLayout();
            this.spltCost.Panel1.SuspendLayout();
            this.spltCost.Panel2.SuspendLayout();
            this.spltCost.SuspendLayout();
            this.tabCost.SuspendLayout();
            this.tabcMain.SuspendLayout();
            this.tabTime.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLongLeads)).BeginInit();
            this.spltTime.Panel1.SuspendLayout();
            this.spltTime.Panel2.SuspendLayout();
            this.spltTime.SuspendLayout();
            this.tabEnvironmental.SuspendLayout();
            this.spltEnvironmental.Panel1.SuspendLayout();
            this.spltEnvironmental.Panel2.SuspendLayout();
            this.spltEnvironmental.SuspendLayout();
            this.spltEnvironmentalEnergy.Panel1.SuspendLayout();
            this.spltEnvironmentalEnergy.Panel2.SuspendLayout();
            this.spltEnvironmentalEnergy.SuspendLayout();
            this.spltEnvironmentalCarbon.Panel1.SuspendLayout();
            this.spltEnvironmentalCarbon.Panel2.SuspendLayout();
            this.spltEnvironmentalCarbon.SuspendLayout();
            this.tabRealizations.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.grpScaleBreaks.SuspendLayout();
            this.mnuGraphRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
            saveToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // btnExportRealFatalities
            // 
            btnExportRealFatalities.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnExportRealFatalities.Location = new System.Drawing.Point(262, 128);
            btnExportRealFatalities.Name = "btnExportRealFatalities";
            btnExportRealFatalities.Size = new System.Drawing.Size(112, 40);
            btnExportRealFatalities.TabIndex = 8;
            btnExportRealFatalities.Text = "Export Fatalities";
            btnExportRealFatalities.UseVisualStyleBackColor = true;
            btnExportRealFatalities.Click += new System.EventHandler(this.btnExportRealFatalities_Click);
            // 
            // tabCasualties
            // 
            this.tabCasualties.Controls.Add(this.spltCasualties);
            this.tabCasualties.Location = new System.Drawing.Point(4, 22);
            this.tabCasualties.Name = "tabCasualties";
            this.tabCasualties.Size = new System.Drawing.Size(670, 509);
            this.tabCasualties.TabIndex = 5;
            this.tabCasualties.Text = "Casualties";
            this.tabCasualties.UseVisualStyleBackColor = true;
            // 
            // spltCasualties
            // 
            this.spltCasualties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltCasualties.Location = new System.Drawing.Point(0, 0);
            this.spltCasualties.Name = "spltCasualties";
            // 
            // spltCasualties.Panel1
            // 
            this.spltCasualties.Panel1.Controls.Add(this.spltDeaths);
            // 
            // spltCasualties.Panel2
            // 
            this.spltCasualties.Panel2.Controls.Add(this.spltInjuries);
            this.spltCasualties.Size = new System.Drawing.Size(670, 509);
            this.spltCasualties.SplitterDistance = 335;
            this.spltCasualties.TabIndex = 0;
            this.spltCasualties.ResizingBegin += new DalvoVel.SSSplitContainer.OnResizingBeginHandler(this.spltCasualties_ResizingBegin);
            this.spltCasualties.Resize += new System.EventHandler(this.spltCasualties_Resize);
            // 
            // spltDeaths
            // 
            this.spltDeaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltDeaths.Location = new System.Drawing.Point(0, 0);
            this.spltDeaths.Name = "spltDeaths";
            this.spltDeaths.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltDeaths.Panel1
            // 
            this.spltDeaths.Panel1.Controls.Add(this.chrtDeathPGs);
            // 
            // spltDeaths.Panel2
            // 
            this.spltDeaths.Panel2.Controls.Add(this.label6);
            this.spltDeaths.Panel2.Controls.Add(this.txtDeathPointPercent);
            this.spltDeaths.Panel2.Controls.Add(this.txtDeathPointAmount);
            this.spltDeaths.Panel2.Controls.Add(this.chrtDeathMain);
            this.spltDeaths.Panel2.Controls.Add(this.label5);
            this.spltDeaths.Size = new System.Drawing.Size(335, 509);
            this.spltDeaths.SplitterDistance = 254;
            this.spltDeaths.TabIndex = 0;
            this.spltDeaths.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltDeaths_SplitterMoved);
            // 
            // chrtDeathPGs
            // 
            this.chrtDeathPGs.AutoRefresh = false;
            this.chrtDeathPGs.BackColor = System.Drawing.SystemColors.Control;
            this.chrtDeathPGs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtDeathPGs.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtDeathPGs.Location = new System.Drawing.Point(0, 0);
            this.chrtDeathPGs.Name = "chrtDeathPGs";
            this.chrtDeathPGs.Size = new System.Drawing.Size(335, 254);
            this.chrtDeathPGs.TabIndex = 0;
            this.chrtDeathPGs.Text = "nChartControl1";
            this.chrtDeathPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtBars_MouseDown);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(152, 232);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Fraction";
            // 
            // txtDeathPointPercent
            // 
            this.txtDeathPointPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDeathPointPercent.Location = new System.Drawing.Point(200, 226);
            this.txtDeathPointPercent.Name = "txtDeathPointPercent";
            this.txtDeathPointPercent.Size = new System.Drawing.Size(80, 20);
            this.txtDeathPointPercent.TabIndex = 4;
            this.txtDeathPointPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeathPointPercent_KeyDown);
            // 
            // txtDeathPointAmount
            // 
            this.txtDeathPointAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDeathPointAmount.Location = new System.Drawing.Point(48, 226);
            this.txtDeathPointAmount.Name = "txtDeathPointAmount";
            this.txtDeathPointAmount.Size = new System.Drawing.Size(72, 20);
            this.txtDeathPointAmount.TabIndex = 2;
            this.txtDeathPointAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeathPointAmount_KeyDown);
            // 
            // chrtDeathMain
            // 
            this.chrtDeathMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtDeathMain.AutoRefresh = false;
            this.chrtDeathMain.BackColor = System.Drawing.SystemColors.Control;
            this.chrtDeathMain.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtDeathMain.Location = new System.Drawing.Point(0, 0);
            this.chrtDeathMain.Name = "chrtDeathMain";
            this.chrtDeathMain.Size = new System.Drawing.Size(335, 224);
            this.chrtDeathMain.TabIndex = 0;
            this.chrtDeathMain.Text = "nChartControl1";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Deaths";
            // 
            // spltInjuries
            // 
            this.spltInjuries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltInjuries.Location = new System.Drawing.Point(0, 0);
            this.spltInjuries.Name = "spltInjuries";
            this.spltInjuries.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltInjuries.Panel1
            // 
            this.spltInjuries.Panel1.Controls.Add(this.chrtInjuryPGs);
            // 
            // spltInjuries.Panel2
            // 
            this.spltInjuries.Panel2.Controls.Add(this.label7);
            this.spltInjuries.Panel2.Controls.Add(this.label8);
            this.spltInjuries.Panel2.Controls.Add(this.txtInjuriesPointPercent);
            this.spltInjuries.Panel2.Controls.Add(this.txtInjuriesPointAmount);
            this.spltInjuries.Panel2.Controls.Add(this.chrtInjuryMain);
            this.spltInjuries.Size = new System.Drawing.Size(331, 509);
            this.spltInjuries.SplitterDistance = 254;
            this.spltInjuries.TabIndex = 0;
            this.spltInjuries.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltInjuries_SplitterMoved);
            // 
            // chrtInjuryPGs
            // 
            this.chrtInjuryPGs.AutoRefresh = false;
            this.chrtInjuryPGs.BackColor = System.Drawing.SystemColors.Control;
            this.chrtInjuryPGs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtInjuryPGs.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtInjuryPGs.Location = new System.Drawing.Point(0, 0);
            this.chrtInjuryPGs.Name = "chrtInjuryPGs";
            this.chrtInjuryPGs.Size = new System.Drawing.Size(331, 254);
            this.chrtInjuryPGs.TabIndex = 0;
            this.chrtInjuryPGs.Text = "nChartControl1";
            this.chrtInjuryPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtBars_MouseDown);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(152, 232);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Fraction";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 232);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Injuries";
            // 
            // txtInjuriesPointPercent
            // 
            this.txtInjuriesPointPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtInjuriesPointPercent.Location = new System.Drawing.Point(200, 226);
            this.txtInjuriesPointPercent.Name = "txtInjuriesPointPercent";
            this.txtInjuriesPointPercent.Size = new System.Drawing.Size(80, 20);
            this.txtInjuriesPointPercent.TabIndex = 4;
            this.txtInjuriesPointPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInjuriesPointPercent_KeyDown);
            // 
            // txtInjuriesPointAmount
            // 
            this.txtInjuriesPointAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtInjuriesPointAmount.Location = new System.Drawing.Point(48, 226);
            this.txtInjuriesPointAmount.Name = "txtInjuriesPointAmount";
            this.txtInjuriesPointAmount.Size = new System.Drawing.Size(72, 20);
            this.txtInjuriesPointAmount.TabIndex = 2;
            this.txtInjuriesPointAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInjuriesPointAmount_KeyDown);
            // 
            // chrtInjuryMain
            // 
            this.chrtInjuryMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtInjuryMain.AutoRefresh = false;
            this.chrtInjuryMain.BackColor = System.Drawing.SystemColors.Control;
            this.chrtInjuryMain.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtInjuryMain.Location = new System.Drawing.Point(0, 0);
            this.chrtInjuryMain.Name = "chrtInjuryMain";
            this.chrtInjuryMain.Size = new System.Drawing.Size(331, 224);
            this.chrtInjuryMain.TabIndex = 0;
            this.chrtInjuryMain.Text = "nChartControl1";
            // 
            // tabPropViewer
            // 
            this.tabPropViewer.Controls.Add(this.groupBox1);
            this.tabPropViewer.Controls.Add(this.btnDrilldown);
            this.tabPropViewer.Location = new System.Drawing.Point(4, 22);
            this.tabPropViewer.Name = "tabPropViewer";
            this.tabPropViewer.Size = new System.Drawing.Size(670, 509);
            this.tabPropViewer.TabIndex = 1;
            this.tabPropViewer.Text = "Data Drill Down And Exports";
            this.tabPropViewer.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.lvlExportDir);
            this.groupBox1.Location = new System.Drawing.Point(8, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(654, 447);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Exports";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.btnResidualDrift);
            this.groupBox5.Controls.Add(this.btnExportCollapse);
            this.groupBox5.Location = new System.Drawing.Point(398, 373);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(248, 66);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Other Exports";
            // 
            // btnResidualDrift
            // 
            this.btnResidualDrift.Location = new System.Drawing.Point(128, 16);
            this.btnResidualDrift.Name = "btnResidualDrift";
            this.btnResidualDrift.Size = new System.Drawing.Size(112, 40);
            this.btnResidualDrift.TabIndex = 2;
            this.btnResidualDrift.Text = "Export Residual Drift";
            this.btnResidualDrift.UseVisualStyleBackColor = true;
            this.btnResidualDrift.Click += new System.EventHandler(this.btnResidualDrift_Click);
            // 
            // btnExportCollapse
            // 
            this.btnExportCollapse.Location = new System.Drawing.Point(8, 16);
            this.btnExportCollapse.Name = "btnExportCollapse";
            this.btnExportCollapse.Size = new System.Drawing.Size(112, 40);
            this.btnExportCollapse.TabIndex = 1;
            this.btnExportCollapse.Text = "Export Collapses";
            this.btnExportCollapse.UseVisualStyleBackColor = true;
            this.btnExportCollapse.Click += new System.EventHandler(this.btnExportCollapse_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.btnExportRealEnergy);
            this.groupBox4.Controls.Add(this.btnExportRealCarbon);
            this.groupBox4.Controls.Add(this.btnExportRealTags);
            this.groupBox4.Controls.Add(this.btnExportRealInjuries);
            this.groupBox4.Controls.Add(btnExportRealFatalities);
            this.groupBox4.Controls.Add(this.btnExportRealTime);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.lstExportPGs);
            this.groupBox4.Controls.Add(this.lstExportDirections);
            this.groupBox4.Controls.Add(this.lstExportFloors);
            this.groupBox4.Controls.Add(this.btnExportRealCosts);
            this.groupBox4.Location = new System.Drawing.Point(8, 40);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(382, 399);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "High Level Realization Exports";
            // 
            // btnExportRealEnergy
            // 
            this.btnExportRealEnergy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRealEnergy.Location = new System.Drawing.Point(264, 271);
            this.btnExportRealEnergy.Name = "btnExportRealEnergy";
            this.btnExportRealEnergy.Size = new System.Drawing.Size(112, 40);
            this.btnExportRealEnergy.TabIndex = 12;
            this.btnExportRealEnergy.Text = "Export Embodied Energy";
            this.btnExportRealEnergy.UseVisualStyleBackColor = true;
            this.btnExportRealEnergy.Click += new System.EventHandler(this.btnExportRealEnergy_Click);
            // 
            // btnExportRealCarbon
            // 
            this.btnExportRealCarbon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRealCarbon.Location = new System.Drawing.Point(264, 222);
            this.btnExportRealCarbon.Name = "btnExportRealCarbon";
            this.btnExportRealCarbon.Size = new System.Drawing.Size(112, 40);
            this.btnExportRealCarbon.TabIndex = 11;
            this.btnExportRealCarbon.Text = "Export Embodied Carbon";
            this.btnExportRealCarbon.UseVisualStyleBackColor = true;
            this.btnExportRealCarbon.Click += new System.EventHandler(this.btnExportRealCarbon_Click);
            // 
            // btnExportRealTags
            // 
            this.btnExportRealTags.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRealTags.Location = new System.Drawing.Point(263, 317);
            this.btnExportRealTags.Name = "btnExportRealTags";
            this.btnExportRealTags.Size = new System.Drawing.Size(112, 40);
            this.btnExportRealTags.TabIndex = 10;
            this.btnExportRealTags.Text = "Export Unsafe Placards";
            this.btnExportRealTags.UseVisualStyleBackColor = true;
            this.btnExportRealTags.Visible = false;
            this.btnExportRealTags.Click += new System.EventHandler(this.btnExportReadTags_Click);
            // 
            // btnExportRealInjuries
            // 
            this.btnExportRealInjuries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRealInjuries.Location = new System.Drawing.Point(262, 176);
            this.btnExportRealInjuries.Name = "btnExportRealInjuries";
            this.btnExportRealInjuries.Size = new System.Drawing.Size(112, 40);
            this.btnExportRealInjuries.TabIndex = 9;
            this.btnExportRealInjuries.Text = "Export Injuries";
            this.btnExportRealInjuries.UseVisualStyleBackColor = true;
            this.btnExportRealInjuries.Click += new System.EventHandler(this.btnExportRealInjuries_Click);
            // 
            // btnExportRealTime
            // 
            this.btnExportRealTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRealTime.Location = new System.Drawing.Point(262, 80);
            this.btnExportRealTime.Name = "btnExportRealTime";
            this.btnExportRealTime.Size = new System.Drawing.Size(112, 40);
            this.btnExportRealTime.TabIndex = 7;
            this.btnExportRealTime.Text = "Export Repair Time";
            this.btnExportRealTime.UseVisualStyleBackColor = true;
            this.btnExportRealTime.Click += new System.EventHandler(this.btnExportRealTime_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 192);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Performance Groups";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 104);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Directions";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Floors";
            // 
            // lstExportPGs
            // 
            this.lstExportPGs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstExportPGs.FormattingEnabled = true;
            this.lstExportPGs.Location = new System.Drawing.Point(8, 208);
            this.lstExportPGs.Name = "lstExportPGs";
            this.lstExportPGs.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstExportPGs.Size = new System.Drawing.Size(238, 173);
            this.lstExportPGs.TabIndex = 5;
            // 
            // lstExportDirections
            // 
            this.lstExportDirections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstExportDirections.FormattingEnabled = true;
            this.lstExportDirections.Location = new System.Drawing.Point(8, 120);
            this.lstExportDirections.Name = "lstExportDirections";
            this.lstExportDirections.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstExportDirections.Size = new System.Drawing.Size(238, 69);
            this.lstExportDirections.TabIndex = 3;
            // 
            // lstExportFloors
            // 
            this.lstExportFloors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstExportFloors.FormattingEnabled = true;
            this.lstExportFloors.Location = new System.Drawing.Point(8, 32);
            this.lstExportFloors.Name = "lstExportFloors";
            this.lstExportFloors.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstExportFloors.Size = new System.Drawing.Size(238, 69);
            this.lstExportFloors.TabIndex = 1;
            // 
            // btnExportRealCosts
            // 
            this.btnExportRealCosts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRealCosts.Location = new System.Drawing.Point(262, 32);
            this.btnExportRealCosts.Name = "btnExportRealCosts";
            this.btnExportRealCosts.Size = new System.Drawing.Size(112, 40);
            this.btnExportRealCosts.TabIndex = 6;
            this.btnExportRealCosts.Text = "Export Repair Cost";
            this.btnExportRealCosts.UseVisualStyleBackColor = true;
            this.btnExportRealCosts.Click += new System.EventHandler(this.btnExportRealCosts_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btnExportEnergy);
            this.groupBox3.Controls.Add(this.btnExportCarbon);
            this.groupBox3.Controls.Add(this.btnExportEDPs);
            this.groupBox3.Controls.Add(this.btnExportLongLeads);
            this.groupBox3.Controls.Add(this.btnExportDS);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.btnExportRedTags);
            this.groupBox3.Controls.Add(this.btnExportCosts);
            this.groupBox3.Controls.Add(this.btnExportInjuries);
            this.groupBox3.Controls.Add(this.btnExportTimes);
            this.groupBox3.Controls.Add(this.btnExportDeaths);
            this.groupBox3.Location = new System.Drawing.Point(398, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(248, 327);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Low Level Performance Group Exports";
            // 
            // btnExportEnergy
            // 
            this.btnExportEnergy.Location = new System.Drawing.Point(126, 278);
            this.btnExportEnergy.Name = "btnExportEnergy";
            this.btnExportEnergy.Size = new System.Drawing.Size(112, 40);
            this.btnExportEnergy.TabIndex = 10;
            this.btnExportEnergy.Text = "Export Embodied Energy";
            this.btnExportEnergy.UseVisualStyleBackColor = true;
            this.btnExportEnergy.Click += new System.EventHandler(this.btnExportEnergy_Click);
            // 
            // btnExportCarbon
            // 
            this.btnExportCarbon.Location = new System.Drawing.Point(8, 278);
            this.btnExportCarbon.Name = "btnExportCarbon";
            this.btnExportCarbon.Size = new System.Drawing.Size(112, 40);
            this.btnExportCarbon.TabIndex = 9;
            this.btnExportCarbon.Text = "Export Carbon Emissions";
            this.btnExportCarbon.UseVisualStyleBackColor = true;
            this.btnExportCarbon.Click += new System.EventHandler(this.btnExportCarbon_Click);
            // 
            // btnExportEDPs
            // 
            this.btnExportEDPs.Location = new System.Drawing.Point(8, 88);
            this.btnExportEDPs.Name = "btnExportEDPs";
            this.btnExportEDPs.Size = new System.Drawing.Size(112, 40);
            this.btnExportEDPs.TabIndex = 1;
            this.btnExportEDPs.Text = "Export Demands";
            this.btnExportEDPs.UseVisualStyleBackColor = true;
            this.btnExportEDPs.Click += new System.EventHandler(this.btnExportEDPs_Click);
            // 
            // btnExportLongLeads
            // 
            this.btnExportLongLeads.Location = new System.Drawing.Point(128, 232);
            this.btnExportLongLeads.Name = "btnExportLongLeads";
            this.btnExportLongLeads.Size = new System.Drawing.Size(112, 40);
            this.btnExportLongLeads.TabIndex = 8;
            this.btnExportLongLeads.Text = "Export Long Leads";
            this.btnExportLongLeads.UseVisualStyleBackColor = true;
            this.btnExportLongLeads.Click += new System.EventHandler(this.btnExportLongLeads_Click);
            // 
            // btnExportDS
            // 
            this.btnExportDS.Location = new System.Drawing.Point(128, 88);
            this.btnExportDS.Name = "btnExportDS";
            this.btnExportDS.Size = new System.Drawing.Size(112, 40);
            this.btnExportDS.TabIndex = 2;
            this.btnExportDS.Text = "Export Damage States";
            this.btnExportDS.UseVisualStyleBackColor = true;
            this.btnExportDS.Click += new System.EventHandler(this.btnExportDS_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoFewerFiles);
            this.groupBox2.Controls.Add(this.rdoManyFiles);
            this.groupBox2.Location = new System.Drawing.Point(8, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(232, 64);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export Preferences";
            // 
            // rdoFewerFiles
            // 
            this.rdoFewerFiles.AutoSize = true;
            this.rdoFewerFiles.Location = new System.Drawing.Point(16, 40);
            this.rdoFewerFiles.Name = "rdoFewerFiles";
            this.rdoFewerFiles.Size = new System.Drawing.Size(165, 17);
            this.rdoFewerFiles.TabIndex = 1;
            this.rdoFewerFiles.Text = "I prefer one file for all the data";
            this.rdoFewerFiles.UseVisualStyleBackColor = true;
            // 
            // rdoManyFiles
            // 
            this.rdoManyFiles.AutoSize = true;
            this.rdoManyFiles.Checked = true;
            this.rdoManyFiles.Location = new System.Drawing.Point(16, 16);
            this.rdoManyFiles.Name = "rdoManyFiles";
            this.rdoManyFiles.Size = new System.Drawing.Size(180, 17);
            this.rdoManyFiles.TabIndex = 0;
            this.rdoManyFiles.TabStop = true;
            this.rdoManyFiles.Text = "I prefer many files of uniform data";
            this.rdoManyFiles.UseVisualStyleBackColor = true;
            // 
            // btnExportRedTags
            // 
            this.btnExportRedTags.Location = new System.Drawing.Point(8, 232);
            this.btnExportRedTags.Name = "btnExportRedTags";
            this.btnExportRedTags.Size = new System.Drawing.Size(112, 40);
            this.btnExportRedTags.TabIndex = 7;
            this.btnExportRedTags.Text = "Export Unsafe Placards";
            this.btnExportRedTags.UseVisualStyleBackColor = true;
            this.btnExportRedTags.Click += new System.EventHandler(this.btnExportRedTags_Click);
            // 
            // btnExportCosts
            // 
            this.btnExportCosts.Location = new System.Drawing.Point(8, 136);
            this.btnExportCosts.Name = "btnExportCosts";
            this.btnExportCosts.Size = new System.Drawing.Size(112, 40);
            this.btnExportCosts.TabIndex = 3;
            this.btnExportCosts.Text = "Export Repair Costs";
            this.btnExportCosts.UseVisualStyleBackColor = true;
            this.btnExportCosts.Click += new System.EventHandler(this.btnExportCosts_Click);
            // 
            // btnExportInjuries
            // 
            this.btnExportInjuries.Location = new System.Drawing.Point(128, 184);
            this.btnExportInjuries.Name = "btnExportInjuries";
            this.btnExportInjuries.Size = new System.Drawing.Size(112, 40);
            this.btnExportInjuries.TabIndex = 6;
            this.btnExportInjuries.Text = "Export Injuries";
            this.btnExportInjuries.UseVisualStyleBackColor = true;
            this.btnExportInjuries.Click += new System.EventHandler(this.btnExportInjuries_Click);
            // 
            // btnExportTimes
            // 
            this.btnExportTimes.Location = new System.Drawing.Point(128, 136);
            this.btnExportTimes.Name = "btnExportTimes";
            this.btnExportTimes.Size = new System.Drawing.Size(112, 40);
            this.btnExportTimes.TabIndex = 4;
            this.btnExportTimes.Text = "Export Repair Times";
            this.btnExportTimes.UseVisualStyleBackColor = true;
            this.btnExportTimes.Click += new System.EventHandler(this.btnExportTimes_Click);
            // 
            // btnExportDeaths
            // 
            this.btnExportDeaths.Location = new System.Drawing.Point(8, 184);
            this.btnExportDeaths.Name = "btnExportDeaths";
            this.btnExportDeaths.Size = new System.Drawing.Size(112, 40);
            this.btnExportDeaths.TabIndex = 5;
            this.btnExportDeaths.Text = "Export Fatalities";
            this.btnExportDeaths.UseVisualStyleBackColor = true;
            this.btnExportDeaths.Click += new System.EventHandler(this.btnExportDeaths_Click);
            // 
            // lvlExportDir
            // 
            this.lvlExportDir.AutoSize = true;
            this.lvlExportDir.Location = new System.Drawing.Point(8, 16);
            this.lvlExportDir.Name = "lvlExportDir";
            this.lvlExportDir.Size = new System.Drawing.Size(485, 13);
            this.lvlExportDir.TabIndex = 0;
            this.lvlExportDir.Text = "All Exports are created in the Exports directory underneath the Pact 2 directory " +
    "(Click here to go there)";
            this.lvlExportDir.Click += new System.EventHandler(this.lvlExportDir_Click);
            // 
            // btnDrilldown
            // 
            this.btnDrilldown.Location = new System.Drawing.Point(8, 8);
            this.btnDrilldown.Name = "btnDrilldown";
            this.btnDrilldown.Size = new System.Drawing.Size(120, 40);
            this.btnDrilldown.TabIndex = 0;
            this.btnDrilldown.Text = "View Drilldown page";
            this.btnDrilldown.UseVisualStyleBackColor = true;
            this.btnDrilldown.Click += new System.EventHandler(this.btnDrilldown_Click);
            // 
            // btnTime
            // 
            this.btnTime.Location = new System.Drawing.Point(88, 8);
            this.btnTime.Name = "btnTime";
            this.btnTime.Size = new System.Drawing.Size(80, 24);
            this.btnTime.TabIndex = 1;
            this.btnTime.Text = "Repair Time";
            this.btnTime.UseVisualStyleBackColor = true;
            this.btnTime.Click += new System.EventHandler(this.btnTime_Click);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(8, 32);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(89, 13);
            this.Label2.TabIndex = 1;
            this.Label2.Text = "Intensity Number:";
            // 
            // tabRedTag
            // 
            this.tabRedTag.Controls.Add(this.chrtRedTags);
            this.tabRedTag.Location = new System.Drawing.Point(4, 22);
            this.tabRedTag.Name = "tabRedTag";
            this.tabRedTag.Size = new System.Drawing.Size(670, 509);
            this.tabRedTag.TabIndex = 4;
            this.tabRedTag.Text = "Unsafe Placards";
            this.tabRedTag.UseVisualStyleBackColor = true;
            // 
            // chrtRedTags
            // 
            this.chrtRedTags.AutoRefresh = false;
            this.chrtRedTags.BackColor = System.Drawing.SystemColors.Control;
            this.chrtRedTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtRedTags.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtRedTags.Location = new System.Drawing.Point(0, 0);
            this.chrtRedTags.Name = "chrtRedTags";
            this.chrtRedTags.Size = new System.Drawing.Size(670, 509);
            this.chrtRedTags.TabIndex = 0;
            this.chrtRedTags.Text = "nChartControl1";
            // 
            // chrtRealizations
            // 
            this.chrtRealizations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtRealizations.AutoRefresh = false;
            this.chrtRealizations.BackColor = System.Drawing.SystemColors.Control;
            this.chrtRealizations.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtRealizations.Location = new System.Drawing.Point(8, 32);
            this.chrtRealizations.Name = "chrtRealizations";
            this.chrtRealizations.Size = new System.Drawing.Size(655, 468);
            this.chrtRealizations.TabIndex = 4;
            this.chrtRealizations.Text = "NChartControl1";
            this.chrtRealizations.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtRealizations_MouseDown);
            // 
            // chrtCostPGs
            // 
            this.chrtCostPGs.AutoRefresh = false;
            this.chrtCostPGs.BackColor = System.Drawing.SystemColors.Control;
            this.chrtCostPGs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtCostPGs.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtCostPGs.Location = new System.Drawing.Point(0, 0);
            this.chrtCostPGs.Name = "chrtCostPGs";
            this.chrtCostPGs.Size = new System.Drawing.Size(670, 171);
            this.chrtCostPGs.TabIndex = 0;
            this.chrtCostPGs.Text = "NChartControl1";
            this.chrtCostPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtBars_MouseDown);
            // 
            // spltCost
            // 
            this.spltCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltCost.Location = new System.Drawing.Point(0, 0);
            this.spltCost.Name = "spltCost";
            this.spltCost.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltCost.Panel1
            // 
            this.spltCost.Panel1.Controls.Add(this.chrtCostPGs);
            // 
            // spltCost.Panel2
            // 
            this.spltCost.Panel2.Controls.Add(this.txtCostPercent);
            this.spltCost.Panel2.Controls.Add(this.label4);
            this.spltCost.Panel2.Controls.Add(this.label1);
            this.spltCost.Panel2.Controls.Add(this.txtCostPointAmount);
            this.spltCost.Panel2.Controls.Add(this.chrtCostMain);
            this.spltCost.Size = new System.Drawing.Size(670, 509);
            this.spltCost.SplitterDistance = 171;
            this.spltCost.TabIndex = 2;
            // 
            // txtCostPercent
            // 
            this.txtCostPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCostPercent.Location = new System.Drawing.Point(240, 310);
            this.txtCostPercent.Name = "txtCostPercent";
            this.txtCostPercent.Size = new System.Drawing.Size(88, 20);
            this.txtCostPercent.TabIndex = 4;
            this.txtCostPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCostPercent_KeyDown);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(184, 314);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Fraction";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 314);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cost";
            // 
            // txtCostPointAmount
            // 
            this.txtCostPointAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCostPointAmount.Location = new System.Drawing.Point(32, 310);
            this.txtCostPointAmount.Name = "txtCostPointAmount";
            this.txtCostPointAmount.Size = new System.Drawing.Size(112, 20);
            this.txtCostPointAmount.TabIndex = 2;
            this.txtCostPointAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCostPointAmount_KeyDown);
            // 
            // chrtCostMain
            // 
            this.chrtCostMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtCostMain.AutoRefresh = false;
            this.chrtCostMain.BackColor = System.Drawing.SystemColors.Control;
            this.chrtCostMain.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtCostMain.Location = new System.Drawing.Point(0, 0);
            this.chrtCostMain.Name = "chrtCostMain";
            this.chrtCostMain.Size = new System.Drawing.Size(670, 306);
            this.chrtCostMain.TabIndex = 0;
            this.chrtCostMain.Text = "NChartControl2";
            // 
            // tabCost
            // 
            this.tabCost.Controls.Add(this.spltCost);
            this.tabCost.Location = new System.Drawing.Point(4, 22);
            this.tabCost.Name = "tabCost";
            this.tabCost.Size = new System.Drawing.Size(670, 509);
            this.tabCost.TabIndex = 0;
            this.tabCost.Text = "Repair Cost";
            this.tabCost.UseVisualStyleBackColor = true;
            // 
            // tabcMain
            // 
            this.tabcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcMain.Controls.Add(this.tabCost);
            this.tabcMain.Controls.Add(this.tabTime);
            this.tabcMain.Controls.Add(this.tabCasualties);
            this.tabcMain.Controls.Add(this.tabEnvironmental);
            this.tabcMain.Controls.Add(this.tabRedTag);
            this.tabcMain.Controls.Add(this.tabRealizations);
            this.tabcMain.Controls.Add(this.tabPropViewer);
            this.tabcMain.Location = new System.Drawing.Point(144, 24);
            this.tabcMain.Name = "tabcMain";
            this.tabcMain.SelectedIndex = 0;
            this.tabcMain.Size = new System.Drawing.Size(678, 535);
            this.tabcMain.TabIndex = 7;
            // 
            // tabTime
            // 
            this.tabTime.Controls.Add(this.label10);
            this.tabTime.Controls.Add(this.label9);
            this.tabTime.Controls.Add(this.txtDowntimePointPercent);
            this.tabTime.Controls.Add(this.txtDowntimePointAmount);
            this.tabTime.Controls.Add(this.panel1);
            this.tabTime.Controls.Add(this.dgvLongLeads);
            this.tabTime.Controls.Add(this.label3);
            this.tabTime.Controls.Add(this.spltTime);
            this.tabTime.Location = new System.Drawing.Point(4, 22);
            this.tabTime.Name = "tabTime";
            this.tabTime.Size = new System.Drawing.Size(670, 509);
            this.tabTime.TabIndex = 2;
            this.tabTime.Text = "Repair Time";
            this.tabTime.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 471);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Fraction";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 431);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Downtime";
            // 
            // txtDowntimePointPercent
            // 
            this.txtDowntimePointPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDowntimePointPercent.Location = new System.Drawing.Point(8, 487);
            this.txtDowntimePointPercent.Name = "txtDowntimePointPercent";
            this.txtDowntimePointPercent.Size = new System.Drawing.Size(112, 20);
            this.txtDowntimePointPercent.TabIndex = 6;
            this.txtDowntimePointPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDowntimePointPercent_KeyDown);
            // 
            // txtDowntimePointAmount
            // 
            this.txtDowntimePointAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDowntimePointAmount.Location = new System.Drawing.Point(8, 447);
            this.txtDowntimePointAmount.Name = "txtDowntimePointAmount";
            this.txtDowntimePointAmount.Size = new System.Drawing.Size(112, 20);
            this.txtDowntimePointAmount.TabIndex = 4;
            this.txtDowntimePointAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDowntimePointAmount_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoParallel);
            this.panel1.Controls.Add(this.rdoSerial);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 56);
            this.panel1.TabIndex = 0;
            // 
            // rdoParallel
            // 
            this.rdoParallel.AutoSize = true;
            this.rdoParallel.Checked = true;
            this.rdoParallel.Location = new System.Drawing.Point(8, 32);
            this.rdoParallel.Name = "rdoParallel";
            this.rdoParallel.Size = new System.Drawing.Size(107, 17);
            this.rdoParallel.TabIndex = 1;
            this.rdoParallel.TabStop = true;
            this.rdoParallel.Text = "Use Parallel Time";
            this.rdoParallel.UseVisualStyleBackColor = true;
            this.rdoParallel.CheckedChanged += new System.EventHandler(this.rdoSerialOrParallel_CheckedChanged);
            // 
            // rdoSerial
            // 
            this.rdoSerial.AutoSize = true;
            this.rdoSerial.Location = new System.Drawing.Point(8, 8);
            this.rdoSerial.Name = "rdoSerial";
            this.rdoSerial.Size = new System.Drawing.Size(99, 17);
            this.rdoSerial.TabIndex = 0;
            this.rdoSerial.Text = "Use Serial Time";
            this.rdoSerial.UseVisualStyleBackColor = true;
            this.rdoSerial.CheckedChanged += new System.EventHandler(this.rdoSerialOrParallel_CheckedChanged);
            // 
            // dgvLongLeads
            // 
            this.dgvLongLeads.AllowUserToAddRows = false;
            this.dgvLongLeads.AllowUserToDeleteRows = false;
            this.dgvLongLeads.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLongLeads.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLongLeads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLongLeads.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcolLongLeadFragID,
            this.dgvcolLongLeadPercent});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLongLeads.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvLongLeads.Location = new System.Drawing.Point(8, 104);
            this.dgvLongLeads.Name = "dgvLongLeads";
            this.dgvLongLeads.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLongLeads.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvLongLeads.RowHeadersVisible = false;
            this.dgvLongLeads.Size = new System.Drawing.Size(112, 295);
            this.dgvLongLeads.TabIndex = 2;
            // 
            // dgvcolLongLeadFragID
            // 
            this.dgvcolLongLeadFragID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolLongLeadFragID.FillWeight = 173.6041F;
            this.dgvcolLongLeadFragID.HeaderText = "Component ID";
            this.dgvcolLongLeadFragID.Name = "dgvcolLongLeadFragID";
            this.dgvcolLongLeadFragID.ReadOnly = true;
            // 
            // dgvcolLongLeadPercent
            // 
            this.dgvcolLongLeadPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolLongLeadPercent.FillWeight = 70F;
            this.dgvcolLongLeadPercent.HeaderText = "%";
            this.dgvcolLongLeadPercent.Name = "dgvcolLongLeadPercent";
            this.dgvcolLongLeadPercent.ReadOnly = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Long Lead Flags";
            // 
            // spltTime
            // 
            this.spltTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spltTime.Location = new System.Drawing.Point(128, 0);
            this.spltTime.Name = "spltTime";
            this.spltTime.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltTime.Panel1
            // 
            this.spltTime.Panel1.Controls.Add(this.chrtTimePGs);
            // 
            // spltTime.Panel2
            // 
            this.spltTime.Panel2.Controls.Add(this.chrtTimeMain);
            this.spltTime.Size = new System.Drawing.Size(542, 509);
            this.spltTime.SplitterDistance = 171;
            this.spltTime.TabIndex = 5;
            // 
            // chrtTimePGs
            // 
            this.chrtTimePGs.AutoRefresh = false;
            this.chrtTimePGs.BackColor = System.Drawing.SystemColors.Control;
            this.chrtTimePGs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtTimePGs.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtTimePGs.Location = new System.Drawing.Point(0, 0);
            this.chrtTimePGs.Name = "chrtTimePGs";
            this.chrtTimePGs.Size = new System.Drawing.Size(542, 171);
            this.chrtTimePGs.TabIndex = 0;
            this.chrtTimePGs.Text = "NChartControl3";
            this.chrtTimePGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtTimeBar_MouseDown);
            // 
            // chrtTimeMain
            // 
            this.chrtTimeMain.AutoRefresh = false;
            this.chrtTimeMain.BackColor = System.Drawing.SystemColors.Control;
            this.chrtTimeMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtTimeMain.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtTimeMain.Location = new System.Drawing.Point(0, 0);
            this.chrtTimeMain.Name = "chrtTimeMain";
            this.chrtTimeMain.Size = new System.Drawing.Size(542, 334);
            this.chrtTimeMain.TabIndex = 0;
            this.chrtTimeMain.Text = "NChartControl4";
            // 
            // tabEnvironmental
            // 
            this.tabEnvironmental.Controls.Add(this.spltEnvironmental);
            this.tabEnvironmental.Location = new System.Drawing.Point(4, 22);
            this.tabEnvironmental.Name = "tabEnvironmental";
            this.tabEnvironmental.Size = new System.Drawing.Size(670, 509);
            this.tabEnvironmental.TabIndex = 6;
            this.tabEnvironmental.Text = "Environmental Impacts";
            this.tabEnvironmental.UseVisualStyleBackColor = true;
            // 
            // spltEnvironmental
            // 
            this.spltEnvironmental.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltEnvironmental.Location = new System.Drawing.Point(0, 0);
            this.spltEnvironmental.Name = "spltEnvironmental";
            // 
            // spltEnvironmental.Panel1
            // 
            this.spltEnvironmental.Panel1.Controls.Add(this.spltEnvironmentalEnergy);
            // 
            // spltEnvironmental.Panel2
            // 
            this.spltEnvironmental.Panel2.Controls.Add(this.spltEnvironmentalCarbon);
            this.spltEnvironmental.Size = new System.Drawing.Size(670, 509);
            this.spltEnvironmental.SplitterDistance = 335;
            this.spltEnvironmental.TabIndex = 1;
            this.spltEnvironmental.ResizingBegin += new DalvoVel.SSSplitContainer.OnResizingBeginHandler(this.pltEnvironmental_ResizingBegin);
            this.spltEnvironmental.Resize += new System.EventHandler(this.spltEnvironmental_Resize);
            // 
            // spltEnvironmentalEnergy
            // 
            this.spltEnvironmentalEnergy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltEnvironmentalEnergy.Location = new System.Drawing.Point(0, 0);
            this.spltEnvironmentalEnergy.Name = "spltEnvironmentalEnergy";
            this.spltEnvironmentalEnergy.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltEnvironmentalEnergy.Panel1
            // 
            this.spltEnvironmentalEnergy.Panel1.Controls.Add(this.chrtEnviroCarbonPGs);
            // 
            // spltEnvironmentalEnergy.Panel2
            // 
            this.spltEnvironmentalEnergy.Panel2.Controls.Add(this.label15);
            this.spltEnvironmentalEnergy.Panel2.Controls.Add(this.txtCarbonPointPercent);
            this.spltEnvironmentalEnergy.Panel2.Controls.Add(this.txtCarbonPointAmount);
            this.spltEnvironmentalEnergy.Panel2.Controls.Add(this.chrtEnviroCarbonMain);
            this.spltEnvironmentalEnergy.Panel2.Controls.Add(this.label16);
            this.spltEnvironmentalEnergy.Size = new System.Drawing.Size(335, 509);
            this.spltEnvironmentalEnergy.SplitterDistance = 254;
            this.spltEnvironmentalEnergy.TabIndex = 0;
            this.spltEnvironmentalEnergy.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltEnvironmentalEnergy_SplitterMoved);
            // 
            // chrtEnviroCarbonPGs
            // 
            this.chrtEnviroCarbonPGs.AutoRefresh = false;
            this.chrtEnviroCarbonPGs.BackColor = System.Drawing.SystemColors.Control;
            this.chrtEnviroCarbonPGs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtEnviroCarbonPGs.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtEnviroCarbonPGs.Location = new System.Drawing.Point(0, 0);
            this.chrtEnviroCarbonPGs.Name = "chrtEnviroCarbonPGs";
            this.chrtEnviroCarbonPGs.Size = new System.Drawing.Size(335, 254);
            this.chrtEnviroCarbonPGs.TabIndex = 0;
            this.chrtEnviroCarbonPGs.Text = "nChartControl1";
            this.chrtEnviroCarbonPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtBars_MouseDown);
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(152, 232);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Fraction";
            // 
            // txtCarbonPointPercent
            // 
            this.txtCarbonPointPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCarbonPointPercent.Location = new System.Drawing.Point(200, 226);
            this.txtCarbonPointPercent.Name = "txtCarbonPointPercent";
            this.txtCarbonPointPercent.Size = new System.Drawing.Size(80, 20);
            this.txtCarbonPointPercent.TabIndex = 4;
            this.txtCarbonPointPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCarbonPointPercent_KeyDown);
            // 
            // txtCarbonPointAmount
            // 
            this.txtCarbonPointAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCarbonPointAmount.Location = new System.Drawing.Point(48, 226);
            this.txtCarbonPointAmount.Name = "txtCarbonPointAmount";
            this.txtCarbonPointAmount.Size = new System.Drawing.Size(72, 20);
            this.txtCarbonPointAmount.TabIndex = 2;
            this.txtCarbonPointAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCarbonPointAmount_KeyDown);
            // 
            // chrtEnviroCarbonMain
            // 
            this.chrtEnviroCarbonMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtEnviroCarbonMain.AutoRefresh = false;
            this.chrtEnviroCarbonMain.BackColor = System.Drawing.SystemColors.Control;
            this.chrtEnviroCarbonMain.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtEnviroCarbonMain.Location = new System.Drawing.Point(0, 0);
            this.chrtEnviroCarbonMain.Name = "chrtEnviroCarbonMain";
            this.chrtEnviroCarbonMain.Size = new System.Drawing.Size(335, 224);
            this.chrtEnviroCarbonMain.TabIndex = 0;
            this.chrtEnviroCarbonMain.Text = "nChartControl1";
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 232);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "Carbon";
            // 
            // spltEnvironmentalCarbon
            // 
            this.spltEnvironmentalCarbon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltEnvironmentalCarbon.Location = new System.Drawing.Point(0, 0);
            this.spltEnvironmentalCarbon.Name = "spltEnvironmentalCarbon";
            this.spltEnvironmentalCarbon.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltEnvironmentalCarbon.Panel1
            // 
            this.spltEnvironmentalCarbon.Panel1.Controls.Add(this.chrtEnviroEnergyPGs);
            // 
            // spltEnvironmentalCarbon.Panel2
            // 
            this.spltEnvironmentalCarbon.Panel2.Controls.Add(this.label17);
            this.spltEnvironmentalCarbon.Panel2.Controls.Add(this.label18);
            this.spltEnvironmentalCarbon.Panel2.Controls.Add(this.txtEnergyPointPercent);
            this.spltEnvironmentalCarbon.Panel2.Controls.Add(this.txtEnergyPointAmount);
            this.spltEnvironmentalCarbon.Panel2.Controls.Add(this.chrtEnviroEnergyMain);
            this.spltEnvironmentalCarbon.Size = new System.Drawing.Size(331, 509);
            this.spltEnvironmentalCarbon.SplitterDistance = 254;
            this.spltEnvironmentalCarbon.TabIndex = 0;
            this.spltEnvironmentalCarbon.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltEnvironmentalCarbon_SplitterMoved);
            // 
            // chrtEnviroEnergyPGs
            // 
            this.chrtEnviroEnergyPGs.AutoRefresh = false;
            this.chrtEnviroEnergyPGs.BackColor = System.Drawing.SystemColors.Control;
            this.chrtEnviroEnergyPGs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrtEnviroEnergyPGs.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtEnviroEnergyPGs.Location = new System.Drawing.Point(0, 0);
            this.chrtEnviroEnergyPGs.Name = "chrtEnviroEnergyPGs";
            this.chrtEnviroEnergyPGs.Size = new System.Drawing.Size(331, 254);
            this.chrtEnviroEnergyPGs.TabIndex = 0;
            this.chrtEnviroEnergyPGs.Text = "nChartControl1";
            this.chrtEnviroEnergyPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chrtBars_MouseDown);
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(152, 232);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(45, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Fraction";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 232);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Energy";
            // 
            // txtEnergyPointPercent
            // 
            this.txtEnergyPointPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtEnergyPointPercent.Location = new System.Drawing.Point(200, 226);
            this.txtEnergyPointPercent.Name = "txtEnergyPointPercent";
            this.txtEnergyPointPercent.Size = new System.Drawing.Size(80, 20);
            this.txtEnergyPointPercent.TabIndex = 4;
            this.txtEnergyPointPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnergyPointPercent_KeyDown);
            // 
            // txtEnergyPointAmount
            // 
            this.txtEnergyPointAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtEnergyPointAmount.Location = new System.Drawing.Point(48, 226);
            this.txtEnergyPointAmount.Name = "txtEnergyPointAmount";
            this.txtEnergyPointAmount.Size = new System.Drawing.Size(72, 20);
            this.txtEnergyPointAmount.TabIndex = 2;
            this.txtEnergyPointAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnergyPointAmount_KeyDown);
            // 
            // chrtEnviroEnergyMain
            // 
            this.chrtEnviroEnergyMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtEnviroEnergyMain.AutoRefresh = false;
            this.chrtEnviroEnergyMain.BackColor = System.Drawing.SystemColors.Control;
            this.chrtEnviroEnergyMain.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtEnviroEnergyMain.Location = new System.Drawing.Point(0, 0);
            this.chrtEnviroEnergyMain.Name = "chrtEnviroEnergyMain";
            this.chrtEnviroEnergyMain.Size = new System.Drawing.Size(331, 224);
            this.chrtEnviroEnergyMain.TabIndex = 0;
            this.chrtEnviroEnergyMain.Text = "nChartControl1";
            // 
            // tabRealizations
            // 
            this.tabRealizations.Controls.Add(this.btnEnergy);
            this.tabRealizations.Controls.Add(this.btnCarbon);
            this.tabRealizations.Controls.Add(this.btnInjuries);
            this.tabRealizations.Controls.Add(this.btnDeaths);
            this.tabRealizations.Controls.Add(this.btnTime);
            this.tabRealizations.Controls.Add(this.btnCost);
            this.tabRealizations.Controls.Add(this.chrtRealizations);
            this.tabRealizations.Location = new System.Drawing.Point(4, 22);
            this.tabRealizations.Name = "tabRealizations";
            this.tabRealizations.Size = new System.Drawing.Size(670, 509);
            this.tabRealizations.TabIndex = 3;
            this.tabRealizations.Text = "Realizations";
            this.tabRealizations.UseVisualStyleBackColor = true;
            // 
            // btnEnergy
            // 
            this.btnEnergy.Location = new System.Drawing.Point(430, 8);
            this.btnEnergy.Name = "btnEnergy";
            this.btnEnergy.Size = new System.Drawing.Size(102, 24);
            this.btnEnergy.TabIndex = 6;
            this.btnEnergy.Text = "Embodied Energy";
            this.btnEnergy.UseVisualStyleBackColor = true;
            this.btnEnergy.Click += new System.EventHandler(this.btnEnergy_Click);
            // 
            // btnCarbon
            // 
            this.btnCarbon.Location = new System.Drawing.Point(328, 8);
            this.btnCarbon.Name = "btnCarbon";
            this.btnCarbon.Size = new System.Drawing.Size(102, 24);
            this.btnCarbon.TabIndex = 5;
            this.btnCarbon.Text = "Carbon Emissions";
            this.btnCarbon.UseVisualStyleBackColor = true;
            this.btnCarbon.Click += new System.EventHandler(this.btnCarbon_Click);
            // 
            // btnInjuries
            // 
            this.btnInjuries.Location = new System.Drawing.Point(248, 8);
            this.btnInjuries.Name = "btnInjuries";
            this.btnInjuries.Size = new System.Drawing.Size(80, 24);
            this.btnInjuries.TabIndex = 3;
            this.btnInjuries.Text = "Injuries";
            this.btnInjuries.UseVisualStyleBackColor = true;
            this.btnInjuries.Click += new System.EventHandler(this.btnInjuries_Click);
            // 
            // btnDeaths
            // 
            this.btnDeaths.Location = new System.Drawing.Point(168, 8);
            this.btnDeaths.Name = "btnDeaths";
            this.btnDeaths.Size = new System.Drawing.Size(80, 24);
            this.btnDeaths.TabIndex = 2;
            this.btnDeaths.Text = "Fatalities";
            this.btnDeaths.UseVisualStyleBackColor = true;
            this.btnDeaths.Click += new System.EventHandler(this.btnDeaths_Click);
            // 
            // btnCost
            // 
            this.btnCost.Location = new System.Drawing.Point(8, 8);
            this.btnCost.Name = "btnCost";
            this.btnCost.Size = new System.Drawing.Size(80, 24);
            this.btnCost.TabIndex = 0;
            this.btnCost.Text = "Repair Cost";
            this.btnCost.UseVisualStyleBackColor = true;
            this.btnCost.Click += new System.EventHandler(this.btnCost_Click);
            // 
            // cboAnalysis
            // 
            this.cboAnalysis.FormattingEnabled = true;
            this.cboAnalysis.Location = new System.Drawing.Point(8, 48);
            this.cboAnalysis.Name = "cboAnalysis";
            this.cboAnalysis.Size = new System.Drawing.Size(128, 21);
            this.cboAnalysis.TabIndex = 2;
            this.cboAnalysis.SelectedIndexChanged += new System.EventHandler(this.cboAnalysis_SelectedIndexChanged);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(824, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.recentResultsToolStripMenuItem,
            this.toolStripSeparator,
            saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.pageSetupToolStripMenuItem,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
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
            this.openToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openToolStripMenuItem.Text = "&Open Result";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // recentResultsToolStripMenuItem
            // 
            this.recentResultsToolStripMenuItem.Name = "recentResultsToolStripMenuItem";
            this.recentResultsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.recentResultsToolStripMenuItem.Text = "Recent Results";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(178, 6);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.pageSetupToolStripMenuItem.Text = "Page Set&up";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
            this.printToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
            this.printPreviewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Pre&view";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.toolStripSeparator4,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(161, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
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
            this.mnuitmMainOptionsCursormode,
            this.pGGroupingLevelToolStripMenuItem,
            this.minimumPGRequiredToolStripMenuItem,
            this.alwaysRemovePGsWithZeroResultsToolStripMenuItem});
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.optionsToolStripMenuItem1.Text = "&Options";
            // 
            // mnuitmMainOptionsCursormode
            // 
            this.mnuitmMainOptionsCursormode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnurdoMainOptionsCursormodeCurve,
            this.mnurdoMainOptionsCursormodeBuckets});
            this.mnuitmMainOptionsCursormode.Name = "mnuitmMainOptionsCursormode";
            this.mnuitmMainOptionsCursormode.Size = new System.Drawing.Size(275, 22);
            this.mnuitmMainOptionsCursormode.Text = "Cursor Follow Mode";
            // 
            // mnurdoMainOptionsCursormodeCurve
            // 
            this.mnurdoMainOptionsCursormodeCurve.Checked = true;
            this.mnurdoMainOptionsCursormodeCurve.CheckOnClick = true;
            this.mnurdoMainOptionsCursormodeCurve.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnurdoMainOptionsCursormodeCurve.Name = "mnurdoMainOptionsCursormodeCurve";
            this.mnurdoMainOptionsCursormodeCurve.Size = new System.Drawing.Size(204, 22);
            this.mnurdoMainOptionsCursormodeCurve.Text = "Follow Lognormal Curve";
            this.mnurdoMainOptionsCursormodeCurve.CheckedChanged += new System.EventHandler(this.mnurdoMainOptionsCursormodeCurve_CheckedChanged);
            // 
            // mnurdoMainOptionsCursormodeBuckets
            // 
            this.mnurdoMainOptionsCursormodeBuckets.CheckOnClick = true;
            this.mnurdoMainOptionsCursormodeBuckets.Name = "mnurdoMainOptionsCursormodeBuckets";
            this.mnurdoMainOptionsCursormodeBuckets.Size = new System.Drawing.Size(204, 22);
            this.mnurdoMainOptionsCursormodeBuckets.Text = "Follow Bins";
            this.mnurdoMainOptionsCursormodeBuckets.CheckedChanged += new System.EventHandler(this.mnurdoMainOptionsCursormodeBuckets_CheckedChanged);
            // 
            // pGGroupingLevelToolStripMenuItem
            // 
            this.pGGroupingLevelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGroupingLevel6,
            this.mnuGroupingLevel4,
            this.mnuGroupingLevel3,
            this.mnuGroupingLevel2,
            this.mnuGroupingLevel1});
            this.pGGroupingLevelToolStripMenuItem.Name = "pGGroupingLevelToolStripMenuItem";
            this.pGGroupingLevelToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            this.pGGroupingLevelToolStripMenuItem.Text = "PG Grouping Level";
            // 
            // mnuGroupingLevel6
            // 
            this.mnuGroupingLevel6.Checked = true;
            this.mnuGroupingLevel6.CheckOnClick = true;
            this.mnuGroupingLevel6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuGroupingLevel6.Name = "mnuGroupingLevel6";
            this.mnuGroupingLevel6.Size = new System.Drawing.Size(408, 22);
            this.mnuGroupingLevel6.Text = "All Fragilities";
            this.mnuGroupingLevel6.Click += new System.EventHandler(this.mnuGroupingLevel_Click);
            // 
            // mnuGroupingLevel4
            // 
            this.mnuGroupingLevel4.CheckOnClick = true;
            this.mnuGroupingLevel4.Name = "mnuGroupingLevel4";
            this.mnuGroupingLevel4.Size = new System.Drawing.Size(408, 22);
            this.mnuGroupingLevel4.Text = "Group by Uniformat Sub-Element (A1011, A1012, etc)";
            this.mnuGroupingLevel4.Click += new System.EventHandler(this.mnuGroupingLevel_Click);
            // 
            // mnuGroupingLevel3
            // 
            this.mnuGroupingLevel3.CheckOnClick = true;
            this.mnuGroupingLevel3.Name = "mnuGroupingLevel3";
            this.mnuGroupingLevel3.Size = new System.Drawing.Size(408, 22);
            this.mnuGroupingLevel3.Text = "Group by Uniformat Individual Elements (A101, A102, B101, etc)";
            this.mnuGroupingLevel3.Click += new System.EventHandler(this.mnuGroupingLevel_Click);
            // 
            // mnuGroupingLevel2
            // 
            this.mnuGroupingLevel2.CheckOnClick = true;
            this.mnuGroupingLevel2.Name = "mnuGroupingLevel2";
            this.mnuGroupingLevel2.Size = new System.Drawing.Size(408, 22);
            this.mnuGroupingLevel2.Text = "Group by Uniformat Group Elements (A10, A20, B10, etc)";
            this.mnuGroupingLevel2.Click += new System.EventHandler(this.mnuGroupingLevel_Click);
            // 
            // mnuGroupingLevel1
            // 
            this.mnuGroupingLevel1.CheckOnClick = true;
            this.mnuGroupingLevel1.Name = "mnuGroupingLevel1";
            this.mnuGroupingLevel1.Size = new System.Drawing.Size(408, 22);
            this.mnuGroupingLevel1.Text = "Group by Uniformat Major Group Elements (A,B,C, etc)";
            this.mnuGroupingLevel1.Click += new System.EventHandler(this.mnuGroupingLevel_Click);
            // 
            // minimumPGRequiredToolStripMenuItem
            // 
            this.minimumPGRequiredToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstxtMinFragPercent});
            this.minimumPGRequiredToolStripMenuItem.Name = "minimumPGRequiredToolStripMenuItem";
            this.minimumPGRequiredToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            this.minimumPGRequiredToolStripMenuItem.Text = "Minimum PG % Required";
            // 
            // tstxtMinFragPercent
            // 
            this.tstxtMinFragPercent.Name = "tstxtMinFragPercent";
            this.tstxtMinFragPercent.Size = new System.Drawing.Size(100, 23);
            this.tstxtMinFragPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstxtMinFragPercent_KeyDown);
            // 
            // alwaysRemovePGsWithZeroResultsToolStripMenuItem
            // 
            this.alwaysRemovePGsWithZeroResultsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRemoveZeroTrue,
            this.tsbRemoveZeroFalse});
            this.alwaysRemovePGsWithZeroResultsToolStripMenuItem.Name = "alwaysRemovePGsWithZeroResultsToolStripMenuItem";
            this.alwaysRemovePGsWithZeroResultsToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            this.alwaysRemovePGsWithZeroResultsToolStripMenuItem.Text = "Always Remove PGs With Zero Results";
            // 
            // tsbRemoveZeroTrue
            // 
            this.tsbRemoveZeroTrue.Checked = true;
            this.tsbRemoveZeroTrue.CheckOnClick = true;
            this.tsbRemoveZeroTrue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbRemoveZeroTrue.Name = "tsbRemoveZeroTrue";
            this.tsbRemoveZeroTrue.Size = new System.Drawing.Size(92, 22);
            this.tsbRemoveZeroTrue.Text = "Yes";
            this.tsbRemoveZeroTrue.Click += new System.EventHandler(this.tsbRemoveZero_Click);
            // 
            // tsbRemoveZeroFalse
            // 
            this.tsbRemoveZeroFalse.CheckOnClick = true;
            this.tsbRemoveZeroFalse.Name = "tsbRemoveZeroFalse";
            this.tsbRemoveZeroFalse.Size = new System.Drawing.Size(92, 22);
            this.tsbRemoveZeroFalse.Text = "No";
            this.tsbRemoveZeroFalse.Click += new System.EventHandler(this.tsbRemoveZero_Click);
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
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // txtCurrentStatus
            // 
            this.txtCurrentStatus.Location = new System.Drawing.Point(8, 104);
            this.txtCurrentStatus.Name = "txtCurrentStatus";
            this.txtCurrentStatus.Size = new System.Drawing.Size(128, 20);
            this.txtCurrentStatus.TabIndex = 3;
            // 
            // btnTimeBased
            // 
            this.btnTimeBased.Location = new System.Drawing.Point(8, 208);
            this.btnTimeBased.Name = "btnTimeBased";
            this.btnTimeBased.Size = new System.Drawing.Size(128, 40);
            this.btnTimeBased.TabIndex = 5;
            this.btnTimeBased.Text = "Show Time Based Results";
            this.btnTimeBased.UseVisualStyleBackColor = true;
            this.btnTimeBased.Click += new System.EventHandler(this.btnTimeBased_Click);
            // 
            // rdoLinear
            // 
            this.rdoLinear.AutoSize = true;
            this.rdoLinear.Checked = true;
            this.rdoLinear.Location = new System.Drawing.Point(4, 22);
            this.rdoLinear.Name = "rdoLinear";
            this.rdoLinear.Size = new System.Drawing.Size(114, 17);
            this.rdoLinear.TabIndex = 0;
            this.rdoLinear.TabStop = true;
            this.rdoLinear.Text = "Show Entire Graph";
            this.rdoLinear.UseVisualStyleBackColor = true;
            this.rdoLinear.CheckedChanged += new System.EventHandler(this.rdoLinear_CheckedChanged);
            // 
            // rdoLinearBreaks
            // 
            this.rdoLinearBreaks.AutoSize = true;
            this.rdoLinearBreaks.Location = new System.Drawing.Point(4, 46);
            this.rdoLinearBreaks.Name = "rdoLinearBreaks";
            this.rdoLinearBreaks.Size = new System.Drawing.Size(110, 17);
            this.rdoLinearBreaks.TabIndex = 1;
            this.rdoLinearBreaks.Text = "Use Scale Breaks";
            this.rdoLinearBreaks.UseVisualStyleBackColor = true;
            this.rdoLinearBreaks.CheckedChanged += new System.EventHandler(this.rdoLinearBreaks_CheckedChanged);
            // 
            // grpScaleBreaks
            // 
            this.grpScaleBreaks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpScaleBreaks.Controls.Add(this.rdoLinearBreaks);
            this.grpScaleBreaks.Controls.Add(this.rdoLinear);
            this.grpScaleBreaks.Location = new System.Drawing.Point(8, 479);
            this.grpScaleBreaks.Name = "grpScaleBreaks";
            this.grpScaleBreaks.Size = new System.Drawing.Size(128, 72);
            this.grpScaleBreaks.TabIndex = 6;
            this.grpScaleBreaks.TabStop = false;
            this.grpScaleBreaks.Text = "Scale Breaks";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // mnuGraphRightClick
            // 
            this.mnuGraphRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuitemCopyToClip});
            this.mnuGraphRightClick.Name = "mnuGraphRightClick";
            this.mnuGraphRightClick.Size = new System.Drawing.Size(199, 26);
            // 
            // mnuitemCopyToClip
            // 
            this.mnuitemCopyToClip.Name = "mnuitemCopyToClip";
            this.mnuitemCopyToClip.Size = new System.Drawing.Size(198, 22);
            this.mnuitemCopyToClip.Text = "Copy Data to Clipboard";
            this.mnuitemCopyToClip.Click += new System.EventHandler(this.mnuitemCopyToClip_Click);
            // 
            // frmResults1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 558);
            this.Controls.Add(this.grpScaleBreaks);
            this.Controls.Add(this.btnTimeBased);
            this.Controls.Add(this.txtCurrentStatus);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.cboAnalysis);
            this.Controls.Add(this.tabcMain);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmResults1";
            this.Text = "Scenario/Intensity Results";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmResults1_FormClosed);
            this.Load += new System.EventHandler(this.frmResults1_Load);
            this.tabCasualties.ResumeLayout(false);
            this.spltCasualties.Panel1.ResumeLayout(false);
            this.spltCasualties.Panel2.ResumeLayout(false);
            this.spltCasualties.ResumeLayout(false);
            this.spltDeaths.Panel1.ResumeLayout(false);
            this.spltDeaths.Panel2.ResumeLayout(false);
            this.spltDeaths.Panel2.PerformLayout();
            this.spltDeaths.ResumeLayout(false);
            this.spltInjuries.Panel1.ResumeLayout(false);
            this.spltInjuries.Panel2.ResumeLayout(false);
            this.spltInjuries.Panel2.PerformLayout();
            this.spltInjuries.ResumeLayout(false);
            this.tabPropViewer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabRedTag.ResumeLayout(false);
            this.spltCost.Panel1.ResumeLayout(false);
            this.spltCost.Panel2.ResumeLayout(false);
            this.spltCost.Panel2.PerformLayout();
            this.spltCost.ResumeLayout(false);
            this.tabCost.ResumeLayout(false);
            this.tabcMain.ResumeLayout(false);
            this.tabTime.ResumeLayout(false);
            this.tabTime.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLongLeads)).EndInit();
            this.spltTime.Panel1.ResumeLayout(false);
            this.spltTime.Panel2.ResumeLayout(false);
            this.spltTime.ResumeLayout(false);
            this.tabEnvironmental.ResumeLayout(false);
            this.spltEnvironmental.Panel1.ResumeLayout(false);
            this.spltEnvironmental.Panel2.ResumeLayout(false);
            this.spltEnvironmental.ResumeLayout(false);
            this.spltEnvironmentalEnergy.Panel1.ResumeLayout(false);
            this.spltEnvironmentalEnergy.Panel2.ResumeLayout(false);
            this.spltEnvironmentalEnergy.Panel2.PerformLayout();
            this.spltEnvironmentalEnergy.ResumeLayout(false);
            this.spltEnvironmentalCarbon.Panel1.ResumeLayout(false);
            this.spltEnvironmentalCarbon.Panel2.ResumeLayout(false);
            this.spltEnvironmentalCarbon.Panel2.PerformLayout();
            this.spltEnvironmentalCarbon.ResumeLayout(false);
            this.tabRealizations.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.grpScaleBreaks.ResumeLayout(false);
            this.grpScaleBreaks.PerformLayout();
            this.mnuGraphRightClick.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabPage tabCasualties;
        private DalvoVel.SSSplitContainer spltCasualties;
        private DalvoVel.SSSplitContainer spltDeaths;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDeathPointPercent;
        private System.Windows.Forms.TextBox txtDeathPointAmount;
        private System.Windows.Forms.Label label5;
        private DalvoVel.SSSplitContainer spltInjuries;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtInjuriesPointPercent;
        private System.Windows.Forms.TextBox txtInjuriesPointAmount;
        private System.Windows.Forms.TabPage tabPropViewer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnResidualDrift;
        private System.Windows.Forms.Button btnExportCollapse;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnExportRealEnergy;
        private System.Windows.Forms.Button btnExportRealCarbon;
        private System.Windows.Forms.Button btnExportRealTags;
        private System.Windows.Forms.Button btnExportRealInjuries;
        private System.Windows.Forms.Button btnExportRealTime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ListBox lstExportPGs;
        private System.Windows.Forms.ListBox lstExportDirections;
        private System.Windows.Forms.ListBox lstExportFloors;
        private System.Windows.Forms.Button btnExportRealCosts;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnExportEnergy;
        private System.Windows.Forms.Button btnExportCarbon;
        private System.Windows.Forms.Button btnExportEDPs;
        private System.Windows.Forms.Button btnExportLongLeads;
        private System.Windows.Forms.Button btnExportDS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdoFewerFiles;
        private System.Windows.Forms.RadioButton rdoManyFiles;
        private System.Windows.Forms.Button btnExportRedTags;
        private System.Windows.Forms.Button btnExportCosts;
        private System.Windows.Forms.Button btnExportInjuries;
        private System.Windows.Forms.Button btnExportTimes;
        private System.Windows.Forms.Button btnExportDeaths;
        private System.Windows.Forms.Label lvlExportDir;
        private System.Windows.Forms.Button btnDrilldown;
        private System.Windows.Forms.Button btnTime;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TabPage tabRedTag;
        private System.Windows.Forms.SplitContainer spltCost;
        private System.Windows.Forms.TextBox txtCostPercent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCostPointAmount;
        private System.Windows.Forms.TabPage tabCost;
        private System.Windows.Forms.TabControl tabcMain;
        private System.Windows.Forms.TabPage tabTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDowntimePointPercent;
        private System.Windows.Forms.TextBox txtDowntimePointAmount;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdoParallel;
        private System.Windows.Forms.RadioButton rdoSerial;
        private System.Windows.Forms.DataGridView dgvLongLeads;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcolLongLeadFragID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcolLongLeadPercent;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer spltTime;
        private System.Windows.Forms.TabPage tabEnvironmental;
        private DalvoVel.SSSplitContainer spltEnvironmental;
        private DalvoVel.SSSplitContainer spltEnvironmentalEnergy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCarbonPointPercent;
        private System.Windows.Forms.TextBox txtCarbonPointAmount;
        private System.Windows.Forms.Label label16;
        private DalvoVel.SSSplitContainer spltEnvironmentalCarbon;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtEnergyPointPercent;
        private System.Windows.Forms.TextBox txtEnergyPointAmount;
        private System.Windows.Forms.TabPage tabRealizations;
        private System.Windows.Forms.Button btnEnergy;
        private System.Windows.Forms.Button btnCarbon;
        private System.Windows.Forms.Button btnInjuries;
        private System.Windows.Forms.Button btnDeaths;
        private System.Windows.Forms.Button btnCost;
        private System.Windows.Forms.ComboBox cboAnalysis;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentResultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuitmMainOptionsCursormode;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsCursormodeCurve;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnurdoMainOptionsCursormodeBuckets;
        private System.Windows.Forms.ToolStripMenuItem pGGroupingLevelToolStripMenuItem;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnuGroupingLevel6;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnuGroupingLevel4;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnuGroupingLevel3;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnuGroupingLevel2;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem mnuGroupingLevel1;
        private System.Windows.Forms.ToolStripMenuItem minimumPGRequiredToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox tstxtMinFragPercent;
        private System.Windows.Forms.ToolStripMenuItem alwaysRemovePGsWithZeroResultsToolStripMenuItem;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem tsbRemoveZeroTrue;
        private DalvoVel.SSControlMods.ToolStripRadioButtonMenuItem tsbRemoveZeroFalse;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtCurrentStatus;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnTimeBased;
        private System.Windows.Forms.RadioButton rdoLinear;
        private System.Windows.Forms.RadioButton rdoLinearBreaks;
        private System.Windows.Forms.GroupBox grpScaleBreaks;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ContextMenuStrip mnuGraphRightClick;
        private System.Windows.Forms.ToolStripMenuItem mnuitemCopyToClip;

    }
}
