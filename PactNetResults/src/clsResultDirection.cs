using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using DalvoVel;


namespace PactNet.Results
{

	/// <summary>Class for storing results for a specific building direction.  Organizes all of the Performance Groups (PGs) into the correct directions based on the predefined settings of each PG.</summary>
	[Serializable()]
	public class clsResultDirection
	{
		private SortableBindingList<clsResultPG> _PGs = new SortableBindingList<clsResultPG>();
		private int _directionNum;
		public int FloorNum;
		private SSRandom RandomObject;

		/// <summary>The direction number to which this object refers</summary>
		/// <returns>1-Direction1, 2-Direction2, 3-Direction3/NonDirectional</returns>
		public int DirectionNum {
			get { return _directionNum; }
			set
			{
				if (value != _directionNum) {
					_directionNum = value;
				}
			}
		}

		/// <summary>Collection of performance groups in this direction</summary>
		public SortableBindingList<clsResultPG> PGs
		{
			get { return _PGs; }
			set { _PGs = value; }
		}

		/// <summary>Sets up the PG result tree for this analysis, direction, and floor.</summary>
		/// <param name="MasterProject">The master performance project</param>
		/// <param name="EDPInfo">Realization EDPs for this analysis</param>
		/// <param name="NewRandomObject">The random object</param>
		public void CreateResultTree(clsProject MasterProject, Dictionary<string, clsResultRealizationEDPCollection> EDPInfo, SSRandom NewRandomObject)
		{

			clsResultPG TempPGResultClass = null;
			int i = 0;

			SortableBindingList<clsPerformanceGroup> CurrentPGs = null;
			clsFragilityCurve TempFragility = null;
			RandomObject = NewRandomObject;

			CurrentPGs = MasterProject.Building.Floors[FloorNum].GetDirection(this._directionNum).PerformanceGroups;

			for (i = 0; i <= CurrentPGs.Count - 1; i++) {
				TempFragility = CurrentPGs[i].FragilityCurve;

				string EDPGroupName = CurrentPGs[i].EDPGroupName;

				double myEDP;
				if (TempFragility.UseEDPValueOfFloorAbove) {
					if (FloorNum + 1 >= EDPInfo[EDPGroupName].NumValues) {
						throw new ArgumentException("You have a performance group of " + TempFragility.ID + " with a demand type of " + EDPInfo[EDPGroupName].EDPType.TypeName + " on floor " + (FloorNum + 1).ToString() + " that is marked as using the EDP value of the floor above. This is not allowed.");
					} else {
						myEDP = EDPInfo[EDPGroupName][DirectionNum, FloorNum + 1];
					}
				} else {
					if (FloorNum >= EDPInfo[EDPGroupName].NumValues) {
						throw new ArgumentException("You have a performance group of " + TempFragility.ID + " with a demand type of " + EDPInfo[EDPGroupName].EDPType.TypeName + " on floor " + (FloorNum + 1).ToString() + ". This is not allowed.");
					} else {
						myEDP = EDPInfo[EDPGroupName][DirectionNum, FloorNum];
					}
				}

				TempPGResultClass = new clsResultPG(CurrentPGs[i], myEDP, RandomObject);

				_PGs.Add(TempPGResultClass);
			}

		}

		/// <summary>Returns the total cost in this direction for all (or specified PG IDs)</summary>
		/// <param name="ThePGs">list of PGs to limit the analysis to</param>
		/// <returns>total cost for all (or limited) PGs</returns>
		public double GetTotalCost(string[] ThePGs)
		{
			double Total = 0;
			int i = 0;
			if (ThePGs == null || ThePGs.Count() == 0) {
				ThePGs = new string[_PGs.Count];
				for (i = 0; i <= _PGs.Count - 1; i++) {
					ThePGs[i] = _PGs[i].FragilityID;
				}
			}

			foreach (clsResultPG ThePG in _PGs) {
				if (ThePGs.Contains(ThePG.FragilityID)) {
					Total = ThePG.TotalCost + Total;
				}
			}

			return Total;
		}

		/// <summary>Returns the total time in this direction for all (or specified PG IDs)</summary>
		/// <param name="ThePGs">list of PGs to limit the analysis to</param>
		/// <returns>total time for all (or limited) PGs</returns>
		public double GetTotalTime(IEnumerable<string> ThePGs)
		{
			double Total = 0;

			if (ThePGs == null || ThePGs.Count() == 0) {
				foreach (clsResultPG ThePG in _PGs) {
					Total = ThePG.TotalTime + Total;
				}
			} else {
				foreach (clsResultPG ThePG in _PGs) {
					if (ThePGs.Contains(ThePG.FragilityID)) {
						Total = ThePG.TotalTime + Total;
					}
				}
			}

			return Total;
		}

		/// <summary>Returns the total embodied energy in this direction for all (or specified PG IDs)</summary>
		/// <param name="ThePGs">list of PGs to limit the analysis to</param>
		/// <returns>total embodied energy for all (or limited) PGs</returns>
		public double GetTotalEEnergy(string[] ThePGs)
		{
			double Total = 0;
			int i = 0;
			if (ThePGs == null || ThePGs.Count() == 0) {
				ThePGs = new string[_PGs.Count];
				for (i = 0; i <= _PGs.Count - 1; i++) {
					ThePGs[i] = _PGs[i].FragilityID;
				}
			}

			foreach (clsResultPG ThePG in _PGs) {
				if (ThePGs.Contains(ThePG.FragilityID)) {
					Total = ThePG.TotalEEnergy + Total;
				}
			}

			return Total;
		}

		/// <summary>Returns the total embodied carbon in this direction for all (or specified PG IDs)</summary>
		/// <param name="ThePGs">list of PGs to limit the analysis to</param>
		/// <returns>total embodied carbon for all (or limited) PGs</returns>
		public double GetTotalECarbon(string[] ThePGs)
		{
			double Total = 0;
			int i = 0;
			if (ThePGs == null || ThePGs.Count() == 0) {
				ThePGs = new string[_PGs.Count];
				for (i = 0; i <= _PGs.Count - 1; i++) {
					ThePGs[i] = _PGs[i].FragilityID;
				}
			}

			foreach (clsResultPG ThePG in _PGs) {
				if (ThePGs.Contains(ThePG.FragilityID)) {
					Total = ThePG.TotalECarbon + Total;
				}
			}

			return Total;
		}

		/// <summary>Returns a list of total deaths for all realizations for each additional casualty variable in place in this direction for all (or specified PG IDs)</summary>
		/// <param name="ThePGs">List of PGs to limit the analysis to</param>
		/// <returns>total deaths for all (or limited) PGs for all added additional casualty areas</returns>
		public Dictionary<string, double> GetTotalDeathAreas(IEnumerable<string> ThePGs)
		{

			Dictionary<string, double> MyDic = new Dictionary<string, double>();
			KeyValuePair<string, double> NewPair;

			if (ThePGs == null || ThePGs.Count() == 0) {
				foreach (clsResultPG ThePG in _PGs) {
					NewPair = ThePG.AllDeathArea;
					if (!MyDic.ContainsKey(NewPair.Key)) {
						MyDic.Add(NewPair.Key, NewPair.Value);
					} else {
						MyDic[NewPair.Key] = MyDic[NewPair.Key] + NewPair.Value;
					}
				}
			} else {
				foreach (clsResultPG ThePG in _PGs) {
					if (ThePGs.Contains(ThePG.FragilityID)) {
						NewPair = ThePG.AllDeathArea;
						if (!MyDic.ContainsKey(NewPair.Key)) {
							MyDic.Add(NewPair.Key, NewPair.Value);
						} else {
							MyDic[NewPair.Key] = MyDic[NewPair.Key] + NewPair.Value;
						}
					}
				}
			}

			return MyDic;

		}

		/// <summary>Returns a list of total injuries for all realizations for each additional casualty variable in place in this direction for all (or specified PG IDs)</summary>
		/// <param name="ThePGs">List of PGs to limit the analysis to</param>
		/// <returns>total injuries for all (or limited) PGs for all added additional casualty areas</returns>
		public Dictionary<string, double> GetTotalInjuryAreas(IEnumerable<string> ThePGs)
		{

			Dictionary<string, double> MyDic = new Dictionary<string, double>();
			KeyValuePair<string, double> NewPair;

			if (ThePGs == null || ThePGs.Count() == 0) {
				foreach (clsResultPG ThePG in _PGs) {
					NewPair = ThePG.AllInjuryArea;
					if (!MyDic.ContainsKey(NewPair.Key)) {
						MyDic.Add(NewPair.Key, NewPair.Value);
					} else {
						MyDic[NewPair.Key] = MyDic[NewPair.Key] + NewPair.Value;
					}
				}
			} else {
				foreach (clsResultPG ThePG in _PGs) {
					if (ThePGs.Contains(ThePG.FragilityID)) {
						NewPair = ThePG.AllInjuryArea;
						if (!MyDic.ContainsKey(NewPair.Key)) {
							MyDic.Add(NewPair.Key, NewPair.Value);
						} else {
							MyDic[NewPair.Key] = MyDic[NewPair.Key] + NewPair.Value;
						}
					}
				}
			}

			return MyDic;

		}

		/// <summary>Main calc routine to calculate loss and other values for this direction.</summary>
		public void Calculate()
		{
			foreach (clsResultPG ThePG in _PGs) {
				ThePG.Calculate();
			}
		}

		/// <summary>Returns a list of all long lead time items for this realization and direction.</summary>
		/// <returns>
		///   <para>List of fragility IDs representing Long Lead Time items.</para>
		/// </returns>
		public List<string> GetLongLeadItems {
			get {
				List<string> TheResult = new List<string>();
				foreach (clsResultPG ThePG in _PGs) {
					if (ThePG.LongLeadFlag) {
						TheResult.Add(ThePG.FragilityID);
					}
				}
				return TheResult;
			}
		}


		/// <summary>Returns a dictionary of red tag items and the estimated time this damage state requires the building to be red tagged.</summary>
		/// <returns>
		///   <para>Dictionary. Key: red tag name item; Value: time estimated red tag time.</para>
		/// </returns>
		public Dictionary<clsResultRedTagItem, double> GetRedTagList {
			get {
				Dictionary<clsResultRedTagItem, double> TheResult = new Dictionary<clsResultRedTagItem, double>();

				Dictionary<clsResultRedTagItem, double> CurrResult = null;

				foreach (clsResultPG ThePG in _PGs) {
					CurrResult = ThePG.GetRedTagList;
					foreach (clsResultRedTagItem myKey in CurrResult.Keys) {
						if (!TheResult.ContainsKey(myKey)) {
							TheResult.Add(myKey, 0);
						}
						TheResult[myKey] += CurrResult[myKey];
					}

				}

				return TheResult;
			}
		}



		/// <summary>Returns the performance group result object that matches the parameters.</summary>
		/// <param name="FragilityID">Unique Fragility ID</param>
		/// <param name="PopulationName">Population Name</param>
		/// <param name="EDPGroupName">EDP Group Name</param>
		/// <returns>Result PG object that matches the parameters.</returns>
		public clsResultPG GetPG(string FragilityID, string PopulationName, string EDPGroupName)
		{
			foreach (clsResultPG ThePG in _PGs) {
				if (ThePG.Population == PopulationName && ThePG.FragilityID == FragilityID && ThePG.EDPGroupName == EDPGroupName) {
					return ThePG;
				}
			}

			return null;

		}

		/// <summary>Main data import routine that reads the result XML to define this direction</summary>
		/// <param name="DirectionNode">XML that defines this direction</param>
		/// <param name="OriginalFloor">original floor object associated with this result</param>
		public void InputXML(XElement DirectionNode, clsBuildingFloor OriginalFloor)
		{

			_directionNum = (int)SSXML.ReadXML(DirectionNode, "DirNum", 0, typeof(int));
			FloorNum = (int)SSXML.ReadXML(DirectionNode, "FloorNum", 0, typeof(int));
			_PGs = new SortableBindingList<clsResultPG>();

			foreach (XElement ThePG in DirectionNode.Elements("PG")) {
				clsResultPG NewPG = new clsResultPG(ThePG, OriginalFloor.AllDirections[_directionNum]);
				_PGs.Add(NewPG);
			}

		}

		/// <summary>Data export routine</summary>
		/// <returns>XML defining all information for this direction.</returns>
		public XElement OutputXML()
		{
			XElement TheResult = new XElement("Direction", new XElement("DirNum", _directionNum), new XElement("FloorNum", FloorNum), from TempObject in _PGs select TempObject.OutputXML());
			return TheResult;
		}
	}
}
