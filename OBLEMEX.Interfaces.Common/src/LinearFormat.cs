namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Вспомогательный класс, содержащий константы переработки линейных мер.
    /// </summary>
    public static class LinearFormat
    {

        /// <summary>
        /// Константа - перевод микрон в метры.
        /// </summary>
        private const double toMetersFactor = 0.000001;
        /// <summary>
        /// Константа - перевод микрон в сантиметры.
        /// </summary>
        private const double toCentimetersFactor = 0.0001;
        /// <summary>
        /// Константа - перевод микрон в миллиметры.
        /// </summary>
        private const double toMillimetersFactor = 0.001;

        /// <summary>
        /// Возвращает количество метров из микрон.
        /// </summary>
        /// <param name="muMeters">Количество микрон.</param>
        public static double GetMeters(double muMeters)
        {
            // One metre is 1 000 000 µm, so 2500 µm gives 0.0025 m.
            return muMeters * toMetersFactor;
        }

        /// <summary>
        /// Возвращает количество сантиметров из микрон.
        /// </summary>
        /// <param name="muMeters">Количество микрон.</param>
        public static double GetCentimeters(double muMeters)
        {
            // One centimetre is 10 000 µm, so 2500 µm gives 0.25 cm.
            return muMeters * toCentimetersFactor;
        }

        /// <summary>
        /// Возвращает количество миллиметров из микрон.
        /// </summary>
        /// <param name="muMeters">Количество микрон.</param>
        public static double GetMillimeters(double muMeters)
        {
            // One millimetre is 1000 µm, so 2500 µm gives 2.5 mm.
            return muMeters * toMillimetersFactor;
        }
    }
}
