using System.Linq;
using System.Windows;
using IRenderer = C1.WPF.Document.IPrimitiveContext;
using C1.WPF.Document.Serialization;

namespace C1.WPF.Document
{
    /// <summary>
    /// Defines a class that specifies the alignment settings for image
    /// elements.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ImageAlign : VisualPrimitive, IImageAlign
    {
        #region object model

        /// <summary>
        /// These defaults must match ShouldSerialize below and the values given to the writer, or
        /// saved files will omit or repeat values.
        /// </summary>
        const ImageAlignHorzEnum DefaultAlignHorz = ImageAlignHorzEnum.Left;
        const ImageAlignVertEnum DefaultAlignVert = ImageAlignVertEnum.Top;
        const bool DefaultStretchHorz = false;
        const bool DefaultStretchVert = false;
        const bool DefaultKeepAspectRatio = false;
        const bool DefaultTileHorz = false;
        const bool DefaultTileVert = false;

        /// <summary>
        /// These shared instances are mutable; changing one through its setters alters every user
        /// of it.
        /// </summary>
        internal static readonly ImageAlign DefaultAlign = new ImageAlign();
        internal static readonly ImageAlign CenterAlign = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, false, false, false, false, false);
        internal static readonly ImageAlign CenterStretchAlign = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, false, false, false);

        /// <summary>
        /// Each boolean option takes one bit of flags; new options need a bit not yet used.
        /// </summary>
        const int FlagNone = 0, FlagStretchHorz = 1 << 0, FlagStretchVert = 1 << 1, FlagKeepAspectRatio = 1 << 2, FlagTileHorz = 1 << 3, FlagTileVert = 1 << 4;

        #endregion

        #region Serialization
        private static readonly PropsTable<ImageAlign> propsTable = new ImageAlignPropsTable();
        class ImageAlignPropsTable : PropsTable<ImageAlign>
        {
            const string
                AlignHorzName = "AlignHorz",
                AlignVertName = "AlignVert",
                StretchHorzName = "StretchHorz",
                StretchVertName = "StretchVert",
                KeepAspectRatioName = "KeepAspectRatio",
                TileHorzName = "TileHorz",
                TileVertName = "TileVert";
            public ImageAlignPropsTable()
            {
                RegisterProp(AlignHorzName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteEnum(AlignHorzName, align.horzAlign, DefaultAlignHorz); }, delegate (C1ReaderBase reader, ImageAlign align) { align.horzAlign = reader.ReadEnum<ImageAlignHorzEnum>(); });
                RegisterProp(AlignVertName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteEnum(AlignVertName, align.vertAlign, DefaultAlignVert); }, delegate (C1ReaderBase reader, ImageAlign align) { align.vertAlign = reader.ReadEnum<ImageAlignVertEnum>(); });
                // Booleans are written through their properties but read straight into the
                // matching bit of flags.
                RegisterProp(StretchHorzName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteBool(StretchHorzName, align.StretchHorz, DefaultStretchHorz); }, delegate (C1ReaderBase reader, ImageAlign align) { reader.ReadFlag(ref align.flags, FlagStretchHorz); });
                RegisterProp(StretchVertName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteBool(StretchVertName, align.StretchVert, DefaultStretchVert); }, delegate (C1ReaderBase reader, ImageAlign align) { reader.ReadFlag(ref align.flags, FlagStretchVert); });
                RegisterProp(KeepAspectRatioName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteBool(KeepAspectRatioName, align.KeepAspectRatio, DefaultKeepAspectRatio); }, delegate (C1ReaderBase reader, ImageAlign align) { reader.ReadFlag(ref align.flags, FlagKeepAspectRatio); });
                RegisterProp(TileHorzName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteBool(TileHorzName, align.TileHorz, DefaultTileHorz); }, delegate (C1ReaderBase reader, ImageAlign align) { reader.ReadFlag(ref align.flags, FlagTileHorz); });
                RegisterProp(TileVertName, delegate (C1WriterBase writer, ImageAlign align) { writer.WriteBool(TileVertName, align.TileVert, DefaultTileVert); }, delegate (C1ReaderBase reader, ImageAlign align) { reader.ReadFlag(ref align.flags, FlagTileVert); });
            }
        }
        #endregion

        ImageAlignHorzEnum horzAlign;
        ImageAlignVertEnum vertAlign;
        int flags;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageAlign"/> class.
        /// </summary>
        public ImageAlign()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageAlign"/> class.
        /// </summary>
        /// <param name="alignHorz">The horizontal alignment.</param>
        /// <param name="alignVert">The vertical alignment.</param>
        /// <param name="stretchHorz">A value indicating whether to stretch the image horizontally.</param>
        /// <param name="stretchVert">A value indicating whether to stretch the image vertically.</param>
        /// <param name="keepAspectRatio">A value indicating whether to maintain aspect ratio when stretching.</param>
        /// <param name="tileHorz">A value indicating whether to tile the image horizontally.</param>
        /// <param name="tileVert">A value indicating whether to tile the image vertically.</param>
        public ImageAlign(ImageAlignHorzEnum alignHorz, ImageAlignVertEnum alignVert, bool stretchHorz, bool stretchVert, bool keepAspectRatio, bool tileHorz, bool tileVert)
        {
            horzAlign = alignHorz;
            vertAlign = alignVert;
            // Flags start empty, so only the options passed as true are set.
            flags = FlagNone;
            if (stretchHorz)
                flags |= FlagStretchHorz;
            if (stretchVert)
                flags |= FlagStretchVert;
            if (keepAspectRatio)
                flags |= FlagKeepAspectRatio;
            if (tileHorz)
                flags |= FlagTileHorz;
            if (tileVert)
                flags |= FlagTileVert;
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return propsTable;
        }

        internal bool ShouldSerialize()
        {
            // Left, Top and an empty flag set are the defaults; anything else is saved.
            return horzAlign != ImageAlignHorzEnum.Left || vertAlign != ImageAlignVertEnum.Top || flags != FlagNone;
        }

        bool GetFlag(int flag)
        {
            return (flags & flag) != 0;
        }

        /// <summary>
        /// Setting or clearing a single bit leaves the other options unchanged.
        /// </summary>
        void SetFlag(int flag, bool value)
        {
            if (value)
                flags |= flag;
            else
                flags &= ~flag;
        }

        /// <summary>
        /// Assigns the property values from one <see cref="IImageAlign"/> instance
        /// to another.
        /// </summary>
        /// <param name="source">The source instance to assign from.</param>
        internal void AssignFrom(IImageAlign source)
        {
            // The source is read through the interface, so any IImageAlign works, not just
            // ImageAlign.
            horzAlign = source.AlignHorz;
            vertAlign = source.AlignVert;
            SetFlag(FlagStretchHorz, source.StretchHorz);
            SetFlag(FlagStretchVert, source.StretchVert);
            SetFlag(FlagKeepAspectRatio, source.KeepAspectRatio);
            SetFlag(FlagTileHorz, source.TileHorz);
            SetFlag(FlagTileVert, source.TileVert);
        }

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        public override int GetHashCodeInt()
        {
            // XOR of the enum values and flags: equal settings hash equally, though distinct
            // settings may collide.
            return (int)horzAlign ^ (int)vertAlign ^ flags;
        }

        /// <summary>
        /// Creates the same image align object.
        /// </summary>
        public override VisualPrimitive CreateSame()
        {
            return new ImageAlign();
        }

        /// <summary>
        /// Assigns the property values from one <see cref="VisualPrimitive"/> instance to another.
        /// </summary>
        /// <param name="source">The source primitive to assign from.</param>
        public override void AssignFrom(VisualPrimitive source)
        {
            ImageAlign align = source as ImageAlign;
            // A source of another type is ignored, leaving this object unchanged.
            if (align == null)
                return;
            horzAlign = align.horzAlign;
            vertAlign = align.vertAlign;
            // The flag word is copied whole, so all five options come across together.
            flags = align.flags;
        }

        /// <summary>
        /// Compares the image align object to another to determine whether the objects are equivalent.
        /// </summary>
        /// <param name="v">Another image align object to compare to.</param>
        /// <returns>true if the objects are equivalent; otherwise, false.</returns>
        public override bool Compare(VisualPrimitive v)
        {
            var align = v as ImageAlign;
            return align != null && horzAlign == align.horzAlign && vertAlign == align.vertAlign && flags == align.flags;
        }

        /// <summary>
        /// Returns element name in ToString() method.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{{AlignHorz: {0}, AlignVert: {1}, StretchHorz: {2}, StretchVert: {3}, KeepAspectRatio: {4}, TileHorz: {5}, TileVert: {6}}}", AlignHorz, AlignVert, StretchHorz, StretchVert, KeepAspectRatio, TileHorz, TileVert);
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        public ImageAlignHorzEnum AlignHorz
        {
            get { return horzAlign; }
            // These setters raise no change notification, unlike the Border properties.
            set { horzAlign = value; }
        }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        public ImageAlignVertEnum AlignVert
        {
            get { return vertAlign; }
            set { vertAlign = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to stretch the image horizontally.
        /// </summary>
        public bool StretchHorz
        {
            get { return GetFlag(FlagStretchHorz); }
            set { SetFlag(FlagStretchHorz, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to stretch the image vertically.
        /// </summary>
        public bool StretchVert
        {
            get { return GetFlag(FlagStretchVert); }
            set { SetFlag(FlagStretchVert, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to maintain aspect ratio when stretching.
        /// </summary>
        public bool KeepAspectRatio
        {
            get { return GetFlag(FlagKeepAspectRatio); }
            set { SetFlag(FlagKeepAspectRatio, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to tile the image horizontally.
        /// </summary>
        public bool TileHorz
        {
            get { return GetFlag(FlagTileHorz); }
            set { SetFlag(FlagTileHorz, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to tile the image vertically.
        /// </summary>
        public bool TileVert
        {
            get { return GetFlag(FlagTileVert); }
            set { SetFlag(FlagTileVert, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether alignment is best fit.
        /// </summary>
        public bool BestFit
        {
            get
            {
                // Best fit means both stretch bits and the aspect ratio bit are set at once.
                return StretchHorz && StretchVert && KeepAspectRatio;
            }
            set
            {
                // Nothing changes when the requested state already holds.
                if (BestFit != value)
                {
                    if (value)
                    {
                        SetFlag(FlagStretchHorz, true);
                        SetFlag(FlagStretchVert, true);
                        SetFlag(FlagKeepAspectRatio, true);
                    }
                    else
                        SetFlag(FlagKeepAspectRatio, false);
                }
            }
        }

    }
}
