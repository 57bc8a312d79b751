/*
 * Tree node for one configuration item. Its children are further nodes, and Factory.Build sets its
 * indent.
 */
using System.Collections.ObjectModel;


namespace Telmebex.Most.PelteVia.Modifications.Installed.Item
{
    public class ViewModel : ObservableCollection<ViewModel>
    {
        

        public ViewModel(Configuration.Model.Item model, long indent)
        {
            Model = model;
            Indent = indent;
        }

        public Configuration.Model.Item Model { get; protected set; }

        public string Name => Model.Name;

        /// <summary>
        /// Non-leaf nodes get a trailing colon, such as "Graphics:"; leaves, which are the
        /// modifications, show the localized name as is.
        /// </summary>
        public string Title => IsModification ? Model.LocalizedName : Model.LocalizedName + ":";

        public bool Enabled => Model.Enabled;

        public bool IsModification => Model.IsLeaf;

        public long Indent { get; protected set; }
    }
}
