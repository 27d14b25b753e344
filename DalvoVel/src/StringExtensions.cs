/*
 * Provides string helpers: trimming characters from either end, changing the case of word starts,
 * whole-word regex searches, token splitting, joining with separators, removing characters,
 * splitting paths and extensions, and wrapping text into lines. The extension methods in
 * StringExtensions either do the work directly or pass straight through to the matching SSString
 * static methods, so both entry points give the same result. Every method is stateless and builds
 * a new string or list; several build a fresh Regex on each call.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DalvoVel
{

    public static class StringExtensions
    {
        /// <summary>
        /// Drops the last NumCharsToRemove characters; when the count exceeds the length the input
        /// comes back unchanged, and when it equals the length the result is empty, e.g. "abcdef",2
        /// gives "abcd" and "ab",3 gives "ab".
        /// </summary>
        public static string RemoveLastChars(this string str, int NumCharsToRemove)
        {
            if (str.Length < NumCharsToRemove)
            {
                return str;
            }
            else
            {
                return str.Substring(0, str.Length - NumCharsToRemove);
            }
        }

        /// <summary>
        /// Same length guard as RemoveLastChars, but keeps the tail: "abcdef",2 gives "cdef".
        /// </summary>
        public static string RemoveFirstChars(this string str, int NumCharsToRemove)
        {
            if (str.Length < NumCharsToRemove)
            {
                return str;
            }
            else
            {
                return str.Substring(NumCharsToRemove);
            }
        }

        public static string UpperFirstLetter(this string str)
        {
            return SSString.UpperFirstLetter(str);
        }

        public static string WrapString(this string InputString, int MaxChars, bool ForceWordSplit)
        {
            return SSString.WrapString(InputString, MaxChars, ForceWordSplit);
        }

    }

    public static class SSString
    {
        /// <summary>
        /// One hit from FindAllIndexes: the text searched, the pattern searched for, the text
        /// actually matched (its case may differ) and its start index and length in OriginalString.
        /// </summary>
        public class SingleMatch
        {
            public string OriginalString;
            public string MatchString;
            public string MatchedString;
            public int Position;
            public int Length;
        }

        public static string Format(double Number, string FormatString)
        {
            return (Number.ToString(FormatString));
        }


        /// <summary>
        /// The pattern picks each non-whitespace character that starts the string or follows a
        /// whitespace character, and only those characters are uppercased, so "hello  big world"
        /// becomes "Hello  Big World" and all other letters keep their case.
        /// </summary>
        public static string UpperFirstLetter(string TextString)
        {
            Regex RegExObject = new Regex(@"(?<=^|\s)\S");
            MatchCollection RegExMatches = RegExObject.Matches(TextString);
            char[] CharArray = TextString.ToCharArray();

            foreach (Match FoundMatch in RegExMatches)
            {
                CharArray[FoundMatch.Index] = Char.ToUpper(CharArray[FoundMatch.Index]);

            }
            return (new string(CharArray));
        }

        public static List<SingleMatch> FindAllIndexes(string OriginalString, string MatchString)
        {
            List<SingleMatch> MatchList = new List<SingleMatch>();
            SingleMatch FoundMatch;

            // MatchString goes into the pattern as written, so it is read as a regular expression.
            // The lookarounds require the hit to be bounded on both sides by whitespace, a period,
            // a comma or the string edge, matched case-insensitively; since they consume nothing,
            // the separator between adjacent words can serve both, e.g. "cat" in "Cat, cat.dog"
            // gives positions 0 and 5.
            Regex RegMatch = new Regex(@"(?<=\s|^|\.|,)(" + MatchString + @")(?=\s|$|\.|,)", RegexOptions.IgnoreCase);
            MatchCollection MatchResult = RegMatch.Matches(OriginalString);

            foreach (Match M in MatchResult)
            {
                FoundMatch = new SingleMatch();
                FoundMatch.MatchedString = M.Groups[1].Value;
                FoundMatch.Position = M.Groups[1].Index;
                FoundMatch.Length = M.Groups[1].Length;
                FoundMatch.OriginalString = OriginalString;
                FoundMatch.MatchString = MatchString;
                MatchList.Add(FoundMatch);
            }

            return MatchList;

        }


        public static List<string> SplitOnAllWhiteSpace(string OriginalString)
        {
            List<string> StringList = new List<string>();

            // Each match skips one or more separators and captures the following run of
            // characters. The character class excludes whitespace, '.', ',' and also the literal
            // '|', so "a b,c" yields "a", "b", "c".
            Regex RegMatch = new Regex(@"(?:^|\s|\.|,)+([^\s|\.|,]+)");
            MatchCollection MatchResult = RegMatch.Matches(OriginalString);

            foreach (Match M in MatchResult)
            {
                StringList.Add(M.Groups[1].Value);
            }

            return StringList;

        }

        public static string CombineStrings(string Separator, params string[] StringToJoin)
        {
            string OutString = "";

            if (StringToJoin.GetLength(0) > 0)
            {
                OutString = StringToJoin[0];
                for (int i = 1; i < StringToJoin.GetLength(0); i++)
                {


                    OutString = OutString + Separator + StringToJoin[i];
                }
            }

            // After joining, doubled separators are collapsed until none remain, which removes the
            // gaps left by empty elements: ",", "a", "", "b" gives "a,,b" then "a,b". Doubled
            // separators already inside an element are collapsed too. The empty-separator check
            // matters because Contains("") is always true and the loop would never end.
            while (!string.IsNullOrEmpty(Separator) && OutString.Contains(Separator + Separator))
            {
                OutString = OutString.Replace(Separator + Separator, Separator);
            }

            return OutString;

        }

        public static string RemoveAnyChars(string SourceString, char[] ReplaceChars)
        {
            StringBuilder SBuilder = new StringBuilder(SourceString);


            // Walks backwards so that removing the character at i only shifts characters already
            // checked, keeping i a valid index into the shrinking builder.
            for (int i = SourceString.Length - 1; i >= 0; i--)
            {
                for (int k = 0; k < ReplaceChars.GetLength(0); k++)
                {
                    if (SBuilder[i] == ReplaceChars[k])
                    {
                        SBuilder.Remove(i, 1);
                        break;
                    }
                }
            }
            return SBuilder.ToString();
        }



        public static bool SplitPathFileName(string PathAndFileName, out string PathName, out string FileName)
        {
            bool SuccessFlag;

            string DriveName, RelativePathName;
            SuccessFlag = SplitPathFileName(PathAndFileName, out DriveName, out RelativePathName, out FileName);
            // Joins drive and directory parts back together, e.g. "C:\a\b.txt" gives PathName
            // "C:\a\" and FileName "b.txt".
            PathName = DriveName + RelativePathName;

            return (SuccessFlag);

        }


        /// <summary>
        /// Accepts either '\' or '/' as separator but always writes '\' into the output parts. The
        /// text after the last separator is the file name, so a trailing separator gives an empty
        /// FileName. Returns false only for null or empty input.
        /// </summary>
        public static bool SplitPathFileName(string PathAndFileName, out string DriveName, out string RelativePathName, out string FileName)
        {
            if (PathAndFileName == null || PathAndFileName == "")
            {
                DriveName = "";
                RelativePathName = "";
                FileName = "";
                return false;
            }

            char[] PathSeperator = new char[2] { '\\', '/' };

            string[] Portions = PathAndFileName.Split(PathSeperator);

            if (Portions.Length == 0)
            {
                DriveName = "";
                RelativePathName = "";
                FileName = "";
                return false;
            }

            if (Portions.Length == 1)
            {
                DriveName = "";
                RelativePathName = "";
                FileName = Portions[0];
                return true;
            }

            if (Portions.Length == 2)
            {
                // A single leading separator, as in "\file.txt", gives just the file name with no
                // drive or directory.
                if (Portions[0] == "")
                {
                    DriveName = "";
                    RelativePathName = "";
                    FileName = Portions[1];
                    return true;
                }

                if (Portions[0].Contains(":"))
                {
                    DriveName = Portions[0] + "\\";
                    RelativePathName = "";
                    FileName = Portions[1];
                    return true;
                }

                DriveName = "";
                RelativePathName = Portions[0] + "\\";
                FileName = Portions[1];
                return true;

            }

            int i;

            // Two leading separators mark a network path: "\\server\share\f.txt" splits into "",
            // "", "server", "share", "f.txt", giving drive "\\server\", directory "share\" and
            // file "f.txt". For "\\server" alone there are three parts and FileName stays empty.
            if ((Portions[0] == "") && (Portions[1] == ""))
            {
                //This is a network Drive

                DriveName = "\\\\" + Portions[2] + "\\";
                RelativePathName = "";
                FileName = "";
                for (i = 3; i < Portions.Length - 1; i++)
                {
                    RelativePathName = RelativePathName + Portions[i] + "\\";
                }
                if (Portions.Length > 3)
                {
                    FileName = Portions[Portions.Length - 1];
                }
                return true;

            }

            if (Portions[0].Contains(":"))
            {
                // For Local drive that has drive letter
                DriveName = Portions[0] + "\\";
                RelativePathName = "";
                for (i = 1; i < Portions.Length - 1; i++)
                {
                    RelativePathName = RelativePathName + Portions[i] + "\\";
                }
                FileName = Portions[Portions.Length - 1];
                return true;
            }


            // for Local drive that depends on current drive
            DriveName = "";
            RelativePathName = "";
            // No drive letter and no network prefix: every part except the last becomes the
            // directory, so "\a\b" gives RelativePathName "\a\" (the empty first part adds the
            // leading '\') and FileName "b".
            for (i = 0; i < Portions.Length - 1; i++)
            {
                RelativePathName = RelativePathName + Portions[i] + "\\";
            }
            FileName = Portions[Portions.Length - 1];
            return true;
        }

        public static void SplitFileNameAndExtension(string Filename, out string MainFileName, out string Extension)
        {
            // Splits at the last dot, so "archive.tar.gz" gives "archive.tar" and "gz". With no
            // dot the extension is empty, and a trailing dot also gives an empty extension.
            int LastIndex = Filename.LastIndexOf(".");
            if (LastIndex == -1)
            {
                MainFileName = Filename;
                Extension = "";
                return;
            }

            MainFileName = Filename.Substring(0, LastIndex);
            Extension = Filename.Substring(LastIndex + 1);
            return;




        }

        /// <summary>
        /// Same word-start pattern as UpperFirstLetter but lowercases, so "Hello World" becomes
        /// "hello world".
        /// </summary>
        public static string LowerFirstLetter(string TextString)
        {
            Regex RegExObject = new Regex(@"(?<=^|\s)\S");
            MatchCollection RegExMatches = RegExObject.Matches(TextString);
            char[] CharArray = TextString.ToCharArray();

            foreach (Match FoundMatch in RegExMatches)
            {
                CharArray[FoundMatch.Index] = Char.ToLower(CharArray[FoundMatch.Index]);

            }
            return (new string(CharArray));
        }



        public static string InsertSpacesBeforeUppercaseChars(string SourceString)
        {
            int i;
            StringBuilder s = new StringBuilder(SourceString.Length + 10);
            {
                for (i = 0; i < SourceString.Length; i++)
                {
                    // Every uppercase character except the first gets a space before it, so
                    // "HelloWorld" becomes "Hello World" and consecutive capitals are split apart
                    // too: "ABC" becomes "A B C".
                    if (Char.IsUpper(SourceString[i]) && i != 0)
                    {
                        s.Append(' ');
                    }
                    s.Append(SourceString[i]);
                }
            }

            return s.ToString();
        }




        /// <summary>
        /// Produces lines joined by "\r\n"; the input is trimmed first and the result trimmed again
        /// at the end.
        /// </summary>
        public static string WrapString(string InputString, int MaxChars, bool ForceWordSplit)
        {
            string TempString;
            string OutString = "";
            TempString = InputString.Trim ();

            while (TempString.Length > MaxChars)
            {
                // Searches backward from index MaxChars, so a space at exactly MaxChars still
                // counts and the line before it has at most MaxChars characters. With "the quick
                // brown fox" and MaxChars 10 the space at index 9 is found, giving "the quick" and
                // "brown fox". The index is in range because the loop runs only while the length
                // exceeds MaxChars.
                int loc = TempString.LastIndexOf(" ", MaxChars);

                if (loc == -1)
                {
                    // Did not find a space in allotted space
                    if (ForceWordSplit)
                    {
                        // Cuts the word into chunks five shorter than MaxChars; for MaxChars of 5
                        // or less the chunk is MaxChars, raised to at least 1 so every pass
                        // shortens TempString and the loop ends even when MaxChars is 0.
                        int SplitLen = MaxChars > 5 ? MaxChars - 5 : Math.Max(MaxChars, 1);
                        OutString += TempString.Substring(0, SplitLen);
                        OutString += "\r\n";
                        TempString = TempString.Substring(SplitLen);
                    }
                    else
                    {
                        // Without forced splitting, the line is broken at the first space, so that
                        // line is longer than MaxChars.
                        loc = TempString.IndexOf(" ");
                        if (loc == -1)
                        {
                            // Has no spaces in string.  Just return string intact
                            OutString += TempString;
                            TempString = "";
                        }
                        else
                        {
                            // String is too long to put on one line but has words this string instead of wrapping
                            OutString += TempString.Substring(0, loc);
                            OutString += "\r\n";
                            TempString = TempString.Substring(loc + 1);
                        }
                    }
                }
                else
                {
                    // Found a space in region,  insert newline
                    OutString += TempString.Substring(0, loc);
                    OutString += "\r\n";
                    // Skipping loc + 1 drops the space used as the break so the next line does not
                    // start with it.
                    TempString = TempString.Substring(loc + 1);
                }
            }
            OutString += TempString;

            return (OutString.Trim ());

        }




    }


}
