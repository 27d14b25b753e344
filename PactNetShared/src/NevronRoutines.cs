/*
 * Converts points between chart client coordinates and primary-axis scale values, and adds a
 * toolbar panel to a chart control. The two conversion methods work in opposite directions, each
 * passing through model coordinates on the way. AddCommandBars records every manager it creates in
 * a static list, and RemoveCommandBar later searches that list by chart. The chart must already
 * have a parent control when AddCommandBars runs, because the new panel is placed in that parent.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System.Drawing;



namespace PactNet.Shared
{
    public class NevronRoutines
    {
        /// <summary>
        /// The chart first maps the client point to model space. Then the PrimaryX and PrimaryY
        /// axes each map their model coordinate to a scale value. Z is never set, and X and Y are
        /// narrowed to float, so the double inputs lose precision.
        /// </summary>
        public static NVector3DF ClientToScalePoint2D(NChartControl ChartControl, NChart Chart, double ClientX, double ClientY)
        {
            NVector3DF ModelVector = new NVector3DF();
            NVector3DF ScaleVector = new NVector3DF();
            NVector3DF ClientVector = new NVector3DF();

            ClientVector.X = (float)ClientX;
            ClientVector.Y = (float)ClientY;
            Chart.TransformClientToModel(ChartControl.View.Context, ClientVector, ref ModelVector);
            ScaleVector.X = (float)Chart.Axis(StandardAxis.PrimaryX).TransformModelToScale(ModelVector.X, false);
            ScaleVector.Y = (float)Chart.Axis(StandardAxis.PrimaryY).TransformModelToScale(ModelVector.Y, false);
            return ScaleVector;
        }

        /// <summary>
        /// This is the inverse of ClientToScalePoint2D. Z is forced to 0 so the point is projected
        /// from the chart's 2D plane.
        /// </summary>
        public static NVector3DF ScaleToClientPoint2D(NChartControl ChartControl, NChart Chart, double ScaleX, double ScaleY)
        {
            NVector3DF ModelVector = new NVector3DF();
            NVector3DF ScaleVector = new NVector3DF();
            NVector3DF ClientVector = new NVector3DF();
            ScaleVector.X = (float)ScaleX;
            ScaleVector.Y = (float)ScaleY;
            ModelVector.X = Chart.Axis(StandardAxis.PrimaryX).TransformScaleToModel(false, ScaleVector.X);
            ModelVector.Y = Chart.Axis(StandardAxis.PrimaryY).TransformScaleToModel(false, ScaleVector.Y);
            ModelVector.Z = 0;
            Chart.TransformModelToClient(ChartControl.View.Context, ModelVector, ref ClientVector);
            return ClientVector;
        }

        /// <summary>
        /// Static, so it is shared by every chart. An entry stays here until RemoveCommandBar finds
        /// its chart.
        /// </summary>
        static List<NChartCommandBarsManager> AllManagers = new List<NChartCommandBarsManager>();

        public static void AddCommandBars(NChartControl SourceChart, bool Is3DChart)
        {
            NChartCommandBarsManager cb = new NChartCommandBarsManager();
            AllManagers.Add(cb);
            NChartCommander cm = new NChartCommander();
            Panel pan = new Panel();

            Control PanelParent = SourceChart.Parent;

            pan.Name = SourceChart.Name + "_Bar";
            // 3D charts get a taller panel, since they keep the view toolbars that are hidden for
            // 2D charts further down.
            if (Is3DChart == true)
                pan.Height = 53;
            else
                pan.Height = 26;
            // An undocked chart gives up its top strip to the panel. For example, a 2D chart at
            // (10,20) that is 400 high gets a panel at (10,20), and the chart becomes 374 high at
            // (10,46). The Bottom anchor is removed so the panel does not stretch vertically.
            if (SourceChart.Dock == DockStyle.None)
            {
                pan.Width = SourceChart.Width;
                pan.Location = new Point(SourceChart.Location.X, SourceChart.Location.Y);
                SourceChart.Height -= pan.Height;
                SourceChart.Location = new Point(SourceChart.Location.X, pan.Height + SourceChart.Location.Y);
                pan.Anchor = SourceChart.Anchor & (~AnchorStyles.Bottom);
                PanelParent.Controls.Add(pan);
            }
            else
                if (SourceChart.Dock == DockStyle.Fill)
                {
                    pan.Dock = DockStyle.Top;
                    PanelParent.Controls.Add(pan);
                }

            cb.AutoRefresh = true;
            // The manager reaches the chart only through the commander, and RemoveCommandBar
            // matches on Commander.ChartControl.
            cb.ChartControl = null;
            cm.ChartControl = SourceChart;
            cm.ChartSizeStep = 5;
            cm.ElevationStep = 10;
            cm.HorizontalMoveStep = new NLength(2);
            cm.OffsetStep = 5;
            cm.RotationStep = 10;
            cm.VerticalMoveStep = new NLength(2);
            cm.ZoomStep = 5;
            cb.Commander = cm;

            cb.ParentControl = pan;
            cb.RefreshInterval = 300;

            cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Mapping].Hide();
            cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Data].Hide();
            cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Areas].Hide();

            // Index 1 is removed before index 0, so the first removal does not shift the second
            // item's position.
            cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Commands].Commands.Remove(cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Commands].Commands[1]);
            cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Commands].Commands.Remove(cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Commands].Commands[0]);

            if (Is3DChart == false)
            {
                cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.View2D].Hide();
                cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.View3D].Hide();
                cb.Toolbars[(int)NCommandBarsManager.StandardToolbars.Viewer3D].Hide();
            }
        }
        /// <summary>
        /// The list is walked backwards so RemoveAt does not skip entries, and every manager for
        /// this chart is removed. The chart control itself is disposed along with its toolbar
        /// manager. All links are cleared before the manager is disposed.
        /// </summary>
        public static void RemoveCommandBar(NChartControl SourceChart)
        {
            for (int i = AllManagers.Count - 1; i >= 0; i--)
            {
                if ((AllManagers[i].Commander != null) && (AllManagers[i].Commander.ChartControl == SourceChart))
                {
                    AllManagers[i].Commander.ChartControl.Dispose();
                    AllManagers[i].Commander.ChartControl.Parent = null;
                    AllManagers[i].Commander.ChartControl = null;
                    AllManagers[i].AutoRefresh = false;
                    AllManagers[i].ChartControl = null;
                    AllManagers[i].Commander = null;
                    AllManagers[i].ParentControl = null;
                    AllManagers[i].Dispose();
                    AllManagers[i] = null;
                    AllManagers.RemoveAt(i);
                }
            }

        }

    }
}
