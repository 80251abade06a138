/*
 * Gives a Windows Forms window for reading and writing 8-, 16- or 32-bit values at a byte offset
 * on up to three PCIBoard instances. The constructor builds the controls, gathers the bit
 * checkboxes into arrays indexed by bit number, and then opens the boards. Each board that opens
 * is listed by its index in both board combo boxes. A write takes its value from the write
 * checkboxes, which stay in step with a text box in the chosen number base through the shared
 * suppressRefreshData flag. A read spreads the board value over the read checkboxes and the read
 * text box. Each button either acts once or starts and stops a repeating timer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace OBLEMEX.Peltatra.PCIHardwareDebugger
{
    /// <summary>
    /// Отладчик для PCI-плат
    /// </summary>
    public class Debugger : Form
    {
        /// <summary>
        /// The member order matches the order of the items in cmbOutputFormat, so the selected
        /// index can be cast straight to this enum.
        /// </summary>
        private enum DataFormat { Decimal, Hexadecimal, Binary };

        private System.ComponentModel.IContainer components;
        private CheckBox chkWriteBit0;
        private GroupBox gbWriteBits;
        private CheckBox chkWriteBit1;
        private CheckBox chkWriteBit2;
        private CheckBox chkWriteBit7;
        private CheckBox chkWriteBit6;
        private CheckBox chkWriteBit5;
        private CheckBox chkWriteBit4;
        private CheckBox chkWriteBit3;
        private CheckBox chkWriteBit30;
        private CheckBox chkWriteBit14;
        private CheckBox chkWriteBit31;
        private CheckBox chkWriteBit15;
        private CheckBox chkWriteBit29;
        private CheckBox chkWriteBit13;
        private CheckBox chkWriteBit28;
        private CheckBox chkWriteBit27;
        private CheckBox chkWriteBit12;
        private CheckBox chkWriteBit25;
        private CheckBox chkWriteBit11;
        private CheckBox chkWriteBit26;
        private CheckBox chkWriteBit9;
        private CheckBox chkWriteBit24;
        private CheckBox chkWriteBit10;
        private CheckBox chkWriteBit8;
        private CheckBox chkWriteBit22;
        private CheckBox chkWriteBit23;
        private CheckBox chkWriteBit21;
        private CheckBox chkWriteBit20;
        private CheckBox chkWriteBit19;
        private CheckBox chkWriteBit17;
        private CheckBox chkWriteBit18;
        private CheckBox chkWriteBit16;
        private GroupBox gbReadBits;
        private CheckBox chkReadBit30;
        private CheckBox chkReadBit14;
        private CheckBox chkReadBit15;
        private CheckBox chkReadBit29;
        private CheckBox chkReadBit13;
        private CheckBox chkReadBit28;
        private CheckBox chkReadBit27;
        private CheckBox chkReadBit12;
        private CheckBox chkReadBit25;
        private CheckBox chkReadBit11;
        private CheckBox chkReadBit26;
        private CheckBox chkReadBit9;
        private CheckBox chkReadBit24;
        private CheckBox chkReadBit10;
        private CheckBox chkReadBit8;
        private CheckBox chkReadBit22;
        private CheckBox chkReadBit6;
        private CheckBox chkReadBit23;
        private CheckBox chkReadBit7;
        private CheckBox chkReadBit21;
        private CheckBox chkReadBit5;
        private CheckBox chkReadBit20;
        private CheckBox chkReadBit19;
        private CheckBox chkReadBit4;
        private CheckBox chkReadBit17;
        private CheckBox chkReadBit3;
        private CheckBox chkReadBit18;
        private CheckBox chkReadBit1;
        private CheckBox chkReadBit16;
        private CheckBox chkReadBit2;
        private CheckBox chkReadBit0;
        private TextBox txtWriteBitsData;
        private TextBox txtReadBitsData;
        private Label lblWriteBitsPort;
        private Label lblWriteBitsData;
        private Label lblReadBitsPort;
        private Label lblReadBitsData;
        private ComboBox cmbWritePort;
        private ComboBox cmbReadPort;
        private CheckBox chkReadBit31;
        private RadioButton rbReadByteFormat;
        private RadioButton rbReadWordFormat;
        private RadioButton rbReadDWordFormat;
        private RadioButton rbWriteByteFormat;
        private RadioButton rbWriteWordFormat;
        private RadioButton rbWriteDWordFormat;
        private Button btnWrite;
        private Button btnRead;
        private NumericUpDown nudWritePeriod;
        private Label lblReadSeconds;
        private NumericUpDown nudReadPeriod;
        private Label lblWritePeriod;
        private Label lblWriteSeconds;
        private Label lblReadPeriod;
        private ToolTip toolTip;
        private Label lblWriteOffset;
        private NumericUpDown nudWriteOffset;
        private NumericUpDown nudReadOffset;
        private Label lblReadOffset;
        private Label lblOutputFormat;
        private ComboBox cmbOutputFormat;
        private Timer readTimer;
        private Timer writeTimer;

        /// <summary>
        /// Starts as Decimal, the enum's zero value, until SetupPCIBoards selects index 0 in the
        /// format combo.
        /// </summary>
        private DataFormat format;
        /// <summary>
        /// Each value is the bit count of that width, and loops cast it to int as their bound, for
        /// example Word gives 16 boxes.
        /// </summary>
        private enum DataWidth { DWord = 32, Word = 16, Byte = 8 };
        /// <summary>
        /// Both widths start at DWord, which matches the DWord radio buttons that the designer
        /// checks by default.
        /// </summary>
        private DataWidth readWidth = DataWidth.DWord;
        private DataWidth writeWidth = DataWidth.DWord;

        /// <summary>
        /// Element i holds the checkbox for bit i, and SetupReadBoxes and SetupWriteBoxes fill both
        /// arrays.
        /// </summary>
        private CheckBox[] readBoxes = new CheckBox[32];
        private CheckBox[] writeBoxes = new CheckBox[32];
        
        /// <summary>
        /// A slot stays null when that board failed to open, and such a slot never gets an entry in
        /// the board combo boxes.
        /// </summary>
        private PCIBoard[] boards = new PCIBoard[boardsPerComputer];

        /// <summary>
        /// A character's position in each mask equals its digit value, which Convert relies on
        /// through IndexOf. Carriage return and backspace come last so the key filter lets Enter
        /// and Backspace through.
        /// </summary>
        private string decimalMask = "0123456789\r\b";
        private string hexadecimalMask = "0123456789ABCDEFabcdef\r\b";
        private string binaryMask = "01\r\b";
        /// <summary>
        /// Set by SetBits while it changes checkboxes from code, so the CheckedChanged handler does
        /// not rewrite the text the user is typing. RefreshWriteData clears it after every call.
        /// </summary>
        private bool suppressRefreshData;

        private const byte boardsPerComputer = 3;

        /// <summary>
        /// Конструктор формы отладчика
        /// </summary>
        public Debugger()
        {
            // The order matters: SetupPCIBoards selects a format, which runs both refresh methods,
            // and these read the checkbox arrays that the two calls before it fill.
            InitializeComponent();
            SetupReadBoxes();
            SetupWriteBoxes();
            SetupPCIBoards();
        }

        /// <summary>
        /// Tries each board index from 0 to 2. Selecting the first format runs
        /// cmbOutputFormat_SelectedIndexChanged, which renders both data views.
        /// </summary>
        private void SetupPCIBoards()
        {
            for (byte i = 0; i < boardsPerComputer; i++)
            {
                try
                {
                    // The combo items are the boxed byte indices, so a selected item is also the
                    // index into boards; for example, if board 1 fails, the items are 0 and 2.
                    boards[i] = new PCIBoard(i);
                    cmbReadPort.Items.Add(i);
                    cmbWritePort.Items.Add(i);
                }
                catch (System.InvalidOperationException)
                {
                    // Only InvalidOperationException is caught; the board is left out and the loop
                    // goes on to the next index.
                    boards[i] = null;
                }
            }

            // The read combo gets the same items as the write combo, so checking one count covers
            // both.
            if (cmbReadPort.Items.Count > 0)
            {
                cmbReadPort.SelectedIndex = 0;
                cmbWritePort.SelectedIndex = 0;

                lblOutputFormat.Enabled = true;
                cmbOutputFormat.Enabled = true;
                cmbOutputFormat.SelectedIndex = 0;

                // The timers are hooked only when at least one board exists, so a tick never runs
                // with an empty board list.
                readTimer.Tick += new EventHandler(readTimer_Tick);
                writeTimer.Tick += new EventHandler(writeTimer_Tick);
            }
            else
            {
                // With no boards, every read and write control is disabled, and the format combo
                // keeps the disabled state set by the designer.
                gbReadBits.Enabled = false;
                gbWriteBits.Enabled = false;
            }
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so each write runs between UI events
        /// and uses the checkbox state at that moment.
        /// </summary>
        private void writeTimer_Tick(object sender, EventArgs e)
        {
            Write();
        }

        private void readTimer_Tick(object sender, EventArgs e)
        {
            Read();
        }

        /// <summary>
        /// Bit i maps to chkReadBit{i}. These boxes are disabled in the designer and only display
        /// what was read, so they get no handlers.
        /// </summary>
        private void SetupReadBoxes()
        {
            readBoxes[0] = chkReadBit0; readBoxes[1] = chkReadBit1;
            readBoxes[2] = chkReadBit2; readBoxes[3] = chkReadBit3;
            readBoxes[4] = chkReadBit4; readBoxes[5] = chkReadBit5;
            readBoxes[6] = chkReadBit6; readBoxes[7] = chkReadBit7;
            readBoxes[8] = chkReadBit8; readBoxes[9] = chkReadBit9;
            readBoxes[10] = chkReadBit10;
            readBoxes[11] = chkReadBit11; readBoxes[12] = chkReadBit12;
            readBoxes[13] = chkReadBit13; readBoxes[14] = chkReadBit14;
            readBoxes[15] = chkReadBit15; readBoxes[16] = chkReadBit16;
            readBoxes[17] = chkReadBit17; readBoxes[18] = chkReadBit18;
            readBoxes[19] = chkReadBit19; readBoxes[20] = chkReadBit20;
            readBoxes[21] = chkReadBit21; readBoxes[22] = chkReadBit22;
            readBoxes[23] = chkReadBit23; readBoxes[24] = chkReadBit24;
            readBoxes[25] = chkReadBit25; readBoxes[26] = chkReadBit26;
            readBoxes[27] = chkReadBit27; readBoxes[28] = chkReadBit28;
            readBoxes[29] = chkReadBit29; readBoxes[30] = chkReadBit30;
            readBoxes[31] = chkReadBit31;
        }

        /// <summary>
        /// Every write box gets the same handler, so any click rebuilds the write text from all the
        /// boxes.
        /// </summary>
        private void SetupWriteBoxes()
        {
            writeBoxes[0] = chkWriteBit0; writeBoxes[1] = chkWriteBit1;
            writeBoxes[2] = chkWriteBit2; writeBoxes[3] = chkWriteBit3;
            writeBoxes[4] = chkWriteBit4; writeBoxes[5] = chkWriteBit5;
            writeBoxes[6] = chkWriteBit6; writeBoxes[7] = chkWriteBit7;
            writeBoxes[8] = chkWriteBit8; writeBoxes[9] = chkWriteBit9;
            writeBoxes[10] = chkWriteBit10;
            writeBoxes[11] = chkWriteBit11; writeBoxes[12] = chkWriteBit12;
            writeBoxes[13] = chkWriteBit13; writeBoxes[14] = chkWriteBit14;
            writeBoxes[15] = chkWriteBit15; writeBoxes[16] = chkWriteBit16;
            writeBoxes[17] = chkWriteBit17; writeBoxes[18] = chkWriteBit18;
            writeBoxes[19] = chkWriteBit19; writeBoxes[20] = chkWriteBit20;
            writeBoxes[21] = chkWriteBit21; writeBoxes[22] = chkWriteBit22;
            writeBoxes[23] = chkWriteBit23; writeBoxes[24] = chkWriteBit24;
            writeBoxes[25] = chkWriteBit25; writeBoxes[26] = chkWriteBit26;
            writeBoxes[27] = chkWriteBit27; writeBoxes[28] = chkWriteBit28;
            writeBoxes[29] = chkWriteBit29; writeBoxes[30] = chkWriteBit30;
            writeBoxes[31] = chkWriteBit31;

            for (int i = 0; i < writeBoxes.Length; i++)
            {
                writeBoxes[i].CheckedChanged += WriteBox_CheckedChanged;
            }
        }


        /// <summary>
        /// Обработчик событий изменения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WriteBox_CheckedChanged(object sender, EventArgs e)
        {
            RefreshWriteData();
        }

        /// <summary>
        /// Обновить данные в окне записи
        /// </summary>
        private void RefreshWriteData()
        {
            // Skipped while SetBits is copying typed text into the boxes; otherwise rewriting the
            // text would fire TextChanged again and reformat the user's input.
            if (!suppressRefreshData)
            {
                // Only the bits below writeWidth count. With Byte width and bits 0 and 2 checked,
                // the value is 5, shown as "5" in both decimal and hexadecimal.
                uint value = GetValue(writeBoxes, writeWidth);
                string text;
                if (format == DataFormat.Decimal)
                {
                    text = value.ToString();
                }
                else if (format == DataFormat.Hexadecimal)
                {
                    text = value.ToString("X");
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    // The binary text covers all 32 boxes whatever the width, so Byte width with
                    // value 5 prints 29 zeros and then 101.
                    for (int i = writeBoxes.Length - 1; i >= 0; i--)
                    {
                        sb.Append(writeBoxes[i].Checked ? '1' : '0');
                    }
                    text = sb.ToString();
                }
                txtWriteBitsData.Text = text;
            }
            // Cleared on every call, suppressed or not, which is why SetBits sets the flag again
            // before each box.
            suppressRefreshData = false;
        }

        /// <summary>
        /// Привязка к новому размеру данных для записи
        /// </summary>
        /// <param name="newWidth"></param>
        private void AttachWriteDataWidth(DataWidth newWidth)
        {
            // A radio button CheckedChanged fires for both the button being cleared and the one
            // being set, and a second call with the width already applied does nothing.
            if (writeWidth != newWidth)
            {
                int oldBits = (int)writeWidth;
                int newBits = (int)newWidth;
                if (newBits < oldBits)
                {
                    // Going from DWord to Byte clears boxes 31 down to 8. Each uncheck fires
                    // CheckedChanged, so the text is rebuilt from the narrowed value.
                    for (int i = oldBits - 1; i >= newBits; i--)
                    {
                        writeBoxes[i].Enabled = false;
                        writeBoxes[i].Checked = false;
                    }
                }
                else
                {
                    // Going wider only enables the boxes again; they stay unchecked, so the value
                    // does not change.
                    for (int i = oldBits; i < newBits; i++)
                    {
                        writeBoxes[i].Enabled = true;
                    }
                }
                writeWidth = newWidth;
            }
        }

        /// <summary>
        /// Привязать к новому размеру данных при чтении
        /// </summary>
        /// <param name="newWidth"></param>
        private void AttachReadDataWidth(DataWidth newWidth)
        {
            // Read boxes are always disabled, so here only the bits above the new width are
            // cleared. Nothing rebuilds the read text until the next read or format change.
            if (readWidth != newWidth)
            {
                int oldBits = (int)readWidth;
                int newBits = (int)newWidth;
                if (newBits < oldBits)
                {
                    for (int i = oldBits - 1; i >= newBits; i--)
                    {
                        readBoxes[i].Checked = false;
                    }
                }

                readWidth = newWidth;
            }
        }

        /// <summary>
        /// Обработчик событий при изменении, проиходящих в окне записи
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WriteFormat_CheckedChanged(object sender, EventArgs e)
        {
            // The current radio state decides the width, so which button raised the event does not
            // matter.
            if (rbWriteDWordFormat.Checked)
                AttachWriteDataWidth(DataWidth.DWord);
            else if (rbWriteWordFormat.Checked)
                AttachWriteDataWidth(DataWidth.Word);
            else if (rbWriteByteFormat.Checked)
                AttachWriteDataWidth(DataWidth.Byte);
        }

        /// <summary>
        /// Обработчик при изменении, происходящих в окне чтения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (rbReadDWordFormat.Checked)
                AttachReadDataWidth(DataWidth.DWord);
            else if (rbReadWordFormat.Checked)
                AttachReadDataWidth(DataWidth.Word);
            else if (rbReadByteFormat.Checked)
                AttachReadDataWidth(DataWidth.Byte);
        }

        /// <summary>
        /// Обработчик события наведения мыши на контроль
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_MouseHover(object sender, EventArgs e)
        {
            // Every control wired to this handler in InitializeComponent has a string Tag set,
            // which becomes its tooltip text.
            var control = sender as Control;
            if (control != null)
                toolTip.SetToolTip(control, control.Tag.ToString());
        }

        /// <summary>
        /// Обработчик события изменения формата данных
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOutputFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-renders both views in the new base from the checkbox state alone, without
            // touching the hardware.
            format = (DataFormat)cmbOutputFormat.SelectedIndex;
            RefreshWriteData();
            RefreshReadData();
        }

        /// <summary>
        /// Обработчик нажатия кнопки чтения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // A second click while the timer runs stops it and restores the button caption.
            if (readTimer.Enabled)
            {
                readTimer.Stop();
                btnRead.Text = "Прочитать";
                return;
            }

            // A period of 0 means a single read, since a timer needs a positive interval; the
            // designer caps the period at 10000 ms.
            int interval = (int)nudReadPeriod.Value;
            if (interval == 0)
            {
                Read();
            }
            else
            {
                // The interval is in milliseconds; the first read happens on the first tick, not
                // at once.
                readTimer.Interval = interval;
                btnRead.Text = "Остановить";
                readTimer.Start();
            }
        }

        /// <summary>
        /// Чтение данных без циклов
        /// </summary>
        private void Read()
        {
            // The item is a boxed byte, so it must be unboxed as byte before it widens to int; a
            // direct cast to int would throw InvalidCastException.
            int port = (byte)cmbReadPort.SelectedItem;

            // The designer limits the offset to 0 through 255, so the byte cast keeps its value.
            byte offset = (byte)nudReadOffset.Value;
            uint value = 0;
            // The width picks the access size, and 8- and 16-bit results are widened to uint with
            // their upper bits zero.
            if (readWidth == DataWidth.Byte)
                value = boards[port].ReadByte(offset);
            else if (readWidth == DataWidth.Word)
                value = boards[port].ReadUInt16(offset);
            else
                value = boards[port].ReadUInt32(offset);

            ShowData(value);
        }

        /// <summary>
        /// Преобразование значения в двоичный вектор
        /// </summary>
        /// <param name="value"></param>
        /// <param name="dataWidth"></param>
        /// <returns></returns>
        private bool[] GetBits(uint value, DataWidth dataWidth)
        {
            // Returns exactly width elements with element i holding bit i; with value 5 and Byte
            // width, elements 0 and 2 are true.
            int wordLen = (int)dataWidth;
            bool[] res = new bool[wordLen];
            int mask = 1;
            for (int i = 0; i < wordLen; i++)
            {
                // At i = 31 the shifted int is negative, and the uint and int operands are both
                // widened to long, so the test still picks out only bit 31 of value.
                res[i] = (value & (mask << i)) != 0;
            }
            return res;
        }

        /// <summary>
        /// Сопоставить массив bool массиву контролов
        /// </summary>
        /// <param name="boxes">массив контролов</param>
        /// <param name="bits">массив bool</param>
        private void SetBits(CheckBox[] boxes, bool[] bits)
        {
            // Only bits.Length boxes are set, so boxes above the width keep their state.
            for (int i = 0; i < bits.Length; i++)
            {
                // Set again before each box because each CheckedChanged that fires runs
                // RefreshWriteData, which clears the flag.
                suppressRefreshData = true;
                boxes[i].Checked = bits[i];
            }
            // Cleared here too, since setting a box to its current state raises no event and so
            // would leave the flag set.
            suppressRefreshData = false;
        }

        /// <summary>
        /// Вывод переданного значения в окно чтения данных
        /// </summary>
        /// <param name="data"></param>
        private void ShowData(uint data)
        {
            // Called after a hardware read and from RefreshReadData; in the second case the boxes
            // get back the bits they already hold.
            var bits = GetBits(data, readWidth);
            SetBits(readBoxes, bits);

            string text;
            if (format == DataFormat.Decimal)
            {
                text = data.ToString();
            }
            else if (format == DataFormat.Hexadecimal)
            {
                text = data.ToString("X");
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // Unlike the write view, the binary text is only readWidth digits long, so a Byte
                // read shows 8 digits.
                for (int i = bits.Length - 1; i >= 0; i--)
                {
                    sb.Append(bits[i] ? '1' : '0');
                }
                text = sb.ToString();
            }
            txtReadBitsData.Text = text;
        }

        /// <summary>
        /// Обновить данные в окне чтения
        /// </summary>
        private void RefreshReadData()
        {
            // Rebuilds the value from the read boxes, so a format change re-renders the last value
            // read below the current read width.
            uint value = GetValue(readBoxes, readWidth);
            ShowData(value);
        }

        /// <summary>
        /// Обработчик нажатия кнопки записи
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Same toggle as the read button: a click while the timer runs stops the cyclic write.
            if (writeTimer.Enabled)
            {
                writeTimer.Stop();
                btnWrite.Text = "Записать";
                return;
            }

            // Zero writes once; a positive period in milliseconds writes on every tick until
            // stopped.
            int interval = (int)nudWritePeriod.Value;
            if (interval == 0)
            {
                Write();
            }
            else
            {
                writeTimer.Interval = interval;
                btnWrite.Text = "Остановить";
                writeTimer.Start();
            }
        }

        /// <summary>
        /// Запись
        /// </summary>
        private void Write()
        {
            int port = (byte)cmbWritePort.SelectedItem;
            byte offset = (byte)nudWriteOffset.Value;
            // The value is read from the checkboxes at call time, so edits made while the timer
            // runs show up on the next tick.
            uint value = GetValue(writeBoxes, writeWidth);

            // GetValue already keeps only writeWidth bits, so the narrowing casts drop nothing.
            if (writeWidth == DataWidth.Byte)
                boards[port].WriteByte((byte)value, offset);
            else if (writeWidth == DataWidth.Word)
                boards[port].WriteUInt16((ushort)value, offset);
            else
                boards[port].WriteUInt32(value, offset);
        }

        /// <summary>
        /// Получить значения с отмеченных полей
        /// </summary>
        /// <param name="boxes"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private uint GetValue(CheckBox[] boxes, DataWidth width)
        {
            // Sums 2 to the power i for each checked box below the width; with boxes 0 and 3
            // checked and Byte width, the result is 1 + 8 = 9.
            int len = (int)width;
            int value = 0;
            for (int i = 0; i < len; i++)
            {
                if (boxes[i].Checked)
                    value += 1 << i;
            }
            return (uint)value;
        }

        /// <summary>
        /// Обработчик для валидации ввода
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtWriteBitsData_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the key. Lowercase hex letters are allowed because Convert
            // upper-cases the text first.
            if (format == DataFormat.Decimal)
            {
                if (!decimalMask.Contains(e.KeyChar.ToString()))
                    e.Handled = true;
            }
            else if (format == DataFormat.Hexadecimal)
            {
                if (!hexadecimalMask.Contains(e.KeyChar.ToString()))
                    e.Handled = true;
            }
            else
            {
                if (!binaryMask.Contains(e.KeyChar.ToString()))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Скорректировать значения чекбоксов при изменении данных для записи
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtWriteBitsData_TextChanged(object sender, EventArgs e)
        {
            string str = txtWriteBitsData.Text;
            // Empty text leaves the boxes as they are, so clearing the box does not zero the value
            // to be written.
            if (str.Length == 0) return;

            uint val;
            if (format == DataFormat.Binary)
            {
                val = Convert(str, binaryMask, 2);
            }
            else if (format == DataFormat.Decimal)
            {
                val = Convert(str, decimalMask, 10);
            }
            else
            {
                val = Convert(str, hexadecimalMask, 16);
            }

            // Bits above the width are dropped: with Byte width, typing decimal 300 (0x12C) checks
            // the boxes for 44 (0x2C), which is what Write sends, while the text still reads 300.
            bool[] bits = GetBits(val, writeWidth);
            SetBits(writeBoxes, bits);
        }

        /// <summary>
        /// Конвертировать в десятичную систему строку из любой системы, учитывая маску
        /// </summary>
        /// <param name="text"></param>
        /// <param name="mask"></param>
        /// <param name="multiplier"></param>
        /// <returns></returns>
        private uint Convert(string text, string mask, uint multiplier)
        {
            // Upper-casing makes a to f match the A to F positions 10 to 15 in the hex mask.
            text = text.ToUpper();
            uint val = 0;
            uint pow = 1;
            for (int i = text.Length - 1; i >= 0; i--)
            {
                // Carriage returns pass the key filter in the multiline box, and line feeds and
                // pasted characters outside the mask reach the text too; all are skipped here
                // without using up a digit position.
                if (text[i] == '\r' || mask.IndexOf(text[i]) == -1) continue;
                // Digits are read from the right, each weighted by the next power of the base; for
                // hex "1F", F gives 15 × 1 and 1 gives 1 × 16, so the result is 31.
                val += pow * (uint)mask.IndexOf(text[i]);
                pow *= multiplier;
            }
            return val;
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Boards are disposed only inside this branch, so they are released only on an
            // explicit dispose, and null slots for boards that failed to open are skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
                for (int i = 0; i < boardsPerComputer; i++)
                {
                    if (boards[i] != null)
                        boards[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and places the controls and wires the format, button, radio, text and tooltip
        /// handlers. The write checkboxes get their CheckedChanged handler later, in
        /// SetupWriteBoxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Debugger));
            this.chkWriteBit0 = new System.Windows.Forms.CheckBox();
            this.gbWriteBits = new System.Windows.Forms.GroupBox();
            this.lblWriteOffset = new System.Windows.Forms.Label();
            this.nudWriteOffset = new System.Windows.Forms.NumericUpDown();
            this.lblWritePeriod = new System.Windows.Forms.Label();
            this.lblWriteSeconds = new System.Windows.Forms.Label();
            this.nudWritePeriod = new System.Windows.Forms.NumericUpDown();
            this.btnWrite = new System.Windows.Forms.Button();
            this.rbWriteByteFormat = new System.Windows.Forms.RadioButton();
            this.rbWriteWordFormat = new System.Windows.Forms.RadioButton();
            this.rbWriteDWordFormat = new System.Windows.Forms.RadioButton();
            this.cmbWritePort = new System.Windows.Forms.ComboBox();
            this.lblWriteBitsPort = new System.Windows.Forms.Label();
            this.lblWriteBitsData = new System.Windows.Forms.Label();
            this.txtWriteBitsData = new System.Windows.Forms.TextBox();
            this.chkWriteBit30 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit14 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit31 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit15 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit29 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit13 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit28 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit27 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit12 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit25 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit11 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit26 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit9 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit24 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit10 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit8 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit22 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit6 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit23 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit7 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit21 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit5 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit20 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit19 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit4 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit17 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit3 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit18 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit1 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit16 = new System.Windows.Forms.CheckBox();
            this.chkWriteBit2 = new System.Windows.Forms.CheckBox();
            this.gbReadBits = new System.Windows.Forms.GroupBox();
            this.lblReadOffset = new System.Windows.Forms.Label();
            this.nudReadOffset = new System.Windows.Forms.NumericUpDown();
            this.lblReadPeriod = new System.Windows.Forms.Label();
            this.lblReadSeconds = new System.Windows.Forms.Label();
            this.nudReadPeriod = new System.Windows.Forms.NumericUpDown();
            this.btnRead = new System.Windows.Forms.Button();
            this.rbReadByteFormat = new System.Windows.Forms.RadioButton();
            this.rbReadWordFormat = new System.Windows.Forms.RadioButton();
            this.rbReadDWordFormat = new System.Windows.Forms.RadioButton();
            this.cmbReadPort = new System.Windows.Forms.ComboBox();
            this.lblReadBitsPort = new System.Windows.Forms.Label();
            this.lblReadBitsData = new System.Windows.Forms.Label();
            this.txtReadBitsData = new System.Windows.Forms.TextBox();
            this.chkReadBit30 = new System.Windows.Forms.CheckBox();
            this.chkReadBit14 = new System.Windows.Forms.CheckBox();
            this.chkReadBit31 = new System.Windows.Forms.CheckBox();
            this.chkReadBit15 = new System.Windows.Forms.CheckBox();
            this.chkReadBit29 = new System.Windows.Forms.CheckBox();
            this.chkReadBit13 = new System.Windows.Forms.CheckBox();
            this.chkReadBit28 = new System.Windows.Forms.CheckBox();
            this.chkReadBit27 = new System.Windows.Forms.CheckBox();
            this.chkReadBit12 = new System.Windows.Forms.CheckBox();
            this.chkReadBit25 = new System.Windows.Forms.CheckBox();
            this.chkReadBit11 = new System.Windows.Forms.CheckBox();
            this.chkReadBit26 = new System.Windows.Forms.CheckBox();
            this.chkReadBit9 = new System.Windows.Forms.CheckBox();
            this.chkReadBit24 = new System.Windows.Forms.CheckBox();
            this.chkReadBit10 = new System.Windows.Forms.CheckBox();
            this.chkReadBit8 = new System.Windows.Forms.CheckBox();
            this.chkReadBit22 = new System.Windows.Forms.CheckBox();
            this.chkReadBit6 = new System.Windows.Forms.CheckBox();
            this.chkReadBit23 = new System.Windows.Forms.CheckBox();
            this.chkReadBit7 = new System.Windows.Forms.CheckBox();
            this.chkReadBit21 = new System.Windows.Forms.CheckBox();
            this.chkReadBit5 = new System.Windows.Forms.CheckBox();
            this.chkReadBit20 = new System.Windows.Forms.CheckBox();
            this.chkReadBit19 = new System.Windows.Forms.CheckBox();
            this.chkReadBit4 = new System.Windows.Forms.CheckBox();
            this.chkReadBit17 = new System.Windows.Forms.CheckBox();
            this.chkReadBit3 = new System.Windows.Forms.CheckBox();
            this.chkReadBit18 = new System.Windows.Forms.CheckBox();
            this.chkReadBit1 = new System.Windows.Forms.CheckBox();
            this.chkReadBit16 = new System.Windows.Forms.CheckBox();
            this.chkReadBit2 = new System.Windows.Forms.CheckBox();
            this.chkReadBit0 = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblOutputFormat = new System.Windows.Forms.Label();
            this.cmbOutputFormat = new System.Windows.Forms.ComboBox();
            this.readTimer = new System.Windows.Forms.Timer(this.components);
            this.writeTimer = new System.Windows.Forms.Timer(this.components);
            this.gbWriteBits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWriteOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWritePeriod)).BeginInit();
            this.gbReadBits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // chkWriteBit0
            // 
            this.chkWriteBit0.AutoSize = true;
            this.chkWriteBit0.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit0.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkWriteBit0.Location = new System.Drawing.Point(311, 98);
            this.chkWriteBit0.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit0.Name = "chkWriteBit0";
            this.chkWriteBit0.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit0.TabIndex = 0;
            this.chkWriteBit0.Text = "0";
            this.chkWriteBit0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit0.UseCompatibleTextRendering = true;
            this.chkWriteBit0.UseVisualStyleBackColor = true;
            // 
            // gbWriteBits
            // 
            this.gbWriteBits.Controls.Add(this.lblWriteOffset);
            this.gbWriteBits.Controls.Add(this.nudWriteOffset);
            this.gbWriteBits.Controls.Add(this.lblWritePeriod);
            this.gbWriteBits.Controls.Add(this.lblWriteSeconds);
            this.gbWriteBits.Controls.Add(this.nudWritePeriod);
            this.gbWriteBits.Controls.Add(this.btnWrite);
            this.gbWriteBits.Controls.Add(this.rbWriteByteFormat);
            this.gbWriteBits.Controls.Add(this.rbWriteWordFormat);
            this.gbWriteBits.Controls.Add(this.rbWriteDWordFormat);
            this.gbWriteBits.Controls.Add(this.cmbWritePort);
            this.gbWriteBits.Controls.Add(this.lblWriteBitsPort);
            this.gbWriteBits.Controls.Add(this.lblWriteBitsData);
            this.gbWriteBits.Controls.Add(this.txtWriteBitsData);
            this.gbWriteBits.Controls.Add(this.chkWriteBit30);
            this.gbWriteBits.Controls.Add(this.chkWriteBit14);
            this.gbWriteBits.Controls.Add(this.chkWriteBit31);
            this.gbWriteBits.Controls.Add(this.chkWriteBit15);
            this.gbWriteBits.Controls.Add(this.chkWriteBit29);
            this.gbWriteBits.Controls.Add(this.chkWriteBit13);
            this.gbWriteBits.Controls.Add(this.chkWriteBit28);
            this.gbWriteBits.Controls.Add(this.chkWriteBit27);
            this.gbWriteBits.Controls.Add(this.chkWriteBit12);
            this.gbWriteBits.Controls.Add(this.chkWriteBit25);
            this.gbWriteBits.Controls.Add(this.chkWriteBit11);
            this.gbWriteBits.Controls.Add(this.chkWriteBit26);
            this.gbWriteBits.Controls.Add(this.chkWriteBit9);
            this.gbWriteBits.Controls.Add(this.chkWriteBit24);
            this.gbWriteBits.Controls.Add(this.chkWriteBit10);
            this.gbWriteBits.Controls.Add(this.chkWriteBit8);
            this.gbWriteBits.Controls.Add(this.chkWriteBit22);
            this.gbWriteBits.Controls.Add(this.chkWriteBit6);
            this.gbWriteBits.Controls.Add(this.chkWriteBit23);
            this.gbWriteBits.Controls.Add(this.chkWriteBit7);
            this.gbWriteBits.Controls.Add(this.chkWriteBit21);
            this.gbWriteBits.Controls.Add(this.chkWriteBit5);
            this.gbWriteBits.Controls.Add(this.chkWriteBit20);
            this.gbWriteBits.Controls.Add(this.chkWriteBit19);
            this.gbWriteBits.Controls.Add(this.chkWriteBit4);
            this.gbWriteBits.Controls.Add(this.chkWriteBit17);
            this.gbWriteBits.Controls.Add(this.chkWriteBit3);
            this.gbWriteBits.Controls.Add(this.chkWriteBit18);
            this.gbWriteBits.Controls.Add(this.chkWriteBit1);
            this.gbWriteBits.Controls.Add(this.chkWriteBit16);
            this.gbWriteBits.Controls.Add(this.chkWriteBit2);
            this.gbWriteBits.Controls.Add(this.chkWriteBit0);
            this.gbWriteBits.Location = new System.Drawing.Point(16, 47);
            this.gbWriteBits.Margin = new System.Windows.Forms.Padding(4);
            this.gbWriteBits.Name = "gbWriteBits";
            this.gbWriteBits.Padding = new System.Windows.Forms.Padding(4);
            this.gbWriteBits.Size = new System.Drawing.Size(456, 183);
            this.gbWriteBits.TabIndex = 1;
            this.gbWriteBits.TabStop = false;
            this.gbWriteBits.Text = "Запись";
            // 
            // lblWriteOffset
            // 
            this.lblWriteOffset.AutoSize = true;
            this.lblWriteOffset.Location = new System.Drawing.Point(123, 20);
            this.lblWriteOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWriteOffset.Name = "lblWriteOffset";
            this.lblWriteOffset.Size = new System.Drawing.Size(78, 16);
            this.lblWriteOffset.TabIndex = 56;
            this.lblWriteOffset.Tag = "Введите смещение относительно базового адреса платы";
            this.lblWriteOffset.Text = "Смещение:";
            this.lblWriteOffset.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // nudWriteOffset
            // 
            this.nudWriteOffset.Location = new System.Drawing.Point(127, 38);
            this.nudWriteOffset.Margin = new System.Windows.Forms.Padding(4);
            this.nudWriteOffset.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudWriteOffset.Name = "nudWriteOffset";
            this.nudWriteOffset.Size = new System.Drawing.Size(76, 22);
            this.nudWriteOffset.TabIndex = 55;
            // 
            // lblWritePeriod
            // 
            this.lblWritePeriod.AutoSize = true;
            this.lblWritePeriod.Location = new System.Drawing.Point(4, 20);
            this.lblWritePeriod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWritePeriod.Name = "lblWritePeriod";
            this.lblWritePeriod.Size = new System.Drawing.Size(61, 16);
            this.lblWritePeriod.TabIndex = 54;
            this.lblWritePeriod.Tag = "Введите период цикла записи";
            this.lblWritePeriod.Text = "Период:";
            this.lblWritePeriod.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // lblWriteSeconds
            // 
            this.lblWriteSeconds.AutoSize = true;
            this.lblWriteSeconds.Location = new System.Drawing.Point(97, 47);
            this.lblWriteSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWriteSeconds.Name = "lblWriteSeconds";
            this.lblWriteSeconds.Size = new System.Drawing.Size(24, 16);
            this.lblWriteSeconds.TabIndex = 53;
            this.lblWriteSeconds.Tag = "Период цикла записи измеряется в милисекундах";
            this.lblWriteSeconds.Text = "мс";
            this.lblWriteSeconds.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // nudWritePeriod
            // 
            this.nudWritePeriod.Location = new System.Drawing.Point(8, 38);
            this.nudWritePeriod.Margin = new System.Windows.Forms.Padding(4);
            this.nudWritePeriod.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudWritePeriod.Name = "nudWritePeriod";
            this.nudWritePeriod.Size = new System.Drawing.Size(84, 22);
            this.nudWritePeriod.TabIndex = 50;
            this.nudWritePeriod.Tag = "";
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(336, 66);
            this.btnWrite.Margin = new System.Windows.Forms.Padding(4);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(112, 28);
            this.btnWrite.TabIndex = 49;
            this.btnWrite.Text = "Записать";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // rbWriteByteFormat
            // 
            this.rbWriteByteFormat.AutoSize = true;
            this.rbWriteByteFormat.Location = new System.Drawing.Point(171, 70);
            this.rbWriteByteFormat.Margin = new System.Windows.Forms.Padding(4);
            this.rbWriteByteFormat.Name = "rbWriteByteFormat";
            this.rbWriteByteFormat.Size = new System.Drawing.Size(53, 20);
            this.rbWriteByteFormat.TabIndex = 48;
            this.rbWriteByteFormat.Tag = "8 разрядов";
            this.rbWriteByteFormat.Text = "Byte";
            this.rbWriteByteFormat.UseVisualStyleBackColor = true;
            this.rbWriteByteFormat.CheckedChanged += new System.EventHandler(this.WriteFormat_CheckedChanged);
            this.rbWriteByteFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // rbWriteWordFormat
            // 
            this.rbWriteWordFormat.AutoSize = true;
            this.rbWriteWordFormat.Location = new System.Drawing.Point(95, 70);
            this.rbWriteWordFormat.Margin = new System.Windows.Forms.Padding(4);
            this.rbWriteWordFormat.Name = "rbWriteWordFormat";
            this.rbWriteWordFormat.Size = new System.Drawing.Size(59, 20);
            this.rbWriteWordFormat.TabIndex = 47;
            this.rbWriteWordFormat.Tag = "16 разрядов";
            this.rbWriteWordFormat.Text = "Word";
            this.rbWriteWordFormat.UseVisualStyleBackColor = true;
            this.rbWriteWordFormat.CheckedChanged += new System.EventHandler(this.WriteFormat_CheckedChanged);
            this.rbWriteWordFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // rbWriteDWordFormat
            // 
            this.rbWriteDWordFormat.AutoSize = true;
            this.rbWriteDWordFormat.Checked = true;
            this.rbWriteDWordFormat.Location = new System.Drawing.Point(8, 70);
            this.rbWriteDWordFormat.Margin = new System.Windows.Forms.Padding(4);
            this.rbWriteDWordFormat.Name = "rbWriteDWordFormat";
            this.rbWriteDWordFormat.Size = new System.Drawing.Size(69, 20);
            this.rbWriteDWordFormat.TabIndex = 46;
            this.rbWriteDWordFormat.TabStop = true;
            this.rbWriteDWordFormat.Tag = "32 разряда";
            this.rbWriteDWordFormat.Text = "DWord";
            this.rbWriteDWordFormat.UseVisualStyleBackColor = true;
            this.rbWriteDWordFormat.CheckedChanged += new System.EventHandler(this.WriteFormat_CheckedChanged);
            this.rbWriteDWordFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // cmbWritePort
            // 
            this.cmbWritePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWritePort.FormattingEnabled = true;
            this.cmbWritePort.Location = new System.Drawing.Point(336, 37);
            this.cmbWritePort.Margin = new System.Windows.Forms.Padding(4);
            this.cmbWritePort.Name = "cmbWritePort";
            this.cmbWritePort.Size = new System.Drawing.Size(59, 24);
            this.cmbWritePort.TabIndex = 41;
            this.cmbWritePort.Tag = "Выберите системный номер платы";
            this.cmbWritePort.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // lblWriteBitsPort
            // 
            this.lblWriteBitsPort.AutoSize = true;
            this.lblWriteBitsPort.Location = new System.Drawing.Point(332, 20);
            this.lblWriteBitsPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWriteBitsPort.Name = "lblWriteBitsPort";
            this.lblWriteBitsPort.Size = new System.Drawing.Size(52, 16);
            this.lblWriteBitsPort.TabIndex = 40;
            this.lblWriteBitsPort.Tag = "Выберите системный номер платы";
            this.lblWriteBitsPort.Text = "Плата:";
            this.lblWriteBitsPort.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // lblWriteBitsData
            // 
            this.lblWriteBitsData.AutoSize = true;
            this.lblWriteBitsData.Font = new System.Drawing.Font("Nina", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWriteBitsData.Location = new System.Drawing.Point(333, 98);
            this.lblWriteBitsData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWriteBitsData.Name = "lblWriteBitsData";
            this.lblWriteBitsData.Size = new System.Drawing.Size(36, 11);
            this.lblWriteBitsData.TabIndex = 39;
            this.lblWriteBitsData.Text = "Данные:";
            // 
            // txtWriteBitsData
            // 
            this.txtWriteBitsData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWriteBitsData.Location = new System.Drawing.Point(336, 116);
            this.txtWriteBitsData.Margin = new System.Windows.Forms.Padding(4);
            this.txtWriteBitsData.MaxLength = 32;
            this.txtWriteBitsData.Multiline = true;
            this.txtWriteBitsData.Name = "txtWriteBitsData";
            this.txtWriteBitsData.Size = new System.Drawing.Size(111, 59);
            this.txtWriteBitsData.TabIndex = 38;
            this.txtWriteBitsData.Tag = "Данные, которые будут записаны";
            this.txtWriteBitsData.TextChanged += new System.EventHandler(this.txtWriteBitsData_TextChanged);
            this.txtWriteBitsData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWriteBitsData_KeyPress);
            this.txtWriteBitsData.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // chkWriteBit30
            // 
            this.chkWriteBit30.AutoSize = true;
            this.chkWriteBit30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit30.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit30.Location = new System.Drawing.Point(25, 140);
            this.chkWriteBit30.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit30.Name = "chkWriteBit30";
            this.chkWriteBit30.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit30.TabIndex = 31;
            this.chkWriteBit30.Text = "30";
            this.chkWriteBit30.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit30.UseCompatibleTextRendering = true;
            this.chkWriteBit30.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit14
            // 
            this.chkWriteBit14.AutoSize = true;
            this.chkWriteBit14.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit14.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit14.Location = new System.Drawing.Point(25, 98);
            this.chkWriteBit14.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit14.Name = "chkWriteBit14";
            this.chkWriteBit14.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit14.TabIndex = 23;
            this.chkWriteBit14.Text = "14";
            this.chkWriteBit14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit14.UseCompatibleTextRendering = true;
            this.chkWriteBit14.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit31
            // 
            this.chkWriteBit31.AutoSize = true;
            this.chkWriteBit31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit31.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit31.Location = new System.Drawing.Point(5, 140);
            this.chkWriteBit31.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit31.Name = "chkWriteBit31";
            this.chkWriteBit31.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit31.TabIndex = 30;
            this.chkWriteBit31.Text = "31";
            this.chkWriteBit31.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit31.UseCompatibleTextRendering = true;
            this.chkWriteBit31.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit15
            // 
            this.chkWriteBit15.AutoSize = true;
            this.chkWriteBit15.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit15.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit15.Location = new System.Drawing.Point(5, 98);
            this.chkWriteBit15.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit15.Name = "chkWriteBit15";
            this.chkWriteBit15.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit15.TabIndex = 22;
            this.chkWriteBit15.Text = "15";
            this.chkWriteBit15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit15.UseCompatibleTextRendering = true;
            this.chkWriteBit15.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit29
            // 
            this.chkWriteBit29.AutoSize = true;
            this.chkWriteBit29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit29.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit29.Location = new System.Drawing.Point(45, 140);
            this.chkWriteBit29.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit29.Name = "chkWriteBit29";
            this.chkWriteBit29.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit29.TabIndex = 32;
            this.chkWriteBit29.Text = "29";
            this.chkWriteBit29.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit29.UseCompatibleTextRendering = true;
            this.chkWriteBit29.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit13
            // 
            this.chkWriteBit13.AutoSize = true;
            this.chkWriteBit13.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit13.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit13.Location = new System.Drawing.Point(45, 98);
            this.chkWriteBit13.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit13.Name = "chkWriteBit13";
            this.chkWriteBit13.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit13.TabIndex = 24;
            this.chkWriteBit13.Text = "13";
            this.chkWriteBit13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit13.UseCompatibleTextRendering = true;
            this.chkWriteBit13.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit28
            // 
            this.chkWriteBit28.AutoSize = true;
            this.chkWriteBit28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit28.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit28.Location = new System.Drawing.Point(65, 140);
            this.chkWriteBit28.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit28.Name = "chkWriteBit28";
            this.chkWriteBit28.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit28.TabIndex = 33;
            this.chkWriteBit28.Text = "28";
            this.chkWriteBit28.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit28.UseCompatibleTextRendering = true;
            this.chkWriteBit28.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit27
            // 
            this.chkWriteBit27.AutoSize = true;
            this.chkWriteBit27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit27.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit27.Location = new System.Drawing.Point(85, 140);
            this.chkWriteBit27.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit27.Name = "chkWriteBit27";
            this.chkWriteBit27.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit27.TabIndex = 34;
            this.chkWriteBit27.Text = "27";
            this.chkWriteBit27.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit27.UseCompatibleTextRendering = true;
            this.chkWriteBit27.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit12
            // 
            this.chkWriteBit12.AutoSize = true;
            this.chkWriteBit12.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit12.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit12.Location = new System.Drawing.Point(65, 98);
            this.chkWriteBit12.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit12.Name = "chkWriteBit12";
            this.chkWriteBit12.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit12.TabIndex = 25;
            this.chkWriteBit12.Text = "12";
            this.chkWriteBit12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit12.UseCompatibleTextRendering = true;
            this.chkWriteBit12.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit25
            // 
            this.chkWriteBit25.AutoSize = true;
            this.chkWriteBit25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit25.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit25.Location = new System.Drawing.Point(125, 140);
            this.chkWriteBit25.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit25.Name = "chkWriteBit25";
            this.chkWriteBit25.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit25.TabIndex = 35;
            this.chkWriteBit25.Text = "25";
            this.chkWriteBit25.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit25.UseCompatibleTextRendering = true;
            this.chkWriteBit25.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit11
            // 
            this.chkWriteBit11.AutoSize = true;
            this.chkWriteBit11.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit11.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit11.Location = new System.Drawing.Point(85, 98);
            this.chkWriteBit11.Margin = new System.Windows.Forms.Padding(0);
            this.chkWriteBit11.Name = "chkWriteBit11";
            this.chkWriteBit11.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit11.TabIndex = 26;
            this.chkWriteBit11.Text = "11";
            this.chkWriteBit11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit11.UseCompatibleTextRendering = true;
            this.chkWriteBit11.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit26
            // 
            this.chkWriteBit26.AutoSize = true;
            this.chkWriteBit26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit26.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit26.Location = new System.Drawing.Point(105, 140);
            this.chkWriteBit26.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit26.Name = "chkWriteBit26";
            this.chkWriteBit26.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit26.TabIndex = 36;
            this.chkWriteBit26.Text = "26";
            this.chkWriteBit26.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit26.UseCompatibleTextRendering = true;
            this.chkWriteBit26.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit9
            // 
            this.chkWriteBit9.AutoSize = true;
            this.chkWriteBit9.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit9.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit9.Location = new System.Drawing.Point(125, 98);
            this.chkWriteBit9.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit9.Name = "chkWriteBit9";
            this.chkWriteBit9.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit9.TabIndex = 27;
            this.chkWriteBit9.Text = "9";
            this.chkWriteBit9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit9.UseCompatibleTextRendering = true;
            this.chkWriteBit9.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit24
            // 
            this.chkWriteBit24.AutoSize = true;
            this.chkWriteBit24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit24.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit24.Location = new System.Drawing.Point(145, 140);
            this.chkWriteBit24.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit24.Name = "chkWriteBit24";
            this.chkWriteBit24.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit24.TabIndex = 29;
            this.chkWriteBit24.Text = "24";
            this.chkWriteBit24.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit24.UseCompatibleTextRendering = true;
            this.chkWriteBit24.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit10
            // 
            this.chkWriteBit10.AutoSize = true;
            this.chkWriteBit10.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit10.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit10.Location = new System.Drawing.Point(105, 98);
            this.chkWriteBit10.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit10.Name = "chkWriteBit10";
            this.chkWriteBit10.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit10.TabIndex = 28;
            this.chkWriteBit10.Text = "10";
            this.chkWriteBit10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit10.UseCompatibleTextRendering = true;
            this.chkWriteBit10.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit8
            // 
            this.chkWriteBit8.AutoSize = true;
            this.chkWriteBit8.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit8.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit8.Location = new System.Drawing.Point(145, 98);
            this.chkWriteBit8.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit8.Name = "chkWriteBit8";
            this.chkWriteBit8.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit8.TabIndex = 21;
            this.chkWriteBit8.Text = "8";
            this.chkWriteBit8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit8.UseCompatibleTextRendering = true;
            this.chkWriteBit8.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit22
            // 
            this.chkWriteBit22.AutoSize = true;
            this.chkWriteBit22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit22.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit22.Location = new System.Drawing.Point(191, 140);
            this.chkWriteBit22.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit22.Name = "chkWriteBit22";
            this.chkWriteBit22.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit22.TabIndex = 15;
            this.chkWriteBit22.Text = "22";
            this.chkWriteBit22.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit22.UseCompatibleTextRendering = true;
            this.chkWriteBit22.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit6
            // 
            this.chkWriteBit6.AutoSize = true;
            this.chkWriteBit6.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit6.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit6.Location = new System.Drawing.Point(191, 98);
            this.chkWriteBit6.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit6.Name = "chkWriteBit6";
            this.chkWriteBit6.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit6.TabIndex = 7;
            this.chkWriteBit6.Text = "6";
            this.chkWriteBit6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit6.UseCompatibleTextRendering = true;
            this.chkWriteBit6.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit23
            // 
            this.chkWriteBit23.AutoSize = true;
            this.chkWriteBit23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit23.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit23.Location = new System.Drawing.Point(171, 140);
            this.chkWriteBit23.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit23.Name = "chkWriteBit23";
            this.chkWriteBit23.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit23.TabIndex = 14;
            this.chkWriteBit23.Text = "23";
            this.chkWriteBit23.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit23.UseCompatibleTextRendering = true;
            this.chkWriteBit23.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit7
            // 
            this.chkWriteBit7.AutoSize = true;
            this.chkWriteBit7.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit7.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit7.Location = new System.Drawing.Point(171, 98);
            this.chkWriteBit7.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit7.Name = "chkWriteBit7";
            this.chkWriteBit7.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit7.TabIndex = 5;
            this.chkWriteBit7.Text = "7";
            this.chkWriteBit7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit7.UseCompatibleTextRendering = true;
            this.chkWriteBit7.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit21
            // 
            this.chkWriteBit21.AutoSize = true;
            this.chkWriteBit21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit21.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit21.Location = new System.Drawing.Point(211, 140);
            this.chkWriteBit21.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit21.Name = "chkWriteBit21";
            this.chkWriteBit21.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit21.TabIndex = 16;
            this.chkWriteBit21.Text = "21";
            this.chkWriteBit21.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit21.UseCompatibleTextRendering = true;
            this.chkWriteBit21.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit5
            // 
            this.chkWriteBit5.AutoSize = true;
            this.chkWriteBit5.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit5.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit5.Location = new System.Drawing.Point(211, 98);
            this.chkWriteBit5.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit5.Name = "chkWriteBit5";
            this.chkWriteBit5.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit5.TabIndex = 8;
            this.chkWriteBit5.Text = "5";
            this.chkWriteBit5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit5.UseCompatibleTextRendering = true;
            this.chkWriteBit5.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit20
            // 
            this.chkWriteBit20.AutoSize = true;
            this.chkWriteBit20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit20.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit20.Location = new System.Drawing.Point(231, 140);
            this.chkWriteBit20.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit20.Name = "chkWriteBit20";
            this.chkWriteBit20.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit20.TabIndex = 17;
            this.chkWriteBit20.Text = "20";
            this.chkWriteBit20.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit20.UseCompatibleTextRendering = true;
            this.chkWriteBit20.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit19
            // 
            this.chkWriteBit19.AutoSize = true;
            this.chkWriteBit19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit19.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit19.Location = new System.Drawing.Point(251, 140);
            this.chkWriteBit19.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit19.Name = "chkWriteBit19";
            this.chkWriteBit19.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit19.TabIndex = 18;
            this.chkWriteBit19.Text = "19";
            this.chkWriteBit19.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit19.UseCompatibleTextRendering = true;
            this.chkWriteBit19.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit4
            // 
            this.chkWriteBit4.AutoSize = true;
            this.chkWriteBit4.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit4.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit4.Location = new System.Drawing.Point(231, 98);
            this.chkWriteBit4.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit4.Name = "chkWriteBit4";
            this.chkWriteBit4.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit4.TabIndex = 9;
            this.chkWriteBit4.Text = "4";
            this.chkWriteBit4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit4.UseCompatibleTextRendering = true;
            this.chkWriteBit4.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit17
            // 
            this.chkWriteBit17.AutoSize = true;
            this.chkWriteBit17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit17.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit17.Location = new System.Drawing.Point(291, 140);
            this.chkWriteBit17.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit17.Name = "chkWriteBit17";
            this.chkWriteBit17.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit17.TabIndex = 19;
            this.chkWriteBit17.Text = "17";
            this.chkWriteBit17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit17.UseCompatibleTextRendering = true;
            this.chkWriteBit17.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit3
            // 
            this.chkWriteBit3.AutoSize = true;
            this.chkWriteBit3.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit3.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit3.Location = new System.Drawing.Point(251, 98);
            this.chkWriteBit3.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit3.Name = "chkWriteBit3";
            this.chkWriteBit3.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit3.TabIndex = 10;
            this.chkWriteBit3.Text = "3";
            this.chkWriteBit3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit3.UseCompatibleTextRendering = true;
            this.chkWriteBit3.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit18
            // 
            this.chkWriteBit18.AutoSize = true;
            this.chkWriteBit18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit18.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit18.Location = new System.Drawing.Point(271, 140);
            this.chkWriteBit18.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit18.Name = "chkWriteBit18";
            this.chkWriteBit18.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit18.TabIndex = 20;
            this.chkWriteBit18.Text = "18";
            this.chkWriteBit18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit18.UseCompatibleTextRendering = true;
            this.chkWriteBit18.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit1
            // 
            this.chkWriteBit1.AutoSize = true;
            this.chkWriteBit1.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit1.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit1.Location = new System.Drawing.Point(291, 98);
            this.chkWriteBit1.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit1.Name = "chkWriteBit1";
            this.chkWriteBit1.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit1.TabIndex = 11;
            this.chkWriteBit1.Text = "1";
            this.chkWriteBit1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit1.UseCompatibleTextRendering = true;
            this.chkWriteBit1.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit16
            // 
            this.chkWriteBit16.AutoSize = true;
            this.chkWriteBit16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkWriteBit16.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit16.Location = new System.Drawing.Point(311, 140);
            this.chkWriteBit16.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit16.Name = "chkWriteBit16";
            this.chkWriteBit16.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit16.TabIndex = 13;
            this.chkWriteBit16.Text = "16";
            this.chkWriteBit16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit16.UseCompatibleTextRendering = true;
            this.chkWriteBit16.UseVisualStyleBackColor = true;
            // 
            // chkWriteBit2
            // 
            this.chkWriteBit2.AutoSize = true;
            this.chkWriteBit2.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit2.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWriteBit2.Location = new System.Drawing.Point(271, 98);
            this.chkWriteBit2.Margin = new System.Windows.Forms.Padding(1);
            this.chkWriteBit2.Name = "chkWriteBit2";
            this.chkWriteBit2.Size = new System.Drawing.Size(15, 31);
            this.chkWriteBit2.TabIndex = 12;
            this.chkWriteBit2.Text = "2";
            this.chkWriteBit2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkWriteBit2.UseCompatibleTextRendering = true;
            this.chkWriteBit2.UseVisualStyleBackColor = true;
            // 
            // gbReadBits
            // 
            this.gbReadBits.Controls.Add(this.lblReadOffset);
            this.gbReadBits.Controls.Add(this.nudReadOffset);
            this.gbReadBits.Controls.Add(this.lblReadPeriod);
            this.gbReadBits.Controls.Add(this.lblReadSeconds);
            this.gbReadBits.Controls.Add(this.nudReadPeriod);
            this.gbReadBits.Controls.Add(this.btnRead);
            this.gbReadBits.Controls.Add(this.rbReadByteFormat);
            this.gbReadBits.Controls.Add(this.rbReadWordFormat);
            this.gbReadBits.Controls.Add(this.rbReadDWordFormat);
            this.gbReadBits.Controls.Add(this.cmbReadPort);
            this.gbReadBits.Controls.Add(this.lblReadBitsPort);
            this.gbReadBits.Controls.Add(this.lblReadBitsData);
            this.gbReadBits.Controls.Add(this.txtReadBitsData);
            this.gbReadBits.Controls.Add(this.chkReadBit30);
            this.gbReadBits.Controls.Add(this.chkReadBit14);
            this.gbReadBits.Controls.Add(this.chkReadBit31);
            this.gbReadBits.Controls.Add(this.chkReadBit15);
            this.gbReadBits.Controls.Add(this.chkReadBit29);
            this.gbReadBits.Controls.Add(this.chkReadBit13);
            this.gbReadBits.Controls.Add(this.chkReadBit28);
            this.gbReadBits.Controls.Add(this.chkReadBit27);
            this.gbReadBits.Controls.Add(this.chkReadBit12);
            this.gbReadBits.Controls.Add(this.chkReadBit25);
            this.gbReadBits.Controls.Add(this.chkReadBit11);
            this.gbReadBits.Controls.Add(this.chkReadBit26);
            this.gbReadBits.Controls.Add(this.chkReadBit9);
            this.gbReadBits.Controls.Add(this.chkReadBit24);
            this.gbReadBits.Controls.Add(this.chkReadBit10);
            this.gbReadBits.Controls.Add(this.chkReadBit8);
            this.gbReadBits.Controls.Add(this.chkReadBit22);
            this.gbReadBits.Controls.Add(this.chkReadBit6);
            this.gbReadBits.Controls.Add(this.chkReadBit23);
            this.gbReadBits.Controls.Add(this.chkReadBit7);
            this.gbReadBits.Controls.Add(this.chkReadBit21);
            this.gbReadBits.Controls.Add(this.chkReadBit5);
            this.gbReadBits.Controls.Add(this.chkReadBit20);
            this.gbReadBits.Controls.Add(this.chkReadBit19);
            this.gbReadBits.Controls.Add(this.chkReadBit4);
            this.gbReadBits.Controls.Add(this.chkReadBit17);
            this.gbReadBits.Controls.Add(this.chkReadBit3);
            this.gbReadBits.Controls.Add(this.chkReadBit18);
            this.gbReadBits.Controls.Add(this.chkReadBit1);
            this.gbReadBits.Controls.Add(this.chkReadBit16);
            this.gbReadBits.Controls.Add(this.chkReadBit2);
            this.gbReadBits.Controls.Add(this.chkReadBit0);
            this.gbReadBits.Location = new System.Drawing.Point(16, 238);
            this.gbReadBits.Margin = new System.Windows.Forms.Padding(4);
            this.gbReadBits.Name = "gbReadBits";
            this.gbReadBits.Padding = new System.Windows.Forms.Padding(4);
            this.gbReadBits.Size = new System.Drawing.Size(456, 182);
            this.gbReadBits.TabIndex = 2;
            this.gbReadBits.TabStop = false;
            this.gbReadBits.Text = "Чтение";
            // 
            // lblReadOffset
            // 
            this.lblReadOffset.AutoSize = true;
            this.lblReadOffset.Location = new System.Drawing.Point(123, 20);
            this.lblReadOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReadOffset.Name = "lblReadOffset";
            this.lblReadOffset.Size = new System.Drawing.Size(78, 16);
            this.lblReadOffset.TabIndex = 57;
            this.lblReadOffset.Tag = "Введите смещение относительно базового адреса платы";
            this.lblReadOffset.Text = "Смещение:";
            this.lblReadOffset.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // nudReadOffset
            // 
            this.nudReadOffset.Location = new System.Drawing.Point(127, 39);
            this.nudReadOffset.Margin = new System.Windows.Forms.Padding(4);
            this.nudReadOffset.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudReadOffset.Name = "nudReadOffset";
            this.nudReadOffset.Size = new System.Drawing.Size(76, 22);
            this.nudReadOffset.TabIndex = 56;
            // 
            // lblReadPeriod
            // 
            this.lblReadPeriod.AutoSize = true;
            this.lblReadPeriod.Location = new System.Drawing.Point(3, 20);
            this.lblReadPeriod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReadPeriod.Name = "lblReadPeriod";
            this.lblReadPeriod.Size = new System.Drawing.Size(61, 16);
            this.lblReadPeriod.TabIndex = 55;
            this.lblReadPeriod.Tag = "Введите период цикла чтения";
            this.lblReadPeriod.Text = "Период:";
            this.lblReadPeriod.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // lblReadSeconds
            // 
            this.lblReadSeconds.AutoSize = true;
            this.lblReadSeconds.Location = new System.Drawing.Point(96, 48);
            this.lblReadSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReadSeconds.Name = "lblReadSeconds";
            this.lblReadSeconds.Size = new System.Drawing.Size(24, 16);
            this.lblReadSeconds.TabIndex = 52;
            this.lblReadSeconds.Tag = "Период цикла чтения измеряется в милисекундах";
            this.lblReadSeconds.Text = "мс";
            this.lblReadSeconds.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // nudReadPeriod
            // 
            this.nudReadPeriod.Location = new System.Drawing.Point(7, 39);
            this.nudReadPeriod.Margin = new System.Windows.Forms.Padding(4);
            this.nudReadPeriod.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudReadPeriod.Name = "nudReadPeriod";
            this.nudReadPeriod.Size = new System.Drawing.Size(84, 22);
            this.nudReadPeriod.TabIndex = 51;
            this.nudReadPeriod.Tag = "";
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(335, 68);
            this.btnRead.Margin = new System.Windows.Forms.Padding(4);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(112, 28);
            this.btnRead.TabIndex = 50;
            this.btnRead.Text = "Прочитать";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // rbReadByteFormat
            // 
            this.rbReadByteFormat.AutoSize = true;
            this.rbReadByteFormat.Location = new System.Drawing.Point(169, 71);
            this.rbReadByteFormat.Margin = new System.Windows.Forms.Padding(4);
            this.rbReadByteFormat.Name = "rbReadByteFormat";
            this.rbReadByteFormat.Size = new System.Drawing.Size(53, 20);
            this.rbReadByteFormat.TabIndex = 45;
            this.rbReadByteFormat.Tag = "8 разрядов";
            this.rbReadByteFormat.Text = "Byte";
            this.rbReadByteFormat.UseVisualStyleBackColor = true;
            this.rbReadByteFormat.CheckedChanged += new System.EventHandler(this.ReadFormat_CheckedChanged);
            this.rbReadByteFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // rbReadWordFormat
            // 
            this.rbReadWordFormat.AutoSize = true;
            this.rbReadWordFormat.Location = new System.Drawing.Point(93, 71);
            this.rbReadWordFormat.Margin = new System.Windows.Forms.Padding(4);
            this.rbReadWordFormat.Name = "rbReadWordFormat";
            this.rbReadWordFormat.Size = new System.Drawing.Size(59, 20);
            this.rbReadWordFormat.TabIndex = 44;
            this.rbReadWordFormat.Tag = "16 разрядов";
            this.rbReadWordFormat.Text = "Word";
            this.rbReadWordFormat.UseVisualStyleBackColor = true;
            this.rbReadWordFormat.CheckedChanged += new System.EventHandler(this.ReadFormat_CheckedChanged);
            this.rbReadWordFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // rbReadDWordFormat
            // 
            this.rbReadDWordFormat.AutoSize = true;
            this.rbReadDWordFormat.Checked = true;
            this.rbReadDWordFormat.Location = new System.Drawing.Point(7, 71);
            this.rbReadDWordFormat.Margin = new System.Windows.Forms.Padding(4);
            this.rbReadDWordFormat.Name = "rbReadDWordFormat";
            this.rbReadDWordFormat.Size = new System.Drawing.Size(69, 20);
            this.rbReadDWordFormat.TabIndex = 43;
            this.rbReadDWordFormat.TabStop = true;
            this.rbReadDWordFormat.Tag = "32 разряда";
            this.rbReadDWordFormat.Text = "DWord";
            this.rbReadDWordFormat.UseVisualStyleBackColor = true;
            this.rbReadDWordFormat.CheckedChanged += new System.EventHandler(this.ReadFormat_CheckedChanged);
            this.rbReadDWordFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // cmbReadPort
            // 
            this.cmbReadPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadPort.FormattingEnabled = true;
            this.cmbReadPort.Location = new System.Drawing.Point(336, 38);
            this.cmbReadPort.Margin = new System.Windows.Forms.Padding(4);
            this.cmbReadPort.Name = "cmbReadPort";
            this.cmbReadPort.Size = new System.Drawing.Size(59, 24);
            this.cmbReadPort.TabIndex = 42;
            this.cmbReadPort.Tag = "Выберите системный номер платы";
            this.cmbReadPort.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // lblReadBitsPort
            // 
            this.lblReadBitsPort.AutoSize = true;
            this.lblReadBitsPort.Location = new System.Drawing.Point(332, 20);
            this.lblReadBitsPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReadBitsPort.Name = "lblReadBitsPort";
            this.lblReadBitsPort.Size = new System.Drawing.Size(52, 16);
            this.lblReadBitsPort.TabIndex = 39;
            this.lblReadBitsPort.Tag = "Выберите системный номер платы";
            this.lblReadBitsPort.Text = "Плата:";
            this.lblReadBitsPort.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // lblReadBitsData
            // 
            this.lblReadBitsData.AutoSize = true;
            this.lblReadBitsData.Font = new System.Drawing.Font("Nina", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReadBitsData.Location = new System.Drawing.Point(333, 97);
            this.lblReadBitsData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReadBitsData.Name = "lblReadBitsData";
            this.lblReadBitsData.Size = new System.Drawing.Size(36, 11);
            this.lblReadBitsData.TabIndex = 38;
            this.lblReadBitsData.Text = "Данные:";
            // 
            // txtReadBitsData
            // 
            this.txtReadBitsData.Location = new System.Drawing.Point(336, 116);
            this.txtReadBitsData.Margin = new System.Windows.Forms.Padding(4);
            this.txtReadBitsData.MaxLength = 32;
            this.txtReadBitsData.Multiline = true;
            this.txtReadBitsData.Name = "txtReadBitsData";
            this.txtReadBitsData.ReadOnly = true;
            this.txtReadBitsData.Size = new System.Drawing.Size(111, 58);
            this.txtReadBitsData.TabIndex = 37;
            this.txtReadBitsData.Tag = "Прочитанные данные";
            this.txtReadBitsData.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // chkReadBit30
            // 
            this.chkReadBit30.AutoSize = true;
            this.chkReadBit30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit30.Enabled = false;
            this.chkReadBit30.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit30.Location = new System.Drawing.Point(25, 139);
            this.chkReadBit30.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit30.Name = "chkReadBit30";
            this.chkReadBit30.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit30.TabIndex = 31;
            this.chkReadBit30.Text = "30";
            this.chkReadBit30.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit30.UseCompatibleTextRendering = true;
            this.chkReadBit30.UseVisualStyleBackColor = true;
            // 
            // chkReadBit14
            // 
            this.chkReadBit14.AutoSize = true;
            this.chkReadBit14.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit14.Enabled = false;
            this.chkReadBit14.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit14.Location = new System.Drawing.Point(25, 97);
            this.chkReadBit14.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit14.Name = "chkReadBit14";
            this.chkReadBit14.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit14.TabIndex = 23;
            this.chkReadBit14.Text = "14";
            this.chkReadBit14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit14.UseCompatibleTextRendering = true;
            this.chkReadBit14.UseVisualStyleBackColor = true;
            // 
            // chkReadBit31
            // 
            this.chkReadBit31.AutoSize = true;
            this.chkReadBit31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit31.Enabled = false;
            this.chkReadBit31.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit31.Location = new System.Drawing.Point(5, 139);
            this.chkReadBit31.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit31.Name = "chkReadBit31";
            this.chkReadBit31.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit31.TabIndex = 30;
            this.chkReadBit31.Text = "31";
            this.chkReadBit31.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit31.UseCompatibleTextRendering = true;
            this.chkReadBit31.UseVisualStyleBackColor = true;
            // 
            // chkReadBit15
            // 
            this.chkReadBit15.AutoSize = true;
            this.chkReadBit15.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit15.Enabled = false;
            this.chkReadBit15.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit15.Location = new System.Drawing.Point(5, 97);
            this.chkReadBit15.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit15.Name = "chkReadBit15";
            this.chkReadBit15.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit15.TabIndex = 22;
            this.chkReadBit15.Text = "15";
            this.chkReadBit15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit15.UseCompatibleTextRendering = true;
            this.chkReadBit15.UseVisualStyleBackColor = true;
            // 
            // chkReadBit29
            // 
            this.chkReadBit29.AutoSize = true;
            this.chkReadBit29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit29.Enabled = false;
            this.chkReadBit29.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit29.Location = new System.Drawing.Point(45, 139);
            this.chkReadBit29.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit29.Name = "chkReadBit29";
            this.chkReadBit29.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit29.TabIndex = 32;
            this.chkReadBit29.Text = "29";
            this.chkReadBit29.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit29.UseCompatibleTextRendering = true;
            this.chkReadBit29.UseVisualStyleBackColor = true;
            // 
            // chkReadBit13
            // 
            this.chkReadBit13.AutoSize = true;
            this.chkReadBit13.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit13.Enabled = false;
            this.chkReadBit13.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit13.Location = new System.Drawing.Point(45, 97);
            this.chkReadBit13.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit13.Name = "chkReadBit13";
            this.chkReadBit13.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit13.TabIndex = 24;
            this.chkReadBit13.Text = "13";
            this.chkReadBit13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit13.UseCompatibleTextRendering = true;
            this.chkReadBit13.UseVisualStyleBackColor = true;
            // 
            // chkReadBit28
            // 
            this.chkReadBit28.AutoSize = true;
            this.chkReadBit28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit28.Enabled = false;
            this.chkReadBit28.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit28.Location = new System.Drawing.Point(65, 139);
            this.chkReadBit28.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit28.Name = "chkReadBit28";
            this.chkReadBit28.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit28.TabIndex = 33;
            this.chkReadBit28.Text = "28";
            this.chkReadBit28.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit28.UseCompatibleTextRendering = true;
            this.chkReadBit28.UseVisualStyleBackColor = true;
            // 
            // chkReadBit27
            // 
            this.chkReadBit27.AutoSize = true;
            this.chkReadBit27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit27.Enabled = false;
            this.chkReadBit27.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit27.Location = new System.Drawing.Point(85, 139);
            this.chkReadBit27.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit27.Name = "chkReadBit27";
            this.chkReadBit27.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit27.TabIndex = 34;
            this.chkReadBit27.Text = "27";
            this.chkReadBit27.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit27.UseCompatibleTextRendering = true;
            this.chkReadBit27.UseVisualStyleBackColor = true;
            // 
            // chkReadBit12
            // 
            this.chkReadBit12.AutoSize = true;
            this.chkReadBit12.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit12.Enabled = false;
            this.chkReadBit12.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit12.Location = new System.Drawing.Point(65, 97);
            this.chkReadBit12.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit12.Name = "chkReadBit12";
            this.chkReadBit12.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit12.TabIndex = 25;
            this.chkReadBit12.Text = "12";
            this.chkReadBit12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit12.UseCompatibleTextRendering = true;
            this.chkReadBit12.UseVisualStyleBackColor = true;
            // 
            // chkReadBit25
            // 
            this.chkReadBit25.AutoSize = true;
            this.chkReadBit25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit25.Enabled = false;
            this.chkReadBit25.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit25.Location = new System.Drawing.Point(125, 139);
            this.chkReadBit25.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit25.Name = "chkReadBit25";
            this.chkReadBit25.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit25.TabIndex = 35;
            this.chkReadBit25.Text = "25";
            this.chkReadBit25.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit25.UseCompatibleTextRendering = true;
            this.chkReadBit25.UseVisualStyleBackColor = true;
            // 
            // chkReadBit11
            // 
            this.chkReadBit11.AutoSize = true;
            this.chkReadBit11.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit11.Enabled = false;
            this.chkReadBit11.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit11.Location = new System.Drawing.Point(85, 97);
            this.chkReadBit11.Margin = new System.Windows.Forms.Padding(0);
            this.chkReadBit11.Name = "chkReadBit11";
            this.chkReadBit11.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit11.TabIndex = 26;
            this.chkReadBit11.Text = "11";
            this.chkReadBit11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit11.UseCompatibleTextRendering = true;
            this.chkReadBit11.UseVisualStyleBackColor = true;
            // 
            // chkReadBit26
            // 
            this.chkReadBit26.AutoSize = true;
            this.chkReadBit26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit26.Enabled = false;
            this.chkReadBit26.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit26.Location = new System.Drawing.Point(105, 139);
            this.chkReadBit26.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit26.Name = "chkReadBit26";
            this.chkReadBit26.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit26.TabIndex = 36;
            this.chkReadBit26.Text = "26";
            this.chkReadBit26.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit26.UseCompatibleTextRendering = true;
            this.chkReadBit26.UseVisualStyleBackColor = true;
            // 
            // chkReadBit9
            // 
            this.chkReadBit9.AutoSize = true;
            this.chkReadBit9.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit9.Enabled = false;
            this.chkReadBit9.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit9.Location = new System.Drawing.Point(125, 97);
            this.chkReadBit9.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit9.Name = "chkReadBit9";
            this.chkReadBit9.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit9.TabIndex = 27;
            this.chkReadBit9.Text = "9";
            this.chkReadBit9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit9.UseCompatibleTextRendering = true;
            this.chkReadBit9.UseVisualStyleBackColor = true;
            // 
            // chkReadBit24
            // 
            this.chkReadBit24.AutoSize = true;
            this.chkReadBit24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit24.Enabled = false;
            this.chkReadBit24.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit24.Location = new System.Drawing.Point(145, 139);
            this.chkReadBit24.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit24.Name = "chkReadBit24";
            this.chkReadBit24.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit24.TabIndex = 29;
            this.chkReadBit24.Text = "24";
            this.chkReadBit24.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit24.UseCompatibleTextRendering = true;
            this.chkReadBit24.UseVisualStyleBackColor = true;
            // 
            // chkReadBit10
            // 
            this.chkReadBit10.AutoSize = true;
            this.chkReadBit10.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit10.Enabled = false;
            this.chkReadBit10.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit10.Location = new System.Drawing.Point(105, 97);
            this.chkReadBit10.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit10.Name = "chkReadBit10";
            this.chkReadBit10.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit10.TabIndex = 28;
            this.chkReadBit10.Text = "10";
            this.chkReadBit10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit10.UseCompatibleTextRendering = true;
            this.chkReadBit10.UseVisualStyleBackColor = true;
            // 
            // chkReadBit8
            // 
            this.chkReadBit8.AutoSize = true;
            this.chkReadBit8.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit8.Enabled = false;
            this.chkReadBit8.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit8.Location = new System.Drawing.Point(145, 97);
            this.chkReadBit8.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit8.Name = "chkReadBit8";
            this.chkReadBit8.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit8.TabIndex = 21;
            this.chkReadBit8.Text = "8";
            this.chkReadBit8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit8.UseCompatibleTextRendering = true;
            this.chkReadBit8.UseVisualStyleBackColor = true;
            // 
            // chkReadBit22
            // 
            this.chkReadBit22.AutoSize = true;
            this.chkReadBit22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit22.Enabled = false;
            this.chkReadBit22.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit22.Location = new System.Drawing.Point(191, 139);
            this.chkReadBit22.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit22.Name = "chkReadBit22";
            this.chkReadBit22.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit22.TabIndex = 15;
            this.chkReadBit22.Text = "22";
            this.chkReadBit22.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit22.UseCompatibleTextRendering = true;
            this.chkReadBit22.UseVisualStyleBackColor = true;
            // 
            // chkReadBit6
            // 
            this.chkReadBit6.AutoSize = true;
            this.chkReadBit6.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit6.Enabled = false;
            this.chkReadBit6.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit6.Location = new System.Drawing.Point(191, 97);
            this.chkReadBit6.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit6.Name = "chkReadBit6";
            this.chkReadBit6.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit6.TabIndex = 7;
            this.chkReadBit6.Text = "6";
            this.chkReadBit6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit6.UseCompatibleTextRendering = true;
            this.chkReadBit6.UseVisualStyleBackColor = true;
            // 
            // chkReadBit23
            // 
            this.chkReadBit23.AutoSize = true;
            this.chkReadBit23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit23.Enabled = false;
            this.chkReadBit23.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit23.Location = new System.Drawing.Point(171, 139);
            this.chkReadBit23.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit23.Name = "chkReadBit23";
            this.chkReadBit23.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit23.TabIndex = 14;
            this.chkReadBit23.Text = "23";
            this.chkReadBit23.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit23.UseCompatibleTextRendering = true;
            this.chkReadBit23.UseVisualStyleBackColor = true;
            // 
            // chkReadBit7
            // 
            this.chkReadBit7.AutoSize = true;
            this.chkReadBit7.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit7.Enabled = false;
            this.chkReadBit7.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit7.Location = new System.Drawing.Point(171, 97);
            this.chkReadBit7.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit7.Name = "chkReadBit7";
            this.chkReadBit7.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit7.TabIndex = 5;
            this.chkReadBit7.Text = "7";
            this.chkReadBit7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit7.UseCompatibleTextRendering = true;
            this.chkReadBit7.UseVisualStyleBackColor = true;
            // 
            // chkReadBit21
            // 
            this.chkReadBit21.AutoSize = true;
            this.chkReadBit21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit21.Enabled = false;
            this.chkReadBit21.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit21.Location = new System.Drawing.Point(211, 139);
            this.chkReadBit21.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit21.Name = "chkReadBit21";
            this.chkReadBit21.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit21.TabIndex = 16;
            this.chkReadBit21.Text = "21";
            this.chkReadBit21.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit21.UseCompatibleTextRendering = true;
            this.chkReadBit21.UseVisualStyleBackColor = true;
            // 
            // chkReadBit5
            // 
            this.chkReadBit5.AutoSize = true;
            this.chkReadBit5.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit5.Enabled = false;
            this.chkReadBit5.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit5.Location = new System.Drawing.Point(211, 97);
            this.chkReadBit5.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit5.Name = "chkReadBit5";
            this.chkReadBit5.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit5.TabIndex = 8;
            this.chkReadBit5.Text = "5";
            this.chkReadBit5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit5.UseCompatibleTextRendering = true;
            this.chkReadBit5.UseVisualStyleBackColor = true;
            // 
            // chkReadBit20
            // 
            this.chkReadBit20.AutoSize = true;
            this.chkReadBit20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit20.Enabled = false;
            this.chkReadBit20.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit20.Location = new System.Drawing.Point(231, 139);
            this.chkReadBit20.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit20.Name = "chkReadBit20";
            this.chkReadBit20.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit20.TabIndex = 17;
            this.chkReadBit20.Text = "20";
            this.chkReadBit20.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit20.UseCompatibleTextRendering = true;
            this.chkReadBit20.UseVisualStyleBackColor = true;
            // 
            // chkReadBit19
            // 
            this.chkReadBit19.AutoSize = true;
            this.chkReadBit19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit19.Enabled = false;
            this.chkReadBit19.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit19.Location = new System.Drawing.Point(251, 139);
            this.chkReadBit19.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit19.Name = "chkReadBit19";
            this.chkReadBit19.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit19.TabIndex = 18;
            this.chkReadBit19.Text = "19";
            this.chkReadBit19.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit19.UseCompatibleTextRendering = true;
            this.chkReadBit19.UseVisualStyleBackColor = true;
            // 
            // chkReadBit4
            // 
            this.chkReadBit4.AutoSize = true;
            this.chkReadBit4.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit4.Enabled = false;
            this.chkReadBit4.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit4.Location = new System.Drawing.Point(231, 97);
            this.chkReadBit4.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit4.Name = "chkReadBit4";
            this.chkReadBit4.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit4.TabIndex = 9;
            this.chkReadBit4.Text = "4";
            this.chkReadBit4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit4.UseCompatibleTextRendering = true;
            this.chkReadBit4.UseVisualStyleBackColor = true;
            // 
            // chkReadBit17
            // 
            this.chkReadBit17.AutoSize = true;
            this.chkReadBit17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit17.Enabled = false;
            this.chkReadBit17.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit17.Location = new System.Drawing.Point(291, 139);
            this.chkReadBit17.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit17.Name = "chkReadBit17";
            this.chkReadBit17.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit17.TabIndex = 19;
            this.chkReadBit17.Text = "17";
            this.chkReadBit17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit17.UseCompatibleTextRendering = true;
            this.chkReadBit17.UseVisualStyleBackColor = true;
            // 
            // chkReadBit3
            // 
            this.chkReadBit3.AutoSize = true;
            this.chkReadBit3.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit3.Enabled = false;
            this.chkReadBit3.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit3.Location = new System.Drawing.Point(251, 97);
            this.chkReadBit3.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit3.Name = "chkReadBit3";
            this.chkReadBit3.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit3.TabIndex = 10;
            this.chkReadBit3.Text = "3";
            this.chkReadBit3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit3.UseCompatibleTextRendering = true;
            this.chkReadBit3.UseVisualStyleBackColor = true;
            // 
            // chkReadBit18
            // 
            this.chkReadBit18.AutoSize = true;
            this.chkReadBit18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit18.Enabled = false;
            this.chkReadBit18.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit18.Location = new System.Drawing.Point(271, 139);
            this.chkReadBit18.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit18.Name = "chkReadBit18";
            this.chkReadBit18.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit18.TabIndex = 20;
            this.chkReadBit18.Text = "18";
            this.chkReadBit18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit18.UseCompatibleTextRendering = true;
            this.chkReadBit18.UseVisualStyleBackColor = true;
            // 
            // chkReadBit1
            // 
            this.chkReadBit1.AutoSize = true;
            this.chkReadBit1.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit1.Enabled = false;
            this.chkReadBit1.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit1.Location = new System.Drawing.Point(291, 97);
            this.chkReadBit1.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit1.Name = "chkReadBit1";
            this.chkReadBit1.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit1.TabIndex = 11;
            this.chkReadBit1.Text = "1";
            this.chkReadBit1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit1.UseCompatibleTextRendering = true;
            this.chkReadBit1.UseVisualStyleBackColor = true;
            // 
            // chkReadBit16
            // 
            this.chkReadBit16.AutoSize = true;
            this.chkReadBit16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkReadBit16.Enabled = false;
            this.chkReadBit16.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit16.Location = new System.Drawing.Point(311, 139);
            this.chkReadBit16.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit16.Name = "chkReadBit16";
            this.chkReadBit16.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit16.TabIndex = 13;
            this.chkReadBit16.Text = "16";
            this.chkReadBit16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit16.UseCompatibleTextRendering = true;
            this.chkReadBit16.UseVisualStyleBackColor = true;
            // 
            // chkReadBit2
            // 
            this.chkReadBit2.AutoSize = true;
            this.chkReadBit2.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit2.Enabled = false;
            this.chkReadBit2.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit2.Location = new System.Drawing.Point(271, 97);
            this.chkReadBit2.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit2.Name = "chkReadBit2";
            this.chkReadBit2.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit2.TabIndex = 12;
            this.chkReadBit2.Text = "2";
            this.chkReadBit2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit2.UseCompatibleTextRendering = true;
            this.chkReadBit2.UseVisualStyleBackColor = true;
            // 
            // chkReadBit0
            // 
            this.chkReadBit0.AutoSize = true;
            this.chkReadBit0.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit0.Enabled = false;
            this.chkReadBit0.Font = new System.Drawing.Font("Niagara Solid", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReadBit0.Location = new System.Drawing.Point(311, 97);
            this.chkReadBit0.Margin = new System.Windows.Forms.Padding(1);
            this.chkReadBit0.Name = "chkReadBit0";
            this.chkReadBit0.Size = new System.Drawing.Size(15, 31);
            this.chkReadBit0.TabIndex = 0;
            this.chkReadBit0.Text = "0";
            this.chkReadBit0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkReadBit0.UseCompatibleTextRendering = true;
            this.chkReadBit0.UseVisualStyleBackColor = true;
            // 
            // lblOutputFormat
            // 
            this.lblOutputFormat.AutoSize = true;
            this.lblOutputFormat.Enabled = false;
            this.lblOutputFormat.Location = new System.Drawing.Point(13, 18);
            this.lblOutputFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOutputFormat.Name = "lblOutputFormat";
            this.lblOutputFormat.Size = new System.Drawing.Size(112, 16);
            this.lblOutputFormat.TabIndex = 3;
            this.lblOutputFormat.Tag = "Выберите формат отображения данных";
            this.lblOutputFormat.Text = "Формат данных:";
            this.lblOutputFormat.MouseHover += new System.EventHandler(this.Control_MouseHover);
            // 
            // cmbOutputFormat
            // 
            this.cmbOutputFormat.Enabled = false;
            this.cmbOutputFormat.FormattingEnabled = true;
            this.cmbOutputFormat.Items.AddRange(new object[] {
            "Десятичный",
            "Шестнадцатиричный",
            "Двоичный"});
            this.cmbOutputFormat.Location = new System.Drawing.Point(133, 15);
            this.cmbOutputFormat.Margin = new System.Windows.Forms.Padding(4);
            this.cmbOutputFormat.Name = "cmbOutputFormat";
            this.cmbOutputFormat.Size = new System.Drawing.Size(203, 24);
            this.cmbOutputFormat.TabIndex = 4;
            this.cmbOutputFormat.SelectedIndexChanged += new System.EventHandler(this.cmbOutputFormat_SelectedIndexChanged);
            // 
            // Debugger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 434);
            this.Controls.Add(this.cmbOutputFormat);
            this.Controls.Add(this.lblOutputFormat);
            this.Controls.Add(this.gbReadBits);
            this.Controls.Add(this.gbWriteBits);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Debugger";
            this.Text = "Данные PCI-интерфейсов";
            this.gbWriteBits.ResumeLayout(false);
            this.gbWriteBits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWriteOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWritePeriod)).EndInit();
            this.gbReadBits.ResumeLayout(false);
            this.gbReadBits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadPeriod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
