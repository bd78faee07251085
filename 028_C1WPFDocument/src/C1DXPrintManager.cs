/*
 * Prints document pages through Direct2D. InternalPrint reads the media size, imageable area,
 * orientation and horizontal resolution from the WPF print ticket and hands them to Print.
 * PrintPage records one page into a command list, adds it to the print control and reports
 * progress. DrawContent chooses a rotation and a scaling mode, and AlignInRect builds the
 * transform that places the page. Page sizes are converted to 96-dpi pixels so they share units
 * with the ticket's media size, which WPF gives in 1/96 inch.
 */
using C1.Document;
using C1.Interop;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.Internal;
using C1.Util.Win.Printing;
using C1.WPF.Document.Util;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Markup;
using Matrix3x2 = C1.Util.DX.Matrix3x2;
using Point = C1.Interop.Point;
using Rect = C1.Interop.Rect;
using Size = C1.Interop.Size;

namespace C1.WPF.Document
{
    /// <summary>
    /// Printing manager.
    /// </summary>
    public partial class C1DXPrintManager : C1PrintManager
    {
        /// <summary>
        /// Builds a transform that scales a width x height page uniformly into rect, centered on
        /// the axis with spare room, optionally rotated by degrees. For 90 or 270 the fit and the
        /// scale both use the swapped sides.
        /// </summary>
        private Matrix3x2 AlignInRect(Rect rect, double width, double height, float degrees = 0)
        {
            // Example: a 400x600 page in an 800x600 rect gives ratio 0.667. The rect's 1.333 is
            // larger, so the page fits the height: currentWidth = 400, scale = 600/600 = 1, and
            // the X offset is (800 - 400)/2 = 200, added to rect.X below.
            double ratio = width / height;

            Point correctTransition = new Point();
            // Any positive angle other than 180 is treated as a quarter turn, so the sides used
            // for fitting are swapped before the aspect test.
            if (degrees > 0 && degrees != 180)
            {
                double tempValue = width;
                width = height;
                height = tempValue;
                ratio = width / height;
            }
            // A rect wider than the page fits by height and centers horizontally. Otherwise the
            // page fits by width and centers vertically, so only one of the two offsets is
            // nonzero.
            if (rect.Width / rect.Height > ratio)
            {
                var currentWidth = ratio * rect.Height;
                ratio = rect.Height / height;
                correctTransition.X = (rect.Width - currentWidth) / 2;
            }
            else
            {
                var currentHeight = rect.Width / ratio;
                ratio = rect.Width / width;
                correctTransition.Y = (rect.Height - currentHeight) / 2;
            }
            // From here ratio holds the uniform scale factor, and M31 and M32 carry the
            // translation to the centered position.
            Matrix3x2 ret = Matrix3x2.Scale((float)ratio);
            ret.M31 = (float)(correctTransition.X + rect.X);
            ret.M32 = (float)(correctTransition.Y + rect.Y);

            if (degrees > 0)
            {
                // The rotation carries a translation by the swapped page width and height so the
                // turned page lands back at non-negative coordinates. Quarter turns compose a
                // further translation built from the vertical centering offset and the page
                // height.
                Matrix3x2 R1 = Matrix3x2.Rotation(degrees);
                R1.M31 = (float)width;
                R1.M32 = (float)height;
                ret = Matrix3x2.Multiply(ref ret, ref R1);
                if (degrees != 180)
                {
                    var t2 = Matrix3x2.Translation((float)correctTransition.Y, -(float)height);
                    ret = Matrix3x2.Multiply(ref ret, ref t2);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the context transform for one page and then draws the page at the origin, so the
        /// transform alone places, scales and turns it. Any PageScaling other than Uniform or
        /// PrintableArea throws InvalidOperationException.
        /// </summary>
        internal void DrawContent(C1PrintOptions printOptions, C1DXGraphics graphics, int pageIndex, double printerPageWidth, double printerPageHeight, Rect printableArea)
        {
            var page = DocumentSource.GetPage(pageIndex);
            // Rotation starts at 180 for turn-over printing and may gain 90 below, so it ends as
            // 0, 90, 180 or 270.
            int pageRotation = printOptions.IsTurnOver ? 180 : 0;
            var pageMeasurementUnits = page.Document.MeasurementUnits;
            var w = Unit.Convert(page.FullWidth, pageMeasurementUnits, UnitTypeEnum.Pixel96Dpi);
            var h = Unit.Convert(page.FullHeight, pageMeasurementUnits, UnitTypeEnum.Pixel96Dpi);
            // Both ratios are rounded to two decimals, and printableAreaRatio is height over
            // width, the inverse of pageRatio. Example: an 816x1056 page (0.77) with a 1000x780
            // imageable area (0.78) on a 1056x816 printer page passes both checks, since h/w =
            // 1.29 equals 1056/816, so the page gets a quarter turn.
            var pageRatio = Math.Round(w / h, 2);
            var printableAreaRatio = Math.Round(printableArea.Height / printableArea.Width, 2);
            // auto double rotate when when page.width/page.height !== printerPageWidth/printerPageHeight and after rotate it's equals
            if (Math.Abs(pageRatio - printableAreaRatio) < 0.2 && Math.Abs(h / w - printerPageWidth / printerPageHeight) < 0.2) // tolerance: 0.2/
            {
                pageRotation += 90;
            }

            switch (printOptions.PageScaling)
            {
                // Uniform fits the page into the whole printer page from its origin, ignoring the
                // imageable margins. PrintableArea fits it into the imageable rectangle.
                case PageScaling.Uniform:
                    graphics.Context.Transform = AlignInRect(
                        new Rect(0, 0, printerPageWidth, printerPageHeight),
                        w, h,
                        pageRotation);
                    break;

                case PageScaling.PrintableArea:
                    graphics.Context.Transform = AlignInRect(printableArea, w, h, pageRotation);
                    break;

                default:
                    throw new InvalidOperationException();
            }

            DrawAttrs drawAttrs = DrawAttrs.Default;
            page.Draw(graphics,
                C1.Document.Utils.ZeroPoint, null, null, drawAttrs);
        }

        internal bool PrintPage(C1PrintOptions printOptions, string printerName, DeviceContext rt, PrintControl printControl, C1DXGraphics graphics, int pageIndex, float printerPageWidthPx, float printerPageHeightPx, Rect printableArea, int pageCount, ref int pageNo)
        {
            // Drawing is recorded into a command list rather than sent straight to the device, so
            // a failed EndDraw adds nothing to the print control.
            var command = CommandList.Create(rt);
            rt.SetTarget(command);
            rt.BeginDraw();
            DrawContent(printOptions, graphics, pageIndex, printerPageWidthPx, printerPageHeightPx, printableArea);
            // EndDraw(true) reports success, and only a successful list is closed and added at the
            // printer page size. The list is disposed either way.
            bool isOk = rt.EndDraw(true);
            if (isOk) // some error occurrs in D2D1Device.EndDraw() when printing file
            {
                command.Close();
                printControl.AddPage(command,
                    new Size2F(printerPageWidthPx, printerPageHeightPx));
            }
            command.Dispose();

            // Progress runs from 0.2 to 1.0 over the pages: page 5 of 10 reports 0.2 + 0.5 * 0.8 =
            // 0.6. The cancel check comes before the draw-error check, so a false return from
            // OnLongOperation returns false even when the page failed.
            pageNo++;
            if (!OnLongOperation(0.2 + ((double)pageNo / pageCount) * 0.8, true))
            {
                return false;
            }
            if (!isOk)
            {
                throw new Exception(string.Format(Strings.PrintError, printerName));
            }
            return true;
        }

        protected override void InternalPrint(C1PrintOptions options)
        {
            // Value throws if the ticket gives no media width or height.
            float printerPageWidth = (float)options.PrintTicket.PageMediaSize.Width.Value;
            float printerPageHeight = (float)options.PrintTicket.PageMediaSize.Height.Value;
            PrintCapabilities capabilities = options.PrintQueue.GetPrintCapabilities(options.PrintTicket);
            Rect printableArea = new Rect(capabilities.PageImageableArea.OriginWidth,
                capabilities.PageImageableArea.OriginHeight,
                capabilities.PageImageableArea.ExtentWidth,
                capabilities.PageImageableArea.ExtentHeight);
            // Both landscape orientations swap the page sides and transpose the imageable
            // rectangle, X with Y and width with height, so it matches the turned page.
            if (options.PrintTicket.PageOrientation.HasValue)
            {
                if (options.PrintTicket.PageOrientation == System.Printing.PageOrientation.Landscape ||
                    options.PrintTicket.PageOrientation == System.Printing.PageOrientation.ReverseLandscape)
                {
                    Utils.Swap(ref printerPageWidth, ref printerPageHeight);
                    printableArea = new Rect(printableArea.Y, printableArea.X, printableArea.Height, printableArea.Width);
                }
            }
            OutputRange range = options.OutputRange ?? OutputRange.All;
            // Horizontal resolution defaults to 150 dpi when the ticket gives none.
            int resolutionXInDpi = 150;
            if (options.PrintTicket.PageResolution != null)
            {
                if (options.PrintTicket.PageResolution.X.HasValue)
                {
                    resolutionXInDpi = options.PrintTicket.PageResolution.X.Value;
                }
            }
            // The print-ticket COM stream lives only for the Print call and is disposed in
            // finally, also when Print throws. One copy, no collation and the full range when none
            // is set are passed along.
            C1.Util.DX.Storage.ComStream printTicketStream = null;
            try
            {
                printTicketStream = this.CreatePrintTicketStreamFromPrintTicket(options.PrintTicket);
                Print(options.PrintQueue.FullName, options, printTicketStream, printerPageWidth, printerPageHeight, printableArea, resolutionXInDpi, copies: 1, collate: false, range: range);
            }
            finally
            {
                printTicketStream?.Dispose();
            }
        }
    }
}
