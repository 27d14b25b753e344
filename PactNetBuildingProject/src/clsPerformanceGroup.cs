/*
 * Models one group of building components for loss assessment. It holds a quantity, its
 * uncertainty, a population model name, a correlation and a link to a fragility curve, and it
 * reads and writes all of these as XML. Correlation is clamped to 0..1. The first value set
 * explicitly takes priority: assigning a fragility curve copies that curve's correlation only
 * while Correlation has never been set. When EDPGroupName is blank, it is taken from the curve's
 * EDP type name. The two-argument InputXML is the loader in use; it reads Correlation before
 * assigning the curve, so a stored correlation wins over the curve's own value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BusinessBase;
using BusinessRules;
using PactNet.Fragilities;
using DalvoVel;
using System.Xml;


namespace PactNet.BuildingProject
{
    /// <summary>
    /// Instances sort by their fragility curves, and groups without a curve sort after those that
    /// have one.
    /// </summary>
    public class clsPerformanceGroup : clsBusinessBase<clsPerformanceGroup>, IComparable
    {
        /// <summary>
        /// An empty string means no explicit name, and EDPGroupName then derives one from the
        /// fragility curve.
        /// </summary>
        protected string _eDPGroupName = "";

        public clsPerformanceGroup()
        {
        }
        /// <summary>
        /// This becomes true on any call to the Correlation setter, even when the value is
        /// unchanged. It stops the FragilityCurve setter from overwriting the value.
        /// </summary>
        private bool _correlationSet;
        public double Correlation
        {
            get { return _correlation; }
            // The value is clamped before it is compared. For example, 1.5 becomes 1 and -0.2
            // becomes 0, while 0.5 is kept and is then reported by the validation rule.
            set
            {
                if (value > 1)
                {
                    value = 1;
                }
                if (value < 0)
                {
                    value = 0;
                }
                _correlationSet = true;
                if (value != _correlation)
                {
                    _correlation = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.Correlation));

                }

            }
        }

        /// <summary>
        /// The default is 1, which CorrelationBool treats as correlated, until a value is set or
        /// copied from a curve.
        /// </summary>
        private double _correlation = 1;
        private PactNet.Fragilities.clsFragilityCurve _fragilityCurve;
        public string EDPGroupName
        {
            get
            {
                // The stored name takes priority, the curve's EDP type name comes next, and an
                // empty string is returned when neither exists.
                if (_eDPGroupName == "")
                {
                    if ((_fragilityCurve == null) || (_fragilityCurve.EDPType == null))
                    {
                        return "";
                    }
                    else
                    {
                        return _fragilityCurve.EDPType.TypeName;
                    }
                }
                else
                {
                    return _eDPGroupName;
                }
            }
            set
            {
                if (_eDPGroupName != value) {
                    _eDPGroupName = value;
                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.EDPGroupName));
                }
            }
        }
        public bool IsUnitEach
        {
            // This reads the curve without a null check, so a fragility curve must be assigned
            // first.
            get { return _fragilityCurve.IsUnitEach; }
        }

        public bool NoDiceThrowing
        {
            get
            {
                // The non-short-circuit "|" always evaluates IsUnitEach, so this property also
                // needs a curve. The result is true only when the correlation is not exactly 1 and
                // the curve is not counted per unit.
                if (CorrelationBool | IsUnitEach)
                {
                    return false;
                }
                return true;
            }
        }
        public bool CorrelationBool
        {
            get
            {
                // This is an exact comparison, so a stored 0.5 reads as false.
                if (_correlation == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // This writes the field directly, so it neither marks the object dirty nor sets
                // _correlationSet.
                if (value)
                {
                    _correlation = 1;
                }
                else
                {
                    _correlation = 0;
                }
            }
        }


        public double QuantityUncertainty
        {
            get { return _quantityUncertainty; }
            set
            {
                if (value != _quantityUncertainty)
                {
                    _quantityUncertainty = value;
                    MarkDirty("QuantityUncertainty");
                }
            }
        }
        public string PopulationModelName
        {
            get { return _populationModelName; }
            set
            {
                if (value != _populationModelName)
                {
                    _populationModelName = value;
                    MarkDirty("PopulationModelName");
                }
            }
        }
        [ExcludedBusinessClassAttribute]
        public PactNet.Fragilities.clsFragilityCurve FragilityCurve
        {
            get { return _fragilityCurve; }
            set
            {
                // Assigning through Correlation sets _correlationSet, so only the first non-null
                // curve can supply the correlation. Later curves leave it alone.
                if (!_correlationSet & value != null)
                {
                    this.Correlation = value.Correlation;
                }
                _fragilityCurve = value;
                // The object is marked dirty even when the same curve is assigned again.
                MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.FragilityCurve));
            }
        }
        public string FragilityID
        {
            get
            {
                if (FragilityCurve != null)
                {
                    return FragilityCurve.ID;
                }
                else
                {
                    return "";
                }
            }
        }

        private double _quantity;
        public double Quantity
        {
            get { return _quantity; }
            set
            {
                if (value != _quantity)
                {
                    _quantity = value;
                    MarkDirty();
                }
            }
        }
        private double _quantityUncertainty;
        private string _populationModelName;

        /// <summary>
        /// Any argument that is not a clsPerformanceGroup throws ArgumentException, and that
        /// includes null.
        /// </summary>
        public int CompareTo(object obj)
        {
            clsPerformanceGroup PGToCompare = null;
            if (!(obj is clsPerformanceGroup))
            {
                throw new ArgumentException("Object is not a Performance Group", "obj");
            }
            PGToCompare =(clsPerformanceGroup) obj;
            if (this.FragilityCurve == null & PGToCompare.FragilityCurve == null)
            {
                return 0;
            }
            if (this.FragilityCurve == null)
            {
                return 1;
            }
            if (PGToCompare.FragilityCurve == null)
            {
                return -1;
            }
            return this.FragilityCurve.CompareTo(PGToCompare.FragilityCurve);
        }

        /// <summary>
        /// Correlation must be exactly 0 or 1. The setter already clamps to 0..1, so only
        /// fractional values can break this rule.
        /// </summary>
        protected override List<Rule> CreateRules()
        {
            List<Rule> AllRules = base.CreateRules();
            
            AllRules.Add(new MustBeGreaterThanOrEqualRule(SymbolExtensions.GetPropertySymbol(this, o => o.Quantity), 0.0d));
            AllRules.Add(new SimpleRule(SymbolExtensions.GetPropertySymbol(this, o => o.Correlation), "Correlation must be 0 or 1", delegate
            {
                return Correlation == 0 || Correlation == 1;
            }));
            AllRules.Add(new MustBeGreaterThanOrEqualRule(SymbolExtensions.GetPropertySymbol(this, o => o.QuantityUncertainty), 0));
            return AllRules;
        }

        /// <summary>
        /// Quantity, uncertainty and population model are written straight to their fields, which
        /// skips MarkDirty. A missing or unknown FragilityType is looked up as given, and a null
        /// result throws an exception that includes the ID.
        /// </summary>
        public void InputXML(XElement FQNode, clsFragilityCurveLibrary FragLib)
        {
            string InputText = null;
            string strReadFlag = null;

            this._quantity = SSXML.ReadXML(FQNode, "Quantity", 0.0d);
            this._quantityUncertainty = SSXML.ReadXML(FQNode, "QuantityUncertainty", 0.0d);
            // An empty string means the element is absent, and then the correlation is left as it
            // was.
            strReadFlag = SSXML.ReadXML(FQNode, "Correlation", "").ToString();
            if (!string.IsNullOrEmpty(strReadFlag))
            {
                // The value is parsed with the invariant culture, to match the invariant
                // formatting that OutputXML gets from XElement.
                Correlation = double.Parse(strReadFlag, System.Globalization.CultureInfo.InvariantCulture);
            }
             _populationModelName = SSXML.ReadXML(FQNode, "PopulationModelName", "");
            // When PopulationModelName is empty, the value is read from the OccupancyTemplate
            // element instead.
            if(_populationModelName=="")
            {
                _populationModelName = SSXML.ReadXML(FQNode, "OccupancyTemplate", "");
            }

            {
                InputText = SSXML.ReadXML(FQNode, "FragilityType", "");
                FragilityCurve = FragLib.GetCurveByID(InputText);
                if (FragilityCurve == null)
                {
                    throw new ApplicationException(InputText + " not found");
                }
            }
            
            string eDPGroupName = SSXML.ReadXML(FQNode, "EDPGroupName", "");
            // A stored "Drift Ratio" name is loaded as "Story Drift Ratio".
            if (eDPGroupName == "Drift Ratio")
            {
                eDPGroupName = "Story Drift Ratio";
            }
            // Going through the property keeps an empty name empty, so the getter still falls back
            // to the curve.
            EDPGroupName = eDPGroupName;
        }
        public override void InputXML(XElement Node)
        {
            // Loading needs a fragility library, so only the two-argument overload can be used.
            throw new ApplicationException ("The program should not be using clsPeformanceGroup.InputXML");
        }
        /// <summary>
        /// This reads only Quantity and FragilityType, from the XmlNode API, and looks the curve up
        /// in the current global library. It assigns through the properties, so values are checked
        /// and the object is marked dirty.
        /// </summary>
        public void InputXMLold(XmlNode FQNode)
        {
            XmlNode tmpxmlnode = null;
            
            tmpxmlnode = FQNode.SelectSingleNode("Quantity");
            if (tmpxmlnode != null && tmpxmlnode.FirstChild != null)
            {
                this.Quantity = double.Parse(tmpxmlnode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            tmpxmlnode = FQNode.SelectSingleNode("FragilityType");
            if (tmpxmlnode != null && tmpxmlnode.FirstChild != null)
            {
                this.FragilityCurve = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(tmpxmlnode.FirstChild.Value.Trim());
                if (this.FragilityCurve == null)
                {
                    throw new FormatException("No fragility found");
                }
            }
        }

        /// <summary>
        /// EDPGroupName is written through its getter, so a name derived from the curve is stored
        /// explicitly. FragilityType becomes an empty element when there is no curve.
        /// </summary>
        public override XElement OutputXML()
        {
            XElement PGout=new XElement("PerformanceGroup",
                new XElement("Quantity", Quantity), 
                new XElement("PopulationModelName", PopulationModelName),
                new XElement("QuantityUncertainty", QuantityUncertainty), 
                new XElement("Correlation", Correlation), 
                new XElement("EDPGroupName", EDPGroupName), 
                new XElement("FragilityType", (FragilityCurve == null ? null : FragilityCurve.ID)));
            return PGout;
        }


    }
}
