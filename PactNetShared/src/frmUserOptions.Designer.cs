namespace PactNet.Shared
{
    partial class frmUserOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.Windows.Forms.Label lblMeasureSystem;
            System.Windows.Forms.Label lblHistogramBins;
            System.Windows.Forms.Label lblFragilityLibrary;
            this.cboMeasureSystem = new System.Windows.Forms.ComboBox();
            this.nudHistogramBins = new System.Windows.Forms.NumericUpDown();
            this.txtFragilityLibrary = new System.Windows.Forms.TextBox();
            this.chkShowSplashScreen = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            lblMeasureSystem = new System.Windows.Forms.Label();
            lblHistogramBins = new System.Windows.Forms.Label();
            lblFragilityLibrary = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudHistogramBins)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMeasureSystem
            // 
            lblMeasureSystem.AutoSize = true;
            lblMeasureSystem.Location = new System.Drawing.Point(12, 15);
            lblMeasureSystem.Name = "lblMeasureSystem";
            lblMeasureSystem.TabIndex = 0;
            lblMeasureSystem.Text = "Measure system:";
            // 
            // cboMeasureSystem
            // 
            this.cboMeasureSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMeasureSystem.Location = new System.Drawing.Point(150, 12);
            this.cboMeasureSystem.Name = "cboMeasureSystem";
            this.cboMeasureSystem.Size = new System.Drawing.Size(120, 21);
            this.cboMeasureSystem.TabIndex = 1;
            // 
            // lblHistogramBins
            // 
            lblHistogramBins.AutoSize = true;
            lblHistogramBins.Location = new System.Drawing.Point(12, 44);
            lblHistogramBins.Name = "lblHistogramBins";
            lblHistogramBins.TabIndex = 2;
            lblHistogramBins.Text = "Default histogram bins:";
            // 
            // nudHistogramBins
            // 
            this.nudHistogramBins.Location = new System.Drawing.Point(150, 41);
            this.nudHistogramBins.Maximum = new decimal(new int[] { 50000, 0, 0, 0 });
            this.nudHistogramBins.Minimum = new decimal(new int[] { 40, 0, 0, 0 });
            this.nudHistogramBins.Name = "nudHistogramBins";
            this.nudHistogramBins.Size = new System.Drawing.Size(120, 20);
            this.nudHistogramBins.TabIndex = 3;
            this.nudHistogramBins.Value = new decimal(new int[] { 400, 0, 0, 0 });
            // 
            // lblFragilityLibrary
            // 
            lblFragilityLibrary.AutoSize = true;
            lblFragilityLibrary.Location = new System.Drawing.Point(12, 72);
            lblFragilityLibrary.Name = "lblFragilityLibrary";
            lblFragilityLibrary.TabIndex = 4;
            lblFragilityLibrary.Text = "Fragility library:";
            // 
            // txtFragilityLibrary
            // 
            this.txtFragilityLibrary.Location = new System.Drawing.Point(150, 69);
            this.txtFragilityLibrary.Name = "txtFragilityLibrary";
            this.txtFragilityLibrary.Size = new System.Drawing.Size(220, 20);
            this.txtFragilityLibrary.TabIndex = 5;
            // 
            // chkShowSplashScreen
            // 
            this.chkShowSplashScreen.AutoSize = true;
            this.chkShowSplashScreen.Location = new System.Drawing.Point(15, 100);
            this.chkShowSplashScreen.Name = "chkShowSplashScreen";
            this.chkShowSplashScreen.TabIndex = 6;
            this.chkShowSplashScreen.Text = "Show splash screen at start";
            this.chkShowSplashScreen.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(214, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmUserOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 167);
            this.Controls.Add(lblMeasureSystem);
            this.Controls.Add(this.cboMeasureSystem);
            this.Controls.Add(lblHistogramBins);
            this.Controls.Add(this.nudHistogramBins);
            this.Controls.Add(lblFragilityLibrary);
            this.Controls.Add(this.txtFragilityLibrary);
            this.Controls.Add(this.chkShowSplashScreen);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.nudHistogramBins)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cboMeasureSystem;
        private System.Windows.Forms.NumericUpDown nudHistogramBins;
        private System.Windows.Forms.TextBox txtFragilityLibrary;
        private System.Windows.Forms.CheckBox chkShowSplashScreen;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
