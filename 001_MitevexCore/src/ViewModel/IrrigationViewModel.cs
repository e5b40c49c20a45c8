/*
 * Holds one irrigation entry, a date and an amount, and formats them as display strings; it
 * implements neither IViewModel nor ISearchable.
 */
using System;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.ViewModel
{
    public class IrrigationViewModel
    {
        public int id { get; set; }
        public DateTime date { get; set; }
        public double amount { get; set; }

        public string DisplayValue1
        {
            get
            {
                // Formats the date as abbreviated weekday, a comma, abbreviated month with a
                // period and a two-digit day, using the current culture's names.
                return date.ToString("ddd, MMM. dd");
            }
        }

        public string DisplayValue2
        {
            get
            {
                return amount.ToString();
            }
        }

        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }

        public DateTime? SearchDate
        {
            get
            {
                return null;
            }
        }

        public IrrigationViewModel()
        {
        }
    }
}
