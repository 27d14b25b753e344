/*
 * Models one fragility curve as a change-tracked business object. It holds an ID, descriptive
 * text, correlation and directional flags, an EDP type, ratings and a set of damage states. Every
 * setter that changes a value calls the base class's MarkDirty, and change events raised by the
 * ratings and damage-state objects are forwarded the same way. Save, Load, Reload and DeleteSelf
 * work on one project folder, ParentPath + ProjectName + "\", holding one XML file. InputXML reads
 * the "2.0" layout with XElement code and hands anything else to the older XmlDocument reader.
 * Static helpers cut IDs into levels and sort fragilities by them.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using BusinessBase;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DalvoVel;
using static DalvoVel.SSLocalization;
using System.Text.RegularExpressions;
using System.Collections;



namespace PactNet.Fragilities
{
    /// <summary>
    /// A class holding fragility curve information
    /// </summary>
    [Serializable]
    public class clsFragilityCurve : clsBusinessBase<clsFragilityCurve>, IComparable, IComparable<clsFragilityCurve>
    {
        #region STATE FIELDS

        //'Basic Information
        private Guid _uniqueID;

        /// <summary>
        /// User-assigned ID. It names the XML file on save and load, and the static level helpers
        /// slice it for sorting.
        /// </summary>
        private string _iD;
        private string _xmlfileName; //this is the filename we want to save the fragility as
        private string _parentPath;//this is the path of the directory holding the project associated with this fragility, used when saving or loading.
        private string _projectName;//this is the unique name of the project associated with this fragility, used when saving or loading.


        private string _name;
        private string _description;

        //Optional Information
        private string _author;

        /// <summary>
        /// The Correlation setter admits only 0 or 1. InputXMLOld writes this field straight from
        /// the parsed text without that check.
        /// </summary>
        protected double _correlation;
        protected bool _directional;
        protected DateTime? _dateCreated;
        protected bool _approved;
        protected bool _official;
        /// <summary>
        /// Changed without MarkDirty and not written by OutputXML, so this flag lives only in
        /// memory.
        /// </summary>
        protected bool _forceSaveAsOfficial;
        protected bool _useEDPValueOfFloorAbove = false;
        protected string _notes;
        /// <summary>
        /// Replaced by the loaders and ResetFragility. Each replacement unhooks the handler from
        /// the old object and hooks the new one, so later edits keep marking this curve dirty.
        /// </summary>
        protected clsFragDamageStates _damageStates;
        protected bool _incomplete;

        /// <summary>
        /// Default unit looked up by name. OutputXML writes BasicUnit.Name back out.
        /// </summary>
        protected SSLocalization.Unit _basicUnit = SSLocalization.GetUnit("Each");

        /// <summary>
        /// Default EDP type, also the fallback InputXML uses when the XML names no type or an
        /// unknown one.
        /// </summary>
        protected clsEDPType _EDPType = clsEDPType.GetEDPTypeByName("Unknown");

        /// <summary>
        /// Created inline so both constructors can subscribe to it right away.
        /// </summary>
        protected clsFragilityRating _ratings = new clsFragilityRating();

        #endregion STATE FIELDS

        /// <summary>
        /// Builds an empty curve with a fresh GUID, an empty Sequential damage-state set, both
        /// change handlers hooked up and the creation time set to now. It is marked new and dirty
        /// so the first Save writes it out.
        /// </summary>
        internal clsFragilityCurve()
        {
            //'Basic Information

            UniqueID = Guid.NewGuid();

            _damageStates = new clsFragDamageStates();
            _damageStates.DSGroupType = FragTypes.Sequential;
            _damageStates.PropertyChanged += this._damageStates_PropertyChanged;
            _ratings.PropertyChanged += this._ratings_PropertyChanged;

            // Optional Information
            _dateCreated = DateTime.Now;

            MarkNew();
            MarkDirty();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but it seeds the ID by writing the field
        /// directly, bypassing the ID setter.
        /// </summary>
        internal clsFragilityCurve(string FragilityID)
        {
            _iD = FragilityID;
            UniqueID = Guid.NewGuid();
            _damageStates = new clsFragDamageStates();
            _damageStates.DSGroupType = FragTypes.Sequential;
            _damageStates.PropertyChanged += this._damageStates_PropertyChanged;
            _ratings.PropertyChanged += this._ratings_PropertyChanged;
            _dateCreated = DateTime.Now;

            MarkNew();
            MarkDirty();
        }

        /// <summary>
        /// Clears the damage states to an empty Sequential set and restamps the creation date. The
        /// ratings handler is removed and re-added on the same object, so Ratings itself is left as
        /// it was. ID, name and the other fields are untouched, and the object is not marked new.
        /// </summary>
        public void ResetFragility()
        {
            // Unhook before the swap so the discarded collection can no longer mark this curve
            // dirty.
            _damageStates.PropertyChanged -= this._damageStates_PropertyChanged;
            _ratings.PropertyChanged -= this._ratings_PropertyChanged;
            _damageStates = new clsFragDamageStates();
            _damageStates.DSGroupType = FragTypes.Sequential;
            _damageStates.PropertyChanged += this._damageStates_PropertyChanged;
            _ratings.PropertyChanged += this._ratings_PropertyChanged;
            _dateCreated = DateTime.Now;
            MarkDirty();
        }

        /// <summary>
        /// Any change inside the ratings object is recorded as a change to the Ratings property.
        /// </summary>
        void _ratings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MarkDirty(this.GetPropertySymbol(o => o.Ratings));
        }

        /// <summary>
        /// Any change inside the damage states is recorded as a change to the DamageStates
        /// property.
        /// </summary>
        void _damageStates_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MarkDirty(this.GetPropertySymbol(o => o.DamageStates));
        }

        #region PROPERTIES

        /// <summary>
        /// 0 means not correlated and 1 means correlated. Any other value, for example 0.5, throws
        /// ArgumentException before the field is touched. Setting the current value does nothing.
        /// </summary>
        public double Correlation
        {
            get { return _correlation; }
            set
            {
                if (value != 0 && value != 1) throw new ArgumentException("Correlation must be 0 or 1");
                if (_correlation != value)
                {
                    _correlation = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Correlation));
                }
            }
        }

        /// <summary>
        /// Gets and Sets a boolean value for fragility curve correlation
        /// True = Correlated, False = Not Correlated
        /// </summary>
        public bool CorrelationBool
        {
            get
            {
                if (_correlation == 1) return true;
                return false;
            }
            set
            {
                // The comparison goes through the getter, so only a real change writes. For
                // example, with _correlation at 0 and value true, the field becomes 1 and
                // Correlation is marked dirty.
                if (CorrelationBool != value)
                {
                    if (value) _correlation = 1;
                    else _correlation = 0;
                    MarkDirty(this.GetPropertySymbol(o => o.Correlation));
                }
            }
        }

        /// <summary>
        /// Gets and Sets a boolean value for fragility curve correlation
        /// True = Non-Correlated, False = Correlated
        /// </summary>
        public bool NonCorrelationBool
        {
            get
            {
                return !CorrelationBool;
            }
            set
            {
                if (NonCorrelationBool != value)
                {
                    // Inverts and delegates. The change is recorded under Correlation because this
                    // property has no field of its own.
                    CorrelationBool = !value;
                    MarkDirty(this.GetPropertySymbol(o => o.Correlation));
                }
            }
        }

        public bool Directional
        {
            get { return _directional; }
            set
            {
                if (_directional != value)
                {
                    _directional = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Directional));
                }
            }
        }

        /// <summary>
        /// True if the Fragility is non-directional
        /// </summary>
        /// <returns></returns>
        public bool NonDirectional
        {
            // Inverse view of Directional. Changes are recorded under Directional.
            get { return !Directional; }
            set
            {
                if (NonDirectional != value)
                {
                    Directional = !value;
                    MarkDirty(this.GetPropertySymbol(o => o.Directional));
                }
            }
        }

        public clsEDPType EDPType
        {
            get { return _EDPType; }
            set
            {
                if (_EDPType != value)
                {
                    _EDPType = value;
                    MarkDirty(this.GetPropertySymbol(o => o.EDPType));
                }
            }
        }

        /// <summary>
        /// Gets and Sets a Boolean value for whether or not a fragility curve is incomplete
        /// </summary>
        /// <value>True or False</value>
        public bool Incomplete
        {
            get { return _incomplete; }
            set
            {
                if (_incomplete != value)
                {
                    _incomplete = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Incomplete));
                }
            }
        }

        /// <summary>
        /// String holding notes about the fragility situation that doesnt fit in any other place
        /// </summary>
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    _notes = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Notes));
                }
            }
        }


        /// <summary>
        /// The fragility curve ratings
        /// </summary>
        public clsFragilityRating Ratings
        {
            // Moves the change handler from the old ratings object to the new one before marking
            // Ratings dirty.
            get { return _ratings; }
            set
            {
                if (_ratings != value)
                {
                    _ratings.PropertyChanged -= this._ratings_PropertyChanged;
                    _ratings = value;
                    _ratings.PropertyChanged += this._ratings_PropertyChanged;
                    MarkDirty(this.GetPropertySymbol(o => o.Ratings));
                }
            }
        }

        /// <summary>
        /// True if this Fragility is official
        /// </summary>
        public bool Official
        {
            get { return _official; }
            set
            {
                if (value != _official)
                {
                    _official = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Official));
                }
            }
        }

        /// <summary>
        /// True if this Fragility needs to be saved as official. Not always matched with the Official property
        /// </summary>
        public bool ForceSaveAsOfficial
        {
            // Unlike the other setters, this one does not call MarkDirty.
            get { return _forceSaveAsOfficial; }
            set
            {
                if (value != _forceSaveAsOfficial)
                {
                    _forceSaveAsOfficial = value;
                }
            }
        }

        /// <summary>
        /// Date this Fragility was created
        /// </summary>
        public DateTime? DateCreated
        {
            get { return _dateCreated; }
            set
            {
                if (value != _dateCreated)
                {
                    _dateCreated = value;
                    MarkDirty(this.GetPropertySymbol(o => o.DateCreated));
                }
            }
        }

        /// <summary>
        /// True if this fragility curve has been approved
        /// </summary>
        public bool Approved
        {
            get { return _approved; }
            set
            {
                if (value != _approved)
                {
                    _approved = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Approved));
                }
            }
        }

        /// <summary>
        /// The GUID Struct assigned when the file is created
        /// </summary>
        /// <value>A GUID Struct</value>
        public Guid UniqueID
        {
            // The constructors assign a new GUID. InputXML falls back to a new GUID when the file
            // has none. CompareFragilityIDNum uses it as the last tie-break.
            get { return _uniqueID; }
            set
            {
                if (value != _uniqueID)
                {
                    _uniqueID = value;
                    MarkDirty(this.GetPropertySymbol(o => o.UniqueID));
                }
            }
        }

        /// <summary>
        /// This sets or gets the author of the fragility
        /// </summary>
        /// <value>A string</value>
        public string Author
        {
            get { return _author; }
            set
            {
                if (value != _author)
                {
                    _author = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Author));
                }
            }
        }

        /// <summary>
        /// This is the object that handles the Damage States and fragility information
        /// </summary>
        /// <returns>A fragdamagestates object</returns>
        /// <value>A fragdamagestates object</value>
        public clsFragDamageStates DamageStates
        {
            // Same handler hand-over as Ratings, so only the current damage-state object can mark
            // this curve dirty.
            get { return _damageStates; }
            set
            {
                if (_damageStates != value)
                {
                    _damageStates.PropertyChanged -= this._damageStates_PropertyChanged;
                    _damageStates = value;
                    _damageStates.PropertyChanged += this._damageStates_PropertyChanged;
                    MarkDirty(this.GetPropertySymbol(o => o.DamageStates));
                }
            }
        }

        /// <summary>
        /// The user assigned ID of the file
        /// </summary>
        /// <returns>A String</returns>
        /// <value>A String</value>
        public string ID
        {
            // Drives the default XML file name, the level slicing and the sort order. The format
            // checked by IsIDFormatValid is not enforced here.
            get { return _iD; }
            set
            {
                if ((_iD != value))
                {
                    _iD = value;
                    MarkDirty(this.GetPropertySymbol(o => o.ID));
                }
            }
        }

        /// <summary>
        /// Returns the name of this fragilities project directory
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                if (_projectName != value)
                {
                    _projectName = value;
                    MarkDirty(this.GetPropertySymbol(o => o.ProjectName));
                }
            }
        }

        /// <summary>
        /// ParentPath always ends in a backslash through its setter, so "root\" + "B1011.001" gives
        /// "root\B1011.001" with no trailing slash.
        /// </summary>
        public string FullProjectPath
        {
            get
            {
                return ParentPath + ProjectName;
            }
        }

        /// <summary>
        /// The path of the project this fragility is assigned to
        /// </summary>
        /// <returns>A String</returns>
        /// <value>A String</value>
        public string ParentPath
        {
            get { return _parentPath; }
            set
            {
                // The appended backslash lets ParentPath + ProjectName form a path. A null value
                // throws NullReferenceException at EndsWith.
                if (!value.EndsWith("\\")) value += "\\";
                if (value != _parentPath)
                {
                    _parentPath = value;
                    MarkDirty(this.GetPropertySymbol(o => o.ParentPath));
                }
            }
        }

        /// <summary>
        /// The xml filename of this fragility
        /// </summary>
        public string XMLFileName
        {
            // Marks dirty on every assignment, even when the name is unchanged.
            get { return _xmlfileName; }
            set
            {
                _xmlfileName = value;
                MarkDirty(this.GetPropertySymbol(o => o.XMLFileName));
            }
        }

        /// <summary>
        /// The name of the fragility
        /// </summary>
        /// <returns>A String</returns>
        /// <value>A String</value>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Name));
                }
            }
        }

        /// <summary>
        /// The description of the fragility
        /// </summary>
        /// <returns>A String</returns>
        /// <value>A String</value>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Description));
                }
            }
        }

        /// <summary>
        /// The basic unit of the fragility
        /// </summary>
        /// <returns>A Unit</returns>
        /// <value>A Unit</value>
        /// 
        public SSLocalization.Unit BasicUnit
        {
            get { return _basicUnit; }
            set
            {
                if (_basicUnit != value)
                {
                    _basicUnit = value;
                    MarkDirty(this.GetPropertySymbol(o => o.BasicUnit));
                }
            }
        }

        /// <summary>
        /// Stored and serialized here only; it has no other use in this class.
        /// </summary>
        public bool UseEDPValueOfFloorAbove
        {
            get { return _useEDPValueOfFloorAbove; }
            set
            {
                if (_useEDPValueOfFloorAbove != value)
                {
                    _useEDPValueOfFloorAbove = value;
                    MarkDirty(this.GetPropertySymbol(o => o.UseEDPValueOfFloorAbove));
                }
            }
        }

        /// <summary>
        /// Checks if the basic unit of this fragility is "each" 
        /// </summary>
        /// <returns>A boolean</returns>
        /// 
        public bool IsUnitEach
        {
            // Compares the unit's MeasurementType, not its name. This throws when BasicUnit is
            // null, which InputXMLOld sets for unit text it does not recognise.
            get
            {
                if (BasicUnit.MeasurementType == "Each") return true;
                return false;
            }
        }

        #endregion PROPERTIES

        #region STATIC
        /// <summary>
        /// Cumulative end positions of the ID levels, so level n covers characters
        /// LevelMapping[n-1] up to LevelMapping[n]. For "B1011.001a" the levels are 1 "B", 2 "10",
        /// 3 "1", 4 "1", 5 ".001" and 6 "a".
        /// </summary>
        private static int[] LevelMapping = new[] { 0, 1, 3, 4, 5, 9, 10 }; //the numbers here must ascend, or be equal

        /// <summary>
        /// Grouping types for damage states. The constructors and ResetFragility choose Sequential.
        /// Each Description attribute holds the display text.
        /// </summary>
        public enum FragTypes
        {
            [System.ComponentModel.Description("Unknown")]
            Unknown,
            [System.ComponentModel.Description("Sequential")]
            Sequential,
            [System.ComponentModel.Description("Simultaneous")]
            Simultaneous,
            [System.ComponentModel.Description("Mutually Exclusive")]
            MutuallyExclusive,
        }

        /// <summary>
        /// Accepts a letter A–G and four digits, where only the second digit may be 0, then a dot,
        /// three digits and an optional lowercase letter. That gives 9 or 10 characters, which are
        /// LevelMapping levels 5 and 6. "B1011.001" passes and "B1011.01" fails. A null ID throws
        /// ArgumentNullException from Regex.IsMatch.
        /// </summary>
        public static bool IsIDFormatValid(string ID)
        {
            Regex reg = new Regex(@"^[A-G][1-9][0-9][1-9][1-9]\.\d{3}[a-z]?$");
            return reg.IsMatch(ID);
        }

        /// <summary>
        /// With GetUpTo it returns the prefix up to the end of the level, so level 3 of "B1011.001"
        /// is "B101". Without GetUpTo it returns that level alone, so level 3 gives "1". LevelNum
        /// must be 0–6 with GetUpTo and 1–6 without it; other values throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static string ReturnGlobalComponentLevel(int LevelNum, string FragID, bool GetUpTo)
        {
            int loc = 0;
            // A null or empty ID yields "" for every level.
            if (FragID == null || FragID.Length == 0) return "";
            int len = LevelMapping[LevelNum];
            if (!GetUpTo)
            {
                len -= LevelMapping[LevelNum - 1];
                loc = LevelMapping[LevelNum - 1];
            }

            // For an ID too short to reach the level, GetUpTo returns the whole ID and the
            // single-level form returns "". For example, level 6 of "B1011.001" gives "B1011.001"
            // or "".
            if (FragID.Length < (loc + len))
            {
                if (GetUpTo) return FragID;
                return "";
            }
            else return FragID.Substring(loc, len);
        }

        /// <summary>
        /// Maps an ID's length to its level through LevelMapping. "B101" has length 4 and gives 3,
        /// and "" gives 0. Lengths missing from the table, such as 6, throw, and a null argument
        /// throws NullReferenceException. Because the table ascends, a repeated value would resolve
        /// to the lower level.
        /// </summary>
        public static int DetermineComponentLevelOfString(string ElementOrFragilityID)
        {
            for (int i = 0; i < LevelMapping.Count(); i++)
            {
                if (LevelMapping[i] == ElementOrFragilityID.Length) return i;
            }
            throw new Exception("Element Or Fragility ID not valid");
        }

        /// <summary>
        /// Compares two fragilities by their ID levels, then by approval, then by unique ID
        /// </summary>
        public static int CompareFragilityIDNum(clsFragilityCurve Fragility1, clsFragilityCurve Fragility2)
        {
            // Levels are compared in order, and the first level that differs decides the result. A
            // missing level compares as "".
            for (int Level = 1; Level <= 6; Level++)
            {
                if (string.Compare(Fragility1.ReturnComponentLevel(Level, false), Fragility2.ReturnComponentLevel(Level, false), true) < 0) return -1;
                if (string.Compare(Fragility1.ReturnComponentLevel(Level, false), Fragility2.ReturnComponentLevel(Level, false)) > 0) return 1;
            }

            // Among equal IDs, approved curves sort after unapproved ones.
            if (Fragility1.Approved & !Fragility2.Approved) return 1;
            if (Fragility2.Approved & !Fragility1.Approved) return -1;

            // Last tie-break on the GUID text, so distinct objects with equal IDs and approval
            // still get a fixed order.
            return string.Compare(Fragility1.UniqueID.ToString(), Fragility2.UniqueID.ToString());
        }

        /// <summary>
        /// Returns a new list holding the union of both fragility collections
        /// </summary>
        public static IEnumerable CombineFragCollections(SortableBindingList<clsFragilityCurve> Collection1, SortableBindingList<clsFragilityCurve> Collection2)
        {
            // Enumerable.Union keeps Collection1's items in order, then adds Collection2's items
            // that are not already present under the type's equality. The result is a
            // SortableBindingList typed as IEnumerable.
            SortableBindingList<clsFragilityCurve> Combined = new SortableBindingList<clsFragilityCurve>();
            IEnumerable UnionOfCollections = Collection1.Union(Collection2);
            foreach (clsFragilityCurve Fragility in UnionOfCollections)
            {
                Combined.Add(Fragility);
            }
            return Combined;
        }
        #endregion STATIC

        #region METHODS

        /// <summary>
        /// This Implements IComparable to allow the Fragilities to be sorted by ID 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CompareTo(object obj)
        {
            // Casting an object of another type throws InvalidCastException. A null argument
            // passes the cast, and the comparison then fails when it reads its ID.
            clsFragilityCurve ComparrisonFragility = null;

            ComparrisonFragility = (clsFragilityCurve)obj;
            return CompareFragilityIDNum(this, ComparrisonFragility);

        }

        /// <summary>
        /// This implements IComparable to allow sorting by the ID
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CompareTo(clsFragilityCurve other)
        {
            return CompareFragilityIDNum(this, other);
        }

        /// <summary>
        /// Slices this curve's own ID with the static level table.
        /// </summary>
        public string ReturnComponentLevel(int LevelNum, bool GetUpTo)
        {
            return ReturnGlobalComponentLevel(LevelNum, ID, GetUpTo);
        }

        #region SAVING AND LOADING

        /// <summary>
        /// Turns dots into underscores, so "B1011.001" becomes "B1011_001.xml".
        /// </summary>
        private string CreateDefaultFilename()
        {
            return this.ID.Replace(".", "_") + ".xml";
        }

        /// <summary>
        /// Saves again to the location the curve already holds.
        /// </summary>
        public void Save()
        {
            Save(ParentPath, ProjectName);
        }

        /// <summary>
        /// Makes sure the parent folder exists, then records the new location and builds the XML.
        /// It creates the project folder, writes the file and hands the damage states the old and
        /// new folders for their images. Only then is the curve marked old and clean. Every failure
        /// is rethrown with the cause as its inner exception.
        /// </summary>
        public void Save(string NewParentPath, string NewProjectName)
        {
            if (string.IsNullOrEmpty(NewParentPath)) throw new ArgumentException("No path name given");

            // The default name keeps the dot, so "B1011.001" becomes "B1011.001.xml".
            if (string.IsNullOrEmpty(_xmlfileName)) _xmlfileName = _iD + ".xml"; //'if there isn't a file already assigned to the fragility, give it one.

            // Captured before the location fields are overwritten, so the image step can read from
            // the previous folder. For a curve never saved, both fields are null and concatenate
            // to just "\".
            string OldProjectDirectoryName = _parentPath + _projectName + "\\";

            //' 'check if the proposed new directory exists, if not create it and any neccessary parent directories
            if (!Directory.Exists(NewParentPath))
            {
                try
                {
                    Directory.CreateDirectory(NewParentPath);
                }
                catch (Exception ex)
                {
                    throw new Exception("Could not create directory " + NewParentPath, ex);
                }
            }

            // Stored before anything is written. If a later step fails, the curve points at the
            // new location but stays dirty.
            _parentPath = NewParentPath;
            _projectName = NewProjectName;

            //'check for trailing slash
            if (!_parentPath.EndsWith("\\")) _parentPath += "\\";

            //'this will be the actual full path name of the project to save
            string FullPathName = _parentPath + _projectName + "\\";

            //'Create the document to save
            XDocument xDoc = new XDocument();
            XElement FragXML = null;
            // The root element comes from OutputXML, so both save paths share one layout.
            FragXML = OutputXML();

            xDoc.Add(FragXML); //'add the fragility xml to the xml doc to be saved

            //'Check for the project folder existing
            if (!Directory.Exists(FullPathName))
            {
                try
                {
                    Directory.CreateDirectory(FullPathName);
                }
                catch (Exception ex)
                {
                    throw new IOException("Error creating project dir " + FullPathName + _xmlfileName + "\r\nError:" + ex.Message, ex);
                }
            }

            //'create (or overwrite) as needed the xml file.
            try
            {

                // XDocument.Save creates or overwrites the file.
                xDoc.Save(FullPathName + _xmlfileName);
            }
            catch (Exception ex)
            {
                throw new IOException("Error saving project to " + FullPathName + _xmlfileName + "\r\nError:" + ex.Message, ex);
            }

            //' Copy the images over from the old directory name
            try
            {
                // The damage states copy or handle their images between the old and new project
                // folders.
                DamageStates.SaveImages(OldProjectDirectoryName, FullPathName);
            }
            catch (Exception ex)
            {

                throw new IOException("Error saving project image to " + FullPathName + _xmlfileName + "\r\nError:" + ex.Message, ex);
            }

            //'Mark the object as not new, and clean of changes
            MarkOld();
            // Reached only when every step succeeds, so any exception above leaves the dirty flag
            // set.
            MarkClean();

        }



        /// <summary>
        /// Finds the file, reads it through InputXML and records the location. It then resets
        /// XMLFileName to "&lt;ID&gt;.xml", so the next Save writes that name even if a differently
        /// named file was read. The setters run by InputXML mark fields dirty, so the curve is
        /// marked clean and old at the end.
        /// </summary>
        public virtual void Load(string NewRootPath, string ProjectFolderName)
        {
            //'Check for trailing slashes and add them as needed.
            if (!NewRootPath.EndsWith("\\")) NewRootPath += "\\";
            // NewRootPath already ends in a backslash, so only the folder part may still need one.
            string FullPathName = NewRootPath + ProjectFolderName;
            if (!FullPathName.EndsWith("\\")) FullPathName += "\\";

            //'Check to make sure the project directory exists.
            if (!Directory.Exists(FullPathName)) throw new DirectoryNotFoundException("Project dir " + FullPathName + " not found");

            //'Try to find the default file name
            string FragXMLLocation = ProjectFolderName + ".xml";
            string FragXMLFull = FullPathName + FragXMLLocation;

            // When "<folder>.xml" is missing, the first *.xml that Directory.GetFiles returns is
            // used. That method does not promise an order.
            if (!File.Exists(FragXMLFull))
            {
                //'If the default name of OfficialID + ".xml" doesnt work, look for any other .xml's in that directory
                string[] FileArray = Directory.GetFiles(FullPathName, "*.xml");
                if (FileArray.Length > 0)
                {
                    string FragDirOut = null;
                    string FragNameOut = null;
                    // Only the second output is used, and it is appended back onto FullPathName.
                    SSString.SplitPathFileName(FileArray[0], out FragDirOut, out FragNameOut);
                    FragXMLLocation = FragNameOut;
                    FragXMLFull = FullPathName + FragXMLLocation;
                }
                else
                    throw new FileNotFoundException("Could not find a project file at " + FullPathName); //'If its not there at all
            }

            XDocument xDoc = new XDocument();

            // The loaded document replaces the empty one created just above.
            xDoc = XDocument.Load(FragXMLFull);

            // Does nothing if the root element is not FragilityCurve, leaving the current values
            // in place.
            InputXML(xDoc);
            // Written to the fields directly, so the setters' slash handling and dirty marking are
            // skipped.
            _parentPath = NewRootPath;
            _projectName = ProjectFolderName;
            _xmlfileName = this._iD + ".xml"; //'^this will make sure that the Xmlfilename matches the ID - this should never get out of step but one never knows

            // The damage states repair image names inside the project folder.
            FixBadImageNames(FullPathName);

            //'since this is already in saved format, mark it as clean
            MarkClean();
            MarkOld();

        }

        /// <summary>
        /// Re-reads the file at the stored location into this object. A new curve with no location
        /// returns quietly, while a saved one without a location throws.
        /// </summary>
        public virtual void Reload()
        {
            if ((_parentPath == null) | (_projectName == null) | (_xmlfileName == null))
            {
                if (this.IsNew) return;
                else throw new ArgumentException("This project does not have valid filesystem information");
            }

            //'Reload information from the filesystem, and reload it into this object.
            string FullPathName = _parentPath + _projectName;
            if (!FullPathName.EndsWith("\\")) FullPathName += "\\";
            // Uses the stored file name instead of searching the folder as Load does.
            string FragXMLFull = FullPathName + _xmlfileName;

            if (!Directory.Exists(FullPathName)) throw new DirectoryNotFoundException("Project dir " + FullPathName + " not found");
            if (!File.Exists(FragXMLFull))
            {
                throw new FileNotFoundException("Could not find a project file at " + FragXMLFull); //'If its not there at all.
            }

            XDocument FragDoc = new XDocument();

            FragDoc = XDocument.Load(FragXMLFull);

            // Unlike Load, the location fields are kept as they were.
            InputXML(FragDoc);
            FixBadImageNames(FullPathName);

            MarkClean();
            MarkOld();
        } //' Reload

        /// <summary>
        /// Deletes the XML file, every subfolder with its contents, the remaining files, and
        /// finally the folder. This order matters because Directory.Delete without the recursive
        /// flag needs an empty folder.
        /// </summary>
        public void DeleteSelf()
        {
            if ((_parentPath == null) | (_projectName == null) | (_xmlfileName == null))
            {
                if (this.IsNew) return;
                else throw new ArgumentException("This project does not have valid filesystem information");
            }

            string FullPathName = _parentPath + _projectName;
            if (!FullPathName.EndsWith("\\")) FullPathName += "\\";
            string FragXMLFull = FullPathName + _xmlfileName;

            if (!Directory.Exists(FullPathName)) throw new DirectoryNotFoundException("Project dir " + FullPathName + " not found");
            if (!File.Exists(FragXMLFull))
            {
                throw new FileNotFoundException("Could not find a project file at " + FragXMLFull); //'If its not there at all.
            }
            // The XML file is checked and removed first, so a missing file stops the deletion
            // before anything else is touched.
            File.Delete(FragXMLFull);

            var EachDirectory = Directory.GetDirectories(FullPathName);

            foreach (var item in EachDirectory)
            {
                Directory.Delete(item, true);
            }


            var EachFile = Directory.GetFiles(FullPathName);
            foreach (var item in EachFile)
            {
                File.Delete(item);
            }

            // The folder is empty by now, so the non-recursive delete can succeed.
            Directory.Delete(FullPathName);
        } //'Delete Self

        public void FixBadImageNames(string FullProjectDirName)
        {
            // Delegates to the damage states, which own the image references.
            DamageStates.FixBadImageNames(FullProjectDirName);
        }
        #endregion

        #region XMLSTUFF

        public override XElement OutputXML()
        {
            // The FileVersion "2.0" attribute is what InputXML checks to choose the new reader. A
            // null DamageStates or DateCreated becomes absent or empty content, because XElement
            // skips null content. BasicUnit must not be null here, since its Name is read.
            XElement xml = new XElement("FragilityCurve",
                new XAttribute("FileVersion", "2.0"),
                new XElement("UniqueID", this.UniqueID),
                new XElement("ID", this.ID),
                new XElement("Description", this.Description),
                new XElement("BasicUnit", this.BasicUnit.Name),
                new XElement("Name", this.Name),
                new XElement("Author", this.Author),
                new XElement("Correlation", this.Correlation),
                new XElement("Directional", this.Directional),
                this.EDPType.OutputXML(),
                this.Ratings.OutputXML(),
                new XElement("Official", this.Official),
                new XElement("DateCreated", this.DateCreated),
                new XElement("Approved", this.Approved),
                new XElement("Incomplete", this.Incomplete),
                new XElement("Notes", this.Notes),
                new XElement("UseEDPValueOfFloorAbove", this.UseEDPValueOfFloorAbove),
                (this.DamageStates != null) ? this.DamageStates.OutputXML() : null);

            return xml;
        }

        /// <summary>
        /// Always uses the older reader, whatever version the string holds.
        /// </summary>
        public void InputXMLStr(string StringXML)
        {
            XmlDocument DOM = new XmlDocument();
            DOM.LoadXml(StringXML);
            InputXMLOld(DOM);
        }


        /// <summary>
        /// Only a FragilityCurve root element is read; any other root is ignored without error.
        /// </summary>
        public void InputXML(XDocument FragDocument)
        {
            if (FragDocument.Element("FragilityCurve") != null)
            {
                InputXML(FragDocument.Element("FragilityCurve"));
            }
        }

        /// <summary>
        /// Reads the "2.0" layout through the property setters, so each changed value marks its
        /// property dirty. Elements that are absent keep the defaults passed to ReadXML, except
        /// ratings, damage states and DateCreated, which keep their current values.
        /// </summary>
        public override void InputXML(XElement FragilityNode)
        {
            //        'try to determine if its the older style or the new style xml
            if (FragilityNode.Attributes("FileVersion").FirstOrDefault() == null || FragilityNode.Attributes("FileVersion").FirstOrDefault().Value.ToString() != "2.0")
            {
                //            'its old style. Load it with the old code.
                XmlDocument DOM = new XmlDocument();
                // Old-style nodes are turned back into text and parsed as an XmlDocument for the
                // older reader.
                DOM.LoadXml(FragilityNode.ToString());
                InputXMLOld(DOM);
                return;
            }

            // Read first so the error message for a bad EDP type can include it. Correlation goes
            // through its setter and throws for any value other than 0 or 1.
            ID = SSXML.ReadXML(FragilityNode, "ID", "0");
            Correlation = (double)SSXML.ReadXML(FragilityNode, "Correlation", 0.0);
            Directional = SSXML.ReadXML(FragilityNode, "Directional", false);

            // ParameterType carries only a type name, while EDPType carries a full element for
            // NewEDPType. The name form wins when both are present.
            var EDPParam = FragilityNode.Element("ParameterType");
            var EDPType = FragilityNode.Element("EDPType");

            if (EDPParam != null)
            {
                this.EDPType = clsEDPType.GetEDPTypeByName(EDPParam.Value);

                // An unknown name falls back to the Unknown type.
                if (this.EDPType == null) this.EDPType = clsEDPType.GetEDPTypeByName("Unknown");
            }
            else if (EDPType != null)
            {
                try
                {
                    this.EDPType = clsEDPType.NewEDPType(EDPType);
                }
                catch (Exception exep)
                {
                    throw new ArgumentException("Could not create fragility " + ID + ": " + exep.Message, exep);
                }
            }
            else this.EDPType = clsEDPType.GetEDPTypeByName("Unknown");

            // Replaced only when the file has ratings. The field is swapped directly, so Ratings
            // itself is not marked dirty.
            if (FragilityNode.Element("Ratings") != null)
            {
                this._ratings.PropertyChanged -= this._ratings_PropertyChanged;
                _ratings = new clsFragilityRating();
                _ratings.InputXML(FragilityNode.Element("Ratings"));
                _ratings.PropertyChanged += this._ratings_PropertyChanged;
            }

            Official = SSXML.ReadXML(FragilityNode, "Official", false);
            Approved = SSXML.ReadXML(FragilityNode, "Approved", false);
            Notes = SSXML.ReadXML(FragilityNode, "Notes", "");

            // A file without a UniqueID gets a fresh GUID, so each load of that file produces a
            // different one.
            UniqueID = SSXML.ReadXML(FragilityNode, "UniqueID", Guid.NewGuid());
            Name = SSXML.ReadXML(FragilityNode, "Name", "");
            Description = SSXML.ReadXML(FragilityNode, "Description", "");
            BasicUnit = SSLocalization.GetUnit(SSXML.ReadXML(FragilityNode, "BasicUnit", "Each"));
            Author = SSXML.ReadXML(FragilityNode, "Author", "");
            UseEDPValueOfFloorAbove = SSXML.ReadXML(FragilityNode, "UseEDPValueOfFloorAbove", false);
            Incomplete = SSXML.ReadXML(FragilityNode, "Incomplete", false);

            // Read twice, once to test and once to assign. When the element is absent, the current
            // DateCreated is kept.
            if (SSXML.ReadXML(FragilityNode, "DateCreated", null, typeof(DateTime)) != null)
            {
                DateCreated = (DateTime)SSXML.ReadXML(FragilityNode, "DateCreated", null, typeof(DateTime));
            }

            // Replaced only when the element is present, with the handler moved to the new object.
            if (FragilityNode.Element("DamageStates") != null)
            {
                _damageStates.PropertyChanged -= this._damageStates_PropertyChanged;
                _damageStates = new clsFragDamageStates();
                _damageStates.InputXML(FragilityNode.Element("DamageStates"));
                _damageStates.PropertyChanged += this._damageStates_PropertyChanged;
            }

            return;
        }

        /// <summary>
        /// Reads the older XML layout with XPath and writes most fields directly, without marking
        /// them dirty. OfficialID is required. Number, boolean and date text goes through Parse and
        /// throws FormatException when malformed. Author, Notes, Official, Incomplete, UniqueID and
        /// Ratings are not in this layout and keep their values.
        /// </summary>
        public void InputXMLOld(XmlDocument XMLDocument1)
        {
            XmlNode RootNode = null;
            XmlNode CurrNode = null;
            XmlNode TextNode = null;

            RootNode = XMLDocument1.SelectSingleNode("FragilityCurve");
            if (RootNode == null) throw new ArgumentException("Error reading XML source, no FragilityCurve Node");

            CurrNode = RootNode.SelectSingleNode("OfficialID");

            if (CurrNode != null)
            {
                TextNode = CurrNode.FirstChild;

                // An empty OfficialID element leaves the previous ID unchanged.
                if (TextNode != null)
                    this._iD = TextNode.Value.ToString().Trim();
            }
            else throw new ArgumentException("Fragility Curve does not have a valid ID");

            CurrNode = RootNode.SelectSingleNode("Correlation");
            // double.Parse uses the current culture's number format.
            if (CurrNode != null && CurrNode.FirstChild != null)
                _correlation = double.Parse(CurrNode.FirstChild.Value.Trim());

            CurrNode = RootNode.SelectSingleNode("Directional");
            if (CurrNode != null && CurrNode.FirstChild != null)
                _directional = bool.Parse(CurrNode.FirstChild.Value.Trim());

            CurrNode = RootNode.SelectSingleNode("ParameterType");
            if (CurrNode != null && CurrNode.FirstChild != null)
                _EDPType = clsEDPType.GetEDPTypeByName(CurrNode.FirstChild.Value.Trim());


            CurrNode = RootNode.SelectSingleNode("Description");
            if (CurrNode != null && CurrNode.FirstChild != null) _description = CurrNode.FirstChild.Value.Trim();

            CurrNode = RootNode.SelectSingleNode("BasicUnit");
            if (CurrNode != null && CurrNode.FirstChild != null)
            {
                string Unit = null;
                Unit = CurrNode.FirstChild.Value.Trim();
                // Only "Each", "Sq. Ft." and "Ft." are recognised. Any other text sets BasicUnit
                // to null.
                if (Unit == "Each") BasicUnit = SSLocalization.GetUnit("Each");
                else if (Unit == "Sq. Ft.") BasicUnit = SSLocalization.GetUnit("Square Foot");
                else if (Unit == "Ft.") BasicUnit = SSLocalization.GetUnit("Foot");
                else BasicUnit = null;
            }

            CurrNode = RootNode.SelectSingleNode("Name");
            if (CurrNode != null && CurrNode.FirstChild != null) _name = CurrNode.FirstChild.Value.Trim();

            CurrNode = RootNode.SelectSingleNode("Approved");
            if (CurrNode != null && CurrNode.FirstChild != null)
                _approved = bool.Parse(CurrNode.FirstChild.Value.Trim());

            CurrNode = RootNode.SelectSingleNode("DateCreated");
            if (CurrNode != null && CurrNode.FirstChild != null)
                _dateCreated = DateTime.Parse(CurrNode.FirstChild.Value.Trim());

            // Unlike the new reader, the damage states are always replaced, and they read from the
            // whole document rather than one element.
            _damageStates.PropertyChanged -= this._damageStates_PropertyChanged;
            _damageStates = new clsFragDamageStates();
            _damageStates.PropertyChanged += this._damageStates_PropertyChanged;
            _damageStates.InputXMLOld(XMLDocument1);

            // Marks the curve old and clean, so a curve loaded from old XML does not count as
            // changed.
            MarkOld();
            MarkClean();
            return;
        }
        #endregion XML STUFF

        /// <summary>
        /// Hashes the XML text from OutputXML, so two curves with identical serialized fields give
        /// the same 16-byte value. Encoding.ASCII replaces non-ASCII characters with '?', so texts
        /// that differ only in those characters hash alike.
        /// </summary>
        public byte[] CreateMD5Hash()
        {
            MD5 hasher = MD5.Create();
            string str = this.OutputXML().ToString();

            hasher.ComputeHash(System.Text.Encoding.ASCII.GetBytes(str));

            // After ComputeHash, Hash holds the same bytes that ComputeHash returned.
            return hasher.Hash;
        }

        #endregion METHODS

    }
}
