namespace Talritra.Application.Common.Main {
    /// <summary>
    /// Answers that the status pages show.
    /// </summary>
    public static class Faq {
        /// <summary>
        /// Shown on the access-denied page.
        /// </summary>
        public const string Hole = "Если ошибка повторяется, нажмите «Создать отчет» в разделе «Настройки → Информация» и приложите отчет к обращению.";
    }
}
