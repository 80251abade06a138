using System;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir917
{
    /// <summary>
    /// Адаптер преобразователя ЛИР-917.
    /// </summary>
    public class Lir917Encoder : IEncoder
    {
        /// <summary>
        /// Количество координат у преобразователя ЛИР-917.
        /// </summary>
        public const Int32 SupportedCoordinates = 3;

        /// <summary>
        /// Ключ абсолютной координаты.
        /// </summary>
        public const Int32 AbsolutePointKey = 0;

        /// <summary>
        /// Ключ относительной координаты.
        /// </summary>
        public const Int32 RelativePointKey = 1;

        /// <summary>
        /// Ключ реперной координаты.
        /// </summary>
        public const Int32 ReferencePointKey = 2;

        /// <summary>
        /// Адрес энкодера.
        /// </summary>
		private Int32 address;
        /// <summary>
        /// Дискретность.
        /// </summary>
        private double discontinuity;
        /// <summary>
        /// Тип энкодера.
        /// </summary>
        private EncoderType encoderType;
        /// <summary>
        /// Емкость канала.
        /// </summary>
        private byte capacity;
        /// <summary>
        /// Состояние энкодера.
        /// </summary>
        private int status;
        /// <summary>
        /// Параметры энкодера.
        /// </summary>
        private string parameters;
        /// <summary>
        /// Координаты энкодера.
        /// </summary>
        private int[] coordinates;
        /// <summary>
        /// Родительский ЛИР-917.
        /// </summary>
        private Lir917Interface parent;

        /// <summary>
        /// Создает преобразователь на базе интерфейса ЛИР-917.
        /// </summary>
        /// <param name="initStr">Строка с параметрами преобразователя.</param>
        internal Lir917Encoder(Lir917Interface parent, string initStr)
        {
            // Initialize runs before parent is read, so a bad parameter string fails here even
            // when parent is null. Missing "discontinuity" or "type" yields false and this
            // exception; a malformed value throws from Parse instead.
            if (!Initialize(initStr))
                throw new InitializationException("Не удалось создать преобразователь.");

            this.address = parent.Address;
            this.parent = parent;
            this.parameters = initStr;
        }
		
		/// <summary>
        /// Инициализация преобразователя.
        /// </summary>
        private bool Initialize(string initStr)
        {
            bool result = false;
            // Keys are looked up exactly as written: "discontinuity", "type", "capacity".
            var settings = SettingsHelper.MakeDictionary(initStr);
            string value;
            
            if (settings.TryGetValue("discontinuity", out value))
                discontinuity = Double.Parse(value);
            else
                return result;

            // Enum.Parse ignores case here, so "Linear" and "linear" give the same type.
            if (settings.TryGetValue("type", out value))
                encoderType = (EncoderType)Enum.Parse(typeof(EncoderType), value, true);
            else
                return result;

            // Capacity is optional and defaults to 0; a value outside 0..255 makes Byte.Parse
            // throw.
            if (settings.TryGetValue("capacity", out value))
                capacity = Byte.Parse(value);
            else
                capacity = 0;

            // Every coordinate starts at Int32.MaxValue, the value Parse in Lir917Interface also
            // writes when no reference point has been passed. Until the first successful poll,
            // readers see MaxValue, not 0.
            coordinates = new Int32[SupportedCoordinates];
            for (int i = 0; i < coordinates.Length; i++)
                coordinates[i] = Int32.MaxValue;

            result = true;

            return result;
		}
		
		/// <summary>
        /// Адрес преобразователя.
        /// </summary>
		public Int32 Address
		{
            get { return this.address; }
        }

        /// <summary>
        /// Состояние преобразователя.
        /// </summary>
        public int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
        /// <summary>
        /// Тип преобразователя.
        /// </summary>
        public EncoderType EncoderType
        {
            get { return encoderType; }
        }
        /// <summary>
        /// Количество импульсов на оборот.
        /// </summary>
        public double Discontinuity
        {
            get { return discontinuity; }
        }
        /// <summary>
        /// Емкость канала преобразователя.
        /// </summary>
        public byte Capacity
        {
            get { return capacity; }
        }
        /// <summary>
        /// Возвращает родительский интерфейс.
        /// </summary>
        public IInterface Interface
        {
            get { return parent; }
        }
        /// <summary>
        /// Возвращает значение координаты с указанным ключем.
        /// </summary>
        public int this[int coordinateKey]
        {
            // Valid keys are 0..SupportedCoordinates-1, that is AbsolutePointKey, RelativePointKey
            // and ReferencePointKey; any other key throws IndexOutOfRangeException.
            get { return coordinates[coordinateKey]; }
            // Lir917Interface writes through this setter while holding the encoders lock; a caller
            // writing here from outside bypasses that lock.
            set { coordinates[coordinateKey] = value; }
        }
        /// <summary>
        /// Возвращает количество координат у преобразователя.
        /// </summary>
        public int CoordinateCount
        {
            get { return coordinates.Length; }
        }
        /// <summary>
        /// Возвращает "вид" от преобразователя с заданной координатой.
        /// </summary>
        public IEncoderView CreateView(int coordinateKey)
        {
            return new EncoderView(this, coordinateKey);
        }
        /// <summary>
        /// Параметры преобразователя.
        /// </summary>
        public string Parameters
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

        
    }
}
