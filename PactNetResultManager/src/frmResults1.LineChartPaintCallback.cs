/*
 * Draws a marker over a chart at a data point that other code can move. LineChartPaintCallback
 * runs after each paint of a panel and reads the first chart of its control. When the point held
 * in a shared VectorWrapper lies inside the visible X and Y ranges, it converts that point to
 * client pixels and paints a small red dot with a purple outline there. The wrapper is held by
 * reference, so changing its InnerData moves the marker on the next paint.
 */
using log4net;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using PactNet.Shared;
using DalvoVel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///  General results management
/// </summary>
namespace PactNet.ResultManager
{
     public partial class frmResults1 : Form
    {
        /// <summary>
        /// Mutable holder, so the callback and the code that owns the point share one value; it
        /// starts at the origin until someone sets it.
        /// </summary>
        public class VectorWrapper
        {
            public NVector3DF InnerData = new NVector3DF(0, 0, 0);
        }

 
        private class LineChartPaintCallback : NPaintCallback
        {
            private frmResults1 m_Parent;
            private NChartControl ChartControl;
            private VectorWrapper ChartPoint;

            public LineChartPaintCallback(frmResults1 parentUserControl, NChartControl TheChartControl, VectorWrapper TheChartPoint)
            {
                this.m_Parent = parentUserControl;
                this.ChartControl = TheChartControl;
                this.ChartPoint = TheChartPoint;
            }


            public void CustomDraw(NPanel panel, NPanelPaintEventArgs eventArgs)
            {
                // Only the first chart of the control is used, for both the visible ranges and the
                // conversion to pixels.
                NChart Chart1 = ChartControl.Charts[0];

                NGraphics g = eventArgs.Graphics;
                double EndX = 0;
                double EndY = 0;
                double BeginX = 0;
                double BeginY = 0;
                NVector3DF cp;
                NRectangleF rc;

                BeginX = Chart1.Axis(StandardAxis.PrimaryX).ScrollBar.ViewRange.GetBeginValue();
                EndX = Chart1.Axis(StandardAxis.PrimaryX).ScrollBar.ViewRange.GetEndValue();
                BeginY = Chart1.Axis(StandardAxis.PrimaryY).ScrollBar.ViewRange.GetBeginValue();
                EndY = Chart1.Axis(StandardAxis.PrimaryY).ScrollBar.ViewRange.GetEndValue();

                // The range bounds are inclusive and both axes must hold; a point outside the
                // scrolled view is simply not drawn.
                if (ChartPoint.InnerData.X >= BeginX & ChartPoint.InnerData.X <= EndX &
                    ChartPoint.InnerData.Y >= BeginY & ChartPoint.InnerData.Y <= EndY)
                {


                    cp = NevronRoutines.ScaleToClientPoint2D(ChartControl, Chart1, ChartPoint.InnerData.X, ChartPoint.InnerData.Y);
                    // The box is 6 by 6 pixels with its corner 3 pixels up and left of the
                    // converted point, so the dot is centered on it.
                    rc = new NRectangleF(cp.X - 3, cp.Y - 3, 6, 6);
                    g.PaintEllipse(new NColorFillStyle(Color.Red), new NStrokeStyle(Color.Purple), rc);


                }
                 ChartControl.RecalcLayout();

            }

            public override void OnAfterPaint(NPanel panel, NPanelPaintEventArgs eventArgs)
            {
              CustomDraw(panel, eventArgs);
            }
        }

    }
}
