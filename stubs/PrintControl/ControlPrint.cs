// Stand-in for the outside PrintControl library (not available from NuGet): a PrintDocument that prints one control.
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace PrintControl
{
    /// <summary>Prints the given control on one page, scaled to fit the margins.</summary>
    public class ControlPrint : PrintDocument
    {
        private readonly Control _control;

        public ControlPrint(Control ControlToPrint)
        {
            _control = ControlToPrint;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            using (Bitmap Image = new Bitmap(_control.Width, _control.Height))
            {
                _control.DrawToBitmap(Image, new Rectangle(0, 0, Image.Width, Image.Height));
                Rectangle Bounds = e.MarginBounds;
                float Scale = System.Math.Min(1f, System.Math.Min((float)Bounds.Width / Image.Width, (float)Bounds.Height / Image.Height));
                e.Graphics.DrawImage(Image, Bounds.Left, Bounds.Top, Image.Width * Scale, Image.Height * Scale);
            }
            e.HasMorePages = false;
        }
    }
}
