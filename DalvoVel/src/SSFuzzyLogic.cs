/*
 * Scores how alike two strings are using up to three edit-distance or alignment measures. It
 * averages the chosen scores and adjusts the result when one string contains the other. The list
 * overloads score a master string against every candidate through the two-string Match, sort the
 * MatchFitness results from highest probability down, and keep the first MaxMatches. Each measure
 * returns a fresh MatchFitness. The two-string Match reuses the first one as its running total, so
 * combining, substring adjustment and restoring the unlowered strings must stay in that order.
 */
using System;
using System.Collections.Generic;

namespace DalvoVel
{
    public class SSFuzzyLogic
    {
        /// <summary>
        /// Shared by all callers. AdjustProbabilityForSubstring averages it into every substring
        /// score, so raising it lifts all substring matches.
        /// </summary>
        private static double substringProbabilityModifier = 0.8;
        public static double SubstringProbabilityModifier
        {
            get { return substringProbabilityModifier; }
            set
            {
                // Accepts 0 and 1 themselves; only values outside that range throw.
                if (value < 0 || value > 1)
                    throw new Exception("Probability must be > 0 and < 1");
                substringProbabilityModifier = value;
            }
        }

        /// <summary>
        /// Bit values let measures be combined with |. For example, Damerau | Levenshtein is 5, and
        /// Match runs and averages each set bit.
        /// </summary>
        public enum Algorithm
        {
            Damerau = 1 << 0,
            Needleman = 1 << 1,
            Levenshtein = 1 << 2


        }
        /// <summary>
        /// One scored pair. The two flags record which string was found inside the other after any
        /// case folding.
        /// </summary>
        public class MatchFitness : IComparable
        {
            private double probability = 0;
            private string stringMaster = "";
            private string stringMatch = "";
            private bool masterIsSubstring = false;
            private bool matchIsSubstring = false;

            public double Probability
            {
                get { return probability; }
                set { probability = value; }
            }
            public string StringMaster
            {
                get { return stringMaster; }
                set { stringMaster = value; }
            }
            public string StringMatch
            {
                get { return stringMatch; }
                set { stringMatch = value; }
            }
            public bool MasterIsSubstring
            {
                get { return masterIsSubstring; }
                set { masterIsSubstring = value; }
            }
            public bool MatchIsSubstring
            {
                get { return matchIsSubstring; }
                set { matchIsSubstring = value; }
            }

            /// <summary>
            /// Compares the other object against this one, reversing the usual order so List.Sort
            /// puts the highest probability first. Anything that is not a MatchFitness throws.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is MatchFitness)
                    return ((MatchFitness)obj).Probability.CompareTo(this.Probability);
                else
                    throw new Exception("Not a MatchCollection Object.");
            }

        }

        public class MatchFitnessCollection : List<MatchFitness>
        {
            /// <summary>
            /// Reads the first entry, which is the best only when the list has been sorted as Match
            /// does. An empty collection gives 0.0.
            /// </summary>
            public double BestMatchProbability
            {
                get
                {
                    if (Count > 0)
                        return base[0].Probability;
                    else
                        return 0.0;
                }
            }
        }

        /// <summary>
        /// Spaces and common punctuation are removed from both sides before scoring, so "A-B" and
        /// "ab" compare equal when case is ignored. The results still carry the unstripped strings.
        /// </summary>
        public static MatchFitnessCollection Match(string StringMaster,
            IEnumerable<string> StringList,
            Algorithm UseAlgorithm,
            int MaxMatches,
            bool CaseSensitive,
            bool StripNonChars)
        {


            MatchFitnessCollection matches = new MatchFitnessCollection();
            MatchFitness tempMatch;
            string s1;
            string s2;
            char[] CharsToStrip = { ' ', ',', '_', '-', '.', '(', ')', '&', '+', ':', ';', '/', '\"', '\'' };
            if (StripNonChars)
                s1 = SSString.RemoveAnyChars(StringMaster, CharsToStrip);
            else
                s1 = StringMaster;
            foreach (string str in StringList)
            {
                if (StripNonChars)
                    s2 = SSString.RemoveAnyChars(str, CharsToStrip);
                else
                    s2 = str;


                tempMatch = Match(s1, s2, UseAlgorithm, CaseSensitive);
                // The two-string Match stores the stripped strings, so they are replaced with the
                // originals here.
                tempMatch.StringMaster = StringMaster;
                tempMatch.StringMatch = str;
                matches.Add(tempMatch);

            }

            // List.Sort is not stable, so candidates with equal probability may come back in any
            // order.
            matches.Sort();
            MatchFitnessCollection newMatchCollection = new MatchFitnessCollection();
            int i = 0;
            foreach (MatchFitness f in matches)
            {
                newMatchCollection.Add(f);
                i++;
                // The count is checked after adding, so a MaxMatches of 0 or less still returns
                // the top entry when the list is not empty.
                if (i >= MaxMatches) break;
            }
            return newMatchCollection;
        }
        /// <summary>
        /// Works like the stripping overload but scores the strings exactly as given. The
        /// two-string Match already restores the unlowered originals.
        /// </summary>
        public static MatchFitnessCollection Match(string StringMaster,
            IEnumerable<string> StringList,
            Algorithm UseAlgorithm,
            int MaxMatches,
            bool CaseSensitive)
        {


            MatchFitnessCollection matches = new MatchFitnessCollection();
            MatchFitness tempMatch;

            foreach (string str in StringList)
            {
                tempMatch = Match(StringMaster, str, UseAlgorithm, CaseSensitive);
                matches.Add(tempMatch);

            }

            matches.Sort();
            MatchFitnessCollection newMatchCollection = new MatchFitnessCollection();
            int i = 0;
            foreach (MatchFitness f in matches)
            {
                newMatchCollection.Add(f);
                i++;
                if (i >= MaxMatches) break;
            }
            return newMatchCollection;
        }

        /// <summary>
        /// Without CaseSensitive, both strings are lowered with the current culture. Measures
        /// always run in the order Damerau, Levenshtein, Needleman, and at least one flag must be
        /// set or it throws.
        /// </summary>
        public static MatchFitness Match(string String1,
            string String2,
            Algorithm UseAlgorithm,
            bool CaseSensitive)
        {

            List<MatchFitness> UseResults = new List<MatchFitness>();
            MatchFitness FinalResult;
            string s1, s2;
            if (CaseSensitive == false)
            {
                s1 = String1.ToLower();
                s2 = String2.ToLower();
            }
            else
            {
                s1 = String1;
                s2 = String2;
            }

            if ((UseAlgorithm & Algorithm.Damerau) == Algorithm.Damerau)
                UseResults.Add(Damerau(s1, s2));
            if ((UseAlgorithm & Algorithm.Levenshtein) == Algorithm.Levenshtein)
                UseResults.Add(Levenshtein(s1, s2));
            if ((UseAlgorithm & Algorithm.Needleman) == Algorithm.Needleman)
                UseResults.Add(Needleman(s1, s2));

            if (UseResults.Count == 0)
                throw new Exception("No Algorithm selected");

            // The first result doubles as the accumulator, so its Probability is overwritten.
            // Example: Damerau 0.8 and Levenshtein 0.6 give (0.8 + 0.6) / 2 = 0.7.
            FinalResult = UseResults[0];
            for (int i = 1; i < UseResults.Count; i++)
            {
                FinalResult.Probability += UseResults[i].Probability;

            }
            FinalResult.Probability = FinalResult.Probability / UseResults.Count;
            // Containment is checked both ways. Equal strings set both flags, but the adjustment
            // returns early on equal lengths. An empty string is contained in any other, so its
            // score drops to 0 through the short-length rule.
            if (s1.Contains(s2))
            {
                FinalResult.MatchIsSubstring = true;
                AdjustProbabilityForSubstring(ref FinalResult);
            }
            if (s2.Contains(s1))
            {
                FinalResult.MasterIsSubstring = true;
                AdjustProbabilityForSubstring(ref FinalResult);
            }

            // This is done last because the adjustment measures the lowered strings that the
            // measures stored.
            FinalResult.StringMaster = String1;
            FinalResult.StringMatch = String2;
            return FinalResult;

        }

        /// <summary>
        /// Scores how well the shorter string sits inside the longer one. The length ratio is
        /// averaged with a position term that falls from 1 at the start to 0.5 at the end, then
        /// with SubstringProbabilityModifier, then with the prior score. Example with modifier 0.8:
        /// "apple" in "pineapple" gives 5/9 = 0.556; index 4 of 4 gives 0.5; their average is
        /// 0.528; averaging with 0.8 gives 0.664, which is then averaged with the prior score.
        /// </summary>
        private static void AdjustProbabilityForSubstring(ref MatchFitness OriginalMatch)
        {
            int lengthMaster = OriginalMatch.StringMaster.Length;
            int lengthMatch = OriginalMatch.StringMatch.Length;
            string s1;
            string s2;
            if (lengthMaster > lengthMatch)
            {
                s1 = OriginalMatch.StringMaster;
                s2 = OriginalMatch.StringMatch;
            }
            else
            {
                s1 = OriginalMatch.StringMatch;
                s2 = OriginalMatch.StringMaster;
            }

            if (lengthMaster == lengthMatch)
                return;
            // If either string is shorter than 4 characters, as with "cat" inside "cats", the
            // score is zeroed instead of adjusted.
            if ((lengthMaster < 4) | (lengthMatch < 4))
            {
                OriginalMatch.Probability = 0;
                return;
            }

            float minLength = SSMath.Min(lengthMaster, lengthMatch);
            double substringFitness = (minLength) / (SSMath.Max(lengthMaster, lengthMatch));

            // The lengths differ by this point, so the divisor s1.Length - s2.Length is at least
            // 1.
            int indexOfSubstring = s1.IndexOf(s2);
            if (indexOfSubstring < 0)
            {
                OriginalMatch.Probability = 0;
                return;
            }
            substringFitness = Probability.Average(substringFitness,
                    1 - (indexOfSubstring / (double)(s1.Length - s2.Length)) * 0.5);

            substringFitness = Probability.Average(substringFitness, SubstringProbabilityModifier);
            OriginalMatch.Probability = Probability.Average(substringFitness, OriginalMatch.Probability);

        }

        /// <summary>
        /// Edit distance that also counts swapping two adjacent characters as one edit, scored as
        /// (MaxValue - distance) / MaxValue. The +2 keeps even a full mismatch above zero. Example:
        /// "abc" and "acb" have distance 1 and MaxValue 5, giving 0.8; Levenshtein gives distance 2
        /// and 0.6.
        /// </summary>
        public static MatchFitness Damerau(string String1, string String2)
        {
            int[,] dTable = new int[String1.Length + 1, String2.Length + 1];
            int i, j;
            double MaxValue = (double)(SSMath.Max(String1.Length, String2.Length) + 2);

            // The first column and row hold the cost of building a prefix from nothing: i
            // deletions or j insertions.
            for (i = 0; i <= String1.Length; i++) dTable[i, 0] = i;
            for (j = 0; j <= String2.Length; j++) dTable[0, j] = j;
            for (i = 1; i <= String1.Length; i++)
                for (j = 1; j <= String2.Length; j++)
                {
                    // Equal characters carry the diagonal cost forward unchanged.
                    if (String1.Substring(i - 1, 1) == String2.Substring(j - 1, 1))
                        dTable[i, j] = dTable[i - 1, j - 1];
                    else if (i > 1 && j > 1
                        && String1.Substring(i - 2, 1) == String2.Substring(j - 1, 1)
                        && String1.Substring(i - 1, 1) == String2.Substring(j - 2, 1))
                        dTable[i, j] = 1 + (int)SSMath.Min(dTable[i - 2, j - 2]
                                , new float[]{dTable[i, j - 1]
                                , dTable[i - 1, j]});
                    else
                        dTable[i, j] = 1 + (int)SSMath.Min(dTable[i - 1, j - 1]
                                , new float[]{dTable[i, j - 1]
                                , dTable[i - 1, j]});
                }

            MatchFitness OutputMF  = new MatchFitness();
            double OutputProbability = ((MaxValue - dTable[String1.Length, String2.Length]) / MaxValue);
            OutputMF.StringMaster = String1;
            OutputMF.StringMatch = String2;
            OutputMF.Probability = OutputProbability;
            return OutputMF;
        }

        /// <summary>
        /// Plain edit distance where insertion, deletion and substitution each cost 1, scored as in
        /// Damerau. Two empty strings give 2/2 = 1.
        /// </summary>
        public static MatchFitness Levenshtein(string String1, string String2)
        {
            int[,] dTable = new int[String1.Length + 1, String2.Length + 1];
            int i, j;
            double MaxValue = (double)(SSMath.Max(String1.Length, String2.Length) + 2);

            for (i = 0; i <= String1.Length; i++) dTable[i, 0] = i;
            for (j = 0; j <= String2.Length; j++) dTable[0, j] = j;
            for (i = 1; i <= String1.Length; i++)
                for (j = 1; j <= String2.Length; j++)
                {
                    if (String1.Substring(i - 1, 1) == String2.Substring(j - 1, 1))
                        dTable[i, j] = dTable[i - 1, j - 1];
                    else
                        dTable[i, j] = 1 + (int)SSMath.Min(dTable[i - 1, j - 1]
                                , new float[]{dTable[i, j - 1]
                                , dTable[i - 1, j]});

                }

            MatchFitness OutputMF = new MatchFitness();
            double OutputProbability = (MaxValue - dTable[String1.Length, String2.Length]) / MaxValue;
            OutputMF.StringMaster = String1;
            OutputMF.StringMatch = String2;
            OutputMF.Probability = OutputProbability;
            return OutputMF;
             
            
        }

        /// <summary>
        /// Each cell takes the highest count among earlier cells in column j-1 and row i-1, then
        /// adds 1 when the characters at i and j match. The last cell is divided by the longer
        /// length, so "abc" against "abc" gives 3/3 = 1.
        /// </summary>
        public static MatchFitness Needleman(string String1, string String2)
        {

            int[,] table = new int[String1.Length + 1, String2.Length + 1];
            for (int i = 1; i <= String1.Length; i++)
                for (int j = 1; j <= String2.Length; j++)
                {
                    int temp = 0;
                    for (int k = 1; k <= i - 1; k++)
                    {
                        if (table[k, j - 1] > temp)
                            temp = table[k, j - 1];
                    }
                    for (int k = 1; k <= j - 1; k++)
                    {
                        if (table[i - 1, k] > temp)
                            temp = table[i - 1, k];
                    }
                    if (String1.Substring(i - 1, 1) ==
                        String2.Substring(j - 1,1))
                        temp++;
                    table[i, j] = temp;
                }
            MatchFitness OutputMF = new MatchFitness();
            
            // There is no +2 here, unlike the edit-distance measures, so strings with no matching
            // characters score 0.
            double MaxValue = (double)
                (SSMath.Max(String1.Length, String2.Length));
            double OutputProbability = MaxValue == 0 ? 1.0 : ((table[String1.Length, String2.Length])/ MaxValue);
            OutputMF.StringMaster = String1;
            OutputMF.StringMatch = String2;
            OutputMF.Probability = OutputProbability;
            return OutputMF;
        }
    }
}
