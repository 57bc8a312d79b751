using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Talritra.Control.Helpers;

namespace Talritra.Control.Converters
{
    /// <summary>
    /// Images that change with the state of an item: each list holds the normal, the highlight and
    /// the active image, in that order.
    /// </summary>
    public class ImageItemConverter
    {
        private const string PackApplication = "pack://application:,,,";

        public static BitmapImage Load(string path)
        {
            return ImageItemHelper.Load(path);
        }

        /// <summary>
        /// Each URI names a XAML file compiled into an assembly (build action Page) whose root is
        /// an image source such as a DrawingImage, e.g.
        /// pack://application:,,,/Telmebex.Most.Settings;component/res/normal/ru-RU.xaml. An image
        /// that cannot be loaded is logged and left null.
        /// </summary>
        public static List<ImageSource> Load(string normal, string highlight, string active)
        {
            return [LoadXaml(normal), LoadXaml(highlight), LoadXaml(active)];
        }

        /// <summary>
        /// values[0] is the key; a true values[2] picks the active image, else a true values[1]
        /// the highlight one, else the normal one. An unknown key gives null.
        /// </summary>
        public static object Select(Dictionary<string, List<ImageSource>> images, object[] values)
        {
            if (values[0] is string key && images.TryGetValue(key, out var list))
            {
                var index = values.Length > 2 && AsBoolean(values[2]) ? 2 : values.Length > 1 && AsBoolean(values[1]) ? 1 : 0;
                return list[index];
            }
            return null;
        }

        /// <summary>
        /// Only a boxed true is true; anything else, null included, is false.
        /// </summary>
        public static bool AsBoolean(object value)
        {
            return value is true;
        }

        private static ImageSource LoadXaml(string uri)
        {
            try
            {
                // LoadComponent takes only the relative form "/Assembly;component/path.xaml".
                var relative = new Uri(uri.Replace(PackApplication, ""), UriKind.Relative);
                return (ImageSource)System.Windows.Application.LoadComponent(relative);
            }
            catch (Exception e)
            {
                Logger.Log($"[Images][Load]{uri}", e);
                return null;
            }
        }
    }
}
