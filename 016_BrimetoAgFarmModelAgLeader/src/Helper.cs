/*
 * Extension and mapping helpers used to build the farm model from AgLeader data. They log to a
 * summary, pick the earliest or latest usable timestamp, convert AgLeader enums, units and vehicle
 * types to farm-model values, and build a field's boundary from the reader's boundary files.
 * Key/value lists are treated as small property bags: values are read by type, replaced or
 * accumulated in place. None of the methods keep state between calls except the static epoch value
 * used by the timestamp check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Point = Brimeto.Ag.FarmModel.Spatial.Point;
using Polygon = Brimeto.Ag.FarmModel.Spatial.Polygon;
using MultiPolygon = Brimeto.Ag.FarmModel.Spatial.MultiPolygon;
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    internal static class Helper
    {
        /// <summary>
        /// Lower bound for usable timestamps; IsValid rejects anything at or before this instant.
        /// </summary>
        public static readonly DateTime UTCEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A null summary makes logging a no-op, so callers can pass null when they don't collect
        /// messages.
        /// </summary>
        public static void LogMessage(this Summary summary, string message)
        {
            if (summary == null) { return; }
            summary.LogMessages.Add(new LogMessage { Message = message });
        }

        public static bool IsValid(this DateTime dt)
        {
            // DateTime comparison uses ticks only, so a Local or Unspecified value is compared as
            // if it were UTC.
            return dt != DateTime.MinValue && dt != DateTime.MaxValue && dt > UTCEpoch;
        }

        /// <summary>
        /// Folds the sequence pairwise, keeping a valid running value. A valid value is replaced
        /// only by a valid one that the comparer does not prefer. An invalid running value takes
        /// the next item. If both the running value and the next item are invalid, the result
        /// resets to dtDefault. A sequence with one item returns that item even if it is invalid.
        /// Example with a "less than" comparer and valid times A earlier than B: [MinValue, B, A]
        /// gives B at the second step, then A.
        /// </summary>
        public static DateTime GetValid(this IEnumerable<DateTime> datetimes, DateTime dtDefault, Func<DateTime, DateTime, bool> comparer)
        {
            if (!datetimes.Any()) { return dtDefault; }

            DateTime dt = datetimes.FirstOrDefault();
            foreach (DateTime dt2 in datetimes.Skip(1))
            {
                // With MinValue as the default, a later valid item can still replace the reset
                // value through the next branch.
                if (!dt.IsValid() && !dt2.IsValid()) { dt = dtDefault; }
                else if (!dt.IsValid()) { dt = dt2; }
                else if (dt2.IsValid())
                {
                    // When the comparer returns false, including on equal values, the later item
                    // wins.
                    dt = comparer(dt, dt2) ? dt : dt2;
                }
            }
            return dt;
        }

        public static DateTime GetValidMin(this IEnumerable<DateTime> datetimes)
        {
            // An empty sequence, or one with no valid entries, gives DateTime.MinValue.
            return datetimes.GetValid(DateTime.MinValue, (dt1, dt2) => dt1 < dt2);
        }

        public static DateTime GetValidMax(this IEnumerable<DateTime> datetimes)
        {
            // The default is MinValue here too, so callers can test the result with IsValid.
            return datetimes.GetValid(DateTime.MinValue, (dt1, dt2) => dt1 > dt2);
        }

        public static bool Contains(this string source, string toCheck, StringComparison comparisonType)
        {
            // An empty toCheck matches at index 0, so it always returns true.
            return source.IndexOf(toCheck, comparisonType) >= 0;
        }

        public static AgLVMonitorCompatibilityType ToAgLeader(this MonitorCompatibility mc)
        {
            // The cast keeps the numeric value, so both enums must assign matching numbers to
            // their members.
            return (AgLVMonitorCompatibilityType)mc;
        }

        public static AgLVGeodeticPoint ToAgLeader(this Point point)
        {
            // The constructor takes longitude before latitude. A missing altitude becomes 0.
            return new AgLVGeodeticPoint(point.Longitude, point.Latitude, point.Altitude ?? 0);
        }

        /// <summary>
        /// The group type decides first: liquid fertilizer mix is liquid, and chemical herbicide
        /// and pesticide are solid. Only other groups fall back to the unit's dimension. Any
        /// dimension other than volume, mass or count leaves the form Unknown.
        /// </summary>
        public static ProductForm GetProductForm(AgLVProductGroupType alGroupType, AgLVUnit units)
        {
            var form = ProductForm.Unknown;
            switch (alGroupType)
            {
                case AgLVProductGroupType.LiquidFertilizerMix:
                    form = ProductForm.Liquid;
                    break;
                case AgLVProductGroupType.ChemicalHerbicide:
                case AgLVProductGroupType.ChemicalPesticide:
                    form = ProductForm.Solid;
                    break;
                default:
                    switch (units.UnitDimension)
                    {
                        case AgLVUnit.UnitDimensionType.UnitDimension_Volume:
                            form = ProductForm.Liquid;
                            break;
                        case AgLVUnit.UnitDimensionType.UnitDimension_Mass:
                            form = ProductForm.Solid;
                            break;
                        case AgLVUnit.UnitDimensionType.UnitDimension_Number:
                            form = ProductForm.Solid;
                            break;
                    }
                    break;
            }
            return form;
        }

        /// <summary>
        /// A one-to-one mapping of usage types. Any usage type not listed gives UNKNOWN.
        /// </summary>
        public static ChemicalType GetChemicalType(AgLVProductUsageType usageType)
        {
            switch (usageType)
            {
                case AgLVProductUsageType.Fertilizer:
                    return ChemicalType.Fertilizer;
                case AgLVProductUsageType.Seed:
                    return ChemicalType.Seed;
                case AgLVProductUsageType.ProductUsageType_TypeInsecticide:
                    return ChemicalType.Insecticide;
                case AgLVProductUsageType.ProductUsageType_TypeFungicide:
                    return ChemicalType.Fungicide;
                case AgLVProductUsageType.ProductUsageType_TypeHerbicide:
                    return ChemicalType.Herbicide;
                case AgLVProductUsageType.ProductUsageType_TypePGR:
                    return ChemicalType.Growth_Regulator;
                case AgLVProductUsageType.ProductUsageType_TypeMicronutrient:
                    return ChemicalType.Lime;
                case AgLVProductUsageType.ProductUsageType_TypeAdjuvant:
                    return ChemicalType.Adjuvent;
                default:
                    return ChemicalType.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns the total quantity unit for each dimension. GetProductRateUnits returns the
        /// per-square-metre form of the same unit.
        /// </summary>
        public static Units GetProductUnits(AgLVUnit units)
        {
            switch (units.UnitDimension)
            {
                case AgLVUnit.UnitDimensionType.UnitDimension_Volume:
                    return Units.L;
                case AgLVUnit.UnitDimensionType.UnitDimension_Number:
                    return Units.count;
                case AgLVUnit.UnitDimensionType.UnitDimension_Mass:
                    return Units.Kg;
                default:
                    return Units.UNKNOWN;
            }
        }

        public static Units GetProductRateUnits(this AgLVUnit units)
        {
            switch (units.UnitDimension)
            {
                case AgLVUnit.UnitDimensionType.UnitDimension_Volume:
                    return Units.L_m2;
                case AgLVUnit.UnitDimensionType.UnitDimension_Number:
                    return Units.count_m2;
                case AgLVUnit.UnitDimensionType.UnitDimension_Mass:
                    return Units.Kg_m2;
                default:
                    return Units.UNKNOWN;
            }
        }

        /// <summary>
        /// Unknown vehicles count as tractors. Combines, user-defined vehicles and any type not
        /// listed fall through to Harvest.
        /// </summary>
        public static VehicleType GetVehicleType(AgLVObjMgmtVehicle alVehicle)
        {
            switch (alVehicle.VehicleType)
            {
                case AgLVVehicleType.VehicleTypeTractor:
                case AgLVVehicleType.VehicleTypeUnknown:
                case AgLVVehicleType.VehicleType4WDTractor:
                    return VehicleType.Tractor;
                case AgLVVehicleType.VehicleTypeFertilizerApplicationRig:
                    return VehicleType.Application;
                case AgLVVehicleType.VehicleTypeHarvester:
                    return VehicleType.Harvest;
                case AgLVVehicleType.VehicleTypeChemicalApplicationRig:
                case AgLVVehicleType.VehicleTypeHighClearanceSprayerMower:
                    return VehicleType.Application;
                case AgLVVehicleType.VehicleTypeCombine:
                case AgLVVehicleType.VehicleTypeFromUser:
                default:
                    return VehicleType.Harvest;
            }
        }

        /// <summary>
        /// Uses only the first boundary file whose FieldID equals the field's Guid. With no match,
        /// or no outer regions, the field's boundary is set to null. If every region is empty, it
        /// is set to an empty MultiPolygon.
        /// </summary>
        public static void LoadBoundary(this Field field, AgLVFileReader alFileReader)
        {
            MultiPolygon boundary = null;
            var alBoundary = alFileReader.BoundaryFileList.FirstOrDefault(b => b.FieldID == field.Guid);
            if (alBoundary != null && alBoundary.OuterRegionList.Any())
            {
                boundary = new MultiPolygon();
                foreach (var region in alBoundary.OuterRegionList)
                {
                    if (region.RegionPointList.Any())
                    {
                        var polygon = new Polygon();
                        var line = new Spatial.Line(region.RegionPointList.Select(p => p.ToFarmModel()));
                        // The outer ring is added before the inner rings, so it is the polygon's
                        // first line.
                        if (line.Any()) { polygon.Add(line); }

                        foreach (var irgn in region.InnerRegionList)
                        {
                            if (irgn.RegionPointList.Any())
                            {
                                // Inner-ring points are added in reverse order, so holes wind
                                // opposite to their source order.
                                var iline = new Spatial.Line(irgn.RegionPointList.AsEnumerable().Reverse().Select(p => p.ToFarmModel()));
                                if (iline.Any()) { polygon.Add(iline); }
                            }
                        }
                        // Regions that produced no line are skipped rather than added as empty
                        // polygons.
                        if (polygon != null && polygon.Any()) { boundary.Add(polygon); }
                    }
                }
            }
            field.Boundary = boundary;
        }

        public static double AddReported(this ValueTotals totals, double value)
        {
            // A null Reported is treated as 0 before adding, so the first call sets the total to
            // value.
            totals.Reported = totals.Reported ?? 0;
            totals.Reported = totals.Reported + value;
            return totals.Reported.Value;
        }

        public static T Get<T>(this IList<KeyValuePair<string, object>> collection, string key, T defaultValue) where T : struct
        {
            // A missing key yields a default pair whose Value is null, which returns the default.
            var value = collection.FirstOrDefault(p => p.Key == key).Value;
            // The type test is exact for boxed values: a stored int read with T = double returns
            // defaultValue, not a converted number.
            if (value == null || !(value is T)) { return defaultValue; }
            return (T)value;
        }

        public static void Update(this IList<KeyValuePair<string, object>> collection, string key, double value)
        {
            // Removes only the first pair with this key and appends the new pair at the end, so
            // the key's position in the list changes. When the key is absent, the default pair
            // found usually matches nothing and the value is just appended.
            var property = collection.FirstOrDefault(p => p.Key == key);
            collection.Remove(property);
            collection.Add(new KeyValuePair<string, object>(key, value));
        }
        public static double Sum(this IList<KeyValuePair<string, object>> collection, string key, double value)
        {
            // A missing or non-double entry counts as 0 and is overwritten. For example, a stored
            // 2.5 plus 1 stores and returns 3.5.
            var current = collection.Get(key, 0d);
            collection.Update(key, current + value);
            return current + value;
        }
    }
}
