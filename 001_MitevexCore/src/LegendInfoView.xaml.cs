/*
 * Builds a map legend for the premium weather overlay named in
 * ViewModelBag.CurrentPremiumWeatherOverlay. InitializeUI first checks the polygon data. It then
 * sets a translated title from the overlay group the name belongs to: temperature, growing degree
 * days in Celsius or Fahrenheit, or precipitation. Finally it rebuilds two grids, a row of
 * coloured boxes and a matching row of labels, with one column per polygon property. Account
 * settings are loaded in the constructor because the precipitation title depends on the account's
 * metric volume setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;

namespace Mitevex.Core
{
	public partial class LegendInfoView : MitevexContentView
    {
		private AccountSettingsViewModel accountSettings;
        public LegendInfoView ()
		{
			InitializeComponent ();

			// Settings are loaded once per view for the current account; only VolumeMetric is read
			// later, in InitializeUI.
			accountSettings = new AccountSettingsViewModel();
			accountSettings.GetAllSettings(ViewModelBag.AccountId);
        }

		public void InitializeUI(List<PremiumWeatherViewModel.Polygon> polygonData)
		{
            // Null data, or a non-empty list whose first polygon has no geometry, shows
            // notAvailable and leaves the grids as they were. An empty list passes this check and
            // yields a legend with no columns.
            if (polygonData == null || (polygonData.Count > 0 && polygonData[0].geometry == null))
            {
                legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("notAvailable");
                return;
            }


			// With no current overlay name, neither the title nor the grids are touched.
			if(!string.IsNullOrEmpty(ViewModelBag.CurrentPremiumWeatherOverlay))
			{
                // The groups are tested in order and the first list containing the name wins. A
                // name in none of them leaves the title unchanged but still rebuilds the grids
                // below.
                if (Constants.PremiumWeatherOverlays.Contains(ViewModelBag.CurrentPremiumWeatherOverlay))
				{
                    legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("weatherNone");

				}
                else if (Constants.PremiumWeatherTemperatureOverlays.Contains(ViewModelBag.CurrentPremiumWeatherOverlay))
				{
                    // The first temperature entry is labelled high; any other entry in that list
                    // is labelled low.
                    if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherTemperatureOverlays[0]) 
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("high") + " " + CommonExtensionMethods.CoreTranslate("temperature");
                    }
					else 
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("low") + " " + CommonExtensionMethods.CoreTranslate("temperature");
					}

				}
                else if (Constants.PremiumWeatherGDDOverlaysForC.Contains(ViewModelBag.CurrentPremiumWeatherOverlay))
				{
                    // Only the first three entries are matched, giving base 0, 5 and 10; an entry
                    // beyond the third leaves the title unchanged. The Fahrenheit branch below
                    // works the same way with base 32, 41 and 50.
                    if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForC[0])
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("growingDegreeDays") + " - " + CommonExtensionMethods.CoreTranslate("base0");
                    }
                    else if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForC[1])
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("growingDegreeDays") + " - " + CommonExtensionMethods.CoreTranslate("base5");
                    }
                    else if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForC[2])
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("growingDegreeDays") + " - " + CommonExtensionMethods.CoreTranslate("base10");
                    }

				}
				else if (Constants.PremiumWeatherGDDOverlaysForF.Contains(ViewModelBag.CurrentPremiumWeatherOverlay))
				{
                    if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForF[0])
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("growingDegreeDays") + " - " + CommonExtensionMethods.CoreTranslate("base32");
                    }
                    else if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForF[1])
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("growingDegreeDays") + " - " + CommonExtensionMethods.CoreTranslate("base41");
                    }
                    else if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherGDDOverlaysForF[2])
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("growingDegreeDays") + " - " + CommonExtensionMethods.CoreTranslate("base50");
                    }

				}
				else if (Constants.PremiumWeatherPrecipitationOverlays.Contains(ViewModelBag.CurrentPremiumWeatherOverlay))
				{
					// A null VolumeMetric counts as false, so unknown settings show inches.
					if (accountSettings.VolumeMetric.GetValueOrDefault(false))
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("precipitation") + " - " + CommonExtensionMethods.CoreTranslate("millimetersAbbr");
					}
					else
					{
                        legendNameLabel.Text = CommonExtensionMethods.CoreTranslate("precipitation") + " - " + CommonExtensionMethods.CoreTranslate("inches");
					}
				}

				// Runs for every non-empty overlay name, including the none overlay.
				InitializeOverlayImage(polygonData);
			}
		}

		private Color GetColor(string color)
		{
			// Drops the first five characters and the last one, then splits on commas. For
			// example, rgba(255,128,0,1) has length 17, so Substring(5, 11) gives 255,128,0,1. The
			// parts 255, 128 and 0 become R, G and B, and the fourth part is ignored.
			var colorArray = color.Substring(5, color.Length - 6).Split(',');
			int r;
			// A part that fails to parse leaves its channel at 0. A string of six characters or
			// fewer, or one with fewer than three parts, throws instead of returning a colour.
			int.TryParse(colorArray[0], out r);
			int g;
			int.TryParse(colorArray[1], out g);
			int b;
			int.TryParse(colorArray[2], out b);
			var finalColor = Color.FromRgb(r, g, b);
			return finalColor;
		}

		private void InitializeOverlayImage(List<PremiumWeatherViewModel.Polygon> polygonDataList)
        {
			// Both grids are emptied of children, rows and columns first, so repeated calls
			// replace the legend instead of appending to it.
			overlayImage.Children.Clear();
			overlayImage.RowDefinitions.Clear();
			overlayImage.ColumnDefinitions.Clear();

			overlayInfo.Children.Clear();
			overlayInfo.RowDefinitions.Clear();
			overlayInfo.ColumnDefinitions.Clear();

			// Each grid keeps a single auto-height row, and every entry goes into row 0.
			overlayImage.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			overlayInfo.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var premiumWeatherViewModel = new PremiumWeatherViewModel();

			// Each entry is a string array whose element 0 is the label text and element 1 is the
			// colour string passed to GetColor.
			List<string[]> polygonProperties = premiumWeatherViewModel.GetPremiumWeatherPolygonProperties(polygonDataList);

            for (var i = 0; i < polygonProperties.Count; i++)
            {
                var column = i;
			    var row = 0;
                var box = new BoxView { Color = GetColor(polygonProperties[i][1]), HeightRequest = 10, HorizontalOptions = LayoutOptions.FillAndExpand };
                var label = new MitevexLabel { Text = polygonProperties[i][0], TextColor = Color.White, HorizontalOptions = LayoutOptions.CenterAndExpand};
                // Every column is one star wide, so n entries split the width evenly at 1/n each;
                // with four entries each box and label get a quarter. Using the same column index
                // keeps each box aligned with its label across the two grids.
                overlayImage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                overlayImage.Children.Add(box, column, row);

                overlayInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                overlayInfo.Children.Add(label, column, row);
            }
        }
	}
}
