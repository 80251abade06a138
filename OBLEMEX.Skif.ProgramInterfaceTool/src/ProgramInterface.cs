/*
 * A form that programs a serial interface, either from settings the user enters or from an encoder
 * it is given. Construction first builds the controls and fills the port list. When an encoder is
 * passed, its settings then overwrite the defaults and the controls are locked. The Program button
 * calls Program, which picks its path by whether an encoder was stored. The result, and any
 * timeout, access or I/O exception, is reported to the user in a message box.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir915;

namespace OBLEMEX.Skif.ProgramInterfaceTool
{
    public partial class ProgramInterface : Form
    {
        /// <summary>
        /// Set only by SetupSettings. Null means the settings come from the controls; non-null
        /// means the encoder's own interface runs the setup command.
        /// </summary>
        private IEncoder encoder;

        #region Methods
        #region Public Methods
        public ProgramInterface()
        {
            InitializeComponent();
            InitializeGUI();
        }

        /// <summary>
        /// this() runs first, so the port list and the default selections exist before
        /// SetupSettings overrides them.
        /// </summary>
        public ProgramInterface(IEncoder encoder): this()
        {
            SetupSettings(encoder);
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Fills the form from a known sensor and locks the port and settings, so the sensor is
        /// programmed with the settings it has in the project. The port combo is set to "COM" plus
        /// the interface address, e.g. address 3 selects "COM3".
        /// </summary>
        private void SetupSettings(IEncoder encoder)
        {
            // Both as casts are dereferenced directly, so the encoder must be a Lir915Encoder on a
            // Lir915Interface.
            Lir915Interface inter = encoder.Interface as Lir915Interface;
            cmbPorts.SelectedItem = "COM" + inter.Address;
            // Items are matched by their string form, e.g. BaudRate 115200 selects the item
            // "115200".
            cmbBaudRate.SelectedItem = inter.BaudRate.ToString();
            cmbProtocol.SelectedItem = inter.Protocol.ToString();
            nudNetAddress.Value = encoder.Address;
            Lir915Encoder lir915Encoder = encoder as Lir915Encoder;
            // Shows the total width, e.g. Capacity 24 plus ExtendedCapacity 1 gives 25, inside the
            // control's range of 0 to 32.
            nudDataCapacity.Value = lir915Encoder.Capacity + lir915Encoder.ExtendedCapacity;
            chkUseAlarmBit.Checked = lir915Encoder.UsingAlarmBit;

            cmbPorts.Enabled = false;
            gbPreferences.Enabled = false;

            this.encoder = encoder;

        }

        private void InitializeGUI()
        {
            // Mono names ports by /dev paths; the COM<n> ports the code works with lie in the working folder there.
            String[] portNames = Environment.OSVersion.Platform == PlatformID.Unix
                ? Array.FindAll(Array.ConvertAll(System.IO.Directory.GetFiles("."), System.IO.Path.GetFileName), name => System.Text.RegularExpressions.Regex.IsMatch(name, "^COM[0-9]+$"))
                : SerialPort.GetPortNames();
            if (portNames.Length > 0)
            {
                // Sorts by the number after the first three characters, so COM2 comes before
                // COM10, unlike a string sort. Any name without digits there makes int.Parse
                // throw.
                Array.Sort(portNames, delegate (String that, String other) { return int.Parse(that.Substring(3)) - int.Parse(other.Substring(3)); });
                foreach (String str in portNames)
                {
                    cmbPorts.Items.Add(str);
                }
                // Defaults are the first port, 19200 baud and ASCII; the baud and protocol
                // defaults are set only when a port exists.
                cmbPorts.SelectedIndex = 0;
                cmbBaudRate.SelectedIndex = 0;
                cmbProtocol.SelectedIndex = 0;
            }
            else
            {
                // With no port, nothing can be programmed, so the port list, the settings and the
                // Program button are all disabled.
                cmbPorts.Enabled = false;
                sbtnProgram.Enabled = false;
                gbPreferences.Enabled = false;
            }
        }

        private Boolean Program()
        {
            Boolean result = false;
            if (encoder == null)
            {
                int address = (int)nudNetAddress.Value;
                byte capacity = (byte)nudDataCapacity.Value;
                int baudRate = int.Parse(cmbBaudRate.SelectedItem.ToString());
                // The protocol comes from its list position, so the item order ASCII, BCD, MODBUS
                // RTU is taken as the enum's values 0, 1, 2.
                Lir915Protocol protocol = (Lir915Protocol)cmbProtocol.SelectedIndex;
                Boolean useAlarmBit = chkUseAlarmBit.Checked;
                result = Lir915Interface.Setup(cmbPorts.SelectedItem.ToString(), address, protocol, baudRate, capacity, useAlarmBit);
            }
            else
            {
                IInterface inter = encoder.Interface;
                // The setup command with the sensor address counts as success only when it returns OK.
                result = inter.ExecuteCommand(Lir915Interface.SetupCommandKey, new Object[] { encoder.Address }) == Status.OK;
            }
            return result;
        }

        #endregion
        #endregion

        #region EventListeners
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnProgram_Click(object sender, EventArgs e)
        {
            try
            {
                // A false result shows the failure box, while communication errors arrive as
                // exceptions handled below, each also traced with its stack.
                if (!Program())
                {
                    MessageBox.Show(this, "Интерфейс не запрограммирован.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Интерфейс запрограммирован.", "Завершено", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (TimeoutException timeEx)
            {
                MessageBox.Show(this, "Интерфейс не отвечает на запросы.\nПроверьте правильность соединений.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Trace.WriteLine(timeEx.StackTrace);
            }
            catch (UnauthorizedAccessException accessEx)
            {
                // An access refusal on the port is reported as the port being busy in another
                // application.
                MessageBox.Show(this, "СOM-порт не отвечает на запросы.\nВозможно, порт уже занят другим приложением", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Trace.WriteLine(accessEx.StackTrace);
            }
            catch (System.IO.IOException ioEx)
            {
                MessageBox.Show(this, "Общая ошибка ввода/вывода.\nПопробуйте отсоединить/соединтить интерфейс.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Trace.WriteLine(ioEx.StackTrace);
            }
       

        }
        #endregion
    }
}
