// Stand-in for C1.WPF.Core's C1View: the base control of the suite's views, with the members
// that its subclasses use (corner radius, property-change hooks, dispose pattern).
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    public class C1View : Control, IDisposable
    {
        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1View, CornerRadius>(
            nameof(CornerRadius), new CornerRadius(), null, (c, o, n) => c.OnCornerRadiusChanged(), OnValidateCornerRadius);

        /// <summary>
        /// Gets or sets the radius of the corners of the view's border.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// A corner radius is valid when no corner is NaN or infinite.
        /// </summary>
        internal static bool OnValidateCornerRadius(CornerRadius value)
        {
            return DoubleEx.IsFinite(value.TopLeft) && DoubleEx.IsFinite(value.TopRight)
                && DoubleEx.IsFinite(value.BottomRight) && DoubleEx.IsFinite(value.BottomLeft);
        }

        /// <summary>
        /// Routes changes of the inherited Control properties to the On...Changed hooks.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == BackgroundProperty)
                OnBackgroundChanged();
            else if (e.Property == ForegroundProperty)
                OnForegroundChanged();
            else if (e.Property == PaddingProperty)
                OnPaddingChanged();
            else if (e.Property == BorderThicknessProperty)
                OnBorderThicknessChanged();
            else if (e.Property == BorderBrushProperty)
                OnBorderBrushChanged();
            else if (e.Property == FontFamilyProperty || e.Property == FontSizeProperty || e.Property == FontStyleProperty
                || e.Property == FontWeightProperty || e.Property == FontStretchProperty)
                OnFontChanged();
            else if (e.Property == FlowDirectionProperty)
                OnFlowDirectionChanged();
        }

        protected virtual void OnBackgroundChanged() { }

        protected virtual void OnForegroundChanged() { }

        protected virtual void OnPaddingChanged() { }

        protected virtual void OnBorderThicknessChanged() { }

        protected virtual void OnBorderBrushChanged() { }

        protected virtual void OnCornerRadiusChanged() { }

        protected virtual void OnFontChanged() { }

        protected virtual void OnFlowDirectionChanged() { }

        #region Dispose pattern

        /// <summary>
        /// Gets whether the view has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases the resources used by the view.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }

        #endregion
    }
}
