/*
 * Drives a readout window, the recording form and the signal choice dialog against a lir940p
 * interface created at address 2 in LirFramework.Current. Each test removes that interface in
 * finally, so later tests start from a framework without it. The helpers reach private handlers
 * and fields by reflection, and Pump keeps the message loop running so timers and posted messages
 * are handled on the test thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir940P;
using OBLEMEX.Skif;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// Readout windows refreshed through PostMessage, and recording readings to a file (ToFile),
    /// on a LIR-940P board of the stand-in driver.
    /// </summary>
    [Collection("Framework")]
    public class ReadoutAndRecordTests
    {
        /// <summary>
        /// Calls Application.DoEvents every 5 ms until the time runs out, so 300 ms gives about 60
        /// passes; without it no timer tick or posted refresh would reach the forms.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; System.Threading.Thread.Sleep(5))
                Application.DoEvents();
        }

        internal static object Call(object target, string method, params object[] args)
        {
            // Finds only non-public instance methods, so the name must match a private or internal
            // handler exactly.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static void Set(object target, string field, object value)
        {
            FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
            // An int value is turned into the field's enum type first, which lets the test set
            // saveMode with a plain 1.
            info.SetValue(target, info.FieldType.IsEnum ? Enum.ToObject(info.FieldType, value) : value);
        }

        [Fact]
        public void ReadoutRefreshesThroughTheControllerAgainAfterARestart()
        {
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=2");
            try
            {
                IEncoder encoder = ifc.CreateEncoder("discontinuity=1;address=0;type=Linear");
                UserInterfaceController.Current.StartUpdating();
                // Starting and stopping leaves the controller in its stopped state before any
                // readout exists.
                UserInterfaceController.Current.StopUpdating();
                // A readout closed after the stop (as when a project closes) leaves the command at
                // resume with no thread.
                new EncoderOutput(encoder.CreateView(Lir940PEncoder.AbsolutePointKey)).Dispose();
                using (var output = new EncoderOutput(encoder.CreateView(Lir940PEncoder.RelativePointKey)))
                {
                    output.Show();
                    Label text = (Label)output.EncoderLed.Controls["lblOutput"];
                    // Before the interface has been updated there is no reading, so the readout
                    // shows Error.
                    Assert.Equal("Error", text.Text);
                    ifc.Update();
                    // Restarting must bring the refresh back; Pump then gives the controller time
                    // to post the new text.
                    UserInterfaceController.Current.StartUpdating();
                    Pump(300);
                    Assert.Equal(output.View.View, text.Text);
                    Assert.EndsWith(" мкм", text.Text);
                }
            }
            finally
            {
                UserInterfaceController.Current.StopUpdating();
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void RecordTakesARowPerTickAndPerMatchingSignalAndWritesAlignedText()
        {
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=2");
            try
            {
                IEncoder encoder = ifc.CreateEncoder("discontinuity=1;address=1;type=Linear");
                // The dictionary key becomes the column header after the time column.
                var views = new Dictionary<string, IEncoderView> { { "Преобразователь 1", encoder.CreateView(Lir940PEncoder.RelativePointKey) } };
                using (var record = new ToFile(views))
                {
                    record.Show();
                    DataTable table = (DataTable)record.GetType().GetField("table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(record);
                    Assert.Equal(new[] { "Время", "Преобразователь 1" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });

                    // Timer mode: three periods of 40 ms give three rows, then the run stops.
                    ((NumericUpDown)record.Controls.Find("nudMilliseconds", true)[0]).Value = 40;
                    ((NumericUpDown)record.Controls.Find("nudPeriods", true)[0]).Value = 3;
                    // The button handler is called directly, with a null sender, to start a timer
                    // run.
                    Call(record, "btnStartStop_Click", null, EventArgs.Empty);
                    // The mode can't change under a run, or the stop would undo the other mode.
                    Control mode = record.Controls.Find("cmbSaveMode", true)[0];
                    Assert.False(mode.Enabled);
                    // 600 ms leaves a wide margin over three periods of 40 ms.
                    Pump(600);
                    Assert.Equal(3, table.Rows.Count);
                    Assert.True(mode.Enabled);
                    // Every recorded row has a reading in the encoder column.
                    Assert.All(table.Rows.Cast<DataRow>(), row => Assert.NotEqual("", row[1].ToString()));

                    // Signal mode: only the chosen address and signal type add a row.
                    Set(record, "saveMode", 1);
                    Set(record, "extSignalIfc", ifc);
                    Set(record, "extSignalAddress", 1);
                    Set(record, "extSignalType", Lir940PEncoder.AbsoluteExternalPointKey);
                    ((NumericUpDown)record.Controls.Find("nudPeriods", true)[0]).Value = 0;
                    Call(record, "btnStartStop_Click", null, EventArgs.Empty);
                    // Matches both address 1 and the external point type, so it adds a row.
                    Call(record, "OnExternalSignalReceived", ifc, new ExternalSignalEventArgs(1, Lir940PEncoder.AbsoluteExternalPointKey));
                    // Wrong address, so no row.
                    Call(record, "OnExternalSignalReceived", ifc, new ExternalSignalEventArgs(0, Lir940PEncoder.AbsoluteExternalPointKey));
                    // Right address but the reference point type, so no row; the table ends with 3
                    // timer rows plus 1.
                    Call(record, "OnExternalSignalReceived", ifc, new ExternalSignalEventArgs(1, Lir940PEncoder.AbsoluteReferencePointKey));
                    // The second click stops the signal run.
                    Call(record, "btnStartStop_Click", null, EventArgs.Empty);
                    Assert.Equal(4, table.Rows.Count);

                    // Text file: every field padded to the longest header plus one space.
                    string path = Path.Combine(Path.GetTempPath(), "skif-test-record.txt");
                    Call(record, "SaveDataToTextFile", path);
                    string[] lines = File.ReadAllLines(path);
                    // One header line plus the four rows.
                    Assert.Equal(5, lines.Length);
                    // The longest header has 17 characters, so each field is padded to 18.
                    Assert.Equal("Время".PadRight(18) + "Преобразователь 1 ", lines[0]);
                    Assert.EndsWith(table.Rows[3][1].ToString().PadRight(18), lines[4]);

                    // XML file: the table's rows, read back row for row.
                    Call(record, "SaveDataToXmlFile", path);
                    var read = new DataSet();
                    read.ReadXml(path);
                    DataTable copy = read.Tables[0];
                    Assert.Equal(table.Columns.Count, copy.Columns.Count);
                    // Row 3 is the one added by the signal.
                    Assert.Equal(table.Rows[3][1], copy.Rows[3]["Преобразователь 1"]);
                }
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void SignalChoiceOutlivesTheClosedDialog()
        {
            using (var dialog = new EventSelectDialog())
            {
                // With no board to choose, there is nothing to accept.
                dialog.Show();
                Pump(100);
                // Accept stays disabled while no interface exists to choose.
                Assert.False(dialog.Controls.Find("sbtnAccept", true)[0].Enabled);
            }
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=2");
            try
            {
                ifc.CreateEncoder("discontinuity=1;address=3;type=Linear");
                using (var dialog = new EventSelectDialog())
                using (var choose = new Timer { Interval = 200 })
                {
                    // The tick fires inside the modal loop of ShowDialog; it stops itself so it
                    // runs only once, picks the first node under the lir940p node and sets
                    // DialogResult, which closes the dialog.
                    choose.Tick += (sender, e) =>
                    {
                        choose.Stop();
                        var tree = (TreeView)dialog.Controls.Find("tvInterfaces", true)[0];
                        tree.SelectedNode = tree.Nodes["lir940p"].Nodes[0];
                        dialog.DialogResult = DialogResult.OK;
                    };
                    choose.Start();
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                    // The choice is still readable after the dialog has closed, and the address
                    // comes from the encoder created at address 3.
                    Assert.Same(ifc, dialog.SelectedInterface);
                    Assert.Equal(Lir940PEncoder.AbsoluteReferencePointKey, dialog.SignalType);
                    Assert.Equal(3, dialog.SignalAddress);
                }
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }
    }
}
