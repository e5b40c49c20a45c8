using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// The commodities of a farm in one crop year.
    /// </summary>
    public class FarmCommodityYearSummaryViewModel
    {
        public int Year { get; set; }
        public List<FarmCommodityViewModel> Commodities { get; set; }

        /// <summary>
        /// One summary for each year, in the order given.
        /// </summary>
        public static List<FarmCommodityYearSummaryViewModel> GetAllCommoditySummaries(int[] years, int farmId)
        {
            var result = new List<FarmCommodityYearSummaryViewModel>();
            foreach (int year in years)
            {
                result.Add(new FarmCommodityYearSummaryViewModel
                {
                    Year = year,
                    Commodities = FarmCommodityViewModel.GetAllForFarmAndYear(farmId, year)
                });
            }
            return result;
        }
    }
}
