/*
 * Assigning View in Handler subscribes and starts loading the configurations.
 */
namespace Telmebex.Most.PelteVia.Configurations
{
    public static class Factory
    {
        public static View View() => new();

        public static Handler Handler(View view) => new() { View = view };
    }
}
