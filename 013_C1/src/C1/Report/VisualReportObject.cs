/*
 * Holds the appearance and navigation state shared by report objects that draw into a rendered
 * document: a border, a background brush, two border split modes, an outline label, an outline
 * parent name and a bookmark. Changes to the border or background, whether the object is replaced
 * or raises its own PropertyChanged, reset the style cache and then raise this object's property
 * change. BeforeRender must run first to build the style cache, and AfterRender discards it and
 * deinitializes the two script values. The nested PropsTable registers a writer and a reader for
 * each of these fields, keyed by property name.
 */
using System;
using System.Drawing;
using C1.Report.ScriptEngine;
using System.ComponentModel;
using C1.Report.Rendering;
using C1.Interop;

namespace C1.Report
{
    // common abstract base class for report objects that actually render something into a fixed document
    public abstract class VisualReportObject : ReportObject, IScriptContextProvider
    {
        #region Style cache handling

        /// <summary>
        /// Built in BeforeRender and set back to null in AfterRender, so it exists only during a
        /// render pass.
        /// </summary>
        protected C1.Report.Rendering.StyleCache m_StyleCache;

        protected internal virtual void BeforeRender()
        {
            // Needs ParentReport and its RenderDocument to be set; each render pass gets a fresh
            // cache over the document's child styles.
            m_StyleCache = new StyleCache(ParentReport.RenderDocument.Style.Children);
        }

        protected internal virtual void AfterRender()
        {
            // Dropping the cache makes later border or background edits skip the style reset until
            // the next BeforeRender.
            m_StyleCache = null;
            m_outlineLabel.Deinit();
            m_bookmark.Deinit();
        }

        protected internal virtual void ResetStyle()
        {
            // Edits made outside a render pass find no cache, so nothing needs resetting.
            if (m_StyleCache != null)
                m_StyleCache.ResetStyle();
        }
        #endregion

        #region Defaults
        /// <summary>
        /// Matches the string used in the DefaultValue attribute on BackColor.
        /// </summary>
        internal const string TransparentName = "Transparent";
        internal static readonly Color TransparentColor = C1Colors.Transparent;
        /// <summary>
        /// Both split modes default to the enum's zero value; being const, they can serve both as
        /// DefaultValue attribute arguments and as the serializer's default.
        /// </summary>
        private const C1.Document.BordersSplitMode DefaultBordersSplitVertMode = default(C1.Document.BordersSplitMode);
        private const C1.Document.BordersSplitMode DefaultBordersSplitHorzMode = default(C1.Document.BordersSplitMode);
        #endregion

        private C1.Document.BordersSplitMode m_bordersSplitVertMode = DefaultBordersSplitVertMode;
        private C1.Document.BordersSplitMode m_bordersSplitHorzMode = DefaultBordersSplitHorzMode;
        /// <summary>
        /// Starts as a transparent solid brush, which ShouldSerializeBackground treats as the
        /// default.
        /// </summary>
        private C1.Document.C1Brush m_background = new C1.Document.C1SolidBrush(TransparentColor);

        private C1.Document.Border m_border = new C1.Document.Border();

        internal bool ShouldSerializeBorder()
        {
            return m_border.ShouldSerialize();
        }

        internal void ResetBorder()
        {
            m_border.Reset();
        }

        /// <summary>
        /// Examples: a null brush gives false, a gradient or other non-solid brush gives true, a
        /// transparent solid brush gives false, and a solid red brush gives true.
        /// </summary>
        internal bool ShouldSerializeBackground()
        {
            if (null == m_background)
                return false;
            C1.Document.C1SolidBrush solidBrush = m_background as C1.Document.C1SolidBrush;
            if (null == solidBrush)
                return true;
            return false == C1Colors.IsTransparent(solidBrush.Color);
        }

        internal void ResetBackground()
        {
            // Goes through the Background setter so the handler moves from the old brush to the
            // new one.
            Background = new C1.Document.C1SolidBrush(C1Colors.Transparent);
        }

        private bool ShouldSerializeBookmark()
        {
            return m_bookmark.ShouldSerialize(null);
        }

        private void ResetBookmark()
        {
            m_bookmark.Clear();
        }

        /// <summary>
        /// Subscribing here makes in-place edits to the initial border and brush reset the style,
        /// and the setters move these subscriptions when the objects are replaced. Each script
        /// value gets this object as Owner, and this object's IScriptContextProvider members supply
        /// the report's script context and an OnChanged hook.
        /// </summary>
        public VisualReportObject()
        {
            m_border.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnBorderPropertyChanged);
            m_background.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnBackgroundPropertyChanged);

            m_outlineLabel = new ScriptStringValue() { Owner = this };
            m_bookmark = new ScriptStringValue() { Owner = this };
        }

        /// <summary>
        /// The cached style is reset before listeners are told, so a listener that reads the style
        /// never gets the stale one.
        /// </summary>
        private void OnBorderPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ResetStyle();
            this.OnPropertyChanged();
        }

        private void OnBackgroundPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ResetStyle();
            this.OnPropertyChanged();
        }

        /// <summary>
        /// If the source is not a VisualReportObject, only the base properties are copied. Border
        /// and script values are copied into the existing instances, so their subscriptions and
        /// owners stay in place. The background is cloned so the two objects never share a brush,
        /// and it goes through the setter so the handler is rewired.
        /// </summary>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);
            VisualReportObject other = source as VisualReportObject;
            if (other == null)
                return;
            m_bordersSplitHorzMode = other.m_bordersSplitHorzMode;
            m_bordersSplitVertMode = other.m_bordersSplitVertMode;
            m_outlineLabel.AssignFrom(other.m_outlineLabel);
            m_outlineParent = other.m_outlineParent;
            m_border.AssignFrom(other.m_border);
            m_bookmark.AssignFrom(other.m_bookmark);
            Background = (C1.Document.C1Brush)other.Background.Clone();
        }

        [C1Category("Appearance")]
        [C1Description("VisualReportObject.Border", "Determines the border around the object.")]
        public C1.Document.Border Border
        {
            get { return m_border; }
            set
            {
                // Null is rejected, and assigning the same instance returns without raising any
                // events.
                if (value == null)
                    throw new ArgumentException();
                if (m_border == value)
                    return;
                // The handler is detached first so that later changes to the old border no longer
                // reset this object's style.
                m_border.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnBorderPropertyChanged);
                m_border = value;
                m_border.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnBorderPropertyChanged);
                ResetStyle();
                OnPropertyChanged();
            }
        }

        [DefaultValue(DefaultBordersSplitVertMode)]
        [C1Category("Appearance")]
        [C1Description("VisualReportObject.BordersSplitVertMode", "Determines how borders are drawn if the object is too high and is split between pages.")]
        public C1.Document.BordersSplitMode BordersSplitVertMode
        {
            get
            {
                return m_bordersSplitVertMode;
            }
            set
            {
                // An equal value returns early, so no change notification is raised.
                if (m_bordersSplitVertMode == value)
                    return;
                m_bordersSplitVertMode = value;
                OnPropertyChanged();
            }
        }

        [DefaultValue(DefaultBordersSplitHorzMode)]
        [C1Category("Appearance")]
        [C1Description("VisualReportObject.BordersSplitHorzMode", "Determines how borders are drawn if the object is too wide and is split between pages.")]
        public C1.Document.BordersSplitMode BordersSplitHorzMode
        {
            get
            {
                return m_bordersSplitHorzMode;
            }
            set
            {
                if (m_bordersSplitHorzMode == value)
                    return;
                m_bordersSplitHorzMode = value;
                OnPropertyChanged();
            }
        }

        [C1Category("Appearance")]
        [C1Description("VisualReportObject.Background", "The object's background (solid or gradient).")]
        public C1.Document.C1Brush Background
        {
            get
            {
                return m_background;
            }
            set
            {
                if (value == null)
                    throw new ArgumentException();
                if (m_background == value)
                    return;
                m_background.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnBackgroundPropertyChanged);
                m_background = value;
                m_background.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnBackgroundPropertyChanged);
                ResetStyle();
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Views Background as a single color, so any non-solid brush reads as Transparent.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        [C1Category("Appearance")]
        [C1Description("VisualReportObject.BackColor", "Specifies the background color of the object.")]
        public Color BackColor
        {
            get
            {
                C1.Document.C1SolidBrush brush = this.Background as C1.Document.C1SolidBrush;
                if (null != brush)
                    return brush.Color;
                return TransparentColor;
            }
            set
            {
                // A non-solid background, such as a gradient, is replaced by a new solid brush of
                // the given color. A solid one has its Color changed in place, so any notification
                // comes from the brush's PropertyChanged rather than the Background setter.
                C1.Document.C1SolidBrush brush = this.Background as C1.Document.C1SolidBrush;
                if (null == brush)
                    this.Background = new C1.Document.C1SolidBrush(value);
                else
                    brush.Color = value;
            }
        }

        private ScriptStringValue m_outlineLabel;
        [C1Category("Navigation")]
        [C1Description("VisualReportObject.OutlineLabel", "Text or expression yielding the label associated with the object in the outline tree.")]
        public ScriptStringValue OutlineLabel
        {
            get
            {
                return m_outlineLabel;
            }
            set
            {
                // SetProp reports whether anything changed, and the event is raised only then; the
                // field keeps its existing instance.
                if (m_outlineLabel.SetProp(value))
                    OnPropertyChanged();
            }
        }

        private string m_outlineParent;
        [C1Category("Navigation")]
        [C1Description("VisualReportObject.OutlineParent", "The name of the object to use as the parent of the current object in the outline tree. Clear to use the report hierarchy to determine the parent.")]
        public string OutlineParent
        {
            get
            {
                return m_outlineParent;
            }
            set
            {
                // This is ordinary string equality, so changing null to empty still counts as a
                // change.
                if (m_outlineParent == value)
                    return;
                m_outlineParent = value;
                OnPropertyChanged();
            }
        }

        private ScriptStringValue m_bookmark;
        [C1Category("Navigation")]
        [C1Description("VisualReportObject.Bookmark", "Text or expression yielding the bookmark associated with the current object.")]
        public ScriptStringValue Bookmark
        {
            get
            {
                return m_bookmark;
            }
            set
            {
                if (m_bookmark.SetProp(value))
                    OnPropertyChanged();
            }
        }

        /// <summary>
        /// Delegates to the parent report, so ParentReport must be set whenever a script value asks
        /// for its context.
        /// </summary>
        ReportScriptContextBase IScriptContextProvider.ScriptContext { get { return ParentReport.ScriptContext; } }

        void IScriptContextProvider.OnChanged(object sender)
        {
            OnPropertyChanged();
        }

        /// <summary>
        /// T is constrained to VisualReportObject, and because the table is nested, its lambdas can
        /// reach the private fields of each instance.
        /// </summary>
        public class PropsTable<T> : ReportObject.PropsTable<T> where T : VisualReportObject
        {
            #region prop table
            /// <summary>
            /// These names key the registered entries and are passed as the written property names.
            /// </summary>
            private const string PropBordersSplitVertMode = "BordersSplitVertMode";
            private const string PropBordersSplitHorzMode = "BordersSplitHorzMode";
            private const string PropBorder = "Border";
            private const string PropBackground = "Background";

            private const string PropOutlineLabel = "OutlineLabel";
            private const string PropOutlineParent = "OutlineParent";
            private const string PropBookmark = "Bookmark";

            public PropsTable()
            {
                // The readers assign fields directly instead of using the setters, so loading
                // raises no change events.
                RegisterProp(PropBordersSplitVertMode, (w, o) =>
                {
                    w.WriteEnum(PropBordersSplitVertMode, o.m_bordersSplitVertMode, DefaultBordersSplitVertMode);
                },
                (r, o) =>
                {
                    o.m_bordersSplitVertMode = r.ReadEnum<C1.Document.BordersSplitMode>();
                });
                RegisterProp(PropBordersSplitHorzMode, (w, o) =>
                {
                    w.WriteEnum(PropBordersSplitHorzMode, o.m_bordersSplitHorzMode, DefaultBordersSplitHorzMode);
                },
                (r, o) =>
                {
                    o.m_bordersSplitHorzMode = r.ReadEnum<C1.Document.BordersSplitMode>();
                });
                // The reader fills the existing Border instance, which keeps the PropertyChanged
                // subscription made in the constructor.
                RegisterProp(PropBorder, (w, o) =>
            {
                if (o.m_border.ShouldSerialize())
                    w.WriteObject(PropBorder, o.m_border, false, false);
            },
            (r, o) =>
            {
                r.ReadObject(o.m_border);
            });
                RegisterProp(PropBackground, (w, o) =>
            {
                w.WriteBrush(PropBackground, o.m_background, TransparentColor);
            },
            (r, o) =>
            {
                // The field is passed by ref along with the handler, so the reader can replace the
                // brush and wire the new brush to OnBackgroundPropertyChanged.
                r.ReadBrush(ref o.m_background, o.OnBackgroundPropertyChanged);
            });
                RegisterProp(PropOutlineLabel, (w, o) =>
                {
                    // The label is written only when ShouldSerialize, called here with null,
                    // returns true.
                    if (o.m_outlineLabel.ShouldSerialize(null))
                        w.WriteObject(PropOutlineLabel, o.m_outlineLabel, false, false, true);
                }, 
                (r, o) =>
                {
                    r.ReadObject(o.m_outlineLabel);
                });
                RegisterProp(PropOutlineParent, (w, o) =>
                {
                    // A null or empty outline parent is not written, and reading replaces the
                    // field with the stored string.
                    w.WriteIfNotNullOrEmpty(PropOutlineParent, o.m_outlineParent);
                },
                (r, o) =>
                {
                    o.m_outlineParent = r.ReadString();
                });
                RegisterProp(PropBookmark, (w, o) =>
                {
                    // Uses the same check as ShouldSerializeBookmark, so an empty bookmark is left
                    // out.
                    if (o.ShouldSerializeBookmark())
                        w.WriteObject(PropBookmark, o.m_bookmark, false, false);
                },
                (r, o) =>
                {
                    r.ReadObject(o.m_bookmark);
                });
            }
            #endregion
        }
    }
}
