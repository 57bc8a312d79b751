namespace Talritra.Model
{
    /// <summary>
    /// Составные части имени файла.
    /// </summary>
    public struct CommonPart
    {
        /// <summary>
        /// Файловое имя без расширения и порядкового номера.
        /// </summary>
        public string Common;

        /// <summary>
        /// Файловое имя без расширения с порядковым номером.
        /// </summary>
        public string First;

        /// <summary>
        /// Файловое имя без расширения без порядкового номера.
        /// </summary>
        public string Secondary;
    }
}
