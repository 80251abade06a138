using System;
using System.Windows.Forms;

namespace OBLEMEX.Skif
{
    /// <summary>
    /// Label that changes its text color while the mouse is over it; OnColor and OffColor take
    /// effect on the next enter or leave.
    /// </summary>
    public class SkifButton : Label
    {
        /// <summary>
        /// Constructed without alpha, as are the designers' OnColor values; Windows' GDI drew such
        /// text colours opaque, so the hover colour is shown opaque.
        /// </summary>
        private System.Drawing.Color onColor = System.Drawing.Color.FromArgb((0xFF << 16) + (0x99 << 8) + (0x00 << 0));
        private System.Drawing.Color offColor = System.Drawing.Color.White;
        public SkifButton() : base()
        {
            ForeColor = offColor;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            ForeColor = System.Drawing.Color.FromArgb(255, onColor);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            ForeColor = offColor;
            base.OnMouseLeave(e);
        }

        public System.Drawing.Color OnColor
        {
            get
            {
                return onColor;
            }
            set
            {
                onColor = value;
            }
        }

        public System.Drawing.Color OffColor
        {
            get
            {
                return offColor;
            }
            set
            {
                offColor = value;
            }
        }
    }
}
