// Stand-in for the Infragistics controls (namespace Infragistics.Shared): the keyed list that the task bar's collections rest on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
    /// <summary>
    /// A list of objects that can be found by key; tells its owner after every change.
    /// </summary>
    public abstract class KeyedList<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> items = new List<T>();

        protected abstract string KeyOf(T item);

        protected abstract void OnChanged();

        public T this[string key]
        {
            get { return items.Find(item => KeyOf(item) == key); }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T Add(T item)
        {
            items.Add(item);
            OnChanged();
            return item;
        }

        public void AddRange(T[] range)
        {
            items.AddRange(range);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
