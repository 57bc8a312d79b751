/*
 * Creates a Play handler already bound to the given view.
 */
namespace Telmebex.Most.PelteVia.Client.Play
{
    public static class Factory
    {
        public static Handler Handler(View view)
        {
            return new Handler { View = view };
        }
    }
}
