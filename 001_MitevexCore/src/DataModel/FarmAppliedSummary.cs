/*
 * Builds per-product summaries of fertilizer, pesticide and seed use for a farm and crop year by
 * pairing purchased input quantities with field-applied amounts. Each public Get...AppliedSummary
 * method fetches expense rows and applied detail rows, rolls the detail rows up per product with
 * RollUpAppliedDetail, then lets MergeActuals fold those rollups into the expense rows, adding
 * rows for products that were applied but have no matching input. For fertilizer, both sides are
 * first converted into one weight unit from GetDefaultFertilizerUnit; pesticide and seed keep each
 * product's own units. Area units, the account and the current farm are read from ViewModelBag
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
    /// <summary>
    /// One product's applied amounts under a single rate unit, as produced by RollUpAppliedDetail
    /// and consumed by MergeActuals.
    /// </summary>
    public class FarmAppliedSummary
    {
        public string product_group_desc { get; set; }
        public int product_id { get; set; }
        public string product_desc { get; set; }
        public string applied_rate_unit { get; set; }
        public decimal applied_acres_sum { get; set; }
        public decimal applied_display_area_sum { get; set; }
        public string applied_display_area_sum_unit { get; set; }
        /// <summary>
        /// Holds the rate that RollUpAppliedDetail and ApplyUnits compute and write; it is read
        /// back through applied_rate_avg.
        /// </summary>
        public decimal applied_rate_avg_dec { get; set; }
        public double applied_rate_avg_dbl { get; set; }
        public decimal applied_density_avg { get; set; }
        public decimal applied_total { get; set; }
        public string applied_total_unit { get; set; }

        /// <summary>
        /// Prefers the double field when it is positive and otherwise falls back to the decimal
        /// one. For example, dbl 2.5 gives 2.5, while dbl 0 with dec 3 gives 3.
        /// </summary>
        public decimal applied_rate_avg
        {
            get
            {
                if (applied_rate_avg_dbl > 0)
                {
                    return Convert.ToDecimal(applied_rate_avg_dbl);
                }
                return applied_rate_avg_dec;
            }
        }
        
        /// <summary>
        /// Inputs are rolled up per product into the default weight unit, and actuals are rolled up
        /// into that same unit, so MergeActuals can add them directly. The company id falls back to
        /// -1 when the current farm has none. Because OrderBy is a stable sort, the second OrderBy
        /// makes product group the primary key and product description the tie-breaker.
        /// </summary>
        public static List<FarmExpenseSummary> GetFertilizerAppliedSummary(int farmId, int cropYear, int productId = 0, string unit = "")
        {
            var inputs = FarmExpenseSummary.GetFertilizerExpenseSummary(farmId, cropYear, productId);
            var actuals = FarmAppliedDetail.GetFertilizerAppliedDetail(farmId, cropYear, ViewModelBag.GetCurrentFarm().CmpId.GetValueOrDefault(-1), productId);
            var unitOfMeasure = GetDefaultFertilizerUnit();
            var inputSummaries = RollUpInputSummary(inputs, unitOfMeasure);
            var actualSummaries = RollUpAppliedDetail(actuals, unitOfMeasure);

            MergeActuals(inputSummaries, actualSummaries, unitOfMeasure);
            return inputSummaries.OrderBy(x => x.product_desc).ToList().OrderBy(x => x.product_group_desc).ToList();
        }

        public static List<FarmExpenseSummary> GetPesticideAppliedSummary(int farmId, int cropYear, int productId = 0, string unit = "")
        {
            // Unlike the fertilizer path, expense rows are merged as fetched, without
            // RollUpInputSummary, and no common unit is imposed.
            var inputs = FarmExpenseSummary.GetPesticideExpenseSummary(farmId, cropYear, productId, unit);
            var actuals = FarmAppliedDetail.GetPesticideAppliedDetail(farmId, cropYear, productId, unit);
            var pesticideActuals = RollUpAppliedDetail(actuals);
            
            MergeActuals(inputs, pesticideActuals);

            // An empty unit returns every row. Any other unit keeps only rows whose applied total
            // ended up in that unit after merging.
            if (unit == "")
            {
                return inputs.OrderBy(x => x.product_desc).ToList().OrderBy(x => x.product_group_desc).ToList();
            }
                     
            return inputs.Where(x => x.applied_total_unit == unit).OrderBy(x => x.product_desc).ToList().OrderBy(x => x.product_group_desc).ToList(); 
        }

        public static List<FarmExpenseSummary> GetSeedAppliedSummary(int farmId, int cropYear, int productId = 0, string unit = "")
        {
            // Mirrors the pesticide path. Rows are filtered by applied_total_unit only after
            // MergeActuals has set that field.
            var inputs = FarmExpenseSummary.GetSeedExpenseSummary(farmId, cropYear, -1, productId, unit);
            var actuals = FarmAppliedDetail.GetSeedAppliedDetail(farmId, cropYear, ViewModelBag.GetCurrentFarm().CmpId.GetValueOrDefault(-1), productId);
            var seedActuals = RollUpAppliedDetail(actuals);

            MergeActuals(inputs, seedActuals);

            if (unit == "")
            {
                return inputs.OrderBy(x => x.product_desc).ToList().OrderBy(x => x.product_group_desc).ToList();
            }

            return inputs.Where(x => x.applied_total_unit == unit).OrderBy(x => x.product_desc).ToList().OrderBy(x => x.product_group_desc).ToList();
        }

        /// <summary>
        /// Mutates the input rows in place. For each input it converts the purchased quantity into
        /// the target unit, picks a rate unit, accumulates converted applied totals and computes an
        /// area-weighted average rate from the matching actuals. When unitOfMeasure is null, each
        /// input keeps its own quantity unit.
        /// </summary>
        private static void MergeActuals(List<FarmExpenseSummary> inputs, List<FarmAppliedSummary> actuals, string unitOfMeasure = null)
        {
            var convertedActuals = new List<FarmAppliedSummary>();
            // This must run first so that products with actuals but no convertible input row still
            // get a row to merge into.
            AddMissingInputs(inputs, actuals, unitOfMeasure);
            
            foreach (var input in inputs)
            {
                var convertUnit = unitOfMeasure;
                if (!String.IsNullOrEmpty(convertUnit))
                {
                    // The product density is passed along so that conversions between weight and
                    // volume can be made.
                    var quantityTotal = Unit.FromAmount(input.quantity_sum_unit, input.quantity_sum, (decimal?)input.product_density);
                    quantityTotal = quantityTotal.ToUnit(convertUnit);
                    input.quantity_sum = quantityTotal.Amount;
                    input.quantity_sum_unit = quantityTotal.UnitOfMeasure;
                }
                else
                {
                    convertUnit = input.quantity_sum_unit;
                }

                input.applied_total_unit = input.quantity_sum_unit;
                // The rate unit follows from the quantity unit and is the default unit for the
                // averaged rate.
                var convertRate = ProductRate.RateUnitFromUnitOfMeasure(convertUnit);
                input.applied_rate_avg_unit = convertRate;
                if (input.applied_display_area_sum_unit == null)
                {
                    input.applied_display_area_sum_unit = ViewModelBag.GetAreaUnit();
                }

                var productActuals = actuals.Where(x => x.product_id == input.product_id).ToList();               
                if (productActuals.Any())
                {
                    // When no actual of this product is recorded in the derived rate unit, the
                    // first actual's rate unit is used instead, so the average below covers at
                    // least one group.
                    if (!productActuals.Any(x => x.applied_rate_unit == convertRate))
                    {
                        var first = productActuals.First();
                        convertRate = first.applied_rate_unit;
                        input.applied_rate_avg_unit = first.applied_rate_unit;
                    }
                    // Every actual is passed to ApplyUnits, not only those in convertRate, so
                    // applied_total includes all convertible actuals. However, the area and the
                    // average below use only the matching rate unit.
                    foreach (var applied in productActuals)
                    {
                        ApplyUnits(applied, convertUnit, input, convertRate);
                    }

                    var currentActuals = productActuals.Where(x => x.applied_rate_unit == convertRate);
                    input.applied_display_area_sum = currentActuals.Sum(x => x.applied_display_area_sum);
                    // This is an area-weighted mean. For example, rate 2 over 10 area units and
                    // rate 4 over 30 give (20 + 120) / 40 = 3.5. Zero area leaves the rate unset,
                    // which avoids dividing by zero.
                    var rateSum = currentActuals.Sum(actual => actual.applied_rate_avg * actual.applied_display_area_sum);
                    if (input.applied_display_area_sum > 0)
                    {
                        input.applied_rate_avg = rateSum / input.applied_display_area_sum;
                    }

                    if (string.IsNullOrEmpty(input.quantity_sum_unit))
                    {
                        input.quantity_sum_unit = input.balance_unit;
                    }

                    var convertedRates = productActuals.Where(x => x.applied_rate_unit != convertRate).GroupBy(x => x.applied_rate_unit).Select(g => g.First());
                    convertedActuals.AddRange(convertedRates);
                }
                // Average price per unit of quantity, rounded to 4 places. For example, 1000
                // invoiced over 3 units gives 333.3333. Zero quantity or zero invoiced leaves
                // invoice_avg untouched.
                if (input.total_invoiced_sum > decimal.Zero && input.quantity_sum > decimal.Zero)
                {
                    input.invoice_avg = Math.Round(input.total_invoiced_sum / input.quantity_sum, 4, MidpointRounding.AwayFromZero);
                }

            }
        }

        /// <summary>
        /// For each actual, derives the quantity unit implied by its rate unit. It then keeps the
        /// actuals whose product has no input row with a quantity unit convertible to the target
        /// unit (or to that implied unit when no target is given), and turns each into an empty
        /// expense row with zero quantity and invoice.
        /// </summary>
        private static void AddMissingInputs(List<FarmExpenseSummary> inputs, List<FarmAppliedSummary> actuals, string unitOfMeasure)
        {
            var missingInputs = actuals.Select(x => new { actual = x, applied_unit = ProductRate.From(x.applied_rate_unit, x.applied_rate_avg_dec).ToUnit().UnitOfMeasure })
                .Where(x => !inputs.Any(y => y.product_id == x.actual.product_id && Unit.CanConvert(y.quantity_sum_unit, unitOfMeasure ?? x.applied_unit)))
                .Select(x => new FarmExpenseSummary
                {
                    product_id = x.actual.product_id, 
                    product_desc = x.actual.product_desc, 
                    product_group_desc = x.actual.product_group_desc,
                    quantity_sum_unit = unitOfMeasure ?? x.applied_unit,
                    applied_display_area_sum_unit = ViewModelBag.GetAreaUnit()
                })
                .Distinct().ToList();
            inputs.AddRange(missingInputs);
        }

        /// <summary>
        /// Computes the actual's total from rate, area and density. With a target unit, the total
        /// is added only if it converts. In that case the actual's rate is also rewritten into
        /// convertUnitRate, rounded to 3 places, so that the caller's weighted average sees a
        /// common unit. An actual that fails to convert adds nothing. Without a target unit, the
        /// raw total is added. The last actual processed sets applied_total_unit.
        /// </summary>
        private static void ApplyUnits(FarmAppliedSummary applied, string unitOfMeasure, FarmExpenseSummary input, string convertUnitRate)
        {
            var actualTotal = ProductRate.TotalFromRateAndArea(applied.applied_rate_avg, applied.applied_rate_unit, applied.applied_display_area_sum,
                applied.applied_display_area_sum_unit, applied.applied_density_avg);
            if (!string.IsNullOrEmpty(unitOfMeasure))
            {
                if (actualTotal.TryToUnit(unitOfMeasure, ref actualTotal))
                {
                    var finalRate = ProductRate.From(applied.applied_rate_unit, applied.applied_rate_avg).ToProductRate(convertUnitRate);
                    applied.applied_rate_avg_dec = Math.Round(finalRate.Rate, 3, MidpointRounding.AwayFromZero);
                    applied.applied_rate_unit = finalRate.RateUnit;
                    input.applied_total += Math.Round(actualTotal.Amount, 3, MidpointRounding.AwayFromZero);
                    input.applied_total_unit = actualTotal.UnitOfMeasure;
                }
            }
            else
            {
                input.applied_total += Math.Round(actualTotal.Amount, 3, MidpointRounding.AwayFromZero);
                input.applied_total_unit = actualTotal.UnitOfMeasure;
            }
        }

        /// <summary>
        /// Works on one detail row before rollup. It normalises the displayed rate, computes
        /// applied_total from rate times area, and stores the converted rate in separate
        /// *_converted fields, so the original rate fields stay as they were. The display area unit
        /// is always set, whether or not a conversion happened.
        /// </summary>
        private static void ApplyUnits(FarmAppliedDetail applied, string unitOfMeasure, string convertUnitRate)
        {
            ConvertToDisplayRate(applied);

            var total = ProductRate.TotalFromRateAndArea(applied.applied_rate, applied.applied_rate_unit, applied.applied_area, applied.applied_area_unit, applied.applied_density);
            applied.applied_total = total.Amount;
            applied.applied_total_unit = total.UnitOfMeasure;
            if (!string.IsNullOrEmpty(unitOfMeasure))
            {
                if (total.TryToUnit(unitOfMeasure, ref total))
                {
                    var finalRate = ProductRate.From(applied.applied_rate_unit, applied.applied_rate).ToProductRate(convertUnitRate);
                    applied.applied_rate_converted = Math.Round(finalRate.Rate, 3, MidpointRounding.AwayFromZero);
                    applied.applied_rate_unit_converted = finalRate.RateUnit;
                    applied.applied_total = total.Amount;
                    applied.applied_total_unit = total.UnitOfMeasure;
                }
            }
            applied.applied_display_area_unit = ViewModelBag.GetAreaUnit();
        }

        /// <summary>
        /// Acts only on rows with type_id 1. The display unit is a weight rate over the same area
        /// unit, switched to a volume rate when the rate unit contains "gal/" or "l/". Note that
        /// "l/" also matches any "gal/" unit, so "l/ha" becomes "gal/ha".
        /// </summary>
        private static void ConvertToDisplayRate(FarmAppliedDetail applied)
        {
            if (applied.type_id == 1)
            {
                string areaUnit = ProductRate.AreaUnitFromRateUnit(applied.applied_rate_unit);
                string displayRateUnit = "lb/" + areaUnit;
                if (applied.applied_rate_unit.IndexOf("gal/") != -1 || applied.applied_rate_unit.IndexOf("l/") != -1)
                {
                    displayRateUnit = "gal/" + areaUnit;
                }
                var convert = ProductRate.ConvertRate(displayRateUnit, applied.applied_rate_unit, applied.applied_rate);
                // The result goes into the decimal field and the double is zeroed, the same
                // dec/dbl pairing that applied_rate_avg in this class resolves by preferring a
                // positive double.
                applied.applied_rate_dec = convert.Rate;
                applied.applied_rate_dbl = 0;
            }
        }

        /// <summary>
        /// Groups expense rows by product id, description, group and density, and produces one row
        /// per group. Each row carries the summed quantity converted into one unit and the summed
        /// invoiced amount. When no unit is passed, the first group's first expense unit is
        /// assigned to unitOfMeasure and then stays in force for every later group.
        /// </summary>
        public static List<FarmExpenseSummary> RollUpInputSummary(List<FarmExpenseSummary> inputs, string unitOfMeasure = null)
        {
            var results = new List<FarmExpenseSummary>();
            var productInputs = inputs.GroupBy(x => new {x.product_id, x.product_desc, x.product_group_desc, x.product_density})
                .Select(x => new {x.Key.product_id, x.Key.product_desc, x.Key.product_group_desc, x.Key.product_density, expenses = x.ToList()}).ToList();
            foreach (var product in productInputs)
            {
                if (string.IsNullOrEmpty(unitOfMeasure))
                {
                    unitOfMeasure = product.expenses.First().quantity_sum_unit;
                }
                var rollup = new FarmExpenseSummary
                {
                    product_id = product.product_id,
                    product_desc = product.product_desc,
                    product_group_desc = product.product_group_desc,
                    product_density = product.product_density,
                    quantity_sum_unit = unitOfMeasure,
                    applied_display_area_sum_unit = ViewModelBag.GetAreaUnit()
                };
                foreach (var expense in product.expenses)
                {
                    var convert = Unit.FromAmount(expense.quantity_sum_unit, expense.quantity_sum, (decimal?)expense.product_density);
                    // Each expense quantity is converted individually before summing, so mixed
                    // source units add up correctly, provided each one can convert to
                    // unitOfMeasure.
                    rollup.quantity_sum += convert.ToUnit(unitOfMeasure).Amount;
                    rollup.total_invoiced_sum += expense.total_invoiced_sum;
                }
                results.Add(rollup);
            }
            return results;
        }

        /// <summary>
        /// Groups detail rows by product and rate unit. It converts each row, then merges groups
        /// into an existing result for the same product when their rate units are convertible. A
        /// final pass derives each result's average rate from its total and area.
        /// </summary>
        private static List<FarmAppliedSummary> RollUpAppliedDetail(List<FarmAppliedDetail> applied, string unitOfMeasure = null)
        {
            var results = new List<FarmAppliedSummary>();
            var productActuals = applied.GroupBy(x => new { x.product_id, x.product_desc, x.product_group_desc, x.applied_rate_unit })
                .Select(x => new { x.Key.product_id, x.Key.product_desc, x.Key.product_group_desc, x.Key.applied_rate_unit, actuals = x.ToList() }).ToList();
            foreach (var product in productActuals)
            {
                var convertRate = GetConvertUnitRate(product.actuals, unitOfMeasure);

                foreach (var actual in product.actuals)
                {
                    ApplyUnits(actual, unitOfMeasure, convertRate);
                }

                // A null rate unit on an existing result is compared as an empty string. A second
                // rate-unit group for the same product joins the first result when the two units
                // convert to each other.
                var result = results.FirstOrDefault(x => x.product_id == product.product_id && ProductRate.CanConvert(convertRate, x.applied_rate_unit ?? ""));
                if (result == null)
                {
                    result = new FarmAppliedSummary
                    {
                        product_id = product.product_id,
                        product_desc = product.product_desc,
                        product_group_desc = product.product_group_desc,
                        applied_rate_unit = convertRate,
                        applied_display_area_sum_unit = ViewModelBag.GetAreaUnit(),
                        applied_density_avg = product.actuals.First().applied_density,
                        applied_total_unit = unitOfMeasure == null ? ProductRate.UnitOfMeasureFromRateUnit(convertRate) : unitOfMeasure
                    };
                    results.Add(result);
                }

                var areaSum = product.actuals.Sum(x => x.applied_display_area);
                // Groups with no applied area add neither total nor area, so they cannot skew the
                // rate computed below.
                if (areaSum > decimal.Zero)
                {
                    // Totals that can convert into the result's unit are converted using each
                    // row's density. Otherwise the raw amount is added as it stands.
                    result.applied_total += product.actuals.Sum(actual => Unit.CanConvert(actual.applied_total_unit, result.applied_total_unit)
                        ? Unit.FromAmount(actual.applied_total_unit, actual.applied_total, actual.applied_density).ToUnit(result.applied_total_unit).Amount
                        : actual.applied_total);
                    result.applied_display_area_sum += areaSum;
                }

            }

            foreach (var result in results)
            {
                // Both sums must be positive, so neither division below can divide by zero.
                if (result.applied_display_area_sum > decimal.Zero && result.applied_total > decimal.Zero)
                {
                    string tempUnit;
                    decimal convert;
                    // Rate units expressed as area per unit are inverted. For example, area 25
                    // with total 50 gives 0.5 in area/total, while a per-area unit gives 50 / 25 =
                    // 2 in total/area. The value is then converted into the result's own rate
                    // unit.
                    if (ProductRate.IsAreaPerUnit(result.applied_rate_unit))
                    {
                        convert = result.applied_display_area_sum / result.applied_total;
                        tempUnit = result.applied_display_area_sum_unit + "/" + result.applied_total_unit;
                    }
                    else
                    {
                        convert = result.applied_total / result.applied_display_area_sum;
                        tempUnit = result.applied_total_unit + "/" + result.applied_display_area_sum_unit;
                    }
                    var temp = ProductRate.ConvertRate(tempUnit, result.applied_rate_unit, convert, result.applied_density_avg);
                    result.applied_rate_avg_dec = temp.Rate;
                }
            }
            return results;
        }

        /// <summary>
        /// Resolves the weight unit for fertilizer. An explicit account WeightMetric setting
        /// decides between "MT" and "T". Without that setting, a farm country containing "US" gives
        /// "T", and anything else keeps "MT".
        /// </summary>
        public static string GetDefaultFertilizerUnit()
        {
            var unitOfMeasure = "MT";
            var account = new AccountSettingsViewModel();
            account.GetAllSettings(ViewModelBag.AccountId);
            if (account.WeightMetric != null)
            {
                unitOfMeasure = account.WeightMetric.Value ? "MT" : "T";
            }
            else
            {
                var farm = ViewModelBag.GetCurrentFarm();
                // This is a substring check, so any country value containing "US" counts.
                if (farm.Country != null && farm.Country.Contains("US"))
                {
                    unitOfMeasure = "T";
                }
            }

            return unitOfMeasure;
        }

        public static List<FarmExpenseDetail> FertilizerInputData(int farmExpenseType, int farmId, int cropYear, int productId, string productUnit)
        {
            return FarmExpenseDetail.GetFertilizerExpenseDetail(1, farmId, cropYear, productId).ToList();
        }

        /// <summary>
        /// Returns every expense row when unit is empty; otherwise it keeps only the rows whose
        /// quantity unit equals it exactly.
        /// </summary>
        public static List<FarmExpenseDetail> PesticideInputData(int farmExpenseType, int farmId, int cropYear, int productId, string unit)
        {
            var expenses = FarmExpenseDetail.GetPesticideExpenseDetail(3, farmId, cropYear, productId);
            if (unit == "")
            {
                return expenses;
            }
            return expenses.Where(x => x.quantity_uofm == unit).ToList();
        }

        /// <summary>
        /// Filters in the same way as PesticideInputData, with an exact match on quantity_uofm.
        /// </summary>
        public static List<FarmExpenseDetail> SeedInputData(int farmExpenseType, int farmId, int cropYear, int productId, string unit)
        {
            var expenses = FarmExpenseDetail.GetSeedExpenseDetail(2, farmId, cropYear, productId);

            if (unit == "")
            {
                return expenses;
            }
            return expenses.Where(x => x.quantity_uofm == unit).ToList();
        }

        /// <summary>
        /// Returns null for an empty list. Otherwise it uses the first row's rate unit, unless some
        /// row already uses exactly the target unit per current area unit. For example, target "T"
        /// with area unit "ac" prefers "T/ac".
        /// </summary>
        private static string GetConvertUnitRate(List<FarmAppliedDetail> applied, string unitOfMeasure)
        {
            string convertRate = null;
            if (applied.Any())
            {
                convertRate = applied.First().applied_rate_unit;
                if(!string.IsNullOrEmpty(unitOfMeasure))
                {
                    var tempUnit = unitOfMeasure + "/" + ViewModelBag.GetAreaUnit();
                    if(applied.Any(x => x.applied_rate_unit == tempUnit))
                    {
                        convertRate = tempUnit;
                    }
                }
            }

            return convertRate;
        }
    }
}
