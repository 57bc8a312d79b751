namespace Telmebex.Most.PelteVia.Configurations
{
    /// <summary>
    /// The local configurations and the state of their loading (State, StateChanged).
    /// </summary>
    public class View : Background.Configurations.Model
    {
        public Configuration.Model.Configurations Model { get; set; }

        public Handler Handler { get; set; }
    }
}
