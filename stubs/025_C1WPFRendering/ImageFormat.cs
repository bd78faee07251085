// Stand-in for C1.WPF.Rendering's ImageFormat: the formats an engine saves an image in.
namespace C1.WPF.Rendering
{
    internal enum ImageFormat
    {
        Png,
        Jpeg,
        Bmp,
    }
}
