/*
 * Models a building as a list of storeys followed by one roof entry, together with building-wide
 * typical values, replacement figures, fragility and population defaults, collapse modes and
 * residual-drift settings. Change handlers push the building's typical height and area, fragility
 * defaults and population percents down to its floors, and raise NumFloorsChanged or EDPsChanged
 * when the list or a floor changes. Setting NumFloors resizes the list, moves the old roof to the
 * new last slot and fills any added storeys by copying the last old storey and its collapse-mode
 * rates. Dirty, new and valid state combine the building with its floors, and XML loading, saving
 * and fragility, EDP and quantity queries walk every floor entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using PactNet.Fragilities;
using System.Diagnostics;
using System.ComponentModel;
using DalvoVel;
using static DalvoVel.SSLocalization;
using BusinessRules;
using BusinessBase;
using System.Runtime.CompilerServices;

namespace PactNet.BuildingProject
{
    /// <summary>
    /// Floors.Count includes the roof entry, so a one-storey building shows 2 here.
    /// </summary>
    [DebuggerDisplay("clsBuilding: {BuildingDescription,nq} ({If(Floors.Count>0, Floors.Count.ToString(), \"no\"),nq} Floors)")]
    public class clsBuilding : clsBusinessBase<clsBuilding>
    {
        private double _replacementCost = 0;
        private double _coreReplacementCost = 0;
        private Measurement _typicalFloorArea = new Measurement(0, "Square Foot");
        private Measurement _typicalFloorHeight = new Measurement(0, "Foot");
        /// <summary>
        /// Field default of 1 sits at the top of the 0 to 1 range enforced by the
        /// PercentLossThreshold rule.
        /// </summary>
        private double _percentLossThreshold = 1;
        private double _replacementTime = 24;
        /// <summary>
        /// Always two entries, filled in the constructor and replaced on XML load; OutputXML writes
        /// neither of them.
        /// </summary>
        private Measurement[] _typicalWallLengths = new Measurement[2];
        private double _replacementEnergy = 0;
        private double _replacementCarbon = 0;
        private double _maxWorkersPerSF = 0.001;

        /// <summary>
        /// Storeys sit at indices 0 to NumFloors - 1 and the roof at the last index, because
        /// NumFloors returns Count minus one; a three-storey building holds four entries with the
        /// roof at index 3.
        /// </summary>
        private BindingArrayList<clsBuildingFloor> _floors = new BindingArrayList<clsBuildingFloor>("FloorNum");

        /// <summary>
        /// Building-level population percents; every change to this list is copied to each non-roof
        /// floor by _defaultPopulationModelPercents_ListChanged.
        /// </summary>
        private clsBusinessBaseBindingList<clsPopulationPercent> _defaultPopulationPercents = new clsBusinessBaseBindingList<clsPopulationPercent>();
        /// <summary>
        /// Template for floor defaults: each new non-roof floor gets a clone of it, and any
        /// property change here makes every non-roof floor re-read it.
        /// </summary>
        private clsDefaults _fragilityDefaults = new clsDefaults();
        private clsCollapseModes _collapseModes = new clsCollapseModes();
        private bool _useResidualDrift = true;
        private double _residualDriftMedian = 0.01;
        private double _residualDriftDisp = 0.3;

        /// <summary>
        /// Event data for NumFloorsChanged, carrying the storey heights built by BuildFloorHeights
        /// with the roof left out.
        /// </summary>
        public class BuildingEvent : EventArgs
        {
            public SortableBindingList<Measurement> FloorHeights = new SortableBindingList<Measurement>();
        }

        /// <summary>
        /// Handlers are attached before NumFloors is set, so any list events raised while the first
        /// floors are created already reach FloorListChanged and get their defaults.
        /// </summary>
        public clsBuilding()
        {
            _floors.ListChanged += FloorListChanged;
            _fragilityDefaults.PropertyChanged += FragilityDefaults_PropertyChanged;
            _defaultPopulationPercents.ListChanged += _defaultPopulationModelPercents_ListChanged;
            _typicalWallLengths[0] = new Measurement(0, "Foot");
            _typicalWallLengths[1] = new Measurement(0, "Foot");
            // The list starts empty, so NumFloors reads -1 here and the setter skips copying an
            // old roof; this yields two entries, storey 0 and the roof at index 1.
            NumFloors = 1;
        }

        /// <summary>
        /// Re-applies building defaults to every non-roof floor and then prunes floor default items
        /// whose population the floor no longer has.
        /// </summary>
        private void FragilityDefaults_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            foreach (clsBuildingFloor F in Floors)
            {
                if (!F.IsRoof)
                {
                    F.FragilityDefaults.ReadParentDefaults(FragilityDefaults);
                    // Walks backwards so removing an item by ID leaves the indices still to be
                    // visited unchanged.
                    for (int I = F.FragilityDefaults.Items.Count - 1; I >= 0; I += -1)
                    {
                        var item = F.FragilityDefaults.Items[I];
                        bool FoundPop = false;
                        foreach (clsPopulationPercent PopPercent in F.PopulationPercents)
                        {
                            // An item is kept when any of the floor's population percents names
                            // its population, or when its population is "None"; the
                            // non-short-circuit | evaluates both sides either way.
                            if (PopPercent.PopulationModel.Name == item.Population | item.Population == "None")
                            {
                                FoundPop = true;
                            }
                        }
                        if (!FoundPop)
                        {
                            F.FragilityDefaults.Remove(item.ID);
                        }
                    }
                }
            }
        }

        public event EDPsChangedEventHandler EDPsChanged;

        public class EDPsChangedEvent : EventArgs
        { }

        public delegate void EDPsChangedEventHandler(object sender, EDPsChangedEvent e);
        public delegate void NumFloorsChangedEventHandler(object sender, BuildingEvent e);


        /// <summary>
        /// Raised for added or deleted floors and for floor height changes, not only for a change
        /// in the count.
        /// </summary>
        public event NumFloorsChangedEventHandler NumFloorsChanged;

        /// <summary>
        /// Listens to the floors list: added floors get building defaults first, then heights are
        /// republished; a floor's AllEDPsUsed change is passed on as EDPsChanged.
        /// </summary>
        public void FloorListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Defaults are applied before RaiseFloorsChanged below, so the published heights
                // already include the typical height given to the new floor.
                SetNewFloorDefaults(e.NewIndex);
            }
            if (e.ListChangedType == ListChangedType.ItemAdded | e.ListChangedType == ListChangedType.ItemDeleted)
            {
                RaiseFloorsChanged();
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged && !(e.PropertyDescriptor == null))
            {
                // Only height changes republish the list; other floor property changes are ignored
                // here except AllEDPsUsed.
                if (e.PropertyDescriptor.Name == "Height")
                {
                    RaiseFloorsChanged();
                }
                else if (e.PropertyDescriptor.Name == "AllEDPsUsed")
                {
                    // Records AllEDPsUsed as the changed property on the building, since the
                    // aggregate below depends on each floor's own set.
                    MarkDirty(this.GetPropertySymbol(o => o.AllEDPsUsed));
                    if (EDPsChanged != null)
                    {
                        EDPsChanged(this, new EDPsChangedEvent());
                    }

                }
            }
        }

        /// <summary>
        /// Builds a fresh height list on every call, even when nobody has subscribed to
        /// NumFloorsChanged.
        /// </summary>
        public void RaiseFloorsChanged()
        {
            BuildingEvent tmpArgs = new BuildingEvent();
            tmpArgs.FloorHeights = BuildFloorHeights();
            if (NumFloorsChanged != null)
            {
                NumFloorsChanged(this, tmpArgs);
            }
        }

        /// <summary>
        /// Fills a just-added floor from the building typical values; NewFloorIndex must be a valid
        /// index into the floors list.
        /// </summary>
        public void SetNewFloorDefaults(int NewFloorIndex)
        {
            clsBuildingFloor TmpFloor = _floors[NewFloorIndex];
            // New Measurement instances are built so the floor does not hold the building's own
            // TypicalFloorHeight and TypicalFloorArea objects.
            TmpFloor.Height = new Measurement(TypicalFloorHeight.Value, TypicalFloorHeight.MUnit);
            TmpFloor.Area = new Measurement(TypicalFloorArea.Value, TypicalFloorArea.MUnit);
            // The roof receives height and area but no fragility or population defaults.
            if (!TmpFloor.IsRoof)
            {
                // The floor gets its own clone marked as inherited, so later edits to the floor's
                // copy do not alter the building template.
                TmpFloor.FragilityDefaults = this.FragilityDefaults.Clone();
                TmpFloor.FragilityDefaults.IsInherited = true;
                TmpFloor.ReadParentPopulationDefaults(_defaultPopulationPercents);
            }
        }

        public clsCollapseModes CollapseModes
        {
            get
            {
                return _collapseModes;
            }
            set
            {
                // Only the reference is swapped; the floor count is not pushed to the new object,
                // which InputXML does itself right after assigning.
                _collapseModes = value;
                MarkDirty();
            }
        }

        public clsBusinessBaseBindingList<clsPopulationPercent> DefaultPopulationPercents
        {
            get
            {
                return _defaultPopulationPercents;
            }
            set
            {
                _defaultPopulationPercents = value;
                MarkDirty();
            }
        }

        /// <summary>
        /// Any add, remove or edit in the building population list is copied to every non-roof
        /// floor before the building is marked dirty.
        /// </summary>
        private void _defaultPopulationModelPercents_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            foreach (clsBuildingFloor BF in Floors)
            {
                if (!BF.IsRoof)
                {
                    BF.ReadParentPopulationDefaults(this._defaultPopulationPercents);
                }
            }
            MarkDirty(this.GetPropertySymbol(o => o.DefaultPopulationPercents));
        }

        public Measurement TypicalFloorArea
        {
            get
            {
                return _typicalFloorArea;
            }
            set
            {
                // Floors whose area value is 0 take the new typical area; floors with their own
                // non-zero area keep it, and the roof is not excluded here.
                if (value != _typicalFloorArea)
                {
                    _typicalFloorArea = value;
                    foreach (clsBuildingFloor BF in this.Floors)
                    {
                        if (BF.Area.Value == 0)
                        {
                            // Assigns the same Measurement instance to each such floor, unlike
                            // SetNewFloorDefaults, which copies.
                            BF.Area = value;
                        }
                    }
                    MarkDirty();
                }
            }
        }

        public Measurement TypicalFloorHeight
        {
            get
            {
                return _typicalFloorHeight;
            }
            set
            {
                if (value != _typicalFloorHeight)
                {
                    _typicalFloorHeight = value;
                    foreach (clsBuildingFloor BF in this.Floors)
                    {
                        // Same rule as TypicalFloorArea, but the roof is skipped, so its height is
                        // never taken from the typical height here.
                        if (BF.Height.Value == 0 && !(BF.IsRoof))
                        {
                            BF.Height = value;
                        }
                    }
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
                // The handler is moved from the old object to the new one so only the current
                // template's changes reach the floors; assigning does not itself push the new
                // defaults to existing floors.
                _fragilityDefaults.PropertyChanged -= FragilityDefaults_PropertyChanged;
                _fragilityDefaults = value;
                _fragilityDefaults.PropertyChanged += FragilityDefaults_PropertyChanged;
                MarkDirty(this.GetPropertySymbol(o => o.FragilityDefaults));
            }
        }

        public double ReplacementCost
        {
            get
            {
                return _replacementCost;
            }
            set
            {
                if (value != _replacementCost)
                {
                    _replacementCost = value;
                    MarkDirty();
                }
            }
        }

        public double MaxWorkersPerSF
        {
            get
            {
                return _maxWorkersPerSF;
            }
            set
            {
                if (value != _maxWorkersPerSF)
                {
                    _maxWorkersPerSF = value;
                    MarkDirty(this.GetPropertySymbol(o => o.MaxWorkersPerSF));
                }
            }
        }

        /// <summary>
        /// A view over MaxWorkersPerSF: the getter wraps the stored number with the per-square-foot
        /// unit.
        /// </summary>
        public Measurement MaxWorkersPerArea
        {
            get
            {
                return new Measurement(MaxWorkersPerSF, "Per Square Foot");
            }
            set
            {
                double tmp = 0;
                // Converts an incoming rate in any area unit to per square foot, then goes through
                // the MaxWorkersPerSF setter so its equality check and dirty marking apply.
                tmp = value.getValueAs("Per Square Foot");
                MaxWorkersPerSF = tmp;
            }
        }

        public double CoreReplacementCost
        {
            get
            {
                return _coreReplacementCost;
            }
            set
            {
                if (value != _coreReplacementCost)
                {
                    _coreReplacementCost = value;
                    MarkDirty();
                }
            }
        }

        public double PercentLossThreshold
        {
            get
            {
                return _percentLossThreshold;
            }
            set
            {
                if (value != _percentLossThreshold)
                {
                    _percentLossThreshold = value;
                    MarkDirty();
                }
            }
        }

        public double ReplacementTime
        {
            get
            {
                return _replacementTime;
            }
            set
            {
                if (value != _replacementTime)
                {
                    // Only negatives throw; zero is accepted here and is instead reported by the
                    // greater-than-zero business rule.
                    if (value < 0)
                    { throw new ArgumentException("Replacement time can not be less than 0"); }
                    _replacementTime = value;
                    MarkDirty();
                }
            }
        }

        public double ReplacementEnergy
        {
            get
            {
                return _replacementEnergy;
            }
            set
            {
                if (_replacementEnergy != value)
                {
                    // As with ReplacementTime, negatives throw while zero is left to validation.
                    if (value < 0)
                    { throw new ArgumentException("Replacement Embodied Energy can not be less than 0"); }
                    _replacementEnergy = value;
                    MarkDirty();
                }
            }
        }

        public double ReplacementCarbon
        {
            get
            {
                return _replacementCarbon;
            }
            set
            {

                if (_replacementCarbon != value)
                {
                    if (value < 0)
                    { throw new ArgumentException("Replacement Embodied Carbon can not be less than 0"); }
                    _replacementCarbon = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Read-only so the list instance, and the ListChanged handler attached in the constructor,
        /// stay in place.
        /// </summary>
        public BindingArrayList<clsBuildingFloor> Floors
        {
            get
            {
                return _floors;
            }
        }

        /// <summary>
        /// Counts storeys only, excluding the trailing roof entry; an empty list reads -1.
        /// </summary>
        public int NumFloors
        {
            get
            {
                return _floors.Count() - 1;
            }
            set
            {
                int I = 0;

                // Values below 1 throw; 0 also throws, so XML whose NumStories yields the default
                // 0 stops InputXML here.
                if (value < 1)
                {
                    throw new ArgumentException("Floors can not be less than one");
                }

                if (value != NumFloors)
                {
                    // Captured before resizing, because NumFloors reads the new count once SetSize
                    // has run.
                    int OldNumFloors = NumFloors;
                    clsBuildingFloor OldRoof = null;

                    // -1 means the list was empty, which only happens on the constructor's first
                    // call, so there is no roof to carry over.
                    if (OldNumFloors != -1)
                    {
                        OldRoof = _floors[NumFloors];
                    }

                    // Clears the roof flag on every old entry, since after resizing the old roof
                    // slot may become an ordinary storey or be dropped.
                    for (I = 0; I <= NumFloors; I++)
                    {
                        _floors[I].IsRoof = false;
                    }

                    _floors.SetSize(value + 1);

                    // Moves the old roof's content to the new last slot by an XML round trip, with
                    // a library of the roof's own fragilities so its references resolve; for 3 to
                    // 5 storeys the roof moves from index 3 to 5.
                    if (OldNumFloors != -1 && OldRoof != null)
                    {
                        var FragLib = new clsFragilityCurveLibrary();
                        FragLib.FragilityCurves = OldRoof.GetFragilitiesUsed(null, null);
                        // After this copy FloorNum is set again so the entry's number matches its
                        // new index rather than the old roof's.
                        _floors[value].InputXML(OldRoof.OutputXML(), FragLib);
                        _floors[value].FloorNum = value;
                    }
                    _floors[value].IsRoof = true;

                    //new collapse mode
                    CollapseModes.NumFloors = NumFloors;
                    // Only growth fills new storeys: the loop bound uses the new NumFloors, so
                    // when shrinking the loop runs zero times.
                    if (OldNumFloors > 0)
                    {
                        // Growing from 3 to 5 storeys makes I 3 and 4; index 3, the old roof slot,
                        // is overwritten with a copy of storey 2 and named "Floor 4", index 4
                        // becomes "Floor 5".
                        for (I = OldNumFloors; I < NumFloors; I++)
                        {
                            var FragLib = new clsFragilityCurveLibrary();
                            // Each added storey is a full XML copy of the top old storey,
                            // OldNumFloors - 1, including its fragilities.
                            FragLib.FragilityCurves = _floors[OldNumFloors - 1].GetFragilitiesUsed(null, null);
                            _floors[I].InputXML(_floors[OldNumFloors - 1].OutputXML(), FragLib);
                            _floors[I].FloorNum = I;
                            _floors[I].FloorName = "Floor " + (I + 1).ToString();
                            //need to do this because floor collapse modes interpolate the parent's values
                            foreach (clsCollapseMode cm in CollapseModes.AllCollapseModes)
                            {
                                cm.SetFloorDeathRateBeta(I, cm.GetFloorDeathRateBeta(OldNumFloors - 1));
                                cm.SetFloorDeathRates(I, cm.GetFloorDeathRates(OldNumFloors - 1));
                                cm.SetFloorInjuryRateBeta(I, cm.GetFloorInjuryRateBeta(OldNumFloors - 1));
                                cm.SetFloorInjuryRates(I, cm.GetFloorInjuryRates(OldNumFloors - 1));
                                cm.SetFloorPercentages(I, cm.GetFloorPercentage(OldNumFloors - 1));
                            }
                        }
                    }

                    // The collapse modes are marked dirty in addition to the building because
                    // their floor count and per-floor rates were changed directly.
                    CollapseModes.MarkDirty();

                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Returns storey heights in index order, leaving out the roof.
        /// </summary>
        public SortableBindingList<Measurement> BuildFloorHeights()
        {
            var FloorHeights = new SortableBindingList<Measurement>();

            int Floor = 0;

            // The upper bound Count - 2 stops before the roof; with three storeys and a roof,
            // Count is 4 and heights come from indices 0, 1 and 2.
            for (Floor = 0; Floor <= _floors.Count() - 2; Floor++)
            {
                FloorHeights.Add(_floors[Floor].Height);
            }

            return FloorHeights;
        }

        public bool UseResidualDrift
        {
            get
            {
                return _useResidualDrift;
            }
            set
            {
                if (value != _useResidualDrift)
                {
                    _useResidualDrift = value;
                    MarkDirty(this.GetPropertySymbol(o => o.UseResidualDrift));
                }
            }
        }

        public double ResidualDriftMedian
        {
            get
            {
                return _residualDriftMedian;
            }
            set
            {
                if (value != _residualDriftMedian)
                {
                    _residualDriftMedian = value;
                    MarkDirty(this.GetPropertySymbol(o => o.ResidualDriftMedian));
                }
            }
        }

        public double ResidualDriftDisp
        {
            get
            {
                return _residualDriftDisp;
            }
            set
            {
                if (value != _residualDriftDisp)
                {
                    _residualDriftDisp = value;
                    MarkDirty(this.GetPropertySymbol(o => o.ResidualDriftDisp));
                }
            }
        }

        #region " Business Rules "
        /// <summary>
        /// These rules are checked through IsValid, separately from the setters, which accept zero
        /// and only reject negatives for the replacement time, energy and carbon.
        /// </summary>
        protected override List<Rule> CreateRules()
        {
            var tmprules = base.CreateRules();

            tmprules.Add(new MustBeGreaterThanRule("TypicalFloorArea", 0.0));
            tmprules.Add(new MustBeGreaterThanRule("TypicalFloorHeight", 0.0));
            tmprules.Add(new MustBeGreaterThanRule("ReplacementCost", 0.0));
            tmprules.Add(new MustBeGreaterThanRule("MaxWorkersPerSF", 0.0));
            tmprules.Add(new MustBeGreaterThanRule("CoreReplacementCost", 0.0));
            // Inclusive range, so both 0 and 1 pass.
            tmprules.Add(new MustBeBetweenInclusiveRule("PercentLossThreshold", 0.0, 1.0));
            tmprules.Add(new MustBeGreaterThanRule("ReplacementTime", 0.0));
            tmprules.Add(new MustBeGreaterThanRule("MaxWorkersPerArea", 0.0));
            tmprules.Add(new MustBeGreaterThanOrEqualRule("RedTagMobilizationTime", 0.0));
            tmprules.Add(new MustBeGreaterThanRule("NumFloors", 0));

            // Cross-field rule on CoreReplacementCost: a total of 1,000,000 with a core of
            // 1,200,000 fails, while equal values pass.
            tmprules.Add(new SimpleRule("CoreReplacementCost", "Core Replacement Cost can not be greater than Total Replacement Cost", delegate() { return ReplacementCost >= CoreReplacementCost; }));
            return tmprules;
        }
        #endregion

        /// <summary>
        /// Gathers the missing-fragility entries of every direction on every floor, roof included,
        /// with duplicates removed.
        /// </summary>
        public List<string> GetMissingFrags()
        {
            var MissingFrags = (from floor in _floors
                                from Dir in floor.AllDirections
                                from MissingFloorEntry in Dir.MissingFrags
                                select MissingFloorEntry).Distinct().ToList();
            return MissingFrags;
        }

        /// <summary>
        /// True if the building or any floor is new, stopping at the first hit.
        /// </summary>
        public override bool IsNew
        {
            get
            {
                if (base.IsNew)
                {
                    return true;
                }
                foreach (clsBuildingFloor floor in _floors)
                {
                    if (floor.IsNew)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Only the building and its floors are consulted; the check stops at the first dirty
        /// floor.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                if (base.IsDirty)
                {
                    return true;
                }
                foreach (clsBuildingFloor F in _floors)
                {
                    if (F.IsDirty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Cascades to every floor so IsDirty, which also reads the floors, becomes false.
        /// </summary>
        public override void MarkClean()
        {
            base.MarkClean();
            foreach (clsBuildingFloor F in _floors)
            {
                F.MarkClean();
            }

        }

        /// <summary>
        /// Cascades to every floor to match IsNew, which also reads the floors.
        /// </summary>
        public override void MarkOld()
        {
            base.MarkOld();
            foreach (clsBuildingFloor F in _floors)
            {
                F.MarkOld();
            }
        }

        /// <summary>
        /// Invalid if the building's own rules fail or any floor is invalid, stopping at the first
        /// failure.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }
                foreach (clsBuildingFloor F in _floors)
                {
                    if (!F.IsValid)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #region " Other Stuff "


        /// <summary>
        /// Builds a new dictionary on each read; when two floors share an EDP key, the
        /// lower-indexed floor's type is kept because later duplicates are skipped.
        /// </summary>
        public Dictionary<string, clsEDPType> AllEDPsUsed
        {
            get
            {
                var AllEDPs = new Dictionary<string, clsEDPType>();
                foreach (clsBuildingFloor floor in Floors)
                {
                    var FloorEDPs = floor.AllEDPsUsed;
                    foreach (string EDP in FloorEDPs.Keys)
                    {
                        if (!AllEDPs.Keys.Contains(EDP))
                        {
                            AllEDPs.Add(EDP, FloorEDPs[EDP]);
                        }
                    }
                }
                return AllEDPs;
            }
        }

        /// <summary>
        /// Concatenates the names from every floor, then removes duplicates, keeping first-seen
        /// order.
        /// </summary>
        public List<string> GetAllEDPNamesUsed(clsEDPType BaseEDPType)
        {
            var EDPsUsed = new List<string>();
            foreach (clsBuildingFloor F in _floors)
            {
                EDPsUsed.AddRange(F.GetAllEDPNamesUsed(BaseEDPType));
            }
            return EDPsUsed.Distinct<string>().ToList();
        }

        public Measurement GetFloorHeight(int Floor)
        {
            clsBuildingFloor ReturnFloor = null;
            ReturnFloor = GetFloor(Floor);
            return ReturnFloor.Height;
        }

        public void SetFloorHeight(int Floor, Measurement FloorHeight)
        {
            clsBuildingFloor ReturnFloor = null;
            ReturnFloor = GetFloor(Floor);
            ReturnFloor.Height = FloorHeight;
        }

        public Measurement GetFloorArea(int Floor)
        {
            clsBuildingFloor ReturnFloor = null;
            ReturnFloor = GetFloor(Floor);
            return ReturnFloor.Area;
        }

        /// <summary>
        /// Returns null for an index at or past Count, so the roof index NumFloors is still a valid
        /// request.
        /// </summary>
        public clsBuildingFloor GetFloor(int Floor)
        {
            if (Floor < Floors.Count())
            {
                return Floors[Floor];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region " Xml Input/Output "

        /// <summary>
        /// Loads a building from the element written by OutputXML, using FragLib to resolve
        /// fragility references inside floors.
        /// </summary>
        public void InputXML(XElement BuildingNode, clsFragilityCurveLibrary FragLib)
        {
            clsBuildingFloor TmpFloor = null;
            XElement TmpNode = null;
            XElement DefaultsNode = null;
            clsPopulationPercent TmpPopPerc = null;

            // Sized first because floors are later stored by their own FloorNum into slots this
            // creates.
            NumFloors = (int)SSXML.ReadXML(BuildingNode, "NumStories", 0, typeof(int));

            // A fresh collapse-mode object replaces any existing one, then takes the XML content
            // and the floor count just set.
            CollapseModes = new clsCollapseModes();

            if (BuildingNode.Elements("CollapseModes").Any())
            {
                var CollapseModesNode = BuildingNode.Elements("CollapseModes").First();
                CollapseModes.InputXML(CollapseModesNode);
            }
            CollapseModes.NumFloors = NumFloors;

            // Fields below are written directly, bypassing the setters, so no dirty marking,
            // propagation to floors or negative checks happen for them.
            _typicalFloorArea.InputXMLConvert(BuildingNode, "TypicalFloorArea", "Square Foot");
            _typicalFloorHeight.InputXMLConvert(BuildingNode, "TypicalFloorHeight", "Foot");
            _replacementCost = SSXML.ReadXML(BuildingNode, "ReplacementCost", 0D);
            _coreReplacementCost = SSXML.ReadXML(BuildingNode, "CoreReplacementCost", 0D);
            _percentLossThreshold = SSXML.ReadXML(BuildingNode, "PercentLossThreshold", 1D);
            _replacementTime = SSXML.ReadXML(BuildingNode, "ReplacementTime", 0D);
            _replacementEnergy = SSXML.ReadXML(BuildingNode, "ReplacementEnergy", 0D);
            _replacementCarbon = SSXML.ReadXML(BuildingNode, "ReplacementCarbon", 0D);
            // Fallbacks used when an element is absent are not all the field initializers: this
            // one is 0.1 against 0.001, and ReplacementTime falls back to 0 against 24.
            _maxWorkersPerSF = SSXML.ReadXML(BuildingNode, "MaxWorkersPerSF", 0.1);
            _typicalWallLengths[0] = new Measurement();
            _typicalWallLengths[0].InputXMLConvert(BuildingNode, "TypicalWallLength1", "Foot");
            _typicalWallLengths[1] = new Measurement();
            _typicalWallLengths[1].InputXMLConvert(BuildingNode, "TypicalWallLength2", "Foot");

            // These three go through their setters, so each changed value marks the building
            // dirty; UseResidualDrift falls back to false here while the field starts true.
            UseResidualDrift = SSXML.ReadXML(BuildingNode, "UseResidualDrift", false);
            ResidualDriftMedian = (double)SSXML.ReadXML(BuildingNode, "ResidualDriftMedian",0.01);
            ResidualDriftDisp = (double)SSXML.ReadXML(BuildingNode, "ResidualDriftDisp", 0.3);

            if (BuildingNode.Elements("TypicalOccupancyTemplates").Any())
            {
                DefaultsNode = BuildingNode.Elements("TypicalOccupancyTemplates").First();
                foreach (XElement TmpNode_loopVariable in DefaultsNode.Elements("OccupancyTemplatePercentage"))
                {
                    TmpNode = TmpNode_loopVariable;
                    TmpPopPerc = new clsPopulationPercent(TmpNode);
                    // Entries are appended to any existing list, and each addition that raises
                    // ListChanged copies the whole list down to the non-roof floors.
                    _defaultPopulationPercents.Add(TmpPopPerc);
                }
            }

            // Each floor element replaces the slot named by its own FloorNum, so a slot with no
            // matching element keeps the floor the resize produced.
            foreach (XElement TmpNode_loopVariable in BuildingNode.Elements("Floor"))
            {
                TmpNode = TmpNode_loopVariable;
                TmpFloor = new clsBuildingFloor();
                TmpFloor.InputXML(TmpNode, FragLib);
                _floors[TmpFloor.FloorNum] = TmpFloor;
            }

            // The current layout keeps defaults under FragilityDefaults/TypicalDefaults; the
            // StructuralDefaults and NonStructuralDefaults blocks below are merged into the same
            // object.
            if (BuildingNode.Elements("FragilityDefaults").Any())
            {
                var StructDefaultsNode = BuildingNode.Elements("FragilityDefaults").First();
                if (StructDefaultsNode.Elements("TypicalDefaults").Any())
                {
                    var TobjStructDefaultNode = StructDefaultsNode.Elements("TypicalDefaults").First();
                    FragilityDefaults.InputXML(TobjStructDefaultNode);
                }
            }
            if (BuildingNode.Elements("StructuralDefaults").Any())
            {
                var StructDefaultsNode = BuildingNode.Elements("StructuralDefaults").First();
                if (StructDefaultsNode.Elements("TypicalDefaults").Any())
                {
                    var TobjStructDefaultNode = StructDefaultsNode.Elements("TypicalDefaults").First();
                    clsDefaults TobjStructDefaults = new clsDefaults();
                    TobjStructDefaults.InputXML(TobjStructDefaultNode);
                    foreach (clsDefaultItem DefaultItem in TobjStructDefaults.Items)
                    {
                        // Any item that Add rejects is skipped and loading continues with the next
                        // one.
                        try
                        {
                            FragilityDefaults.Add(DefaultItem);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            if (BuildingNode.Elements("NonStructuralDefaults").Any())
            {
                var NonStructDefaultsNode = BuildingNode.Elements("NonStructuralDefaults").First();
                if (NonStructDefaultsNode.Elements("TypicalDefaults").Any())
                {
                    var NonstructDefaultNode = NonStructDefaultsNode.Elements("TypicalDefaults").First();
                    var TempNonstructDefault = new clsDefaults();
                    TempNonstructDefault.InputXML(NonstructDefaultNode);
                    foreach (clsDefaultItem TempDefaultItem in TempNonstructDefault.Items)
                    {
                        try
                        {
                            FragilityDefaults.Add(TempDefaultItem);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws on every call; callers must use the overload that takes a fragility library.
        /// </summary>
        public override void InputXML(XElement Node)
        {
            throw new ApplicationException("The program should not be using clsBuilding.InputXML");
        }

        /// <summary>
        /// Reads the XmlNode layout: storeys come from Floor elements in document order and the
        /// roof from a separate Roof element.
        /// </summary>
        public void InputXMLold(XmlNode BuildingNode)
        {
            XmlNodeList FloorNodeArray = null;
            XmlNode BuildingObject = null;
            clsBuildingFloor Floor = null;
            int I = 0;

            if (BuildingNode == null)
            {
                throw new Exception("Error reading XML source, no Building Node");
            }

            // Sizing the list first gives the loop below slots to fill; an absent NumStories
            // leaves the current count.
            BuildingObject = BuildingNode.SelectSingleNode("NumStories");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                // Throws if the text is not an integer, and the NumFloors setter throws for values
                // below 1.
                NumFloors = int.Parse(BuildingObject.FirstChild.Value.Trim());
            }
            BuildingObject = BuildingNode.SelectSingleNode("TypicalFloorArea");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                _typicalFloorArea = new Measurement();
                _typicalFloorArea.MUnit = GetUnit("Square Foot");
                // Invariant culture, so a decimal point is read the same whatever the machine's
                // regional settings.
                _typicalFloorArea.Value = double.Parse(BuildingObject.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            BuildingObject = BuildingNode.SelectSingleNode("TypicalFloorHeight");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                _typicalFloorHeight = new Measurement();
                _typicalFloorHeight.MUnit = GetUnit("Foot");
                _typicalFloorHeight.Value = double.Parse(BuildingObject.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            BuildingObject = BuildingNode.SelectSingleNode("ReplacementCost");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                _replacementCost = double.Parse(BuildingObject.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            BuildingObject = BuildingNode.SelectSingleNode("TypicalWallLength0");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                _typicalWallLengths[0] = new Measurement();
                _typicalWallLengths[0].MUnit = GetUnit("Foot");
                _typicalWallLengths[0].Value = double.Parse(BuildingObject.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            BuildingObject = BuildingNode.SelectSingleNode("TypicalWallLength1");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                _typicalWallLengths[1] = new Measurement();
                _typicalWallLengths[1].MUnit = GetUnit("Foot");
                _typicalWallLengths[1].Value = double.Parse(BuildingObject.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }

            // Storeys are numbered by position, ignoring any number in the element, and stored at
            // index I.
            FloorNodeArray = BuildingNode.SelectNodes("Floor");
            for (I = 0; I < FloorNodeArray.Count; I++)
            {
                BuildingObject = FloorNodeArray[I];
                Floor = new clsBuildingFloor();
                Floor.InputXMLold(BuildingObject);
                Floor.FloorNum = I;
                _floors[I] = Floor;
            }

            // Runs before the Roof element is read, so changes made by the roof assignment below
            // happen after the clean mark.
            MarkClean();

            BuildingObject = BuildingNode.SelectSingleNode("Roof");
            if (BuildingObject != null && BuildingObject.FirstChild != null)
            {
                Floor = new clsBuildingFloor();
                Floor.InputXMLold(BuildingObject);
                Floor.FloorNum = _floors.Count() - 1;
                Floor.IsRoof = true;
                // The roof always goes to the last slot, flagged as roof, with FloorNum set to
                // that index.
                _floors[_floors.Count() - 1] = Floor;
            }
        }

        public override XElement OutputXML()
        {
            // NumStories holds the storey count without the roof, while the floor elements at the
            // end include the roof entry, so InputXML sizes the list first and then fills every
            // slot.
            var Node = new XElement("Building",
                                        new XElement("NumStories", NumFloors),
                                        new XElement("TypicalFloorArea", TypicalFloorArea.OutputXML()),
                                        new XElement("TypicalFloorHeight", TypicalFloorHeight.OutputXML()),
                                        new XElement("ReplacementCost", ReplacementCost),
                                        new XElement("CoreReplacementCost", CoreReplacementCost),
                                        new XElement("PercentLossThreshold", PercentLossThreshold),
                                        new XElement("ReplacementTime", ReplacementTime),
                                        new XElement("ReplacementEnergy", ReplacementEnergy),
                                        new XElement("ReplacementCarbon", ReplacementCarbon),
                                        new XElement("MaxWorkersPerSF", MaxWorkersPerSF),
                                        new XElement("UseResidualDrift", UseResidualDrift),
                                        new XElement("ResidualDriftMedian", ResidualDriftMedian),
                                        new XElement("ResidualDriftDisp", ResidualDriftDisp),
                                        new XElement("FragilityDefaults", FragilityDefaults.OutputXML()),
                                        CollapseModes.OutputXML(),
                                        new XElement("TypicalOccupancyTemplates", from OccTemplate in _defaultPopulationPercents select OccTemplate.OutputXML()),
                                        from FloorObject in _floors select FloorObject.OutputXML());

            return Node;
        }
        #endregion

        /// <summary>
        /// Collects the distinct fragility curves used on the chosen floors, directions and
        /// occupancy templates, merging each floor's list into the running result.
        /// </summary>
        public SortableBindingList<PactNet.Fragilities.clsFragilityCurve> GetFragilitiesUsed(int[] FloorArray, int[] DirectionArray, string[] OccupancyTemplateArray)
        {
            SortableBindingList<PactNet.Fragilities.clsFragilityCurve> FragilityCurves;
            clsBuildingFloor Floor = null;
            SortableBindingList<PactNet.Fragilities.clsFragilityCurve> TmpFragilityCurves = null;
            int I = 0;

            FragilityCurves = new SortableBindingList<PactNet.Fragilities.clsFragilityCurve>();

            // Null or empty means every entry from index 0 to NumFloors, roof included;
            // Array.Resize on a null reference creates a new array.
            if (FloorArray == null || FloorArray.Length == 0)
            {
                Array.Resize(ref FloorArray, this.NumFloors + 1);
                for (I = 0; I <= NumFloors; I++)
                {
                    FloorArray[I] = I;
                }
            }

            // Uses the array's own bounds, so a caller's list is walked in the given order.
            for (I = FloorArray.GetLowerBound(0); I <= FloorArray.GetUpperBound(0); I++)
            {
                Floor = GetFloor(FloorArray[I]);
                TmpFragilityCurves = Floor.GetFragilitiesUsed(DirectionArray, OccupancyTemplateArray);
                // The merged collection comes back typed as the library returns it and is cast
                // back to the sortable list.
                FragilityCurves = (SortableBindingList<PactNet.Fragilities.clsFragilityCurve>)PactNet.Fragilities.clsFragilityCurve
                                   .CombineFragCollections(FragilityCurves, TmpFragilityCurves);
            }
            return FragilityCurves;
        }

        /// <summary>
        /// Sums the floor quantities for one fragility, template and EDP group over every entry,
        /// roof included.
        /// </summary>
        public double GetQuantity(string FragilityID, string TemplateName, string EDPGroupName)
        {
            double Quant = 0;

            foreach (clsBuildingFloor F in Floors)
            {
                Quant += F.GetQuantity(FragilityID, TemplateName, EDPGroupName);
            }

            return Quant;
        }
    }
}
