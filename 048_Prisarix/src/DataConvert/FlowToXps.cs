/*
 * Writes a FlowDocument to an XPS file by opening a package at the path, wrapping it in a
 * maximally compressed XPS document and serializing the document's paginated pages into it.
 */
using System.IO;
using System.IO.Packaging;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;

namespace Prisarix.DataConvert
{
    public static class FlowToXps
    {
        public static void SaveAsXps(string path,FlowDocument document)
        {
            // FileMode.Create replaces any file that already exists at the path.
            using (Package package = Package.Open(path, FileMode.Create))
            {
                using (XpsDocument doc = new XpsDocument(package, CompressionOption.Maximum))
                {
                    XpsSerializationManager xsm = new XpsSerializationManager(
                        new XpsPackagingPolicy(doc), false);
                    DocumentPaginator paginator =
                        ((IDocumentPaginatorSource)document).DocumentPaginator;
                    xsm.SaveAsXaml(paginator);
                }
            }
        }
    }
}
