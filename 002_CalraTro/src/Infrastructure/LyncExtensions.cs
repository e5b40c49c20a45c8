/*
 * Splits a sequence lazily into consecutive groups of size elements, so seven items with size 3
 * give groups of 3, 3 and 1. Each full group is its own array, because bucket is reset to null and
 * reallocated for the next item.
 */
using System.Collections.Generic;
using System.Linq;

namespace CalraTro.Infrastructure
{
    public static class LyncExtensions
    {
        public static IEnumerable<IEnumerable<TSource>> Batch<TSource>(
        this IEnumerable<TSource> source, int size)
        {
            TSource[] bucket = null;
            var count = 0;

            foreach (var item in source)
            {
                if (bucket == null)
                    bucket = new TSource[size];

                bucket[count++] = item;
                if (count != size)
                    continue;

                yield return bucket;

                bucket = null;
                count = 0;
            }

            // Return the last bucket with all remaining elements
            if (bucket != null && count > 0)
                yield return bucket.Take(count);
        }
    }
}
