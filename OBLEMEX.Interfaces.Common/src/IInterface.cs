using System;
using System.Collections.Generic;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Главный интерфейс, описывающий базовые методы для создания и удаления энкодеров.
    /// </summary>
    public interface IInterface : IDisposable, IEnumerable<IEncoder>
    {
        /// <summary>
        /// Создает энкодер с заданными параметрами.
        /// </summary>
        /// <param name="initStr">Строка параметров для создания энкодера.</param>
        IEncoder CreateEncoder(string initStr);
        /// <summary>
        /// Удаляет энкодер, указанный в параметре.
        /// </summary>
        /// <param name="encoder">Энкодер, который необходимо удалить.</param>
        void RemoveEncoder(IEncoder encoder);
        /// <summary>
        /// Удаляет энкодер, указанный в параметре.
        /// </summary>
        /// <param name="encoderAddress">Адрес удаляемого энкодера.</param>
        void RemoveEncoder(int encoderAddress);
        /// <summary>
        /// Возвращает энкодер с указанным адресом.
        /// </summary>
        /// <param name="encoderAddress">Адрес необходимого энкодера.</param>
        IEncoder this[int encoderAddress] { get; }
        /// <summary>
        /// Передает команду из РПУ или произвольные программные данные.
        /// </summary>
        int ExecuteCommand(int cmd, params object[] args);
        /// <summary>
        /// Проверяет, содержится ли энкодер с заданным адресом в данном интерфейсе.
        /// </summary>
        /// <param name="encoderAddress">Адрес энкодера.</param>
        bool Contains(int encoderAddress);
        /// <summary>
        /// Заставляет интерфейс перечитать данные со своих устройств.
        /// </summary>
        void Update();
        /// <summary>
        /// Возвращает количество энкодеров в данном интерфейсе.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Возвращает адрес интерфейса.
        /// </summary>
        int Address { get; }
        /// <summary>
        /// Возвращает тип интерфейса.
        /// </summary>
        string Type { get; }
        /// <summary>
        /// Возвращает строку инициализации интерфейса.
        /// </summary>
        string Parameters { get; }

        /// <summary>
        /// Событие для уведомления подписчиков о получении внешних данных по входу X3, от датчика сигнализации.
        /// </summary>
        event ExternalSignalEventHandler ExternalSignalReceived;
    }
}
