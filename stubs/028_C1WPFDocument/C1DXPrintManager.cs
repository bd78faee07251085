// The rest of C1.WPF.Document's DirectX print manager (C1DXPrintManager, whose built part is
// 002_C1WPFDocument/src/C1DXPrintManager.cs): the print job itself. It makes the Direct2D device
// and the print control on the printer's document target with the print ticket, draws the pages
// of the output range (each page the copies asked, or all pages per copy when collated), and
// closes the job.
using System.Collections.Generic;
using C1.Util.DX.Direct2D;
using C1.Util.DX.Storage;
using C1.Util.DX.WIC;
using C1.Util.Win.Printing;
using C1.WPF.Document.Util;
using DXDirectWrite = C1.Util.DX.DirectWrite;

namespace C1.WPF.Document
{
    public partial class C1DXPrintManager
    {
        private void InternalPrint(string printerName, C1PrintOptions options, ComStream printTicket, float paperWidth, float paperHeight,
            System.Windows.Rect printRect, int dpi, int copies, bool collate, OutputRange range)
        {
            var pages = new List<int>();
            var pageCount = DocumentSource.PageCount;
            for (int pageNo = 1; pageNo <= pageCount; pageNo++)
            {
                if (range.Contains(pageNo))
                    pages.Add(pageNo - 1);
            }
            if (range.Inverted)
                pages.Reverse();

            var order = new List<int>();
            if (collate)
            {
                for (int copy = 0; copy < copies; copy++)
                    order.AddRange(pages);
            }
            else
            {
                foreach (var page in pages)
                    for (int copy = 0; copy < copies; copy++)
                        order.Add(page);
            }

            using (var factory = Factory1.Create(FactoryType.SingleThreaded))
            using (var device = Device.Create(factory))
            using (var context = DeviceContext.Create(device, DeviceContextOptions.None))
            using (var imagingFactory = ImagingFactory2.Create())
            using (var dwFactory = DXDirectWrite.Factory.Create(DXDirectWrite.FactoryType.Shared))
            using (var target = PrintDocumentPackageTarget.Create(printerName, options.PrintJobName, printTicket))
            using (var printControl = PrintControl.Create(device, imagingFactory, target, dpi))
            using (var graphics = new C1DXGraphics(context, device, factory, imagingFactory, dwFactory))
            {
                graphics.Printing = true;
                graphics.PrintImagesScaleFactor = options.ImagesScaleFactor;
                int progressCount = 0;
                foreach (var index in order)
                {
                    if (!InternalPageDraw(options, printerName, context, printControl, graphics, index, paperWidth, paperHeight, printRect, order.Count, ref progressCount))
                        return;
                }
                printControl.Close();
            }
        }
    }
}
