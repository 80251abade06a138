using System;
using System.Collections.Generic;

using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir915
{
    /// <summary>
    /// Класс-описатель преобразователя для интерфейса с протоколом lir915.
    /// Хранит координаты.
    /// </summary>
    public class Lir915Encoder : IEncoder
    {
        /// <summary>
        /// Количество поддерживаемых "координат".
        /// </summary>
        public const int SupportedCoordinates = 3; //abs, rel и mont
        /// <summary>
        /// Ключ для абсолютной координаты.
        /// </summary>
        public const int AbsolutePointKey = 0;
        /// <summary>
        /// Ключ для относительной координаты.
        /// </summary>
        public const int RelativePointKey = 1;
        /// <summary>
        /// Ключ для монтажной координаты.
        /// </summary>
        public const int ReferencePointKey = 2;
        /// <summary>
        /// Адрес преобразователя.
        /// </summary>
        int address;
        /// <summary>
        /// Дискретность датчика в ед. измерения.
        /// </summary>
        double discontinuity;
        /// <summary>
        /// Тип датчика (линейный или угловой).
        /// </summary>
        EncoderType encoderType;
        /// <summary>
        /// Грань автоматического перехода между полюсами.
        /// </summary>
        byte capacity;
        /// <summary>
        /// Флаг использования сигнала "авария" датчика для ретрансляции эллипсу.
        /// </summary>
        bool usingAlarmBit;
        /// <summary>
        /// Дополнительная грань для разворотов по типу РДМС. У линейных не используется.
        /// </summary>
        byte extCapacity;
        /// <summary>
        /// Строка параметров, использованная для создания датчика
        /// </summary>
        string parameters;
        /// <summary>
        /// Массив координат SupportedCoordinates.
        /// </summary>
        int[] coordinates;
        /// <summary>
        /// Статус датчика.
        /// </summary>
        int status;
        /// <summary>
        /// Интерфейс, к которому привязан датчик.
        /// </summary>
        Lir915Interface parent;
        /// <summary>
        /// Получен ли сигнал "авария" в теле координаты.
        /// </summary>
        bool gotAlarmBit;
        /// <summary>
        /// Маска для выделения бита "авария" из координаты.
        /// </summary>
        int alarmBitMask = int.MaxValue;

        /// <summary>
        /// Создает экземпляр класса OBLEMEX.Interfaces.Lir915.Lir915Encoder.
        /// </summary>
        /// <param name="parent">Экземпляр интерфейса, к которому привязывается датчик.</param>
        /// <param name="initStr">Строка параметров, на основе которой создается датчик.</param>
        internal Lir915Encoder(Lir915Interface parent, string initStr)
        {
            // Parsing happens before the parent is stored, so a failed setup never leaves a
            // half-filled encoder in use.
            if (!Initialize(initStr))
            {
                throw new InitializationException("Не удалось создать преобразователь.");
            }
            this.parent = parent;
            parameters = initStr;
        }

        private bool Initialize(string initStr)
        {
            bool result = false;

            Dictionary<string, string> settings = SettingsHelper.MakeDictionary(initStr);
            string value;

            //необходимые ключи
            if (settings.TryGetValue("discontinuity", out value))
            {
                // The value is parsed with the current culture's number format, and a malformed
                // value throws here rather than returning false.
                discontinuity = double.Parse(value);
            }
            else
            {
                return result;
            }
            if (settings.TryGetValue("address", out value))
            {
                address = int.Parse(value);
            }
            else
            {
                return result;
            }
            if (settings.TryGetValue("type", out value))
            {
                // The type name is matched without regard to case, and an unknown name throws.
                encoderType = (EncoderType)Enum.Parse(typeof(EncoderType), value, true);
            }
            else
            {
                return result;
            }
            if (settings.TryGetValue("data_capacity", out value))
            {
                capacity = byte.Parse(value);
            }
            else //данные передаются мат. данными 
            {
                capacity = 0;
            }
            // A capacity of zero means the coordinates arrive as plain numbers, so the alarm bit
            // and extended capacity keys are ignored and keep their defaults.
            if (capacity != 0)
            {
                //необязательные ключи
                if (settings.TryGetValue("use_alarm_bit", out value))
                {
                    usingAlarmBit = bool.Parse(value);
                    if (usingAlarmBit)
                    {
                        // The alarm flag is the bit just above the data bits, e.g. capacity 16
                        // gives mask 0x10000.
                        alarmBitMask = 1 << capacity;
                    }
                }
                else
                {
                    usingAlarmBit = false;
                }

                if (settings.TryGetValue("ext_capacity", out value))
                {
                    extCapacity = byte.Parse(value);
                }
                else
                {
                    extCapacity = 0;
                }

                if (encoderType == EncoderType.Angular)
                {
                    // For angular encoders with a capacity, the configured discontinuity is
                    // replaced by the number of counts per turn.
                    discontinuity = 1L << capacity;
                }
            }
            
            coordinates = new int[SupportedCoordinates];
            //координаты должны быть в пределах: -999 999 999...9 999 999 999
            //поэтому записывается заведомо невозможное значение
            for (int i = 0; i < coordinates.Length; i++)
            {
                // Parsed readings stay within -999 999 999 to 9 999 999 999, so int.MaxValue marks
                // a position that has not been read yet.
                coordinates[i] = int.MaxValue;
            }

            result = true;                
            return result;
        }

        /// <summary>
        /// Грань автоматического перехода между разворотами.
        /// </summary>
        public byte Capacity
        {
            get { return capacity; }
        }
        /// <summary>
        /// Дополнительная грань для разворотов по типу РДМС.
        /// Для линейных равна нулю.
        /// </summary>
        public byte ExtendedCapacity
        {
            get { return extCapacity; }
        }
        /// <summary>
        /// Использует ли датчик возможность вывода бита "авария" в координату.
        /// </summary>
        public bool UsingAlarmBit
        {
            get { return usingAlarmBit; }
        }
        /// <summary>
        /// Получает значение бита "авария" в координатах датчика.
        /// </summary>
        public bool GotAlarmBit
        {
            get { return gotAlarmBit; }
        }

        /// <summary>
        /// Статус работы с датчиком.
        /// </summary>
        public int Status 
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Адрес датчика в сети интерфейса.
        /// </summary>
        public int Address
        {
            get { return address; }
        }
        /// <summary>
        /// Дискретность датчика в единицах измерения.
        /// </summary>
        public double Discontinuity
        {
            get { return discontinuity; }
        }
        /// <summary>
        /// Тип датчика (линейный или угловой).
        /// </summary>
        public EncoderType EncoderType
        {
            get { return encoderType; }
        }
        /// <summary>
        /// Интерфейс, к которому привязан датчик.
        /// </summary>
        public IInterface Interface 
        { 
            get { return parent; } 
        }
        /// <summary>
        /// Доступ по ключу к значениям координат датчика.
        /// Значением может выступать число в двоичный код для использования битовых операций.
        /// </summary>
        /// <param name="coordinateKey"></param>
        /// <returns></returns>
        public int this[int coordinateKey]
        {
            // The key must be 0..2 (absolute, relative, reference); any other key throws from the
            // array.
            get { return coordinates[coordinateKey]; }
            set 
            {
                // Without the alarm bit the mask stays int.MaxValue, and the value is stored
                // exactly as given.
                if (usingAlarmBit == false)
                {
                    coordinates[coordinateKey] = value;
                }
                else
                {
                    // The alarm flag reflects the most recent write to any coordinate, not one
                    // flag per key.
                    if ((value & alarmBitMask) != 0)
                    {
                        gotAlarmBit = true;
                    }
                    else
                    {
                        gotAlarmBit = false;
                    }
                    //записать в координату, очистив сначала бит "авария"
                    coordinates[coordinateKey] = value & ~alarmBitMask;
                }
            }
        }
        /// <summary>
        /// Количество координат.
        /// </summary>
        public int CoordinateCount
        {
            get { return coordinates.Length; }
        }

        public IEncoderView CreateView(int coordinateKey)
        {
            return new Lir915EncoderView(this, coordinateKey);
        }

        public string Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Возвращает строку, на основе которой создавался датчик.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return parameters;
        }
    }
}
