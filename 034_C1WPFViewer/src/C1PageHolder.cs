using System;
using System.Collections.Generic;
using System.IO;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.DX.DirectWrite;
using C1.WPF.Bitmap;
using C1.Document;
using C1.Interop;
using C1.WPF.DxToolkit;
using C1.WPF.Document.Util;
using RC = C1.WPF.Viewer.Resources.Resources;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Internal class to show the document page.
    /// </summary>
    internal class C1PageHolder : IDisposable
    {
        #region privates

        /// <summary>
        /// Zero-based index into the pane's page list; the loading text shows it plus one.
        /// </summary>
        int _pageIndex;
        FlexViewerPane _fvp;
        PageElement _pageElement;
        C1Page _page;
        bool _hasLoaded;
        /// <summary>
        /// Static, so one lock is shared by every holder; set, convert and clear of a thumbnail
        /// never overlap across pages.
        /// </summary>
        static object _thumbImageLock = new object();
        C1.WPF.Bitmap.C1Bitmap _thumbImage;

        // sizes of the page - in case of unloaded pages we must estimate
        float _pageHeight;
        float _pageWidth;

        #endregion

        #region ctor

        /// <summary>
        /// Starts with the loading-page size, then picks up the page if the document source already
        /// has it loaded.
        /// </summary>
        internal C1PageHolder(FlexViewerPane fvp, int index)
        {
            _fvp = fvp;
            _pageIndex = index;

            _pageHeight = (float)_fvp.LoadingPageSizeInternal.Height;
            _pageWidth = (float)_fvp.LoadingPageSizeInternal.Width;

            this.UpdatePage();
        }

        /// <summary>
        /// Only the thumbnail bitmap is owned and disposed here; the page and element are not.
        /// </summary>
        public void Dispose()
        {
            this.ClearThumbImage();
        }

        #endregion

        #region public

        internal C1Page Page
        {
            get { return _page; }
        }

        internal int PageIndex
        {
            get
            {
                return _pageIndex;
            }
        }

        internal float PageWidth
        {
            get { return _pageWidth; }
        }

        internal float PageHeight
        {
            get { return _pageHeight; }
        }

        internal PageElement PageElement
        {
            get { return _pageElement; }
            set { _pageElement = value; }
        }

        internal FlexViewerPane Pane
        {
            get { return _fvp; }
        }

        /// <summary>
        /// Replaces the reference without disposing the old bitmap, so the caller must clear it
        /// first if it is no longer needed.
        /// </summary>
        internal void SetThumbImage(C1.WPF.Bitmap.C1Bitmap c1bmp)
        {
            lock (_thumbImageLock)
            {
                _thumbImage = c1bmp;
            }
        }

        /// <summary>
        /// Returns null when no thumbnail is set; the caller owns the returned Direct2D bitmap.
        /// </summary>
        internal Bitmap1 GetD2DBitmap(DeviceContext rt)
        {
            Bitmap1 bmp = null;
            lock (_thumbImageLock)
            {
                if (_thumbImage != null)
                {
                    bmp = _thumbImage.ToD2DBitmap1(rt);
                }
            }
            return bmp;
        }

        internal void ClearThumbImage()
        {
            lock (_thumbImageLock)
            {
                if (_thumbImage != null)
                {
                    _thumbImage.Dispose();
                    _thumbImage = null;
                }
            }
        }

        /// <summary>
        /// Returns true only when the page is loaded. A null page keeps the previous size estimate,
        /// and the method can be called again later.
        /// </summary>
        internal bool UpdatePage()
        {
            var page = _fvp.DocumentSourceInternal.GetLoadedPage(_pageIndex);
            _page = page;

            if (page != null)
            {
                // A positive horizontal offset on a loaded page marks the paginated document as
                // having wide pages.
                if (page.X > 0 && _fvp.PaginatedInternal)
                {
                    _fvp.HasWidePagesInternal = true;
                }

                UnitTypeEnum units = page.Document.MeasurementUnits;

                // Page sizes are kept in pixels no matter what the document's measurement units
                // are.
                _pageHeight = (float)Unit.Convert(page.FullHeight, units, UnitTypeEnum.Pixel);
                _pageWidth = (float)Unit.Convert(page.FullWidth, units, UnitTypeEnum.Pixel);

                // Runs once per pane, on the first loaded page in paginated mode.
                if (!_fvp.LoadingPageSizeUpdated && _fvp.PaginatedInternal)
                {
                    // Adjust the LoadingPageSize (LoadingPageSizeUpdated) so that it matches 
                    // page's width since we assume that each page has equal height (the page's
                    // height == LoadingPageSize). 
                    //
                    // However, we don't expect a page's width to exactly match the width part
                    // of LoadingPageSize and since they are both doubles, we round width part
                    // of LoadingPageSize to an integer and set it to this value.
                    //
                    // Since all pages will have it's height set to LoadingPageSize.Height, 
                    // and width set to one loaded page's width our assumptions will always
                    // be consistent.

                    _fvp.LoadingPageSizeUpdated = true;
                    System.Windows.Size sz = _fvp.LoadingPageSizeInternal;
                    sz.Width = (int)Math.Round((double)_pageWidth); // rounding the pageWidth to integer.
                    _fvp.LoadingPageSize = sz;

                    // Since we just changed the LoadingPageSize, we update the information
                    // about the non-loaded pages (page refereneces = null) to make sure that
                    // we will not run into an inconsistency - we want all non-loaded pages
                    // to have same width.
                    var holders = _fvp.PageHolders as List<C1PageHolder>;
                    for (int i = 0; i < holders.Count; i++)
                    {
                        var ph = holders[i];
                        if (ph._page == null)
                        {
                            ph._pageWidth = (float)sz.Width; // set pageWidth to be the rounded number.
                            ph.UpdateTargetSize();
                        }
                    }
                }

                // Called after the estimate pass, so this holder's element uses its real,
                // unrounded size.
                this.UpdateTargetSize();

                // refresh the thumbnails if we are in grid mode
                if (_fvp.ThumbViewActiveInternal)
                {
                    _fvp.ThumbPanel.Invalidate();
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Paginated view takes rotation into account; the continuous view always uses the
        /// unrotated size.
        /// </summary>
        internal void UpdateTargetSize()
        {
            if (_fvp.PaginatedInternal)
            {
                this.UpdateSizeForRotatedView();
            }
            else
            {
                var pe = _pageElement;
                if (pe != null)
                {
                    pe.TargetWidth = _pageWidth;
                    pe.TargetHeight = _pageHeight;
                }
            }
        }

        /// <summary>
        /// Quarter turns swap width and height, so a 600x800 page gets an 800x600 target.
        /// </summary>
        internal void UpdateSizeForRotatedView()
        {
            var pe = _pageElement;
            if (pe != null)
            {
                switch (_fvp.EffectiveRotateView)
                {
                    case FlexViewerRotateView.NoRotation:
                    case FlexViewerRotateView.Rotation180:
                        pe.TargetWidth = _pageWidth;
                        pe.TargetHeight = _pageHeight;
                        break;

                    case FlexViewerRotateView.Rotation90Clockwise:
                    case FlexViewerRotateView.Rotation90CounterClockwise:
                        pe.TargetWidth = _pageHeight;
                        pe.TargetHeight = _pageWidth;
                        break;
                }

                pe.Invalidate();
            }
        }

        /// <summary>
        /// Maps a point from rotated view pixels back to unrotated page pixels, then into document
        /// units. Example: a 90° clockwise turn on an 800-high page sends view (100, 50) to page
        /// (50, 700).
        /// </summary>
        internal HitTestInfo HitTest(double x, double y)
        {
            var hti = new HitTestInfo();

            //page
            bool hit = false;
            if (_page != null)
            {
                switch (_fvp.EffectiveRotateView)
                {
                    case FlexViewerRotateView.Rotation90Clockwise:
                        var tmp = y;
                        y = _pageHeight - x;
                        x = tmp;
                        break;

                    case FlexViewerRotateView.Rotation90CounterClockwise:
                        var tmp2 = _pageWidth - y;
                        y = x;
                        x = tmp2;
                        break;

                    case FlexViewerRotateView.Rotation180:
                        x = _pageWidth - x;
                        y = _pageHeight - y;
                        break;
                }

                UnitTypeEnum units = _page.Document.MeasurementUnits;
                if (units != UnitTypeEnum.Pixel)
                {
                    x = Unit.Convert(x, UnitTypeEnum.Pixel, units);
                    y = Unit.Convert(y, UnitTypeEnum.Pixel, units);
                }

                // An exception from the document hit test is reported through OperationError and
                // is not rethrown. The hit is then worked out from the page bounds alone.
                try
                {
                    hti = _page.HitTest(_fvp.Graphics, new Point(x, y));
                    hit = true;
                }
                catch (Exception ex)
                {
                    _fvp.OnOperationError(new OperationErrorEventArgs(_fvp, ex, FlexViewerErrorOperation.Unexpected));
                }
            }

            // Also covers unloaded pages. x and y have been rotated here, and converted to
            // document units if the page was loaded, yet they are compared against pixel sizes.
            if (!hit)
            {
                if (x >= 0d && x <= _pageWidth && y >= 0d && y <= _pageHeight)
                {
                    hti.PageArea = PageArea.Page;
                }
                else
                {
                    hti.PageArea = PageArea.White;
                }
            }

            return hti;
        }

        /// <summary>
        /// Draws the thumb.
        /// </summary>
        internal void DrawThumb(DeviceContext rt)
        {
            C1DXGraphics g = _fvp.ThumbExtraGraphics;
            if (_fvp.SsrsModeInternal && _fvp.PaginatedInternal)
            {
                g.FillColor = new ColorF(_fvp.PageFillColor);
            }

            // The context must be released by CleanUpContext after every draw, including the error
            // path.
            g.InitContext(rt);

            try
            {
                _page.Draw(g, new Point(0, 0), null, _fvp, DrawAttrs.Default);
            }
            catch
            {
                rt.Clear(ColorF.White);

                var bg = rt.CreateSolidColorBrush(ColorF.Red, null);

                var p1 = new Point2F(0, 0);
                var p2 = new Point2F(_pageWidth, _pageHeight);

                rt.DrawLine(p1, p2, bg);

                p1 = new Point2F(_pageWidth, 0);
                p2 = new Point2F(0, _pageHeight);

                rt.DrawLine(p1, p2, bg);

                bg.Dispose();
            }

            g.CleanUpContext();
        }

        /// <summary>
        /// The main drawing function.
        /// </summary>
        internal void DrawPage(bool gdiCompatible, DeviceContext rt, IDxHostControl hc, ref RectF clipRect, float x, float y)
        {
            if (_page != null)
            {
                var g = _fvp.Graphics;

                // keep old value
                var ogdiCompatibleContext = g.GdiCompatibleContext;

                // actually nested rendering can be supported, but our target group uses x & y as coords,
                // and we receive these params instead without any knowledge of the hierarchy (<- not exact)
                if (gdiCompatible)
                {
                    g.GdiCompatibleContext = true;
                }
                else if (_fvp.SsrsModeInternal && _fvp.PaginatedInternal)
                {
                    g.FillColor = new ColorF(_fvp.PageFillColor);
                }

                g.InitContext(rt);

                try
                {
                    _page.Draw(g, new Point(x, y), new Rect(clipRect.X, clipRect.Y, clipRect.Width, clipRect.Height), _fvp, DrawAttrs.Default);
                }
                catch (Exception ex)
                {
                    // On failure the clip area is blanked and a red cross is drawn over the page,
                    // with the exception text on top.
                    var sbg = hc.SolidBrush;

                    sbg.SetColor(ColorF.White);
                    rt.FillRectangle(clipRect, sbg);

                    // draw red cross with error text
                    sbg.SetColor(ColorF.Red);
                    Point2F p1 = new Point2F(x, y);
                    Point2F p2 = new Point2F(x + _pageWidth, y + _pageHeight);

                    rt.DrawLine(p1, p2, sbg);

                    p1 = new Point2F(x + _pageWidth, y);
                    p2 = new Point2F(x, y + _pageHeight);

                    rt.DrawLine(p1, p2, sbg);

                    sbg.SetColor(ColorF.Black);

                    var tl = CreateErrorTextLayout(ex);

                    // finally render the text
                    rt.DrawTextLayout(new Point2F(_pageWidth * .05f + x, 1 * y), tl, sbg);

                    tl.Dispose();
                }

                g.CleanUpContext();

                // restore old value
                g.GdiCompatibleContext = ogdiCompatibleContext;
            }
            else
            {
                // ensures the page is asynchronously loaded for next repaint
                _fvp.DocumentSourceInternal.GetPageAsync(_pageIndex);

                // e.g.: the HTML viewer render target has transparent background, so the loading text must be double rendered
                if (_fvp.LoadingPageForeColor.A != 0)
                {
                    var lc = ((IDxHostControl)_fvp).IndependentResources;

                    var tl = CreateLoadingTextLayout();
                    tl.SetReadingDirection(_pageElement.RightToLeft ? ReadingDirection.RightToLeft : ReadingDirection.LeftToRight);

                    var sbg = hc.SolidBrush;
                    sbg.SetColor(new ColorF(_fvp.LoadingPageForeColor));
                    rt.DrawTextLayout(new Point2F(_pageWidth * .05f + x, 1 * y), tl, sbg);

                    tl.Dispose();
                }
            }
        }

        // the main window client area may cover a lot of space and it is complicated to set central text layout, so use local one

        /// <summary>
        /// Creates the error message text layout.
        /// </summary>
        private TextLayout1 CreateErrorTextLayout(Exception ex)
        {
            var factory = ((IDxHostControl)_fvp).DWFactory;

            var ci = System.Globalization.CultureInfo.CurrentUICulture;

            // calculate suitable direction font styles etc...
            TextFormat tf = factory.CreateTextFormat("Segoe UI", null, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal, 13 * (96f / 72f), ci.Name);

            // Lays out the full exception text, not just the message.
            TextLayout1 tl = TextLayout1.Create(factory, ex.ToString(), tf, _pageWidth * .9f, _pageHeight);
            tf.Dispose();

            tl.SetTextAlignment(TextAlignment.Center);
            tl.SetParagraphAlignment(ParagraphAlignment.Center);
            tl.SetReadingDirection(_pageElement.RightToLeft ? ReadingDirection.RightToLeft : ReadingDirection.LeftToRight);

            return tl;
        }

        /// <summary>
        /// Creates the loading message text layout.
        /// </summary>
        private TextLayout1 CreateLoadingTextLayout()
        {
            var factory = ((IDxHostControl)_fvp).DWFactory;

            var ci = System.Globalization.CultureInfo.CurrentUICulture;

            // calculate suitable direction font styles etc...
            TextFormat tf = factory.CreateTextFormat("Segoe UI", null, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal, 14 * (96f / 72f), ci.Name);

            // Page numbers shown to the user are one-based.
            string loadingInfo = string.Format(ci, RC.PageLoadingFmt, _pageIndex + 1);
            TextLayout1 tl = TextLayout1.Create(factory, loadingInfo, tf, _pageWidth * .9f, _pageHeight);
            tf.Dispose();

            tl.SetTextAlignment(TextAlignment.Center);
            tl.SetParagraphAlignment(ParagraphAlignment.Center);

            return tl;
        }

        #endregion
    }
}
