/*
 * A top-level configuration group at indent 0, whose TotalCount holds the installed leaves counted
 * beneath it.
 */
namespace Telmebex.Most.PelteVia.Modifications.Installed.Group
{
    public class ViewModel : Item.ViewModel
    {
        public ViewModel(Configuration.Model.Item item)
            : base(item, 0)
        { }

        public long TotalCount { set; get; }

        public bool IsActive => true;
    }
}
