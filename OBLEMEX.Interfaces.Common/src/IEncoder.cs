namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Базовый интерфейс, описывающий общие свойства и методы всех Энкодеров 
    /// независимо от интерфейса, которому они принадлежат, типа шкалы и наличия 
    /// обертки.
    /// </summary>
    public interface IEncoder
    {
        /// <summary>
        /// Возвращает отсчет по одной из шкал энкодера. Отсчет отображается в 
        /// целых числах. Дополнительная обработка отсчетов может быть выполнена 
        /// примененым видом отсчетов - <see cref="IEncoderView"/>.
        /// </summary>
        /// <param name="coordinateKey">Естественный или системный отсчет энкодера.</param>
        int this[int coordinateKey]
        {
            // Values are raw integer counts; scaling to units is left to views.
            get;
        }


        /// <summary>
        /// Возвращает количество естественных отсчетов энокдера.
        /// </summary>
        int CoordinateCount { get; }
        /// <summary>
        /// Возвращает цену деления энкодера в микронах.
        /// </summary>
        double Discontinuity { get; }
        /// <summary>
        /// Возвращает адрес энкодера в интерфейсе.
        /// </summary>
        int Address { get; }
        /// <summary>
        /// Предоставляет код состояния энкодера.
        /// </summary>
        int Status { get; }
        /// <summary>
        /// Создает новый вид отсчетов <see cref="IEncoderView"/> по 
        /// заданному типу отсчета координат.
        /// </summary>
        /// <param name="coordinateKey">Тип отсчета координат (естественный 
        /// или системный).</param>
        IEncoderView CreateView(int coordinateKey);
        /// <summary>
        /// Предоставляет тип шкалы энкодера <see cref="EncoderType"/>.
        /// </summary>
        EncoderType EncoderType { get; }
        /// <summary>
        /// Возвращает ссылку на интерфейс энкодера. 
        /// </summary>
        IInterface Interface { get; }

        /// <summary>
        /// Параметры, установленные на интерфейсе при создании энкодера.
        /// </summary>
        string Parameters { get; }
    }
}
