/*
 * Loads a catalog of measurement types and their units from an embedded XML resource, then
 * supports values with units: converting, comparing, doing arithmetic, parsing text and formatting
 * for WinForms data binding. The static constructor runs LoadAllMeasurements, which passes each
 * Measurement element to MeasurementType.ImportMeasurementTypeXML; that method builds Unit objects
 * through Unit.InputXML and registers them in the shared MeasurementType.AllMeasurementTypes list.
 * Every later lookup scans that list in load order. Each conversion goes through QuickConvert,
 * which scales by the ratio of the two units' conversion factors. GetEquivUnit swaps a unit
 * between Metric and Imperial so values can be shown in the chosen system and parsed back into the
 * stored unit.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using System.Reflection;
using System.Data;
using System.Linq.Expressions;
using System.Collections;
using System.Resources;

namespace DalvoVel
{
    /// <summary>
    /// Static holder for the unit catalog and conversion helpers; its static constructor fills the
    /// catalog before any static member is used.
    /// </summary>
    [Serializable]
    public class SSLocalization
    {
        /// <summary>
        /// Unit systems; GetEquivUnit only swaps a unit when it is Metric or Imperial and the
        /// target is the other of those two, and leaves Unknown and Universal units as they are.
        /// </summary>
        public enum StandardSystems
        {
            Unknown,
            Metric,
            Imperial,
            Universal
        }

        /// <summary>
        /// A named kind of quantity such as length or area, holding its units and a default unit;
        /// instances are created only through MakeMeasurementType, which also registers them.
        /// </summary>
        public class MeasurementType
        {
            /// <summary>
            /// Registry of every loaded type in load order, shared by all lookups and parsers here;
            /// duplicate names are not rejected, so lookups return the first match.
            /// </summary>
            static public SortableBindingList<MeasurementType> AllMeasurementTypes;

            public string Name;
            public string DefaultUnitName;
            /// <summary>
            /// Stays this blank Unit if no imported unit's Name equals DefaultUnitName.
            /// </summary>
            public Unit DefaultUnit = new Unit();
            public SortableBindingList<Unit> AllUnits = new SortableBindingList<Unit>();


            /// <summary>
            /// The list must be assigned before StaticHack is called, because that call can start
            /// the catalog load, which adds to this list.
            /// </summary>
            static MeasurementType()
            {
                AllMeasurementTypes = new SortableBindingList<MeasurementType>();
                //IF THIS IS REMOVED THE STATIC INITIALIZER ISOBVIOUSLY RUN TOO EARLY, BAD NEWS
                SSLocalization.StaticHack();
            }

            /// <summary>
            /// The type is registered before its units are added, so it is in AllMeasurementTypes
            /// even if a later unit fails to import.
            /// </summary>
            static public void ImportMeasurementTypeXML(XElement MeasurementNode)
            {
                string TheMeasureName;
                TheMeasureName = SSXML.ReadXML(MeasurementNode, "Name", "");

                string TheDefaultUnitName;
                TheDefaultUnitName = SSXML.ReadXML(MeasurementNode, "DefaultUnit", "");

                MeasurementType TheNewType = MakeMeasurementType(TheMeasureName, TheDefaultUnitName);

                foreach (XElement UnitNode in MeasurementNode.Elements("Unit"))
                {

                    // Each unit is tagged with the owning type's name, which QuickConvert compares
                    // to decide whether two units can be converted.
                    Unit TheUnit = new Unit();
                    TheUnit.InputXML(UnitNode);
                    TheUnit.MeasurementType = TheMeasureName;
                    TheNewType.AllUnits.Add(TheUnit);

                    // Compared by Name only and case-sensitively; if several units share the
                    // default name, the last one wins.
                    if (TheUnit.Name == TheDefaultUnitName)
                    {
                        TheNewType.DefaultUnit = TheUnit;
                    }
                }
            }

            /// <summary>
            /// Returns a zero value in the type's default unit; an unknown type name throws
            /// ArgumentException from GetMeasurementType.
            /// </summary>
            static public Measurement GetMeasurementOfType(string MeasurementTypeName)
            {

                MeasurementType theType = GetMeasurementType(MeasurementTypeName);

                Unit theDefaultUnit = theType.DefaultUnit;

                Measurement theMeasure = new Measurement(0.0, theDefaultUnit);

                return theMeasure;

            }

            /// <summary>
            /// Exact, case-sensitive match on Name; returns the first registered type with that
            /// name.
            /// </summary>
            static public MeasurementType GetMeasurementType(string MeasurementTypeName)
            {
                foreach (MeasurementType TheType in AllMeasurementTypes)
                {
                    if (TheType.Name == MeasurementTypeName)
                    {
                        return TheType;
                    }
                }

                throw new System.ArgumentException("MeasurementTypeName not found : " + MeasurementTypeName);
            }

            /// <summary>
            /// Searches types in registry order and returns the first unit whose Name or PluralName
            /// matches exactly, or null; a name shared by two types resolves to the earlier type.
            /// </summary>
            static public Unit GetFirstUnit(string UnitName)
            {
                foreach (MeasurementType TheType in AllMeasurementTypes)
                {
                    Unit TheUnit = TheType.GetUnit(UnitName);

                    if (TheUnit != null)
                    {
                        return TheUnit;
                    }

                }
                return null;
            }

            /// <summary>
            /// Runs four passes over all units and returns the first hit, so earlier passes take
            /// priority: full or plural name ignoring case, abbreviation with case kept, alternate
            /// names ignoring case, then abbreviation ignoring case. For example, with an
            /// abbreviation "in", input "in." matches in pass two because one trailing period is
            /// dropped from both sides, while "IN" only matches in pass four.
            /// </summary>
            static public bool TryParseUnitLoose(string UnitName, out Unit ParsedUnit)
            {
                //First Look Through Just Full Names

                foreach (MeasurementType TheType in AllMeasurementTypes)
                {

                    // Both sides are upper-cased, so "FOOT" matches a unit named "Foot".
                    foreach (Unit TheUnit in TheType.AllUnits)
                    {
                        if (TheUnit.Name.ToUpper() == UnitName.ToUpper() || TheUnit.PluralName.ToUpper() == UnitName.ToUpper())
                        {
                            ParsedUnit = TheUnit;
                            return true;
                        }
                    }
                }

                //Next Look Through Abbrieviations w/o Periods

                foreach (MeasurementType TheType in AllMeasurementTypes)
                {
                    // One trailing period is removed from both the stored abbreviation and the
                    // input before comparing.
                    foreach (Unit TheUnit in TheType.AllUnits)
                    {
                        string RealAbbr = TheUnit.Abbr;
                        string CompAbbr = UnitName;
                        if (RealAbbr.EndsWith("."))
                        {

                            RealAbbr = RealAbbr.Substring(0, RealAbbr.Length - 1);

                        }

                        if (CompAbbr.EndsWith("."))
                        {
                            CompAbbr = CompAbbr.Substring(0, CompAbbr.Length - 1);
                        }


                        // Case-sensitive here; the fourth pass repeats this comparison ignoring
                        // case.
                        if (RealAbbr  == CompAbbr)
                        {
                            ParsedUnit = TheUnit;
                            return true;
                        }
                    }
                }


                //Next Look Through Alternate Names:

                foreach (MeasurementType TheType in AllMeasurementTypes)
                {

                    // Alternate names come from the AlternateName elements read in Unit.InputXML.
                    foreach (Unit TheUnit in TheType.AllUnits)
                    {

                        foreach (string s in TheUnit.AlternateNames)
                        {
                            if (s.ToUpper() == UnitName.ToUpper())
                            {
                                ParsedUnit = TheUnit;
                                return true;
                            }
                        }

                    }
                }

                //And Look Through Abbrs With Periods

                foreach (MeasurementType TheType in AllMeasurementTypes)
                {
                    // Same period stripping as the second pass, but compared in upper case.
                    foreach (Unit TheUnit in TheType.AllUnits)
                    {
                        string RealAbbr = TheUnit.Abbr;
                        string CompAbbr = UnitName;

                        if (RealAbbr.EndsWith("."))
                        {

                            RealAbbr = RealAbbr.Substring(0, RealAbbr.Length - 1);

                        }

                        if (CompAbbr.EndsWith("."))
                        {
                            CompAbbr = CompAbbr.Substring(0, CompAbbr.Length - 1);
                        }


                        if (RealAbbr.ToUpper() == CompAbbr.ToUpper())
                        {
                            ParsedUnit = TheUnit;
                            return true;
                        }
                    }
                }



                // The out value is set to null whenever no pass finds a unit.
                ParsedUnit = null;
                return false;
            }

            /// <summary>
            /// Builds and registers a type in one step, so every type made here is visible to the
            /// static lookups.
            /// </summary>
            static public MeasurementType MakeMeasurementType(string TheName, string TheDefaultUnitName)
            {
                MeasurementType TheType = new MeasurementType(TheName, TheDefaultUnitName);

                AllMeasurementTypes.Add(TheType);

                return TheType;
            }

            /// <summary>
            /// Private so that types can only be created through MakeMeasurementType.
            /// </summary>
            private MeasurementType(string TheName, string TheDefaultUnitName)
            {
                Name = TheName;
                DefaultUnitName = TheDefaultUnitName;
            }

            public override string ToString()
            {
                return Name;
            }

            /// <summary>
            /// Instance lookup limited to this type's units; it matches Name or PluralName exactly
            /// and returns null when nothing matches.
            /// </summary>
            public Unit GetUnit(string UnitName)
            {

                foreach (Unit TheUnit in AllUnits)
                {

                    if (TheUnit.Name == UnitName || TheUnit.PluralName == UnitName)
                    {
                        return TheUnit;
                    }

                }

                return null;

            }

            /// <summary>
            /// Returns a zero value in the given unit after checking that the unit belongs to this
            /// type; a null unit or a foreign unit throws ArgumentException.
            /// </summary>
            public Measurement GetMeasurement(Unit UnitType)
            {

                if (UnitType == null)
                {
                    throw new System.ArgumentException("UnitType is null");
                }

                if (!(DoesContainUnit(UnitType)))
                {
                    throw new System.ArgumentException("MeasurementType " + Name + " does not contain a unit type of " + UnitType.Name);
                }

                Measurement TheMeasure;


                TheMeasure = new Measurement(0.0, UnitType);

                return TheMeasure;

            }

            /// <summary>
            /// Uses Unit's == operator, which compares names, so another Unit object with the same
            /// name also counts as contained.
            /// </summary>
            public bool DoesContainUnit(Unit UnitType)
            {

                foreach (Unit TestUnit in AllUnits)
                {

                    if (TestUnit == UnitType)
                    {
                        return true;
                    }
                }

                return false;

            }

        }

        /// <summary>
        /// Empty on purpose: calling it from MeasurementType's static constructor forces this
        /// class's static constructor to run. If MeasurementType is touched first, the catalog
        /// still gets loaded. If loading is already under way, the call returns at once because a
        /// static constructor is not re-entered on the same thread.
        /// </summary>
        public static void StaticHack()
        {

        }

        /// <summary>
        /// Runs once per application domain, before the first use of any static member of this
        /// class.
        /// </summary>
        static SSLocalization()
        {
            LoadAllMeasurements();
        }

        /// <summary>
        /// Reads the catalog XML from the string resource MeasuresList in the embedded
        /// DalvoVel.Measures resource and imports it.
        /// </summary>
        static private void LoadAllMeasurements()
        {
            try
            {
                ResourceManager rm = new ResourceManager("DalvoVel.Measures", Assembly.GetExecutingAssembly());
                string MeasuresList = rm.GetString("MeasuresList");

                XDocument myDoc = XDocument.Parse(MeasuresList);

                InputXMLMeasurements(myDoc.Root);

            }


            catch (Exception ex)
            {
                // Any read or parse failure is wrapped; because this runs inside the static
                // constructor, callers see it as a TypeInitializationException.
                throw new ApplicationException("Error reading or parsing measurement resource file", ex);
            }




        }

        /// <summary>
        /// Converts by the ratio of factors: result = value × target factor ÷ source factor. For
        /// example, with a source factor of 2 and a target factor of 1, a value of 6 becomes 3. A
        /// factor is therefore how many of that unit make up one common reference amount within the
        /// type.
        /// </summary>
        static public double QuickConvert(Unit SourceUnit, Unit TargetUnit, double SourceValue)
        {

            // The same-unit shortcut uses Unit ==, which compares names, and returns the value
            // unchanged.
            if (TargetUnit == SourceUnit)
                return SourceValue;

            //EDGE CASE ZERO = 0
            if (SourceValue == 0.0)
                return 0.0;

            // This check comes after the zero shortcut, so a zero value converts between units of
            // different types without throwing.
            if (SourceUnit.MeasurementType != TargetUnit.MeasurementType)
            {
                throw new System.ArgumentException("Source and target measurement units are incompatible");
            }

            double SourceFactor = SourceUnit.ConversionFactor;
            double TargetFactor = TargetUnit.ConversionFactor;

            double Answer = SourceValue * TargetFactor / SourceFactor;

            return Answer;
        }

        /// <summary>
        /// Imports each direct Measurement child of the root in document order, which also sets
        /// registry order.
        /// </summary>
        protected static void InputXMLMeasurements(XElement MeasurementsNode)
        {

            foreach (XElement MeasurementNode1 in MeasurementsNode.Elements("Measurement"))
            {
                MeasurementType.ImportMeasurementTypeXML(MeasurementNode1);
            }
        }


        /// <summary>
        /// Throwing form of GetFirstUnit; an unknown name raises a plain Exception rather than
        /// returning null.
        /// </summary>
        static public Unit GetUnit(string UnitName)
        {
            Unit TheUnit = SSLocalization.MeasurementType.GetFirstUnit(UnitName);

            if (TheUnit == null)
            {
                throw new System.Exception("Could not find a UnitType of " + UnitName);
            }

            return TheUnit;
        }

        /// <summary>
        /// Returns the unit named by OriginalUnit.MetricImperialEquivalent only when going from
        /// Imperial to Metric or the reverse; any other pairing, or an empty equivalent name,
        /// returns the original unit. A null unit gives null.
        /// </summary>
        static public Unit GetEquivUnit(Unit OriginalUnit, StandardSystems DesiredSystem)
        {

            if (OriginalUnit == null)
            {
                return null;
            }

            if (((OriginalUnit.MeasurementSystem == StandardSystems.Imperial) & (DesiredSystem == StandardSystems.Metric)) |
                ((OriginalUnit.MeasurementSystem == StandardSystems.Metric) & (DesiredSystem == StandardSystems.Imperial)))
            {

                // The equivalent name is resolved with GetUnit, which throws if that name is not
                // in the catalog.
                if (OriginalUnit.MetricImperialEquivalent != "")
                {
                    Unit TheUnit = GetUnit(OriginalUnit.MetricImperialEquivalent);

                    if (TheUnit != null)
                    {
                        return TheUnit;
                    }
                }
            }

            return OriginalUnit;

        }

        /// <summary>
        /// Binding Parse handler: sender must be a Binding whose DataSource is a BindingSource, or
        /// the casts throw.
        /// </summary>
        static public void ParseUnitMeasurements(object sender, ConvertEventArgs e, StandardSystems TheChosenMeasureSystem)
        {
            Binding TheBinding = (Binding)sender;
            BindingSource TheDataSource = (BindingSource)TheBinding.DataSource;

            // e.Value must be non-null, since its text is what gets parsed as a number.
            e.Value = ParseUnitMeasurements(TheDataSource, TheBinding.BindingMemberInfo.BindingField, e.Value.ToString(), TheChosenMeasureSystem);
        }

        /// <summary>
        /// Reads the typed text as a number in the display unit (the chosen system's equivalent of
        /// the stored unit) and converts it back to the unit the property already holds. For
        /// example, if the stored unit's equivalent in the chosen system is a unit whose factor is
        /// twice the stored one, typing 10 returns 5 in the stored unit.
        /// </summary>
        static public Measurement ParseUnitMeasurements(BindingSource DataSource, string PropertyName, string NewValue, StandardSystems TheChosenMeasureSystem)
        {
            double TheValue = 0.0;
            TheValue = double.Parse(NewValue);

            object TheCurrentObject = DataSource.Current;

            // Reads the bound property's current value by reflection to learn its stored unit; the
            // property must exist and hold a non-null Measurement.
            Measurement OriginalMeasurement = (Measurement)TheCurrentObject.GetType().InvokeMember(PropertyName, BindingFlags.GetProperty, null, TheCurrentObject, null);

            Unit DisplayUnit = GetEquivUnit(OriginalMeasurement.MUnit, TheChosenMeasureSystem);

            // Creates an object of the property's runtime type, so any Measurement subclass used
            // here needs a public parameterless constructor.
            Measurement EnteredMeasurement = (Measurement)OriginalMeasurement.GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
            EnteredMeasurement.MUnit = DisplayUnit;
            EnteredMeasurement.Value = TheValue;

            // The result is whatever getAs returns for the stored unit, so the stored unit is
            // kept.
            Measurement ConvertedMeasurement = EnteredMeasurement.getAs(OriginalMeasurement.MUnit);

            return ConvertedMeasurement;
        }

        static public void FormatUnitMeasurements(ConvertEventArgs e, StandardSystems TheChosenMeasureSystem, string FormatString)
        {
            e.Value = FormatUnitMeasurements((Measurement)e.Value, TheChosenMeasureSystem, FormatString);
        }

        /// <summary>
        /// Formatting counterpart of ParseUnitMeasurements: converts the value to the chosen
        /// system's equivalent unit and formats only the number with FormatString.
        /// </summary>
        static public string FormatUnitMeasurements(Measurement OriginalMeasurement, StandardSystems TheChosenMeasureSystem, string FormatString)
        {
            Unit DisplayUnit = null;
            DisplayUnit = GetEquivUnit(OriginalMeasurement.MUnit, TheChosenMeasureSystem);

            return OriginalMeasurement.getValueAs(DisplayUnit).ToString(FormatString);
        }

        /// <summary>
        /// A single unit read from XML. Units compare equal by Name alone, so same-named units in
        /// different types count as equal.
        /// </summary>
        [Serializable]
        public class Unit
        {
            #region " Member Variables "

            private string _measurementType;
            private StandardSystems _measurementSystem;

            private string _Name;

            private string _Abbr;

            private List<string> _alternateNames;

            private string _PluralName;

            /// <summary>
            /// Multiplier used by QuickConvert; read from the Conversion element.
            /// </summary>
            private double _ConversionFactor;
            /// <summary>
            /// Name of the other-system unit that GetEquivUnit switches to; read from the
            /// DefaultConversion element.
            /// </summary>
            private string _MetricImperialEquivalent;
            #endregion

            #region " Properties "
            public string MeasurementType
            {
                get { return _measurementType; }
                set { _measurementType = value; }

            }
            public StandardSystems MeasurementSystem
            {
                get { return _measurementSystem; }
                set { _measurementSystem = value; }
            }

            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            public string Abbr
            {
                get { return _Abbr; }
                set { _Abbr = value; }
            }

            public List<string> AlternateNames
            {
                get { return _alternateNames; }
                set { _alternateNames = value; }
            }

            public string PluralName
            {
                get { return _PluralName; }
                set { _PluralName = value; }
            }

            public double ConversionFactor
            {
                get { return _ConversionFactor; }
                set { _ConversionFactor = value; }
            }

            public string MetricImperialEquivalent
            {
                get { return _MetricImperialEquivalent; }
                set { _MetricImperialEquivalent = value; }
            }
            #endregion

            #region "Public Methods"

            /// <summary>
            /// Returns itself when it is already in the requested system; otherwise GetEquivUnit
            /// decides, so Unknown or Universal targets also give back this unit.
            /// </summary>
            public Unit getAs(StandardSystems NewStandardType)
            {

                if (_measurementSystem == NewStandardType)
                {
                    return this;
                }

                


                Unit NewUnit = SSLocalization.GetEquivUnit(this, NewStandardType);

                return NewUnit;
            }


            public override string ToString()
            {
                return Name;
            }

            /// <summary>
            /// Fills every field from one Unit element; MeasurementType is not read here and is set
            /// afterwards by ImportMeasurementTypeXML.
            /// </summary>
            public void InputXML(XElement UnitNode)
            {

                _Name = SSXML.ReadXML(UnitNode, "Name","");

                // If UnitMeasurementSystem gives Unknown, the UnitType element is tried as a
                // second source for the system.
                _measurementSystem = SSXML.ReadXML(UnitNode, "UnitMeasurementSystem", StandardSystems.Unknown);

                if (_measurementSystem == StandardSystems.Unknown)
                {
                    _measurementSystem = SSXML.ReadXML(UnitNode, "UnitType", StandardSystems.Unknown);
                }
                _Abbr = SSXML.ReadXML(UnitNode, "Abbr","");

                // The plural name comes from the Multiple element.
                _PluralName = SSXML.ReadXML(UnitNode, "Multiple","");

                _ConversionFactor = SSXML.ReadXML(UnitNode, "Conversion",0.0);

                _MetricImperialEquivalent = SSXML.ReadXML(UnitNode, "DefaultConversion","");

                IEnumerable<XElement> AlternateNameElements = UnitNode.Elements("AlternateName");

                _alternateNames = new List<string>();

                foreach (XElement AlternateNameElement in AlternateNameElements)
                {
                    _alternateNames.Add(AlternateNameElement.Value.ToString());

                }


            }

            #region " Equality "


            /// <summary>
            /// Hashes by Name to stay consistent with Equals; a unit with a null Name cannot be
            /// hashed.
            /// </summary>
            public override int GetHashCode()
            {
                return _Name.GetHashCode();
            }

            /// <summary>
            /// Only an object of exactly type Unit can be equal; a subclass instance is never
            /// equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType() != typeof(Unit))
                {
                    return false;
                }

                // Name-only comparison, so units from different measurement types with the same
                // name are equal.
                return ((Unit)obj)._Name == _Name;
            }

            /// <summary>
            /// Reference-null checks are done first, so this operator does not call itself.
            /// </summary>
            public static bool operator ==(Unit M1, Unit M2)
            {

                if ((object)M1 == null && (object)M2 == null)
                {
                    return true;
                }

                if ((object)M1 == null | (object)M2 == null)
                {
                    return false;
                }

                return M1.Equals(M2);

            }

            public static bool operator !=(Unit M1, Unit M2)
            {

                if ((object)M1 == null && (object)M2 == null)
                {
                    return false;
                }

                if ((object)M1 == null | (object)M2 == null)
                {
                    return true;
                }

                return !M1.Equals(M2);

            }

            #endregion

            #endregion


        }

        /// <summary>
        /// A scalar value paired with a Unit; conversions, comparisons and arithmetic all convert
        /// through QuickConvert.
        /// </summary>
        [Serializable]
        public class Measurement
        {

            #region " Constructors "

            public Measurement()
            {
            }

            public Measurement(double value, Unit unit)
            {
                _value = value;
                _unit = unit;
            }

            /// <summary>
            /// Resolves the unit by name through GetUnit, so an unknown name throws.
            /// </summary>
            public Measurement(double value, string UnitName)
            {
                _value = value;
                _unit = SSLocalization.GetUnit(UnitName);
            }
            #endregion

            #region " Public Methods "

            public string getAbbr()
            {
                return _unit.Abbr;
            }

            public string getMultiple()
            {
                return _unit.PluralName;
            }

            /// <summary>
            /// Returns a new object; the converted value is QuickConvert applied to this value, and
            /// a unit of another type throws.
            /// </summary>
            public virtual Measurement getAs(Unit targetUnit)
            {
                return new Measurement(QuickConvert(_unit, targetUnit, _value), targetUnit);
            }

            /// <summary>
            /// Uses the Unit != operator, which compares names. When the unit does not change, this
            /// same instance is returned, not a copy.
            /// </summary>
            public virtual Measurement getAs(StandardSystems StandardType)
            {
                Unit NewUnit = GetEquivUnit(_unit, StandardType);

                if (NewUnit != _unit)
                {
                    return this.getAs(NewUnit);
                }
                else
                {
                    return this;
                }

            }

            /// <summary>
            /// Same as getAs(Unit) after resolving the name; an unknown name throws from GetUnit.
            /// </summary>
            public virtual Measurement getAs(string UnitTypeName)
            {
                Unit TheUnit = GetUnit(UnitTypeName);
                return new Measurement(QuickConvert(_unit, TheUnit, _value), TheUnit);
            }

            #endregion

            public double getValueAs(Unit TargetUnit)
            {

                return QuickConvert(MUnit, TargetUnit, Value);

            }

            public double getValueAs(string UnitTypeName)
            {
                Unit TheUnit = GetUnit(UnitTypeName);

                if (TheUnit == null)
                {
                    throw new System.ArgumentException("UnitType " + UnitTypeName + " not recognized");
                }

                return QuickConvert(_unit, TheUnit, _value);
            }


            /// <summary>
            /// Stores a value given in SourceUnit after converting it into this measurement's
            /// current unit, so MUnit must already be set.
            /// </summary>
            public void setValueAs(double Value, Unit SourceUnit)
            {
                this.Value = QuickConvert(SourceUnit, MUnit, Value);
            }







            #region " Helpers To Get Equivalents "

            /// <summary>
            /// Reads a value whose unit may be named in the XML and stores it in the default unit.
            /// The MeasurementType argument is passed to GetUnit, so it must be a unit name. For
            /// example, with default "Meter", a Unit of "Foot" and a Value of 10 are stored as 10
            /// feet converted to meters.
            /// </summary>
            public void InputXMLConvert(XElement ParentElement, string MeasurementType)
            {

                // The default unit is resolved first, so an unknown name throws even when the XML
                // names its own unit.
                Unit DefaultUnit = SSLocalization.GetUnit(MeasurementType);
                Unit TheUnit;
                // Searches all descendants, not just direct children, and takes the first Unit
                // element found.
                if (ParentElement.Descendants("Unit").FirstOrDefault() != null)
                {
                    TheUnit = SSLocalization.GetUnit(ParentElement.Descendants("Unit").FirstOrDefault().Value);
                }
                else
                {
                    TheUnit = DefaultUnit;
                }
                _unit = TheUnit;

                double TheValue;
                // Without a Value element the element's whole text is parsed; if parsing fails
                // TryParse leaves 0.
                if (ParentElement.Descendants("Value").FirstOrDefault() == null)
                {
                    double.TryParse(ParentElement.Value, out TheValue);
                }
                else
                {
                    double.TryParse(System.Convert.ToString(ParentElement.Descendants("Value").FirstOrDefault().Value), out TheValue);
                }

                Value = TheValue;

                // The value is normalized so it always ends up in the default unit.
                if (TheUnit != DefaultUnit)
                {
                    Measurement TheMeasurement = getAs(DefaultUnit);
                    MUnit = TheMeasurement.MUnit;
                    Value = TheMeasurement.Value;
                }

            }

            /// <summary>
            /// A missing child element gives zero in the default unit instead of an error.
            /// </summary>
            public void InputXMLConvert(XElement ParentOfParentElement, string ParentElementName, string MeasurementType)
            {
                XElement TheParentElement = ParentOfParentElement.Element(ParentElementName);

                if (TheParentElement == null)
                {
                    Unit TheUnit = SSLocalization.GetUnit(MeasurementType);
                    MUnit = TheUnit;
                    Value = 0.0;
                    return;
                }

                InputXMLConvert(TheParentElement, MeasurementType);

            }
            #endregion " Helpers to get Converted Value "

            #region " Value And Unit "

            protected double _value;
            //Scalar Value Of the Measurement


            protected Unit _unit;
            //Unit Of the Measurement

            public double Value
            {
                set { _value = value; }
                get { return _value; }
            }

            public Unit MUnit
            {
                set { _unit = value; }
                get { return _unit; }
            }


            /// <summary>
            /// Uses the Unit child, falling back to DefaultUnit's name, and the Value child; the
            /// unit name must exist in the catalog or GetUnit throws.
            /// </summary>
            internal void InputXMLInternal(XElement UnitNode, Unit DefaultUnit)
            {

                string TheUnitName = SSXML.ReadXML(UnitNode, "Unit", DefaultUnit.Name);
                _unit = SSLocalization.GetUnit(TheUnitName);
                _value = SSXML.ReadXML(UnitNode, "Value", 0.0);

            }

            public XElement OutputXML()
            {
                if (_unit == null)
                {
                    return null;
                }
                // Returns null if no unit is set. Otherwise the element is named after the unit's
                // measurement type, which must be a valid XML name, and holds Unit and Value
                // children in the shape InputXMLConvert reads back.
                XElement NewElement;
                //Use Unit MEasurementType to Standardize Output!
                NewElement = new XElement(_unit.MeasurementType, new XElement("Unit", _unit.Name), new XElement("Value", _value));

                return NewElement;

            }

            #endregion

            #region " Equality "


            /// <summary>
            /// Hashes by measurement type name so that equal measurements in different units, such
            /// as 1 meter and 100 centimeters, get the same hash.
            /// </summary>
            public override int GetHashCode()
            {
                return _unit == null ? 0 : (_unit.MeasurementType ?? "").GetHashCode();
            }

            /// <summary>
            /// Converts the other measurement into this unit and compares the doubles exactly, so
            /// rounding in the factor ratio can make equivalent amounts unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return ((Measurement)obj).getAs(MUnit).Value == Value;
            }

            public override string ToString()
            {
                return Value.ToString();
            }

            /// <summary>
            /// A format ending in M (either case) appends the unit name, or the plural when the
            /// value is not exactly 1. A format ending in A appends the abbreviation. The rest of
            /// the format (RemoveLastChars(1)) formats the number; for example, "0.0A" formats 2.5
            /// as "2.5 " followed by the abbreviation. Any other format gets a trailing space and
            /// no unit text.
            /// </summary>
            public string ToFullstring(string format)
            {
                string OutString = format;
                string resultString = "";
                if (format.ToUpper().EndsWith("M"))
                {
                    OutString = format.RemoveLastChars(1);
                    if (Value == 1)
                    {
                        resultString = MUnit.Name;
                    }
                    else
                    {
                        resultString = MUnit.PluralName;
                    }

                }
                else if (format.ToUpper().EndsWith("A"))
                {
                    // The abbreviation is used whatever the value, so no singular or plural choice
                    // is made.
                    OutString = format.RemoveLastChars(1);
                    resultString = MUnit.Abbr;
                }

                return Value.ToString(OutString) + " " + resultString;
            }

            /// <summary>
            /// Uses the singular name only when the value is exactly 1, so 1.0001 takes the plural.
            /// </summary>
            public string ToFullstring()
            {
                if (Value == 1)
                {
                    double valInt = Value;                    
                    return valInt.ToString() + " " + MUnit.Name;
                }
                else
                {
                    return Value.ToString() + " " + MUnit.PluralName;
                }
            }



            /// <summary>
            /// Two nulls are equal and one null is unequal; otherwise Equals converts between
            /// units.
            /// </summary>
            public static bool operator ==(Measurement M1, Measurement M2)
            {

                if ((object)M1 == null && (object)M2 == null)
                {
                    return true;
                }

                if ((object)M1 == null | (object)M2 == null)
                {
                    return false;
                }

                return M1.Equals(M2);

            }

            /// <summary>
            /// Defined as the negation of == so both operators treat null the same way.
            /// </summary>
            public static bool operator !=(Measurement M1, Measurement M2)
            {

                return !(M1 == M2);

            }

            /// <summary>
            /// Compares in M2's unit by converting M1; units of different types throw
            /// ArgumentException unless M1 is zero.
            /// </summary>
            public static bool operator <(Measurement M1, Measurement M2)
            {


                return M1.getAs(M2.MUnit).Value < M2.Value;

            }

            public static bool operator >(Measurement M1, Measurement M2)
            {

                return M1.getAs(M2.MUnit).Value > M2.Value;

            }

            public static bool operator <=(Measurement M1, Measurement M2)
            {

                return M1.getAs(M2.MUnit).Value <= M2.Value;

            }

            public static bool operator >=(Measurement M1, Measurement M2)
            {

                return M1.getAs(M2.MUnit).Value >= M2.Value;

            }
            #endregion

            #region "Operators"



            /// <summary>
            /// The result is in M1's unit, with M2 converted into it first; for example, 1 meter
            /// plus 100 centimeters gives 2 meters.
            /// </summary>
            public static Measurement operator +(Measurement M1, Measurement M2)
            {
                double newValue = M1.Value + M2.getAs(M1.MUnit).Value;
                return new Measurement(newValue, M1.MUnit);
            }

            public static Measurement operator -(Measurement M1, Measurement M2)
            {

                double newValue = M1.Value - M2.getAs(M1.MUnit).Value;
                return new Measurement(newValue, M1.MUnit);
            }

            /// <summary>
            /// Scales only the number and keeps the unit; dividing by zero follows double rules and
            /// gives infinity or NaN.
            /// </summary>
            public static Measurement operator *(Measurement M1, double ConstantValue)
            {
                return new Measurement(M1.Value * ConstantValue, M1.MUnit);
            }

            public static Measurement operator /(Measurement M1, double ConstantValue)
            {
                return new Measurement(M1.Value / ConstantValue, M1.MUnit);
            }




            #endregion

            #region "Parsing Static Functions"

            /// <summary>
            /// The pattern takes the first run of digits, periods and commas followed by
            /// whitespace, then the rest as the unit name; "5.5 Foot" gives 5.5 and "Foot".
            /// double.Parse uses the current culture, so separators follow it.
            /// </summary>
            public static Measurement Parse(string ValueAndMeasurementName)
            {
                Regex SingleNumberRegex = new Regex(@"([0-9.,]+)\s+(.*)");

                MatchCollection SingleNumberMatch = SingleNumberRegex.Matches(ValueAndMeasurementName);

                if (SingleNumberMatch.Count == 0)
                {
                    throw new ArgumentException("Could not parse " + ValueAndMeasurementName + " as a measurement");
                }

                // double.Parse throws on a digit run such as "1.2.3", even though the pattern
                // matched it.
                double TheValue = double.Parse(SingleNumberMatch[0].Groups[1].Value);
                string MeasurementNameToMatch = SingleNumberMatch[0].Groups[2].Value;

                SSLocalization.Unit TheUnit = null;

                // Only exact Name or PluralName matches are tried here; unlike TryParse there is
                // no loose fallback.
                foreach (SSLocalization.MeasurementType TheMeasurementType in SSLocalization.MeasurementType.AllMeasurementTypes)
                {
                    TheUnit = TheMeasurementType.GetUnit(MeasurementNameToMatch);
                    if (TheUnit != null)
                    {
                        Measurement NewMeasurement = new Measurement(TheValue, TheUnit);
                        return NewMeasurement;
                    }
                }

                throw new ArgumentException("Could not find a unit of type " + MeasurementNameToMatch);

            }

            /// <summary>
            /// Non-throwing form of Parse that also falls back to TryParseUnitLoose when no exact
            /// name matches.
            /// </summary>
            public static bool TryParse(string ValueAndMeasurementName, out Measurement MeasurementValue)
            {
                // On a false return the out value is an empty Measurement with no unit, not null.
                MeasurementValue = new Measurement();
                Regex SingleNumberRegex = new Regex(@"([0-9.,]+)\s+(.*)");

                MatchCollection SingleNumberMatch = SingleNumberRegex.Matches(ValueAndMeasurementName);

                if (SingleNumberMatch.Count == 0)
                {
                    return false;
                }

                double TheValue;
                if (!(double.TryParse(SingleNumberMatch[0].Groups[1].Value, out TheValue)))
                {
                    return false;
                }
                string MeasurementNameToMatch = SingleNumberMatch[0].Groups[2].Value;

                SSLocalization.Unit TheUnit = null;

                foreach (SSLocalization.MeasurementType TheMeasurementType in SSLocalization.MeasurementType.AllMeasurementTypes)
                {
                    TheUnit = TheMeasurementType.GetUnit(MeasurementNameToMatch);
                    if (TheUnit != null)
                    {
                        MeasurementValue = new Measurement(TheValue, TheUnit);
                        return true;
                    }
                }

                // The loose search runs only after every type failed an exact match, so exact
                // names always win.
                if (MeasurementType.TryParseUnitLoose(MeasurementNameToMatch, out TheUnit))
                {
                    MeasurementValue = new Measurement(TheValue, TheUnit);
                    return true;

                }

                return false;

            }
            #endregion


        }

        /// <summary>
        /// NUnit test that checks the catalog defaults, one length conversion and the rejection of
        /// a conversion across types.
        /// </summary>
        [NUnit.Framework.Test]
        static public void UnitTest1()
        {
            Measurement MesurementNewTest = new Measurement();
            MesurementNewTest.Value = 5.5;
            MesurementNewTest.MUnit = GetUnit("Foot");

            Measurement NewTest = new Measurement();


            Unit OutUnitType = null;
            

            // Relies on the embedded catalog defining Length with default unit Meter and Area with
            // default Square Meter.
            Unit TheUnitType = MeasurementType.GetMeasurementType("Length").DefaultUnit;

            NUnit.Framework.Assert.AreEqual(TheUnitType.Name, "Meter");


            OutUnitType = MeasurementType.GetMeasurementType("Area").DefaultUnit;

            NUnit.Framework.Assert.AreEqual(OutUnitType.Name, "Square Meter");

            NewTest = MesurementNewTest.getAs(GetUnit("Meter"));

            double TheNewTest =NewTest.Value;

            // 5.5 feet must convert to 1.6764 meters within 0.0001.
            NUnit.Framework.Assert.True(SSMath.IsClose(TheNewTest, 1.6764, 0.0001), "Conversion wrong");

            Measurement MyArea = new Measurement();

            MyArea.Value = 20;

            MyArea.MUnit = GetUnit("Square Foot");

            Measurement MyAreaMagic = new Measurement();

            MyAreaMagic = MyArea.getAs(GetUnit("Square Meter"));

            double MyReferenceCheck = MyAreaMagic.Value;

            // Converting a length into an area unit must throw, because QuickConvert rejects units
            // of different measurement types.
            try
            {
                NewTest = MesurementNewTest.getAs(GetUnit("Square Meter"));
                NUnit.Framework.Assert.True(false, "Did not fail when it should have");

            }
            catch (NUnit.Framework.AssertionException)
            {
                // Rethrown so that the failing assert above is not caught by the general catch
                // below.
                throw;
            }
            catch
            {
                // Any other exception means the conversion was rejected as expected.
                NUnit.Framework.Assert.True(true, "Failed correctly");

            }

        }

        
    }
}
