/*
 * Holds the set of collapse modes for a building, along with a shared beta, median, use flag and
 * floor count, and picks a mode from a random number. The floor count kept here is pushed into a
 * mode whenever the count changes, whenever NumModes adds a mode and whenever SetCollapseMode
 * stores one, so each mode's per-floor arrays are sized from it. GetEDPProbabilities turns the
 * mode probabilities into a descending list of thresholds. FindMode walks those thresholds and
 * returns a zero-based mode index. InputXML and OutputXML read and write the same element names,
 * with one CollapseMode child per mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BusinessRules;
using BusinessBase;

namespace PactNet.BuildingProject
{
    [System.Serializable]
    public class clsCollapseModes : clsBusinessBase<clsCollapseModes>
    {
       /// <summary>
       /// Owns the modes. The position in this list is the mode number used by GetCollapseMode,
       /// SetCollapseMode and FindMode.
       /// </summary>
       private clsBusinessBaseBindingList<clsCollapseMode> _allCollapseModes = new clsBusinessBaseBindingList<clsCollapseMode>();

        #region Properties

        private double _beta;
        private double _median ;
        private bool _useCollapse ;
        /// <summary>
        /// Floor count given to the modes. A mode's arrays hold one more entry than this, indexed 0
        /// to NumFloors.
        /// </summary>
        private int _numFloors;


        /// <summary>
        /// Gets/Sets if collapse is used
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool UseCollapse
        {
            get { return _useCollapse; }
            set {
                if (value != _useCollapse) {
                    _useCollapse = value;
                    MarkDirty(this.GetPropertySymbol(o => o.UseCollapse));
                }
            }
        }


        /// <summary>
        /// Gets/Sets all Collapse modes
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public clsBusinessBaseBindingList<clsCollapseMode> AllCollapseModes
        {
            get { return _allCollapseModes; }
            set {
                _allCollapseModes = value;
                // Replacing the list does not push _numFloors into the new modes, unlike
                // NumFloors, NumModes and SetCollapseMode.
                MarkDirty(this.GetPropertySymbol(o => o.AllCollapseModes));
            }
        }


        /// <summary>
        /// Gets/sets the beta value for all modes
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public double Beta
        {
            get { return _beta; }
            set {
                // The range check runs only when the value differs from the stored one. The field
                // starts at 0 and InputXML writes it directly, so 0 can still be held.
                if (value != _beta) {
                    if ((value <= 0)) {
                        throw new System.ArgumentException("Beta must be greater than 0");
                    }
                    _beta = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Beta));
                }
            }
        }

        /// <summary>
        /// Gets/Sets the median of the probability
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public double Median
        {
            get { return _median; }
            set {
                // As with Beta, the check is skipped when the value equals the stored one.
                if (value != _median) {
                    if ((value <= 0)) {
                        throw new System.ArgumentException("Median must be greater than 0");
                    }
                    _median = value;
                    MarkDirty(this.GetPropertySymbol(o => o.Median));
                }
            }
        }


        #endregion

        public clsCollapseMode GetCollapseMode(int ModeNum)
        {
            return _allCollapseModes [ModeNum];
        }

        /// <summary>
        /// Sets a new, or existing, collapse mode
        /// </summary>
        /// <param name="ModeNum"></param>
        /// <remarks></remarks>
        public void SetCollapseMode(int ModeNum, clsCollapseMode value)
        {
            // The mode is stored first and then given this object's floor count. A mode with a
            // different count is resized by its own NumFloors setter, and Array.Resize keeps the
            // values that still fit. A mode with the same count is left untouched.
            _allCollapseModes [ModeNum] = value;
            _allCollapseModes[ModeNum].NumFloors = _numFloors;
        }

        /// <summary>
        /// Gets or sets the number of collapse modes
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>Use this to set the number of collapse modes to the given quantity</remarks>
        public int NumModes
        {
            get { return _allCollapseModes.Count; }
            set {
                int i = 0;
                int L = 0;
                // Negative counts are refused, and zero empties the list.
                if ((value < 0)) {
                    throw new System.ArgumentException("Median must not be less than 0");
                }
                if ((value > _allCollapseModes.Count)) {
                    while (_allCollapseModes.Count < value) {
                        // AddNew appends a default mode, which is then sized to the current floor
                        // count.
                        _allCollapseModes.AddNew().NumFloors = this._numFloors;
                    }
                    MarkDirty("NumModes");
                } else if (value < _allCollapseModes.Count) {
                    L = _allCollapseModes.Count;
                    // Removes from the end so the lower-numbered modes keep their indices. For
                    // example, Count 5 and value 2 removes indices 4, 3 and 2.
                    for (i = L; i >= value + 1; i += -1) {
                        _allCollapseModes.RemoveAt(i - 1);
                    }
                    MarkDirty("NumModes");
                }
            }
        }

        /// <summary>
        /// The number of Floors
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int NumFloors
        {
            get { return _numFloors; }
            set {
                if (_numFloors != value) {
                    _numFloors = value;
                    // Each existing mode is resized to the new count, and MarkDirty fires once
                    // after the loop.
                    foreach (clsCollapseMode CollapseMode in _allCollapseModes) {
                        CollapseMode.NumFloors = this._numFloors;
                    }
                    MarkDirty("NumFloors");
                }
            }
        }

        /// <summary>
        /// Gets the Probabilites used for a given random value
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<double> GetEDPProbabilities()
        {
            List<double> probs = new List<double>();
            int i = 0;
            clsCollapseMode mode = null;
            // Builds one more entry than there are modes. Entry 0 is 1.0 and entry i+1 is entry i
            // minus mode i's probability, so probabilities 0.2 and 0.3 give 1.0, 0.8, 0.5.
            probs.Add(1.0);
            for (i = 0; i <= _allCollapseModes.Count - 1; i++) {
                mode = _allCollapseModes[i];
                probs.Add(probs[i] - mode.Probability);
            }
            return probs;
        }

        /// <summary>
        /// Finds which mode to use
        /// </summary>
        /// <param name="CollapseModeRand"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int FindMode(double CollapseModeRand)
        {
            List<double> probs = GetEDPProbabilities();
            for (int i = 0; i <= probs.Count - 1; i++) {
                // With thresholds 1.0, 0.8, 0.5, a value of 0.9 first exceeds entry 1 and returns
                // mode 0, while 0.6 first exceeds entry 2 and returns mode 1. A value above 1.0
                // exceeds entry 0 and returns -1.
                if (CollapseModeRand > probs[i]) {
                    return i - 1;
                }
            }
            // Reached when the value exceeds none of the thresholds, such as 0.3 with 1.0, 0.8,
            // 0.5, or any value when there are no modes and the value is at most 1.0.
            throw new System.ApplicationException("Bug in clsCollapseModes.FindMode or bad data");
        }

        /// <summary>
        /// Input from xml data
        /// </summary>
        /// <param name="CollapsesNode"></param>
        /// <remarks></remarks>
        public override void InputXML(XElement CollapsesNode)
        {
            clsCollapseMode mode = null;
            // Fields are written directly, so the Beta and Median checks and MarkDirty are
            // skipped, and missing elements leave 0 or false.
            _useCollapse = DalvoVel.SSXML.ReadXML(CollapsesNode, "UseCollapse", false);
            _numFloors = (int)DalvoVel.SSXML.ReadXML(CollapsesNode, "NumFloors", 0, typeof(int));
            _beta = DalvoVel.SSXML.ReadXML(CollapsesNode, "Beta", 0.0);
            _median = DalvoVel.SSXML.ReadXML(CollapsesNode, "Median", 0.0);
            // Each mode reads its own NumFloors from its node, and the count read above is not
            // pushed into it. New modes are appended after any already in the list.
            foreach (XElement CollapseModeNode in CollapsesNode.Elements ("CollapseMode")) {
                mode = new clsCollapseMode();
                mode.InputXML(CollapseModeNode);
                _allCollapseModes.Add(mode);
            }
        }

        /// <summary>
        /// Output as Xml
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override XElement OutputXML()
        {
            // The query yields one CollapseMode element per mode in list order, which is the shape
            // InputXML reads back.
            XElement CollapsesNode = new XElement("CollapseModes", new XElement("UseCollapse", UseCollapse), new XElement("NumFloors", NumFloors), new XElement("Beta", Beta), new XElement("Median", Median), from CollapseModeObject in _allCollapseModes select CollapseModeObject.OutputXML());
            return CollapsesNode;
        }
    }
}
