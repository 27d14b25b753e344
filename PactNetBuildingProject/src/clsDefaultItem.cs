/*
 * Stores one default item with an ID, an inheritance flag, a 0 to 1 share for each of two
 * directions, a fragility ID and a population name. Each setter marks the object dirty only when
 * its value actually changes. ReadParentDefaults copies a parent's values only while IsInherited
 * is set. InputXML and OutputXML use the same element names, and Clone relies on that round trip
 * to copy an item.
 */
using System;
using System.Xml.Linq;
using DalvoVel;
using System.Linq.Expressions;
using PactNet.Fragilities;

namespace PactNet.BuildingProject
{
    public class clsDefaultItem : BusinessBase.clsBusinessBase<clsDefaultItem>
{

        /// <summary>
        /// A new item starts with "None", while InputXML uses an empty string when the Population
        /// element is absent.
        /// </summary>
        private string _population = "None";
        private Guid _iD;
        private string _fragilityID;
        protected bool _isInherited;
        private double _percentageDir1 = 0;
        private double _percentageDir2 = 0;

        #region "Default Properties"

        /// <summary>
        /// Unlike the other setters, a changed ID marks the whole object dirty rather than a named
        /// property.
        /// </summary>
        public Guid ID
        {
            get { return _iD; }
            set
            {
                if (value != _iD)
                {
                    _iD = value;
                    MarkDirty();
                }
            }
        }

        public bool IsInherited
        {
            get { return _isInherited; }
            set
            {
                if (_isInherited != value)
                {
                    _isInherited = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.IsInherited));
                }
            }
        }

        /// <summary>
        /// True whenever the share is above 0. Setting true turns 0 into 1, and setting false turns
        /// exactly 1 into 0. Any other case returns without a change, so a share of 0.4 stays 0.4
        /// when set to false. The change is reported under PercentageDir1.
        /// </summary>
        public bool Dir1Bool
        {
            get { return _percentageDir1 > 0; }
            set
            {
                    if (value && (_percentageDir1==0))
                    {
                        _percentageDir1=1;
                    }
                    else if (!value && (_percentageDir1 == 1))
                    {
                        _percentageDir1 = 0;
                    }
                    else
                    {
                        return;
                    }

                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.PercentageDir1));
            }
        }

        /// <summary>
        /// Same rules as Dir1Bool, applied to PercentageDir2.
        /// </summary>
        public bool Dir2Bool
        {
            get { return _percentageDir2 > 0; }
            set
            {
                if (value && (_percentageDir2 == 0))
                {
                    _percentageDir2 = 1;
                }
                else if (!value && (_percentageDir2 == 1))
                {
                    _percentageDir2 = 0;
                }
                else
                {
                    return;
                }

                MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.PercentageDir2));
            }
        }

        /// <summary>
        /// Equal values are skipped, and a different value outside 0 to 1 throws before the field
        /// changes.
        /// </summary>
        public double PercentageDir1
        {
            get { return _percentageDir1; }
            set
            {

                    if (_percentageDir1 != value)
                    {

                        if (value < 0 | value > 1)
                        {
                            throw new ArgumentException("Percent must be between 0 and 1 (inclusive)");
                        }

                        _percentageDir1 = value;

                        MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.PercentageDir1));
                    }

            }
        }

        public double PercentageDir2
        {
            get { return _percentageDir2; }
            set
            {

                    if (_percentageDir2 != value)
                    {

                        if (value < 0 | value > 1)
                        {
                            throw new ArgumentException("Occupancy Template percent must be between 0 and 1 (inclusive)");
                        }

                        _percentageDir2 = value;
                        MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.PercentageDir2));

                }
            }
        }

        public string FragilityID
        {
            get { return _fragilityID; }
            set
            {

                    if (_fragilityID != value)
                    {
                        _fragilityID = value;
                        MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.FragilityID));
                    }

            }
        }

        public string Population
        {
            get { return _population; }
            set
            {

                    if (_population != value)
                    {
                        _population = value;
                        MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.Population));
                    }

            }
        }

        #endregion

        /// <summary>
        /// Only inherited items take the parent's values; ID and IsInherited are never copied.
        /// Values go through the setters, so each is range-checked and marks its property dirty
        /// only if it differs.
        /// </summary>
        public void ReadParentDefaults(clsDefaultItem ParentItem)
        {
            //READ PARENT - this Item is a private bCopy. We don’t really need to do this since we pass to OutputXML and an XElement...
            // But for testing, and to make sure that we don't have to make this assumption in the future, 
            // read the defaults of the parent and use tehm instead

            // if we are not inherited, this files remains.
            if (!this.IsInherited)
            {
                return;
            }

            PercentageDir1 = ParentItem.PercentageDir1;
            PercentageDir2 = ParentItem.PercentageDir2;

            FragilityID = ParentItem.FragilityID;

            Population = ParentItem.Population;
        }

        #region XML

        /// <summary>
        /// Fields are assigned directly, so reading XML neither range-checks the shares nor marks
        /// anything dirty; a missing element gives the default passed in.
        /// </summary>
        public override void InputXML(XElement ShellDefaultItemNode)
        {
            _iD = SSXML.ReadXML(ShellDefaultItemNode, "ID", default(Guid));

            _isInherited = SSXML.ReadXML(ShellDefaultItemNode, "IsInherited", false);

            _percentageDir1 = SSXML.ReadXML(ShellDefaultItemNode, "PercentageDir1", Convert.ToDouble(0.0));

            _percentageDir2 = SSXML.ReadXML(ShellDefaultItemNode, "PercentageDir2", Convert.ToDouble(0.0));

            _fragilityID = SSXML.ReadXML(ShellDefaultItemNode, "FragilityID", "");     

            _population = SSXML.ReadXML(ShellDefaultItemNode, "Population", "");
        }

        /// <summary>
        /// Element names match those InputXML reads, so output can be read back into an equal item.
        /// </summary>
        public override XElement OutputXML()
        {

            XElement oNodeDefaultItem;
            oNodeDefaultItem = new XElement("Item");

            oNodeDefaultItem.Add(new XElement("ID", ID));

            oNodeDefaultItem.Add(new XElement("IsInherited", IsInherited));

            oNodeDefaultItem.Add(new XElement("PercentageDir1", PercentageDir1));

            oNodeDefaultItem.Add(new XElement("PercentageDir2", PercentageDir2));

            oNodeDefaultItem.Add(new XElement("FragilityID", FragilityID));

            oNodeDefaultItem.Add(new XElement("Population", Population));

            return oNodeDefaultItem;
        }

        #endregion

        #region cloning

        /// <summary>
        /// Copies by serialising and reading back, so the clone keeps the same ID. It is then
        /// marked dirty and new, so it is handled as an unsaved object.
        /// </summary>
        public override clsDefaultItem Clone()
        {
            clsDefaultItem oReturn = new clsDefaultItem();
            oReturn.InputXML(OutputXML());
            oReturn.MarkDirty();
            oReturn.MarkNew();
            return oReturn;
        }

        #endregion

    }
}
