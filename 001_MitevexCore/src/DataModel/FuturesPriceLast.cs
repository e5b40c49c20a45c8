/*
 * Finds the nearest upcoming futures month for a base futures symbol and attaches its last and
 * previous price. GetBySymbol first picks one FuturesMonth row, then builds both contract symbols
 * from it, then reads FuturesPrice by the short symbol; Get always returns null.
 */
using System;

namespace Mitevex.Core.DataModel
{
    public class FuturesPriceLast
    {
        public String fum_symbol { get; set; }        
        public Int32? futuresYear { get; set; }
        public Int32? fum_month { get; set; }
        public Int32? fut_csu_id { get; set; }
        public String fut_symbol { get; set; }
        public decimal? fup_last { get; set; }        
        public decimal? fup_previous { get; set; }          
        public String longSymbol { get; set; }
        public String futureSymbol { get; set; }


        public FuturesPriceLast()
        {
        }

        public IDataModel Get(int id)
        {
            return null;
        }

        public static FuturesPriceLast GetBySymbol(string symbol)
        {
            // The ordering key ranks months after the current month by their distance and months
            // at or before it by distance plus 12, so the current month itself ranks last. For
            // example, in month 6, month 9 scores 3 and month 3 scores 9, so month 9 is chosen.
            // Month 3 would get next year as futuresYear.
            var result = Database.Instance.Query<FuturesPriceLast>(@"SELECT fum_symbol, fum_month, fut_symbol, fut_csu_id, CASE WHEN fum_month < strftime('%m',(date('now'))) then strftime('%Y',(date('now')))+1 ELSE strftime('%Y',(date('now'))) END as futuresYear 
                FROM FuturesMonth 
                JOIN FuturesSymbol on fum_fut_id = fut_id
                WHERE fut_symbol = ?
                ORDER BY CASE WHEN fum_month <= strftime('%m',(date('now'))) then fum_month + 12 - strftime('%m',(date('now'))) ELSE fum_month-strftime('%m',(date('now'))) END  Limit 1", symbol);
            if (result.Count > 0)
            {
                // Substring(2, 2) needs a year of at least four characters, and a null futuresYear
                // gives an empty string, which throws here. Only the year's last digit is
                // appended, so a year ending in 7 gives symbol + fum_symbol + "7".
                var shortYear = result[0].futuresYear.ToString().Substring(2, 2);
                result[0].futureSymbol = symbol + result[0].fum_symbol + shortYear.Substring(1, 1);
                result[0].longSymbol = result[0].fut_symbol + result[0].fum_symbol + result[0].futuresYear + " (" + result[0].fum_month + " \'" + result[0].futuresYear + ")";

                if (!String.IsNullOrEmpty(result[0].futureSymbol))
                {
                    // Only the first price row is used; with none, fup_last and fup_previous stay
                    // null.
                    var futuresPrices = Database.Instance.Query<FuturesPriceLast>(@"SELECT fup_last, fup_previous FROM FuturesPrice WHERE fup_symbol = ?", result[0].futureSymbol);

                    if (futuresPrices != null && futuresPrices.Count > 0)
                    {
                        result[0].fup_last = futuresPrices[0].fup_last;
                        result[0].fup_previous = futuresPrices[0].fup_previous;
                    }
                }
                return result[0];
            }
            return null;
        }
    }
}
