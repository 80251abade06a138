/*
 * Unit tests of EncoderView, which turns an encoder's raw count into the readout text for a format
 * string. A settable IEncoder supplies the count, division price, type and status, with no device
 * behind it. A view reads the encoder again each time its View is read, so a test can change the
 * encoder and check the text again.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using OBLEMEX.Interfaces.Common;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// The formats of the readout text that every readout window shows.
    /// </summary>
    public class EncoderViewTests
    {
        /// <summary>
        /// An encoder whose reading and status the test sets.
        /// </summary>
        private class SetEncoder : IEncoder
        {
            /// <summary>
            /// Reading is returned for every coordinate key; State is what Status reports.
            /// </summary>
            public int Reading, State;
            public double Step;
            public EncoderType Kind;
            public int this[int coordinateKey] { get { return Reading; } }
            public int CoordinateCount { get { return 1; } }
            public double Discontinuity { get { return Step; } }
            public int Address { get { return 0; } }
            public int Status { get { return State; } }
            /// <summary>
            /// Gives the same EncoderView that the tests build by hand.
            /// </summary>
            public IEncoderView CreateView(int coordinateKey) { return new EncoderView(this, coordinateKey); }
            public EncoderType EncoderType { get { return Kind; } }
            public IInterface Interface { get { return null; } }
            public string Parameters { get { return string.Empty; } }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test runs with a point as the
        /// decimal separator.
        /// </summary>
        public EncoderViewTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Builds a view of coordinate 0 with the given format and offset.
        /// </summary>
        private static EncoderView View(EncoderType kind, double step, int reading, string format, int offset)
        {
            var view = new EncoderView(new SetEncoder { Kind = kind, Step = step, Reading = reading }, 0);
            view.Format = format;
            view.Offset = offset;
            return view;
        }

        [Theory]
        [InlineData("L{micrometers}", "627.0 мкм")]
        [InlineData("L{millimeters}", "0.6270 мм")]
        [InlineData("L{centimeters}", "0.06270 см")]
        [InlineData("L{meters}", "0.0006270 м")]
        [InlineData("L{inches}", "1234")]
        public void LinearFormatsScaleByDivisionPriceAndAddTheOffset(string format, string expected)
        {
            // 1234 counts × 0.5 = 617 µm, plus the offset of 10 gives 627 µm, or 0.6270 mm; the
            // inch format shows the raw count unchanged.
            Assert.Equal(expected, View(EncoderType.Linear, 0.5, 1234, format, 10).View);
        }

        [Theory]
        [InlineData("A{degrees.minutes.seconds}", -41, 29, "-001°01´01´´")]
        [InlineData("A{rotations.degrees.minutes.seconds}", 14440, 0, " 1/001°00´00´´")]
        [InlineData("A{rotations.degrees.minutes.seconds}", -14440, -3661, "-1/002°01´01´´")]
        public void AngularFormatsShowSignAndOffsetInSeconds(string format, int reading, int offset, string expected)
        {
            // 3600 counts a quarter turn: 90 seconds a count.
            Assert.Equal(expected, View(EncoderType.Angular, 3600, reading, format, offset).View);
        }

        /// <summary>
        /// int.MaxValue reads as "No point"; any status other than OK reads as "Error".
        /// </summary>
        [Fact]
        public void NoPointAndBadStatusHideTheReading()
        {
            var encoder = new SetEncoder { Kind = EncoderType.Linear, Step = 1, Reading = int.MaxValue };
            var view = new EncoderView(encoder, 0);
            Assert.Equal("No point", view.View);
            encoder.Reading = 5;
            // With Step 1 and no format set, the plain count is shown.
            Assert.Equal("5", view.View);
            encoder.State = Status.IO_TIMEOUT;
            // The view notices the status change without being rebuilt.
            Assert.Equal("Error", view.View);
        }
    }
}
