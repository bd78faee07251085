// Stand-in for GcImaging's font (GrapeCity.Documents.Text.Font): a font made from the data of a
// font file, which it keeps; nothing is parsed.
namespace GrapeCity.Documents.Text
{
    public class Font
    {
        Font(byte[] data)
        {
            Data = data;
        }

        /// <summary>
        /// The font file's data.
        /// </summary>
        public byte[] Data { get; }

        /// <summary>
        /// A font from the data of a font file; <paramref name="copyData"/> tells whether the data
        /// is copied or kept as given.
        /// </summary>
        public static Font FromArray(byte[] data, bool copyData)
        {
            return new Font(copyData ? (byte[])data.Clone() : data);
        }
    }
}
