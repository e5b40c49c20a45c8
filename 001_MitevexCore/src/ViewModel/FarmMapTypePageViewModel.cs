/*
 * Backs a map settings page with checkable lists of map types and weather overlay choices, and
 * keeps one current map type and one current overlay string. The constructor builds every list. It
 * marks as selected the entry matching the passed map type or the overlay stored in ViewModelBag,
 * defaulting that overlay to the first premium weather overlay when it is empty. It also picks the
 * Celsius or Fahrenheit GDD entries from the account's temperature setting. Both selection setters
 * clear IsSelected on the entry for the previous value and raise PropertyChanged.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Xamarin.Forms.Maps;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
	public class FarmMapTypePageViewModel : INotifyPropertyChanged
	{
		MapType _currentMapType;
		/// <summary>
		/// A single overlay string is shared by all four overlay lists, so a choice in one list
		/// replaces a choice held in any other.
		/// </summary>
		string _currentWeatherOverlay;

		/// <summary>
		/// The constructor sets each entry's IsSelected flag by comparing it with the initial
		/// selection.
		/// </summary>
		public List<CheckedItem<MapType>> MapTypes { get; set; }
		public List<CheckedItem<string>> WeatherOverlays { get; set; }
		public List<CheckedItem<string>> TemperatureOverlays { get; set; }
        public List<CheckedItem<string>> GDDOverlays { get; set; }
        public List<CheckedItem<string>> PrecipitationOverlays { get; set; }

		public MapType CurrentSelectedMapType
		{
			get { return _currentMapType; }
			set
			{
				// This only clears the previous map type's entry; the new value's entry is not
				// marked here. Setting the same value again skips the lookup but still raises
				// PropertyChanged.
				if (_currentMapType != value && MapTypes != null)
				{
					var currentSelectedItem = MapTypes.FirstOrDefault(x => x.Item == _currentMapType);
					currentSelectedItem.IsSelected = false;
				}

				_currentMapType = value;
				OnPropertyChanged("CurrentSelectedMapType");
			}
		}

		public string CurrentSelectedWeatherOverlay
		{
			get { return _currentWeatherOverlay; }
			set
			{
				// A null previous overlay or an unchanged value skips clearing entirely. Otherwise
				// every non-null list is searched, because the old string may sit in any of them,
				// and lists without it are left untouched.
				if (_currentWeatherOverlay != null && _currentWeatherOverlay != value)
				{
					if (WeatherOverlays != null)
					{
						var currentSelectedItem = WeatherOverlays.Where(x => x.Item == _currentWeatherOverlay).FirstOrDefault();

						if (currentSelectedItem != null)
						{
							var item = WeatherOverlays.FirstOrDefault(x => x.Item == _currentWeatherOverlay);
							item.IsSelected = false;
						}
					}

					if (TemperatureOverlays != null)
					{
						var currentSelectedItem = TemperatureOverlays.Where(x => x.Item == _currentWeatherOverlay).FirstOrDefault();

						if (currentSelectedItem != null)
						{
							var item = TemperatureOverlays.FirstOrDefault(x => x.Item == _currentWeatherOverlay);
							item.IsSelected = false;
						}
					}

                    if (GDDOverlays != null)
                    {
                        var currentSelectedItem = GDDOverlays.Where(x => x.Item == _currentWeatherOverlay).FirstOrDefault();

                        if (currentSelectedItem != null)
                        {
                            var item = GDDOverlays.FirstOrDefault(x => x.Item == _currentWeatherOverlay);
                            item.IsSelected = false;
                        }
                    }

                    if (PrecipitationOverlays != null)
                    {
                        var currentSelectedItem = PrecipitationOverlays.Where(x => x.Item == _currentWeatherOverlay).FirstOrDefault();

                        if (currentSelectedItem != null)
                        {
                            var item = PrecipitationOverlays.FirstOrDefault(x => x.Item == _currentWeatherOverlay);
                            item.IsSelected = false;
                        }
                    }
				}

				_currentWeatherOverlay = value;
				OnPropertyChanged("CurrentSelectedWeatherOverlay");
			}
		}

		public FarmMapTypePageViewModel(MapType selectedMapType)
		{
			MapTypes = new List<CheckedItem<MapType>>
			{
				new CheckedItem<MapType>(MapType.Hybrid) { IsSelected = selectedMapType == MapType.Hybrid },
				new CheckedItem<MapType>(MapType.Satellite) { IsSelected = selectedMapType == MapType.Satellite },
				new CheckedItem<MapType>(MapType.Street) { IsSelected = selectedMapType == MapType.Street }
			};

			// MapTypes is built before this assignment because the setter looks up the previous
			// map type's entry in that list.
			CurrentSelectedMapType = selectedMapType;

			// A null or empty stored overlay is replaced in the shared ViewModelBag by the first
			// premium weather overlay, so the single WeatherOverlays entry below starts selected.
			if (string.IsNullOrEmpty(ViewModelBag.CurrentPremiumWeatherOverlay))
			{
				ViewModelBag.CurrentPremiumWeatherOverlay = Constants.PremiumWeatherOverlays[0];
				_currentWeatherOverlay = Constants.PremiumWeatherOverlays[0];
			}

			WeatherOverlays = new List<CheckedItem<string>>
			{
				new CheckedItem<string>(Constants.PremiumWeatherOverlays[0]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherOverlays[0] }
			};
            
            TemperatureOverlays = new List<CheckedItem<string>>
			{
				new CheckedItem<string>(Constants.PremiumWeatherTemperatureOverlays[0]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherTemperatureOverlays[0] },
				new CheckedItem<string>(Constants.PremiumWeatherTemperatureOverlays[1]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherTemperatureOverlays[1] }
			};

            // The account settings are loaded for ViewModelBag.AccountId only to read the
            // temperature unit that decides which GDD set is shown.
            AccountSettingsViewModel avm = new AccountSettingsViewModel();
            avm.GetAllSettings(ViewModelBag.AccountId);
            // Only a TemperatureMetric of true selects the Celsius GDD set; any other value falls
            // through to the Fahrenheit set.
            if (avm.TemperatureMetric == true) {
                GDDOverlays = new List<CheckedItem<string>>
                {
                    new CheckedItem<string>(Constants.PremiumWeatherGDDOverlaysForC[0]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForC[0] },
                    new CheckedItem<string>(Constants.PremiumWeatherGDDOverlaysForC[1]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForC[1] },
                    new CheckedItem<string>(Constants.PremiumWeatherGDDOverlaysForC[2]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForC[2] }
                };
            }
            else {
                GDDOverlays = new List<CheckedItem<string>>
                {
                    new CheckedItem<string>(Constants.PremiumWeatherGDDOverlaysForF[0]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForF[0] },
                    new CheckedItem<string>(Constants.PremiumWeatherGDDOverlaysForF[1]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForF[1] },
                    new CheckedItem<string>(Constants.PremiumWeatherGDDOverlaysForF[2]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForF[2] }
                };
            }
            
            PrecipitationOverlays = new List<CheckedItem<string>>
			{
				new CheckedItem<string>(Constants.PremiumWeatherPrecipitationOverlays[0]) { IsSelected = ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherPrecipitationOverlays[0] }
			};

			// The field is set first so the setter below sees an unchanged value. The setter then
			// skips clearing and only raises PropertyChanged, leaving the IsSelected flags built
			// above intact.
			_currentWeatherOverlay = ViewModelBag.CurrentPremiumWeatherOverlay;
			CurrentSelectedWeatherOverlay = ViewModelBag.CurrentPremiumWeatherOverlay;
		}

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers the event is null and nothing is raised; otherwise handlers receive
		/// this instance and the property name.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
