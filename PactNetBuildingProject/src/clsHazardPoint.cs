/*
 * Holds one point of a hazard data set: a point type, an SA value, a MAFE value and an analysis
 * index. Each setter marks the object dirty through the business base class. Validation rules
 * require SA to be above zero and MAFE to be zero or above. Points are read from and written to
 * XML in two ways: through LINQ elements with defaults, or through an older XmlNode reader that
 * parses element text. CompareTo sorts points by descending MAFE.
 */
using System;
using System.Xml.Linq;
using System.Xml;

namespace PactNet.BuildingProject
{
    public class clsHazardPoint : BusinessBase.clsBusinessBase<clsHazardPoint>, IComparable
    {	
        /// <summary>
        /// The explicit values 1 to 4 matter because InputXMLOld casts stored integers straight to
        /// this enum, while OutputXML writes the member name instead.
        /// </summary>
        public enum PointTypes
        {
            IMMinPoint = 1,
            CurvePoint = 2,
            AnalysisPoint = 3,
            IMMaxPoint = 4,
        }

        #region Variables

        private PointTypes _pointType;
        private double _SA;
        private double _MAFE;
        /// <summary>
        /// Zero-based index; PointTypeName shows it plus one.
        /// </summary>
        private int _analysisNum;
		
        #endregion
		
        #region Properties

        public PointTypes PointType
        {
            get { return _pointType; }
            set { _pointType = value; MarkDirty(); }
        }

        public double SA
        {
            get { return _SA; }
            set { _SA = value; MarkDirty(); }
        }

        public double MAFE
        {
            get { return _MAFE; }
            set { _MAFE = value; MarkDirty(); }
        }

        public int AnalysisNum
        {
            get { return _analysisNum; }
            set { _analysisNum = value; MarkDirty(); }
        }

        /// <summary>
        /// Gives the long label for each type. Any value outside the four members, such as 0 cast
        /// from old XML, throws instead of returning.
        /// </summary>
        public string ReturnPointTypeString()
        {
            if (PointType == clsHazardPoint.PointTypes.AnalysisPoint)
            {
                return "Analysis Point";
            }
            else if (PointType == clsHazardPoint.PointTypes.CurvePoint)
            {
                return "Curve Point";
            }
            else if (PointType == clsHazardPoint.PointTypes.IMMaxPoint)
            {
                return "IM Max Point";
            }
            else if (PointType == clsHazardPoint.PointTypes.IMMinPoint)
            {
                return "IM Min Point";
            }
            else
            {
                throw new Exception("Invalid Hazard Point Type");
            }
        }

        public string PointTypeName
        {
            get
            {
                if (PointType == clsHazardPoint.PointTypes.AnalysisPoint)
                {
                    // AnalysisNum 0 gives "Intensity 1" and 2 gives "Intensity 3"; the other types
                    // ignore AnalysisNum.
                    return "Intensity " + (AnalysisNum + 1).ToString();
                }
                else if (PointType == clsHazardPoint.PointTypes.CurvePoint)
                {
                    return "Curve Point";
                }
                else if (PointType == clsHazardPoint.PointTypes.IMMaxPoint)
                {
                    return "IM Max";
                }
                else if (PointType == clsHazardPoint.PointTypes.IMMinPoint)
                {
                    return "IM Min";
                }
                else
                {
                    throw new Exception("Invalid Hazard Point Type");
                }
                
            }
        }

        

        #endregion

        #region Constructors
                

        /// <summary>
        /// Creates a new Site Hazard Point
        /// </summary>
        public clsHazardPoint() 
		{
            // Same default that InputXML passes when PointType is absent.
            _pointType = PointTypes.CurvePoint;
		}
		
		#endregion

        #region Rules

        /// <summary>
        /// Appends to the base rules rather than replacing them, so any inherited checks still run.
        /// </summary>
        protected override System.Collections.Generic.List<BusinessRules.Rule> CreateRules()
        {
            System.Collections.Generic.List<BusinessRules.Rule> ReturnVal = base.CreateRules();
            ReturnVal.Add(new BusinessRules.MustBeGreaterThanRule(this.GetPropertySymbol(o => o.SA), 0d));
            ReturnVal.Add(new BusinessRules.MustBeGreaterThanOrEqualRule(this.GetPropertySymbol(o => o.MAFE), 0d));
            return ReturnVal;
        }
        #endregion

        #region Data Access XML

        public override void InputXML(System.Xml.Linq.XElement PointNode)
		{
			// The defaults passed here match the constructor's CurvePoint and zero numbers. Every
			// property is assigned, so each call marks the object dirty.
			PointType = DalvoVel.SSXML.ReadXML(PointNode, "PointType", PointTypes.CurvePoint);
			SA = (double)DalvoVel.SSXML.ReadXML(PointNode, "SA", 0.0);
			MAFE = (double)DalvoVel.SSXML.ReadXML(PointNode, "MAFE", 0.0);
			AnalysisNum = (int)DalvoVel.SSXML.ReadXML(PointNode, "AnalysisNum", 0, typeof(int));
		}

        /// <summary>
        /// A missing element, or one with no child text, leaves the current property unchanged
        /// rather than resetting it. Text that does not parse throws.
        /// </summary>
        public void InputXMLOld(System.Xml.XmlNode PointNode)
        {
            XmlNode myNode = null;
            if (PointNode == null)
            {
                throw new System.Exception("Error reading XML source, no Point Node");
            }

            myNode = PointNode.SelectSingleNode("PointType");
            if (myNode != null)
            {
                if (myNode.FirstChild != null)
                {
                    // The old format stores the type as an integer, for example "3" becomes
                    // AnalysisPoint. The cast does no range check, so unknown numbers only fail
                    // later in the label methods.
                    PointType = (PointTypes)System.Int32.Parse(myNode.FirstChild.Value.Trim());
                }
            }

            myNode = PointNode.SelectSingleNode("SA");
            if (myNode != null)
            {
                if (myNode.FirstChild != null)
                {
                    // Invariant culture makes "0.5" parse the same under any locale; the
                    // Int32.Parse calls use the current culture.
                    SA = double.Parse(myNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            myNode = PointNode.SelectSingleNode("MAFE");
            if (myNode != null)
            {
                if (myNode.FirstChild != null)
                {
                    MAFE = double.Parse(myNode.FirstChild.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            myNode = PointNode.SelectSingleNode("AnalysisNum");
            if (myNode != null)
            {
                if (myNode.FirstChild != null)
                {
                    AnalysisNum = System.Int32.Parse(myNode.FirstChild.Value.Trim());
                }
            }

        }

        /// <summary>
        /// PointType is written as its enum name, such as "AnalysisPoint", not as the integer the
        /// old reader expects.
        /// </summary>
        public override System.Xml.Linq.XElement OutputXML()
		{

            System.Xml.Linq.XElement myData = new XElement("HazardPoint", new object[] {new XElement("PointType", PointType.ToString()),
                new XElement("SA", SA), new XElement("MAFE", MAFE), new XElement("AnalysisNum", AnalysisNum)});

			return myData;
		}



        #endregion

        #region Interfaces

        /// <summary>
        /// Reversed order: a MAFE of 0.1 against 0.01 returns -1, so sorting puts the larger MAFE
        /// first. Objects of any other type fail the cast. A null argument throws when its MAFE is
        /// read. Equal values, or a NaN on either side, return 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            clsHazardPoint myObj = null;
            myObj = (clsHazardPoint)obj;
            
            if (this.MAFE > myObj.MAFE)
            {
                return -1;
            }
            else if (this.MAFE < myObj.MAFE)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion

    }
}
