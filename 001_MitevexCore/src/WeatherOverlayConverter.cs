/*
 * Converts between stored premium weather overlay values and the translated text shown for them,
 * for use in XAML bindings. Convert checks the value in order against the none overlay, the two
 * temperature overlays, the three Celsius and three Fahrenheit growing degree day overlays, and
 * the first precipitation overlay. ConvertBack maps translated text back to those same ten values,
 * and unmatched text becomes the none overlay.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Mitevex.Core
{
    public class WeatherOverlayConverter : IValueConverter, Xamarin.Forms.Xaml.IMarkupExtension
    {
        public Object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Null returns null. Only the first entry of the general and precipitation lists is
            // checked; any other value is used directly as a translation key.
            if (value != null)
            {
                if (value.Equals(Constants.PremiumWeatherOverlays[0]))
                {
                    // The first match in this order wins, so if two constants held the same value,
                    // the earlier label would be returned.
                    return CommonExtensionMethods.CoreTranslate("weatherNone");
                }
                else if (value.Equals(Constants.PremiumWeatherTemperatureOverlays[0]))
                {
                    // Temperature overlays show just high or low here, without the temperature
                    // word that LegendInfoView adds to its title.
                    return CommonExtensionMethods.CoreTranslate("high");
                }
                else if (value.Equals(Constants.PremiumWeatherTemperatureOverlays[1]))
                {
                    return CommonExtensionMethods.CoreTranslate("low");
                }
                else if (value.Equals(Constants.PremiumWeatherGDDOverlaysForC[0]))
                {
                    return CommonExtensionMethods.CoreTranslate("base0");
                }
                else if (value.Equals(Constants.PremiumWeatherGDDOverlaysForC[1]))
                {
                    return CommonExtensionMethods.CoreTranslate("base5");
                }
                else if (value.Equals(Constants.PremiumWeatherGDDOverlaysForC[2]))
                {
                    return CommonExtensionMethods.CoreTranslate("base10");
                }
                else if (value.Equals(Constants.PremiumWeatherGDDOverlaysForF[0]))
                {
                    return CommonExtensionMethods.CoreTranslate("base32");
                }
                else if (value.Equals(Constants.PremiumWeatherGDDOverlaysForF[1]))
                {
                    return CommonExtensionMethods.CoreTranslate("base41");
                }
                else if (value.Equals(Constants.PremiumWeatherGDDOverlaysForF[2]))
                {
                    return CommonExtensionMethods.CoreTranslate("base50");
                }
				else if (value.Equals(Constants.PremiumWeatherPrecipitationOverlays[0]))
                {
                    return CommonExtensionMethods.CoreTranslate("precipitation");
                }
                else
                {
                    return CommonExtensionMethods.CoreTranslate(value.ToString());
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A CheckedItem<string> returns its Item as is; anything else is matched by its string
            // form.
            if (value != null)
            {
                // check if user selected default or anything else
                if (value is CheckedItem<string>)
                {
                    return (value as CheckedItem<string>).Item;
                }
                else
                {
                    return WeatherOverlayValue(value.ToString());
                }
            }

            return null;
        }

        private string WeatherOverlayValue(string original)
        {
            // The none overlay is the fallback, so text matching no translation selects it.
            var result = Constants.PremiumWeatherOverlays[0];
            // Each comparison translates its key again on every call and needs exact text
            // equality. If two keys translated to the same text, the earlier branch would win.
            if (CommonExtensionMethods.CoreTranslate("weatherNone").Equals(original))
            {
    			result = Constants.PremiumWeatherOverlays[0];
            }
            else if (CommonExtensionMethods.CoreTranslate("high").Equals(original))
            {
                // high and low map back to indexes 0 and 1 of the temperature list, mirroring
                // Convert.
                result = Constants.PremiumWeatherTemperatureOverlays[0];
            }
            else if (CommonExtensionMethods.CoreTranslate("low").Equals(original))
            {
                result = Constants.PremiumWeatherTemperatureOverlays[1];
            }
            else if (CommonExtensionMethods.CoreTranslate("base0").Equals(original))
            {
                // The base keys map to indexes 0 to 2 of the Celsius list and then of the
                // Fahrenheit list, in the same order Convert uses.
                result = Constants.PremiumWeatherGDDOverlaysForC[0];
            }
            else if (CommonExtensionMethods.CoreTranslate("base5").Equals(original))
            {
                result = Constants.PremiumWeatherGDDOverlaysForC[1];
            }
            else if (CommonExtensionMethods.CoreTranslate("base10").Equals(original))
            {
                result = Constants.PremiumWeatherGDDOverlaysForC[2];
            }
            else if (CommonExtensionMethods.CoreTranslate("base32").Equals(original))
            {
                result = Constants.PremiumWeatherGDDOverlaysForF[0];
            }
            else if (CommonExtensionMethods.CoreTranslate("base41").Equals(original))
            {
                result = Constants.PremiumWeatherGDDOverlaysForF[1];
            }
            else if (CommonExtensionMethods.CoreTranslate("base50").Equals(original))
            {
                result = Constants.PremiumWeatherGDDOverlaysForF[2];
            }
            else if (CommonExtensionMethods.CoreTranslate("precipitation").Equals(original))
            {
                // Only index 0 of the precipitation list can be produced here. Any other
                // precipitation value shown through Convert's fallback comes back as the none
                // overlay.
                result = Constants.PremiumWeatherPrecipitationOverlays[0];
            }

            return result;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning this lets XAML use the converter directly as a markup extension.
            return this;
        }
    }
}
