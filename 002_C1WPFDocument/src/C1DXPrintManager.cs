/*
 * Prints a document source through Direct2D. InternalPrint reads paper size and imageable area
 * from the print ticket and printer capabilities, swaps them for landscape, picks the output range
 * and DPI, copies the ticket into a COM stream and passes all of it to the InternalPrint overload.
 * InternalPageDraw records one page into a command list through DrawPage and reports progress.
 * DrawPage chooses a rotation and sets the context transform from GetAdjustMatrix, which fits a
 * page into a rectangle while keeping its aspect ratio.
 */
using System;
using System.Printing;
using System.Windows;
using C1.Util.DX;
using C1.Util.Win;
using C1.Util.DX.Storage;
using C1.Util.DX.Direct2D;
using C1.WPF.Document.Util;
using System.IO;

namespace C1.WPF.Document
{
    using Math = System.Math;

    public partial class C1DXPrintManager : C1PrintManager
    {
        /// <summary>
        /// Copies the serialized print ticket into a new HGLOBAL-backed COM stream and rewinds it;
        /// the caller owns the returned stream and must dispose it.
        /// </summary>
        private ComStream GetComStream(PrintTicket pt)
        {
            HResult result;
            
            // create ComStream
            unsafe
            {
                IntPtr pStream = IntPtr.Zero;
                // A zero handle makes the call allocate fresh memory, and true frees that memory
                // when the stream is released.
                result = (HResult)Win32.CreateStreamOnHGlobal((IntPtr)0, true, ref pStream);
                result.CheckError();

                // create ComStream
                if (pStream == IntPtr.Zero)
                {
                    throw new InvalidOperationException();
                }
                ComStream comStreamWrapper = new ComStream(pStream);

                // save print ticket to the stream
                using (MemoryStream ms = new MemoryStream())
                {
                    pt.SaveTo(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    // Copies in 16 KB chunks, so a 40 KB ticket takes writes of 16, 16 and 8 KB.
                    byte[] buf = new byte[16 * 1024];
                    int nr;
                    while ((nr = ms.Read(buf, 0, buf.Length)) > 0)
                    {
                        // fixed pins the buffer so the pointer stays valid while the native stream
                        // reads from it.
                        fixed (byte* ptr = buf)
                        {
                            comStreamWrapper.Write(new IntPtr((void*)ptr), nr);
                        }
                    }
                    // Rewinds so the consumer reads the ticket from its first byte.
                    comStreamWrapper.Seek(0, SeekOrigin.Begin);
                }
                return comStreamWrapper;
            }
        }

        /// <summary>
        /// Scales the page uniformly to fit printRect and centres it along the spare axis. Example:
        /// page 800x1000 (factor 0.8) into 1000x1000 gives ratio 1 &gt; 0.8, so x1 = 800, scale =
        /// 1.0 and pt.X = 100, leaving equal 100-unit margins.
        /// </summary>
        private Matrix3x2 GetAdjustMatrix(Rect printRect, double pageWidth, double pageHeight, float rotate = 0)
        {
            // calculate scale factor
            double factor = pageWidth / pageHeight;
            Point pt = new Point();

            // For a quarter turn the page fills the transposed box, so width and height swap
            // before fitting.
            if (rotate > 0 && rotate != 180)
            {
                double temp = pageWidth;
                pageWidth = pageHeight;
                pageHeight = temp;
                factor = pageWidth / pageHeight;
            }

            // A relatively wider target means height limits the scale and the page is centred
            // horizontally; otherwise width limits it and it is centred vertically.
            if (printRect.Width / printRect.Height > factor)
            {
                double x1 = factor * printRect.Height;
                factor = printRect.Height / pageHeight;
                pt.X = (printRect.Width - x1) / 2;
            }
            else
            {
                double y1 = printRect.Width / factor;
                factor = printRect.Width / pageWidth;
                pt.Y = (printRect.Height - y1) / 2;
            }
            Matrix3x2 matrix = Matrix3x2.Scale((float)factor);
            matrix.M31 = (float)(pt.X + printRect.X);
            matrix.M32 = (float)(pt.Y + printRect.Y);
            if (rotate > 0)
            {
                Matrix3x2 rotateMatrix = Matrix3x2.Rotation(rotate);
                // The rotation carries the page size as its translation so content turned about
                // the origin is shifted back onto the sheet.
                rotateMatrix.M31 = (float)pageWidth;
                rotateMatrix.M32 = (float)pageHeight;
                matrix = Matrix3x2.Multiply(ref matrix, ref rotateMatrix);

                if (rotate != 180)
                {
                    Matrix3x2 move = Matrix3x2.Translation((float)pt.Y, (float)-pageHeight);
                    matrix = Matrix3x2.Multiply(ref matrix, ref move);
                }
            }
            return matrix;
        }

        /// <summary>
        /// Starts at 180 degrees when IsTurnOver is set and adds 90 when page and print area have
        /// swapped aspect ratios. Example: a 816x1056 page (0.77) with a 1000x770 printRect (0.77)
        /// and 1100x850 paper (1.29 against 1056/816 = 1.29) passes both tests and rotates.
        /// </summary>
        internal void DrawPage(C1PrintOptions options, C1DXGraphics drawContext, int page, double width, double heigth, Rect printRect)
        {
            C1Page pg = DocumentSource.GetPage(page);

            int rotate = options.IsTurnOver ? 180 : 0;

            UnitTypeEnum unitType = pg.Document.MeasurementUnits;
            double pageWidth = Unit.Convert(pg.FullWidth, unitType, UnitTypeEnum.Dip);
            double pageHeight = Unit.Convert(pg.FullHeight, unitType, UnitTypeEnum.Dip);

            double pageRatio = Math.Round(pageWidth / pageHeight, 2);
            double printRatio = Math.Round(printRect.Height / printRect.Width, 2);

            // Both the printable-area ratio and the paper ratio must match within 0.2 for the page
            // to be turned.
            if (Math.Abs(pageRatio - printRatio) < 0.2 && Math.Abs(pageHeight / pageWidth - width / heigth) < 0.2)
            {
                // need rotate
                rotate += 90;
            }

            // calculate scale factor
            switch (options.PageScaling)
            {
                case PageScaling.FitToPaper:
                    {
                        drawContext.Context.Transform = GetAdjustMatrix(new Rect(0, 0, width, heigth), pageWidth, pageHeight, rotate);
                        break;
                    }

                case PageScaling.FitToPrintableArea:
                    {
                        drawContext.Context.Transform = GetAdjustMatrix(printRect, pageWidth, pageHeight, rotate);
                        break;
                    }

                // PageScaling.None and any other value throw.
                default:
                    {
                        throw new InvalidOperationException();
                    }
            }

            DrawAttrs attrs = DrawAttrs.Default;
            // Draws at the origin; the transform set above does all placement and scaling.
            pg.Draw(drawContext, Utils.ZeroPoint, null, null, attrs);
        }

        /// <summary>
        /// Returns false when the user cancels. The cancel check runs before the failure check, so
        /// a cancelled job never raises the draw error.
        /// </summary>
        internal bool InternalPageDraw(C1PrintOptions options, string documentName, DeviceContext dc, PrintControl printControl, C1DXGraphics drawContext, int index,
            float width, float height, Rect rect, int progressMaxCount, ref int progressCount)
        {
            // drawing
            using (CommandList cmd = CommandList.Create(dc))
            {
                // The target is set before BeginDraw so the drawing is recorded into the command
                // list.
                dc.SetTarget(cmd);
                dc.BeginDraw();
                DrawPage(options, drawContext, index, width, height, rect);
                bool isSuccess = dc.EndDraw(true);
                if (isSuccess)
                {
                    // The command list is closed before it is handed to the print control.
                    cmd.Close();
                    printControl.AddPage(cmd, new Size2F(width, height));
                }
                progressCount += 1;
                // Progress runs from 0.2 to 1.0: page 5 of 10 reports 0.2 + 0.5 * 0.8 = 0.6.
                if (!OnLongOperation(0.2 + ((double)progressCount) / ((double)progressMaxCount) * 0.8, true))
                {
                    return false;
                }

                if (!isSuccess)
                {
                    throw new Exception(string.Format(Strings.PrintError, documentName)); // draw failed
                }
                return true;
            }
        }


        protected override void InternalPrint(C1PrintOptions options)
        {
            // paper size info
            float paperWidth = (float)options.PrintTicket.PageMediaSize.Width.Value;
            float paperHeight = (float)options.PrintTicket.PageMediaSize.Height.Value;

            // printer imageable area size info
            PrintCapabilities capabilities = options.PrintQueue.GetPrintCapabilities(options.PrintTicket);
            Rect printRect = new Rect(capabilities.PageImageableArea.OriginWidth,
                capabilities.PageImageableArea.OriginHeight, capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);

            if (options.PrintTicket.PageOrientation.HasValue)
            {
                if (options.PrintTicket.PageOrientation.Value == System.Printing.PageOrientation.Landscape || 
                    options.PrintTicket.PageOrientation.Value == System.Printing.PageOrientation.ReverseLandscape)
                {
                    // Landscape swaps the paper dimensions, and the imageable rectangle swaps its
                    // origin and extent to match.
                    Utils.Swap(ref paperWidth, ref paperHeight);
                    // swap
                    printRect = new Rect(printRect.Y, printRect.X, printRect.Height, printRect.Width);
                }
            }

            // output range
            OutputRange inRange = options.OutputRange;
            if (inRange == null)
            {
                inRange = OutputRange.All;
            }

            // DPI
            int Dpi = 150;
            if (options.PrintTicket.PageResolution != null)
            {
                if (options.PrintTicket.PageResolution.X.HasValue)
                {
                    Dpi = options.PrintTicket.PageResolution.X.Value;
                }
            }

            ComStream comStream = null;
            try
            {
                comStream = GetComStream(options.PrintTicket);
                // error will be raised in the event
                InternalPrint(options.PrintQueue.FullName, options, comStream, paperWidth, paperHeight, printRect, Dpi, 1, false, inRange);
            }
            finally
            {
                // The stream is disposed even when printing throws.
                if (comStream != null)
                {
                    comStream.Dispose();
                }
            }
        }
    }
}
