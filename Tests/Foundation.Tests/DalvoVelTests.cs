/*
 * Tests helper types from the DalvoVel library by building small inputs in memory and checking the
 * results. The areas covered are sorting binding lists and sizing them, the text form of arrays,
 * reading XML children, parsing names, radio menu items, list box selection and three-valued
 * logic. Each test builds its own objects, so no state is shared between tests.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalvoVel;
using DalvoVel.SSControlMods;
using NUnit.Framework;

namespace Foundation.Tests
{
    [TestFixture]
    public class DalvoVelTests
    {
        // Hazard points order themselves on MAFE, largest first.
        public class Point : IComparable
        {
            public double MAFE { get; set; }
            /// <summary>
            /// The minus sign reverses the comparison, so 0.5 sorts before 0.1.
            /// </summary>
            public int CompareTo(object obj) { return -MAFE.CompareTo(((Point)obj).MAFE); }
        }

        public class Named
        {
            public string Name { get; set; }
        }

        public class Slot
        {
            public int Index { get; set; }
        }

        [Test]
        public void SortUsesItemsOwnOrderElseNamedPropertyAscending()
        {
            SortableBindingList<Point> points = new SortableBindingList<Point>();
            foreach (double m in new[] { 0.01, 0.5, 0.001, 0.1 }) points.Add(new Point { MAFE = m });
            // Point supplies its own order, so sorting by "MAFE" is expected to give largest
            // first, not ascending.
            points.Sort("MAFE");
            CollectionAssert.AreEqual(new[] { 0.5, 0.1, 0.01, 0.001 }, new[] { points[0].MAFE, points[1].MAFE, points[2].MAFE, points[3].MAFE });

            SortableBindingList<Named> names = new SortableBindingList<Named>();
            foreach (string n in new[] { "Office", "Hospital", "Retail" }) names.Add(new Named { Name = n });
            // Named has no order of its own, so the sort is expected to fall back to the
            // property's ascending order.
            names.Sort("Name");
            CollectionAssert.AreEqual(new[] { "Hospital", "Office", "Retail" }, new[] { names[0].Name, names[1].Name, names[2].Name });
        }

        [Test]
        public void ArraysSurviveTheirTextForm()
        {
            // A repeating fraction, a negative number, a very small exponent, a large number with
            // decimals and pi test whether the text keeps the full value.
            double[,] a = { { 1.0 / 3, -2.5, 1e-20 }, { 0, 123456789.123, Math.PI } };
            foreach (int n in new[] { 0, 2 })
            {
                // For both second arguments, 0 and 2, the text must read back to an equal array.
                Assert.AreEqual(a, SSArrayConversion.String2DToArray(SSArrayConversion.Array2DToString(a, n)));
            }
            // Adds one list of three labels and one list of two; the header-ignoring reader must
            // skip them and return the same numbers.
            string withHeaders = SSArrayConversion.Array2DToString(a, new[] { "Dir 1", "Dir 2", "Non-Dir" }, new[] { "Floor 1", "Floor 2" });
            Assert.AreEqual(a, SSArrayConversion.String2DToArrayIgnoreHeaders(withHeaders));

            double[] b = { 0.1, 0, 2.0 / 3 };
            Assert.AreEqual(b, SSArrayConversion.String1DToArray(SSArrayConversion.Array1DToString(b)));
        }

        [Test]
        public void ReadXMLTakesTheDirectChildOverANestedOneOfTheSameName()
        {
            // The nested FollowingMaster (false) comes first in the document, so getting true
            // shows that the direct child is taken.
            System.Xml.Linq.XElement Template = System.Xml.Linq.XElement.Parse("<OccupancyTemplatePercentage><PopulationModel><FollowingMaster>false</FollowingMaster></PopulationModel><FollowingMaster>true</FollowingMaster></OccupancyTemplatePercentage>");
            Assert.AreEqual(true, SSXML.ReadXML(Template, "FollowingMaster", false));
        }

        [Test]
        public void CheckingARadioMenuItemUnchecksItsSiblings()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem("Options");
            ToolStripRadioButtonMenuItem first = new ToolStripRadioButtonMenuItem { CheckOnClick = true, Checked = true };
            ToolStripRadioButtonMenuItem second = new ToolStripRadioButtonMenuItem { CheckOnClick = true };
            menu.DropDownItems.AddRange(new ToolStripItem[] { first, second });

            // Checking the second item from code must clear the first, as in a radio group.
            second.Checked = true;
            Assert.IsFalse(first.Checked);

            // Clicking an item that is already checked must leave it checked, even with
            // CheckOnClick on.
            second.PerformClick();
            Assert.IsTrue(second.Checked);
        }

        [Test]
        public void AListBuiltWithASizeHoldsThatManyNumberedItems()
        {
            BindingArrayList<Slot> slots = new BindingArrayList<Slot>(5, "Index");
            // The last SetSize decides the count: after 3 and then 4, the list holds 4 items
            // numbered 0 to 3 through Index.
            slots.SetSize(3);
            slots.SetSize(4);
            Assert.AreEqual(4, ((BindingList<Slot>)slots).Count);
            CollectionAssert.AreEqual(new[] { 0, 1, 2, 3 }, new[] { slots[0].Index, slots[1].Index, slots[2].Index, slots[3].Index });
        }

        [Test]
        public void ParseNamesTakesPrefixAndSuffixOnlyAsWholeWords()
        {
            // "Drake" starts with "Dr" and "Srinivasan" starts with "Sr", so they must stay names
            // and not be split off as a prefix or suffix.
            SSParsing.ParsedContactInfo contact = SSParsing.ParseNames("Dr Drake Srinivasan Sr");
            Assert.AreEqual("Prefix:Dr FirstName:Drake MiddleName: LastName:Srinivasan Suffix:Sr Title:", contact.ToStringAllFields());
        }

        [Test]
        public void SettingSelectedValuesToTheBoundListSelectsItsItems()
        {
            SSMultiListBox box = new SSMultiListBox { SelectionMode = SelectionMode.MultiExtended };
            box.Items.AddRange(new object[] { "A", "B", "C" });
            box.SelectedListDataSource = new BindingList<string> { "A", "C" };
            // Assigning the property its own value must be enough to select A and C, and the bound
            // list must keep the same two items.
            box.SelectedValues = box.SelectedValues;
            CollectionAssert.AreEqual(new[] { "A", "C" }, box.SelectedItems);
            CollectionAssert.AreEqual(new[] { "A", "C" }, box.SelectedListDataSource);
        }

        [Test]
        public void TriStateOrWithUnknownIsUnknownAsAndIs()
        {
            SSMisc.TriState unknown = new SSMisc.TriState();
            // A new TriState is unknown; combining it with false by either And or Or is expected
            // to stay unknown.
            Assert.IsTrue((unknown & false).IsUnknown);
            Assert.IsTrue((unknown | false).IsUnknown);
        }
    }
}
