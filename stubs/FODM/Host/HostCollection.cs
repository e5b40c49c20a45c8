// Recording stand-in for the FODM desktop host, which can't be had: a keyed list of what the driver added.
using System.Collections;
using System.Collections.Generic;
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// Items in the order they were added, found by key.
    /// </summary>
    public class HostCollection<T> : IfoCollection<T>, IEnumerable<T> where T : class
    {
        private Dictionary<string, T> _byKey = new Dictionary<string, T>();
        private List<T> _items = new List<T>();

        public T this[string key]
        {
            get
            {
                T item;
                return _byKey.TryGetValue(key, out item) ? item : null;
            }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T Add(string key, T item)
        {
            _byKey[key] = item;
            _items.Add(item);
            return item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
