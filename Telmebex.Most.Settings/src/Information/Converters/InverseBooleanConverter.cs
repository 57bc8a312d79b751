/*
 * WPF value converter that negates a boolean in both directions. A value that is not a boolean
 * converts to true and converts back to false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Telmebex.Most.Settings.Information.Converters
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool val ? !val : true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool val ? !val : false;
        }
    }
}
