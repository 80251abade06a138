using System;
using System.IO;
using System.IO.Ports;

namespace OBLEMEX.Interfaces.Lir915
{
    /// <summary>
    /// Класс отправляет и получает BCD сообщения.
    /// </summary>
    public class BcdTransceiver : ITransceiver
    {
        /// <summary>
        /// Код команды чтения относительной координаты.
        /// </summary>
        const byte readRelativePointBCDCmdID = 0x33;  //3
        /// <summary>
        /// Код команды чтения абсолютной координаты.
        /// </summary>
        const byte readAbsolutePointBCDCmdID = 0x34;  //4
        /// <summary>
        /// Код команды чтения монтажной координаты.
        /// </summary>
        const byte readLastReferencePointBCDCmdID = 0x32; //2
        /// <summary>
        /// Код команды сброса относительной координаты.
        /// </summary>
        const byte dropRelativePointBCDCmdID = 0x30; //0
        /// <summary>
        /// Код команды сброса абсолютной координаты.
        /// </summary>
        const byte dropAbsolutePointBCDCmdID = 0x31; //1
        /// <summary>
        /// Количество байт необходимых для получения координаты.
        /// </summary>
        const byte bytesPerBCDRead = 6;
        /// <summary>
        /// Количество байт необходимых для отправки любой команды.
        /// </summary>
        const byte bytesPerBCDCommand = 2;
        /// <summary>
        /// Стартовый символ посылки.
        /// </summary>
        const byte startToken = 0x0A;
        /// <summary>
        /// Стоповый символ посылки.
        /// </summary>
        const byte stopToken = 0x0B;

        /// <summary>
        /// The port is passed in by the owning interface, which opens and closes it.
        /// </summary>
        SerialPort serialPort;
        /// <summary>
        /// Считает количество принятых байт.
        /// </summary>
        int bytesRead;
        /// <summary>
        /// Флаг нахождения стартового символа посылки.
        /// </summary>
        bool startFound;
        /// <summary>
        /// Считает индекс стартового символа.
        /// </summary>
        int startIndex = -1;
        /// <summary>
        /// Буфер для принятых байт, размер = 6.
        /// </summary>
        byte[] bcdBuffer = new byte[bytesPerBCDRead];
        /// <summary>
        /// Буфер для передаваемых на преобразователь байт, размер = 2.
        /// </summary>
        byte[] command = new byte[bytesPerBCDCommand];

        /// <summary>
        /// Создает экземпляр класса OBLEMEX.Interfaces.Lir915.BcdTransceiver.
        /// </summary>
        /// <param name="serialPort">Последовательный порт.</param>
        public BcdTransceiver(SerialPort serialPort)
        {
            this.serialPort = serialPort;
        }

        /// <summary>
        /// Возвращает только что принятую координату.
        /// Возвращаемые значения:
        /// |-999 999 999|...|9 999 999 999|, если координата в пределах |-999 999 999|...|9 999 999 999|,
        /// int.MaxValue, если координата за пределами нормы (в этом случае передает признак "аварии" датчика).
        /// </summary>
        public int Coordinate
        {
            // The buffer is checked and parsed again on every read, so this is only meaningful
            // right after ReadCoordinate has returned true.
            get { return MakeCoordinate(bcdBuffer); }
        }

        /// <summary>
        /// Заказать сообщение с относительной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void RequireRelativeCoordinate(int encoderAddress)
        {
            CallBCDCommand(readRelativePointBCDCmdID, encoderAddress);
        }
        /// <summary>
        /// Заказать сообщение с абсолютной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void RequireAbsoluteCoordinate(int encoderAddress)
        {
            CallBCDCommand(readAbsolutePointBCDCmdID, encoderAddress);
        }
        /// <summary>
        /// Заказать сообщение с монтажной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void RequireReferenceCoordinate(int encoderAddress)
        {
            CallBCDCommand(readLastReferencePointBCDCmdID, encoderAddress);
        }
        /// <summary>
        /// Сбросить относительную координату в ноль.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void DropRelativeCoordinate(int encoderAddress)
        {
            CallBCDCommand(dropRelativePointBCDCmdID, encoderAddress);
        }
        /// <summary>
        /// Сбросить абсолютную координату в ноль.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void DropAbsoluteCoordinate(int encoderAddress)
        {
            CallBCDCommand(dropAbsolutePointBCDCmdID, encoderAddress);
        }

        /// <summary>
        /// This works over several calls in the same way as the ASCII reader, but the frame has a
        /// fixed length of 6 bytes, start byte first and stop byte last.
        /// </summary>
        public bool ReadCoordinate()
        {
            bool result = false;
            if (serialPort.IsOpen == false)
            {
                throw new IOException("Порт закрыт, чтение координаты невозможно.");
            }
            if (startFound)
            {
                if (bytesRead < 0)
                {
                    bytesRead = 0;
                    throw new IOException("Ошибка при поиске начала посылки.");
                }

                // Collects only the bytes still missing up to six, so a slow reply can be gathered
                // over several calls.
                bytesRead += serialPort.Read(bcdBuffer, bytesRead, bytesPerBCDRead - bytesRead);

                if (bytesRead >= bytesPerBCDRead)
                {
                    //проверка на целостность пакета
                    if (bcdBuffer[0] == startToken && bcdBuffer[5] == stopToken)
                    {
                        bytesRead = 0;
                        result = true;
                        // Leftover input is dropped so the next request reads only its own reply.
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                    }
                    else
                    {
                        startFound = false;
                    }
                }
            }
            else
            {
                // A new search overwrites the buffer from slot 0; if there is no start byte the
                // read is discarded.
                bytesRead = serialPort.Read(bcdBuffer, 0, bytesPerBCDRead);
                startIndex = Array.IndexOf(bcdBuffer, startToken, 0, bytesRead);
                if (startIndex != -1)
                {
                    startFound = true;
                    if (startIndex != 0)
                    {
                        for (int i = startIndex; i < bytesRead; i++)
                        {
                            bcdBuffer[i - startIndex] = bcdBuffer[i];
                        }
                        // After this shift the frame is partly gathered, and the branch above
                        // reads only the remaining bytes.
                        bytesRead -= startIndex;
                    }
                }
            }
            return result;
        }

        private void CallBCDCommand(byte commandID, int encoderAddress)
        {
            if (serialPort.IsOpen)
            {
                command[0] = commandID;
                // Unlike the ASCII frame, the command code comes before the address, and there is
                // no leading byte.
                command[1] = (byte)encoderAddress;
                serialPort.Write(command, 0, bytesPerBCDCommand);
            }
        }

        /// <summary>
        /// Преобразует 6 байт информации в целое знаковое число.
        /// </summary>
        /// <param name="bcd">Буфер байтов, лежащий в основе преобразуемого числа.</param>
        /// <returns>|-999 999 999|...|9 999 999 999|.</returns>
        private int MakeCoordinate(byte[] bcd)
        {
            if (bcdBuffer[0] != startToken || bcdBuffer[5] != stopToken)
            {
                throw new IOException("Невозможно определить границы пакета данных.");
            }

            int coordinate = int.MaxValue;
            // A low byte above 0x99 cannot be packed decimal, and int.MaxValue is then returned as
            // the alarm value.
            if (bcd[1] <= 0x99)
            {
                // Bytes 1..4 hold eight packed-decimal digits, least significant first, e.g. bytes
                // 34 12 00 00 give 1234.
                coordinate =  (bcd[4] >> 4) * 10000000 + (bcd[4] & 0x0F) * 1000000 
                            + (bcd[3] >> 4) * 100000 + (bcd[3] & 0x0F) * 10000 
                            + (bcd[2] >> 4) * 1000 + (bcd[2] & 0x0F) * 100 
                            + (bcd[1] >> 4) * 10 + (bcd[1] & 0x0F);
                // A top digit of 9 marks a negative value in tens complement: 99999999 minus
                // 100000000 gives -1.
                if ((bcd[4] >> 4) == 9)
                {
                    coordinate -= 100000000;
                }
            }
            return coordinate;
        }
    }
}
