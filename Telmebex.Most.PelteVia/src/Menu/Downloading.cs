/*
 * Holds the key string for the diagnosis menu item.
 */
namespace Telmebex.Most.PelteVia.Menu
{
    public static class Downloading
    {
        public const string Diagnosis = "Menu.Item.Diagnosis";
    }
}
