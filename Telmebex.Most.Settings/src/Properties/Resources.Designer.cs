namespace Telmebex.Most.Settings.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telmebex.Most.Settings.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на pack://application:,,,/Telmebex.Most.Settings;component/res/lng/by-BY.xaml.
        /// </summary>
        internal static string by_BY_ActiveUri {
            get {
                return ResourceManager.GetString("by_BY_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на pack://application:,,,/Telmebex.Most.Settings;component/res/highlight/by-BY.xaml.
        /// </summary>
        internal static string by_BY_HighlightUri {
            get {
                return ResourceManager.GetString("by_BY_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на pack://application:,,,/Telmebex.Most.Settings;component/res/normal/by-BY.xaml.
        /// </summary>
        internal static string by_BY_NormalUri {
            get {
                return ResourceManager.GetString("by_BY_NormalUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на pack://application:,,,/Telmebex.Most.Settings;component/res/lng/ru-RU.xaml.
        /// </summary>
        internal static string ru_RU_ActiveUri {
            get {
                return ResourceManager.GetString("ru_RU_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на pack://application:,,,/Telmebex.Most.Settings;component/res/highlight/ru-RU.xaml.
        /// </summary>
        internal static string ru_RU_HighlightUri {
            get {
                return ResourceManager.GetString("ru_RU_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на pack://application:,,,/Telmebex.Most.Settings;component/res/normal/ru-RU.xaml.
        /// </summary>
        internal static string ru_RU_NormalUri {
            get {
                return ResourceManager.GetString("ru_RU_NormalUri", resourceCulture);
            }
        }
    }
}
