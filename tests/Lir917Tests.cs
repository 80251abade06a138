/*
 * Tests the LIR-917 USB interface and its single encoder, from setup through the reference mark to
 * zeroing. The test reads the relative coordinate at once, then polls until the absolute and
 * reference coordinates are known after the reference mark. It zeroes both, and checks them
 * against the largest distance travelled since then. Removing the interface in a finally block
 * frees its address for later tests.
 */
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir917;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// The USB interface LIR-917 on the stand-in SiUSBXp library.
    /// </summary>
    [Collection("Framework")]
    public class Lir917Tests
    {
        [Fact]
        public void ReadsThreeCoordinatesZeroesAndTakesOneEncoder()
        {
            // The interface is expected to report 2 as its highest address.
            Assert.Equal(2, Lir917Interface.MaxAddress);
            IInterface ifc = LirFramework.Current.Create("type=lir917;address=1");
            try
            {
                IEncoder encoder = ifc.CreateEncoder("discontinuity=0.5;type=Linear");
                // The interface takes only one encoder; a second one is refused.
                Assert.Throws<InitializationException>(() => ifc.CreateEncoder("discontinuity=1;type=Linear"));

                // Before the reference mark the absolute and reference points are unknown.
                ifc.Update();
                // A missing reference mark does not count as an error.
                Assert.Equal(Status.OK, encoder.Status);
                Assert.Equal("No point", encoder.CreateView(Lir917Encoder.AbsolutePointKey).View);
                // The relative coordinate is known from the first update on.
                Assert.NotEqual(int.MaxValue, encoder[Lir917Encoder.RelativePointKey]);

                // The mark lies at position zero, which the stand-in crosses every few seconds.
                for (int i = 0; i < 900 && encoder[Lir917Encoder.ReferencePointKey] == int.MaxValue; i++)
                {
                    // Up to 900 rounds of 10 ms give the position about 9 s to reach the mark.
                    System.Threading.Thread.Sleep(10);
                    ifc.Update();
                }
                Assert.NotEqual(int.MaxValue, encoder[Lir917Encoder.AbsolutePointKey]);
                Assert.NotEqual(int.MaxValue, encoder[Lir917Encoder.ReferencePointKey]);

                var zeroed = System.Diagnostics.Stopwatch.StartNew();
                // Both commands run before one Update, which then reads both zeroed coordinates.
                ifc.ExecuteCommand(Lir917Interface.DropRelativePointCommandKey);
                ifc.ExecuteCommand(Lir917Interface.DropAbsolutePointCommandKey);
                ifc.Update();
                // The stand-in moves at most 2π·5000/12 counts a second.
                int travel = (int)(2700 * zeroed.Elapsed.TotalSeconds) + 20;
                Assert.InRange(encoder[Lir917Encoder.RelativePointKey], -travel, travel);
                Assert.InRange(encoder[Lir917Encoder.AbsolutePointKey], -travel, travel);
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
            // After the interface is removed, creating one at address 2 must fail with
            // InitializationException.
            Assert.Throws<InitializationException>(() => LirFramework.Current.Create("type=lir917;address=2"));
        }
    }
}
