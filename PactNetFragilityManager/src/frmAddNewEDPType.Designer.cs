using System.ComponentModel;
namespace PactNet.FragilityManager {
	public partial class frmAddNewEDPType : System.Windows.Forms.Form {
		//inherits System.Windows.Forms.Form

		// Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private IContainer components;

        internal System.Windows.Forms.ComboBox cboBasicUnitType;
		internal System.Windows.Forms.ComboBox cboBasicUnit;
		internal System.Windows.Forms.ComboBox cboDimension;
		internal System.Windows.Forms.TextBox txtTypeName;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
			System.Windows.Forms.Label DefaultUnitsLabel;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddNewEDPType));
			System.Windows.Forms.Label DimensionLabel;
			System.Windows.Forms.Label TypeNameLabel;
			this.cboBasicUnitType = new System.Windows.Forms.ComboBox();
			this.cboBasicUnit = new System.Windows.Forms.ComboBox();
			this.cboDimension = new System.Windows.Forms.ComboBox();
			this.txtTypeName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			DefaultUnitsLabel = new System.Windows.Forms.Label();
			DimensionLabel = new System.Windows.Forms.Label();
			TypeNameLabel = new System.Windows.Forms.Label();
			this.SuspendLayout(); 
			// 
			// DefaultUnitsLabel
			// 
			DefaultUnitsLabel.AutoSize = true;
			DefaultUnitsLabel.Location = new System.Drawing.Point(8, 32);
			DefaultUnitsLabel.Name = "DefaultUnitsLabel";
			DefaultUnitsLabel.Size = new System.Drawing.Size(71, 13);
			DefaultUnitsLabel.TabIndex = 115;
			DefaultUnitsLabel.Text = "Default Units:";
			// 
			// DimensionLabel
			// 
			DimensionLabel.AutoSize = true;
			DimensionLabel.Location = new System.Drawing.Point(8, 80);
			DimensionLabel.Name = "DimensionLabel";
			DimensionLabel.Size = new System.Drawing.Size(77, 13);
			DimensionLabel.TabIndex = 116;
			DimensionLabel.Text = "DP Dimension:";
			// 
			// TypeNameLabel
			// 
			TypeNameLabel.AutoSize = true;
			TypeNameLabel.Location = new System.Drawing.Point(8, 8);
			TypeNameLabel.Name = "TypeNameLabel";
			TypeNameLabel.Size = new System.Drawing.Size(65, 13);
			TypeNameLabel.TabIndex = 118;
			TypeNameLabel.Text = "Type Name:";
			// 
			// cboBasicUnitType
			// 
			this.cboBasicUnitType.FormattingEnabled = true;
			this.cboBasicUnitType.Items.AddRange(new object[] {
            "Each",
            "Length",
            "Area",
            "Volume"});
			this.cboBasicUnitType.Location = new System.Drawing.Point(104, 32);
			this.cboBasicUnitType.Name = "cboBasicUnitType";
			this.cboBasicUnitType.Size = new System.Drawing.Size(120, 21);
			this.cboBasicUnitType.TabIndex = 121;
			this.cboBasicUnitType.SelectedIndexChanged += new System.EventHandler(this.cboBasicUnitType_SelectedIndexChanged);
			// 
			// cboBasicUnit
			// 
			this.cboBasicUnit.FormattingEnabled = true;
			this.cboBasicUnit.Location = new System.Drawing.Point(104, 56);
			this.cboBasicUnit.Name = "cboBasicUnit";
			this.cboBasicUnit.Size = new System.Drawing.Size(120, 21);
			this.cboBasicUnit.TabIndex = 120;
			// 
			// cboDimension
			// 
			this.cboDimension.FormattingEnabled = true;
			this.cboDimension.Location = new System.Drawing.Point(104, 80);
			this.cboDimension.Name = "cboDimension";
			this.cboDimension.Size = new System.Drawing.Size(121, 21);
			this.cboDimension.TabIndex = 117;
			// 
			// txtTypeName
			// 
			this.txtTypeName.Location = new System.Drawing.Point(104, 8);
			this.txtTypeName.Name = "txtTypeName";
			this.txtTypeName.Size = new System.Drawing.Size(121, 20);
			this.txtTypeName.TabIndex = 119;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(56, 110);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 112;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(144, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 111;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmAddNewEDPType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(231, 150);
			this.Controls.Add(this.cboBasicUnitType);
			this.Controls.Add(this.cboBasicUnit);
			this.Controls.Add(DefaultUnitsLabel);
			this.Controls.Add(DimensionLabel);
			this.Controls.Add(this.cboDimension);
			this.Controls.Add(TypeNameLabel);
			this.Controls.Add(this.txtTypeName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddNewEDPType";
			this.ShowInTaskbar = false;
			this.Text = "Create new Demand Parameter";
			this.Load += new System.EventHandler(this.frmAddNewEDPType_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
