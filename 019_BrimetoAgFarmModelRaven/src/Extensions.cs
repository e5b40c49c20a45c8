/*
 * Returns the collection's element that equals obj by obj's Equals, or adds obj and returns it
 * when none matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Raven
{
    public static class Extensions
    {
        public static T GetOrAdd<T>(this ICollection<T> collection, T obj) where T: class
        {
            T t = collection.FirstOrDefault(obj.Equals);

            if (t != null)
            {
                return t;
            }

            collection.Add(obj);
            return obj;
        }

    }
}
