using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using C1.CodeGeneration;
using C1.WPF.Core;
using DataCollection = C1.DataCollection;

namespace C1.WPF.Input
{
    /// <summary>
    /// Defines a control that displays the content of a view model.
    /// </summary>
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1ControlAttribute]
    [C1Layout]
    public class AutoSizeContentPresenter : System.Windows.Controls.ContentPresenter, IDisposable
    {
        /// <summary>
        /// Largest size measured so far; GrowOnly and GrowHorizontally never report less than this.
        /// </summary>
        private Size _cachedSize;

        /// <summary>
        /// The default mode, GrowAndShrink, returns the measured size unchanged.
        /// </summary>
        [C1DependencyPropertyAttribute]
        private AutoSizeMode _autoSizeMode;

        /// <summary>
        /// Gets or sets the value indicating whether the panel should be stretched with respect to the floating header
        /// </summary>
        public static readonly DependencyProperty AutoSizeModeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<AutoSizeContentPresenter, AutoSizeMode>("AutoSizeMode",
                                    AutoSizeMode.GrowAndShrink,
                                        null,
                                        (c, o, n) => { });
        /// <summary>
        /// Invalidates the presenter.
        /// </summary>
        public void InvalidateAutoSize()
        {
            // Resetting to an empty size lets the next measure shrink to the content's current
            // size.
            _cachedSize = new Size();
            this.InvalidateMeasure();
        }

        private bool IsUIInitialized { get; set; }

        static AutoSizeContentPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoSizeContentPresenter), new FrameworkPropertyMetadata(typeof(AutoSizeContentPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoSizeContentPresenter"/> class.
        /// </summary>
        public AutoSizeContentPresenter()
        {
            SA3.LicenseHelper.Validate(typeof(AutoSizeContentPresenter), this);
        }

        /// <summary>
        /// Destory object.
        /// </summary>
        ~AutoSizeContentPresenter()
        {
            // Called from the finalizer with false, so only the disposed flag is set.
            Dispose(false);
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is
        /// called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _ = IsUIInitialized;
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }

        /// <summary>
        /// Gets a value indicating whether it's disposed
        /// </summary>
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Releases resource
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            // Finalization is not needed once Dispose has run.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases resources owned by the current <see cref="AutoSizeContentPresenter"/>.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release
        /// only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing.
            if (!IsDisposed)
            {
                if (disposing && IsUIInitialized)
                {
                    IsUIInitialized = false;
                }
                IsDisposed = true;
            }
        }


        /// <summary>
        /// Gets or sets the mode of auto resizing the panel.
        /// </summary>
        public AutoSizeMode AutoSizeMode
        {
            get
            {
                return (AutoSizeMode)GetValue(AutoSizeModeProperty);
            }
            set
            {
                SetValue(AutoSizeModeProperty, value);
            }
        }

        #region override adapter methods

        /// <summary>
        /// Measures the child elements of a <see cref="T:System.Windows.Controls.ContentPresenter" /> in anticipation of
        /// arranging them during the <see cref="M:System.Windows.Controls.ContentPresenter.ArrangeOverride(System.Windows.Size)" />
        /// pass.
        /// </summary>
        /// <param name="availableSize">
        /// The upper limit <see cref="T:System.Windows.Size" /> that should not be exceeded.
        /// </param>
        /// <returns>
        /// The <see cref="T:System.Windows.Size" /> that represents the desired size of the element.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // An infinite width or height means the parent leaves that dimension unconstrained.
            bool exactWidth = double.IsFinite(availableSize.Width);
            bool exactHeight = double.IsFinite(availableSize.Height);

            return MeasureInternal(availableSize, exactWidth, exactHeight);
        }

        private Size BaseMeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Arranges the content of a <see cref="T:System.Windows.Controls.ContentPresenter" /> element.
        /// </summary>
        /// <param name="finalSize">
        /// The <see cref="T:System.Windows.Size" /> that this object should use to arrange its child elements.
        /// </param>
        /// <returns>
        /// A <see cref="T:System.Windows.Size" /> that represents the area that the element actually uses to arrange
        /// itself after the element has been laid out, which is limited to the passed-in <paramref name="finalSize" />.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            ArrangeInternal(finalSize);
            return finalSize;
        }

        private void BaseArrangeInternal(Size finalSize)
        {
            base.ArrangeOverride(finalSize);
        }
        #endregion

        /// <summary>
        /// Measures the element.
        /// </summary>
        /// <param name="availableSize">Size of the available.</param>
        /// <param name="exactWidth">if set to <c>true</c> [exact width].</param>
        /// <param name="exactHeight">if set to <c>true</c> [exact height].</param>
        /// <returns></returns>
        private Size MeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            var size = BaseMeasureInternal(availableSize, exactWidth, exactHeight);

            // Each dimension keeps its largest value; for example, a cached 100x40 and a measured
            // 80x50 give 100x50.
            if (AutoSizeMode == AutoSizeMode.GrowOnly)
            {
                _cachedSize = new Size()
                {
                    Width = Math.Max(_cachedSize.Width, size.Width),
                    Height = Math.Max(_cachedSize.Height, size.Height)
                };
                return _cachedSize;
            }

            // Width only grows while height follows the content; for example, a cached 100x40 and
            // a measured 80x50 give 100x50, then a measured 90x30 gives 100x30.
            if (AutoSizeMode == AutoSizeMode.GrowHorizontally)
            {
                _cachedSize = new Size()
                {
                    Width = Math.Max(_cachedSize.Width, size.Width),
                    Height = size.Height
                };
                return _cachedSize;
            }

            // Any other mode returns the measured size and leaves the cache unchanged.
            return size;
        }

        /// <summary>
        /// Arranges the element.
        /// </summary>
        /// <param name="finalSize">Final size.</param>
        private void ArrangeInternal(Size finalSize)
        {
            BaseArrangeInternal(finalSize);
        }
    }
}
