/*
 * Converts optional Unix timestamps in milliseconds to UTC DateTime values; null gives
 * default(DateTime).
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import
{
    public static class UnixTimeConverter
    {
        public static DateTime Convert(long? unixTime)
        {
            if (!unixTime.HasValue)
            {
                return default(DateTime);
            }

            var dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // For example, 1500 adds 1.5 seconds to midnight UTC at the epoch start.
            return dateTime.AddMilliseconds(unixTime.Value);
        }

        public static DateTime Convert(ulong? unixTime)
        {
            if (!unixTime.HasValue)
            {
                return default(DateTime);
            }

            // The unsigned value is cast to long; in the default unchecked context, values above
            // long.MaxValue become negative.
            return UnixTimeConverter.Convert((long)unixTime.Value);
        }
    }
}
