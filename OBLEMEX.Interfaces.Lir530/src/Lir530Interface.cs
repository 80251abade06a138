using System;
using System.IO.Ports;

namespace OBLEMEX.Interfaces.Lir530
{
    /// <summary>
    /// Класс интерфейса для работы с индикаторами типа LIR 530.
    /// </summary>
    public class Lir530Interface : OBLEMEX.Interfaces.Common.GenericInterface<Lir530Encoder>
    {
        /// <summary>
        /// Код сброса в текущей точке.
        /// </summary>
        public const int DropCurrentPointCommandKey = 0x30;

        /// <summary>
        /// Код переключателя режимов индикации.
        /// </summary>
        public const int SwitchModeCommandKey = 0x33;

        /// <summary>
        /// Код поиска начала отсчета.
        /// </summary>
        public const int SearchReferenceMarkCommandKey = 0x36;

        public const int DropIndicationCommandKey = 0x1;

        /// <summary>
        /// Мксимальное количество преобразователей, которые могут работать параллельно с одним индикатором.
        /// </summary>
        public const int SupportedEncoders = 0x3;
        /// <summary>
        /// Имя типа интерфейса.
        /// </summary>
        public const string TypeId = "lir530";
        /// <summary>
        /// Колчество байт, считываемых за один раз.
        /// </summary>
        private const byte bytesPerRead = 14;
        /// <summary>
        /// Количество байт, приходящихся на один индикатор.
        /// </summary>
        private const byte bytesPerEncoder = 4;
        /// <summary>
        /// Значение, отдяющее сигнал о том, что начался посыл координат.
        /// </summary>
        private const byte startToken = 10;
        /// <summary>
        /// Последовательный порт.
        /// </summary>
        private SerialPort serialPort;

        /// <summary>
        /// Адрес интерфейса. По сути, имя последовательного порта. Предназначено главным образом именно для обеспечения
        /// совместимости с остальной функциональностью интерфейсов.
        /// </summary>
        private int address;

        /// <summary>
        /// Указывает, найдено ли начало посыла. Используется для обработки посылок
        /// </summary>
        private bool startFound;
        /// <summary>
        /// Количество считанных байт. Используется при обработке посылок.
        /// </summary>
        private int bytesRead;
        /// <summary>
        /// Cтрока параметров создания объекта.
        /// </summary>
        private string parameters;

        /// <summary>
        /// Массив, в который происходит считывание байт из порта.
        /// </summary>
        private byte[] buffer = new byte[bytesPerRead];
        /// <summary>
        /// Индекс начала посылки четырех байт. Значение по умолчанию следует считать указанием на то,
        /// что на установлен.
        /// </summary>
        private int startIndex = -1;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="initStr">Строка параметров инициализации.</param>
        public Lir530Interface(string initStr)
        {
            Initialize(initStr);
            this.parameters = initStr;
        }
        /// <summary>
        /// Инициализирует соединение с указанным последовательным портом.
        /// </summary>
        /// <param name="initStr">Строка параметров инициализации.</param>
        private void Initialize(string initStr)
        {
            var settings = OBLEMEX.Interfaces.Common.SettingsHelper.MakeDictionary(initStr);
            string portName;
            if (settings.TryGetValue("port", out portName))
            {
                // The port name is assumed to have a three-character prefix followed by a number,
                // e.g. "COM4" gives address 4; any other form throws from Parse.
                this.address = Int32.Parse(portName.Substring(3));
            }
            else
            {
                throw new OBLEMEX.Interfaces.Common.InitializationException("Не удалось считать порт интерфейса.");
            }

            int baudRate;
            string param;
            if (settings.TryGetValue("baud_rate", out param) == true)
            {
                baudRate = Int32.Parse(param);
            }
            else
            {
                baudRate = 9600;
            }
            this.serialPort = new SerialPort(portName, baudRate);
            // The 50 ms timeouts make Read throw TimeoutException rather than block, and Update
            // reports that as IO_TIMEOUT.
            this.serialPort.WriteTimeout = 50;
            this.serialPort.ReadTimeout = 50;
            
            try
            {
                this.serialPort.Open();
            }
            catch (UnauthorizedAccessException)
            {
                throw new OBLEMEX.Interfaces.Common.InitializationException("Нет разрешения на доступ, либо порт " + portName + " занят.");
            }
            catch (System.IO.IOException)
            {
                throw new OBLEMEX.Interfaces.Common.InitializationException("Не удалось утсановить связь с индикацией на " + portName + ".");
            }
            // Waits one read-timeout period after opening before the first read.
            System.Threading.Thread.Sleep(serialPort.ReadTimeout);

        }
        #region Implements required methods of Common.GenericInterface<T> abstract class
        /// <summary>
        /// Строка параметров создания объекта.
        /// </summary>
        public override string Parameters
        {
            get { return this.parameters; }
        }

        public override string ToString()
        {
            return this.parameters;
        }

        /// <summary>
        /// Открывает последовательный порт для работы с индикаторами.
        /// </summary>
        private void Open()
        {
            // The encoder list is used as the one lock for both the port and the list, so port
            // calls do not overlap with Update.
            lock (this.encoders)
            {
                if (this.serialPort.IsOpen == false)
                {
                    this.serialPort.Open();
                }
            }
        }
        /// <summary>
        /// Закрывает последовательный порт.
        /// </summary>
        private void Close()
        {
            lock (this.encoders)
            {
                if (this.serialPort.IsOpen == true)
                {
                    this.serialPort.Close();
                }
            }
        }
        /// <summary>
        /// Отправляет команду в порт для нажатия кнопки на указанном индикаторе.
        /// </summary>
        /// <param name="encoderAddress">Aдрес преобразователя от 0 до 2.</param>
        /// <param name="button">Коммнда, которая нажимает эту кнопку.</param>
        private void PushButton(int encoderAddress, int button)
        {
            // The address is added to the command code, so 0..2 selects the unit; e.g.
            // SwitchModeCommandKey 0x33 for unit 2 sends 0x35.
            if (encoderAddress < 0 || 2 < encoderAddress)
            {
                throw new ArgumentOutOfRangeException("encoderAddress", "Адрес энкодера долен быть [0;2].");
            }
            // The command code is truncated to a byte before the address is added.
            byte[] buf = new byte[1] { (byte)((byte)button + encoderAddress) };
            lock (this.encoders)
            {
                this.serialPort.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// Отправляет команду для обнуления показаний(отсчет от 0) на всех индиаторах.
        /// </summary>
        private void DropAll()
        {
            byte[] buf = new byte[] { 0x39 };
            // Sends one byte without taking the lock used by PushButton.
            this.serialPort.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// Управляет передачей команд на преобразователь.
        /// </summary>
        /// <param name="cmd">Код команды.</param>
        /// <param name="args">Аргументы команды.</param>
        /// <returns>В случае успеха - 0, иначе - не 0.</returns>
        public override int ExecuteCommand(int cmd, params object[] args)
        {
            switch (cmd)
            {
                // For button commands args[0] must be a boxed int; a missing argument throws
                // IndexOutOfRangeException and another type throws InvalidCastException.
                case DropCurrentPointCommandKey:
                {
                    int encoderAddress = (int)args[0];
                    PushButton(encoderAddress, cmd);
                    break;
                }
                case SwitchModeCommandKey:
                {
                    int encoderAddress = (int)args[0];
                    PushButton(encoderAddress, cmd);
                    break;
                }
                case SearchReferenceMarkCommandKey:
                {
                    int encoderAddress = (int)args[0];
                    PushButton(encoderAddress, cmd);
                    break;
                }
                case DropIndicationCommandKey:
                    {
                        DropAll();
                        break;
                    }
            }
            // Unknown command codes fall through the switch and still return 0.
            return 0;
        }

        /// <summary>
        /// Тип интерфейса.
        /// </summary>
        public override string Type
        {
            get { return TypeId; }
        }

        public override void Dispose()
        {
            // The port is closed before the base disposes, so no later read can reach an open
            // port.
            this.Close();
            base.Dispose();
        }

        /// <summary>
        /// Фабричный метод. Создает преобразователи. При создании число преобразователей не учитывается, т.к. считывать с одного порта
        /// можно считывать с неограниченного числа преобразователей по 4 байта на каждый.
        /// </summary>
        /// <param name="initStr">Строка параметров инициализации.</param>
        /// <returns>Сконфигурированный преобразователь.</returns>
        public override OBLEMEX.Interfaces.Common.IEncoder CreateEncoder(string initStr)
        {
            string parameter = OBLEMEX.Interfaces.Common.SettingsHelper.GetParameter("address", initStr);
            int encoderAddress = Int32.Parse(parameter);

            // The address is parsed here only to reject duplicates; the encoder parses the whole
            // string again itself.
            if (this.Contains(encoderAddress) == false)
            {
                var encoder = new Lir530Encoder(this, initStr);
                lock (this.encoders)
                {
                    this.encoders.Add(encoder);
                }
                return encoder;
            }
            throw new OBLEMEX.Interfaces.Common.InitializationException("Преобразователь с адресом " + encoderAddress + " уже создан.");
        }
        /// <summary>
        /// Aдрес интерфейса. По сути, имя последовательного порта. Предназначено главным образом именно для 
        /// обеспечения совместимости с остальной функциональностью интерфейсов.
        /// </summary>
        public override int Address
        {
            get { return this.address; }
        }
        /// <summary>
        /// Используется для расчета координаты по буферу.
        /// </summary>
        /// <param name="buffer">Буфер с сырными данными о положении.</param>
        /// <param name="encoderAddress">Адрес датчика координат.</param>
        /// <returns>Значение координаты.</returns>
        private static int MakeCoordinate(byte[] buffer, int encoderAddress)
        {
            // A least-significant byte above 0x99 cannot be packed BCD and marks a frame with no
            // valid reading, which is returned as Int32.MaxValue.
            if (buffer[encoderAddress * bytesPerEncoder + 1] <= 0x99)
            {
                // Four packed-BCD bytes after the start byte, least-significant byte first, give
                // eight decimal digits. For unit 0, bytes 0x21 0x43 0x65 0x07 give 7654321.
                int coordinate = ((buffer[encoderAddress * bytesPerEncoder + 4] >> 4) & 0x0F) * 10000000
                               + (buffer[encoderAddress * bytesPerEncoder + 4] & 0x0F) * 1000000
                               + ((buffer[encoderAddress * bytesPerEncoder + 3] >> 4) & 0x0F) * 100000
                               + (buffer[encoderAddress * bytesPerEncoder + 3] & 0x0F) * 10000
                               + ((buffer[encoderAddress * bytesPerEncoder + 2] >> 4) & 0x0F) * 1000
                               + (buffer[encoderAddress * bytesPerEncoder + 2] & 0x0F) * 100
                               + ((buffer[encoderAddress * bytesPerEncoder + 1] >> 4) & 0x0F) * 10
                               + (buffer[encoderAddress * bytesPerEncoder + 1] & 0x0F);
                // A leading digit of 9 means a negative value in ten's complement. For example
                // 99999990 minus 100000000 gives -10.
                if (((buffer[encoderAddress * bytesPerEncoder + 4] >> 4) & 0x0F) == 0x09)
                {
                    coordinate -= 100000000;
                }
                return coordinate;
            }
            return Int32.MaxValue;
        }
        /// <summary>
        /// Обновляет значения всех координат у преобразователей на интерфейсе.
        /// </summary>
        public override void Update()
        {
            try
            {
                // Coordinates change only when a complete frame starting with the start token is
                // present; most calls just move the frame assembly on by one step.
                if (ReadBytes() == true)
                {
                    lock (this.encoders)
                    {
                        for (int i = 0; i < encoders.Count; i++)
                        {
                            encoders[i][Lir530Encoder.OutputPointKey] = Lir530Interface.MakeCoordinate(this.buffer, encoders[i].Address);
                            encoders[i].Status = OBLEMEX.Interfaces.Common.Status.OK;
                        }
                    }
                }
            }
            catch (TimeoutException)
            {
                lock (this.encoders)
                    encoders.ForEach(enc => enc.Status = OBLEMEX.Interfaces.Common.Status.IO_TIMEOUT);
            }
            catch (System.IO.IOException)
            {
                lock (this.encoders)
                    encoders.ForEach(enc => enc.Status = OBLEMEX.Interfaces.Common.Status.IO_ERROR);
            }
        }

        /// <summary>
        /// Вычитывает один посыл(14 байт).
        /// </summary>
        /// <returns>В случае удачи - true, иначе - false.</returns>
        private bool ReadBytes()
        {
            bool isBufferReady = false;
            if (this.serialPort.IsOpen == false)
            {
                throw new System.IO.IOException("Порт закрыт, чтение координаты невозможно.");
            }

            // ReadBytes is a state machine that makes one step per call: it looks for the start
            // token, fills the rest of the 14 bytes, then checks the frame.
            if (this.startFound == true)
            {
                if (this.bytesRead < 0)
                {
                    // bytesRead может быть меньше нуля только при неудачном выполнении в поиске начала посылки.
                    this.bytesRead = 0;
                    throw new System.IO.IOException("Ошибка при поиске начала посылки.");
                }
                else if (this.bytesRead == Lir530Interface.bytesPerRead)
                {
                    // A full buffer still has to begin with the token; otherwise the search starts
                    // over on the next call.
                    if (this.buffer[0] == Lir530Interface.startToken)
                    {
                        this.bytesRead = 0;
                        isBufferReady = true;
                        // Clearing the input buffer after each frame drops stale data, so the next
                        // call looks for a fresh start token.
                        this.serialPort.DiscardInBuffer();
                        this.serialPort.DiscardOutBuffer();
                    }
                    else
                    {
                        this.startFound = false;
                    }
                }
                else
                {
                    // Read may return fewer bytes than asked for, so bytesRead grows over several
                    // calls until it reaches 14.
                    this.bytesRead += this.serialPort.Read(this.buffer, this.bytesRead, Lir530Interface.bytesPerRead - this.bytesRead);
                }
            }
            else
            {
                // The buffer is cleared before the read so that bytes left from an older frame
                // cannot be taken for the start token.
                this.bytesRead = 0;
                for (int i = 0; i < Lir530Interface.bytesPerRead; i++)
                {
                    this.buffer[i] = 0;
                }
                this.bytesRead += this.serialPort.Read(this.buffer, 0, Lir530Interface.bytesPerRead);
                this.startIndex = Array.IndexOf(this.buffer, Lir530Interface.startToken);

                if (this.startIndex != -1)
                {
                    this.startFound = true;
                    if (this.startIndex != 0)
                    {
                        // The bytes from the start token onward are moved to index 0, so the frame
                        // offsets in MakeCoordinate stay fixed. For example, a token at index 5 in
                        // 14 read bytes leaves 9 bytes and a further read of 5.
                        for (int i = this.startIndex; i < this.bytesRead; i++)
                        {
                            this.buffer[i - this.startIndex] = this.buffer[i];
                        }
                        this.bytesRead -= this.startIndex;
                    }
                }
            }

            return isBufferReady;
        }
        #endregion
    }
}
