/*
 * Provides a lazy DistinctBy that yields each item whose selector key has not been seen before, so
 * first occurrences are kept in source order.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(IEnumerable<TSource> source,
                                                            Func<TSource, TKey> selector)
        {
            var distinctKeys = new HashSet<TKey>();

            foreach (var item in source)
            {
                // HashSet.Add returns false for a repeated key, which skips later duplicates under
                // TKey's default equality.
                if (distinctKeys.Add(selector(item)))
                {
                    yield return item;
                }
            }
        }
    }
}
