// Stand-in for the viewer's DirectX element toolkit (C1.WPF.DxToolkit): the retained tree of
// elements that the pane lays out (panels, grid, scroll viewer, scroll bars) and that the suite
// draws with Direct2D. This stand-in keeps the tree, the sizes, offsets and zoom and lays the
// elements out; it draws nothing.
using System;
using System.Collections.Generic;
using C1.Util.DX;

namespace C1.WPF.DxToolkit
{
    internal static class DxConst
    {
        /// <summary>
        /// Device pixels per layout unit (96 DPI: 1).
        /// </summary>
        internal const float DpiK = 1f;
    }

    internal enum DxAlignment
    {
        Near,
        Center,
        Far,
        Spread,
    }

    internal enum DxFlowDirection
    {
        LeftToRight,
        TopDown,
    }

    internal class DxThickness
    {
        public float Left, Top, Right, Bottom;

        public void Update(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Horizontal => Left + Right;
        public float Vertical => Top + Bottom;
    }

    /// <summary>
    /// An element of the tree: its layout size (Width, Height) and its place in pixels relative to
    /// its parent.
    /// </summary>
    internal class DxElement
    {
        public DxElement Parent { get; internal set; }
        public DxThickness Padding { get; } = new DxThickness();
        public bool Visible { get; set; } = true;
        public bool IsVisible => Visible && (Parent == null || Parent.IsVisible);
        public bool RightToLeft { get; set; }
        public bool Focused { get; private set; }

        public float Width { get; set; }
        public float Height { get; set; }

        public float PixelLeft { get; set; }
        public float PixelTop { get; set; }
        public float PixelWidth { get; set; }
        public float PixelHeight { get; set; }
        public float PixelRight => PixelLeft + PixelWidth;
        public float PixelBottom => PixelTop + PixelHeight;
        public bool EmptyBounds => PixelWidth <= 0 || PixelHeight <= 0;

        DxElement _content;

        /// <summary>
        /// The single child of a content element (root, scroll viewer, frame).
        /// </summary>
        public DxElement Content
        {
            get { return _content; }
            set
            {
                _content = value;
                if (value != null)
                    value.Parent = this;
            }
        }

        /// <summary>
        /// Measures the element at <paramref name="zoom"/> pixels per layout unit.
        /// </summary>
        internal virtual void Measure(float zoom)
        {
            if (_content != null)
            {
                _content.Measure(zoom);
                Width = _content.Width + Padding.Horizontal;
                Height = _content.Height + Padding.Vertical;
            }
            PixelWidth = Width * zoom;
            PixelHeight = Height * zoom;
        }

        /// <summary>
        /// Places the element at the given pixel rectangle and its content inside the padding.
        /// </summary>
        internal virtual void Arrange(float left, float top, float width, float height, float zoom)
        {
            PixelLeft = left;
            PixelTop = top;
            PixelWidth = width;
            PixelHeight = height;
            _content?.Arrange(Padding.Left * zoom, Padding.Top * zoom,
                Math.Max(0, width - Padding.Horizontal * zoom), Math.Max(0, height - Padding.Vertical * zoom), zoom);
        }

        /// <summary>
        /// Set on the root element by its host: lays the tree out again.
        /// </summary>
        internal Action LayoutRequested;

        /// <summary>
        /// Asks the host to lay the tree out again (the element's size or content changed).
        /// </summary>
        public virtual void Invalidate()
        {
            var root = this;
            while (root.Parent != null)
                root = root.Parent;
            root.LayoutRequested?.Invoke();
        }

        public void SetDirty()
        {
            Invalidate();
        }

        public bool Focus()
        {
            Focused = true;
            return true;
        }

        /// <summary>
        /// The bounds of a descendant relative to this element; false if it is not below it.
        /// </summary>
        public bool GetChildBounds(DxElement child, bool visibleOnly, out RectF bounds)
        {
            float x = 0, y = 0;
            var e = child;
            while (e != null && e != this)
            {
                if (visibleOnly && !e.Visible)
                    break;
                x += e.PixelLeft;
                y += e.PixelTop;
                e = e.Parent;
            }
            bounds = new RectF(x, y, child.PixelWidth, child.PixelHeight);
            return e == this;
        }
    }

    internal class DxElementCollection
    {
        readonly DxElement _owner;

        public DxElementCollection(DxElement owner)
        {
            _owner = owner;
        }

        public List<DxElement> InnerList { get; } = new List<DxElement>();
        public int Count => InnerList.Count;
        public DxElement this[int index] => InnerList[index];

        public void Add(DxElement element)
        {
            element.Parent = _owner;
            InnerList.Add(element);
        }

        /// <summary>
        /// Removes all elements; <paramref name="dispose"/> also disposes those that hold resources.
        /// </summary>
        public void Clear(bool dispose)
        {
            if (dispose)
                foreach (var e in InnerList)
                    (e as IDisposable)?.Dispose();
            InnerList.Clear();
        }
    }

    internal class DxPanel : DxElement
    {
        public DxPanel()
        {
            Elements = new DxElementCollection(this);
        }

        public DxElementCollection Elements { get; }
    }

    /// <summary>
    /// A grid: columns and rows of a fixed size, or sized to their elements (-1).
    /// </summary>
    internal class DxGridPanel : DxPanel
    {
        readonly Dictionary<int, float> _colWidths = new Dictionary<int, float>();
        readonly Dictionary<int, float> _rowHeights = new Dictionary<int, float>();
        readonly Dictionary<DxElement, (int row, int col)> _cells = new Dictionary<DxElement, (int, int)>();

        public float HorizontalSpacing { get; set; }
        public float VerticalSpacing { get; set; }

        public void SetColumnWidth(int col, float width) => _colWidths[col] = width;
        public void SetRowHeight(int row, float height) => _rowHeights[row] = height;
        public void ResetColumnWidth(int col) => _colWidths.Remove(col);
        public void ResetRowHeight(int row) => _rowHeights.Remove(row);
        public void ClearColumns() => _colWidths.Clear();
        public void ClearRows() => _rowHeights.Clear();

        public void AddElement(DxElement element, int row, int col)
        {
            Elements.Add(element);
            SetCell(element, row, col);
        }

        public void SetCell(DxElement element, int row, int col) => _cells[element] = (row, col);

        (float[] cols, float[] rows) Sizes(Func<DxElement, float> width, Func<DxElement, float> height)
        {
            int nc = 0, nr = 0;
            foreach (var c in _cells.Values)
            {
                nc = Math.Max(nc, c.col + 1);
                nr = Math.Max(nr, c.row + 1);
            }
            var cols = new float[nc];
            var rows = new float[nr];
            foreach (var e in Elements.InnerList)
            {
                if (!e.Visible || !_cells.TryGetValue(e, out var c))
                    continue;
                if (!_colWidths.TryGetValue(c.col, out var w) || w < 0)
                    cols[c.col] = Math.Max(cols[c.col], width(e));
                if (!_rowHeights.TryGetValue(c.row, out var h) || h < 0)
                    rows[c.row] = Math.Max(rows[c.row], height(e));
            }
            for (int i = 0; i < nc; i++)
                if (_colWidths.TryGetValue(i, out var w) && w >= 0)
                    cols[i] = w;
            for (int i = 0; i < nr; i++)
                if (_rowHeights.TryGetValue(i, out var h) && h >= 0)
                    rows[i] = h;
            return (cols, rows);
        }

        internal override void Measure(float zoom)
        {
            foreach (var e in Elements.InnerList)
                e.Measure(zoom);
            var (cols, rows) = Sizes(e => e.Width, e => e.Height);
            Width = Sum(cols, HorizontalSpacing) + Padding.Horizontal;
            Height = Sum(rows, VerticalSpacing) + Padding.Vertical;
            PixelWidth = Width * zoom;
            PixelHeight = Height * zoom;
        }

        static float Sum(float[] sizes, float spacing)
        {
            float s = 0;
            foreach (var v in sizes)
                s += v;
            return s + Math.Max(0, sizes.Length - 1) * spacing;
        }

        internal override void Arrange(float left, float top, float width, float height, float zoom)
        {
            PixelLeft = left;
            PixelTop = top;
            PixelWidth = width;
            PixelHeight = height;
            var (cols, rows) = Sizes(e => e.Width, e => e.Height);
            // The last column (row) sized to its elements (-1) also takes the space the grid has
            // beyond them, or gives up what it lacks.
            int autoCol = -1, autoRow = -1;
            foreach (var kv in _colWidths)
                if (kv.Value < 0 && kv.Key < cols.Length)
                    autoCol = Math.Max(autoCol, kv.Key);
            foreach (var kv in _rowHeights)
                if (kv.Value < 0 && kv.Key < rows.Length)
                    autoRow = Math.Max(autoRow, kv.Key);
            if (autoCol >= 0)
                cols[autoCol] = Math.Max(0, cols[autoCol] + width / zoom - Sum(cols, HorizontalSpacing) - Padding.Horizontal);
            if (autoRow >= 0)
                rows[autoRow] = Math.Max(0, rows[autoRow] + height / zoom - Sum(rows, VerticalSpacing) - Padding.Vertical);
            foreach (var e in Elements.InnerList)
            {
                if (!_cells.TryGetValue(e, out var c))
                    continue;
                float x = Padding.Left, y = Padding.Top;
                for (int i = 0; i < c.col; i++)
                    x += cols[i] + HorizontalSpacing;
                for (int i = 0; i < c.row; i++)
                    y += rows[i] + VerticalSpacing;
                float px = RightToLeft ? width - (x + cols[c.col]) * zoom : x * zoom;
                e.Arrange(px, y * zoom, cols[c.col] * zoom, rows[c.row] * zoom, zoom);
            }
        }
    }

    internal class DxScrollEventArgs : EventArgs
    {
        public DxScrollEventArgs(float newValue)
        {
            NewValue = newValue;
        }

        public float NewValue { get; }
    }

    /// <summary>
    /// A scroll bar: its range follows the scrolled element, and moving it raises Scroll.
    /// </summary>
    internal class DxScrollBar : DxElement
    {
        float _value;

        public bool Enabled { get; set; }
        public float Maximum { get; set; }
        public float LargeChange { get; set; }
        public float SmallChange { get; set; }
        public DxElement ScrollableElement { get; set; }

        public float Value
        {
            get { return _value; }
            set { _value = Math.Max(0, Math.Min(value, Math.Max(0, Maximum - LargeChange))); }
        }

        public event EventHandler<DxScrollEventArgs> Scroll;
    }

    internal class DxVScrollBar : DxScrollBar
    {
    }

    internal class DxHScrollBar : DxScrollBar
    {
    }

    /// <summary>
    /// Shows its content at a zoom factor and scrolls it: offsets are in pixels (Pixel*) or in
    /// layout units (HorizontalOffset, VerticalOffset).
    /// </summary>
    internal class DxScrollViewer : DxElement
    {
        float _zoom = 1f;
        float _px, _py;

        public ColorF BackColor { get; set; }
        public bool DoubleBuffered { get; set; }
        public bool GdiCompatible { get; set; }
        public bool AllowPanningFeedback { get; set; }
        public bool ZoomingEnabled { get; set; } = true;
        public DxAlignment HorizontalAlignment { get; set; }
        public DxAlignment VerticalAlignment { get; set; }
        public float MinZoomFactor { get; set; } = 0.05f;
        public float MaxZoomFactor { get; set; } = 10f;

        public event EventHandler ScrollOffsetChanged;
        public event EventHandler ScrollExtentChanged;
        public event EventHandler ZoomFactorChanged;

        public float ZoomFactor
        {
            get { return _zoom; }
            set { SetZoomFactor(value); }
        }

        public float ActualZoom => _zoom * DxConst.DpiK;

        /// <summary>
        /// Sets the zoom within the limits; true if it changed (the content is laid out again).
        /// </summary>
        public bool SetZoomFactor(float zoom)
        {
            zoom = Math.Max(MinZoomFactor, Math.Min(MaxZoomFactor, zoom));
            if (!ZoomingEnabled || zoom == _zoom)
                return false;
            _zoom = zoom;
            Layout();
            ZoomFactorChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Zooms in or out one step (a factor of 1.25).
        /// </summary>
        public bool ZoomInOut(bool zoomIn) => SetZoomFactor(zoomIn ? _zoom * 1.25f : _zoom / 1.25f);

        public float PixelLeftPadding => Padding.Left * ActualZoom;
        public float PixelTopPadding => Padding.Top * ActualZoom;
        public float PixelRightPadding => Padding.Right * ActualZoom;
        public float PixelExtentWidth => Content == null ? 0 : Content.PixelWidth + Padding.Horizontal * ActualZoom;
        public float PixelExtentHeight => Content == null ? 0 : Content.PixelHeight + Padding.Vertical * ActualZoom;
        public float PixelSmallChangeX => 16f;
        public float PixelSmallChangeY => 16f;
        public bool HorizontalScrollEnabled => PixelExtentWidth > PixelWidth;
        public bool VerticalScrollEnabled => PixelExtentHeight > PixelHeight;

        public float PixelHorizontalOffset
        {
            get { return _px; }
            set { SetPixelScrollOffset(value, _py); }
        }

        public float PixelVerticalOffset
        {
            get { return _py; }
            set { SetPixelScrollOffset(_px, value); }
        }

        public float HorizontalOffset => _px / ActualZoom;
        public float VerticalOffset => _py / ActualZoom;

        public void SetScrollOffset(float x, float y) => SetPixelScrollOffset(x * ActualZoom, y * ActualZoom);

        public void SetPixelScrollOffset(float x, float y)
        {
            x = Math.Max(0, Math.Min(x, PixelExtentWidth - PixelWidth));
            y = Math.Max(0, Math.Min(y, PixelExtentHeight - PixelHeight));
            if (x == _px && y == _py)
                return;
            _px = x;
            _py = y;
            PlaceContent();
            ScrollOffsetChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Scrolls vertically by <paramref name="delta"/> pixels, then runs <paramref name="done"/>.
        /// </summary>
        public void PixelScrollBy(float delta, bool horizontal, bool animate, Delegate done)
        {
            if (horizontal)
                SetPixelScrollOffset(_px + delta, _py);
            else
                SetPixelScrollOffset(_px, _py + delta);
            done?.DynamicInvoke();
        }

        /// <summary>
        /// Scrolls so that <paramref name="rect"/> of <paramref name="element"/> is shown, with the
        /// overpan as margin; a negative position keeps that offset where the rectangle is already
        /// shown.
        /// </summary>
        public void ScrollIntoView(DxElement element, RectF rect, float overpanX, float overpanY, float x, float y)
        {
            if (!GetChildBounds(element, false, out var b))
                return;
            float z = ActualZoom;
            float left = b.Left + _px + (rect.Left - overpanX) * z, top = b.Top + _py + (rect.Top - overpanY) * z;
            float right = b.Left + _px + (rect.Right + overpanX) * z, bottom = b.Top + _py + (rect.Bottom + overpanY) * z;
            float nx = x >= 0 ? x : (left < _px || right - left > PixelWidth ? left : (right > _px + PixelWidth ? right - PixelWidth : _px));
            float ny = y >= 0 ? y : (top < _py || bottom - top > PixelHeight ? top : (bottom > _py + PixelHeight ? bottom - PixelHeight : _py));
            SetPixelScrollOffset(nx, ny);
        }

        /// <summary>
        /// Scrolls so that the whole <paramref name="element"/> is shown, starting from the
        /// horizontal offset <paramref name="lastOffset"/> (in layout units).
        /// </summary>
        public void ScrollIntoView(DxElement element, float overpanX, float overpanY, float lastOffset)
        {
            SetPixelScrollOffset(lastOffset * ActualZoom, _py);
            ScrollIntoView(element, new RectF(0, 0, element.PixelWidth / ActualZoom, element.PixelHeight / ActualZoom), overpanX, overpanY, -1, -1);
        }

        internal override void Arrange(float left, float top, float width, float height, float zoom)
        {
            PixelLeft = left;
            PixelTop = top;
            PixelWidth = width;
            PixelHeight = height;
            Width = width / DxConst.DpiK;
            Height = height / DxConst.DpiK;
            Layout();
        }

        /// <summary>
        /// Lays the content out at the zoom factor and places it at the scroll offset.
        /// </summary>
        internal void Layout()
        {
            if (Content == null)
                return;
            Content.Measure(ActualZoom);
            float w = HorizontalAlignment == DxAlignment.Spread ? Math.Max(Content.PixelWidth, PixelWidth - Padding.Horizontal * ActualZoom) : Content.PixelWidth;
            float h = VerticalAlignment == DxAlignment.Spread ? Math.Max(Content.PixelHeight, PixelHeight - Padding.Vertical * ActualZoom) : Content.PixelHeight;
            Content.Arrange(0, 0, w, h, ActualZoom);
            PlaceContent();
            ScrollExtentChanged?.Invoke(this, EventArgs.Empty);
        }

        void PlaceContent()
        {
            if (Content == null)
                return;
            float free = PixelWidth - PixelExtentWidth;
            float x = PixelLeftPadding - _px;
            if (free > 0)
                x += HorizontalAlignment == DxAlignment.Center ? free / 2 : HorizontalAlignment == DxAlignment.Far ? free : 0;
            Content.PixelLeft = x;
            Content.PixelTop = PixelTopPadding - _py;
        }
    }

    internal class DxPointerEventArgs : EventArgs
    {
        public DxPointerEventArgs(int delta)
        {
            DeltaSign = Math.Sign(delta);
        }

        /// <summary>
        /// The direction of a wheel turn: 1 up, -1 down.
        /// </summary>
        public int DeltaSign { get; }
    }

    /// <summary>
    /// The translation of a touch manipulation.
    /// </summary>
    internal class TouchTransform
    {
        public float TranslationY { get; set; }
    }

    internal class TouchManipulation
    {
        public TouchTransform Transform { get; } = new TouchTransform();
    }

    internal static class TouchProcessor
    {
        /// <summary>
        /// Whether the system is Windows 8 or later (Direct2D content can be drawn over).
        /// </summary>
        internal static bool IsWindows8 => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
    }
}
