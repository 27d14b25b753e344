/*
 * Resolves types by name across the entry, current and referenced assemblies, then builds objects
 * or invokes members from nested parameter descriptions. A description is an Object[,] whose rows
 * hold a type or member name, a static flag, and a value that is a string, further rows, or null.
 * XMLGetObject and XMLGetObjects read such rows from Object elements with Name, Static and Value
 * attributes. CreateSubParams walks the rows recursively, turning enums, parsed value types and
 * constructed objects into argument arrays for GetObjectFromType or RunMethod. Wherever an object
 * is expected, a Type stands for static access to that type's members.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using System.Xml;

namespace DalvoVel
{
    public static class SSReflection
    {
       

        /// <summary>
        /// Depricated use GetTypeFromUnknownAssembly
        /// </summary>
        /// <param name="ObjectName"></param>
        /// <returns></returns>
        public static Type GetStaticTypeFromUnknownAssembly(string ObjectName)
        {
            return GetTypeFromUnknownAssembly(ObjectName);
        }

        /// <summary>
        /// Only uses referenced assemblies
        /// </summary>
        /// <param name="ObjectName"></param>
        /// <returns></returns>
        public static Type GetTypeFromUnknownAssembly(string ObjectName)
        {
            // The search order is the entry assembly, then the assembly holding this class, then
            // each assembly the entry assembly references, then each one this assembly references.
            // The first match wins, and every lookup also tries the assembly-name prefix added by
            // GetTypeFromAssemblyAndName.
            Type TheType;
            
            // GetEntryAssembly returns null when the process was started from unmanaged code, so
            // the entry-assembly steps are then skipped.
            Assembly EntryAss = Assembly.GetEntryAssembly();
            TheType = EntryAss == null ? null : GetTypeFromAssemblyAndName(EntryAss, ObjectName);
            if (TheType != null)
                return TheType;

            TheType = GetTypeFromAssemblyAndName(Assembly.GetExecutingAssembly(), ObjectName);
            if (TheType != null)
                return TheType;

            if (EntryAss != null)
            foreach(AssemblyName Ass in EntryAss.GetReferencedAssemblies())
            {
                // A reference that fails to load is skipped, so the search goes on.
                try
                {
                    Assembly TheAssembly = Assembly.Load(Ass);
                        TheType = GetTypeFromAssemblyAndName(TheAssembly, ObjectName);
                        if (TheType != null)
                            return TheType;
                }
                catch
                {}
            }
            foreach (AssemblyName Ass in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
            {
                try
                {
                    Assembly TheAssembly = Assembly.Load(Ass);
                        TheType = GetTypeFromAssemblyAndName(TheAssembly, ObjectName);
                        if (TheType != null)
                            return TheType;
                }
                catch
                { }
            }

            // The method never returns null; a miss throws.
            throw (new Exception("GetTypeFromUnknownAssembly:" + ObjectName + " not found in any readily accessible assembly"));
        }

        /// <summary>
        /// Finds the Type for a particular class name, it needs the assembly
        /// </summary>
        /// <param name="RefAss"></param>
        /// <param name="ObjectName"></param>
        /// <returns></returns>
        public static Type GetTypeFromAssemblyAndName(Assembly RefAss, string ObjectName)
        {
	        // Tries the name as given, then prefixed with the assembly's simple name. For example,
	        // "Widget" in an assembly named "DalvoVel" is also tried as "DalvoVel.Widget". A miss
	        // returns null instead of throwing.
	        Type TheType=RefAss.GetType(ObjectName,false);
            if (TheType==null)
            {
                TheType=RefAss.GetType(RefAss.GetName().Name + "." + ObjectName,false);
                if (TheType == null)
                    return null;
            }
	        return TheType;
        }

        /// <summary>
        /// Finds the Type for a particular class name, its assumes that the assembly is the same as the current assembly
        /// </summary>
        /// <param name="ObjectName"></param>
        /// <returns></returns>
        public static Type GetTypeFromCurrentAssemblyAndName(string ObjectName)
        {
            // GetExecutingAssembly here is the assembly containing SSReflection, not the caller's.
            Assembly RefAss = Assembly.GetExecutingAssembly();
            return GetTypeFromAssemblyAndName(RefAss, ObjectName);
        }

        /// <summary>
        /// Returns an object (instance - or factory instance if the method is 'static') of a particular class name, it assumes that the assembly is the same as the current assembly
        /// </summary>
        /// <param name="ObjectName"></param>
        /// <param name="ConstructorArgs"></param>
        /// <param name="ForceStatic">This forces the return value to be a reference to the Type</param>
        /// <returns></returns>
        public static Object GetObjectFromCurrentAssemblyAndName(string ObjectName, Object[] ConstructorArgs, bool ForceStatic)
        {
            Assembly RefAss = System.Reflection.Assembly.GetExecutingAssembly();
            return GetObjectFromAssemblyAndName(RefAss, ObjectName, ConstructorArgs, ForceStatic);
        }

        /// <summary>
        /// Returns an object (instance - or factory instance if the method is 'static') of a particular class name, but only if it fid it in one of the referenced assemblies
        /// </summary>
        /// <param name="ObjectName"></param>
        /// <param name="ConstructorArgs"></param>
        /// <returns></returns>
        public static Object GetObjectFromUnknownAssembly(string ObjectName, Object[] ConstructorArgs, bool ForceStatic)
        {
            // Throws if the type is found nowhere; otherwise GetObjectFromType decides between an
            // instance and the Type.
            Type TheType = GetTypeFromUnknownAssembly(ObjectName);
            Object TheObject = GetObjectFromType(TheType, ConstructorArgs, ForceStatic);
            return TheObject;
        }

    /// <summary>
    /// Returns an object (instance - or factory instance if the method is 'static') of a particular class name, it demands the assembly
    /// </summary>
    /// <param name="RefAss"></param>
    /// <param name="ObjectName"></param>
    /// <param name="ConstructorArgs"></param>
    /// <returns></returns>
    public static Object GetObjectFromAssemblyAndName(Assembly RefAss, string ObjectName, Object[] ConstructorArgs, bool ForceStatic)
        {
	        Type TheType=GetTypeFromAssemblyAndName(RefAss,ObjectName);
            if (TheType==null)
		        throw(new Exception("GetObjectFromAssemblyAndName: Could not find " + RefAss.FullName + "." + ObjectName));
	        return GetObjectFromType(TheType,ConstructorArgs,ForceStatic);
        }

        /// <summary>
        /// Depricated Use GetObjectFromType instead
        /// </summary>
        /// <param name="RefAss"></param>
        /// <param name="ObjectName"></param>
        /// <param name="ConstructorArgs"></param>
        /// <returns></returns>
	    public static Object GetStaticObjectFromAssemblyAndName(Assembly RefAss, string ObjectName, Object[]ConstructorArgs)
        {
	        // Returns the resolved Type itself, or null, as the static target for RunMethod.
	        Type TheType=GetTypeFromAssemblyAndName(RefAss,ObjectName);
	        return TheType;
        }

        /// <summary>
        /// Returns an object (instance - or factory instance if the method is 'static') or a type, depending on what is valid as an object instance
        /// </summary>
        /// <param name="ObjectType"></param>
        /// <param name="ConstructorArgs"></param>
        /// <returns></returns>
	    public static Object GetObjectFromType(Type ObjectType, Object[]ConstructorArgs, bool ForceStatic)
        {
            // Decisions run in order. A null type throws. System.String returns the first argument
            // unchanged, so ConstructorArgs must hold one element. A type with no public instance
            // constructor, such as a static class or Int32, is returned as the Type. ForceStatic
            // also returns the Type. Otherwise Activator.CreateInstance picks a public constructor
            // matching the arguments.
            if (ObjectType == null)
                throw (new Exception("GetObjectFromType: ObjectType is null"));
            if (ObjectType == typeof(string))
            {
                return ConstructorArgs[0];
            }
            //If there are no constructors, its a static call
            if (ObjectType.GetConstructors(BindingFlags.Instance | BindingFlags.Public).GetLength(0) == 0)
                return ObjectType;
            // CreateValueType passes true here, so that even a value type declaring constructors
            // yields its Type for a static Parse call.
            if (ForceStatic)
                return ObjectType;
            else
            {
                try
                {
                    // A null ConstructorArgs means the parameterless constructor.
                    return Activator.CreateInstance(ObjectType, ConstructorArgs);
                }
                catch(Exception e)
                {
                    throw (new Exception("GetObjectFromType: Failed to run Constructor " + ObjectType.ToString() + "(" + ConstructorArgs.ToString() + ")" , e));
                }
            }
        }




        /// <summary>
        /// Checks a method exists in a class
        /// </summary>
        /// <param name="ObjectType"></param>
        /// <param name="MethodName"></param>
        /// <param name="ForceStatic"></param>
        /// <returns></returns>
        public static bool IsMethodExist(Type ObjectType, string MethodName, bool ForceStatic)
        {
            // Matches any overload by exact, case-sensitive name. ForceStatic chooses static
            // members, otherwise instance ones, public or not.
            MethodInfo[] MIS;
            if (ForceStatic)
                MIS=ObjectType.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            else
                MIS = ObjectType.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (MethodInfo MI in MIS)
            {
                if (MI.Name == MethodName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Requires a method whose parameters fit the given types; any lookup error, such as a null
        /// type array or an ambiguous match, counts as absent.
        /// </summary>
        public static bool IsMethodExist(Type ObjectType, string MethodName, Type[]MethodArgTypes, bool ForceStatic)
        {
            try
            {
                MethodInfo CI;
                if (ForceStatic)
                    CI = ObjectType.GetMethod(MethodName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, MethodArgTypes, null);
                else
                    CI = ObjectType.GetMethod(MethodName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, MethodArgTypes, null);
                if (CI == null)
                    return false;
                return true;
            }
            catch{}
            return false;
        }

        public static bool IsMethodExist(Type ObjectType, string MethodName, Object[] MethodArgs, bool ForceStatic)
        {
            // Every argument must be non-null, since its runtime type forms the signature.
            Type[] MethodArgTypes = new Type[MethodArgs.Length];
            for (int i = 0; i < MethodArgs.Length; i++)
            {
                MethodArgTypes[i] = MethodArgs[i].GetType();
            }
            return IsMethodExist(ObjectType, MethodName, MethodArgTypes, ForceStatic);
        }

        /// <summary>
        /// Name-only match over properties of the chosen kind, public or not; IsFieldExist below
        /// does the same for fields.
        /// </summary>
        public static bool IsPropertyExist(Type ObjectType, string PropertyName, bool ForceStatic)
        {
            PropertyInfo[] MIS;
            if (ForceStatic)
                MIS = ObjectType.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            else
                MIS = ObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (PropertyInfo MI in MIS)
            {
                if (MI.Name == PropertyName)
                    return true;
            }
            return false;
        }

        public static bool IsFieldExist(Type ObjectType, string FieldName, bool ForceStatic)
        {
            FieldInfo[] MIS;
            if (ForceStatic)
                MIS = ObjectType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            else
                MIS = ObjectType.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo MI in MIS)
            {
                if (MI.Name == FieldName)
                    return true;
            }
            return false;
        }

        public static List<string> ReturnClassProperties(Type ObjectType)
        {
            List<string> PropertyList = new List<string>();
            // Only instance properties, public and non-public, are listed, by name.
            PropertyInfo[] MIS = ObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (PropertyInfo MI in MIS)
                PropertyList.Add(MI.Name);
            return PropertyList;
        }

        /// <summary>
        /// This runs a Method, Property or Field. 
        /// </summary>
        /// <param name="ObjectClass"></param>
        /// <param name="MethodName"></param>
        /// <param name="MethodArgs"></param>
        /// <returns></returns>
        public static Object RunMethod(Object ObjectClass, string MethodName, Object[] MethodArgs)
        {
            // Tries, in order, a method whose parameters fit the argument types, then a property,
            // then a field of that name. For a property or field, the arguments are ignored and
            // only its value is read. A Type passed as ObjectClass means static members of that
            // type; any other object means its instance members. For example,
            // RunMethod(typeof(int), "Parse", new Object[]{"42"}) finds static Int32.Parse(string)
            // and returns boxed 42.
            MethodInfo MI;
            PropertyInfo PI;
            FieldInfo FI;
            bool ForceStatic=false;
            if (ObjectClass == null)
                throw (new Exception("RunMethod: ObjectClass is null"));
            Type ObjectType;
            Type[] ArgDataTypeList;
            if (MethodArgs == null || MethodArgs.Length==0)
                ArgDataTypeList = new Type[0];
            else
            {
                ArgDataTypeList = new Type[MethodArgs.GetLength(0)];
                for (int i = 0; i < MethodArgs.GetLength(0); i++)
                    ArgDataTypeList[i] = MethodArgs[i].GetType();
            }
            if (ObjectClass is Type)
            {
                ObjectType = (Type)ObjectClass;
                ForceStatic = true;
            }
            else
            {
                ObjectType = ObjectClass.GetType();
                ForceStatic = false;
            }

            // These are the same flags as the Is*Exist checks, so the member fetched is the one
            // just confirmed.
            BindingFlags MemberFlags = BindingFlags.NonPublic | BindingFlags.Public | (ForceStatic ? BindingFlags.Static : BindingFlags.Instance);
            if (IsMethodExist(ObjectType, MethodName, ArgDataTypeList, ForceStatic))
            {
                MI = ObjectType.GetMethod(MethodName, MemberFlags, null, ArgDataTypeList, null);
                return MI.Invoke(ObjectClass, MethodArgs);
            }
            else if (IsPropertyExist(ObjectType, MethodName, ForceStatic))
            {
                PI = ObjectType.GetProperty(MethodName, MemberFlags);
                return PI.GetValue(ObjectClass, null);
            }
            else if (IsFieldExist(ObjectType, MethodName, ForceStatic))
            {
                FI = ObjectType.GetField(MethodName, MemberFlags);
                return FI.GetValue(ObjectClass);
            }

            throw(new Exception("RunMethod: No matching signature found for " + MethodName + "(" + ArgDataTypeList.ToString() + ")"));
        }

        /// <summary>
        /// Gets the type itself as a static target and calls its Parse method with the string, e.g.
        /// Int32 with "7" yields boxed 7. A type without a matching Parse, or text that does not
        /// parse, is rethrown with the type and value in the message. Enums are also value types,
        /// but EvaluateSingleObject sends them to CreateEnum.
        /// </summary>
        public static Object CreateValueType(Type ObjectType, string Value)
        {
            if (!ObjectType.IsValueType)
                throw (new Exception("CreateValueType:" + ObjectType.ToString() + " is not a value type"));
            Object TheObject;
            try
            {
                Object TheType = GetObjectFromType(ObjectType, null, true);
                TheObject = RunMethod(TheType,"Parse", new Object[]{Value});
            }
            catch (Exception e)
            {
                throw (new Exception("CreateValueType:" + ObjectType.ToString() + "(" + Value + ") does not parse", e));
            }
            return TheObject;
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and accepts a member name, a numeric string, or
        /// comma-separated names for flags, e.g. "Read, Write".
        /// </summary>
        public static Object CreateEnum(Type ObjectType, string Value)
        {
            if (!ObjectType.IsEnum)
                throw (new Exception("CreateEnum:" + ObjectType.ToString() + " is not an Enum"));
            Object TheObject;
            try
            {
                TheObject = Enum.Parse(ObjectType, Value);
            }
            catch (Exception e)
            {
                throw (new Exception("CreateEnum:" + ObjectType.ToString() + "(" + Value + ")does not an parse", e));
            }
            if (TheObject == null)
                throw (new Exception("CreateEnum:" + ObjectType.ToString() + "(" + Value + ")does not an parse"));
            return TheObject;
        }

        /// <summary>
        /// This creates a method and a set of parameters that create the method parameters (recursively) with ForceStatic==false
        /// </summary>
        /// <param name="ObjectClass"></param>
        /// <param name="SubParamList">This is the method name</param>
        /// <returns></returns>
        public static Object RunMethodWithParamArray(Object ObjectClass, Object[,] SubParamList)
        {
            // Only the first row is read. [0,0] is the method name, and [0,2] is either null,
            // meaning no arguments, or nested rows built into arguments by CreateSubParams. [0,1]
            // is not read, since the kind of ObjectClass decides static or instance. A string in
            // [0,2], as from a Value attribute, fails the cast.
            if (SubParamList[0, 2] == null)
            {
                return RunMethod(ObjectClass, (string)SubParamList[0, 0], new Object[0]);
            }
            Object[] SubParams = CreateSubParams((Object[,])SubParamList[0, 2]);
            return RunMethod(ObjectClass, (string)SubParamList[0, 0], SubParams);
        }

        /// <summary>
        /// Recursively creates an object and its constructor
        /// </summary>
        /// <param name="ObjectName"></param>
        /// <param name="ForceStatic"></param>
        /// <param name="SubParamList"></param>
        /// <returns></returns>
        public static Object CreateObjectWithSubParams(string ObjectName, bool ForceStatic, Object[,] SubParamList)
        {
            // Arguments are built first, so a failure in any nested row throws before the outer
            // type is looked up.
            Object[] SubParams = CreateSubParams(SubParamList);
            return GetObjectFromUnknownAssembly(ObjectName, SubParams, ForceStatic);   
        }

        /// <summary>
        /// Create a set of paramaters, recursively
        /// </summary>
        /// <param name="SubParamList"></param>
        /// <returns></returns>
        public static Object[] CreateSubParams(Object[,] SubParamList)
        { 
            // Row i holds the type name in column 0, a boxed bool static flag in column 1 (any
            // other value fails the unboxing cast), and the value in column 2. For example, a row
            // whose type resolves to Int32 with value "5" becomes boxed 5, and a row holding
            // nested rows becomes a constructed object.
            Object[] SubParams = new Object[SubParamList.GetLength(0)];
            for (int i = 0; i < SubParamList.GetLength(0); i++)
            {
                Type ObjectType = GetTypeFromUnknownAssembly(SubParamList[i, 0].ToString());
                if (ObjectType == null)
                    throw (new Exception("CreateSubParams: Type " + SubParamList[i, 0].ToString() + " is not valid"));

                SubParams[i] = EvaluateSingleObject(ObjectType, SubParamList[i, 2], (bool)SubParamList[i, 1]);
            }
            return SubParams;
        }

        /// <summary>
        /// Value types are parsed from the value's string form, enums by name. A nested Object[,]
        /// is built recursively into constructor arguments. Any other value becomes the sole
        /// constructor argument, and for System.String it comes back unchanged.
        /// </summary>
        public static Object EvaluateSingleObject(Type ObjectType, Object SubParams, bool ForceStatic)
        {
            try
            {
                if (ObjectType.IsValueType)
                {
                    if (ObjectType.IsEnum)
                        return CreateEnum(ObjectType, SubParams.ToString());
                    else
                        return CreateValueType(ObjectType, SubParams.ToString());
                }
                else if (SubParams.GetType() == typeof(Object[,]))
                {
                    Object[] SubValues = CreateSubParams((Object[,])SubParams);
                    return SSReflection.GetObjectFromType(ObjectType, SubValues, ForceStatic);
                }
                else
                    return SSReflection.GetObjectFromType(ObjectType, new Object[] { SubParams }, ForceStatic);
            }
            catch (Exception e)
            {
                throw (new Exception("EvaluateSingleObject: " + SubParams.ToString() + " is not valid", e));
            }
        }


        // Loads an array of objects from an XML config node
         public static Object XMLCreateSubParams(XmlNode OptionNode)
        {
            // Only the first attribute of the first Key and Value children is read, so those
            // elements must exist and carry an attribute.
            string KeyString = OptionNode.SelectNodes("./Key")[0].Attributes[0].Value;
            string ValueString = OptionNode.SelectNodes("./Value")[0].Attributes[0].Value;

            //Read the initial object
            XmlNode DataSourceNode = OptionNode.SelectNodes("./DataSource/Object")[0];
 
             // The DataSource Object gives one row; CreateSubParams turns it into a one-element
             // array whose object receives every Method call.
             Object[,] DataSourceParamList = SSReflection.XMLGetObject(DataSourceNode);            
            Object[] DataSourceSuperParams = SSReflection.CreateSubParams(DataSourceParamList);
            XmlNodeList Methods = DataSourceNode.SelectNodes("./Method");
            Object RetValue = new Object();
            // Each Method element's Name is the method and its child Object elements are the
            // arguments. The methods run in document order on the same object, and only the last
            // result is kept.
            foreach (XmlNode MethodNode in Methods)
            {
                Object[,] MethodParamList = SSReflection.XMLGetObject(MethodNode);
                RetValue = SSReflection.RunMethodWithParamArray(DataSourceSuperParams[0], MethodParamList);
            }

            // The cast requires that last result to implement IList, otherwise it throws
            // InvalidCastException. With no Method children, RetValue is a plain Object and fails
            // the same way.
            foreach (object O in (IList)RetValue)
            { }

            return RetValue;
        }

             // Loads an array of objects from an XML config node
             [System.Diagnostics.DebuggerHidden]
             public static Object[,] XMLGetObject(XmlNode RootObjectNode)
             {
                 //Use 2 dimensional array to also contain void
                 Object[,] ObjectParams = new object[1, 3];

                 // Builds a single row [Name, Static, Value]. A missing Name attribute throws, and
                 // a missing or unparsable Static becomes false. A missing Value attribute falls
                 // to the catch, where child Object elements are read recursively. For example,
                 // <Object Name="System.Int32" Value="5"/> gives ["System.Int32", false, "5"].
                 string ObjectName = RootObjectNode.Attributes["Name"].Value; //Connection

                 bool ObjectIsStatic;
                 try
                 { ObjectIsStatic = Boolean.Parse(RootObjectNode.Attributes["Static"].Value); }
                 catch { ObjectIsStatic = false; }
                 Object ObjectValue;
                 try
                 { ObjectValue = RootObjectNode.Attributes["Value"].Value; }
                 catch
                 { ObjectValue = SSReflection.XMLGetObjects(RootObjectNode); }


                 ObjectParams[0, 0] = ObjectName;//Connection
                 ObjectParams[0, 1] = ObjectIsStatic;
                 ObjectParams[0, 2] = ObjectValue;



                 return ObjectParams;
             }


             // Loads an array of objects from an XML config node
             public static object[,] XMLGetObjects(XmlNode RootObjectNode)
             {
                 Object[,] Ret;

                 // Only direct Object children count. With none, the result is a 0×3 array, which
                 // CreateSubParams turns into an empty argument list and so a parameterless
                 // constructor call.
                 XmlNodeList ObjectNL = RootObjectNode.SelectNodes("./Object");

                 Ret = new object[ObjectNL.Count, 3];
                 for (int i = 0; i < ObjectNL.Count; i++)
                 {
                     Object[,] Function = XMLGetObject(ObjectNL[i]);

                     Ret[i, 0] = Function[0, 0];
                     Ret[i, 1] = Function[0, 1];
                     Ret[i, 2] = Function[0, 2];
                 }



                 return Ret;
             }

    }
}
