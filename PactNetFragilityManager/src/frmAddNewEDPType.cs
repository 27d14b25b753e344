/*
 * Callers set EDPType before showing the form to switch it into edit mode. Load then fills the
 * dimension list and, for an edit, copies the type's name, dimension and units into the controls.
 * Choosing a measurement kind refills the unit list. OK either builds a new type under an unused
 * name or updates the existing one in place, and Cancel leaves EDPType null.
 */
using System;
using log4net;
using log4net.Config;
using PactNet.Fragilities;
using static DalvoVel.SSLocalization;

namespace PactNet.FragilityManager
{
    public partial class frmAddNewEDPType
    {

        ///<summary>Window to add a new engineering demand parameter (EDP) type, or to edit a user-defined one.
        ///</summary>
        public frmAddNewEDPType()
        {
            // Log4Net.config is read on every construction, and the static Mainlog is reassigned
            // each time.
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo("Log4Net.config"));
            Mainlog = log4net.LogManager.GetLogger(typeof(frmAddNewEDPType));
            Load += frmAddNewEDPType_Load;
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            cboBasicUnitType.DataSource = MeasurementType.AllMeasurementTypes;
        }

        private static log4net.ILog Mainlog;

        /// <summary>
        /// Load reads this flag, so EDPType must be assigned before the form is shown.
        /// </summary>
        public bool IsNewEDP = true;
        private clsEDPType CurrentEDPType;

        public clsEDPType EDPType
        {
            set
            {
                // Built-in types cannot be edited: the user is told and the form is closed.
                if (value.UserDefined == false)
                {
                    System.Windows.Forms.MessageBox.Show("Sorry, edit not allowed for this type");
                    Mainlog.Error("Edit attempted for non-user defined EDPType " + value.TypeName);
                    this.Close();
                    return;
                }
                this.Text = "Edit Demand Parameter";
                this.CurrentEDPType = value;
                this.IsNewEDP = false;
            }
            get { return this.CurrentEDPType; }
        }

        private void frmAddNewEDPType_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                cboDimension.DataSource = Enum.GetValues(typeof(clsEDPType.DimensionType));
                // Selecting the first kind fills cboBasicUnit through its change handler, even for
                // a new type.
                cboBasicUnitType.SelectedIndex = 0;
                if (IsNewEDP == false)
                {
                    // this is an edit
                    txtTypeName.Text = CurrentEDPType.TypeName;
                    txtTypeName.Enabled = false;
                    cboDimension.SelectedItem = CurrentEDPType.Dimension;
                    // The kind must be selected first, because its handler rebinds cboBasicUnit to
                    // that kind's units. Only then can the saved unit be picked from that list.
                    cboBasicUnitType.SelectedItem = MeasurementType.GetMeasurementType(CurrentEDPType.DefaultUnits.MeasurementType);
                    cboBasicUnit.SelectedItem = CurrentEDPType.DefaultUnits;
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("frmAddNewEDPType_Load error", ex);
                throw;
            }
        }

        private void cboBasicUnitType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Rebinding to the kind's AllUnits and then choosing index 0 makes the first unit
                // the default. Any failure is logged and rethrown.
                cboBasicUnit.DataSource = MeasurementType.GetMeasurementType(cboBasicUnitType.SelectedItem.ToString()).AllUnits;
                cboBasicUnit.DataBindings.Clear();
                cboBasicUnit.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Mainlog.Error("cboBasicUnitType_SelectedIndexChanged Error", ex);

                throw;
            }

        }

        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (IsNewEDP)
                {
                    // Only new types are checked for duplicates. Returning early keeps the dialog
                    // open so the name can be changed. An edit keeps its name, since the text box
                    // is disabled.
                    if (clsEDPType.DoesEDPTypeExist(txtTypeName.Text))
                    {
                        System.Windows.Forms.MessageBox.Show("Sorry, an EDP type by this name already exists. Please choose a different name", "Input error", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    CurrentEDPType = clsEDPType.NewEDPType(txtTypeName.Text, (Unit)cboBasicUnit.SelectedItem, true, (clsEDPType.DimensionType)cboDimension.SelectedItem);
                }
                else
                {
                    CurrentEDPType.DefaultUnits = (Unit)cboBasicUnit.SelectedItem;
                    CurrentEDPType.Dimension = (clsEDPType.DimensionType)cboDimension.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and logged, and the form still closes below.
                System.Windows.Forms.MessageBox.Show("Error creating EDP type. Type not added. " + ex.Message);
                Mainlog.Error("Error creating EDP type. Type not added", ex);
            }
            this.Close();
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Clearing the type makes EDPType read null after Cancel, even when editing.
            this.CurrentEDPType = null;
            this.Close();
        }
    }
}
