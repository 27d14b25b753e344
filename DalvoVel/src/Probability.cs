/*
 * Averages scores and maps a probability to a colour running from red through yellow to green.
 */
using System;
using System.Drawing;

namespace DalvoVel
{
    public static class Probability
    {
        /// <summary>
        /// Needs at least one value; an empty list throws IndexOutOfRangeException.
        /// </summary>
        public static double Average(params double[] ToAverage)
        {
            double total = ToAverage[0];  
            for (int i = 1; i < ToAverage.GetLength(0); i++)
            {
                total += ToAverage[i];
            }
            total /= ToAverage.GetLength(0);
            return total;
        }
        /// <param name="Probability">Double between 0 and 1</param>
        public static Color GetColorFromProbability(double Probability, Color OriginalColor, bool UseOriginalColor)
        {
            Color newColor;

            if ((Probability > 0.99) && (UseOriginalColor != false))
            {
                newColor = OriginalColor;
            }
            else if (Probability < 0.50)
            {
                // Red stays 255 while green rises, so 0.25 gives (255, 127, 0).
                int multiplier = (int)(Probability * 255 * 2);
                newColor = Color.FromArgb(255, multiplier, 0);
            }
            else
            {
                // Green stays 255 while red falls, so 0.5 gives yellow and 0.75 gives (127, 255,
                // 0).
                int multiplier = (int)((1 - Probability) * 255 * 2);
                newColor = Color.FromArgb(multiplier, 255, 0);

            }

            return newColor;
             

        }
    }
}
