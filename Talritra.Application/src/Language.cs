using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Talritra.Application {
    /// <summary>
    /// The language of the program. It starts as the UI culture of the system when the program
    /// speaks it, else as Russian, the neutral language of the texts.
    /// </summary>
    public static class Language {
        public static IEnumerable<Model.Language> Languages { get; } = [
            new Model.Language { Name = "ru-RU" },
            new Model.Language { Name = "be-BY" }
        ];

        private static Model.Language current =
            Languages.FirstOrDefault(language => language.Name == CultureInfo.CurrentUICulture.Name) ?? Languages.First();

        /// <summary>
        /// Setting another language first sets the UI culture that Talritra.Resources reads, then
        /// raises CurrentChanged, NameChanged and DisplayNameChanged, so handlers read the new
        /// texts. Null is ignored.
        /// </summary>
        public static Model.Language Current {
            get => current;
            set {
                if (value == null || value == current) return;
                current = value;
                var culture = CultureInfo.GetCultureInfo(value.Name);
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                Logger.Log($"[Language][Current]{value.Name}");
                CurrentChanged?.Invoke(null, value);
                NameChanged?.Invoke(null, value.Name);
                DisplayNameChanged?.Invoke(null, value.DisplayName);
            }
        }

        /// <summary>
        /// Culture name of the current language, e.g. "ru-RU".
        /// </summary>
        public static string Name => current.Name;

        public static event EventHandler<Model.Language> CurrentChanged;
        public static event EventHandler<string> NameChanged;
        public static event EventHandler<string> DisplayNameChanged;
    }
}
