/*
 * Samples a set of encoder views into a table with one time column followed by one string column
 * per dictionary entry, and saves that table as aligned text or as XML. Rows come from three
 * sources: a WinForms timer whose interval is built from the hours, minutes, seconds and
 * milliseconds boxes; an external signal filtered by address and type; and a manual button that
 * adds a row marked with an asterisk. StartReading and StopReading bracket a run, and the handlers
 * share isReading, saveMode, period and start. The save-mode combo is disabled during a run, so
 * the source that is stopped is the one that was started. Signal events can arrive off the UI
 * thread, so row creation is marshalled through Invoke before the table or grid is touched.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using OBLEMEX.Interfaces.Common;

using System.Data;

namespace OBLEMEX.Skif
{
    public class ToFile : System.Windows.Forms.Form
    {
        #region Приватные константы, поля и типы
        // Приватные константы ----------------------------------------------------
        // Число миллисекунд в часе
        private const int millisecsInHour = 1000 * 60 * 60;
        // Число миллисекунд в минуте
        private const int millisecsInMinute = 1000 * 60;
        // Число миллисекунд в секунде
        private const int millisecsInSecond = 1000;

        // Таблица с данными
        private DataTable table;
        // Число периодов записи
        private uint periodsToRead;
        // Текущий период
        private uint period;
        // Начальный тик
        private int start;
        // Режим вывода времени
        private TimeMode timeMode;
        // Режим записи данных
        private SaveMode saveMode;
        // Статус чтения
        private bool isReading;

        // Диалог выбора событий записи по сигналу.
        private static EventSelectDialog eventSelectDialog = new EventSelectDialog();

        // Приватные типы ---------------------------------------------------------
        // Представления, значения которых записываются в таблицу
        private IEncoderView[] views;

        // Тип приходящего внешнего сигнала ссылки.
        private int extSignalType;
        // Адрес приходящего внешнего сигнала ссылки.
        private int extSignalAddress;
        // Интерфейс, на котором слушается внешний сигнал ссылки.
        private IInterface extSignalIfc;
        #endregion

        #region Делегаты
        // Делегат для остановки чтения данных
        private MethodInvoker stopRead;
        // Делегат для записи данных
        private MethodInvoker makeRecord;
        #endregion

        #region Конструктор и деструктор
        public ToFile(Dictionary<string, IEncoderView> toRecord)
        {

            InitializeComponent();
            // Преобразовали в массив всю информацию, чтобы по ней ориентироваться
            views = new IEncoderView[toRecord.Values.Count];
            toRecord.Values.CopyTo(views, 0);
            // Извлекли все заголовки столбцов как ключи словаря
            string[] cols = new string[toRecord.Keys.Count];            
            // Keys and Values of one Dictionary enumerate in the same order, so views[i] belongs
            // to table column i + 1, because column 0 is the time. PerformRecord depends on this
            // pairing.
            toRecord.Keys.CopyTo(cols, 0);
            // Сконфигурировали таблицу для показа и записи в файлы
            SetupDataTable(cols);
            // Пострадали по 2 % подничкам, чтобы то, что должно кликаться, и кликалось
            cmbTimeOutput.SelectedIndex = 0;
            // Moving SelectedIndex from its initial -1 to 0 raises SelectedIndexChanged, so these
            // two lines also set timeMode to Full and run ActivateTimerMode. The form therefore
            // starts in timer mode with absolute timestamps.
            cmbSaveMode.SelectedIndex = 0;
            // Подцепили обработчик к вызову записи сигнала
            readTimer.Tick += new EventHandler(timer_Tick);
            // Инициализировали делеагт для остановки таймера
            stopRead = new MethodInvoker(StopReading);
            // Инициализировали делеагт для записи данных в таблицу (для сигнала)
            makeRecord = new MethodInvoker(RunReadingCycle);

            // Инициализировали начальный каталог для записи на персональный каталог
            saveDataDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal); 
        }

        /// <summary>
        /// StopReading runs first, so a running timer is stopped or the external-signal handler is
        /// removed from its interface before the container that owns readTimer is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Не забыли прикладываться к внешним сигналам
            StopReading(); // Возможно при закрытии формы забыли остановить.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Закрытые функции
        // Режим записи в файл --------------------------------------------------
        // - в текстовый файл.
        private void SaveDataToTextFile(string path)
        {
            // Every cell, headers included, is written left-aligned in one shared width: the
            // longest column name plus one.
            using (TextWriter sw = File.CreateText(path))
            {
                // Нужно защитить вывод, двигая поля
                int maxLengthOfColName = 0;
                for (int i = 0; i < table.Columns.Count; ++i)
                {
                    if (table.Columns[i].ColumnName.Length > maxLengthOfColName) maxLengthOfColName = table.Columns[i].ColumnName.Length;
                }
                // Example: if the longest name is "Время" (5 characters), this gives -6 and the
                // format "{0,-6}", which pads each value with spaces on the right to 6 characters.
                // A longer value is written in full without truncation.
                maxLengthOfColName = -(maxLengthOfColName + 1);
                string format = "{0," + maxLengthOfColName + "}";
                // Запись заголовков колонок
                for (int i = 0; i < table.Columns.Count; ++i)
                {
                    sw.Write(format, table.Columns[i].ColumnName);
                }
                sw.WriteLine();
                // Запись всех данных
                for (int i = 0; i < table.Rows.Count; ++i)
                {
                    DataRow curRow = table.Rows[i];
                    // ItemArray follows the order of Columns, so each data line lines up with the
                    // header line written above.
                    for (int j = 0; j < curRow.ItemArray.Length; ++j)
                    {
                        sw.Write(format, curRow.ItemArray[j]);
                    }
                    sw.WriteLine();
                }
            }
        }

        // - в xml файл.
        private void SaveDataToXmlFile(string path)
        {
            table.WriteXml(path, true);
        }

        /// <summary>
        /// Receives every external signal raised by the subscribed interface. Only a signal whose
        /// address and type both equal the ones chosen in the event dialog adds a row. This can run
        /// on a thread other than the UI thread; RunReadingCycle handles that case.
        /// </summary>
        private void OnExternalSignalReceived(IInterface source, ExternalSignalEventArgs args)
        {
            if (args.Address == extSignalAddress && args.Type == extSignalType)
            {
                RunReadingCycle();
            }
        }

        // Срабатывание таймера ------------------------------------------------
        private void timer_Tick(object sender, EventArgs e)
        {
            // A WinForms Timer ticks on the UI thread, so here RunReadingCycle takes its direct
            // path without Invoke.
            RunReadingCycle();
        }
        // ----------------------------------------------------------------------

        // Конфигурация интервала -----------------------------------------------
        // Обработчик изменения миллисекунд - проверяет не накапливаем ли мы на сек.
        private void nudMilliseconds_ValueChanged(object sender, EventArgs e)
        {
            // nudMilliseconds has Maximum 1000, so the value equals 1000 only when it is stepped
            // to its top. For example, 2 s 999 ms stepped up becomes 0 ms and 3 s. Resetting to 0
            // raises this handler again, and that second call does nothing.
            if (nudMilliseconds.Value == millisecsInSecond)
            {
                // When milliseconds reach 1000, they roll over into one second.
                nudMilliseconds.Value = 0;
                // Incrementing seconds can cascade through nudSeconds_ValueChanged into minutes
                // and then hours.
                nudSeconds.Value++;
            }
        }

        // Обработчик изменения секунд - проверяет не накапливаем ли мы на мин.
        private void nudSeconds_ValueChanged(object sender, EventArgs e)
        {
            // Maximum is 60, so 59 s stepped up reaches 60 and becomes 0 s plus one minute.
            if (nudSeconds.Value == 60)
            {
                nudSeconds.Value = 0;
                nudMinutes.Value++;
            }
        }

        // Обработчик изменений минут - проверяет не переступаем ли мы за сутки.
        private void nudMinutes_ValueChanged(object sender, EventArgs e)
        {
            if (nudMinutes.Value == 60)
            {
                nudMinutes.Value = 0;
                // The guard keeps nudHours at or below its Maximum of 24, because setting a
                // NumericUpDown above its Maximum throws. At 24 h the minutes still wrap to 0 and
                // the carry is dropped.
                if (nudHours.Value < 24) nudHours.Value++;
            }
        }

        // Обработка команд от пользователя -------------------------------------
        // Единовременная запись.
        private void btnManualSave_Click(object sender, EventArgs e)
        {
            // Outside a run, start is reset so that a manual row in millisecond mode counts from
            // this click. During a run, elapsed time stays relative to the run's start. Manual
            // rows do not advance period, so they do not count toward the run's limit.
            if (!isReading) start = Environment.TickCount;
            RunManualReadingCycle();
        }

        // Старт записи.
        private void btnStartStop_Click(object sender, EventArgs e)
        {
            if (!isReading) StartReading();
            else StopReading();
        }

        // Запись в файл.
        private void btnSave_Click(object sender, EventArgs e)
        {

            if (saveDataDialog.ShowDialog(this) == DialogResult.OK)
            {
                // FilterIndex is 1-based and follows the order of the Filter string: 1 is the text
                // filter and 2 the XML filter.
                if (saveDataDialog.FilterIndex == 1) SaveDataToTextFile(saveDataDialog.FileName);
                else if (saveDataDialog.FilterIndex == 2) SaveDataToXmlFile(saveDataDialog.FileName);
            }
        }

        // Переключение опций выбора времени.
        private void cmbTimeOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on the combo items being in the same order as the TimeMode values:
            // index 0 is absolute date and time, index 1 is milliseconds.
            timeMode = (TimeMode)cmbTimeOutput.SelectedIndex;
        }

        // Переключение опций режимов записи.
        private void cmbSaveMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 opens the event dialog. If that dialog is cancelled, it sets the index back
            // to 0, which re-enters this handler and selects timer mode.
            if (cmbSaveMode.SelectedIndex == 0) ActivateTimerMode();
            else if(cmbSaveMode.SelectedIndex == 1) ActivateSignalMode();
        }
        // ----------------------------------------------------------------------

        // Запись данных --------------------------------------------------------
        // Создаем таблицу.
        private void SetupDataTable(string[] columnHeaders)
        {
            // Создали таблицу
            table = new DataTable(this.ProductName + " - Запись данных с датчиков - " + DateTime.Now);
            // Column 0 always holds the timestamp and sensor columns start at 1. Every column is a
            // string because the timestamp and the views' ToString both produce text. A header
            // equal to an existing column name makes Columns.Add throw DuplicateNameException.
            table.Columns.Add("Время", typeof(string));
            for (int i = 0; i < columnHeaders.Length; ++i)
            {
                table.Columns.Add(columnHeaders[i], typeof(string));
            }
            // Установили таблицу для стандартного представления
            dataGrid.DataSource = table;
        }

        // Расчет интервала.
        private int CalculateInterval()
        {
            decimal hours = nudHours.Value;
            decimal minutes = nudMinutes.Value;
            decimal seconds = nudSeconds.Value;
            decimal milliseconds = nudMilliseconds.Value;
            // Example: 0 h 1 m 2 s 500 ms gives 0 + 60000 + 2000 + 500 = 62500 ms. The rollover
            // handlers keep the boxes at or below 24 h 59 m 59 s 999 ms, which is 89999999 ms and
            // fits in int.
            int interval = (int)(hours * millisecsInHour + minutes * millisecsInMinute + seconds * millisecsInSecond + milliseconds);
            return interval;
        }

        // Формируем запись в первую колонку.
        private string MakeTimeStamp(bool isManual)
        {
            string stamp;
            // Full mode gives day.month.year hours:minutes:seconds:milliseconds, with a colon
            // before the milliseconds. The other mode gives milliseconds elapsed since start, as
            // measured by TickCount.
            if (timeMode == TimeMode.Full) stamp = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:fff");
            else stamp = (Environment.TickCount - start).ToString();

            // Manual rows get a "* " prefix, for example "* 1520", so they can be told apart from
            // timed or signalled rows.
            if (!isManual) return stamp;
            else return "* " + stamp;
        }

        // Выдает запись. Вызывается в функции, осуществляющей запись.
        private void PerformRecord()
        {
            // Fills the last row, the one its caller has just added, so it must run directly after
            // Rows.Add. Cell i receives views[i - 1].ToString(), matching the column order built
            // in the constructor. With no views, the row holds only its timestamp.
            for (int i = 1; i <= views.Length; ++i) table.Rows[table.Rows.Count - 1][i] = views[i - 1].ToString();
        }

        // Унифицированная функция для всех режимов записи.
        private void RunManualReadingCycle()
        {
            // The row is created with only the time cell set; PerformRecord fills the remaining
            // cells.
            table.Rows.Add(new object[] { MakeTimeStamp(true) });
            PerformRecord();
        }
        /// <summary>
        /// Called from the timer, from the signal handler, and by itself through makeRecord. Off
        /// the UI thread it re-enters through Invoke, which blocks the calling thread until the row
        /// has been added on the UI thread.
        /// </summary>
        private void RunReadingCycle()
        {
            // Проверка необходима, ибо срабатывает в др. потоке
            if (this.InvokeRequired)
            {
                this.Invoke(makeRecord);
                return;
            }
            // After period reaches periodsToRead, further ticks or signals add nothing until
            // PrepareToRead resets period.
            if (period < periodsToRead)
            {
                table.Rows.Add(new object[] { MakeTimeStamp(false) });
                PerformRecord();
                // When real-time view is off, the grid is hidden during the run, so it is neither
                // scrolled nor redrawn.
                if (chkbRealTimeView.Checked)
                {
                    // Прокрутили вниз, т.к. новая запись появилась вне зоны видимости
                    dataGrid.FirstDisplayedScrollingRowIndex = table.Rows.Count - 1;
                    // Обновили 'запись'. Т.о. значения выводятся сразу же
                    dataGrid.InvalidateRow(table.Rows.Count - 1);
                }
                ++period;
                // Example with periodsToRead 3: rows are added at period 0, 1 and 2. After the
                // third row, period becomes 3 and the run stops. The call already runs on the UI
                // thread here, so Invoke executes StopReading synchronously.
                if (period >= periodsToRead) this.Invoke(stopRead);
            }
        }
        // ----------------------------------------------------------------------

        // Внутрення функции запуска и остановки --------------------------------
        // Подготовка к запуску.
        private void PrepareToRead()
        {
            // nudPeriods ranges from 0 to 1000000. Zero maps to uint.MaxValue, so the run goes on
            // until it is stopped by hand.
            periodsToRead = (uint)nudPeriods.Value;
            if (periodsToRead == 0)
                periodsToRead = uint.MaxValue;
            period = 0;
            // Resetting start here makes millisecond timestamps count from the start of this run.
            start = Environment.TickCount;
            sbtnStartStopReading.Text = "Стоп";
            sbtnStartStopReading.ImageIndex = 1;
            sbtnSaveToFile.Enabled = false;
            cmbSaveMode.Enabled = false;
            dataGrid.Enabled = false;
            dataGrid.ScrollBars = ScrollBars.None;
            // While reading, the grid is disabled and has no scrollbars. If real-time view is off,
            // the grid is hidden, which exposes lblStatus in the same area beneath it.
            dataGrid.Visible = chkbRealTimeView.Checked;
        }

        // Подготовка страницы после записи
        private void SetAfterReadView()
        {
            // Undoes the control changes made by PrepareToRead, and the grid is visible again
            // whatever the real-time setting was.
            sbtnStartStopReading.Text = "Записать";
            sbtnSaveToFile.Enabled = true;
            cmbSaveMode.Enabled = true;
            dataGrid.Enabled = true;
            dataGrid.ScrollBars = ScrollBars.Both;
            dataGrid.Visible = true;
        }

        // Старт записи.
        private void StartReading()
        {
            if (!isReading)
            {
                if (saveMode == SaveMode.ByTimer)
                {
                    int interval = CalculateInterval();
                    // A zero interval starts nothing and shows no message, and isReading stays
                    // false.
                    if (interval != 0)
                    {
                        // Для маленьких интервалов не гарантируется точность 
                        bool checkPassed = true;
                        // Intervals of 15 ms or less need confirmation. Answering No leaves the
                        // form unchanged.
                        if (interval <= 15 && saveMode == SaveMode.ByTimer)
                            checkPassed = MessageBox.Show(this, "Данный интервал будет выдерживаться неточно.\nВы уверены, что хотите произвести запись с интервалом " + interval + " мс?",
                            this.ProductName + " - Интервал слишком мал", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        if (checkPassed)
                        {
                            // PrepareToRead runs before the timer starts, so period and start are
                            // reset before the first tick.
                            PrepareToRead();
                            readTimer.Interval = interval;
                            readTimer.Start();
                            // isReading is set only after a successful start, so a declined or
                            // zero-interval start leaves the form idle.
                            isReading = true;
                        }
                    }
                }
                else if (saveMode == SaveMode.BySignal)
                {
                    PrepareToRead();
                    // extSignalIfc is set whenever saveMode is BySignal, because
                    // ActivateSignalMode assigns both together and a cancelled dialog reverts to
                    // timer mode.
                    extSignalIfc.ExternalSignalReceived += OnExternalSignalReceived;
                    isReading = true;
                }
            }
        }

        // Остановка записи.
        private void StopReading()
        {
            if (isReading)
            {
                // The mode box is disabled while reading, so saveMode is still the mode chosen at
                // start and StopReading tears down that source.
                if (saveMode == SaveMode.ByTimer) readTimer.Stop();
                else extSignalIfc.ExternalSignalReceived -= OnExternalSignalReceived;
                SetAfterReadView();
                isReading = false;
            }
        }
        // ----------------------------------------------------------------------

        // Функции, конфигурирующие форму для представления -----------------------
        // Функции, конфигурирующие форму для представления.
        private void ActivateTimerMode()
        {
            nudHours.Enabled = true;
            nudMinutes.Enabled = true;
            nudSeconds.Enabled = true;
            nudMilliseconds.Enabled = true;
            saveMode = SaveMode.ByTimer;
        }
        // ----------------------------------------------------------------------

        // Выбор ссылки.
        private void ActivateSignalMode()
        {
            // eventSelectDialog is static, so one dialog and its last selection are shared by
            // every ToFile form. Cancelling sets the combo back to index 0, which calls
            // ActivateTimerMode through the SelectedIndexChanged handler.
            if (eventSelectDialog.ShowDialog(this) == DialogResult.OK)
            {
                nudHours.Enabled = false;
                nudMinutes.Enabled = false;
                nudSeconds.Enabled = false;
                nudMilliseconds.Enabled = false;

                saveMode = SaveMode.BySignal;

                extSignalAddress = eventSelectDialog.SignalAddress;
                extSignalType = eventSelectDialog.SignalType;
                extSignalIfc = eventSelectDialog.SelectedInterface;
            }
            else
                cmbSaveMode.SelectedIndex = 0;
        }
        // ----------------------------------------------------------------------
        #endregion

        #region Конфигурация окна

        #region Перечислимые типы
        // Режимы вывода времени (ориентированы на умные подписи в cmbTimeOutput)
        private enum TimeMode : int
        {
            /// <summary>
            /// These values must match the order of the items in cmbTimeOutput, because the
            /// selected index is cast directly to TimeMode.
            /// </summary>
            Full = 0, // Абсолютное.
            Miliseconds = 1 // От нчального такта.
        }

        // Режимы записи данных.
        private enum SaveMode : int
        {
            /// <summary>
            /// These values must match the order of the items in cmbSaveMode, which
            /// cmbSaveMode_SelectedIndexChanged relies on.
            /// </summary>
            ByTimer = 0, // Таймер
            BySignal = 1 // Внешний сигнал
        }
        #endregion

        /// <summary>
        /// Owns readTimer and is disposed in Dispose after StopReading has run.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer readTimer;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.SaveFileDialog saveDataDialog;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.Label lblMilliseconds;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblHours;
        private System.Windows.Forms.NumericUpDown nudPeriods;
        private System.Windows.Forms.NumericUpDown nudMilliseconds;
        private System.Windows.Forms.NumericUpDown nudSeconds;
        private System.Windows.Forms.NumericUpDown nudMinutes;
        private System.Windows.Forms.ComboBox cmbTimeOutput;
        private System.Windows.Forms.NumericUpDown nudHours;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.ComboBox cmbSaveMode;
        private System.Windows.Forms.Label lblSaveMode;
        private System.Windows.Forms.CheckBox chkbRealTimeView;
        private SkifButton sbtnStartStopReading;
        private SkifButton sbtnReadManually;
        private SkifButton sbtnSaveToFile;
        private System.Windows.Forms.GroupBox gbReadingSettings;        

        /// <summary>
        /// Builds and lays out every control. Only nudMilliseconds, nudSeconds and nudMinutes get
        /// ValueChanged handlers, so the carry chain ends at nudHours. The timer interval of 15 is
        /// replaced in StartReading. nudPeriods starts at 1. lblStatus is added to Controls after
        /// dataGrid, so it lies beneath the grid and shows only while the grid is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.readTimer = new System.Windows.Forms.Timer(this.components);
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.saveDataDialog = new System.Windows.Forms.SaveFileDialog();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.lblMilliseconds = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblHours = new System.Windows.Forms.Label();
            this.nudPeriods = new System.Windows.Forms.NumericUpDown();
            this.nudMilliseconds = new System.Windows.Forms.NumericUpDown();
            this.nudSeconds = new System.Windows.Forms.NumericUpDown();
            this.nudMinutes = new System.Windows.Forms.NumericUpDown();
            this.cmbTimeOutput = new System.Windows.Forms.ComboBox();
            this.nudHours = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.cmbSaveMode = new System.Windows.Forms.ComboBox();
            this.lblSaveMode = new System.Windows.Forms.Label();
            this.chkbRealTimeView = new System.Windows.Forms.CheckBox();
            this.gbReadingSettings = new System.Windows.Forms.GroupBox();
            this.sbtnSaveToFile = new SkifButton();
            this.sbtnReadManually = new SkifButton();
            this.sbtnStartStopReading = new SkifButton();

            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMilliseconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).BeginInit();            
            this.gbReadingSettings.SuspendLayout();
            this.SuspendLayout();
            //
            // readTimer
            //
            this.readTimer.Interval = 15; // Будет переопределен
            //
            // dataGrid
            //            
            this.dataGrid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;            
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;            
            this.dataGrid.Location = new System.Drawing.Point(-1, 0);
            this.dataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGrid.Name = "dataGrid";            
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.Size = new System.Drawing.Size(517, 321);
            this.dataGrid.TabIndex = 9;            
            //
            // lblStatus
            //
            this.lblStatus.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(2, 78);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(514, 177);
            this.lblStatus.TabIndex = 16;
            this.lblStatus.Text = "Идет чтение данных, подожите...";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // saveDataDialog
            //
            this.saveDataDialog.Filter = "Текстовые файлы (*.txt)|*.txt|Файлы xml (*.xml)|*.xml";
            this.saveDataDialog.Title = "Запись данных в файл";            
            //
            // lblSeconds
            //
            this.lblSeconds.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSeconds.Location = new System.Drawing.Point(324, 52);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(15, 16);
            this.lblSeconds.TabIndex = 10;
            this.lblSeconds.Text = "с";
            //
            // lblMilliseconds
            //
            this.lblMilliseconds.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.lblMilliseconds.AutoSize = true;
            this.lblMilliseconds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMilliseconds.Location = new System.Drawing.Point(403, 52);
            this.lblMilliseconds.Name = "lblMilliseconds";
            this.lblMilliseconds.Size = new System.Drawing.Size(24, 16);
            this.lblMilliseconds.TabIndex = 11;
            this.lblMilliseconds.Text = "мс";
            //
            // lblMinutes
            //
            this.lblMinutes.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMinutes.Location = new System.Drawing.Point(252, 52);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(17, 16);
            this.lblMinutes.TabIndex = 9;
            this.lblMinutes.Text = "м";
            //
            // label6
            //
            this.label6.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(4, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(155, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "Число периодов записи:";
            //
            // lblHours
            //
            this.lblHours.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.lblHours.AutoSize = true;
            this.lblHours.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHours.Location = new System.Drawing.Point(182, 52);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new System.Drawing.Size(15, 16);
            this.lblHours.TabIndex = 8;
            this.lblHours.Text = "ч";
            //
            // nudPeriods
            //
            this.nudPeriods.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.nudPeriods.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nudPeriods.Location = new System.Drawing.Point(165, 81);
            this.nudPeriods.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudPeriods.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudPeriods.Name = "nudPeriods";
            this.nudPeriods.Size = new System.Drawing.Size(80, 22);
            this.nudPeriods.TabIndex = 7;
            this.nudPeriods.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // nudMilliseconds
            //
            this.nudMilliseconds.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.nudMilliseconds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nudMilliseconds.Location = new System.Drawing.Point(345, 50);
            this.nudMilliseconds.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudMilliseconds.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMilliseconds.Name = "nudMilliseconds";
            this.nudMilliseconds.Size = new System.Drawing.Size(52, 22);
            this.nudMilliseconds.TabIndex = 3;
            this.nudMilliseconds.ValueChanged += new EventHandler(this.nudMilliseconds_ValueChanged);
            //
            // nudSeconds
            //
            this.nudSeconds.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.nudSeconds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nudSeconds.Location = new System.Drawing.Point(275, 50);
            this.nudSeconds.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudSeconds.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudSeconds.Name = "nudSeconds";
            this.nudSeconds.Size = new System.Drawing.Size(43, 22);
            this.nudSeconds.TabIndex = 4;
            this.nudSeconds.ValueChanged += new EventHandler(this.nudSeconds_ValueChanged);
            //
            // nudMinutes
            //
            this.nudMinutes.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.nudMinutes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nudMinutes.Location = new System.Drawing.Point(203, 50);
            this.nudMinutes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudMinutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.Size = new System.Drawing.Size(43, 22);
            this.nudMinutes.TabIndex = 5;
            this.nudMinutes.ValueChanged += new EventHandler(this.nudMinutes_ValueChanged);
            //
            // cmbTimeOutput
            //
            this.cmbTimeOutput.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.cmbTimeOutput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbTimeOutput.FormattingEnabled = true;
            this.cmbTimeOutput.Items.AddRange(new object[] {
            "дд.мм.гггг ч:м:с.мс",
            "мс"});
            this.cmbTimeOutput.Location = new System.Drawing.Point(328, 80);
            this.cmbTimeOutput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbTimeOutput.Name = "cmbTimeOutput";
            this.cmbTimeOutput.Size = new System.Drawing.Size(154, 24);
            this.cmbTimeOutput.TabIndex = 8;
            this.cmbTimeOutput.SelectedIndexChanged += new EventHandler(this.cmbTimeOutput_SelectedIndexChanged);
            //
            // nudHours
            //
            this.nudHours.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.nudHours.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nudHours.Location = new System.Drawing.Point(133, 50);
            this.nudHours.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudHours.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.nudHours.Name = "nudHours";
            this.nudHours.Size = new System.Drawing.Size(43, 22);
            this.nudHours.TabIndex = 6;
            //
            // label7
            //
            this.label7.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(271, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 16);
            this.label7.TabIndex = 18;
            this.label7.Text = "Время:";
            //
            // lblInterval
            //
            this.lblInterval.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.lblInterval.AutoSize = true;
            this.lblInterval.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInterval.Location = new System.Drawing.Point(59, 52);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(68, 16);
            this.lblInterval.TabIndex = 3;
            this.lblInterval.Text = "Интервал:";
            //
            // cmbSaveMode
            //
            this.cmbSaveMode.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.cmbSaveMode.FormattingEnabled = true;
            this.cmbSaveMode.Items.AddRange(new object[] {
            "По таймеру",
            "По событию..."});
            this.cmbSaveMode.Location = new System.Drawing.Point(121, 18);
            this.cmbSaveMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSaveMode.Name = "cmbSaveMode";
            this.cmbSaveMode.Size = new System.Drawing.Size(95, 24);
            this.cmbSaveMode.TabIndex = 19;
            this.cmbSaveMode.SelectedIndexChanged += new EventHandler(this.cmbSaveMode_SelectedIndexChanged);
            //
            // lblSaveMode
            //
            this.lblSaveMode.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.lblSaveMode.AutoSize = true;
            this.lblSaveMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSaveMode.Location = new System.Drawing.Point(17, 21);
            this.lblSaveMode.Name = "lblSaveMode";
            this.lblSaveMode.Size = new System.Drawing.Size(98, 16);
            this.lblSaveMode.TabIndex = 20;
            this.lblSaveMode.Text = "Режим записи:";
            //
            // chkbRealTimeView
            //
            this.chkbRealTimeView.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.chkbRealTimeView.AutoSize = true;
            this.chkbRealTimeView.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkbRealTimeView.Checked = true;
            this.chkbRealTimeView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbRealTimeView.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkbRealTimeView.Location = new System.Drawing.Point(222, 20);
            this.chkbRealTimeView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkbRealTimeView.Name = "chkbRealTimeView";
            this.chkbRealTimeView.Size = new System.Drawing.Size(248, 20);
            this.chkbRealTimeView.TabIndex = 22;
            this.chkbRealTimeView.Text = "Вывод данных в реальном времени:";
            this.chkbRealTimeView.UseVisualStyleBackColor = true;
            //
            // gbReadingSettings
            //
            this.gbReadingSettings.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gbReadingSettings.Controls.Add(this.cmbSaveMode);
            this.gbReadingSettings.Controls.Add(this.label6);
            this.gbReadingSettings.Controls.Add(this.lblHours);
            this.gbReadingSettings.Controls.Add(this.lblMinutes);
            this.gbReadingSettings.Controls.Add(this.chkbRealTimeView);
            this.gbReadingSettings.Controls.Add(this.nudPeriods);
            this.gbReadingSettings.Controls.Add(this.lblSaveMode);
            this.gbReadingSettings.Controls.Add(this.lblMilliseconds);
            this.gbReadingSettings.Controls.Add(this.nudMilliseconds);
            this.gbReadingSettings.Controls.Add(this.lblInterval);
            this.gbReadingSettings.Controls.Add(this.lblSeconds);
            this.gbReadingSettings.Controls.Add(this.nudSeconds);
            this.gbReadingSettings.Controls.Add(this.label7);
            this.gbReadingSettings.Controls.Add(this.nudMinutes);
            this.gbReadingSettings.Controls.Add(this.nudHours);
            this.gbReadingSettings.Controls.Add(this.cmbTimeOutput);
            this.gbReadingSettings.ForeColor = System.Drawing.Color.White;
            this.gbReadingSettings.Location = new System.Drawing.Point(16, 328);
            this.gbReadingSettings.Name = "gbReadingSettings";
            this.gbReadingSettings.Size = new System.Drawing.Size(486, 111);
            this.gbReadingSettings.TabIndex = 26;
            this.gbReadingSettings.TabStop = false;
            this.gbReadingSettings.Text = "Настройка записи:";
            //
            // sbtnSaveToFile
            //
            this.sbtnSaveToFile.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sbtnSaveToFile.AutoSize = true;
            this.sbtnSaveToFile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnSaveToFile.ForeColor = System.Drawing.Color.White;
            this.sbtnSaveToFile.Location = new System.Drawing.Point(398, 448);
            this.sbtnSaveToFile.Name = "sbtnSaveToFile";
            this.sbtnSaveToFile.OffColor = System.Drawing.Color.White;
            this.sbtnSaveToFile.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnSaveToFile.Size = new System.Drawing.Size(104, 44);
            this.sbtnSaveToFile.TabIndex = 25;
            this.sbtnSaveToFile.Text = "Сохранить\r\n   в файл";            
            this.sbtnSaveToFile.Click += new EventHandler(this.btnSave_Click);
            //
            // sbtnReadManually
            //
            this.sbtnReadManually.Anchor = ((AnchorStyles)(AnchorStyles.Bottom));
            this.sbtnReadManually.AutoSize = true;
            this.sbtnReadManually.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnReadManually.ForeColor = System.Drawing.Color.White;
            this.sbtnReadManually.Location = new System.Drawing.Point(213, 448);
            this.sbtnReadManually.Name = "sbtnReadManually";
            this.sbtnReadManually.OffColor = System.Drawing.Color.White;
            this.sbtnReadManually.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnReadManually.Size = new System.Drawing.Size(89, 44);
            this.sbtnReadManually.TabIndex = 24;
            this.sbtnReadManually.Text = "Записать\r\nвручную";            
            this.sbtnReadManually.Click += new EventHandler(this.btnManualSave_Click);
            //
            // sbtnStartStopReading
            //
            this.sbtnStartStopReading.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.sbtnStartStopReading.AutoSize = true;
            this.sbtnStartStopReading.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnStartStopReading.ForeColor = System.Drawing.Color.White;
            this.sbtnStartStopReading.Location = new System.Drawing.Point(12, 459);
            this.sbtnStartStopReading.Name = "sbtnStartStopReading";
            this.sbtnStartStopReading.OffColor = System.Drawing.Color.White;
            this.sbtnStartStopReading.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnStartStopReading.Size = new System.Drawing.Size(89, 22);
            this.sbtnStartStopReading.TabIndex = 23;
            this.sbtnStartStopReading.Text = "Записать";            
            this.sbtnStartStopReading.Click += new EventHandler(this.btnStartStop_Click);
            //
            // ToFile
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(514, 501);
            this.Controls.Add(this.gbReadingSettings);
            this.Controls.Add(this.sbtnSaveToFile);
            this.Controls.Add(this.sbtnReadManually);
            this.Controls.Add(this.sbtnStartStopReading);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.lblStatus);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(522, 448);
            this.Name = "ToFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Запись данных";            

            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMilliseconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).EndInit();
            this.gbReadingSettings.ResumeLayout(false);
            this.gbReadingSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
