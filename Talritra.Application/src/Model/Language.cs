using System.Globalization;

namespace Talritra.Application.Model {
    /// <summary>
    /// A language the program speaks.
    /// </summary>
    public class Language {
        /// <summary>
        /// Culture name, e.g. "be-BY".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The language's name in itself, e.g. "беларуская (Беларусь)".
        /// </summary>
        public string DisplayName => CultureInfo.GetCultureInfo(Name).NativeName;
    }
}
