/*
 * Holds the application's one View statically, which handlers read through Context.View.
 */
namespace Telmebex.Most.PelteVia
{
    public static class Context
    {
        public static View View;
    }
}
