/*
 * Draws shapes, text and images with Direct2D and DirectWrite onto a WPF SwapChainPanel placed in
 * a Canvas, or onto an off-screen WIC bitmap when built for export. SetCanvas must run before
 * BeginDraw, which sizes the panel, creates or resizes the ResourceManager, starts the draw and
 * optionally clears the background. Between BeginDraw and EndDraw, every Draw method reads shared
 * state set by SetFill, SetStroke, SetStrokeThickness, SetStrokePattern and SetFont. EndDraw ends
 * the draw, flushes the device and presents the panel. Dispose releases the panel and every native
 * resource; it also runs when the main window closes or the panel loses its front buffer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.DX.DirectWrite;
using C1.Util.DX.DXGI;
using C1.Util.DX.WIC;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace C1.WPF.Rendering
{
    internal class Direct2DRenderingEngine : RenderingHelper, IRenderingEngine
    {
        private C1.Util.DX.DirectWrite.FontStyle _fontStyle;
        private float _fontSize = 15f;
        /// <summary>
        /// Rebuilt by SetFont and null until SetFont runs; every DrawString, DrawStringRotated and
        /// MeasureString call passes it to TextLayout.Create.
        /// </summary>
        private C1.Util.DX.DirectWrite.TextFormat _textFormat;

        /// <summary>
        /// Outline brush. When it is null, the shape methods draw no outline and DrawLine and
        /// DrawLines do nothing.
        /// </summary>
        private C1.Util.DX.Direct2D.Brush _stroke;
        /// <summary>
        /// Rebuilt by SetStrokePattern; BeginDraw resets it to a solid bevel-joined style at the
        /// start of each frame.
        /// </summary>
        private C1.Util.DX.Direct2D.StrokeStyle _strokeStyle;
        private float _strokeThickness = 1f;

        /// <summary>
        /// Interior and text brush owned by this engine; SetFill disposes the old brush before
        /// making a new one. When it is null, shape interiors are not filled.
        /// </summary>
        private C1.Util.DX.Direct2D.Brush _fill;

        /// <summary>
        /// The WIC target and bitmap exist only in export mode; RenderTarget returns this target
        /// instead of the device context.
        /// </summary>
        private WicRenderTarget _wicRenderTarget;
        private C1.Util.DX.WIC.Bitmap _wicBitmap;
        /// <summary>
        /// Created on the first BeginDraw in both modes, because image decoding in
        /// DrawImageWithStream also needs it.
        /// </summary>
        private ImagingFactory2 _wicFactory;
        private string _fontName = "Segoe UI";
        private C1.Util.DX.DirectWrite.FontWeight _fontWeight = C1.Util.DX.DirectWrite.FontWeight.Normal;
        private C1.Util.DX.DirectWrite.FontStretch _fontStretch = C1.Util.DX.DirectWrite.FontStretch.Normal;

        private SwapChainPanel _panel;
        private ResourceManager _resourceManager;
        /// <summary>
        /// Set by UpdateSize and used by BeginDraw as a minimum drawing size.
        /// </summary>
        private Size _currentSize;
        /// <summary>
        /// Recorded by SetFill for gradient fills so that UpdateFillBrush knows whether stop
        /// coordinates are relative to each shape's bounds.
        /// </summary>
        private BrushMappingMode _fillGradientMode;
        private Window _mainWindow;
        private Canvas _canvas;
        /// <summary>
        /// Set by Dispose so the next SetCanvas removes a leftover SwapChainPanel from the canvas
        /// before adding a fresh one.
        /// </summary>
        private bool _isPanelDisposed;
        private bool _export;
        private bool _isResize;

        /// <summary>
        /// In export mode no window is hooked. Otherwise the engine subscribes to the main window's
        /// Closed event so its native resources are released when that window closes.
        /// </summary>
        public Direct2DRenderingEngine(bool export = false)
        {
            _export = export;
            if (!export && Application.Current != null && Application.Current.MainWindow != null)
            {
                _mainWindow = Application.Current.MainWindow;
                _mainWindow.Closed += HandleWindowClosed;
            }
        }
        /// <summary>
        /// Unsubscribes and clears _mainWindow before calling Dispose, so Dispose does not try to
        /// unhook the same handler a second time.
        /// </summary>
        private void HandleWindowClosed(object sender, EventArgs e)
        {
            if (_mainWindow != null)
            {
                _mainWindow.Closed -= HandleWindowClosed;
                _mainWindow = null;
            }
            Dispose();
        }

        public bool IsExport { get { return _export; } }

        /// <summary>
        /// Every drawing call goes through this property. In non-export mode it returns the
        /// ResourceManager's device context, so it needs the _resourceManager that the first
        /// BeginDraw creates.
        /// </summary>
        internal RenderTarget RenderTarget
        {
            get
            {
                if (_export)
                {
                    return _wicRenderTarget;
                }
                else
                {
                    return _resourceManager.D2dContext;
                }
            }
        }

        /// <summary>
        /// Called on every BeginDraw. The WIC factory is created once and kept. In export mode a
        /// new WIC bitmap and render target of w by h pixels are created on each call.
        /// </summary>
        private void CreateDeviceResources(int w, int h)
        {   
            if (_wicFactory == null) _wicFactory = ImagingFactory2.Create();

            if (!_export) return;

            // Premultiplied 32-bit BGRA matches the B8G8R8A8 premultiplied pixel format given to
            // the render target below, so the target can draw straight into this bitmap.
            _wicBitmap = C1.Util.DX.WIC.Bitmap.Create(_wicFactory, w, h, C1.Util.DX.WIC.PixelFormat.Format32bppPBGRA, BitmapCreateCacheOption.CacheOnLoad);
            var rtProps = new RenderTargetProperties
            {
                PixelFormat = new C1.Util.DX.Direct2D.PixelFormat(Format.B8G8R8A8_UNorm, C1.Util.DX.Direct2D.AlphaMode.Premultiplied)
            };

            _wicRenderTarget = WicRenderTarget.Create(_resourceManager.D2dFactory, _wicBitmap, rtProps);
        }

        private void DiscardDeviceResource()
        {
            DXUtil.Dispose(ref _wicRenderTarget);
            DXUtil.Dispose(ref _wicBitmap);
            DXUtil.Dispose(ref _wicFactory);
        }

        /// <summary>
        /// Starts the figure at the first point and adds one line segment for each of the remaining
        /// xs.Length - 1 points. For example, xs {0,10,10} and ys {0,0,5} give a start at (0,0) and
        /// lines to (10,0) and (10,5); when close is true, a closing edge back to (0,0) is added
        /// and the figure is marked as filled. ys must be at least as long as xs. The caller owns
        /// the returned geometry and must dispose it.
        /// </summary>
        private C1.Util.DX.Direct2D.PathGeometry GetPathGeometry(double[] xs, double[] ys, bool close)
        {
            var geom = C1.Util.DX.Direct2D.PathGeometry.Create(_resourceManager.D2dFactory);
            var sink = geom.Open();
            int num = xs.Length - 1;
            var list = new Point2F[num];
            for (int k = 0; k < num; k++)
            {
                list[k] = new Point2F((float)xs[k + 1], (float)ys[k + 1]);
            }

            sink.BeginFigure(new Point2F((float)xs[0], (float)ys[0]), close ? FigureBegin.Filled : FigureBegin.Hollow);
            sink.AddLines(list);

            if (close)
                sink.EndFigure(FigureEnd.Closed);
            else
                sink.EndFigure(FigureEnd.Open);

            sink.Close();

            // Only the sink is released here; the closed geometry stays usable for drawing.
            DXUtil.Dispose(ref sink);
            return geom;
        }

        /// <summary>
        /// Takes ownership of the stream and disposes it at the end. It decodes only frame 0 and
        /// converts it to premultiplied BGRA, the format Direct2D can wrap, then builds a Direct2D
        /// bitmap with the ResourceManager's DPI. The bitmap is drawn into the destination
        /// rectangle and then released together with the decoder objects. It uses _wicFactory,
        /// which exists only after BeginDraw has run.
        /// </summary>
        private void DrawImageWithStream(Stream stream, double x, double y, double w, double h)
        {
            if (stream == null) return;
            var rt = RenderTarget;
            C1.Util.DX.WIC.BitmapDecoder bmdc = C1.Util.DX.WIC.BitmapDecoder.Create(_wicFactory, stream, DecodeOptions.CacheOnDemand);
            BitmapFrameDecode frame = bmdc.GetFrame(0);
            FormatConverter fconvWicBitmap = FormatConverter.Create(_wicFactory);

            var dpi = _resourceManager.DPI;

            fconvWicBitmap.Initialize(
                frame,
                C1.Util.DX.WIC.PixelFormat.Format32bppPBGRA,
                BitmapDitherType.None,
                null,
                0.0,
                BitmapPaletteType.Custom);

            C1.Util.DX.Direct2D.Bitmap bmpD2D = rt.CreateBitmapFromWicBitmap(fconvWicBitmap, new BitmapProperties(default, dpi, dpi));

            rt.DrawBitmap(bmpD2D, new RectF((float)x, (float)y, (float)w, (float)h), 1f, C1.Util.DX.Direct2D.BitmapInterpolationMode.Linear, new RectF(0f, 0f, (float)w, (float)h));
            DXUtil.Dispose(ref bmpD2D);
            DXUtil.Dispose(ref fconvWicBitmap);
            DXUtil.Dispose(ref frame);
            DXUtil.Dispose(ref bmdc);
            stream.Dispose();
        }

        /// <summary>
        /// Any format other than Png and Bmp is encoded as JPEG.
        /// </summary>
        private Guid GetEncoderGuid(ImageFormat fmt)
        {
            switch (fmt)
            {
                case ImageFormat.Png: return ContainerFormatGuids.Png;
                case ImageFormat.Bmp: return ContainerFormatGuids.Bmp;
                default: return ContainerFormatGuids.Jpeg;
            }
        }

        /// <summary>
        /// Returns null when there are fewer than two gradient stops, so the caller's fill or
        /// stroke becomes null and that part of a shape is skipped. Stop colors go through an ARGB
        /// int and offsets become positions. Start and end points are copied unchanged; for
        /// relative mapping they stay in 0–1 space until UpdateFillBrush maps them. The brush's own
        /// Opacity is not applied.
        /// </summary>
        private C1.Util.DX.Direct2D.LinearGradientBrush Convert(System.Windows.Media.LinearGradientBrush lb)
        {
            if (lb.GradientStops != null && lb.GradientStops.Count >= 2)
            {
                var stops = lb.GradientStops.Select(s => new C1.Util.DX.Direct2D.GradientStop
                {
                    Color = ColorF.FromArgb(C1.WPF.Core.ColorEx.ToArgb(s.Color)),
                    Position = (float)s.Offset
                }).ToArray();

                C1.Util.DX.Direct2D.LinearGradientBrush brush;
                
                // The stop collection is needed only while the brush is created; the using block
                // releases it right afterward.
                using (var gradStop = C1.Util.DX.Direct2D.GradientStopCollection.Create(RenderTarget, stops))
                {
                    brush = RenderTarget.CreateLinearGradientBrush(new LinearGradientBrushProperties
                    {
                        StartPoint = new Point2F((float)lb.StartPoint.X, (float)lb.StartPoint.Y),
                        EndPoint = new Point2F((float)lb.EndPoint.X, (float)lb.EndPoint.Y)
                    }, null, gradStop);
                }
                return brush;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Changes _fill in place; callers ignore the return value. For relative mapping, the
        /// transform scales the unit square onto the shape's bounds. For example, bounds
        /// (10,20,100,50) map a start point (0,0.5) to (10,45) and an end point (1,0.5) to
        /// (110,45). Absolute-mapped gradients are left untouched.
        /// </summary>
        private C1.Util.DX.Direct2D.Brush UpdateFillBrush(RectF bounds)
        {
            var brush = _fill as C1.Util.DX.Direct2D.LinearGradientBrush;
            if (brush != null && _fillGradientMode == BrushMappingMode.RelativeToBoundingBox)
            {
                brush.Transform = new Matrix3x2(bounds.Width, 0, 0, bounds.Height, bounds.X, bounds.Y);
            }

            return _fill;
        }

        public override object SetCanvas(object canvasObj)
        {
            var canvas = (Canvas)canvasObj;

            // After a Dispose, this removes the first SwapChainPanel found among the canvas
            // children. The break is needed because changing the collection while the foreach
            // continues would throw.
            if (_isPanelDisposed)
            {
                foreach (var child in canvas.Children)
                {
                    var p = child as SwapChainPanel;
                    if (p != null)
                    {
                        canvas.Children.Remove(p);
                        break;
                    }
                }

                _isPanelDisposed = false;
            }

            // The panel is created once and reused by later calls until Dispose clears it.
            if (_panel == null)
            {
                _panel = new SwapChainPanel();
                _panel.IsFrontBufferAvailableChanged += HandleIsFrontBufferAvailableChanged;
            }

            if (!canvas.Children.Contains(_panel))
            {
                canvas.Children.Add(_panel);
            }

            _canvas = canvas;
            return _panel;
        }

        /// <summary>
        /// When the front buffer becomes unavailable, Dispose releases the device resources and the
        /// panel. The canvas is saved first because Dispose clears _canvas, and it is then asked
        /// for a new arrange pass.
        /// </summary>
        private void HandleIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue && _canvas != null)
            {
                var canvas = _canvas;
                Dispose();
                canvas.InvalidateArrange();
            }
        }

        public override void BeginDraw(bool redrawAll, object brush, Size arrangeSize)
        {
            // Each dimension is the largest of the stored size, the arrange size and 1, so it is
            // never zero and never below the size from UpdateSize. For example, a stored 0×0 and
            // an arrange size of 0×300 give 1×300.
            var w = Math.Max(_currentSize.Width, Math.Max(1, arrangeSize.Width));
            var h = Math.Max(_currentSize.Height, Math.Max(1, arrangeSize.Height));

            _isResize = _panel.Width != w || _panel.Height != h;

            if (_isResize)
            {
                _panel.Width = w;
                _panel.Height = h;
            }

            if (_resourceManager == null) _resourceManager = new ResourceManager(_panel);
            else
            {
                // On a resize, the context's target is detached before ResizeContent so the old
                // surface is not still bound while the content is resized.
                if (_isResize)
                {
                    _resourceManager.D2dContext.SetTarget(null);
                    _resourceManager.ResizeContent(w, h, false);
                }
            }

            CreateDeviceResources((int)w, (int)h);

            // Resets the dash pattern each frame, so any pattern set in the previous frame does
            // not carry over.
            SetStrokePattern(null);

            RenderTarget.BeginDraw();
            RenderTarget.SetAntialiasMode(C1.Util.DX.Direct2D.AntialiasMode.PerPrimitive);

            // A solid brush clears to its color; any other brush clears to transparent. A linear
            // gradient is then painted over the whole arrange area with DrawRect, which also
            // outlines it if a stroke brush is still set.
            if (redrawAll)
            {
                var fill = Colors.Transparent;

                var solidColor = brush as System.Windows.Media.SolidColorBrush;
                if (solidColor != null)
                {
                    fill = solidColor.Color;
                }

                RenderTarget.Clear(ColorF.FromArgb(fill.A, fill.R, fill.G, fill.B));

                if (brush is System.Windows.Media.LinearGradientBrush)
                {
                    SetFill(brush);
                    DrawRect(0, 0, arrangeSize.Width, arrangeSize.Height);
                }
            }

            // Leaves opaque black as the fill, so drawing starts from a known fill whatever was
            // used for the background.
            SetFill(C1.WPF.Core.ColorEx.ToArgb(Colors.Black));
        }

        /// <summary>
        /// The device is flushed before Wait so the queued GPU work is submitted before the engine
        /// waits on it with a 5000 limit. Only then is the panel presented.
        /// </summary>
        public override void EndDraw()
        {
            RenderTarget.EndDraw(true);
            DXUtil.FreeDisposedShadowPointers();
            _resourceManager.D3dContext.Flush();

            _resourceManager.Wait(5000);

            _panel.Present();
        }

        /// <summary>
        /// Detaches the panel from the canvas, releases the ResourceManager and unhooks both event
        /// handlers. It then sets _isPanelDisposed so the next SetCanvas cleans up the canvas and
        /// builds a new panel. Brushes, stroke style, text format and WIC objects are released
        /// last. Because each step checks for null first, later calls skip the parts already
        /// released.
        /// </summary>
        public override void Dispose()
        {
            if (_canvas != null && _panel != null && _canvas.Children.Contains(_panel))
            {
                _canvas.Children.Remove(_panel);
            }

            if (_panel != null && _panel.IsFrontBufferAvailable)
            {
                _canvas = null;
            }

            if (_resourceManager != null)
            {
                _resourceManager.Dispose();
                _resourceManager = null;
            }

            if (_panel != null)
            {
                _panel.IsFrontBufferAvailableChanged -= HandleIsFrontBufferAvailableChanged;
                _panel = null;
                _isPanelDisposed = true;
            }

            _canvas = null;

            if (_mainWindow != null)
            {
                _mainWindow.Closed -= HandleWindowClosed;
                _mainWindow = null;
            }

            DXUtil.Dispose(ref _stroke);
            DXUtil.Dispose(ref _strokeStyle);

            DXUtil.Dispose(ref _fill);
            DXUtil.Dispose(ref _textFormat);

            DiscardDeviceResource();
        }

        /// <summary>
        /// Fills before stroking so the outline stays on top. A gradient fill is fitted to the
        /// ellipse's bounding box; for example, cx 50, cy 40, rx 20 and ry 10 give (30,30,40,20).
        /// No stroke style is passed, so dash patterns do not apply to ellipses.
        /// </summary>
        public void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            var ep = new C1.Util.DX.Direct2D.Ellipse(new Point2F((float)cx, (float)cy), (float)rx, (float)ry);

            if (_fill != null)
            {
                if (_fill is C1.Util.DX.Direct2D.LinearGradientBrush)
                {
                    UpdateFillBrush(new RectF((float)(cx - rx), (float)(cy - ry), (float)(2 * (rx)), (float)(2 * (ry))));
                }
                RenderTarget.FillEllipse(ep, _fill);
            }

            if (_stroke != null)
            {
                RenderTarget.DrawEllipse(ep, _stroke, _strokeThickness, null);
            }
        }

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            if (_stroke == null) return;
            RenderTarget.DrawLine(new Point2F((float)x1, (float)y1), new Point2F((float)x2, (float)y2), _stroke, _strokeThickness, _strokeStyle);
        }

        /// <summary>
        /// Fewer than two points, or no stroke brush, draws nothing. The open, hollow path is built
        /// and disposed on each call.
        /// </summary>
        public void DrawLines(double[] xs, double[] ys)
        {
            if (_stroke == null || xs.Length < 2 || ys.Length < 2) return;

            var geom = GetPathGeometry(xs, ys, false);
            RenderTarget.DrawGeometry(geom, _stroke, _strokeThickness, _strokeStyle);
            DXUtil.Dispose(ref geom);
        }

        /// <summary>
        /// Unlike DrawRect and DrawEllipse, the outline is drawn before the fill here, so the fill
        /// paints over the inner half of the outline. The bounds used for a gradient come from the
        /// closed geometry.
        /// </summary>
        public void DrawPolygon(double[] xs, double[] ys)
        {
            var geom = GetPathGeometry(xs, ys, true);
            if (_stroke != null)
            {
                RenderTarget.DrawGeometry(geom, _stroke, _strokeThickness, _strokeStyle);
            }

            if (_fill != null)
            {
                if (_fill is C1.Util.DX.Direct2D.LinearGradientBrush)
                {
                    UpdateFillBrush(geom.GetBounds());
                }
                RenderTarget.FillGeometry(geom, _fill);
            }

            DXUtil.Dispose(ref geom);
        }

        /// <summary>
        /// Only a BitmapSource is handled: it is encoded as PNG into memory and decoded again
        /// through WIC. For any other source the stream stays null and nothing is drawn.
        /// </summary>
        public void DrawImage(object source, double x, double y, double w, double h)
        {
            if (source == null) return;
            Stream stream = null;
            var s = source as System.Windows.Media.Imaging.BitmapSource;
            if (s != null)
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(s));
                stream = new MemoryStream();
                encoder.Save(stream);
                // Rewinds the stream so the decoder reads from the first byte that was written.
                stream.Seek(0, SeekOrigin.Begin);
            }
            DrawImageWithStream(stream, x, y, w, h);
        }

        public void DrawRect(double x, double y, double w, double h)
        {
            var rectF = new RectF((float)x, (float)y, (float)w, (float)h);
            // The check uses the float-converted size, so a zero width or height draws neither
            // fill nor outline.
            if (rectF.Width == 0 || rectF.Height == 0)
            {
                return;
            }

            if (_fill != null)
            {
                if (_fill is C1.Util.DX.Direct2D.LinearGradientBrush)
                {
                    UpdateFillBrush(rectF);
                }
                RenderTarget.FillRectangle(rectF, _fill);
            }

            if (_stroke != null)
            {
                RenderTarget.DrawRectangle(rectF, _stroke, _strokeThickness, _strokeStyle);
            }
        }

        /// <summary>
        /// Lays the text out in a fixed 1000 by 1000 box and draws it with the fill brush, with pos
        /// as the top-left corner.
        /// </summary>
        public void DrawString(string s, Point pos)
        {
            var layout = TextLayout.Create(_resourceManager.DwFactory, s, _textFormat, 1000f, 1000f);

            RenderTarget.DrawTextLayout(new Point2F((float)pos.X, (float)pos.Y), layout, _fill);

            DXUtil.Dispose(ref layout);
        }

        /// <summary>
        /// The area's size bounds the layout. Only Truncate passes the clip option; other values
        /// let glyphs draw past the area.
        /// </summary>
        public void DrawString(string s, Rect area, C1TextWrapping textWrapping = C1TextWrapping.None)
        {
            var layout = TextLayout.Create(_resourceManager.DwFactory, s, _textFormat, (float)area.Width, (float)area.Height);

            if (textWrapping == C1TextWrapping.Truncate)
            {
                RenderTarget.DrawTextLayout(new Point2F((float)area.Left, (float)area.Top), layout, _fill, DrawTextOptions.Clip);
            }
            else
            {
                RenderTarget.DrawTextLayout(new Point2F((float)area.Left, (float)area.Top), layout, _fill);
            }

            DXUtil.Dispose(ref layout);
        }

        /// <summary>
        /// Saves the current transform, then replaces it with a rotation by -angle around center
        /// rather than combining the two. Because the measured height is subtracted, pos marks the
        /// bottom-left of the text: with pos (100,200) and a height of 18, the layout starts at y
        /// 182. The saved transform is restored only when a rotation was applied.
        /// </summary>
        public void DrawStringRotated(string s, Point pos, Point center, double angle)
        {
            var transform = RenderTarget.Transform;
            var sSize = MeasureString(s);
            if (angle != 0d)
            {
                var rotationMatrix = Matrix3x2.Rotation((float)-angle, new Point2F((float)center.X, (float)center.Y));
                RenderTarget.SetTransform(ref rotationMatrix);
            }

            var layout = TextLayout.Create(_resourceManager.DwFactory, s, _textFormat, 1000f, 1000f);

            if (_fill != null)
            {
                RenderTarget.DrawTextLayout(new Point2F((float)pos.X, (float)(pos.Y - sSize.Height)), layout, _fill);
            }

            if (angle != 0)
            {
                RenderTarget.SetTransform(ref transform);
            }

            DXUtil.Dispose(ref layout);
        }

        /// <summary>
        /// Returns the width and height of the laid-out text within a 1000 by 1000 box; it needs a
        /// text format from SetFont.
        /// </summary>
        public Size MeasureString(string s)
        {
            var layout = TextLayout.Create(_resourceManager.DwFactory, s, _textFormat, 1000f, 1000f);
            layout.GetMetrics(out TextMetrics metrics);
            var size = new Size((double)metrics.Width, (double)metrics.Height);

            DXUtil.Dispose(ref layout);
            
            return size;
        }

        /// <summary>
        /// Same as the overload above, but lays out within layoutSize, so its width decides where
        /// lines break.
        /// </summary>
        public Size MeasureString(string s, Size layoutSize)
        {
            var layout = TextLayout.Create(_resourceManager.DwFactory, s, _textFormat, (float)layoutSize.Width, (float)layoutSize.Height);
            layout.GetMetrics(out TextMetrics metrics);
            var size = new Size((double)metrics.Width, (double)metrics.Height);

            DXUtil.Dispose(ref layout);

            return size;
        }

        /// <summary>
        /// Records whether a clip is pushed. A non-null value pushes an aliased clip on each call,
        /// and a null value pops one clip only when one is recorded.
        /// </summary>
        private Rect? clipRect;
        public void SetClipRect(Rect? clipRect)
        {
            if (clipRect != null)
            {
                this.clipRect = clipRect;

                var cr = clipRect.Value;
                RenderTarget.PushAxisAlignedClip(new RectF((float)cr.Left, (float)cr.Top, (float)cr.Width, (float)cr.Height), C1.Util.DX.Direct2D.AntialiasMode.Aliased);
            }
            else
            {
                if (this.clipRect != null)
                {
                    RenderTarget.PopAxisAlignedClip();
                    this.clipRect = null;
                }
            }
        }

        /// <summary>
        /// Disposes the current fill first. An int is read as ARGB. A SolidColorBrush has its alpha
        /// scaled by its Opacity: alpha 200 at opacity 0.5 gives 100. A gradient also records its
        /// mapping mode, and Convert may return null. Any other type, including null, leaves no
        /// fill, so interiors are skipped.
        /// </summary>
        public void SetFill(object brush)
        {
            DXUtil.Dispose(ref _fill);
            if (brush is int)
            {
                _fill = C1.Util.DX.Direct2D.SolidColorBrush.Create(RenderTarget, ColorF.FromArgb((int)brush));
            }
            else if (brush is System.Windows.Media.SolidColorBrush)
            {
                var scb = brush as System.Windows.Media.SolidColorBrush;
                var color = scb.Color;
                var opacity = scb.Opacity;
                _fill = C1.Util.DX.Direct2D.SolidColorBrush.Create(RenderTarget,
                    ColorF.FromArgb((int)(color.A * opacity), color.R, color.G, color.B));
            }
            else if (brush is System.Windows.Media.LinearGradientBrush)
            {
                var lb = brush as System.Windows.Media.LinearGradientBrush;
                _fill = Convert(lb);
                _fillGradientMode = lb.MappingMode;
            }
            else if (brush is System.Windows.Media.Color)
            {
                var color = (System.Windows.Media.Color)brush;
                _fill = C1.Util.DX.Direct2D.SolidColorBrush.Create(RenderTarget, ColorF.FromArgb(color.A, color.R, color.G, color.B));
            }
        }

        public void SetFont(object font)
        {
            // A C1Font is copied into a XamlFont. A XamlFont is used as is. Any other object gives
            // null and leaves the font unchanged.
            var fontStyle = font as C1.WPF.Core.C1Font != null ? 
                new XamlFont { FontFamily = new FontFamily((font as C1.WPF.Core.C1Font).FontFamily), 
                    FontSize = (font as C1.WPF.Core.C1Font).FontSize,
                    FontWeight = (font as C1.WPF.Core.C1Font).FontWeight,
                    FontStyle = (font as C1.WPF.Core.C1Font).FontStyle} :
                font as XamlFont;
            if (fontStyle != null)
            {
                // An empty family keeps the previous name and a size of 0 keeps the previous size.
                // Stretch, style and weight are always taken from the new font.
                if (fontStyle.FontFamily != null && !string.IsNullOrEmpty(fontStyle.FontFamily.Source))
                    _fontName = fontStyle.FontFamily.Source;
                if (fontStyle.FontSize != 0)
                    _fontSize = (float)fontStyle.FontSize;

                _fontStretch = fontStyle.DXFontStretch;
                _fontStyle = fontStyle.DXFontStyle;
                _fontWeight = fontStyle.DXFontWeight;

                var culture = CultureInfo.CurrentUICulture;

                DXUtil.Dispose(ref _textFormat);

                // Needs _resourceManager, which exists only after the first BeginDraw. The current
                // UI culture's name is used as the locale.
                _textFormat = C1.Util.DX.DirectWrite.TextFormat.Create(_resourceManager.DwFactory, _fontName, null, _fontWeight, _fontStyle, _fontStretch, _fontSize, culture.Name);
            }
        }

        /// <summary>
        /// The function sets alpha level of color brush to required opacity value
        /// </summary>
        /// <returns>The brush with respective opacity</returns>
        public object SetOpacity(object brush, double opacity)
        {
            // A solid brush is copied into a new brush with the same color, and its opacity is
            // replaced by the given value rather than multiplied into it. An int has its alpha
            // scaled: 255 at 0.4 becomes 102. Other types are returned unchanged.
            var solidBrush = brush as System.Windows.Media.SolidColorBrush;
            if (solidBrush != null)
            {
                var clr = new System.Windows.Media.SolidColorBrush { Color = solidBrush.Color };
                clr.Opacity = opacity;
                brush = clr;
            }
            else if (brush is int)
            {
                var clr = C1.WPF.Core.ColorEx.FromArgb((int)brush);
                clr.A = (byte)(clr.A * opacity);
                brush = C1.WPF.Core.ColorEx.ToArgb(clr);
            }
            return brush;
        }

        /// <summary>
        /// Follows SetFill, except that an int is decoded through ColorEx and no gradient mapping
        /// mode is recorded. UpdateFillBrush changes only _fill, so gradient strokes use their
        /// points as given.
        /// </summary>
        public void SetStroke(object brush)
        {
            DXUtil.Dispose(ref _stroke);
            if (brush is int)
            {
                var color = C1.WPF.Core.ColorEx.FromArgb((int)brush);
                _stroke = C1.Util.DX.Direct2D.SolidColorBrush.Create(RenderTarget, ColorF.FromArgb(color.A, color.R, color.G, color.B));
            }
            else if (brush is System.Windows.Media.SolidColorBrush)
            {
                var scb = brush as System.Windows.Media.SolidColorBrush;
                var color = scb.Color;
                var opacity = scb.Opacity;
                _stroke = C1.Util.DX.Direct2D.SolidColorBrush.Create(RenderTarget,
                    ColorF.FromArgb((int)(color.A * opacity), color.R, color.G, color.B));
            }
            else if (brush is System.Windows.Media.LinearGradientBrush)
            {
                _stroke = Convert(brush as System.Windows.Media.LinearGradientBrush);
            }
            else if (brush is System.Windows.Media.Color)
            {
                var color = (System.Windows.Media.Color)brush;
                _stroke = C1.Util.DX.Direct2D.SolidColorBrush.Create(RenderTarget, ColorF.FromArgb(color.A, color.R, color.G, color.B));
            }
        }

        /// <summary>
        /// Any non-null array becomes a custom dash pattern, and Direct2D scales its lengths by the
        /// stroke width. Null gives a solid stroke with bevel joins.
        /// </summary>
        public void SetStrokePattern(double[] pattern)
        {
            DXUtil.Dispose(ref _strokeStyle);

            if (pattern != null)
            {
                int length = pattern.Length;
                var fpattern = new float[length];

                for (int i = 0; i < length; i++)
                {
                    fpattern[i] = (float)pattern[i];
                }

                var strokeProp = new StrokeStyleProperties { DashStyle = C1.Util.DX.Direct2D.DashStyle.Custom };
                _strokeStyle = C1.Util.DX.Direct2D.StrokeStyle.Create(_resourceManager.D2dFactory, ref strokeProp, fpattern);
            }
            else
            {
                var strokeProp = new StrokeStyleProperties { LineJoin = LineJoin.Bevel };
                _strokeStyle = C1.Util.DX.Direct2D.StrokeStyle.Create(_resourceManager.D2dFactory, ref strokeProp);
            }
        }

        /// <summary>
        /// Applies to outlines drawn after this call; it is not reset by BeginDraw.
        /// </summary>
        public void SetStrokeThickness(double thickness)
        {
            _strokeThickness = (float)thickness;
        }

        /// <summary>
        /// A radius of zero or less draws nothing. A sweep exactly equal to 2π is reduced by 0.001
        /// so the arc's start and end points do not coincide. For example, center (100,100), radius
        /// 50, angle 0 and sweep π/2 give a start of (150,100) and an end of (100,150). The figure
        /// goes from the center to the start, along the arc to the end, and back to the center. The
        /// gradient transform is not updated here.
        /// </summary>
        public void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep)
        {
            if (radius <= 0d) return;
            double radiusX = radius, radiusY = radius;
            var point = new Point2F((float)cx, (float)cy);
            if (sweep == Math.PI * 2) sweep = Math.PI * 2 - 0.001;
            double startAngle = angle, endAngle = angle + sweep;

            double cosStart = Math.Cos(startAngle);
            double sinStart = Math.Sin(startAngle);
            double cosEnd = Math.Cos(endAngle);
            double sinEnd = Math.Sin(endAngle);

            var startPoint = new Point2F((float)(point.X + radiusX * cosStart), (float)(point.Y + radiusY * sinStart));
            var endPoint = new Point2F((float)(point.X + radiusX * cosEnd), (float)(point.Y + radiusY * sinEnd));

            var geometry = C1.Util.DX.Direct2D.PathGeometry.Create(_resourceManager.D2dFactory);
            var geometrySink = geometry.Open();
            geometrySink.BeginFigure(point, FigureBegin.Filled);
            geometrySink.AddLine(startPoint);

            var arc = new C1.Util.DX.Direct2D.ArcSegment();
            arc.Size = new Size2F((float)radiusX, (float)radiusY);
            // Direct2D needs to know which of the two possible arcs between the points is meant; a
            // sweep above π needs the large one.
            arc.ArcSize = sweep > Math.PI ? ArcSize.Large : ArcSize.Small;
            arc.Point = endPoint;
            arc.SweepDirection = C1.Util.DX.Direct2D.SweepDirection.Clockwise;

            geometrySink.AddArc(arc);
            geometrySink.AddLine(point);
            geometrySink.EndFigure(FigureEnd.Closed);
            geometrySink.Close();

            DXUtil.Dispose(ref geometrySink);

            if (_stroke != null)
            {
                RenderTarget.DrawGeometry(geometry, _stroke, _strokeThickness, _strokeStyle);
            }

            if (_fill != null)
            {
                RenderTarget.FillGeometry(geometry, _fill);
            }

            DXUtil.Dispose(ref geometry);
        }

        /// <summary>
        /// A negative inner radius is clamped to 0. The figure goes from the inner start out to the
        /// outer start, clockwise along the outer arc, in to the inner end, then counterclockwise
        /// back along the inner arc. For example, center (0,0), radius 100, inner radius 60, angle
        /// 0 and sweep π/2 give an inner start of (60,0), an outer start of (100,0), an outer end
        /// of (0,100) and an inner end of (0,60).
        /// </summary>
        public void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep)
        {
            if (radius <= 0d) return;
            if (innerRadius < 0d) innerRadius = 0;

            var point = new Point(cx, cy);

            var radiusX = radius;
            var radiusY = radius;
            var innerRadiusX = innerRadius;
            var innerRadiusY = innerRadius;

            if (sweep == Math.PI * 2) sweep = Math.PI * 2 - 0.001;
            var startAngle = angle;
            var endAngle = angle + sweep;
            var cosStart = Math.Cos(startAngle);
            var sinStart = Math.Sin(startAngle);
            var cosEnd = Math.Cos(endAngle);
            var sinEnd = Math.Sin(endAngle);

            var outerStart = new Point2F((float)(point.X + radiusX * cosStart), (float)(point.Y + radiusY * sinStart));
            var outerEnd = new Point2F((float)(point.X + radiusX * cosEnd), (float)(point.Y + radiusY * sinEnd));
            var innerEnd = new Point2F((float)(point.X + innerRadiusX * cosEnd), (float)(point.Y + innerRadiusY * sinEnd));
            var innerStart = new Point2F((float)(point.X + innerRadiusX * cosStart), (float)(point.Y + innerRadiusY * sinStart));

            var geometry = C1.Util.DX.Direct2D.PathGeometry.Create(_resourceManager.D2dFactory);
            var geometrySink = geometry.Open();
            geometrySink.SetFillMode(FillMode.Alternate);
            geometrySink.BeginFigure(innerStart, FigureBegin.Filled);

            geometrySink.AddLine(outerStart);

            var segment = new C1.Util.DX.Direct2D.ArcSegment();
            segment.Point = outerEnd;
            segment.Size = new Size2F((float)radiusX, (float)radiusY);
            segment.SweepDirection = C1.Util.DX.Direct2D.SweepDirection.Clockwise;
            segment.ArcSize = sweep > Math.PI ? ArcSize.Large : ArcSize.Small;
            geometrySink.AddArc(segment);

            geometrySink.AddLine(innerEnd);
            var innerSegment = new C1.Util.DX.Direct2D.ArcSegment();
            innerSegment.Point = innerStart;
            innerSegment.Size = new Size2F((float)innerRadiusX, (float)innerRadiusY);
            innerSegment.SweepDirection = C1.Util.DX.Direct2D.SweepDirection.CounterClockwise;
            innerSegment.ArcSize = sweep > Math.PI ? ArcSize.Large : ArcSize.Small;

            geometrySink.AddArc(innerSegment);
            geometrySink.EndFigure(FigureEnd.Closed);
            geometrySink.Close();
            DXUtil.Dispose(ref geometrySink);

            if (_stroke != null)
            {
                RenderTarget.DrawGeometry(geometry, _stroke, _strokeThickness, _strokeStyle);
            }

            if (_fill != null)
            {
                RenderTarget.FillGeometry(geometry, _fill);
            }

            DXUtil.Dispose(ref geometry);
        }

        /// <summary>
        /// Draws the ResourceManager's bitmap onto the current target, then encodes _wicBitmap,
        /// which exists only in export mode, into the stream in the chosen container format. The
        /// frame is committed before the encoder, as WIC requires. The stream is left open for the
        /// caller.
        /// </summary>
        public void SaveImage(Stream stream, ImageFormat fmt, int w, int h)
        {
            RenderTarget.DrawBitmap(_resourceManager.Bitmap, 1f, C1.Util.DX.Direct2D.BitmapInterpolationMode.Linear);
            var encoderGuid = GetEncoderGuid(fmt);

            var encoder = C1.Util.DX.WIC.BitmapEncoder.Create(_wicFactory, encoderGuid);
            encoder.Initialize(stream);

            var frame = BitmapFrameEncode.Create(encoder);
            frame.Initialize();
            frame.SetSize(w, h);
            frame.WriteSource(_wicBitmap);
            frame.Commit();
            encoder.Commit();
        }

        /// <summary>
        /// Only stores the size; BeginDraw applies it at the next frame as a minimum.
        /// </summary>
        public void UpdateSize(Size arrangeSize)
        {
            _currentSize = arrangeSize;
        }

        /// <summary>
        /// Has no body; releasing resources is done by Dispose.
        /// </summary>
        public void Unload()
        {
        }
    }
}
