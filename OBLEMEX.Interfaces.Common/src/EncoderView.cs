using System;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Делегат для метода, преобразующего отсчет энкодера в формат, заданный строкой.
    /// </summary>
    public delegate string FormatHandler();

    /// <summary>
    /// Простая реализация интерфейса <see cref="IEncoderView"/>, делающая видом отсчет энкодера, который был задан в конструкторе.
    /// Вид может быть отформатирован с помощью свойства <see cref="Format"/>. С помощью виртуальных методов может быть 
    /// сделан измененный или дополнительный вид.
    /// </summary>
    public class EncoderView : IEncoderView
    {
        /// <summary>
        /// Вид отсчета координаты энкодера. Полностью переопределен от вида отсчета заложенного в интерфейсе.
        /// </summary>
        private string view = string.Empty;
        /// <summary>
        /// Формат отсчета координаты энкодера.
        /// </summary>
        private string format = string.Empty;
        /// <summary>
        /// Положение отсчета координаты энкодера. Для угловых энкодеров задается в секундах.
        /// </summary>
        protected int offset = 0;

        /// <summary>
        /// Отсчет координаты энкодера.
        /// </summary>
        protected int coordinate = -1;
        /// <summary>
        /// Статус энкодера.
        /// </summary>
        protected int status = -1;
        /// <summary>
        /// Энкодер, отсчет координаты которого является видом.
        /// </summary>
        protected IEncoder encoder;
        /// <summary>
        /// Ссылка на методы для отображения отсчета энкодера.
        /// </summary>
        protected FormatHandler fHandler = null;
        /// <summary>
        /// Коэффициент для перевода целых отсчетов в угловых секундах.
        /// </summary>
        protected double angularFactor;

        /// <summary>
        /// Which reading of the encoder the view shows; passed to the encoder indexer.
        /// </summary>
        private int coordinateKey;

        /// <summary>
        /// Созадет экземпляр вида с заданным энкодером и заданным отсчетом.
        /// </summary>
        /// <param name="parent">Энкодер, от которого создается вид.</param>
        /// <param name="coordinateKey">Системный отсчет, по которому будет создан вид.</param>
        public EncoderView(IEncoder parent, int coordinateKey)
        {
            this.encoder = parent;
            this.coordinateKey = coordinateKey;
            if (encoder.EncoderType == EncoderType.Angular)
            {
                // Arc seconds per count, assuming Discontinuity holds counts per quarter turn for
                // angular encoders; e.g. 3600 gives 324000 / 3600 = 90 seconds per count. A zero
                // Discontinuity makes the factor infinite.
                angularFactor = AngularFormat.SecPerQuarterCircle / encoder.Discontinuity;
            }
            // Setting Format parses it and builds the first cached view, so encoder, key and
            // factor must already be set here.
            Format = "{simple}";
        }

        /// <summary>
        /// Возвращает энкодер, связанный с этим видом.
        /// </summary>
        public IEncoder Encoder
        {
            get { return encoder; }
        }

        /// <summary>
        /// Системный отсчет энкодера, который будет отображаться.
        /// </summary>
        public int CoordinateKey
        {
            get
            {
                return coordinateKey;
            }
            set
            {
                coordinateKey = value;
            }
        }

        /// <summary>
        /// Строка вида интерфейса.
        /// </summary>
        public string View
        {
            get
            {
                // The text is rebuilt only when the reading or the status changed; otherwise the
                // cached string is returned. Changes to offset or format refresh the cache
                // themselves.
                if (coordinate != encoder[coordinateKey] || status != encoder.Status)
                {
                    status = encoder.Status;
                    coordinate = encoder[coordinateKey];
                    RefreshView();
                }
                return view;
            }
            set
            {
                // A text set here is kept only until the next change of reading or status.
                view = value;
            }
        }

        /// <summary>
        /// Формат вида отсчета координаты энкодера.
        /// </summary>
        public string Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
                ParseFormat(format);
            }
        }

        /// <summary>
        /// Возвращает и устанавливает смещение отсчетов энкодера. Для угловых энкодеров в секундах, 
        /// для линейных - внутренние (огрубленные) единицы.
        /// </summary>
        public int Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
                // Refreshes at once so the cached text never shows the old offset.
                RefreshView();
            }
        }

        /// <summary>
        /// Возвращает видимое представление отсчета энкодера.
        /// </summary>
        public override string ToString()
        {
            return View;
        }

        /// <summary>
        /// Перерисовывает вид в соответствии с форматом и кэшсирует его.
        /// </summary>
        public void RefreshView()
        {
            view = MakeView();
        }

        /// <summary>
        /// Метод формирующий вид согласно целочисленному отсчету и формату.
        /// </summary>
        /// <returns>Вид отсчета.</returns>
        protected virtual string MakeView()
        {
            // The order of checks gives priority: a bad status wins over a missing handler, and
            // int.MaxValue as a reading is shown as "No point".
            if (status == Common.Status.OK)
                if (fHandler != null)
                    if (coordinate != int.MaxValue)
                        return fHandler();
                    else
                        return "No point";
                else
                    return "No format";
            else
                return "Error";
        }

        /// <summary>
        /// Метод для разбора формата и установки реакции на отображение отсчета.
        /// </summary>
        /// <param name="frmt">Команда для создания нового представления.</param>
        protected virtual void ParseFormat(string frmt)
        {
            // Matching is exact and case-sensitive; any unknown string falls back to the plain
            // count instead of failing.
            switch (frmt)
            {
                case "A{degrees.minutes.seconds}":
                    fHandler = ToDMSFormat;
                    break;
                case "A{rotations.degrees.minutes.seconds}":
                    fHandler = ToRDMSFormat;
                    break;
                case "L{micrometers}":
                    fHandler = ToMUMFormat;
                    break;
                case "L{millimeters}":
                    fHandler = ToMMFormat;
                    break;
                case "L{centimeters}":
                    fHandler = ToCMFormat;
                    break;
                case "L{meters}":
                    fHandler = ToMFormat;
                    break;
                case "{simple}":
                default:
                    fHandler = ToSimpleFormat;
                    break;
            }
            RefreshView();
        }

        /// <summary>
        /// Отображает виде градусов, минут и сенкунд.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToDMSFormat()
        {
            // Offset is added in arc seconds after scaling; the sign is taken first because the
            // helpers work on the absolute value, e.g. -3661 seconds shows as "-001°01´01´´".
            double secs = coordinate * angularFactor + offset;
            char sign = secs < 0 ? '-' : ' ';
            secs = Math.Abs(secs);
            return string.Format("{0}{1}°{2}´{3}´´",
                sign,
                AngularFormat.GetDegrees(secs).ToString("000"),
                AngularFormat.GetMinutes(secs).ToString("00"),
                AngularFormat.GetSeconds(secs).ToString("00"));
        }

        /// <summary>
        /// Отображает в виде оборотов, градусов, минут и сенкунд.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToRDMSFormat()
        {
            // Same as the degrees view but with whole turns first; degrees are taken within a
            // turn, so 1299600 seconds gives 1/001°00´00´´.
            var secs = coordinate * angularFactor + offset;
            char sign = secs < 0 ? '-' : ' ';
            secs = Math.Abs(secs);
            return string.Format("{0}{1}/{2}°{3}´{4}´´",
                sign,
                AngularFormat.GetRotations(secs).ToString(),
                AngularFormat.GetDegrees(secs).ToString("000"),
                AngularFormat.GetMinutes(secs).ToString("00"),
                AngularFormat.GetSeconds(secs).ToString("00"));
        }

        /// <summary>
        /// Отображает в виде микрон с одним знаком после запятой.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToMUMFormat()
        {
            // Count times division price gives micrometres; offset is then added in the same
            // units, e.g. 1234 * 0.5 + 0 = "617.0 мкм".
            return (coordinate * encoder.Discontinuity + offset).ToString("0.0") + " мкм";
        }

        /// <summary>
        /// Отображает в виде мм с четырьмя знаками после запятой.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToMMFormat()
        {
            // Micrometres to millimetres: 617 µm gives "0.6170 мм".
            var mum = coordinate * encoder.Discontinuity + offset;
            return LinearFormat.GetMillimeters(mum).ToString("0.0000") + " мм";
        }

        /// <summary>
        /// Отображает в виде см с пятью знаками после запятой.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToCMFormat()
        {
            // 617 µm gives "0.06170 см".
            var mum = coordinate * encoder.Discontinuity + offset;
            return LinearFormat.GetCentimeters(mum).ToString("0.00000") + " см";
        }

        /// <summary>
        /// Отображает в виде м с семью знаками после запятой.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToMFormat()
        {
            // 617 µm gives "0.0006170 м".
            var mum = coordinate * encoder.Discontinuity + offset;
            return LinearFormat.GetMeters(mum).ToString("0.0000000") + " м";
        }

        /// <summary>
        /// Отображает прямой отсчет.
        /// </summary>
        /// <returns>Строку с отсчетом энкодера.</returns>
        protected virtual string ToSimpleFormat()
        {
            return coordinate.ToString();
        }
    }
}
