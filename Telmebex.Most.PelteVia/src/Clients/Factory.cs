using System.Linq;

namespace Telmebex.Most.PelteVia.Clients
{
    public static class Factory
    {
        /// <summary>
        /// The saved clients, then every install found on the computer; the saved active one stays
        /// active, else the first found becomes it.
        /// </summary>
        public static View View(System.Collections.Generic.List<Telmebex.Model.Raw.Client> model)
        {
            var clients = new Engine.Model.Clients();
            foreach (var client in model ?? [])
            {
                Engine.Factory.Model.Client.Add(clients, client.Path, client.IsActive);
            }
            foreach (var path in Talritra.Telmebex.Paths)
            {
                Engine.Factory.Model.Client.Add(clients, path, false);
            }
            if (clients.Active == null && clients.Any())
            {
                clients.First().IsActive = true;
            }
            return new View { Model = clients };
        }

        public static Handler.Selector Handler() => new();
    }
}
