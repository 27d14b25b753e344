namespace PactNet.FragilityManager
{
    partial class frmImportFromExcel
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
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.grpFileFormat = new System.Windows.Forms.GroupBox();
            this.chkOfficial = new System.Windows.Forms.CheckBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.rdoImportTelvetroFormat = new System.Windows.Forms.RadioButton();
            this.rdoImportATC58Format = new System.Windows.Forms.RadioButton();
            this.dgvPreview = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabErrorLog = new System.Windows.Forms.TabPage();
            this.txtErrorLog = new System.Windows.Forms.TextBox();
            this.tabPreview = new System.Windows.Forms.TabPage();
            this.pbMain = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.grpFileFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabErrorLog.SuspendLayout();
            this.tabPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(8, 24);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(480, 20);
            this.txtFileName.TabIndex = 0;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Location = new System.Drawing.Point(576, 24);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(72, 24);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "Import Excel File";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // grpFileFormat
            // 
            this.grpFileFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFileFormat.Controls.Add(this.chkOfficial);
            this.grpFileFormat.Controls.Add(this.chkOverwrite);
            this.grpFileFormat.Controls.Add(this.rdoImportTelvetroFormat);
            this.grpFileFormat.Controls.Add(this.rdoImportATC58Format);
            this.grpFileFormat.Location = new System.Drawing.Point(8, 48);
            this.grpFileFormat.Name = "grpFileFormat";
            this.grpFileFormat.Size = new System.Drawing.Size(640, 40);
            this.grpFileFormat.TabIndex = 2;
            this.grpFileFormat.TabStop = false;
            this.grpFileFormat.Text = "File Format";
            // 
            // chkOfficial
            // 
            this.chkOfficial.AutoSize = true;
            this.chkOfficial.Location = new System.Drawing.Point(296, 17);
            this.chkOfficial.Name = "chkOfficial";
            this.chkOfficial.Size = new System.Drawing.Size(184, 17);
            this.chkOfficial.TabIndex = 3;
            this.chkOfficial.Text = "Override data and mark as official";
            this.chkOfficial.UseVisualStyleBackColor = true;
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.Location = new System.Drawing.Point(496, 16);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(136, 17);
            this.chkOverwrite.TabIndex = 2;
            this.chkOverwrite.Text = "Overwrite existing files?";
            this.chkOverwrite.UseVisualStyleBackColor = true;
            // 
            // rdoImportTelvetroFormat
            // 
            this.rdoImportTelvetroFormat.AutoSize = true;
            this.rdoImportTelvetroFormat.Location = new System.Drawing.Point(152, 16);
            this.rdoImportTelvetroFormat.Name = "rdoImportTelvetroFormat";
            this.rdoImportTelvetroFormat.Size = new System.Drawing.Size(123, 17);
            this.rdoImportTelvetroFormat.TabIndex = 1;
            this.rdoImportTelvetroFormat.Text = "Import Telvetro\'s Format";
            this.rdoImportTelvetroFormat.UseVisualStyleBackColor = true;
            this.rdoImportTelvetroFormat.Visible = false;
            // 
            // rdoImportATC58Format
            // 
            this.rdoImportATC58Format.AutoSize = true;
            this.rdoImportATC58Format.Checked = true;
            this.rdoImportATC58Format.Location = new System.Drawing.Point(8, 16);
            this.rdoImportATC58Format.Name = "rdoImportATC58Format";
            this.rdoImportATC58Format.Size = new System.Drawing.Size(131, 17);
            this.rdoImportATC58Format.TabIndex = 0;
            this.rdoImportATC58Format.TabStop = true;
            this.rdoImportATC58Format.Text = "ATC-58 Official Format";
            this.rdoImportATC58Format.UseVisualStyleBackColor = true;
            // 
            // dgvPreview
            // 
            this.dgvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreview.Location = new System.Drawing.Point(8, 8);
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.Size = new System.Drawing.Size(616, 304);
            this.dgvPreview.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabErrorLog);
            this.tabControl1.Controls.Add(this.tabPreview);
            this.tabControl1.Location = new System.Drawing.Point(8, 96);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(640, 336);
            this.tabControl1.TabIndex = 4;
            // 
            // tabErrorLog
            // 
            this.tabErrorLog.Controls.Add(this.txtErrorLog);
            this.tabErrorLog.Location = new System.Drawing.Point(4, 22);
            this.tabErrorLog.Name = "tabErrorLog";
            this.tabErrorLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabErrorLog.Size = new System.Drawing.Size(632, 310);
            this.tabErrorLog.TabIndex = 1;
            this.tabErrorLog.Text = "Error Log";
            this.tabErrorLog.UseVisualStyleBackColor = true;
            // 
            // txtErrorLog
            // 
            this.txtErrorLog.Location = new System.Drawing.Point(8, 8);
            this.txtErrorLog.Multiline = true;
            this.txtErrorLog.Name = "txtErrorLog";
            this.txtErrorLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorLog.Size = new System.Drawing.Size(616, 304);
            this.txtErrorLog.TabIndex = 0;
            this.txtErrorLog.WordWrap = false;
            // 
            // tabPreview
            // 
            this.tabPreview.Controls.Add(this.dgvPreview);
            this.tabPreview.Location = new System.Drawing.Point(4, 22);
            this.tabPreview.Name = "tabPreview";
            this.tabPreview.Padding = new System.Windows.Forms.Padding(3);
            this.tabPreview.Size = new System.Drawing.Size(632, 310);
            this.tabPreview.TabIndex = 0;
            this.tabPreview.Text = "Preview Grid";
            this.tabPreview.UseVisualStyleBackColor = true;
            // 
            // pbMain
            // 
            this.pbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMain.Location = new System.Drawing.Point(8, 432);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(640, 16);
            this.pbMain.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Excel Filename";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(496, 24);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(72, 24);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // frmImportFromExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 450);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbMain);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.grpFileFormat);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtFileName);
            this.Name = "frmImportFromExcel";
            this.Text = "Import from Excel";
            this.grpFileFormat.ResumeLayout(false);
            this.grpFileFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabErrorLog.ResumeLayout(false);
            this.tabErrorLog.PerformLayout();
            this.tabPreview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.GroupBox grpFileFormat;
        private System.Windows.Forms.RadioButton rdoImportTelvetroFormat;
        private System.Windows.Forms.RadioButton rdoImportATC58Format;
        private System.Windows.Forms.DataGridView dgvPreview;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPreview;
        private System.Windows.Forms.TabPage tabErrorLog;
        private System.Windows.Forms.TextBox txtErrorLog;
        private System.Windows.Forms.ProgressBar pbMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.CheckBox chkOfficial;
    }
}
