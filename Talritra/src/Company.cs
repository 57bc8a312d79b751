namespace Talritra
{
    /// <summary>
    /// Содержит текстовые константы.
    /// </summary>
    public static class Company
    {
        /// <summary>
        /// Это название компании.
        /// </summary>
        public const string Name = "Talritra";
    }
}
