/*
 * Binding converter that ignores the bound value and turns an icon enum given as the converter
 * parameter into a one-character string.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace Mitevex.Core
{
	public class TabsFontSymbolConverter : IValueConverter
	{
		public Object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (parameter != null)
			{
				// The enum's underlying number is used as the character code; a null parameter
				// yields null.
				var symbol = (char)((TabsFontIconSymbols)parameter);
				return symbol.ToString();
			}

			return null;
		}

		// No need to implement converting back on a one-way binding 
		public Object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
