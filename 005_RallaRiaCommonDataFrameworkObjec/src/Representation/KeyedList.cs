using System;
using System.Collections;
using System.Collections.Generic;

namespace RallaRia.Representation
{
    /// <summary>
    /// A list whose items can also be looked up by their domain id (text) and, where the items
    /// have one, by their numeric domain tag. A key that is not in the list gives null.
    /// </summary>
    public class KeyedList<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> _items = new List<T>();
        private readonly Dictionary<string, T> _byKey = new Dictionary<string, T>();
        private readonly Dictionary<int, T> _byTag = new Dictionary<int, T>();
        private readonly Func<T, string> _keySelector;
        private readonly Func<T, int?> _tagSelector;

        public KeyedList(Func<T, string> keySelector, Func<T, int?> tagSelector = null)
        {
            _keySelector = keySelector;
            _tagSelector = tagSelector;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[string key]
        {
            get
            {
                T item;
                return key != null && _byKey.TryGetValue(key, out item) ? item : null;
            }
        }

        public T this[int tag]
        {
            get
            {
                T item;
                return _byTag.TryGetValue(tag, out item) ? item : null;
            }
        }

        /// <summary>
        /// Adds the item; an item whose key or tag is already present replaces the earlier one in
        /// the lookups.
        /// </summary>
        public void Add(T item)
        {
            _items.Add(item);
            _byKey[_keySelector(item)] = item;
            var tag = _tagSelector == null ? null : _tagSelector(item);
            if (tag.HasValue)
            {
                _byTag[tag.Value] = item;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
