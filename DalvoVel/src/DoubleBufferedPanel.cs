/*
 * A Panel that paints through an off-screen buffer, reducing flicker when it is redrawn.
 */
using System.Windows.Forms;

namespace DalvoVel
{
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
