/*
 * Tests the rule-based validation of clsBusinessBase through a small Record subclass with four
 * rules. Each check starts from a fresh ValidRecord and changes one property, so only one rule is
 * broken at a time. The tests read IsValid for the overall result, the indexer for the message of
 * one property, and Error for the message of the whole record.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BusinessBase;
using BusinessRules;
using DalvoVel;
using NUnit.Framework;

namespace Foundation.Tests
{
    [TestFixture]
    public class BusinessRulesTests
    {
        // A record shaped like the program's floors and buildings: a measurement, an int, a fraction and a cross check.
        public class Record : clsBusinessBase<Record>
        {
            public SSLocalization.Measurement Area { get; set; }
            public int NumFloors { get; set; }
            public double PercentLossThreshold { get; set; }
            public double Cost { get; set; }
            public double CoreCost { get; set; }

            /// <summary>
            /// Each rule is tied to a property by its name; the SimpleRule's lambda reads Cost and
            /// CoreCost when it is checked, not when the list is built.
            /// </summary>
            protected override List<Rule> CreateRules()
            {
                return new List<Rule> {
                    new MustBeGreaterThanRule("Area", 0d),
                    new MustBeGreaterThanRule("NumFloors", 0),
                    new MustBeBetweenInclusiveRule("PercentLossThreshold", 0.0, 1.0),
                    new SimpleRule("CoreCost", "Core cost can not be greater than cost", () => Cost >= CoreCost) };
            }

            /// <summary>
            /// Both XML members are required overrides and do nothing, because these tests never
            /// serialize.
            /// </summary>
            public override XElement OutputXML() { return new XElement("Record"); }
            public override void InputXML(XElement InputNode) { }
        }

        private static Record ValidRecord()
        {
            // Each value sits on the passing side of a boundary: 1.0 is the inclusive top for
            // PercentLossThreshold, and CoreCost equals Cost so Cost >= CoreCost holds.
            return new Record { Area = new SSLocalization.Measurement(100, "Square Foot"), NumFloors = 1, PercentLossThreshold = 1.0, Cost = 10, CoreCost = 10 };
        }

        [Test]
        public void ValidRecordHasNoError()
        {
            Record r = ValidRecord();
            Assert.IsTrue(r.IsValid);
            Assert.IsNull(r.Error);
        }

        [Test]
        public void EachBrokenRuleMakesRecordInvalidAndNamesItsProperty()
        {
            Record r = ValidRecord();
            r.Area = new SSLocalization.Measurement(0, "Square Foot");
            Assert.IsFalse(r.IsValid);
            // Only the broken property gets a message; the valid NumFloors gives null.
            Assert.AreEqual("Area must be greater than 0.", r["Area"]);
            Assert.IsNull(r["NumFloors"]);

            r = ValidRecord();
            r.NumFloors = 0;
            StringAssert.Contains("NumFloors", r.Error);

            r = ValidRecord();
            // 1.01 is just above the inclusive upper bound of 1.0.
            r.PercentLossThreshold = 1.01;
            Assert.IsNotNull(r["PercentLossThreshold"]);

            r = ValidRecord();
            r.CoreCost = 11;
            // With only this rule broken, Error is exactly the text given to the SimpleRule.
            Assert.AreEqual("Core cost can not be greater than cost", r.Error);
        }
    }
}
