/*
 * Holds a picture (a static object or a data-bound value) together with how it is aligned and
 * scaled, and turns it into an image brick when the report renders. The Picture setter keeps the
 * raw value and wraps it in a PictureHolder built with the report's base path; the PictureHolder
 * getter builds that wrapper lazily when none exists. While rendering, InternalBuildBrick builds
 * the cached style if needed, has the holder calculate its value against the render document's
 * dictionary, and gives the render object either a cache-key name or the image itself; AfterRender
 * then drops the holder's cache key. A static props table writes and reads alignment, scale and
 * picture.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using C1.Interop;
using C1.Report.Rendering;
using C1.Document;
using C1.Document.Serialization;

namespace C1.Report
{
    /// <summary>
    /// Defines a field that contains graphic image and can be bound to data.
    /// </summary>
    public class ImageField : FieldBase
    {
        /// <summary>
        /// Resolves m_picture into an image; built on demand by the PictureHolder getter or the
        /// Picture setter, or assigned directly (deserialization, AssignFrom).
        /// </summary>
        private PictureHolder m_pictureHolder;
        private PictureAlignEnum m_pictureAlign;
        private PictureScaleEnum m_pictureScale;
        /// <summary>
        /// Raw value given to Picture; the Picture getter returns it ahead of the holder.
        /// </summary>
        private object m_picture;

        #region PropsTable

        /// <summary>
        /// One table shared by every ImageField; GetPropsTable returns it to the serializer.
        /// </summary>
        private static ImageFieldPropsTable sm_props = new ImageFieldPropsTable();

        private class ImageFieldPropsTable : FieldBase.PropsTable<ImageField>
        {
            const string c_Picture = "Picture";
            const string c_PictureAlign = "PictureAlign";
            const string c_PictureScale = "PictureScale";

            protected internal ImageFieldPropsTable()
            {
                this.RegisterProp(c_PictureAlign, delegate(C1.Document.Serialization.C1WriterBase w, ImageField o)
                {
                    w.WriteEnum(c_PictureAlign, o.m_pictureAlign, DefaultPictureAlign);
                }, delegate(C1.Document.Serialization.C1ReaderBase r, ImageField o)
                {
                    // The reader sets the backing field directly, so loading neither calls
                    // ResetStyle nor raises OnPropertyChanged the way the PictureAlign setter
                    // does.
                    o.m_pictureAlign = r.ReadEnum<PictureAlignEnum>();
                });
                 
                this.RegisterProp(c_PictureScale, delegate(C1.Document.Serialization.C1WriterBase w, ImageField o)
                {
                    w.WriteEnum(c_PictureScale, o.m_pictureScale, DefaultPictureScale);
                }, delegate(C1.Document.Serialization.C1ReaderBase r, ImageField o)
                {
                    o.m_pictureScale = r.ReadEnum<PictureScaleEnum>();
                });

                // The picture is written only when ShouldSerializePicture agrees; on read a fresh
                // holder is created and filled, while m_picture stays untouched, so Picture then
                // returns the holder.
                this.RegisterProp(c_Picture, delegate(C1.Document.Serialization.C1WriterBase w, ImageField o)
                {
                    if (o.ShouldSerializePicture())
                    {
                        w.WriteObject(c_Picture, o.PictureHolder);
                    }
                }, delegate(C1.Document.Serialization.C1ReaderBase r, ImageField o)
                {
                    o.PictureHolder = new PictureHolder();
                    r.ReadObject(o.PictureHolder);
                });
            }
        }


        #endregion PropsTable


        #region Rendering

        /// <summary>
        /// Extends the base style key with alignment and scale, so fields that differ only in these
        /// get separate cached styles.
        /// </summary>
        internal class ImageFieldStyleKey : FieldBase.StyleKey
        {
            public PictureAlignEnum PictureAlign2;
            public PictureScaleEnum PictureScale2;

            public override void BuildStyle(Style style)
            {
                base.BuildStyle(style);
                // Scale and alignment are merged into the single ImageAlign value the render style
                // understands.
                ImageAlign imageAlign = Utils.PicturePropsToImageAlign(PictureScale2, PictureAlign2);
                style.ImageAlign = imageAlign;
            }

            public override bool Equals(object obj)
            {
                ImageFieldStyleKey style;
                if (null == (style = obj as ImageFieldStyleKey)) { return false; }
                // Keys match only when the base parts and both enum values match.
                return base.Equals(obj) && PictureAlign2 == style.PictureAlign2 && PictureScale2 == style.PictureScale2;
            }

            public override int GetHashCode()
            {
                // XOR of the base hash with both enum values; keys that are Equal give equal
                // hashes.
                return base.GetHashCode() ^ ((int)PictureAlign2) ^ ((int)PictureScale2);
            }
        }

        /// <summary>
        /// Fills the base key parts first, adds the picture settings, then hands the key to the
        /// style cache; InternalBuildBrick reads m_StyleCache.Style right after this.
        /// </summary>
        private void BuildStyleKey()
        {
            ImageFieldStyleKey key = new ImageFieldStyleKey();
            BuildStyleKey(key);
            key.PictureAlign2 = PictureAlign;
            key.PictureScale2 = PictureScale;
            m_StyleCache.BuildStyle(key);
        }

        protected internal override void AfterRender()
        {
            base.AfterRender();
            // Uses the property getter, which may build a holder from m_picture if none exists
            // yet.
            if (PictureHolder != null)
            {
                PictureHolder.ClearCacheKey();
            }
        }

        /// <summary>
        /// Builds an ImageBrick for the field.
        /// </summary>
        /// <returns>Reference to the created brick.</returns>
        protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
        {
            // The render object and its fragment are attached to the parent subsection's object
            // and fragment trees, so the image appears in the subsection's layout.
            ImageBrick brick = new ImageBrick(this);
            brick.RenderObject = new RenderImage();
            brick.RenderFragment = new RenderImageFragment(brick.RenderObject);
            subSectionBrick.RenderObject.ChildObjects.Add(brick.RenderObject);
            subSectionBrick.RenderFragment.ChildFragments.Add(brick.RenderFragment);

            brick.SplitHorzBehavior = SplitHorzBehavior;
            brick.SplitVertBehavior = SplitVertBehavior;

            // The style is built once and reused until ResetStyle clears it (PictureAlign and
            // PictureScale setters do so).
            if (m_StyleCache.Style == null)
            {
                BuildStyleKey();
            }

            brick.RenderObject.Style.Parents = m_StyleCache.Style;
            // With PictureScaleEnum.Hide the picture is never loaded; the brick stays empty but
            // still takes m_RenderBounds.
            if (this.PictureHolder != null && this.m_pictureScale != PictureScaleEnum.Hide)
            {
                this.PictureHolder.CalculateValue(this.ParentReport, this.ParentReport.RenderDocument.Dictionary);
                // A non-empty cache key wins and the image is referenced by name; otherwise the
                // image object is set; if both are missing the render object gets no image.
                if (!string.IsNullOrEmpty(this.PictureHolder.CacheKey))
                {
                    brick.RenderObject.ImageName = this.PictureHolder.CacheKey;
                }
                else if (this.PictureHolder.Image != null)
                {
                    brick.RenderObject.Image = this.PictureHolder.Image;
                }
            }
            brick.Bounds = m_RenderBounds;
            return brick;
        }
        /// <summary>
        /// The style is rebuilt only if it was reset after the brick was built; otherwise the brick
        /// is left unchanged.
        /// </summary>
        protected override void InternalRefreshBrick(FieldBrickBase brick)
        {
            if (m_StyleCache.Style == null)
            {
                BuildStyleKey();
                brick.RenderObject.Style.Parents = m_StyleCache.Style;
            }
        }

        protected override double GetContentAutoHeight(double width)
        {
            double autoWidth, autoHeight;
            GetContentAutoSize(width, null, out autoWidth, out autoHeight);
            return autoHeight;
        }
        protected override double GetContentAutoWidth(double height)
        {
            double autoWidth, autoHeight;
            GetContentAutoSize(null, height, out autoWidth, out autoHeight);
            return autoWidth;
        }

        protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
        {
            GetContentAutoSize(null, null, out autoWidth, out autoHeight);
        }

        /// <summary>
        /// When both sizes are given they are returned as they are and the picture is not loaded.
        /// Otherwise the image's natural size fills each missing size, and a missing holder or
        /// image gives zero. Example: width 100, height null, image 40×30 gives autoWidth 100,
        /// autoHeight 30.
        /// </summary>
        private void GetContentAutoSize(double? width, double? height, out double autoWidth, out double autoHeight)
        {
            C1.Interop.Size sz = C1.Document.Utils.ZeroSize;
            if (width == null || height == null)
            {
                if (PictureHolder != null)
                {
                    // Dereferences ParentReport and its RenderDocument, so the field must belong
                    // to a report that is rendering.
                    PictureHolder.CalculateValue(this.ParentReport, this.ParentReport.RenderDocument.Dictionary);
                    if (PictureHolder.Image != null)
                    {
                        sz = Utils.GetImageSize(PictureHolder.Image);
                    }
                }
            }
            autoWidth = width != null ? width.Value : sz.Width;
            autoHeight = height != null ? height.Value : sz.Height;
        }

        #endregion Rendering

        #region Serialization

        private bool ShouldSerializePicture()
        {
            // Calling PictureHolder here may build the holder from m_picture as a side effect.
            return PictureHolder != null && PictureHolder.ShouldSerialize();
        }

        private void Reset()
        {
            // Only the holder is cleared; m_picture is kept, so the next PictureHolder read
            // rebuilds a holder from it.
            PictureHolder = null;
        }
        
        protected override IC1PropsTable GetPropsTable()
        {
            return sm_props;
        }

        #endregion

        #region Data properties

        /// <summary>
        /// Gets or sets the image static or bound to data.
        /// </summary>
        /// <remarks>
        /// The image could be bound to both DataView and DataRow rather than its sources.
        /// In case image is bound to DataRow it can be full image or path to image file.
        /// The default is null.
        /// </remarks>
        [C1Category("Image")]
        [C1Description("ImageField.Picture", "The static or databound picture to display in the field.")]
        public virtual Object Picture
        {
            get
            {
                // Gives the raw value when one was set, else the holder (for example after
                // loading, where only the holder is filled).
                return m_picture ?? m_pictureHolder;       
            }
            set
            {
                // Returns early, without a change notification, when PictureHolder.IsSameAs
                // reports the value matches the current holder.
                if (PictureHolder.IsSameAs(m_pictureHolder, value))
                {
                    return;
                }
                m_picture = value;
                // Without a parent report the holder is dropped; the getter rebuilds it from
                // m_picture on the next read.
                if (ParentReport != null)
                {
                    m_pictureHolder = PictureHolder.FromObject(m_picture, FlexReport.GetActualBasePath(ParentReport), ParentReport);
                }
                else
                {
                    m_pictureHolder = null;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Specifies a holder object for picture.
        /// </summary>
        public PictureHolder PictureHolder
        {
            get
            {
                if (m_pictureHolder == null)
                {
                    // Built again whenever the backing field is null, using ParentReport for the
                    // base path.
                    m_pictureHolder = PictureHolder.FromObject(m_picture, FlexReport.GetActualBasePath(ParentReport), ParentReport);
                }
                return m_pictureHolder;
            }
            set
            {
                m_pictureHolder = value;
            }
        }

        #endregion Data properties


        #region Layout properties

        /// <summary>
        /// Matches the DefaultValue attribute and is passed to WriteEnum as the default during
        /// serialization.
        /// </summary>
        private const PictureAlignEnum DefaultPictureAlign = PictureAlignEnum.LeftTop;
        /// <summary>
        /// Gets or sets a value indicating how the image is aligned within the field.
        /// </summary>
        [DefaultValue(PictureAlignEnum.LeftTop)]
        [C1Category("Image")]
        [C1Description("ImageField.PictureAlign", "Determines how image is aligned within the field.")]
        public PictureAlignEnum PictureAlign
        {
            get
            {
                return m_pictureAlign;
            }
            set
            {
                if (m_pictureAlign == value)
                {
                    return;
                }
                m_pictureAlign = value;
                // Alignment is part of the style key, so the cached style is cleared and rebuilt
                // on the next brick build or refresh.
                ResetStyle();
                OnPropertyChanged();
            }
        }

        private const PictureScaleEnum DefaultPictureScale = PictureScaleEnum.Clip;
        /// <summary>
        /// Gets or sets a value indicating how the image is scaled.
        /// </summary>
        [DefaultValue(PictureScaleEnum.Clip)]
        [C1Category("Image")]
        [C1Description("ImageField.PictureScale", "Determines how image is scaled within the field.")]
        public PictureScaleEnum PictureScale
        {
            get
            {
                return m_pictureScale;
            }
            set
            {
                if (m_pictureScale == value)
                {
                    return;
                }
                m_pictureScale = value;
                // Scale is also part of the style key, hence the same reset as for alignment.
                ResetStyle();
                OnPropertyChanged();
            }
        }

        #endregion Layout properties

        #region Copy/paste

        /// <summary>
        /// Assigns properties and fields to another instance of the object.
        /// </summary>
        /// <param name="source">The object to read properties and fields from.</param>
        /// <param name="assignName">A value indicating whether the name should be assigned.</param>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);
            ImageField imageField = source as ImageField;
            // The source must be an ImageField, since the cast result is used without a check; the
            // holder goes through PictureHolder.Assign into the backing field by reference, and
            // m_picture is not copied.
            PictureHolder.Assign(ref this.m_pictureHolder, imageField.PictureHolder);
            this.m_pictureAlign = imageField.m_pictureAlign;
            this.m_pictureScale = imageField.m_pictureScale;
        }

        #endregion Copy/paste
    }
}
