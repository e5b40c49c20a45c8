/*
 * Builds a list of four checkable date-filter options from Constants.PremiumWeatherDateFilters and
 * tracks which one is current. The starting choice comes from
 * ViewModelBag.CurrentPremiumWeatherDateFilter, which is set to the first option if it is empty.
 * The item equal to that value starts selected. Later changes go through
 * CurrentSelectedDateFilter, which unselects the old item and raises PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class PremiumWeatherDateFilterViewModel : INotifyPropertyChanged
    {
        public List<CheckedItem<string>> DateFilters { get; set; }

        private string _currentDateFilter;

        public string CurrentSelectedDateFilter
        {
            get { return _currentDateFilter; }
            set
            {
                // Assignments are ignored while the backing field is null or the value is
                // unchanged, so no notification fires in those cases.
                if (_currentDateFilter != null && _currentDateFilter != value)
                {
                    if (DateFilters != null)
                    {
                        // Only the first item whose text equals the old value is unselected; the
                        // item for the new value is left as it is.
                        var dateFilter = DateFilters.Where(x => x.Item == _currentDateFilter).FirstOrDefault();
                        if (dateFilter != null)
                        {
                            dateFilter.IsSelected = false;
                        }
                    }
                    _currentDateFilter = value;
                    OnPropertyChanged("CurrentSelectedDateFilter");
                }
            }
        }

        public PremiumWeatherDateFilterViewModel()
        {
            // A null or empty shared value falls back to the first option, so the list below
            // starts with that item selected.
            if (string.IsNullOrEmpty(ViewModelBag.CurrentPremiumWeatherDateFilter))
            {
                ViewModelBag.CurrentPremiumWeatherDateFilter = Constants.PremiumWeatherDateFilters[0];
            }
            DateFilters = new List<CheckedItem<string>>
            {
                new CheckedItem<string>(Constants.PremiumWeatherDateFilters[0]) { IsSelected = (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters[0]) },
                new CheckedItem<string>(Constants.PremiumWeatherDateFilters[1]) { IsSelected = (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters[1]) },
                new CheckedItem<string>(Constants.PremiumWeatherDateFilters[2]) { IsSelected = (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters[2]) },
                new CheckedItem<string>(Constants.PremiumWeatherDateFilters[3]) { IsSelected = (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters[3]) },
            };
            // The field is set first, so the setter call that follows sees an equal value and does
            // nothing.
            _currentDateFilter = ViewModelBag.CurrentPremiumWeatherDateFilter;
            CurrentSelectedDateFilter = ViewModelBag.CurrentPremiumWeatherDateFilter;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
