/*
 * Numeric helpers: lenient conversion of objects to double, min, max and statistics over arrays
 * and sequences, tolerance comparisons, axis scale selection and configurable rounding. Conversion
 * never throws on bad input; null or unparsable values become 0 through ObjectToDouble, which
 * SafeDivide and SSDataset.ReturnGreater build on. Both Round families divide by a precision,
 * round the quotient to a whole number with the rule chosen from RoundingTypes, then multiply
 * back. The private Round helpers supply the rules that Math.Round has no mode for.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalvoVel
{
    public static class SSMath
    {
        /// <summary>
        /// Each value names the rule for the whole-number step of Round; the MidPoint rules differ
        /// only on exact halves, while the Always rules move every non-integer value.
        /// </summary>
        public enum RoundingTypes
        {
            MidPointHalfEven,
            MidPointAwayFromZero,
            MidPointTowardsZero,
            AlwaysUp,
            AlwaysDown,
            AlwaysAwayFromZero,
            AlwaysTowardsZero
        }

        /// <summary>
        /// Chance that at least one of two independent events happens: 0.5 and 0.5 give 1 - 0.25 =
        /// 0.75.
        /// </summary>
        public static double ProbabilityOR(double Prob1, double Prob2)
        {
            return 1.0 - (1.0 - Prob1)*(1.0 - Prob2);
        }

        /// <summary>
        /// Parses with the current culture's number format; a null string gives false.
        /// </summary>
        public static bool IsNumeric(String TextString)
        {
            double parsed = 0;
            return double.TryParse(TextString, out parsed);
        }

        public static bool IsNumeric(object TestObject)
        {
            double parsed = 0;
            return TestObject != null && double.TryParse(TestObject.ToString(), out parsed);
        }

        /// <summary>
        /// Returns 0 both for null and for anything whose ToString does not parse, so a 0 result
        /// cannot tell a real zero from bad input.
        /// </summary>
        public static double ObjectToDouble(object TestObject)
        {
            double tempvar = 0;
            if (TestObject == null)
            {
                return 0;
            }
            else
            {
                bool temp = double.TryParse(TestObject.ToString(), out tempvar);
                if (temp)
                {
                    return tempvar;
                }
            }
            return 0;
        }

        /// <summary>
        /// Numbers must hold at least one value, since Numbers[0] seeds the maximum; an empty call
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static float Max(params float[] Numbers)
        {
            float maxValue = Numbers[0];
            for (int i = 1; i <= Numbers.Length - 1; i++)
            {
                if (Numbers[i] > maxValue)
                {
                    maxValue = Numbers[i];
                }
            }
            return maxValue;
        }

        public static double Max(params double[] Numbers)
        {
            double maxValue = Numbers[0];
            for (int i = 1; i < Numbers.Length; i++)
            {
                if (Numbers[i] > maxValue)
                {
                    maxValue = Numbers[i];
                }
            }
            return maxValue;
        }

        /// <summary>
        /// Same seed rule as Max: an empty array throws.
        /// </summary>
        public static double Min(params double[] Numbers)
        {
            double minValue = Numbers[0];
            for (int i = 1; i < Numbers.Length; i++)
            {
                if (Numbers[i] < minValue)
                {
                    minValue = Numbers[i];
                }
            }
            return minValue;
        }

        /// <summary>
        /// In C# -3 % 2 is -1, so testing for nonzero rather than for 1 keeps negative odd numbers
        /// odd.
        /// </summary>
        public static bool IsOdd(int Number)
        {
            int remainder = 0;
            remainder = Number % 2;
            return !(remainder == 0);
        }

        /// <summary>
        /// The first value is a separate parameter, so a call always has at least one number and no
        /// empty case exists.
        /// </summary>
        public static float Min(float float1, params float[] Numbers)
        {
            float minValue = float1;
            for (int i = 0; i < Numbers.Length; i++)
            {
                if (Numbers[i] < minValue)
                {
                    minValue = Numbers[i];
                }
            }
            return minValue;
        }

        public static double Min(double double1, params double[] Numbers)
        {
            double minValue = double1;
            for (int i = 0; i < Numbers.Length; i++)
            {
                if (Numbers[i] < minValue)
                {
                    minValue = Numbers[i];
                }
            }
            return minValue;
        }

        /// <summary>
        /// Returns the decimal exponent from scientific format: 12345 prints as 1.234500E+004 and
        /// gives 4, 0.00123 gives -3, and 0 gives 0.
        /// </summary>
        public static int FindSigDigits(double theNumber)
        {
            String theStringNumber = theNumber.ToString("E");
            int pos = theStringNumber.IndexOf("E");
            int theValue = int.Parse(theStringNumber.Substring(pos + 1));
            return theValue;
        }

        /// <summary>
        /// Inclusive at both ends, with the bounds in either order: IsBetween(5, 10, 1) is true
        /// through the first test.
        /// </summary>
        public static bool IsBetween(double TestValue, double Value1, double Value2)
        {
            if (TestValue <= Value1 && TestValue >= Value2)
            {
                return true;
            }
            else if (TestValue >= Value1 && TestValue <= Value2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a power of ten whose exponent is a multiple of three, stepping toward zero. For
        /// 12345 the exponent is 4, which leaves remainder 1; 3 leaves 0, so the scale is 1000.
        /// Exponents from -3 to 3 give 1.
        /// </summary>
        public static double GetScaleValue(double MaxValue)
        {
            int SigDigMaxY = FindSigDigits(MaxValue);
            double TheScale = 1;
            if (SigDigMaxY > 3)
            {
                int remainder = 0;
                Math.DivRem(SigDigMaxY, 3, out remainder);
                while (remainder != 0)
                {
                    --SigDigMaxY;
                    Math.DivRem(SigDigMaxY, 3, out remainder);
                }
                TheScale = Math.Pow(10, SigDigMaxY);
            }
            else if (SigDigMaxY < -3)
            {
                int remainder = 0;
                // Math.DivRem keeps the dividend's sign, so -5 leaves -2; the loop raises -5 to -4
                // and then -3, and the method returns 0.001.
                Math.DivRem(SigDigMaxY, 3, out remainder);
                while (remainder != 0)
                {
                    ++SigDigMaxY;
                    Math.DivRem(SigDigMaxY, 3, out remainder);
                }
                TheScale = Math.Pow(10, SigDigMaxY);
            }
            return TheScale;
        }

        public static void Swap(ref double a, ref double b)
        {
            double temp = a;
            a = b;
            b = temp;
        }

        public static bool IsClose(double Number1, double Number2)
        {
            // The tolerance is 0.01% of the larger magnitude: 10000 and 10000.5 allow a gap of
            // 1.00005 and pass. Near zero the tolerance shrinks, so IsClose(0, 1e-12) is false
            // because the allowed gap is only 1e-16.
            return IsClose(Number1, Number2, Math.Max(Math.Abs(Number1 * 0.0001), Math.Abs(Number2 * 0.0001)));
        }

        public static bool IsClose(double Number1, double Number2, double Difference)
        {
            if ((Math.Abs(Number1 - Number2) <= Difference))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the number lies strictly between the bounds or within Difference of either
        /// bound; the first test assumes LowerBound is below UpperBound, so a reversed pair passes
        /// only through the Difference checks.
        /// </summary>
        public static bool IsClose(double NumToCheck, double LowerBound, double UpperBound, double Difference)
        {
            if (NumToCheck > LowerBound && NumToCheck < UpperBound)
            {
                return true;
            }
            if (IsClose(LowerBound, NumToCheck, Difference))
            {
                return true;
            }
            if (IsClose(UpperBound, NumToCheck, Difference))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any text int.TryParse accepts, such as "42", also parses to the same double, so it
        /// returns true; "4.0" or "3e2" fail the int parse and return false.
        /// </summary>
        public static bool IsInteger(String NumberString)
        {
            int val = 0;
            if (!int.TryParse(NumberString, out val))
            {
                return false;
            }
            else
            {
                if (val == double.Parse(NumberString))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a boxed double, or null when either argument is not numeric or the divisor is
        /// zero: SafeDivide("6", 3) gives 2.0.
        /// </summary>
        public static Object SafeDivide(object Dividend, object Divisor)
        {
            if (IsNumeric(Divisor) && IsNumeric(Dividend) && ObjectToDouble(Divisor) != 0)
            {
                return (ObjectToDouble(Dividend)/ObjectToDouble(Divisor));
            }
            return null;
        }

        /// <summary>
        /// Precision 1 makes this plain whole-number rounding; the double result is then cast to
        /// int.
        /// </summary>
        public static int Round(double Number, RoundingTypes RoundingType)
        {
            return (int) Round(Number, 1, RoundingType);
        }

        public static double Round(double Number, double Precision, RoundingTypes RoundingType)
        {
            // Example: 7.3 with precision 0.5 becomes 14.6, rounds to 15 under MidPointHalfEven,
            // and 15 * 0.5 returns 7.5.
            double tempround = Number/Precision;
            double tempresult;
            switch (RoundingType)
            {
                case RoundingTypes.MidPointHalfEven:
                    tempresult = Math.Round(tempround, MidpointRounding.ToEven);
                    break;
                case RoundingTypes.MidPointTowardsZero:
                    tempresult = RoundMidPointTowardsZero(tempround);
                    break;
                case RoundingTypes.MidPointAwayFromZero:
                    tempresult = Math.Round(tempround, MidpointRounding.AwayFromZero);
                    break;
                case RoundingTypes.AlwaysUp:
                    tempresult = Math.Ceiling(tempround);
                    break;
                case RoundingTypes.AlwaysDown:
                    tempresult = Math.Floor(tempround);
                    break;
                case RoundingTypes.AlwaysAwayFromZero:
                    tempresult = RoundAwayFromZero(tempround);
                    break;
                case RoundingTypes.AlwaysTowardsZero:
                    tempresult = RoundTowardZero(tempround);
                    break;
                // Reached only for an integer cast to RoundingTypes that names no member.
                default:
                    throw new ArgumentException("RoundingType unknown");
            }
            double result = tempresult*Precision;
            return result;
        }

        public static int Round(decimal Number, RoundingTypes RoundingType)
        {
            return (int) Round(Number, 1, RoundingType);
        }

        public static decimal Round(decimal Number, decimal Precision, RoundingTypes RoundingType)
        {
            // Decimal division by a zero Precision throws DivideByZeroException, whereas the
            // double version does not throw.
            decimal tempround = Number/Precision;
            decimal tempresult;
            switch (RoundingType)
            {
                case RoundingTypes.MidPointHalfEven:
                    tempresult = Math.Round(tempround, MidpointRounding.ToEven);
                    break;
                case RoundingTypes.MidPointTowardsZero:
                    tempresult = RoundMidPointTowardsZero(tempround);
                    break;
                case RoundingTypes.MidPointAwayFromZero:
                    tempresult = Math.Round(tempround, MidpointRounding.AwayFromZero);
                    break;
                case RoundingTypes.AlwaysUp:
                    tempresult = Math.Ceiling(tempround);
                    break;
                case RoundingTypes.AlwaysDown:
                    tempresult = Math.Floor(tempround);
                    break;
                case RoundingTypes.AlwaysAwayFromZero:
                    tempresult = RoundAwayFromZero(tempround);
                    break;
                case RoundingTypes.AlwaysTowardsZero:
                    tempresult = RoundTowardZero(tempround);
                    break;
                default:
                    throw new ArgumentException("RoundingType unknown");
            }
            decimal result = tempresult*Precision;
            return result;
        }


        /// <summary>
        /// Ceiling for positives and Floor otherwise moves every fraction outward: 1.1 gives 2 and
        /// -1.1 gives -2.
        /// </summary>
        private static decimal RoundAwayFromZero(decimal theNumber)
        {
            if (theNumber > 0)
            {
                return Math.Ceiling(theNumber);
            }
            else
            {
                return Math.Floor(theNumber);
            }
        }

        private static decimal RoundTowardZero(decimal theNumber)
        {
            return Math.Truncate(theNumber);
        }

        /// <summary>
        /// The test converts to double and checks whether the value is an exact multiple of 0.5,
        /// which covers halves and whole numbers alike; these are truncated, so 1.5 gives 1 and
        /// -1.5 gives -1. Any other value lies nearer to one integer, and Math.Round returns that
        /// one.
        /// </summary>
        private static decimal RoundMidPointTowardsZero(decimal theNumber)
        {
            if ((Math.IEEERemainder((double) theNumber, 0.5) == 0))
            {
                return Math.Truncate(theNumber);
            }
            else
            {
                return Math.Round(theNumber, MidpointRounding.AwayFromZero);
            }
        }

        private static double RoundAwayFromZero(double theNumber)
        {
            if (theNumber > 0)
            {
                return Math.Ceiling(theNumber);
            }
            else
            {
                return Math.Floor(theNumber);
            }
        }

        private static double RoundTowardZero(double theNumber)
        {
            return (Math.Truncate(theNumber));
        }

        private static double RoundMidPointTowardsZero(double theNumber)
        {
            if ((Math.IEEERemainder(theNumber, 0.5) == 0))
            {
                return Math.Truncate(theNumber);
            }
            else
            {
                return Math.Round(theNumber, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Writes a tab-separated table to the console, with one row per rounding type over sample
        /// values from -2 to 2, using the int Round overload.
        /// </summary>
        private static void RoundingTestNew()
        {
            double[] Numbers = new double[] {-2, -1.9, -1.5, -1.1, -1, -0.9, -0.5, -0.1, 0, 0.1, 0.5, 0.9, 1, 1.1, 1.5, 1.9, 2};
            Console.WriteLine();
            Console.Write("\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Numbers[i].ToString());
            }
            Console.WriteLine();
            Console.Write("AlwaysUp" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.AlwaysUp).ToString());
            }
            Console.WriteLine();
            Console.Write("AlwaysDown" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.AlwaysDown).ToString());
            }
            Console.WriteLine();
            Console.Write("MidPointHalfEven" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.MidPointHalfEven).ToString());
            }
            Console.WriteLine();
            Console.Write("MidPointAwayFromZero" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.MidPointAwayFromZero).ToString());
            }
            Console.WriteLine();
            Console.Write("MidPointTowardsZero" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.MidPointTowardsZero).ToString());
            }
            Console.WriteLine();
            Console.Write("AlwaysTowardsZero" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.AlwaysTowardsZero).ToString());
            }
            Console.WriteLine();
            Console.Write("AlwaysAwayFromZero" + "\t");
            for (int i = 0; i <= Numbers.Length - 1; i++)
            {
                Console.Write("\t{0}", Round(Numbers[i], RoundingTypes.AlwaysAwayFromZero).ToString());
            }
            Console.WriteLine();
        }

        public static double DegToRad(double Degrees)
        {
            // Scales by the fraction of a full turn: 90 degrees is a quarter of 2π, about 1.5708.
            return (Degrees/360.0)*Math.PI*2.0;
        }

        public static double RadToDeg(double Radians)
        {
            return (Radians/(Math.PI*2.0))*360.0;
        }

        public static double ArrayMedian(double[] Values)
        {
            // Sorting happens on a copy, so the caller's array keeps its order.
            Values = (double[])Values.Clone();
            Array.Sort<double>(Values);
            // {4,1,3,2} sorts to 1,2,3,4 and averages indexes 2 and 1 to give 2.5; {5,1,3} returns
            // index 1, which is 3. An empty array takes the even branch and throws.
            if (Values.Length%2 == 0)
            {
                return ((Values[Values.Length/2] + Values[Values.Length/2 - 1])/2);
            }
            else
            {
                return Values[(int) Math.Floor(Values.Length*0.5)];
            }
        }

        /// <summary>
        /// Population deviation: the squared gaps are divided by the count, not count - 1. {2,4}
        /// has mean 3 and squares 1 and 1, giving sqrt(2/2) = 1. Results below 0.000001 are
        /// returned as exactly 0.
        /// </summary>
        public static double ArrayStandardDeviation(double[] Values)
        {
            double ArrayMean = 0;
            double theSum = 0;
            double[] Differences = new double[Values.Length];
            int i = 0;
            ArrayMean = SSMath.ArrayMean(Values);
            theSum = 0;
            i = 0;
            while (i <= (Values.Length - 1))
            {
                Differences[i] = Math.Pow((Values[i] - ArrayMean), 2);
                theSum = theSum + Differences[i];
                i += 1;
            }
            double result = Math.Sqrt(theSum/Differences.Length);
            if (result < 0.000001)
            {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// Values is enumerated twice, once inside ListMean and once here, so the sequence must
        /// yield the same items on both passes. It divides by the count as ArrayStandardDeviation
        /// does, but with no near-zero cutoff.
        /// </summary>
        public static double ListStandardDeviation(System.Collections.Generic.IEnumerable<int> Values)
        {
            double ListMean = 0;
            double theSum = 0;
            int count = 0;
            ListMean = SSMath.ListMean(Values);
            foreach (int d in Values)
            {
                theSum = (theSum + (Math.Pow((d - ListMean), 2)));
                ++count;
            }
            return Math.Sqrt(theSum/count);
        }

        public static double ListMean(System.Collections.Generic.IEnumerable<int> Values)
        {
            int SampSize = 0;
            double ArMean = 0;
            double TheSum = 0;
            foreach (var d in Values)
            {
                TheSum += d;
                SampSize += 1;
            }
            // TheSum is a double, so an empty sequence gives 0/0 = NaN instead of throwing.
            ArMean = TheSum/SampSize;
            return ArMean;
        }

        public static double ListMean(IEnumerable<double> Values)
        {
            int SampSize = 0;
            double ArMaen = 0;
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;
            double total = 0;
            foreach (double d in Values)
            {
                double val = d;
                total += val;
                ++SampSize;
                if (val > maxValue)
                {
                    maxValue = val;
                }
                if (val < minValue)
                {
                    minValue = val;
                }
            }
            // When every item has the same value, that value is returned without summing and
            // dividing. An empty sequence leaves min above max, skips this return and ends in 0/0
            // = NaN.
            if (minValue == maxValue)
            {
                return minValue;
            }
            ArMaen = total/SampSize;
            return ArMaen;
        }

        public static double ArrayMean(double[] Values)
        {
            double ArMean = 0;
            double TheSum = 0;
            int counter = 0;
            counter = 0;
            while (counter <= Values.Length - 1)
            {
                TheSum += Values[counter];
                counter += 1;
            }
            // An empty array gives 0/0 = NaN.
            ArMean = TheSum/Values.Length;
            return ArMean;
        }

        /// <summary>
        /// Bilinear interpolation on a rectangle: first along X at Y1 and at Y2, then along Y
        /// between those two results. With corners (0,0)=0, (0,1)=10, (1,0)=20 and (1,1)=30, the
        /// point (0.5, 0.5) has bottom 10 and top 20, and the result is 15.
        /// </summary>
        public static double Interpolate3D(double X1, double Y1, double X2, double Y2, double XP, double YP,
            double X1Y1Val, double X1Y2Val, double X2Y1Val, double X2Y2Val)
        {
            double XInter = 0;
            double YTop = 0;
            double YBottom = 0;
            double YInter = 0;
            // A zero-width X range would divide by zero, so the X1 corner values are used directly
            // and XP is ignored.
            if (X1 == X2)
            {
                YBottom = X1Y1Val;
                YTop = X1Y2Val;
            }
            else
            {
                XInter = (XP - X1)/(X2 - X1);
                YBottom = X1Y1Val*(1 - XInter) + X2Y1Val*XInter;
                YTop = X1Y2Val*(1 - XInter) + X2Y2Val*XInter;
            }
            // Likewise, a zero-height Y range returns the bottom value without using YP.
            if (Y1 == Y2)
            {
                YInter = YBottom;
            }
            else
            {
                return YBottom*(1 - (YP - Y1)/(Y2 - Y1)) + YTop*((YP - Y1)/(Y2 - Y1));
            }
            return YInter;
        }
    }
}
