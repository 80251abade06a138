/*
 * Tests of the main program's dialogs, each driven in code without a user: text boxes and lists
 * are set, then the accept or add handler is called. Each dialog is checked for its accept
 * button's state, for the setup string it returns, or for the encoder that string creates on a
 * live interface. A modal dialog or message box is closed by a WinForms timer, which fires inside
 * the modal message loop on the test's thread. Every interface is removed in a finally block, and
 * the culture is restored there too.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Skif;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// The main program's dialogs that add an interface and its encoders.
    /// </summary>
    [Collection("Framework")]
    public class DialogTests
    {
        /// <summary>
        /// Searches all nested controls by name and takes the first match; a name that is absent
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void AddDialogGivesTheSetupStringOfTheChosenUsbInterface()
        {
            // ShowDialog blocks, so the timer drives the dialog from inside its own message loop.
            using (var dialog = new AddDeviceDialog())
            using (var add = new System.Windows.Forms.Timer { Interval = 200 })
            {
                add.Tick += (sender, e) =>
                {
                    // Stopping first keeps the tick from running a second time while the handler
                    // is still open.
                    add.Stop();
                    var tabs = (TabControl)Find(dialog, "tabDeviceType");
                    tabs.SelectedTab = (TabPage)Find(dialog, "tabLIR917Page");
                    // btnAdd_Click is expected to set the OK result, which is what closes the
                    // dialog and lets ShowDialog return.
                    ReadoutAndRecordTests.Call(dialog, "btnAdd_Click", null, EventArgs.Empty);
                };
                add.Start();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                // The LIR-917 tab gives a string with address 0.
                Assert.Equal("type=lir917;address=0", dialog.InitializationString);
            }
        }

        [Fact]
        public void EncoderDialogsTakeAPointOnACommaLocaleAndCheckTheTextAgainstTheType()
        {
            // ru-RU writes decimals with a comma, so "0.5" with a point tests that the dialogs
            // accept either separator.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            // The interface exists only so that the dialog's setup string can be turned into an
            // encoder and its discontinuity read back.
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=2");
            try
            {
                using (var dialog = new AddLir940PEncoderDialog())
                {
                    Control accept = Find(dialog, "sbtnAccept");
                    Find(dialog, "txtDiscontinuity").Text = "0.5";
                    Assert.True(accept.Enabled);
                    ReadoutAndRecordTests.Call(dialog, "btnAccept_Click", null, EventArgs.Empty);
                    // The point was parsed as a decimal point, giving 0.5 and not 5.
                    Assert.Equal(0.5, ifc.CreateEncoder(dialog.EncoderToAdd).Discontinuity);

                    // An angular resolution must be whole.
                    ((ComboBox)Find(dialog, "cmbEncoderType")).SelectedIndex = 1;
                    // 0.5 is not whole, so the accept button turns off.
                    Assert.False(accept.Enabled);
                }
                // The LIR-917 dialog accepts the same fractional value.
                using (var dialog = new AddLir917EncoderDialog())
                {
                    Find(dialog, "txtDiscontinuity").Text = "0.5";
                    Assert.True(Find(dialog, "sbtnAccept").Enabled);
                }
            }
            finally
            {
                // The culture is restored here so that a failed assertion does not leave ru-RU on
                // this thread for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void AbsoluteAngularEncoderOfThirtyOneBitsGetsTwoToThatPower()
        {
            // The BCD device on COM16 gives the interface that reads back the dialog's setup
            // string.
            IInterface ifc = LirFramework.Current.Create("type=lir915;port=COM16;baud_rate=19200;protocol=BCD");
            try
            {
                using (var dialog = new AddLir915EncoderDialog())
                {
                    ((RadioButton)Find(dialog, "rbAbsoluteType")).Checked = true;
                    ((ComboBox)Find(dialog, "cmbEncoderType")).SelectedIndex = 1;
                    ((NumericUpDown)Find(dialog, "nudCapacity")).Value = 31;
                    // 31 bits give 2^31 = 2147483648, one past int.MaxValue, so the value is only
                    // right if it is kept as a double.
                    Assert.Equal("2147483648", Find(dialog, "txtDiscontinuity").Text);
                    Assert.True(Find(dialog, "sbtnAccept").Enabled);
                    ReadoutAndRecordTests.Call(dialog, "btnAccept_Click", null, EventArgs.Empty);
                    // The string creates an encoder whose Discontinuity is exactly 2^31.
                    Assert.Equal(2147483648d, ifc.CreateEncoder(dialog.EncoderToAdd).Discontinuity);
                }
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void RemovingTheClickedEncoderShownBeforeAnotherGroupLeavesTheRest()
        {
            // Four encoders at addresses 0 to 3: linear, angular, angular, linear.
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=1");
            try
            {
                ifc.CreateEncoder("discontinuity=1;address=0;type=Linear");
                ifc.CreateEncoder("discontinuity=3600;address=1;type=Angular");
                ifc.CreateEncoder("discontinuity=3600;address=2;type=Angular");
                ifc.CreateEncoder("discontinuity=3600;address=3;type=Linear");
                Application.EnableVisualStyles(); // as in Program.Main: only then does Mono show the list's groups
                using (var form = new Form())
                using (var panel = new Lir940PPanel(ifc) { Dock = DockStyle.Fill })
                using (var yes = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // The form must be shown so that the list lays out its rows and item.Bounds is
                    // real.
                    form.Controls.Add(panel);
                    form.Show();
                    var list = (ListView)Find(panel, "lstEncoders");
                    // The fourth row, the linear encoder at address 3.
                    ListViewItem item = list.Items[3];

                    // The user's click on the row, through the list's own mouse handler.
                    const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
                    // item_control is the Mono ListView's child control that holds the rows and
                    // handles their mouse input.
                    var rows = (Control)typeof(ListView).GetField("item_control", hidden).GetValue(list);
                    // A left click one pixel inside the row's top-left corner.
                    var click = new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 1, item.Bounds.Y + 1, 0);
                    rows.GetType().GetMethod("ItemsMouseDown", hidden).Invoke(rows, new object[] { rows, click });
                    // The click through the list's handler must give the row focus, as a real
                    // click would.
                    Assert.True(item.Focused);

                    // Checks every 200 ms for a form other than the test's own, which is the
                    // confirmation box; it answers Yes and stops checking.
                    yes.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().LastOrDefault(open => open != form);
                        if (box != null)
                        {
                            yes.Stop();
                            // Setting DialogResult on a modal form closes it and lets the call
                            // that showed it return.
                            box.DialogResult = DialogResult.Yes;
                        }
                    };
                    yes.Start();
                    // RemoveEncoder returns only once the confirmation box is closed.
                    ReadoutAndRecordTests.Call(panel, "RemoveEncoder", item);
                    // Handles the pending messages so the list shows the change before it is read.
                    Application.DoEvents();
                    Assert.Equal(new[] { "Линейный преобразователь 0", "Угловой преобразователь 1", "Угловой преобразователь 2" },
                        list.Items.Cast<ListViewItem>().Select(row => row.Text));
                    // The encoder at address 3 is also gone from the interface, not only from the
                    // list.
                    Assert.Null(ifc[3]);
                }
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }
    }
}
