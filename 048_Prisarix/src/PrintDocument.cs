using System;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace Prisarix
{
    class PrintDocument
    {
        public void DoThePrint(System.Windows.Documents.FlowDocument document)
        {
            // Clone the source document's content into a new FlowDocument.
            // This is because the pagination for the printer needs to be
            // done differently than the pagination for the displayed page.
            // We print the copy, rather that the original FlowDocument.
            MemoryStream s = new MemoryStream();
            // Round-tripping through XAML gives an independent copy, so changing page size and
            // padding below leaves the displayed document's layout as it was.
            FlowDocument doc = XamlReader.Parse(XamlWriter.Save(document)) as FlowDocument;

            // Print using the XPS print dialog.
            PrintDocumentImageableArea doc_area = null;
            // Shows the print dialog; writer and area come back null when the user cancels, so
            // nothing is printed then.
            XpsDocumentWriter doc_writer = PrintQueue.CreateXpsDocumentWriter(ref doc_area);
            if (doc_writer != null && doc_area != null)
            {
                // Create a DocumentPaginator for the FlowDocument.
                DocumentPaginator paginator = ((IDocumentPaginatorSource)doc).DocumentPaginator;

                // Change the PageSize and PagePadding for the document to match the CanvasSize for the printer device.
                paginator.PageSize = new Size(doc_area.MediaSizeWidth, doc_area.MediaSizeHeight);
                // 72 device-independent units is one inch, the minimum margin on every side; the
                // printer's unprintable margin wins when it is larger.
                Thickness t = new Thickness(72);
                doc.PagePadding = new Thickness(
                    Math.Max(doc_area.OriginWidth, t.Left),
                    Math.Max(doc_area.OriginHeight, t.Top),
                    Math.Max(doc_area.MediaSizeWidth - (doc_area.OriginWidth + doc_area.ExtentWidth), t.Right),
                    Math.Max(doc_area.MediaSizeHeight - (doc_area.OriginHeight + doc_area.ExtentHeight), t.Bottom));
                // An infinite column width keeps the text in a single column across the page
                // instead of the flow document's default multi-column split.
                doc.ColumnWidth = double.PositiveInfinity;
                // Send DocumentPaginator to the printer.
                doc_writer.Write(paginator);
            }
        }
    }
}
