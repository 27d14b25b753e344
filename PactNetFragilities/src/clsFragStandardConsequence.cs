/*
 * Maps a number of units to a per-unit amount along a piecewise-linear curve. At or below
 * LowerQuantity the amount is MaxAmount, at or above UpperQuantity it is MinAmount, and between
 * the two it falls on the straight line joining them. Each numeric setter rejects negatives and
 * calls MarkDirty only when the value actually changes. Validate reports ordering problems as text
 * rather than throwing. OutputXML and InputXML use the same child element names, under a root
 * element named by _consequenceName, which the time subclass replaces.
 */
using System;
using DalvoVel;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PactNet.Fragilities
{
    [System.Serializable]
    public class clsFragStandardConsequence : BusinessBase.clsBusinessBase<clsFragStandardConsequence>
    {
        protected double _lowerQuantity;

        protected double _maxAmount;

        protected double _upperQuantity;

        protected double _minAmount;

        protected double _uncertainty;

        /// <summary>
        /// The curve type is stored, serialized and read back, but GetUnitAmount and
        /// GetTotalUnitAmount in this class do not consult it.
        /// </summary>
        public enum CurveTypes
        {
            Normal,

            LogNormal
        }

        protected CurveTypes _curveType;

        public CurveTypes CurveType
        {
            get { return _curveType; }
            set
            {
                if (_curveType != value)
                {
                    _curveType = value;
                    this.MarkDirty(this.GetPropertySymbol(o => o.CurveType));
                }
            }
        }

        public double LowerQuantity
        {
            get { return _lowerQuantity; }
            set
            {
                // The negative check runs before the equality check, so a negative value throws
                // even when the field already holds it.
                if ((value < 0))
                {
                    throw new System.ArgumentException("Lower Quantity must not be less than 0");
                }

                // Assigning the value already held returns early, so MarkDirty is not called and
                // the dirty state is left as it was.
                if (_lowerQuantity == value)
                {
                    return;
                }

                _lowerQuantity = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.LowerQuantity));
            }

        }

        public double MaxAmount
        {
            get { return _maxAmount; }
            set
            {
                if ((value < 0))
                {
                    throw new System.ArgumentException("Maximum Amount must not be less than 0");
                }

                if (_maxAmount == value)
                {
                    return;
                }

                _maxAmount = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.MaxAmount));
            }

        }

        public double UpperQuantity
        {
            get { return _upperQuantity; }
            set
            {
                if ((value < 0))
                {

                    throw new System.ArgumentException("Upper Quantity must not be less than 0");
                }

                if (_upperQuantity == value)
                {
                    return;
                }

                _upperQuantity = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.UpperQuantity));
            }

        }

        public double MinAmount
        {
            get { return _minAmount; }
            set
            {

                if ((value < 0))
                {

                    throw new System.ArgumentException("Minimum Quantity must not be less than 0");
                }

                if (_minAmount == value)
                {
                    return;
                }

                _minAmount = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.MinAmount));
            }

        }

        public double Uncertainty
        {
            get { return _uncertainty; }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentException("Uncertainty must not be less than 0");
                }

                if (_uncertainty == value)
                {
                    return;
                }

                _uncertainty = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.Uncertainty));
            }

        }

        public bool IsBlank
        {
            get
            {
                // The non-short-circuit & evaluates all five comparisons. CurveType is not part of
                // the test, so an object with a LogNormal curve and all amounts zero still counts
                // as blank.
                if (LowerQuantity == 0 & UpperQuantity == 0 & MaxAmount == 0 & MinAmount == 0 & Uncertainty == 0)
                {
                    return true;
                }

                return false;
            }

        }

        /// <summary>
        /// Returns an empty string when both orderings hold. The comparisons are strict, so equal
        /// max and min amounts, or equal quantities, pass. Each message ends in CRLF, so several
        /// messages stack on separate lines.
        /// </summary>
        public string Validate()
        {
            string EstringRet = null;
            EstringRet = "";

            if (MaxAmount < MinAmount)
            {
                EstringRet = EstringRet + "Max Amount must be more than Min Amount\r\n";
            }
            if (UpperQuantity < LowerQuantity)
            {
                EstringRet = EstringRet + "Upper Quantity must be more than Lower Quantity\r\n";
            }
            return EstringRet;
        }

        public double GetUnitAmount(double NumUnits)
        {
            double DamageAmount = 0;

            // The lower bound is tested first, so if both bounds are equal, a count equal to them
            // gets MaxAmount. The interpolation branch is only reached when LowerQuantity <
            // NumUnits < UpperQuantity, so its divisor is always positive.
            if (NumUnits <= LowerQuantity)
            {
                DamageAmount = MaxAmount;
            }
            else if (NumUnits >= UpperQuantity)
            {
                DamageAmount = MinAmount;
            }
            else
            {
                // Example: Lower 10, Upper 20, Max 100, Min 50, NumUnits 15 gives slope
                // (50-100)/(20-10) = -5. Then -5*(15-10) + 100 = 75.
                DamageAmount = (((MinAmount - MaxAmount) / (UpperQuantity - LowerQuantity)) * (NumUnits - LowerQuantity) + MaxAmount);
            }

            return DamageAmount;
        }

        public double GetTotalUnitAmount(double NumUnits)
        {
            double DamageAmount = 0;

            DamageAmount = GetUnitAmount(NumUnits);
            // Scales the per-unit amount by the count. With the figures above, 15 units give 15*75
            // = 1125.
            return NumUnits * DamageAmount;
        }

        /// <summary>
        /// Produces one comma-separated row of lower, upper, max and min, leaving out Uncertainty
        /// and CurveType. double.ToString uses the current culture, so in some locales the decimal
        /// separator is itself a comma.
        /// </summary>
        public string OutputAmountTableCSV()
        {
            string EstringRet = null;
            EstringRet = "";

            EstringRet = EstringRet + LowerQuantity.ToString();
            EstringRet = EstringRet + "," + UpperQuantity.ToString();
            EstringRet = EstringRet + "," + MaxAmount.ToString();
            EstringRet = EstringRet + "," + MinAmount.ToString();

            return EstringRet;
        }

        /// <summary>
        /// Name of the root element written by OutputXML. clsFragTimeConsequence changes it in its
        /// constructor.
        /// </summary>
        protected string _consequenceName = "Consequence";

        public override XElement OutputXML()
        {
            // CurveType is written as the enum member name, for example "LogNormal", rather than
            // as its number.
            XElement EleRet = new XElement(_consequenceName,
                new XElement("LowerQuantity", LowerQuantity),
                new XElement("MaxAmount", MaxAmount),
                new XElement("UpperQuantity", UpperQuantity),
                new XElement("MinAmount", MinAmount),
                new XElement("Uncertainty", Uncertainty),
                new XElement("CurveType", Enum.GetName(typeof(CurveTypes), _curveType))
                );

            return EleRet;
        }

        public override void InputXML(XElement ConsequenceNode)
        {
            // The numeric fields are assigned through their setters, so a negative stored value
            // throws ArgumentException. Any fields assigned before that point keep their new
            // values.
            LowerQuantity = (double)(SSXML.ReadXML(ConsequenceNode, "LowerQuantity", 0.0));
            MaxAmount = (double)(SSXML.ReadXML(ConsequenceNode, "MaxAmount", 0.0));
            UpperQuantity = (double)(SSXML.ReadXML(ConsequenceNode, "UpperQuantity", 0.0));
            MinAmount = (double)(SSXML.ReadXML(ConsequenceNode, "MinAmount", 0.0));
            Uncertainty = (double)(SSXML.ReadXML(ConsequenceNode, "Uncertainty", 0.0));
            // This writes the field directly rather than the property, so a change of curve type
            // on load does not call MarkDirty.
            _curveType = SSXML.ReadXML(ConsequenceNode, "CurveType", CurveTypes.Normal);

        }
    }

    [System.Serializable]
    public class clsFragTimeConsequence : clsFragStandardConsequence
    {
        public clsFragTimeConsequence()
        {
            // The only difference from the base class is the root element name used by OutputXML.
            _consequenceName = "TimeConsequence";
        }
    }
}
