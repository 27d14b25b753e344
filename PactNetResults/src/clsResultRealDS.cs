/*
 * Records one realized damage state: a PathName, the quantity of units in that state, and a
 * red-tag fraction sampled at construction. GetFragID and GetTopLevelDS parse PathName. InputXML
 * and OutputXML store and restore all four fields by element name.
 */
using System;
using System.Xml.Linq;
using DalvoVel;
using PactNet.Shared;
using PactNet.Fragilities;

namespace PactNet.Results
{
    [Serializable()]
    public class clsResultRealDS {
        /// <summary>
        /// Expected as text before a '|', then an integer, then '/'. For example, "A|2/1" gives
        /// fragment "A" and top-level state 2.
        /// </summary>
        public string PathName;
        internal SSRandom RandomObject;

        public double QuantityInThisDamageState;
        public double RedTaggablePercentNeeded;
        public double RedTaggablePercentRand;

        public clsResultRealDS(XElement RealDSNode)
        {
            InputXML(RealDSNode);
        }

        public string GetFragID
        {
            get
            {
                // Returns the text before the first '|'. Without a '|', IndexOf gives -1 and
                // Substring throws ArgumentOutOfRangeException; a null PathName throws
                // NullReferenceException.
                return PathName.Substring(0, PathName.IndexOf("|"));
            }
        }


        public int GetTopLevelDS
        {
            get
            {
                // Parses the text between the first '|' and the first '/'. If '/' is missing or
                // comes before '|', the length goes negative and Substring throws. Non-numeric
                // text makes int.Parse throw FormatException.
                return int.Parse(PathName.Substring(PathName.IndexOf("|") + 1, PathName.IndexOf("/") - PathName.IndexOf("|") - 1));
                
            }
        }
        /// <summary>
        /// Sets neither PathName nor QuantityInThisDamageState. When the group cannot cause a red
        /// tag, both red-tag fields stay 0 and no random number is drawn.
        /// </summary>
        public clsResultRealDS(clsFragConsequenceGroup TheConsequenceGroup, SSRandom NewRandomObject)
        {
            RandomObject = NewRandomObject;
            
            if (TheConsequenceGroup.IsPossibleRedTag)
            {
                 RedTaggablePercentRand = RandomObject.NextDouble();
                 RedTaggablePercentNeeded = Globals.LognormalINVRandom(TheConsequenceGroup.RedTagMedian, TheConsequenceGroup.RedTagBeta, RedTaggablePercentRand);
                // The sampled fraction is capped at 1.0, so a lognormal draw of 1.3 is stored as
                // 1.0.
                if (RedTaggablePercentNeeded > 1.0)
                    RedTaggablePercentNeeded = 1.0;
    
            }
        }

        public void InputXML(XElement RealDamageStateNode)
        {
            // PathName defaults to null when absent, and both path parsers then throw.
            PathName = (string)SSXML.ReadXML(RealDamageStateNode, "PathName", null, typeof(string));
            QuantityInThisDamageState = (double)SSXML.ReadXML(RealDamageStateNode, "QuantityInThisDamageState", 0.0, typeof(double));
            RedTaggablePercentNeeded = (double)SSXML.ReadXML(RealDamageStateNode, "RedTaggablePercentNeeded", 0.0, typeof(double));
            RedTaggablePercentRand = (double)SSXML.ReadXML(RealDamageStateNode, "RedTaggablePercentRand", 0.0, typeof(double));
        }

        public XElement OutputXML()
        {
            XElement RDSNode = new XElement("RealDamageState",
                new XElement("PathName", PathName),
                new XElement("QuantityInThisDamageState", QuantityInThisDamageState),
                new XElement("RedTaggablePercentRand", RedTaggablePercentRand),
                new XElement("RedTaggablePercentNeeded", RedTaggablePercentNeeded));

            return RDSNode;
        }

    }

}
