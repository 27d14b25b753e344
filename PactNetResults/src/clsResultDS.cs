using System;
using DalvoVel;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;

namespace PactNet.Results {
	/// <summary>This object represents all the things that can happen in a particular damage state: a consequence and/or strep down. It is used for repair consequences and casualties.
    /// This object belongs to a clsResultConsequence object. It in turn either has its own consequence and/or one sub-state. The sub-state can either be mutually exclusive, sequential, or 
    /// simultaneous.
	/// </summary>
    [Serializable()]
	public abstract class clsResultDS {

		protected double _EDP;
		protected double _numUnitsDamagedAcrossBuilding = 0;

		//The DSNum is the order in which the damage state is defined. If it's the first one, the DSNum is 1, etc.
		internal int _dSNum;

		// The random number associated with having at LEAST this damage state. Geometrically speaking, it is the height of a probability plot (EDP distribution) at the current EDP level.
		protected double _SDSRand;

		//A clsResultConsequence object is initially created with this object. See initial comments of clsResultConsequence for details.
        protected clsResultConsequence _consequence;

		//The object for which damage states will be found based on the specific group type.
        protected clsResultDSGroup _subStates;

		// The randome number object. Makes random numbers for this analysis (random seed) or the original random numbers.
		protected SSRandom RandomObject;
		
		/// <value>Returns the final cost of any repair cost or casualties associated with this damage state as well as that beneath it.
		/// Because MonteCarlo calculates things all together compared to the Risk Assess engine, this run-time property may not be
		/// ordinarily used except to query results.
		/// </value>
		public abstract double FinalCostPerUnit {get;}
		/// <value>Returns the final time associated with this damage state as well as that beneath it.
		/// Because MonteCarlo calculates things all together compared to the Risk Assess engine, this run-time property may not be
		/// ordinarily used except to query results.
		/// </value>
		public abstract double FinalTimePerUnit { get; }
		/// <value>Returns the final embodied energy associated with this damage state as well as that beneath it.
		/// Because MonteCarlo calculates things all together compared to the Risk Assess engine, this run-time property may not be
		/// ordinarily used except to query results.
		/// </value>
		public abstract double FinalEEnergyPerUnit { get; }
		/// <value>Returns the final Eemcarbon associated with this damage state as well as that beneath it.
		/// Because MonteCarlo calculates things all together compared to the Risk Assess engine, this run-time property may not be
		/// ordinarily used except to query results.
		/// </value>
		public abstract double FinalECarbonPerUnit { get; }

        /// <summary>An optional description of what this damage state does.</summary>
		public string DSDescription;

		/// <summary>Instantiates the damage state based on the XML node item.</summary>
		/// <param name="DSNode">The XML node of a damage state object</param>
		/// <param name="OriginalDSGroup">The clsFragDamageStates object from which this object was made. It is sometimes important to refer back to the original at run time (for example, CVPanel).</param>
		public clsResultDS(XElement DSNode, clsFragDamageStates OriginalDSGroup) {
			InputXML(DSNode, OriginalDSGroup);
		}

		/// <summary>Instantiates the damage state based on the original clsFragDamageState object.</summary>
		/// <param name="PGGroupInfo">Information about the performance group can be useful as a means to refer back to if more information is needed at run time.</param>
		/// <param name="DamageState">The original clsFragDamageState object.</param>
		/// <param name="NewEDP">The initial EDP value. Damage states must undergo more calculations if the EDP changes.</param>
		/// <param name="NewRandomObject">The random object to generate random values.</param>
		public clsResultDS(clsPerformanceGroup PGGroupInfo, clsFragDamageState DamageState, double NewEDP, SSRandom NewRandomObject) {
            _EDP = NewEDP;
			this.RandomObject = NewRandomObject;
			this.SDSRand = RandomObject.NextDouble();

			if (!(DamageState.SubStates == null)) {
				//Sub-states may be of multiple types, like sequential, mutually exclusive, or simultaneous. It's the job of the dsgroup to pick the right one.
				if (DamageState.SubStates.DSGroupType == clsFragilityCurve.FragTypes.Sequential) {
					this._subStates = new clsResultDSGroupSeqCor(PGGroupInfo, DamageState.SubStates, NewEDP, NewRandomObject);
				} else if (DamageState.SubStates.DSGroupType == clsFragilityCurve.FragTypes.Simultaneous) {
					this._subStates = new clsResultDSGroupSimultCor(PGGroupInfo, DamageState.SubStates, NewEDP, NewRandomObject);
				} else if (DamageState.SubStates.DSGroupType == clsFragilityCurve.FragTypes.MutuallyExclusive) {
					this._subStates = new clsResultDSGroupMutExCor(PGGroupInfo, DamageState.SubStates, NewEDP, NewRandomObject);
				}
			}

			if (DamageState.ConsequenceGroup != null) {
				if (!(DamageState.ConsequenceGroup.IsBlank)) {
					this._consequence = new clsResultConsequence(DamageState.ConsequenceGroup, this.RandomObject);
				}
			}
			this.DSDescription = DamageState.Description;
		}

		/// <value>The unique ID number associated with this damage state.
		/// This is needed so the real fragilities can be restored at member runtime.
		/// </value> 
		public int DSNum {
			get { return this._dSNum; }
		}

		/// <value>A self-updating random number.</value>
		/// <remarks>If the random number is updated, so are all the lower levels automatically.</remarks>
		public double SDSRand {
			get { return _SDSRand; }
			set {
				if (value != _SDSRand) {
					this._SDSRand = value;
				}
			}
		}

		/// <value>If the damage state has sub-stats, this property is true.</value>
		public bool HasSubstates {
			get { return !(_subStates == null); }
		}

		/// <value>If the damage state has consequences, this property is true.</value>
		public bool HasConsequence {
			get { return !(_consequence == null); }
		}

		/// <value>Gets or sets the consequence of this damage state if it has one.</value>
		public clsResultConsequence Consequence {
			get { return this._consequence; }
			set { this._consequence = value; }
		}

		/// <value>Gets or sets the dsgroup of this damage state if the damage state has sub-states. The substate has all the substates as well as the appropriate group type.</value>
		public clsResultDSGroup SubState {
			get { return this._subStates; }
			set { this._subStates = value; }
		}

		/// <value>The EDP value of this damage state. If changed, the damage state will need to re-calculate values.</value>
		public double EDP {
			get { return _EDP; }
			set {
				if (value != _EDP) {
					if (this._subStates != null) {
						this._subStates.EDP = value;
					}

					this._EDP = value;
				}
			}
		}

		/// <value>The current number of units damaged beyond a given damage state across the entire building.</value>
		/// <remarks>This class is shared between engineering demand parameters and damage states, hence the property always exists
		/// at this level, but it may linger at null if there is no consequence group at any sub-level.</remarks>
		public double NumUnitsDamagedAcrossBuilding {
			get { return _numUnitsDamagedAcrossBuilding; }
			set {
				if (value != _numUnitsDamagedAcrossBuilding) {
					if (this._subStates != null) {
						this._subStates.NumUnitsDamagedAcrossBuilding = value;
					}
					if (_consequence != null) {
						this._consequence.NumUnitsDamagedAcrossBuilding = value;
					}

					this._numUnitsDamagedAcrossBuilding = value;
				}
			}
		}

		/// <summary>Creates the damage state class based on the XML node of a damage state</summary>
		/// <param name="DamageStateNode">The XML node of the damage state.</param>
		/// <param name="OriginalDSGroup">The clsFragDamageStates object from which this damage state was made.</param>
		public virtual void InputXML(XElement DamageStateNode, clsFragDamageStates OriginalDSGroup) {
			this._dSNum = ((int)(SSXML.ReadXML(DamageStateNode, "DSNum", 0, typeof(int))));
			clsFragDamageState OriginalDS = OriginalDSGroup.States[this._dSNum - 1];

			this._SDSRand = ((double)(SSXML.ReadXML(DamageStateNode, "SDSRand", 0.0, typeof(double))));

			this.DSDescription = OriginalDS.Description;

			//The consequence is simple compared to the sub-states: either there's consequences, or not.
			if (DamageStateNode.Elements("Consequence").Any()) {
				XElement ConsequenceNode = DamageStateNode.Elements("Consequence").First();
				this._consequence = new clsResultConsequence(ConsequenceNode, OriginalDS.ConsequenceGroup);
			}

			if (DamageStateNode.Elements("DSGroup").Any()) {
				XElement FragGroupNode = DamageStateNode.Elements("DSGroup").First();
				if (OriginalDS.SubStates.DSGroupType == clsFragilityCurve.FragTypes.Simultaneous) {
					this._subStates = new clsResultDSGroupSimultCor(FragGroupNode, OriginalDS.SubStates);
				} else if (OriginalDS.SubStates.DSGroupType == clsFragilityCurve.FragTypes.MutuallyExclusive) {
					this._subStates = new clsResultDSGroupMutExCor(FragGroupNode, OriginalDS.SubStates);
				} else if (OriginalDS.SubStates.DSGroupType == clsFragilityCurve.FragTypes.Sequential) {
					this._subStates = new clsResultDSGroupSeqCor(FragGroupNode, OriginalDS.SubStates);
				}
			}
		}

		/// <summary>Outputs this object to an XML node.</summary>
		/// <returns>The XML node</returns>
		public virtual XElement OutputXML() {
			XElement NewNode = new XElement("DamageState",
				new XElement("DSNum", this._dSNum),
				new XElement("SDSRand", this._SDSRand),
				this._consequence == null ? null : this._consequence.OutputXML(),
				this._subStates == null ? null : this._subStates.OutputXML()
			);
			return NewNode;
		}

		/// <summary>Does nothing; the final values are calculated by CalculateFinalValues.</summary>
		public void CalculateDamageState() {
		}

		/// <summary>Calculates the damage state final values by delegating the calculation down to the lower levels, either the consequence or the substate.</summary>
		public void CalculateFinalValues() {
			if (this.HasSubstates) {
				this._subStates.CalculateFinalValues();
			}
			if (this.HasConsequence) {
				this._consequence.Calculate();
			}
		}

		/// <summary>If true, this damage state requires red tagged units</summary>
		/// <remarks>Delegates this duty to lower levels.</remarks>
		public bool LongLeadFlag {
			get {
				if (this.HasSubstates) {
					return this._subStates.LongLeadFlag;
				} else {
					return (this.HasConsequence && this._consequence.LongLeadFlag);
				}
			}
		}

		/// <value>The area of living units (NOT the casualty floor area) per casualty for this damage state.</value>
		/// <remarks>Delegates this duty to lower levels.</remarks>
		public double UnitDeathArea {
			get {
				if (this.HasSubstates) {
					return this._subStates.UnitDeathArea;
				} else if (HasConsequence) {
					return this._consequence.UnitDeathArea;
				} else {
					throw new Exception("No Casualty Rate found");
				}
			}
		}

		/// <value>The area of living units (NOT the casualty floor area) per casualty for this damage state.</value>
		/// <remarks>Delegates this duty to lower levels.</remarks>
		public double UnitInjuryArea {
			get {
				if (this.HasSubstates) {
					return this._subStates.UnitInjuryArea;
				} else if (HasConsequence) {
					return this._consequence.UnitInjuryArea;
				} else {
					throw new Exception("No Injury Rate found");
				}
			}
		}

		/// <value>If this damage state is red tagged and can erase all subsequent damage states, this function will return the descriptor of this damage state followed by all those it can erase.</value>
		/// <remarks>This is used to determine if any lower damage states are erased when a upper damage state is red tagged (like yellow tag erasing upper level damage),
		/// for example in a M/E relationship.</remarks>
		/// <branches>
		/// <branch id = "1">
		/// <condition>The damage state has sub-states.</condition>
		///<result>
		/// <list>
		/// <item>Return subordinate list</item>
		/// </list>
		/// </result>
		/// </branch>
		/// <branch id = "2">
		/// <condition>The damage state has consequences.</condition>
		///<result>
		/// <list>
		/// <item>Return subordinate list</item>
		/// </list>
		/// </result>
		/// </branch>
		/// </branches>
		public List<string> GetRedTagList {
			get {
				List<string> ReturnList = new List<string>();
				if (this.HasSubstates) {
					ReturnList = _subStates.GetRedTagList;
					for (int i = 0; i <= ReturnList.Count - 1; i++) {
						ReturnList[i] = this._dSNum.ToString() + "/" + ReturnList[i];
					}
					return ReturnList;
				} else if (this.HasConsequence && this._consequence.IsRedTaggable) {
					ReturnList.Add(this._dSNum.ToString() + "/");
					return ReturnList;
				} else {
					return ReturnList;
				}
			}
		}

        /// <summary>This function gets all sub damage states in a list form.</summary>
		/// <returns>The descriptor of this damage state, followed by the list of all damage states that can potentially happen.</returns>
		/// <remarks>This is useful when creating damage probability matrices for assessing damage or casualties.</remarks>
		/// <branches>
		/// <branch id = "1">
		/// <condition>The damage state has sub-states.</condition>
		///<result>
		/// <list>
		/// <item>Return list of all sub-states.</item>
		/// </list>
		/// </result>
		/// </branch>
		/// <branch id = "2">
		/// <condition>The damage state has consequences.</condition>
		///<result>
		/// <list>
		/// <item>Return one-item list of the consequence.</item>
		/// </list>
		/// </result>
		/// </branch>
		/// </branches>
		public List<string> GetSubDamageStateList {
			get {
				List<string> ReturnList = new List<string>();
				if (this.HasSubstates) {
					ReturnList = _subStates.GetSubDamageStateList;
					for (int i = 0; i <= ReturnList.Count - 1; i++) {
						ReturnList[i] = this._dSNum.ToString() + "/" + ReturnList[i];
					}
					return ReturnList;
				} else if (this.HasConsequence) {
					ReturnList.Add(this._dSNum.ToString() + "/");
					return ReturnList;
				} else {
					return ReturnList;
				}
			}
		}
	}


}
