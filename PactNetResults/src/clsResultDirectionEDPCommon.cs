using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using DalvoVel;
using PactNet.BuildingProject;
using PactNet.Fragilities;

namespace PactNet.Results {

	/// <summary>The directional EDP is the center of PACT, as all EDPs are used to calculate damage. This object represents all EDP types for a single building direction (typically 0 for vertical, 1 for X, and 2 for Y).</summary>
	[Serializable()]
	public partial class clsResultDirectionEDPCommon {

		/// <remarks>Matches specific EDP names (for example, ATradACC) to EDPTypes (in this case, the type would be ATOTAL).</remarks> 
		public Dictionary<string,clsEDPType> AllEDPTypesAndNames;
		
		protected bool UseBuildingResidualDrift;
		/// <value>Contains analysis information about the overall building residual drift.</value>
		protected clsEDPArray BuildingResidualDriftValues;
		///<value>Any time EDPs are instantiated, they are all saved to this object.</value>
		protected Dictionary<string, clsEDPArray> OriginalEDPValues = new Dictionary<string,clsEDPArray>();

		// 'All EDP values combined into one giant matrix in which the rows correspond to the CombinedMatrixKeys
		// 'Size is NumCombinedValues x NumRealizations.
		// 'This value is found based on the combined matrices in the Earthquake Groups area, and is only calculated once. After that, whenever a new
		// 'random EDP is calculated, it only puts that into this matrix. This saves a lot of run-time performance by not having to dig through all the
		// 'Earthquake Groups information unless it absolutely has to be.
		/// <value>The complete set of EDPs.</value>
		protected MathNet.Numerics.LinearAlgebra.Matrix EDPI;

		/// <value>The complete set of EDPs after they are 'fixed' to make sure there's no non-conservative relationships between two floors.</value>
		/// <remarks>EDPS are only fixed if the EDPFixType is not None in this analysis.</remarks>
		protected MathNet.Numerics.LinearAlgebra.Matrix EDPO;
		protected clsResultDirectionEDPCommon.CombinedMatrixKeyList CombinedMatrixKeys = new clsResultDirectionEDPCommon.CombinedMatrixKeyList();

		//(in prepare matrix, these three updated)
		/// <value>The analysis number in case EDPs need to look backwards at the analysis.</value>
		public int AnalysisNum;

		/// <value>The particular direction of this EDP.</value>
		public int DirectionNum;

		/// <value>The number of realizations in this analysis.</value>
		public int NumRealizations;

		// (in prepare matrix, these two updated)
		protected int _numEqs = 0;
		/// <value>The number of EDP inputs matched by the number of rows in the each matrix.</value>
		public int NumEQs {
			get { return _numEqs; }
		}

		/// <value>Represents the number of EDPs being used.</value>
		/// <remarks>The number of EDPs is the total number of EDPs minus one because there is one EDP shared between all floors: the building residual drift. This EDP shared value, if present, is always the first EDP in the collection. EDP number two is the first EDP of a floor, then any subsequent EDPs (if any), and floor 3, etc., until the last floor's EDPs (if any).</remarks>
		protected int NumCombinedValues {
			get {
				Int32 TotalEDPCount = 0;
				foreach (clsEDPArray ThisArray in OriginalEDPValues.Values) {
					TotalEDPCount += ThisArray.NumEntries;
				}
				if (UseBuildingResidualDrift) {
					TotalEDPCount += 1;
				}
				return TotalEDPCount;
			}
		}
		//contains a special random number for each EDP time (in prepare matrix, updated)

		/// <value>Contains a random number for each EDP.</value>
		/// <remarks>This is used if the EDPCorType of an analysis is set to 'Complementary, GSF, GeoMean'.</remarks>
		protected MathNet.Numerics.LinearAlgebra.Matrix NormRN;

		/// <value>Random object, for making the EDPs random.</value>
		protected SSRandom RandObject;
		protected double[] GlobalDispersionValues;

		/// <summary>Gets the EDP for a floor and EDP group name</summary>
		/// <param name="GroupName">The EDP group name to look for.</param>
		/// <param name="FloorNum">The one-based number of the floor to look for the EDP</param>
		/// <param name="Realization">The realization number to look for</param>
		/// <returns>The EDP magnitude</returns>
		public double GetFinalValue(string GroupName, int FloorNum, int Realization) {
			int Row = CombinedMatrixKeys.GetRow(GroupName, FloorNum);

			return EDPO[Row, Realization];
		}

		/// <summary>Populates the values in this object with an XML node of the EDP.</summary>
		/// <param name="ResultDirectionEDP">The XML Node</param>
		public virtual void InputXML(XElement ResultDirectionEDP) {
			var EDPTypes = new Dictionary<string, clsEDPType>();
			string EDPTypeName;
			string EDPName;
			clsEDPType EDPTypeInfo;
			XElement EDPTypeNode;

			//Load in all EDPTypes
			if (ResultDirectionEDP.Elements("AllEDPTypesAndNames").Any()) {
				XElement EDPTypesNode = ResultDirectionEDP.Elements("AllEDPTypesAndNames").First();
				foreach (XElement ThisEDPTypeNode in EDPTypesNode.Elements()) {
					EDPTypeNode = ThisEDPTypeNode.Element("EDPType");
					EDPName = ((string)(SSXML.ReadXML(ThisEDPTypeNode, "EDPName", "", typeof(string))));
					EDPTypeName = ((string)(SSXML.ReadXML(EDPTypeNode, "TypeName", "", typeof(string))));

					if (clsEDPType.DoesEDPTypeExist(EDPTypeName)) {
						EDPTypeInfo = clsEDPType.GetEDPTypeByName(EDPTypeName);
					} else {
						EDPTypeInfo = clsEDPType.NewEDPType(EDPTypeName);
						EDPTypeInfo.InputXML(EDPTypeNode.Elements().First());
					}
					EDPTypes.Add(EDPName, EDPTypeInfo);
				}
			}

			this.AllEDPTypesAndNames = EDPTypes;

			this.OriginalEDPValues = new Dictionary<string, clsEDPArray>();

			XElement EDPArrayNode;
			if (ResultDirectionEDP.Elements("OriginalEDPValues").Any()) {
				XElement OldEDPValuesNode = ResultDirectionEDP.Elements("OriginalEDPValues").First();

				foreach (XElement ThisEDPNode in OldEDPValuesNode.Elements()) {
					EDPName = ((string)(SSXML.ReadXML(ThisEDPNode, "EDPName", "", typeof(string))));
					EDPArrayNode = ThisEDPNode.Element("EDPArray");
					EDPTypeName = ((string)(SSXML.ReadXML(EDPArrayNode, "EDPTypeName", "", typeof(string))));


					if (!clsEDPType.DoesEDPTypeExist(EDPTypeName)) {
						throw new ApplicationException("Could not find EDP type " + EDPTypeName);
					}

					clsEDPType type = clsEDPType.GetEDPTypeByName(EDPTypeName);

					var EDPArray = new clsEDPArray();
					EDPArray.InputXML(ThisEDPNode.Elements("EDPArray").First());
					OriginalEDPValues.Add(EDPName, EDPArray);
				}
			}

			this.CombinedMatrixKeys = new clsResultDirectionEDPCommon.CombinedMatrixKeyList();
			if (ResultDirectionEDP.Elements("CombinedMatrixKeys").Any()) {
				this.CombinedMatrixKeys.InputXML(ResultDirectionEDP.Elements("CombinedMatrixKeys").First());
			}

			this.AnalysisNum = ((int)(SSXML.ReadXML(ResultDirectionEDP, "AnalysisNum", 0, typeof(int))));
			this.DirectionNum = ((int)(SSXML.ReadXML(ResultDirectionEDP, "DirectionNum", 0, typeof(int))));
			this.NumRealizations = ((int)(SSXML.ReadXML(ResultDirectionEDP, "NumRealizations", 0, typeof(int))));
			this._numEqs = ((int)(SSXML.ReadXML(ResultDirectionEDP, "NumEqs", 0, typeof(int))));
			this.EDPI = MatrixCommands.XMLToMatrix(ResultDirectionEDP.Elements("EDPI").FirstOrDefault());
			this.EDPO = MatrixCommands.XMLToMatrix(ResultDirectionEDP.Elements("EDPO").FirstOrDefault());
			this.NormRN = MatrixCommands.XMLToMatrix(ResultDirectionEDP.Elements("NormRN").FirstOrDefault());
		}

		/// <summary>Outputs the values in this object to an XML node.</summary>
		/// <returns>The XML node</returns>
		public virtual XElement OutputXML() {
			//Save NewValues
			var EDPTypes = new XElement("AllEDPTypesAndNames");

			foreach (string ThisEDPName in AllEDPTypesAndNames.Keys) {
				EDPTypes.Add(new XElement(
					"EDPTypeAndName",
					new XElement("EDPName", ThisEDPName),
					AllEDPTypesAndNames[ThisEDPName].OutputXML()
				));

			}

			// 'Save original EDP values
			var OriginalEDPValues = new XElement("OriginalEDPValues");
			foreach (string ThisEDPName in this.OriginalEDPValues.Keys) {
				var ThisEDPType = AllEDPTypesAndNames[ThisEDPName];
				OriginalEDPValues.Add(new XElement("EDPTypeAndName",
					new XElement("EDPName", ThisEDPName),
					this.OriginalEDPValues[ThisEDPName].OutputXML()));
			}

			XElement NewNode = new XElement("ResultDirectionEDP",
				EDPTypes,
				OriginalEDPValues,
				CombinedMatrixKeys.OutputXML(),
				new XElement("AnalysisNum", this.AnalysisNum),
				new XElement("DirectionNum", this.DirectionNum),
				new XElement("NumRealizations", this.NumRealizations),
				new XElement("NumEqs", this._numEqs),
				this.EDPI == null ? null : new XElement("EDPI", MatrixCommands.MatrixToXML(this.EDPI)),
				this.EDPO == null ? null : new XElement("EDPO", MatrixCommands.MatrixToXML(this.EDPO)),
				this.NormRN == null ? null : new XElement("NormRN", MatrixCommands.MatrixToXML(this.NormRN))
			);
			return NewNode;
		}


		/// <summary>This object is used to keep track of the relationship between EDPs in a combined matrix to the appropriate EDP type and floor number as well as the row that contains the EDP.</summary>
		/// <remarks>The idea here is that for a given EDP, there are a finite number of EDP targets floor/type to apply the information to, but these targets have all been combined into one giant matrix for purposes of speed and be Excel compatible. This object links a specific EDP information row in the combined EDP matrix to the correct target in the EDPs.</remarks>
		[Serializable()]
		protected class CombinedMatrixKeyList {

			/// <value>Gets the combined matrix key list.</value>
			public List<CombinedMatrixKeyValue> CombinedMatrixKeys = new List<CombinedMatrixKeyValue>();

			/// <summary>Returns the row in the combined matrix key based on an EDP group name and Floor Number.</summary>
			/// <param name="GroupName">The group name of the EDP.</param>
			/// <param name="FloorNum">The floor number of the EDP.</param>
			/// <returns>The row of the EDP in the combined matrix, or -1 if not found.</returns>
			public int GetRow(string GroupName, int FloorNum) {
				foreach (CombinedMatrixKeyValue ThisValue in CombinedMatrixKeys) {
					if (ThisValue.FloorNum == FloorNum && ThisValue.GroupName == GroupName) {
						return ThisValue.Row;
					}
				}
				return -1;
			}

			/// <summary>Adds a row in the combined matrix key significating an EDP group name and Floor Number.</summary>
			/// <param name="Row">The row in the combined matrix that the key value was added to.</param>
			/// <param name="GroupName">The EDP group name to be added.</param>
			/// <param name="FloorNum">The floor number to be added.</param>
			public void AddRow(int Row, string GroupName, int FloorNum) {
				CombinedMatrixKeyValue TheKeyValue = new CombinedMatrixKeyValue(Row, GroupName, FloorNum);
				CombinedMatrixKeys.Add(TheKeyValue);
			}

			/// <summary> Imports values from an XML node of a clsCombinedMatrixKeyList</summary>
			/// <param name="CombinedMatrixKeysNode">The XML node</param>
			public void InputXML(XElement CombinedMatrixKeysNode) {
				CombinedMatrixKeys = new List<CombinedMatrixKeyValue>();
				CombinedMatrixKeyValue ThisKeyValue;
				foreach (XElement ThisKeyNode in CombinedMatrixKeysNode.Elements("KeyValue")) {
					ThisKeyValue = new CombinedMatrixKeyValue(ThisKeyNode);
					CombinedMatrixKeys.Add(ThisKeyValue);
				}
			}

			/// <summary>Outputs values in this object to an XML node.</summary>
			/// <returns>The XML node.</returns>
			public XElement OutputXML() {
				XElement NewNode = new XElement("CombinedMatrixKeys",
					this.CombinedMatrixKeys.Select(TempObject => TempObject.OutputXML())
				);
				return NewNode;
			}

		}

		/// <summary>This object is used to keep track of the relationship between EDPs in a combined matrix to the appropriate EDP group and floor number as well as the row that contains the EDP.</summary>
		[Serializable()]
		protected class CombinedMatrixKeyValue {

			/// <value>The row of the EDP matrices that contain this EDP target.</value>
			public Int32 Row;
			/// <value>The name of the EDP group.</value>
			public string GroupName;
			/// <value>The floor number of the EDP.</value>
			/// <remarks>Internally, a value of -1 would signify a building-level EDP, so this EDP would be applied to all floors.</remarks>
			public Int32 FloorNum;

			/// <summary>Instantiates this object from an XML node.</summary>
			/// <param name="KeyValueNode">The XML node.</param>
			public CombinedMatrixKeyValue(XElement KeyValueNode) {
				InputXML(KeyValueNode);
			}

			/// <summary>Instantiates the object based on values given.</summary>
			/// <param name="TheRow">The row in the combined matrix containing this EDP.</param>
			/// <param name="TheGroupName">The EDP group name.</param>
			/// <param name="TheFloorNum">The floor number that this EDP is applied to.</param>
			public CombinedMatrixKeyValue(Int32 TheRow, string TheGroupName, Int32 TheFloorNum) {
				this.Row = TheRow;
				this.GroupName = TheGroupName;
				this.FloorNum = TheFloorNum;
			}

			/// <summary>Outputs this object to an XML node.</summary>
			/// <returns>The XML node.</returns>
			public XElement OutputXML() {
				XElement NewNode = new XElement("KeyValue",
					new XElement("Row", this.Row),
					new XElement("GroupName", this.GroupName),
					new XElement("FloorNum", this.FloorNum)
				);
				return NewNode;
			}

			/// <summary>Populates the object with values of an XML node.</summary>
			/// <param name="KeyValue">The XML node.</param>
			public void InputXML(XElement KeyValue) {
				this.Row = ((int)(SSXML.ReadXML(KeyValue, "Row", 0, typeof(int))));
				this.GroupName = ((string)(SSXML.ReadXML(KeyValue, "GroupName", null, typeof(string))));
				this.FloorNum = ((int)(SSXML.ReadXML(KeyValue, "FloorNum", 0, typeof(int))));
			}
		}

		public clsResultDirectionEDPCommon(clsProject TheMasterProject, int TheAnalysisNum, int TheDirectionNum, Dictionary<string, clsEDPType> TheEDPTypesAndNames, SSRandom NewRandomObject) {

			if (TheDirectionNum == 2) {
				this.UseBuildingResidualDrift = TheMasterProject.Building.UseResidualDrift;
			} else {
				this.UseBuildingResidualDrift = false;
			}
			clsProject MasterProject = TheMasterProject;
			this.AnalysisNum = TheAnalysisNum;
			this.DirectionNum = TheDirectionNum;
			this.AllEDPTypesAndNames = TheEDPTypesAndNames;
			this.NumRealizations = MasterProject.AllRuns.AllRuns[this.AnalysisNum].NumRealizations;
			this._numEqs = MasterProject.AllRuns.AllRuns[this.AnalysisNum].NumEQs;
			this.RandObject = NewRandomObject;
			FillAllOriginalEDPInfo(TheMasterProject);
		}

		/// <summary>Create this object by populating it with an XML node.</summary>
		/// <param name="ThisNode">The XML node.</param>
		public clsResultDirectionEDPCommon(XElement ThisNode) {
			InputXML(ThisNode);
		}
	}
}
