namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Status codes shared by interfaces and encoders. EncoderView shows a reading only when the
    /// status equals OK (0); any other code is shown as "Error".
    /// </summary>
    public static class Status
    {
        /// <summary>
        /// Никаких проблем.
        /// </summary>
        public const int OK = 0;
        /// <summary>
        /// Устройство не отвечает.
        /// </summary>
        public const int IO_TIMEOUT = 1;
        /// <summary>
        /// Проблема при общении с устройством.
        /// </summary>
        public const int IO_ERROR = 2;
        /// <summary>
        /// Ошибка доступа.
        /// </summary>
        public const int IO_ACCESS_ERROR = 3;
        /// <summary>
        /// Срабатывание сигнализации.
        /// </summary>
        public const int ALARM = 4;
        /// <summary>
        /// Ошибка инициализации устройства. Возможно его нет физически, либо проблема с драйвером.
        /// </summary>
        public const int PCI_SETUP_ERROR = 5;
        /// <summary>
        /// Проблема с получением доступа к группе портов. Есть смысл попробовать открыть его снова.
        /// </summary>
        public const int IO_INTERFACE_ERROR = 6;
        /// <summary>
        /// Порт закрыт.
        /// </summary>
        public const int IO_PORT_CLOSED = 7;
    }
}
