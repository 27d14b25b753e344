/*
 * Helpers for a Windows Forms application. They send clipboard and select-all commands to
 * whichever control has focus, turn typed numbers containing words or units into plain numeric
 * strings, format numbers for display with magnitude words, and check numeric input against
 * limits. The form-level clipboard methods find the focused control with GetFocusedControl and
 * pass it to their control-level overloads. Those overloads act only on grid and TextBox controls
 * and do nothing for other controls or null. ParseArea and ParseCurrency strip units and hand off
 * to ParseNumber, while the output methods build their text through SSString.Format.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;

namespace DalvoVel
{
    public static class SSUI
    {
        /// <summary>
        /// Returns the start coordinate that centres a child along one axis, using integer halves.
        /// A parent at 10 with size 200 and a child of 50 gives 10 + 100 − 25 = 85.
        /// </summary>
        public static int CenterControl(int ParentTopOrLeft, int ParentWidthOrHeight, int ChildWidthOrHeight)
        {
            return (ParentTopOrLeft + ParentWidthOrHeight / 2 - ChildWidthOrHeight / 2);
        }
        /// <summary>
        /// Depth-first search. A control that has Focused is returned at once. A control whose
        /// descendants hold focus is searched recursively, or returned itself if it has no
        /// children. The first child with ContainsFocus decides the result, and null means no
        /// control in the collection has focus.
        /// </summary>
        public static Control GetFocusedControl(Control.ControlCollection Controls)
        {
            foreach (Control c in Controls)
            {

                if (c.Focused)
                {
                    return c;
                }
                else
                {
                    if (c.ContainsFocus)
                    {
                        if (c.Controls.Count == 0)
                        {
                            return c;
                        }
                        else
                        {
                            return GetFocusedControl(c.Controls);
                        }
                    }
                }
            }
            return null;
        }
        public static void CopyFromFormControlToClipboard(Form MainForm)
        {
            Control FocusedControl = GetFocusedControl(MainForm.Controls);
            CopyFromFormControlToClipboard(FocusedControl);
        }
        public static void CopyFromFormControlToClipboard(Control FocusedControl)
        {
            if (FocusedControl != null)
            {
                // The exact-type test plus IsSubclassOf accepts SSDataGridView and any grid
                // derived from it. The grid and TextBox tests run separately, so a control that
                // matches neither is ignored without notice.
                if (FocusedControl.GetType() == typeof(SSDataGridView) || FocusedControl.GetType().IsSubclassOf(typeof(SSDataGridView)))
                {
                    SSDataGridView GridTemp = (SSDataGridView)FocusedControl;
                    GridTemp.CopyDataGridViewCellsToClipboard();
                }
                if (FocusedControl.GetType() == typeof(TextBox) || FocusedControl.GetType().IsSubclassOf(typeof(TextBox)))
                {
                    TextBox BoxTemp = (TextBox)FocusedControl;
                    // An empty selection leaves the clipboard as it was instead of clearing it.
                    if (!string.IsNullOrEmpty(BoxTemp.SelectedText))
                    {
                        Clipboard.SetText(BoxTemp.SelectedText);
                    }
                }
            }
        }
        public static void PasteToFormControlFromClipboard(Form MainForm)
        {
            Control FocusedControl = GetFocusedControl(MainForm.Controls);
            PasteToFormControlFromClipboard(FocusedControl);
        }
        public static void PasteToFormControlFromClipboard(Control FocusedControl)
        {
            if (FocusedControl != null)
            {
                if (FocusedControl.GetType() == typeof(SSDataGridView) || FocusedControl.GetType().IsSubclassOf(typeof(SSDataGridView)))
                {
                    SSDataGridView GridTemp = (SSDataGridView)FocusedControl;
                    GridTemp.PasteDataGridViewCellsFromClipboard();
                }
                if (FocusedControl.GetType() == typeof(TextBox) || FocusedControl.GetType().IsSubclassOf(typeof(TextBox)))
                {
                    string NewString = "";
                    NewString = Clipboard.GetText();
                    // Single-line text boxes get the clipboard text with every CR and LF removed,
                    // so a pasted multi-line block joins into one line. The text replaces the
                    // current selection.
                    if (!((((TextBox)FocusedControl).Multiline)))
                    {
                        NewString = NewString.Replace("\r", "");
                        NewString = NewString.Replace("\n", "");
                    }
                    ((TextBox)FocusedControl).SelectedText = NewString;
                }
            }
        }
        public static void CutFromFormControlToClipboard(Form MainForm)
        {
            Control FocusedControl = GetFocusedControl(MainForm.Controls);
            CutFromFormControlToClipboard(FocusedControl);
        }
        public static void CutFromFormControlToClipboard(Control FocusedControl)
        {
            if (FocusedControl != null)
            {
                if (FocusedControl.GetType() == typeof(SSDataGridView) || FocusedControl.GetType().IsSubclassOf(typeof(SSDataGridView)))
                {
                    SSDataGridView GridTemp = (SSDataGridView)FocusedControl;
                    GridTemp.CutDataGridViewCellsToClipboard();
                }
                if (FocusedControl.GetType() == typeof(TextBox) || FocusedControl.GetType().IsSubclassOf(typeof(TextBox)))
                {
                    TextBox BoxTemp = (TextBox)FocusedControl;
                    if (!string.IsNullOrEmpty(BoxTemp.SelectedText))
                    {
                        Clipboard.SetText(BoxTemp.SelectedText);
                    }
                    // The selection is removed after copying; when nothing was selected this
                    // changes nothing.
                    BoxTemp.SelectedText = "";
                }
            }
        }
        public static void SelectAllInFormControl(Form MainForm)
        {
            Control FocusedControl = GetFocusedControl(MainForm.Controls);
            SelectAllInFormControl(FocusedControl);
        }

        public static void SelectAllInFormControl(Control FocusedControl)
        {
            if (FocusedControl != null)
            {
                // Select all accepts any DataGridView, not only SSDataGridView.
                if (FocusedControl.GetType() == typeof(DataGridView) || FocusedControl.GetType().IsSubclassOf(typeof(DataGridView)))
                {
                    DataGridView GridTemp = (DataGridView)FocusedControl;
                    GridTemp.SelectAll();
                }
                if (FocusedControl.GetType() == typeof(TextBox) || FocusedControl.GetType().IsSubclassOf(typeof(TextBox)))
                {
                    TextBox BoxTemp = (TextBox)FocusedControl;
                    BoxTemp.SelectAll();
                }
            }
        }

        public static string ParseArea(string OrigNumber)
        {
            bool WasError;
            // Removes unit words case-insensitively before parsing. For example, "1,200 sq. ft."
            // becomes "1,200 ", and ParseNumber then returns "1200".
            string NewValue = Regex.Replace(OrigNumber, "(square feet|square|sq[\\. ]*ft[\\. ]*)", "", (RegexOptions.IgnoreCase));
            return ParseNumber(NewValue, out WasError);
        }

        /// <summary>
        /// Same as the overload above, but reports through WasError whether ParseNumber failed.
        /// </summary>
        public static string ParseArea(string OrigNumber, out bool WasError)
        {
            string NewValue = Regex.Replace(OrigNumber, "(square feet|square|sq[\\. ]*ft[\\. ]*)", "", (RegexOptions.IgnoreCase));
            return ParseNumber(NewValue, out WasError);
        }

        public static string ParseCurrency(string OrigNumber)
        {
            bool WasError;
            // Removes dollar signs and the words dollars, dollar and bucks anywhere in the text,
            // case-insensitively.
            string NewValue = Regex.Replace(OrigNumber, "(\\$|dollars|dollar|bucks)", "", (RegexOptions.IgnoreCase));
            return ParseNumber(NewValue, out WasError);
        }

        public static string ParseCurrency(string OrigNumber, out bool WasError)
        {
            string NewValue = Regex.Replace(OrigNumber, "(\\$|dollars|dollar|bucks)", "", (RegexOptions.IgnoreCase));
            return ParseNumber(NewValue, out WasError);
        }



        public static string OutputCurrency(double OrigNumber, DisplayType theDisplayType, int theSignificantDigits)
        {
            // Puts a dollar sign in front of whatever OutputNumber produces, magnitude words
            // included.
            return "$" + OutputNumber(OrigNumber, theDisplayType, theSignificantDigits);
        }

        public static string ParseNumber(string OrigNumber)
        {
            bool WasError = false;
            return ParseNumber(OrigNumber, out WasError);
        }

        /// <summary>
        /// Returns a numeric string, or "0" with WasError set when the text is empty or not in a
        /// recognised form. Input made only of digits and dots, with optional surrounding
        /// whitespace, is returned unchanged, spaces included. Otherwise commas are removed and an
        /// optional magnitude word is applied.
        /// </summary>
        public static string ParseNumber(string OrigNumber, out bool WasError)
        {
            WasError = false;
            string NewValue = Regex.Replace(OrigNumber, ",", "");
            double ConvertedValue;
            string Multiplier;
            Regex theRegex = new Regex("^\\s*([\\d\\.]+)\\s*$");
            if (theRegex.IsMatch(OrigNumber))
            {
                return OrigNumber;
            }
            if (OrigNumber == "")
            {
                WasError = true;
                return "0";
            }
            // Accepts a number of digits and dots, at most one whitespace character, an optional
            // magnitude word, and one optional trailing space or dot. The list puts t before
            // trillion, but backtracking still lets "5 trillion" match the longer word.
            theRegex = new Regex("^\\s*([\\d\\.]+)\\s?(thousand|thou|t|million|mill|mil|m|billion|bill|bil|b|trillion|trill|tril)?[\\s\\.]?$", (RegexOptions.IgnoreCase));

            if (theRegex.IsMatch(NewValue))
            {
                MatchCollection theMatches = theRegex.Matches(NewValue);
                // double.TryParse rejects runs with several dots, such as 1.2.3, which the
                // character class alone would accept.
                if (!double.TryParse(theMatches[0].Groups[1].Captures[0].Value, out ConvertedValue))
                {
                    WasError = true;
                    return "0";
                }
                if (theMatches.Count < 1)
                {
                    throw new Exception("UserInput_ConvertNumber" + OrigNumber + "Number not recognized");
                }
                if (!(theMatches[0].Groups[2].Success))
                {
                    //all done
                    return ConvertedValue.ToString();
                }

                // The comparisons are upper-cased because the regex ignores case. A bare T means
                // thousand, while trillion needs at least TRIL. Example: "1,500 thousand" becomes
                // 1500 × 1000 and returns "1500000".
                Multiplier = theMatches[0].Groups[2].Captures[0].Value;
                if (Multiplier.ToUpper() == "TRILLION" | Multiplier.ToUpper() == "TRILL" | Multiplier.ToUpper() == "TRIL")
                {
                    ConvertedValue = ConvertedValue * 1000000000000.0d;
                }
                else if (Multiplier.ToUpper() == "BILLION" | Multiplier.ToUpper() == "BILL" | Multiplier.ToUpper() == "BIL" | Multiplier.ToUpper() == "B")
                {
                    ConvertedValue = ConvertedValue * 1000000000d;
                }
                else if (Multiplier.ToUpper() == "MILLION" | Multiplier.ToUpper() == "MILL" | Multiplier.ToUpper() == "MIL" | Multiplier.ToUpper() == "M")
                {
                    ConvertedValue = ConvertedValue * 1000000d;
                }
                else if (Multiplier.ToUpper() == "THOUSAND" | Multiplier.ToUpper() == "THOU" | Multiplier.ToUpper() == "T")
                {
                    ConvertedValue = ConvertedValue * 1000d;
                }
                // Convert.ToString uses the current culture, so the result has no thousands
                // separators but takes the culture's decimal separator.
                return Convert.ToString(ConvertedValue);
            }
            else
            {
                WasError = true;
                return "0";
            }
        }

        public static string OutputNumberSimple(double OrigNumber, int SigDigits)
        {
            // Builds a pattern with exactly SigDigits zeros after the decimal point, so SigDigits
            // 2 gives ###,###,###,##0.00. With 0 the pattern ends in a bare point.
            string FormatString = "###,###,###,##0.";
            for (int i = 1; i <= SigDigits; i++)
            {
                FormatString = FormatString + "0";
            }
            return SSString.Format(OrigNumber, FormatString);
        }

        public static string OutputNumber(double OrigNumber, DisplayType theDisplayType, int SigDigits)
        {
            // Only Simple uses SigDigits; every other display type goes to the overload below,
            // which uses magnitude words and at most two decimals.
            if (theDisplayType == DisplayType.Simple)
            {
                string FormatString = "###,###,###,##0.";
                for (int i = 1; i <= SigDigits; i++)
                {
                    FormatString = FormatString + "0";
                }
                return SSString.Format(OrigNumber, FormatString);
            }
            else
            {
                return OutputNumber(OrigNumber, theDisplayType);
            }
        }

        /// <summary>
        /// Shortens non-negative numbers with a magnitude word only when the value has few
        /// significant digits. The count of significant digits decides how many powers of a
        /// thousand the value is divided by.
        /// </summary>
        public static string OutputNumber(double OrigNumber, DisplayType theDisplayType)
        {
            string FormatString;
            Regex theRegex;
            MatchCollection theMatches;
            string OutputString, TestString, OutString;
            int NumSigDigits;
            string[] Letters = new string[3 + 1];
            FormatString = "###,###,###,##0.##";
            if (theDisplayType == DisplayType.Simple)
            {
                return SSString.Format(OrigNumber, FormatString);
            }
            if (theDisplayType == DisplayType.Abbreviated)
            {
                Letters[0] = " Thou.";
                Letters[1] = " Mil.";
                Letters[2] = " Bil.";
                Letters[3] = " Tril.";
            }
            else
            {
                Letters[0] = " Thousand";
                Letters[1] = " Million";
                Letters[2] = " Billion";
                Letters[3] = " Trillion";
            }
            // The decimal separator is removed so that the significant-digit regex sees a single
            // run of digits.
            TestString = OrigNumber.ToString().Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, "");

            // The match runs from the first nonzero digit to the last nonzero digit of the first
            // run, so trailing zeros are left out. For example, 2500000 gives 25 and 1234000 gives
            // 1234.
            theRegex = new Regex("[1-9](?:[0-9]*[1-9])?");
            theMatches = theRegex.Matches(TestString);
            // Zero has no nonzero digit, so it is formatted plainly.
            if (theMatches.Count == 0)
            {
                return SSString.Format(OrigNumber, FormatString);
            }
            NumSigDigits = theMatches[0].Groups[0].Captures[0].Length;

            if (OrigNumber >= 0 & OrigNumber < 1000)
            {
                OutString = SSString.Format(OrigNumber, FormatString);
            }
            else if (OrigNumber >= 1000 & OrigNumber < 1000000.0d)
            {
                if (NumSigDigits <= 2)
                {
                    OutString = SSString.Format(OrigNumber / 1000, FormatString) + Letters[0];
                }
                else
                {
                    OutString = SSString.Format(OrigNumber, FormatString);
                }
            }
            else if (OrigNumber >= 1000000.0d & OrigNumber < 1000000000.0d)
            {
                // In the millions band, 2500000 (2 significant digits) is divided by 1000000 and
                // takes Letters[1]. 1234000 (4 digits) is divided by 1000 and takes Letters[0].
                // 1234567 (7 digits) is shown in full.
                if (NumSigDigits <= 2)
                {
                    OutString = SSString.Format(OrigNumber / 1000000, FormatString) + Letters[1];
                }
                else if (NumSigDigits <= 5)
                {
                    OutString = SSString.Format(OrigNumber / 1000, FormatString) + Letters[0];
                }
                else
                {
                    OutString = SSString.Format(OrigNumber, FormatString);
                }
            }
            else if (OrigNumber >= 1000000000.0d & OrigNumber < 1E+12)
            {
                if (NumSigDigits <= 2)
                {
                    OutString = SSString.Format(OrigNumber / 1000000000, FormatString) + Letters[2];
                }
                else if (NumSigDigits <= 5)
                {
                    OutString = SSString.Format(OrigNumber / 1000000, FormatString) + Letters[1];
                }
                else if (NumSigDigits <= 8)
                {
                    OutString = SSString.Format(OrigNumber / 1000, FormatString) + Letters[0];
                }
                else
                {
                    OutString = SSString.Format(OrigNumber, FormatString);
                }
            }
            else if (OrigNumber >= 1E+12)
            {
                if (NumSigDigits <= 2)
                {
                    OutString = SSString.Format(OrigNumber / 1e+12, FormatString) + Letters[3];
                }
                else if (NumSigDigits <= 5)
                {
                    OutString = SSString.Format(OrigNumber / 1000000000, FormatString) + Letters[2];
                }
                else if (NumSigDigits <= 8)
                {
                    OutString = SSString.Format(OrigNumber / 1000000, FormatString) + Letters[1];
                }
                else if (NumSigDigits <= 13)
                {
                    OutString = SSString.Format(OrigNumber / 1000, FormatString) + Letters[0];
                }
                else
                {
                    OutString = SSString.Format(OrigNumber, FormatString);
                }
            }
            else
            {
                // Negative numbers fail every band above and end up here as plain ToString text,
                // with no grouping or magnitude word.
                OutString = OrigNumber.ToString();
            }
            return OutString;
        }

        /// <summary>
        /// Returns an empty string when NumberString is numeric and between LowValue and HighValue
        /// inclusive. Otherwise it returns a message fragment that begins with a space and states
        /// the failed condition.
        /// </summary>
        public static string SanityCheck(string NumberString, double LowValue, double HighValue)
        {
            double NumVal;
            if (!SSMath.IsNumeric(NumberString))
            {
                return " is not a valid number";
            }
            else
            {
                NumVal = double.Parse(NumberString);
                if (NumVal < LowValue)
                {
                    return " must be more than or equal to " + LowValue;
                }
                if (NumVal > HighValue)
                {
                    return " must be less than or equal to " + HighValue;
                }
            }
            return "";
        }

        /// <summary>
        /// Equal bounds pass; only a high value below the low value fails.
        /// </summary>
        public static bool SanityRangeCheck(double LowValue, double HighValue)
        {
            if (HighValue < LowValue)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Plain numbers are returned as they are, and only a trailing percent sign divides by 100,
        /// so "50" gives 50 while "50%" gives 0.5. Commas are stripped first, and text that fits
        /// neither form throws ArgumentException.
        /// </summary>
        public static double ParsePercent(string PercentNumber)
        {
            PercentNumber = PercentNumber.Replace(",", "");
            double PercentValue;
            if (double.TryParse(PercentNumber, out PercentValue))
            {
                return PercentValue;
            }

            // (%*) accepts any number of percent signs, and one or more of them divide by 100 just
            // once.
            Regex theRegex = new Regex("^\\s*([\\d\\.]+)\\s*(%*)\\s*$");
            MatchCollection theMatches = theRegex.Matches(PercentNumber);
            if (theMatches.Count < 1)
            {
                throw new ArgumentException("Could not parse " + PercentNumber);
            }
            if (theMatches[0].Groups.Count != 3)
            {
                throw new ArgumentException("Could not parse " + PercentNumber);
            }
            if (theMatches[0].Groups[1].Value == "")
            {
                throw new ArgumentException("Could not parse " + PercentNumber);
            }
            PercentValue = double.Parse(theMatches[0].Groups[1].Value);
            if (theMatches[0].Groups[2].Value != "")
            {
                PercentValue /= 100.0;
            }
            return PercentValue;
        }
    }
}
