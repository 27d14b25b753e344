/*
 * Abstract base for the EDP data of one direction. It holds the direction number, floor count,
 * earthquake count, two uncertainty betas and a list of clsEDPArray groups, and leaves sizing,
 * storage rules and XML reading to subclasses. The Direction, BetaM and BetaGM setters act only
 * when the value changes. Direction rejects values above 2, and the betas reject negatives; each
 * marks the object dirty after a change.
 */
using System;
using System.Collections.Generic;
using DalvoVel;
using static DalvoVel.SSLocalization;
using PactNet.Fragilities;
using System.Xml;
using System.Xml.Linq;
using BusinessBase;

namespace PactNet.BuildingProject
{
    public abstract class clsEDPInput : clsBusinessBase<clsEDPInput>
    {
        public enum RunTypes
        {
            NonLinear,
            Simplified,
        }

        /// <summary>
        /// Internal, so subclasses can write the fields directly, as the simplified InputXML does,
        /// which skips the setters' checks.
        /// </summary>
        internal int _direction = 0;
        internal int _numFloors = 0;
        internal int _numEQs = 0;
        /// <summary>
        /// The last list passed to SetFloorHeights, kept so that groups created later can be sized
        /// to it.
        /// </summary>
        internal SortableBindingList<Measurement> _lastFloorHeights;
        internal double _betaM = 0;
        internal double _betaGM = 0;
        internal clsBusinessBaseBindingList<clsEDPArray> _EDPArrays = new clsBusinessBaseBindingList<clsEDPArray>();

        internal clsEDPInput() {}
        public clsEDPInput(XmlNode XMLElement) { this.InputXMLold(XMLElement); }
        public clsEDPInput(XElement XMLElement) { this.InputXML(XMLElement); }
        /// <summary>
        /// NumEQs and SetFloorHeights are abstract, so the subclass overrides run here, before the
        /// subclass constructor body. At this point the group list is still empty, so they only set
        /// counts. The object is then flagged new and dirty.
        /// </summary>
        public clsEDPInput(int TempDirection, int TempNumEqs, SortableBindingList<Measurement> HeightArray)
        {
            Direction = TempDirection;
            this.NumEQs = TempNumEqs;
            SetFloorHeights(HeightArray);
            MarkNew();
            MarkDirty();
        }

        public int Direction
        {
            get { return _direction; }
            set
            {
                if (value != _direction)
                {
                    if (value > 2)
                        throw new ArgumentException("The maximum direction num is " + 2);

                    _direction = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Counts group entries in the list, not distinct EDP types.
        /// </summary>
        public int NumEDPGroups
        {
            get { return _EDPArrays.Count; }
        }
        public double BetaM
        {
            get { return _betaM; }
            set
            {
                if (value != _betaM)
                {
                    if (value < 0)
                        throw new ArgumentException("Modeling Uncertainty Beta must be greater than or equal to 0");

                    _betaM = value;
                    MarkDirty();
                }
            }
        }
        public double BetaGM
        {
            get { return _betaGM; }
            set
            {
                if (value != _betaGM)
                {
                    if (value < 0)
                        throw new ArgumentException("Ground Motion Beta must be greater than or equal to 0");

                    _betaGM = value;
                    MarkDirty();
                }
            }
        }
        public int NumFloors
        {
            get { return _numFloors; }
        }

        /// <summary>
        /// Returns the first group whose name is exactly equal (case-sensitive) or null. Callers
        /// such as GetDispersion check existence first so they never dereference null.
        /// </summary>
        public clsEDPArray GetArrayByEDPGroupName(string EDPGroupName)
        {
            for (int i = 0; i <= _EDPArrays.Count - 1; i++)
            {
                if ((_EDPArrays[i].EDPGroupName == EDPGroupName))
                {
                    return _EDPArrays[i];
                }
            }
            return null;
        }


        /// <summary>
        /// Subclasses sync their groups to this name-to-type map, adding groups that are missing
        /// and dropping ones no longer listed.
        /// </summary>
        public abstract void SetAllEDPNamesUsed(Dictionary<string, clsEDPType> AllEDPsUsed);
        //This function could potentially be made public to extend the possible ways to analyze buildings.
        internal abstract clsEDPArray CreateNewArrayGroup(string GroupName, clsEDPType NewEDPType);
        public abstract bool DoesEDPGroupNameExist(string theEDPGroupName);

        public abstract int NumLevels(string EDPGroupName);
        public abstract void SetFloorHeights(SortableBindingList<Measurement> HeightArray);

        /// <summary>
        /// Abstract so a subclass can impose its own rule; the simplified form always stores 1.
        /// </summary>
        public abstract int NumEQs { get; set; }
        public abstract double GetEDPData(int EQNum, int EntryNum, string EDPGroupName, Unit UnitType);

        public abstract Dictionary<string, clsEDPType> GetAllUsedEDPGroupNames();
        public abstract void SetEDPData(int EQNum, int EntryNum, string EDPGroupName, double Value, Unit UnitType);

        public abstract override void InputXML(XElement EDPNode);
        public abstract void InputXMLold(XmlNode EDPNode);

        public abstract override XElement OutputXML();
    }
}
