// Stand-in for the print path of the suite's DirectX interop layer: Direct2D's print control
// (C1.Util.DX.Direct2D.PrintControl), the print job's document package target
// (C1.Util.Win.Printing.PrintDocumentPackageTarget), and the Win32 call that makes the print
// ticket's memory stream (C1.Util.Win.Win32). A device-side stand-in: the stream is real, but no
// job is sent to the printer and the pages added are not printed.
using System;
using System.Runtime.InteropServices;
using C1.Util.DX.Storage;

namespace C1.Util.Win
{
    public static class Win32
    {
        /// <summary>
        /// A COM stream on global memory (on <paramref name="hGlobal"/>, or new memory when zero).
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern C1.Util.DX.HResult CreateStreamOnHGlobal(IntPtr hGlobal, bool deleteOnRelease, ref IntPtr stream);
    }
}

namespace C1.Util.Win.Printing
{
    /// <summary>
    /// The target of a print job on a printer, with its print ticket.
    /// </summary>
    public class PrintDocumentPackageTarget : C1.Util.DX.ComObject
    {
        public static PrintDocumentPackageTarget Create(string printerName, string jobName, ComStream printTicket)
        {
            return new PrintDocumentPackageTarget { PrinterName = printerName, JobName = jobName };
        }

        public string PrinterName { get; private set; }
        public string JobName { get; private set; }
    }
}

namespace C1.Util.DX.Direct2D
{
    /// <summary>
    /// Turns the command lists of pages into a print job on a document target.
    /// </summary>
    public class PrintControl : ComObject
    {
        public static PrintControl Create(Device device, WIC.ImagingFactory2 imagingFactory, C1.Util.Win.Printing.PrintDocumentPackageTarget target, float rasterDpi)
        {
            return new PrintControl();
        }

        /// <summary>
        /// The number of pages added.
        /// </summary>
        public int PageCount { get; private set; }

        public void AddPage(CommandList commandList, Size2F pageSize)
        {
            PageCount++;
        }

        public void Close()
        {
        }
    }
}
