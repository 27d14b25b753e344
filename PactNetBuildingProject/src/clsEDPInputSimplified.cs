/*
 * Implements EDP input in which every group holds a single ground motion plus one dispersion
 * value. Groups are created through SetAllEDPNamesUsed or CreateNewArrayGroup and get their entry
 * count from the floor count and the group type's dimension. SetFloorHeights resizes every group
 * when the floor list changes, and CreateNewArrayGroup calls it again so new groups follow the
 * last heights. GetEDPData and SetEDPData find a group by name and check the earthquake and entry
 * numbers before delegating to clsEDPArray. InputXMLold converts a legacy layout into fixed drift
 * and acceleration groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalvoVel;
using static DalvoVel.SSLocalization;
using PactNet.Fragilities;
using BusinessBase;
using System.Xml;
using System.Xml.Linq;

namespace PactNet.BuildingProject
{
    public class clsEDPInputSimplified : clsEDPInput
    {
        internal clsEDPInputSimplified() { }
        public clsEDPInputSimplified(XmlNode XMLElement) { this.InputXMLold(XMLElement); }
        public clsEDPInputSimplified(XElement XMLElement) { this.InputXML(XMLElement); }
        public clsEDPInputSimplified(int TempDirection, int TempNumEqs, SortableBindingList<Measurement> HeightArray) :
            base(TempDirection, TempNumEqs, HeightArray) { }

        /// <summary>
        /// An unknown name throws a plain Exception here, whereas SetDispersion throws
        /// ArgumentException.
        /// </summary>
        public double GetDispersion(string EDPGroupName)
        {
            if (DoesEDPGroupNameExist(EDPGroupName) == false)
                throw new Exception("EDP Group name " + EDPGroupName + " does not exist");

            return GetArrayByEDPGroupName(EDPGroupName).DispersionValue;
        }
        public void SetDispersion(string EDPGroupName, double NewDispersion)
        {
            if (DoesEDPGroupNameExist(EDPGroupName) == false)
                throw new ArgumentException("EDP Group name " + EDPGroupName + " does not exist");

            GetArrayByEDPGroupName(EDPGroupName).DispersionValue = NewDispersion;
        }
        /// <summary>
        /// Missing names are created with their type, and groups whose names are not in the map are
        /// removed along with their data. A name that already exists keeps its current type and
        /// values even if the map gives a different type. The removal loop runs backwards so that
        /// RemoveAt never shifts an unvisited group into the index just checked.
        /// </summary>
        public override void SetAllEDPNamesUsed(Dictionary<string, clsEDPType> AllEDPsUsed)
        {
            //add new groups
            foreach (string EDPGroupName in AllEDPsUsed.Keys)
            {
                clsEDPType EDPType = AllEDPsUsed[EDPGroupName];
                if (DoesEDPGroupNameExist(EDPGroupName) == false)
                {
                    CreateNewArrayGroup(EDPGroupName, EDPType);
                }
            }

            // remove old groups
            for (int i = _EDPArrays.Count - 1; i >= 0; i--)
            {
                if (!AllEDPsUsed.ContainsKey(_EDPArrays[i].EDPGroupName))
                {
                    _EDPArrays.RemoveAt(i);
                }

            }
        }
        /// <summary>
        /// The entry count follows the dimension. With 3 floors, NumLevels gives 3 entries,
        /// NumLevelsPlusOne gives 4 and SingleValue gives 1. Any other dimension leaves NumEntries
        /// as clsEDPArray set it. NumEQs is copied from this object and is 1 once the setter has
        /// run.
        /// </summary>
        internal override clsEDPArray CreateNewArrayGroup(string GroupName, clsEDPType NewEDPType)
        {
            if (DoesEDPGroupNameExist(GroupName) == false)
            {
                var edpArray = new clsEDPArray();
                edpArray.EDPGroupName = GroupName;
                edpArray.EDPType = NewEDPType;
                edpArray.NumEQs = this.NumEQs;
                if (NewEDPType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    edpArray.NumEntries = NumFloors;
                }
                else if (NewEDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    edpArray.NumEntries = NumFloors + 1;
                }
                else if (NewEDPType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    edpArray.NumEntries = 1;
                }
                _EDPArrays.Add(edpArray);
                // Re-applies the stored heights to every group. If no heights were stored, it
                // returns early and the count set above stands.
                SetFloorHeights(_lastFloorHeights);
                return edpArray;
            }
            else
                throw new ArgumentException("CLSEDPInput:CreateNewArray : EDPType " + NewEDPType.TypeName + " already exists");
        }
        public override bool DoesEDPGroupNameExist(string theEDPGroupName)
        {
            for (int i = 0; i <= _EDPArrays.Count - 1; i++)
            {
                if ((_EDPArrays[i].EDPGroupName == theEDPGroupName))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike GetArrayByEDPGroupName, an unknown name throws instead of returning null.
        /// </summary>
        public override int NumLevels(string EDPGroupName)
        {
            foreach (clsEDPArray edpArray in _EDPArrays)
            {
                if (edpArray.EDPGroupName == EDPGroupName)
                    return edpArray.NumEntries;
            }
            throw new Exception(EDPGroupName + " not found");
        }
        /// <summary>
        /// The reference is stored before the null check, so a null call makes later group creation
        /// skip resizing. With null, the floor count and all group sizes keep their previous
        /// values.
        /// </summary>
        public override void SetFloorHeights(SortableBindingList<Measurement> HeightArray)
        {
            clsEDPType EDPType = null;
            int i = 0;

            _lastFloorHeights = HeightArray;
            if (HeightArray == null)
                return;
            _numFloors = HeightArray.Count();
            MarkDirty();

            //adjust _EDPArrays to new floor heights
            for (i = 0; i <= _EDPArrays.Count - 1; i++)
            {
                EDPType = _EDPArrays[i].EDPType;
                if (EDPType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    _EDPArrays[i].NumEntries = HeightArray.Count; // as for each floor
                }
                else if (EDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    _EDPArrays[i].NumEntries = HeightArray.Count + 1; // as for each floor
                }
                else if (EDPType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    _EDPArrays[i].NumEntries = 1; //1 for no floor dependence
                }
            } 
        }

        /// <summary>
        /// Any assigned value becomes 1 for this object and for every existing group, so loading
        /// from XML or constructing with a larger count still yields one earthquake.
        /// </summary>
        public override int NumEQs
        {
            get { return _numEQs; }
            set
            {
                _numEQs = 1;
                MarkDirty();

                //simplifieds always 1 ground motion. disregard passed value
                for (int j = 0; j <= _EDPArrays.Count - 1; j++)
                {
                    _EDPArrays[j].NumEQs = 1;
                }

            }
        }
        /// <summary>
        /// An EQNum above NumEQs throws, and an EntryNum above the group's NumEntries throws. Lower
        /// bounds are left to clsEDPArray.GetValue. An unknown group name returns 0 rather than
        /// throwing.
        /// </summary>
        public override double GetEDPData(int EQNum, int EntryNum, string EDPGroupName, Unit UnitType)
        {
            if (EQNum > this.NumEQs)
                throw new ArgumentException("Illegal earthquake number");
            
            foreach (clsEDPArray edpArray in _EDPArrays)
            {
                if (edpArray.EDPGroupName == EDPGroupName)
                {
                    if (EntryNum > edpArray.NumEntries)
                        throw new ArgumentException("Illegal floor number");
                    else
                        return edpArray.GetValue(EQNum, EntryNum, UnitType);
                }
            }
            return 0;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two groups share a name.
        /// </summary>
        public override Dictionary<string, clsEDPType> GetAllUsedEDPGroupNames()
        {
            var AllEDPs = new Dictionary<string, clsEDPType>();
            foreach (var EDPArray in _EDPArrays)
                AllEDPs.Add(EDPArray.EDPGroupName, EDPArray.EDPType);

            return AllEDPs;
        }
        /// <summary>
        /// Writes to every group with a matching name, and marks the object dirty even when no
        /// group matched.
        /// </summary>
        public override void SetEDPData(int EQNum, int EntryNum, string EDPGroupName, double Value, Unit UnitType)
        {
            if (EQNum > this.NumEQs)
                throw new ArgumentException("Illegal earthquake number");

            foreach (clsEDPArray edpArray in _EDPArrays)
            {
                if (edpArray.EDPGroupName == EDPGroupName)
                {
                    if (EntryNum > edpArray.NumEntries)
                        throw new ArgumentException("Illegal floor number");
                    else
                        edpArray.SetValue(EQNum, EntryNum, Value, UnitType);
                }
            }
            MarkDirty("");
        }
        /// <summary>
        /// Direction and both betas go straight into the fields, skipping the setters' range
        /// checks. NumEQs goes through the setter and so becomes 1. Groups are appended with their
        /// stored sizes, and no floor heights are read here, so NumFloors keeps its current value.
        /// </summary>
        public override void InputXML(XElement EDPNode)
        {
            clsEDPArray edpArray = null;
            _direction = ((int)(SSXML.ReadXML(EDPNode, "Direction", 0, typeof(int))));
            NumEQs = ((int)(SSXML.ReadXML(EDPNode, "NumEQs", 0, typeof(int))));
            _betaM = SSXML.ReadXML(EDPNode, "BetaM", 0.0);
            _betaGM = SSXML.ReadXML(EDPNode, "BetaGM", 0.0);
            foreach (XElement EDPArrayNode in EDPNode.Elements("EDPArray"))
            {
                edpArray = new clsEDPArray();
                edpArray.InputXML(EDPArrayNode);
                _EDPArrays.Add(edpArray);
            }
        }
        /// <summary>
        /// Reads the legacy layout through the validating setters. BetaM and BetaGM are read before
        /// the arrays because each legacy group's dispersion combines them with a per-group beta.
        /// For example, BetaM 0.3, BetaGM 0.4 and BetaAD 1.2 give sqrt(0.09 + 0.16 + 1.44) = 1.3.
        /// </summary>
        public override void InputXMLold(XmlNode EDPNode)
        {
            XmlNode TempNode = null;
            if (EDPNode == null)
            {
                throw new ArgumentException("Error reading XML source, no EDP (direction) Node");
            }
            TempNode = EDPNode.SelectSingleNode("Direction");
            if (TempNode != null)
            {
                if (TempNode.FirstChild != null)
                {
                    Direction = (Convert.ToInt32(TempNode.FirstChild.Value.Trim()));
                }
            }
            TempNode = EDPNode.SelectSingleNode("NumEQs");
            if (TempNode != null)
            {
                if (TempNode.FirstChild != null)
                {
                    NumEQs = (Convert.ToInt32(TempNode.FirstChild.Value.Trim()));
                }
            }
            TempNode = EDPNode.SelectSingleNode("BetaM");
            if (TempNode != null)
            {
                if (TempNode.FirstChild != null)
                {
                    BetaM = (Convert.ToDouble(TempNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            TempNode = EDPNode.SelectSingleNode("BetaGM");
            if (TempNode != null)
            {
                if (TempNode.FirstChild != null)
                {
                    BetaGM = (Convert.ToDouble(TempNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            TempNode = EDPNode.SelectSingleNode("Drifts");
            double TempDbl = 0;
            if (TempNode != null)
            {
                if (TempNode.FirstChild != null)
                {
                    //old files had no group name, so use the default drift name or the default acceleration name
                    if (DoesEDPGroupNameExist("Story Drift Ratio") == false)
                        CreateNewArrayGroup("Story Drift Ratio", clsEDPType.GetEDPTypeByName("Drift Ratio"));

                    // The group was sized from NumFloors at creation, which is 0 when reached
                    // through the XmlNode constructor. The CSV text is parsed by clsEDPArray.
                    GetArrayByEDPGroupName("Story Drift Ratio").ReadMainArrayCSVString(TempNode.FirstChild.Value.Trim());


                    // BetaAD is read only when a Drifts value exists. Without it, the group keeps
                    // clsEDPArray's own dispersion.
                    TempNode = EDPNode.SelectSingleNode("BetaAD");
                    if (TempNode != null)
                    {
                        if (TempNode.FirstChild != null)
                        {
                            TempDbl = (Convert.ToDouble(TempNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture));
                            GetArrayByEDPGroupName("Story Drift Ratio").DispersionValue = Math.Sqrt(Math.Pow(BetaM, 2) + Math.Pow(BetaGM, 2) + Math.Pow(TempDbl, 2));
                        }
                    }

                }
            }
            TempNode = EDPNode.SelectSingleNode("Acceleration");
            if (TempNode != null)
            {
                if (TempNode.FirstChild != null)
                {
                    //old files had no group name, so use the default drift name or the default acceleration name
                    if (DoesEDPGroupNameExist("Acceleration") == false)
                        CreateNewArrayGroup("Acceleration", clsEDPType.GetEDPTypeByName("Acceleration"));

                    GetArrayByEDPGroupName("Acceleration").ReadMainArrayCSVString(TempNode.FirstChild.Value.Trim());

                    // BetaAA plays the same role for the acceleration group, using the same
                    // root-sum-of-squares formula.
                    TempNode = EDPNode.SelectSingleNode("BetaAA");
                    if (TempNode != null)
                    {
                        if (TempNode.FirstChild != null)
                        {
                            TempDbl = (Convert.ToDouble(TempNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture));
                            GetArrayByEDPGroupName("Acceleration").DispersionValue = Math.Sqrt(Math.Pow(BetaM, 2) + Math.Pow(BetaGM, 2) + Math.Pow(TempDbl, 2));
                        }
                    }
                }
            }
            // A legacy load ends flagged new and dirty, while InputXML sets neither flag.
            MarkNew();
            MarkDirty();
        }

        /// <summary>
        /// The EDPType attribute names the subclass. Floor heights and floor count are not part of
        /// the output.
        /// </summary>
        public override XElement OutputXML()
        {
            var oXMLDoc = new XElement("EDP",
                new XAttribute("EDPType", "Simplified"),
                new XElement("Direction", Direction),
                new XElement("NumEQs", NumEQs),
                new XElement("BetaM", BetaM),
                new XElement("BetaGM", BetaGM),
                from EDPArray in _EDPArrays
                select EDPArray.OutputXML());
            return oXMLDoc;
        }
    }
}
