using System;
using System.Xml.Linq;
using BusinessBase;
using DalvoVel;

namespace PactNet.Fragilities
{
    /// <summary>
    /// One damage state of a damage state group. It may hold a consequence group, and a group of sub-states of its own
    /// </summary>
    [Serializable()]
    public abstract class clsFragDamageState : clsBusinessBase<clsFragDamageState>
    {
        private string _description = "";
        private string _name = "";
        private string _damageImageName = "";
        private string _damageImagePath = "";
        private clsFragDamageStates _subStates;
        private clsFragConsequenceGroup _consequenceGroup;

        public string Description
        {
            get { return _description; }
            set { if (_description != value) { _description = value; MarkDirty("Description"); } }
        }

        public string Name
        {
            get { return _name; }
            set { if (_name != value) { _name = value; MarkDirty("Name"); } }
        }

        /// <summary>
        /// File name of the damage image, kept in the fragility's folder
        /// </summary>
        public string DamageImageName
        {
            get { return _damageImageName; }
            set { if (_damageImageName != value) { _damageImageName = value; MarkDirty("DamageImageName"); } }
        }

        /// <summary>
        /// Folder (ending in a separator) where the damage image is now; not saved
        /// </summary>
        public string DamageImagePath
        {
            get { return _damageImagePath; }
            set { _damageImagePath = value; }
        }

        public clsFragDamageStates SubStates
        {
            get { return _subStates; }
            set { _subStates = value; MarkDirty("SubStates"); }
        }

        public clsFragConsequenceGroup ConsequenceGroup
        {
            get { return _consequenceGroup; }
            set { _consequenceGroup = value; MarkDirty("ConsequenceGroup"); }
        }

        /// <summary>
        /// Adds the values that define the probability of this state (they precede any nested element)
        /// </summary>
        protected abstract void OutputValuesXML(XElement DamageStateNode);

        protected abstract void InputValuesXML(XElement DamageStateNode);

        public override XElement OutputXML()
        {
            XElement DamageStateNode = new XElement("DamageState",
                new XElement("Description", Description),
                new XElement("Name", Name),
                new XElement("DamageImageName", DamageImageName));
            OutputValuesXML(DamageStateNode);
            if (ConsequenceGroup != null) DamageStateNode.Add(ConsequenceGroup.OutputXML());
            if (SubStates != null) DamageStateNode.Add(SubStates.OutputXML());
            return DamageStateNode;
        }

        public override void InputXML(XElement DamageStateNode)
        {
            Description = SSXML.ReadXML(DamageStateNode, "Description", "");
            Name = SSXML.ReadXML(DamageStateNode, "Name", "");
            DamageImageName = SSXML.ReadXML(DamageStateNode, "DamageImageName", "");
            InputValuesXML(DamageStateNode);

            _consequenceGroup = null;
            if (DamageStateNode.Element("ConsequenceGroup") != null)
            {
                _consequenceGroup = new clsFragConsequenceGroup();
                _consequenceGroup.InputXML(DamageStateNode.Element("ConsequenceGroup"));
            }
            _subStates = null;
            if (DamageStateNode.Element("DamageStates") != null)
            {
                _subStates = new clsFragDamageStates();
                _subStates.InputXML(DamageStateNode.Element("DamageStates"));
            }
        }
    }

    /// <summary>
    /// A state of a sequential group, reached when the demand passes a lognormal limit (Median, Beta)
    /// </summary>
    [Serializable()]
    public class clsFragSeqDamageState : clsFragDamageState
    {
        private double _median;
        private double _beta;

        public double Median
        {
            get { return _median; }
            set { if (_median != value) { _median = value; MarkDirty("Median"); } }
        }

        public double Beta
        {
            get { return _beta; }
            set { if (_beta != value) { _beta = value; MarkDirty("Beta"); } }
        }

        protected override void OutputValuesXML(XElement DamageStateNode)
        {
            DamageStateNode.Add(new XElement("Median", Median), new XElement("Beta", Beta));
        }

        protected override void InputValuesXML(XElement DamageStateNode)
        {
            Median = (double)SSXML.ReadXML(DamageStateNode, "Median", 0.0);
            Beta = (double)SSXML.ReadXML(DamageStateNode, "Beta", 0.0);
        }
    }

    /// <summary>
    /// A state of a mutually exclusive or simultaneous group, given by its probability (Percent, 0-1) given the group occurs
    /// </summary>
    [Serializable()]
    public abstract class clsFragPercentDamageState : clsFragDamageState
    {
        private double _percent;

        public double Percent
        {
            get { return _percent; }
            set { if (_percent != value) { _percent = value; MarkDirty("Percent"); } }
        }

        protected override void OutputValuesXML(XElement DamageStateNode)
        {
            DamageStateNode.Add(new XElement("Percent", Percent));
        }

        protected override void InputValuesXML(XElement DamageStateNode)
        {
            Percent = (double)SSXML.ReadXML(DamageStateNode, "Percent", 0.0);
        }
    }

    /// <summary>
    /// A state of a mutually exclusive group: the group's Percents add up to 1
    /// </summary>
    [Serializable()]
    public class clsFragMutExDamageState : clsFragPercentDamageState
    {
    }

    /// <summary>
    /// A state of a simultaneous group: its Percent is independent of the others
    /// </summary>
    [Serializable()]
    public class clsFragSimultDamageState : clsFragPercentDamageState
    {
    }
}
