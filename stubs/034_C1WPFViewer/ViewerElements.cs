// Stand-in for the viewer's own elements that no file of the first commit holds: the grid of pages
// (PageGridPanel), the frame and element of one page (PageFrameElement, PageElement), the flow of
// thumbnails (ThumbFlowPanel, ThumbElement, ThumbPagePreview), the pressed point of a mouse
// selection (PressedPointInfo) and the standard paper sizes the print ticket is guessed from
// (PageSettings). They are built on the DirectX toolkit stand-in (DxToolkit): they keep the
// layout and draw nothing.
using System;
using System.Printing;
using C1.WPF.Document;
using C1.WPF.DxToolkit;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// The grid that lays out the page frames of the pages in view.
    /// </summary>
    internal class PageGridPanel : DxGridPanel
    {
        public PageGridPanel(FlexViewerPane pane)
        {
        }

        /// <summary>
        /// Drops what the pages drew of the old selection: this panel draws nothing, so it keeps
        /// none (the pane's selected range is read through its highlighting manager).
        /// </summary>
        public void ClearSelPageHolders()
        {
            Invalidate();
        }
    }

    /// <summary>
    /// The frame of one page in the grid; its content is the page's element.
    /// </summary>
    internal class PageFrameElement : DxElement
    {
        public PageFrameElement(C1PageHolder holder)
        {
            var pe = new PageElement(holder);
            holder.PageElement = pe;
            Content = pe;
            holder.UpdateTargetSize();
        }
    }

    /// <summary>
    /// A page: its size is the holder's page size (TargetWidth, TargetHeight).
    /// </summary>
    internal class PageElement : DxElement
    {
        public PageElement(C1PageHolder holder)
        {
            PageHolder = holder;
        }

        public C1PageHolder PageHolder { get; }
        public float TargetWidth { get; set; }
        public float TargetHeight { get; set; }

        internal override void Measure(float zoom)
        {
            Width = TargetWidth;
            Height = TargetHeight;
            base.Measure(zoom);
        }
    }

    /// <summary>
    /// The thumbnails, laid out in rows (LeftToRight) or columns (TopDown).
    /// </summary>
    internal class ThumbFlowPanel : DxPanel
    {
        public ThumbFlowPanel(FlexViewerPane pane)
        {
        }

        public DxFlowDirection FlowDirection { get; set; }
        public int SelectedIndex { get; set; } = -1;

        internal override void Measure(float zoom)
        {
            float w = 0, h = 0;
            foreach (var e in Elements.InnerList)
            {
                e.Measure(zoom);
                if (FlowDirection == DxFlowDirection.LeftToRight)
                {
                    w += e.Width;
                    h = Math.Max(h, e.Height);
                }
                else
                {
                    w = Math.Max(w, e.Width);
                    h += e.Height;
                }
            }
            Width = w;
            Height = h;
            PixelWidth = w * zoom;
            PixelHeight = h * zoom;
        }

        internal override void Arrange(float left, float top, float width, float height, float zoom)
        {
            base.Arrange(left, top, width, height, zoom);
            float x = 0, y = 0;
            foreach (var e in Elements.InnerList)
            {
                e.Arrange(x, y, e.Width * zoom, e.Height * zoom, zoom);
                if (FlowDirection == DxFlowDirection.LeftToRight)
                    x += e.Width * zoom;
                else
                    y += e.Height * zoom;
            }
        }
    }

    /// <summary>
    /// The preview of a page in a thumbnail.
    /// </summary>
    internal class ThumbPagePreview : DxElement
    {
        public ThumbPagePreview(C1PageHolder holder)
        {
            PageHolder = holder;
        }

        public C1PageHolder PageHolder { get; }

        /// <summary>
        /// Renders the page's thumbnail image; there is no Direct2D device to render with, so
        /// the holder keeps no image.
        /// </summary>
        public void UpdateThumbImage()
        {
            PageHolder.ClearThumbImage();
        }
    }

    /// <summary>
    /// A thumbnail: the page preview (scaled into the preview size) and the page number beside it.
    /// </summary>
    internal class ThumbElement : DxElement
    {
        float _numWidth, _numHeight;

        public ThumbElement(FlexViewerPane pane, C1PageHolder holder)
        {
            PageHolder = holder;
            PagePreview = new ThumbPagePreview(holder);
            Content = PagePreview;
            var t = pane.ThumbPadding;
            Padding.Update((float)t.Left, (float)t.Top, (float)t.Right, (float)t.Bottom);
            UpdatePagePreviewSize((float)pane.ThumbPagePreviewSize.Width, (float)pane.ThumbPagePreviewSize.Height);
            UpdatePageNumSize((float)pane.ThumbPageNumSize.Width, (float)pane.ThumbPageNumSize.Height);
            HorizontalSpacing = (float)pane.ThumbPageNumSpacing;
        }

        public C1PageHolder PageHolder { get; }
        public ThumbPagePreview PagePreview { get; }
        public float HorizontalSpacing { get; set; }

        /// <summary>
        /// Fits the page into <paramref name="width"/> x <paramref name="height"/>, keeping its
        /// proportions.
        /// </summary>
        public void UpdatePagePreviewSize(float width, float height)
        {
            float pw = PageHolder.PageWidth, ph = PageHolder.PageHeight;
            float k = pw > 0 && ph > 0 ? Math.Min(width / pw, height / ph) : 1;
            PagePreview.Width = pw * k;
            PagePreview.Height = ph * k;
        }

        public void UpdatePageNumSize(float width, float height)
        {
            _numWidth = width;
            _numHeight = height;
        }

        /// <summary>
        /// The page number font follows the pane's ThumbPageNumFontSize; it is read when drawn.
        /// </summary>
        public void ResetPageNumFont()
        {
            Invalidate();
        }

        internal override void Measure(float zoom)
        {
            Width = PagePreview.Width + _numWidth + HorizontalSpacing + Padding.Horizontal;
            Height = Math.Max(PagePreview.Height, _numHeight) + Padding.Vertical;
            PixelWidth = Width * zoom;
            PixelHeight = Height * zoom;
        }

        internal override void Arrange(float left, float top, float width, float height, float zoom)
        {
            PixelLeft = left;
            PixelTop = top;
            PixelWidth = width;
            PixelHeight = height;
            PagePreview.Arrange((Padding.Left + _numWidth + HorizontalSpacing) * zoom, Padding.Top * zoom, PagePreview.Width * zoom, PagePreview.Height * zoom, zoom);
        }
    }

    /// <summary>
    /// Where the mouse was pressed on a page (pane client coordinates) and what is under it.
    /// </summary>
    internal class PressedPointInfo
    {
        public PressedPointInfo(HitTestInfo hti, double clientX, double clientY)
        {
            Hti = hti;
            ClientX = clientX;
            ClientY = clientY;
        }

        public HitTestInfo Hti { get; }
        public double ClientX { get; }
        public double ClientY { get; }
    }

    /// <summary>
    /// The standard paper sizes (in inches) a print ticket's media size is chosen from; entry 0
    /// stands for a custom size.
    /// </summary>
    internal static class PageSettings
    {
        internal static readonly PaperSize[] Sizes =
        {
            new PaperSize(PageMediaSizeName.Unknown, 0, 0, "Custom"),
            new PaperSize(PageMediaSizeName.NorthAmericaLetter, 8.5, 11, "Letter"),
            new PaperSize(PageMediaSizeName.NorthAmericaLegal, 8.5, 14, "Legal"),
            new PaperSize(PageMediaSizeName.NorthAmericaExecutive, 7.25, 10.5, "Executive"),
            new PaperSize(PageMediaSizeName.NorthAmericaTabloid, 11, 17, "Tabloid"),
            new PaperSize(PageMediaSizeName.ISOA3, 297 / 25.4, 420 / 25.4, "A3"),
            new PaperSize(PageMediaSizeName.ISOA4, 210 / 25.4, 297 / 25.4, "A4"),
            new PaperSize(PageMediaSizeName.ISOA5, 148 / 25.4, 210 / 25.4, "A5"),
            new PaperSize(PageMediaSizeName.JISB4, 257 / 25.4, 364 / 25.4, "B4 (JIS)"),
            new PaperSize(PageMediaSizeName.JISB5, 182 / 25.4, 257 / 25.4, "B5 (JIS)"),
        };

        /// <summary>
        /// The index of the standard size within 1/50 inch of the page (width and height in
        /// document units, 1/1440 inch, as laid out: swapped back when landscape), or 0.
        /// </summary>
        internal static int GuessSizeIndex(bool landscape, double width, double height)
        {
            double w = width / 1440, h = height / 1440;
            if (landscape)
                (w, h) = (h, w);
            for (int i = 1; i < Sizes.Length; i++)
                if (Math.Abs(Sizes[i].Width - w) < 0.02 && Math.Abs(Sizes[i].Height - h) < 0.02)
                    return i;
            return 0;
        }
    }
}
