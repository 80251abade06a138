using System;
using System.Globalization;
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
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void AddDialogGivesTheSetupStringOfTheChosenUsbInterface()
        {
            using (var dialog = new AddDeviceDialog())
            using (var add = new System.Windows.Forms.Timer { Interval = 200 })
            {
                add.Tick += (sender, e) =>
                {
                    add.Stop();
                    var tabs = (TabControl)Find(dialog, "tabDeviceType");
                    tabs.SelectedTab = (TabPage)Find(dialog, "tabLIR917Page");
                    ReadoutAndRecordTests.Call(dialog, "btnAdd_Click", null, EventArgs.Empty);
                };
                add.Start();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal("type=lir917;address=0", dialog.InitializationString);
            }
        }

        [Fact]
        public void EncoderDialogsTakeAPointOnACommaLocaleAndCheckTheTextAgainstTheType()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            IInterface ifc = LirFramework.Current.Create("type=lir940p;address=2");
            try
            {
                using (var dialog = new AddLir940PEncoderDialog())
                {
                    Control accept = Find(dialog, "sbtnAccept");
                    Find(dialog, "txtDiscontinuity").Text = "0.5";
                    Assert.True(accept.Enabled);
                    ReadoutAndRecordTests.Call(dialog, "btnAccept_Click", null, EventArgs.Empty);
                    Assert.Equal(0.5, ifc.CreateEncoder(dialog.EncoderToAdd).Discontinuity);

                    // An angular resolution must be whole.
                    ((ComboBox)Find(dialog, "cmbEncoderType")).SelectedIndex = 1;
                    Assert.False(accept.Enabled);
                }
                using (var dialog = new AddLir917EncoderDialog())
                {
                    Find(dialog, "txtDiscontinuity").Text = "0.5";
                    Assert.True(Find(dialog, "sbtnAccept").Enabled);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                LirFramework.Current.Remove(ifc);
            }
        }

        [Fact]
        public void AbsoluteAngularEncoderOfThirtyOneBitsGetsTwoToThatPower()
        {
            IInterface ifc = LirFramework.Current.Create("type=lir915;port=COM16;baud_rate=19200;protocol=BCD");
            try
            {
                using (var dialog = new AddLir915EncoderDialog())
                {
                    ((RadioButton)Find(dialog, "rbAbsoluteType")).Checked = true;
                    ((ComboBox)Find(dialog, "cmbEncoderType")).SelectedIndex = 1;
                    ((NumericUpDown)Find(dialog, "nudCapacity")).Value = 31;
                    Assert.Equal("2147483648", Find(dialog, "txtDiscontinuity").Text);
                    Assert.True(Find(dialog, "sbtnAccept").Enabled);
                    ReadoutAndRecordTests.Call(dialog, "btnAccept_Click", null, EventArgs.Empty);
                    Assert.Equal(2147483648d, ifc.CreateEncoder(dialog.EncoderToAdd).Discontinuity);
                }
            }
            finally
            {
                LirFramework.Current.Remove(ifc);
            }
        }
    }
}
