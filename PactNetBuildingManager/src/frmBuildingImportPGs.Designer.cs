namespace PactNet.BuildingManager
{
    partial class frmBuildingImportPGs
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvPerfGroups = new DalvoVel.SSDataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnErrorCheck = new System.Windows.Forms.Button();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.chkAddDirInfo = new System.Windows.Forms.CheckBox();
            this.FragID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PGQuantities = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityBeta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Correlation = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.OriginatingPopulationModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DefaultDP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolFloorNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcolErrors = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerfGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPerfGroups
            // 
            this.dgvPerfGroups.AllowUserToAddRows = false;
            this.dgvPerfGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPerfGroups.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPerfGroups.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPerfGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPerfGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.FragID,
                this.PGQuantities,
                this.QuantityBeta,
                this.Correlation,
                this.OriginatingPopulationModel,
                this.DefaultDP,
                this.dgvcolDirection,
                this.dgvcolFloorNum,
                this.dgvcolErrors});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPerfGroups.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPerfGroups.Location = new System.Drawing.Point(12, 35);
            this.dgvPerfGroups.Name = "dgvPerfGroups";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPerfGroups.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPerfGroups.Size = new System.Drawing.Size(916, 391);
            this.dgvPerfGroups.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(795, 432);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(133, 34);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImport.Location = new System.Drawing.Point(12, 432);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(133, 34);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Paste from clipboard";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(656, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(133, 34);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnErrorCheck
            // 
            this.btnErrorCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnErrorCheck.Location = new System.Drawing.Point(151, 432);
            this.btnErrorCheck.Name = "btnErrorCheck";
            this.btnErrorCheck.Size = new System.Drawing.Size(133, 34);
            this.btnErrorCheck.TabIndex = 9;
            this.btnErrorCheck.Text = "(Re)Check for errors";
            this.btnErrorCheck.UseVisualStyleBackColor = true;
            this.btnErrorCheck.Click += new System.EventHandler(this.btnErrorCheck_Click);
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(290, 442);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(140, 17);
            this.chkReplace.TabIndex = 10;
            this.chkReplace.Text = "Replace all existing PGs";
            this.chkReplace.UseVisualStyleBackColor = true;
            this.chkReplace.Visible = false;
            // 
            // chkAddDirInfo
            // 
            this.chkAddDirInfo.AutoSize = true;
            this.chkAddDirInfo.Location = new System.Drawing.Point(12, 12);
            this.chkAddDirInfo.Name = "chkAddDirInfo";
            this.chkAddDirInfo.Size = new System.Drawing.Size(220, 17);
            this.chkAddDirInfo.TabIndex = 11;
            this.chkAddDirInfo.Text = "Add Direction and Floor Number Columns";
            this.chkAddDirInfo.UseVisualStyleBackColor = true;
            this.chkAddDirInfo.CheckedChanged += new System.EventHandler(this.chkAddDirInfo_CheckedChanged);
            // 
            // FragID
            // 
            this.FragID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.FragID.Frozen = true;
            this.FragID.HeaderText = "No.";
            this.FragID.Name = "FragID";
            this.FragID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FragID.Width = 30;
            // 
            // PGQuantities
            // 
            this.PGQuantities.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.PGQuantities.DefaultCellStyle = dataGridViewCellStyle4;
            this.PGQuantities.HeaderText = "Performance Group Quantities";
            this.PGQuantities.Name = "PGQuantities";
            this.PGQuantities.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PGQuantities.Width = 70;
            // 
            // QuantityBeta
            // 
            this.QuantityBeta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.QuantityBeta.DefaultCellStyle = dataGridViewCellStyle5;
            this.QuantityBeta.HeaderText = "Quantity Dispersion";
            this.QuantityBeta.Name = "QuantityBeta";
            this.QuantityBeta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QuantityBeta.Width = 70;
            // 
            // Correlation
            // 
            this.Correlation.HeaderText = "Fragility Correlated";
            this.Correlation.Name = "Correlation";
            this.Correlation.Width = 89;
            // 
            // OriginatingPopulationModel
            // 
            this.OriginatingPopulationModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.OriginatingPopulationModel.HeaderText = "Population Model";
            this.OriginatingPopulationModel.Name = "OriginatingPopulationModel";
            this.OriginatingPopulationModel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OriginatingPopulationModel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OriginatingPopulationModel.Width = 86;
            // 
            // DefaultDP
            // 
            this.DefaultDP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DefaultDP.HeaderText = "Demand Parameters";
            this.DefaultDP.Name = "DefaultDP";
            this.DefaultDP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DefaultDP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DefaultDP.Width = 98;
            // 
            // dgvcolDirection
            // 
            this.dgvcolDirection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvcolDirection.FillWeight = 10F;
            this.dgvcolDirection.HeaderText = "Dir";
            this.dgvcolDirection.Name = "dgvcolDirection";
            this.dgvcolDirection.Visible = false;
            this.dgvcolDirection.Width = 40;
            // 
            // dgvcolFloorNum
            // 
            this.dgvcolFloorNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvcolFloorNum.FillWeight = 25F;
            this.dgvcolFloorNum.HeaderText = "Floor Num";
            this.dgvcolFloorNum.Name = "dgvcolFloorNum";
            this.dgvcolFloorNum.Visible = false;
            this.dgvcolFloorNum.Width = 40;
            // 
            // dgvcolErrors
            // 
            this.dgvcolErrors.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcolErrors.HeaderText = "Errors";
            this.dgvcolErrors.Name = "dgvcolErrors";
            this.dgvcolErrors.ReadOnly = true;
            this.dgvcolErrors.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmBuildingImportPGs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 478);
            this.Controls.Add(this.chkAddDirInfo);
            this.Controls.Add(this.chkReplace);
            this.Controls.Add(this.btnErrorCheck);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvPerfGroups);
            this.Name = "frmBuildingImportPGs";
            this.Text = "Import PG data from clipboard";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerfGroups)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal DalvoVel.SSDataGridView dgvPerfGroups;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnErrorCheck;
        public System.Windows.Forms.CheckBox chkReplace;
        private System.Windows.Forms.CheckBox chkAddDirInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FragID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PGQuantities;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityBeta;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Correlation;
        private System.Windows.Forms.DataGridViewTextBoxColumn OriginatingPopulationModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn DefaultDP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcolDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcolFloorNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcolErrors;
    }
}
