using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PactNet.Fragilities;
using DalvoVel;
using System.Linq;

namespace PactNet.Results {

	/// <summary>Represents a single fragility curve at runtime in which the real fragility has been calculated based on the 'restored' value, then the random number is used to determine the actual damage state. The damage states are then ordered in ways that are useful, such as categorized by what type of failure caused the problem for the fragility curve.</summary>
	[Serializable()]
	public class clsResultRealFrag {

		private Double _fragDamageTotals = 0;
		private Double _totals = 0;
		private string _fragilityID;

		/// <value>The list of actual damage states that have data from the point cloud (not found using the random number as a pointer).</value>
		public List<clsResultRealDS> AllDamageStates = new List<clsResultRealDS>();

		/// <value>The random number object at runtime.</value>
		public SSRandom RandomObject;

		/// <value>The total number that has already been put into a fragility curve.</value>
		public double FragDamageTotals {
			get { return _fragDamageTotals; }
			set { _fragDamageTotals = value; }
		}

		/// <value>The current total number that has been put into this real fragility.</value>
		public double Totals {
			get { return _totals; }
			set { _totals = value; }
		}

		/// <value>The ID of the fragility curve.</value>
		public string FragilityID {
			get { return _fragilityID; }
			set {
				if (_fragilityID != value) {
					_fragilityID = value;
				}
			}
		}

		/// <summary>Creates the real fragility object based on a XML fragility
		/// curve node.</summary>
		/// <param name="RealFragilityNode">The XML Node</param>
		public clsResultRealFrag(XElement RealFragilityNode) {
			InputXML(RealFragilityNode);
		}

		/// <summary>Creates the original version of the real fragility object based on the corresponding clsFragilityCurve object.</summary>
		/// <param name="OriginalCurve">The corresponding clsFragilityCurve object</param>
		/// <param name="NewRandomObject">The random object with which to make random numbers</param>
		public clsResultRealFrag(clsFragilityCurve OriginalCurve, SSRandom NewRandomObject) {
			this._fragilityID = OriginalCurve.ID;
			this.RandomObject = NewRandomObject;
			this.AllDamageStates = GetAllStates(OriginalCurve);
		}

		/// <summary>Add some value to a current damage state</summary>
		/// <param name="FragID">The ID of the fragility</param>
		/// <param name="DSPath">The full descriptor path of the damage state.</param>
		/// <param name="NumToIncrement">The value to increment</param>
		public void IncrementDamageState(string FragID, string DSPath, double NumToIncrement) {
			var FullPathName = FragID + "|" + DSPath;

			// Checks all damage states for a matching descriptor value. If found, it is incremented.
			foreach (clsResultRealDS ThisDS in AllDamageStates) {
				if (ThisDS.PathName == FullPathName) {
					ThisDS.QuantityInThisDamageState += NumToIncrement;
					return;
				}
			}

			//If this code is running, it means a damage state was not found that matched all descriptors. This would suggest a problem somewhere has happened.
			Console.WriteLine("Missed");

		}

		/// <value>This value indicate whether or not a sufficient amount of damage was done to any particular damage state.</value>
		public bool IsRedTagged {
			get {


				Double DamageTotal;
				Int32 MyTopLevelDS;

				foreach (clsResultRealDS ThisDS in AllDamageStates) {
					DamageTotal = ThisDS.QuantityInThisDamageState;
					MyTopLevelDS = ThisDS.GetTopLevelDS;

					foreach (clsResultRealDS OtherDS in AllDamageStates) {
						if (OtherDS.GetTopLevelDS > MyTopLevelDS) {
							DamageTotal += OtherDS.QuantityInThisDamageState;
						}
					}

					if (DamageTotal / _totals > ThisDS.RedTaggablePercentNeeded && ThisDS.RedTaggablePercentNeeded > 0) {
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>Gets all the damage state nodes of the original fragility curve.</summary>
		/// <param name="OriginalCurve">The clsFragilityCurve object with which to make real fragility, containing all the damage states.</param>
		/// <returns>A list of real damage state objects.</returns>
		private List<clsResultRealDS> GetAllStates(clsFragilityCurve OriginalCurve) {
			List<clsResultRealDS> ReturnValue;
			List<clsResultRealDS> FullReturnValue = new List<clsResultRealDS>();
			Int32 DSCount = 1;

			foreach (clsFragDamageState ThisDS in OriginalCurve.DamageStates.States) {
				ReturnValue = GetSubStates(ThisDS);
				foreach (clsResultRealDS ThisRealDS in ReturnValue) {
					ThisRealDS.PathName = OriginalCurve.ID + "|" + DSCount.ToString() + "/" + ThisRealDS.PathName;
				}
				FullReturnValue.AddRange(ReturnValue);
				DSCount++;
			}

			return FullReturnValue;
		}

		/// <summary>Get all sub states of a parent state, and records their location in a real damage state object's path name.</summary>
		/// <param name="ParentState">The clsFragDamageState object to find real states for.</param>
		/// <returns>A list of real damage states.</returns>
		private List<clsResultRealDS> GetSubStates(clsFragDamageState ParentState) {
			Int32 DSCount;
			List<clsResultRealDS> SubStates;
			clsResultRealDS ThisConsDS;
			List<clsResultRealDS> ReturnValue = new List<clsResultRealDS>();

			if (!(ParentState.SubStates == null)) {
				if (ParentState.SubStates.Count() > 0) {

					DSCount = 1;
					foreach (clsFragDamageState ThisSubState in ParentState.SubStates.States) {
						SubStates = GetSubStates(ThisSubState);
						foreach (clsResultRealDS ThisRealDS in SubStates) {
							ThisRealDS.PathName = DSCount.ToString() + "/" + ThisRealDS.PathName;
						}
						ReturnValue.AddRange(SubStates);
						DSCount += 1;
					}
				}
			}

			if (ParentState.ConsequenceGroup != null) {
				if (!(ParentState.ConsequenceGroup.IsBlank)) {
					ThisConsDS = new clsResultRealDS(ParentState.ConsequenceGroup, this.RandomObject);
					ReturnValue.Add(ThisConsDS);
				}
			}

			return ReturnValue;
		}

		/// <summary>Populates the current values of the object based on an XML node of a real fragility object.</summary>
		/// <param name="RealFragility">The XML Node contining the real fragility.</param>
		/// <remarks>This is useful in the event that a monte carlo analysis was interrupted.</remarks>
		public void InputXML(XElement RealFragility) {
			_fragDamageTotals = ((double)(SSXML.ReadXML(RealFragility, "FragDamageTotals", 0.0, typeof(double))));
			_totals = ((double)(SSXML.ReadXML(RealFragility, "Totals", 0.0, typeof(double))));
			_fragilityID = ((string)(SSXML.ReadXML(RealFragility, "FragilityID", null, typeof(string))));

			AllDamageStates = new List<clsResultRealDS>();
			clsResultRealDS ThisRealDS;
			foreach (XElement ThisDSNode in RealFragility.Elements("RealDamageState")) {
				ThisRealDS = new clsResultRealDS(ThisDSNode);
				AllDamageStates.Add(ThisRealDS);
			}
		}

		/// <summary>Outputs the values of this object to an XML node.</summary>
		/// <returns>The XML node.</returns>
		public XElement OutputXML() {
			XElement NewNode = new XElement("RealFragility",
				new XElement("FragilityID", this._fragilityID),
				new XElement("FragDamageTotals", this._fragDamageTotals),
				new XElement("Totals", this._totals),
				AllDamageStates.Select(TempObject => TempObject.OutputXML())
			);
			return NewNode;
		}
	}
}
