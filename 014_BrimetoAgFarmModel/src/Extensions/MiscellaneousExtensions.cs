using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;



namespace Brimeto.Ag.FarmModel.Extensions
{
    /// <summary>
    /// Extension methods for miscellaneous classes
    /// </summary>
    public static class MiscellaneousExtensions
    {
        /// <summary>
        /// Convert a list of T to a list that can be used by a read-only context
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">The list of type T</param>
        /// <returns>A read-only list</returns>
        public static System.Collections.ObjectModel.ReadOnlyCollection<T> ToReadOnlyList<T>(this IEnumerable<T> list)
        {
            // ToList copies the items once, so later changes to the source do not show in the
            // returned collection.
            return new System.Collections.ObjectModel.ReadOnlyCollection<T>(list.ToList());
        }

        /// <summary>
        /// Converts a generic enumerable list of IDisposable items into a DisposableList
        /// </summary>
        /// <typeparam name="T">IDisposable</typeparam>
        /// <param name="list">List of IDisposable items</param>
        /// <returns>A list that is disposable</returns>
        public static DisposableList<T> ToDisposableList<T>(this IEnumerable<T> list) where T : IDisposable
        {
            return new DisposableList<T>(list);
        }

        /// <summary>
        /// Reverse iterator from index to 0, inclusive.
        /// </summary>
        /// <typeparam name="T">Type of list objects</typeparam>
        /// <param name="list">List to iterate on</param>
        /// <param name="index">Index to start from (counts down)</param>
        /// <returns>Enumeration of list items from index to 0, inclusive</returns>
        public static IEnumerable<T> ReverseFrom<T>(this IList<T> list, int index)
        {
            // The index must be below list.Count or the indexer throws. A negative index yields
            // nothing. Nothing runs until the result is enumerated.
            for (var i = index; i >= 0; i--)
            {
                yield return list[i];
            }
        }

        /// <summary>
        /// Finds an existing object in the IList or adds the object to the IList.
        /// Returns index of the list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int FindOrAdd<T>(this IList<T> list, T obj)
        {
            // IndexOf uses the element's equality, so an equal object already in the list is
            // reused and no duplicate is added.
            var index = list.IndexOf(obj);
            if (index >= 0)
            {
                return index;
            }

            list.Add(obj);

            return list.Count - 1;
        }

        /// <summary>
        /// Determines if at the end of a stream
        /// </summary>
        /// <param name="stream">A System.IO.Stream</param>
        /// <returns>true if at the end of a stream; else false</returns>
        public static bool IsEndOfFile(this Stream stream)
        {
            // Position and Length need a seekable stream; a non-seekable stream throws
            // NotSupportedException here.
            return stream.Position == stream.Length;
        }

        /// <summary>
        /// Determines if at the end of a stream
        /// </summary>
        /// <param name="reader">A System.IO.BinaryReader</param>
        /// <returns>true if at the end of a stream; else false</returns>
        public static bool IsEndOfFile(this BinaryReader reader)
        {
            return IsEndOfFile(reader.BaseStream);
        }

        /// <summary>
        /// Utc and Local values keep their own zone. Only Unspecified values use defaultTimeZone,
        /// e.g. 10:00 Unspecified with a UTC-6 default gives 16:00 UTC. A null default with an
        /// Unspecified value makes the conversion throw.
        /// </summary>
        public static DateTime ConvertTimeToUtc(this DateTime dateTime, TimeZoneInfo defaultTimeZone)
        {
            return TimeZoneInfo.ConvertTimeToUtc(dateTime, GetTimeZoneInfo(dateTime.Kind, defaultTimeZone));
        }

        static TimeZoneInfo GetTimeZoneInfo(DateTimeKind dateTimeKind, TimeZoneInfo defaultTimeZone)
        {
            switch (dateTimeKind)
            {
                case DateTimeKind.Utc:
                    return TimeZoneInfo.Utc;
                case DateTimeKind.Local:
                    return TimeZoneInfo.Local;
                default:
                    return defaultTimeZone;
            }
        }
    }
}
