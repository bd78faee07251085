/*
 * Base for items placed inside a ParagraphField: each item carries a background brush and a
 * hyperlink, builds a render object for the paragraph, and can serialize itself. An item has no
 * report of its own; ParentReport is read through Owner and cannot be set. Rendering runs
 * BeforeRender, which creates the style cache from the render document's style children, then
 * BuildRenderObject, then AfterRender, which drops the cache and lets the hyperlink clean up.
 * Subclasses supply text, format, props table and render object through the abstract members.
 * Replacing the background brush, or the brush raising PropertyChanged, resets the cached style
 * and raises the item's change notification.
 */
using System;
using System.Drawing;
using System.Text;
using C1.Interop;
using C1.Report.Rendering;
using C1.Report.Serialization;
using C1.Document;
using System.ComponentModel;
using C1.Report.ScriptEngine;
using C1.Document.Serialization;
using System.Xml;

namespace C1.Report
{
    /// <summary>
    /// Provides base functionality for paragraph contents.
    /// </summary>
    public abstract class ParagraphItem : ReportObject, IScriptContextProvider
    {
        /// <summary>
        /// Set through Owner; while null, ParentReport is null as well.
        /// </summary>
        private ParagraphField m_owner;
        private C1.Document.C1Brush m_background;
        private ReportHyperlink m_hyperlink;
        /// <summary>
        /// Exists only between BeforeRender and AfterRender; ResetStyle tolerates it being null.
        /// </summary>
        internal StyleCache styleCache;

        #region ctor
        /// <summary>
        /// Initializes a new instance of the ParagraphItem class.
        /// </summary>
        public ParagraphItem()
        {
            // Default is a transparent solid brush, subscribed so edits inside the brush also
            // invalidate the style.
            m_background = new C1.Document.C1SolidBrush(TransparentColor);
            m_background.PropertyChanged += m_background_PropertyChanged;
            // The hyperlink is told which item owns it.
            m_hyperlink = new ReportHyperlink { Owner = this };
        }

        private bool ShouldSerializeHyperlink()
        {
            return m_hyperlink.ShouldSerialize();
        }
        private void ResetHyperlink()
        {
            m_hyperlink.Reset();
        }
        /// <summary>
        /// Same handler the Background setter moves between brushes and the props table reader
        /// passes to ReadBrush.
        /// </summary>
        void m_background_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ResetStyle();
            OnPropertyChanged();
        }
        #endregion Initialization

        /// <summary>
        /// Empty hook that subclasses can override; it is called when a script result changes the
        /// item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDataPropertyChanged()
        {
        }

        #region Rendering
        internal virtual void BeforeRender()
        {
            // ParentReport is null for an item with no Owner, so this must only run on an owned
            // item of a rendering report.
            styleCache = new StyleCache(ParentReport.RenderDocument.Style.Children);
        }

        internal virtual void AfterRender()
        {
            styleCache = null;
            m_hyperlink.AfterRender();
        }

        internal virtual void ResetStyle()
        {
            if (styleCache != null)
            {
                styleCache.ResetStyle();
            }
        }
        internal virtual void ResetState()
        {
            m_hyperlink.ResetValue();
        }

        /// <summary>
        /// Key by which items with equal brushes, as judged by VisualPrimitive.Compare, share one
        /// cached style.
        /// </summary>
        internal class ParagraphItemStyleKey : StyleKeyBase
        {
            public C1.Document.C1Brush Brush;
            public override int GetHashCode()
            {
                return Brush.GetHashCodeInt();
            }
            public override bool Equals(object obj)
            {
                ParagraphItemStyleKey ak = obj as ParagraphItemStyleKey;
                if (ak == null) { return false; }
                return VisualPrimitive.Compare(Brush, ak.Brush);
            }

            public override void BuildStyle(Document.Style style)
            {
                // The key keeps its own clone instead of the item's live Background; a solid brush
                // only sets BackColor, any other brush is assigned whole.
                Brush = (C1Brush)Brush.Clone();
                if (Brush is C1SolidBrush)
                {
                    style.BackColor = ((C1SolidBrush)Brush).Color;
                }
                else
                {
                    style.Brush = Brush;
                }
            }
        }

        internal virtual void BuildStyleKey(ParagraphItemStyleKey key)
        {
            // Stores the live brush; BuildStyle replaces it with a clone.
            key.Brush = Background;
        }

        internal RenderParagraphObject BuildRenderObject(RenderParagraphFragment f)
        {
            RenderParagraphObject ret = CreateRenderObject(f);
            // The subclass creates the object, and the hyperlink is built from its current state.
            ret.Hyperlink = m_hyperlink.Build();
            return ret;
        }

        internal abstract C1.Document.Serialization.IC1PropsTable GetPropsTable2();
        internal abstract string GetText();
        internal abstract Document.Util.C1TextFormat? GetTextFormat();
        internal abstract RenderParagraphObject CreateRenderObject(RenderParagraphFragment f);
        internal abstract void InitializeRenderObject(RenderParagraphObject ret);
        #endregion Rendering

        #region Serialization

        /// <summary>
        /// Props tables stack by inheritance: hyperlink here, background added in the derived table
        /// below.
        /// </summary>
        internal class HyperlinkPropsTable<T> : ReportObject.PropsTable<T> 
            where T : ParagraphItem
        {
            const string c_Hyperlink = "Hyperlink";

            public HyperlinkPropsTable()
            {
                this.RegisterProp(c_Hyperlink, delegate(C1.Document.Serialization.C1WriterBase w, T o)
                {
                    if (o.ShouldSerializeHyperlink())
                    {
                        w.WriteObject(c_Hyperlink, o.m_hyperlink);
                    }
                }, delegate(C1.Document.Serialization.C1ReaderBase r, T o)
                {
                    // Reads into the existing hyperlink object, so the Owner set in the
                    // constructor is kept.
                    r.ReadObject(o.m_hyperlink);
                });
            }
        }

        internal class BackgroundPropsTable<T> : HyperlinkPropsTable<T>
            where T : ParagraphItem
        {
            const string c_Background = "Background";

            public BackgroundPropsTable()
            {
                this.RegisterProp(c_Background, delegate(C1.Document.Serialization.C1WriterBase w, T o)
                {
                    w.WriteBrush(c_Background, o.m_background, TransparentColor);
                }, delegate(C1.Document.Serialization.C1ReaderBase r, T o)
                {
                    // The field is passed by reference together with the change handler, so the
                    // reader can replace the brush directly instead of through the Background
                    // setter.
                    r.ReadBrush(ref o.m_background, o.m_background_PropertyChanged);
                });
            }
        }

        /// <summary>
        /// Adapter that lets the serializer process an item through its subclass's props table;
        /// ReadProp does nothing.
        /// </summary>
        private class ParagraphItemSerializable : IC1Serializable
        {
            public ParagraphItem Item;

            public void Serialize(C1WriterBase w)
            {
                Item.GetPropsTable2().Serialize(w, Item);
            }

            public void Deserialize(C1ReaderBase r)
            {
                Item.GetPropsTable2().Deserialize(r, Item);
            }

            public void ReadProp(C1ReaderBase r)
            {
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WriteDataToString()
        {
            // Produces an XML string whose root element is "PI", using the parent report's base
            // path.
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, null))
            {
                C1ReportSerializer serializer = new C1ReportSerializer();
                serializer.BasePath = FlexReport.GetActualBasePath(this.ParentReport);
                ParagraphItemSerializable helper = new ParagraphItemSerializable();
                helper.Item = this;
                serializer.Serialize(writer, helper, "PI");
            }
            return sb.ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadFromString(string data)
        {
            // Counterpart of WriteDataToString: the root's first child is deserialized onto this
            // existing instance through its props table.
            XDocumentWrapper doc = XDocumentWrapper.FromString(data);
            C1ReportSerializer serializer = new C1ReportSerializer();
            serializer.BasePath = FlexReport.GetActualBasePath(this.ParentReport);

            ParagraphItemSerializable helper = new ParagraphItemSerializable();
            helper.Item = this;
            serializer.Deserialize(doc.Root.GetFirstChild(), helper);
        }
        #endregion Serialization

        #region Copy/paste
        /// <summary>
        /// Assigns properties and fields to another instance of the object.
        /// </summary>
        /// <param name="source">The object to read properties and fields from.</param>
        /// <param name="assignName">A value indicating whether the name should be assigned.</param>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);
            ParagraphItem item = source as ParagraphItem;
            if (item != null)
            {
                m_hyperlink.AssignFrom(item.m_hyperlink);
                // Cloned so the two items do not share one brush; the setter moves the change
                // subscription.
                this.Background =
                    (C1.Document.C1Brush)item.Background.Clone();
            }
        }
        #endregion Copy/paste

        /// <summary>
        /// Specifies the paragraph field instance that contains the current item.
        /// </summary>
        [Browsable(false)]
        public virtual ParagraphField Owner
        {
            get
            {
                return m_owner;
            }
            set
            {
                m_owner = value;
            }
        }

        /// <summary>
        /// Specifies the report that contains the paragraph item.
        /// </summary>
        public override FlexReport ParentReport
        {
            get
            {
                if (m_owner != null)
                {
                    return m_owner.ParentReport;
                }
                return null;
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            set
            {
                // The report always comes from Owner, so setting it always throws.
                throw new InvalidOperationException();
            }
        }

        internal const string TransparentName = "Transparent";
        /// <summary>
        /// Default background; also the value against which the background brush is written.
        /// </summary>
        internal static readonly Color TransparentColor = C1.Interop.C1Colors.Transparent;

        /// <summary>
        /// Gets or sets the background of the paragraph item.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("ParagraphItem.Background", "Specifies the background of the paragraph item.")]
        public C1.Document.C1Brush Background
        {
            get
            {
                return m_background;
            }
            set
            {
                // Null throws; the same instance does nothing; otherwise the handler is moved from
                // the old brush to the new, so edits to the old brush no longer touch this item.
                if (value == null) { throw new ArgumentException(); }
                if (m_background == value) { return; }
                m_background.PropertyChanged -= m_background_PropertyChanged;
                m_background = value;
                m_background.PropertyChanged += m_background_PropertyChanged;
                ResetStyle();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the background color of the paragraph item.
        /// </summary>
        [DefaultValue(typeof(Color), TransparentName)]
        [C1Category("Appearance")]
        [C1Description("ParagraphItem.BackColor", "Specifies the background color of the paragraph item.")]
        public Color BackColor
        {
            get
            {
                // Any non-solid brush reports Transparent.
                C1SolidBrush solid = Background as C1SolidBrush;
                if (solid != null)
                {
                    return solid.Color;
                }
                return TransparentColor;
            }
            set
            {
                C1SolidBrush brush = Background as C1SolidBrush;
                // A non-solid background is replaced by a new solid brush through the setter; a
                // solid brush gets its color changed in place.
                if (brush == null)
                {
                    this.Background = new C1SolidBrush(value);
                    return;
                }
                brush.Color = value;
            }
        }

        /// <summary>
        /// Gets the hyperlink that the ParagraphItem should navigate to.
        /// </summary>
        [C1Category("Navigation")]
        [C1Description("ParagraphItem.Hyperlink", "Specifies the hyperlink associated with the current item.")]
        public ReportHyperlink Hyperlink
        {
            get
            {
                return m_hyperlink;
            }
        }

        #region IScriptContextProvider Members
        ReportScriptContextBase IScriptContextProvider.ScriptContext
        {
            get
            {
                // Needs an Owner, because ParentReport is null otherwise.
                return this.ParentReport.ScriptContext;
            }
        }

        void IScriptContextProvider.OnChanged(object result)
        {
            // A script result raises the general change notification and then the data-change
            // hook.
            OnPropertyChanged();
            
            OnDataPropertyChanged();

        }

        #endregion
    }
}
