/*
 * Checks the static helpers in DalvoVel.SSMath with literal inputs and expected results worked out
 * by hand. The helpers cover numeric string checks, conversion, extremes, rounding, angle
 * conversion and simple statistics. Each test calls SSMath directly and keeps its data in locals,
 * so no state is shared and the tests can run in any order. Nearly every floating-point result is
 * compared with exact equality rather than a tolerance. A change in how a helper computes its
 * result can therefore fail a test even when the answer is right to many digits. Tests marked
 * Ignore are skipped by NUnit, and their expectations are not enforced.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace Tests_DalvoVel
{
	/// <summary>
	/// NUnit finds this class through the fixture attribute and runs every method marked Test. The
	/// class has no setup or teardown method, so each test builds its own inputs and nothing
	/// carries over between them.
	/// </summary>
	[TestFixture]
	public class Tests_SSMath
	{
		/// <summary>
		/// Taken together, the IsNumeric cases define the accepted format: a plain integer and a
		/// number with one decimal point pass, while letters, a second decimal point and null must
		/// all return false instead of throwing.
		/// </summary>
		[Test]
		public void IsNumeric_PassingIntegerStringValue_ShouldBeTrue()
		{
			Assert.IsTrue(DalvoVel.SSMath.IsNumeric("5"));
		}

		[Test]
		public void IsNumeric_PassingDoubleStringValue_ShouldBeTrue()
		{
			// A single dot between digits must count as numeric, so the check accepts fractional
			// values as well as whole ones.
			Assert.IsTrue(DalvoVel.SSMath.IsNumeric("5.5"));
		}

		[Test]
		public void IsNumeric_PassingNonNumericStringValue_ShouldBeFalse()
		{
			Assert.IsFalse(DalvoVel.SSMath.IsNumeric("foo"));
		}

		/// <summary>
		/// Ignore makes NUnit skip this case, so the result for a comma between digits is not
		/// enforced until the attribute is removed.
		/// </summary>
		[Test, Ignore]
		public void IsNumeric_PassingInvalidNumericStringValue_ShouldBeFalse()
		{
			Assert.IsFalse(DalvoVel.SSMath.IsNumeric("5,5"));
		}

		[Test]
		public void IsNumeric_PassingInvalidNumericStringValue2_ShouldBeFalse()
		{
			// Checking each character for a digit or dot would accept this string; the expectation
			// requires the whole text to form one number.
			Assert.IsFalse(DalvoVel.SSMath.IsNumeric("5.5.5"));
		}

		[Test]
		public void IsNumeric_PassingNullValue_ShouldBeFalse()
		{
			// Null must give false rather than an exception, so callers can pass unchecked input
			// straight in.
			Assert.IsFalse(DalvoVel.SSMath.IsNumeric(null));
		}

		/// <summary>
		/// ObjectToDouble turns null into 0.0, so a missing value cannot be told apart from a real
		/// zero by the result alone.
		/// </summary>
		[Test]
		public void ObjectToDouble_PassingNullValue_ShouldBeZero()
		{
			Assert.AreEqual(0.0, DalvoVel.SSMath.ObjectToDouble(null));
		}

		[Test]
		public void ObjectToDouble_PassingInvalidValue_ShouldBeZero()
		{
			// Unparseable text also gives 0.0 rather than throwing; callers that need to spot bad
			// input must test it with IsNumeric first.
			Assert.AreEqual(0.0, DalvoVel.SSMath.ObjectToDouble("foo"));
		}

		[Test]
		public void ObjectToDouble_PassingDoubleString_ShouldReturnDouble()
		{
			// Exact equality holds only when parsing the text "5.6" gives the same nearest double
			// as the literal 5.6.
			Assert.AreEqual(5.6, DalvoVel.SSMath.ObjectToDouble("5.6"));
		}

		[Test]
		public void Max_PassingDoubleArray_ShouldReturnMaxDouble()
		{
			// The inputs mix zero, positive values and a negative value and are not sorted; the
			// maximum, 5.6, is the last element.
			double[] array = new double[] { 0, 1, 4, -4.9, 5.6 };

			Assert.AreEqual(5.6, DalvoVel.SSMath.Max(array));
		}
		
		[Test]
		public void Max_PassingDoubleParamArray_ShouldReturnMaxDouble()
		{
			double[] array = new double[] { 0, 1, 4, -4.9, 5.6 };

			Assert.AreEqual(5.6, DalvoVel.SSMath.Max(array));
		}

		[Test]
		public void Max_PassingFloatParamArray_ShouldReturnMaxDouble()
		{
			// The expected value is the float literal 5.6f. Widening 5.6f to double gives a number
			// slightly different from the double 5.6, so the f suffix has to stay for the
			// comparison to match.
			float[] array = new float[] { 0, 1, 4, -4.9f, 5.6f };

			Assert.AreEqual(5.6f, DalvoVel.SSMath.Max(array));
		}

		[Test]
		public void Max_PassingFloatArray_ShouldReturnMaxFloat()
		{
			float[] array = new float[] { 0, 1, 4, -4.9f, 5.6f };

			Assert.AreEqual(5.6f, DalvoVel.SSMath.Max(array));
		}

		[Test]
		public void Min_PassingDoubleArray_ShouldReturnMinDouble()
		{
			// The minimum, -4.9, is the only negative entry and sits in the middle of the array,
			// so the helper has to look at every element, not just the ends.
			double[] array = new double[] { 0, 1, 4, -4.9, 5.6 };

			Assert.AreEqual(-4.9, DalvoVel.SSMath.Min(array));
		}

		[Test]
		public void Min_PassingDoubleParamArray_ShouldReturnMinDouble()
		{
			// The leading value 0 is passed apart from the params array. The expected -4.9 lies in
			// the trailing array, so this case passes whether or not the leading value takes part
			// in the comparison.
			double minimum = 0;
			double[] array = new double[] { 1, 4, -4.9, 5.6 };

			Assert.AreEqual(-4.9, DalvoVel.SSMath.Min(minimum, array));
		}

		[Test]
		public void Min_PassingFloatParamArray_ShouldReturnMinDouble()
		{
			// As with the float Max test, the expectation uses the float literal -4.9f, so a float
			// result can match it exactly.
			float minimum = 0;
			float[] array = new float[] { 1, 4, -4.9f, 5.6f };

			Assert.AreEqual(-4.9f, DalvoVel.SSMath.Min(minimum, array));
		}

		[Test]
		public void IsOdd_PassingOddValue_ShouldBeTrue()
		{
			// 5 is odd and 6 is even, so the helper must return true only for the first of these
			// two inputs.
			Assert.IsTrue(DalvoVel.SSMath.IsOdd(5));
		}

		[Test]
		public void IsOdd_PassingEvenValue_ShouldBeFalse()
		{
			Assert.IsFalse(DalvoVel.SSMath.IsOdd(6));
		}

		[Test]
		public void FindSigDigits_PassingValues_ShouldBeTheSignificantDigit()
		{
			// Each expected number is the power of ten of the leading digit: 6.0 is 6×10^0 and
			// gives 0, 552.0 is 5.52×10^2 and gives 2, 0.4 is 4×10^-1 and gives -1, and 0.0006 is
			// 6×10^-4 and gives -4. Values below one therefore give negative results, one lower
			// for each extra zero after the decimal point.
			Assert.AreEqual(0, DalvoVel.SSMath.FindSigDigits(6.0));
			Assert.AreEqual(2, DalvoVel.SSMath.FindSigDigits(552.0));
			Assert.AreEqual(-1, DalvoVel.SSMath.FindSigDigits(0.4));
			Assert.AreEqual(-4, DalvoVel.SSMath.FindSigDigits(0.0006));
		}
		
		[Test]
		public void Swap_PassingValues_ValuesShouldBeSwapped()
		{
			double temp1 = 5.3;
			double temp2 = 1.2;

			// Swap takes both arguments by ref, so the test reads the same locals back afterwards,
			// and each must now hold the other's starting value.
			DalvoVel.SSMath.Swap(ref temp1, ref temp2);

			Assert.AreEqual(1.2, temp1);
			Assert.AreEqual(5.3, temp2);
		}

		[Test]
		public void IsClose_PassingCloseValues_ShouldBeTrue()
		{
			// The gap here is 0.0001, far inside the tolerance of 0.01, so the values count as
			// close.
			Assert.IsTrue(DalvoVel.SSMath.IsClose(5.3, 5.3001, 0.01));
		}

		[Test]
		public void IsClose_PassingFarAwayValues_ShouldBeFalse()
		{
			// 5.4 minus 5.3 is about 0.1, ten times the tolerance, so the result must be false.
			// The margin is wide enough that floating-point error in the subtraction cannot change
			// the outcome.
			Assert.IsFalse(DalvoVel.SSMath.IsClose(5.3, 5.4, 0.01));
		}

		[Test]
		public void IsInteger_PassingIntegerStringValue_ShouldBeTrue()
		{
			// IsInteger accepts "1" but rejects "1.3", so a string that IsNumeric accepts can
			// still fail here; text that is not a number at all fails too.
			Assert.IsTrue(DalvoVel.SSMath.IsInteger("1"));
		}

		[Test]
		public void IsInteger_PassingDoubleStringValue_ShouldBeFalse()
		{
			Assert.IsFalse(DalvoVel.SSMath.IsInteger("1.3"));
		}

		[Test]
		public void IsInteger_PassingInvalidStringValue_ShouldBeFalse()
		{
			Assert.IsFalse(DalvoVel.SSMath.IsInteger("foo"));
		}

		[Test]
		public void SafeDivide_PassingValidValues_ShouldBeCorrect()
		{
			// 6 / 3 gives 2 and 8.5 / 0.5 gives 17. Every operand and quotient here is exact in
			// binary floating point, so exact equality is reliable.
			Assert.AreEqual(2, DalvoVel.SSMath.SafeDivide(6, 3));
			Assert.AreEqual(17, DalvoVel.SSMath.SafeDivide(8.5, .5));
		}

		/// <summary>
		/// SafeDivide reports each failure as null instead of throwing. It accepts strings as well
		/// as numbers for either argument, so callers must check the result for null before they
		/// use it.
		/// </summary>
		[Test]
		public void SafeDivide_PassingInvalidValues_ShouldBeNull()
		{
			/// Test a non-numeric value being divided.
			Assert.IsNull(DalvoVel.SSMath.SafeDivide("foo", 3));

			/// Test a numeric value being divided into a non-numeric value.
			Assert.IsNull(DalvoVel.SSMath.SafeDivide(8.5, "bar"));

			/// Test a division by zero.
			Assert.IsNull(DalvoVel.SSMath.SafeDivide(8.5, 0));
		}
		
		[Test]
		public void RoundAwayFromZero_PassingValues_ShouldBeValid()
		{
			// AlwaysAwayFromZero moves any fractional value to the next integer further from zero
			// (5.2 to 6, -5.2 to -6) and leaves whole numbers unchanged. Unlike the midpoint
			// modes, it does not depend on how large the fraction is.
			Assert.AreEqual(6.0, DalvoVel.SSMath.Round(5.2, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(5.0, DalvoVel.SSMath.Round(5.0, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));

			Assert.AreEqual(-6.0, DalvoVel.SSMath.Round(-5.2, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(-5.0, DalvoVel.SSMath.Round(-5.0, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));

			// At 0.5 and -0.5 the results are 1 and -1. The expected values are ints, and NUnit
			// compares them by numeric value with the double result.
			Assert.AreEqual(1, DalvoVel.SSMath.Round(0.5, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(-1, DalvoVel.SSMath.Round(-0.5, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
		}

		[Test]
		public void RoundTowardZero_PassingValues_ShouldBeValid()
		{
			// AlwaysTowardsZero drops the fraction, so 5.2 becomes 5 and -5.2 becomes -5. This is
			// truncation, not floor, which would turn -5.2 into -6.
			Assert.AreEqual(5.0, DalvoVel.SSMath.Round(5.2, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));
			Assert.AreEqual(5.0, DalvoVel.SSMath.Round(5.0, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			Assert.AreEqual(-5.0, DalvoVel.SSMath.Round(-5.2, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));
			Assert.AreEqual(-5.0, DalvoVel.SSMath.Round(-5.0, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			// Both 0.5 and -0.5 fall to 0. If the negative case gives -0.0, the comparison still
			// passes, because negative zero equals zero for doubles.
			Assert.AreEqual(0, DalvoVel.SSMath.Round(0.5, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));
			Assert.AreEqual(0, DalvoVel.SSMath.Round(-0.5, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));
		}

		/// <summary>
		/// This test exercises all the round modes and compares that it is doing proper rounding with whole numbers.
		/// </summary>
		[Test]
		public void Round_TestEachModeForWholeNumbers_ShouldBeValid()
		{
			// Each block checks all seven modes for one input. Zero, 1 and -1 must come back
			// unchanged in every mode, so no mode may shift an exact integer.
			var wholeNumber = 0.0;

			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			wholeNumber = 0.5;
			// At 0.5 the modes split into two groups. MidPointHalfEven, MidPointTowardsZero,
			// AlwaysDown and AlwaysTowardsZero give 0, while MidPointAwayFromZero, AlwaysUp and
			// AlwaysAwayFromZero give 1. Half-even picks 0 because 0 is the even neighbour.
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(1.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(1.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(1.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			wholeNumber = 1.0;
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			wholeNumber = -0.5;
			// For -0.5, AlwaysUp gives 0 and AlwaysDown gives -1, so they act as ceiling and
			// floor. AlwaysUp matches AlwaysAwayFromZero for positive inputs but AlwaysTowardsZero
			// for negative ones, and AlwaysDown does the reverse.
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(-1.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(-1.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(-1.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			wholeNumber = -1.0;
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(wholeNumber, DalvoVel.SSMath.Round(wholeNumber, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			// Half-even sends 1.5 to 2 and -1.5 to -2, the even neighbour in each case. With 0.5
			// going to 0, this shows that ties do not always round in the same direction.
			Assert.AreEqual(-2.0, DalvoVel.SSMath.Round(-1.5, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(2.0, DalvoVel.SSMath.Round(1.5, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
		}

		/// <summary>
		/// This test exercises all the round modes and compares that it is doing proper rounding with decimal (non-whole) numbers.
		/// </summary>
		[Test]
		public void Round_Double_TestEachModeForDecimalNumbers_ShouldBeValid()
		{
			// With a multiple of 0.1, each input is rounded to a multiple of 0.1 under the chosen
			// mode. Here 0.05, the midpoint between 0 and 0.1, plays the part that 0.5 plays for
			// whole numbers.
			var multiple = 0.1;
			var numberOfInterest = 0.0;

			/// Test a zero value.
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a positive mid-point value.
			numberOfInterest = 0.05;
			// The results match the whole-number 0.5 case scaled by 0.1. Half-even gives 0 because
			// zero steps is the even count, and each result is compared exactly with the double
			// literal 0.1 or 0.0.
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(0.1, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(0.1, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(0.1, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a positive whole number value.
			numberOfInterest = 1.0;
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a negative mid-point value.
			numberOfInterest = -0.05;
			// For -0.05, AlwaysUp again gives 0 and AlwaysDown gives -0.1: ceiling and floor on
			// the 0.1 grid.
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(-0.1, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(-0.1, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(-0.1, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a whole negative number value.
			numberOfInterest = -1.0;
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));
		}

		/// <summary>
		/// This test exercises all the round modes and compares that it is doing proper rounding with large (non-whole) numbers.
		/// </summary>
		[Test]
		public void Round_Double_TestEachModeForLargeNumbers_ShouldBeValid()
		{
			// A multiple of 100 rounds to whole hundreds. 50 is the midpoint between 0 and 100,
			// and 50, 100 and 150 are all exact in binary, so these midpoints sit exactly halfway.
			var multiple = 100.0;
			var numberOfInterest = 0.0;

			/// Test a zero value.
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a positive mid-point value.
			numberOfInterest = 50.0;
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			// The expected 100 is an int literal compared by numeric value with the double result,
			// as in the whole-number tests.
			Assert.AreEqual(100, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(100, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(100, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a positive whole number value.
			numberOfInterest = 100.0;
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a negative mid-point value.
			numberOfInterest = -50.0;
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(-100, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			// At -50, AlwaysDown moves to -100 and AlwaysUp to 0, the same floor and ceiling split
			// seen at -0.5 and -0.05.
			Assert.AreEqual(-100, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(-100, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(0.0, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a whole negative number value.
			numberOfInterest = -100.0;
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			// -150 and 150 lie halfway between one and two hundreds. Half-even picks 200 in
			// magnitude, two steps being the even count, for both signs. Away-from-zero also gives
			// 200, so the two modes agree here although they differed at 50.
			Assert.AreEqual(-200.0, DalvoVel.SSMath.Round(-150.0, 100.0, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(200.0, DalvoVel.SSMath.Round(150.0, 100.0, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(200.0, DalvoVel.SSMath.Round(150.0, 100.0, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
		}

		/// <summary>
		/// This test exercises all the round modes and compares that it is doing proper rounding with decimal (non-whole) numbers.
		/// </summary>
		[Test]
		public void Round_Decimal_TestEachModeForDecimalNumbers_ShouldBeValid()
		{
			// The values go through the decimal(double) constructor, which rounds to 15
			// significant digits. So .1 and 0.05 become exactly 0.1 and 0.05 as decimals, and the
			// midpoints are exact.
			decimal multiple = new decimal(.1);
			decimal numberOfInterest = new decimal(0.0);

			/// Test a zero value.
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a positive mid-point value.
			numberOfInterest = new decimal(0.05);
			// Decimal equality compares value, not scale, so a result of 0 or 0.00 still equals
			// new decimal(0.0).
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(new decimal(0.1), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(new decimal(0.1), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(new decimal(0.1), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a positive whole number value.
			numberOfInterest = new decimal(1.0);
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a negative mid-point value.
			numberOfInterest = new decimal(-0.05);
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(new decimal(-0.1), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(new decimal(-0.1), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(new decimal(-0.1), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(new decimal(0.0), DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			/// Test a whole negative number value.
			numberOfInterest = new decimal(-1.0);
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.MidPointTowardsZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysUp));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysDown));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysAwayFromZero));
			Assert.AreEqual(numberOfInterest, DalvoVel.SSMath.Round(numberOfInterest, multiple, DalvoVel.SSMath.RoundingTypes.AlwaysTowardsZero));

			// These are the same 0.15 midpoints as in the ignored double test. As a decimal, 0.15
			// is exactly one and a half steps of 0.1, so half-even gives 0.2 and -0.2, and
			// away-from-zero also gives 0.2.
			Assert.AreEqual(new decimal(-0.2), DalvoVel.SSMath.Round(new decimal(-0.15), multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(new decimal(0.2), DalvoVel.SSMath.Round(new decimal(0.15), multiple, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(new decimal(0.2), DalvoVel.SSMath.Round(new decimal(0.15), multiple, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
		}

		/// <summary>
		/// Ignore keeps NUnit from running this test, so its double assertions are not enforced.
		/// The double literals 0.15 and 0.1 have no exact binary value, so a value meant to sit on
		/// a midpoint can land slightly to one side and round the other way. The decimal lines
		/// repeat the same cases with exact values.
		/// </summary>
		[NUnit.Framework.Ignore]
		[Test]
		public void Round_ShowWhyDecimalIsBetterThanDouble()
		{
			/// DON'T USE DOUBLES WHEN DOING ROUNDING WHERE THERE IS MID-POINT VALUES
			Assert.AreEqual(-0.2, DalvoVel.SSMath.Round(-0.15, 0.1, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(0.2, DalvoVel.SSMath.Round(0.15, 0.1, DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(0.2, DalvoVel.SSMath.Round(0.15, 0.1, DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));

			Assert.AreEqual(new decimal(-0.2), DalvoVel.SSMath.Round(new decimal(-0.15), new decimal(0.1), DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(new decimal(0.2), DalvoVel.SSMath.Round(new decimal(0.15), new decimal(0.1), DalvoVel.SSMath.RoundingTypes.MidPointHalfEven));
			Assert.AreEqual(new decimal(0.2), DalvoVel.SSMath.Round(new decimal(0.15), new decimal(0.1), DalvoVel.SSMath.RoundingTypes.MidPointAwayFromZero));
		}

		[Test]
		public void DegToRad_PassingValues_ShouldBeValid()
		{
			// Both conversions use exact equality, so 180 degrees must equal Math.PI bit for bit.
			// A change in how the conversion is computed can break this test even when the result
			// is correct to many digits.
			Assert.AreEqual(0.0, DalvoVel.SSMath.DegToRad(0.0));
			Assert.AreEqual(System.Math.PI, DalvoVel.SSMath.DegToRad(180.0));
		}

		[Test]
		public void RadToDeg_PassingValues_ShouldBeValid()
		{
			// The inverse conversion must turn Math.PI back into exactly 180.0, so the two
			// directions have to round consistently.
			Assert.AreEqual(0.0, DalvoVel.SSMath.RadToDeg(0.0));
			Assert.AreEqual(180.0, DalvoVel.SSMath.RadToDeg(System.Math.PI));
		}
		
		[Test]
		public void ArrayMedian_PassingDoubleArray_ShouldReturnCorrectValue()
		{
			// For an odd length the median is the middle element: {1, 2, 3, 4, 5} gives 3.
			double[] array = new double[] { 1, 2, 3, 4, 5 };
			Assert.AreEqual(3.0, DalvoVel.SSMath.ArrayMedian(array));

			// For an even length the two middle elements are averaged: (3 + 4) / 2 = 3.5.
			array = new double[] { 1, 2, 3, 4, 5, 6 };
			Assert.AreEqual(3.5, DalvoVel.SSMath.ArrayMedian(array));

			// Raising only the top values to 6 and 8 keeps the median at 3.5, while ArrayMean
			// gives 4.0 for the same array, so this input tells the median and the mean apart.
			array = new double[] { 1, 2, 3, 4, 6, 8 };
			Assert.AreEqual(3.5, DalvoVel.SSMath.ArrayMedian(array));

			// new double[3] holds three zeros rather than nothing, so this checks a zero median
			// and not empty input.
			array = new double[3];
			Assert.AreEqual(0.0, DalvoVel.SSMath.ArrayMedian(array));
		}

		[Test]
		public void ArrayMean_PassingDoubleArray_ShouldReturnCorrectValue()
		{
			double[] array = new double[] { 1, 2, 3, 4, 5 };
			// The mean is the sum divided by the count: 15 / 5 = 3.
			Assert.AreEqual(3.0, DalvoVel.SSMath.ArrayMean(array));

			array = new double[] { 1, 2, 3, 4, 5, 6 };
			// 21 / 6 = 3.5.
			Assert.AreEqual(3.5, DalvoVel.SSMath.ArrayMean(array));

			array = new double[] { 1, 2, 3, 4, 6, 8 };
			// 24 / 6 = 4.0, larger than the median of the same values because 6 and 8 pull the sum
			// up.
			Assert.AreEqual(4.0, DalvoVel.SSMath.ArrayMean(array));

			array = new double[3];
			Assert.AreEqual(0.0, DalvoVel.SSMath.ArrayMean(array));
		}

		[Test]
		public void ListMean_PassingDoubleList_ShouldReturnCorrectValue()
		{
			// ListMean must give the same results for a List<double> that ArrayMean gives for the
			// matching arrays.
			List<double> list = new List<double> { 1, 2, 3, 4, 5 };
			Assert.AreEqual(3.0, DalvoVel.SSMath.ListMean(list));

			list = new List<double> { 1, 2, 3, 4, 5, 6 };
			Assert.AreEqual(3.5, DalvoVel.SSMath.ListMean(list));

			list = new List<double> { 1, 2, 3, 4, 6, 8 };
			Assert.AreEqual(4.0, DalvoVel.SSMath.ListMean(list));

			double[] temp = new double[3];
			// The list is filled from an array of three zeros, so it holds three elements and is
			// not empty.
			list = new List<double>(temp);
			Assert.AreEqual(0.0, DalvoVel.SSMath.ListMean(list));
		}

		[Test]
		public void ListMean_PassingIntList_ShouldReturnCorrectValue()
		{
			List<int> list = new List<int> { 1, 2, 3, 4, 5 };
			Assert.AreEqual(3.0, DalvoVel.SSMath.ListMean(list));

			list = new List<int> { 1, 2, 3, 4, 5, 6 };
			// The int elements sum to 21 over a count of 6, and the expected 3.5 means the mean
			// cannot use integer division, which would give 3.
			Assert.AreEqual(3.5, DalvoVel.SSMath.ListMean(list));

			list = new List<int> { 1, 2, 3, 4, 6, 8 };
			Assert.AreEqual(4.0, DalvoVel.SSMath.ListMean(list));

			int[] temp = new int[3];
			list = new List<int>(temp);
			Assert.AreEqual(0.0, DalvoVel.SSMath.ListMean(list));
		}

		[Test]
		public void ArrayStandardDeviation_PassingDoubleArray_ShouldReturnCorrectValue()
		{
			double[] array = new double[] { 1, 2, 3, 4, 5 };
			// Greater(1.414214, x) checks that 1.414214 > x, and Less(1.414213, x) checks that
			// 1.414213 < x, so the result must lie between them, near the square root of 2. For 1
			// to 5 the mean is 3, the squared deviations 4, 1, 0, 1 and 4 sum to 10, and 10 / 5 =
			// 2. This is the population deviation; dividing by 4 instead would give about 1.58 and
			// fail.
			Assert.Greater(1.414214, DalvoVel.SSMath.ArrayStandardDeviation(array));
			Assert.Less(1.414213, DalvoVel.SSMath.ArrayStandardDeviation(array));
		}

		[Test]
		public void ListStandardDeviation_PassingDoubleList_ShouldReturnCorrectValue()
		{
			// This case passes a List<int> with the same values and bounds, so the list version
			// must also divide by the count and return about the square root of 2.
			List<int> list = new List<int> { 1, 2, 3, 4, 5 };
			Assert.Greater(1.414214, DalvoVel.SSMath.ListStandardDeviation(list));
			Assert.Less(1.414213, DalvoVel.SSMath.ListStandardDeviation(list));
		}
	}
}
