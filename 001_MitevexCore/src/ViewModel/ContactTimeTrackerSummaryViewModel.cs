using System;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Time a contact tracked on one day, in seconds.
    /// </summary>
    public class ContactTimeTrackerSummaryViewModel
    {
        public DateTime Date { get; set; }
        public double TotalSeconds { get; set; }
    }
}
