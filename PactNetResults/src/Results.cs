/*
 * Turns arrays of simulated result values into histogram curves that can be read in both
 * directions, and holds the damage states that one performance group reached in a simulation. Raw
 * values are binned into equal-width bins from zero. The histogram can then be turned into
 * fractions or a running total, and points are looked up between bins. A damage state group keeps
 * the actual result damage states, pushes its EDP and unit count down to each of them, sums their
 * final values, and writes itself to and reads itself from XML. The simultaneous-correlation group
 * redraws until at least one state occurs.
 */
namespace PactNet.Results
{
	using System;
	using System.Xml.Linq;
	using System.Linq;
	using System.Globalization;
	using System.Collections.Generic;
	
	using PactNet;
	using PactNet.Fragilities;
	using PactNet.BuildingProject;
	
	using DalvoVel;

	/// <summary>
	/// Base for viewable result curves. Both constructors have empty bodies, so every field is set
	/// by the derived class or by the caller afterwards.
	/// </summary>
	[Serializable]
	public abstract class clsResultAnalysisViewCurve
	{
		
		public abstract double GetCurvePercent(double CostValue);
		public abstract double GetCurveAmountValue(double Percent);
		public abstract double GetCurvePointValue(int DataPointNum);
		internal bool AllDataZero = false;
		
		public string XAxisTitle = "";
		public string YAxisTitle = "";
		public string CurveTitle = "";
		
		internal int[] _theFloors;
		internal int[] _theDirections;
		internal string[] _thePGs;
		
		internal double _curveIncrement;
		public virtual double CurveIncrement {
			get { return _curveIncrement; }
			set {
				if (value != _curveIncrement) {
					_curveIncrement = value;
				}
			}
		}
		
		internal int _numCurveIncrements;
		public virtual int NumCurveIncrements {
			get { return _numCurveIncrements; }
			set {
				if (value != _numCurveIncrements) {
					_numCurveIncrements = value;
				}
			}
		}
		
		internal double _curveMax;
		public double CurveMax {
			get { return _curveMax; }
			set {
				if (value != _curveMax) {
					_curveMax = value;
				}
			}
		}
		
		
		public int[] TheFloors {
			get { return _theFloors; }
			set { _theFloors = value; }
		}
		public int[] TheDirections {
			get { return _theDirections; }
			set { _theDirections = value; }
		}
		public string[] ThePGs {
			get { return _thePGs; }
			set { _thePGs = value; }
		}
		
		
		
		public clsResultAnalysisViewCurve(double[] MainArray, int DesiredCurveNumIncrement, double AdjustmentFactor, bool ForcePowerOf10)
		{
		}
		
		public clsResultAnalysisViewCurve(double[] MainArray, int NumIncrements, double IncrementValue)
		{
			
		}
		
		/// <summary>
		/// MemberwiseClone is a shallow copy, so array fields such as _theFloors, _theDirections
		/// and _thePGs are shared between the copy and the original.
		/// </summary>
		public virtual object Clone()
		{
			clsResultAnalysisViewCurve ReturnValue;
			ReturnValue = (clsResultAnalysisViewCurve)this.MemberwiseClone();
			return ReturnValue;
		}
		
		public enum ViewCurveTypes
		{
			LogNormalFittedCurve,
			HistogramCurve,
		}
		
	}
	
	/// <summary>
	/// Histogram stored in one two-column array, filled by the BinData methods and then read by
	/// interpolating between neighbouring bins.
	/// </summary>
	[Serializable]
	public class clsResultAnalysisViewHistogram : clsResultAnalysisViewCurve
	{
		
		/// <summary>
		/// Column 0 holds each bin's amount (a count, a fraction or a running total) and column 1
		/// holds its x value, which is the bin's upper edge as set by BinData2.
		/// </summary>
		public double[,] Values;
		
		private bool _isPercentData;
		public bool IsPercentData {
			get { return _isPercentData; }
			set {
				if (value != _isPercentData) {
					_isPercentData = value;
				}
			}
		}
		
		private bool _isCumulative;
		public bool IsCumulative {
			get { return _isCumulative; }
			set {
				if (value != _isCumulative) {
					_isCumulative = value;
				}
			}
		}
		
		/// <summary>
		/// Setting a different count resizes Values to that many rows of two columns; setting the
		/// same count leaves the array untouched.
		/// </summary>
		public override int NumCurveIncrements {
			get { return _numCurveIncrements; }
			set {
				if (value != _numCurveIncrements) {
					_numCurveIncrements = value;
					Values = DalvoVel.Array2D.Resize2DArray(ref Values, NumCurveIncrements, 2, 0);
				}
			}
		}
		
		public override double GetCurvePointValue(int DataPointNum)
		{
			return GetData(DataPointNum);
		}
		
		public double GetData(int BinNum)
		{
			return Values[BinNum, 0];
		}
		public void SetData(int BinNum, double value)
		{
			Values[BinNum, 0] = value;
		}
		public double GetXValues(int BinNum)
		{
			return Values[BinNum, 1];
		}
		public void SetXValues(int BinNum, double value)
		{
			Values[BinNum, 1] = value;
		}
		
		
		/// <summary>
		/// The 0 passed as ForceMaxValue makes the five-argument BinData take the bin range from
		/// the largest value in MainArray, and ForcePowerOf10 is passed as its LimitNumBins flag.
		/// </summary>
		public clsResultAnalysisViewHistogram(double[] MainArray, int DesiredCurveNumIncrement, double AdjustmentFactor, bool ForcePowerOf10) : base(MainArray, DesiredCurveNumIncrement, AdjustmentFactor, ForcePowerOf10)
		{
			
			BinData(MainArray, DesiredCurveNumIncrement, 0, ForcePowerOf10, AdjustmentFactor);
		}
		
		/// <summary>
		/// Uses fixed-width bins: NumIncrements + 1 edges at multiples of IncrementValue.
		/// </summary>
		public clsResultAnalysisViewHistogram(double[] MainArray, int NumIncrements, double IncrementValue) : base(MainArray, NumIncrements, IncrementValue)
		{
			BinData(MainArray, NumIncrements, IncrementValue, 1);
		}
		
		/// <summary>
		/// Brackets Value between two x values and passes both points to SimpleInterpolate. With x
		/// values 0, 10 and 20 and Value 15, it uses bins 1 and 2. With Value 10, both indices are
		/// 1.
		/// </summary>
		public override double GetCurvePercent(double Value)
		{
			double ReturnVal;
			int LowerIndex;
			int UpperIndex;
			LowerIndex = FindClosestXValue(Value, true);
			UpperIndex = FindClosestXValue(Value, false);
			
			ReturnVal = DalvoVel.SSGraphing.SimpleInterpolate(GetXValues(LowerIndex), GetData(LowerIndex), GetXValues(UpperIndex), GetData(UpperIndex), Value);
			return ReturnVal;
		}
		
		/// <summary>
		/// Inverse of GetCurvePercent: brackets an amount between bin amounts and interpolates the
		/// x value, so it expects amounts that do not decrease, as a cumulative histogram has.
		/// </summary>
		public override double GetCurveAmountValue(double Percent)
		{
			double ReturnVal;
			int LowerIndex;
			int UpperIndex;
			LowerIndex = FindClosestYValue(Percent, true);
			UpperIndex = FindClosestYValue(Percent, false);
			
			ReturnVal = DalvoVel.SSGraphing.SimpleInterpolate(GetData(LowerIndex), GetXValues(LowerIndex), GetData(UpperIndex), GetXValues(UpperIndex), Percent);
			return ReturnVal;
		}
		
		/// <summary>
		/// Looking backwards returns the last bin whose x is at or below Value, or 0 if there is
		/// none. Looking forwards returns the first bin whose x is at or above Value, or the last
		/// bin if there is none.
		/// </summary>
		private int FindClosestXValue(double Value, bool FindPointBefore)
		{
			int i;
			if (FindPointBefore) {
				for (i = NumCurveIncrements - 1; i >= 0; i--) {
					if (GetXValues(i) <= Value) {
						return i;
					}
				}
				return 0;
			} else {
				for (i = 0; i < NumCurveIncrements; i++) {
					if (GetXValues(i) >= Value) {
						return i;
					}
				}
				return NumCurveIncrements - 1;
			}
		}
		
		/// <summary>
		/// Scans upwards and stops at the first amount at or above Value. LowerIndex is the last
		/// amount at or below Value seen before that. With amounts 0.2, 0.5 and 0.9, Value 0.6
		/// gives lower 1 and upper 2. Value 0.1 gives 0 for both, and Value 1.0 gives 2 for both.
		/// </summary>
		private int FindClosestYValue(double Value, bool FindPointBefore)
		{
			int i;
			int UpperIndex = int.MaxValue;
			int LowerIndex = 0;
			
			for (i = 0; i < NumCurveIncrements; i++) {
				if (GetData(i) <= Value) {
					LowerIndex = i;
				}
				if (GetData(i) >= Value) {
					UpperIndex = i;
					break;
				}
			}
			
			// No amount reaches Value, so both indices clamp to the last bin.
			if (UpperIndex == int.MaxValue) {
				UpperIndex = NumCurveIncrements - 1;
				LowerIndex = NumCurveIncrements - 1;
			}
			if (UpperIndex == 0) {
				LowerIndex = 0;
			}
			
			if (FindPointBefore) {
				return LowerIndex;
			} else {
				return UpperIndex;
			}
		}
		
		
		/// <summary>
		/// Finds the longest flat stretch. For a cumulative histogram, this is the longest run of
		/// equal consecutive amounts. Otherwise it is the longest run of zero bins. Only a strictly
		/// longer run replaces the one found so far, so the first of two equal runs wins. If no run
		/// is longer than one bin, both indices stay 0.
		/// </summary>
		public void GetLongestHorizontalLine(out int StartIndex, out int EndIndex)
		{
			int i;
			int LongestNumSameAmount = 1;
			if (IsCumulative) {
				double PreviousAmount = GetData(0);
				StartIndex = 0;
				EndIndex = 0;
				int NumSameAmount = 1;
				int NumSameLocationHolder = 0;
				double CurAmount;
				for (i = 1; i < NumCurveIncrements; i++) {
					CurAmount = GetData(i);
					if (CurAmount == PreviousAmount) {
						NumSameAmount += 1;
					} else {
						if (NumSameAmount > LongestNumSameAmount) {
							LongestNumSameAmount = NumSameAmount;
							StartIndex = NumSameLocationHolder;
							EndIndex = i - 1;
						}
						NumSameLocationHolder = i;
						NumSameAmount = 1;
					}
					
					PreviousAmount = GetData(i);
				}
				if (NumSameAmount > LongestNumSameAmount) {
					LongestNumSameAmount = NumSameAmount;
					StartIndex = NumSameLocationHolder;
					EndIndex = NumCurveIncrements - 1;
				}
			} else {
				StartIndex = 0;
				EndIndex = 0;
				// The counter starts at 1 for bin 0 whatever its amount. At each nonzero bin it
				// restarts at 0 from that bin, so a run's start is bin 0 or the last nonzero bin.
				// Amounts 5, 0, 0, 3 give StartIndex 0 and EndIndex 2.
				int NumSameAmount = 1;
				int NumSameLocationHolder = 0;
				double CurAmount;
				for (i = 1; i < NumCurveIncrements; i++) {
					CurAmount = GetData(i);
					if (CurAmount == 0) {
						NumSameAmount += 1;
					} else {
						if (NumSameAmount > LongestNumSameAmount) {
							LongestNumSameAmount = NumSameAmount;
							StartIndex = NumSameLocationHolder;
							EndIndex = i - 1;
						}
						NumSameLocationHolder = i;
						NumSameAmount = 0;
					}
				}
				if (NumSameAmount > LongestNumSameAmount) {
					LongestNumSameAmount = NumSameAmount;
					StartIndex = NumSameLocationHolder;
					EndIndex = NumCurveIncrements - 1;
				}
			}
		}
		
		
		
		/// <summary>
		/// Returns a copy holding running totals and leaves this histogram unchanged. For fraction
		/// data, the total is capped at 1. Amounts 0.5, 0.3 and 0.4 become 0.5, 0.8 and 1.
		/// </summary>
		public clsResultAnalysisViewHistogram ReturnCumulative()
		{
			double SumPercent = 0;
			double MaxPercent = 0;
			int i;
			clsResultAnalysisViewHistogram ReturnVal = (clsResultAnalysisViewHistogram)this.Clone();
			if (ReturnVal.IsPercentData) {
				MaxPercent = 1;
			} else {
				MaxPercent = double.MaxValue;
			}
			
			for (i = 0; i < NumCurveIncrements; i++) {
				SumPercent += ReturnVal.GetData(i);
				if (SumPercent > MaxPercent) {
					SumPercent = MaxPercent;
				}
				ReturnVal.SetData(i, SumPercent);
			}
			
			ReturnVal.IsCumulative = true;
			return ReturnVal;
		}
		
		/// <summary>
		/// Copies the Values array so the clone's bins can be changed without touching the source.
		/// Other array fields stay shared through the base clone.
		/// </summary>
		public override object Clone()
		{
			clsResultAnalysisViewHistogram ReturnValue;
			ReturnValue = (clsResultAnalysisViewHistogram)base.Clone();
			if (Values != null) {
				ReturnValue.Values = (double[,])Values.Clone();
			}
			return ReturnValue;
		}
		
		public clsResultAnalysisViewHistogram ReturnPercentages()
		{
			return ReturnPercentages(this);
		}
		/// <summary>
		/// Divides each amount by the total of all amounts, so counts 1 and 3 become 0.25 and 0.75.
		/// If every amount is 0, each result is 0/0, which is NaN. The order must be percentages
		/// first and then cumulative, because a cumulative source throws.
		/// </summary>
		private static clsResultAnalysisViewHistogram ReturnPercentages(clsResultAnalysisViewHistogram SourceHistogram)
		{
			int i = 0;
			double SumOfAmounts = 0;
			
			if (SourceHistogram._isCumulative) {
				throw new System.ArgumentException("Can not get percentages on histograms that are already cumulative, reverse the order");
			}
			
			clsResultAnalysisViewHistogram ReturnObject = (clsResultAnalysisViewHistogram)SourceHistogram.Clone();
			SumOfAmounts = 0;
			for (i = 0; i < SourceHistogram.NumCurveIncrements; i++) {
				SumOfAmounts += SourceHistogram.GetData(i);
			}
			for (i = 0; i < SourceHistogram.NumCurveIncrements; i++) {
				ReturnObject.SetData(i, SourceHistogram.GetData(i) / SumOfAmounts);
				ReturnObject.SetXValues(i, SourceHistogram.GetXValues(i));
			}
			ReturnObject.IsPercentData = true;
			
			return ReturnObject;
		}
		
		/// <summary>
		/// Needs at least two edges, spaced evenly from zero, because Bins[1] is used as the bin
		/// width. Counts are added to whatever Values already holds.
		/// </summary>
		public void BinData2(double[] SourceArray, double[] Bins)
		{
			int i = 0;
			int IndexToAddTo = 0;
			
			NumCurveIncrements = Bins.GetUpperBound(0) + 1;
			
			for (i = 0; i < NumCurveIncrements; i++) {
				SetXValues(i, Bins[i]);
			}
			
			for (i = 0; i <= SourceArray.GetUpperBound(0); i++) {
				// Rounding up sends each value to the bin whose x is its upper edge, and values
				// beyond the last edge go into the last bin. With edges 0, 10, 20 and 30: 0 goes
				// to bin 0, 10 to bin 1, 15 to bin 2 and 45 to bin 3.
				IndexToAddTo = (int)Math.Ceiling(SourceArray[i] / Bins[1]);
				if (IndexToAddTo > NumCurveIncrements - 1) {
					IndexToAddTo = NumCurveIncrements - 1;
				}
				SetData(IndexToAddTo, GetData(IndexToAddTo) + 1);
			}
			
		}
		/// <summary>
		/// Sets CurveIncrement to BinValue and builds NumBins + 1 edges at 0, BinValue, 2·BinValue
		/// and so on before counting.
		/// </summary>
		public void BinData(double[] MainArray, int NumBins, double BinValue, double Adjustment)
		{
			int j = 0;
			double[] BinArray = null;
			
			this.CurveIncrement = BinValue;
			
			BinArray = new double[NumBins + 1];
			for (j = 0; j <= NumBins; j++) {
				BinArray[j] = j * BinValue;
			}
			BinData2(MainArray, BinArray);
		}
		
		
		/// <summary>
		/// Picks the bin width from a rounded range between zero and the largest value, then builds
		/// the edges and counts with BinData2.
		/// </summary>
		public void BinData(double[] MainArray, int MaxBins, double ForceMaxValue, bool LimitNumBins, double Adjustment)
		{
			int i = 0;
			double MinValue = 0;
			double NumIncrements = 0;
			double MinCurveValue;
			double MaxCurveValue;
			
			double[] BinArray = null;
			
			// Despite its name, MinValue holds the top of the range: the forced value when it is
			// nonzero, or else the array's largest value. Max throws on an empty array.
			if (ForceMaxValue != 0) {
				MinValue = ForceMaxValue;
			} else {
				MinValue = MainArray.Max();
			}
			
			if (LimitNumBins) {
				// FindRoundedValues writes the increment straight into _curveIncrement. Here each
				// rounded step is split into 40 bins: a rounded range of 0 to 100 with step 20
				// gives 200 increments of 0.5, or 201 edges.
				DalvoVel.SSGraphing.FindRoundedValues(0, MinValue, 5, out MinCurveValue, out MaxCurveValue, out _curveIncrement, false);
				NumIncrements = (MaxCurveValue - MinCurveValue) / _curveIncrement * 40;
				this.CurveIncrement = _curveIncrement / 40;
			} else {
				DalvoVel.SSGraphing.FindRoundedValues(0, MinValue, MaxBins, out MinCurveValue, out MaxCurveValue, out _curveIncrement, true);
				NumIncrements = (MaxCurveValue - MinCurveValue) / _curveIncrement;
			}
			
			// A zero step or an empty range would give no usable bins, so the code falls back to
			// MaxBins bins of width 1.
			if (_curveIncrement == 0 || MaxCurveValue == MinCurveValue) {
				this._curveIncrement = 1;
				NumIncrements = MaxBins;
			}
			
			BinArray = new double[(int)NumIncrements + 1];
			for (i = 0; i <= NumIncrements; i++) {
				BinArray[i] = i * this._curveIncrement;
			}
			BinData2(MainArray, BinArray);
			
		}
		
	}
	
	/// <summary>
	/// Holds the damage states that actually occurred for one performance group in a simulation,
	/// with the group's random draw and EDP. Its totals are sums over those states.
	/// </summary>
	[Serializable]
	public abstract class clsResultDSGroup
	{
		
		
		protected double _dSRand;
		public double DSRand {
			get { return _dSRand; }
		}
		
		
		protected SSRandom RandomObject;
		
		protected double _EDP;
		/// <summary>
		/// Pushes a new EDP to every actual damage state. The push happens only when the value
		/// differs from the stored one.
		/// </summary>
		public double EDP {
			set {
				if (value != _EDP) {
					foreach (clsResultDS DS in _actualDamageStates) {
						DS.EDP = value;
					}
					_EDP = value;
				}
			}
			get { return _EDP; }
		}
		
		protected List<clsResultDS> _actualDamageStates = new List<clsResultDS>();
		
		public List<clsResultDS> ActualResultDamageState {
			get { return _actualDamageStates; }
			set { _actualDamageStates = value; }
		}
		
		protected double _numUnitsDamagedAcrossBuilding;
		public double NumUnitsDamagedAcrossBuilding {
			get { return _numUnitsDamagedAcrossBuilding; }
			set {
				if (value != _numUnitsDamagedAcrossBuilding) {
					foreach (clsResultDS DS in _actualDamageStates) {
						DS.NumUnitsDamagedAcrossBuilding = value;
					}
					_numUnitsDamagedAcrossBuilding = value;
				}
			}
		}
		
		
		
		/// <summary>
		/// The virtual InputXML call runs an override from a derived class before that class's own
		/// constructor body.
		/// </summary>
		public clsResultDSGroup(XElement DSGroupNode, clsFragDamageStates OriginalDSGroup)
		{
			
			InputXML(DSGroupNode, OriginalDSGroup);
			
		}
		
		/// <summary>
		/// Sets _EDP directly, without the setter, and draws DSRand before any derived constructor
		/// body runs.
		/// </summary>
		public clsResultDSGroup(clsPerformanceGroup PGGroupInfo, clsFragDamageStates DamageStates, double NewEDP, SSRandom NewRandomObject)
		{
			_EDP = NewEDP;
			
			_dSRand = NewRandomObject.NextDouble();
		}
		
		public abstract void CalculateDamageState(List<clsResultDS> AllResultDamageStates);
		
		public abstract void CalculateFinalValues();
		
		/// <summary>
		/// This total and the ones below add the values of the actual damage states only, so a
		/// group with no states gives 0 or an empty list.
		/// </summary>
		public double FinalCostPerUnit {
			get {
				double ReturnValue = 0;
				
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnValue += DamageState.FinalCostPerUnit;
				}
				return ReturnValue;
			}
		}
		public double FinalTimePerUnit {
			get {
				double ReturnValue = 0;
				
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnValue += DamageState.FinalTimePerUnit;
				}
				return ReturnValue;
			}
		}
		public double FinalEEnergyPerUnit {
			get {
				double ReturnValue = 0;
				
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnValue += DamageState.FinalEEnergyPerUnit;
				}
				return ReturnValue;
			}
		}
		public double FinalECarbonPerUnit {
			get {
				double ReturnValue = 0;
				
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnValue += DamageState.FinalECarbonPerUnit;
				}
				return ReturnValue;
			}
		}
		
		public double UnitDeathArea {
			get {
				double ReturnValue = 0;
				
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnValue += DamageState.UnitDeathArea;
				}
				return ReturnValue;
			}
		}
		public double UnitInjuryArea {
			get {
				double ReturnValue = 0;
				
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnValue += DamageState.UnitInjuryArea;
				}
				return ReturnValue;
			}
		}
		public bool LongLeadFlag {
			get {
				foreach (clsResultDS DamageState in _actualDamageStates) {
					if (DamageState.LongLeadFlag) {
						return true;
					}
				}
				return false;
			}
		}
		public abstract double PercentDamaged { get; }
		
		public List<string> GetRedTagList {
			get {
				List<string> ReturnVal = new List<string>();
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnVal.AddRange(DamageState.GetRedTagList);
				}
				return ReturnVal;
			}
		}
		
		public List<string> GetSubDamageStateList {
			get {
				List<string> ReturnVal = new List<string>();
				foreach (clsResultDS DamageState in _actualDamageStates) {
					ReturnVal.AddRange(DamageState.GetSubDamageStateList);
				}
				return ReturnVal;
			}
		}
		
		/// <summary>
		/// Rebuilds the state list from the "DamageState" children. The result class is chosen by
		/// the fragility group's type, and any other type throws.
		/// </summary>
		public virtual void InputXML(XElement DSGroup, clsFragDamageStates OriginalDSGroup)
		{
			_dSRand = (double)DalvoVel.SSXML.ReadXML(DSGroup, "DSRand", (double)0, typeof(double));
			_actualDamageStates = new List<clsResultDS>();
			
			foreach (XElement TempDamageState in DSGroup.Elements("DamageState")) {
				clsResultDS NewDamageState;
				if (OriginalDSGroup.DSGroupType == clsFragilityCurve.FragTypes.Simultaneous) {
					NewDamageState = new clsResultDSSimultCor(TempDamageState, OriginalDSGroup);
				} else if (OriginalDSGroup.DSGroupType == clsFragilityCurve.FragTypes.Sequential) {
					NewDamageState = new clsResultDSSeqCor(TempDamageState, OriginalDSGroup);
				} else if (OriginalDSGroup.DSGroupType == clsFragilityCurve.FragTypes.MutuallyExclusive) {
					NewDamageState = new clsResultDSMutExCor(TempDamageState, OriginalDSGroup);
				} else {
					throw new ArgumentException("XML file not correct, DSType not found");
				}
				_actualDamageStates.Add(NewDamageState);
				
			}
			// Read after the states are built, so the setter can pass the EDP on to them. If the
			// value equals the current _EDP, nothing is passed.
			EDP = (double)DalvoVel.SSXML.ReadXML(DSGroup, "EDP", (double)0, typeof(double));
		}
		
		/// <summary>
		/// Writes one element per actual damage state, followed by DSRand and EDP. InputXML reads
		/// these same names back.
		/// </summary>
		public virtual XElement OutputXML()
		{
			XElement RetNode = new XElement("DSGroup", (from TempObject in _actualDamageStates
			                                            select TempObject.OutputXML()
			                                           ), new XElement("DSRand", _dSRand), new XElement("EDP", _EDP));
			return RetNode;
		}
	}
	/// <summary>
	/// Group in which each damage state occurs on its own draw, so several can occur together.
	/// </summary>
	[Serializable]
	public class clsResultDSGroupSimultCor : clsResultDSGroup
	{
		
		public List<double> AllSDSRands;
		
		public clsResultDSGroupSimultCor(XElement DSGroupNode, clsFragDamageStates OriginalDSGroup) : base(DSGroupNode, OriginalDSGroup)
		{
		}
		
		/// <summary>
		/// Builds a result state for each fragility state, numbered from 1, and keeps those whose
		/// draw falls within their probability. The whole pass repeats until at least one is kept,
		/// so a group built this way is never undamaged.
		/// </summary>
		public clsResultDSGroupSimultCor(clsPerformanceGroup PGGroupInfo, clsFragDamageStates DamageStates, double NewEDP, SSRandom NewRandomObject) : base(PGGroupInfo, DamageStates, NewEDP, NewRandomObject)
		{
			int DSNum = 0;
			RandomObject = NewRandomObject;
			clsResultDS NewDamageState = null;
			
			List<clsResultDS> AllPossibleDS = new List<clsResultDS>();
			do {
				DSNum = 1;
				AllPossibleDS = new List<clsResultDS>();
				foreach (clsFragSimultDamageState DamageState in DamageStates.States) {
					NewDamageState = new clsResultDSSimultCor(PGGroupInfo, DamageState, NewEDP, NewRandomObject);
					NewDamageState._dSNum = DSNum;
					AllPossibleDS.Add(NewDamageState);
					DSNum += 1;
				}
				CalculateDamageState(AllPossibleDS);
			} while (_actualDamageStates.Count <= 0);
			
			// Earlier passes kept nothing, so both the actual list and these draws come from the
			// final pass. The draws cover every possible state, not only the ones that occurred.
			AllSDSRands = new List<double>();
			foreach (clsResultDSSimultCor TempDS in AllPossibleDS) {
				AllSDSRands.Add(TempDS.SDSRand);
			}
		}
		
		
		
		/// <summary>
		/// A state occurs when its SDSRand is at or below its Percent. States are appended, so
		/// repeated calls add more entries.
		/// </summary>
		public override void CalculateDamageState(List<clsResultDS> AllResultDamageStates)
		{
			foreach (clsResultDSSimultCor TempDamageState in AllResultDamageStates) {
				if (TempDamageState.SDSRand <= TempDamageState.Percent) {
					_actualDamageStates.Add(TempDamageState);
				}
			}
		}
		
		
		public override void CalculateFinalValues()
		{
			foreach (clsResultDSSimultCor TempDamageState in _actualDamageStates) {
				TempDamageState.CalculateFinalValues();
			}
		}
		
		public override double PercentDamaged {
			get {
				if (_actualDamageStates.Count > 0) {
					return 1;
				} else {
					return 0;
				}
			}
		}
		
		/// <summary>
		/// Stores the draws as one comma-separated string in invariant culture, so a decimal comma
		/// never collides with the separator. Nothing is written when the list is empty.
		/// </summary>
		public override XElement OutputXML()
		{
			XElement RetNode = base.OutputXML();
			
			if (AllSDSRands.Count > 0) {
				string AllSDSRandsString = "";
				AllSDSRandsString = AllSDSRands[0].ToString(CultureInfo.InvariantCulture);
				for (int i = 1; i < AllSDSRands.Count; i++) {
					AllSDSRandsString += ("," + AllSDSRands[i].ToString(CultureInfo.InvariantCulture));
				}
				RetNode.Add(new XElement("AllSDSRands", AllSDSRandsString));
			}
			return RetNode;
		}
		
		/// <summary>
		/// Reverses OutputXML. Empty pieces are dropped, and a missing element leaves AllSDSRands
		/// empty but not null.
		/// </summary>
		public override void InputXML(XElement DSGroup, clsFragDamageStates OriginalDSGroup)
		{
			base.InputXML(DSGroup, OriginalDSGroup);
			AllSDSRands = new List<double>();
			if (DSGroup.Element("AllSDSRands") != null) {
				string[] AllSDSRandsString = DSGroup.Element("AllSDSRands").Value.Split(new string[] {"," }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string SDSRand in AllSDSRandsString) {
					AllSDSRands.Add(System.Double.Parse(SDSRand, CultureInfo.InvariantCulture));
				}
			}
		}
	}
}
