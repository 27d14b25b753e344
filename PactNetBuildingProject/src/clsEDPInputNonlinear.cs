/*
 * Keeps a set of named EDP groups for one direction, each a clsEDPArray sized earthquakes by
 * entries, and sizes, fills, reads and saves them. Each group's entry count comes from the floor
 * count and the Dimension of its EDP type, so SetFloorHeights and CreateNewArrayGroup work
 * together to keep sizes in step with the building. The NumEQs setter pushes the earthquake count
 * to every group, and values are read or written through the group name with unit conversion done
 * by clsEDPArray. XML comes in two layouts: the current one with one EDPArray element per group,
 * and a legacy layout with fixed Drifts and Acceleration fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using PactNet.Fragilities;
using DalvoVel;
using static DalvoVel.SSLocalization;


namespace PactNet.BuildingProject
{
    /// <summary>
    /// Groups live in the inherited _EDPArrays list and are found by linear scans on EDPGroupName,
    /// which falls back to the type name when no group name was set.
    /// </summary>
    public class  clsEDPInputNonlinear :   clsEDPInput
    {


        #region Constructor


        /// <summary>
        /// Initializing object without calling the parent internally can avoid most trouble.
        /// </summary>
        /// <remarks></remarks>
        internal clsEDPInputNonlinear()
            : base()
        {
        }

        /// <summary>
        /// Reads the legacy XmlNode layout through InputXMLold.
        /// </summary>
        public clsEDPInputNonlinear(XmlNode XMLElement)
        {
            InputXMLold(XMLElement);
        }

        /// <summary>
        /// Reads the current layout, the same one OutputXML writes.
        /// </summary>
        public clsEDPInputNonlinear(XElement XMLElement)
        {
            InputXML(XMLElement);
        }
        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <param name="TempDirection">The direction (X or Y)</param>
        /// <param name="TempNumEqs">The number of earthquakes</param>
        /// <param name="HeightArray">A list of floor heights</param>
        /// <remarks></remarks>
        public clsEDPInputNonlinear(int TempDirection, int TempNumEqs, SortableBindingList<Measurement> HeightArray)
            : base(TempDirection, TempNumEqs, HeightArray)
        {
        }
        #endregion


        #region Public Methods


        #region Should be Overridden
        public override void SetAllEDPNamesUsed(Dictionary<string, clsEDPType> AllEDPsUsed)
        {
            clsEDPType TempType;
            // First pass adds a group for every dictionary key that has none, using that key's EDP
            // type.
            foreach (string key in AllEDPsUsed.Keys)
            {
                TempType = AllEDPsUsed[key];
                if (!DoesEDPGroupNameExist(key))
                {
                    CreateNewArrayGroup(key, TempType);
                }
            }
            //Remove extraneous EDP Groups

            for (int X = _EDPArrays.Count - 1; X >= 0; X += -1)
            {
                // Walks backwards so RemoveAt does not shift an unvisited item into the current
                // index; any group whose name is not a key is dropped.
                if (!AllEDPsUsed.ContainsKey(_EDPArrays[X].EDPGroupName))
                    _EDPArrays.RemoveAt(X);
            }
        }

        /// <summary>
        /// Creates a new array of EDPs to be used with this fragility
        /// </summary>
        /// <param name="GroupName">A name to be used in the fragility not the name to be derived from the type.  
        /// For example Story Drift could be   "Nonlinear Drift" or "Site Specific Drifts for X Component"</param>
        /// <param name="NewEDPType">The name of the EDP usually something like "Story Drift Ratio","Interstory Drift Ratio","Combined Drifts", etc.</param>
        /// <returns> The new array of type clsEDP</returns>
        /// <remarks></remarks>
        internal override clsEDPArray CreateNewArrayGroup(string GroupName, clsEDPType NewEDPType)
        {
            if (!DoesEDPGroupNameExist(GroupName))
            {

                clsEDPArray newEDP = new clsEDPArray();
                newEDP.EDPGroupName = GroupName;
                newEDP.EDPType = NewEDPType;
                // NumEQs is set first; clsEDPArray allocates its array only once both counts are
                // above zero, so the array appears when NumEntries is set below.
                newEDP.NumEQs = NumEQs;


                // Example: with 3 floors, NumLevels gives 3 entries, NumLevelsPlusOne gives 4 and
                // SingleValue gives 1; any other Dimension leaves NumEntries at 0 and no array is
                // made.
                if (NewEDPType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    newEDP.NumEntries = NumFloors;
                }
                else if (NewEDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    newEDP.NumEntries = NumFloors + 1;
                }
                else if (NewEDPType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    newEDP.NumEntries = 1;
                }



                _EDPArrays.Add(newEDP);

                // Re-applies the last known heights so every group, the new one included, is
                // resized to the current floor count; if no heights were stored this returns at
                // once.
                SetFloorHeights(_lastFloorHeights);

                return newEDP;

            }
            else
            {
                // Group names must be unique, since lookups and GetAllUsedEDPGroupNames key on
                // them.
                throw new System.ArgumentException("CLSEDPInput:CreateNewArray : EDPType " + NewEDPType.TypeName + " already exists");
            }

        }


        public override bool DoesEDPGroupNameExist(string theEDPGroupName)
        {
            int X = 0;

            for (X = 0; X <= _EDPArrays.Count - 1; X++)
            {
                if (_EDPArrays[X].EDPGroupName == theEDPGroupName)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Returns the entry count of the first group with this name, not the floor count, so a
        /// NumLevelsPlusOne group reports floors plus one.
        /// </summary>
        public override int NumLevels(string EDPGroupName)
        {

            foreach (clsEDPArray EDP in _EDPArrays)
            {
                if (EDP.EDPGroupName == EDPGroupName)
                {
                    return EDP.NumEntries;
                }
            }

            throw new Exception(EDPGroupName + " not found");
        }


        /// <summary>
        /// Sets the heights array
        /// This must be done prior to anything else being done to this object
        /// </summary>
        /// <param name="HeightArray">A list of floor heights</param>
        /// <remarks></remarks>
        public override void SetFloorHeights(SortableBindingList<Measurement> HeightArray)
        {
            clsEDPType TempEDPType = null;

            int X = 0;


            // The list is kept even when null so CreateNewArrayGroup can re-apply it later; a null
            // list leaves _numFloors and all sizes unchanged.
            _lastFloorHeights = HeightArray;

            if (HeightArray == null)
            {
                return;
            }
            _numFloors = HeightArray.Count();

            MarkDirty();

            // Resizing keeps the values that still fit and fills new cells with 0.0, as
            // clsEDPArray.Resize2DArray does.
            for (X = 0; X <= _EDPArrays.Count - 1; X++)
            {
                TempEDPType = _EDPArrays[X].EDPType;
                if (TempEDPType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    _EDPArrays[X].NumEntries = HeightArray.Count;
                }
                else if (TempEDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    _EDPArrays[X].NumEntries = HeightArray.Count + 1;
                }
                else if (TempEDPType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    _EDPArrays[X].NumEntries = 1;
                }
            }
        }
        #endregion


        #region Properties
        public override int NumEQs
        {
            get { return _numEQs; }
            // There is no equality check, so every set marks this object dirty and passes the
            // count on; each clsEDPArray ignores a value equal to its own.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("Number of Earthquakes must not be less than 0");
                }

                int X = 0;
                _numEQs = value;

                MarkDirty();

                for (X = 0; X <= _EDPArrays.Count - 1; X++)
                {
                    _EDPArrays[X].NumEQs = value;
                }
            }

        }
        #endregion



        public override double GetEDPData(int EQNum, int EntryNum, string EDPGroupName, Unit UnitType)
        {
            // Only values above NumEQs are stopped here; clsEDPArray.GetValue then accepts just 0
            // to NumEQs-1 and throws ArgumentException otherwise.
            if (EQNum > NumEQs)
            {
                throw new System.ArgumentException("Illegal earthquake number");
            }

            foreach (clsEDPArray EDP in _EDPArrays)
            {
                if (EDP.EDPGroupName == EDPGroupName)
                {
                    if (EntryNum > EDP.NumEntries)
                    {
                        throw new System.ArgumentException("Illegal floor number");
                    }
                    else
                    {
                        // Returns the first matching group's value converted from its type's
                        // default units to UnitType; a unit of another measurement type throws.
                        return EDP.GetValue(EQNum, EntryNum, UnitType);
                    }
                }
            }

            // An unknown group name gives 0.0 rather than an error.
            return 0.0;
        }


        /// <summary>
        /// Gets a list of all EDP names that are being used in this library
        /// </summary>
        /// <returns>Returns a list of strings</returns>
        public override Dictionary<string, clsEDPType> GetAllUsedEDPGroupNames()
        {
            Dictionary<string, clsEDPType> TempStringList = new Dictionary<string, clsEDPType>();

            foreach (clsEDPArray EDP in _EDPArrays)
            {
                // Dictionary.Add throws ArgumentException if two groups share a name.
                TempStringList.Add(EDP.EDPGroupName, EDP.EDPType);
            }

            return TempStringList;
        }

        /// <summary>
        /// Sets the EDP data
        /// </summary>
        /// <param name="EQNum">The earthquake number (1..n)</param>
        /// <param name="EntryNum">TheEDP entry (starts at 1.. NumEntries)</param>
        /// <param name="EDPGroupName">The name of the EDP given when the EDPGroup was created</param>
        /// <param name="Value">The value to set </param>
        /// <param name="UnitType">The unit the value is in</param>
        /// <remarks></remarks>
        public override void SetEDPData(int EQNum, int EntryNum, string EDPGroupName, double Value, Unit UnitType)
        {
            if (EQNum > NumEQs)
            {
                throw new System.ArgumentException("Illegal earthquake number");
            }

            // Unlike GetEDPData, the loop does not stop at the first match, so every group with
            // this name gets the value.
            foreach (clsEDPArray EDP in _EDPArrays)
            {
                if (EDP.EDPGroupName == EDPGroupName)
                {
                    if (EntryNum > EDP.NumEntries)
                    {
                        throw new System.ArgumentException("Illegal floor number");
                    }
                    else
                    {
                        // SetValue converts Value into the group's default units, rejects
                        // negatives and marks dirty only when the stored number changes.
                        EDP.SetValue(EQNum, EntryNum, Value, UnitType);
                    }
                }
            }

            // Runs even when no group matched the name.
            MarkDirty("");
        }

        #region ReadWriteXML

        public override void InputXML(XElement EDPNode)
        {
            clsEDPArray EDP = null;

            // Direction and the two betas go straight into fields, so their property setters do
            // not run here.
            _direction = (int)DalvoVel.SSXML.ReadXML(EDPNode, "Direction", 0, typeof(int));
            // Set before the groups are read, so it reaches only groups already in the list; each
            // loaded group takes its own NumEQs and array from its element.
            NumEQs = (int)DalvoVel.SSXML.ReadXML(EDPNode, "NumEQs", 0, typeof(int));
            _betaM = DalvoVel.SSXML.ReadXML(EDPNode, "BetaM", 0.0);
            _betaGM = DalvoVel.SSXML.ReadXML(EDPNode, "BetaGM", 0.0);

            // Loaded groups are appended to the existing list, and floor heights are not applied
            // here.
            foreach (XElement EDPArrayNode in EDPNode.Elements("EDPArray"))
            {
                EDP = new clsEDPArray();
                EDP.InputXML(EDPArrayNode);
                _EDPArrays.Add(EDP);
            }
        }


        public override void InputXMLold(XmlNode EDPNode)
        {

            XmlNode TheNode = null;

            //Number of EQs Associated with this fragility

            if (EDPNode == null)
            {
                // A null node is an error here, while absent child nodes below are skipped.
                throw new System.ArgumentException("Error reading XML source, no EDP (direction) Node");
            }

            TheNode = EDPNode.SelectSingleNode("Direction");

            if (TheNode != null)
            {
                if (TheNode.FirstChild != null)
                {
                    // int.Parse uses the current culture and throws on text that is not a whole
                    // number, unlike the invariant-culture parsing of the betas.
                    Direction = int.Parse(TheNode.FirstChild.Value.Trim());
                }
            }

            TheNode = EDPNode.SelectSingleNode("NumEQs");

            if (TheNode != null)
            {
                if (TheNode.FirstChild != null)
                {
                    NumEQs = int.Parse(TheNode.FirstChild.Value.Trim());
                }
            }

            //Get Drifts

            TheNode = EDPNode.SelectSingleNode("Drifts");

            if (TheNode != null)
            {
                if (TheNode.FirstChild != null)
                {
                    // The legacy layout holds one drift array; it goes into a group named "Story
                    // Drift Ratio" whose type is looked up by the name "Drift Ratio".
                    if (!DoesEDPGroupNameExist("Story Drift Ratio"))
                    {
                        CreateNewArrayGroup("Story Drift Ratio", clsEDPType.GetEDPTypeByName("Drift Ratio"));
                    }
                    // ReadMainArrayCSVString replaces the array and takes NumEQs and NumEntries
                    // from the CSV shape, so these override the sizes set above.
                    GetArrayByEDPGroupName("Story Drift Ratio").ReadMainArrayCSVString(TheNode.FirstChild.Value.Trim());



                    // The drift dispersion is read only when a Drifts value exists; a negative
                    // value throws in DispersionValue.
                    TheNode = EDPNode.SelectSingleNode("BetaAD");

                    if (TheNode != null)
                    {
                        if (TheNode.FirstChild != null)
                        {
                            GetArrayByEDPGroupName("Story Drift Ratio").DispersionValue = double.Parse(TheNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }
            }


            //Get Acceleration Array
            TheNode = EDPNode.SelectSingleNode("Acceleration");

            if (TheNode != null)
            {

                if (TheNode.FirstChild != null)
                {
                    // Same steps as the drift group, with BetaAA as the acceleration dispersion.
                    if (!DoesEDPGroupNameExist("Acceleration"))
                    {
                        CreateNewArrayGroup("Acceleration", clsEDPType.GetEDPTypeByName("Acceleration"));
                    }
                    GetArrayByEDPGroupName("Acceleration").ReadMainArrayCSVString(TheNode.FirstChild.Value.Trim());

                    //Get a Acc Beta
                    TheNode = EDPNode.SelectSingleNode("BetaAA");
                    if (TheNode != null)
                    {
                        if (TheNode.FirstChild != null)
                        {
                            GetArrayByEDPGroupName("Acceleration").DispersionValue = double.Parse(TheNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }
            }

            //Get EDPSimBetaModel
            TheNode = EDPNode.SelectSingleNode("BetaM");
            if (TheNode != null)
            {
                if (TheNode.FirstChild != null)
                {
                    // BetaM and BetaGM are read whether or not any array was found.
                    BetaM = double.Parse(TheNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            //Get EDPGMDispModel
            TheNode = EDPNode.SelectSingleNode("BetaGM");
            if (TheNode != null)
            {
                if (TheNode.FirstChild != null)
                {
                    BetaGM = double.Parse(TheNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            // Ends by marking the object new and then dirty.
            MarkNew();
            MarkDirty();
        }



        public override XElement OutputXML()
        {
            // The query yields one EDPArray element per group in list order; XElement flattens the
            // sequence into child elements, giving the layout InputXML reads back.
            XElement Output = new XElement("EDP", new object[] {
                
                    new XElement("Direction", Direction),
                    new XElement("NumEQs", NumEQs),
                    new XElement("BetaM", BetaM),
                    new XElement("BetaGM", BetaGM),
		            from EDPArray in this._EDPArrays
		            select EDPArray.OutputXML()                  
		        });
		  
                
            return Output;

        }


        #endregion

        #endregion
    }




}
