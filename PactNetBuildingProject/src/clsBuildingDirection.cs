/*
 * Keeps the performance groups of one building direction in a change-tracked binding list and
 * answers queries over them. Those queries return the EDP groups in use, the fragility curves in
 * use, and quantities summed by fragility ID, population model name and EDP group name, where an
 * empty name matches any value. SetQuantity uses ReturnFragilityQuantities to update the first
 * matching group or, if none matches, append a new one. InputXML rebuilds groups from
 * PerformanceGroup elements using a fragility library, and OutputXML writes them back under a
 * Direction element. clsPopulationPercent pairs a population model with a 0 to 1 share, and any
 * change marked dirty on it clears its FollowingMaster flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using BusinessBase;
using BusinessRules;
using PactNet.Fragilities;
using DalvoVel;

namespace PactNet.BuildingProject
{

    // Holds one quantity of on a building for one direction
    public class clsBuildingDirection : clsBusinessBase<clsBuildingDirection>
    {
    	
    /// <summary>
    /// Backing list of the direction's groups; the constructor attaches the ListChanged handler to
    /// this instance.
    /// </summary>
    private clsBusinessBaseBindingList<clsPerformanceGroup> _performanceGroups = new clsBusinessBaseBindingList<clsPerformanceGroup>();

        // Note that since they are not property declarations, MissingFrags doesn't treat a building as being dirty....
        public List<string> MissingFrags = new List<string>();

        /// <summary>
        /// Subscribing here lets edits inside the list, not only replacement of the whole list,
        /// flag AllEDPsUsed as changed.
        /// </summary>
        public clsBuildingDirection()
        {
            _performanceGroups.ListChanged += _performanceGroups_ListChanged;
        }

        private void _performanceGroups_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a change to a group's EDP group name or fragility curve, or an added or deleted
            // item, can alter AllEDPsUsed, so other edits such as Quantity leave it untouched.
            if ((e.PropertyDescriptor != null && (e.PropertyDescriptor.Name == "EDPGroupName" || e.PropertyDescriptor.Name == "FragilityCurve")) || (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted))
            {
                MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.AllEDPsUsed));
            }
        }

        public clsBusinessBaseBindingList<clsPerformanceGroup> PerformanceGroups
        {
            get { return _performanceGroups; }
            // Replacing the list marks this property dirty.
            set
            {
                    _performanceGroups = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.PerformanceGroups));

            }
        }

        /// <summary>
        /// Computed on each read, it maps each EDP group name to the EDP type of the first group
        /// with that name that has a fragility curve. Groups without a curve are skipped, and later
        /// groups with an existing name are ignored. For example, groups ("Drift", curve of type A)
        /// and ("Drift", curve of type B) give {Drift: A}.
        /// </summary>
        public Dictionary<string, clsEDPType> AllEDPsUsed
        {
            get
            {
                Dictionary<string, clsEDPType> oEDPs = new Dictionary<string, clsEDPType>();

                foreach (clsPerformanceGroup item in PerformanceGroups)
                {
                    if (!oEDPs.ContainsKey(item.EDPGroupName) && item.FragilityCurve != null)
                    {
                        oEDPs.Add(item.EDPGroupName, item.FragilityCurve.EDPType);

                    }

                }
                return oEDPs;
            }
        }


        /// <summary>
        /// Returns the distinct EDP group names, in list order, whose group has a fragility curve
        /// of the given EDP type; groups without a curve never match.
        /// </summary>
        public List<string> GetAllEDPNamesUsed(clsEDPType BaseEDPType)
        {
            List<string> oEDPNames = new List<string>();

            foreach (clsPerformanceGroup item in PerformanceGroups)
            {

                if ((item.FragilityCurve != null) && (item.FragilityCurve.EDPType == BaseEDPType) && !oEDPNames.Contains(item.EDPGroupName))
                {
                    oEDPNames.Add(item.EDPGroupName);

                }

            }

            return oEDPNames;
        }

        /// <summary>
        /// Removes every performance group from this direction.
        /// </summary>
        public void ClearAllFragilities()
        {
            PerformanceGroups.Clear();
        }

        /// <summary>
        /// Returns the clsPerformanceGroup class for a particular fragility, population, and EDPGroup
        /// If Population or EDP is null, all are counted
        /// </summary>
        /// <param name="FragilityID"></param>
        /// <param name="PopModelName"></param>
        /// <param name="EDPGroupName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public clsPerformanceGroup ReturnFragilityQuantities(string FragilityID, string PopModelName, string EDPGroupName)
        {
            // Returns the first group whose curve ID equals FragilityID and whose population and
            // EDP group names match, or null when nothing matches. An empty string for either name
            // acts as a wildcard.
            int i = 0;

            clsPerformanceGroup oClsQuant = null;
            // The scan runs in list order, so when several groups match, the earliest one is
            // returned.
            for (i = 0; i <= PerformanceGroups.Count() - 1; i++)
            {
                oClsQuant = PerformanceGroups[i];
                // Each group's FragilityCurve is read without a null check, so every group in the
                // list is expected to have a curve here.
                if (oClsQuant.FragilityCurve.ID == FragilityID & (PopModelName == oClsQuant.PopulationModelName | PopModelName == "") & (EDPGroupName == oClsQuant.EDPGroupName | EDPGroupName == ""))
                {
                    return PerformanceGroups[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the quantity for a particular fragility, Population, and EDPGroup
        /// If Population or EDP is null, all are counted
        /// If Fragility or PopModelName is nothing, then does not include that
        /// </summary>
        /// <param name="FragilityID"></param>
        /// <param name="PopModelName"></param>
        /// <param name="EDPGroupName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public double GetQuantity(string FragilityID, string PopModelName, string EDPGroupName)
        {
            // Unlike ReturnFragilityQuantities, this sums Quantity over every matching group.
            // Example: two groups for fragility F with populations "A" (2.0) and "B" (3.0) give
            // 5.0 for PopModelName "" and 2.0 for "A"; no match gives 0.
            clsPerformanceGroup oClsQuant = null;
            int i = 0;
            var qty = 0.0;
            for (i = 0; i <= PerformanceGroups.Count() - 1; i++)
            {
                oClsQuant = PerformanceGroups[i];

                if (oClsQuant.FragilityCurve.ID == FragilityID)
                {

                    if (oClsQuant.PopulationModelName == PopModelName | PopModelName == "")
                    {
                        if (oClsQuant.EDPGroupName == EDPGroupName | EDPGroupName == "")
                        {
                            qty += oClsQuant.Quantity;
                        }
                    }
                }
            }

            return qty;
        }

        /// <summary>
        /// The lookup uses the same wildcard rules, so an empty population or EDP group name
        /// updates the first existing group for that fragility instead of adding one. A new group
        /// has its keys set before it is added, so the ListChanged handler sees a complete item.
        /// Quantity, uncertainty and the correlation flag are then written on the found or new
        /// group.
        /// </summary>
        public void SetQuantity(clsFragilityCurve Fragility, double Quantity, double QuantityUncertainty, string PopModelName, string EDPGroupName, bool Coorelated)
        {
            // Modify the fragility curve if it exists
            clsPerformanceGroup oClsQuant = null;
            oClsQuant = ReturnFragilityQuantities(Fragility.ID, PopModelName, EDPGroupName);

            if (oClsQuant == null)
            {
                oClsQuant = new clsPerformanceGroup();
                oClsQuant.FragilityCurve = Fragility;
                oClsQuant.PopulationModelName = PopModelName;
                oClsQuant.EDPGroupName = EDPGroupName;
                PerformanceGroups.Add(oClsQuant);
            }

            oClsQuant.Quantity = (double)Quantity;
            oClsQuant.CorrelationBool = Coorelated;
            oClsQuant.QuantityUncertainty = (double)QuantityUncertainty;
        }

        /// <summary>
        /// Blanks the population name of each group whose name is not in the given list, detaching
        /// groups from population models that are no longer available.
        /// </summary>
        public void SetAvailablePopModelNames(List<string> AvailablePopulationNames)
        {
            foreach (clsPerformanceGroup pg in _performanceGroups)
            {
                if (!AvailablePopulationNames.Contains(pg.PopulationModelName))
                {
                    pg.PopulationModelName = "";
                }
            }
            
        }
        /// <summary>
        /// Adds no direction-specific rules; the base rule list is returned unchanged.
        /// </summary>
        protected override List<Rule> CreateRules()
        {
            List<Rule> oRules = base.CreateRules();
            
            return oRules;
        }

        /// <summary>
        /// Appends groups read from each PerformanceGroup child without clearing the current list.
        /// An ApplicationException from one group records its message in MissingFrags and skips
        /// that group, so the rest still load; other exception types propagate. MissingFrags is
        /// reset first, so it only reports problems from the latest call.
        /// </summary>
        public void InputXML(XElement DirectionNode, clsFragilityCurveLibrary FragLib)
        {
            MissingFrags = new List<string>();

            clsPerformanceGroup oClsFragQuant = null;

            foreach (XElement PlistNode in DirectionNode.Elements("PerformanceGroup"))
            {
                try
                {
                    oClsFragQuant = new clsPerformanceGroup();
                    oClsFragQuant.InputXML(PlistNode, FragLib);
                    PerformanceGroups.Add(oClsFragQuant);

                }
                catch (ApplicationException ex)
                {
                    MissingFrags.Add(ex.Message);
                }
            }
        }

        /// <summary>
        /// Direction data needs a fragility library to resolve curves, so this library-less
        /// overload is refused; callers must use InputXML(XElement, clsFragilityCurveLibrary).
        /// </summary>
        public override void InputXML(XElement Node)
        {
            throw new ApplicationException("The program should not be using clsBuildingdirection.InputXML");
        }

        /// <summary>
        /// Reads FragilityQuantity nodes through the XmlNode API and keeps only groups whose
        /// fragility curve was resolved. Unresolved groups are dropped rather than listed in
        /// MissingFrags.
        /// </summary>
        public void InputXMLold(XmlNode DirNode)
        {
            XmlNode oQuant = null;
            XmlNodeList oQList = null;
            int i = 0;

            clsPerformanceGroup oClsFragQuant = null;

            oQList = DirNode.SelectNodes("FragilityQuantity");
            for (i = 0; i <= (oQList.Count) - 1; i++)
            {
                oQuant = oQList[i];
                // Create the fragility specificed
                oClsFragQuant = new clsPerformanceGroup();
                oClsFragQuant.InputXMLold( oQuant);

                if (oClsFragQuant.FragilityCurve != null)
                {
                    PerformanceGroups.Add(oClsFragQuant);
                }
            }
            return;
        }

        /// <summary>
        /// Each group serialises itself, and the results become children of a Direction element in
        /// list order.
        /// </summary>
        public override XElement OutputXML()
        {
            XElement oReturn = new XElement("Direction", from c in PerformanceGroups
                                                         select c.OutputXML());
                                                       
            return oReturn;
        }


        /// <summary>
        /// A null or empty name array becomes {""}, and any array containing "" selects every group
        /// regardless of population. Groups without a curve are skipped, and a curve used by
        /// several selected groups is added once per group.
        /// </summary>
        public SortableBindingList<clsFragilityCurve> GetFragilitiesUsed(string[] PopulationModelNamesArray)
        {
            SortableBindingList<clsFragilityCurve> blFrags = new SortableBindingList<clsFragilityCurve>();

            if (PopulationModelNamesArray == null || PopulationModelNamesArray.Length == 0)
            {
                Array.Resize( ref PopulationModelNamesArray,1);
                PopulationModelNamesArray[0] = "";
            }

            foreach (clsPerformanceGroup oPG in PerformanceGroups)
            {
                if (((PopulationModelNamesArray.Contains(oPG.PopulationModelName)) |
                    (PopulationModelNamesArray.Contains("")))
                    && (oPG.FragilityCurve != null))
                {
                    blFrags.Add(oPG.FragilityCurve);
                }
            }

            return blFrags;
        }

    }

    /// <summary>
    /// Pairs a population model with its share of the building, from 0 to 1, plus an ID and a
    /// FollowingMaster flag.
    /// </summary>
    [Serializable]
    public class clsPopulationPercent : clsBusinessBase<clsPopulationPercent>
    {

        private double _percent;
        private Guid _iD;
        private bool _followingMaster;

        private clsPopulationModel _populationModel = null;

        /// <summary>
        /// Builds the instance entirely from XML; a missing ID element gives a fresh Guid.
        /// </summary>
        public clsPopulationPercent(XElement TemplateNode)
        {
            InputXML(TemplateNode);
        }
        public Guid ID
        {
            get { return _iD; }
            set
            {
                    if (_iD != value)
                    {
                        _iD = value;
                    }
            }
        }

        /// <summary>
        /// Reports true only when this object's flag is set and, if a population model is attached,
        /// that model also follows the master.
        /// </summary>
        public bool FollowingMaster
        {
            get
            {
                //Make sure that the template is also following. It’s possible to have followed the 
                //Master template, but then selected a different existing Template from the combobox. 
                //This will be the correct behavior, and the proper typecast of the....

                // Let’s assume that a user that is following the master, only wants us to make the 
                // population model also follow. It is possible to make one follow and not the other but it
                // takes some more handling...

                var Return = _followingMaster;
                if (_populationModel != null)
                {
                    Return = Return && _populationModel.FollowingMaster;
                }
                return Return;
            }
            set
            {

                    if (_followingMaster != value)
                    {
                        _followingMaster = value;
                        //Following master is deprecated and can not require a dirty flag
                    }
            }
        }

        /// <summary>
        /// Each instance created this way gets a new ID.
        /// </summary>
        public clsPopulationPercent()
        {
            _iD = Guid.NewGuid();
        }

        public clsPopulationModel PopulationModel
        {
            get { return _populationModel; }
            set
            {
                if (_populationModel != value)
                {
                    _populationModel = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.PopulationModel));
                }

            }
        }
        
        /// <summary>
        /// Equal values are ignored, and a different value outside 0 to 1 inclusive throws before
        /// anything changes. For example, 0.25 is stored but 1.5 throws.
        /// </summary>
        public double Percent
        {
            get { return _percent; }
            set
            {
                    if (value != _percent)
                    {
                        if (value < 0 || value > 1)
                        {
                            throw new ArgumentException("Population percent must be between 0 and 1 (inclusive)");
                        }

                        _percent = value;
                        MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.Percent));
                    }
            }
        }

        /// <summary>
        /// The FollowingMaster setter does not call MarkDirty, so clearing the flag here cannot
        /// recurse.
        /// </summary>
        public override void MarkDirty()
        {
            //Hande the special case that brings it out of following master.
            //Assume that any deviation in the occupancy template means that is no longer following
            base.MarkDirty();
            FollowingMaster = false;

        }

        /// <summary>
        /// Same rule for property-specific changes, which is the path the Percent and
        /// PopulationModel setters take.
        /// </summary>
        public override void MarkDirty(string PropertyName)
        {
            //Hande the special case that brings it out of following master.
            //Assume that any deviation in the occupancy template means that is no longer following
            base.MarkDirty(PropertyName);
            FollowingMaster = false;
        }
        /// <summary>
        /// Order matters here. Setting Percent goes through MarkDirty and clears FollowingMaster,
        /// so _followingMaster is read last to restore the stored value. A PopulationModel element
        /// is read after OccupancyTemplateName, so it replaces any model cloned from the named
        /// default.
        /// </summary>
        public override void InputXML(XElement TemplatePercentageNode)
        {
            var OTName = SSXML.ReadXML(TemplatePercentageNode,"OccupancyTemplateName",  "");

            if (OTName != "")
            {
                _populationModel = clsPopulationModel.GetDefaultModel(OTName).Clone();
            }

            Percent = SSXML.ReadXML( TemplatePercentageNode, "Percent", 0.0);

            _iD = SSXML.ReadXML( TemplatePercentageNode, "ID", Guid.NewGuid());
            
           if ( TemplatePercentageNode.Elements("PopulationModel").Count( ) > 0)
            {
                _populationModel = new clsPopulationModel();
                _populationModel.InputXML( TemplatePercentageNode.Elements("PopulationModel").First());
            }   

            _followingMaster = SSXML.ReadXML( TemplatePercentageNode,"FollowingMaster",  false);
        }

        /// <summary>
        /// PopulationModel is left out when null, because LINQ to XML ignores null content. The
        /// occupancy template name is not written, so a reloaded object depends on the
        /// PopulationModel element.
        /// </summary>
        public override XElement OutputXML()
        {
            XElement oReturn = new XElement("OccupancyTemplatePercentage",
                           new XElement("ID", _iD), PopulationModel?.OutputXML( ), 
                           new XElement("FollowingMaster", _followingMaster),
                           new XElement("Percent", Percent));
            return oReturn;
        }

    }
}
