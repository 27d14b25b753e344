/*
 * NUnit fixture checking SSGraphing: FindRoundedValues is expected to turn sample ranges into
 * round bounds and intervals, and SimpleInterpolate is checked on plain coordinates, on PointF
 * pairs and on an x outside the given points.
 */
using System.Drawing;
using NUnit.Framework;


namespace Tests_DalvoVel
{
    [TestFixture]
    public class Tests_SSGraphing
    {
        [Test]
        public void FindRoundedValues_BasicFunctionalityTest()
        {
            
            double newLower, newUpper, newInterval;
            
            double lower = 0.0;
            double upper = 9;
            int numberOfIntervals = 10;

            // The first call passes an extra trailing argument of true and the second leaves it
            // out; both are expected to give the same kind of rounding on 0 to 9 and 0 to 0.9.
            DalvoVel.SSGraphing.FindRoundedValues(lower, upper, numberOfIntervals, out newLower, out newUpper, out newInterval, true);
            double numberOfSteps = newUpper / newInterval;

            Assert.AreEqual(1, newInterval);
            Assert.AreEqual(9, newUpper);
            Assert.AreEqual(0, newLower);

            lower = 0.0;
            upper = 0.9;
            numberOfIntervals = 10;

            DalvoVel.SSGraphing.FindRoundedValues(lower, upper, numberOfIntervals, out newLower, out newUpper, out newInterval);
            numberOfSteps = newUpper / newInterval;

            // The doubles are compared exactly with no tolerance, so the interval must come out as
            // exactly the double 0.1.
            Assert.AreEqual(0.1, newInterval);
            Assert.AreEqual(0.9, newUpper);
            Assert.AreEqual(0, newLower);
        }

        [Test]
        public void SimpleInterpolate_VerifyBasicFunctionality()
        {
            // The arguments read as two points followed by an x; the expected value is y on the
            // line through them, e.g. (1,1) and (5,5) at x 3 gives 3.
            Assert.AreEqual(3.0, DalvoVel.SSGraphing.SimpleInterpolate(1, 1, 5, 5, 3));
            Assert.AreEqual(4.0, DalvoVel.SSGraphing.SimpleInterpolate(7, 7, 1, 1, 4));
            Assert.AreEqual(-4.0, DalvoVel.SSGraphing.SimpleInterpolate(-7, -7, -1, -1, -4));
            // Both points equal and x equal to them: the expected result is 0 rather than an
            // error.
            Assert.AreEqual(0.0, DalvoVel.SSGraphing.SimpleInterpolate(0, 0, 0, 0, 0));
            Assert.AreEqual(0.0, DalvoVel.SSGraphing.SimpleInterpolate(0, 0, 0, 0, 0));

        }
        [Test]
        public void SimpleInterpolate_VerifyBasicPointFFunctionality()
        {
            PointF P1 = new PointF(1,1);
            PointF P2 = new PointF(5,5);
            Assert.AreEqual(3.0, DalvoVel.SSGraphing.SimpleInterpolate(P1, P2, 3));

        }

        /// <summary>
        /// x of 7 lies beyond both points (1 and 5), and any exception thrown counts as a pass.
        /// </summary>
        [Test]
        [ExpectedException]
        public void SimpleInterpolate_XCoordTooHigh_ShouldCauseError()
        {
            DalvoVel.SSGraphing.SimpleInterpolate(1, 1, 5, 5, 7);
        }

    }


}
