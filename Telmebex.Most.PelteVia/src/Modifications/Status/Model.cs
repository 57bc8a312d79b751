namespace Telmebex.Most.PelteVia.Modifications.Status
{
    /// <summary>
    /// The install state that Background.Modifications.Storage.Install reports into.
    /// </summary>
    public class Model : Background.Modifications.Model.Status
    {
    }
}
