// Stand-in for DirectWrite's glyph run and its description in the suite's DirectX interop layer
// (C1.Util.DX.DirectWrite.GlyphRun, GlyphRunDescription): a run of shaped glyphs of one face at one
// size, and the text it shows, as a text renderer receives them.
namespace C1.Util.DX.DirectWrite
{
    public class GlyphRun
    {
        public FontFace FontFace { get; set; }
        public float FontSize { get; set; }
        public short[] Indices { get; set; }
        public float[] Advances { get; set; }
        public GlyphOffset[] Offsets { get; set; }
        public bool IsSideways { get; set; }
        public int BidiLevel { get; set; }
    }

    public class GlyphRunDescription
    {
        public string Text { get; set; }
    }
}
