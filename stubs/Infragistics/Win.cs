// Stand-in for the Infragistics controls (namespace Infragistics.Win): the appearance and option types the task bar reads.
using System.Drawing;

namespace Infragistics.Win
{
    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid
    }

    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>
    /// Colours and image of a drawn element; Image holds an <see cref="System.Drawing.Image"/>.
    /// </summary>
    public class Appearance
    {
        public object Image { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
    }
}
