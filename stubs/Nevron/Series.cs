// Plain stand-in for the commercial chart control (series and their data), which can't be had here.
// Series really keep their values and labels so that the program can read them back.
using System.Collections;
using System.Collections.Generic;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    public class NDataPoint
    {
        public double? X;
        public double Value;
        public string Label;
        public NDataPoint(double x, double y) { X = x; Value = y; }
        public NDataPoint(double value, string label) { Value = value; Label = label; }
    }

    /// <summary>A list of values of one series, read back by index as objects.</summary>
    public class NDataSeriesDouble
    {
        readonly List<double> _Values = new List<double>();
        public int Count { get { return _Values.Count; } }
        public object this[int index] { get { return _Values[index]; } set { _Values[index] = (double)value; } }
        public void Add(double value) { _Values.Add(value); }
        public void Clear() { _Values.Clear(); }
    }

    public class NSeriesLegend
    {
        public SeriesLegendMode Mode { get; set; }
        public string Format { get; set; }
        public NLegend DisplayOnLegend { get; set; }
    }

    public class NDataLabelStyle
    {
        public bool Visible { get; set; } = true;
    }

    public class NMarkerStyle
    {
        public bool Visible { get; set; }
        public PointShape PointShape { get; set; }
        public NLength Width { get; set; }
        public NLength Height { get; set; }
        public NFillStyle FillStyle { get; set; }
        public NStrokeStyle BorderStyle { get; set; }
    }

    public class NSeriesBase
    {
        public string Name { get; set; } = "";
        public NSeriesLegend Legend { get; } = new NSeriesLegend();
        public NDataLabelStyle DataLabelStyle { get; } = new NDataLabelStyle();
    }

    public class NSeries : NSeriesBase
    {
        public NDataSeriesDouble Values { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble XValues { get; } = new NDataSeriesDouble();
        public List<string> Labels { get; } = new List<string>();
        public NFillStyle FillStyle { get; set; }
        public NStrokeStyle BorderStyle { get; set; } = new NStrokeStyle();
        public NShadowStyle ShadowStyle { get; } = new NShadowStyle();
        public NMarkerStyle MarkerStyle { get; } = new NMarkerStyle();
        public Dictionary<int, NMarkerStyle> MarkerStyles { get; } = new Dictionary<int, NMarkerStyle>();
        public bool InflateMargins { get; set; }

        public void AddDataPoint(NDataPoint point)
        {
            XValues.Add(point.X ?? Values.Count);
            Values.Add(point.Value);
            Labels.Add(point.Label);
        }

        public int GetDataPointCount() { return Values.Count; }
    }

    public class NXYScatterSeries : NSeries
    {
        public bool UseXValues { get; set; }
    }

    public class NLineSeries : NXYScatterSeries
    {
        public LineSegmentShape LineSegmentShape { get; set; }
    }

    public class NBarSeries : NSeries
    {
        public MultiBarMode MultiBarMode { get; set; }
        public bool HasBottomEdge { get; set; } = true;
    }

    public class NFloatBarSeries : NBarSeries
    {
        public MultiFloatBarMode MultiFloatBarMode { get; set; }
        public NDataSeriesDouble BeginValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble EndValues { get; } = new NDataSeriesDouble();
    }

    public class NAreaSeries : NSeries
    {
        public MultiAreaMode MultiAreaMode { get; set; }
    }

    public class NSeriesCollection : IEnumerable
    {
        readonly List<NSeriesBase> _Items = new List<NSeriesBase>();
        public int Count { get { return _Items.Count; } }
        public NSeriesBase this[int index] { get { return _Items[index]; } }

        /// <summary>Adds and returns a new series of the given type.</summary>
        public NSeriesBase Add(SeriesType type)
        {
            NSeriesBase s;
            switch (type)
            {
                case SeriesType.Bar: s = new NBarSeries(); break;
                case SeriesType.FloatBar: s = new NFloatBarSeries(); break;
                case SeriesType.Area: s = new NAreaSeries(); break;
                // In this stub, any SeriesType other than Bar, FloatBar or Area gets a line
                // series. Nevron's Add returns a series of the requested type.
                default: s = new NLineSeries(); break;
            }
            _Items.Add(s);
            return s;
        }

        public void Clear() { _Items.Clear(); }
        public IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
    }
}
