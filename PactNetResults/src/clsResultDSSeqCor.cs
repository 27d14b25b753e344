using System;
using System.Xml.Linq;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Shared;
using DalvoVel;

namespace PactNet.Results
{
	/// <summary>Damage state result object with Corrolatation Sequence Option 1 settings</summary>
	[Serializable()]
	public class clsResultDSSeqCor : clsResultDS
	{
		

		double _median;
		double _beta;

		/// <summary>The EDP transformed dispersion for Option 1 damage states.</summary>
		public double Beta
		{
			get { return _beta; }
			set
			{
				if (_beta != value) {
					_beta = value;
				}
			}
		}

		/// <summary>The EDP Value converted to a % value using Median, Beta, and EDP</summary>
		public double EDPPercent {
			get {
				return CalculateEDPValue(EDP, Median, Beta);
			}
		}

		/// <summary>The EDP transformed median for Option 1 damage states.</summary>
		public double Median
		{
			get { return _median; }
			set
			{
				if (_median != value) {
					_median = value;
				}
			}
		}

		/// <summary>New damage state object from XML</summary>
		/// <param name="DSNode">XML which defines the result object</param>
		/// <param name="OriginalDSGroup">Original damage states for this result</param>
		public clsResultDSSeqCor(XElement DSNode, clsFragDamageStates OriginalDSGroup): base(DSNode, OriginalDSGroup)
		{
			InputXML(DSNode, OriginalDSGroup);
		}


		/// <summary>New damage state object from a fragility object</summary>
		/// <param name="PGGroupInfo">Performance group which defines this damage state</param>
		/// <param name="DamageState">Fragility object that defines this damage state</param>
		/// <param name="NewEDP">EDP Value associated with damage state</param>
		/// <param name="NewRandomObject">Random object with seed value</param>
		public clsResultDSSeqCor(clsPerformanceGroup PGGroupInfo, clsFragSeqDamageState DamageState, double NewEDP, SSRandom NewRandomObject): base(PGGroupInfo, DamageState, NewEDP, NewRandomObject)
		{
			Median = DamageState.Median;
			Beta = DamageState.Beta;
		}

		/// <summary>Cost for the damage state per unit, including possible child damage state (if available)</summary>
		public override double FinalCostPerUnit { 
			get
			{
				if (_subStates != null)
				{
					return _subStates.FinalCostPerUnit;
				}
				else if (this._consequence != null)
				{
					return _consequence.FinalCostPerUnit;
				}
				else
				{
					return 0.0;
				}
			}
		}

		/// <summary>Time for the damage state per unit, including possible child damage state (if available)</summary>
		public override double FinalTimePerUnit { 
			get
			{
				if (_subStates != null)
				{
					return _subStates.FinalTimePerUnit;
				}
				else if (this._consequence != null)
				{
					return _consequence.FinalTimePerUnit;
				}
				else
				{
					return 0.0;
				}
			}
		}

		/// <summary>The total embodied energy for the damage state per unit.</summary>
		public override double FinalEEnergyPerUnit {
			get {
				if (_subStates != null)
				{
					return _subStates.FinalEEnergyPerUnit;
				} else if (this._consequence != null) {
					return _consequence.FinalEEnergyPerUnit;
				} else {
					return 0.0;
				}
			}
		}

		/// <summary>The total embodied carbon for the damage state per unit.</summary>

		public override double FinalECarbonPerUnit {
			get {
				if (_subStates != null)    {
					return _subStates.FinalECarbonPerUnit;
				} else if (this._consequence != null) {
					return _consequence.FinalECarbonPerUnit;
				} else {
					return 0.0;
				}
			}
		}


		/// <summary>An XML snippet that defines this damage state result</summary>
		public override XElement OutputXML()
		{
			XElement TheResult = default(XElement);
			TheResult = base.OutputXML();
           
			return TheResult;

		}

		/// <summary>EDP Value converted from percentage to EDP</summary>
		/// <param name="EDP">EDP Value</param>
		/// <param name="Median">Option 1 transformed Median</param>
		/// <param name="Beta">Option 1 transformed Dispersion</param>
		public static double CalculateEDPValue(double EDP, double Median, double Beta) {
			double result = Globals.SingleLogNormCalculation(EDP, Median, Beta);
			return result;
		}
	}
}
