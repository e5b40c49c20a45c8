namespace Brimeto.Ag.FarmModel.AgLeader.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Dictionary helpers the log reader uses to share sections by key.
    /// </summary>
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the value stored under the key; when there is none, the factory makes one and
        /// it is stored first.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> valueFactory)
        {
            if (!dictionary.TryGetValue(key, out TValue value))
            {
                value = valueFactory(key);
                dictionary.Add(key, value);
            }

            return value;
        }

        /// <summary>
        /// Copies every entry of items; an existing key keeps its value unless overwrite is set.
        /// </summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IDictionary<TKey, TValue> items, bool overwrite)
        {
            foreach (var item in items)
            {
                if (overwrite || !dictionary.ContainsKey(item.Key))
                {
                    dictionary[item.Key] = item.Value;
                }
            }
        }
    }
}
