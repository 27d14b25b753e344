/*
 * Picks sets of clearly distinct colors for chart series, rounds axis ranges to tidy steps, and
 * interpolates between samples. Random lists draw RGB colors and reject any that are too close to
 * black, white or an earlier pick. A public wrapper redraws the whole list when some picks needed
 * a long search. Static lists build an even RGB grid, then reorder it so each next color sits far
 * from those already chosen. Every color comparison goes through GetColorDiff, and the rounding
 * and interpolation methods share no state with the color code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DalvoVel {
	public class SSGraphing {
		public static List<Color> GetRandomColorList(int NumColors) {

			List<Color> CloseColors;
			return GetRandomColorList(NumColors, out CloseColors);
		}

		/// <summary>
		/// Returns a list of colors that are 'far' away from each other, so you can
		/// say graph series colors etc.
		/// </summary>
		/// <param name="NumColors"></param>
		/// <returns></returns>
		public static List<Color> GetRandomColorList(int NumColors, out List<Color> CloseColors) {
			// Counts calls of the private generator. The loop ends once a list needs no long
			// search, or after 21 calls, and keeps the last list either way, so a large count can
			// still return close colors.
			int Escape = 0;

			List<Color> ColorList;

			int EscapeCount;
			do {

				// CloseColors is overwritten on each pass, so it always describes the list that is
				// returned.
				ColorList = GetRandomColorList(NumColors, out CloseColors, out EscapeCount);
				Escape += 1;
			} while (EscapeCount > 0 && Escape <= 20);

			return ColorList;
		}

		private static List<Color> GetRandomColorList(int NumColors, out List<Color> CloseColors, out int EscapeHatchUsed) {
			List<Color> Colors = new List<Color>();
			Color TempColor;
			// A seed from a new Guid gives each call its own sequence, so quick retries do not
			// repeat the same draws.
			Random r = new Random(Guid.NewGuid().GetHashCode());

			EscapeHatchUsed = 0;

			int i;
			// The allowed closeness shrinks as more colors are asked for: 8 colors give 500 /
			// sqrt(16) + 6 = 131, and 50 colors give 500 / 10 + 6 = 56.
			int CloseValue = (int)(500 / Math.Pow(NumColors * 2, .5) + 6);

			int CurrentFind = 0;
			int CurrentCloseDifference = int.MaxValue;

			CloseColors = new List<Color>();

			for (i = 0; i < NumColors; i++) {
				CurrentFind = 0;
				bool FoundGood = false;
				// Draws up to 200 candidates. If none passes, the last draw is kept anyway, so
				// each pass adds exactly one color.
				do {
					CurrentFind += 1;
					FoundGood = true;
					TempColor = Color.FromArgb(r.Next(255), r.Next(255), r.Next(255));
					// Rejects any draw within 20 of white or black.
					if (GetColorDiff(TempColor, Color.White) < 20 | GetColorDiff(TempColor, Color.Black) < 20) {
						FoundGood = false;
					}

					foreach (Color T in Colors) {
						if (GetColorDiff(T, TempColor) < CloseValue) {
							FoundGood = false;
						}
					}
				} while (!FoundGood == true & CurrentFind < 200);

				// Tracks the single closest pair across the whole list. CurrentCloseDifference
				// only falls, and each new minimum replaces CloseColors with that pair; with one
				// color there is no pair and the list stays empty.
				foreach (Color T in Colors) {
					if (GetColorDiff(T, TempColor) < CurrentCloseDifference) {
						CloseColors = new List<Color>();
						CloseColors.Add(T);
						CloseColors.Add(TempColor);
						CurrentCloseDifference = GetColorDiff(T, TempColor);
					}
				}

				// A color counts once its search reached 100 draws, although the search allows
				// 200; a nonzero count makes the public wrapper redraw.
				if (CurrentFind >= 100) {
					EscapeHatchUsed += 1;
				}

				Colors.Add(TempColor);
			}

			return Colors;
		}

		public static List<Color> GetStaticColorListSimple(int NumColors) {
			List<Color> CandidateColors = new List<Color>();

			int i1;
			int i2;
			int i3;

			// Picks a power-of-two step so the grid has at least NumColors colors. For 6 colors,
			// cbrt(8) = 2, so (2 - 1) * 2 = 2, log2 is 1 and the step is 2^8 = 256, giving levels
			// 0 and 255: 8 - 2 = 6 colors. For 25 colors the step is 128, giving levels 0, 128 and
			// 255: 27 - 2 = 25 colors.
			int ColorStep = (int)Math.Pow(2, 9 - Math.Ceiling(Math.Log((Math.Pow(NumColors + 2, (1.0 / 3.0)) - 1) * 2, 2)));
			// Small counts push the exponent up, for example 1 color gives 512, so the step is
			// capped at one jump from 0 to the top.
			if (ColorStep > 256) {
				ColorStep = 256;
			}
			if (ColorStep < 2) {
				ColorStep = 2;
			}

			for (i1 = 0; i1 <= 256; i1 += ColorStep) {
				// Each step lands exactly on 256, which becomes 255 to stay a valid channel; the
				// next increment passes 256 and ends the loop.
				if (i1 == 256) { i1 = 255; }
				for (i2 = 0; i2 <= 256; i2 += ColorStep) {
					if (i2 == 256) { i2 = 255; }
					for (i3 = 0; i3 <= 256; i3 += ColorStep) {
						if (i3 == 256) { i3 = 255; }

						// Black and white are left out, so the list holds levels cubed minus 2
						// colors, with blue changing fastest.
						if ((i1 + i2 + i3) != 0 && (i1 + i2 + i3) != (255 + 255 + 255)) {
							CandidateColors.Add(Color.FromArgb(i1, i2, i3));
						}
					}
				}
			}
			return CandidateColors;
		}

		public static List<Color> GetStaticColorList(int NumColors) {
			List<Color> CandidateColors = new List<Color>();

			CandidateColors = GetStaticColorListSimple(NumColors);

			int i1;
			int i2;
			

			List<Color> FinalColors = new List<Color>();
			// Red always comes first. The grid always has levels 0 and 255, so Remove takes red
			// out of the candidates.
			Color FoundColor = Color.FromArgb(255, 0, 0);
			FinalColors.Add(FoundColor);
			CandidateColors.Remove(FoundColor);

			do {

				int highScore = 0;				

				for (i2 = CandidateColors.Count - 1; i2 >= 0; i2--) {					
					int TestScore = 0;
					for (i1 = 0; i1 < FinalColors.Count; i1++) {
						// Each chosen color's distance is weighted by its place in FinalColors, so
						// the most recent picks count most and the next color moves away from
						// them.
						TestScore += GetColorDiff(FinalColors[i1], CandidateColors[i2]) * (i1 + 1);
					}
					// Strict comparison keeps the first best score found; because the scan runs
					// from the end, ties go to the highest index.
					if (TestScore > highScore) {
						highScore = TestScore;
						FoundColor = CandidateColors[i2];
					}
				}

				FinalColors.Add(FoundColor);
				CandidateColors.Remove(FoundColor);

			} while (CandidateColors.Count > 0);

			// Every grid color is returned, reordered, so the list can be longer than NumColors.
			return FinalColors;
			
		}
		

		public static int GetColorDiff(Color Color1, Color Color2) {
			// Straight-line distance in RGB, truncated to int. Black to white gives 441, and pure
			// red to black gives 255.
			return (int)Math.Sqrt(
				Math.Pow(Color1.R - Color2.R, 2)
				+ Math.Pow(Color1.G - Color2.G, 2)
				+ Math.Pow(Color1.B - Color2.B, 2));
		}

		/// <summary>
		/// Uses the same search as the private generator but with a fixed MinDifference and 100
		/// draws. MaxReached counts colors whose search reached 100 draws.
		/// </summary>
		public static List<Color> ColorListTest1(int NumColors, int MinDifference, out int MaxReached) {
			List<Color> Colors = new List<Color>();
			Color TempColor;
			Random r = new Random();

			int i;
			MaxReached = 0;
			int CurrentFind = 0;

			for (i = 0; i < NumColors; i++) {
				CurrentFind = 0;
				bool FoundGood = false;
				do {
					CurrentFind += 1;
					FoundGood = true;
					TempColor = Color.FromArgb(r.Next(255), r.Next(255), r.Next(255));
					if (GetColorDiff(TempColor, Color.White) < 20 | GetColorDiff(TempColor, Color.Black) < 20) {
						FoundGood = false;
					}

					foreach (Color T in Colors) {
						if (GetColorDiff(T, TempColor) < MinDifference) {
							FoundGood = false;
						}
					}
				} while (!FoundGood == true & CurrentFind < 100);

				if (CurrentFind >= 100) {
					MaxReached += 1;
				}

				Colors.Add(TempColor);
			}

			return Colors;
		}

		/// <summary>
		/// For each count from 2 to 200, raises MinDifference from 10 until a run needs a full
		/// search. Nothing is returned or stored.
		/// </summary>
		public static void ColorListTest3() {
			for (int i = 2; i <= 200; i += 1) {
				int MinDifference = 10;
				int MaxReach;
				bool Done = false;

				do {
					ColorListTest1(i, MinDifference, out MaxReach);
					if (MaxReach == 0) {
						MinDifference += 1;
					}
					else {
						Done = true;
					}
				} while (!Done);
			}
		}

		/// <summary>
		/// Uses an algorithm to find a rounded min, max and tick location based on user input
		/// </summary>
		/// <param name="MinNumber">Prefered minimum</param>
		/// <param name="MaxNumber">Prefered maximum</param>
		/// <param name="MaxSteps">Maximum steps to occur between MinNumber and MaxNumber</param>
		/// <param name="ReturnedMinNumber">New return minimum value rounded off</param>
		/// <param name="ReturnedMaxNumber">New maximum value rounded off</param>
		/// <param name="ReturnedStep">Step value between Returned Min and Max number based on rounding off</param>
		/// <remarks></remarks>
		public static void FindRoundedValues(double MinNumber, double MaxNumber, int MaxSteps, out double ReturnedMinNumber, out double ReturnedMaxNumber, out double ReturnedStep) {
			FindRoundedValues(MinNumber, MaxNumber, MaxSteps, out ReturnedMinNumber, out ReturnedMaxNumber, out ReturnedStep, false);
		}

		/// <summary>
		/// Uses an algorithm to find a rounded min, max and tick location based on user input
		/// </summary>
		/// <param name="MinNumber">Prefered minimum</param>
		/// <param name="MaxNumber">Prefered maximum</param>
		/// <param name="MaxSteps">Maximum steps to occur between MinNumber and MaxNumber</param>
		/// <param name="ReturnedMinNumber">New return minimum value rounded off</param>
		/// <param name="ReturnedMaxNumber">New maximum value rounded off</param>
		/// <param name="ReturnedStep">Step value between Returned Min and Max number based on rounding off</param>
		/// <param name="ForcePower10">Forces a power of 10 step size as step size</param>
		public static void FindRoundedValues(double MinNumber, double MaxNumber, int MaxSteps, out double ReturnedMinNumber, out double ReturnedMaxNumber, out double ReturnedStep, bool ForcePower10) {
			// An empty or reversed range, or fewer than one step, collapses to MaxNumber with a
			// zero step.
			if (MaxNumber <= MinNumber || MaxSteps < 1) {
				ReturnedMinNumber = MaxNumber;
				ReturnedMaxNumber = MaxNumber;
				ReturnedStep = 0;
				return;
			}

			double NumberIntervals = MaxNumber - MinNumber;
			double BaseStepSize;
			int SigDigits;


			double tempStep = Math.Abs(NumberIntervals / MaxSteps);
			SigDigits = SSMath.FindSigDigits(tempStep);

			// Scales the raw step by the power of ten from SSMath.FindSigDigits. The snapping
			// below only changes values from 1 up to, but not including, 10.
			BaseStepSize = tempStep / Math.Pow(10, SigDigits);

			// A forced 10 matches none of the ranges below, so it stays 10.
			if (ForcePower10 == true) {
				BaseStepSize = 10;
			}
			// Rounds the scaled step up to 2, 2.5, 5 or 10. For example, 3.2 becomes 5, and
			// exactly 1 becomes 2.
			if (BaseStepSize >= 1 && BaseStepSize <= 2) {
				BaseStepSize = 2;
			}
			else if (BaseStepSize > 2 && BaseStepSize <= 2.5) {
				BaseStepSize = 2.5;
			}
			else if (BaseStepSize > 2.5 && BaseStepSize <= 5) {
				BaseStepSize = 5;
			}
			else if (BaseStepSize > 5 && BaseStepSize < 10) {
				BaseStepSize = 10;
			}

			tempStep = BaseStepSize * Math.Pow(10, SigDigits);

			// Bounds already on a step multiple stay, and others move outward. With a step of 5, a
			// minimum of 3 becomes 0, a maximum of 23 becomes 25, and 10 stays 10.
			if (Math.IEEERemainder(MinNumber, tempStep) == 0) {
				ReturnedMinNumber = MinNumber;
			}
			else {
				ReturnedMinNumber = Math.Floor(MinNumber / tempStep) * tempStep;
			}

			if (Math.IEEERemainder(MaxNumber, tempStep) == 0) {
				ReturnedMaxNumber = MaxNumber;
			}
			else {
				ReturnedMaxNumber = Math.Ceiling(MaxNumber / tempStep) * tempStep;
			}

			ReturnedStep = tempStep;



		}


		public static float SimpleInterpolate(PointF Point1, PointF Point2, float XCoord) {
			return (float)SimpleInterpolate(Point1.X, Point1.Y, Point2.X, Point2.Y, XCoord);
		}

		public static double SimpleInterpolate(double X1, double Y1, double X2, double Y2, double XCoord) {
			// A vertical pair returns Y1 before the range check, so any XCoord is accepted.
			if (X1 == X2) {
				return Y1;
			}
			if ((XCoord < X1 && XCoord < X2) || (XCoord > X1 && XCoord > X2)) {
				throw new ArgumentException("X Coordinate needs to be between values");
			}

			// Linear blend. For (0,0), (10,20) and XCoord 5: (5 - 10) / (0 - 10) = 0.5, then 0.5 *
			// (0 - 20) + 20 = 10.
			return ((XCoord - X2) / (X1 - X2)) * (Y1 - Y2) + Y2;
		}

		public static double SplineInterpolate(double[] wavetable, double Location) {
			// The cast truncates toward zero, so a negative or too-large Location throws when
			// wavetable[index] is read.
			int index = (int)Location;
			double fract = Location - index;
			// The upper bound is the last valid index, not the length.
			int wavetablesize = wavetable.GetUpperBound(0);
			double M;

			double ym1;
			// Neighbors from index - 2 to index + 3 that fall outside the table are replaced by
			// the sample at index.
			if ((index - 2) < 0)
				ym1 = wavetable[index];
			else
				ym1 = wavetable[index - 2];

			double y;
			if ((index - 1) < 0)
				y = wavetable[index];
			else
				y = wavetable[index - 1];

			double y0 = wavetable[index];

			double y1;
			if ((index + 1) > wavetablesize)
				y1 = wavetable[index];
			else
				y1 = wavetable[index + 1];

			double y2;
			if ((index + 2) > wavetablesize)
				y2 = wavetable[index];
			else
				y2 = wavetable[index + 2];

			double y3;
			if ((index + 3) > wavetablesize)
				y3 = wavetable[index];
			else
				y3 = wavetable[index + 3];

			// The polynomial in fract is built up by nesting, one power per line.
			M = (y1 - y0) * 50 + (y - y2) * 25 + (y3 - ym1) * 5;
			M = y0 * 126 - y1 * 124 + y2 * 61 - y * 64 - y3 * 12 + ym1 * 13 + fract * M;
			M = y1 * 66 - y0 * 70 - y2 * 33 + y * 39 + y3 * 7 - ym1 * 9 + fract * M;
			M = (y1 + y) * 16 - ym1 - y0 * 30 - y2 + fract * M;
			M = (y1 - y) * 16 + (ym1 - y2) * 2 + fract * M;
			// With fract 0 the result is exactly y0, so the curve passes through every sample.
			M = y0 + 0.04166666666 * fract * M;
			return M;
		}
	}
}
