using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DalvoVel {
	/// <summary>
	/// Provides simple methods for cloning objects.
	/// </summary>
	public static class ObjectCopier {

        /// <summary>
        /// Creates an independant clone of an serializable object.
        ///  Uses Serialization/Deserialization
        /// </summary>
        /// <typeparam name="T">Generic type of the object</typeparam>
        /// <param name="source">The object to be cloned</param>
        /// <returns>The cloned object</returns>
		public static T Clone2<T>(T source) {
			if (!typeof(T).IsSerializable) {
				throw new ArgumentException("The type must be serializable.", "source");
			}

			// Don't serialize a null object, simply return the default for that object
			if (Object.ReferenceEquals(source, null)) {
				return default(T);
			}

			IFormatter formatter = new BinaryFormatter();
			Stream stream = new MemoryStream();
			using (stream) {
				formatter.Serialize(stream, source);
				stream.Seek(0, SeekOrigin.Begin);
				return (T)formatter.Deserialize(stream);
			}
		}
	}

	public static class SSMisc {
		public static string ArrayJoin(string Seperator, string[] ArrayObject, bool isStringValue) {
			string Result = "";
			if (ArrayObject.GetLength(0) >= 1) {
				for (int i = 0; i <= ArrayObject.Length - 2; i++) {
					if (isStringValue == false) {
						Result += ArrayObject[i];
					}
					else {
						Result += "'" + ArrayObject[i] + "'";
					}
					Result += Seperator;
				}
			}
			else {
				return "";
			}

			if (isStringValue == false) {
				Result += ArrayObject[ArrayObject.Length - 1];
			}
			else {
				Result += "'" + ArrayObject[ArrayObject.Length - 1] + "'";
			}

			return Result;

		}


		public static string ArrayJoin(string Seperator, ArrayList ArrayObject, bool isStringValue) {
			string Result = "";
			if (ArrayObject.Count >= 2) {
				for (int i = 0; i <= ArrayObject.Count - 2; i++) {
					if (isStringValue == false) {
						Result += ArrayObject[i].ToString();
					}
					else {
						Result += "'" + ArrayObject[i].ToString() + "'";
					}
					Result += Seperator;
				}
			}
			else {
				if (ArrayObject.Count == 1) {
					return isStringValue ? "'" + ArrayObject[0].ToString() + "'" : ArrayObject[0].ToString();
				}
				return "";
			}

			if (isStringValue == false) {
				Result += ArrayObject[ArrayObject.Count - 1].ToString();
			}
			else {
				Result += "'" + ArrayObject[ArrayObject.Count - 1].ToString() + "'";
			}

			return Result;

		}


		public static string ArrayJoin(string Seperator, DataTable tempDataTable, string ColumnName, bool isStringValue) {
			string Result = "";
			if (tempDataTable.Rows.Count >= 1) {
				for (int i = 0; i <= tempDataTable.Rows.Count - 2; i++) {
					if (isStringValue == false) {
						Result += tempDataTable.Rows[i][ColumnName].ToString();
					}
					else {
						Result += "'" + tempDataTable.Rows[i][ColumnName].ToString() + "'";
					}
					Result += Seperator;
				}
			}
			else {
				return "";
			}

			if (isStringValue == false) {
				Result += tempDataTable.Rows[tempDataTable.Rows.Count - 1][ColumnName].ToString();
			}
			else {
				Result += "'" + tempDataTable.Rows[tempDataTable.Rows.Count - 1][ColumnName].ToString() + "'";
			}

			return Result;

		}


		public static string ArrayJoin(string Seperator, DataRow[] tempDataTable, string ColumnName, bool isStringValue) {
			string Result = "";
			if (tempDataTable.Length >= 1) {
				for (int i = 0; i <= tempDataTable.Length - 2; i++) {
					if (isStringValue == false) {
						Result += tempDataTable[i][ColumnName].ToString();
					}
					else {
						Result += "'" + tempDataTable[i][ColumnName].ToString() + "'";
					}
					Result += Seperator;
				}
			}
			else {
				return "";
			}

			if (isStringValue == false) {
				Result += tempDataTable[tempDataTable.Length - 1][ColumnName].ToString();
			}
			else {
				Result += "'" + tempDataTable[tempDataTable.Length - 1][ColumnName].ToString() + "'";
			}

			return Result;

		}

		public static string ArrayJoin(string Seperator, List<string> ListObject, bool isStringValue) {
			string Result = "";
			if (ListObject.Count >= 2) {
				for (int i = 0; i <= ListObject.Count - 2; i++) {
					if (isStringValue == false) {
						Result += ListObject[i];
					}
					else {
						Result += "'" + ListObject[i] + "'";
					}
					Result += Seperator;
				}
			}
			else {
				if (ListObject.Count == 1) {
					return isStringValue ? "'" + ListObject[0] + "'" : ListObject[0];
				}
				return "";
			}

			if (isStringValue == false) {
				Result += ListObject[ListObject.Count - 1];
			}
			else {
				Result += "'" + ListObject[ListObject.Count - 1] + "'";
			}

			return Result;

		}


		#region Enum Helpers

		public static class MiscEnum {

			public static string[] ReturnEnumNames(Type EnumType) {
				return Enum.GetNames(EnumType);
			}

			public static bool DoesStringBelong(Type EnumType, string EnumString) {
				string[] EnumNames = Enum.GetNames(EnumType);
				for (int i = 0; i <= EnumNames.GetUpperBound(0); i++) {
					if (EnumString == EnumNames[i]) {
						return true;
					}
				}
				return false;
			}
		
			public static int ReturnEnumValue(Type EnumType, string EnumString) {


				int Result = (int)Enum.Parse(EnumType, EnumString);
				return Result;

			}
		
		}

		#endregion

		#region TriState Class

		public class TriState {
			bool isTrue;
			bool isFalse;
			//==unknown

			public TriState() {
			}

			public TriState(bool? Value) {
				if (Value.HasValue) {
					IsTrue = Value.Value;
				}
			}

			public TriState(bool Value) {
				IsTrue = Value;
			}

			public bool IsTrue {
				get {
					if (IsUnknown == true) {
						return false;
					}

					return isTrue;
				}
				set {
					if (value == true) {
						isTrue = true;
						isFalse = false;
					}
					else {
						isTrue = false;
						isFalse = true;
					}
				}
			}

			public bool IsFalse {
				get {
					if (IsUnknown == true) {
						return false;
					}

					return isFalse;
				}
				set {
					IsTrue = !value;
				}
			}

			public bool IsUnknown {
				get {
					if (isTrue == isFalse) {
						return true;
					}
					return false;
				}
				set {
					if (value == false) {
						throw new Exception("Can not set unknown property to false");
					}

					isTrue = false;
					isFalse = false;

				}
			}

			public override bool Equals(object obj) {
				if (!(obj is TriState)) {
					return false;
				}

				return IsEqual((TriState)obj);

			}

			public bool IsEqual(TriState T1) {
				if (((T1.IsTrue == true) && (this.IsTrue == true)) || ((T1.IsFalse == true) && (this.IsFalse == true)) || ((T1.IsUnknown == true) && (this.IsUnknown == true))) {
					return true;
				}
				else {
					return false;
				}
			}

			public bool IsEqual(bool B1) {
				if ((B1 == true) && (this.IsTrue == true) || ((B1 == false) && (this.IsFalse == true))) {
					return true;
				}
				return false;
			}

			public override int GetHashCode() {
				return IsTrue ? 1 : (IsFalse ? 2 : 0);
			}

			//logical not

			public static TriState operator !(TriState T1) {

				if (T1.IsUnknown == true) {
					return T1;
				}
				else {
					return new TriState(!T1.IsTrue);
				}
			}

			//logical and

			public static TriState operator &(TriState T1, TriState T2) {

				if ((T1.IsUnknown == true) || (T2.IsUnknown == true)) {
					return new TriState();
				}
				else {
					return new TriState(T1.IsTrue && T2.IsTrue);
				}
			}

			//logical or
			public static TriState operator |(TriState T1, TriState T2) {

				if ((T1.IsUnknown == true) || (T2.IsUnknown == true)) {
					return new TriState();
				}
				else {
					return new TriState(T1.IsTrue || T2.IsTrue);
				}
			}

			//true/false operators
			//must be both true and false overrides
			public static bool operator true(TriState T1) {
				return T1.IsTrue;
			}

			public static bool operator false(TriState T1) {
				return T1.IsFalse;
			}

			public static bool operator ==(TriState T1, TriState T2) {
				if (Object.ReferenceEquals(T1, null) || Object.ReferenceEquals(T2, null)) {
					return Object.ReferenceEquals(T1, T2);
				}
				return T1.IsEqual(T2);
			}

			public static bool operator !=(TriState T1, TriState T2) {
				return !(T1 == T2);
			}

			public static bool operator ==(TriState T1, bool B2) {

				return T1.IsEqual(B2);

			}

			public static bool operator !=(TriState T1, bool B2) {

				return !T1.IsEqual(B2);

			}

			public static bool operator ==(Boolean B2, TriState T1) {

				return T1.IsEqual(B2);
			}

			public static bool operator !=(Boolean B2, TriState T1) {

				return !T1.IsEqual(B2);

			}

			public static implicit operator TriState(bool B1) {

				return new TriState(B1);
			}

			public static implicit operator TriState(bool? B1) {

				return new TriState(B1);
			}

			public override string ToString() {
				if (IsTrue == true) {
					return "True";
				}
				if (IsFalse == true) {
					return "False";
				}
				return "Unknown";
			}





		}
		#endregion

		#region FlagStack class

		/// <summary>
		/// Provides a boolean flag class that keeps a boolean value stack utilizing push/pop
		/// </summary>
		public class FlagStack {
			int stackCount;
			bool lastSetChanged;//specifies if the last pop/push changed the stackstatus

			bool initialValue;

			/// <summary>
			/// The initial value that is used for the Value property in a starting state
			/// </summary>
			/// <param name="InitialValue"></param>
			public FlagStack(bool InitialValue) {
				initialValue = InitialValue;
			}

			public FlagStack(bool InitialValue, bool AutoIncludeFirstSet) {
				initialValue = InitialValue;

				if (AutoIncludeFirstSet == true) {
					Set(!initialValue);
				}
			}

			public bool Set(bool Value) {
				if (Value != initialValue) {
					if (stackCount == 0) {
						lastSetChanged = true;
					}
					else {
						lastSetChanged = false;
					}
					stackCount += 1;
				}
				else {
					if (stackCount == 0) {
						throw new Exception("Flagstack error, more pops than pushes");
					}
					else {
						stackCount -= 1;
						if (stackCount == 0) {
							lastSetChanged = true;
						}
						else {
							lastSetChanged = false;
						}
					}
				}


				return Value;
			}

			/// <summary>
			/// Indicates whether the last operation changed the stack value (push from initial state, pop back to initial state)
			/// Useful for checking whether a change (push, pop) was the first push or whether the last pop changed from
			/// non initial to initial condition.
			/// Example: If you push three times into a stack, this property only indicates the first push
			/// </summary>
			public bool LastSetChanged {
				get {
					return lastSetChanged;
				}
			}

			/// <summary>
			/// The current flag value being pushed or popped through the stack.
			/// </summary>
			public bool Value {
				get {
					if (stackCount == 0) {
						return initialValue;
					}
					else {
						return !initialValue;
					}
				}
			}

			public int StackCount {
				get {
					return stackCount;
				}
			}




		}

		#endregion

		#region Profiler

		public class Profiler {

			public static Dictionary<string, Profiler> Profiles = new Dictionary<string, Profiler>();

			long _startTime;
			long _lastTime;
			public static void StartClock(string ProfileName) {

				if (!Profiles.ContainsKey(ProfileName)) {
					Profiles.Add(ProfileName, new Profiler());
				}

				Profiler CurrentProfile = Profiles[ProfileName];

				CurrentProfile._startTime = DateTime.Now.Ticks;
				CurrentProfile._lastTime = CurrentProfile._startTime;

			}

			public static long GetCurrentTick(string ProfileName) {
				Profiler CurrentProfile = Profiles[ProfileName];
				return DateTime.Now.Ticks - CurrentProfile._startTime;
			}

			public static long GetDiff(string ProfileName) {
				Profiler CurrentProfile = Profiles[ProfileName];

				long lastTicksLocal = CurrentProfile._lastTime;
				CurrentProfile._lastTime = DateTime.Now.Ticks;
				return CurrentProfile._lastTime - lastTicksLocal;
			}

			public static void PrintTick(string ProfileName, string Label) {
				PrintTick(ProfileName, Label, 1);
			}

			public static void PrintTick(string ProfileName, string Label, long DividedBy) {
			}

			public static void PrintDiff(string ProfileName, string Label) {
				PrintDiff(ProfileName, Label, 1);
			}

			public static void PrintDiff(string ProfileName, string Label, long DividedBy) {
			}

            public Profiler() { }
		}

		#endregion

		#region EnumHelper Class
		/// <summary>
		/// This class specifically helps handles
		/// Enum extensions such as text descriptions
		/// for Enums.
		/// To set an enum description:
		/// <code>
		/// Public enum Test as ShortTest
		/// [Description("Long Test")] ShortTest
		/// </code>
		/// </summary>
		public static class EnumHelper {
			public static string GetDescription(Enum en) {
				Type type = en.GetType();

				MemberInfo[] memInfo = type.GetMember(en.ToString());

				if (memInfo != null && memInfo.Length > 0) {
					object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

					if (attrs != null && attrs.Length > 0)
						return ((DescriptionAttribute)attrs[0]).Description;
				}

				return en.ToString();
			}

			/// <summary>
			/// Return a binding list that you
			/// can bind to, to display the Enum list.
			/// This method does not return the current
			/// value.
			/// </summary>
			/// <param name="EnumType">type of the enum</param>
			/// <returns>Default descriptions if set. If description not set uses the enum value itself.</returns>
			public static SortableBindingList<string> GetList(Type EnumType) {
				SortableBindingList<string> lb = new SortableBindingList<string>();
				FieldInfo[] fi = EnumType.GetFields();
				foreach (FieldInfo field in fi) {
					object[] attrs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);

					if (attrs != null && attrs.Length > 0) {
						lb.Add(((DescriptionAttribute)attrs[0]).Description);

					}
				}
				return lb;
			}

			/// <summary>
			/// Returns an Enum value from Text or Description Text value.
			/// </summary>
			/// <param name="Description">Text or Description value to returns value for</param>
			/// <param name="EnumType">Type of the Enum</param>
			/// <returns></returns>
			public static Enum GetEnumfromDescription(string Description, Type EnumType) {
				MemberInfo[] fi = EnumType.GetFields();
				foreach (MemberInfo field in fi) {
					if (field.Name == Description) {
						return (Enum)Enum.Parse(EnumType, field.Name);
					}
					object[] attrs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					foreach (object oAttr in attrs) {
						if (oAttr.GetType() == typeof(DescriptionAttribute)) {
							if (((DescriptionAttribute)oAttr).Description == Description || field.Name == Description) {
								return (Enum)Enum.Parse(EnumType, field.Name);
							}
						}
					}
				}
				return null;
			}

		}
		#endregion

	}

}
