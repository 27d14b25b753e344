/*
 * Decides whether one object matches a SQL-like where clause by reading its public properties,
 * fields or parameterless methods through reflection. FilterObject parses the clause into a list
 * of SingleParam terms, each a member, a comparison and a constant parsed to the member's type, or
 * a nested list for a parenthesised group. The parsed list is kept and reused while the same
 * clause string keeps arriving. RunFilter then reads each member from the object and combines the
 * terms left to right, with AND binding tighter than OR. A clause that cannot be parsed, or a
 * member that cannot be read, throws an Exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Reflection;

namespace DalvoVel
{
    //Filters an object against a SQL-like where clause.
    //Each field named in the clause must be a public property, field or method of the object.
    public class SSFilterObject
    {
        private enum Conditions
        {
            Start = 1,
            Or = 2,
            And = 3,
            End = 4
        }

        private enum Compares
        {
            Equals = 1,
            NotEquals = 2,
            LessThan = 3,
            GreaterThan = 4,
            GreaterThanOrEqual = 5,
            LessThanOrEqual = 6,
            Contains = 7,
            NotContains = 8
        }

        /// <summary>
        /// One term of the clause: either a leaf comparison (Fields, Compare, Constant) or, when
        /// SubParams is set, a parenthesised group whose Fields is never set, so FieldName must
        /// only be read on leaves.
        /// </summary>
        class SingleParam
        {
            public bool HasSubparams { get { if (SubParams == null) return false; else return true; } }
            public List<SingleParam> SubParams = null;
            public string originalString;

            public string OriginalString { get { return originalString; } 
                set {
                    originalString = value; } }
            public FieldObject Fields;
            public string FieldName { get { return Fields.FieldName; } }
            /// <summary>
            /// How this term joins the result built so far: Start for the first term in a list,
            /// otherwise And or Or.
            /// </summary>
            public Conditions Condition;
            public Compares Compare;
            public Object Constant;
        }

        #region private properties
        private List<FieldObject> Fields = new List<FieldObject>();
        /// <summary>
        /// Together these cache the last clause and its parse, so repeated calls with the same
        /// clause string skip the regex and reflection work in ParseSelectStatement.
        /// </summary>
        private string SavedSearchString = "";
        private List<SingleParam> Params = new List<SingleParam>();
        #endregion

        public SSFilterObject()
        {
        }

        public bool FilterObject(Object BaseObject, string SelectString)
        {
            // The parse resolves member types from this BaseObject, and the cache is keyed only on
            // the clause text.
            if (SavedSearchString != SelectString)
            {
                Params = ParseSelectStatement(BaseObject,SelectString);
                SavedSearchString = SelectString;
            }
            return RunFilter(BaseObject,Params);
   
        }
        /// <summary>
        /// Evaluates left to right with no precedence table: isTrue holds the current AND run and
        /// orResult holds the OR of the finished runs. For "a = 1 or b = 2 and c = 3" the terms are
        /// Start a, Or b, And c, so isTrue = a; Or sets orResult = a and isTrue = b; And sets
        /// isTrue = b &amp;&amp; c; the result is a || (b &amp;&amp; c).
        /// </summary>
        private bool RunFilter(Object BaseObject, List<SingleParam> Params)
        {
            bool isTrue = true;
            bool orResult = false;
            bool compareValue;
            object fieldValue;
            foreach (SingleParam sm in Params)
            {
                compareValue = false;
                if (sm.HasSubparams)
                {
                    // A parenthesised group is evaluated as a whole and then joined like any
                    // single comparison.
                    compareValue = RunFilter(BaseObject, sm.SubParams);
                }
                else
                {
                    fieldValue = null;
                    try
                    {
                        // The binding flags stored at parse time choose between a property get, a
                        // field get or a call with no arguments.
                        fieldValue = BaseObject.GetType().InvokeMember(sm.FieldName, sm.Fields.FieldBindingFlags, null, BaseObject, null);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Error parsing search string - Could not invoke " + sm.FieldName, e);
                    }
                    if (sm.Compare == Compares.Equals)
                    {
                        if (CompareField(fieldValue, sm.Constant) == 0) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.NotEquals)
                    {
                        if (CompareField(fieldValue, sm.Constant) != 0) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.GreaterThan)
                    {
                        if (CompareField(fieldValue, sm.Constant) > 0) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.GreaterThanOrEqual)
                    {
                        if (CompareField(fieldValue, sm.Constant) >= 0) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.LessThan)
                    {
                        if (CompareField(fieldValue, sm.Constant) < 0) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.LessThanOrEqual)
                    {
                        if (CompareField(fieldValue, sm.Constant) <= 0) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.Contains)
                    {
                        // Case-insensitive substring test; a null member value is treated as an
                        // empty string. The % signs of a LIKE pattern were trimmed at parse time,
                        // so 'abc%' tests for "abc" anywhere.
                        if (((string)fieldValue ?? "").ToLower().Contains(((string)sm.Constant).ToLower())) compareValue = true;
                        else compareValue = false;
                    }
                    if (sm.Compare == Compares.NotContains)
                    {
                        if (!((string)fieldValue ?? "").ToLower().Contains(((string)sm.Constant).ToLower())) compareValue = true;
                        else compareValue = false;
                    }
                }
                if (sm.Condition == Conditions.Start) isTrue = compareValue;
                if (sm.Condition == Conditions.And) isTrue = (compareValue ? isTrue : false);
                // An Or closes the current AND run into orResult and starts a new run with this
                // term.
                if (sm.Condition == Conditions.Or) { orResult = orResult || isTrue; isTrue = compareValue; }
            }
            return orResult || isTrue;
        }
        private static int CompareField(object fieldValue, object constant)
        {
            // A null member equals only a null constant and otherwise sorts below it. Other values
            // use their own CompareTo, which works because the constant was parsed to the member's
            // type.
            if (fieldValue == null) return (constant == null) ? 0 : -1;
            return ((IComparable)fieldValue).CompareTo(constant);
        }
        /// <summary>
        /// Returns true only if the first level of parentheses never closes before the last
        /// character. "(a = 1 and b = 2)" gives true; "(a = 1) or (b = 2)" reaches depth 0 at the
        /// first ")" and gives false, so its outer parentheses are not stripped.
        /// </summary>
        private static bool IsEnclosed(string s)
        {
            int depth = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')')
                {
                    depth--;
                    if (depth == 0 && i < s.Length - 1) return false;
                }
            }
            return true;
        }
        private FieldObject ReturnFieldObject(object BaseObject, string FieldName)
        {
            FieldObject fo = new FieldObject();
            fo.FieldName = FieldName;
            MemberInfo[] meminfo = null;
            // GetMember can return several members of that name; only the first is used.
            try { meminfo = BaseObject.GetType().GetMember(FieldName); }
            catch (Exception e) { throw new Exception("Error parsing search string - Baseobject Field Error on " + FieldName, e); }
            if ((meminfo == null) || (meminfo.GetLength(0) == 0))
                throw new Exception("Error parsing search string - Baseobject does not contain " + FieldName);
            if (meminfo[0].MemberType == MemberTypes.Property)
            {

                fo.FieldMemberType = meminfo[0].MemberType;
                fo.FieldType = ((PropertyInfo)meminfo[0]).PropertyType;
                fo.FieldBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;
            }
            else if (meminfo[0].MemberType == MemberTypes.Field)
            {
                fo.FieldMemberType = meminfo[0].MemberType;
                fo.FieldType = ((FieldInfo)meminfo[0]).FieldType;
                fo.FieldBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField;
            }
            else if (meminfo[0].MemberType == MemberTypes.Method)
            {
                fo.FieldMemberType = meminfo[0].MemberType;
                fo.FieldType = ((MethodInfo)meminfo[0]).ReturnType;
                fo.FieldBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;
            }
            else throw new Exception("Type: " + meminfo[0].MemberType.ToString() + " is not valid");
            return fo;
        }
        private List<SingleParam> ParseSelectStatement(Object BaseObject, String SelectStatement)
        {
            List<SingleParam> LocSelect = new List<SingleParam>();
            SingleParam singleParam;

            //strip off select fields and 'from'
            SelectStatement = Regex.Replace(SelectStatement, "select.*from.*where\\s", "", 
                RegexOptions.IgnoreCase);
            //trim whitespace
            SelectStatement = SelectStatement.Trim();
            //strip off enclosing parens if they are still there from MSSQL
            if (Regex.IsMatch(SelectStatement, @"^\(.*\)$") && IsEnclosed(SelectStatement))
                SelectStatement = SelectStatement.Substring(1, SelectStatement.Length - 2);
            //split searchString into fields (regex)
            Regex r = new Regex(@"
                    ^                         (?#From the start of the string)
                    (?: (\sand\s|\sor\s|^)          (?# Find every group that starts with and, or, ^)
                        \s*
                        (                       (?# Followed by anything that)
                            \(                  (?# has an opening paranthesis)
                            (?>
                                [^()]+              (?# cycle through and find the matching close paren)
                                |
                                \( (?<DEPTH>)
                                |
                                \)(?<-DEPTH>)
                            )*
                            (?(DEPTH)(?!))      
                            \)                  (?# and a matching close parenthesis)
                            |                   (?# OR)
                            (.+?)               (?# Is some other sequence of characters)
                        )
                    )+
                    $", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            //parse individual fields (regex)
            MatchCollection mc = r.Matches(SelectStatement);
            if (mc.Count > 0)
            {
                // The pattern is anchored at both ends, so the first match holds every term.
                for (int count1 = 0; count1 < mc[0].Groups[1].Captures.Count; count1++)
                {
                    string SubSearchString = mc[0].Groups[2].Captures[count1].Value;
                    // A term wrapped in parentheses is parsed recursively into its own list.
                    if (Regex.IsMatch(SubSearchString, @"^\s*\(.*\)\s*$"))
                    {
                        List<SingleParam> subParams = ParseSelectStatement(BaseObject, SubSearchString);
                        singleParam = new SingleParam();
                        singleParam.SubParams = subParams;

                    }
                    else
                    {
                        singleParam = ParseSingleParam(BaseObject, mc[0].Groups[2].Captures[count1].Value);
                    }
                    singleParam.OriginalString = mc[0].Groups[2].Captures[count1].Value;
                    // The first term has an empty joiner capture and becomes Start; the others
                    // keep their spaces, hence the Trim.
                    if (mc[0].Groups[1].Captures[count1].Value == "") singleParam.Condition = Conditions.Start;
                    else if (mc[0].Groups[1].Captures[count1].Value.Trim().ToLower() == "and")
                        singleParam.Condition = Conditions.And;
                    else if (mc[0].Groups[1].Captures[count1].Value.Trim().ToLower() == "or")
                        singleParam.Condition = Conditions.Or;
                    else throw new Exception("Error parsing search string - not and/or/\"\"");
                    LocSelect.Add(singleParam);
                }

            }
            else throw new Exception("Error parsing search string - no matches");

            return LocSelect;
        }

        private SingleParam ParseSingleParam(object BaseObject, string OriginalString)
        {

            SingleParam singleParam = new SingleParam();

            // The operator needs whitespace on both sides. For "Age >= 18" the lazy field group
            // gives "Age" and the value group gives "18". The alternative "<" fails on the
            // following "=" because \s+ must come next, so the regex backtracks to "<=".
            Regex r = new Regex(@"^(.*?)\s+(<>|!=|=|<|>|<=|>=|not like|like)\s+(.*?)$", RegexOptions.IgnoreCase);
            MatchCollection mc = r.Matches(OriginalString);
            if (mc.Count == 0) throw new Exception("Error parsing search string - " + OriginalString + " not a valid substring");

            string SearchField = mc[0].Groups[1].Value;
            string SearchValue = mc[0].Groups[3].Value;
            string SearchSign = mc[0].Groups[2].Value;

            switch (SearchSign.ToLower())
            {
                case "=":
                    singleParam.Compare = Compares.Equals;
                    break;
                case "<>":
                    singleParam.Compare = Compares.NotEquals;
                    break;
                case "!=":
                    singleParam.Compare = Compares.NotEquals;
                    break;
                case ">":
                    singleParam.Compare = Compares.GreaterThan;
                    break;
                case ">=":
                    singleParam.Compare = Compares.GreaterThanOrEqual;
                    break;
                case "<":
                    singleParam.Compare = Compares.LessThan;
                    break;
                case "<=":
                    singleParam.Compare = Compares.LessThanOrEqual;
                    break;
                case "like":
                    singleParam.Compare = Compares.Contains;
                    break;
                case "not like":
                    singleParam.Compare = Compares.NotContains;
                    break;
                default:
                    throw new Exception("Error parsing search string - Condition not understood: " + SearchSign);
            }
            singleParam.Fields = ReturnFieldObject(BaseObject, SearchField);
            if (singleParam.Fields.FieldName == "") throw new Exception("Error parsing search string - " +
                SearchField + " not a valid field");
            // Strips quotes, spaces and % from both ends, so 'Smith' and "Smith" both give Smith.
            SearchValue = SearchValue.Trim(new Char[] { '\'', '"', ' ', '%' });
            if (singleParam.Fields.FieldType == typeof(string))
            {
                singleParam.Constant = SearchValue;
            }
            else
            {
                // Non-string members need a static Parse(string) on their type; for an int member
                // "18" becomes the boxed int 18, so CompareTo sees matching types.
                MethodInfo mi = singleParam.Fields.FieldType.GetMethod("Parse",
                    new Type[] { typeof(string) });
                if (mi == null) throw new Exception("Error parsing search string - Type:" +
                    singleParam.Fields.FieldType.ToString() + " does not Parse");
                try
                {
                    object objectValue = mi.Invoke(null, new Object[] { SearchValue });
                    singleParam.Constant = objectValue;
                }
                catch (Exception e)
                {
                    throw new Exception("Error parsing search string - Value:" +
                        SearchValue + " does not Parse", e);
                }
            }
            return singleParam;
        }

        /// <summary>
        /// Carries what ReturnFieldObject resolved for a member: its name, its value type and the
        /// binding flags InvokeMember needs to read it.
        /// </summary>
        private class FieldObject
        {
            public Type FieldType;
            public string FieldName = "";
            public string Accessor = "";
            public string Description = "";
            public MemberTypes FieldMemberType = MemberTypes.All;
            public BindingFlags FieldBindingFlags = BindingFlags.Public;
        }


    }
}
