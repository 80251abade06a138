/*
 * Returns the formatter's text only when a handler is set and the inherited coordinate is not
 * int.MaxValue; otherwise it returns a fixed placeholder.
 */
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir940P
{
    class Lir940PEncoderView : EncoderView
    {
        public Lir940PEncoderView(IEncoder parent, int coordinateKey)
            : base(parent, coordinateKey)
        { }

        protected override string MakeView()
        {
            if (fHandler != null)
            {
                if (coordinate != int.MaxValue)
                {
                    return fHandler();
                }
                return "No point";
            }
            return "No format";
        }
    }
}
