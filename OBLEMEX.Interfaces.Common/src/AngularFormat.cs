namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Вспомогательный класс, содержащий константы переработки угловых мер и методы для представления угловых мер в пользовательском формате.
    /// </summary>
    public static class AngularFormat
    {

        /// <summary>
        /// Константа - количество секунд в одном оборота (360 градусов).
        /// </summary>
        public const double SecPerCircle = 1296000;
        /// <summary>
        /// Константа - количество секунд в четверти оборота (90 градусов).
        /// </summary>
        public const double SecPerQuarterCircle = 324000;
        /// <summary>
        /// Константа - количество секунд в одном градусе.
        /// </summary>
        public const double SecPerDegree = 3600;
        /// <summary>
        /// Константа - количество секунд в одной минуте.
        /// </summary>
        public const double SecPerMinute = 60;
        /// <summary>
        /// Возвращает количество секунд из угловой меры.
        /// </summary>
        /// <param name="valueInSecs">Значение угловой меры в секундах.</param>
        public static int GetSeconds(double valueInSecs)
        {
            // Remainder within a minute, truncated; e.g. 3725.9 s gives 5.
            return (int)((valueInSecs % SecPerCircle) % SecPerDegree % SecPerMinute);
        }
        /// <summary>
        /// Возвращает количество градусов из угловой меры.
        /// </summary>
        /// <param name="valueInSecs">Значение угловой меры в секундах.</param>
        public static int GetDegrees(double valueInSecs)
        {
            // Degrees within one turn, truncated; 1299600 s gives 1, not 361.
            return (int)((valueInSecs % SecPerCircle) / SecPerDegree);

        }
        /// <summary>
        /// Возвращает количество минут из угловой меры.
        /// </summary>
        /// <param name="valueInSecs">Значение угловой меры в секундах.</param>
        public static int GetMinutes(double valueInSecs)
        {
            // Minutes within a degree: 3725 s gives 2.
            return (int)((valueInSecs % SecPerCircle) % SecPerDegree / SecPerMinute);
        }
        /// <summary>
        /// Возвращает количество оборотов из угловой меры.
        /// </summary>
        /// <param name="valueInSecs">Значение угловой меры в секундах.</param>
        public static int GetRotations(double valueInSecs)
        {
            // Whole turns, truncated toward zero; 1296000 s gives 1.
            return (int)(valueInSecs / SecPerCircle);
        }
    }
}
