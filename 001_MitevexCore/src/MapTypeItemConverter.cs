using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Mitevex.Core
{
    /// <summary>
    /// Hands the map type of a picked CheckedItem&lt;MapType&gt; row back to the view model's
    /// CurrentSelectedMapType. The view model's value is not turned into a row, so no row starts
    /// out highlighted; the check mark comes from IsSelected.
    /// </summary>
    public class MapTypeItemConverter : IValueConverter, Xamarin.Forms.Xaml.IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = value as CheckedItem<MapType>;
            if (item == null)
                return Binding.DoNothing;
            return item.Item;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
