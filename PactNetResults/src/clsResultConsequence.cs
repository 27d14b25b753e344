/*
 * Holds one sampled realization of a consequence group: per-unit repair cost, repair time,
 * embodied energy and carbon, plus death and injury areas. The sampling constructor draws four
 * uniform numbers and samples the adjusted casualty rates straight away. Calculate later turns the
 * stored draws into final values through CalculateCost and CalculateTime, reading
 * NumUnitsDamagedAcrossBuilding, so that count must be set first. OutputXML writes the draws and
 * results, and the XML constructor reads them back through InputXML, which takes curve parameters
 * and flags from the supplied consequence group rather than from the XML.
 */
using System;
using PactNet.Shared;
using PactNet.Fragilities;
using DalvoVel;
using System.Xml.Linq;
using MathNet.Numerics.Distributions;

namespace PactNet.Results
{
    [Serializable()]
    public class clsResultConsequence
    {
        /// <summary>
        /// Not serialized, so it is absent after binary deserialization. Only the sampling
        /// constructor sets it, and Calculate and both Calculate methods dereference it.
        /// </summary>
        [NonSerialized()]
        private clsFragConsequenceGroup _consequence;
        private double _numUnitsDamagedAcrossBuilding;
        /// <summary>
        /// One uniform draw drives the cost, embodied energy and embodied carbon samples, so within
        /// a realization those three sit at the same quantile of their own distributions.
        /// </summary>
        private double _DCRand;
        private double _meanCostPerUnit;
        private double _medianCostPerUnit;
        private double _finalCostPerUnit;
        /// <summary>
        /// A separate uniform draw used only for time, so time is sampled independently of cost.
        /// </summary>
        private double _DTRand;
        private double _meanTimePerUnit;
        private double _medianTimePerUnit;
        private double _finalTimePerUnit;
        /// <summary>
        /// Set only by the sampling constructor; the XML path leaves it null.
        /// </summary>
        private SSRandom RandomObject;

        /// <summary>
        /// The uniform draws behind the adjusted casualty rates, kept so OutputXML can record them
        /// alongside the rates.
        /// </summary>
        private double AffectedDeathRateBetaRand;
        private double AffectedInjuryRateBetaRand;
        private double AdjustedAffectedDeathRate;
        private double AdjustedAffectedInjuryRate;
        private double _unitDeathArea;
        private double _unitInjuryArea;
        private bool _isPossibleRedTag;
        private bool _longLeadFlag;
        private double _costDispersion;
        private double _costLowerQuan;
        private double _costUpperQuan;
        private double _costMax;
        private double _costMin;
        private double _timeDispersion;
        private double _timeLowerQuan;
        private double _timeUpperQuan;
        private double _timeMax;
        private double _timeMin;
        private clsFragStandardConsequence.CurveTypes _costCurveType;
        private clsFragStandardConsequence.CurveTypes _timeCurveType;
        private clsFragConsequenceGroup.CurveTypes _energyCurveType;
        private clsFragConsequenceGroup.CurveTypes _carbonCurveType;

        // for embodied energy and embodied carbon
        protected double _finalEEnergyPerUnit;
        protected double _finalECarbonPerUnit;

        /// <summary>
        /// Restores a stored realization by reading values back; it draws no random numbers and
        /// leaves _consequence unset.
        /// </summary>
        public clsResultConsequence(XElement ConsequenceNode, clsFragConsequenceGroup OriginalConsequence)
        {
            InputXML(ConsequenceNode, OriginalConsequence);
        }

        public clsResultConsequence(clsFragConsequenceGroup ConsequenceGroup, SSRandom NewRandomObject)
        {
            // The four draws happen in a fixed order: cost, time, death rate, injury rate.
            // Reordering them changes which value from the random stream each quantity receives.
            RandomObject = NewRandomObject;
            DCRand = RandomObject.NextDouble();
            DTRand = RandomObject.NextDouble();
            AffectedDeathRateBetaRand = RandomObject.NextDouble();
            AffectedInjuryRateBetaRand = RandomObject.NextDouble();

            _consequence = ConsequenceGroup;
            _energyCurveType = _consequence.EnergyCurveType;
            _carbonCurveType = _consequence.CarbonCurveType;
            double AffectedDeathRate = _consequence.AffectedDeathRate;
            double AffectedInjuryRate = _consequence.AffectedInjuryRate;

            // The rates are sampled once here rather than in Calculate, so repeated Calculate
            // calls reuse the same adjusted rates and only the cost and time results depend on the
            // damaged-unit count.
            AdjustedAffectedDeathRate = Globals.LognormalINVRandom(AffectedDeathRate, _consequence.AffectedDeathRateBeta, AffectedDeathRateBetaRand);
            AdjustedAffectedInjuryRate = Globals.LognormalINVRandom(AffectedInjuryRate, _consequence.AffectedInjuryRateBeta, AffectedInjuryRateBetaRand);
        }

        public double DCRand
        {
            get { return _DCRand; }
            // As with the other setters in this class, the inequality check adds no side effect;
            // the setter only assigns.
            set
            {
                if (value != _DCRand)
                    _DCRand = value;
            }
        }

        public double DTRand
        {
            get { return _DTRand; }
            set
            {
                if (value != _DTRand)
                {
                    _DTRand = value;
                }
            }
        }

        public double MeanCostPerUnit
        {
            get { return _meanCostPerUnit; }
            set
            {
                if (value != _meanCostPerUnit)
                {
                    _meanCostPerUnit = value;
                }
            }
        }

        public double MedianCostPerUnit
        {
            get { return _medianCostPerUnit; }
            set
            {
                if (value != _medianCostPerUnit)
                {
                    _medianCostPerUnit = value;
                }
            }
        }

        public double MeanTimePerUnit
        {
            get { return _meanTimePerUnit; }
            set
            {
                if (value != _meanTimePerUnit)
                {
                    _meanTimePerUnit = value;
                }
            }
        }

        public double MedianTimePerUnit
        {
            get { return _medianTimePerUnit; }
            set
            {
                if (value != _medianTimePerUnit)
                {
                    _medianTimePerUnit = value;
                }
            }
        }

        public double CostDispersion
        {
            get { return _costDispersion; }
            set { if (_costDispersion != value) { _costDispersion = value; } }
        }

        public double CostLowerQuan
        {
            get { return _costLowerQuan; }
            set { if (_costLowerQuan != value) { _costLowerQuan = value; } }
        }

        public double CostUpperQuan
        {
            get { return _costUpperQuan; }
            set { if (_costUpperQuan != value) { _costUpperQuan = value; } }
        }

        public double CostMax
        {
            get { return _costMax; }
            set { if (_costMax != value) { _costMax = value; } }
        }

        public double CostMin
        {
            get { return _costMin; }
            set { if (_costMin != value) { _costMin = value; } }
        }

        public double TimeDispersion
        {
            get { return _timeDispersion; }
            set { if (_timeDispersion != value) { _timeDispersion = value; } }
        }

        public double TimeLowerQuan
        {
            get { return _timeLowerQuan; }
            set { if (_timeLowerQuan != value) { _timeLowerQuan = value; } }
        }

        public double TimeUpperQuan
        {
            get { return _timeUpperQuan; }
            set { if (_timeUpperQuan != value) { _timeUpperQuan = value; } }
        }

        public double TimeMax
        {
            get { return _timeMax; }
            set { if (_timeMax != value) { _timeMax = value; } }
        }

        public double TimeMin
        {
            get { return _timeMin; }
            set { if (_timeMin != value) { _timeMin = value; } }
        }

        public clsFragStandardConsequence.CurveTypes CostCurveType
        {
            get { return _costCurveType; }
            set { if (_costCurveType != value) { _costCurveType = value; } }
        }

        public clsFragStandardConsequence.CurveTypes TimeCurveType
        {
            get { return _timeCurveType; }
            set { if (_timeCurveType != value) { _timeCurveType = value; } }
        }

        public double FinalEEnergyPerUnit
        {
            set
            {
                if (_finalEEnergyPerUnit != value)
                {
                    _finalEEnergyPerUnit = value;
                }
            }
            get
            {
                return _finalEEnergyPerUnit;
            }
        }

        public double FinalECarbonPerUnit
        {
            get
            {
                return _finalECarbonPerUnit;
            }

            set
            {
                if (_finalECarbonPerUnit != value)
                {
                    _finalECarbonPerUnit = value;
                }
            }
        }

        /// <summary>
        /// CalculateCost runs before CalculateTime. If the cost curve type is unrecognised, the
        /// exception stops Calculate before time, casualty areas or flags are set.
        /// </summary>
        public void Calculate()
        {
            CalculateCost();
            CalculateTime();
            // Area is the adjusted rate times the affected floor area in square feet. For example,
            // a rate of 0.5 on 100 square feet gives 50.
            _unitDeathArea = AdjustedAffectedDeathRate * _consequence.AffectedFloorArea.getValueAs("Square Foot");
            _unitInjuryArea = AdjustedAffectedInjuryRate * _consequence.AffectedFloorArea.getValueAs("Square Foot");
            // The flags are copied here so IsRedTaggable and LongLeadFlag read this object's
            // fields, not the group.
            _isPossibleRedTag = _consequence.IsPossibleRedTag;
            _longLeadFlag = _consequence.LongLeadFlag;
        }

        public double NumUnitsDamagedAcrossBuilding
        {
            get { return _numUnitsDamagedAcrossBuilding; }
            set
            {
                if (value != _numUnitsDamagedAcrossBuilding)
                {
                    _numUnitsDamagedAcrossBuilding = value;
                }
            }
        }

        public double FinalCostPerUnit
        {
            get { return _finalCostPerUnit; }
            set
            {
                if (value != _finalCostPerUnit)
                {
                    _finalCostPerUnit = value;
                }
            }
        }

        public double FinalTimePerUnit
        {
            get { return _finalTimePerUnit; }
            set
            {
                if (value != _finalTimePerUnit)
                {
                    _finalTimePerUnit = value;
                }
            }
        }

        /// <summary>
        /// Zero until Calculate runs or InputXML restores it.
        /// </summary>
        public double UnitDeathArea
        {
            get { return _unitDeathArea; }
        }

        public double UnitInjuryArea
        {
            get { return _unitInjuryArea; }
        }

        public bool IsRedTaggable
        {
            get { return _isPossibleRedTag; }
        }

        public bool LongLeadFlag
        {
            get { return _longLeadFlag; }
        }

        /// <summary>
        /// Copies the cost consequence's dispersion, bounds, quantities and curve type onto this
        /// result. It then asks GetUnitAmount for the mean per-unit cost at the building-wide
        /// damaged count and samples the final cost from DCRand. Energy and carbon are sampled here
        /// too, from the group's own parameters.
        /// </summary>
        public void CalculateCost()
        {

            NormalDistribution _normalDist = new NormalDistribution();

            clsFragStandardConsequence SC = this._consequence.CostConsequence;

            CostDispersion = SC.Uncertainty ;
            CostMin = SC.MinAmount ;
            CostMax = SC.MaxAmount;
            CostUpperQuan = SC.UpperQuantity ;
            CostLowerQuan = SC.LowerQuantity ;
            CostCurveType = SC.CurveType;

            // The mean per unit depends on NumUnitsDamagedAcrossBuilding, so a count set after
            // Calculate has no effect until Calculate runs again.
            MeanCostPerUnit = SC.GetUnitAmount(NumUnitsDamagedAcrossBuilding);

            // In the lognormal branch, the mean is first converted to a median using the
            // dispersion, then sampled at DCRand. MedianCostPerUnit is written only on this
            // branch, so for Normal curves it keeps whatever value it had.
            if (CostCurveType == clsFragStandardConsequence.CurveTypes.LogNormal)
            {

                MedianCostPerUnit = Globals.ConvertMeanToMedian(MeanCostPerUnit, CostDispersion);
                FinalCostPerUnit = Globals.LognormalINVRandom(MedianCostPerUnit, CostDispersion, DCRand);
            }
            else if (SC.CurveType == clsFragStandardConsequence.CurveTypes.Normal)
            {
                // The spread argument is dispersion times mean, so a mean of 1000 with dispersion
                // 0.4 passes 400. Any negative sample is clamped to 0.
                FinalCostPerUnit = Globals.NormalINVRandom(MeanCostPerUnit, CostDispersion * MeanCostPerUnit, DCRand);
                if (FinalCostPerUnit < 0.0) { FinalCostPerUnit = 0.0; }
            }
            else
            {
                // Cost accepts only LogNormal and Normal. The throw happens before energy and
                // carbon are sampled, so those keep their previous values.
                throw new ArgumentException("Curvetype is not recognized");
            }

            // Energy and carbon reuse DCRand. Any curve type other than Lognormal falls to the
            // normal branch, which has no unrecognised-type check.
            if (_energyCurveType == clsFragConsequenceGroup.CurveTypes.Lognormal)
            {
                double EnergyMedian = Globals.ConvertMeanToMedian(_consequence.EnergyMedian, _consequence.EnergyDispersion);
                FinalEEnergyPerUnit = Globals.LognormalINVRandom(EnergyMedian, _consequence.EnergyDispersion, DCRand);
            }
            else
            {
                // As with cost, the normal spread is dispersion times the centre value, and
                // negative samples are clamped to 0.
                FinalEEnergyPerUnit = Globals.NormalINVRandom(_consequence.EnergyMedian, _consequence.EnergyDispersion * _consequence.EnergyMedian, DCRand);
                if (FinalEEnergyPerUnit < 0.0) { FinalEEnergyPerUnit = 0.0; }
            }

            if (_carbonCurveType == clsFragConsequenceGroup.CurveTypes.Lognormal)
            {
                double CarbonMedian = Globals.ConvertMeanToMedian(_consequence.CarbonMedian, _consequence.CarbonDispersion);
                FinalECarbonPerUnit = Globals.LognormalINVRandom(CarbonMedian, _consequence.CarbonDispersion, DCRand);
            }
            else
            {
                FinalECarbonPerUnit = Globals.NormalINVRandom(_consequence.CarbonMedian, _consequence.CarbonDispersion * _consequence.CarbonMedian, DCRand);
                if (FinalECarbonPerUnit < 0.0) { FinalECarbonPerUnit = 0.0; }
            }
        }

        /// <summary>
        /// Works the same way as CalculateCost but for time, using the time consequence, and draws
        /// on DTRand instead of DCRand. It samples no energy or carbon.
        /// </summary>
        public void CalculateTime()
        {
            NormalDistribution _normalDist = new NormalDistribution();

            clsFragStandardConsequence SC = this._consequence.TimeConsequence;

            TimeDispersion = SC.Uncertainty;
            TimeMin = SC.MinAmount ;
            TimeMax = SC.MaxAmount;
            TimeUpperQuan = SC.UpperQuantity ;
            TimeLowerQuan = SC.LowerQuantity ;
            TimeCurveType = SC.CurveType;

            MeanTimePerUnit = SC.GetUnitAmount(NumUnitsDamagedAcrossBuilding);

            if (TimeCurveType == clsFragStandardConsequence.CurveTypes.LogNormal)
            {
                // MedianTimePerUnit is updated only in this lognormal branch.
                MedianTimePerUnit = Globals.ConvertMeanToMedian(MeanTimePerUnit, TimeDispersion);
                FinalTimePerUnit = Globals.LognormalINVRandom(MedianTimePerUnit, TimeDispersion, DTRand);
            }
            else if (SC.CurveType == clsFragStandardConsequence.CurveTypes.Normal)
            {
                FinalTimePerUnit = Globals.NormalINVRandom(MeanTimePerUnit, TimeDispersion * MeanTimePerUnit, DTRand);
                if (FinalTimePerUnit < 0.0) { FinalTimePerUnit = 0.0; }
            }
            else
            {
                throw new ArgumentException("Curvetype is not recognized");
            }
        }



        /// <summary>
        /// Reads each stored value by element name, passing 0.0 as the default for an absent
        /// element. Element names must match those written by OutputXML, or values come back as the
        /// default.
        /// </summary>
        public void InputXML(XElement Consequence, clsFragConsequenceGroup OriginalConsequence)
        {
            _numUnitsDamagedAcrossBuilding = (double)SSXML.ReadXML(Consequence, "GlobalNumUnits", 0.0, typeof(double));
            _DCRand = (double)SSXML.ReadXML(Consequence, "DCRand", 0.0, typeof(double));
            _meanCostPerUnit = (double)SSXML.ReadXML(Consequence, "MeanCost", 0.0, typeof(double));
            _medianCostPerUnit = (double)SSXML.ReadXML(Consequence, "MedianCost", 0.0, typeof(double));
            _finalCostPerUnit = (double)SSXML.ReadXML(Consequence, "FinalCost", 0.0, typeof(double));
            _DTRand = (double)SSXML.ReadXML(Consequence, "DTRand", 0.0, typeof(double));
            _meanTimePerUnit = (double)SSXML.ReadXML(Consequence, "MeanTime", 0.0, typeof(double));
            _medianTimePerUnit = (double)SSXML.ReadXML(Consequence, "MedianTime", 0.0, typeof(double));
            _finalTimePerUnit = (double)SSXML.ReadXML(Consequence, "FinalTime", 0.0, typeof(double));
            AffectedDeathRateBetaRand = (double)SSXML.ReadXML(Consequence, "DeathRateBetaRand", 0.0, typeof(double));
            AffectedInjuryRateBetaRand = (double)SSXML.ReadXML(Consequence, "InjuryRateBetaRand", 0.0, typeof(double));
            AdjustedAffectedDeathRate = (double)SSXML.ReadXML(Consequence, "AdjDeathRate", 0.0, typeof(double));
            AdjustedAffectedInjuryRate = (double)SSXML.ReadXML(Consequence, "AdjInjuryRate", 0.0, typeof(double));
            _unitDeathArea = (double)SSXML.ReadXML(Consequence, "DeathArea", 0.0, typeof(double));
            _unitInjuryArea = (double)SSXML.ReadXML(Consequence, "InjuryArea", 0.0, typeof(double));
            _finalECarbonPerUnit = (double)SSXML.ReadXML(Consequence, "FinalECarbon", 0.0, typeof(double));
            _finalEEnergyPerUnit = (double)SSXML.ReadXML(Consequence, "FinalEEnergy", 0.0, typeof(double));
            // The red-tag and long-lead flags, dispersions, bounds, quantities and curve types are
            // taken from OriginalConsequence, not the XML. They therefore follow the consequence
            // group passed in at load time.
            _isPossibleRedTag = OriginalConsequence.IsPossibleRedTag;
            _longLeadFlag = OriginalConsequence.LongLeadFlag;

            _costDispersion = OriginalConsequence.CostConsequence.Uncertainty;
            _costLowerQuan = OriginalConsequence.CostConsequence.LowerQuantity;
            _costUpperQuan = OriginalConsequence.CostConsequence.UpperQuantity;
            _costMax = OriginalConsequence.CostConsequence.MaxAmount;
            _costMin = OriginalConsequence.CostConsequence.MinAmount;
            _timeDispersion = OriginalConsequence.TimeConsequence.Uncertainty;
            _timeLowerQuan = OriginalConsequence.TimeConsequence.LowerQuantity;
            _timeUpperQuan = OriginalConsequence.TimeConsequence.UpperQuantity;
            _timeMax = OriginalConsequence.TimeConsequence.MaxAmount;
            _timeMin = OriginalConsequence.TimeConsequence.MinAmount;
            _costCurveType = OriginalConsequence.CostConsequence.CurveType;
            _timeCurveType = OriginalConsequence.TimeConsequence.CurveType;

        }

        /// <summary>
        /// Writes only the draws and the results. Curve parameters and flags are left out because
        /// InputXML reloads them from the consequence group.
        /// </summary>
        public XElement OutputXML()
        {
            XElement ConsequenceNode = new XElement("Consequence",
                new XElement("GlobalNumUnits", _numUnitsDamagedAcrossBuilding),
                new XElement("DCRand", _DCRand),
                new XElement("MeanCost", _meanCostPerUnit),
                new XElement("MedianCost", _medianCostPerUnit),
                new XElement("FinalCost", _finalCostPerUnit),
                new XElement("DTRand", _DTRand),
                new XElement("MeanTime", _meanTimePerUnit),
                new XElement("MedianTime", _medianTimePerUnit), 
                new XElement("FinalTime", _finalTimePerUnit),
                new XElement("DeathRateBetaRand", AffectedDeathRateBetaRand),
                new XElement("InjuryRateBetaRand", AffectedInjuryRateBetaRand),
                new XElement("AdjDeathRate", AdjustedAffectedDeathRate),
                new XElement("AdjInjuryRate", AdjustedAffectedInjuryRate),
                new XElement("DeathArea", _unitDeathArea),
                new XElement("InjuryArea", _unitInjuryArea),
                new XElement("FinalEEnergy", _finalEEnergyPerUnit),
                new XElement("FinalECarbon", _finalECarbonPerUnit));
            return ConsequenceNode;
        }
    }
}
