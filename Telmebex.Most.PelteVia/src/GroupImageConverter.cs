/*
 * Multi-value converter that picks a group icon from a table keyed by group name, each entry
 * holding three theme images looked up in the running application's resources. Convert hands the
 * table and the binding values to ImageItemConverter.Select, which makes the actual choice. The
 * table is rebuilt on each read of Images, so every conversion repeats all the resource lookups.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Talritra.Control.Converters;

namespace Telmebex.Most.PelteVia {
    public class GroupImageConverter : IMultiValueConverter {
        /// <summary>
        /// Expression-bodied, so each read builds a new dictionary and performs 24 FindResource
        /// calls (eight keys, three images each). It needs Application.Current to be set, and a
        /// missing theme key makes FindResource throw ResourceReferenceKeyNotFoundException. Each
        /// list follows the same three-slot layout as the checker icon lists: slot 0 is the Normal
        /// image and slots 1 and 2 both hold the Highlight image, e.g. for Hud slot 0 is
        /// Theme.Icon.Hud.Normal and slots 1 and 2 are Theme.Icon.Hud.Highlight. Adding a group
        /// means adding a key here with all three entries.
        /// </summary>
        public static Dictionary<string, List<ImageSource>> Images => new Dictionary<string, List<ImageSource>>() {
            {
                "Crosshairs", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Crosshairs.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Crosshairs.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Crosshairs.Highlight")
                }
            },
            {
                "Hud", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Hud.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Hud.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Hud.Highlight")
                }
            },
            {
                "TeamPanels", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.TeamPanels.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.TeamPanels.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.TeamPanels.Highlight")
                }
            },
            {
                "TankShell", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.TankShell.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.TankShell.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.TankShell.Highlight")
                }
            },
            {
                "Battle", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Battle.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Battle.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Battle.Highlight")
                }
            },
            {
                "Hangar", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Hangar.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Hangar.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Hangar.Highlight")
                }
            },
            {
                "Audio", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Audio.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Audio.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Audio.Highlight")
                }
            },
            {
                "Other", new List<ImageSource>() {
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Other.Normal"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Other.Highlight"),
                    (ImageSource)System.Windows.Application.Current.FindResource("Theme.Icon.Other.Highlight")
                }
            }
        };

        public object Convert(object[] values, System.Type type, object parameter, System.Globalization.CultureInfo culture) {
            // The result depends entirely on how Select maps the values to a key and slot; the
            // values are passed through unchanged.
            return ImageItemConverter.Select(Images, values);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            // Converting back is not supported, so this converter suits only one-way bindings.
            throw new System.NotSupportedException();
        }
    }
}
