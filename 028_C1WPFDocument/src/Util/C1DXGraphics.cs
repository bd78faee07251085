/*
 * Draws document content onto a Direct2D device context: shapes, paths, clips, images, metafiles,
 * RTF and glyph runs, plus offscreen capture to PNG. Shape and path calls turn colors and brushes
 * into Direct2D brushes and stroke styles. Paths are built through a geometry sink, and clips are
 * pushed as axis-aligned clips or masked layers. Images are decoded through WIC or wrapped as
 * metafiles, with the path chosen by Windows version. All solid drawing shares one lazily created
 * brush whose color is set before each call. Stroke styles are cached per dash style, and glyph
 * buffers are reused across runs. BeginGetImage must precede EndGetImage, and ownership flags
 * decide which resources Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.DX.WIC;
using C1.Util.DX.Storage;

using D2DBitmap = C1.Util.DX.Direct2D.Bitmap;
using DXPixelFormat = C1.Util.DX.Direct2D.PixelFormat;
using WICPixelFormat = C1.Util.DX.WIC.PixelFormat;
using Ellipse = C1.Util.DX.Direct2D.Ellipse;
using GdiBitmap = System.Drawing.Bitmap;
using GdiPoint = System.Drawing.Point;
using GdiSize = System.Drawing.Size;
using Point = C1.Interop.Point;
using Size = C1.Interop.Size;
using Rect = C1.Interop.Rect;
using Format = C1.Util.DX.DXGI.Format;
using DXDirectWrite = C1.Util.DX.DirectWrite;
using DXArcSegment = C1.Util.DX.Direct2D.ArcSegment;
using DashStyle = C1.Util.DX.Direct2D.DashStyle;
using LineJoin = C1.Util.DX.Direct2D.LineJoin;
using CapStyle = C1.Util.DX.Direct2D.CapStyle;
using GradientStop = C1.Util.DX.Direct2D.GradientStop;
using GradientStopCollection = C1.Util.DX.Direct2D.GradientStopCollection;

namespace C1.WPF.Document.Util
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class C1DXGraphics : C1Graphics, IC1TextMeasurementContext, IC1DXTextLayoutOwner
    {
        ///<summary>Indicates whether the host operating system is either Windows 8.0 or newer</summary>
        public static readonly bool IsWindows8_0OrHigher;

        ///<summary>Indicates whether the host operating system is either Windows 8.1 or newer</summary>
        public static readonly bool IsWindows8_1OrHigher;

        #region Fields
        
        /// <summary>
        /// Direct2D pixel format of 32-bit BGRA with the alpha channel ignored, so every pixel is
        /// treated as opaque.
        /// </summary>
        internal static DXPixelFormat OpaquePixelFormat = new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Ignore);
        /// <summary>
        /// Same BGRA layout with premultiplied alpha, where color channels are already scaled by
        /// alpha.
        /// </summary>
        internal static DXPixelFormat PremultipliedPixelFormat = new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Premultiplied);
        
        /// <summary>
        /// True only when the second constructor created the Direct2D, DirectWrite and WIC
        /// factories itself; DisposeDXResources releases the factories only in that case.
        /// </summary>
        private bool _disposeFactories;
        /// <summary>
        /// False in both constructors, so the device context and device are left for the caller to
        /// release; BeginGetImage also saves the current target only while this is false.
        /// </summary>
        private bool _disposeDeviceContext;
        private DeviceContext _context;
        private Factory1 _factory;
        private DXDirectWrite.Factory _dwFactory;
        private ImagingFactory2 _imagingFactory;
        private Device _device;

        /// <summary>
        /// Offscreen bitmap set as the render target between BeginGetImage and EndGetImage; a
        /// non-null value means a capture is in progress.
        /// </summary>
        private Bitmap1 _targetImage;
        /// <summary>
        /// Target that was active before the capture began, restored when the capture ends.
        /// </summary>
        private C1.Util.DX.Direct2D.Image _displayTarget;

        private float _printImagesScaleFactor = 1f;
        private SolidColorBrush _solidBrush;
        /// <summary>
        /// One cached stroke style per dash style, filled lazily by GetPen. A dash style whose
        /// numeric value is n uses slot n - 1, so the array holds one slot fewer than the enum has
        /// members.
        /// </summary>
        private StrokeStyle[] _pens = new StrokeStyle[Enum.GetValues(typeof(C1.Document.DashStyle)).Length - 1];

        /// <summary>
        /// Fallback background for pre-Windows-8 metafile drawing, used only when the passed back
        /// color is invisible; Empty disables the fallback.
        /// </summary>
        private ColorF _fillColor = ColorF.Empty;

        /// <summary>
        /// When true, pre-Windows-8 metafile drawing writes straight into this context's GDI device
        /// context instead of going through a temporary bitmap.
        /// </summary>
        private bool _gdiCompatibleContext;

        /// <summary>
        /// Minimum glyph capacity used when the native glyph buffers are first allocated, so runs
        /// up to this length do not grow them.
        /// </summary>
        private const int DefaultRunLength = 120;
        /// <summary>
        /// Maps fonts to DirectWrite font faces for DrawGlyphs and DrawVertGlyphs; released in
        /// Dispose.
        /// </summary>
        internal GrapeCity.Documents.Imaging.Windows.FontCache FontCache;
        /// <summary>
        /// Native buffers reused by every glyph run: indices and advances hold one entry per glyph,
        /// offsets hold two floats per glyph.
        /// </summary>
        private GrapeCity.Documents.Common.UshortMemBlock _glyphIndices;
        private GrapeCity.Documents.Common.FloatMemBlock _glyphAdvances;
        private GrapeCity.Documents.Common.FloatMemBlock _glyphOffsets;
        #endregion

        /// <summary>
        /// Queries the Windows version once per process; the flags pick the metafile path in image
        /// creation and RTF drawing.
        /// </summary>
        static C1DXGraphics()
        {
            IsWindows8_0OrHigher = Utils.IsWindows8_0OrHigher();
            IsWindows8_1OrHigher = Utils.IsWindows8_1OrHigher();
        }

        #region Constructors

        /// <summary>
        /// Takes every Direct2D, DirectWrite and WIC object from the caller and marks none of them
        /// as owned, so disposing this object leaves them alive.
        /// </summary>
        public C1DXGraphics(DeviceContext context, Device device, Factory1 factory, ImagingFactory2 imagingFactory, DXDirectWrite.Factory dwFactoty)
        {
            _context = context;
            _device = device;
            _disposeDeviceContext = false;
            _disposeFactories = false;
            _factory = factory;
            _dwFactory = dwFactoty;
            _imagingFactory = imagingFactory;
            Init();
        }

        /// <summary>
        /// Obtains the factory from the given context and queries it for Factory1, releasing the
        /// intermediate reference right away. It then creates a shared DirectWrite factory and a
        /// WIC factory, all three owned by this object.
        /// </summary>
        public C1DXGraphics(DeviceContext context, Device device)
        {
            _context = context;
            _device = device;
            _disposeDeviceContext = false;
            _disposeFactories = true;
            var factory = _context.GetFactory();
            _factory = factory.QueryInterface<Factory1>();
            DXUtil.Dispose(ref factory);
            _dwFactory = DXDirectWrite.Factory.Create(DXDirectWrite.FactoryType.Shared);
            _imagingFactory = ImagingFactory2.Create();
            Init();
        }

        /// <summary>
        /// Runs after the factory fields are assigned in both constructors, creating the text
        /// layout and the font cache used by glyph drawing.
        /// </summary>
        private void Init()
        {
            m_TextLayout = (C1DXTextLayout)CreateTextLayout();
            FontCache = new GrapeCity.Documents.Imaging.Windows.FontCache();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds a new stroke style from every pen setting; the caller owns the result and
        /// disposes it after one draw. A Miter join maps to MiterOrBevel, and a join outside the
        /// three cases keeps the structure's default.
        /// </summary>
        private StrokeStyle CreatePen(PenStyle penStyle)
        {
            var properties = new StrokeStyleProperties
            {
                StartCap = penStyle.StartCap,
                EndCap = penStyle.EndCap,
                DashCap = penStyle.DashCap,
            };

            switch (penStyle.LineJoin)
            {
                case C1.Document.Util.LineJoin.Round:
                    properties.LineJoin = LineJoin.Round; break;
                case C1.Document.Util.LineJoin.Bevel:
                    properties.LineJoin = LineJoin.Bevel; break;
                case C1.Document.Util.LineJoin.Miter:
                    properties.LineJoin = LineJoin.MiterOrBevel; break;
            }

            properties.MiterLimit = penStyle.MiterLimit;
            properties.DashOffset = penStyle.DashOffset;
            
            // A custom dash pattern wins over DashStyle: the stroke is created with the pattern
            // array and the dash style switch is skipped.
            if (penStyle.DashPattern != null)
            {
                properties.DashStyle = DashStyle.Custom;
                return StrokeStyle.Create(_factory, ref properties, penStyle.DashPattern);
            }

            // Any dash style outside the four listed falls back to a solid stroke here.
            switch (penStyle.DashStyle)
            {
                case C1.Document.DashStyle.Dash:
                    properties.DashStyle = DashStyle.Dash; break;
                case C1.Document.DashStyle.DashDot:
                    properties.DashStyle = DashStyle.DashDot; break;
                case C1.Document.DashStyle.DashDotDot:
                    properties.DashStyle = DashStyle.DashDotDot; break;
                case C1.Document.DashStyle.Dot:
                    properties.DashStyle = DashStyle.Dot; break;
                default:
                    properties.DashStyle = DashStyle.Solid; break;
            }

            return StrokeStyle.Create(_factory, ref properties);
        }

        /// <summary>
        /// Returns the cached stroke style for a dash style, creating it on first use with miter
        /// join, miter limit 10 and square dash caps. These settings match what IsPenStyleDefault
        /// checks. Cached pens are released only in DisposeDXResources, so callers must not dispose
        /// the result.
        /// </summary>
        private StrokeStyle GetPen(C1.Document.DashStyle lineStyle)
        {
            // Dash style value n maps to slot n - 1; a value of zero gives index -1 and throws
            // before the switch runs.
            var idx = (int)lineStyle - 1;
            StrokeStyle pen = _pens[idx];
            if (pen == null)
            {
                var properties = new StrokeStyleProperties
                {
                    LineJoin = LineJoin.Miter,
                    MiterLimit = 10,
                    DashCap = CapStyle.Square
                };

                switch (lineStyle)
                {
                    case C1.Document.DashStyle.Dash:
                        properties.DashStyle = DashStyle.Dash; break;
                    case C1.Document.DashStyle.DashDot:
                        properties.DashStyle = DashStyle.DashDot; break;
                    case C1.Document.DashStyle.DashDotDot:
                        properties.DashStyle = DashStyle.DashDotDot; break;
                    case C1.Document.DashStyle.Dot:
                        properties.DashStyle = DashStyle.Dot; break;
                    case C1.Document.DashStyle.Solid:
                        properties.DashStyle = DashStyle.Solid; break;
                    // Unlike CreatePen, a dash style outside the five handled here throws instead
                    // of falling back to solid.
                    default:
                        throw new NotImplementedException();
                }

                pen = StrokeStyle.Create(_factory, ref properties);
                _pens[(int)lineStyle - 1] = pen;
            }
            return pen;
        }

        /// <summary>
        /// Converts each stop's position and color into native gradient stops, one to one in the
        /// same order. Gamma 2.2 and Clamp mean colors beyond the first and last stop are held. The
        /// caller disposes the returned collection.
        /// </summary>
        private GradientStopCollection CreateGradientStops(C1.Document.GradientStopCollection gradientStops)
        {
            var nativeStops = new GradientStop[gradientStops.Count];
            for (int i = 0; i < nativeStops.Length; i++)
            {
                nativeStops[i] = new GradientStop
                {
                    Position = (float)gradientStops[i].Position,
                    Color = new ColorF(SysMediaColorConverter.ToMediaColor(gradientStops[i].Color))
                };
            }

            return _context.CreateGradientStopCollection(nativeStops, nativeStops.Length, Gamma.Gamma_2_2, ExtendMode.Clamp);
        }

        /// <summary>
        /// Maps the brush's start and end points, given as fractions of the bounds, into absolute
        /// coordinates. Example: bounds (10, 20, 100, 50) with StartPoint (0, 0.5) and EndPoint (1,
        /// 0.5) gives (10, 45) to (110, 45). Both outputs are new objects the caller must dispose.
        /// </summary>
        private void GetLinearBrush(C1LinearBrush brush, Rect bounds, out LinearGradientBrush d2dBrush, out GradientStopCollection d2dGradientStops)
        {
            var properties = new LinearGradientBrushProperties
            {
                StartPoint = new Point2F
                {
                    X = (float)(bounds.X + brush.StartPoint.X*bounds.Width),
                    Y = (float)(bounds.Y + brush.StartPoint.Y*bounds.Height)
                },
                EndPoint = new Point2F
                {
                    X = (float)(bounds.X + brush.EndPoint.X*bounds.Width),
                    Y = (float)(bounds.Y + brush.EndPoint.Y*bounds.Height)
                }
            };
            d2dGradientStops = CreateGradientStops(brush.GradientStops);
            d2dBrush = _context.CreateLinearGradientBrush(properties, null, d2dGradientStops);
        }

        /// <summary>
        /// The gradient center is fixed at the middle of the bounds, and the brush's Center, taken
        /// as a fraction of the bounds, becomes an origin offset from that middle. Each radius is
        /// three quarters of the matching size. Example: bounds (0, 0, 200, 100) with Center (0.25,
        /// 0.5) gives center (100, 50), offset (-50, 0) and radii 150 by 75.
        /// </summary>
        private void GetRadialBrush(C1RadialBrush brush, Rect bounds, out RadialGradientBrush d2dBrush, out GradientStopCollection d2dGradientStops)
        {
            var properties = new RadialGradientBrushProperties
            {
                Center = new Point2F
                {
                    X = (float)(bounds.X + bounds.Width/2),
                    Y = (float)(bounds.Y + bounds.Height/2)
                },
                GradientOriginOffset = new Point2F
                {
                    X = (float)(bounds.X + brush.Center.X*bounds.Width - (bounds.X + bounds.Width/2)),
                    Y = (float)(bounds.Y + brush.Center.Y*bounds.Height - (bounds.Y + bounds.Height/2))
                },
                RadiusX = (float)(bounds.Width/2 + bounds.Width/4),
                RadiusY = (float)(bounds.Height/2 + bounds.Height/4)
            };
            d2dGradientStops = CreateGradientStops(brush.GradientStops);
            d2dBrush = _context.CreateRadialGradientBrush(ref properties, null, d2dGradientStops);
        }

        /// <summary>
        /// Pre-Windows-8 path for GDI+ metafiles, which GDI+ draws into a GDI device context. The
        /// pixel size uses only the transform's M11 and M22 scale terms, rounded up: a width of 100
        /// at M11 = 1.5 gives 150 pixels.
        /// </summary>
        private void DrawMetafileWin7(Metafile metafile, Rect dstRect, System.Windows.Media.Color backColor)
        {
            if (_gdiCompatibleContext)
            {
                DrawMetafileWin7OnGdiCompatibleContext(metafile, dstRect);
                return;
            }
            var transform = _context.Transform;
            var imageWidth = (int)Math.Ceiling(dstRect.Width * transform.M11);
            var imageHeight = (int)Math.Ceiling(dstRect.Height * transform.M22);

            // An invisible back color is replaced by FillColor when one is set, so the metafile
            // can still get an opaque background.
            if (!C1Colors.IsVisible(SysMediaColorConverter.ToDrawingColor(backColor)) && !_fillColor.IsEmpty)
                // if export to PNG is used
                backColor = _fillColor.ToColor();

            // A visible background selects the opaque route; otherwise the transparent,
            // supersampled route keeps the areas the metafile leaves empty.
            if (C1Colors.IsVisible(SysMediaColorConverter.ToDrawingColor(backColor)))
            {
                // to set fill and draw on GDI Image wich will be drawn later
                DrawMetafileWin7WithFillColor(metafile, dstRect, imageWidth, imageHeight, backColor);
            }
            else
            {
                DrawMetafileWin7WithResampling(metafile, dstRect, imageWidth, imageHeight);
            }
        }

        /// <summary>
        /// Draws the metafile directly into the context's GDI device context, so dstRect is mapped
        /// to device pixels by hand: X = 10 with M11 = 2 and M31 = 5 lands at pixel 25. The DC is
        /// released before any further Direct2D drawing.
        /// </summary>
        private void DrawMetafileWin7OnGdiCompatibleContext(Metafile metafile, Rect dstRect)
        {
            var transform = _context.Transform;
            
            var gdiInterop = _context.QueryGdiInterop();
            using (var graphics = Graphics.FromHdc(gdiInterop.GetDC(DeviceContextInitializeMode.Copy)))
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.DrawImage(metafile,
                                         (int)Math.Round(dstRect.X * transform.M11 + transform.M31),
                                         (int)Math.Round(dstRect.Y * transform.M22 + transform.M32),
                                         (int)Math.Ceiling(dstRect.Width * transform.M11),
                                         (int)Math.Ceiling(dstRect.Height * transform.M22));
            }
            gdiInterop.ReleaseDC();
            gdiInterop.Dispose();
        }

        /// <summary>
        /// Renders the metafile through GDI into a temporary GDI-compatible bitmap cleared to the
        /// fill color, using a second device context on the same device. The result is then drawn
        /// onto the main context stretched to dstRect.
        /// </summary>
        private void DrawMetafileWin7WithFillColor(Metafile metafile, Rect dstRect, int width, int height, System.Windows.Media.Color fillColor)
        {
            var device = _context.GetDevice();
            var deviceContext = DeviceContext.Create(device, DeviceContextOptions.None);
            device.Dispose();

            float dpi = 96;
            // When printing, the bitmap has four times the pixels at 384 DPI, so its size in
            // 96-DPI units is unchanged: 150 pixels becomes 600 pixels, and 600 / (384 / 96) =
            // 150.
            if (Printing)
            {
                // better graphics quality while printing.
                dpi = 384;
                width *= 4;
                height *= 4;
            }

            // Alpha is ignored because the bitmap is fully cleared to an opaque fill before GDI
            // draws on it.
            var bitmapProperties = new BitmapProperties1(
                new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Ignore),
                dpi, dpi, BitmapOptions.Target | BitmapOptions.GdiCompatible);
            var d2dImage = Bitmap1.Create(deviceContext, new Size2L(width, height),  bitmapProperties);

            deviceContext.SetTarget(d2dImage);

            deviceContext.BeginDraw();
            // Clearing first makes the fill color show wherever the metafile paints nothing.
            deviceContext.Clear(new ColorF(fillColor));

            // Direct2D hands out a GDI device context only for a target created with the
            // GdiCompatible option and only between BeginDraw and EndDraw, which is why the
            // options and call order above are needed.
            var gdiInterop = deviceContext.QueryGdiInterop();

            // draw on an GDI image wich will be drawn later
            using (var graphics = Graphics.FromHdc(gdiInterop.GetDC(DeviceContextInitializeMode.Copy)))
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.DrawImage(metafile, 0, 0, width, height);
            }

            // The DC must be released before EndDraw on this context.
            gdiInterop.ReleaseDC();
            gdiInterop.Dispose();

            deviceContext.EndDraw();

            // DrawBitmap stretches the bitmap to dstRect in device-independent units, whatever its
            // pixel count.
            _context.DrawBitmap(d2dImage, new RectF((float)dstRect.X,
                                                          (float)dstRect.Y,
                                                          (float)dstRect.Width,
                                                          (float)dstRect.Height),
                                1f, BitmapInterpolationMode.Linear);

            d2dImage.Dispose();
            deviceContext.Dispose();
        }

        /// <summary>
        /// Supersamples the metafile into a transparent GDI+ bitmap at 16 times (printing) or 4
        /// times (screen) the pixel size, then downsamples it to a quarter of that. If the enlarged
        /// area exceeds 64,000,000 pixels, the factor and sizes are halved once. Example: printing
        /// 1000 by 800 gives 16000 by 12800 = 204,800,000, so the factor becomes 8 and the size
        /// 8000 by 6400.
        /// </summary>
        private void DrawMetafileWin7WithResampling(Metafile metafile, Rect dstRect, int width, int height)
        {
            var scaleFactor = Printing ? 16 : 4;
            width *= scaleFactor;
            height *= scaleFactor;
            if (width * height > 64000000) {
                scaleFactor /= 2;
                width /= 2;
                height /= 2;
            }

            using (var tempBmp = new GdiBitmap(width, height))
            {
                using (var gfx = Graphics.FromImage(tempBmp))
                {
                    // draw on an GDI image wich will be drawn later
                    gfx.PageUnit = GraphicsUnit.Pixel;
                    // A transparent clear keeps the areas the metafile leaves empty transparent in
                    // the final image.
                    gfx.Clear(System.Drawing.Color.Transparent);
                    gfx.DrawImage(metafile, 0, 0, width, height);
                }

                // After dividing by 4 the bitmap has scaleFactor / 4 times the original pixels, so
                // a DPI of scaleFactor * 96 / 4 keeps its size in 96-DPI units equal to the
                // original. Example: factor 8 gives 2x pixels at 192 DPI.
                var scaleToMediaCoefficient = scaleFactor * 96 / 4.0f;
                // Integer division truncates, so an enlarged width that is not a multiple of 4
                // loses up to 3 pixels.
                width /= 4;
                height /= 4;
                var device = _context.GetDevice();
                var deviceContext = DeviceContext.Create(device, DeviceContextOptions.None);
                device.Dispose();

                // Premultiplied alpha, unlike the fill-color path, so the transparency of the
                // supersampled bitmap carries through to the final draw.
                var bitmapProperties = new BitmapProperties1(
                    new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Premultiplied),
                    scaleToMediaCoefficient, scaleToMediaCoefficient, BitmapOptions.Target | BitmapOptions.GdiCompatible);
                var d2dImage = Bitmap1.Create(deviceContext, new Size2L(width, height), bitmapProperties);

                deviceContext.SetTarget(d2dImage);
                deviceContext.BeginDraw();
                deviceContext.Clear(null);

                var gdiInterop = deviceContext.QueryGdiInterop();
                using (var graphics = Graphics.FromHdc(gdiInterop.GetDC(DeviceContextInitializeMode.Copy)))
                {
                    graphics.PageUnit = GraphicsUnit.Pixel;
                    // GDI+ scales the large bitmap down into the quarter-size target, which
                    // smooths the edges rendered at high resolution.
                    graphics.DrawImage(tempBmp, 0, 0, width, height);
                }
                gdiInterop.ReleaseDC();
                gdiInterop.Dispose();

                deviceContext.EndDraw();

                _context.DrawBitmap(d2dImage, new RectF(
                    (float)dstRect.X,
                    (float)dstRect.Y,
                    (float)dstRect.Width,
                    (float)dstRect.Height),
                                    1f, BitmapInterpolationMode.Linear);
                d2dImage.Dispose();
                deviceContext.Dispose();
            }
        }

        /// <summary>
        /// Scales the bitmap from its own size to the rectangle's width and height on top of the
        /// context's current transform, then draws it with high-quality cubic interpolation. Only
        /// the rectangle's size is used; the image is placed at the origin of the current
        /// transform. The previous transform is restored afterwards.
        /// </summary>
        private static void DrawD2DBitmap(Bitmap1 bmp, DeviceContext dc, Rect rect)
        {
            var bitmapSize = bmp.GetSize();
            var transform = Matrix3x2.Scale((float)rect.Width / bitmapSize.Width, (float)rect.Height / bitmapSize.Height);
            var oldTransform = default(Matrix3x2);
            dc.GetTransform(ref oldTransform);
            transform *= oldTransform;
            dc.SetTransform(ref transform);
            dc.DrawImage(bmp, InterpolationMode.HighQualityCubic, CompositeMode.SourceOver);
            dc.SetTransform(ref oldTransform);
        }

        #endregion

        /// <summary>
        /// If a capture is still active, ends drawing first; when that succeeds and the context is
        /// not owned, the caller's display target is put back before resources are released. The
        /// glyph buffers and font cache are freed after the Direct2D resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (_targetImage != null && _context.EndDraw(true) && !_disposeDeviceContext)
                {
                    _context.SetTarget(_displayTarget);
                }
                DisposeDXResources();
                if (_glyphIndices != null)
                {
                    _glyphIndices.Dispose();
                    _glyphIndices = null;
                }
                if (_glyphAdvances != null)
                {
                    _glyphAdvances.Dispose();
                    _glyphAdvances = null;
                }
                if (_glyphOffsets != null)
                {
                    _glyphOffsets.Dispose();
                    _glyphOffsets = null;
                }
                if (FontCache != null)
                {
                    FontCache.Dispose();
                    FontCache = null;
                }
            }
        }

        /// <summary>
        /// Releases capture bitmaps, the brush and cached pens every time, but disposes the
        /// context, device and factories only when the matching ownership flag is set. Every field
        /// is nulled, so a second call does nothing. EndGetImage also calls this when EndDraw
        /// fails, after which the object has no context to draw with.
        /// </summary>
        private void DisposeDXResources()
        {
            if (_targetImage != null)
            {
                if (_displayTarget != null)
                {
                    _displayTarget.Dispose();
                    _displayTarget = null;
                }
                _targetImage.Dispose();
                _targetImage = null;
            }

            if (_context != null)
            {
                if (_disposeDeviceContext)
                {
                    _context.Dispose();
                }
                _context = null;
            }

            if (_device != null)
            {
                if (_disposeDeviceContext)
                {
                    _device.Dispose();
                }

                _device = null;
            }

            if (_solidBrush != null)
            {
                _solidBrush.Dispose();
                _solidBrush = null;
            }

            // Pens are always disposed because they were created here from the factory, whoever
            // owns the factory itself.
            if (_pens != null)
            {
                foreach (StrokeStyle pen in _pens)
                {
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                }

                _pens = null;
            }

            if (_dwFactory != null)
            {
                if (_disposeFactories)
                {
                    _dwFactory.Dispose();
                }
                _dwFactory = null;
            }

            if (_factory != null)
            {
                if (_disposeFactories)
                {
                    _factory.Dispose();
                }
                _factory = null;
            }

            if (_imagingFactory != null)
            {
                if (_disposeFactories)
                {
                    _imagingFactory.Dispose();
                }
                _imagingFactory = null;
            }
        }

        /// <summary>
        /// True when the pen has exactly the settings GetPen's cached strokes use, so a cached
        /// stroke for its dash style can be reused; any difference makes the draw create a one-off
        /// stroke with CreatePen. The dash style is not checked because the cache is keyed by it.
        /// </summary>
        private static bool IsPenStyleDefault(PenStyle penStyle)
        {
            return penStyle.StartCap == C1.Document.Util.CapStyle.Flat &&
                   penStyle.EndCap == C1.Document.Util.CapStyle.Flat &&
                   penStyle.DashCap == C1.Document.Util.CapStyle.Square &&
                   penStyle.LineJoin == C1.Document.Util.LineJoin.Miter &&
                   penStyle.MiterLimit == 10 &&
                   penStyle.DashOffset == 0 &&
                   penStyle.DashPattern == null;
        }

        #region Overrides

        /// <summary>
        /// Only linear and radial gradient brushes are accepted; any other brush type throws
        /// ArgumentException. The native brush and stops are created per call from the ellipse
        /// bounds and disposed right after the fill.
        /// </summary>
        protected override void InternalFillEllipse(C1Brush brush, Rect bounds)
        {
            var radX = (float)bounds.Width/2;
            var radY = (float)bounds.Height/2;
            // Direct2D ellipses are given by center and radii, so the center is the bounds'
            // top-left corner plus both radii.
            var ellipse = new Ellipse(new Point2F((float)bounds.X + radX, (float)bounds.Y + radY), radX, radY);

            var lb = brush as C1LinearBrush;
            if (lb != null)
            {
                LinearGradientBrush d2dBrush;
                GradientStopCollection stops;
                GetLinearBrush(lb, bounds, out d2dBrush, out stops);

                _context.FillEllipse(ellipse, d2dBrush);
                d2dBrush.Dispose();
                stops.Dispose();
                return;
            }

            var rb = brush as C1RadialBrush;
            if (rb != null)
            {
                RadialGradientBrush d2dBrush;
                GradientStopCollection stops;
                GetRadialBrush(rb, bounds, out d2dBrush, out stops);
                _context.FillEllipse(ellipse, d2dBrush);
                d2dBrush.Dispose();
                stops.Dispose();
                return;
            }

            throw new ArgumentException("brush");
        }

        /// <summary>
        /// Same brush dispatch as InternalFillEllipse, with the gradient geometry taken from the
        /// rectangle bounds.
        /// </summary>
        protected override void InternalFillRectangle(C1Brush brush, Rect bounds)
        {
            var lb = brush as C1LinearBrush;
            if (lb != null)
            {
                LinearGradientBrush d2dBrush;
                GradientStopCollection stops;
                GetLinearBrush(lb, bounds, out d2dBrush, out stops);
                _context.FillRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), d2dBrush);

                d2dBrush.Dispose();
                stops.Dispose();
                return;
            }

            var rb = brush as C1RadialBrush;
            if (rb != null)
            {
                RadialGradientBrush d2dBrush;
                GradientStopCollection stops;
                GetRadialBrush(rb, bounds, out d2dBrush, out stops);
                _context.FillRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), d2dBrush);
                d2dBrush.Dispose();
                stops.Dispose();
                return;
            }

            throw new ArgumentException("brush");
        }

        /// <summary>
        /// The gradient is mapped onto the path geometry's untransformed bounding box. The path
        /// must be the Path type made by CreatePath, since the cast to it throws otherwise.
        /// </summary>
        protected override void InternalFillPath(C1Brush brush, IPath path)
        {
            var lb = brush as C1LinearBrush;
            if (lb != null)
            {
                LinearGradientBrush d2dBrush;
                GradientStopCollection stops;
                var dirPath = ((Path)path).PathGeometry;
                var pbounds = dirPath.GetBounds();

                GetLinearBrush(lb, new C1.Interop.Rect(pbounds.X, pbounds.Y, pbounds.Width, pbounds.Height), out d2dBrush, out stops);
                _context.FillGeometry(dirPath, d2dBrush);
                d2dBrush.Dispose();
                stops.Dispose();
                return;
            }

            var rb = brush as C1RadialBrush;
            if (rb != null)
            {
                RadialGradientBrush d2dBrush;
                GradientStopCollection stops;
                var pbounds = ((Path)path).PathGeometry.GetBounds();

                GetRadialBrush(rb, new Rect(pbounds.X, pbounds.Y, pbounds.Width, pbounds.Height), out d2dBrush, out stops);
                _context.FillGeometry(((Path)path).PathGeometry, d2dBrush);
                d2dBrush.Dispose();
                stops.Dispose();
                return;
            }

            throw new ArgumentException("brush");
        }

        /// <summary>
        /// Colors the shared solid brush, then strokes with the cached pen when the pen style is
        /// default, or with a temporary stroke style disposed after the draw.
        /// </summary>
        protected override void InternalDrawLine(double x1, double y1, double x2, double y2, System.Drawing.Color lineColor, double lineWidth, PenStyle penStyle)
        {
            // The shared brush keeps this color afterwards, so every other solid draw sets its own
            // color first.
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(lineColor)));

            if (IsPenStyleDefault(penStyle))
            {
                _context.DrawLine(new Point2F((float)x1, (float)y1), new Point2F((float)x2, (float)y2), SolidBrush, (float)lineWidth, GetPen(penStyle.DashStyle));
                return;
            }

            using (var pen = CreatePen(penStyle))
                _context.DrawLine(new Point2F((float)x1, (float)y1), new Point2F((float)x2, (float)y2), SolidBrush, (float)lineWidth, pen);
        }

        /// <summary>
        /// Same pen choice as InternalDrawLine; the bounds become a center and radii as in
        /// InternalFillEllipse.
        /// </summary>
        protected override void InternalDrawEllipse(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(color)));

            var radX = (float)bounds.Width/2;
            var radY = (float)bounds.Height/2;

            if (IsPenStyleDefault(penStyle))
            {
                _context.DrawEllipse(new Ellipse(new Point2F((float)bounds.X + radX, (float)bounds.Y + radY), radX, radY),
                    SolidBrush, (float)lineWidth, GetPen(penStyle.DashStyle));
                return;
            }

            using (var pen = CreatePen(penStyle))
                _context.DrawEllipse(new Ellipse(new Point2F((float)bounds.X + radX, (float)bounds.Y + radY), radX, radY),
                    SolidBrush, (float)lineWidth, pen);
        }

        /// <summary>
        /// Strokes the rectangle with the shared brush and either the cached or a temporary stroke
        /// style.
        /// </summary>
        protected override void InternalDrawRectangle(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(color)));

            if (IsPenStyleDefault(penStyle))
            {
                _context.DrawRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), SolidBrush, (float)lineWidth, GetPen(penStyle.DashStyle));
                return;
            }

            using (var pen = CreatePen(penStyle))
                _context.DrawRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), SolidBrush, (float)lineWidth, pen);
        }

        /// <summary>
        /// Strokes the path's geometry; the path must be the Path type made by CreatePath.
        /// </summary>
        protected override void InternalDrawPath(IPath path, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(color)));

            if (IsPenStyleDefault(penStyle))
            {
                _context.DrawGeometry(((Path)path).PathGeometry, SolidBrush, (float)lineWidth, GetPen(penStyle.DashStyle));
                return;
            }

            using (var pen = CreatePen(penStyle))
                _context.DrawGeometry(((Path)path).PathGeometry, SolidBrush, (float)lineWidth, pen);
        }

        /// <summary>
        /// Direct2D clips and layers form a stack, so each Remove must pair with its Set in reverse
        /// order: rectangle clips pop an axis-aligned clip and path clips pop a layer.
        /// </summary>
        protected override void InternalSetClip(IClipRegion clipRegion)
        {
            ((ClipRegion)clipRegion).Set(this);
        }

        protected override void InternalRemoveClip(IClipRegion clipRegion)
        {
            ((ClipRegion)clipRegion).Remove(this);
        }

        #region Draw image
        /// <summary>
        /// Base for images prepared for this context: GetSize reports 96-DPI units and Draw renders
        /// into a destination rectangle on the given graphics.
        /// </summary>
        abstract class NativeImage : INativeImage, IDisposable
        {
            public abstract Size GetSize();
            public abstract void Dispose();
            public abstract void Draw(C1DXGraphics graphics, Rect dstRect);
        }

        /// <summary>
        /// Wraps a Direct2D bitmap and releases it on Dispose.
        /// </summary>
        class DXBitmap : NativeImage
        {
            private D2DBitmap _bitmap;

            public DXBitmap(D2DBitmap bitmap)
            {
                _bitmap = bitmap;
            }

            /// <summary>
            /// Converts pixel size to 96-DPI units using the bitmap's own DPI: 300 pixels at 150
            /// DPI gives 192.
            /// </summary>
            public override Size GetSize()
            {
                float dpiX, dpiY;
                _bitmap.GetDpi(out dpiX, out dpiY);
                var pixelSize = _bitmap.GetPixelSize();
                return new Size(96f * pixelSize.Width / dpiX, 96f * pixelSize.Height / dpiY);
            }

            public override void Dispose()
            {
                if (_bitmap != null)
                {
                    _bitmap.Dispose();
                    _bitmap = null;
                }
            }

            /// <summary>
            /// Stretches the bitmap to dstRect at full opacity with linear interpolation.
            /// </summary>
            public override void Draw(C1DXGraphics graphics, Rect dstRect)
            {
                graphics._context.DrawBitmap(_bitmap,
                                                   new RectF((float)dstRect.X, (float)dstRect.Y, (float)dstRect.Width, (float)dstRect.Height)
                                                   , 1f, BitmapInterpolationMode.Linear);
            }
        }

        /// <summary>
        /// Holds a GDI+ metafile for Windows versions before 8, drawn through DrawMetafileWin7.
        /// GDI+ needs the source stream to stay open as long as an image loaded from it is in use.
        /// </summary>
        private class DXMetafileWin7 : NativeImage
        {
            private Metafile _metafile;

            public DXMetafileWin7(MemoryStream metafileStream)
            {
                _metafile = (Metafile)System.Drawing.Image.FromStream(metafileStream);
            }

            /// <summary>
            /// When both resolutions are below 200, the size is converted through the screen's
            /// logical DPI: a width of 192 at 144 screen DPI gives 128. Otherwise Width and Height
            /// are returned as they are.
            /// </summary>
            public override Size GetSize()
            {
                if (_metafile.HorizontalResolution < 200f && _metafile.VerticalResolution < 200f)
                {
                    float screenDpiX;
                    float screenDpiY;
                    Utils.GetScreenLogicalDpi(out screenDpiX, out screenDpiY);
                    return new Size(_metafile.Width / screenDpiX * 96, _metafile.Height / screenDpiY * 96);
                }
                else
                {
                    return new Size(_metafile.Width, _metafile.Height);
                }
            }

            public override void Dispose()
            {
                if (_metafile != null)
                {
                    _metafile.Dispose();
                    _metafile = null;
                }
            }

            /// <summary>
            /// A transparent back color makes DrawMetafileWin7 use FillColor when set, and the
            /// supersampled transparent route otherwise.
            /// </summary>
            public override void Draw(C1DXGraphics graphics, Rect dstRect)
            {
                graphics.DrawMetafileWin7(_metafile, dstRect, SysMediaColorConverter.ToMediaColor(C1Colors.Transparent));
            }
        }

        /// <summary>
        /// Holds a Direct2D GDI metafile, used on Windows 8 and newer, together with the DPI the
        /// source image reported.
        /// </summary>
        private class DXMetafile : NativeImage
        {
            private GdiMetafile _metafile;
            private float _metafileDpiX, _metafileDpiY;

            public DXMetafile(Factory1 factory, MemoryStream metafileStream, float metafileDpiX, float metafileDpiY)
            {
                _metafile = factory.CreateGdiMetafile(metafileStream);
                _metafileDpiX = metafileDpiX;
                _metafileDpiY = metafileDpiY;
            }

            /// <summary>
            /// When both stored DPIs are below 200, the bounds are scaled by metafile DPI over
            /// screen DPI and by the system resolution factor. Example: width 100, screen 96 DPI,
            /// metafile 96 DPI and factor 1.25 gives 125. Otherwise the raw bounds are returned.
            /// </summary>
            public override Size GetSize()
            {
                var metafileBounds = _metafile.GetBounds();

                if (_metafileDpiX < 200f && _metafileDpiY < 200f)
                {
                    float screenDpiX;
                    float screenDpiY;
                    Utils.GetScreenLogicalDpi(out screenDpiX, out screenDpiY);
                    float systemResolutinonScaleX;
	                float systemResolutinonScaleY;
	                Utils.GetSystemResolutionScaleFactors(out systemResolutinonScaleX, out systemResolutinonScaleY);
                    return new Size(metafileBounds.Width / screenDpiX * _metafileDpiX * systemResolutinonScaleX,
                        metafileBounds.Height / screenDpiY * _metafileDpiY * systemResolutinonScaleY);
                }
                else
                {
                    return new Size(metafileBounds.Width, metafileBounds.Height);
                }
            }

            public override void Dispose()
            {
                if (_metafile != null)
                {
                    _metafile.Dispose();
                    _metafile = null;
                }
            }

            /// <summary>
            /// Builds a matrix that scales the metafile bounds to dstRect and moves them to
            /// dstRect's corner, applied before the current transform, draws, and restores the
            /// transform. Example: bounds width 200 into a destination width of 100 scales by 0.5.
            /// </summary>
            public override void Draw(C1DXGraphics graphics, Rect dstRect)
            {
                var bounds = _metafile.GetBounds();
                var oldSetTransform = graphics._context.Transform;
                var transform = new Matrix3x2((float)(dstRect.Width / bounds.Width), 0, 0, (float)(dstRect.Height / bounds.Height), (float)dstRect.X, (float)dstRect.Y)
                    * oldSetTransform;
                graphics._context.Transform = transform;
                graphics._context.DrawGdiMetafile(_metafile);
                graphics._context.Transform = oldSetTransform;
            }
        }

        /// <summary>
        /// EMF images become metafile wrappers chosen by Windows version. Every other image is
        /// decoded from its bytes through WIC; only its first frame is used, converted to 32-bit
        /// premultiplied BGRA, and turned into a Direct2D bitmap that keeps the source DPI.
        /// </summary>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
        {
            var c1image = image as C1Image;
            if (c1image != null && c1image.Format == C1ImageFormat.Emf)
            {
                var stream = c1image.GetData();
                if (IsWindows8_0OrHigher)
                {
                    return new DXMetafile(_factory, stream, image.HorizontalResolution, image.VerticalResolution);
                }
                else
                {
                    return new DXMetafileWin7(stream);
                }
            }

            // Direct2D copies the pixels when it creates a bitmap from a WIC source, so the
            // stream, decoder, frame and converter can be released when the block ends.
            using (var ms = new MemoryStream(image.ToBytes()))
            using (var decoder = C1.Util.DX.WIC.BitmapDecoder.Create(_imagingFactory, ms, C1.Util.DX.WIC.DecodeOptions.CacheOnDemand))
            using (var frame = decoder.GetFrame(0))
            using (var converter = C1.Util.DX.WIC.FormatConverter.Create(_imagingFactory))
            {
                converter.Initialize(frame, WICPixelFormat.Format32bppPBGRA, C1.Util.DX.WIC.BitmapDitherType.None, null, 0.0, C1.Util.DX.WIC.BitmapPaletteType.Custom);

                double horDpi, verDpi;
                converter.GetResolution(out horDpi, out verDpi);

                var bitmapProperties = new BitmapProperties(
                    new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Premultiplied),
                    (float)horDpi, (float)verDpi);

                var d2dBitmap = _context.CreateBitmapFromWicBitmap(converter, bitmapProperties);

                // When printing, the pixels are copied into a new Bitmap1 created with the Target
                // option, and the first bitmap is released once copied.
                if (Printing)
                {
                    var bitmapProperties1 = new BitmapProperties1(
                        new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Premultiplied),
                        (float)horDpi, (float)verDpi, BitmapOptions.Target);

                    var bmp1 = C1.Util.DX.Direct2D.Bitmap1.Create(_context, d2dBitmap.GetPixelSize(), bitmapProperties1);
                    bmp1.CopyFromBitmap(d2dBitmap);

                    d2dBitmap.Dispose();

                    return new DXBitmap(bmp1);
                }
                else
                {
                    return new DXBitmap(d2dBitmap);
                }
            }
        }

        /// <summary>
        /// Converts a bitmap object straight into a Direct2D bitmap on this context through an
        /// extension method and wraps it.
        /// </summary>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GrapeCity.Documents.Imaging.GcBitmap image)
        {
            return new DXBitmap(GrapeCity.Documents.Imaging.GcBitmapExt.ToD2DBitmap(image, _context));
        }

        /// <summary>
        /// The image must come from this class's InternalCreateImage, since the cast to NativeImage
        /// throws for any other implementation.
        /// </summary>
        protected override void InternalDrawImage(INativeImage image, Rect dstRect)
        {
            ((NativeImage)image).Draw(this, dstRect);
        }

        #endregion

        #region Clip region

        /// <summary>
        /// Base for clip regions that apply themselves to a graphics object; the base holds no
        /// native state, and its finalizer only runs Dispose(false).
        /// </summary>
        private abstract class ClipRegion : IClipRegion, IDisposable
        {
            public abstract void Set(C1DXGraphics graphics);
            public abstract void Remove(C1DXGraphics graphics);

            ~ClipRegion()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
            }
        }

        /// <summary>
        /// Pushes an axis-aligned clip with per-primitive antialiasing, so clip edges on fractional
        /// coordinates are blended rather than snapped.
        /// </summary>
        private class RectClipRegion : ClipRegion
        {
            private Rect _bounds;

            public RectClipRegion(Rect bounds)
            {
                _bounds = bounds;
            }

            public override void Set(C1DXGraphics graphics)
            {
                graphics._context.PushAxisAlignedClip(
                    new RectF((float)_bounds.X, (float)_bounds.Y, (float)_bounds.Width, (float)_bounds.Height),
                    AntialiasMode.PerPrimitive);
            }

            public override void Remove(C1DXGraphics graphics)
            {
                graphics._context.PopAxisAlignedClip();
            }
        }

        /// <summary>
        /// Clips to an arbitrary path by pushing a layer masked by the path geometry. Dispose only
        /// drops the reference, so the path stays owned by the caller.
        /// </summary>
        private class PathClipRegion : ClipRegion
        {
            private IPath _path;

            public PathClipRegion(IPath path)
            {
                _path = path;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                _path = null;
            }

            /// <summary>
            /// ContentBounds limits the layer to the path's bounding box, and the identity mask
            /// transform applies the geometry in the current coordinate space.
            /// </summary>
            public override void Set(C1DXGraphics graphics)
            {
                var path = (Path)_path;
                var bounds = path.PathGeometry.GetBounds();
                var layerParameters = new LayerParameters
                {
                    ContentBounds = bounds
                };
                layerParameters.SetGeometricMask(path.PathGeometry);
                layerParameters.Opacity = 1;
                layerParameters.MaskTransform = Matrix3x2.Identity;

                graphics._context.PushLayer(ref layerParameters, null);
            }

            public override void Remove(C1DXGraphics graphics)
            {
                graphics._context.PopLayer();
            }
        }

        #endregion Clip region

        #region Path
        /// <summary>
        /// Wraps a Direct2D path geometry: Open returns a sink to fill it, and the geometry is used
        /// by fills, strokes and clips once the sink is closed.
        /// </summary>
        internal class Path : IPath, IDisposable
        {
            private PathGeometry _pathGeometry;

            public Path(PathGeometry pathGeometry)
            {
                _pathGeometry = pathGeometry;
            }

            public IPathSink Open()
            {
                return new PathSink(_pathGeometry.Open());
            }

            /// <summary>
            /// The matrix's offsets become the third row of the Direct2D matrix, so the returned
            /// bounds are those of the transformed geometry.
            /// </summary>
            public Rect GetBounds(Matrix matrix)
            {
                var bounds = _pathGeometry.GetBounds(new Matrix3x2((float)matrix.M11, (float)matrix.M12,
                    (float)matrix.M21, (float)matrix.M22,
                    (float)matrix.OffsetX, (float)matrix.OffsetY));
                return new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }

            public void Dispose()
            {
                if (_pathGeometry != null)
                {
                    _pathGeometry.Dispose();
                    _pathGeometry = null;
                }
            }

            public PathGeometry PathGeometry
            {
                get
                {
                    return _pathGeometry;
                }
            }
        }

        /// <summary>
        /// Forwards figure commands to a Direct2D geometry sink, converting double coordinates to
        /// float. Figures are opened and ended in pairs, and Close finishes the geometry before it
        /// is drawn.
        /// </summary>
        internal class PathSink : IPathSink, IDisposable
        {
            private GeometrySinkNative _geometrySink;

            public PathSink(GeometrySinkNative geometrySink)
            {
                _geometrySink = geometrySink;
            }

            public void SetFillMode(C1.Document.Util.FillMode fillMode)
            {
                _geometrySink.SetFillMode(fillMode);
            }

            public void BeginFigure(Point point, C1.Document.Util.FigureBegin figureBegin)
            {
                _geometrySink.BeginFigure(new Point2F((float)point.X, (float)point.Y), figureBegin);
            }

            public void EndFigure(C1.Document.Util.FigureEnd figureEnd)
            {
                _geometrySink.EndFigure(figureEnd);
            }

            /// <summary>
            /// Copies end point, radii, rotation, arc size and sweep direction into the native arc
            /// segment.
            /// </summary>
            public void AddArc(C1.Document.Util.ArcSegment arcSegment)
            {
                var segment = new DXArcSegment
                {
                    ArcSize = arcSegment.ArcSize,
                    Point =
                                new Point2F
                                {
                                    X = (float)arcSegment.Point.X,
                                    Y = (float)arcSegment.Point.Y
                                },
                    RotationAngle = arcSegment.RotationAngle,
                    Size =
                                new Size2F
                                {
                                    Width = (float)arcSegment.Size.Width,
                                    Height = (float)arcSegment.Size.Height
                                },
                    SweepDirection = arcSegment.SweepDirection
                };
                _geometrySink.AddArc(segment);
            }

            public void AddLine(Point pointTo)
            {
                _geometrySink.AddLine(new Point2F((float)pointTo.X, (float)pointTo.Y));
            }

            /// <summary>
            /// Adds a cubic Bezier with two control points ending at endPoint.
            /// </summary>
            public void AddBeizer(Point p1, Point p2, Point endPoint)
            {
                var bezSegment = new BezierSegment
                {
                    Point1 = new Point2F((float)p1.X, (float)p1.Y),
                    Point2 = new Point2F((float)p2.X, (float)p2.Y),
                    Point3 = new Point2F((float)endPoint.X, (float)endPoint.Y)
                };
                _geometrySink.AddBezier(bezSegment);
            }

            /// <summary>
            /// Adds a quadratic Bezier where p1 is the control point and p2 the end point.
            /// </summary>
            public void AddQuadraticBeizer(Point p1, Point p2)
            {
                var bezSegment = new QuadraticBezierSegment
                {
                    Point1 = new Point2F((float)p1.X, (float)p1.Y),
                    Point2 = new Point2F((float)p2.X, (float)p2.Y),
                };
                _geometrySink.AddQuadraticBezier(bezSegment);
            }

            public void Close()
            {
                _geometrySink.Close();
            }

            public void Dispose()
            {
                if (_geometrySink != null)
                {
                    _geometrySink.Dispose();
                    _geometrySink = null;
                }
            }
        }
        #endregion Path

        #endregion Overrides

        #region Public API

        #region DeviceContext management

        /// <summary>
        /// Swaps only the context reference; the device, factories and cached objects stay as they
        /// were.
        /// </summary>
        public void InitContext(DeviceContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Ends any active capture, restores the saved display target when the context is not
        /// owned, releases the capture bitmaps, then drops the context reference without disposing
        /// it.
        /// </summary>
        public void CleanUpContext()
        {
            if (_targetImage != null)
            {
                if (_context.EndDraw(true) && !_disposeDeviceContext)
                {
                    _context.SetTarget(_displayTarget);
                }

                if (_displayTarget != null)
                {
                    _displayTarget.Dispose();
                    _displayTarget = null;
                }
                _targetImage.Dispose();
                _targetImage = null;
            }
            _context = null;
        }

        /// <summary>
        /// Starts an offscreen capture and throws if one is already active. Pixel sizes are rounded
        /// half up and kept at least 1: 99.6 gives 100 and 0.3 gives 1. EndGetImage must follow,
        /// since drawing stays open on the capture bitmap.
        /// </summary>
        public void BeginGetImage(Size pixelSize, Point dpi)
        {
            if (_targetImage != null)
            {
                throw new InvalidOperationException();
            }

            var properties = new BitmapProperties1(
                new DXPixelFormat(Format.B8G8R8A8_UNORM, AlphaMode.Premultiplied),
                (float)dpi.X, (float)dpi.Y, BitmapOptions.Target);

            var d2dPixelSize = new Size2L(Math.Max((int)(pixelSize.Width + 0.5), 1), Math.Max((int)(pixelSize.Height + 0.5), 1));
            _targetImage = Bitmap1.Create(_context, d2dPixelSize, properties);

            // The current target is saved only for a context this object does not own, so it can
            // be restored when the capture ends.
            _displayTarget = _disposeDeviceContext ? null : _context.GetTarget();

            _context.SetTarget(_targetImage);
            _context.BeginDraw();
            _context.Clear(null);
        }

        /// <summary>
        /// Ends drawing on the capture bitmap and encodes it to PNG in memory. When EndDraw fails,
        /// all resources are released and null is returned. With beginNextGetImage drawing resumes
        /// on the same bitmap without a clear, so the next capture draws over this content;
        /// otherwise the display target is restored and the capture bitmaps are released.
        /// </summary>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Drawing.IImage EndGetImage(bool beginNextGetImage)
        {
            if (_targetImage == null)
            {
                throw new InvalidOperationException();
            }
            if (!_context.EndDraw(true))
            {
                // D2DERR_RECREATE_TARGET
                DisposeDXResources();
                return null;
            }

            // The encoded stream is later read back by the image conversion at the end of this
            // method.
            var format = ContainerFormatGuids.Png;

            var ms = new MemoryStream();
            var stream = WicStream.Create(_imagingFactory, ms);
            var encoder = C1.Util.DX.WIC.BitmapEncoder.Create(_imagingFactory, format);
            encoder.Initialize(stream);

            var wicBmp = encoder.CreateNewFrame();
            wicBmp.Initialize(null);

            // The WIC image encoder writes the Direct2D bitmap into the frame using this object's
            // device.
            var wicBitmapEncoder = ImageEncoder.Create(_imagingFactory, _device);
            wicBitmapEncoder.WriteFrame(_targetImage, wicBmp);

            // WIC requires the frame to be committed before the encoder; the encoder's stream ends
            // up holding the finished PNG.
            wicBmp.Commit();
            encoder.Commit();
            wicBitmapEncoder.Dispose();
            wicBmp.Dispose();
            encoder.Dispose();
            stream.Dispose();

            if (beginNextGetImage)
            {
                _context.BeginDraw();
            }
            else
            {
                _context.SetTarget(_displayTarget);
                if (_displayTarget != null)
                {
                    _displayTarget.Dispose();
                    _displayTarget = null;
                }
                _targetImage.Dispose();
                _targetImage = null;
            }

            // Rewinds the stream so the conversion reads the PNG from its first byte.
            ms.Position = 0;
            return C1.Util.SvgRendering.ToImage(ms);
        }

        #endregion DeviceContext management

        #region DirectX methods

        /// <summary>
        /// The region only stores the rectangle; nothing reaches the context until InternalSetClip
        /// applies it.
        /// </summary>
        public override IClipRegion CreateClipRegion(Rect bounds)
        {
            return new RectClipRegion(bounds);
        }

        public override IClipRegion CreateClipRegion(IPath graphicsPath)
        {
            return new PathClipRegion(graphicsPath);
        }

        /// <summary>
        /// Each call makes a fresh, empty geometry from the factory, to be filled through Open
        /// before use.
        /// </summary>
        public override IPath CreatePath()
        {
            return new Path(PathGeometry.Create(_factory));
        }

        /// <summary>
        /// Fills the path's geometry with the shared brush after setting its color; the path must
        /// come from CreatePath.
        /// </summary>
        public override void FillPath(System.Drawing.Color color, IPath path)
        {
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(color)));
            _context.FillGeometry(((Path)path).PathGeometry, SolidBrush);
        }

        /// <summary>
        /// Fills with the shared solid brush, which keeps this color for later calls.
        /// </summary>
        public override void FillRectangle(System.Drawing.Color color, Rect bounds)
        {
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(color)));
            _context.FillRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), SolidBrush);
        }

        /// <summary>
        /// Converts the bounds to a center and radii as InternalFillEllipse does, then fills with
        /// the shared brush.
        /// </summary>
        public override void FillEllipse(System.Drawing.Color color, Rect bounds)
        {
            SolidBrush.SetColor(new ColorF(SysMediaColorConverter.ToMediaColor(color)));

            var radX = (float)bounds.Width/2;
            var radY = (float)bounds.Height/2;
            _context.FillEllipse(new Ellipse(new Point2F((float)bounds.X + radX, (float)bounds.Y + radY), radX, radY), SolidBrush);
        }

        public override C1.Document.Util.C1TextLayout CreateTextLayout()
        {
            return new C1DXTextLayout(this);
        }

        /// <summary>
        /// Renders the RTF into a metafile through a GDI+ Graphics, or the screen's Graphics when
        /// none is given. The bounds take the metafile's size times the system resolution factors:
        /// 200 by 100 at 1.5 gives 300 by 150. Windows 8 and newer draw the metafile bytes as a
        /// Direct2D metafile using the Graphics DPI, and draw nothing when there are no bytes;
        /// older versions use the GDI+ path with backColor.
        /// </summary>
        public override void DrawRtf(object measureGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, System.Drawing.Color backColor)
        {
            // A null argument stays null through the cast, but an object that is not a Graphics
            // throws InvalidCastException.
            var g = (Graphics)measureGraphics;
            if (g == null)
            {
                g = GraphicsHolder.FromScreen().Graphics;
            }
            float systemResolutinonScaleX;
	        float systemResolutinonScaleY;
	        Utils.GetSystemResolutionScaleFactors(out systemResolutinonScaleX, out systemResolutinonScaleY);

            var rtfMetaFile = C1RichText.GetRtfMetafile(g, rtf, firstCharIndex, length, bounds, detectUrls);
            bounds.Size = (Size)rtfMetaFile.Size;
            bounds = new Rect(bounds.X, bounds.Y, bounds.Width * systemResolutinonScaleX, bounds.Height * systemResolutinonScaleY);
            if (IsWindows8_0OrHigher)
            {
                var data = Utils.GetMetafileData(rtfMetaFile);
                if (data != null)
                {
                    using (var stream = new MemoryStream(data))
                    using (var dxMetafile = new DXMetafile(_factory, stream, g.DpiX, g.DpiY))
                    {
                        dxMetafile.Draw(this, bounds);
                    }
                }
                rtfMetaFile.Dispose();
            }
            else
            {
                DrawMetafileWin7(rtfMetaFile, bounds, SysMediaColorConverter.ToMediaColor(backColor));
                rtfMetaFile.Dispose();
            }
        }

        /// <summary>
        /// None, HighSpeed and Default all turn antialiasing off; AntiAlias and HighQuality use
        /// per-primitive antialiasing, and any other value leaves the mode unchanged.
        /// </summary>
        public override void SetSmoothingMode(SmoothingMode mode)
        {
            switch (mode)
            {
                case C1.Document.Util.SmoothingMode.None:
                case C1.Document.Util.SmoothingMode.HighSpeed:
                case C1.Document.Util.SmoothingMode.Default:
                    _context.SetAntialiasMode(AntialiasMode.Aliased);
                    break;
                case C1.Document.Util.SmoothingMode.AntiAlias:
                case C1.Document.Util.SmoothingMode.HighQuality:
                    _context.SetAntialiasMode(AntialiasMode.PerPrimitive);
                    break;
            }
        }

        /// <summary>
        /// Reports only two values, so a HighQuality setting reads back as AntiAlias and Default or
        /// HighSpeed read back as None.
        /// </summary>
        public override SmoothingMode GetSmoothingMode()
        {
            return _context.GetAntialiasMode() == AntialiasMode.PerPrimitive
                       ? SmoothingMode.AntiAlias
                       : SmoothingMode.None;
        }
        #endregion DirectX methods

        #region Primitive props

        public Factory1 Factory
        {
            get
            {
                return _factory;
            }
        }

        public Device Device
        {
            get
            {
                return _device;
            }
        }

        public ImagingFactory2 ImagingFactory
        {
            get
            {
                return _imagingFactory;
            }
        }

        public DeviceContext Context
        {
            get
            {
                return _context;
            }
        }

        public DXDirectWrite.Factory DWFactory
        {
            get
            {
                return _dwFactory;
            }
        }

        /// <summary>
        /// Created on first use as a white brush on the current context and shared by all solid
        /// drawing, so every caller sets the color before drawing.
        /// </summary>
        public SolidColorBrush SolidBrush
        {
            get
            {
                if (_solidBrush == null)
                {
                    _solidBrush = SolidColorBrush.Create(_context, C1.Util.DX.ColorF.White);
                }

                return _solidBrush;
            }
        }

        /// <summary>
        /// Returns the cached solid stroke, which this object releases on dispose.
        /// </summary>
        public StrokeStyle SolidPen
        {
            get
            {
                return GetPen(C1.Document.DashStyle.Solid);
            }
        }

        /// <summary>
        /// Converts between the document matrix and the context's Direct2D matrix; offsets map to
        /// M31 and M32, and setting narrows every double to float.
        /// </summary>
        public override Matrix Transform
        {
            get
            {
                var oldSetTransform = _context.Transform;
                return new Matrix(oldSetTransform.M11, oldSetTransform.M12, oldSetTransform.M21, oldSetTransform.M22, oldSetTransform.M31, oldSetTransform.M32);
            }
            set
            {
                var oldSetTransform = new Matrix3x2((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY);
                _context.Transform = oldSetTransform;
            }
        }

        /// <summary>
        /// Always 96, whatever the target's real DPI, so coordinates are in device-independent
        /// units.
        /// </summary>
        public override double DpiX
        {
            get
            {
                return 96;
            }
        }

        public override double DpiY
        {
            get
            {
                return 96;
            }
        }

	    /// <summary>
	    /// Enabling this requires a context target that supports GDI interop, since pre-Windows-8
	    /// metafiles are then drawn through the context's own device context.
	    /// </summary>
	    public bool GdiCompatibleContext
	    {
            get { return _gdiCompatibleContext; }
			set { _gdiCompatibleContext = value; }
        }

        /// <summary>
        /// Background used when a pre-Windows-8 metafile arrives with an invisible back color.
        /// </summary>
        public  ColorF FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }

        /// <summary>
        /// Gets or sets print images scale factor.
        /// </summary>
        public float PrintImagesScaleFactor
        {
            get { return _printImagesScaleFactor; }
            set { _printImagesScaleFactor = value; }
        }

        #endregion #Primitive props

        #endregion Public API

        #region IC1DXTextLayoutOwner
        /// <summary>
        /// Supplies this object's DirectWrite factory to the text layouts it creates.
        /// </summary>
        C1.Util.DX.DirectWrite.Factory IC1DXTextLayoutOwner.Factory
        {
            get
            {
                return _dwFactory;
            }
        }

        /// <summary>
        /// Fixed default font handed to the text layout.
        /// </summary>
        string IC1DXTextLayoutOwner.DefaultFont
        {
            get
            {
                return "Arial";
            }
        }

        string[] IC1DXTextLayoutOwner.FallbackFonts
        {
            get
            {
                return C1DXTextMeasurementContext.FallbackFonts;
            }
        }

		#endregion

		#region Draw glyphs

        /// <summary>
        /// Copies the glyph indices and advances into the reusable native buffers with zero offsets
        /// and sets the context transform from the given matrix. The run is drawn at em size 1, so
        /// the matrix carries the font scale, and the previous transform is restored afterwards.
        /// The first allocation takes at least DefaultRunLength: a 30-glyph run gets room for 120
        /// glyphs and 240 offsets.
        /// </summary>
        [CLSCompliant(false)]
		protected override unsafe void DrawGlyphs(GrapeCity.Documents.Text.Font font,
			ushort[] glyphs, float[] glyphAdvances, string[] glyphUtf16, int length,
			System.Drawing.Color color, System.Numerics.Matrix3x2 matrix)
		{
			if (_glyphIndices == null)
			{
				var capacity = Math.Max(length, DefaultRunLength);
				_glyphIndices = new GrapeCity.Documents.Common.UshortMemBlock(capacity);
				_glyphAdvances = new GrapeCity.Documents.Common.FloatMemBlock(capacity);
				_glyphOffsets = new GrapeCity.Documents.Common.FloatMemBlock(capacity * 2);
			}
			else
			{
				// Later runs grow the buffers only when a longer run needs more room.
				_glyphIndices.EnsureHasLength(length);
				_glyphAdvances.EnsureHasLength(length);
				_glyphOffsets.EnsureHasLength(length * 2);
			}

			for (var i = 0; i < length; i++)
			{
				_glyphIndices[i] = glyphs[i];
				_glyphAdvances[i] = glyphAdvances[i];
				_glyphOffsets[i * 2] = 0;
				_glyphOffsets[i * 2 + 1] = 0;
			}

			var oldSetTransform = default(Matrix3x2);
			_context.GetTransform(ref oldSetTransform);

			// Negating the second row flips the vertical axis of the incoming matrix before it
			// replaces the context transform.
			var mt = new Matrix3x2(matrix.M11, matrix.M12,
				-matrix.M21, -matrix.M22, matrix.M31, matrix.M32);
			_context.SetTransform(ref mt);

			var runStruct = new DWRITE_GLYPH_RUN()
			{
				GlyphCount = length,
				GlyphIndices = _glyphIndices.Ptr,
				GlyphAdvances = _glyphAdvances.Ptr,
				GlyphOffsets = _glyphOffsets.Ptr,
				FontFace = FontCache.GetFontFace(font).NativePointer,
				FontEmSize = 1,
				IsSideways = Bool.False,
				BidiLevel = 0
			};

			// The brush color comes from the packed ARGB value of the GDI color.
			SolidBrush.SetColor(new ColorF((uint)color.ToArgb()));

			// The run structure lives on the stack and is passed by address, so it is valid only
			// for this call; its buffers must hold at least length entries.
			_context.DrawGlyphRun(Point2F.Empty, new IntPtr(&runStruct), SolidBrush, DXDirectWrite.MeasuringMode.Natural);

			_context.SetTransform(ref oldSetTransform);
		}

        /// <summary>
        /// Same as DrawGlyphs, except the run is marked sideways and rotated by 90 before the
        /// flipped matrix is applied.
        /// </summary>
        [CLSCompliant(false)]
		protected override unsafe void DrawVertGlyphs(GrapeCity.Documents.Text.Font font,
			ushort[] glyphs, float[] glyphAdvances, float[] glyphVx, float[] glyphVy,
			string[] glyphUtf16, int length, System.Drawing.Color color, System.Numerics.Matrix3x2 matrix)
		{
			if (_glyphIndices == null)
			{
				var capacity = Math.Max(length, DefaultRunLength);
				_glyphIndices = new GrapeCity.Documents.Common.UshortMemBlock(capacity);
				_glyphAdvances = new GrapeCity.Documents.Common.FloatMemBlock(capacity);
				_glyphOffsets = new GrapeCity.Documents.Common.FloatMemBlock(capacity * 2);
			}
			else
			{
				_glyphIndices.EnsureHasLength(length);
				_glyphAdvances.EnsureHasLength(length);
				_glyphOffsets.EnsureHasLength(length * 2);
			}

			for (var i = 0; i < length; i++)
			{
				_glyphIndices[i] = glyphs[i];
				_glyphAdvances[i] = glyphAdvances[i];
				_glyphOffsets[i * 2] = 0;
				_glyphOffsets[i * 2 + 1] = 0;
			}

			var oldSetTransform = default(Matrix3x2);
			_context.GetTransform(ref oldSetTransform);

			var mt = new Matrix3x2(matrix.M11, matrix.M12,
				-matrix.M21, -matrix.M22, matrix.M31, matrix.M32);
			var r90 = Matrix3x2.Rotation(90);
			// With Direct2D's row-vector convention, r90 * mt applies the rotation first and the
			// flipped matrix second.
			mt = r90 * mt;
			_context.SetTransform(ref mt);

			var runStruct = new DWRITE_GLYPH_RUN()
			{
				GlyphCount = length,
				GlyphIndices = _glyphIndices.Ptr,
				GlyphAdvances = _glyphAdvances.Ptr,
				GlyphOffsets = _glyphOffsets.Ptr,
				FontFace = FontCache.GetFontFace(font).NativePointer,
				FontEmSize = 1,
				IsSideways = Bool.True,
				BidiLevel = 0
			};

			SolidBrush.SetColor(new ColorF((uint)color.ToArgb()));

			_context.DrawGlyphRun(Point2F.Empty, new IntPtr(&runStruct), SolidBrush, DXDirectWrite.MeasuringMode.Natural);

			_context.SetTransform(ref oldSetTransform);
		}

		/// <summary>
		/// Mirrors the native DirectWrite glyph run layout, and the address of an instance is
		/// passed straight to DrawGlyphRun, so the field order and types must not change.
		/// </summary>
		private struct DWRITE_GLYPH_RUN
		{
			public IntPtr FontFace;
			public float FontEmSize;
			public int GlyphCount;
			public IntPtr GlyphIndices;
			public IntPtr GlyphAdvances;
			public IntPtr GlyphOffsets;
			public Bool IsSideways;
			public int BidiLevel;
		}
        #endregion
    }
}
