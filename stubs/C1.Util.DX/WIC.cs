// Stand-in for the WIC (Windows Imaging Component) part of the suite's DirectX interop layer
// (C1.Util.DX.WIC): imaging factory, bitmaps, decoder, format converter, encoder, frame options, stream
// and the Direct2D image encoder, with the members that C1.WPF.Rendering and C1.WPF.Document call. A plain
// stand-in: nothing is decoded or encoded.
using System;
using System.IO;

namespace C1.Util.DX.WIC
{
    public class ImagingFactory2 : ComObject
    {
        public static ImagingFactory2 Create()
        {
            return new ImagingFactory2();
        }
    }

    /// <summary>
    /// The WIC pixel format identifiers (the Windows SDK's GUID_WICPixelFormat* values).
    /// </summary>
    public static class PixelFormat
    {
        public static readonly Guid Format32bppPBGRA = new Guid("6fddc324-4e03-4bfe-b185-3d77768dc910");
    }

    /// <summary>
    /// The WIC container format identifiers (the Windows SDK's GUID_ContainerFormat* values).
    /// </summary>
    public static class ContainerFormatGuids
    {
        public static readonly Guid Bmp = new Guid("0af1d87e-fcfe-4188-bdeb-a7906471cbe3");
        public static readonly Guid Png = new Guid("1b7cfaf4-713f-473c-bbcd-6137425faeaf");
        public static readonly Guid Jpeg = new Guid("19e4a5aa-5662-4fc5-a0c0-1758028e1057");
        public static readonly Guid Tiff = new Guid("163bcc30-e2e9-4f0b-961d-a3e9fdb788a3");
    }

    /// <summary>
    /// The TIFF compression schemes (the Windows SDK's WICTiffCompressionOption values).
    /// </summary>
    public enum TiffCompressionOption
    {
        Ccitt4 = 3,
        Zip = 6,
    }

    /// <summary>
    /// The options of a frame, set before the frame is initialized.
    /// </summary>
    public class BitmapEncoderOptions
    {
        public TiffCompressionOption TiffCompressionMethod { get; set; }
    }

    /// <summary>
    /// What part of a Direct2D image is written into a frame, and at what format and resolution.
    /// </summary>
    public struct ImageParameters
    {
        public Direct2D.PixelFormat PixelFormat;
        public float DpiX;
        public float DpiY;
        public int Left;
        public int Top;
        public int PixelWidth;
        public int PixelHeight;

        public ImageParameters(Direct2D.PixelFormat pixelFormat, float dpiX, float dpiY, int left, int top, int pixelWidth, int pixelHeight)
        {
            PixelFormat = pixelFormat;
            DpiX = dpiX;
            DpiY = dpiY;
            Left = left;
            Top = top;
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
        }
    }

    public enum BitmapCreateCacheOption
    {
        CacheOnLoad = 2,
    }

    public enum DecodeOptions
    {
        CacheOnDemand = 0,
    }

    public enum BitmapDitherType
    {
        None = 0,
    }

    public enum BitmapPaletteType
    {
        Custom = 0,
    }

    public class Palette : ComObject
    {
    }

    public class BitmapSource : ComObject
    {
    }

    public class Bitmap : BitmapSource
    {
        public static Bitmap Create(ImagingFactory2 factory, int width, int height, Guid pixelFormat, BitmapCreateCacheOption option)
        {
            return new Bitmap();
        }
    }

    public class BitmapFrameDecode : BitmapSource
    {
    }

    public class BitmapDecoder : ComObject
    {
        public static BitmapDecoder Create(ImagingFactory2 factory, Stream stream, DecodeOptions options)
        {
            return new BitmapDecoder();
        }

        public BitmapFrameDecode GetFrame(int index)
        {
            return new BitmapFrameDecode();
        }
    }

    public class FormatConverter : BitmapSource
    {
        public static FormatConverter Create(ImagingFactory2 factory)
        {
            return new FormatConverter();
        }

        public void Initialize(BitmapSource source, Guid destinationFormat, BitmapDitherType dither, Palette palette,
            double alphaThresholdPercent, BitmapPaletteType paletteTranslate)
        {
        }

        /// <summary>
        /// The resolution of the converted image; nothing is decoded, so the default 96 dpi.
        /// </summary>
        public void GetResolution(out double dpiX, out double dpiY)
        {
            dpiX = 96;
            dpiY = 96;
        }
    }

    public class BitmapEncoder : ComObject
    {
        public static BitmapEncoder Create(ImagingFactory2 factory, Guid containerFormat)
        {
            return new BitmapEncoder();
        }

        public void Initialize(Stream stream)
        {
        }

        public void Initialize(WicStream stream)
        {
        }

        public BitmapFrameEncode CreateNewFrame()
        {
            return new BitmapFrameEncode();
        }

        public void Commit()
        {
        }
    }

    /// <summary>
    /// A WIC stream over a .NET stream.
    /// </summary>
    public class WicStream : ComObject
    {
        public static WicStream Create(ImagingFactory2 factory, Stream stream)
        {
            return new WicStream();
        }
    }

    /// <summary>
    /// Writes a Direct2D image into an encoder's frame.
    /// </summary>
    public class ImageEncoder : ComObject
    {
        public static ImageEncoder Create(ImagingFactory2 factory, Direct2D.Device device)
        {
            return new ImageEncoder();
        }

        public void WriteFrame(Direct2D.Image image, BitmapFrameEncode frameEncode)
        {
        }

        public void WriteFrame(Direct2D.Image image, BitmapFrameEncode frameEncode, ImageParameters imageParameters)
        {
        }
    }

    public class BitmapFrameEncode : ComObject
    {
        public static BitmapFrameEncode Create(BitmapEncoder encoder)
        {
            return new BitmapFrameEncode();
        }

        public BitmapEncoderOptions Options { get; } = new BitmapEncoderOptions();

        public void Initialize()
        {
        }

        /// <summary>
        /// Initializes the frame with encoder options (a property bag; null for none).
        /// </summary>
        public void Initialize(object encoderOptions)
        {
        }

        public void SetSize(int width, int height)
        {
        }

        public void WriteSource(BitmapSource source)
        {
        }

        public void Commit()
        {
        }
    }
}
