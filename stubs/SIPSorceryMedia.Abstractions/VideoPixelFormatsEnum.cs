// Stand-in for SIPSorceryMedia.Abstractions' VideoPixelFormatsEnum, named by Prisarix.CTI's softphone.
namespace SIPSorceryMedia.Abstractions
{
    public enum VideoPixelFormatsEnum
    {
        Rgb,
        Bgr,
        Bgra,
        I420,
        NV12,
    }
}
