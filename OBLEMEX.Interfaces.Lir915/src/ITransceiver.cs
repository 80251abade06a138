namespace OBLEMEX.Interfaces.Lir915
{
    /// <summary>
    /// Отвечает за принятие и передачу в/на COM-порт сообщений интерфейса в определенном формате.
    /// </summary>
    public interface ITransceiver
    {
        /// <summary>
        /// Возвращает только что принятую координату.
        /// Возвращаемые значения:
        /// |-999 999 999|...|9 999 999 999|, если координата в пределах |-999 999 999|...|9 999 999 999|,
        /// int.MaxValue, если координата за пределами нормы (в этом случае передает признак "аварии" датчика).
        /// </summary>
        int Coordinate { get; }
        /// <summary>
        /// Если поступили необходимые данные, возвращает true,
        /// иначе false.
        /// </summary>
        bool ReadCoordinate();
        /// <summary>
        /// Заказать сообщение с относительной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        void RequireRelativeCoordinate(int encoderAddress);
        /// <summary>
        /// Заказать сообщение с абсолютной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        void RequireAbsoluteCoordinate(int encoderAddress);
        /// <summary>
        /// Заказать сообщение с монтажной координатой.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        void RequireReferenceCoordinate(int encoderAddress);
        /// <summary>
        /// Сбросить относительную координату в ноль.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        void DropRelativeCoordinate(int encoderAddress);
        /// <summary>
        /// Сбросить абсолютную координату в ноль.
        /// </summary>
        /// <param name="encoderAddress">Адрес преобразователя.</param>
        void DropAbsoluteCoordinate(int encoderAddress);
    }
}
