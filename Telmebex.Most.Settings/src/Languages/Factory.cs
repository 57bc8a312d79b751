/*
 * Prepares a language view: the first time the converter has no images, it is given the
 * culture-keyed image lists, and a view without a model gets the shared Language.Languages
 * collection.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Talritra.Application;
using Talritra.Control.Converters;
using Telmebex.Most.Settings.Properties;

namespace Telmebex.Most.Settings.Languages
{
    public static class Factory
    {
        /// <summary>
        /// Keyed by culture name; each value is the list Load returns for the normal, highlight and
        /// active image URIs.
        /// </summary>
        public static Dictionary<string, List<ImageSource>> LanguageImages = new()
        {
            { "ru-RU", ImageItemConverter.Load(Resources.ru_RU_NormalUri, Resources.ru_RU_HighlightUri, Resources.ru_RU_ActiveUri) },
            { "be-BY", ImageItemConverter.Load(Resources.by_BY_NormalUri, Resources.by_BY_HighlightUri, Resources.by_BY_ActiveUri) }
        };

        public static View Build(View view)
        {
            if (LanguageImageConverter.Images.Count == 0)
            {
                LanguageImageConverter.Images = LanguageImages;
            }

            if (view is not null)
            {
                if (view.Model is null)
                {
					view.Model = Language.Languages;
                }
            }

			return view;
        }
    }
}
