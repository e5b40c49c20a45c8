/*
 * Static extension helpers for task data conversion. They tidy strings and times, test whether a
 * point lies in a polygon, read keys from enum attributes, and convert RxChannel rates between
 * channel units and the integers written to XML. They also cover list and XML attribute helpers,
 * walking device element trees, and function width logic. The rate conversions chain: GetDDI picks
 * a DDI from the channel units, UnitToDDIConversion and GetDDIResolution give factors for that
 * DDI, and ToXmlValue and FromXmlValue multiply by their product or its inverse. GetWidth relies
 * on Overlap to choose between taking the widest function and summing widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal static class TaskDataExtensions
    {
        #region string extensions

        /// <summary>
        /// Checks to see if the string contains the text
        /// </summary>
        /// <param name="source">Source or parent string.</param>
        /// <param name="toCheck">Target string to see if the parent string contains.</param>
        /// <param name="comparisonType">Type of comparison.</param>
        /// <returns>True if string contains comparison string.</returns>
        public static bool Contains(this string source, string toCheck, StringComparison comparisonType)
        {
            // An empty toCheck returns true, because IndexOf finds the empty string at position 0.
            return source.IndexOf(toCheck, comparisonType) >= 0;
        }

        public static string GetNonEmptyValue(this string str)
        {
            // Null or empty input gives the literal "UNKNOWN"; whitespace-only strings pass
            // through unchanged.
            return GetNonEmptyValue(str, "UNKNOWN");
        }

        public static string GetNonEmptyValue(this string str, string defaultValue)
        {
            return string.IsNullOrEmpty(str) ? defaultValue : str;
        }

        #endregion string extensions

        #region DateTime Extensions

        public static DateTime RoundToSecond(this DateTime dt)
        {
            // Rebuilding from the parts drops milliseconds and finer ticks but keeps Kind. So
            // 12:00:00.500 becomes 12:00:01, and 12:00:00.499 stays 12:00:00.
            var actualDt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Kind);
            if (dt.Millisecond >= 500)
            {
                actualDt = actualDt.AddSeconds(1);
            }

            return actualDt;
        }

        #endregion DateTime Extensions

        public static bool ContainsPoint(this Polygon polygon, Point pt)
        {
            bool isFound = false;
            // Only the polygon's first line is tested as the ring. A quick bounding-box check runs
            // before the exact crossing test.
            Line line = polygon.First();
            if (line != null)
            {
                // get bounding box
                double latMin = double.MaxValue;
                double latMax = double.MinValue;
                double longMin = double.MaxValue;
                double longMax = double.MinValue;
                foreach (Point v in line)
                {
                    latMin = Math.Min(latMin, v.Latitude);
                    latMax = Math.Max(latMax, v.Latitude);
                    longMin = Math.Min(longMin, v.Longitude);
                    longMax = Math.Max(longMax, v.Longitude);
                }

                // A null point, or one outside the box, returns false without running the edge
                // loop.
                if (pt != null && pt.Latitude >= latMin && pt.Latitude <= latMax && pt.Longitude >= longMin && pt.Longitude <= longMax)
                {
                    int i = 0;
                    int j = 0;
                    // Even-odd ray cast: j trails i, so every edge (j, i) is visited, including
                    // the closing edge from the last vertex to the first. Each edge that straddles
                    // the point's latitude and crosses east of it flips isFound, so an odd count
                    // means inside. The half-open <= / < test keeps a shared vertex from being
                    // counted twice. It also skips horizontal edges, so the division never sees
                    // equal latitudes.
                    for (i = 0, j = line.Count - 1; i < line.Count; j = i++)
                    {
                        if (((line[i].Latitude <= pt.Latitude && pt.Latitude < line[j].Latitude)
                        || (line[j].Latitude <= pt.Latitude && pt.Latitude < line[i].Latitude))
                        && (pt.Longitude < (line[j].Longitude - line[i].Longitude) * (pt.Latitude - line[i].Latitude) / (line[j].Latitude - line[i].Latitude) + line[i].Longitude))
                        {
                            isFound = !isFound;
                        }
                    }
                }
            }

            return isFound;
        }

        /// <summary>
        /// Looks up the enum field named by the value and returns its single attribute of the
        /// requested type. SingleOrDefault throws if the field carries more than one such
        /// attribute.
        /// </summary>
        private static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            var type = value.GetType();
            var name = Enum.GetName(type, value);
            return type.GetField(name)
                .GetCustomAttributes(false)
                .OfType<TAttribute>()
                .SingleOrDefault();
        }

        public static string GetKey(this CustomSensorType type)
        {
            var attr = type.GetAttribute<CustomSensorKeyAttribute>();
            // Null when the enum member has no CustomSensorKeyAttribute.
            return attr == null ? null : attr.Key;
        }

        /// <summary>
        /// L_m2 maps to DDI 1 and Kg_m2 to 6. Every other unit maps to 11.
        /// </summary>
        internal static ushort GetDDI(this RxChannel rxChannel)
        {
            switch (rxChannel.Units)
            {
                case Units.L_m2: return 1;
                case Units.Kg_m2: return 6;
            }

            return 11;
        }

        /// <summary>
        /// Any DDI other than 1 or 6 gives count_m2, so channels with other units do not
        /// round-trip through GetDDI.
        /// </summary>
        internal static Units GetUnits(this RxChannel rxChannel, ushort ddi)
        {
            switch (ddi)
            {
                case 1: return Units.L_m2;
                case 6: return Units.Kg_m2;
            }

            return Units.count_m2;
        }

        internal static double UnitToDDIConversion(this RxChannel rxChannel, ushort? ddi = null)
        {
            // An explicit ddi overrides the one derived from the channel units. The factor is
            // 1,000,000 for DDIs 1 and 6, and 1 for DDI 11 or any other DDI.
            var ddiValue = (ddi ?? rxChannel.GetDDI());
            switch (ddiValue)
            {
                case 1:
                    return 1000000;

                case 6:
                    return 1000000;

                case 11:
                    return 1;
            }

            return 1;
        }

        internal static double DDIToUnitConversion(this RxChannel rxChannel)
        {
            // Inverse of UnitToDDIConversion, e.g. 0.000001 for L_m2 and 1 for count_m2.
            var ddiResolution = rxChannel.UnitToDDIConversion();
            if (ddiResolution == 0)
            {
                return 1;
            }

            return 1 / ddiResolution;
        }

        /// <summary>
        /// Factor from stored integer back to channel units. For L_m2 it is (1 / 1,000,000) /
        /// 100 = 0.00000001.
        /// </summary>
        internal static double DDIValueToUnitConversion(this RxChannel rxChannel)
        {
            var ddiValueResolution = rxChannel.GetDDIResolution();
            if (ddiValueResolution == 0)
            {
                return 1;
            }

            // For count_m2 this is 1 / 1000 = 0.001.
            return rxChannel.DDIToUnitConversion() / ddiValueResolution;
        }

        /// <summary>
        /// Extra per-DDI multiplier applied on top of the unit scaling: 100 for DDI 1, 1 for DDI 6,
        /// 1000 for DDI 11 and 1 otherwise.
        /// </summary>
        private static double GetDDIResolution(this RxChannel rxChannel, ushort? ddi = null)
        {
            var ddiValue = (ddi ?? rxChannel.GetDDI());
            switch (ddiValue)
            {
                case 1: return 100;
                case 6: return 1;
                case 11: return 1000;
            }

            return 1;
        }

        /// <summary>
        /// For L_m2 the factor is 1,000,000 × 100 = 100,000,000, so 2.5 is stored as
        /// 250,000,000. Results past int range do not fit.
        /// </summary>
        internal static int ToXmlValue(this RxChannel rxChannel, double rawValue)
        {
            var ddiValueResolution = rxChannel.UnitToDDIConversion() * rxChannel.GetDDIResolution();
            // The cast truncates toward zero, so 2.4999999999 L_m2 gives 249,999,999 rather than
            // 250,000,000. Kg_m2 uses 1,000,000 and count_m2 uses 1000.
            return (int)(rawValue * ddiValueResolution);
        }

        internal static double FromXmlValue(this RxChannel rxChannel, int xmlValue)
        {
            var ddiValueResolution = rxChannel.DDIValueToUnitConversion();
            // Uses the inverse of ToXmlValue's factor: for L_m2, 250,000,000 × 0.00000001 gives
            // back 2.5, up to floating-point error.
            return xmlValue * ddiValueResolution;
        }

        internal static void AddSampleValue(this SampleBuilder sample,
            SensorUseValueBuilder value, ISection section, Product product)
        {
            // Appends one sample value that ties the sensor value to its section and product.
            sample.SampleValues.Add(new SampleValueBuilder
            {
                SensorUseValue = value,
                Section = section,
                Product = product
            });
        }

        internal static void AddRange<T>(this System.Collections.Generic.IList<T> list, IEnumerable<T> items)
        {
            // Both arguments are checked before the list is touched, so a null argument leaves the
            // list unchanged.
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // A concrete List<T> uses its own bulk AddRange; any other IList gets items added one
            // at a time in enumeration order.
            if (list is List<T>)
            {
                ((List<T>)(object)list).AddRange(items);
            }
            else
            {
                foreach (var item in items)
                {
                    list.Add(item);
                }
            }
        }

        internal static void SetAttributeValue(this XElement element, string name, int value, int skipValue)
        {
            // When value equals skipValue the call does nothing, so any attribute already on the
            // element stays as it was.
            if (value != skipValue)
            {
                element.SetAttributeValue(name, value);
            }
        }

        internal static string Truncate(this string value, int maxLength)
        {
            // Null and empty strings are returned as is; longer strings keep their first maxLength
            // characters.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }

        internal static string ToIsoXmlString(this DateTime value)
        {
            // MinValue and MaxValue mean "no time" and give null. FFF prints up to three fraction
            // digits and drops trailing zeros, so 2.500 s prints as 02.5 and a whole second prints
            // no fraction.
            return (value == DateTime.MinValue || value == DateTime.MaxValue) ? null :
                value.ToString("yyyy-MM-ddTHH:mm:ss.FFF");
        }

        /// <summary>
        /// Returns the item before and after the first match, with default(T) for a missing side.
        /// For [a, b, c], matching b gives (a, c) and matching a gives (default, b). With no match
        /// it gives (c, default).
        /// </summary>
        internal static Tuple<T, T> FindNeighbors<T>(this IEnumerable<T> items, Predicate<T> matching)
        {
            var previous = default(T);
            var next = default(T);
            using (var it = items.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    if (matching(it.Current))
                    {
                        next = it.MoveNext() ? it.Current : default(T);
                        return new Tuple<T, T>(previous, next);
                    }

                    previous = it.Current;
                }
            }

            return new Tuple<T, T>(previous, next);
        }

        internal static IsoDeviceElement GetChild(this IsoDeviceElement element, IsoDeviceElementType type)
        {
            // First child of the given type, or null if there is none.
            return element.GetChildren().FirstOrDefault(o => o.Type == type);
        }

        internal static IEnumerable<IsoDeviceElement> GetChildren(this IsoDeviceElement element)
        {
            // Scans every element of the device for a matching ParentObjectId. The element itself
            // is excluded in case its parent id equals its own id.
            return element.Device.DeviceElements.Where(o => o.ParentObjectId == element.ObjectId && o != element);
        }
        internal static IEnumerable<IsoDeviceElement> GetChildren(this IsoDeviceElement element, IsoDeviceElementType type)
        {
            // Unlike the untyped overload, this one does not exclude the element itself.
            return element.Device.DeviceElements.Where(o => o.ParentObjectId == element.ObjectId && o.Type == type);
        }

        internal static bool CanBeSection(this TaskDataOffset offset)
        {
            // Both width and center offset are needed to place a section. In-line and vertical
            // offsets may be missing; where sections are built they default to 0 or are left
            // unshifted.
            return offset.MaximumWidth != null && offset.CenterOffset != null;
        }

        /// <summary>
        /// Only functions with a MaximumWidth count, and a missing center is 0. Spans are rounded
        /// to 4 decimals. An overlap is two spans that share any interior width, or two equal
        /// spans. Touching spans, such as width 3 at centers 0 and 3, do not overlap.
        /// </summary>
        internal static bool Overlap(this IEnumerable<TaskDataFunction> functions)
        {
            bool overlaps = false;
            var list = new List<TaskDataFunction>();
            foreach (var dataFunction in functions)
            {
                if (dataFunction.MaximumWidth != null)
                {
                    list.Add(dataFunction);
                }
            }

            if (list.Any())
            {
                overlaps = false;
                // Each pair (i < j) is compared once, and both loops stop at the first overlap.
                // With fewer than two widths the loop never runs, so the result is false.
                for (int i = 0; i < list.Count - 1 && !overlaps; i++)
                {
                    var dataFunction = list[i];
                    double width = dataFunction.MaximumWidth.Value;
                    double? center = dataFunction.CenterOffset;
                    double centerOffset = center ?? 0;
                    // Rounding keeps floating-point noise from making touching spans look
                    // overlapping. Example: width 4 at center 1 spans [-1, 3].
                    double min = Math.Round(centerOffset - (width / 2), 4);
                    double max = Math.Round(centerOffset + (width / 2), 4);
                    for (int j = i + 1; j < list.Count && !overlaps; j++)
                    {
                        var dataFunction2 = list[j];
                        double width2 = dataFunction2.MaximumWidth.Value;
                        double? center2 = dataFunction2.CenterOffset;
                        double centerOffset2 = center2 ?? 0;
                        double min2 = Math.Round(centerOffset2 - (width2 / 2), 4);
                        double max2 = Math.Round(centerOffset2 + (width2 / 2), 4);
                        // Example: [-1, 3] and [2, 5] overlap because 2 lies inside. [0, 3] and
                        // [3, 6] do not, because every comparison is strict.
                        if ((min2 > min) && (min2 < max))
                        {
                            overlaps = true;
                        }
                        else
                        {
                            if ((max2 > min) && (max2 < max))
                            {
                                overlaps = true;
                            }
                            else
                            {
                                if ((min == min2) && (max == max2))
                                {
                                    overlaps = true;
                                }
                                else if ((min2 < max) && (min < max2))
                                {
                                    overlaps = true;
                                }
                            }
                        }
                    }
                }
            }

            return overlaps;
        }

        internal static double? GetWidth(this IEnumerable<TaskDataFunction> functions)
        {
            // Null when there are no functions or none reports a current width.
            double? width = null;
            if (functions.Any())
            {
                // Overlapping functions are treated as covering the same span, so the widest
                // counts. Otherwise the functions lie side by side and their widths add: two
                // functions of width 3 give 6, or 3 if they overlap.
                if (functions.Overlap())
                {
                    foreach (var dataFunction in functions)
                    {
                        var functionWidth = dataFunction.GetCurrentWidth();
                        if (functionWidth != null)
                        {
                            if (width != null)
                            {
                                width = Math.Max(functionWidth.Value, width.Value);
                            }
                            else
                            {
                                width = functionWidth;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var dataFunction in functions)
                    {
                        var functionWidth = dataFunction.GetCurrentWidth();
                        if (functionWidth != null)
                        {
                            if (width != null)
                            {
                                width = width + functionWidth;
                            }
                            else
                            {
                                width = functionWidth;
                            }
                        }
                    }
                }
            }

            return width;
        }

        internal static TaskDataLogSessionTotal GetMaximumTotal(this List<TaskDataLogSessionTotal> totals, ushort ddi)
        {
            // Only totals whose variable's process data has the given DDI are considered.
            var subtotals = totals.Where(o => o.Variable.DeviceProcessData.DDI == ddi);
            if (!subtotals.Any())
            {
                return null;
            }

            // Keeps the largest Value. On a tie the earlier total wins, because > is strict.
            return subtotals.Aggregate((t1, t2) => t1.Value > t2.Value ? t1 : t2);
        }
    }
}
