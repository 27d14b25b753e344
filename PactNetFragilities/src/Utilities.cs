/*
 * Builds and decorates a WinForms TreeView of fragility specifications from a
 * clsFragilityCurveLibrary. FragilityFillTreeNode clears the tree, adds one root node, and fills
 * it recursively with element codes from the library. Under each code whose level-4 check through
 * clsFragilityCurve.ReturnGlobalComponentLevel is non-empty, it adds the library's curves as child
 * nodes keyed by curve ID. A second pass then bolds and expands every branch that leads to a node
 * passing the level-5 check. FragilityColorNodes and FindNode work on a tree built this way,
 * because every node's Name holds its element code or curve ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PactNet.Fragilities
{
    public class Utilities
    {
         
        /// <summary>
        /// The tree is filled completely before the bolding pass runs, because that pass only
        /// inspects nodes that already exist. Clear discards all earlier nodes, so any previous
        /// expansion and selection are lost.
        /// </summary>
        public static void FragilityFillTreeNode(TreeView TreeviewControl, clsFragilityCurveLibrary CurrentLibrary)
        {
             
            TreeNode FirstNode = null;
            TreeviewControl.Nodes.Clear();
            FirstNode = TreeviewControl.Nodes.Add("Fragility Specifications");
            // An empty level code is the starting level handed to GetElementsSubCodes; the
            // recursion then goes down one sub-code level per call.
            FragilityFirstTreeNodeFill("", FirstNode, CurrentLibrary);
            // The Boolean result is ignored here. The root itself is never bolded, because the
            // bolding pass only styles the children of the node it is given.
            FragilityBoldOccupiedNodes(FirstNode);
            FirstNode.Expand();
            return;
        }

        /// <summary>
         /// Fills the first treenode with the fragility specification tree
        /// </summary>
        public static void FragilityFirstTreeNodeFill(string LevelCode, TreeNode ParentNode, clsFragilityCurveLibrary CurrentLibrary)
        {
             
            List<string> ElementList = null;
            TreeNode CurrentNode = null;
            TreeNode NodeNode = null;
            string ElementDescription = null;
            int CurrentIndex = 0;
            // The result drives the recursion: each returned sub-code becomes a node and is itself
            // expanded by the next call.
            ElementList = CurrentLibrary.GetElementsSubCodes(LevelCode, true);
            // An empty sub-code list is the base case that ends this branch of the recursion.
            if ((ElementList.Count == 0))
            {
                return;
            }
            for (CurrentIndex = 0; (CurrentIndex <= (ElementList.Count - 1)); CurrentIndex++)
            {
                ElementDescription = clsElementCodes.GetElementCodeDescription(ElementList[CurrentIndex]);
                // The key argument becomes the node's Name, which is what FindNode, the bolding
                // pass and the coloring pass compare against. For example, code X with description
                // D is shown as "X - D" and named "X".
                CurrentNode = ParentNode.Nodes.Add(ElementList[CurrentIndex], (ElementList[CurrentIndex] + (" - " + ElementDescription)));
                // Curves are listed only under codes whose level-4 lookup returns a non-empty
                // string; other codes get only their sub-code nodes.
                if (!string.IsNullOrEmpty(clsFragilityCurve.ReturnGlobalComponentLevel(4, ElementList[CurrentIndex], false)))
                {
                    List<clsFragilityCurve> CurrentCurveList = null;
                    CurrentCurveList = CurrentLibrary.GetCurvesByLevel(ElementList[CurrentIndex]);

                    foreach ( clsFragilityCurve aCurve in CurrentCurveList)
                    {
                        // Curve nodes are named by ID and shown as "ID-Name", without the spaces
                        // used for element nodes.
                        NodeNode = CurrentNode.Nodes.Add(aCurve.ID, (aCurve.ID + ("-" + aCurve.Name)));
                        NodeNode.ToolTipText = aCurve.Description;
                    }
                }
                // The recursion runs after the curves are added, so sub-code nodes follow the
                // curve nodes under the same element node.
                FragilityFirstTreeNodeFill(ElementList[CurrentIndex], CurrentNode, CurrentLibrary);
            }
            return;
        }

        /// <summary>
        /// Fills the first tree node with the fragility specification tree - directional allowed
        /// </summary>
        public static void FragilityFirstTreeNodeFillDirectional(string LevelCode, TreeNode ParentNode, bool Directional, clsFragilityCurveLibrary CurrentLibrary)
        {
             
            // Works like FragilityFirstTreeNodeFill, but only adds curves whose Directional flag
            // equals the argument. Element nodes are still added for every sub-code, so branches
            // with no matching curves can appear.
            List<string> ElementList = null;
            TreeNode CurrentNode = null;
            TreeNode NodeNode = null;
            string ElementDescription = null;
            int CurrentIndex = 0;
            ElementList = CurrentLibrary.GetElementsSubCodes(LevelCode, true);
            if ((ElementList.Count == 0))
            {
                return;
            }
            for (CurrentIndex = 0; (CurrentIndex <= (ElementList.Count - 1)); CurrentIndex++)
            {
                ElementDescription = clsElementCodes.GetElementCodeDescription(ElementList[CurrentIndex]);
                CurrentNode = ParentNode.Nodes.Add(ElementList[CurrentIndex], (ElementList[CurrentIndex] + (" - " + ElementDescription)));
                if (!string.IsNullOrEmpty(clsFragilityCurve.ReturnGlobalComponentLevel(4, ElementList[CurrentIndex], false)))
                {
                    List<clsFragilityCurve> CurrentCurveList = null;
                    CurrentCurveList = CurrentLibrary.GetCurvesByLevel(ElementList[CurrentIndex]);

                    foreach ( clsFragilityCurve aCurve in CurrentCurveList)
                    {
                        // Filtering is by exact equality, so passing false lists only the
                        // non-directional curves, not all of them.
                        if ((aCurve.Directional == Directional))
                        {
                            NodeNode = CurrentNode.Nodes.Add(aCurve.ID, (aCurve.ID + ("-" + aCurve.Name)));
                            NodeNode.ToolTipText = aCurve.Description;
                        }
                    }
                }
                // The Directional filter is passed down unchanged, so the whole subtree uses the
                // same filter.
                FragilityFirstTreeNodeFillDirectional(ElementList[CurrentIndex], CurrentNode, Directional, CurrentLibrary);
            }
            return;
        }

        /// <summary>
        /// Goes through all the nodes and expands those with fragilities and bolds their text
        /// </summary>
        public static bool FragilityBoldOccupiedNodes(TreeNode ParentNode)
        {
             
            // Returns true when at least one child of ParentNode is a node passing the level-5
            // check, or has such a node somewhere below it.
            bool ReturnValue = false;
            System.Drawing.Font Font1 = null;
            bool Option1 = false;
            Option1 = false;
            foreach ( TreeNode CurrentNode in ParentNode.Nodes)
            {
                // Reset for each child, so one child's result does not carry over to the next.
                ReturnValue = false;
                // A node that passes the level-5 check is treated as a leaf: the code does not
                // recurse into it.
                if (!string.IsNullOrEmpty(clsFragilityCurve.ReturnGlobalComponentLevel(5, CurrentNode.Name, false)))
                {
                    ReturnValue = true;
                }
                else
                {
                    // For other nodes, the recursion styles the subtree first, and its result
                    // decides whether this node is styled too.
                    ReturnValue = FragilityBoldOccupiedNodes(CurrentNode);
                }
                if (ReturnValue)
                {
                    Option1 = true;
                    Font1 = CurrentNode.NodeFont;
                    // A null NodeFont means the node uses the tree's font. That font is the base
                    // here, so the node must already belong to a TreeView.
                    if ((Font1 == null))
                    {
                        Font1 = CurrentNode.TreeView.Font;
                    }
                    CurrentNode.Expand();
                    CurrentNode.NodeFont = new System.Drawing.Font(Font1, System.Drawing.FontStyle.Bold);
                }
            }
            return Option1;
        }

        /// <summary>
        /// Colors the nodes of the listed curves and returns the last color applied below the parent node (black if none)
        /// PRECONDITION:  ListAndColor parameter needs to be set in this manner:  [ArrayListofIDCurvesToColor], colortouse, optional [ArrayListofIDCurvesToColor], colortouse
        /// </summary>
        public static System.Drawing.Color FragilityColorNodes(TreeNode ParentNode, bool ColorParentNode, params object[] ListAndColor)
        {
             
            int ItemIteration = 0;
            // Black serves as the "no color" value throughout, so a pair whose color is
            // Color.Black never colors anything.
            System.Drawing.Color RetColor = System.Drawing.Color.Black;
            System.Drawing.Color ParentColor = System.Drawing.Color.Black;
            int NumberOfItems = 0;
            NumberOfItems = System.Linq.Enumerable.Count<object>(ListAndColor);
            // Arguments come in pairs (a list of curves, then a color), so an odd count is
            // rejected before any node is touched.
            if (((NumberOfItems % 2)
                        != 0))
            {
                throw new System.Data.SyntaxErrorException("Wrong number of parameters");
            }
            // Checks only the container types. Each list element is still cast to
            // clsFragilityCurve later, when the foreach runs.
            for (ItemIteration = 0; (ItemIteration <= (NumberOfItems - 1)); ItemIteration += 2)
            {
                if (!(ListAndColor[ItemIteration] is System.Collections.IEnumerable))
                {
                    throw new System.Data.SyntaxErrorException("Wrong type of parameters");
                }
                if (!(ListAndColor[(ItemIteration + 1)] is System.Drawing.Color))
                {
                    throw new System.Data.SyntaxErrorException("Wrong type of parameters");
                }
            }
            foreach ( TreeNode CurrentNode in ParentNode.Nodes)
            {
                // Reset for each child, so a node with no match stays Black and its ForeColor is
                // left as it was.
                RetColor = System.Drawing.Color.Black;
                if (!string.IsNullOrEmpty(clsFragilityCurve.ReturnGlobalComponentLevel(5, CurrentNode.Name, false)))
                {
                    // Every pair is scanned, and the break leaves only the inner loop. A curve
                    // found in more than one list therefore gets the color of the last such pair.
                    // For example, with (listA, Red, listB, Blue) and the curve in both lists, the
                    // result is Blue.
                    for (ItemIteration = 0; (ItemIteration <= (NumberOfItems - 1)); ItemIteration += 2)
                    {
                        foreach ( clsFragilityCurve aCurve in ((System.Collections.IEnumerable)(ListAndColor[ItemIteration])))
                        {
                            if ((CurrentNode.Name == aCurve.ID))
                            {
                                RetColor = ((System.Drawing.Color)(ListAndColor[(ItemIteration + 1)]));
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The recursion returns the last color applied below this node. If
                    // ColorParentNode is false, that result is dropped, so the branch nodes
                    // themselves keep their color.
                    RetColor = FragilityColorNodes(CurrentNode, ColorParentNode, ListAndColor);
                    if ((ColorParentNode == false))
                    {
                        RetColor = System.Drawing.Color.Black;
                    }
                }
                if ((RetColor != System.Drawing.Color.Black))
                {
                    // ParentColor ends up holding the last non-black color applied among the
                    // children, and that is what the caller receives.
                    ParentColor = RetColor;
                    CurrentNode.ForeColor = ParentColor;
                }
            }
            return ParentColor;
        }

        /// <summary>
        /// Locates a node in the treeview with the given name
        /// </summary>
        public static TreeNode FindNode(TreeNode ParentNode, string NodeName)
        {
             
            // Checks every direct child before descending into any of them. The first match is
            // returned, ParentNode itself is never compared, and null means no node has that name.
            // Names are compared with case-sensitive string equality.
            TreeNode ReturnNode = null;
            foreach ( TreeNode ChildNode in ParentNode.Nodes)
            {
                if ((ChildNode.Name == NodeName))
                {
                    return ChildNode;
                }
            }
            // Runs only after no direct child matched; it then searches each child's subtree,
            // depth first, in order.
            foreach ( TreeNode ChildNode in ParentNode.Nodes)
            {
                ReturnNode = FindNode(ChildNode, NodeName);
                if ((ReturnNode != null))
                {
                    return ReturnNode;
                }
            }
            return null;
        }
    }
}
