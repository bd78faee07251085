// Stand-in for GcImaging's Windows font cache (GrapeCity.Documents.Imaging.Windows.FontCache): the
// DirectWrite face of each GcImaging font, loaded from the font's data once and kept until the
// cache is disposed.
using System;
using System.Collections.Generic;
using C1.Util.DX.DirectWrite;

namespace GrapeCity.Documents.Imaging.Windows
{
    public class FontCache : IDisposable
    {
        readonly Dictionary<GrapeCity.Documents.Text.Font, FontFace> _faces = new Dictionary<GrapeCity.Documents.Text.Font, FontFace>();
        FontLoader _loader;

        public FontFace GetFontFace(GrapeCity.Documents.Text.Font font)
        {
            if (!_faces.TryGetValue(font, out var face))
            {
                if (_loader == null)
                    _loader = new FontLoader(null);
                face = _loader.LoadFontFace(font.Data);
                _faces.Add(font, face);
            }
            return face;
        }

        public void Dispose()
        {
            foreach (var face in _faces.Values)
                face.Dispose();
            _faces.Clear();
            _loader?.Dispose();
            _loader = null;
        }
    }
}
