namespace Telmebex.Most.PelteVia.Application.Status.AccessDenied.Localization
{
    /// <summary>
    /// Texts of the screen shown when a modification's file is locked by another program.
    /// </summary>
    public static class Main
    {
        public static string InformationWarning => Talritra.Resources.Message("Most.AccessDenied.InformationWarning");
        public static string InformationPath => Talritra.Resources.Message("Most.AccessDenied.InformationPath");
        public static string Link => Talritra.Resources.Message("Most.AccessDenied.Link");
        public static string InformationTest => Talritra.Resources.Message("Most.AccessDenied.InformationTest");
    }
}
