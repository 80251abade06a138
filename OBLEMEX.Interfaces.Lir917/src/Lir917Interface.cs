using System;
using System.Text;
using OBLEMEX.Interfaces.Common;
using System.Runtime.InteropServices;

namespace OBLEMEX.Interfaces.Lir917
{
    /// <summary>
    /// Интерфейс ЛИР-917.
    /// </summary>
    public class Lir917Interface:GenericInterface<Lir917Encoder>
    {
        /// <summary>
        /// Ключ команды сброса абсолютной точки.
        /// </summary>
        public const int DropAbsolutePointCommandKey = 0;
        /// <summary>
        /// Ключ команды сброса относительной точки.
        /// </summary>
        public const int DropRelativePointCommandKey = 1;
        
        /// <summary>
        /// Идентификатор типа интерфейса.
        /// </summary>
        public const string TypeId = "lir917";
        /// <summary>
        /// Количество байт входного сообщения.
        /// </summary>
		private const int bytesPerPackage = 13;

        /// <summary>
        /// Смещение байта состояния во входном сообщении.
        /// </summary>
        private const int statusOffset = 0;
        /// <summary>
        /// Смещение байт абсолютной координаты во входном сообщении.
        /// </summary>
        private const int absPointOffset = statusOffset + 1;
        /// <summary>
        /// Смещение байт относительной координаты во входном сообщении.
        /// </summary>
        private const int relPointOffset = absPointOffset + 4;
        /// <summary>
        /// Смещение байт реперной координаты во входном сообщении.
        /// </summary>
        private const int refPointOffset = relPointOffset + 4;

        /// <summary>
        /// Размер выходного сообщения.
        /// </summary>
        private const int commandSize = 1;
        /// <summary>
        /// Маска бита состояния реперной точки.
        /// </summary>
        private const int refPointStatusMask = 1 << 7;

        /// <summary>
        ///  No data errors
        /// </summary>
        private const int SI_SUCCESS = 0;
        /// <summary>
        /// No silabser or driver is not installed
        /// </summary>
        private const int SI_DEVICE_NOT_FOUND = 255;
        /// <summary>
        /// Invalid handle ID
        /// </summary>
        private const int SI_INVALID_HANDLE = 1;
        /// <summary>
        /// Error reading from device
        /// </summary>
        private const int SI_READ_ERROR = 2;
        /// <summary>
        /// RX queue is not ready to accept data.
        /// </summary>
        private const int SI_RX_QUEUE_NOT_READY = 3;
        /// <summary>
        /// Error writing to device
        /// </summary>
        private const int SI_WRITE_ERROR = 4;
        /// <summary>
        /// Error resetting device
        /// </summary>
        private const int SI_RESET_ERROR = 5;
        /// <summary>
        ///  Invalid parameter or unable to load server engine
        /// </summary>
        private const int SI_INVALID_PARAMETER = 6;
        /// <summary>
        /// Request length was invalid
        /// </summary>
        private const int SI_INVALID_REQUEST_LENGTH = 7;
        /// <summary>
        /// DeviceIOControl call failed
        /// </summary>
        private const int SI_DEVICE_IO_FAILED = 8;
        /// <summary>
        /// Invalid baud rate setting
        /// </summary>
        private const int SI_INVALID_BAUDRATE = 9;
        /// <summary>
        /// Function is not supported
        /// </summary>
        private const int SI_FUNCTION_NOT_SUPPORTED = 10;
        /// <summary>
        /// Global variable has non-zero value
        /// </summary>
        private const int SI_GLOBAL_DATA_ERROR = 11;
        /// <summary>
        /// A system error occured. Use GetLastError for system error code
        /// </summary>
        private const int SI_SYSTEM_ERROR_CODE = 12;
        /// <summary>
        /// A read timeout ocurred - can only occur if return_flush is FALSE
        /// </summary>
        private const int SI_READ_TIMED_OUT = 13;
        /// <summary>
        /// A write timeout ocurred
        /// </summary>
        private const int SI_WRITE_TIMED_OUT = 14;
        /// <summary>
        /// An overlapped I/O is not completed - only from write function.
        /// </summary>
        private const int SI_IO_PENDING = 15;

        /// <summary>
        /// Serial Number
        /// </summary>
        private const int SI_RETURN_SERIAL_NUMBER = 0;
        /// <summary>
        /// Product description string
        /// </summary>
        private const int SI_RETURN_DESCRIPTION = 1;
        /// <summary>
        /// Full device name
        /// </summary>
        private const int SI_RETURN_LINK_NAME = 2;
        /// <summary>
        /// USB Vendor ID
        /// </summary>
        private const int SI_RETURN_VID = 3;
        /// <summary>
        /// USB Product ID
        /// </summary>
        private const int SI_RETURN_PID = 4;

        /// <summary>
        /// RX queue not overrun
        /// </summary>
        private const int SI_RX_NO_OVERRUN = 0;
        /// <summary>
        /// RX queue is empty
        /// </summary>
        private const int SI_RX_EMPTY = 0;
        /// <summary>
        /// RX queue overrun occured since last read from RX queue
        /// </summary>
        private const int SI_RX_OVERRUN = 1;
        /// <summary>
        /// At least 1 byte is in the RX queue
        /// </summary>
        private const int SI_RX_READY = 2;

        // define constants for entire DLL
        /// <summary>
        /// This is the maximum number of characters that a string descriptor can be.
        /// </summary>
        private const int SI_MAX_DEVICE_STRLEN = 256;
        /// <summary>
        /// Maximum number of bytes allowed to be read from SI_Read.
        /// </summary>
        private const int SI_MAX_READ_SIZE = 4*1024;
        /// <summary>
        /// Maximum number of bytes allowed to be written from SI_Write.
        /// </summary>
        private const int SI_MAX_WRITE_SIZE = 4 * 1024;

        /// <summary>
        /// DTR (Data Terminal Ready) normally held low (= output active low)
        /// </summary>
        private const int SI_HELD_INACTIVE = 0;
        /// <summary>
        /// DTR normally held high (= output active high)
        /// </summary>
        private const int SI_HELD_ACTIVE = 1;
        /// <summary>
        /// Ready for SW handshaking (= input)
        /// </summary>
        private const int SI_FIRMWARE_CONTROLLED = 2;

        /// <summary>
        /// DTR provides handshaking for receive flow control
        /// </summary>
        private const int SI_RECEIVE_FLOW_CONTROL = 2; // CP210x and CP211x
        /// <summary>
        /// DTR behavior is reversed, provides handshaking to other device connected
        /// </summary>
        private const int SI_TRANSMIT_ACTIVE_SIGNAL = 3; // CP210x only

        /// <summary>
        /// TXD line state shown when device is suspended
        /// </summary>
        private const int SI_STATUS_INPUT = 0; // CP210x and CP211x
        /// <summary>
        /// Show TXD behavior when in use for handshaking
        /// </summary>
        private const int SI_HANDSHAKE_LINE = 1; // CP210x only

        /// <summary>
        /// This is the bit that represents GPIO pin 0.
        /// </summary>
        private const int SI_GPIO_0 = 1;
        /// <summary>
        /// This is the bit that represents GPIO pin 1.
        /// </summary>
        private const int SI_GPIO_1= 2;
        /// <summary>
        /// This is the bit that represents GPIO pin 2.
        /// </summary>
        private const int SI_GPIO_2 = 4;
        /// <summary>
        /// This is the bit that represents GPIO pin 3.
        /// </summary>
        private const int SI_GPIO_3 = 8;

        // For SILABSER product ID's
        /// <summary>
        /// CP2101 version
        /// </summary>
        private const int SI_CP2101_VERSION = 0x01;
        /// <summary>
        /// CP2102 version
        /// </summary>
        private const int SI_CP2102_VERSION = 0x02;
        /// <summary>
        /// CP2103 version
        /// </summary>
        private const int SI_CP2103_VERSION = 0x03;

        /// <summary>
        /// Номер устройства в системе.
        /// </summary>
        private int address;

        /// <summary>
        /// Дескриптор устройства.
        /// </summary>
        private uint handle;
        /// <summary>
        /// Параметры интерфейса.
        /// </summary>
        private string parameters;

        /// <summary>
        /// Буфер для приема входного сообщения.
        /// </summary>
		private byte[] buffer = new byte[bytesPerPackage];
        /// <summary>
        /// Выходное сообщение.
        /// </summary>
        private byte[] command = new byte[commandSize];

        /// <summary>
        /// Команды для ЛИР-917.
        /// </summary>
        private enum Command : byte
        {
            /// <summary>
            /// Запрос.
            /// </summary>
            PackageRequest = (byte)'3',
            /// <summary>
            /// Сброс абсолютной координаты.
            /// </summary>
            DropAbsolutePoint = (byte)'1',
            /// <summary>
            /// Сброс относительной координаты.
            /// </summary>
            DropRelativePoint = (byte)'0'
        }

        // API Function Declarations
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_GetNumDevices(ref Int32 lpdwNumDevices);
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_GetProductString(
              Int32 dwDeviceNum,
              System.Text.StringBuilder lpvDeviceString,
              Int32 dwFlags
        );
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_Open(Int32 dwDevice, ref uint cyHandle);
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_Close(uint cyHandle);
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_Read(
              uint cyHandle,
              ref byte lpBuffer,
              Int32 dwBytesToRead,
              ref Int32 lpdwBytesReturned,
              Int32 lpOverlapped
        );
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_Write(
              uint cyHandle,
              ref byte lpBuffer,
              Int32 dwBytesToWrite,
              ref Int32 lpdwBytesWritten,
              Int32 lpOverlapped
        );
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_SetTimeouts(
              Int32 dwReadTimeout,
              Int32 dwWriteTimeout
        );
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_GetTimeouts(
              ref Int32 dwReadTimeout,
              ref Int32 dwWriteTimeout
        );
        [DllImport("SiUSBXp.dll")]
        static extern Int32 SI_CheckRXQueue(
              uint cyHandle,
              ref uint lpdwNumBytesInQueue,
              ref uint lpdwQueueStatus
        );
        /// <summary>
        /// Set once per process before any device opens. SI_SetTimeouts takes no handle, so the
        /// 500/500 read and write timeouts apply to every handle and its result is ignored.
        /// </summary>
        static Lir917Interface()
        {
            SI_SetTimeouts(500, 500);
        }

        /// <summary>
        /// Создает экземпляр интерфейса.
        /// </summary>
        /// <param name="initStr">Строка с параметрами интерфейса.</param>
        public Lir917Interface(string initStr)
        {
            this.Initialize(initStr);
            this.parameters = initStr;
        }
        /// <summary>
        /// Инициализация интерфейса.
        /// </summary>
        /// <param name="initStr">Строка с параметрами интерфейса.</param>
        private void Initialize(string initStr)
        {
            var settings = SettingsHelper.MakeDictionary(initStr);
            string value;
            // The address is the device index passed to SI_Open, and the parsed value is kept even
            // if the open fails.
            if (settings.TryGetValue("address", out value))
                this.address = Int32.Parse(value);
            else
                throw new InitializationException("Не удалось считать адрес интерфейса.");
            // Any nonzero status, SI_DEVICE_NOT_FOUND included, fails construction, so a created
            // interface always holds an open handle.
            if (SI_Open(address, ref this.handle) != SI_SUCCESS)
                throw new InitializationException("Не удалось открыть доступ к интерфейсу USB" + this.address + ".");
        }
        /// <summary>
        /// Создает преобразователь, обслуживаемый интерфейсом.
        /// </summary>
        /// <param name="initStr">Строка с параметрами преобразователя.</param>
        /// <returns>Преобразователь.</returns>
        public override IEncoder CreateEncoder(string initStr)
        {
            // Parse and the drop commands only ever touch encoders[0], so a second encoder is
            // refused. The Count check runs outside the lock, so two concurrent calls could both
            // pass it.
            if (this.encoders.Count == 0)
            {
                var encoder = new Lir917Encoder(this, initStr);
                lock (this.encoders)
                    this.encoders.Add(encoder);
                return encoder;
            }
            else
                throw new InitializationException("Интерфейс ЛИР-917 не может обслуживать\nболее одного преобразователя.");
        }
        /// <summary>
        /// Строка с параметрами интерфейса.
        /// </summary>
        public override string Parameters
        {
            get { return parameters; }
        }
        /// <summary>
        /// Строковое представление.
        /// </summary>
        public override string ToString()
        {
            return parameters;
        }
        /// <summary>
        /// Выполняет команду с указанным ключом.
        /// </summary>
        /// <param name="cmd">Ключ команды.</param>
        /// <param name="args">Дополнительные параметры.</param>
        /// <returns>Код состояния.</returns>
        public override int ExecuteCommand(int cmd, params object[] args)
        {
            // Unknown command keys are ignored, and 0 is returned whatever the key and whether or
            // not the device write succeeded.
            switch (cmd)
            {
                case DropAbsolutePointCommandKey:
                    this.DropAbsolutePoint();
                    break;
                case DropRelativePointCommandKey:
                    this.DropRelativePoint();
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Тип интерфейса.
        /// </summary>
        public override string Type
        {
            get
            {
                return Lir917Interface.TypeId;
            }
        }
        /// <summary>
        /// Адрес интерфеса.
        /// </summary>
        public override int Address
        {
            get { return address; }
        }
        /// <summary>
        /// Отправляет команду устройству.
        /// </summary>
        /// <param name="cmd">Команда.</param>
        /// <returns>Признак успешности выполнения.</returns>
        private bool SendCommand(Command cmd)
        {
            var count = 0;
            // The shared one-byte command buffer is reused, so callers that send commands hold the
            // encoders lock.
            this.command[0] = (byte)cmd;
            int result = SI_Write(handle, ref this.command[0], commandSize,ref count, 0);
            // A partial write counts as failure as well as a nonzero status.
            return (result == SI_SUCCESS) && (count == commandSize);
        }
        /// <summary>
        /// Читает входное сообщение.
        /// </summary>
        /// <returns>Признак успешности выполнения.</returns>
        private bool ReadPackage(ref byte[] buf, int length)
        {
            var count = 0;
            // buf[0] is passed by ref so the native side writes straight into the array; length
            // must not exceed buf.Length.
            int result = SI_Read(handle, ref buf[0], length,ref count, 0);
            // A short read, for example 12 of 13 bytes, counts as failure and the packet is
            // discarded.
            return ((result == SI_SUCCESS) && (count == length));
        }
        /// <summary>
        /// Парсит входное сообщение.
        /// </summary>
        /// <param name="buffer">Входное сообщение.</param>
        private void Parse(byte[] buffer)
        {
            // The 13-byte packet is 1 status byte followed by three 4-byte coordinates at offsets
            // 1, 5 and 9 (1 + 3 × 4 = 13).
            if (encoders.Count != 0)
            {
                var enc = encoders[0];
                // Bit 7 of the status byte set means the reference point has been passed. Only
                // then are the absolute and reference values used; otherwise both read as
                // Int32.MaxValue.
                if ((buffer[statusOffset] & refPointStatusMask) != 0)
                {
                    enc[Lir917Encoder.AbsolutePointKey] = GetInt32(buffer, absPointOffset);
                    enc[Lir917Encoder.ReferencePointKey] = GetInt32(buffer, refPointOffset);
                }
                else
                {
                    enc[Lir917Encoder.AbsolutePointKey] = Int32.MaxValue;
                    enc[Lir917Encoder.ReferencePointKey] = Int32.MaxValue;
                }
                // The relative coordinate is always taken, whether or not the reference point has
                // been passed.
                enc[Lir917Encoder.RelativePointKey] = GetInt32(buffer, relPointOffset);
            }
        }
        /// <summary>
        /// Сбрасывает относительную координату.
        /// </summary>
        public void DropRelativePoint()
        {
            lock (encoders)
            {
                // The cached value is zeroed before the device confirms, so a failed write still
                // shows 0 until the next Update overwrites it.
                if (encoders.Count != 0)
                    encoders[0][Lir917Encoder.RelativePointKey] = 0;
                this.SendCommand(Command.DropRelativePoint);
            }
        }
        /// <summary>
        /// Сбрасывает абсолютную координату.
        /// </summary>
        public void DropAbsolutePoint()
        {
            lock (encoders)
            {
                if (encoders.Count != 0)
                {
                    // Dropping the absolute point puts the cache into the "reference not passed"
                    // state, Int32.MaxValue, which matches what Parse shows until bit 7 is set
                    // again.
                    encoders[0][Lir917Encoder.AbsolutePointKey] = Int32.MaxValue;
                    encoders[0][Lir917Encoder.ReferencePointKey] = Int32.MaxValue;
                }
                // The SendCommand result is discarded, so a failed reset is not reported.
                this.SendCommand(Command.DropAbsolutePoint);
            }
        }
        /// <summary>
        /// Обновляет состояние всех преобразователей, ассоциированных с интерфейсом.
        /// </summary>
        public override void Update()
        {
            // Holding the lock serialises polling with the drop commands, which share the handle
            // and the command buffer.
            lock (encoders)
            {
                foreach (var enc in encoders)
                {
                    // Request and reply form one exchange: command '3' is sent, then exactly 13
                    // bytes are read. IO_ERROR marks a failure at either step, and OK marks
                    // success.
                    if (this.SendCommand(Command.PackageRequest))
                    {
                        if (this.ReadPackage(ref buffer, bytesPerPackage))
                        {
                            // The shared buffer is refilled on every read, so it is only valid
                            // within this lock.
                            this.Parse(buffer);
                            enc.Status = Status.OK;
                        }
                        else
                            enc.Status = Status.IO_ERROR;
                    }
                    else
                        enc.Status = Status.IO_ERROR;
                }
            }
        }
        /// <summary>
        /// Конвертирует из байт во внутренние данные.
        /// </summary>
        private static int GetInt32(byte[] package, int offset)
        {
            // BitConverter uses the machine's byte order, little-endian on usual .NET Framework
            // hosts, so bytes 01 00 00 00 give 1.
            return BitConverter.ToInt32(package, offset);
        }
        /// <summary>
        /// Возвращает количество устройств ЛИР-917, подключенных к компьютеру.
        /// </summary>
        public static int MaxAddress
        {
            get
            {
                // If SI_GetNumDevices fails without writing its argument, -1 is returned; its
                // status is not checked.
                int count = -1;
                SI_GetNumDevices(ref count);
                return count;
            }
        }
        /// <summary>
        /// Освобождает ресурсы, задействованные интерфейсом.
        /// </summary>
        public override void Dispose()
        {
            // The base class is disposed before the USB handle is closed.
            base.Dispose();
            SI_Close(handle);
        }
    }
}
