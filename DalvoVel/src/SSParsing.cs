/*
 * Parses free text into contact names and phone numbers and into city, state and country, and
 * turns infix arithmetic into postfix form. ParseNamesAndPhones finds phone numbers with
 * ParsePhones, cuts them out by their recorded spans, and passes the rest to ParseNames.
 * ParseNames strips prefixes, suffixes and titles, which the ParsingSections lists find and score
 * by how near a match lies to its expected position. It then splits what is left into first,
 * middle and last names. ExpressionGen turns an infix string into a postfix queue using an
 * operator stack, and that queue can become a compiled expression lambda or a TreeNode tree whose
 * IL is emitted by Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DalvoVel;
using System.Text.RegularExpressions;
using System.IO;

using System.Reflection.Emit;
using System.Reflection;

namespace DalvoVel
{
    public class SSParsing
    {
        /// <summary>
        /// Pulls the phone numbers out of the passed string and parses the rest as a name.
        /// </summary>
        public static ParsedContactInfo ParseNamesAndPhones(string StringToParse)
        {
            Regex phoneCheck;
            MatchCollection phoneCheckMatches;
            ParsedContactInfo contactInfo;
            List<ParsedContactPhone> phones = new List<ParsedContactPhone>();

            // A cheap pre-check for a run of seven or more digits, spaces, hyphens, commas,
            // parentheses or dots; text like "john smith" has no such run, so no phone parse is
            // tried.
            phoneCheck = new Regex("[- ,\\d\\(\\)\\.]{7,}");
            phoneCheckMatches = phoneCheck.Matches(StringToParse);
            if (phoneCheckMatches.Count != 0)
            {
                phones = ParsePhones(StringToParse);
            }
            // Cuts from the last match back to the first, so the Start offsets of earlier matches,
            // measured in the original string, stay valid; Regex.Matches returns matches in
            // ascending order.
            for (int phoneIndex = phones.Count - 1; phoneIndex >= 0; phoneIndex--)
            {
                StringToParse = StringToParse.Remove(phones[phoneIndex].Start, phones[phoneIndex].Length);
            }
            contactInfo = ParseNames(StringToParse);
            contactInfo.Phones = phones;
            return contactInfo;
        }

        public static List<ParsedContactPhone> ParsePhones(string StringToParse)
        {
            ParsedContactPhone phone;
            List<ParsedContactPhone> phones = new List<ParsedContactPhone>();
            // Group 1 is an optional leading 1 with a separator, group 2 or 3 is the area code
            // with or without parentheses, groups 4 and 5 are the exchange and line digits, and
            // group 8 holds the extension digits after x or ext; "(555) 123-4567 x12" gives
            // AreaCode 555, PhoneNum 1234567 and Extension 12.
            Regex phoneRegex = new Regex("(1\\s*[-\\/\\.]?)?(?:\\((\\d{3})\\)|(\\d{3}))\\s*[-\\/\\.]?\\s*(\\d{3})\\s*[-\\/\\.]?\\s*(\\d{4})\\s*(([xX]|[eE][xX][tT])\\.?\\s*(\\d+))*");
            MatchCollection phoneMatches = phoneRegex.Matches(StringToParse);
            foreach (Match phoneMatch in phoneMatches)
            {
                phone = new ParsedContactPhone();
                // Only one of the two area-code groups captures, so joining them yields the three
                // digits in either written form.
                phone.AreaCode = phoneMatch.Groups[2].Value + phoneMatch.Groups[3].Value;
                phone.PhoneNum = phoneMatch.Groups[4].Value + phoneMatch.Groups[5].Value;
                // The extension group may repeat, so Value holds its last capture; it is empty
                // when no extension was written.
                phone.Extension = phoneMatch.Groups[8].Value;
                // The span covers the whole match, including a leading 1 and any extension, so
                // removing it drops all of that text.
                phone.Start = phoneMatch.Index;
                phone.Length = phoneMatch.Length;
                phones.Add(phone);
            }
            return phones;
        }

        /// <summary>
        /// Removes Word wherever it stands whole, by the boundaries SSString.FindAllIndexes matches it by,
        /// so the same letters inside a longer name stay.
        /// </summary>
        static string RemoveWholeWord(string Text, string Word)
        {
            // The lookarounds check the neighbouring space, period or comma without consuming it,
            // so removing "dr" from "dr. john" leaves ". john"; Regex.Escape makes any dot in the
            // word literal.
            return Regex.Replace(Text, @"(?<=\s|^|\.|,)" + Regex.Escape(Word) + @"(?=\s|$|\.|,)", "");
        }

        public static ParsedContactInfo ParseNames(string StringToParse)
        {
            ParsedContactInfo contactInfo = new ParsedContactInfo();
            ParsedPrefixes prefixes = new ParsedPrefixes();
            ParsedSuffixes suffixes = new ParsedSuffixes();
            ParsedTitles titles = new ParsedTitles();

            // Keeps prefix matches scoring above 50; in "dr john smith" the "dr" at position 0
            // scores 100 - |0 - 1| = 99.
            List<ParsingSectionResult> sectionResults = prefixes.FindMatches(StringToParse, 50);
            foreach (ParsingSectionResult prefixResult in sectionResults)
            {
                contactInfo.Prefix = contactInfo.Prefix + prefixResult.MatchString + " ";
                // The string is changed after each removal, so suffixes and then titles are
                // searched in text that no longer holds the earlier finds.
                StringToParse = RemoveWholeWord(StringToParse, prefixResult.MatchString);
            }
            // Removes the trailing space left by the joins above; the Suffix and Title trims below
            // do the same.
            contactInfo.Prefix = contactInfo.Prefix.Trim();

            sectionResults = suffixes.FindMatches(StringToParse, 50);
            foreach (ParsingSectionResult suffixResult in sectionResults)
            {
                contactInfo.Suffix = contactInfo.Suffix + suffixResult.MatchString + " ";
                StringToParse = RemoveWholeWord(StringToParse, suffixResult.MatchString);
            }
            contactInfo.Suffix = contactInfo.Suffix.Trim();

            sectionResults = titles.FindMatches(StringToParse, 50);
            foreach (ParsingSectionResult titleResult in sectionResults)
            {
                contactInfo.Title = contactInfo.Title + titleResult.MatchString + " ";
                StringToParse = RemoveWholeWord(StringToParse, titleResult.MatchString);
            }
            contactInfo.Title = contactInfo.Title.Trim();

            // Zero parts leaves all name fields empty.
            List<string> nameParts = SSString.SplitOnAllWhiteSpace(StringToParse);
            if (nameParts.Count == 1)
            {
                contactInfo.FirstName = nameParts[0];
            }
            else if (nameParts.Count == 2)
            {
                contactInfo.FirstName = nameParts[0];
                contactInfo.LastName = nameParts[1];
            }
            else if (nameParts.Count >= 3)
            {
                contactInfo.FirstName = nameParts[0];
                contactInfo.MiddleName = nameParts[1];
                contactInfo.LastName = nameParts[2];
                for (int partIndex = 3; partIndex < nameParts.Count; partIndex++)
                {
                    contactInfo.LastName = contactInfo.LastName + " " + nameParts[partIndex];
                }
            }
            return contactInfo;
        }

        public static ParsedCityStateCountryInfo ParseCityStateAndCountry(string OriginalString)
        {
            ParsedCityStateCountryInfo locationInfo = new ParsedCityStateCountryInfo();

            // Tried first: a final part of two word characters, or a form like "N.Y.", is read as
            // a U.S. state, so "New York NY" gives City "New York" and State "NY", and any
            // two-letter last part lands here.
            Regex locationRegex = new Regex("^\\s*([-\\w\\._ ]+)[\\s,\\.]+(\\w\\w|\\w\\.\\w\\.)\\s*$");
            MatchCollection locationMatches = locationRegex.Matches(OriginalString);
            if (locationMatches.Count > 0)
            {
                locationInfo.City = locationMatches[0].Groups[1].Value;
                locationInfo.State = locationMatches[0].Groups[2].Value;
                locationInfo.Country = "U.S.A.";
                locationInfo.Probability = 0.8;
                return locationInfo;
            }

            // The city group accepts spaces and dots but not commas, so without commas the split
            // falls at the last separator run: "Springfield Illinois USA" gives City "Springfield
            // Illinois" and Country "USA".
            locationRegex = new Regex("^\\s*([-\\w\\._ ]+)[\\s,\\.]+([-\\w\\._ ]+)\\s*$");
            locationMatches = locationRegex.Matches(OriginalString);
            if (locationMatches.Count > 0)
            {
                locationInfo.City = locationMatches[0].Groups[1].Value;
                locationInfo.Country = locationMatches[0].Groups[2].Value;
                locationInfo.Probability = 0.7;
                return locationInfo;
            }

            // Reached only when the two-part pattern fails, as for "Austin, Texas, USA", where the
            // comma before "USA" stops the second group.
            locationRegex = new Regex("^\\s*([-\\w\\._ ]+)[\\s,\\.]+([-\\w\\._ ]+)[\\s,\\.]+([-\\w\\._ ]+)\\s*$");
            locationMatches = locationRegex.Matches(OriginalString);
            if (locationMatches.Count > 0)
            {
                locationInfo.City = locationMatches[0].Groups[1].Value;
                locationInfo.State = locationMatches[0].Groups[2].Value;
                locationInfo.Country = locationMatches[0].Groups[3].Value;
                locationInfo.Probability = 0.6;
            }
            // When no pattern matches, all three fields stay empty and Probability stays 0.
            return locationInfo;
        }

        [Serializable]
        public class ParsedContactInfo
        {
            public List<SSParsing.ParsedContactPhone> Phones = new List<SSParsing.ParsedContactPhone>();

            public string Prefix = "";
            public string FirstName = "";
            public string MiddleName = "";
            public string LastName = "";
            public string Suffix = "";
            public string Title = "";

            public override string ToString()
            {
                return SSString.CombineStrings(" ", new string[] { this.Prefix, this.FirstName, this.MiddleName, this.LastName, this.Suffix, this.Title });
            }

            public string ToStringAllFields()
            {
                // Labels each field even when it is empty, unlike ToString.
                return "Prefix:" + this.Prefix + " FirstName:" + this.FirstName + " MiddleName:" + this.MiddleName + " LastName:" + this.LastName + " Suffix:" + this.Suffix + " Title:" + this.Title;

            }
        }

        [Serializable]
        public class ParsedContactPhone
        {
            /// <summary>
            /// Offsets into the string given to ParsePhones, as used to cut the number out.
            /// </summary>
            public int Start;
            public int Length;
            public string AreaCode = "";
            public string PhoneNum = "";
            public string Extension = "";
        }

        [Serializable]
        public class ParsingSectionResult
        {
            public string OriginalString;
            public string MatchString;
            /// <summary>
            /// The position score from FindMatches, at most 100.
            /// </summary>
            public double MatchProbability;

            public ParsingSectionResult(string originalString, string matchString, double matchProbability)
            {
                this.OriginalString = originalString;
                this.MatchString = matchString;
                this.MatchProbability = matchProbability;
            }
        }
        [Serializable]
        public class ParsingSections : List<string>
        {
            /// <summary>
            /// The expected position of a match as a percentage of the string length, where 0 is
            /// the start and 100 is the end.
            /// </summary>
            public int ProbableLocation = 0;

            /// <summary>
            /// Searches the passed original string and returns all matches.
            /// </summary>
            public virtual List<ParsingSectionResult> FindMatches(string OriginalString)
            {
                // A minimum of 0 still needs a score strictly above 0.
                return this.FindMatches(OriginalString, 0);
            }

            public virtual List<ParsingSectionResult> FindMatches(string OriginalString, double MinProbability)
            {
                List<SSString.SingleMatch> singleMatches;
                List<ParsingSectionResult> results = new List<ParsingSectionResult>();
                for (int i = 0; i < this.Count; i++)
                {
                    // Every list entry is searched on its own, so results come in list order, and
                    // text matching several entries yields several results.
                    singleMatches = SSString.FindAllIndexes(OriginalString, this[i]);
                    if (singleMatches.Count > 0)
                    {
                        foreach (SSString.SingleMatch singleMatch in singleMatches)
                        {
                            // Score is 100 minus the distance between the match position, as a
                            // percentage of the length, and ProbableLocation; "jr" at position 11
                            // of a 13-character string with location 75 scores 100 - |84.6 - 75| ≈
                            // 90.4, while a prefix found 80% of the way in scores 21 and falls
                            // below 50.
                            double ProbablePos = 100 - Math.Abs((double)singleMatch.Position / OriginalString.Length * 100 - this.ProbableLocation);
                            if (ProbablePos > MinProbability)
                            {
                                results.Add(new ParsingSectionResult(OriginalString, singleMatch.MatchedString, ProbablePos));
                            }
                        }
                    }
                }
                return results;
            }
        }

        [Serializable]
        public class ParsedPrefixes : ParsingSections
        {
            public ParsedPrefixes()
                : base()
            {
                // Prefixes are expected at the very start of the name.
                this.ProbableLocation = 1;
                this.Add("mr");
                this.Add("mrs");
                this.Add("dr");
                this.Add("ms");
            }
        }

        [Serializable]
        public class ParsedSuffixes : ParsingSections
        {
            public ParsedSuffixes()
                : base()
            {
                // Suffixes are expected three quarters of the way in, before any title.
                this.ProbableLocation = 75;
                this.Add("jr");
                this.Add("sr");
            }
        }

        [Serializable]
        public class ParsedTitles : ParsingSections
        {
            public ParsedTitles()
                : base()
            {
                // Titles are expected at the end of the string.
                this.ProbableLocation = 100;
                // Entries may hold spaces, and longer ones like this sit beside shorter ones they
                // contain, such as "principal".
                this.Add("sr principal");
                this.Add("vp");
                this.Add("principal");
                this.Add("aia");
                this.Add("asset Mgr");
                this.Add("pm");
                this.Add("sr vp");
                this.Add("associate");
                this.Add("leed ap");
            }
        }

        [Serializable]
        public class ParsedCityStateCountryInfo
        {
            public string City = "";
            public string State = "";
            public string Country = "";
            public double Probability;
        }

        public class InfixToPostfix
        {
            /// <summary>
            /// Counter that gives each DynamicMethod made by Execute a unique name.
            /// </summary>
            static int i = 0;

            public class MathOpOrVal
            {
                /// <summary>
                /// Either an operation or a value is set.  If an operation
                /// is set, then the value will not be set.
                /// </summary>
                
                public MathOp? Op;
                public double? Value;
                public MathOpOrVal(MathOp op) 
                {
                    this.Op = op;
                }

                public MathOpOrVal(double value)
                {
                    this.Value = value;
                }

                /// <summary>
                /// Shows the operation name when Op is set, otherwise the number.
                /// </summary>
                public override string ToString()
                {
                    if (Op.HasValue)
                        return Op.ToString();
                    return Value.ToString();
                }
            }

            public static void TestPostFix()
            {
                // Produces the queue 1 2.5 + 3.3456 + 2 * 8 4 / -, which evaluates to 6.8456 * 2 -
                // 2 = 11.6912.
                var postFix = InfixToPostfix.ExpressionGen.InfixToPostfix("((1.0+2.5)+3.3456)*2-8/4");
                ToTree(postFix);
                var postfixTree = ToTree2(postFix);

                Console.WriteLine(postfixTree.ToString());
                Console.Write("Dynamic calculation: ");
                // Compile turns the lambda into a delegate, and the second call runs it.
                Console.WriteLine("Result = {0}", postfixTree.Compile()());
            }
            /// <summary>
            /// Walks the postfix queue with a stack: each value is pushed as a constant, and each
            /// operator pops two operands and pushes their combined node.
            /// </summary>
            private static Expression<Func<double>> ToTree2(Queue<MathOpOrVal> q)
            {
                var stack = new Stack<Expression>();
                foreach (var node in q)
                {
                    if (node.Value.HasValue)
                    {
                        stack.Push(Expression.Constant(node.Value.Value));
                        continue;
                    }
                    // Right is popped before left because the left operand was pushed first;
                    // swapping them would reverse subtraction, division and modulo.
                    var right = stack.Pop();
                    var left = stack.Pop();

                    switch (node.Op.Value)
                    {
                        case MathOp.Add:
                            stack.Push(Expression.Add(left, right));
                            break;

                        case MathOp.Sub:
                            stack.Push(Expression.Subtract(left, right));
                            break;

                        case MathOp.Mul:
                            stack.Push(Expression.Multiply(left, right));
                            break;

                        case MathOp.Div:
                            stack.Push(Expression.Divide(left, right));
                            break;
                        case MathOp.Mod:
                            stack.Push(Expression.Modulo(left, right));
                            break;
                    }
                }
                // A well-formed queue leaves exactly one expression here, the whole body.
                var body = stack.Pop();
                return Expression.Lambda<Func<double>>(body);
            }

            /// <summary>
            /// Uses the same stack walk as ToTree2 but builds TreeNode objects.
            /// </summary>
            private static TreeNode ToTree(Queue<MathOpOrVal> q)
            {
                var stack = new Stack<TreeNode>();
                foreach (var node in q)
                {
                    if (node.Value.HasValue)
                    {
                        stack.Push(new TreeNode(node.Value.Value));
                        continue;
                    }

                    TreeNode right = stack.Pop();              
                    TreeNode left = stack.Pop();

                    stack.Push(new TreeNode(node.Op.Value, left, right));
                }
                return stack.Pop();
            }
            private static void Print(TreeNode tree)
            {
                PrintTree(tree, "");
            }

            /// <summary>
            /// Operator nodes print with a leading "+" and their children one space further in.
            /// </summary>
            private static void PrintTree(TreeNode tree, string spacing)
            {
                if (tree.Op.HasValue)
                {
                    Console.WriteLine(spacing + "+" + tree.Op.Value);
                    PrintTree(tree.Left, spacing + " ");
                    PrintTree(tree.Right, spacing + " ");
                }
                else
                {
                    Console.WriteLine(spacing + tree.Value);
                }
            }

            /// <summary>
            /// Pushes the operator, then the right subtree, then the left, so popping yields the
            /// left operand's postfix, then the right's, then the operator, which is the order IL
            /// expects.
            /// </summary>
            private static void BuildStack(Stack<MathOpOrVal> stack, TreeNode root)
            {
                if (root.Op.HasValue)
                {
                    var op = new MathOpOrVal(root.Op.Value);
                    stack.Push(op);
                    BuildStack(stack, root.Right);
                    BuildStack(stack, root.Left);
                }
                else
                {
                    var val = new MathOpOrVal(root.Value.Value);
                    stack.Push(val);
                }
            }

            /// <summary>
            /// Emits the tree as IL that works on the evaluation stack; each value is cast to int,
            /// so 2.5 is loaded as 2 and the result is an int.
            /// </summary>
            private static int Execute(TreeNode root)
            {
                var m = new DynamicMethod("Exec_" + i++, typeof(int), new Type[] {}, typeof(InfixToPostfix).Module);
                var ilGen = m.GetILGenerator();

                Stack<MathOpOrVal> stack = new Stack<MathOpOrVal>();
                BuildStack(stack, root);

                while (stack.Count > 0)
                {
                    var op = stack.Pop();
                    if (op.Op.HasValue)
                    {
                        switch (op.Op.GetValueOrDefault())
                        {
                            case MathOp.Add:
                                ilGen.Emit(OpCodes.Add);
                                break;
                            case MathOp.Sub:
                                ilGen.Emit(OpCodes.Sub);
                                break;
                            case MathOp.Mul:
                                ilGen.Emit(OpCodes.Mul);
                                break;
                            case MathOp.Div:
                                ilGen.Emit(OpCodes.Div);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                        ilGen.Emit(OpCodes.Ldc_I4, (int)op.Value.Value);  
                }
                ilGen.Emit(OpCodes.Ret);
                // The method is static and takes no parameters, so it is invoked with no target
                // and an empty argument array; the boxed result is unboxed to int.
                return (int)m.Invoke(null, BindingFlags.ExactBinding, null, new object[] { }, null);
            }

            /// <summary>
            /// 00 - Add
            /// 01 - Sub
            /// 10 - Mul
            /// 11 - Div
            /// 100 - Mod
            /// </summary>
            public enum MathOp
            {
                Add = 0,   // +
                Sub = 1,   // -
                Mul = 2,   // *
                Div = 3,   // /
                Mod = 4,   // %
            }

            public class ParseException : Exception
            {
                public ParseException(string message) : base(message)
                {

                }
            }

            public static class ExpressionGen
            {
                /// <summary>
                /// Created fresh by each InfixToPostfix call and filled by both Append overloads,
                /// so Append only works during such a call.
                /// </summary>
                static Queue<MathOpOrVal> queue;
                public static Queue<MathOpOrVal> InfixToPostfix(string expr)
                {
                    if (expr == null)
                    {
                        throw new ArgumentNullException();
                    }
                    // A string of only whitespace passes this check and returns an empty queue.
                    if (expr == "")
                    {
                        throw new ArgumentException("Empty infix expression");
                    }

                    queue = new Queue<MathOpOrVal>();
                    var reader = new StringReader(expr);
                    var s = new Stack<char>();
                    char ch;

                    do
                    {
                        ch = (char)reader.Read();
                        if (Char.IsWhiteSpace(ch))
                            continue;

                        // Reads digits and dots while Peek shows them; at the end Peek gives -1,
                        // which casts to a non-digit character and ends the scan, so "3.3456"
                        // becomes one value.
                        if (Char.IsDigit(ch))
                        {
                            string val = ch.ToString();

                            var c = (char)reader.Peek();
                            while ((c >= '0' && c <= '9') || c == '.')
                            {
                                val += ((char)reader.Read()).ToString();
                                c = (char)reader.Peek();
                            }
                            Append(double.Parse(val));
                            continue;
                        }

                        if (ch == '(')
                        {
                            s.Push(ch);
                            continue;
                        }

                        switch (ch)
                        {

                            case '+':
                            case '-':
                            case '*':
                            case '/':
                                bool pushed;
                                // Pops and appends operators of equal or higher precedence before
                                // pushing, so "8-2-1" becomes 8 2 - 1 -, giving 5; pushed is true
                                // when an operator was popped, which repeats the check against the
                                // new top.
                                do
                                {
                                    pushed = false;
                                    if (s.Count == 0)
                                        s.Push(ch);
                                    else if (s.Peek() == '(')
                                        s.Push(ch);
                                    else
                                    {                                      
                                        if (Precedence(ch) > Precedence(s.Peek()))
                                            s.Push(ch);
                                        else
                                        {
                                            Append(s.Pop());
                                            pushed = true;
                                        }
                                    }
                                }
                                while (pushed);
                                continue;

                            // Appends operators down to the matching '(' and discards it; reaching
                            // an empty stack first means there was no opening parenthesis.
                            case ')':
                                bool parenFound = false;
                                while (s.Count > 0)
                                {
                                    var c = s.Pop();
                                    if (c == '(')
                                    {
                                        parenFound = true;
                                        break;
                                    }
                                    Append(c);
                                }
                                if (!parenFound)
                                {
                                    throw new ParseException("Unbalanced parentheses.");
                                }
                                break;

                            default:
                                throw new ParseException("Invalid character encountered: " + ch);
                        }
                    } while (reader.Peek() != -1);

                    // Flushes the remaining operators; a leftover '(' means an opening parenthesis
                    // was never closed.
                    while (s.Count > 0)
                    {
                        var c = s.Pop();
                        if (c == '(')
                        {
                            throw new ParseException("Unbalanced parentheses.");
                        }
                        Append(c);
                    }

                    return queue;
                }

                /// <summary>
                /// Only receives operator characters, because every '(' is discarded or reported
                /// before it could be appended.
                /// </summary>
                static void Append(char c)
                {
                    switch (c)
                    {
                        case '+':
                            queue.Enqueue(new MathOpOrVal(MathOp.Add));
                            break;
                        case '-':
                            queue.Enqueue(new MathOpOrVal(MathOp.Sub));
                            break;

                        case '*':
                            queue.Enqueue(new MathOpOrVal(MathOp.Mul));
                            break;
                        case '/':
                            queue.Enqueue(new MathOpOrVal(MathOp.Div));
                            break;

                        default:
                            throw new ParseException("Parser error.");
                    }
                }

                static void Append(double v)
                {
                    queue.Enqueue(new MathOpOrVal(v));
                }

                /// <summary>
                /// Is only called with operators, because the stack holds operators and '(' and
                /// every caller tests for '(' first.
                /// </summary>
                static int Precedence(char c)
                {
                    switch (c)
                    {
                        case '*':
                        case '/':
                            return 2;
                        case '+':
                        case '-':
                            return 1;
                    }
                    throw new Exception();
                }
            }

            /// <summary>
            /// A node holds either Op with Left and Right, or only Value.
            /// </summary>
            internal class TreeNode
            {
                public MathOp? Op;
                public TreeNode Left;
                public TreeNode Right;
                public double? Value;

                public TreeNode(MathOp op, TreeNode left, TreeNode right)
                {
                    this.Op = op;
                    this.Left = left;
                    this.Right = right;
                }

                public TreeNode(double value)
                {
                    this.Value = value;
                }
            }
        }
    }
}
