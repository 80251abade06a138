/*
 * Integration tests for the LIR-530 and LIR-915 serial interfaces, run against three device
 * scripts that the ComDevices fixture starts before any test in the "Framework" collection and
 * stops after the last one. Each test builds an interface from a setup string through
 * LirFramework.Current and adds encoders to it. It polls with Update until readings arrive, then
 * zeroes one coordinate and checks the new reading against the largest distance the device can
 * travel in the elapsed time. A finally block removes every interface so the next test can open
 * the same port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir530;
using OBLEMEX.Interfaces.Lir915;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// Starts the stand-in COM devices (stubs/ComDevices) in the working folder: a LIR-530 on COM14,
    /// a LIR-915 speaking ASCII on COM15 and one speaking BCD on COM16.
    /// </summary>
    public sealed class ComDevices : IDisposable
    {
        /// <summary>
        /// The script sits one folder above the test binaries' base directory, under
        /// stubs/ComDevices; every start and stop goes through it.
        /// </summary>
        private static readonly string Script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "ComDevices", "comdevices.sh");

        /// <summary>
        /// Each device is started by its own script call, and each call returns only after the
        /// script exits, so all three ports exist before the first test runs.
        /// </summary>
        public ComDevices()
        {
            Run("start 14 lir530");
            Run("start 15 lir915 ascii");
            Run("start 16 lir915 bcd");
        }

        /// <summary>
        /// Runs the script through bash without a shell window and blocks until it exits; the exit
        /// code is not read, so a failed start shows up only as test failures later.
        /// </summary>
        private static void Run(string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo("bash", Script + " " + arguments) { UseShellExecute = false }))
                process.WaitForExit();
        }

        /// <summary>
        /// Stops the ports by number in the same order they were started.
        /// </summary>
        public void Dispose()
        {
            Run("stop 14");
            Run("stop 15");
            Run("stop 16");
        }
    }

    /// <summary>
    /// xUnit builds one ComDevices for every class marked [Collection("Framework")] and disposes it
    /// after the last of them; tests in one collection run one at a time, so they never share a
    /// port.
    /// </summary>
    [CollectionDefinition("Framework")]
    public class FrameworkCollection : ICollectionFixture<ComDevices>
    {
    }

    /// <summary>
    /// The LIR-530 indicator and the LIR-915/916 network on stand-in devices behind pseudo-terminals.
    /// </summary>
    [Collection("Framework")]
    public class ComDeviceTests
    {
        /// <summary>
        /// done is checked before each Update, so a condition that already holds costs no update;
        /// after 200 updates the loop stops without failing and leaves the assertions that follow
        /// to catch a missing reading.
        /// </summary>
        private static void Poll(IInterface ifc, Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
                ifc.Update();
        }

        /// <summary>
        /// How far a zeroed reading may have moved since: the stand-in's units move at most
        /// 2π·30000/20 counts a second.
        /// </summary>
        private static int TravelSince(Stopwatch zeroed)
        {
            // 9500 rounds up the limit in the summary (about 9425), and 100 counts of slack cover
            // the frames in flight; after 0.4 s the bound is 3800 + 100 = 3900.
            return (int)(9500 * zeroed.Elapsed.TotalSeconds) + 100;
        }

        [Fact]
        public void Lir530DecodesItsUnitsAndZeroesOne()
        {
            // The port number becomes the interface's Address, so COM14 gives 14.
            IInterface ifc = LirFramework.Current.Create("type=lir530;port=COM14");
            try
            {
                Assert.Equal(14, ifc.Address);
                // Three linear units at addresses 0, 1 and 2; their index in units matches their
                // address.
                Lir530Encoder[] units = Enumerable.Range(0, 3).Select(n => (Lir530Encoder)ifc.CreateEncoder("discontinuity=1;address=" + n + ";type=Linear")).ToArray();
                // A second encoder on address 2 is refused even though its type differs.
                Assert.Throws<InitializationException>(() => ifc.CreateEncoder("discontinuity=1;address=2;type=Angular"));
                // int.MaxValue marks a coordinate not yet read, so polling stops once every unit
                // has a reading.
                Poll(ifc, () => units.All(u => u[Lir530Encoder.OutputPointKey] != int.MaxValue));
                Assert.All(units, u => Assert.Equal(Status.OK, u.Status));
                // The stand-in's units stand a third of a period apart, so one reads below zero.
                Assert.Contains(units, u => u[Lir530Encoder.OutputPointKey] <= 0);

                Stopwatch zeroed = Stopwatch.StartNew();
                // The argument 1 is the unit's address, so this zeroes units[1].
                ifc.ExecuteCommand(Lir530Interface.DropCurrentPointCommandKey, 1);
                // Frames sent before the zero may still wait in the port: read on for a while.
                Poll(ifc, () => zeroed.ElapsedMilliseconds > 300);
                // The window widens with time since the zero: a unit that kept moving may read a
                // little past 0 in either direction.
                Assert.InRange(units[1][Lir530Encoder.OutputPointKey], -TravelSince(zeroed), TravelSince(zeroed));
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Theory]
        [InlineData("COM15", Lir915Protocol.ASCII)]
        [InlineData("COM16", Lir915Protocol.BCD)]
        public void Lir915ReadsEveryAddressZeroesAndIsProgrammed(string port, Lir915Protocol protocol)
        {
            // The same theory runs once for the ASCII device on COM15 and once for the BCD device
            // on COM16.
            var ifc = (Lir915Interface)LirFramework.Current.Create("type=lir915;port=" + port + ";baud_rate=19200;protocol=" + protocol);
            try
            {
                Assert.Equal(protocol, ifc.Protocol);
                // Addresses 1 to 3 map to encoders[0] to encoders[2].
                Lir915Encoder[] encoders = Enumerable.Range(1, 3).Select(n => (Lir915Encoder)ifc.CreateEncoder("address=" + n + ";discontinuity=1;type=Linear;data_capacity=0")).ToArray();
                Poll(ifc, () => encoders.All(e => e[Lir915Encoder.RelativePointKey] != int.MaxValue));
                Assert.All(encoders, e => Assert.Equal(Status.OK, e.Status));
                // As with the LIR-530 units, one of the three starts at or below zero.
                Assert.Contains(encoders, e => e[Lir915Encoder.AbsolutePointKey] <= 0);

                Stopwatch zeroed = Stopwatch.StartNew();
                // Zeroes the encoder at address 2, which is encoders[1].
                ifc.ExecuteCommand(Lir915Interface.DropRelativePointCommandKey, 2);
                // The reading is already 0 before any Update, so the command sets it without
                // waiting for the device.
                Assert.Equal(0, encoders[1][Lir915Encoder.RelativePointKey]);
                Poll(ifc, () => zeroed.ElapsedMilliseconds > 300);
                Assert.InRange(encoders[1][Lir915Encoder.RelativePointKey], -TravelSince(zeroed), TravelSince(zeroed));

                // Programming address 3 is expected to return 0.
                Assert.Equal(0, ifc.ExecuteCommand(Lir915Interface.SetupCommandKey, 3));
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void Lir915PollsOnPastAnEncoderThatDoesNotAnswer()
        {
            // The ASCII device on COM15 leaves BCD requests unanswered.
            IInterface ifc = LirFramework.Current.Create("type=lir915;port=COM15;baud_rate=19200;protocol=BCD");
            try
            {
                IEncoder[] encoders = Enumerable.Range(1, 2).Select(n => ifc.CreateEncoder("address=" + n + ";discontinuity=1;type=Linear;data_capacity=0")).ToArray();
                // Two updates let the poll reach both encoders even though the first request gets
                // no answer.
                ifc.Update();
                ifc.Update();
                // Both encoders are expected to report status 1 after their unanswered requests.
                Assert.All(encoders, e => Assert.Equal(1, e.Status));
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void Lir915AsciiCoordinateAboveTheIntRangeReadsAsTheAlarmValue()
        {
            // The port is never opened; only the frame decoding is used.
            var transceiver = new AsciiTransceiver(new System.IO.Ports.SerialPort());
            MethodInfo make = typeof(AsciiTransceiver).GetMethod("MakeCoordinate", BindingFlags.Instance | BindingFlags.NonPublic);
            // The frame is passed as characters with its leading '>' and trailing carriage return.
            Assert.Equal(-123, make.Invoke(transceiver, new object[] { ">-123\r".ToCharArray() }));
            // 2147483648 is one past int.MaxValue, so it is read as int.MaxValue, the same value
            // that marks a missing coordinate.
            Assert.Equal(int.MaxValue, make.Invoke(transceiver, new object[] { ">2147483648\r".ToCharArray() }));
        }

        [Fact]
        public void ProgrammingToolSetsUpALir915AndNotAnotherDevice()
        {
            // COM15 answers as a LIR-915, so setup reports true; the LIR-530 on COM14 does not, so
            // the same call returns false.
            Assert.True(Lir915Interface.Setup("COM15", 7, Lir915Protocol.ASCII, 57600, 24, true));
            Assert.False(Lir915Interface.Setup("COM14", 7, Lir915Protocol.ASCII, 57600, 24, true));
        }
    }
}
