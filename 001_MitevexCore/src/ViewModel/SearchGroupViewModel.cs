/*
 * Holds one titled group of search results, its ISearchable items, and a total with its unit; the
 * constructor starts the item list empty.
 */
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
    public class SearchGroupViewModel
    {
        public string Title { get; set; }
        public string Groupable { get; set; }
        public decimal Total { get; set; }
        public string Unit { get; set; }
        public List<ISearchable> Items { get; set; }

        public SearchGroupViewModel(string title)
        {
            this.Title = title;
            this.Items = new List<ISearchable>();
        }
    }
}
