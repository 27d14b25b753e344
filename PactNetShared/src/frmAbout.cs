using System.Windows.Forms;

namespace PactNet.Shared
{
    /// <summary>
    /// About box: shows the program name and version number.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            this.Text = "About " + Application.ProductName;
            lblProductName.Text = Application.ProductName;
            lblVersion.Text = "Version " + Globals.VersionNum;
        }
    }
}
