using System;
using C1.CodeGeneration;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Markup;

namespace C1.WPF.Core
{
    public partial class C1Border : IDependencyObject
    {
        [C1DependencyProperty(OnChangedCallback = nameof(OnBorderAlignmentChanged))]
        public BorderAlignment _borderAlignment;

        private bool IsUIInitialized { get; set; }

        static C1Border()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Border), new FrameworkPropertyMetadata(typeof(C1Border)));
            InitializeStatic();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1Border"/> control.
        /// </summary>
        public C1Border()
        {
            InitializeModel();
        }

        /// <summary>
        /// Occurs when a developer-specified XAML <see cref="T:System.Windows.Style" /> is applied to an element.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // finalize if UI is already initialized
            if (this.IsUIInitialized)
            {
                FinalizeUI();
            }
            base.OnApplyTemplate();

            // initialize current state
            IsUIInitialized = true;

            _elementContentPresenter = GetTemplateChild("ContentPresenter") as ContentPresenter;
            InitializeUI();
        }

        /// <summary>
        /// Provides derived classes with an opportunity to handle Dispose(bool) after it is
        /// called by the framework.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // finalize UI data
                    if (this.IsUIInitialized)
                    {
                        FinalizeUI();
                        this.IsUIInitialized = false;
                    }
                    // finalize Model data
                    FinalizeModel();
                    _elementContentPresenter = null;
                }
            }
            base.Dispose(disposing);
        }

        private static void InitializeStatic()
        {
            Control.TemplateProperty.OverrideMetadata(typeof(C1Border), new FrameworkPropertyMetadata(OnTemplateChanged));
        }

        private void InitializeModel()
        {
            IsTabStop = false;
        }

        /// <summary>
        /// Finalizes Model data.
        /// </summary>
        private void FinalizeModel() { }

        /// <summary>
        /// Initializes UI data.
        /// </summary>
        private void InitializeUI()
        {
            BuildVisualTreeCore();
        }

        /// <summary>
        /// Finalizes UI data.
        /// </summary>
        private void FinalizeUI()
        {
            if (_elementContentPresenter != null)
                _elementContentPresenter.Content = null;
        }
        /// <summary>
        /// Gets or sets a value that controls how border is aligned relative to the content.
        /// </summary>
        public BorderAlignment BorderAlignment
        {
            get
            {
                return (BorderAlignment)GetValue(BorderAlignmentProperty);
            }
            set
            {
                SetValue(BorderAlignmentProperty, value);
            }
        }
        // if this control is going to be inherited, measuring the base style content 
        // using exact dimensions will cover only a fragment of desired size (e.g. Border instead of entire ComboBox).
        // classes recognized their sizes after applying template should treat exact measurement values like weight measurement. 
        // ( ListViewItem as an example). The default implementation should treat them like the exact ones.
        private Size MeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            var margin = GetBorderMargin(BorderThickness, BorderAlignment, UseLayoutRounding);

            var insideAvailable = new Size(
                DoubleEx.IsFinite(availableSize.Width) ? Math.Max(0d, availableSize.Width - margin.Left - margin.Right) : availableSize.Width,
                DoubleEx.IsFinite(availableSize.Height) ? Math.Max(0d, availableSize.Height - margin.Top - margin.Bottom) : availableSize.Height);

            var insideDesired = GetInsideMeasureSize(insideAvailable, exactWidth, exactHeight);

            return new Size(
                MathEx.Between(0d, availableSize.Width, insideDesired.Width + margin.Left + margin.Right, true),
                MathEx.Between(0d, availableSize.Height, insideDesired.Height + margin.Top + margin.Bottom, true));
        }

        private void ArrangeInternal(Size finalSize)
        {
            var margin = GetBorderMargin(BorderThickness, BorderAlignment, UseLayoutRounding);

            LayoutInside(new Rect(new Point(margin.Left, margin.Top),
                new Size(Math.Max(0d, finalSize.Width - margin.Left - margin.Right),
                    Math.Max(0d, finalSize.Height - margin.Top - margin.Bottom))));
        }
    }
}
