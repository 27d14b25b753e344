/*
 * Evaluates a member-access expression such as Foo.Bar(1, 2).Baz against a starting object, or
 * against a Type for static access, using reflection. GetParsedValue walks the text one character
 * at a time with a TextParser, building the current member name and, inside parentheses, slicing
 * comma-separated argument strings; each finished segment goes to ProcessMember, whose result
 * becomes the target of the next segment. ProcessMember resolves the name to a method, property or
 * field, choosing a method through IsMethodParamMatch, which converts string arguments with
 * TypeDescriptor converters. A name that matches no member is looked up as a type name across the
 * entry assembly and every assembly it references, collected by GetAllAssemblies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;

namespace DalvoVel
{
    public class Eval
    {
        /// <summary>
        /// Parser mode: Member while reading a name, Parameter between '(' and ')', None once ';'
        /// or trailing whitespace has ended parsing so the resolution after the loop is skipped.
        /// </summary>
        public enum State
        {
            None,
            Member,
            Parameter,
            Index,
        }

        public static object Evaluate(object CallingObject, string ExpressionString)
        {
            return GetParsedValue(CallingObject, ExpressionString);
        }

        /// <summary>
        /// Given an arbitrary string like "Foo.Bar(1, 2, 3).Split().Is3Times70", this method will actually do the "Foo.Bar()" logic on it.
        /// </summary>
        /// <param name="CallingObject">The primary object or type that you are referencing.</param>
        /// <param name="InputString">The string to parse</param>
        /// <returns>The parsed object</returns>
        public static object GetParsedValue(object CallingObject, string InputString)
        {
            // Running result: starts as CallingObject and is replaced by each resolved segment.
            object TempObject = CallingObject;

            TextParser Parser = new TextParser(InputString);
            // Holds the method name while its arguments are read; since nesting is rejected it
            // holds at most one name.
            Stack<string> StoredNames = new Stack<string>();

            State CurrentState = State.Member;
            // Index where the current argument text begins, set just past '(' and past each ','.
            int ArgumentStartPos = 0;
            Parser.MovePastWhitespace();

            List<string> ParameterArray = new List<string>();

            // Inside parentheses argument characters also land here, but the ')' branch overwrites
            // them with the stored method name.
            string CurrentMemberName = "";

            while (!Parser.EndOfText)
            {
                if (Parser.Peek() == '.')
                {
                    // A '.' ends a segment: it is resolved with any gathered arguments and the
                    // result becomes the target of the next name.
                    if (CurrentState == State.Member)
                    {
                        TempObject = ProcessMember(TempObject, CurrentMemberName, ParameterArray.ToArray());
                        CurrentMemberName = "";
                        ParameterArray.Clear();
                        Parser.MoveNext();
                    }
                    else if (CurrentState == State.Parameter)
                    {
                        // Dots inside parentheses are skipped here but stay in the sliced argument
                        // text, so an argument like 1.5 keeps its decimal point.
                        Parser.MoveNext();
                    }
                }
                else if (Parser.Peek() == '(')
                {
                    if (CurrentState == State.Member)
                    {
                        StoredNames.Push(CurrentMemberName);
                        CurrentMemberName = "";
                        CurrentState = State.Parameter;
                        ArgumentStartPos = Parser.Position + 1;
                        ParameterArray.Clear();
                    }
                    else
                    {
                        throw (new System.ArgumentException("Sorry, there is no ability to have nested parens at this time."));
                    }
                    Parser.MoveNext();
                }
                else if (Parser.Peek() == ')')
                {
                    // The last argument is sliced from the source text, not from
                    // CurrentMemberName.
                    string PreviousOperand = Parser.Extract(ArgumentStartPos, Parser.Position - 1);
                    // Only leading and trailing quotes and whitespace go, so "abc" and 'abc' both
                    // become abc while inner spaces remain.
                    PreviousOperand = PreviousOperand.Trim(new char[] { '"', '\'', ' ', '\r', '\n', '\t' });
                    // An empty last argument is dropped so Bar() gets no arguments, whereas empty
                    // arguments before a comma are kept: Bar(,1) gets an empty string and 1.
                    if (PreviousOperand != "")
                    {
                        ParameterArray.Add(PreviousOperand);
                    }

                    // Restores the method name; a ')' with no open parenthesis pops an empty
                    // Stack, which throws InvalidOperationException.
                    CurrentMemberName = StoredNames.Pop();
                    CurrentState = State.Member;
                    Parser.MoveNext();
                }
                else if (Parser.Peek() == ',')
                {
                    // Each comma closes one argument and starts the next just past it; outside
                    // parentheses a comma is an error.
                    if (CurrentState == State.Parameter)
                    {
                        string PreviousOperand = Parser.Extract(ArgumentStartPos, Parser.Position - 1);
                        PreviousOperand = PreviousOperand.Trim(new char[] { '"', '\'', ' ', '\r', '\n', '\t' });
                        ParameterArray.Add(PreviousOperand);
                        ArgumentStartPos = Parser.Position + 1;
                    }
                    else
                    {
                        throw (new System.ArgumentException("Not expecting a comma at location " + Parser.Position.ToString()));
                    }
                    Parser.MoveNext();
                }
                else if (Parser.Peek() == ';')
                {
                    // Resolves any pending segment and jumps to the end, so text after ';' is
                    // ignored; None keeps the after-loop resolution from running again.
                    if (CurrentState == State.Member)
                    {
                        TempObject = ProcessMember(TempObject, CurrentMemberName, ParameterArray.ToArray());                        
                        CurrentMemberName = "";
                    }
                    Parser.Position = InputString.Length;
                    CurrentState = State.None;
                }
                else if (TextParser.CharIsWhiteSpace(Parser.Peek()))
                {
                    // In Member state whitespace may only trail the expression: anything after it
                    // throws, so Foo .Bar is rejected while Foo followed by spaces is resolved
                    // here. Inside parentheses whitespace is skipped and later trimmed.
                    if (CurrentState == State.Member)
                    {
                        Parser.MovePastWhitespace();
                        if (!Parser.EndOfText)
                        {
                            throw(new System.ArgumentException("Parsed white space in the middle of a member"));
                        }
                        TempObject = ProcessMember(TempObject, CurrentMemberName, ParameterArray.ToArray());
                        CurrentState = State.None;
                    }
                    else
                    {
                        Parser.MoveNext();
                    }
                }
                else
                {
                    CurrentMemberName += Parser.Peek();
                    Parser.MoveNext();
                }
            }
            // Resolves the final segment when the text ends without ';' or trailing whitespace.
            // Trace of Foo.Bar(1, 2): Foo is resolved on CallingObject at the dot, then Bar is
            // resolved here on that result with arguments "1" and "2".
            if (CurrentState == State.Member)
            {
                TempObject = ProcessMember(TempObject, CurrentMemberName, ParameterArray.ToArray());
            }

            return TempObject;
        }

        /// <summary>
        /// Process the member that was encountered.  The member can be a property, a field, a method.
        /// </summary>
        /// <param name="CurrentObject"></param>
        /// <param name="MemberName"></param>
        /// <param name="ParamValues"></param>
        /// <returns></returns>
        public static object ProcessMember(object CurrentObject, string MemberName, string[] ParamValues)
        {
            object NewObject;
            Type ObjectType;
            // A Type as the current object means static access: members are looked up on that type
            // rather than on the Type class.
            if (CurrentObject is System.Type)
            {
                ObjectType = (System.Type)CurrentObject;
            }
            else
            {
                ObjectType = CurrentObject.GetType();
            }
            // Public static and instance members with that name are scanned in the order returned;
            // the first usable one wins.
            MemberInfo[] Members = ObjectType.GetMember(MemberName,
                BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.GetProperty | BindingFlags.GetField);

            foreach (MemberInfo Mem in Members)
            {
                object[] RetParams;

                if (Mem.MemberType == System.Reflection.MemberTypes.Method)
                {
                    // A method is taken only when the argument count matches and every argument
                    // converts; with overloads Bar(string) and Bar(int), the argument "5" fits
                    // either, and whichever comes first is invoked.
                    if (IsMethodParamMatch((MethodInfo)Mem, ParamValues, out RetParams))
                    {
                        NewObject = ((MethodInfo)Mem).Invoke(CurrentObject, RetParams);
                        return NewObject;
                    }
                }
                else if (Mem.MemberType == System.Reflection.MemberTypes.Property)
                {
                    // Properties and fields are returned at once, without looking at the
                    // arguments.
                    NewObject = ((PropertyInfo)Mem).GetValue(CurrentObject, null);
                    return NewObject;
                }
                else if (Mem.MemberType == System.Reflection.MemberTypes.Field)
                {
                    NewObject = ((FieldInfo)Mem).GetValue(CurrentObject);
                    return NewObject;
                }
            }
            // When no member fits, the name is tried as a type name; the returned Type becomes the
            // static target of the next segment, as in Math.Max(1, 2) when Math is no member of
            // the current object. Any failure there is swallowed and reported below as a missing
            // member.
            try
            {
                NewObject = ProcessMemberAsStaticReferencedType(MemberName, ParamValues);
                return NewObject;
            }
            catch (System.Exception)
            {
                
            }
            throw (new System.ArgumentException(string.Format("Could not find a match for {0} on object {1}", MemberName, ObjectType.ToString())));
        }

        /// <summary>
        /// Returns the Type object itself for the first type, in assembly order, whose simple Name
        /// equals ClassName; namespaces are ignored.
        /// </summary>
        public static object ProcessMemberAsStaticReferencedType(string ClassName, string[] ParamValues)
        {

            Assembly currentAssembly = Assembly.GetEntryAssembly();
            List<Assembly> AllAssemblies = new List<Assembly>();
            AllAssemblies.Add(currentAssembly);
            GetAllAssemblies(currentAssembly, ref AllAssemblies);

            foreach (Assembly CurrentAss in AllAssemblies)
            {
                foreach (Type T in CurrentAss.GetTypes())
                {
                    if (T.Name == ClassName)
                    {
                        return T;
                    }
                }
            }
            throw (new System.ArgumentException(string.Format("Could not find a static class matching {0}.", ClassName)));
        }

        /// <summary>
        /// Finds a static method named Operand whose first parameter accepts CurrentObject and
        /// invokes it with the object first. Example: Operand Twice with ParamValues ["3"] is
        /// matched with the list [CurrentObject, "3"].
        /// </summary>
        public static object ProcessOperandAsExtensionMethod(object CurrentObject, string Operand, string[] ParamValues)
        {
            Type ObjectType = CurrentObject.GetType();
            object[] RetParams;
            Assembly currentAssembly = Assembly.GetEntryAssembly();
            List<Assembly> AllAssemblies = new List<Assembly>();
            AllAssemblies.Add(currentAssembly);
            GetAllAssemblies(currentAssembly, ref AllAssemblies);
            foreach (Assembly CurrentAss in AllAssemblies)
            {
                IEnumerable<MethodInfo> theMeths = GetExtensionMethods(CurrentAss, ObjectType, Operand);
                foreach (MethodInfo theMeth in theMeths)
                {
                    object[] par = new object[ParamValues.Length + 1];
                    for (int i = 0; i < ParamValues.Length; i++)
                    {
                        par[i + 1] = ParamValues[i];
                    }
                    par[0] = CurrentObject;
                    if (IsMethodParamMatch(theMeth, par, out RetParams))
                    {
                        object NewObject;
                        // No target is passed because the method is static; the first match in
                        // assembly order is used.
                        NewObject = theMeth.Invoke(null, RetParams);
                        return NewObject;
                    }
                }
            }
            throw (new System.ArgumentException(String.Format("Could not find a match for {0} on object {1}", Operand, ObjectType.ToString())));
        }

        /// <summary>
        /// Depth-first walk over referenced assemblies; the Contains check keeps each assembly once
        /// and stops reference cycles from recursing forever. The caller adds the starting assembly
        /// itself, and a reference that cannot be loaded throws out of AppDomain.Load.
        /// </summary>
        public static void GetAllAssemblies(Assembly StartingAssembly, ref List<Assembly> AssemblyList)
        {
            AssemblyName[] refAssemblies = StartingAssembly.GetReferencedAssemblies();
            foreach (AssemblyName assemblyName in refAssemblies)
            {
                Assembly ass = AppDomain.CurrentDomain.Load(assemblyName);
                if (!AssemblyList.Contains(ass))
                {
                    AssemblyList.Add(ass);
                    GetAllAssemblies(ass, ref AssemblyList);
                }
            }
        }
        /// <summary>
        /// This method checks for how close a method is to using the specific parameters.  
        /// This method basically tries to see if it can convert the parameters, if possible.
        /// It will return true, false, and return the new parameters if possible.
        /// </summary>
        /// <param name="MethodToMatch"></param>
        /// <param name="ParamValues"></param>
        /// <param name="NewParamValues"></param>
        /// <returns></returns>
        public static bool IsMethodParamMatch(MethodInfo MethodToMatch, object[] ParamValues, out object[] NewParamValues)
        {
            // NewParamValues is null only when the counts differ; when a conversion fails, false
            // is returned with a partly filled array.
            ParameterInfo[] ParamInfoToMatch = MethodToMatch.GetParameters();
            if (ParamInfoToMatch.Length == ParamValues.Length)
            {
                NewParamValues = new object[ParamInfoToMatch.Length];
                try
                {
                    for (int i = 0; i < ParamInfoToMatch.Length; i++)
                    {
                        System.Type ParType1 = ParamInfoToMatch[i].ParameterType;
                        System.Type ParType2 = ParamValues[i].GetType();
                        // An argument already of the parameter type, a subclass of it or an
                        // implementer of it passes unchanged; for an object parameter any non-null
                        // argument passes this way.
                        if (ParType1 == ParType2 || ParType2.IsSubclassOf(ParType1) || ParType2.GetInterfaces().Contains(ParType1))
                        {
                            NewParamValues[i] = ParamValues[i];
                        }
                        else
                        {

                            // Otherwise the parameter type's converter is used; strings are parsed
                            // with the invariant culture, so "1.5" becomes 1.5 for a double
                            // parameter whatever the current culture.
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(ParamInfoToMatch[i].ParameterType);
                            if (ParamValues[i] is string)
                            {
                                NewParamValues[i] = conv.ConvertFromInvariantString(ParamValues[i].ToString());
                            }
                            else if (conv.CanConvertFrom(ParamValues[i].GetType()))
                            {
                                // Non-string arguments convert only when the converter reports it
                                // can; otherwise the method does not match.
                                NewParamValues[i] = conv.ConvertFrom(ParamValues[i]);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A failed conversion such as "abc" to int, or a null argument, throws and
                    // counts as no match.
                    return false;
                }
                return true;
            }
            NewParamValues = null;
            return false;
        }

        /// <summary>
        /// Returns a deferred LINQ query, so types are scanned only when the result is enumerated.
        /// It keeps extension-marked methods of sealed, non-generic, top-level types whose first
        /// parameter type equals extendedType exactly, so methods written for a base class or
        /// interface of it are left out.
        /// </summary>
        public static IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, Type extendedType)
        {
            var query = from type in assembly.GetTypes()
                        where type.IsSealed && !type.IsGenericType && !type.IsNested
                        from method in type.GetMethods(BindingFlags.Static
                            | BindingFlags.Public | BindingFlags.NonPublic)
                        where method.IsDefined(typeof(System.Runtime.CompilerServices.ExtensionAttribute), false)
                        where method.GetParameters()[0].ParameterType == extendedType
                        select method;
            return query;
        }

        /// <summary>
        /// Unlike the overload above, this matches by name and needs neither the extension marker
        /// nor a sealed type: any static method of a non-generic, top-level type qualifies if its
        /// first parameter is extendedType, a base class of it, or one of its interfaces.
        /// </summary>
        public static IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, Type extendedType, string Name)
        {
            List<MethodInfo> methodList = new List<MethodInfo>();
            foreach (Type t in assembly.GetTypes())
            {
                if (t.IsGenericType || t.IsNested)
                {
                    continue;
                }
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (method.Name == Name && method.GetParameters().Length > 0)
                    {
                        Type CheckType = method.GetParameters()[0].ParameterType;
                        if (CheckType.IsClass)
                        {
                            if (CheckType == extendedType || extendedType.IsSubclassOf(CheckType))
                            {
                                methodList.Add(method);
                            }
                        }
                        if (CheckType.IsInterface)
                        {
                            foreach (Type t2 in extendedType.GetInterfaces())
                            {
                                // Interfaces are compared by GUID rather than by Type reference.
                                if (t2.GUID == CheckType.GUID)
                                {
                                    methodList.Add(method);

                                }
                            }
                        }

                    }
                }
            }
            return methodList;
        }
    }
}
