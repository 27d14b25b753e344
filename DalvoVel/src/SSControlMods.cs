using System;
using System.Windows.Forms;

namespace DalvoVel.SSControlMods
{
    /// <summary>
    /// A menu item that acts as a radio button: checking it unchecks the radio items beside it, and clicking it when
    /// it is already checked leaves it checked.
    /// </summary>
    public class ToolStripRadioButtonMenuItem : ToolStripMenuItem
    {
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (this.Checked && this.Owner != null)
            {
                foreach (ToolStripItem item in this.Owner.Items)
                {
                    ToolStripRadioButtonMenuItem radio = item as ToolStripRadioButtonMenuItem;
                    if (radio != null && radio != this && radio.Checked)
                    {
                        radio.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.Checked && this.CheckOnClick)
            {
                this.CheckOnClick = false;
                base.OnClick(e);
                this.CheckOnClick = true;
            }
            else
            {
                base.OnClick(e);
            }
        }
    }

    /// <summary>
    /// The tool strip text box the program's tool bars use.
    /// </summary>
    public class SSToolStripTextBox : ToolStripTextBox
    {
    }
}
