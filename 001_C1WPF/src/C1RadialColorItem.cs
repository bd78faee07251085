using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.Windows.Threading;
using C1.Util.Licensing;

namespace C1.WPF
{
    /// <summary>
    /// Represents the element which for selecting a color.
    /// </summary>
    public class C1RadialColorItem : C1RadialMenuItem
    {
        internal bool _isLoaded = false;
        internal bool _isTemplateApplied;

        /// <summary>
        /// Identifies the <see cref="Brush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BrushProperty;

        /// <summary>
        /// Identifies the <see cref="Color"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty;

        /// <summary>
        /// Identifies the <see cref="FocusCuesVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusCuesVisibilityProperty;

        /// <summary>
        /// Identifies the <see cref="DisabledCuesVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisabledCuesVisibilityProperty;


        /// <summary>
        /// Initializes a new instance of the <see cref="C1RadialColorItem"/> class.
        /// </summary>
        public C1RadialColorItem()
        {
            _Initialize();
        }

        static C1RadialColorItem()
        {
            // Brush and Color are registered without default values, so their change handlers run
            // only when a value is actually set.
            BrushProperty = DependencyProperty.Register("Brush", typeof(Brush), typeof(C1RadialColorItem), new PropertyMetadata(OnBrushPropertyChanged));
            ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(C1RadialColorItem), new PropertyMetadata(OnColorPropertyChanged));
            FocusCuesVisibilityProperty = DependencyProperty.Register("FocusCuesVisibility", typeof(Visibility), typeof(C1RadialColorItem), new PropertyMetadata(Visibility.Visible));
            DisabledCuesVisibilityProperty = DependencyProperty.Register("DisabledCuesVisibility", typeof(Visibility), typeof(C1RadialColorItem), new PropertyMetadata(Visibility.Visible));
            // This points the item at its own default style rather than the base menu item's
            // style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1RadialColorItem), new FrameworkPropertyMetadata(typeof(C1RadialColorItem)));
        }



        private void _Initialize()
        {
            // This does nothing unless Brush already has a value, since the accent needs a brush.
            UpdateAccentBrush();
        }

        /// <summary>
        /// Builds the visual tree for the template when a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both flags are raised together once the template is in place, before the brush and
            // accent are copied.
            _isLoaded = true;
            _isTemplateApplied = true;
            OnApplyTemplateInternal();
        }

        private void OnApplyTemplateInternal()
        {
            C1RadialColorItem item = this;
            // When the selected child is shown and has a brush, the item takes that child's look
            // instead of its own.
            if (ShowSelectedItem && SelectedItem != null && ((C1RadialColorItem)SelectedItem).Brush != null)
                         item = SelectedItem as C1RadialColorItem;
            Brush = item.Brush;
            AccentBrush = item.AccentBrush;
        }

        // Convert brush to color if brush is a solid, otherwise use the first color of brushes.
        // This method is called when Brush dependency property changed.
        void OnBrushChanged(Brush oldValue)
        {
            var brush = Brush;
            var color = Colors.Transparent;
            // A brush that is neither solid nor gradient, or a gradient with no stops, leaves the
            // colour Transparent.
            if (brush is System.Windows.Media.SolidColorBrush)
            {
                color = ((SolidColorBrush)brush).Color;
            }
            else if (brush is GradientBrush)
            {
                var gBrush = brush as GradientBrush;
                // For a gradient, only the first stop's colour is used.
                if (gBrush.GradientStops.Count > 0)
                    color = gBrush.GradientStops[0].Color;
            }
            // The item's background always mirrors Brush, whatever its kind.
            Background = Brush;
            // This comparison stops the Brush and Color handlers from feeding each other
            // endlessly. Setting Color builds a new brush, which re-enters here with a colour
            // equal to the current one.
            if (color.Equals(Color) == false)
                Color = color;
            // An accent is derived only while none is set. Once AccentBrush has a value, later
            // brush or colour changes leave it alone.
            if(AccentBrush == null)
                UpdateAccentBrush();
        }

        // Compute the accent brush from the color when none is set.
        void UpdateAccentBrush()
        {
            if (Brush != null && AccentBrush == null)
            {
                var color = Color;
                // The sum of the three channels runs from 0 to 765 and picks how the accent is
                // derived. Dark colours are lifted towards grey, bright ones are darkened, and
                // medium ones are halved. For example, (40,40,40) sums to 120 and gives
                // (148,148,148), while (200,210,220) sums to 630 and gives (136,146,156).
                var luminance = (color.R + color.G + color.B);
                if (luminance < 192) // dark color
                {
                    AccentBrush = new SolidColorBrush(Color.FromArgb(255, (byte)((color.R / 2.0) + 128),
                        (byte)((color.G / 2.0) + 128), (byte)((color.B / 2.0) + 128)));

                }
                else if (luminance < 256)
                {
                    AccentBrush = new SolidColorBrush(Color.FromArgb(255, (byte)((color.R * 0.25) + 128),
                        (byte)((color.G * 0.25) + 128), (byte)((color.B * 0.25) + 128)));
                }
                else if (luminance > 608)
                {
                    AccentBrush = new SolidColorBrush(Color.FromArgb(255, (byte)(color.R - 64),
                        (byte)(color.G - 64), (byte)(color.B - 64)));

                }
                else // medium color
                {
                    AccentBrush = new SolidColorBrush(Color.FromArgb(255, (byte)((color.R / 2.0) + 16),
                        (byte)((color.G / 2.0) + 16), (byte)((color.B / 2.0) + 16)));
                }
            }
        }

        // Update brush and foreground when Color is changed.
        void OnColorChanged(Color oldValue)
        {
            var brush = new SolidColorBrush(Color);
            if (brush.Equals(Brush) == false)
            {
                brush.Freeze();
                Brush = brush;
            }
            // The text colour is chosen from weighted brightness using integer arithmetic, with
            // the weights summing to 1000. For example, pure red gives 255*299/1000 = 76, which is
            // below 128, so the text is white.
            Foreground = new SolidColorBrush(
                ((Color.R * 299) + (Color.G * 587) + (Color.B * 114)) / 1000 < 128
                    ? Colors.White
                    : Colors.Black);
        }

        /// <summary>
        /// Gets whether the item contains icon or header of string or object type.
        /// </summary>
        public override bool HasContent
        {
            // A colour item counts as having content once it has a brush, even with no header or
            // icon.
            get { return HasItems || (Brush != null); }
        }

        /// <summary>
        /// Internal index always returns the index of the element in presenter
        /// </summary>
        public override int Index
        {
            get
            {
                ItemsControl presenter;

                // The colour presenter counts as active only while it is visible through opacity.
                // Otherwise the index is looked up in the current-item presenter.
                if (Menu._elementColorPresenter.Opacity > 0)
                {
                    presenter = Menu._elementColorPresenter;
                }
                else
                {
                    presenter = Menu._elementCurrentItemPresenter;
                }
                // This returns 0 when there is no presenter. A container that is not found in the
                // presenter gets whatever IndexFromContainer reports.
                return presenter == null ? 0 : presenter.ItemContainerGenerator.IndexFromContainer(this);
            }
        }

        internal override object cal
        {
            get
            {
                var item = base.cal;
                // When the base supplies nothing, the colour's text form is used, formatted with
                // the current UI culture.
                return item ?? Color.ToString(CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Occurs when selected element is changed.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        protected override void OnSelectedIndexChanged(int oldValue)
        {
            base.OnSelectedIndexChanged(oldValue);

            // This keeps the item's look in step with the newly selected child. It is skipped when
            // the child has no brush, so the current look is kept.
            if (ShowSelectedItem && SelectedItem != null && ((C1RadialColorItem)SelectedItem).Brush != null)
            {
                var item = SelectedItem as C1RadialColorItem;
                Brush = item.Brush;
                AccentBrush = item.AccentBrush;
            }
        }

        /// <summary>
        /// Raises the Click event.
        /// </summary>
        /// <param name="e">An RadialMenuEventArgs object that contains state information and event data associated with a click event.</param>
        protected override void OnClick(SourcedEventArgs e)
        {
            // A click on a child with no handler and no command is passed up to a parent that
            // shows its selected item. The parent then handles it as its own click.
            if (IsClickSubscribed == false && Command == null && (ParentItem is C1RadialColorItem) && ((C1RadialColorItem)ParentItem).ShowSelectedItem)
            {
                ((C1RadialColorItem)ParentItem).OnClick(e);
            }
            else
            {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Gets or sets the brush shown by the item.
        /// </summary>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        private static void OnBrushPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialColorItem;
            var old = (Brush)e.OldValue;
            item.OnBrushChanged(old);
        }

        /// <summary>
        /// Gets or sets the color represented by the item.
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as C1RadialColorItem;
            var old = (Color)e.OldValue;
            item.OnColorChanged(old);
        }

        /// <summary>
        /// Gets or sets the visibility of the focus cues.
        /// </summary>
        public Visibility FocusCuesVisibility
        {
            get { return (Visibility)GetValue(FocusCuesVisibilityProperty); }
            set { SetValue(FocusCuesVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the disabled cues.
        /// </summary>
        public Visibility DisabledCuesVisibility
        {
            get { return (Visibility)GetValue(DisabledCuesVisibilityProperty); }
            set { SetValue(DisabledCuesVisibilityProperty, value); }
        }
    }
}
