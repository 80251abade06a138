using System;
using System.IO;
using System.IO.Ports;

namespace OBLEMEX.Interfaces.Lir915
{
    /// <summary>
    /// Класс отправляет и получает ASCII сообщения.
    /// </summary>
    public class AsciiTransceiver : ITransceiver
    {
        /// <summary>
        /// Стартовый символ посылки.
        /// </summary>
        const char startToken = '>';
        /// <summary>
        /// Стоповый символ посылки.
        /// </summary>
        const char stopToken = '\r';
        /// <summary>
        /// Количество байт необходимых для получения координаты.
        /// </summary>
        const byte charsPerASCIIRead = 13;
        /// <summary>
        /// Количество байт необходимых для отправки любой команды.
        /// </summary>
        const byte charsPerASCIICommand = 3;
        /// <summary>
        /// Код команды чтения относительной координаты.
        /// </summary>
        const byte readRelativePointASCIICmdID = 0x6F; //o
        /// <summary>
        /// Код команды чтения абсолютной координаты.
        /// </summary>
        const byte readAbsolutePointASCIICmdID = 0x61; //a
        /// <summary>
        /// Код команды чтения монтажной координаты.
        /// </summary>
        const byte readLastReferencePointASCIICmdID = 0x72; //r
        /// <summary>
        /// Код команды сброса относительной координаты.
        /// </summary>
        const byte dropRelativePointASCIICmdID = 0x7A; //z
        /// <summary>
        /// Код команды сброса абсолютной координаты.
        /// </summary>
        const byte dropAbsolutePointASCIICmdID = 0x5A; //Z

        /// <summary>
        /// The port is passed in by the owning interface, which opens and closes it; this class
        /// only reads from it and writes to it.
        /// </summary>
        SerialPort serialPort;
        /// <summary>
        /// Считает количество принятых байт.
        /// </summary>
        int charsRead;
        /// <summary>
        /// Буфер для принятых байт, размер = 13.
        /// </summary>
        char[] asciiBuffer = new char[charsPerASCIIRead];
        /// <summary>
        /// Буфер для передаваемых на преобразователь байт, размер = 3.
        /// </summary>
        byte[] command = new byte[]
        {
            0x23,
            0x00,
            0x00
        };
        /// <summary>
        /// Флаг нахождения стартового символа посылки.
        /// </summary>
        bool startFound;
        /// <summary>
        /// Считает индекс стартового символа.
        /// </summary>
        int startIndex = -1;

        /// <summary>
        /// Массив степеней десяти.
        /// </summary>
        static readonly int[] powOfTen = 
        {
            1,
            10,
            100,
            1000,
            10000,
            100000,
            1000000,
            10000000,
            100000000,
            1000000000
        };

        /// <summary>
        /// Создает экземпляр класса OBLEMEX.Interfaces.Lir915.AsciiTransceiver.
        /// </summary>
        /// <param name="serialPort">Последовательный порт.</param>
        public AsciiTransceiver(SerialPort serialPort)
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
            // The value is parsed again on every read from whatever the buffer holds, so it is
            // only meaningful right after ReadCoordinate has returned true.
            get { return MakeCoordinate(asciiBuffer); }
        }

        /// <summary>
        /// Заказать сообщение с относительной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void RequireRelativeCoordinate(int encoderAddress)
        {
            CallASCIICommand(readRelativePointASCIICmdID, encoderAddress);
        }
        /// <summary>
        /// Заказать сообщение с абсолютной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void RequireAbsoluteCoordinate(int encoderAddress)
        {
            CallASCIICommand(readAbsolutePointASCIICmdID, encoderAddress);
        }
        /// <summary>
        /// Заказать сообщение с монтажной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void RequireReferenceCoordinate(int encoderAddress)
        {
            CallASCIICommand(readLastReferencePointASCIICmdID, encoderAddress);
        }
        /// <summary>
        /// Сбросить относительную координату в ноль.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void DropRelativeCoordinate(int encoderAddress)
        {
            CallASCIICommand(dropRelativePointASCIICmdID, encoderAddress);
        }
        /// <summary>
        /// Сбросить абсолютную координату в ноль.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        public void DropAbsoluteCoordinate(int encoderAddress)
        {
            CallASCIICommand(dropAbsolutePointASCIICmdID, encoderAddress);
        }

        private void CallASCIICommand(byte commandID, int encoderAddress)
        {
            if (serialPort.IsOpen)
            {
                // The first byte is rewritten on each call, so the frame always starts with this
                // byte, whatever happened to the buffer before.
                command[0] = 0x23;
                // Only the low byte of the address is sent; addresses above 255 wrap around.
                command[1] = (byte)encoderAddress;
                command[2] = commandID;
                // When the port is closed the command is dropped without an error, and the next
                // read then throws.
                serialPort.Write(command, 0, command.Length);
            }
        }

        /// <summary>
        /// This is a state machine spread over several calls: one call finds the start character,
        /// and later calls collect bytes until the stop character arrives. It returns true only on
        /// the call that completes a frame.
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
                if (charsRead < 0)
                {
                    charsRead = 0;
                    throw new IOException("Ошибка при поиске начала посылки.");
                }

                if (charsRead == 0)
                {
                    // A count of zero means a new frame is starting, so the read fills the buffer
                    // from its first slot.
                    charsRead = serialPort.Read(asciiBuffer, 0, charsPerASCIIRead);
                }

                if (asciiBuffer[0] == startToken)
                {
                    // The search is limited to the bytes actually received, so stale characters
                    // left from an earlier frame cannot end this one.
                    int stopIndex = Array.IndexOf(asciiBuffer, stopToken, 0, charsRead);
                    if (stopIndex != -1)
                    {
                        charsRead = 0;
                        result = true;
                        // Any bytes still waiting after the frame are thrown away, so the next
                        // request reads only its own reply.
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                    }
                    else if (charsRead == charsPerASCIIRead)
                    {
                        // The buffer is full but has no stop character, so the frame is dropped
                        // and the search for a start character begins again.
                        startFound = false;
                    }
                    else
                    {
                        // A partial frame is topped up from the slot right after the last byte
                        // received, never past the 13-byte buffer.
                        charsRead += serialPort.Read(asciiBuffer, charsRead, charsPerASCIIRead - charsRead);
                    }
                }
                else
                {
                    startFound = false;
                }
            }
            else
            {
                charsRead = serialPort.Read(asciiBuffer, 0, charsPerASCIIRead);
                // Only the bytes just read are searched; if there is no start character the whole
                // read is discarded.
                startIndex = Array.IndexOf(asciiBuffer, startToken, 0, charsRead);
                if (startIndex != -1)
                {
                    startFound = true;
                    if (startIndex != 0)
                    {
                        // The frame is moved down so the start character sits in slot 0, which the
                        // branch above relies on.
                        for (int i = startIndex; i < charsRead; i++)
                        {
                            asciiBuffer[i - startIndex] = asciiBuffer[i];
                        }
                        charsRead -= startIndex;
                    }
                }
            }
            return result;
        }

        private int MakeCoordinate(char[] ascii)
        {
            long coordinate = int.MaxValue;
            // Searches the whole buffer, including any bytes left over from an earlier frame
            // beyond the current stop character.
            int stopIndex = Array.IndexOf(ascii, stopToken);

            if (stopIndex == -1 || ascii[0] != startToken)
            {
                throw new IOException("Невозможно определить границы пакета данных.");
            }
                
            // A frame holding only the start and stop characters carries no digits, so
            // int.MaxValue is returned.
            if (stopIndex > 1) // начаться с 1-й из-за отсутствия адреса в посылке
            {
                coordinate = 0;
                bool coordinateIsNegative = (ascii[1] == '-');

                // This is the power of ten of the first digit. For ">-123\r" the stop index is 5,
                // so pow = 2 and the digits give 100, 20 and 3.
                int pow = stopIndex - (coordinateIsNegative ? 3 : 2);
                int j = coordinateIsNegative ? 2 : 1;
                while (pow >= 0)
                {
                    // Masking with 0x0F turns an ASCII digit '0'..'9' into its value 0..9.
                    coordinate += ((ascii[j] & 0x0F) * (long)powOfTen[pow]);
                    pow--;
                    j++;
                }
                if (coordinateIsNegative)
                {
                    coordinate *= -1;
                }
            }
            // A ten-digit value above the int range is reported as int.MaxValue, the alarm value.
            return (int)Math.Min(coordinate, int.MaxValue);
        }
    }
}
