using System.Windows.Documents;

namespace Talritra.Control.Factory
{
    public static class FlowDocument
    {
        /// <summary>
        /// The plain text of the document, as the clipboard takes it.
        /// </summary>
        public static string Generate(System.Windows.Documents.FlowDocument document)
        {
            return new TextRange(document.ContentStart, document.ContentEnd).Text;
        }
    }
}
