using System;

namespace OBLEMEX.Interfaces.Lir530
{
    /// <summary>
    /// Енкодер для преобразователя LIR-530.
    /// </summary>
    public class Lir530Encoder : OBLEMEX.Interfaces.Common.IEncoder
    {
        /// <summary>
        /// Ключ для индикации.
        /// </summary>
        public const int OutputPointKey = 0;
        /// <summary>
        /// Родитеский интерфейс.
        /// </summary>
        private Lir530Interface parent;
        /// <summary>
        /// Массив координат. Координата для индицаиии находится в массиве под ключом OutputPointKey.
        /// </summary>
        private int[] coordinates;
        /// <summary>
        /// Аддрес енкодера.
        /// </summary>
        private int address;
        /// <summary>
        /// Дискретность результата показаний.
        /// </summary>
        private double discontinuity;
        /// <summary>
        /// Тип преобразователя(линия или угол).
        /// </summary>
        private OBLEMEX.Interfaces.Common.EncoderType encoderType;
        /// <summary>
        /// Строка параметров создания преобразователя.
        /// </summary>
        private string parameters;
        /// <summary>
        /// Статус т.е. информация о состоянии подключения к преобразователю.
        /// </summary>
        private int status;

        /// <summary>
        /// Количество поддерживаемым координат.
        /// </summary>
        public int SupportedCoordinates = 1;

        /// <summary>
        /// Конструктор, доступный внтуру пакета.
        /// </summary>
        /// <param name="parent">Родительский интерфейс.</param>
        /// <param name="initStr">Строка параметров инициализации.</param>
        internal Lir530Encoder(Lir530Interface parent, string initStr)
        {
            // Initialize runs before parent and parameters are assigned, so a failed parse throws
            // and leaves no half-built encoder behind.
            if(Initialize(initStr) == false)
            {
                throw new OBLEMEX.Interfaces.Common.InitializationException("Не удалось создать преобразователь.");
            }

            this.parent = parent;
            this.parameters = initStr;
        }

        /// <summary>
        /// Инициализирует преобразователь.
        /// </summary>
        /// <param name="initStr">Строка параметров инициализации.</param>
        /// <returns>В случае успеха - true, иначе - false.</returns>
        private bool Initialize(string initStr)
        {
            bool isInitialized = false;
            var settings = OBLEMEX.Interfaces.Common.SettingsHelper.MakeDictionary(initStr);
            string param = string.Empty;
		    // discontinuity, address and type are all required; a missing key returns false at
		    // once and the constructor turns that into InitializationException.
		    if(settings.TryGetValue("discontinuity", out param) == true)
 	        {
		        // Double.Parse uses the current culture, so the decimal separator in the parameter
		        // string must match the machine's locale.
		        this.discontinuity = Double.Parse(param);
	        }
	        else
	        {
                return isInitialized;
	        }
		
	        if(settings.TryGetValue("address", out param) == true)
	        {
		        // The address must be a value MakeCoordinate can handle: with a 14-byte frame only
		        // 0..2 stay inside the buffer, and PushButton also rejects anything outside [0;2].
		        this.address = Int32.Parse(param);
	        }
	        else
	        {
                return isInitialized;
	        }
            if (settings.TryGetValue("type", out param) == true)
            {
                // The type is matched case-insensitively; an unknown name throws ArgumentException
                // here rather than returning false.
                this.encoderType = (OBLEMEX.Interfaces.Common.EncoderType)Enum.Parse(typeof(OBLEMEX.Interfaces.Common.EncoderType), param, true);
            }
            else
            {
                return isInitialized;
            }

            // SupportedCoordinates is a public field read at this moment, so changing it
            // afterwards does not resize the array.
            this.coordinates = new int[this.SupportedCoordinates];

            for (int i = 0; i < this.coordinates.Length; i++)
            {
                // Int32.MaxValue is the same "no reading" marker MakeCoordinate returns, so a
                // fresh encoder reads as invalid until a valid frame has been decoded.
                this.coordinates[i] = Int32.MaxValue;
            }

            isInitialized = true;
            return isInitialized;
        }
        #region IEncoder members
        /// <summary>
        /// Индексер для получения текущих значений координат.
        /// </summary>
        /// <param name="coordinateKey">Ключ, под которым координата хранится в массиве.</param>
        /// <returns>Значение координаты.</returns>
        public int this[int coordinateKey]
        {
            // An out-of-range key throws IndexOutOfRangeException; with one coordinate only
            // OutputPointKey (0) is valid.
            get { return this.coordinates[coordinateKey]; }
            set { this.coordinates[coordinateKey] = value; }
        }

        /// <summary>
        /// Количество координат преобразователя.
        /// </summary>
        public int CoordinateCount
        {
            get { return this.coordinates.Length; }
        }

        /// <summary>
        /// Aдрес преобразователя.
        /// </summary>
        public int Address
        {
            get { return this.address; }
        }

        /// <summary>
        /// Дискретность энкодера в миллиметрах.
        /// </summary>
        public double Discontinuity
        {
            get { return this.discontinuity; }
        }

        /// <summary>
        /// Тип измерительного преобразователя измерение углового перемещения или линейного.
        /// </summary>
        public OBLEMEX.Interfaces.Common.EncoderType EncoderType
        {
            get { return this.encoderType; }
        }

        /// <summary>
        /// Родительский интерфейс.
        /// </summary>
        public OBLEMEX.Interfaces.Common.IInterface Interface
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Статус преобразователя(состояние подключения к преобразователю).
        /// </summary>
        public int Status
        {
            // Update writes OK after a decoded frame, IO_TIMEOUT on a read timeout and IO_ERROR on a port error.
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Представление индикатора положения. Для отображения положения.
        /// </summary>
        /// <param name="coordinateKey">Ключ координаты, индикацию по которой необходимо отобразить</param>
        /// <returns>Предсавление индицируемого значения.</returns>
        public OBLEMEX.Interfaces.Common.IEncoderView CreateView(int coordinateKey)
        {
            return new OBLEMEX.Interfaces.Common.EncoderView(this, coordinateKey);   
        }

        /// <summary>
        /// Строка параметров создания объекта.
        /// </summary>
        public string Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// Расширение базового ToString.
        /// </summary>
        /// <returns>Строка параметров создания объекта.</returns>
        public override string ToString()
        {
            return this.parameters;
        }
        #endregion
    }
}
