// Plain stand-in for the commercial chart control (the WinForms control and its command bars), which can't be had here.
// The control holds its charts, legends and tools; it draws only its background, and its image export writes
// a JPEG of the requested size.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace Nevron.Chart.WinForm
{
    [System.Serializable]
    public class NState { }

    public class NDocument
    {
        public NStyleSheet StyleSheet;
    }

    public class NView
    {
        public object Context { get; } = new object();
    }

    public class NController
    {
        public List<NTool> Tools { get; } = new List<NTool>();
    }

    public class NChartCollection
    {
        internal readonly List<NChart> Items = new List<NChart>();
        public int Count { get { return Items.Count; } }
        public NChart this[int index] { get { return Items[index]; } }
    }

    public class NLegendCollection
    {
        internal readonly List<NLegend> Items = new List<NLegend>();
        public int Count { get { return Items.Count; } }
        public NLegend this[int index] { get { return Items[index]; } }
        public void Clear() { Items.Clear(); }
        public NLegend Add()
        {
            NLegend legend = new NLegend();
            Items.Add(legend);
            return legend;
        }
    }

    /// <summary>All panels of a control; adding a chart or a legend also lists it in the control's Charts or Legends.</summary>
    public class NPanelCollection
    {
        readonly NChartControl _Owner;
        readonly List<NPanel> _Items = new List<NPanel>();
        internal NPanelCollection(NChartControl owner) { _Owner = owner; }
        public void Add(NPanel panel)
        {
            _Items.Add(panel);
            if (panel is NChart)
                _Owner.Charts.Items.Add((NChart)panel);
            else if (panel is NLegend)
                _Owner.Legends.Items.Add((NLegend)panel);
        }
    }

    public class NImageExporter
    {
        readonly Control _Owner;
        internal NImageExporter(Control owner) { _Owner = owner; }

        /// <summary>Writes a JPEG of the given size, filled with the control's background colour.</summary>
        public void SaveToStream(Stream stream, NSize size, NResolution resolution, NJpegImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                bmp.SetResolution(resolution.DpiX, resolution.DpiY);
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(_Owner.BackColor.A == 255 ? _Owner.BackColor : Color.White);
                bmp.Save(stream, ImageFormat.Jpeg);
            }
        }
    }

    /// <summary>The chart control: a fresh one holds one cartesian chart and one legend.</summary>
    public class NChartControl : Control
    {
        public NChartCollection Charts { get; } = new NChartCollection();
        public NLegendCollection Legends { get; } = new NLegendCollection();
        public NPanelCollection Panels { get; }
        public NController Controller { get; } = new NController();
        public NDocument Document { get; } = new NDocument();
        public NView View { get; } = new NView();
        public NImageExporter ImageExporter { get; }
        public bool AutoRefresh { get; set; }
        public Keys[] InputKeys { get; set; }
        public NState State { get; set; }

        public NChartControl()
        {
            Panels = new NPanelCollection(this);
            ImageExporter = new NImageExporter(this);
            Panels.Add(new NLegend());
            Panels.Add(new NCartesianChart());
        }

        /// <summary>Nothing is drawn, so every point hits the control background.</summary>
        public NHitTestResult HitTest(int x, int y)
        {
            return new NHitTestResult { ChartElement = ChartElement.ControlBackground };
        }

        /// <summary>
        /// Does nothing in this stub, since nothing is laid out; the real control recomputes the
        /// layout of its panels here.
        /// </summary>
        public void RecalcLayout() { }
    }

    public class NCommandBarsManager : Component
    {
        public enum StandardToolbars { Mapping, Data, Areas, Commands, View2D, View3D, Viewer3D }

        /// <summary>One toolbar per standard toolbar, each with two placeholder commands.</summary>
        public List<NToolbar> Toolbars { get; } = new List<NToolbar>();
        public Control ParentControl { get; set; }
        public bool AutoRefresh { get; set; }
        public int RefreshInterval { get; set; }

        public NCommandBarsManager()
        {
            foreach (StandardToolbars t in System.Enum.GetValues(typeof(StandardToolbars)))
                Toolbars.Add(new NToolbar(t.ToString(), 2));
        }
    }

    public class NChartCommandBarsManager : NCommandBarsManager
    {
        public NChartControl ChartControl { get; set; }
        public NChartCommander Commander { get; set; }
    }

    public class NChartCommander
    {
        public NChartControl ChartControl { get; set; }
        public int ZoomStep { get; set; }
        public int RotationStep { get; set; }
        public int ElevationStep { get; set; }
        public int OffsetStep { get; set; }
        public int ChartSizeStep { get; set; }
        public NLength HorizontalMoveStep { get; set; }
        public NLength VerticalMoveStep { get; set; }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    public class NCommand
    {
        public string Name;
        public NCommand(string name) { Name = name; }
    }

    public class NToolbar
    {
        public string Name;
        public bool Visible = true;
        public List<NCommand> Commands { get; } = new List<NCommand>();

        public NToolbar(string name, int commandCount)
        {
            Name = name;
            for (int i = 0; i < commandCount; i++)
                Commands.Add(new NCommand(name + (i + 1)));
        }

        public void Hide() { Visible = false; }
    }
}
