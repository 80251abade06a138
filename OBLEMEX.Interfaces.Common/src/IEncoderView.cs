namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Интерфейс для создания различных типов отображения отсчетов энкодера.
    /// </summary>
    public interface IEncoderView
    {
        /// <summary>
        /// Системный отсчет энкодера, вид которого будет отображаться.
        /// </summary>
        int CoordinateKey { get; set; }
        /// <summary>
        /// Строка вида интерфейса.
        /// </summary>
        string View { get; }
        /// <summary>
        /// Строка формата.
        /// </summary>
        string Format { get; set; }
        /// <summary>
        /// Смещение отсчета вида.
        /// </summary>
        int Offset { get; set; }

        /// <summary>
        /// The encoder whose readings this view shows.
        /// </summary>
        IEncoder Encoder { get; }
    }
}
