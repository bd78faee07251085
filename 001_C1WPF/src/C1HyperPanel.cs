using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using C1.Util.Licensing;

namespace C1.WPF
{
    /// <summary>
    /// Panel that stacks its children and enlarges the ones close to <see cref="Center"/> while reducing the others.
    /// </summary>
    [System.ComponentModel.LicenseProvider]
    public class C1HyperPanel : Panel
    {
        private double _measuredLength;
        private double _currentLength;
        private double _maxOrtho;
        private double _horizontalOffset;
        private double _verticalOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HyperPanel"/> class.
        /// </summary>
        public C1HyperPanel()
        {
            _Initialize();
        }

        private void _Initialize()
        {
            C1.Util.Licensing.LicenseHelper.License(typeof(C1HyperPanel), this);

            SnapsToDevicePixels = false;
#if !SILVERLIGHT
            // support HyperPanel
            MouseMove += OnMouseMove;
            Background = new SolidColorBrush(Colors.Transparent); // allow for area panning
#endif
        }

        private void OnDistributionChanged(double old)
        {
            var val = Math.Max(.1, Math.Min(1, Distribution));
            if (val != Distribution)
            {
                Distribution = val;
            }

            this.InvalidateMeasure();
        }

        private void OnCenterChanged(double old)
        {
            var val = Math.Max(0, Math.Min(1, Center));
            if (val != Center)
            {
                Center = val;
            }

            this.InvalidateMeasure();
        }

        private void OnMinElementScaleChanged(double old)
        {
            var val = Math.Max(0, Math.Min(1, MinElementScale));
            if (val != MinElementScale)
            {
                MinElementScale = val;
            }

            this.InvalidateMeasure();
        }

        private void OnApplyOpacityChanged(bool old)
        {
            if (ApplyOpacity)
            {
                // remeasure to recompute opacity
                this.InvalidateMeasure();
            }
            else
            {
                // need to restore opacity to default
                var childs = Children;
                foreach (UIElement child in childs)
                {
                    child.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Measures the child elements of a <see cref="Panel"/> in anticipation of arranging them during the <see cref="M:System.Windows.Controls.Panel.ArrangeOverride(System.Windows.Size)"/> pass.
        /// </summary>
        /// <param name="availableSize">An upper limit <see cref="Size"/> that should not be exceeded.</param>
        /// <returns>
        /// The <see cref="Size"/> that represents the union of the children's sizes.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            Scale(availableSize);

            _maxOrtho = 0;
            _currentLength = 0;
            
            var children = Children;
            foreach (UIElement child in children)
            {
                if (child != null && child.Visibility == System.Windows.Visibility.Visible)
                {
                    child.Measure(availableSize);

                    var bounds = GetRenderSize(child);

                    if (Orientation == Orientation.Horizontal)
                    {
                        _currentLength += bounds.Width;
                        _maxOrtho = Math.Max(child.DesiredSize.Height, _maxOrtho);
                    }
                    else
                    {
                        _maxOrtho += bounds.Height;
                        _currentLength = Math.Max(child.DesiredSize.Width, _currentLength);
                    }
                }
            }

            _measuredLength = Orientation == Orientation.Horizontal ? _currentLength : _maxOrtho;

            return new Size(_currentLength, _maxOrtho);
        }

        /// <summary>
        /// When implemented in a derived class, positions child elements and determines a <see cref="Panel"/> derived class's size. For more information, see Remarks.
        /// </summary>
        /// <param name="finalSize">The size reserved for this element by the parent.</param>
        /// <returns>
        /// The actual render size.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            switch (HorizontalContentAlignment)
            {
                case HorizontalAlignment.Center:
                case HorizontalAlignment.Stretch:
                    _horizontalOffset = (finalSize.Width - _currentLength) / 2;
                    break;
                case HorizontalAlignment.Right:
                    _horizontalOffset = finalSize.Width - _currentLength;
                    break;
                case HorizontalAlignment.Left:
                    _horizontalOffset = 0;
                    break;
            }
            switch (VerticalContentAlignment)
            {
                case VerticalAlignment.Center:
                case VerticalAlignment.Stretch:
                    _verticalOffset = (finalSize.Height - _maxOrtho)/ 2;
                    break;
                case VerticalAlignment.Bottom:
                    _verticalOffset = finalSize.Height - _maxOrtho;
                    break;
                case VerticalAlignment.Top:
                    _verticalOffset = 0;
                    break;
            }

            var constraint = new Rect(_horizontalOffset, _verticalOffset, finalSize.Width, finalSize.Height);
            var bounds = constraint;
            var children = Children;

            foreach (UIElement child in children)
            {
                if (child != null && child.Visibility == Visibility.Visible)
                {
                    var oldRenderSize = GetRenderSize(child); // approximately the same as child.DesiredSize
                    if (Orientation == Orientation.Horizontal)
                    {
                        bounds.Y = constraint.Y;
                        switch (VerticalContentAlignment)
                        {
                            case VerticalAlignment.Bottom:
                                bounds.Y += child.DesiredSize.Height - oldRenderSize.Height;
                                break;
                            case VerticalAlignment.Center:
                            case VerticalAlignment.Stretch:
                                bounds.Y += (child.DesiredSize.Height - oldRenderSize.Height) / 2;
                                break;
                        }
                        
                        bounds.Width = child.DesiredSize.Width;
                        bounds.Height = child.DesiredSize.Height;
                        child.Arrange(bounds);
                        bounds.X += oldRenderSize.Width;
                    }
                    else
                    {
                        bounds.X = constraint.X; // restore x
                        switch (HorizontalContentAlignment)
                        {
                            case HorizontalAlignment.Right:
                                bounds.X += child.DesiredSize.Width - oldRenderSize.Width;
                                break;
                            case HorizontalAlignment.Center:
                            case HorizontalAlignment.Stretch:
                                bounds.X += (child.DesiredSize.Width - oldRenderSize.Width) / 2;
                                break;
                        }
                        bounds.Height = child.DesiredSize.Height;
                        bounds.Width = child.DesiredSize.Width;
                        child.Arrange(bounds);
                        bounds.Y += oldRenderSize.Height;
                    }
                }
            }

            return finalSize;
        }

#if !SILVERLIGHT
        // On mouse move, computes Center
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // user is focusing one element, compute center according to mouse position
            if (_measuredLength != 0)
            {
                // normalize position considering bounds and orientation
                var pos = e.GetPosition(this);
                this.Center = Orientation == System.Windows.Controls.Orientation.Horizontal ? (pos.X - _horizontalOffset) / _measuredLength : (pos.Y - _verticalOffset) / _measuredLength;
            }
        }
#endif

        void Scale(Size availableSize)
        {
            // measure to get default desired size for all children
            int visibleCount = 0;
            double measureSum = .0;
            bool horizontal = Orientation == Orientation.Horizontal;
            for (int i = 0; i < Children.Count; i++)
            {
                var child = Children[i];
                if (child != null && child.Visibility == Visibility.Visible)
                {
                    child.Measure(availableSize);
                    measureSum += horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
                    visibleCount++;
                }
            }

            var weights = new double[visibleCount]; // cache to avoid additional computation
            var sum = .0;
            var denom = 2 * Distribution * Distribution;
            int visibleIndex = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                var child = Children[i];
                if (child != null && child.Visibility == Visibility.Visible)
                {
                    var rc = Center - (visibleIndex + 0.5) / visibleCount;
                    var u = rc * rc / denom;
                    weights[visibleIndex] = Math.Max(MinElementScale, System.Math.Exp(-u));
                    sum += weights[visibleIndex];
                    visibleIndex++;
                }
            }

            var scale = visibleCount / sum;
            
            // adapt scale factor to match available height.
            if (measureSum > 0)
            {
                if (!horizontal && !double.IsNaN(this.Height))
                {
                    scale *= this.Height / measureSum;
                }
                else if (horizontal && !double.IsNaN(this.Width))
                {
                    scale *= this.Width / measureSum;
                }
            }


            if (scale == 0 || scale > 1)
            {
                scale = 1.0; // scale up not allowed
            }


            visibleIndex = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                var child = Children[i];
                if (child != null && child.Visibility == Visibility.Visible)
                {
                    // put size info to the children
                    var tt = child.RenderTransform as ScaleTransform;
                    if (tt == null || tt.IsFrozen)
                    {
                        tt = new ScaleTransform();
                        tt.CenterX = tt.CenterY = .5;
                        child.RenderTransform = tt;
                    }
                    
                    tt.ScaleX = tt.ScaleY = weights[visibleIndex] * scale;

                    if (ApplyOpacity)
                    {
                        child.Opacity = Math.Min(1, weights[visibleIndex]);
                    }

                    visibleIndex++;
                }
            }
        }

        // Return size * scale of child
        Size GetRenderSize(UIElement child)
        {
            var rc = child.DesiredSize;
            var scale = child.RenderTransform as ScaleTransform;
            if (scale != null)
            {
                var el = child as FrameworkElement;
                if (el != null)
                {
                    double margin = el.Margin.Left + el.Margin.Right;
                    rc.Width = (rc.Width - margin) * scale.ScaleX + margin;

                    margin = el.Margin.Top + el.Margin.Bottom;
                    rc.Height = (rc.Height - margin) * scale.ScaleY + margin;
                }
                else
                {
                    rc.Width *= scale.ScaleX;
                    rc.Height *= scale.ScaleY;
                }
            }
          
            return rc; 
        }

        /// <summary>
        /// Gets or sets the direction in which the children are stacked.
        /// </summary>
        public System.Windows.Controls.Orientation Orientation
        {
            get { return (System.Windows.Controls.Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        private static void OnOrientationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (System.Windows.Controls.Orientation)e.OldValue;
            if ((System.Windows.Controls.Orientation)e.NewValue != old)
            {
                panel.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Gets or sets how widely the magnification spreads around the center (between 0.1 and 1).
        /// </summary>
        public double Distribution
        {
            get { return (double)GetValue(DistributionProperty); }
            set { SetValue(DistributionProperty, value); }
        }

        private static void OnDistributionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (double)e.OldValue;
            panel.OnDistributionChanged(old);
        }

        /// <summary>
        /// Gets or sets whether the children far from the center are faded.
        /// </summary>
        public bool ApplyOpacity
        {
            get { return (bool)GetValue(ApplyOpacityProperty); }
            set { SetValue(ApplyOpacityProperty, value); }
        }

        private static void OnApplyOpacityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (bool)e.OldValue;
            panel.OnApplyOpacityChanged(old);
        }

        /// <summary>
        /// Gets or sets the relative position (between 0 and 1) of the magnified area.
        /// </summary>
        public double Center
        {
            get { return (double)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        private static void OnCenterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (double)e.OldValue;
            panel.OnCenterChanged(old);
        }

        /// <summary>
        /// Gets or sets the minimum scale (between 0 and 1) applied to a child.
        /// </summary>
        public double MinElementScale
        {
            get { return (double)GetValue(MinElementScaleProperty); }
            set { SetValue(MinElementScaleProperty, value); }
        }

        private static void OnMinElementScalePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (double)e.OldValue;
            panel.OnMinElementScaleChanged(old);
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the content within the panel.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }

        private static void OnHorizontalContentAlignmentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (HorizontalAlignment)e.OldValue;
            if ((HorizontalAlignment)e.NewValue != old)
            {
                panel.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the content within the panel.
        /// </summary>
        public VerticalAlignment VerticalContentAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
            set { SetValue(VerticalContentAlignmentProperty, value); }
        }

        private static void OnVerticalContentAlignmentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as C1HyperPanel;
            var old = (VerticalAlignment)e.OldValue;
            if ((VerticalAlignment)e.NewValue != old)
            {
                panel.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(System.Windows.Controls.Orientation), typeof(C1HyperPanel),
            new PropertyMetadata(System.Windows.Controls.Orientation.Vertical, OnOrientationPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Distribution"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DistributionProperty = DependencyProperty.Register("Distribution", typeof(double), typeof(C1HyperPanel),
            new PropertyMetadata(0.5, OnDistributionPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ApplyOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ApplyOpacityProperty = DependencyProperty.Register("ApplyOpacity", typeof(bool), typeof(C1HyperPanel),
            new PropertyMetadata(true, OnApplyOpacityPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Center"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register("Center", typeof(double), typeof(C1HyperPanel),
            new PropertyMetadata(0.5, OnCenterPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="MinElementScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinElementScaleProperty = DependencyProperty.Register("MinElementScale", typeof(double), typeof(C1HyperPanel),
            new PropertyMetadata(0d, OnMinElementScalePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="HorizontalContentAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty = DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(C1HyperPanel),
            new PropertyMetadata(HorizontalAlignment.Center, OnHorizontalContentAlignmentPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="VerticalContentAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalContentAlignmentProperty = DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(C1HyperPanel),
            new PropertyMetadata(VerticalAlignment.Center, OnVerticalContentAlignmentPropertyChanged));
    }
}
