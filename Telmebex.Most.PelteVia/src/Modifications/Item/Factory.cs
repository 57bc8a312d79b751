using System.Linq;

namespace Telmebex.Most.PelteVia.Modifications.Item
{
    public static class Factory
    {
        /// <summary>
        /// The check box tree of the client's group with that name, its marks read from the
        /// selection and its titles in the current language (logged with the tree); null when the
        /// configuration has no such group.
        /// </summary>
        public static ViewModel Generate(string languageName, string name, Engine.Model.Client client)
        {
            Talritra.Logger.Log($"[Modifications][Generate]{languageName} {name}");
            var item = client?.Configuration?.Items.FirstOrDefault(group => group.Name == name);
            if (item == null)
            {
                return null;
            }
            var result = Build(item, null, client);
            result.Update();
            return result;
        }

        private static ViewModel Build(Configuration.Model.Item item, ViewModel parent, Engine.Model.Client client)
        {
            var result = new ViewModel(item, parent, client, item.IsLeaf ? Engine.Factory.Model.Modifications.FromItem(client, item) : null);
            foreach (var child in item.Items)
            {
                result.Add(Build(child, result, client));
            }
            return result;
        }
    }
}
