/*
 * One listed file and its sizes. Title shows both sizes when an expected size is known, such as
 * "a.pak (100/120)", and only the actual size otherwise, such as "a.pak (120)".
 */
namespace Telmebex.Most.PelteVia.Modifications.Installed.File
{
    public class ViewModel 
    {
        public ViewModel(string name, Size.ViewModel size)
        {
            Name = name;
            Size = size;
        }

        public string Name { get; protected set; }

        public Size.ViewModel Size { get; protected set; }

        public string Title => (Size.Expected > 0) ? string.Format("{0} ({1}/{2})", Name, Size.Expected, Size.Actual) : string.Format("{0} ({1})", Name, Size.Actual);
    }
}
