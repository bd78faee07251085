// Stand-in for the styles of the suite's document engine (C1.Document.Style, and the resolved
// style of the export layer, C1.Document.Export.Style, that it derives from), written from the
// report engine's style keys and the Word export filter. A style holds the values set on it and
// takes the others from its parent; a renderer would read them. Nothing is measured or drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using C1.Interop;

namespace C1.Document.Export
{
    public class Style
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// The style that this style takes the values it does not set from.
        /// </summary>
        public Style Parents { get; set; }

        /// <summary>
        /// The object that the style belongs to.
        /// </summary>
        public object Owner { get; set; }

        protected T Get<T>(string name, T defaultValue)
        {
            if (_values.TryGetValue(name, out object v))
                return (T)v;
            return Parents != null ? Parents.Get(name, defaultValue) : defaultValue;
        }

        protected void Set(string name, object value) => _values[name] = value;

        public Color ForeColor { get => Get("ForeColor", Color.Black); set => Set("ForeColor", value); }
        public Color BackColor { get => Get("BackColor", Color.Transparent); set => Set("BackColor", value); }
        public C1Brush Brush { get => Get<C1Brush>("Brush", null); set => Set("Brush", value); }
        public AlignHorzEnum TextAlignHorz { get => Get("TextAlignHorz", AlignHorzEnum.Left); set => Set("TextAlignHorz", value); }
        public AlignVertEnum TextAlignVert { get => Get("TextAlignVert", AlignVertEnum.Top); set => Set("TextAlignVert", value); }
        public WritingMode WritingMode { get => Get("WritingMode", WritingMode.Horizontal); set => Set("WritingMode", value); }
        public bool WordWrap { get => Get("WordWrap", true); set => Set("WordWrap", value); }
        public float TextAngle { get => Get("TextAngle", 0f); set => Set("TextAngle", value); }
        public float LineSpacing { get => Get("LineSpacing", 100f); set => Set("LineSpacing", value); }
        public double TextIndent { get => Get("TextIndent", 0d); set => Set("TextIndent", value); }
        public TextFitMode TextFitMode { get => Get("TextFitMode", TextFitMode.None); set => Set("TextFitMode", value); }
        public TextPositionEnum TextPosition { get => Get("TextPosition", TextPositionEnum.Normal); set => Set("TextPosition", value); }
        public C1TextDecoration TextDecoration { get => Get("TextDecoration", C1TextDecoration.None); set => Set("TextDecoration", value); }
        public bool RightToLeft { get => Get("RightToLeft", false); set => Set("RightToLeft", value); }
        public float Rotation { get => Get("Rotation", 0f); set => Set("Rotation", value); }
        public ImageAlign ImageAlign { get => Get("ImageAlign", ImageAlign.Default); set => Set("ImageAlign", value); }
        public Thickness Padding { get => Get("Padding", new Thickness()); set => Set("Padding", value); }
        public Thickness Spacing { get => Get("Spacing", new Thickness()); set => Set("Spacing", value); }
        public string FontName { get => Get("FontName", "Arial"); set => Set("FontName", value); }
        public float FontSize { get => Get("FontSize", 9f); set => Set("FontSize", value); }
        public C1FontStyle FontStyle { get => Get("FontStyle", C1FontStyle.Normal); set => Set("FontStyle", value); }
        public C1FontWeight FontWeight { get => Get("FontWeight", C1FontWeight.Normal); set => Set("FontWeight", value); }
        public CultureInfo Culture { get => Get<CultureInfo>("Culture", null); set => Set("Culture", value); }
        public C1.Util.Font Font { get => Get<C1.Util.Font>("Font", null); set => Set("Font", value); }
        public Line ShapeLine { get => Get<Line>("ShapeLine", null); set => Set("ShapeLine", value); }
        public Color ShapeFillColor { get => Get("ShapeFillColor", Color.Transparent); set => Set("ShapeFillColor", value); }
        public C1Brush ShapeFillBrush { get => Get<C1Brush>("ShapeFillBrush", null); set => Set("ShapeFillBrush", value); }
        public IBorder Borders { get => Get<IBorder>("Borders", Border.Empty); set => Set("Borders", value); }
        public GrapeCity.Documents.Drawing.IImage BackgroundImage { get => Get<GrapeCity.Documents.Drawing.IImage>("BackgroundImage", null); set => Set("BackgroundImage", value); }
        public string BackgroundImageName { get => Get<string>("BackgroundImageName", null); set => Set("BackgroundImageName", value); }
        public ImageAlign BackgroundImageAlign { get => Get("BackgroundImageAlign", ImageAlign.Default); set => Set("BackgroundImageAlign", value); }
        public C1HyperlinkAttrs HyperlinkAttrs { get => Get("HyperlinkAttrs", new C1HyperlinkAttrs()); set => Set("HyperlinkAttrs", value); }
        public C1HyperlinkAttrs ActiveHyperlinkAttrs { get => Get("ActiveHyperlinkAttrs", new C1HyperlinkAttrs()); set => Set("ActiveHyperlinkAttrs", value); }
        public C1HyperlinkAttrs HoverHyperlinkAttrs { get => Get("HoverHyperlinkAttrs", new C1HyperlinkAttrs()); set => Set("HoverHyperlinkAttrs", value); }
        public C1HyperlinkAttrs VisitedHyperlinkAttrs { get => Get("VisitedHyperlinkAttrs", new C1HyperlinkAttrs()); set => Set("VisitedHyperlinkAttrs", value); }

        public Border GetBorder() => Borders as Border ?? Border.Empty;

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

    /// <summary>
    /// How a hyperlink looks in one of its states.
    /// </summary>
    public class C1HyperlinkAttrs
    {
        public Color ForeColor { get; set; }
        public bool? Underline { get; set; }
    }
}

namespace C1.Document
{
    /// <summary>
    /// Something painted with one background colour.
    /// </summary>
    public interface IC1Background
    {
        System.Drawing.Color GetColor();
    }

    public class Style : C1.Document.Export.Style, IC1Background
    {
        public Style()
        {
        }

        /// <summary>
        /// The colour of the style's solid brush, else its back colour.
        /// </summary>
        public System.Drawing.Color GetColor() => Brush is C1SolidBrush solid ? solid.Color : BackColor;

        public Style(Style parent)
        {
            Parents = parent;
        }

        /// <summary>
        /// The styles made for this document, whose parent this style is.
        /// </summary>
        public StyleList Children { get; } = new StyleList();
    }

    public class StyleList : List<Style>
    {
    }

    public enum C1FontStyle
    {
        Normal,
        Italic,
        Oblique,
    }

    public enum C1FontWeight
    {
        Normal,
        DemiBold,
        Bold,
        ExtraBold,
        Thin,
        ExtraLight,
        Light,
        SemiLight,
        Medium,
        Black,
        ExtraBlack,
        SemiBold = DemiBold,
    }

    [Flags]
    public enum C1TextDecoration
    {
        None = 0,
        Underline = 1,
        Strikethrough = 2,
        Strikeout = Strikethrough,
    }

    public enum TextPositionEnum
    {
        Normal,
        Superscript,
        Subscript,
    }

    /// <summary>
    /// How an image is placed in its area.
    /// </summary>
    public interface IImageAlign
    {
        ImageAlignHorzEnum AlignHorz { get; }
        ImageAlignVertEnum AlignVert { get; }
    }

    public struct ImageAlign : IEquatable<ImageAlign>, IImageAlign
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

        /// <summary>
        /// Fills the target rectangle exactly, without keeping the aspect ratio.
        /// </summary>
        public static ImageAlign StretchImage => new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, true, true, false, false, false);

        public ImageAlignHorzEnum AlignHorz { get; set; }
        public ImageAlignVertEnum AlignVert { get; set; }
        public bool StretchHorz { get; set; }
        public bool StretchVert { get; set; }
        public bool KeepAspectRatio { get; set; }
        public bool TileHorz { get; set; }
        public bool TileVert { get; set; }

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
