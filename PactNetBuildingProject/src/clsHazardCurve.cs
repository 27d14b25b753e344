using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;


namespace PactNet.BuildingProject
{
    public class clsHazardCurve : BusinessBase.clsBusinessBase<clsHazardCurve>
    {
        //In this version the IM datatypes are always SA, but since this is how the engine
        //is being used, we'll make a provision in the regressions that the IM data type could change to
        //PGA or PGV, etc.
        //In addition, in PACT 2.0 and 2.1 the IM type is stored and read from the input BuildingProject.xml file, but since
        //this functionality isn't really trusted I am not going to pull that out since it is in the schema.
        //Note that in the PAL's there is a property that stores the first 100 or so eq names applied to a run, though this is an excessive
        //use of memory so I have taken that storage out of the local copy of the library because it is never used except to store it
        //at project creation
        //In this version of the engine, some of the more general data is being stored at the project level
        public clsProject ParentProject;

        /// <summary>
        /// The list of hazard points to list in the file
        /// </summary>
        public BusinessBase.clsBusinessBaseBindingList<clsHazardPoint> HazardPoints
        {
            get { return this._hazardPoints; }
            set
            {
                this._hazardPoints = value;
                this.MarkDirty(this.GetPropertySymbol(o => o.HazardPoints));
            }
        }
        private BusinessBase.clsBusinessBaseBindingList<clsHazardPoint> _hazardPoints = new BusinessBase.clsBusinessBaseBindingList<clsHazardPoint>();

        /// <summary>
        /// Finds the slope between the points defined by the four parameters.  Returns the negative of the slope,
        /// which is the value used for the p_p_i term in the b6-8 report.
        /// </summary>
        public static double PointsToSlope(double X1, double X2, double Y1, double Y2)
        {
            return (Y1 - Y2) / (X2 - X1);
        }

        /// <summary>
        /// Reads in the data from the XML string.  The hazard cuve XML node is the child of the 
        /// analysis cases node; see the b06-08 report for the schema.  If there is no hazard
        /// curve node (i.e. the HazardCurveNode object is null), nothing happens.
        /// </summary>
        /// <param name="HazardNode">The XML node for hazard cuve data.</param>
        public override void InputXML(XElement HazardNode)
        {
            if (HazardNode == null) { return; }
            clsHazardPoint lHazardPoint = null;

            foreach (XElement HazardPointNode in HazardNode.Elements("HazardPoint"))
            {
                lHazardPoint = new clsHazardPoint();
                lHazardPoint.InputXML(HazardPointNode);
                this.HazardPoints.Add(lHazardPoint);
            }

        }

        /// <summary>
        /// Reads in the XML data from the curve node and loads the data into the classes underlying this one.
        /// </summary>
        /// <param name="CurveNode">The XmlNode associated with the hazard distribution node in the PAL interface</param>
        public void InputXMLold(XmlNode CurveNode)
        {
            XmlNodeList lHazardPoints = null;
            XmlNode lHazardPoint = null;
            clsHazardPoint lNewPoint = null;

            if (CurveNode == null) { throw new Exception("Error reading XML source, no Curve Node"); }

            lHazardPoints = CurveNode.SelectNodes("HazardPoint");

            HazardPoints = new BusinessBase.clsBusinessBaseBindingList<clsHazardPoint>();

            for (int lCount = 0; lCount <= lHazardPoints.Count - 1; lCount++)
            {
                lHazardPoint = lHazardPoints[lCount];
                lNewPoint = new clsHazardPoint();
                lNewPoint.InputXMLOld(lHazardPoint);
                HazardPoints.Add(lNewPoint);
            }


        }

        /// <summary>
        /// Returns the XML string of the hazard curve data conforming to the schema in the b06-08 report.
        /// </summary>
        /// <returns>An XML string of the file</returns>
        public override XElement OutputXML()
        {
            XElement HazardNode = new XElement("HazardCurve",
                from Points in HazardPoints select Points.OutputXML());

            return HazardNode;
        }

        /// <summary>
        /// Returns a hazard point in the collection of PACT hazard points:
        /// see the technical manual for more information.
        /// </summary>
        /// <param name="PointNum">the zero-based position in the HazardPoints collection</param>
        /// <returns>An instance of the clsHazardPoint class</returns>
        public clsHazardPoint GetPoint(int PointNum)
        {
            return HazardPoints[PointNum];
        }

        /// <summary>
        /// Gets specified hazard point from the collection.  If no point exists, null is returned.
        /// </summary>
        public clsHazardPoint GetPoint(clsHazardPoint.PointTypes PointType, int AnalysisNum)
        {
            int lsc = FindIndexOf(PointType, AnalysisNum);
            if (lsc == -1)
            {
                return null;
            }

            return GetPoint(lsc);

        }

        /// <summary>
        /// Returns the number of points in the HazardPoints collection
        /// </summary>
        /// <returns>The number of hazard points</returns>
        public int NumPoints()
        {
            return HazardPoints.Count();
        }

        /// <summary>
        /// Creates a new hazard point in the HazardPoints collection.
        /// </summary>
        public void CreateHazardPoint(clsHazardPoint.PointTypes PointType, double sa, double MAFE, int AnalysisNum)
        {
            clsHazardPoint NewPoint = new clsHazardPoint();

            NewPoint.PointType = PointType;
            NewPoint.MAFE = MAFE;
            NewPoint.SA = sa;
            NewPoint.AnalysisNum = AnalysisNum;

            HazardPoints.Add(NewPoint);

        }

        /// <summary>
        /// Find the zero-based row in the hazard collection that contains the desired point, which is useful
        /// for dealing with the controls.  
        /// </summary>
        public int FindIndexOf(clsHazardPoint.PointTypes PointType, int AnalysisNum)
        {
            int lCount = 0;
            clsHazardPoint lPoint = null;

            this.SortCollection();

            if (PointType == clsHazardPoint.PointTypes.IMMinPoint | PointType == clsHazardPoint.PointTypes.IMMaxPoint)
            {
                for (lCount = 0; lCount < HazardPoints.Count(); lCount++)
                {
                    lPoint = HazardPoints[lCount];
                    if (lPoint.PointType == PointType)
                    {
                        return lCount;
                    }
                }

                return -1;
            }
            else if (PointType == clsHazardPoint.PointTypes.AnalysisPoint)
            {
                for (lCount = 0; lCount < HazardPoints.Count(); lCount++)
                {
                    lPoint = HazardPoints[lCount];
                    if (lPoint.PointType == PointType && AnalysisNum == lPoint.AnalysisNum) //Both seem to be zero based
                    {
                        return lCount;
                    }
                }

                return -1;
            }
            else
                return -1;

        }

        public void SortCollection()
        {
            HazardPoints.Sort("MAFE");
        }
        public double FindSlope(int AnalysisNum)
        {
            //Get the point, if non existant error
            int pCount = 0;
            int pCountMin = 0;
            int pCountMax = 0;

            pCount = FindIndexOf(clsHazardPoint.PointTypes.AnalysisPoint, AnalysisNum);
            if (pCount == -1) throw new ArgumentException("No point number " + AnalysisNum);

            //Find the minimum and max points - if index is not found calculation for either min or max is -1
            if (AnalysisNum == 0)
            {
                pCountMin = FindIndexOf(clsHazardPoint.PointTypes.IMMinPoint, 0);
            }
            else
            {
                pCountMin = FindIndexOf(clsHazardPoint.PointTypes.AnalysisPoint, AnalysisNum - 1);
            }
            pCountMax = FindIndexOf(clsHazardPoint.PointTypes.AnalysisPoint, AnalysisNum + 1);

            if (pCountMax == -1)
                pCountMax = FindIndexOf(clsHazardPoint.PointTypes.IMMaxPoint, 0);

            if (pCountMin == -1 | pCountMax == -1) throw new ArgumentException("No bounding points for point number " + AnalysisNum);

            return PointsToSlope(GetPoint(pCountMin).SA, GetPoint(pCountMax).SA, GetPoint(pCountMin).MAFE, GetPoint(pCountMax).MAFE);
        }

        #region Rule Classes
        public class HazardPointRule : BusinessRules.Rule
        {
            public int FailedRowNum = 0;

            public HazardPointRule(string PropertyName)
                : base(PropertyName, "")
            { }

            public override bool ValidateRule(object domainObject)
            {
                clsHazardCurve lHazards = (clsHazardCurve)domainObject;
                this.Description = "";

                clsHazardPoint lPoint = null;
                int i = 0;
                int lIMMinCount = -1;
                int lIMMaxCount = -1;
                double lLastMAFE = 0;
                this.FailedRowNum = -1;

                //First make sure there is a point defined for IM Min and IM Max defined!
                lIMMinCount = lHazards.FindIndexOf(clsHazardPoint.PointTypes.IMMinPoint, 0);
                lIMMaxCount = lHazards.FindIndexOf(clsHazardPoint.PointTypes.IMMaxPoint, 0);
                if ((lIMMinCount == -1) | (lIMMaxCount == -1))
                {
                    this.Description += "You must set a minimum and maximum IM point.\r\n";
                }

                lLastMAFE = 0.0;
                for (i = 0; i < lHazards.HazardPoints.Count(); i++)
                {
                    lPoint = lHazards.HazardPoints[i];
                    if (lPoint.SA < 0 | lPoint.MAFE < 0)
                    {
                        this.FailedRowNum = i;
                        this.Description += "All values must be greater than zero=\r\n";
                    }
                }

                //Ensure order is setup correctly - all analysis points are in rows between the IM Min and IM Max
                for (i = 0; i <= lHazards.HazardPoints.Count() - 1; i++)
                {
                    lPoint = lHazards.HazardPoints[i];
                    if (lPoint.PointType == clsHazardPoint.PointTypes.AnalysisPoint) //Ignore the IM Min and max
                    {
                        if (((i > lIMMaxCount) | (i < lIMMinCount)))
                        {
                            this.FailedRowNum = i;
                            this.Description += "All Analysis points must be between IM Min and IM Max\r\n";
                        }
                    }
                }

                lLastMAFE = 0;
                for (i = 0; i < lHazards.HazardPoints.Count(); i++)
                {
                    lPoint = lHazards.HazardPoints[i];
                    if (lPoint.SA < lLastMAFE)
                    {
                        if (this.FailedRowNum == -1)
                            this.FailedRowNum = i;

                        this.Description += "All SA values must be in ascending order\r\n";
                    }
                    else
                    {
                        lLastMAFE = lPoint.SA;
                    }
                }

                if (this.FailedRowNum != -1)
                {
                    return false;
                }

                return true;


            }

        }

        protected override List<BusinessRules.Rule> CreateRules()
        {
            List<BusinessRules.Rule> lRules = base.CreateRules();

            lRules.Add(new HazardPointRule(this.GetPropertySymbol(o => o.HazardPoints)));

            return lRules;
        }
        #endregion
    }
}
