/*
 * Holds four quality ratings for a fragility: data quality, data relevance, documentation and
 * rationality. Each rating can be read or set in three ways: through the enum property, through a
 * "Num" property backed by the same field, and through a string property that converts to and from
 * the enum's Description text. Setters mark the object dirty only when the value changes, and they
 * always use the base property name. The ratings are written to and read from a "Ratings" element
 * with four child elements.
 */
using System;
using System.Xml.Linq;
using BusinessBase;

namespace PactNet.Fragilities
{
    [Serializable()]
    public class clsFragilityRating : clsBusinessBase<clsFragilityRating>
    {
        /// <summary>
        /// The Description text is what the String properties read and write, so "N/A" maps to NA
        /// (0) and "Superior" to Superior (3).
        /// </summary>
        public enum QualityRatings
        {
            [System.ComponentModel.Description("N/A")]
            NA = 0,
            [System.ComponentModel.Description("Marginal")]
            Marginal = 1,
            [System.ComponentModel.Description("Average")]
            Average = 2,
            [System.ComponentModel.Description("Superior")]
            Superior = 3
        }

        private QualityRatings _dataQuality;
        private QualityRatings _dataRelevance;
        private QualityRatings _documentation;
        private QualityRatings _rationality;

        public QualityRatings DataQuality
        {
            get { return _dataQuality; }
            set
            {
                if ((value != _dataQuality))
                {
                    _dataQuality = value;
                    MarkDirty("DataQuality");
                }
            }
        }

        public QualityRatings DataRelevance
        {
            get { return _dataRelevance; }
            set
            {
                if ((value != _dataRelevance))
                {
                    _dataRelevance = value;
                    MarkDirty("DataRelevance");
                }
            }
        }

        public QualityRatings Documentation
        {
            get { return _documentation; }
            set
            {
                if ((value != _documentation))
                {
                    _documentation = value;
                    MarkDirty("Documentation");
                }
            }
        }

        public QualityRatings Rationality
        {
            get { return _rationality; }
            set
            {
                if ((value != _rationality))
                {
                    _rationality = value;
                    MarkDirty("Rationality");
                }
            }
        }

        /// <summary>
        /// Same field and same dirty-property name as DataQuality, so setting either one is
        /// indistinguishable to change tracking. The value returned is the enum, not an int.
        /// </summary>
        public QualityRatings DataQualityNum
        {
            get { return _dataQuality; }
            set
            {
                if ((value != _dataQuality))
                {
                    _dataQuality = value;
                    MarkDirty("DataQuality");
                }
            }
        }

        public QualityRatings DataRelevanceNum
        {
            get { return _dataRelevance; }
            set
            {
                if ((value != _dataRelevance))
                {
                    _dataRelevance = value;
                    MarkDirty("DataRelevance");
                }
            }
        }

        public QualityRatings DocumentationNum
        {
            get { return _documentation; }
            set
            {
                if ((value != _documentation))
                {
                    _documentation = value;
                    MarkDirty("Documentation");
                }
            }
        }

        public QualityRatings RationalityNum
        {
            get { return _rationality; }
            set
            {
                if ((value != _rationality))
                {
                    _rationality = value;
                    MarkDirty("Rationality");
                }
            }
        }

        /// <summary>
        /// The setter accepts the Description text, not the enum member name. For example, "N/A"
        /// sets NA, while "NA" depends on how GetEnumfromDescription handles a text that does not
        /// match.
        /// </summary>
        public string DataQualityString
        {
            get { return GetRatingString(_dataQuality); }
            set { DataQuality = GetEnumFromString(value); }
        }

        public string DataRelevanceString
        {
            get { return GetRatingString(_dataRelevance); }
            set { DataRelevance = GetEnumFromString(value); }
        }
        public string DocumentationString
        {
            get { return GetRatingString(_documentation); }
            set { Documentation = GetEnumFromString(value); }
        }

        public string RationalityString
        {
            get { return GetRatingString(_rationality); }
            set { Rationality = GetEnumFromString(value); }
        }

        private string GetRatingString(QualityRatings ThisQualityRating)
        {
            return DalvoVel.SSMisc.EnumHelper.GetDescription(ThisQualityRating);
        }

        private QualityRatings GetEnumFromString(string RatingString)
        {
            return (QualityRatings)DalvoVel.SSMisc.EnumHelper.GetEnumfromDescription(RatingString, typeof(QualityRatings));
        }

        /// <summary>
        /// Returns the list EnumHelper.GetList builds for QualityRatings.
        /// </summary>
        public static DalvoVel.SortableBindingList<string> GetEnumList()
        {
            return DalvoVel.SSMisc.EnumHelper.GetList(typeof(QualityRatings));
        }

        /// <summary>
        /// NA is the default passed to ReadXML for each rating. The values go through the setters,
        /// so any change marks the object dirty; unlike clsEDPType.InputXML, this method does not
        /// mark the object clean afterwards.
        /// </summary>
        public override void InputXML(XElement RatingNode)
        {
            DataQuality = DalvoVel.SSXML.ReadXML(RatingNode, "DataQuality", clsFragilityRating.QualityRatings.NA);
            DataRelevance = DalvoVel.SSXML.ReadXML(RatingNode, "DataRelevance", clsFragilityRating.QualityRatings.NA);
            Documentation = DalvoVel.SSXML.ReadXML(RatingNode, "Documentation", clsFragilityRating.QualityRatings.NA);
            Rationality = DalvoVel.SSXML.ReadXML(RatingNode, "Rationality", clsFragilityRating.QualityRatings.NA);
            return;
        }

        public override XElement OutputXML()
        {
            // Enum values are written by member name, for example "Superior", not by Description
            // text or number, which matches how InputXML reads them back.
            XElement RatingNode = new XElement("Ratings", new object[] { new XElement("DataQuality", DataQuality), new XElement("DataRelevance", DataRelevance), new XElement("Documentation", Documentation), new XElement("Rationality", Rationality) });
            return RatingNode;
        }
    }

}
