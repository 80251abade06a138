/*
 * Tests of the LIR-940P and LIR-941P PCI boards and of the PCI debugger, each on the board driver
 * the tests load. Encoder tests poll the interface with a 10 ms pause between updates so that the
 * board's counters move. They then check the decoded readings and what each zeroing command does
 * to them. The debugger tests read and write board registers directly, then go through the
 * Debugger form's private Write and Read with one board slot left empty.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir940P;
using OBLEMEX.Interfaces.Lir941P;
using OBLEMEX.Peltatra.PCIHardwareDebugger;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// The PCI boards LIR-940P and LIR-941P and the PCI debugger, on the stand-in driver.
    /// </summary>
    [Collection("Framework")]
    public class PciBoardTests
    {
        /// <summary>
        /// Each Update is followed by a 10 ms sleep, so the counter has time to change between
        /// reads.
        /// </summary>
        private static void Poll(IInterface ifc, int times)
        {
            for (int i = 0; i < times; i++)
            {
                ifc.Update();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void Lir940PCountsTheCounterStepsAndZeroes()
        {
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=1");
            try
            {
                var encoder = (Lir940PEncoder)ifc.CreateEncoder("discontinuity=0.5;address=2;type=Linear");
                // Counter is the raw 24-bit value; this is the baseline for the travel below.
                int seed = encoder.Counter;
                Poll(ifc, 30);
                // The relative count is the 24-bit counter's signed travel since creation.
                int travel = ((encoder.Counter - seed) << 8) >> 8;
                Assert.NotEqual(0, travel);
                Assert.Equal(travel, encoder[Lir940PEncoder.RelativePointKey]);

                // The argument 2 is the encoder's address.
                ifc.ExecuteCommand(Lir940PInterface.DropRelativePointCommandKey, 2);
                Assert.Equal(0, encoder[Lir940PEncoder.RelativePointKey]);
                ifc.ExecuteCommand(Lir940PInterface.DropAbsolutePointCommandKey, 2);
                // Dropping the absolute point leaves no absolute coordinate, so its view shows "No
                // point".
                Assert.Equal("No point", encoder.CreateView(Lir940PEncoder.AbsolutePointKey).View);

                // Address 2 is taken, whatever the type.
                Assert.Throws<InitializationException>(() => ifc.CreateEncoder("discontinuity=1;address=2;type=Angular"));
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void Lir941PSetsUpItsChannelAndReadsThePosition()
        {
            IInterface ifc = LirFramework.Current.Create("type=lir941p;address=2");
            try
            {
                // data_capacity=12 sets the position width; the other keys set the channel's mode
                // and timing.
                var encoder = (Lir941PEncoder)ifc.CreateEncoder("discontinuity=1;address=3;type=Angular;control=ContinualQuestioning, PermitFirstExternalSignal;pause_rate=66;clock_rate=10;data_capacity=12;use_alarm_bit=True;ext_capacity=0");
                // Setting up address 3, where the encoder is, returns 0; address 0, which has no
                // encoder here, returns 5.
                Assert.Equal(0, ifc.ExecuteCommand(Lir941PInterface.SetupCommandKey, 3));
                Assert.Equal(5, ifc.ExecuteCommand(Lir941PInterface.SetupCommandKey, 0));
                // 12 bits give 2^12 = 4096 counts a turn, which becomes the discontinuity and
                // overrides the 1 in the string.
                Assert.Equal(4096, encoder.Discontinuity);

                Poll(ifc, 5);
                int position = encoder[Lir941PEncoder.AbsolutePointKey];
                // A 12-bit position lies in 0 to 4095.
                Assert.InRange(position, 0, 4095);
                Assert.False(encoder.GotAlarmBit);
                Assert.NotEqual("No point", encoder.CreateView(Lir941PEncoder.AbsolutePointKey).View);

                // Dropping the coordinates makes them unknown, int.MaxValue, not zero.
                ifc.ExecuteCommand(Lir941PInterface.DropCoordinatesCommandKey, 3);
                Assert.Equal(int.MaxValue, encoder[Lir941PEncoder.AbsolutePointKey]);
                Assert.Equal("No point", encoder.CreateView(Lir941PEncoder.FirstExternalPointKey).View);
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void DebuggerReadsBackWhatItWroteAndTheMovingCounter()
        {
            using (var board = new PCIBoard(0))
            {
                // Offsets are in bytes.
                Assert.True(board.WriteUInt32(0x12345678, 40));
                Assert.Equal(0x12345678u, board.ReadUInt32(40));
                // The low 16 bits come back from the same offset, so the value is stored with its
                // lowest byte first, and byte 43 holds the top byte 0x12.
                Assert.Equal((ushort)0x5678, board.ReadUInt16(40));
                Assert.Equal((byte)0x12, board.ReadByte(43));
                // A 4-byte write at offset 254 is refused with false, not an exception.
                Assert.False(board.WriteUInt32(1, 254));

                // Only the low 24 bits at offset 4 hold the counter.
                uint counter = board.ReadUInt32(4) & 0xFFFFFF;
                System.Threading.Thread.Sleep(200);
                Assert.NotEqual(counter, board.ReadUInt32(4) & 0xFFFFFF);
            }
            // Board 3 cannot be opened and throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new PCIBoard(3));
        }

        [Fact]
        public void DebuggerWritesAndReadsTheListedBoardWhenALowerOneIsMissing()
        {
            using (var debugger = new Debugger())
            {
                // As when board 0 does not open: it is not listed and its slot stays empty.
                var boards = (PCIBoard[])typeof(Debugger).GetField("boards", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(debugger);
                boards[0].Dispose();
                boards[0] = null;
                foreach (string name in new[] { "cmbReadPort", "cmbWritePort" })
                {
                    var ports = (ComboBox)debugger.Controls.Find(name, true)[0];
                    // With the first entry gone, list index 0 now names board 1, so the form has
                    // to map the list entry to the board number, not use the list index.
                    ports.Items.RemoveAt(0);
                    ports.SelectedIndex = 0;
                }
                ((NumericUpDown)debugger.Controls.Find("nudWriteOffset", true)[0]).Value = 48;
                ((NumericUpDown)debugger.Controls.Find("nudReadOffset", true)[0]).Value = 48;
                // Enter in the multiline box puts a line break among the decimal digits.
                debugger.Controls.Find("txtWriteBitsData", true)[0].Text = "12\r\n34";
                // Write then Read, in that order, so Read shows the value just written.
                typeof(Debugger).GetMethod("Write", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(debugger, null);
                typeof(Debugger).GetMethod("Read", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(debugger, null);
                // The line break is dropped, leaving 1234.
                Assert.Equal("1234", debugger.Controls.Find("txtReadBitsData", true)[0].Text);
                // A new handle to board 1 proves the value went to board 1 and not to the empty
                // slot 0.
                using (var board = new PCIBoard(1))
                    Assert.Equal(1234u, board.ReadUInt32(48));
            }
        }
    }
}
