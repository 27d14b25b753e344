/*
 * Keeps a process-wide registry of EDP types, a static SortableBindingList keyed by TypeName. The
 * static constructor seeds it from the "BasicEDPTypes" XML string in the assembly's MiscResources
 * resource. The three NewEDPType overloads return the already registered instance when the name
 * exists, so types added through them stay unique by name. The XML overload also rejects a
 * redefinition whose units, user-defined flag or dimension differ. Equals and == compare TypeName
 * only. InputXML and OutputXML carry the four properties through "EDPType" elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Resources;
using System.Reflection;
using BusinessBase;

namespace PactNet.Fragilities
{
    [Serializable()]
    public class clsEDPType : clsBusinessBase<clsEDPType>
    {
        /// <summary>
        /// Describes how many values an EDP of this type has; the member comments give the meaning
        /// of each.
        /// </summary>
        public enum DimensionType
        {
            Unknown,
            NumLevels, //Num of Levels only
            NumLevelsPlusOne,  //num of levels plus ground
            SingleValue  //Num of locations or directionality = 1
        }

        /// <summary>
        /// Shared by all callers. The public setter replaces the whole registry, which bypasses the
        /// uniqueness the NewEDPType methods keep.
        /// </summary>
        private static DalvoVel.SortableBindingList<clsEDPType> _types;
        public static DalvoVel.SortableBindingList<clsEDPType> Types
        {
            get
            {
                return _types;
            }
            set
            {
                _types = value;
            }
        }
       
        /// <summary>
        /// Runs once, before the type is first used. Any exception here, from a missing resource,
        /// malformed XML or inconsistent entries, leaves the type unusable for the rest of the
        /// process.
        /// </summary>
        static clsEDPType()
        {
            _types = new DalvoVel.SortableBindingList<clsEDPType>();
            XDocument XMLDocument1 = null;
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("PactNet.Fragilities.MiscResources", System.Reflection.Assembly.GetExecutingAssembly());
            XMLDocument1 = System.Xml.Linq.XDocument.Parse(resourceManager.GetString("BasicEDPTypes"));
            LoadAllXML(XMLDocument1);
        }

        public static void LoadAllXML(XDocument XMLDocument1)
        {

            // First() takes the document's root element; each of its child elements is one EDP
            // type definition.
            foreach ( XElement EDPNode in XMLDocument1.Elements().First().Elements())
            {
                // Goes through the XML overload, so a repeated name in the document is merged when
                // consistent and rejected otherwise.
                NewEDPType(EDPNode);
            }
        }


        /// <summary>
        /// Returns the registered instance when the name already exists; otherwise it creates and
        /// registers a new type. An empty name throws ArgumentException from the TypeName setter.
        /// </summary>
        public static clsEDPType NewEDPType(string TheTypeName)
        {
            if (DoesEDPTypeExist(TheTypeName))
            {
                return GetEDPTypeByName(TheTypeName);
            }
            else
            {
                clsEDPType ReturnEDPType = new clsEDPType(TheTypeName);
                ReturnEDPType.TypeName = TheTypeName;
                Types.Add(ReturnEDPType);
                return ReturnEDPType;
            }
        }

        /// <summary>
        /// When the name already exists, the registered instance is returned and the units, flag
        /// and dimension arguments are ignored.
        /// </summary>
        public static clsEDPType NewEDPType(string TheTypeName, DalvoVel.SSLocalization.Unit TheDefaultUnits, bool TheUserDefined, clsEDPType.DimensionType TheDimension)
        {
            clsEDPType ReturnEDPType = null;
            if (DoesEDPTypeExist(TheTypeName))
            {
                return GetEDPTypeByName(TheTypeName);
            }
            else
            {
                try
                {
                    ReturnEDPType = new clsEDPType(TheTypeName);
                    ReturnEDPType.TypeName = TheTypeName;
                    ReturnEDPType.DefaultUnits = TheDefaultUnits;
                    ReturnEDPType.UserDefined = TheUserDefined;
                    ReturnEDPType.Dimension = TheDimension;
                }
                catch (Exception ex)
                {
                    // Setter failures, such as a blank name, are wrapped so the caller sees a
                    // single error type with the cause kept as InnerException.
                    throw new Exception("Error creating new EDP Type", ex);
                }
                Types.Add(ReturnEDPType);
                return ReturnEDPType;
            }
        }

        public static clsEDPType NewEDPType(XElement EDPNode)
        {
            // The object is built from the XML first, so its name is known before the registry is
            // checked.
            clsEDPType ReturnEDPType = new clsEDPType();
            ReturnEDPType.InputXML(EDPNode);
            if (string.IsNullOrEmpty(ReturnEDPType.TypeName))
            {
                throw new FormatException("Invalid EDPType name in the fragilities");
            }
            if (DoesEDPTypeExist(ReturnEDPType.TypeName))
            {
                clsEDPType ExistingType = null;
                ExistingType = GetEDPTypeByName(ReturnEDPType.TypeName);
                // Units are compared by reference, so they match only when GetUnit returned the
                // same instance. The non-short-circuit | evaluates all three tests.
                if (!object.ReferenceEquals(ExistingType.DefaultUnits, ReturnEDPType.DefaultUnits) | !(ExistingType.UserDefined == ReturnEDPType.UserDefined) | !(ExistingType.Dimension == ReturnEDPType.Dimension))
                {
                    throw new FormatException("There are inconsistant EDPTypes in the fragilities; " + ReturnEDPType.TypeName + " was using " + ExistingType.DefaultUnits + " but another fragility wants it to be " + ReturnEDPType.DefaultUnits + " instead. Pact requires these to be consistent.");
                }
                else
                {
                    return ExistingType;
                }
            }
            else
            {
                Types.Add(ReturnEDPType);
                return ReturnEDPType;
            }
        }

        public static clsEDPType GetEDPTypeByName(string TheTypeName)
        {

            // Linear search that returns the first entry with an exactly equal name, or null when
            // there is none.
            foreach ( clsEDPType TempType in Types)
            {
                if ((TempType.TypeName == TheTypeName))
                {
                    return TempType;
                }
            }
            return null;
        }

        public static bool DoesEDPTypeExist(string TheTypeName)
        {

            foreach ( clsEDPType TempType in Types)
            {
                if ((TempType.TypeName == TheTypeName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removing a type that is not registered does nothing. Built-in types, those with
        /// UserDefined set to false, cannot be removed.
        /// </summary>
        public static void DeleteEDPType(clsEDPType DeletedEDPType)
        {
            if (Types.Contains(DeletedEDPType))
            {
                if (!DeletedEDPType.UserDefined)
                {
                    throw new ArgumentException("Can not delete non user-defined EDP Types");
                }
                Types.Remove(DeletedEDPType);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || obj.GetType() == typeof(DBNull))
            {
                return (false);
            }
            else
            {
                return (this.TypeName == ((clsEDPType)obj).TypeName);
            }
        }

        /// <summary>
        /// The reference check handles two nulls, and the (object) casts stop the null tests from
        /// calling this operator again.
        /// </summary>
        public static bool operator ==(clsEDPType EDPType1, clsEDPType EDPType2)
        {

            if (System.Object.ReferenceEquals(EDPType1, EDPType2))
            {
                return true;
            }

            if (((object)EDPType1 == null) || ((object)EDPType2 == null))
            {
                return false;
            }

            return EDPType1.TypeName == EDPType2.TypeName;
        }

        public static bool operator !=(clsEDPType EDPType1, clsEDPType EDPType2)
        {
            return !(EDPType1 == EDPType2);
        }

        /// <summary>
        /// Private constructors force callers through the NewEDPType methods, which do the
        /// registration and duplicate checks.
        /// </summary>
        private clsEDPType()
        {
        }

        private clsEDPType(string TheTypeName)
        {
            TypeName = TheTypeName;
        }


        private string _typeName;
        public string TypeName
        {
            get
            {
                return _typeName;
            }
            set
            {
                // Assigning the current value is a no-op, so the object is not marked dirty.
                if (_typeName != value)
                {
                    if (value == "")
                    {
                        throw new ArgumentException("Type name can not be blank");
                    }
                    _typeName = value;
                    MarkDirty("TypeName");
                }
            }
        }

        private DalvoVel.SSLocalization.Unit _defaultUnits;
        public DalvoVel.SSLocalization.Unit DefaultUnits
        {
            get
            {
                return _defaultUnits;
            }
            set
            {
                if (_defaultUnits != value)
                {
                    _defaultUnits = value;
                    MarkDirty("DefaultUnits");
                }
            }
        }

        private bool _userDefined;
        public bool UserDefined
        {
            get
            {
                return _userDefined;
            }
            set
            {
                if (_userDefined != value)
                {
                    _userDefined = value;
                    MarkDirty("UserDefined");
                }
            }
        }

        private DimensionType _dimension;
        public DimensionType Dimension
        {
            get { return _dimension; }
            set
            {
                if ((value != _dimension))
                {
                    _dimension = value;
                    MarkDirty("Dimension");
                }
            }
        }

        public override XElement OutputXML()
        {
            // Units are written by Name, and an empty string is written when no unit is set. The
            // element names match the ones InputXML reads, so the output can be read back.
            XElement EDPTypeNode = new XElement("EDPType", new object[] { new XElement("Dimension", Dimension), new XElement("TypeName", TypeName),  new XElement("DefaultUnits", DefaultUnits == null ? "" : DefaultUnits.Name),  new XElement("UserDefined", UserDefined) });
            return EDPTypeNode;
        }

        public override void InputXML(XElement EDPNode)
        {
            // Unknown, an empty string and false are the defaults passed to ReadXML for the four
            // elements.
            this.Dimension = DalvoVel.SSXML.ReadXML(EDPNode, "Dimension", DimensionType.Unknown);
            this.TypeName = DalvoVel.SSXML.ReadXML(EDPNode, "TypeName", "");
            this.DefaultUnits = DalvoVel.SSLocalization.GetUnit(DalvoVel.SSXML.ReadXML(EDPNode, "DefaultUnits", "").ToString());
            this.UserDefined = DalvoVel.SSXML.ReadXML(EDPNode, "UserDefined", false);
            // Loading goes through the setters, which mark the object dirty; these two calls reset
            // it to a clean, existing state.
            MarkClean();
            MarkOld();
        }

        public override string ToString()
        {
            return TypeName;
        }
    }           
}
