/*
 * Renders an SVG document as a control, drawing it directly in OnRender rather than through
 * template parts. Setting Source triggers OnSourceChanged, which reads the resource stream, parses
 * it into _doc, derives ViewBox from the document and requests a redraw. A change of Foreground
 * also requests a redraw, because that brush is handed to the SVG drawing helper. Until a document
 * has been parsed, OnRender draws nothing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using C1.CodeGeneration;
using C1.WPF.Core.Svg;
using C1.WebStandards.Svg;
using SA3;
using SvgDrawing = System.Windows.Media.DrawingContext;

namespace C1.WPF.Core
{
    /// <summary>
    /// Marked obsolete with the error flag set, so any code that still references this name fails
    /// to compile and must use C1SvgIcon.
    /// </summary>
    [Obsolete("Use C1SvgIcon instead.", true /* Severity */)]
    public class C1SVGIcon : C1SvgIcon
    {
        public C1SVGIcon() : base() { }
    }

    /// <summary>
    /// Displays the specified SVG icon.
    /// </summary>
    [C1Control(NeedsInitializeStatic = true)]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1SvgIcon : C1Icon
    {
        #region Fields
        /// <summary>
        /// Parsed document shared between UpdateSvg, which replaces it, and OnRender, which draws
        /// it; null means nothing has loaded yet.
        /// </summary>
        private C1SvgDoc _doc = null;
        /// <summary>
        /// Set from the parsed document's view box: the four tuple items become the x, y, width and
        /// height of the Rect, in that order.
        /// </summary>
        public Rect? ViewBox { get; private set; }

        static C1SvgIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1SvgIcon), new FrameworkPropertyMetadata(typeof(C1SvgIcon)));
            InitializeStatic();
        }

        #region Dependency Properties Source

        /// <summary>
        /// Identifies the <see cref="Source"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyPropertyEx.Register<C1SvgIcon, Uri>("Source", null, null,
                                                                                                                  (c, o, n) => c.OnSourceChanged());
        #endregion Dependency Properties Source

        #region Properties

        [C1DependencyProperty]
        private Uri _source;
        #endregion Properties

        #endregion Fields

        #region Methods
        #region C1SvgIcon members
        public C1SvgIcon Clone()
        {
            return new C1SvgIcon
            {
                Source = this.Source,
                Foreground = Foreground,
                Background = Background
            };
        }
        /// <summary>
        /// Loads and parses the document for the given URI, then requests a redraw. A null URI
        /// skips loading and only requests the redraw.
        /// </summary>
        private async void UpdateSvg(Uri source)
        {
            // Any exception raised while reading or parsing is caught and dropped, so the redraw
            // request is skipped and _doc keeps whatever it held before.
            try
            {
                if (source != null)
                {
                    // The stream is disposed as soon as parsing returns, so C1SvgDoc.Parse must
                    // read everything it needs before then.
                    using (Stream s = await GetResourceStreamAsync(source))
                    {
                        _doc = C1SvgDoc.Parse(s);
                        ViewBox = new Rect(_doc.ViewBox.Value.Item1, _doc.ViewBox.Value.Item2, _doc.ViewBox.Value.Item3, _doc.ViewBox.Value.Item4);
                    }
                }
                // Reached only after a successful load or a null URI, so the new _doc and ViewBox
                // are already in place before the control is drawn again.
                this.InvalidateDrawing();
            }
            catch (Exception)
            {
            }
        }

        private async Task<Stream> GetResourceStreamAsync(Uri resourceUri)
        {
            var si = Application.GetResourceStream(Source);
            return si.Stream;
        }
        #endregion C1SvgIcon members

        #region C1Control members

        /// <summary>
        /// Creates a clone of current <see cref="C1SvgIcon"/> class.
        /// </summary>
        /// <returns>The copy of <see cref="C1SvgIcon"/>.</returns>
        protected override C1Icon CloneOverride()
        {
            return Clone();
        }
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1SvgIcon"/> class.
        /// </summary>
        public C1SvgIcon()
        {
            LicenseHelper.Validate(typeof(C1SvgIcon), this);
            InitializeModel();
        }
        #endregion Constructor

        #region Bool fields
        private bool IsUIInitialized { get; set; }
        #endregion Bool fields

        #region Framework overrides

        /// <summary>
        /// Overrides the OnForegroundChanged method.
        /// </summary>
        protected override void OnForegroundChanged()
        {
            // The SVG is painted with Foreground inside OnRender, so a new brush needs a redraw
            // rather than a template update.
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Draws the document into a rectangle covering the control's actual size from the origin,
        /// with Foreground passed to the helper as the paint to use.
        /// </summary>
        protected override void OnRender(SvgDrawing drawingContext)
        {
            if (_doc != null)
            {
                C1.WPF.Core.Svg.C1SvgHelper.DrawSvg(drawingContext, _doc, Foreground, new Rect(0d, 0d, ActualWidth, ActualHeight));
            }
        }

        /// <summary>
        /// Returning null turns off layout clipping, so drawing that extends past the arranged size
        /// is not cut off at the layout slot.
        /// </summary>
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            return null;
        }

        /// <summary>
        /// Called when the <see cref="Template"/> property changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // When the template is applied again, the earlier UI setup is torn down first, so each
            // InitializeUI after the first follows a matching FinalizeUI.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;
            InitializeUI();
        }
        #endregion Framework overrides

        #region Disposable members

        /// <summary>
        /// Releases all resources used by the <see cref="C1SvgIcon"/>.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release not only unmanaged, but also managed resources,
        /// <c>false</c> to release unmanaged resources only.</param>
        protected override void Dispose(bool disposing)
        {
            // The UI is finalized only on the first disposal with disposing set to true; the base
            // Dispose is still called every time.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposable members

        #region Layout members

        private static void InitializeStatic()
        {
        }
        private void InitializeModel()
        {
        }
        /// <summary>
        /// Initializes the User Interface components.
        /// </summary>
        private void InitializeUI()
        {
        }
        /// <summary>
        /// Finalizes the User Interface components.
        /// </summary>
        private void FinalizeUI()
        {
        }
        #endregion Layout members

        #region Source property
        /// <summary>
        /// Gets or sets the svg file source.
        /// </summary>
        /// <value>The <see cref="Uri"/> of currently displayed svg file path.</value>
        public Uri Source
        {
            get { return (Uri)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        /// <summary>
        /// Called by the change callback of the Source property; each new value, including null,
        /// starts a fresh load.
        /// </summary>
        private void OnSourceChanged()
        {
            UpdateSvg(Source);
        }
        #endregion Source property
        #endregion C1Control members
        #endregion Methods

    }
}
