/*
 * Models one building floor: its measurements, roof flag, three scaling factors, fragility
 * defaults, a list of population percentages, and a list of directions that starts with three
 * entries. Handlers on the direction list, the population list and the defaults feed MarkDirty, so
 * a change anywhere below the floor marks the floor changed. Deleting a population entry also
 * pushes the remaining model names down to every direction and resets defaults that name a removed
 * model. ReadParentPopulationDefaults syncs the population list with a parent list by ID. Data
 * enters through InputXML or the older XmlNode reader InputXMLold and leaves through OutputXML,
 * and the EDP, fragility and quantity queries gather their answers from the directions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using BusinessRules;
using PactNet.Fragilities;
using DalvoVel;
using Measurement = DalvoVel.SSLocalization.Measurement;

namespace PactNet.BuildingProject
{
    /// <summary>
    /// Business object for one floor; validation comes from CreateRules and change tracking from
    /// MarkDirty in the base class.
    /// </summary>
    public class clsBuildingFloor : BusinessBase.clsBusinessBase<clsBuildingFloor>
    {

        /// <summary>
        /// Signature of OccupancyListChanged, which is raised when a population entry is added or
        /// deleted, or when an entry's OccupancyTemplateName changes.
        /// </summary>
        public delegate void OccupancyListChangedHandler(object sender, EventArgs e);
        public event OccupancyListChangedHandler OccupancyListChanged;

        private string _floorName = "";
        /// <summary>
        /// Directions are addressed by position 0 to 2 in GetDirection, GetFragilitiesUsed and both
        /// XML readers, so those callers rely on this list's order and length.
        /// </summary>
        private BusinessBase.clsBusinessBaseBindingList<clsBuildingDirection> _allDirections = new BusinessBase.clsBusinessBaseBindingList<clsBuildingDirection>();
        private bool _isRoof = false;
        private double _heightFactor = 1.0;
        private double _hazmatFactor = 1.0;
        private double _occupancyFactor = 1.0;
        /// <summary>
        /// -1 marks a floor that has not been numbered yet; OneBasedFloorNum then returns 0.
        /// </summary>
        private int _floorNum = -1;
        /// <summary>
        /// Lengths default to 0 feet and the area to 0 square feet, which the rules in CreateRules
        /// reject until real values are set.
        /// </summary>
        private Measurement _height = new Measurement(0, "Foot");
        private Measurement _area = new Measurement(0, "Square Foot");
        private Measurement _lengthDir1 = new Measurement(0, "Foot");
        private Measurement _lengthDir2 = new Measurement(0, "Foot");
        private clsDefaults _fragilityDefaults = new clsDefaults();

        private BusinessBase.clsBusinessBaseBindingList<clsPopulationPercent> _populationPercents = new BusinessBase.clsBusinessBaseBindingList<clsPopulationPercent>();

        /// <summary>
        /// The handlers are attached before the three directions are added, so those additions
        /// already go through the direction handler.
        /// </summary>
        public clsBuildingFloor()
        {
            int I = 0;

            _allDirections.ListChanged += _allDirections_ListChanged;
            _fragilityDefaults.PropertyChanged += FragilityDefaults_PropertyChanged;

            _populationPercents.ListChanged += _occupancyTemplatesPercents_ListChanged;

            for (I = 0; I <= 2; I++)
            {
                _allDirections.Add(new clsBuildingDirection());
            }
        }

        /// <summary>
        /// Keeps the directions and fragility defaults in step with the population list and tells
        /// listeners when the set of occupancy templates changes.
        /// </summary>
        private void _occupancyTemplatesPercents_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Only entries that still have a model contribute a name; entries with a null
                // model are left out of the names passed on.
                List<string> PopModelNames = new List<string>();
                foreach (clsPopulationPercent PopPercent in _populationPercents)
                {
                    if (PopPercent.PopulationModel != null) PopModelNames.Add(PopPercent.PopulationModel.Name);
                }
                // Update the available names in direction
                foreach (clsBuildingDirection BuildDir in _allDirections)
                {
                    BuildDir.SetAvailablePopModelNames(PopModelNames);
                }

                // A default that points at a model no longer in the list falls back to "None"; for
                // example, with only "Office" left, an item set to "Retail" becomes "None".
                foreach (clsDefaultItem tmpDefItem in FragilityDefaults.Items)
                {
                    if (!PopModelNames.Contains(tmpDefItem.Population))
                    {
                        tmpDefItem.Population = "None";
                    }
                }
            }

            // ItemChanged events on other properties, such as a percent edit, mark the floor dirty
            // but do not raise OccupancyListChanged.
            if (e.ListChangedType == ListChangedType.ItemDeleted
                || e.ListChangedType == ListChangedType.ItemAdded
                || (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && e.PropertyDescriptor.Name == "OccupancyTemplateName"))
            {
                if (OccupancyListChanged != null)
                {
                    OccupancyListChanged(this, new EventArgs());
                }
            }

            // Runs for every change type, so any edit to the population list marks the floor dirty
            // under PopulationPercents.
            MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.PopulationPercents));
        }

        /// <summary>
        /// Events with a property name come from a changed direction: AllEDPsUsed is passed on
        /// under that same name so bindings to this floor's AllEDPsUsed refresh, and any other
        /// property is reported as AllDirections. Events without one, such as adds or deletes, mark
        /// the whole object dirty.
        /// </summary>
        private void _allDirections_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.PropertyDescriptor != null)
            {
                if (e.PropertyDescriptor.Name == "AllEDPsUsed")
                {
                    MarkDirty("AllEDPsUsed");
                }
                else
                {
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.AllDirections));
                }
            }
            else
            {
                MarkDirty();
            }
        }

        public BusinessBase.clsBusinessBaseBindingList<clsBuildingDirection> AllDirections
        {
            get
            {
                return _allDirections;
            }
            set
            {
                _allDirections = value;
                MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.AllDirections));
            }
        }

        public BusinessBase.clsBusinessBaseBindingList<clsPopulationPercent> PopulationPercents
        {
            get
            {
                return _populationPercents;
            }
            set
            {
                // Compares references, so assigning the same list instance does nothing.
                if (_populationPercents != value)
                {
                    _populationPercents = value;
                    MarkDirty();
                }
            }
        }

        public clsDefaults FragilityDefaults
        {
            get
            {
                return _fragilityDefaults;
            }
            set
            {
                _fragilityDefaults.PropertyChanged -= FragilityDefaults_PropertyChanged;
                _fragilityDefaults = value;
                _fragilityDefaults.PropertyChanged += FragilityDefaults_PropertyChanged;
                MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.FragilityDefaults));
            }
        }

        private void FragilityDefaults_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.FragilityDefaults));
        }

        public int FloorNum
        {
            get
            {
                return _floorNum;
            }
            set
            {
                // Only a real change runs the naming step and MarkDirty.
                if (value != _floorNum)
                {
                    _floorNum = value;

                    // A default name is filled in only while the name is still empty; for example,
                    // FloorNum 2 gives "Floor 3". Renumbering a floor that already has a name
                    // leaves the name unchanged.
                    if (FloorName == "")
                    {
                        FloorName = "Floor " + (_floorNum + 1).ToString();
                    }
                    MarkDirty();
                }
            }
        }
        public string FloorName
        {
            get
            {
                return _floorName;
            }
            set
            {
                if (_floorName != value)
                {
                    _floorName = value;

                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.FloorName));
                }
            }
        }
        /// <summary>
        /// Returns the one-based number for display: 0 becomes 1, and the unset -1 becomes 0.
        /// </summary>
        public int OneBasedFloorNum
        {
            get
            {
                return _floorNum + 1;
            }
        }

        public Measurement Height
        {
            get
            {
                return _height;
            }
            set
            {
                if (value != _height)
                {
                    _height = value;
                    MarkDirty("Height");
                }
            }
        }
        public Measurement Area
        {
            get
            {
                return _area;
            }
            set
            {
                if (value != _area)
                {
                    _area = value;
                    MarkDirty();
                }
            }
        }

        public Measurement LengthDir1
        {
            get
            {
                return _lengthDir1;
            }
            set
            {
                if (value != _lengthDir1)
                {
                    _lengthDir1 = value;
                    MarkDirty();
                }
            }
        }

        public Measurement LengthDir2
        {
            get
            {
                return _lengthDir2;
            }
            set
            {
                if (value != _lengthDir2)
                {
                    _lengthDir2 = value;
                    MarkDirty();
                }
            }
        }
        public bool IsRoof
        {
            get
            {
                return _isRoof;
            }
            set
            {
                if (value != _isRoof)
                {
                    _isRoof = value;
                    MarkDirty();
                }
            }
        }
        public double HeightFactor
        {
            get
            {
                return _heightFactor;
            }
            set
            {
                if (value != _heightFactor)
                {
                    _heightFactor = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.HeightFactor));
                }
            }
        }
        public double HazmatFactor
        {
            get
            {
                return _hazmatFactor;
            }
            set
            {
                if (_hazmatFactor != value)
                {
                    _hazmatFactor = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.HazmatFactor));
                }
            }
        }
        public double OccupancyFactor
        {
            get
            {
                return _occupancyFactor;
            }
            set
            {
                if (_occupancyFactor != value)
                {
                    _occupancyFactor = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, (clsBuildingFloor o) => o.OccupancyFactor));
                }
            }
        }

        /// <summary>
        /// Merges parent percentages by ID. A matched local entry that follows the master takes the
        /// parent's percent and a clone of its model. An unmatched parent entry is added as a new
        /// follower. Afterwards, followers whose ID is gone from the parent are removed. For
        /// example, parent {A,B} with local {A follows, C follows, D does not} gives A updated, B
        /// added, C removed and D kept.
        /// </summary>
        public void ReadParentPopulationDefaults(SortableBindingList<clsPopulationPercent> ParentList)
        {
            bool DataExists = false;

            foreach (clsPopulationPercent PopulationPercentMaster in ParentList)
            {
                // DataExists starts true for each parent entry and is cleared by any local entry
                // with the same ID; if it is still true, the entry is added.
                DataExists = true;
                foreach (clsPopulationPercent PopulationPercent in _populationPercents)
                {
                    if (PopulationPercent.ID == PopulationPercentMaster.ID)
                    {
                        // When the parent entry has no model, or the local entry does not follow
                        // the master, the match still counts as found, so nothing is copied and
                        // nothing is added.
                        if (PopulationPercent.FollowingMaster && PopulationPercentMaster.PopulationModel != null)
                        {
                            // Update the percent
                            PopulationPercent.Percent = PopulationPercentMaster.Percent;

                            // Cloning the model gives the local entry its own copy, so later edits
                            // to the parent model reach it only through the next sync.
                            PopulationPercent.PopulationModel = PopulationPercentMaster.PopulationModel.Clone();
                            PopulationPercent.PopulationModel.FollowingMaster = true;
                            PopulationPercent.FollowingMaster = true;
                        }
                        // All local entries sharing the ID are visited, so duplicates are each
                        // updated.
                        DataExists = false;
                    }
                } // End template loop

                if (DataExists == true)
                {
                    clsPopulationPercent NewOccupancyMix = new clsPopulationPercent();
                    NewOccupancyMix.ID = PopulationPercentMaster.ID;
                    NewOccupancyMix.Percent = PopulationPercentMaster.Percent;
                    NewOccupancyMix.FollowingMaster = true;
                    if (PopulationPercentMaster.PopulationModel != null)
                    {
                        NewOccupancyMix.PopulationModel = PopulationPercentMaster.PopulationModel.Clone();
                        NewOccupancyMix.PopulationModel.FollowingMaster = true;
                    }
                    _populationPercents.Add(NewOccupancyMix);
                }
            } // End Parent Loop

            // Remove data that is in the local list but not the master list
            for (int I = _populationPercents.Count - 1; I >= 0; I--)
            {
                clsPopulationPercent PopulationPercent = _populationPercents[I];
                // Entries that do not follow the master are kept even when the parent lacks their
                // ID.
                if (PopulationPercent.FollowingMaster)
                {
                    DataExists = true;
                    foreach (clsPopulationPercent PopulationPercentMaster in ParentList)
                    {
                        if (PopulationPercent.ID == PopulationPercentMaster.ID)
                        {
                            DataExists = false;
                        }
                    }
                    if (DataExists == true)
                    {
                        _populationPercents.RemoveAt(I);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new dictionary on each access by merging every direction's EDPs; when several
        /// directions report the same name, the EDP type from the first direction wins.
        /// </summary>
        public Dictionary<string, clsEDPType> AllEDPsUsed
        {
            get
            {
                Dictionary<string, clsEDPType> TempDirEdps;
                Dictionary<string, clsEDPType> FloorEDPsUsed = new Dictionary<string, clsEDPType>();
                foreach (clsBuildingDirection Direction in AllDirections)
                {
                    TempDirEdps = Direction.AllEDPsUsed;
                    foreach (string EDPName in TempDirEdps.Keys)
                    {
                        if (!FloorEDPsUsed.Keys.Contains(EDPName))
                        {
                            FloorEDPsUsed.Add(EDPName, TempDirEdps[EDPName]);
                        }
                    }
                }
                return FloorEDPsUsed;
            }
        }

        public List<string> GetAllEDPNamesUsed(clsEDPType BaseEDPType)
        {
            List<string> EDPNames = new List<string>();
            foreach (clsBuildingDirection Direction in AllDirections)
            {
                EDPNames.AddRange(Direction.GetAllEDPNamesUsed(BaseEDPType));
            }
            // Distinct drops names reported by more than one direction and keeps each name in its
            // first-seen order.
            return EDPNames.Distinct().ToList();
        }

        public clsBuildingDirection GetDirection(int DirectionNum)
        {
            // Has no range check; a number outside the list's positions makes the list indexer
            // throw.
            return AllDirections[DirectionNum];
        }

        protected override List<Rule> CreateRules()
        {
            List<Rule> Rules = base.CreateRules();
            // Because && binds tighter than ||, a non-roof floor needs a height above 0 and a roof
            // passes; for example, a floor with height 0 fails.
            Rules.Add(new BusinessRules.SimpleRule("Height", "The floor height must be more than 0.", () => Height.Value > 0 && !IsRoof || IsRoof));
            // The counterpart rule: a roof must have height 0 and a non-roof passes. A roof with
            // height 3 passes the rule above but fails this one.
            Rules.Add(new BusinessRules.SimpleRule("Height", "The roof height must 0.", () => Height.Value == 0 && IsRoof || !IsRoof));
            Rules.Add(new MustBeGreaterThanRule("Area", 0d));
            Rules.Add(new MustBeGreaterThanRule("LengthDir1", 0d));
            Rules.Add(new MustBeGreaterThanRule("LengthDir2", 0d));

            return Rules;
        }

        public void InputXML(XElement FloorNode, clsFragilityCurveLibrary FragLib)
        {
            int I = 0;

            XElement OccTemplate = null;
            clsPopulationPercent OccPercent = null;

            FloorNum = SSXML.ReadXML(FloorNode, "FloorNum", 0);
            // The third argument is the unit name handed to InputXMLConvert along with the element
            // name.
            Height.InputXMLConvert(FloorNode, "Height", "Foot");
            Area.InputXMLConvert(FloorNode, "Area", "Square Foot");
            LengthDir1.InputXMLConvert(FloorNode, "LengthDir1", "Foot");
            LengthDir2.InputXMLConvert(FloorNode, "LengthDir2", "Foot");
            HeightFactor = (double)SSXML.ReadXML(FloorNode, "HeightFactor", 1d);
            HazmatFactor = (double)SSXML.ReadXML(FloorNode, "HazmatFactor", 1d);
            OccupancyFactor = (double)SSXML.ReadXML(FloorNode, "OccupancyFactor", 1d);
            IsRoof = SSXML.ReadXML(FloorNode, "IsRoof", false);
            FloorName = SSXML.ReadXML(FloorNode, "FloorName", "Floor " + (FloorNum + 1).ToString());

            // Only the first FragilityDefaults element and its first TypicalDefaults child are
            // read; if either is missing, the current defaults are left as they are.
            if (FloorNode.Elements("FragilityDefaults").Any())
            {
                IEnumerable<XElement> TypicalNodes = FloorNode.Elements("FragilityDefaults").First().Elements("TypicalDefaults");

                if (TypicalNodes.Any())
                {
                    XElement TypicalNode = TypicalNodes.First();
                    FragilityDefaults.InputXML(TypicalNode);
                }
            }

            // The population list is cleared and rebuilt only when OccupancyTemplates is present;
            // without it, the existing entries stay.
            if (FloorNode.Elements("OccupancyTemplates").Any())
            {
                OccTemplate = FloorNode.Elements("OccupancyTemplates").First();
                _populationPercents.Clear();
                foreach (XElement PercentageNode in OccTemplate.Elements("OccupancyTemplatePercentage"))
                {
                    OccPercent = new clsPopulationPercent(PercentageNode);
                    _populationPercents.Add(OccPercent);
                }
            }

            // Each Direction element replaces the entry at the next position, so the list must
            // already hold one entry per element; fewer elements leave the later directions
            // unchanged.
            I = 0;
            foreach (XElement BldgDirNode in FloorNode.Elements("Direction"))
            {
                AllDirections[I] = new clsBuildingDirection();
                AllDirections[I].InputXML(BldgDirNode, FragLib);
                I += 1;
            }
        }
        public override void InputXML(XElement Node)
        {
            // Always throws; callers must use the overload that takes a fragility library.
            throw new ApplicationException("The program should not be using clsBuildingFloor.InputXML");
        }

        /// <summary>
        /// Reads an older XmlNode layout in which WallLength fills LengthDir1 and EffectiveWidth
        /// fills LengthDir2. Absent or empty nodes leave the current value, and text that does not
        /// parse throws a FormatException.
        /// </summary>
        public void InputXMLold(XmlNode FloorNode)
        {
            XmlNode Node = null;
            XmlNodeList DemandNodes = null;
            int I = 0;
            clsBuildingDirection TempDir = null;

            Node = FloorNode.SelectSingleNode("FloorNum");
            if (Node != null && Node.FirstChild != null)
            {
                FloorNum = int.Parse(Node.FirstChild.Value.Trim());
            }

            Node = FloorNode.SelectSingleNode("Height");
            if (Node != null && Node.FirstChild != null)
            {
                Height = new Measurement();
                Height.MUnit = SSLocalization.GetUnit("Foot");
                Height.Value = double.Parse(Node.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }

            Node = FloorNode.SelectSingleNode("Area");
            if (Node != null && Node.FirstChild != null)
            {
                Area = new Measurement();
                Area.MUnit = SSLocalization.GetUnit("Square Foot");
                Area.Value = double.Parse(Node.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }

            Node = FloorNode.SelectSingleNode("WallLength");
            if (Node != null && Node.FirstChild != null)
            {
                LengthDir1 = new Measurement();
                LengthDir1.MUnit = SSLocalization.GetUnit("Foot");
                LengthDir1.Value = double.Parse(Node.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }

            Node = FloorNode.SelectSingleNode("EffectiveWidth");
            if (Node != null && Node.FirstChild != null)
            {
                LengthDir2 = new Measurement();
                LengthDir2.MUnit = SSLocalization.GetUnit("Foot");
                LengthDir2.Value = double.Parse(Node.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }

            // Directions are again replaced by position, with the same precondition as in
            // InputXML.
            DemandNodes = FloorNode.SelectNodes("Direction");
            for (I = 0; I <= DemandNodes.Count - 1; I++)
            {
                Node = DemandNodes[I];
                TempDir = new clsBuildingDirection();
                TempDir.InputXMLold(Node);
                AllDirections[I] = TempDir;
            }
        }

        public override XElement OutputXML()
        {
            // Element names match what InputXML reads, not InputXMLold. The direction elements
            // come last as siblings, each named by the direction's own OutputXML. InputXML looks
            // for a TypicalDefaults child inside FragilityDefaults.
            XElement FloorNode = new XElement("Floor",
                                              new XElement("FloorNum", FloorNum),
                                              new XElement("FloorName", FloorName),
                                              new XElement("Height", Height.OutputXML()),
                                              new XElement("Area", Area.OutputXML()),
                                              new XElement("LengthDir1", LengthDir1.OutputXML()),
                                              new XElement("LengthDir2", LengthDir2.OutputXML()),
                                              new XElement("IsRoof", IsRoof),
                                              new XElement("FragilityDefaults", FragilityDefaults.OutputXML()),
                                              new XElement("HeightFactor", HeightFactor),
                                              new XElement("HazmatFactor", HazmatFactor),
                                              new XElement("OccupancyFactor", OccupancyFactor),
                                              new XElement("OccupancyTemplates",
                                                           from OccTemplate in _populationPercents
                                                           select OccTemplate.OutputXML()),
                                              from clsBuildingDirection TempDir in AllDirections
                                              select TempDir.OutputXML());

            return FloorNode;
        }

        /// <summary>
        /// Gathers the fragility curves that the chosen directions use for the given occupancy
        /// templates, merging them into one collection.
        /// </summary>
        public SortableBindingList<clsFragilityCurve> GetFragilitiesUsed(int[] DirectionArray, string[] OccupancyTemplateArray)
        {
            int I = 0;

            clsBuildingDirection CurrDir = null;
            SortableBindingList<clsFragilityCurve> FloorFragilities = null;
            SortableBindingList<clsFragilityCurve> FloorFragilitiesUsed = new SortableBindingList<clsFragilityCurve>();

            // A null or empty array means all three directions; Array.Resize on null creates the
            // array, which is then filled with {0, 1, 2}.
            if (DirectionArray == null || DirectionArray.Length == 0)
            {
                Array.Resize(ref DirectionArray, 3);
                for (I = 0; I <= 2; I++)
                {
                    DirectionArray[I] = I;
                }
            }

            // For a one-dimensional array the bounds run from 0 to Length - 1; each value is used
            // directly as a direction position.
            for (I = DirectionArray.GetLowerBound(0); I <= DirectionArray.GetUpperBound(0); I++)
            {
                CurrDir = AllDirections[DirectionArray[I]];
                FloorFragilities = CurrDir.GetFragilitiesUsed(OccupancyTemplateArray);
                // CombineFragCollections merges the accumulated curves with this direction's
                // curves, and the result is cast back to a SortableBindingList.
                FloorFragilitiesUsed = (SortableBindingList<clsFragilityCurve>)clsFragilityCurve.CombineFragCollections(FloorFragilitiesUsed, FloorFragilities);
            }
            return FloorFragilitiesUsed;
        }

        public double GetQuantity(string FragilityID, string TemplateName, string EDPGroupName)
        {
            double Quantity = 0;

            foreach (clsBuildingDirection CurrDir in AllDirections)
            {
                // Adds up the quantity from every direction, starting from 0.
                Quantity += CurrDir.GetQuantity(FragilityID, TemplateName, EDPGroupName);
            }
            return Quantity;
        }
    }
}
