/*
 * Converters that choose a radio-button or checkbox icon for a modification item from its form
 * kind and check status, and toggle that icon's visibility. Both icon lists are loaded once, when
 * the class is first used, in the slot order of the Index enum.
 */
using Talritra.Control.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

using Telmebex.Most.PelteVia.Properties;


namespace Telmebex.Most.PelteVia {
    public class CheckerImageConverter : IMultiValueConverter {
        public enum Index {
            Unchecked = 0,
            Checked = 1,
            Partially = 2
        }

        /// <summary>
        /// The Partially slot repeats the checked image, so a partially checked radio item shows as
        /// checked.
        /// </summary>
        public static List<BitmapImage> RadioButtonIcons = Load(
            Resources.RadioButton_Unchecked_NormalUri,
            Resources.RadioButton_Checked_NormalUri,
            Resources.RadioButton_Checked_NormalUri
        );

        public static List<BitmapImage> CheckBoxIcons = Load(
            Resources.CheckBox_Unchecked_NormalUri,
            Resources.CheckBox_Checked_NormalUri,
            Resources.CheckBox_Partially_NormalUri
        );

        /// <summary>
        /// List order must stay unchecked, checked, partially, matching Index, because Convert
        /// indexes the list by those values.
        /// </summary>
        public static List<BitmapImage> Load(string uncheckedUri, string checkedUri, string partiallyUri) {
            return new List<BitmapImage>() {
                ImageItemConverter.Load(uncheckedUri),
                ImageItemConverter.Load(checkedUri),
                ImageItemConverter.Load(partiallyUri)
            };
        }

        /// <summary>
        /// Expects values[0] boxed as FormKind and values[1] as ItemStatus; any other type makes
        /// the unboxing casts throw. Every form other than Radio gets the checkbox icons.
        /// </summary>
        public object Convert(object[] values, Type type, object parameter, CultureInfo culture) {
            var form = (Configuration.Model.Raw.Item.FormKind)values[0];
            var status = (Modifications.Item.ViewModel.ItemStatus)values[1];

            return (form == Configuration.Model.Raw.Item.FormKind.Radio
                ? RadioButtonIcons
                : CheckBoxIcons)[IndexOf(status)];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Any status other than Checked and PartiallyChecked falls to slot 0, so the returned
        /// index is always 0 to 2.
        /// </summary>
        private int IndexOf(Modifications.Item.ViewModel.ItemStatus status) {
            switch (status) {
                case Modifications.Item.ViewModel.ItemStatus.Checked:
                    return (int)Index.Checked;
                case Modifications.Item.ViewModel.ItemStatus.PartiallyChecked:
                    return (int)Index.Partially;
                default:
                    return (int)Index.Unchecked;
            }
        }
    }

    public class CheckerImageVisibilityConverter : IValueConverter {
        public object Convert(object value, Type type, object parameter, CultureInfo culture) {
            // Inverted: a true value hides the element.
            return ImageItemConverter.AsBoolean(value) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
