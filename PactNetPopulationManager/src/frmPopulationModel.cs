/*
 * Edits one population model in a borderless form: three text boxes are data-bound to the model's
 * peak occupancy, dispersion and name, and two grids show its monthly and hourly weekday/weekend
 * shares as whole percentages. The grid rows are built once in the constructor, and
 * FillPopulationGrids then writes values into them by fixed row index. Edits typed into a grid are
 * parsed, range-checked, stored in the model, and then rewritten from the model. The GridFilling
 * flag is raised around every programmatic cell write so that the change handlers skip those
 * writes. The Graph tab redraws a 24-hour weekday or weekend curve, or an hourly curve across the
 * year, whenever a radio button becomes checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PactNet.Fragilities;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using log4net;
using DalvoVel;

namespace PactNet.PopulationManager
{
    public class frmPopulationModel : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtOccupancyTemplateName;
        private System.Windows.Forms.TabControl tabPopulationInfo;
        private System.Windows.Forms.TabPage tabOccupancyByMonth;
        internal DalvoVel.SSDataGridView dgvPopMonth;
        private System.Windows.Forms.TabPage tabOccupancyByDay;
        internal DalvoVel.SSDataGridView dgvPopHour;
        private System.Windows.Forms.TabPage tabGraph;
        private System.Windows.Forms.RadioButton rdoPopulationWeekday;
        private System.Windows.Forms.RadioButton rdoPopulationWeekend;
        private System.Windows.Forms.RadioButton rdoPopulationYear;
        private Nevron.Chart.WinForm.NChartControl chrtPopulationModel;
        internal System.Windows.Forms.TextBox txtPeakOccupants;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.TextBox txtPopulationDispersion;
        internal System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Labels;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weekday;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weekend;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hour;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        private static ILog Mainlog;
        /// <summary>
        /// True while code, not the user, is writing grid cells; both CellValueChanged handlers
        /// return at once while it is set, so formatted text such as "45%" is never parsed back
        /// into the model and a handler's own write-back cannot re-enter it.
        /// </summary>
        private bool GridFilling;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPopulationModel));
            this.label18 = new System.Windows.Forms.Label();
            this.txtOccupancyTemplateName = new System.Windows.Forms.TextBox();
            this.tabPopulationInfo = new System.Windows.Forms.TabControl();
            this.tabOccupancyByDay = new System.Windows.Forms.TabPage();
            this.dgvPopHour = new DalvoVel.SSDataGridView();
            this.Hour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabOccupancyByMonth = new System.Windows.Forms.TabPage();
            this.dgvPopMonth = new DalvoVel.SSDataGridView();
            this.Labels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weekday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weekend = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabGraph = new System.Windows.Forms.TabPage();
            this.rdoPopulationWeekday = new System.Windows.Forms.RadioButton();
            this.rdoPopulationWeekend = new System.Windows.Forms.RadioButton();
            this.rdoPopulationYear = new System.Windows.Forms.RadioButton();
            this.chrtPopulationModel = new Nevron.Chart.WinForm.NChartControl();
            this.txtPeakOccupants = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPopulationDispersion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPopulationInfo.SuspendLayout();
            this.tabOccupancyByDay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPopHour)).BeginInit();
            this.tabOccupancyByMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPopMonth)).BeginInit();
            this.tabGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(120, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Population Model Name";
            // 
            // txtOccupancyTemplateName
            // 
            this.txtOccupancyTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOccupancyTemplateName.Location = new System.Drawing.Point(232, 8);
            this.txtOccupancyTemplateName.Name = "txtOccupancyTemplateName";
            this.txtOccupancyTemplateName.Size = new System.Drawing.Size(212, 20);
            this.txtOccupancyTemplateName.TabIndex = 25;
            // 
            // tabPopulationInfo
            // 
            this.tabPopulationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPopulationInfo.Controls.Add(this.tabOccupancyByDay);
            this.tabPopulationInfo.Controls.Add(this.tabOccupancyByMonth);
            this.tabPopulationInfo.Controls.Add(this.tabGraph);
            this.tabPopulationInfo.Location = new System.Drawing.Point(8, 80);
            this.tabPopulationInfo.Name = "tabPopulationInfo";
            this.tabPopulationInfo.SelectedIndex = 0;
            this.tabPopulationInfo.Size = new System.Drawing.Size(436, 383);
            this.tabPopulationInfo.TabIndex = 6;
            // 
            // tabOccupancyByDay
            // 
            this.tabOccupancyByDay.Controls.Add(this.dgvPopHour);
            this.tabOccupancyByDay.Location = new System.Drawing.Point(4, 22);
            this.tabOccupancyByDay.Name = "tabOccupancyByDay";
            this.tabOccupancyByDay.Padding = new System.Windows.Forms.Padding(3);
            this.tabOccupancyByDay.Size = new System.Drawing.Size(428, 357);
            this.tabOccupancyByDay.TabIndex = 1;
            this.tabOccupancyByDay.Text = "Day of the Week";
            this.tabOccupancyByDay.UseVisualStyleBackColor = true;
            // 
            // dgvPopHour
            // 
            this.dgvPopHour.AllowUserToAddRows = false;
            this.dgvPopHour.AllowUserToDeleteRows = false;
            this.dgvPopHour.AllowUserToResizeColumns = false;
            this.dgvPopHour.AllowUserToResizeRows = false;
            this.dgvPopHour.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPopHour.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Hour,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dgvPopHour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPopHour.Location = new System.Drawing.Point(3, 3);
            this.dgvPopHour.Name = "dgvPopHour";
            this.dgvPopHour.RowHeadersVisible = false;
            this.dgvPopHour.Size = new System.Drawing.Size(422, 351);
            this.dgvPopHour.TabIndex = 0;
            this.dgvPopHour.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPopHour_CellValueChanged);
            // 
            // Hour
            // 
            this.Hour.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Hour.HeaderText = "Hour";
            this.Hour.Name = "Hour";
            this.Hour.ReadOnly = true;
            this.Hour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Weekdays";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Weekend";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabOccupancyByMonth
            // 
            this.tabOccupancyByMonth.Controls.Add(this.dgvPopMonth);
            this.tabOccupancyByMonth.Location = new System.Drawing.Point(4, 22);
            this.tabOccupancyByMonth.Name = "tabOccupancyByMonth";
            this.tabOccupancyByMonth.Padding = new System.Windows.Forms.Padding(3);
            this.tabOccupancyByMonth.Size = new System.Drawing.Size(428, 357);
            this.tabOccupancyByMonth.TabIndex = 0;
            this.tabOccupancyByMonth.Text = "Month";
            this.tabOccupancyByMonth.UseVisualStyleBackColor = true;
            // 
            // dgvPopMonth
            // 
            this.dgvPopMonth.AllowUserToAddRows = false;
            this.dgvPopMonth.AllowUserToDeleteRows = false;
            this.dgvPopMonth.AllowUserToResizeColumns = false;
            this.dgvPopMonth.AllowUserToResizeRows = false;
            this.dgvPopMonth.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPopMonth.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Labels,
            this.Weekday,
            this.Weekend});
            this.dgvPopMonth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPopMonth.Location = new System.Drawing.Point(3, 3);
            this.dgvPopMonth.Name = "dgvPopMonth";
            this.dgvPopMonth.RowHeadersVisible = false;
            this.dgvPopMonth.Size = new System.Drawing.Size(422, 351);
            this.dgvPopMonth.TabIndex = 0;
            this.dgvPopMonth.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPopMonth_CellValueChanged);
            // 
            // Labels
            // 
            this.Labels.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Labels.HeaderText = "Month";
            this.Labels.Name = "Labels";
            this.Labels.ReadOnly = true;
            this.Labels.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Weekday
            // 
            this.Weekday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Weekday.HeaderText = "Weekdays";
            this.Weekday.Name = "Weekday";
            this.Weekday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Weekend
            // 
            this.Weekend.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Weekend.HeaderText = "Weekend";
            this.Weekend.Name = "Weekend";
            this.Weekend.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabGraph
            // 
            this.tabGraph.Controls.Add(this.rdoPopulationWeekday);
            this.tabGraph.Controls.Add(this.rdoPopulationWeekend);
            this.tabGraph.Controls.Add(this.rdoPopulationYear);
            this.tabGraph.Controls.Add(this.chrtPopulationModel);
            this.tabGraph.Location = new System.Drawing.Point(4, 22);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabGraph.Size = new System.Drawing.Size(428, 357);
            this.tabGraph.TabIndex = 2;
            this.tabGraph.Text = "Graph";
            this.tabGraph.UseVisualStyleBackColor = true;
            // 
            // rdoPopulationWeekday
            // 
            this.rdoPopulationWeekday.AutoSize = true;
            this.rdoPopulationWeekday.Checked = true;
            this.rdoPopulationWeekday.Location = new System.Drawing.Point(8, 8);
            this.rdoPopulationWeekday.Name = "rdoPopulationWeekday";
            this.rdoPopulationWeekday.Size = new System.Drawing.Size(97, 17);
            this.rdoPopulationWeekday.TabIndex = 0;
            this.rdoPopulationWeekday.TabStop = true;
            this.rdoPopulationWeekday.Text = "View Weekday";
            this.rdoPopulationWeekday.UseVisualStyleBackColor = true;
            this.rdoPopulationWeekday.CheckedChanged += new System.EventHandler(this.rdoPopulation_CheckedChanged);
            // 
            // rdoPopulationWeekend
            // 
            this.rdoPopulationWeekend.AutoSize = true;
            this.rdoPopulationWeekend.Location = new System.Drawing.Point(128, 8);
            this.rdoPopulationWeekend.Name = "rdoPopulationWeekend";
            this.rdoPopulationWeekend.Size = new System.Drawing.Size(98, 17);
            this.rdoPopulationWeekend.TabIndex = 1;
            this.rdoPopulationWeekend.Text = "View Weekend";
            this.rdoPopulationWeekend.UseVisualStyleBackColor = true;
            this.rdoPopulationWeekend.CheckedChanged += new System.EventHandler(this.rdoPopulation_CheckedChanged);
            // 
            // rdoPopulationYear
            // 
            this.rdoPopulationYear.AutoSize = true;
            this.rdoPopulationYear.Location = new System.Drawing.Point(248, 8);
            this.rdoPopulationYear.Name = "rdoPopulationYear";
            this.rdoPopulationYear.Size = new System.Drawing.Size(73, 17);
            this.rdoPopulationYear.TabIndex = 2;
            this.rdoPopulationYear.Text = "View Year";
            this.rdoPopulationYear.UseVisualStyleBackColor = true;
            this.rdoPopulationYear.CheckedChanged += new System.EventHandler(this.rdoPopulation_CheckedChanged);
            // 
            // chrtPopulationModel
            // 
            this.chrtPopulationModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtPopulationModel.AutoRefresh = false;
            this.chrtPopulationModel.BackColor = System.Drawing.SystemColors.Control;
            this.chrtPopulationModel.InputKeys = new System.Windows.Forms.Keys[0];
            this.chrtPopulationModel.Location = new System.Drawing.Point(8, 32);
            this.chrtPopulationModel.Name = "chrtPopulationModel";
            this.chrtPopulationModel.Size = new System.Drawing.Size(414, 320);
            this.chrtPopulationModel.TabIndex = 3;
            this.chrtPopulationModel.Text = "nChartControl1";
            // 
            // txtPeakOccupants
            // 
            this.txtPeakOccupants.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPeakOccupants.Location = new System.Drawing.Point(232, 32);
            this.txtPeakOccupants.Name = "txtPeakOccupants";
            this.txtPeakOccupants.Size = new System.Drawing.Size(212, 20);
            this.txtPeakOccupants.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 32);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(216, 16);
            this.label17.TabIndex = 2;
            this.label17.Text = "Peak number of occupants per 1000sf";
            // 
            // txtPopulationDispersion
            // 
            this.txtPopulationDispersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPopulationDispersion.Location = new System.Drawing.Point(232, 56);
            this.txtPopulationDispersion.Name = "txtPopulationDispersion";
            this.txtPopulationDispersion.Size = new System.Drawing.Size(212, 20);
            this.txtPopulationDispersion.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Population Dispersion";
            // 
            // frmPopulationModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 471);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPopulationDispersion);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.txtOccupancyTemplateName);
            this.Controls.Add(this.tabPopulationInfo);
            this.Controls.Add(this.txtPeakOccupants);
            this.Controls.Add(this.label17);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPopulationModel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Population Model";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPopulationModel_FormClosed);
            this.tabPopulationInfo.ResumeLayout(false);
            this.tabOccupancyByDay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPopHour)).EndInit();
            this.tabOccupancyByMonth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPopMonth)).EndInit();
            this.tabGraph.ResumeLayout(false);
            this.tabGraph.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The model being edited, shared by the data bindings, both grid handlers and the
        /// radio-button redraw; ShowPopulationModel replaces it and ClearAllInfo sets it to null.
        /// </summary>
        private PactNet.Fragilities.clsPopulationModel CurrentModel = new clsPopulationModel();

        public frmPopulationModel()
        {
            Mainlog = Shared.Logger.Mainlog;

            // InitializeComponent wires the CellValueChanged handlers, so the flag is raised while
            // the designer builds the grids.
            this.GridFilling = true;
            InitializeComponent();
            this.GridFilling = false;

            // Rows must exist before FillPopulationGrids or ClearPopulationGrids run, because
            // those index rows 0–11 and 0–23 directly.
            SetupMonthGrid();
            SetupHourGrid();

            // Matched by RemoveCommandBar in frmPopulationModel_FormClosed.
            PactNet.Shared.NevronRoutines.AddCommandBars(chrtPopulationModel, false);
        }

        public void ShowPopulationModel(clsPopulationModel CurrentPopulationModel)
        {
            CurrentModel = CurrentPopulationModel;

            // Adding a second binding for the same "Text" property throws, so the old bindings are
            // removed before the boxes are bound to the new model.
            StopOldBindings();
            txtPeakOccupants.DataBindings.Clear();
            txtOccupancyTemplateName.DataBindings.Clear();
            txtPopulationDispersion.DataBindings.Clear();

            // formattingEnabled is true, so the numeric properties are converted to and from text
            // for display and parsing.
            txtPeakOccupants.DataBindings.Add(new Binding("Text", CurrentModel, "PeakOccupantsPer1000SF", true));
            txtPopulationDispersion.DataBindings.Add(new Binding("Text", CurrentModel, "PopulationUncertainty", true));
            txtOccupancyTemplateName.DataBindings.Add(new Binding("Text", CurrentModel, "Name", true));

            // The grids and chart are filled directly rather than bound, so they must be refreshed
            // each time a model is shown.
            this.FillPopulationGrids(CurrentModel);
            this.DrawPopulationGraph(CurrentModel);
        }

        private void SetupMonthGrid()
        {
            int i = 0;

            this.GridFilling = true;

            this.dgvPopMonth.Rows.Clear();
            for (i = 1; i <= 12; i++)
            {
                // Only the month name is used, so the fixed year has no effect; it gives the names
                // of the current culture, with row index i − 1 matching the month index used by
                // the model's month getters.
                this.dgvPopMonth.Rows.Add(new DateTime(2008, i, 1).ToString("MMMM"));
            }

            this.GridFilling = false;
        }

        private void SetupHourGrid()
        {
            int i = 0;

            this.GridFilling = true;
            this.dgvPopHour.Rows.Clear();

            for (i = 1; i <= 24; i++)
            {
                // Row r is labelled with hour r on the clock, e.g. row 0 → "12:00 AM" and row 13 →
                // "1:00 PM", so the row index equals the hour index passed to the hour getters and
                // setters.
                this.dgvPopHour.Rows.Add(new DateTime(2008, 1, 1, i - 1, 0, 0).ToString("h:mm tt"));
            }

            this.GridFilling = false;
        }

        private void rdoPopulation_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both for the button that loses its check and for the one that
            // gains it; redrawing only for the checked one gives a single redraw per switch.
            if (((RadioButton)sender).Checked && CurrentModel != null)
            {
                this.DrawPopulationGraph(CurrentModel);
            }
        }

        /// <summary>
        /// Picks the view from whichever radio button is checked; if none is checked, nothing is
        /// drawn.
        /// </summary>
        public void DrawPopulationGraph(clsPopulationModel TempPopModel)
        {
            if (this.rdoPopulationWeekday.Checked)
            {
                DrawPopulationGraphDay(TempPopModel, this.chrtPopulationModel, false);
            }
            else if (this.rdoPopulationWeekend.Checked)
            {
                DrawPopulationGraphDay(TempPopModel, this.chrtPopulationModel, true);
            }
            else if (this.rdoPopulationYear.Checked)
            {
                DrawPopulationGraphYear(TempPopModel, this.chrtPopulationModel);
            }
        }

        public void FillPopulationGrids(clsPopulationModel TempModel)
        {
            int i = 0;

            this.GridFilling = true;

            for (i = 0; i <= 11; i++)
            {
                // "##0%" multiplies by 100 and rounds, e.g. 0.456 → "46%", so the grid shows whole
                // percentages while the model keeps the full value.
                this.dgvPopMonth.Rows[i].Cells[1].Value = TempModel.GetWeekdayOccupantsByMonth(i).ToString("##0%");
                this.dgvPopMonth.Rows[i].Cells[2].Value = TempModel.GetWeekendOccupantsByMonth(i).ToString("##0%");
            }

            for (i = 0; i <= 23; i++)
            {
                this.dgvPopHour.Rows[i].Cells[1].Value = TempModel.GetWeekdayOccupantsByHour(i).ToString("##0%");
                this.dgvPopHour.Rows[i].Cells[2].Value = TempModel.GetWeekendOccupantsByHour(i).ToString("##0%");
            }

            this.GridFilling = false;
        }

        /// <summary>
        /// Mono leaves a removed binding hooked to its box, so before the boxes' bindings are
        /// cleared they are set to write and read nothing.
        /// </summary>
        private void StopOldBindings()
        {
            foreach (Control Box in new Control[] { txtPeakOccupants, txtOccupancyTemplateName, txtPopulationDispersion })
                foreach (Binding Old in Box.DataBindings) { Old.DataSourceUpdateMode = DataSourceUpdateMode.Never; Old.ControlUpdateMode = ControlUpdateMode.Never; }
        }

        public void ClearAllInfo()
        {
            ClearPopulationGrids();
            ClearPopulationGraph();

            StopOldBindings();
            txtPeakOccupants.DataBindings.Clear();
            txtOccupancyTemplateName.DataBindings.Clear();
            txtPopulationDispersion.DataBindings.Clear();

            this.txtPopulationDispersion.Text = "";
            this.txtPeakOccupants.Text = "";
            this.txtOccupancyTemplateName.Text = "";

            // With the model set to null, ShowPopulationModel must be called before the grids or
            // graph are used again.
            CurrentModel = null;
        }

        public void ClearPopulationGrids()
        {
            int i = 0;

            this.GridFilling = true;

            for (i = 0; i <= 11; i++)
            {
                this.dgvPopMonth.Rows[i].Cells[1].Value = "";
                this.dgvPopMonth.Rows[i].Cells[2].Value = "";
            }

            for (i = 0; i <= 23; i++)
            {
                this.dgvPopHour.Rows[i].Cells[1].Value = "";
                this.dgvPopHour.Rows[i].Cells[2].Value = "";
            }

            this.GridFilling = false;
        }

        public void ClearPopulationGraph()
        {
            // The chart control must already hold a Cartesian chart at index 0; the cast throws
            // InvalidCastException otherwise. The same precondition holds for both draw methods.
            var chart = ((NCartesianChart)(this.chrtPopulationModel.Charts[0]));
            this.chrtPopulationModel.Legends.Clear();
            chart.Series.Clear();
        }

        /// <summary>
        /// Plots occupants per 1000 sq ft for each hour of one day as peak × hourly share, e.g. a
        /// peak of 4 and a 0.75 share at hour 9 → 3.0. Only the hourly shares are used; the monthly
        /// shares are ignored here.
        /// </summary>
        public void DrawPopulationGraphDay(clsPopulationModel TempModel, NChartControl GraphControl, bool Weekend)
        {
            int i;

            //DATA TO BE PLOTTED
            double PeakModel = TempModel.PeakOccupantsPer1000SF;
            double[] Data = new double[24];
            for (i = 0; i < 24; i++)
            {
                if (Weekend)
                {
                    Data[i] = PeakModel * TempModel.GetWeekendOccupantsByHour(i);
                }
                else
                {
                    Data[i] = PeakModel * TempModel.GetWeekdayOccupantsByHour(i);
                }
            }

            //MAKE A NEW GRAPH
            var Graph = ((NCartesianChart)(GraphControl.Charts[0]));
            GraphControl.Legends.Clear();
            Graph.Series.Clear();
            // Removes the scroll, zoom and selector tools that the year view installs, so the day
            // view is static.
            GraphControl.Controller.Tools.Clear();

            //Set the x-axis
            Graph.Axis(StandardAxis.PrimaryX).PagingView.Enabled = false;
            var scale = new NLinearScaleConfigurator();
            Graph.Axis(StandardAxis.PrimaryX).ScaleConfigurator = scale;
            scale.Title.Text = "Hour";
            // Fixes the visible x range to hours 0–23 instead of fitting it to the data.
            Graph.Axis(StandardAxis.PrimaryX).View = new NRangeAxisView(new NRange1DD(0, 23));

            //Set the y-axis
            Graph.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = "Population";
            // RoundToTickMax is set on the x-axis configurator created above, not on the y axis.
            scale.RoundToTickMax = false;

            //Set up the ticks
            scale.AutoLabels = true;
            scale.OuterMajorTickStyle.Visible = true;
            scale.InnerMajorTickStyle.Visible = true;

            //Range Selection
            Graph.RangeSelections.Clear();

            //MAKE THE SERIES
            NLineSeries Series = null;
            Series = (NLineSeries)Graph.Series.Add(SeriesType.Line);

            //Format the markerstyle
            Series.MarkerStyle.PointShape = PointShape.Sphere;
            Series.MarkerStyle.Visible = true;
            Series.DataLabelStyle.Visible = false;

            //Format the line
            Series.FillStyle = new NColorFillStyle(Color.Red);
            Series.BorderStyle = new NStrokeStyle(Color.Red);
            Series.MarkerStyle.FillStyle = new NColorFillStyle(Color.DarkRed);
            Series.MarkerStyle.BorderStyle = new NStrokeStyle(Color.DarkRed);
            Series.MarkerStyle.Width = new NLength(2, NRelativeUnit.ParentPercentage);
            Series.MarkerStyle.Height = new NLength(2, NRelativeUnit.ParentPercentage);

            //Make the data
            for (i = 0; i < 24; i++)
            {
                Series.AddDataPoint(new NDataPoint(i, Data[i]));
            }

            // Without this, the points would be placed by their order in the series and the x
            // values passed to NDataPoint would be ignored.
            Series.UseXValues = true;

            GraphControl.Refresh();
        }

        /// <summary>
        /// Builds one point per hour as peak × hourly share × monthly share, using the weekend
        /// shares on Saturdays and Sundays and the weekday shares otherwise. For example, a peak of
        /// 4 with a 0.5 hourly share and a 0.8 monthly share gives 1.6.
        /// </summary>
        public void DrawPopulationGraphYear(clsPopulationModel TempModel, NChartControl GraphControl)
        {
            int i;

            //DATA TO BE PLOTTED
            int Nhours = 8760;
            double PeakModel = TempModel.PeakOccupantsPer1000SF;
            double[] Data = new double[Nhours];

            var StartDate = new DateTime(2008, 1, 1);

            for (i = 0; i < Nhours; i++)
            {
                // The date is advanced before it is used, so point i takes the hour i + 1 hours
                // after midnight on 1 January 2008. For example, i = 0 → 01:00 on a Tuesday, which
                // uses the weekday tables with hour 1 and month index 0.
                StartDate = StartDate.AddHours(1);

                if ((StartDate.DayOfWeek == System.DayOfWeek.Saturday) || (StartDate.DayOfWeek == System.DayOfWeek.Sunday))
                {
                    // Month is 1–12 while the model's month getters take 0–11, hence the − 1.
                    Data[i] = PeakModel * TempModel.GetWeekendOccupantsByHour(StartDate.Hour) * TempModel.GetWeekendOccupantsByMonth(StartDate.Month - 1);
                }
                else
                {
                    Data[i] = PeakModel * TempModel.GetWeekdayOccupantsByHour(StartDate.Hour) * TempModel.GetWeekdayOccupantsByMonth(StartDate.Month - 1);
                }
            }

            //MAKE A NEW GRAPH
            var Graph = ((NCartesianChart)(GraphControl.Charts[0]));
            GraphControl.Legends.Clear();
            Graph.Series.Clear();

            //Range Selection
            Graph.RangeSelections.Clear();
            var rangeSelection1 = new NRangeSelection();
            // Snaps the vertical edges of a range selection to the y axis's minimum and maximum,
            // so a selection chooses only a span of hours.
            rangeSelection1.VerticalValueSnapper = new NAxisRulerMinMaxSnapper();
            Graph.RangeSelections.Add(rangeSelection1);

            //Set the x-axis
            var scale = new NLinearScaleConfigurator();
            Graph.Axis(StandardAxis.PrimaryX).ScaleConfigurator = scale;
            scale.Title.Text = "Month";
            // A content view fits the x axis to all plotted points, unlike the fixed 0–23 range
            // used by the day view.
            Graph.Axis(StandardAxis.PrimaryX).View = new NContentAxisView();

            //Set the y-axis
            Graph.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Title.Text = "Population";
            scale.RoundToTickMax = false;

            //Set up the ticks
            scale.AutoLabels = false;
            scale.OuterMajorTickStyle.Visible = false;
            scale.InnerMajorTickStyle.Visible = false;

            //Make the labels
            i = 0;
            var startdate2 = new DateTime(2008, 1, 1);
            int idate;
            int idate_end;
            for (i = 0; i < 12; i++)
            {
                var StartOfMonth = new DateTime(2008, i + 1, 1);
                var EndOfMonth = new DateTime(2008, i + 1, 1).AddMonths(1).AddDays(-1);

                // Offsets are hours since 1 January 2008, so they line up with the x values of the
                // points. For example, January spans 0–720, because its end date is 31 January at
                // midnight, 30 days in; February starts at 744.
                idate = (int)StartOfMonth.Subtract(startdate2).TotalHours;
                idate_end = (int)EndOfMonth.Subtract(startdate2).TotalHours;

                // Each label covers its month's hour span on the axis, with no tick marks drawn,
                // and shows the abbreviated month name in the current culture.
                var FirstLabel = new NCustomRangeLabel(new NRange1DD(idate, idate_end), StartOfMonth.ToString("MMM"));
                FirstLabel.Style.TickMode = RangeLabelTickMode.None;
                scale.CustomLabels.Add(FirstLabel);
            }

            //MAKE THE SERIES
            NLineSeries Series = null;
            Series = (NLineSeries)Graph.Series.Add(SeriesType.Line);

            //Format the markerstyle
            Series.MarkerStyle.PointShape = PointShape.Sphere;
            // Markers are hidden because there are thousands of points.
            Series.MarkerStyle.Visible = false;
            Series.DataLabelStyle.Visible = false;

            //Format the line
            Series.FillStyle = new NColorFillStyle(Color.Red);
            Series.BorderStyle = new NStrokeStyle(Color.Red);
            Series.MarkerStyle.FillStyle = new NColorFillStyle(Color.DarkRed);
            Series.MarkerStyle.BorderStyle = new NStrokeStyle(Color.DarkRed);
            Series.MarkerStyle.Width = new NLength(2, NRelativeUnit.ParentPercentage);
            Series.MarkerStyle.Height = new NLength(2, NRelativeUnit.ParentPercentage);

            //Make the data
            for (i = 0; i < Nhours; i++)
            {
                Series.AddDataPoint(new NDataPoint(i, Data[i]));
            }

            Series.UseXValues = true;

            //Range Selection
            GraphControl.Controller.Tools.Clear();
            GraphControl.Controller.Tools.Add(new NSelectorTool());
            GraphControl.Controller.Tools.Add(new NAxisScrollTool());
            GraphControl.Controller.Tools.Add(new NDataZoomTool());

            GraphControl.Refresh();
        }

        private void dgvPopMonth_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.GridFilling || CurrentModel == null)
            {
                return;
            }

            int RowIndex = e.RowIndex;
            int ColumnIndex = e.ColumnIndex;
            // The text is read back from the cell after the edit, as typed, with or without a
            // trailing "%".
            string ValueString = this.dgvPopMonth[e.ColumnIndex, e.RowIndex].Value.ToString();
            double Value;
            bool Successful = false;

            // A trailing "%" means the number is in percent: "45%" → 45 → 0.45. Without it, the
            // number is read as a fraction, so "45" is 45 and is rejected by the range check,
            // while "0.45" is accepted.
            if (ValueString.EndsWith("%"))
            {
                ValueString = ValueString.Replace("%", "");
                Successful = double.TryParse(ValueString, out Value);
                // If the parse failed, Value is 0 here, but Successful is already false, so
                // nothing is stored.
                Value = Value / 100;
            }
            else
            {
                Successful = double.TryParse(ValueString, out Value);
            }

            // Only fractions in the closed range 0–1 are stored.
            if ((Value < 0) | (Value > 1))
            {
                Successful = false;
            }

            if (Successful)
            {
                if (ColumnIndex == 1)
                {
                    CurrentModel.SetWeekdayOccupantsByMonth(e.RowIndex, Value);
                }
                else if (ColumnIndex == 2)
                {
                    CurrentModel.SetWeekendOccupantsByMonth(e.RowIndex, Value);
                }
            }

            // Runs whether or not the entry was accepted. Rejected text is replaced by the value
            // the model already holds, and accepted text is shown in the standard "##0%" form,
            // e.g. "0.5" → "50%". GridFilling keeps this write from calling the handler again.
            if (ColumnIndex == 1)
            {
                this.GridFilling = true;
                dgvPopMonth[e.ColumnIndex, e.RowIndex].Value = CurrentModel.GetWeekdayOccupantsByMonth(e.RowIndex).ToString("##0%");
                this.GridFilling = false;
            }
            else if (ColumnIndex == 2)
            {
                this.GridFilling = true;
                dgvPopMonth[e.ColumnIndex, e.RowIndex].Value = CurrentModel.GetWeekendOccupantsByMonth(e.RowIndex).ToString("##0%");
                this.GridFilling = false;
            }
        }

        /// <summary>
        /// Works the same way as the month handler, but the row index is the hour 0–23 and the
        /// values go to the model's hourly weekday/weekend shares.
        /// </summary>
        private void dgvPopHour_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.GridFilling || CurrentModel == null)
            {
                return;
            }

            int RowIndex = e.RowIndex;
            int ColumnIndex = e.ColumnIndex;
            string ValueString = this.dgvPopHour[e.ColumnIndex, e.RowIndex].Value.ToString();
            double Value;
            bool Successful = false;

            if (ValueString.EndsWith("%"))
            {
                ValueString = ValueString.Replace("%", "");
                Successful = double.TryParse(ValueString, out Value);
                Value = Value / 100;
            }
            else
            {
                Successful = double.TryParse(ValueString, out Value);
            }

            if ((Value < 0) | (Value > 1))
            {
                Successful = false;
            }

            if (Successful)
            {
                if (ColumnIndex == 1)
                {
                    CurrentModel.SetWeekdayOccupantsByHour(e.RowIndex, Value);
                }
                else if (ColumnIndex == 2)
                {
                    CurrentModel.SetWeekendOccupantsByHour(e.RowIndex, Value);
                }
            }

            // Rewrites the cell from the model so it shows the stored value as a whole percentage,
            // or the previous value when the entry was rejected.
            if (ColumnIndex == 1)
            {
                this.GridFilling = true;
                dgvPopHour[e.ColumnIndex, e.RowIndex].Value = CurrentModel.GetWeekdayOccupantsByHour(e.RowIndex).ToString("##0%");
                this.GridFilling = false;
            }
            else if (ColumnIndex == 2)
            {
                this.GridFilling = true;
                dgvPopHour[e.ColumnIndex, e.RowIndex].Value = CurrentModel.GetWeekendOccupantsByHour(e.RowIndex).ToString("##0%");
                this.GridFilling = false;
            }
        }

        private void frmPopulationModel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the command bars attached to the chart in the constructor.
            PactNet.Shared.NevronRoutines.RemoveCommandBar(chrtPopulationModel);
        }
    }
}
