using System;
using System.Collections.Generic;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Шаблон для реализации конкретного интерфейса.
    /// </summary>
    /// <typeparam name="T">Тип энкодера.</typeparam>
    public abstract class GenericInterface<T> : IInterface where T : class, IEncoder
    {
        /// <summary>
        /// Список энкодеров данного интерфейса.
        /// </summary>
        protected List<T> encoders = new List<T>();

        /// <summary>
        /// Возвращает энкодер по адресу.
        /// </summary>
        /// <param name="address">Адрес энкодера.</param>
        /// <returns>Найденный энкодер.</returns>
        protected T GetEncoder(int address)
        {
            // Returns the first encoder with that address, or null when none matches; callers rely
            // on null for "absent".
            return encoders.Find((enc) => enc.Address == address);
        }

        /// <summary>
        /// Метод, вызываемый в реализации интерфейса, который вызывает событие <see cref="ExternalSignalReceived"/>, если оно не нулевое.
        /// </summary>
        /// <param name="address">Адрес интерфейса.</param>
        /// <param name="type">Тип сигнала. (Пока не используется)</param>
        protected void NotifyExternalSignalReceived(int address, int type)
        {
            // The single args instance is reused and overwritten on every call, so a handler must
            // copy Address and Type if it keeps them after returning.
            if (ExternalSignalReceived != null)
            {
                extSignalArgs.Address = address;
                extSignalArgs.Type = type;

                ExternalSignalReceived(this, extSignalArgs);
            }
        }

        /// <summary>
        /// Starts at -1/-1 until the first notification fills it in.
        /// </summary>
        private ExternalSignalEventArgs extSignalArgs = new ExternalSignalEventArgs(-1, -1);
        /// <summary>
        /// Событие вызывающее появление о срабатывании датчика сигнализации.
        /// </summary>
        public event ExternalSignalEventHandler ExternalSignalReceived;

        #region Члены IInterface
        public abstract int ExecuteCommand(int cmd, params object[] args);
        public abstract IEncoder CreateEncoder(string initStr);

        public int Count
        {
            get { return encoders.Count; }
        }

        /// <summary>
        /// Удаляет энкодер из списка энкодеров.
        /// </summary>
        public void RemoveEncoder(T encoder)
        {
            // Locks on the list itself; Dispose takes the same lock. GetEncoder and the
            // enumerators read the list without it.
            lock (encoders)
            {
                encoders.Remove(encoder);
            }
        }

        public void RemoveEncoder(IEncoder encoder)
        {
            // An encoder of another type is ignored instead of raising an error.
            T temp = encoder as T;
            if (temp != null)
                RemoveEncoder(temp);
        }

        public void RemoveEncoder(int address)
        {
            // An unknown address passes null, and List.Remove then removes nothing.
            RemoveEncoder(GetEncoder(address));
        }

        public bool Contains(int address)
        {
            return GetEncoder(address) != null;
        }

        IEncoder IInterface.this[int address]
        {
            get { return GetEncoder(address); }
        }

        public T this[int address]
        {
            get { return GetEncoder(address); }
        }

        public abstract string Parameters { get; }

        /// <summary>
        /// Реакция на опрос интерфейса. Переопределяется во время реализации интерфейса.
        /// </summary>
        public abstract void Update();
        public abstract int Address { get; }
        public abstract string Type { get; }

        /// <summary>
        /// Освобождает ресурсы интерфейса, очищая список энкодеров. 
        /// Этот метод должен вызваться в реализации метода <see cref="IDisposable.Dispose()"/>.
        /// </summary>
        public virtual void Dispose()
        {
            // Derived classes that override Dispose must call this to empty the list.
            lock (encoders)
            {
                encoders.Clear();
            }
        }
        #endregion
        #region Члены IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return encoders.GetEnumerator();
        }

        /// <summary>
        /// Yields from the live list, so changing the list while enumerating makes List's
        /// enumerator throw InvalidOperationException.
        /// </summary>
        IEnumerator<IEncoder> IEnumerable<IEncoder>.GetEnumerator()
        {
            foreach (var item in encoders)
                yield return item;
        }
        #endregion
    }
}
