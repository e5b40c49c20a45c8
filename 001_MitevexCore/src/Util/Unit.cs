/*
 * Holds a quantity with its unit name and the extra factors needed to cross between kinds of
 * measure, and converts it between units. Convert is the hub: it renames "lbs" to "lb", routes any
 * bushel conversion through metric tonnes using the bushel factor, and otherwise hands off to
 * ConvertInternal. ConvertInternal walks a chain of unit-name checks and returns zero for any pair
 * it does not know. ToUnit, TryToUnit and CanConvert build on Convert and read that zero as
 * failure. Area, display-rounding and weather helpers work separately, and GetConversionFactor
 * compares unit records looked up by abbreviation.
 */
using System;
using Mitevex.Core.DataModel;
using Newtonsoft.Json;

namespace Mitevex.Core.Util
{
    public class Unit
    {
        /// <summary>
        /// Unit names are matched case-insensitively by the converters; an empty name converts to
        /// zero unless the target is also empty.
        /// </summary>
        public string UnitOfMeasure = string.Empty;
        public decimal Amount;
        /// <summary>
        /// Read as pounds per gallon: a gallon amount times Density gives pounds, and a tonne
        /// amount in pounds divided by it gives gallons.
        /// </summary>
        public decimal Density;
        /// <summary>
        /// Read as bushels per metric tonne: Convert divides bushels by it to get tonnes and
        /// multiplies tonnes by it to get bushels.
        /// </summary>
        public decimal BushelToTonne;

        #region Factory Methods

        /// <summary>
        /// Null arguments become zero before the values are packed into a ProductRate and passed on
        /// to its ToUnit.
        /// </summary>
        public static Unit FromRate(string unitOfMeasure, decimal? rate, decimal? density, decimal? unitsAtRate)
        {
            return FromRate(new ProductRate
                            {
                                RateUnit = unitOfMeasure, 
                                Rate = rate ?? 0, 
                                Density = density ?? 0,
                                UnitsAtRate = unitsAtRate ?? 0
                            });
        }

        public static Unit FromRate(ProductRate productRate)
        {
            return productRate.ToUnit();
        }

        /// <summary>
        /// Density and BushelToTonne stay zero here, so units built this way convert to zero across
        /// volume and weight, or to and from bushels.
        /// </summary>
        public static Unit FromAmount(string unitOfMeasure, decimal? amount)
        {
            return new Unit
                   {
                       UnitOfMeasure = unitOfMeasure, 
                       Amount = amount ?? 0
                   };
        }

        public static Unit FromAmount(string unitOfMeasure, decimal? amount, decimal? density, decimal? bushelToTonne = null)
        {
            return new Unit
            {
                UnitOfMeasure = unitOfMeasure,
                Amount = amount ?? 0,
                Density = density ?? 0,
                BushelToTonne = bushelToTonne ?? 0
            };
        }

        /// <summary>
        /// The result keeps only the new name and amount; Density and BushelToTonne are not carried
        /// over, so converting the result again across kinds yields zero.
        /// </summary>
        public Unit ToUnit(string newUnitOfMeasure)
        {
            return new Unit
                   {
                       UnitOfMeasure = newUnitOfMeasure, 
                       Amount = Convert(UnitOfMeasure, newUnitOfMeasure, Amount, Density, BushelToTonne)
                   };
        }

        /// <summary>
        /// Converts the unit passed by reference, not this instance. A zero result from a positive
        /// amount is read as an unsupported pair: e.g. 5 lb to "ac" gives zero, returns false and
        /// leaves unit unchanged. A zero or negative amount always returns true.
        /// </summary>
        public bool TryToUnit(string newUnitOfMeasure, ref Unit unit)
        {
            Unit convertedUnit = unit.ToUnit(newUnitOfMeasure);
            if (unit.Amount > decimal.Zero && convertedUnit.Amount == decimal.Zero)
            {
                return false;
            }

            unit = convertedUnit;
            return true;
        }

        public static bool CanConvert(string unitOfMeasure, string newUnitOfMeasure, decimal? density = null, decimal? bushelToTonne = null)
        {
            // An amount of 1 keeps a handled pair from rounding to zero, so a zero result signals
            // a pair the converters do not handle or a missing density or bushel factor.
            var unit = FromAmount(unitOfMeasure, 1m, density, bushelToTonne);
            return unit.TryToUnit(newUnitOfMeasure, ref unit);
        }
        #endregion

        /// <summary>
        /// Example: 100 bu with bushelToTonne 40 becomes 100 / 40 = 2.5 MT, and then 2500 kg
        /// through ConvertInternal. The bushel branch passes no density, so bushels to or from a
        /// volume unit come out as zero.
        /// </summary>
        public static decimal Convert(string fromUnit, string toUnit, decimal value, decimal? density = null, decimal? bushelToTonne = null)
        {
            fromUnit = CleanUnit(fromUnit);
            toUnit = CleanUnit(toUnit);

            if (string.Equals(fromUnit, "bu", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(toUnit, "bu", StringComparison.OrdinalIgnoreCase))
            {
                // Checked before the factor test, so bushels to bushels return the value even when
                // no factor is given.
                if (string.Equals(fromUnit, toUnit, StringComparison.OrdinalIgnoreCase))
                    return value;
                // Without a factor, any other bushel conversion gives zero, which TryToUnit
                // reports as failure.
                if ((bushelToTonne ?? 0) == 0)
                    return 0;

                // convert bushel to MT to desired unit
                if (string.Equals(fromUnit, "bu", StringComparison.OrdinalIgnoreCase))
                    return ConvertInternal("MT", toUnit, value / bushelToTonne.Value);

                // convert from input unit to MT to bushels
                return ConvertInternal(fromUnit, "MT", value) * bushelToTonne.Value;
            }

            // A null density becomes zero, which turns every volume-to-weight step in
            // ConvertInternal into zero.
            return ConvertInternal(fromUnit, toUnit, value, density ?? 0);
        }

        /// <summary>
        /// Checks run in a fixed order: weight targets grouped by target unit, then volume sources,
        /// then volume and weight crossings using density, then area and length; the first match
        /// returns. Because these comparisons ignore case, "t" is treated as the short ton "T" and
        /// "mt" as "MT".
        /// </summary>
        private static decimal ConvertInternal(string fromUnit, string toUnit, decimal value, decimal density = 0)
        { 
            // Same names return the value untouched, even for names no branch below knows.
            if (string.Equals(fromUnit, toUnit, StringComparison.OrdinalIgnoreCase))
                return value;

            if (string.IsNullOrEmpty(fromUnit) || string.IsNullOrEmpty(toUnit))
                return decimal.Zero;

            // Example: 2000 lb gives 2000 × 0.00045359237 = 0.90718474 MT. Grams are not matched
            // here; "gm" is handled only when the target is kg.
            if (string.Equals(toUnit, "MT", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "lb", StringComparison.OrdinalIgnoreCase))
                    return LbToMt(value);

                if (string.Equals(fromUnit, "oz", StringComparison.OrdinalIgnoreCase))
                    return LbToMt(OzToLb(value));

                if (string.Equals(fromUnit, "kg", StringComparison.OrdinalIgnoreCase))
                    return KgToMt(value);

                if (string.Equals(fromUnit, "T", StringComparison.OrdinalIgnoreCase))
                    return TToMt(value);

                if (string.Equals(fromUnit, "cwt", StringComparison.OrdinalIgnoreCase))
                    return LbToMt(CwtToLb(value));
            }

            // "T" is the 2000-pound ton: 1 MT gives 1.10231 T and 3000 lb gives 1.5 T.
            if (string.Equals(toUnit, "T", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "lb", StringComparison.OrdinalIgnoreCase))
                    return LbToT(value);

                if (string.Equals(fromUnit, "oz", StringComparison.OrdinalIgnoreCase))
                    return LbToT(OzToLb(value));

                if (string.Equals(fromUnit, "kg", StringComparison.OrdinalIgnoreCase))
                    return KgToT(value);

                if (string.Equals(fromUnit, "MT", StringComparison.OrdinalIgnoreCase))
                    return MtToT(value);

                if (string.Equals(fromUnit, "cwt", StringComparison.OrdinalIgnoreCase))
                    return LbToT(CwtToLb(value));
            }

            if (string.Equals(toUnit, "lb", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "oz", StringComparison.OrdinalIgnoreCase))
                    return OzToLb(value);

                if (string.Equals(fromUnit, "kg", StringComparison.OrdinalIgnoreCase))
                    return KgToLb(value);

                if (string.Equals(fromUnit, "MT", StringComparison.OrdinalIgnoreCase))
                    return MtToLb(value);

                if (string.Equals(fromUnit, "cwt", StringComparison.OrdinalIgnoreCase))
                    return CwtToLb(value);

                if (string.Equals(fromUnit, "T", StringComparison.OrdinalIgnoreCase))
                    return TToLb(value);
            }

            if (string.Equals(toUnit, "kg", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "lb", StringComparison.OrdinalIgnoreCase))
                    return LbToKg(value);

                if (string.Equals(fromUnit, "oz", StringComparison.OrdinalIgnoreCase))
                    return LbToKg(OzToLb(value));

                if (string.Equals(fromUnit, "MT", StringComparison.OrdinalIgnoreCase))
                    return MtToKg(value);

                if (string.Equals(fromUnit, "gm", StringComparison.OrdinalIgnoreCase))
                    return GmToKg(value);

                if (string.Equals(fromUnit, "cwt", StringComparison.OrdinalIgnoreCase))
                    return LbToKg(CwtToLb(value));
            }

            if (string.Equals(toUnit, "oz", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "lb", StringComparison.OrdinalIgnoreCase))
                    return LbToOz(value);

                if (string.Equals(fromUnit, "kg", StringComparison.OrdinalIgnoreCase))
                    return LbToOz(KgToLb(value));

                if (string.Equals(fromUnit, "MT", StringComparison.OrdinalIgnoreCase))
                    return LbToOz(MtToLb(value));

                if (string.Equals(fromUnit, "cwt", StringComparison.OrdinalIgnoreCase))
                    return LbToOz(CwtToLb(value));
            }

            // Hundredweight is taken as 100 lb, so 250 lb gives 2.5 cwt.
            if (string.Equals(toUnit, "cwt", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "oz", StringComparison.OrdinalIgnoreCase))
                    return LbToCwt(OzToLb(value));

                if (string.Equals(fromUnit, "kg", StringComparison.OrdinalIgnoreCase))
                    return LbToCwt(KgToLb(value));

                if (string.Equals(fromUnit, "MT", StringComparison.OrdinalIgnoreCase))
                    return LbToCwt(MtToLb(value));

                if (string.Equals(fromUnit, "lb", StringComparison.OrdinalIgnoreCase))
                    return LbToCwt(value);
            }

            // Any volume source is first turned into gallons, then into the volume target. When
            // the target is not a volume unit, fromUnit is rewritten to "gal" so the density steps
            // below work on the gallon amount.
            if (string.Equals(fromUnit, "gal", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "fl oz", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "qt", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "pt", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "ml", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "l", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "fl oz", StringComparison.OrdinalIgnoreCase))
                    value = FlOzToGal(value);

                if (string.Equals(fromUnit, "qt", StringComparison.OrdinalIgnoreCase))
                    value = QtToGal(value);

                if (string.Equals(fromUnit, "pt", StringComparison.OrdinalIgnoreCase))
                    value = PtToGal(value);

                // Example: 10 l becomes 10 × 0.264172052 = 2.64172052 gal; with target "qt" that
                // gives about 10.567 qt.
                if (string.Equals(fromUnit, "l", StringComparison.OrdinalIgnoreCase))
                    value = LToGal(value);

                if (string.Equals(fromUnit, "ml", StringComparison.OrdinalIgnoreCase))
                    value = MlToGal(value);

                if (string.Equals(toUnit, "gal", StringComparison.OrdinalIgnoreCase))
                    return value;

                if (string.Equals(toUnit, "fl oz", StringComparison.OrdinalIgnoreCase))
                    return GalToFlOz(value);

                if (string.Equals(toUnit, "qt", StringComparison.OrdinalIgnoreCase))
                    return GalToQt(value);

                if (string.Equals(toUnit, "pt", StringComparison.OrdinalIgnoreCase))
                    return GalToPt(value);

                if (string.Equals(toUnit, "l", StringComparison.OrdinalIgnoreCase))
                    return GalToL(value);

                if (string.Equals(toUnit, "ml", StringComparison.OrdinalIgnoreCase))
                    return GalToMl(value);

                fromUnit = "gal";

            }

            // Gallons times density gives pounds, then tonnes; e.g. 100 gal at density 8 is 800
            // lb, about 0.36287 MT.
            if (string.Equals(fromUnit, "gal", StringComparison.OrdinalIgnoreCase) && string.Equals(toUnit, "MT", StringComparison.OrdinalIgnoreCase))
                return LbToMt(value * density);

            if (string.Equals(fromUnit, "gal", StringComparison.OrdinalIgnoreCase) && string.Equals(toUnit, "T", StringComparison.OrdinalIgnoreCase))
                return LbToT(value * density);

            if (string.Equals(fromUnit, "l", StringComparison.OrdinalIgnoreCase) && string.Equals(toUnit, "MT", StringComparison.OrdinalIgnoreCase))
                return LbToMt(value * density);

            if (string.Equals(fromUnit, "l", StringComparison.OrdinalIgnoreCase) && string.Equals(toUnit, "T", StringComparison.OrdinalIgnoreCase))
                return LbToT(value * density);

            // The reverse needs a positive density: 1 MT at density 8 is 2204.62262 / 8 ≈ 275.58
            // gal. These two target checks compare case-sensitively, so only "l" and "gal" written
            // exactly match.
            if (string.Equals(fromUnit, "MT", StringComparison.OrdinalIgnoreCase) && density > decimal.Zero)
            {
                if (toUnit == "l") return GalToL(MtToLb(value) / density);

                if (toUnit == "gal") return MtToLb(value) / density;

            }

            // The same step from short tons: 1 T at density 8 is 2000 / 8 = 250 gal.
            if (string.Equals(fromUnit, "T", StringComparison.OrdinalIgnoreCase) && density > decimal.Zero)
            {
                if (toUnit == "l") return GalToL(TToLb(value) / density);

                if (toUnit == "gal") return TToLb(value) / density;

            }


            // Only the source is tested here; an area source with a non-area target gets
            // ConvertArea's zero.
            if (string.Equals(fromUnit, "ac", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "ha", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fromUnit, "m2", StringComparison.OrdinalIgnoreCase))
            {
                return ConvertArea(fromUnit, toUnit, value);
            }


            // Length covers only inches and millimetres, with both results rounded to two places.
            if (string.Equals(toUnit, "mm", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(fromUnit, "inches", StringComparison.OrdinalIgnoreCase))
                return InchToMm(value);

            if (string.Equals(toUnit, "inches", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(fromUnit, "mm", StringComparison.OrdinalIgnoreCase))
                return MmToInch(value);

            // Every pair not matched above ends here, and callers treat this zero as "cannot
            // convert".
            return decimal.Zero;
        }

        /// <summary>
        /// Only "lbs" in any case is renamed; other spellings pass unchanged. Only Convert applies
        /// this, so area and IsWeight checks see the raw name.
        /// </summary>
        private static string CleanUnit(string unit)
        {
            if (string.Equals(unit, "lbs", StringComparison.OrdinalIgnoreCase))
                unit = "lb";

            return unit;
        }

        /// <summary>
        /// Stored areas are in square metres; e.g. 10000 m2 is 2.4710538… ac, shown as 2.47 after
        /// rounding half away from zero.
        /// </summary>
        public static decimal ConvertToDisplayAcres(decimal value)
        {
            return Math.Round(ConvertArea("m2", "ac", value), 2, MidpointRounding.AwayFromZero);
        }

        public static decimal? ConvertToDisplayAcres(decimal? value)
        {
            if (value == null)
                return null;

            return ConvertToDisplayAcres(value.Value);
        }

        /// <summary>
        /// An area unit that ConvertArea does not know gives zero; "m2" itself returns the value
        /// rounded to two places.
        /// </summary>
        public static decimal ConvertToDisplayArea(string unit, decimal value)
        {
            return Math.Round(ConvertArea("m2", unit, value), 2, MidpointRounding.AwayFromZero);
        }

        public static decimal? ConvertToDisplayArea(string unit, decimal? value)
        {
            if (value == null)
                return null;

            return ConvertToDisplayArea(unit, value.Value);
        }

        /// <summary>
        /// Converts toward square metres with no rounding, so stored values keep full precision.
        /// </summary>
        public static decimal ConvertToDbArea(string unit, decimal value)
        {
            return ConvertArea(unit, "m2", value);
        }

        public static decimal? ConvertToDbArea(string unit, decimal? value)
        {
            if (value == null)
                return null;

            return ConvertToDbArea(unit, value.Value);
        }

        /// <summary>
        /// Results of 1 or more are rounded to two places and smaller ones to four, keeping small
        /// figures visible: 0.123456 becomes 0.1235, and 12.3456 becomes 12.35. Null passes through
        /// as null.
        /// </summary>
        public static decimal? ConvertToDisplayAreaCost(string unit, string costUnit, decimal? value)
        {
            if (value == null)
                return null;

            return ConvertArea(unit, costUnit, value.Value) >= 1
                       ? Math.Round(ConvertArea(unit, costUnit, value.Value), 2, MidpointRounding.AwayFromZero)
                       : Math.Round(ConvertArea(unit, costUnit, value.Value), 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Handles only the six pairs among ac, ha and m2, using 1 ac = 0.40468564224 ha =
        /// 4046.8564224 m2 and 1 ha = 10000 m2; any other pair gives zero.
        /// </summary>
        private static decimal ConvertArea(string fromUnit, string toUnit, decimal value)
        {
            if (string.Equals(fromUnit, toUnit, StringComparison.OrdinalIgnoreCase))
                return value;

            if (string.Equals(toUnit, "ha", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "ac", StringComparison.OrdinalIgnoreCase))
                    return value * 0.40468564224M;

                if (string.Equals(fromUnit, "m2", StringComparison.OrdinalIgnoreCase))
                    return value * 0.0001M;
            }
            else if (string.Equals(toUnit, "ac", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "ha", StringComparison.OrdinalIgnoreCase))
                    return value / 0.40468564224M;

                if (string.Equals(fromUnit, "m2", StringComparison.OrdinalIgnoreCase))
                    return value / 4046.8564224M;
            }
            else if (string.Equals(toUnit, "m2", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(fromUnit, "ac", StringComparison.OrdinalIgnoreCase))
                    return value * 4046.8564224M;

                if (string.Equals(fromUnit, "ha", StringComparison.OrdinalIgnoreCase))
                    return value * 10000M;
            }

            return decimal.Zero;
        }

        /// <summary>
        /// Names accepted are gm, oz, lb, kg, MT and M in any case; "lbs", "T" and "cwt" return
        /// false.
        /// </summary>
        public static bool IsWeight(string unit)
        {
            return string.Equals(unit, "gm", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "oz", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "lb", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "kg", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "MT", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "M", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Accepts gal, l, fl oz, pt and ml in any case; "qt" is not in this list.
        /// </summary>
        public static bool IsVolume(string unit)
        {
            return string.Equals(unit, "gal", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "l", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "fl oz", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "pt", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(unit, "ml", StringComparison.OrdinalIgnoreCase);
        } 

        #region Convert Functions

        /// <summary>
        /// Each helper below treats a null amount as zero and multiplies or divides by one fixed
        /// factor.
        /// </summary>
        private static decimal MtToT(decimal? amount)
        {
            return (amount ?? 0) * 1.10231m;
        }

        private static decimal TToLb(decimal? amount)
        {
            return (amount ?? 0) * 2000.0m;
        }

        private static decimal TToMt(decimal? amount)
        {
            return (amount ?? 0) * 0.907185m;
        }

        private static decimal FlOzToGal(decimal? amount)
        {
            // This is 1/128, since a gallon is 128 fluid ounces.
            return (amount ?? 0)*0.0078125m;
        }

        private static decimal GalToFlOz(decimal? amount)
        {
            return (amount ?? 0)*128m;
        }

        private static decimal QtToGal(decimal? amount)
        {
            return (amount ?? 0)*0.25m;
        }

        private static decimal GalToQt(decimal? amount)
        {
            return (amount ?? 0)*4m;
        }

        private static decimal PtToGal(decimal? amount)
        {
            return (amount ?? 0)*0.125m;
        }

        private static decimal GalToPt(decimal? amount)
        {
            return (amount ?? 0)*8;
        }

        private static decimal LToGal(decimal? amount)
        {
            // US gallon factors: 1 gal = 3.78541178 l, so 1 l ≈ 0.264172052 gal.
            return (amount ?? 0) * 0.264172052M;
        }

        private static decimal GalToL(decimal? amount)
        {
            return (amount ?? 0) * 3.78541178M;
        }

        private static decimal MlToGal(decimal? amount)
        {
            return (amount ?? 0) * 0.000264172052M;
        }

        private static decimal GalToMl(decimal? amount)
        {
            return (amount ?? 0) * 3785.41178M;
        }

        private static decimal OzToLb(decimal? amount)
        {
            return (amount ?? 0) * 0.0625M;
        }

        private static decimal LbToOz(decimal? amount)
        {
            return (amount ?? 0) * 16;
        }

        private static decimal LbToMt(decimal? amount)
        {
            return (amount ?? 0) * 0.00045359237M;
        }

        private static decimal LbToT(decimal? amount)
        {
            return (amount ?? 0) * 0.0005M;
        }

        private static decimal MtToLb(decimal? amount)
        {
            return (amount ?? 0) * 2204.62262M;
        }

        private static decimal LbToKg(decimal? amount)
        {
            return (amount ?? 0) * 0.45359237M;
        }

        private static decimal KgToLb(decimal? amount)
        {
            return (amount ?? 0) * 2.20462262M;
        }

        private static decimal KgToMt(decimal? amount)
        {
            return (amount ?? 0) * 0.001M;
        }

        private static decimal MtToKg(decimal? amount)
        {
            return (amount ?? 0) * 1000M;
        }

        private static decimal GmToKg(decimal? amount)
        {
            return (amount ?? 0) * 0.001M;
        }

        private static decimal KgToT(decimal? amount)
        {
            return (amount ?? 0) * 0.00110231131M;
        }

        private static decimal LbToCwt(decimal? amount)
        {
            return (amount ?? 0) * 0.01M;
        }

        private static decimal CwtToLb(decimal? amount)
        {
            return (amount ?? 0) * 100M;
        }

        private static decimal InchToMm(decimal? amount)
        {
            // Divides by 0.039370 inches per millimetre instead of multiplying by 25.4, so 1 inch
            // gives 25.40005…, rounded to 25.40.
            return Math.Round((amount ?? 0) / 0.039370M, 2, MidpointRounding.AwayFromZero);
        }

        private static decimal MmToInch(decimal? amount)
        {
            return Math.Round((amount ?? 0) * 0.039370M, 2, MidpointRounding.AwayFromZero);
        }

        #region Weather

        /// <summary>
        /// For example, 180 degrees gives π, and ToDegree turns π radians back into 180.
        /// </summary>
        public static double ToRadian(double angle)
        {
            return (Math.PI * angle) / 180.0;
        }

        public static double ToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// These double constants stand apart from the decimal factors used by ConvertArea.
        /// </summary>
        public const double acresToSquareMeteres = 4046.85642;
        public const double feetToMeteres = 0.3048;
        public const double acresToSquareFeet = 43560;

        public static double FeetToMeters(double feet)
        {
            return feet * Unit.feetToMeteres;
        }

        public static double SquareFeetToAcres(double sqFeet)
        {
            return sqFeet / Unit.acresToSquareFeet;
        }

        /// <summary>
        /// Returns the side in metres of a square with the given area: 1 ac is 4046.8564224 m2,
        /// whose square root is about 63.61. Convert.ToDecimal throws OverflowException for NaN,
        /// infinity or values beyond the decimal range.
        /// </summary>
        public static double AcresToMeters(double acres)
        {
            return Math.Sqrt(System.Convert.ToDouble(ConvertArea("ac", "m2", System.Convert.ToDecimal(acres))));
        }
        #endregion

        #endregion
 
        #region Data Type Conversion
        /// <summary>
        /// Maps unit names to display abbreviations in sequence, with each check seeing the
        /// previous result. "MT" is tested last so its "t" is not turned into "ton" by the
        /// ignore-case "T" test above it. Note that "lb" becomes "lbs", the reverse of CleanUnit.
        /// </summary>
        public static string GetUnitOfMeasureAbbrev(string unit)
        {
            if (String.Equals(unit, "lb", StringComparison.OrdinalIgnoreCase))
                unit = "lbs";
            if (String.Equals(unit, "seed", StringComparison.OrdinalIgnoreCase))
                unit = "S";
            if (String.Equals(unit, "seeds", StringComparison.OrdinalIgnoreCase))
                unit = "S";
            if (String.Equals(unit, "ksds", StringComparison.OrdinalIgnoreCase))
                unit = "kS";
            if (String.Equals(unit, "T", StringComparison.OrdinalIgnoreCase))
                unit = "ton";
            if (String.Equals(unit, "T(DM)", StringComparison.OrdinalIgnoreCase))
                unit = "ton";
            if (String.Equals(unit, "MT", StringComparison.OrdinalIgnoreCase))
                unit = "t";
        
            return unit;
        }

        /// <summary>
        /// Both names are abbreviated, then looked up as UnitOfMeasure records. The factor is the
        /// purchase Conversion over the applied Conversion, divided by density when one is given
        /// and nonzero; e.g. Conversion 4 over 1 with density 2 gives 2. Units from different
        /// domains give zero unless a density is passed.
        /// </summary>
        public static double GetConversionFactor(string purchaseUnit, string appliedUnit, double? density = null)
        {
            double conversionFactor = 0;
            double purchaseConversion = 0;
            double actualConversion = 0;

            purchaseUnit = Unit.GetUnitOfMeasureAbbrev(purchaseUnit);
            appliedUnit = Unit.GetUnitOfMeasureAbbrev(appliedUnit);

            DataModel.UnitOfMeasure purchaseUofM = DataModel.UnitOfMeasure.GetByAbbrev(purchaseUnit);
            if (purchaseUofM != null)
            {
                purchaseConversion = purchaseUofM.Conversion;
            }

            DataModel.UnitOfMeasure appliedUofM = DataModel.UnitOfMeasure.GetByAbbrev(appliedUnit);
            if (appliedUofM != null)
            {
                actualConversion = appliedUofM.Conversion;
            }

            // If either lookup returned null, reading DomainID throws and the catch returns zero;
            // a zero applied Conversion does not throw but gives infinity or NaN from double
            // division.
            try
            {
                if (purchaseUofM.DomainID == appliedUofM.DomainID || density != null)
                {
                    conversionFactor = purchaseConversion / actualConversion;
                    if (density.HasValue && density != 0)
                        conversionFactor /= (double)density;
                }

                else
                {
                    conversionFactor = 0;
                }
            }
            catch
            {
                conversionFactor = 0;
            }

            return conversionFactor;
        }

        #endregion
    }
}
