// Stand-in for the Direct2D 1.1 part of the suite's DirectX interop layer (C1.Util.DX.Direct2D):
// the device and its contexts, target bitmaps, layers, radial brushes, GDI interop, GDI metafiles,
// command lists and the print control, with the members that C1.WPF.Document calls. A plain
// stand-in: nothing is drawn or printed.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace C1.Util.DX.Direct2D
{
    public enum FactoryType
    {
        SingleThreaded = 0,
        MultiThreaded = 1,
    }

    public class Factory1 : Factory
    {
        public static Factory1 Create(FactoryType factoryType)
        {
            return new Factory1();
        }

        public GdiMetafile CreateGdiMetafile(Stream metafileStream)
        {
            return new GdiMetafile(metafileStream);
        }
    }

    /// <summary>
    /// The Direct2D device, made on the factory; it makes the device contexts.
    /// </summary>
    public class Device : ComObject
    {
        internal Factory1 D2DFactory;

        public static Device Create(Factory1 factory)
        {
            return new Device { D2DFactory = factory };
        }
    }

    public enum DeviceContextOptions
    {
        None = 0,
    }

    public enum DeviceContextInitializeMode
    {
        Copy = 0,
        Clear = 1,
    }

    public enum InterpolationMode
    {
        Linear = 1,
        HighQualityCubic = 5,
    }

    public enum CompositeMode
    {
        SourceOver = 0,
    }

    public enum Gamma
    {
        Gamma_2_2 = 0,
        Gamma_1_0 = 1,
    }

    public enum ExtendMode
    {
        Clamp = 0,
    }

    [Flags]
    public enum BitmapOptions
    {
        None = 0,
        Target = 1,
        GdiCompatible = 8,
    }

    public struct BitmapProperties1
    {
        public PixelFormat PixelFormat;
        public float DpiX;
        public float DpiY;
        public BitmapOptions BitmapOptions;

        public BitmapProperties1(PixelFormat pixelFormat, float dpiX, float dpiY, BitmapOptions bitmapOptions)
        {
            PixelFormat = pixelFormat;
            DpiX = dpiX;
            DpiY = dpiY;
            BitmapOptions = bitmapOptions;
        }
    }

    /// <summary>
    /// A bitmap that can be a device context's target.
    /// </summary>
    public class Bitmap1 : Bitmap
    {
        public static Bitmap1 Create(DeviceContext context, Size2L pixelSize, BitmapProperties1 properties)
        {
            return new Bitmap1 { PixelSize = pixelSize, DpiX = properties.DpiX, DpiY = properties.DpiY };
        }

        public void CopyFromBitmap(Bitmap bitmap)
        {
        }
    }

    public struct RadialGradientBrushProperties
    {
        public Point2F Center;
        public Point2F GradientOriginOffset;
        public float RadiusX;
        public float RadiusY;
    }

    public class RadialGradientBrush : Brush
    {
    }

    public struct LayerParameters
    {
        public RectF ContentBounds;
        public Geometry GeometricMask;
        public Matrix3x2 MaskTransform;
        public float Opacity;

        public void SetGeometricMask(Geometry geometry)
        {
            GeometricMask = geometry;
        }
    }

    public class Layer : ComObject
    {
    }

    /// <summary>
    /// Lends a GDI device context for a render target. With no Direct2D target behind it, the
    /// stand-in lends a memory device context compatible with the screen, so GDI drawing on it
    /// runs and shows nowhere.
    /// </summary>
    public class GdiInteropRenderTarget : ComObject
    {
        IntPtr _hdc;

        public IntPtr GetDC(DeviceContextInitializeMode mode)
        {
            if (_hdc == IntPtr.Zero)
                _hdc = CreateCompatibleDC(IntPtr.Zero);
            return _hdc;
        }

        public void ReleaseDC()
        {
            if (_hdc != IntPtr.Zero)
            {
                DeleteDC(_hdc);
                _hdc = IntPtr.Zero;
            }
        }

        public override void Dispose()
        {
            ReleaseDC();
        }

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        static extern bool DeleteDC(IntPtr hdc);
    }

    /// <summary>
    /// An EMF metafile to be drawn by a device context. Its bounds come from the EMF header's frame
    /// (hundredths of a millimetre), in DIPs; an unreadable header gives empty bounds.
    /// </summary>
    public class GdiMetafile : ComObject
    {
        RectF _bounds;

        internal GdiMetafile(Stream stream)
        {
            var header = new byte[40];
            var start = stream.CanSeek ? stream.Position : 0;
            int read = stream.Read(header, 0, header.Length);
            if (stream.CanSeek)
                stream.Position = start;
            // EMR_HEADER: type (1), size, bounds (4 ints), frame (4 ints).
            if (read == header.Length && BitConverter.ToInt32(header, 0) == 1)
            {
                float ToDip(int offset) => BitConverter.ToInt32(header, offset) / 2540f * 96f;
                float left = ToDip(24), top = ToDip(28), right = ToDip(32), bottom = ToDip(36);
                _bounds = new RectF(left, top, right - left, bottom - top);
            }
        }

        public RectF GetBounds()
        {
            return _bounds;
        }
    }

    /// <summary>
    /// Records drawing to be played back later, e.g. by a print control.
    /// </summary>
    public class CommandList : Image
    {
        public static CommandList Create(DeviceContext context)
        {
            return new CommandList();
        }

        public void Close()
        {
        }
    }
}
