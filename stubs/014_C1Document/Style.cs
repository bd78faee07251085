// Stand-in for the style of the suite's document engine (C1.Document.Style), written from the
// report engine's style keys (BuildStyle) and calls. A style holds the values set on it and takes
// the others from its parents; a renderer would read them. Nothing is measured or drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Interop;

namespace C1.Document
{
    public class Style
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Style()
        {
        }

        public Style(Style parent)
        {
            Parents = parent;
        }

        /// <summary>
        /// The style that this style takes the values it does not set from.
        /// </summary>
        public Style Parents { get; set; }

        /// <summary>
        /// The styles made for this document, whose parent this style is.
        /// </summary>
        public StyleList Children { get; } = new StyleList();

        T Get<T>(string name, T defaultValue)
        {
            if (_values.TryGetValue(name, out object v))
                return (T)v;
            return Parents != null ? Parents.Get(name, defaultValue) : defaultValue;
        }

        bool Has(string name)
        {
            return _values.ContainsKey(name) || Parents != null && Parents.Has(name);
        }

        void Set(string name, object value) => _values[name] = value;

        public Color ForeColor { get => Get("ForeColor", Color.Black); set => Set("ForeColor", value); }
        public Color BackColor { get => Get("BackColor", Color.Transparent); set => Set("BackColor", value); }
        public C1Brush Brush { get => Get<C1Brush>("Brush", null); set => Set("Brush", value); }
        public AlignHorzEnum TextAlignHorz { get => Get("TextAlignHorz", AlignHorzEnum.Left); set => Set("TextAlignHorz", value); }
        public AlignVertEnum TextAlignVert { get => Get("TextAlignVert", AlignVertEnum.Top); set => Set("TextAlignVert", value); }
        public WritingMode WritingMode { get => Get("WritingMode", WritingMode.Horizontal); set => Set("WritingMode", value); }
        public bool WordWrap { get => Get("WordWrap", true); set => Set("WordWrap", value); }
        public float TextAngle { get => Get("TextAngle", 0f); set => Set("TextAngle", value); }
        public float LineSpacing { get => Get("LineSpacing", 100f); set => Set("LineSpacing", value); }
        public TextFitMode TextFitMode { get => Get("TextFitMode", TextFitMode.None); set => Set("TextFitMode", value); }
        public bool RightToLeft { get => Get("RightToLeft", false); set => Set("RightToLeft", value); }
        public ImageAlign ImageAlign { get => Get("ImageAlign", ImageAlign.Default); set => Set("ImageAlign", value); }
        public Thickness Padding { get => Get("Padding", new Thickness()); set => Set("Padding", value); }
        public string FontName { get => Get("FontName", "Arial"); set => Set("FontName", value); }
        public double FontSize { get => Get("FontSize", 9d); set => Set("FontSize", value); }
        public C1.Util.Font Font { get => Get<C1.Util.Font>("Font", null); set => Set("Font", value); }
        public Line ShapeLine { get => Get<Line>("ShapeLine", null); set => Set("ShapeLine", value); }
        public Color ShapeFillColor { get => Get("ShapeFillColor", Color.Transparent); set => Set("ShapeFillColor", value); }
        public C1Brush ShapeFillBrush { get => Get<C1Brush>("ShapeFillBrush", null); set => Set("ShapeFillBrush", value); }
        public Border Borders { get => Get<Border>("Borders", null); set => Set("Borders", value); }

        public void AssignFrom(Style source)
        {
            if (source == null)
                return;
            foreach (var kv in source._values)
                _values[kv.Key] = kv.Value;
            Parents = source.Parents;
        }

        public void ResetStyle()
        {
            _values.Clear();
        }
    }

    public class StyleList : List<Style>
    {
    }

    /// <summary>
    /// How an image is placed in its area.
    /// </summary>
    public struct ImageAlign : IEquatable<ImageAlign>
    {
        public ImageAlign(ImageAlignHorzEnum alignHorz, ImageAlignVertEnum alignVert, bool stretchHorz, bool stretchVert, bool keepAspectRatio, bool tileHorz, bool tileVert)
        {
            AlignHorz = alignHorz;
            AlignVert = alignVert;
            StretchHorz = stretchHorz;
            StretchVert = stretchVert;
            KeepAspectRatio = keepAspectRatio;
            TileHorz = tileHorz;
            TileVert = tileVert;
        }

        public static ImageAlign Default => new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, true, false, false);

        public ImageAlignHorzEnum AlignHorz;
        public ImageAlignVertEnum AlignVert;
        public bool StretchHorz;
        public bool StretchVert;
        public bool KeepAspectRatio;
        public bool TileHorz;
        public bool TileVert;

        public bool Equals(ImageAlign o) => AlignHorz == o.AlignHorz && AlignVert == o.AlignVert && StretchHorz == o.StretchHorz && StretchVert == o.StretchVert && KeepAspectRatio == o.KeepAspectRatio && TileHorz == o.TileHorz && TileVert == o.TileVert;
        public override bool Equals(object obj) => obj is ImageAlign a && Equals(a);
        public override int GetHashCode() => HashCode.Combine(AlignHorz, AlignVert, StretchHorz, StretchVert, KeepAspectRatio, TileHorz, TileVert);
        public static bool operator ==(ImageAlign a, ImageAlign b) => a.Equals(b);
        public static bool operator !=(ImageAlign a, ImageAlign b) => !a.Equals(b);
    }

    public enum ImageAlignHorzEnum
    {
        Left,
        Center,
        Right,
    }

    public enum ImageAlignVertEnum
    {
        Top,
        Center,
        Bottom,
    }
}
