using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System;

namespace DalvoVel
{
    public class TextProgressBar : System.Windows.Forms.ProgressBar
    {
        // Property to hold the custom text 
        string _text;
        Graphics g;
        StringFormat _stringFormat;

        // The control's constructor 
        public TextProgressBar()
        {
            _stringFormat = new StringFormat();
          

            // Modify this to suit your needs 
            _stringFormat = new StringFormat();
            _stringFormat.LineAlignment = StringAlignment.Center;
            _stringFormat.Alignment = StringAlignment.Center;
            //Keep the text on one line and trim it with an ellipsis when it does not fit.
            _stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            _stringFormat.Trimming = StringTrimming.EllipsisCharacter;
        }
        // Contants for accessing the Windows Messages 
        const int WM_PAINT = 0xF;

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public StringAlignment Alignment
        {
            get { return _stringFormat.Alignment; }
            set
            {
                _stringFormat.Alignment = value;
                this.Refresh();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public StringFormatFlags FormatFlags
        {
            get { return _stringFormat.FormatFlags; }
            set
            {
                _stringFormat.FormatFlags = value;
                this.Refresh();
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public StringAlignment LineAlignment
        {
            get { return _stringFormat.LineAlignment; }
            set
            {
                _stringFormat.LineAlignment = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public StringTrimming Trimming
        {
            get { return _stringFormat.Trimming; }
            set
            {
                _stringFormat.Trimming = value;
                this.Refresh();
            }
        }


        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            //Create the graphics this control will use.
            g = Graphics.FromHwnd(this.Handle);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            g.Dispose();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Gets/sets the text for the control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                this.Refresh();			//Need to refresh to reflect changes on screen.
            }
        }

        /// <summary>
        /// Gets/sets the StringFormat to be applied to the text.
        /// Some default options are provided. Can fiddle with this to tidy things up or set it 
        /// externally to have total control over the text's appearance.
        /// </summary>
        public StringFormat StringFormat
        {
            get { return _stringFormat; }
            set { _stringFormat = value; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }






        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            //Let the base handle the message.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
                TextOverlay();              //Time for us to draw our text!
        }


        void TextOverlay()
        {
            //Note how we calculate how much of the progress bar should be filled
            //and then partition the control's ClientRectangle into a filled region
            //and empty region.
            //Everything is expressed as a Region - the actual text, filled region, and
            //empty region - to make it easier to layer our text on top of the progress
            //bar for the empty and filled regions.

            //Calculate the complete area of the progress bar to be filled
            RectangleF rectFill = (RectangleF)ClientRectangle;
            int range = Maximum - Minimum;
            rectFill.Width = Convert.ToSingle(range > 0 ? rectFill.Width * (Value - Minimum) / range : 0);

            //These provide the regions themselves
            Region regionFill = new Region(rectFill);
            Region regionNotFill = new Region(ClientRectangle);
            regionNotFill.Exclude(regionFill);

            //Use our property in preference to the default Text property
            string strText;
            if ((string.IsNullOrEmpty(_text)))
                strText = (range > 0 ? (Value - Minimum) * 100L / range : 0L).ToString() + "%";
            else
                strText = _text;

            //Useful to pass in the Width of the control for an optimal measurement
            g.MeasureString(strText, this.Font, this.ClientRectangle.Width);

            //First clip the rectangle to apply the text within the filled region.
            //Then draw the string offset both ways in black as an outline
            //and draw the white text on top of it.
            g.Clip = regionFill;
            RectangleF rectText = (RectangleF)ClientRectangle;
            rectText.Offset(1, 1);
            g.DrawString(strText, this.Font, Brushes.Black, rectText, _stringFormat);
            rectText.Offset(-2, -2);
            g.DrawString(strText, this.Font, Brushes.Black, rectText, _stringFormat);
            g.DrawString(strText, this.Font, System.Drawing.Brushes.White, ClientRectangle, _stringFormat);

            //Clip to the empty area of the progress bar and draw the text there in black.
            g.Clip = regionNotFill;
            g.DrawString(strText, this.Font, Brushes.Black, ClientRectangle, _stringFormat);

            //That sorted, can now cleanup and wait for the next Paint message.
            regionFill.Dispose();
            regionNotFill.Dispose();
        }
    }
}
