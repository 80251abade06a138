using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;

using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir915
{
    [Serializable]
    public enum Lir915Protocol
    {
        ASCII,
        BCD,
        MODBUS
    }

    /// <summary>
    /// Класс интерфейса датчиков по протоколу lir915.
    /// </summary>
    public class Lir915Interface: GenericInterface<Lir915Encoder>
    {
        /// <summary>
        /// Ключ для рассылочной команды "сброс абс. координаты",
        /// применимо только к параметрическим преобразователям OBLEMEX.Interfaces.Lir915.Lir915Encoder.AbsolutePointKey.
        /// </summary>
        public const int DropAbsolutePointCommandKey = 0;
        /// <summary>
        /// Ключ для рассылочной команды "сброс отн. координаты",
        /// применимо только к параметрическим преобразователям OBLEMEX.Interfaces.Lir915.Lir915Encoder.AbsolutePointKey.
        /// </summary>
        public const int DropRelativePointCommandKey = 1;
        /// <summary>
        /// Ключ для команды настройки параметров датчиков сети,
        /// применимо только к параметрическим преобразователям OBLEMEX.Interfaces.Lir915.Lir915Encoder.AbsolutePointKey.
        /// </summary>
        public const int SetupCommandKey = 2;


        public const string TypeId = "lir915";

        /// <summary>
        /// Время ожидания ответа от датчика.
        /// </summary>
        const int guaranteeTimeout = 15;
        /// <summary>
        /// Длина команды настройки параметров преобразователей.
        /// </summary>
        const byte prmCommandLength = 7;
        /// <summary>
        /// Длина ответа преобразователя на команду настройки его параметров.
        /// </summary>
        const byte prmAnswerLength = 6;
        /// <summary>
        /// Максимальная цена младшего разряда датчика.
        /// </summary>
        const byte maxDigitCapacity = 32;

        SerialPort serialPort;
        /// <summary>
        /// Адрес интерфейса есть, на самом деле, COM-порт интерфейса.
        /// </summary>
        int address;
        /// <summary>
        /// Тип транслируемого протокола параметрический/непараметрический.
        /// </summary>
        Lir915Protocol protocol;
        int cursor;

        ITransceiver transceiver;
        string parameters;

        /// <summary>
        /// Формирует байтовый массив для команды настройки преобразователей.
        /// </summary>
        /// <param name="interfaceAddress">Координата, на которую нужно настроить интерфейс.</param>
        /// <param name="interfaceProtocol">транслируемый протокол.</param>
        /// <param name="baudRate">Скорость обмена данными.</param>
        /// <param name="digitCapacity">Суммарная цена младшего разряда.</param>
        /// <param name="useAlarmBit">Выдавать или не выдавать бит "авария" в координату.</param>
        /// <returns>Команда настройки.</returns>
        static byte[] MakeSetupCommand(int interfaceAddress, Lir915Protocol interfaceProtocol, int baudRate, byte digitCapacity, bool useAlarmBit)
        {
            byte[] command = new byte[prmCommandLength];
            command[0] = 0x23;
            command[1] = 0x70; //p
            command[2] = 0x23;
            command[3] = (byte)interfaceAddress;

            switch (interfaceProtocol)
            {
                case Lir915Protocol.ASCII:
                    command[4] = 0;
                    break;
                case Lir915Protocol.BCD:
                    command[4] = 1;
                    break;
                case Lir915Protocol.MODBUS:
                    command[4] = 2;
                    break;
            }

            switch (baudRate)
            {
                case 19200:
                    command[5] = 0;
                    break;
                case 28800:
                    command[5] = 1;
                    break;
                case 38400:
                    command[5] = 2;
                    break;
                case 57600:
                    command[5] = 3;
                    break;
                case 76800:
                    command[5] = 4;
                    break;
                case 115200:
                    command[5] = 5;
                    break;
                case 230400:
                    command[5] = 6;
                    break;
                case 500000:
                    command[5] = 7;
                    break;
                default:
                    throw new ArgumentException("Заданная скорость интерфейса не поддерживается.");
            }
            if (useAlarmBit)
            {
                // The alarm bit takes one extra bit above the data bits, so it is included in the
                // capacity sent.
                digitCapacity++;
            }
            command[6] = digitCapacity;
            return command;
        }

        /// <summary>
        /// Конфигурирует один датчик интерфейса, предполагается, что неизвестен адрес и скорость предыдущего интерфейса
        /// предыдущего порта.
        /// </summary>
        /// <param name="portName">Порт на котором расположен конфигурируемый интерфейс.</param>
        /// <param name="interfaceAddress">Координата, на которую нужно настроить интерфейс.</param>
        /// <param name="interfaceProtocol">транслируемый протокол.</param>
        /// <param name="baudRate">Скорость обмена данными.</param>
        /// <param name="digitCapacity">Суммарная цена младшего разряда.</param>
        /// <param name="useAlarmBit">Выдавать или не выдавать бит "авария" в координату.</param>
        /// <returns></returns>
        public static bool Setup(string portName, int interfaceAddress, Lir915Protocol interfaceProtocol, int baudRate, byte digitCapacity, bool useAlarmBit)
        {
            bool result = true;
            // Setup always takes place at 19200 baud, whatever rate the unit is being switched to.
            using (SerialPort port = new SerialPort(portName, 19200))
            {
                port.WriteTimeout = 500;
                port.ReadTimeout = 500;
                byte[] command = MakeSetupCommand(interfaceAddress, interfaceProtocol, baudRate, digitCapacity, useAlarmBit);
                port.Open();
                port.Write(command, 0, command.Length);
                // Gives the unit time to answer before the fixed-length reply is read.
                System.Threading.Thread.Sleep(50);
                byte[] answer = new byte[prmAnswerLength];
                // A missing reply throws a TimeoutException after 500 ms rather than returning
                // false.
                port.Read(answer, 0, answer.Length);
                result = SetupConfirmed(command, answer);
                port.Close();
            }
            return result;
        }

        /// <summary>
        /// Создает и добавляет в интерфейс датчик Lir915Encoder.
        /// </summary>
        /// <param name="initStr"></param>
        /// <returns></returns>
        public override IEncoder CreateEncoder(string initStr)
        {
            string param = SettingsHelper.GetParameter("address", initStr);
            int adr = int.Parse(param);
            // Addresses must be unique within one interface; a second encoder with the same
            // address is refused.
            if (Contains(adr) == false)
            {
                Lir915Encoder encoder = new Lir915Encoder(this, initStr);                
                lock (encoders)
                {
                    encoders.Add(encoder);
                    // The poll cursor goes back to the first encoder whenever the list changes.
                    cursor = 0;                    
                }
                return encoder;
            }
            else
            {
                throw new InitializationException("Преобразователь с адресом " + adr + " уже создан.");
            }
        }
        /// <summary>
        /// Строка параметров, использованная для создания интерфейса.
        /// </summary>
        public override string Parameters
        {
            get { return parameters; }
        }
        /// <summary>
        /// Параметры запроса инициализации этого объекта.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return parameters;
        }

        /// <summary>
        /// Возвращает идентификатор фабрики, способной создать интерфейсы этого типа.
        /// </summary>
        public override string Type
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Адрес интерфейса есть, на самом деле, COM-порт интерфейса.
        /// </summary>
        public override int Address
        {
            get { return address; }
        }

        /// <summary>
        /// Скорость обмена данными интерфейса.
        /// </summary>
        public int BaudRate
        {
            get { return serialPort.BaudRate; }
        }

        /// <summary>
        /// Закрывает порт и освобождает ресурсы интерфейса.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Close();
        }
        /// <summary>
        /// Создает объект OBLEMEX.Interfaces.Lir915.Lir915Interface.
        /// </summary>
        /// <param name="initStr">Строка конфигурации интерфейса.</param>
        public Lir915Interface(string initStr)
        {
            Initialize(initStr);
            parameters = initStr;
        }

        private void Initialize(string initStr)
        {
            Dictionary<string, string> settings = SettingsHelper.MakeDictionary(initStr);
            string value;

            //необходимые ключи
            if (settings.TryGetValue("port", out value))
            {
                // The number is taken from the characters after the first three of the port name,
                // e.g. "COM5" gives 5.
                address = int.Parse(value.Substring(3));
            }
            else
            {
                throw new InitializationException("Не удалось считать порт интерфейса.");
            }
            string setting;
            int baudrate;            
            if (settings.TryGetValue("baud_rate", out setting))
            {
                baudrate = int.Parse(setting);
            }
            else
            {
                throw new InitializationException("Не удалось считать скорость передачи порта интерфейса.");
            }
            if (settings.TryGetValue("protocol", out setting))
            {
                protocol = (Lir915Protocol)Enum.Parse(typeof(Lir915Protocol), setting, true);
            }
            else
            {
                throw new InitializationException("Не удалось считать протокол передачи интерфейса.");
            }
            // Here value still holds the port name read above; the baud rate and protocol were
            // read into a separate variable so as not to overwrite it.
            serialPort = new SerialPort(value, baudrate);
            serialPort.ReadTimeout = 500;
            serialPort.WriteTimeout = 500;
            if (protocol == Lir915Protocol.ASCII)
            {
                transceiver = new AsciiTransceiver(serialPort);
            }
            else
            {
                transceiver = new BcdTransceiver(serialPort);
            }
            try
            {
                serialPort.Open();
            }
            catch (UnauthorizedAccessException e)
            {
                throw new InitializationException("Нет разрешения на доступ, возможно " + value + " занят.", e);
            }
            catch(IOException e)
            {
                throw new InitializationException("Общая ошибка ввода/вывода при попытке доступа к порту " + value + ".", e);
            }
            catch(ArgumentOutOfRangeException e)
            {
                throw new InitializationException("Ошибка настройки порта " + value + ".\n" + "Порт не поддерживает выбранную вами скорость.", e);
            }
        }

        /// <summary>
        /// Протокол, транслируемый интерфейсом.
        /// </summary>
        public Lir915Protocol Protocol
        {
            get { return protocol; }
        }

        private void Close()
        {
            lock (encoders)
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
        }

        private void Open()
        {
            lock (encoders)
            {
                if (serialPort.IsOpen == false)
                {
                    serialPort.Open();
                }
            }
        }

        /// <summary>
        /// Выполнить команду, относящуюся к интерфейсу.
        /// </summary>
        /// <param name="cmd">Уникальный идентификатор команды.</param>
        /// <param name="args">Необходимые для выполнения аргументы.</param>
        /// <returns></returns>
        public override int ExecuteCommand(int cmd, params object[] args)
        {
            // Every command expects the encoder address as an int in args[0]; a missing or
            // differently typed argument throws.
            int encoderAdr = (int)args[0];
            int status = Status.OK;
            switch (cmd)
            {
                case DropAbsolutePointCommandKey:
                    DropAbsolutePoint(encoderAdr);
                    break;
                case DropRelativePointCommandKey:
                    DropRelativePoint(encoderAdr);
                    break;
                case SetupCommandKey:
                    if (!Setup(encoderAdr))
                    {
                        // IO_INTERFACE_ERROR reports a setup that the encoder did not confirm.
                        status = Status.IO_INTERFACE_ERROR;
                    }
                    break;
            }
            return status;
        }

        /// <summary>
        /// Настраивает один датчик интерфейса в соответствии с параметрами на момент вызова.
        /// </summary>
        /// <param name="encoderAddress"></param>
        /// <returns></returns>
        public bool Setup(int encoderAddress)
        {
            bool result = false;
            Lir915Encoder encoder = GetEncoder(encoderAddress);
            if (encoder != null)
            {
                lock(encoders)
                {
                    // The working baud rate is saved so that the finally block can restore it even
                    // if setup fails.
                    int encoderBaud = serialPort.BaudRate;
                    byte[] command = MakeSetupCommand(encoderAddress, protocol, serialPort.BaudRate, 
                                                      (byte)(encoder.Capacity + encoder.ExtendedCapacity), encoder.UsingAlarmBit);
                    try
                    {                        
                        if (serialPort.IsOpen)
                        {
                            serialPort.Close();
                        }
                        // Setup commands are always exchanged at 19200 baud, so the port is
                        // reopened at that rate first.
                        serialPort.BaudRate = 19200;
                        serialPort.Open();
                        serialPort.Write(command, 0, command.Length);
                        System.Threading.Thread.Sleep(50);
                        byte[] answer = new byte[prmAnswerLength];
                        serialPort.Read(answer, 0, answer.Length);
                        result = SetupConfirmed(command, answer);
                    }
                    finally
                    {
                        serialPort.Close();
                        serialPort.BaudRate = encoderBaud;
                        // The port is reopened at the working rate even when the exchange threw,
                        // so polling can go on.
                        serialPort.Open();
                    }
                }
            }
            return result;
        }

        private static bool SetupConfirmed(byte[] setup, byte[] answer)
        {
            bool result = true;
            // The reply is matched against the command from byte 3 on: answer bytes 1..4 must
            // equal command bytes 3..6. The first and last reply bytes are not checked.
            for (int i = 1; i < prmAnswerLength; i++)
            {
                if (i < (prmAnswerLength - 1))
                {
                    result &= (setup[i + 2] == answer[i]);
                }
                if (result == false)
                {
                    break;
                }
            }
            return result;
        }

        public void DropAbsolutePoint(int encoderAddress)
        {
            Lir915Encoder encoder = GetEncoder(encoderAddress);
            if (encoder != null)
            {
                lock (encoders)
                {                   
                    transceiver.DropAbsoluteCoordinate(encoderAddress);

                    // After a reset the stored absolute and reference positions read as not yet
                    // known until the next poll.
                    encoder[Lir915Encoder.AbsolutePointKey] = int.MaxValue;
                    encoder[Lir915Encoder.ReferencePointKey] = int.MaxValue;
                }
            }
        }

        public void DropRelativePoint(int encoderAddress)
        {
            Lir915Encoder encoder = GetEncoder(encoderAddress);
            if (encoder != null)
            {
                lock (encoders)
                {
                    transceiver.DropRelativeCoordinate(encoderAddress);
                    encoder[Lir915Encoder.RelativePointKey] = 0;
                }
            }
        }

        /// <summary>
        /// Обновляет, на данный момент, только один датчик интерфейса.
        /// </summary>
        public override void Update()
        {
            if (serialPort.IsOpen)
            {
                if (encoders.Count != 0)
                {
                    lock(encoders)
                    {
                        // Encoders may have been added since the last call, so the cursor is
                        // wrapped before it is used.
                        if (cursor >= encoders.Count)
                        {
                            cursor = 0;
                        }
                        /*
                         * Если проблемы с обновлением, то дать ему время на переключение курсора.
                         * Вдруг, предыдущий датчик не настроен.
                         */
                        // An encoder that failed with an error (status other than 0) gives way to
                        // the next one, so one that does not answer cannot stop the others.
                        if (Update(encoders[cursor]) || encoders[cursor].Status != Status.OK)
                        {
                            cursor++;
                        }
                    }
                }
            }
            else
            {
                lock(encoders)
                {
                    foreach (Lir915Encoder encoder in encoders)
                    {
                        // IO_PORT_CLOSED marks every encoder while the port is closed.
                        encoder.Status = Status.IO_PORT_CLOSED;
                    }
                }
            }
        }

        private bool Update(Lir915Encoder encoder)
        {
            bool corrResult = false;
            try
            {
                transceiver.RequireAbsoluteCoordinate(encoder.Address);
                // Waits for the reply to arrive; ReadCoordinate may still need more calls, and a
                // false result leaves the remaining positions unread this round.
                System.Threading.Thread.Sleep(guaranteeTimeout);
                if (transceiver.ReadCoordinate())
                {
                    encoder[Lir915Encoder.AbsolutePointKey] = transceiver.Coordinate;
                    transceiver.RequireRelativeCoordinate(encoder.Address);
                    System.Threading.Thread.Sleep(guaranteeTimeout);
                    if (transceiver.ReadCoordinate())
                    {
                        encoder[Lir915Encoder.RelativePointKey] = transceiver.Coordinate;
                        transceiver.RequireReferenceCoordinate(encoder.Address);
                        System.Threading.Thread.Sleep(guaranteeTimeout);
                        if (transceiver.ReadCoordinate())
                        {
                            encoder[Lir915Encoder.ReferencePointKey] = transceiver.Coordinate;
                            corrResult = true;
                        }
                    }
                }
                // OK is set even when a frame was incomplete; only exceptions set an error
                // status.
                encoder.Status = Status.OK;
            }
            catch (TimeoutException)
            {
                encoder.Status = Status.IO_TIMEOUT;
            }
            catch (IOException)
            {
                encoder.Status = Status.IO_ERROR;
            }
            catch (UnauthorizedAccessException)
            {
                encoder.Status = Status.IO_ACCESS_ERROR;
            }
            return corrResult;
        }
    }
}
