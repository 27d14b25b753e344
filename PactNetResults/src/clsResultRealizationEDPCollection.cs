/*
 * Holds the per-realization data for one EDP type as four arrays of the same shape: the EDP
 * values, the random numbers, the medians and the betas. The indexer and the NumDirections and
 * NumValues properties all work on the values array; the other three arrays are reached only
 * through their own setters and getters. OutputXML writes each array's text form under a named
 * child of an EDPInfo element. InputXML reads those same child names back, restores the type by
 * its name and rebuilds all four arrays.
 */
using System;
using System.Xml.Linq;
using DalvoVel;
using PactNet.Fragilities;

namespace PactNet.Results
{
    /// <summary>The EDPs of one realization for one EDP group. The first index is the direction (0-Direction1, 1-Direction2, 2-NonDirectional), the second the floor or story.</summary>
    [Serializable]
    public class clsResultRealizationEDPCollection
    {
        /// <summary>
        /// Written to XML as its TypeName and looked up again by that name in InputXML.
        /// </summary>
        private clsEDPType _EDPType;
        /// <summary>
        /// The indexer and both size properties read only this array, so the reported sizes are the
        /// sizes of the values array.
        /// </summary>
        private Array2D _values;
        private Array2D _rands;
        private Array2D _medians;
        private Array2D _betas;

        /// <summary>
        /// Creates all four arrays with the same sizes; NumDirections becomes the first index and
        /// NumValues the second.
        /// </summary>
        public clsResultRealizationEDPCollection(clsEDPType EDPType, int NumDirections, int NumValues)
        {
            _EDPType = EDPType;
            _values = new Array2D(NumDirections, NumValues);
            _rands = new Array2D(NumDirections, NumValues);
            _medians = new Array2D(NumDirections, NumValues);
            _betas = new Array2D(NumDirections, NumValues);
        }

        /// <summary>
        /// Every field comes from InputXML, so the node must carry the child elements that
        /// OutputXML writes.
        /// </summary>
        public clsResultRealizationEDPCollection(XElement EDPInfoNode)
        {
            InputXML(EDPInfoNode);
        }

        public double this[int Dir, int Value]
        {
            get { return _values[Dir, Value]; }
            set { _values[Dir, Value] = value; }
        }

        public int NumDirections
        {
            get { return _values.Dimension1; }
        }

        public int NumValues
        {
            get { return _values.Dimension2; }
        }

        public clsEDPType EDPType
        {
            get { return _EDPType; }
            set { _EDPType = value; }
        }

        /// <summary>
        /// Gives direct access to the array that SetMedian fills.
        /// </summary>
        public Array2D InternalMedianArray
        {
            get { return _medians; }
        }

        public Array2D InternalBetaArray
        {
            get { return _betas; }
        }

        public void SetRand(int Dir, int Value, double Rand)
        {
            _rands[Dir, Value] = Rand;
        }

        public double GetRand(int Dir, int Value)
        {
            return _rands[Dir, Value];
        }

        public void SetBeta(int Dir, int Value, double Beta)
        {
            _betas[Dir, Value] = Beta;
        }

        public void SetMedian(int Dir, int Value, double Median)
        {
            _medians[Dir, Value] = Median;
        }

        public void InputXML(XElement EDPInfoNode)
        {
            // Each child is read as a string with an empty default, and the element names match
            // those used in OutputXML.
            _EDPType = clsEDPType.GetEDPTypeByName((string)SSXML.ReadXML(EDPInfoNode, "EDPTypeName", "", typeof(string)));
            // Each array is rebuilt on its own from its stored text, so here the shapes follow the
            // XML and are not forced to match.
            _values = new Array2D((string)SSXML.ReadXML(EDPInfoNode, "Values", "", typeof(string)));
            _rands = new Array2D((string)SSXML.ReadXML(EDPInfoNode, "Rands", "", typeof(string)));
            _medians = new Array2D((string)SSXML.ReadXML(EDPInfoNode, "Medians", "", typeof(string)));
            _betas = new Array2D((string)SSXML.ReadXML(EDPInfoNode, "Betas", "", typeof(string)));
        }

        public XElement OutputXML()
        {
            // These element names must stay in step with the names read in InputXML.
            return new XElement("EDPInfo",
                new XElement("EDPTypeName", _EDPType.TypeName),
                new XElement("Values", _values.ToString()),
                new XElement("Rands", _rands.ToString()),
                new XElement("Medians", _medians.ToString()),
                new XElement("Betas", _betas.ToString()));
        }
    }
}
