using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BusinessBase;
using DalvoVel;

namespace PactNet.Fragilities
{
    /// <summary>
    /// A group of damage states of one type (sequential, mutually exclusive or simultaneous).
    /// The states keep the order they were added in: state n of the group is damage state n.
    /// </summary>
    [Serializable()]
    public class clsFragDamageStates : clsBusinessBase<clsFragDamageStates>
    {
        private clsFragilityCurve.FragTypes _dSGroupType = clsFragilityCurve.FragTypes.Unknown;
        private clsBusinessBaseBindingList<clsFragDamageState> _states = new clsBusinessBaseBindingList<clsFragDamageState>();

        public clsFragilityCurve.FragTypes DSGroupType
        {
            get { return _dSGroupType; }
            set { if (_dSGroupType != value) { _dSGroupType = value; MarkDirty("DSGroupType"); } }
        }

        public clsBusinessBaseBindingList<clsFragDamageState> States
        {
            get { return _states; }
        }

        public int Count()
        {
            return _states.Count;
        }

        public clsFragDamageState GetState(int Index)
        {
            return _states[Index];
        }

        /// <summary>
        /// Adds a new state of the kind this group holds, so the group type must be set first
        /// </summary>
        public clsFragDamageState AddState()
        {
            clsFragDamageState NewState;
            if (DSGroupType == clsFragilityCurve.FragTypes.MutuallyExclusive) NewState = new clsFragMutExDamageState();
            else if (DSGroupType == clsFragilityCurve.FragTypes.Simultaneous) NewState = new clsFragSimultDamageState();
            else NewState = new clsFragSeqDamageState();
            _states.Add(NewState);
            MarkDirty("States");
            return NewState;
        }

        /// <summary>
        /// Copies the damage images of every state (sub-states included) into NewFolder: from where the image is now, else from OldFolder
        /// </summary>
        public void SaveImages(string OldFolder, string NewFolder)
        {
            foreach (clsFragDamageState State in _states)
            {
                if (!string.IsNullOrEmpty(State.DamageImageName))
                {
                    string Source = (string.IsNullOrEmpty(State.DamageImagePath) ? OldFolder : State.DamageImagePath) + State.DamageImageName;
                    string Target = NewFolder + State.DamageImageName;
                    if (Source != Target && File.Exists(Source)) File.Copy(Source, Target, true);
                    State.DamageImagePath = NewFolder;
                }
                if (State.SubStates != null) State.SubStates.SaveImages(OldFolder, NewFolder);
            }
        }

        /// <summary>
        /// Points every image at the fragility's folder, and drops the names of images that are not there
        /// </summary>
        public void FixBadImageNames(string FragilityFolder)
        {
            if (!FragilityFolder.EndsWith("\\")) FragilityFolder += "\\";
            foreach (clsFragDamageState State in _states)
            {
                State.DamageImagePath = FragilityFolder;
                if (!string.IsNullOrEmpty(State.DamageImageName) && !File.Exists(FragilityFolder + State.DamageImageName)) State.DamageImageName = "";
                if (State.SubStates != null) State.SubStates.FixBadImageNames(FragilityFolder);
            }
        }

        public override XElement OutputXML()
        {
            return new XElement("DamageStates",
                new XElement("DSGroupType", DSGroupType),
                from State in _states select State.OutputXML());
        }

        public override void InputXML(XElement DamageStatesNode)
        {
            DSGroupType = SSXML.ReadXML(DamageStatesNode, "DSGroupType", clsFragilityCurve.FragTypes.Unknown);
            _states.Clear();
            foreach (XElement DamageStateNode in DamageStatesNode.Elements("DamageState"))
            {
                AddState().InputXML(DamageStateNode);
            }
        }

        /// <summary>
        /// Files of the old format carry no damage states this version can read
        /// </summary>
        public void InputXMLOld(XmlDocument WholeOldFragilityDocument)
        {
            throw new NotSupportedException("The damage states of an old-format fragility file can not be read; import the fragility again");
        }
    }
}
