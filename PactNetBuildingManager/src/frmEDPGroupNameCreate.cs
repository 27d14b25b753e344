/*
 * Asks for the name of a new special demand group of the given demand type, for one performance
 * group. CustomName is the name entered on OK and "" on Cancel or when nothing was entered.
 */
using System;
using System.Windows.Forms;
using PactNet.Fragilities;

namespace PactNet.BuildingManager
{
    public class frmEDPGroupNameCreate : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal Label lblEDPType;
        internal TextBox txtCustomName;
        internal Button btnOk;
        internal Button btnCancel;

        /// <summary>
        /// Only btnOk_Click assigns this, so Cancel, Escape or closing the window all leave it as
        /// "".
        /// </summary>
        private string _customName = "";

        public frmEDPGroupNameCreate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The demand type the new group uses.
        /// </summary>
        public clsEDPType EDPType
        {
            // Write-only: setting it only rewrites the prompt label and stores nothing, and it
            // reads value.TypeName, so it needs a non-null type.
            set { lblEDPType.Text = "Name for a new special demand group of type " + value.TypeName + ":"; }
        }

        public string CustomName
        {
            get { return _customName; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel carries DialogResult.Cancel, so it closes the dialog without any code.
        /// AcceptButton makes Enter run btnOk_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEDPType = new System.Windows.Forms.Label();
            this.txtCustomName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //lblEDPType
            //
            this.lblEDPType.Location = new System.Drawing.Point(12, 9);
            this.lblEDPType.Name = "lblEDPType";
            this.lblEDPType.Size = new System.Drawing.Size(360, 30);
            this.lblEDPType.TabIndex = 0;
            //
            //txtCustomName
            //
            this.txtCustomName.Location = new System.Drawing.Point(12, 42);
            this.txtCustomName.Name = "txtCustomName";
            this.txtCustomName.Size = new System.Drawing.Size(360, 20);
            this.txtCustomName.TabIndex = 1;
            //
            //btnOk
            //
            this.btnOk.Location = new System.Drawing.Point(216, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            //btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            //frmEDPGroupNameCreate
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.lblEDPType);
            this.Controls.Add(this.txtCustomName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEDPGroupNameCreate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Special Demand Group";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The text is trimmed, so an entry of only spaces gives "". OK still closes in that case,
        /// so the caller has to treat "" as no name.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _customName = txtCustomName.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
