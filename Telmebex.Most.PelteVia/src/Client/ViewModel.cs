namespace Telmebex.Most.PelteVia.Client
{
    /// <summary>
    /// The client that the modifications page shows; the parameter of the Uninstall command.
    /// </summary>
    public class ViewModel
    {
        public ViewModel(Engine.Model.Client model)
        {
            Model = model;
        }

        public Engine.Model.Client Model { get; }
    }
}
