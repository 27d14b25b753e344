/*
 * Browses one result set as a tree: analysis, realization, floor, direction, performance group and
 * item group. Levels are filled when first expanded, since a set holds many realizations.
 * Double-clicking an item group opens the damage-state group window for it, with the states of
 * the group's fragility.
 */
using System;
using System.Windows.Forms;
using PactNet.Fragilities;
using PactNet.Results;

namespace PactNet.ResultManager
{
    public partial class frmResultDrilldown : Form
    {
        /// <summary>
        /// Kept so that a double-click can look up the fragility curve of a performance group.
        /// </summary>
        private clsResultSet CurrentResults;
        private TreeView tvResults;

        public frmResultDrilldown()
        {
            this.Size = new System.Drawing.Size(500, 600);
            this.Text = "Result Drilldown";
            this.tvResults = new TreeView();
            this.tvResults.Dock = DockStyle.Fill;
            this.tvResults.BeforeExpand += tvResults_BeforeExpand;
            this.tvResults.NodeMouseDoubleClick += tvResults_NodeMouseDoubleClick;
            this.Controls.Add(this.tvResults);
        }

        public void SetResultSet(clsResultSet NewResults)
        {
            this.CurrentResults = NewResults;
            // The tree is cleared before the null check, so passing null leaves it empty.
            this.tvResults.Nodes.Clear();
            if (NewResults == null)
                return;
            foreach (clsResultAnalysis Analysis in NewResults.AnalysisRuns)
                AddNode(this.tvResults.Nodes, "Analysis " + (Analysis.RunNum + 1).ToString() + " - " + Analysis.RunName, Analysis);
        }

        /// <summary>
        /// Every node except an item group gets one untagged empty child. This makes the tree show
        /// an expander before the real children are built; item groups are leaves.
        /// </summary>
        private static void AddNode(TreeNodeCollection Nodes, string Text, object Item)
        {
            TreeNode Node = Nodes.Add(Text);
            Node.Tag = Item;
            if (!(Item is clsResultItemGroup))
                Node.Nodes.Add("");   // placeholder, replaced when expanded
        }

        private void tvResults_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode Node = e.Node;
            // Proceeds only when the sole child is the untagged placeholder. Each level is
            // therefore built on its first expansion and kept for later ones.
            if (Node.Nodes.Count != 1 || Node.Nodes[0].Tag != null)
                return;
            Node.Nodes.Clear();
            // Children come from the next level down, chosen by the tag's type. Displayed numbers
            // are the 0-based values plus one.
            if (Node.Tag is clsResultAnalysis)
                foreach (clsResultReal Real in ((clsResultAnalysis)Node.Tag).Realizations)
                    AddNode(Node.Nodes, "Realization " + (Real.RealizationNum + 1).ToString() + (Real.IsCollapsed ? " (collapsed)" : ""), Real);
            else if (Node.Tag is clsResultReal)
                foreach (clsResultFloor Floor in ((clsResultReal)Node.Tag).Floors)
                    AddNode(Node.Nodes, "Floor " + (Floor.FloorNum + 1).ToString(), Floor);
            else if (Node.Tag is clsResultFloor)
                foreach (clsResultDirection Direction in ((clsResultFloor)Node.Tag).Directions)
                    AddNode(Node.Nodes, "Direction " + (Direction.DirectionNum + 1).ToString(), Direction);
            else if (Node.Tag is clsResultDirection)
                foreach (clsResultPG PG in ((clsResultDirection)Node.Tag).PGs)
                    AddNode(Node.Nodes, PG.FragilityID + " - " + PG.Population + " (" + PG.NumUnitsDamaged.ToString() + " damaged, cost " + PG.TotalCost.ToString("C") + ")", PG);
            else if (Node.Tag is clsResultPG)
                foreach (clsResultItemGroup ItemGroup in ((clsResultPG)Node.Tag).ItemGroups)
                    AddNode(Node.Nodes, "Item group " + (ItemGroup.ItemGroupNum + 1).ToString() + " (" + ItemGroup.NumUnitsDamaged.ToString() + " damaged)", ItemGroup);
        }

        private void tvResults_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            clsResultItemGroup ItemGroup = e.Node.Tag as clsResultItemGroup;
            if (ItemGroup == null)
                return;
            // An item group node sits under its performance group, which sits under a direction
            // and then a floor. The description takes the floor and direction texts from those
            // ancestors.
            clsResultPG PG = (clsResultPG)e.Node.Parent.Tag;
            clsFragilityCurve Curve = this.CurrentResults.AllUniqueFragilities.GetCurveByID(PG.FragilityID);
            string Description = e.Node.Parent.Parent.Parent.Text + ", " + e.Node.Parent.Parent.Text + "\r\n" + PG.FragilityID + " - " + Curve.Name + ", " + e.Node.Text;
            // The window is modal and is disposed once it closes.
            frmResultsOneDSgroup frmDSDetails = new frmResultsOneDSgroup(ItemGroup.DamageGroup, Curve.DamageStates, Description);
            frmDSDetails.ShowDialog(this);
            frmDSDetails.Dispose();
        }
    }
}
