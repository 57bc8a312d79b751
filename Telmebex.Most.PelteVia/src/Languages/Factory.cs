/*
 * Supplies the language picker's flag images and links a language view to its data. Build
 * registers the images with the shared converter and gives the application's language list to a
 * view that has no model yet.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Talritra.Control.Converters;
using Telmebex.Most.PelteVia.Properties;
using _Factory = Talritra.Application.Factory.ViewModel.Languages;

namespace Telmebex.Most.PelteVia.Languages
{
    public static class Factory
    {
        /// <summary>
        /// Each culture key maps to the list loaded from its normal, highlight and active image
        /// resources.
        /// </summary>
        public static Dictionary<string, List<ImageSource>> LanguageImages = new()
        {
            {"ru-RU", ImageItemConverter.Load(Resources.@ru_RU_NormalUri, Resources.@ru_RU_HighlightUri, Resources.@ru_RU_ActiveUri)},
            {"be-BY", ImageItemConverter.Load(Resources.@by_BY_NormalUri, Resources.@by_BY_HighlightUri, Resources.@by_BY_ActiveUri)}
        };

        public static View Build(View view)
        {
            // The table is filled only when the converter's image table is empty, so an earlier
            // registration is kept.
            if (Talritra.Application.LanguageImageConverter.Images.Count == 0)
            {
                Talritra.Application.LanguageImageConverter.Images = LanguageImages;
            }
            // A null view passes through unchanged, and a view whose Model is already set keeps
            // that model.
            if (view is not null && view.Model is null)
            {
                view.Model = Talritra.Application.Language.Languages;
            }

            return view;
        }
    }
}
