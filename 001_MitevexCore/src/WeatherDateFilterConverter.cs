/*
 * Converts between stored premium weather date filter values and translated display text for XAML
 * bindings. Convert maps the four constants at indexes 0 to 3 to their translated names.
 * ConvertBack reverses this by comparing against the same translations, so both directions must
 * use matching keys.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Mitevex.Core
{
    public class WeatherDateFilterConverter : IValueConverter, Xamarin.Forms.Xaml.IMarkupExtension
    {
        public Object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Null passes through as null. A value matching none of the four constants is itself
            // used as the translation key.
            if (value != null)
            {
                if (value.Equals(Constants.PremiumWeatherDateFilters[0]))
                {
                    return CommonExtensionMethods.CoreTranslate("last24Hours");
                }
                else if (value.Equals(Constants.PremiumWeatherDateFilters[1]))
                {
                    return CommonExtensionMethods.CoreTranslate("last7Days");
                }
                else if (value.Equals(Constants.PremiumWeatherDateFilters[2]))
                {
                    return CommonExtensionMethods.CoreTranslate("last30Days");
                }
                else if (value.Equals(Constants.PremiumWeatherDateFilters[3]))
                {
                    return CommonExtensionMethods.CoreTranslate("customRange");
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
            // A CheckedItem<string> yields its Item unchanged, without any reverse lookup.
            if (value != null)
            {
                // check if user selected default or anything else
                if (value is CheckedItem<string>)
                {
                    return (value as CheckedItem<string>).Item;
                }
                else
                {
                    return DateFilterConverter(value.ToString());
                }
            }

            return null;
        }

        private string DateFilterConverter(string original)
        {
            // Text that matches no translation falls back to index 0, the value shown as
            // last24Hours. So text produced by Convert's fallback does not round-trip and comes
            // back as the first filter.
            var result = Constants.PremiumWeatherDateFilters[0];
            if (CommonExtensionMethods.CoreTranslate("last24Hours").Equals(original))
            {
                result = Constants.PremiumWeatherDateFilters[0];
            }
            else if (CommonExtensionMethods.CoreTranslate("last7Days").Equals(original))
            {
                result = Constants.PremiumWeatherDateFilters[1];
            }
            else if (CommonExtensionMethods.CoreTranslate("last30Days").Equals(original))
            {
                result = Constants.PremiumWeatherDateFilters[2];
            }
    		else if (CommonExtensionMethods.CoreTranslate("customRange").Equals(original))
            {
                result = Constants.PremiumWeatherDateFilters[3];
            }

            return result;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning this lets the converter be declared inline as a XAML markup extension
            // without a separate resource.
            return this;
        }
    }
}
