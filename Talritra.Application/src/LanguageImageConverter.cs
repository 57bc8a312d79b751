using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Talritra.Control.Converters;

namespace Talritra.Application {
    /// <summary>
    /// Picks a language's flag: values are the culture name, then whether it is highlighted and
    /// whether it is active (see ImageItemConverter.Select).
    /// </summary>
    public class LanguageImageConverter : IMultiValueConverter {
        /// <summary>
        /// Culture name to the normal, highlight and active images. Starts empty; the language
        /// selectors fill it.
        /// </summary>
        public static Dictionary<string, List<ImageSource>> Images { get; set; } = new();

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            return ImageItemConverter.Select(Images, values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
