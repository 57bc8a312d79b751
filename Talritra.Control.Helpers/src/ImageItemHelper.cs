/*
 * Loads bitmaps from relative paths and looks up images or geometries in caller-supplied
 * dictionaries, returning null when nothing matches. The public methods return object and forward
 * to private typed lookups; Select first casts its value to a string.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Talritra.Control.Helpers
{
    public class ImageItemHelper
    {
        public static BitmapImage Load(string path)
        {
            var bitmap = new BitmapImage();
            // With a null path, the returned BitmapImage is never initialized and no source is
            // set.
            if (path != null)
            {
                bitmap.BeginInit();
                // The string must form a relative URI, or the Uri constructor throws.
                bitmap.UriSource = new System.Uri(path, System.UriKind.Relative);
                bitmap.EndInit();
            }
            return bitmap;
        }

        public static object Select(Dictionary<string, ImageSource> collection,
            object value)
        {
            var key = AsString(value);
            return Select(collection, key);
        }

        public static object SelectGeometry(Dictionary<int, Geometry> collection,
            int value)
        {
            return FindGeometry(collection, value);
        }

        public static object SelectGeometry(Dictionary<string, Geometry> collection,
            string value)
        {
            return FindGeometry(collection, value);
        }

        private static ImageSource Select(Dictionary<string, ImageSource> collection,
            string key)
        {
            // Testing for null or empty first keeps a null key away from TryGetValue, which would
            // throw.
            if (!string.IsNullOrEmpty(key) && collection.TryGetValue(key, out var result))
            {
                return result;
            }

            return null;
        }

        private static Geometry FindGeometry(Dictionary<int, Geometry> collection,
            int key)
        {
            if (collection.TryGetValue(key, out var result))
            {
                return result;
            }
            return null;
        }

        private static Geometry FindGeometry(Dictionary<string, Geometry> collection,
            string key)
        {
            // This lookup has no such check, so a null key throws ArgumentNullException.
            if (collection.TryGetValue(key, out var result))
            {
                return result;
            }
            return null;
        }

        private static string AsString(object parameter)
        {
            // Non-string values, such as boxed numbers, become null and so match nothing.
            return parameter as string;
        }
    }
}
