// Plain stand-in for the commercial chart control (panels, charts, axes, scales, legends, tools), which can't be had here.
// It keeps what the program puts in and gives it back; it draws nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    public enum StandardAxis { PrimaryX, PrimaryY, Depth }
    public enum SeriesType { Line, Bar, FloatBar, Area }
    public enum SeriesLegendMode { None, Series, DataPoints }
    public enum ChartElement { ControlBackground, Chart, ChartWall, DataPoint, Legend, LegendDataItem, LegendHeader }
    public enum ChartWallType { Back, Floor, Left }
    public enum LegendMode { Automatic }
    public enum LegendExpandMode { ColsFixed }
    public enum LineSegmentShape { Line }
    public enum MajorTickMode { AutoMinorTicks }
    public enum MultiAreaMode { Series, Stacked }
    public enum MultiBarMode { Stacked }
    public enum MultiFloatBarMode { Series }
    public enum PointShape { Sphere, Cylinder }
    public enum PredefinedChartStyle { Vertical }
    public enum RangeLabelTickMode { None }
    public enum ScaleBreakPattern { ZigZag, Random }
    public enum AxisDockZone { FrontLeft, FrontBottom }

    // ---- panels ----

    public class NPanel { }

    public class NDockPanel : NPanel
    {
        public DockStyle Dock { get; set; }
    }

    public class NContentPanel : NDockPanel
    {
        public NMarginsL Margins { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
    }

    public class NLabel
    {
        public string Text { get; set; } = "";
    }

    public class NLegendData
    {
        public LegendExpandMode ExpandMode { get; set; }
        public int ColCount { get; set; }
    }

    public class NLegend : NContentPanel
    {
        public NLabel Header { get; } = new NLabel();
        public NLegendData Data { get; } = new NLegendData();
        public NShadowStyle ShadowStyle { get; } = new NShadowStyle();
        public LegendMode Mode { get; set; }
    }

    public class NPanelPaintEventArgs
    {
        public NGraphics Graphics { get; } = new NGraphics();
    }

    /// <summary>Paint hook of a chart; the stand-in never paints, so it is never called.</summary>
    public class NPaintCallback
    {
        public virtual void OnAfterPaint(NPanel panel, NPanelPaintEventArgs eventArgs) { }
    }

    // ---- charts ----

    public abstract class NChart : NContentPanel
    {
        readonly Dictionary<StandardAxis, NAxis> _Axes = new Dictionary<StandardAxis, NAxis>();

        public NSeriesCollection Series { get; } = new NSeriesCollection();
        public NLegend DisplayOnLegend { get; set; }
        public NPaintCallback PaintCallback { get; set; }
        public PredefinedChartStyle PredefinedChartStyle { get; private set; }

        /// <summary>Returns the chart's standard axis; a new X axis has ordinal labels and a new Y axis a linear scale.</summary>
        public NAxis Axis(StandardAxis axis)
        {
            NAxis a;
            if (!_Axes.TryGetValue(axis, out a))
            {
                a = new NAxis();
                a.ScaleConfigurator = axis == StandardAxis.PrimaryY ? (NScaleConfigurator)new NLinearScaleConfigurator() : new NOrdinalScaleConfigurator();
                _Axes.Add(axis, a);
            }
            return a;
        }

        public void SetPredefinedChartStyle(PredefinedChartStyle style) { PredefinedChartStyle = style; }

        // Nothing is laid out, so model space is taken to be client space.
        public void TransformClientToModel(object context, NVector3DF client, ref NVector3DF model)
        {
            model = new NVector3DF(client.X, client.Y, client.Z);
        }

        public void TransformModelToClient(object context, NVector3DF model, ref NVector3DF client)
        {
            client = new NVector3DF(model.X, model.Y, model.Z);
        }
    }

    public class NCartesianChart : NChart
    {
        public List<NRangeSelection> RangeSelections { get; } = new List<NRangeSelection>();
    }

    public class NRangeSelection
    {
        public NAxisRulerMinMaxSnapper HorizontalValueSnapper { get; set; }
        public NAxisRulerMinMaxSnapper VerticalValueSnapper { get; set; }
    }

    public class NAxisRulerMinMaxSnapper { }

    // ---- axes ----

    public class NAxisView { }

    public class NRangeAxisView : NAxisView
    {
        public NRange1DD Range;
        public NRangeAxisView(NRange1DD range) { Range = range; }
    }

    public class NContentAxisView : NAxisView { }

    public class NAxisAnchor { }

    public class NDockAxisAnchor : NAxisAnchor
    {
        public AxisDockZone DockZone;
        public bool AllowRotate;
        public float BeginPercent, EndPercent;
        public NDockAxisAnchor(AxisDockZone dockZone, bool allowRotate, float beginPercent, float endPercent)
        {
            DockZone = dockZone; AllowRotate = allowRotate; BeginPercent = beginPercent; EndPercent = endPercent;
        }
    }

    public class NPagingView
    {
        public bool Enabled { get; set; }
    }

    public class NAxisScrollBar
    {
        public NRange1DD ViewRange { get; set; } = new NRange1DD(0, 0);
    }

    public class NAxisCursor
    {
        public double Value { get; private set; }
        public NAxisRulerMinMaxSnapper ValueSnapper { get; set; }
        public int BeginEndAxis { get; set; }
        public void SetValue(double value) { Value = value; }
    }

    public class NAxisBase
    {
        public NScaleConfigurator ScaleConfigurator { get; set; }
    }

    public class NAxis : NAxisBase
    {
        public List<NAxisCursor> Cursors { get; } = new List<NAxisCursor>();
        public NAxisView View { get; set; }
        public bool Visible { get; set; } = true;
        public NAxisAnchor Anchor { get; set; }
        public NPagingView PagingView { get; } = new NPagingView();
        public NAxisScrollBar ScrollBar { get; } = new NAxisScrollBar();

        // Nothing is laid out, so the scale is taken to be model space.
        public double TransformModelToScale(float modelValue, bool clampToRuler) { return modelValue; }
        public float TransformScaleToModel(bool clampToRuler, double scaleValue) { return (float)scaleValue; }
    }

    // ---- scales ----

    public class NScaleLabelAngle
    {
        public int Angle;
        public NScaleLabelAngle(int angle) { Angle = angle; }
    }

    public class NScaleTitleStyle
    {
        public string Text { get; set; } = "";
        public NScaleLabelAngle Angle { get; set; }
    }

    public class NValueScaleLabelStyle
    {
        public double ValueScale { get; set; } = 1;
    }

    public class NScaleGridStyle
    {
        readonly Dictionary<ChartWallType, bool> _ShowAtWall = new Dictionary<ChartWallType, bool>();
        public NStrokeStyle LineStyle { get; set; } = new NStrokeStyle();
        /// <summary>
        /// The flags are kept but never read, since nothing is drawn; the real grid style uses them
        /// to decide on which chart walls grid lines appear.
        /// </summary>
        public void SetShowAtWall(ChartWallType wall, bool show) { _ShowAtWall[wall] = show; }
    }

    public class NTickStyle
    {
        public bool Visible { get; set; } = true;
    }

    public class NScaleStripStyle
    {
        readonly Dictionary<ChartWallType, bool> _ShowAtWall = new Dictionary<ChartWallType, bool>();
        public NFillStyle FillStyle { get; set; }
        public NStrokeStyle StrokeStyle { get; set; }
        public bool Infinite { get; set; }
        public double Begin, End;
        public int Length, Interval;
        public bool Interlaced { get; set; }

        public NScaleStripStyle() { }
        public NScaleStripStyle(NFillStyle fillStyle, NStrokeStyle strokeStyle, bool infinite, double begin, double end, int length, int interval)
        {
            FillStyle = fillStyle; StrokeStyle = strokeStyle; Infinite = infinite; Begin = begin; End = end; Length = length; Interval = interval;
        }
        public void SetShowAtWall(ChartWallType wall, bool show) { _ShowAtWall[wall] = show; }
    }

    public class NRangeLabelStyle
    {
        public RangeLabelTickMode TickMode { get; set; }
    }

    public class NCustomRangeLabel
    {
        public NRange1DD Range;
        public string Text;
        public NRangeLabelStyle Style { get; } = new NRangeLabelStyle();
        public NCustomRangeLabel(NRange1DD range, string text) { Range = range; Text = text; }
    }

    public class NZigZagScaleBreakStyle
    {
        public NFillStyle FillStyle { get; set; }
        public NLength HorzStep { get; set; }
        public NLength VertStep { get; set; }
        public ScaleBreakPattern Pattern { get; set; }
    }

    public class NScaleBreakPosition { }
    public class NRangeScaleBreakPosition : NScaleBreakPosition { }
    public class NContentScaleBreakPosition : NScaleBreakPosition { }

    public class NScaleBreak
    {
        public NScaleBreakPosition Position { get; set; }
    }

    public class NAutoScaleBreak : NScaleBreak
    {
        public NZigZagScaleBreakStyle Style;
        public float Threshold;
        public int MaxScaleBreakCount { get; set; }
        public NAutoScaleBreak(NZigZagScaleBreakStyle style, float threshold) { Style = style; Threshold = threshold; }
    }

    public class NCustomScaleBreak : NScaleBreak
    {
        public NZigZagScaleBreakStyle Style { get; set; }
        public NRange1DD Range { get; set; }
    }

    public class NScaleConfigurator
    {
        public NScaleTitleStyle Title { get; } = new NScaleTitleStyle();
        public List<NScaleStripStyle> StripStyles { get; } = new List<NScaleStripStyle>();
    }

    public class NStandardScaleConfigurator : NScaleConfigurator
    {
        public NValueScaleLabelStyle LabelStyle { get; } = new NValueScaleLabelStyle();
        public NScaleGridStyle MajorGridStyle { get; } = new NScaleGridStyle();
        public NScaleGridStyle MinorGridStyle { get; } = new NScaleGridStyle();
        public NTickStyle InnerMajorTickStyle { get; } = new NTickStyle();
        public NTickStyle OuterMajorTickStyle { get; } = new NTickStyle();
        public MajorTickMode MajorTickMode { get; set; }
        public int MinorTickCount { get; set; }
        public double CustomStep { get; set; }
        public bool AutoLabels { get; set; } = true;
        public List<NCustomRangeLabel> CustomLabels { get; } = new List<NCustomRangeLabel>();
        public List<NScaleBreak> ScaleBreaks { get; } = new List<NScaleBreak>();
    }

    public class NLinearScaleConfigurator : NStandardScaleConfigurator
    {
        public bool RoundToTickMin { get; set; } = true;
        public bool RoundToTickMax { get; set; } = true;
    }

    public class NLogarithmicScaleConfigurator : NStandardScaleConfigurator { }

    public class NOrdinalScaleConfigurator : NStandardScaleConfigurator
    {
        public List<string> Labels { get; } = new List<string>();
    }

    // ---- style sheets ----

    public class NPalette
    {
        public List<Color> SeriesColors { get; set; } = new List<Color>();
    }

    public class NStyleSheet
    {
        public NPalette Palette;
        public bool MultiColorSeries;
        /// <summary>
        /// Only records the sheet on the document, so no series colours change; the real style
        /// sheet applies its palette to the document's series when applied.
        /// </summary>
        public void Apply(Nevron.Chart.WinForm.NDocument document) { document.StyleSheet = this; }
    }

    public class NFillStyleSheetConfigurator
    {
        public NPalette Palette { get; } = new NPalette();
        public bool MultiColorSeries { get; set; }
        public void ConfigureSheet(NStyleSheet sheet)
        {
            sheet.Palette = new NPalette { SeriesColors = new List<Color>(Palette.SeriesColors) };
            sheet.MultiColorSeries = MultiColorSeries;
        }
    }

    // ---- tools and hit testing ----

    public class NTool { }
    public class NSelectorTool : NTool { }
    public class NDataCursorTool : NTool { }
    public class NDataZoomTool : NTool { }
    public class NAxisScrollTool : NTool { }

    public class NHitTestResult
    {
        public ChartElement ChartElement { get; set; }
        public int ObjectIndex { get; set; } = -1;
    }
}
