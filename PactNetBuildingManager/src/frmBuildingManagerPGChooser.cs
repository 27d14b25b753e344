/*
 * Presents a chooser for fragility specifications and hands back the one picked through
 * NewFragility. On load it fills the tree from the current library for CurrentDirNum, bolds
 * occupied nodes and colors those that CurrentDir already uses in dark red. If OldFrag is set, its
 * node is selected while InStartup suppresses the selection handler, and NewFragility starts as
 * OldFrag. A later click on a node whose name is a curve ID replaces NewFragility and closes the
 * form, while Cancel closes it unchanged. CurrentDir must be set before the form loads, since the
 * tree fill dereferences it.
 */
using System;
using System.Windows.Forms;
using PactNet.Fragilities;
using DalvoVel;
using PactNet.BuildingProject;

namespace PactNet.BuildingManager
{

    /// <summary>
    /// Form to choose a Performance Group. The form presents the tree view and allows the user to choose any Performance Group
    /// in the directory to which the Building Direction belongs.
    /// </summary>
    public class frmBuildingManagerPGChooser : Form
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        internal Button btnClose;
        internal TreeView tvPerfGroups;

        /// <summary>
        /// The building project.
        /// </summary>
        public clsProject CurrentProject;


        // these can be passed to us when we are contructed, but we can also find their values internally

        /// <summary>
        /// Index of the current direction.
        /// </summary>
        public int CurrentDirNum;

        /// <summary>
        /// The current direction.
        /// </summary>
        public clsBuildingDirection CurrentDir;

        /// <summary>
        /// The original Performance Group that was chosen (can't be changed)
        /// </summary>
        public clsFragilityCurve OldFrag;

        /// <summary>
        /// New fragility given by user.
        /// </summary>
        public clsFragilityCurve NewFragility;

        /// <summary>
        /// A flag used for starting up the form.
        /// </summary>
        public bool InStartup;

        public frmBuildingManagerPGChooser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuildingManagerPGChooser));
            this.btnClose = new System.Windows.Forms.Button();
            this.tvPerfGroups = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            //
            //btnClose
            //
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(580, 443);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 24);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            //tvPerfGroups
            //
            this.tvPerfGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvPerfGroups.Location = new System.Drawing.Point(0, 0);
            this.tvPerfGroups.Name = "tvPerfGroups";
            this.tvPerfGroups.Size = new System.Drawing.Size(656, 432);
            this.tvPerfGroups.TabIndex = 6;
            this.tvPerfGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPerfGroups_AfterSelect);
            //
            //frmBuildingManagerPGChooser
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 467);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tvPerfGroups);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmBuildingManagerPGChooser";
            this.ShowInTaskbar = false;
            this.Text = "PG Chooser";
            this.Load += new System.EventHandler(this.frmBuildingManagerPGChooser_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the tree view.
        /// </summary>
        /// <param name="CurrentDirNumber"></param>
        private void FillTreeView(int CurrentDirNumber)
        {
            var Directional = false;

            // Directional is true only for direction numbers 0 and 1, so CurrentDirNum 2 passes false
            // to the directional fill.
            if (CurrentDirNumber == 0 | CurrentDirNumber == 1)
            {
                Directional = true;
            }

            TreeNode OneNode = null;
            tvPerfGroups.Nodes.Clear();
            // Everything hangs under this single root, which is why the load handler can search
            // from Nodes[0].
            OneNode = tvPerfGroups.Nodes.Add("Fragility Specifications");
            PactNet.Fragilities.Utilities.FragilityFirstTreeNodeFillDirectional("", OneNode, Directional, clsFragilityCurveLibraries.CurrentLibrary);

            // Mark all nodes that have been currently selected
            PactNet.Fragilities.Utilities.FragilityBoldOccupiedNodes(OneNode);

            OneNode.Expand();

            var UsedCurves = new SortableBindingList<clsFragilityCurve>();
            UsedCurves = CurrentDir.GetFragilitiesUsed(null);
            // This runs after the bolding, so a node can be both bold and dark red when the
            // direction uses that curve.
            PactNet.Fragilities.Utilities.FragilityColorNodes(OneNode, false, UsedCurves, System.Drawing.Color.DarkRed);
        }

        private void tvPerfGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string SelectedName = null;

            // Setting SelectedNode in the load handler raises AfterSelect synchronously, and
            // without this guard the dialog would close itself immediately.
            if (InStartup)
                return;

            // The node name, not its text, is the lookup key.
            SelectedName = e.Node.Name;
            // the name for each node is the ID of the performance group

            clsFragilityCurve AFragility = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(SelectedName);

            // Nodes that match no curve, such as grouping nodes, leave the dialog open so the user
            // can keep browsing.
            if (AFragility != null)
            {
                NewFragility = AFragility;
                this.Close();
            }
        }

        private void frmBuildingManagerPGChooser_Load(object sender, EventArgs e)
        {
            Application.DoEvents();

            // there is an old fragility such that we can find it already loaded in the tree view

            FillTreeView(CurrentDirNum);

            // set the old fragility as selected in the tree view

            if (OldFrag is object)
            {
                TreeNode foundNode = null;

                // This must be set before SelectedNode is assigned, and cleared after, so that
                // only user clicks are treated as a choice.
                this.InStartup = true;

                foundNode = PactNet.Fragilities.Utilities.FindNode(tvPerfGroups.Nodes[0], OldFrag.ID);

                tvPerfGroups.SelectedNode = foundNode;

                // Preloading the old choice means closing with Cancel hands back the previous
                // specification.
                this.NewFragility = OldFrag;
                this.InStartup = false;

            }
            else
            {

                // With no previous choice, Cancel leaves the caller with null.
                this.NewFragility = null;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // NewFragility is left as the load handler set it.
            this.Close();
        }

    }
}
