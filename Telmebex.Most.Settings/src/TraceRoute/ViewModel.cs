using System.Windows.Documents;

namespace Telmebex.Most.Settings.TraceRoute
{
    public class ViewModel
    {
        /// <summary>
        /// The hops of the last trace, one paragraph each.
        /// </summary>
        public FlowDocument TraceRoute { get; } = new();
    }
}
