using System;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Состояние входа X3, от датчика сигнализации.
    /// </summary>
    public class ExternalSignalEventArgs : EventArgs
    {
        private int address;
        private int type;

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="address">Адрес интерфейса, отправившего сообщение.</param>
        /// <param name="type">Тип сообщения. Пока не используется.</param>
        public ExternalSignalEventArgs(int address, int type)
        {
            this.address = address;
            this.type = type;
        }

        /// <summary>
        /// Возвращает адрес интерфейса, отправившего сообщение. Изменять значение можно только внутри библиотеки.
        /// </summary>
        public int Address
        {
            get { return address; }
            // Setters are internal so that GenericInterface can reuse one instance for every
            // event.
            internal set { address = value; }
        }
        /// <summary>
        /// Возвращает тип сообщения. Изменять значение можно только внутри библиотеки.
        /// </summary>
        public int Type
        {
            get { return type; }
            internal set { type = value; }
        }
    }
}
