using System;
using System.Collections;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the elements of the sequence that are distinct by the given property.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T>(this IEnumerable<T> source, Func<T, object> property)
        {
            // Keeps the first element seen for each key and yields lazily, preserving order. A
            // null key throws from Hashtable.
            var hashTable = new Hashtable();

            foreach (var current in source)
            {
                // The key selector runs twice for each new element, so it should be cheap and
                // return the same key each time.
                if (!hashTable.ContainsKey(property(current)))
                {
                    hashTable.Add(property(current), current);

                    yield return current;
                }

            }
        }
    }
}
