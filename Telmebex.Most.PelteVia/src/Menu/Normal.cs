/*
 * Holds the key strings for the clients, modifications and settings menu items.
 */
namespace Telmebex.Most.PelteVia.Menu
{
    public static class Normal
    {
        public const string Clients = "Menu.Item.Clients";
        public const string Modifications = "Menu.Item.Modifications";
        public const string Settings = "Menu.Item.Settings";
    }
}
