/*
 * Holds the consequences of one damage state as change-tracked properties: nested time and cost
 * objects, repair text, flags, red-tag and casualty parameters, energy and carbon distributions
 * and an affected floor area. Scalar setters call MarkDirty only when the value actually changes,
 * while the nested objects and the area are replaced and marked dirty without a comparison.
 * IsBlank combines the nested objects' own blank tests with a subset of the flags and medians.
 * OutputXML and InputXML use the same element names, with the time and cost consequences as direct
 * child elements.
 */
using System;
using System.Xml.Linq;
using BusinessBase;
using DalvoVel;

namespace PactNet.Fragilities
{
    /// <summary>
    /// The consequences of one damage state: repair cost and time, casualties, unsafe placarding (red tag),
    /// long lead time, embodied energy and carbon
    /// </summary>
    [Serializable()]
    public class clsFragConsequenceGroup : clsBusinessBase<clsFragConsequenceGroup>
    {
        /// <summary>
        /// Distribution shape for the energy and carbon values; Normal is the enum's zero value, so
        /// new groups start as Normal, and it is also the fallback when reading.
        /// </summary>
        public enum CurveTypes
        {
            Normal,
            Lognormal
        }

        /// <summary>
        /// Both nested consequences are created up front, but their setters accept null; IsBlank
        /// counts null as blank and OutputXML leaves it out.
        /// </summary>
        private clsFragTimeConsequence _timeConsequence = new clsFragTimeConsequence();
        private clsFragCostConsequence _costConsequence = new clsFragCostConsequence();
        private string _repairMeasures = "";
        private bool _useCasualty;
        private bool _longLeadFlag;
        private bool _isPossibleRedTag;
        private double _redTagMedian;
        private double _redTagBeta;
        private double _affectedInjuryRate;
        private double _affectedInjuryRateBeta;
        private double _affectedDeathRate;
        private double _affectedDeathRateBeta;
        private double _energyMedian;
        private double _energyDispersion;
        private CurveTypes _energyCurveType;
        private double _carbonMedian;
        private double _carbonDispersion;
        private CurveTypes _carbonCurveType;
        /// <summary>
        /// Starts at 0 square feet, the same unit InputXML passes when reading.
        /// </summary>
        private SSLocalization.Measurement _affectedFloorArea = new SSLocalization.Measurement(0, "Square Foot");

        public clsFragTimeConsequence TimeConsequence
        {
            get { return _timeConsequence; }
            // Assigns and marks dirty even when the same instance is set again.
            set { _timeConsequence = value; MarkDirty("TimeConsequence"); }
        }

        public clsFragCostConsequence CostConsequence
        {
            get { return _costConsequence; }
            set { _costConsequence = value; MarkDirty("CostConsequence"); }
        }

        public string RepairMeasures
        {
            get { return _repairMeasures; }
            set { if (_repairMeasures != value) { _repairMeasures = value; MarkDirty("RepairMeasures"); } }
        }

        public bool UseCasualty
        {
            get { return _useCasualty; }
            set { if (_useCasualty != value) { _useCasualty = value; MarkDirty("UseCasualty"); } }
        }

        public bool LongLeadFlag
        {
            get { return _longLeadFlag; }
            set { if (_longLeadFlag != value) { _longLeadFlag = value; MarkDirty("LongLeadFlag"); } }
        }

        public bool IsPossibleRedTag
        {
            get { return _isPossibleRedTag; }
            set { if (_isPossibleRedTag != value) { _isPossibleRedTag = value; MarkDirty("IsPossibleRedTag"); } }
        }

        /// <summary>
        /// Median share (0-1) of the units in this damage state that makes the building unsafe
        /// </summary>
        public double RedTagMedian
        {
            get { return _redTagMedian; }
            set { if (_redTagMedian != value) { _redTagMedian = value; MarkDirty("RedTagMedian"); } }
        }

        public double RedTagBeta
        {
            get { return _redTagBeta; }
            set { if (_redTagBeta != value) { _redTagBeta = value; MarkDirty("RedTagBeta"); } }
        }

        /// <summary>
        /// Share of the occupants of the affected floor area who are injured
        /// </summary>
        public double AffectedInjuryRate
        {
            get { return _affectedInjuryRate; }
            set { if (_affectedInjuryRate != value) { _affectedInjuryRate = value; MarkDirty("AffectedInjuryRate"); } }
        }

        public double AffectedInjuryRateBeta
        {
            get { return _affectedInjuryRateBeta; }
            set { if (_affectedInjuryRateBeta != value) { _affectedInjuryRateBeta = value; MarkDirty("AffectedInjuryRateBeta"); } }
        }

        /// <summary>
        /// Share of the occupants of the affected floor area who are killed
        /// </summary>
        public double AffectedDeathRate
        {
            get { return _affectedDeathRate; }
            set { if (_affectedDeathRate != value) { _affectedDeathRate = value; MarkDirty("AffectedDeathRate"); } }
        }

        public double AffectedDeathRateBeta
        {
            get { return _affectedDeathRateBeta; }
            set { if (_affectedDeathRateBeta != value) { _affectedDeathRateBeta = value; MarkDirty("AffectedDeathRateBeta"); } }
        }

        /// <summary>
        /// Floor area per damaged unit whose occupants are exposed to casualties
        /// </summary>
        public SSLocalization.Measurement AffectedFloorArea
        {
            get { return _affectedFloorArea; }
            // Like the nested consequences, the area is replaced and marked dirty without a
            // comparison.
            set { _affectedFloorArea = value; MarkDirty("AffectedFloorArea"); }
        }

        public double EnergyMedian
        {
            get { return _energyMedian; }
            set { if (_energyMedian != value) { _energyMedian = value; MarkDirty("EnergyMedian"); } }
        }

        public double EnergyDispersion
        {
            get { return _energyDispersion; }
            set { if (_energyDispersion != value) { _energyDispersion = value; MarkDirty("EnergyDispersion"); } }
        }

        public CurveTypes EnergyCurveType
        {
            get { return _energyCurveType; }
            set { if (_energyCurveType != value) { _energyCurveType = value; MarkDirty("EnergyCurveType"); } }
        }

        public double CarbonMedian
        {
            get { return _carbonMedian; }
            set { if (_carbonMedian != value) { _carbonMedian = value; MarkDirty("CarbonMedian"); } }
        }

        public double CarbonDispersion
        {
            get { return _carbonDispersion; }
            set { if (_carbonDispersion != value) { _carbonDispersion = value; MarkDirty("CarbonDispersion"); } }
        }

        public CurveTypes CarbonCurveType
        {
            get { return _carbonCurveType; }
            set { if (_carbonCurveType != value) { _carbonCurveType = value; MarkDirty("CarbonCurveType"); } }
        }

        /// <summary>
        /// True when the group has no consequence at all, so the results need not evaluate it
        /// </summary>
        public bool IsBlank
        {
            // Only the nested objects, UseCasualty, IsPossibleRedTag and the two medians decide
            // the result. For example, AffectedDeathRate 0.1 with UseCasualty false is still
            // blank, while CarbonMedian 0.5 makes the group non-blank. LongLeadFlag,
            // RepairMeasures, the rates, the dispersions and the area are ignored.
            get
            {
                return (TimeConsequence == null || TimeConsequence.IsBlank) && (CostConsequence == null || CostConsequence.IsBlank)
                    && !UseCasualty && !IsPossibleRedTag && EnergyMedian == 0 && CarbonMedian == 0;
            }
        }

        /// <summary>
        /// A null nested consequence adds null content, which XElement skips, so that child is
        /// simply absent; reading it back then produces a fresh default object.
        /// </summary>
        public override XElement OutputXML()
        {
            // the group's own values come before the nested consequences (SSXML.ReadXML finds the first match below a node)
            return new XElement("ConsequenceGroup",
                new XElement("RepairMeasures", RepairMeasures),
                new XElement("UseCasualty", UseCasualty),
                new XElement("LongLeadFlag", LongLeadFlag),
                new XElement("IsPossibleRedTag", IsPossibleRedTag),
                new XElement("RedTagMedian", RedTagMedian),
                new XElement("RedTagBeta", RedTagBeta),
                new XElement("AffectedInjuryRate", AffectedInjuryRate),
                new XElement("AffectedInjuryRateBeta", AffectedInjuryRateBeta),
                new XElement("AffectedDeathRate", AffectedDeathRate),
                new XElement("AffectedDeathRateBeta", AffectedDeathRateBeta),
                new XElement("EnergyMedian", EnergyMedian),
                new XElement("EnergyDispersion", EnergyDispersion),
                new XElement("EnergyCurveType", EnergyCurveType),
                new XElement("CarbonMedian", CarbonMedian),
                new XElement("CarbonDispersion", CarbonDispersion),
                new XElement("CarbonCurveType", CarbonCurveType),
                new XElement("AffectedFloorArea", AffectedFloorArea.OutputXML()),
                (TimeConsequence != null) ? TimeConsequence.OutputXML() : null,
                (CostConsequence != null) ? CostConsequence.OutputXML() : null);
        }

        /// <summary>
        /// Missing elements fall back to "", false, 0.0 or Normal. Scalars go through their
        /// setters, so only real changes mark the group dirty, while the area and the nested
        /// consequences are assigned to fields directly without MarkDirty.
        /// </summary>
        public override void InputXML(XElement ConsequenceGroupNode)
        {
            RepairMeasures = SSXML.ReadXML(ConsequenceGroupNode, "RepairMeasures", "");
            UseCasualty = SSXML.ReadXML(ConsequenceGroupNode, "UseCasualty", false);
            LongLeadFlag = SSXML.ReadXML(ConsequenceGroupNode, "LongLeadFlag", false);
            IsPossibleRedTag = SSXML.ReadXML(ConsequenceGroupNode, "IsPossibleRedTag", false);
            RedTagMedian = (double)SSXML.ReadXML(ConsequenceGroupNode, "RedTagMedian", 0.0);
            RedTagBeta = (double)SSXML.ReadXML(ConsequenceGroupNode, "RedTagBeta", 0.0);
            AffectedInjuryRate = (double)SSXML.ReadXML(ConsequenceGroupNode, "AffectedInjuryRate", 0.0);
            AffectedInjuryRateBeta = (double)SSXML.ReadXML(ConsequenceGroupNode, "AffectedInjuryRateBeta", 0.0);
            AffectedDeathRate = (double)SSXML.ReadXML(ConsequenceGroupNode, "AffectedDeathRate", 0.0);
            AffectedDeathRateBeta = (double)SSXML.ReadXML(ConsequenceGroupNode, "AffectedDeathRateBeta", 0.0);
            EnergyMedian = (double)SSXML.ReadXML(ConsequenceGroupNode, "EnergyMedian", 0.0);
            EnergyDispersion = (double)SSXML.ReadXML(ConsequenceGroupNode, "EnergyDispersion", 0.0);
            // The default value also fixes the enum type that ReadXML returns, so no cast is
            // needed here.
            EnergyCurveType = SSXML.ReadXML(ConsequenceGroupNode, "EnergyCurveType", CurveTypes.Normal);
            CarbonMedian = (double)SSXML.ReadXML(ConsequenceGroupNode, "CarbonMedian", 0.0);
            CarbonDispersion = (double)SSXML.ReadXML(ConsequenceGroupNode, "CarbonDispersion", 0.0);
            CarbonCurveType = SSXML.ReadXML(ConsequenceGroupNode, "CarbonCurveType", CurveTypes.Normal);
            // A new Measurement replaces the current one before reading, so the old area object is
            // not modified.
            _affectedFloorArea = new SSLocalization.Measurement();
            _affectedFloorArea.InputXMLConvert(ConsequenceGroupNode, "AffectedFloorArea", "Square Foot");

            // The nested objects are always replaced by new ones, so when an element is absent the
            // result is a default object rather than null. Element() looks only at direct
            // children, which matches where OutputXML places them.
            _timeConsequence = new clsFragTimeConsequence();
            if (ConsequenceGroupNode.Element("TimeConsequence") != null) _timeConsequence.InputXML(ConsequenceGroupNode.Element("TimeConsequence"));
            _costConsequence = new clsFragCostConsequence();
            if (ConsequenceGroupNode.Element("CostConsequence") != null) _costConsequence.InputXML(ConsequenceGroupNode.Element("CostConsequence"));
        }
    }
}
