/*
 * Holds a population model: a peak occupant density per 1000 square feet, multiplied by a month
 * share and an hour share, with separate weekday and weekend arrays. CalculatePopulationPerSF
 * picks the weekday or weekend arrays from the date and returns people per square foot. OutputXML
 * and InputXML round-trip every field, writing each share array as one comma-separated element.
 * ReadDefaultModels loads a static list from a folder of XML files. GetDefaultModel searches that
 * list, so it finds nothing until ReadDefaultModels has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BusinessBase;
using DalvoVel;

namespace PactNet.Fragilities
{
    /// <summary>
    /// How many people are in a floor area over time: a peak number of occupants per 1000 square feet,
    /// scaled by the share (0-1) present in each month and each hour, on weekdays and on weekends
    /// </summary>
    [Serializable()]
    public class clsPopulationModel : clsBusinessBase<clsPopulationModel>
    {
        /// <summary>
        /// Shared by every caller and empty at start, so GetDefaultModel returns null for any name
        /// until a successful ReadDefaultModels.
        /// </summary>
        private static List<clsPopulationModel> _defaultPopulationModels = new List<clsPopulationModel>();

        private string _name = "";
        private double _peakOccupantsPer1000SF;
        private double _populationUncertainty;
        private bool _followingMaster;
        /// <summary>
        /// Month arrays are indexed 0 to 11 and hour arrays 0 to 23.
        /// </summary>
        private double[] _weekdayOccupantsByMonth = new double[12];
        private double[] _weekendOccupantsByMonth = new double[12];
        private double[] _weekdayOccupantsByHour = new double[24];
        private double[] _weekendOccupantsByHour = new double[24];

        /// <summary>
        /// The models read from the occupancy templates folder
        /// </summary>
        public static List<clsPopulationModel> DefaultPopulationModels
        {
            get { return _defaultPopulationModels; }
        }

        public static void ReadDefaultModels(string TemplateFolder)
        {
            // Files are read into a local list and assigned only at the end, so an unreadable file
            // throws and leaves the previous default list in place.
            List<clsPopulationModel> Models = new List<clsPopulationModel>();
            string[] FileNames = Directory.GetFiles(TemplateFolder, "*.xml");
            // Sorting the full paths ignoring case gives a fixed model order whatever order the
            // file system returns.
            Array.Sort(FileNames, StringComparer.OrdinalIgnoreCase);
            foreach (string FileName in FileNames)
            {
                clsPopulationModel Model = new clsPopulationModel();
                Model.InputXML(XDocument.Load(FileName).Root);
                Model.MarkClean();
                Model.MarkOld();
                Models.Add(Model);
            }
            _defaultPopulationModels = Models;
        }

        /// <summary>
        /// The default model of that name, or null
        /// </summary>
        public static clsPopulationModel GetDefaultModel(string ModelName)
        {
            // Name comparison is case-sensitive; when two files share a name, the one sorted first
            // wins.
            return _defaultPopulationModels.FirstOrDefault(Model => Model.Name == ModelName);
        }

        public string Name
        {
            get { return _name; }
            set { if (_name != value) { _name = value; MarkDirty("Name"); } }
        }

        public double PeakOccupantsPer1000SF
        {
            get { return _peakOccupantsPer1000SF; }
            set { if (_peakOccupantsPer1000SF != value) { _peakOccupantsPer1000SF = value; MarkDirty("PeakOccupantsPer1000SF"); } }
        }

        /// <summary>
        /// Lognormal dispersion of the population
        /// </summary>
        public double PopulationUncertainty
        {
            get { return _populationUncertainty; }
            set { if (_populationUncertainty != value) { _populationUncertainty = value; MarkDirty("PopulationUncertainty"); } }
        }

        public bool FollowingMaster
        {
            get { return _followingMaster; }
            set { if (_followingMaster != value) { _followingMaster = value; MarkDirty("FollowingMaster"); } }
        }

        /// <summary>
        /// Month is zero-based here, unlike DateTime.Month, and an index outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double GetWeekdayOccupantsByMonth(int Month) { return _weekdayOccupantsByMonth[Month]; }
        public double GetWeekendOccupantsByMonth(int Month) { return _weekendOccupantsByMonth[Month]; }
        public double GetWeekdayOccupantsByHour(int Hour) { return _weekdayOccupantsByHour[Hour]; }
        public double GetWeekendOccupantsByHour(int Hour) { return _weekendOccupantsByHour[Hour]; }

        /// <summary>
        /// Neither the index nor the share is checked, so values outside 0-1 are stored as given.
        /// </summary>
        public void SetWeekdayOccupantsByMonth(int Month, double Share) { _weekdayOccupantsByMonth[Month] = Share; MarkDirty("WeekdayOccupantsByMonth"); }
        public void SetWeekendOccupantsByMonth(int Month, double Share) { _weekendOccupantsByMonth[Month] = Share; MarkDirty("WeekendOccupantsByMonth"); }
        public void SetWeekdayOccupantsByHour(int Hour, double Share) { _weekdayOccupantsByHour[Hour] = Share; MarkDirty("WeekdayOccupantsByHour"); }
        public void SetWeekendOccupantsByHour(int Hour, double Share) { _weekendOccupantsByHour[Hour] = Share; MarkDirty("WeekendOccupantsByHour"); }

        /// <summary>
        /// Mean number of people per square foot at that time (weekend shares on Saturday and Sunday)
        /// </summary>
        public double CalculatePopulationPerSF(DateTime Time)
        {
            if (Time.DayOfWeek == DayOfWeek.Saturday || Time.DayOfWeek == DayOfWeek.Sunday)
            {
                // Time.Month - 1 turns 1-12 into an array index. Example: peak 5 per 1000 SF,
                // weekend hour share 0.5 and month share 1 give 5 / 1000 * 0.5 * 1 = 0.0025 people
                // per square foot.
                return PeakOccupantsPer1000SF / 1000 * _weekendOccupantsByHour[Time.Hour] * _weekendOccupantsByMonth[Time.Month - 1];
            }
            return PeakOccupantsPer1000SF / 1000 * _weekdayOccupantsByHour[Time.Hour] * _weekdayOccupantsByMonth[Time.Month - 1];
        }

        private static string SharesToString(double[] Shares)
        {
            // The "R" round-trip format with invariant culture reloads each value exactly, and
            // keeps a comma decimal separator from clashing with the list separator.
            return string.Join(",", Shares.Select(Share => Share.ToString("R", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Reads a comma separated list into a new array, so a clone never shares the arrays of its original
        /// </summary>
        private static double[] SharesFromXML(XElement ModelNode, string ElementName, int Count)
        {
            double[] Shares = new double[Count];
            // A missing element reads as "", giving no values and an all-zero array.
            // RemoveEmptyEntries drops ",," gaps, which shifts later values down one slot.
            string[] Values = SSXML.ReadXML(ModelNode, ElementName, "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Fewer values than Count leave the rest at zero; extra values are ignored.
            for (int i = 0; i < Math.Min(Count, Values.Length); i++)
            {
                // Text that is not a number throws, and InputXML stops with the fields before it
                // already replaced.
                Shares[i] = double.Parse(Values[i], CultureInfo.InvariantCulture);
            }
            return Shares;
        }

        public override XElement OutputXML()
        {
            // The share elements use shorter names than the properties, and InputXML reads those
            // same names.
            return new XElement("PopulationModel",
                new XElement("Name", Name),
                new XElement("PeakOccupantsPer1000SF", PeakOccupantsPer1000SF),
                new XElement("PopulationUncertainty", PopulationUncertainty),
                new XElement("FollowingMaster", FollowingMaster),
                new XElement("WeekdayByMonth", SharesToString(_weekdayOccupantsByMonth)),
                new XElement("WeekendByMonth", SharesToString(_weekendOccupantsByMonth)),
                new XElement("WeekdayByHour", SharesToString(_weekdayOccupantsByHour)),
                new XElement("WeekendByHour", SharesToString(_weekendOccupantsByHour)));
        }

        public override void InputXML(XElement ModelNode)
        {
            // Fields are assigned directly, not through the properties, so reading calls no
            // MarkDirty.
            _name = SSXML.ReadXML(ModelNode, "Name", "");
            _peakOccupantsPer1000SF = SSXML.ReadXML(ModelNode, "PeakOccupantsPer1000SF", 0.0);
            _populationUncertainty = SSXML.ReadXML(ModelNode, "PopulationUncertainty", 0.0);
            _followingMaster = SSXML.ReadXML(ModelNode, "FollowingMaster", false);
            // Each call builds new arrays, replacing the old ones instead of writing into them.
            _weekdayOccupantsByMonth = SharesFromXML(ModelNode, "WeekdayByMonth", 12);
            _weekendOccupantsByMonth = SharesFromXML(ModelNode, "WeekendByMonth", 12);
            _weekdayOccupantsByHour = SharesFromXML(ModelNode, "WeekdayByHour", 24);
            _weekendOccupantsByHour = SharesFromXML(ModelNode, "WeekendByHour", 24);
        }
    }
}
