using System;

namespace Mitevex.Core.Util
{
    /// <summary>
    /// An application rate such as "lb/ac" (amount per area) or "ac/bag" (area per amount),
    /// with the density and the area (UnitsAtRate) that turn it into a total. Conversions go
    /// through Unit.Convert, so a pair it cannot convert gives a rate of 0.
    /// </summary>
    public class ProductRate
    {
        public string RateUnit { get; set; }
        public decimal Rate { get; set; }
        public decimal Density { get; set; }
        /// <summary>
        /// The area the rate is applied over, in the rate's own area unit.
        /// </summary>
        public decimal UnitsAtRate { get; set; }

        public static ProductRate From(string rateUnit, decimal? rate)
        {
            return new ProductRate
            {
                RateUnit = rateUnit,
                Rate = rate ?? 0
            };
        }

        /// <summary>
        /// The total applied over UnitsAtRate, in the rate's unit of measure. Example: 100 lb/ac
        /// over 3 ac gives 300 lb; 2 ac/bag over 10 ac gives 5 bag.
        /// </summary>
        public Unit ToUnit()
        {
            decimal amount;
            if (IsAreaPerUnit(RateUnit))
                amount = Rate == 0 ? 0 : UnitsAtRate / Rate;
            else
                amount = Rate * UnitsAtRate;

            return Unit.FromAmount(UnitOfMeasureFromRateUnit(RateUnit), amount, Density);
        }

        public ProductRate ToProductRate(string newRateUnit)
        {
            return ConvertRate(RateUnit, newRateUnit, Rate, Density);
        }

        /// <summary>
        /// True when the amount part of the rate unit is an area, as in "ac/bag".
        /// </summary>
        public static bool IsAreaPerUnit(string rateUnit)
        {
            return IsArea(Part(rateUnit, 0)) && !IsArea(Part(rateUnit, 1));
        }

        /// <summary>
        /// The unit of measure of the rate: "lb" for "lb/ac" and "bag" for "ac/bag". A unit with
        /// no slash is returned as it is.
        /// </summary>
        public static string UnitOfMeasureFromRateUnit(string rateUnit)
        {
            if (rateUnit == null || rateUnit.IndexOf('/') < 0)
                return rateUnit;
            return IsAreaPerUnit(rateUnit) ? Part(rateUnit, 1) : Part(rateUnit, 0);
        }

        /// <summary>
        /// The area unit of the rate: "ac" for both "lb/ac" and "ac/bag"; empty when it has none.
        /// </summary>
        public static string AreaUnitFromRateUnit(string rateUnit)
        {
            if (rateUnit == null || rateUnit.IndexOf('/') < 0)
                return string.Empty;
            return IsAreaPerUnit(rateUnit) ? Part(rateUnit, 0) : Part(rateUnit, 1);
        }

        /// <summary>
        /// The rate unit for the unit of measure over the account's area unit, e.g. "lb/ac".
        /// </summary>
        public static string RateUnitFromUnitOfMeasure(string unitOfMeasure)
        {
            if (string.IsNullOrEmpty(unitOfMeasure))
                return unitOfMeasure;
            return unitOfMeasure + "/" + ViewModel.ViewModelBag.GetAreaUnit();
        }

        /// <summary>
        /// True when both the units of measure and the area units convert into each other.
        /// </summary>
        public static bool CanConvert(string fromRateUnit, string toRateUnit)
        {
            if (string.IsNullOrEmpty(fromRateUnit) || string.IsNullOrEmpty(toRateUnit))
                return false;
            return Unit.CanConvert(UnitOfMeasureFromRateUnit(fromRateUnit), UnitOfMeasureFromRateUnit(toRateUnit)) &&
                Unit.CanConvert(AreaUnitFromRateUnit(fromRateUnit), AreaUnitFromRateUnit(toRateUnit));
        }

        /// <summary>
        /// Converts a rate from one rate unit to another, turning area-per-amount rates around
        /// where needed. Example: 1 lb/ac is 2.4711 lb/ha; 2 ac/bag is 0.5 bag/ac.
        /// </summary>
        public static ProductRate ConvertRate(string fromRateUnit, string toRateUnit, decimal rate, decimal? density = null, decimal? bushelToTonne = null)
        {
            var result = new ProductRate
            {
                RateUnit = toRateUnit,
                Density = density ?? 0
            };

            // Amount per area in the source units.
            decimal perArea = rate;
            if (IsAreaPerUnit(fromRateUnit))
                perArea = rate == 0 ? 0 : 1 / rate;

            decimal amount = Unit.Convert(UnitOfMeasureFromRateUnit(fromRateUnit), UnitOfMeasureFromRateUnit(toRateUnit), perArea, density, bushelToTonne);
            // How many source areas fit in one target area, e.g. 2.4711 ac in one ha.
            decimal areaFactor = Unit.Convert(AreaUnitFromRateUnit(toRateUnit), AreaUnitFromRateUnit(fromRateUnit), 1);
            decimal converted = amount * areaFactor;

            if (IsAreaPerUnit(toRateUnit))
                converted = converted == 0 ? 0 : 1 / converted;

            result.Rate = converted;
            return result;
        }

        /// <summary>
        /// The rate moved from its own area basis to areaUnit, keeping its unit of measure; null
        /// when the area units do not convert.
        /// </summary>
        public static decimal? ConvertRateUnitToAreaUnit(decimal rate, string rateUnit, string areaUnit)
        {
            string fromArea = AreaUnitFromRateUnit(rateUnit);
            if (!Unit.CanConvert(fromArea, areaUnit))
                return null;
            string measure = UnitOfMeasureFromRateUnit(rateUnit);
            string toRateUnit = IsAreaPerUnit(rateUnit) ? areaUnit + "/" + measure : measure + "/" + areaUnit;
            return ConvertRate(rateUnit, toRateUnit, rate).Rate;
        }

        /// <summary>
        /// The total amount of a rate over an area. Example: 100 lb/ac over 4047 m2 (about 1 ac)
        /// gives about 100 lb.
        /// </summary>
        public static Unit TotalFromRateAndArea(decimal? rate, string rateUnit, decimal? area, string areaUnit, decimal? density)
        {
            string rateArea = AreaUnitFromRateUnit(rateUnit);
            decimal areaInRateUnits = string.IsNullOrEmpty(areaUnit) || string.IsNullOrEmpty(rateArea)
                ? area ?? 0
                : Unit.Convert(areaUnit, rateArea, area ?? 0);

            return Unit.FromRate(rateUnit, rate, density, areaInRateUnits);
        }

        /// <summary>
        /// Cost per areaUnit of applying the rate when the product costs price per costUnit; null
        /// when the units do not convert.
        /// </summary>
        public static decimal? AreaCostFromRateAndCost(decimal? rate, string rateUnit, decimal price, string costUnit, string areaUnit, decimal? density, decimal? bushelToTonne)
        {
            if (rate == null)
                return null;
            string toRateUnit = costUnit + "/" + areaUnit;
            if (!Unit.CanConvert(UnitOfMeasureFromRateUnit(rateUnit), costUnit, density, bushelToTonne) ||
                !Unit.CanConvert(AreaUnitFromRateUnit(rateUnit), areaUnit))
                return null;
            return ConvertRate(rateUnit, toRateUnit, rate.Value, density, bushelToTonne).Rate * price;
        }

        private static bool IsArea(string unit)
        {
            return string.Equals(unit, "ac", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(unit, "ha", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(unit, "m2", StringComparison.OrdinalIgnoreCase);
        }

        private static string Part(string rateUnit, int index)
        {
            if (string.IsNullOrEmpty(rateUnit))
                return string.Empty;
            var parts = rateUnit.Split('/');
            return parts.Length > index ? parts[index].Trim() : string.Empty;
        }
    }
}
