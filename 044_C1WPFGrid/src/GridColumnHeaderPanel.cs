using System;
using System.ComponentModel;
using System.Linq;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a panel that positions column header elements.
    /// </summary>
    [C1Control(SetDefaultStyleKey = false)]
    [C1Layout]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class GridColumnHeaderPanel : Panel, IDependencyObject, IDisposable
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GridColumnHeaderPanel"/> class.
        /// </summary>
        public GridColumnHeaderPanel()
        {
            SA3.LicenseHelper.Validate(typeof(GridColumnHeaderPanel), this);
        }

        #endregion constructors

        #region designer-generated code

        /// <summary>
        /// Indicates whether the UI for this control has been initialized.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Specifies the current state of the _titleAlignment field.
        /// </summary>
        [C1DependencyProperty]
        private HorizontalAlignment _titleAlignment = HorizontalAlignmentEx.Left;

        /// <summary>
        /// Specifies the current state of the _sortIconPosition field.
        /// </summary>
        [C1DependencyProperty]
        private GridSortIconPosition _sortIconPosition = GridSortIconPosition.Inline;

        /// <summary>
        /// Finalizes this instance of a <see cref="GridColumnHeaderPanel"/>.
        /// </summary>
        ~GridColumnHeaderPanel()
        {
            // The finalizer passes false, so only IsDisposed is set and the UI flag is left alone.
            Dispose(false);
        }

        /// <summary>
        /// Applies the element style.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }
        /// <summary>
        /// Backing field for the Position attached property.
        /// </summary>
        [C1AttachedProperty]
        private GridColumnHeaderPanelPosition _position;

        /// <summary>
        /// Indicates whether this instance of a <see cref="GridColumnHeaderPanel"/> is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Disposes of this instance of a <see cref="GridColumnHeaderPanel"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed once disposal has run, so it cannot run Dispose a second
            // time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of this instance of a <see cref="GridColumnHeaderPanel"/>.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether this instance is being removed from memory.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls are no-ops once IsDisposed is true.
            if (IsDisposed)
            {
                return;
            }
            if (disposing)
            {
                if (IsUIInitialized)
                {
                    IsUIInitialized = false;
                }
            }
            IsDisposed = true;
        }

        /// <summary>
        /// Provides access to the Position attached property.
        /// </summary>
        public static readonly DependencyProperty PositionProperty = DependencyPropertyEx.RegisterAttached<GridColumnHeaderPanel, GridColumnHeaderPanelPosition>("Position", GridColumnHeaderPanelPosition.Title, null, OnPositionPropertyChanged);

        /// <summary>
        /// Returns the value of the Position attached property.
        /// </summary>
        /// <param name="element">
        /// The element from which to get the property value.
        /// </param>
        /// <returns>
        /// The current value of the property.
        /// </returns>
        public static GridColumnHeaderPanelPosition GetPosition(FrameworkElement element)
        {
            // A null element throws instead of reaching the attached value lookup.
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }
            return (GridColumnHeaderPanelPosition)DependencyPropertyEx.GetAttachedValue(PositionProperty, element);
        }

        /// <summary>
        /// Sets the value of the Position attached property.
        /// </summary>
        /// <param name="element">
        /// The element to which to set the property value.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        public static void SetPosition(FrameworkElement element, GridColumnHeaderPanelPosition value)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }
            DependencyPropertyEx.SetAttachedValue(PositionProperty, element, value);
        }

        /// <summary>
        /// Called when the Position attached property changes.
        /// </summary>
        /// <param name="d">
        /// The element that changed.
        /// </param>
        /// <param name="oldValue">
        /// The old property value.
        /// </param>
        /// <param name="newValue">
        /// The new property value.
        /// </param>
        private static void OnPositionPropertyChanged(FrameworkElement d, GridColumnHeaderPanelPosition oldValue, GridColumnHeaderPanelPosition newValue)
        {
            // Only the first element from GetParents is checked. When the element is not directly
            // hosted in a GridColumnHeaderPanel, a Position change triggers no re-layout.
            if (!(d.GetParents(false, false).FirstOrDefault() is GridColumnHeaderPanel panel))
            {
                return;
            }
            // Setting the same value again does not cause another measure pass.
            if (!object.Equals(oldValue, newValue))
            {
                panel.InvalidateMeasure();
            }
        }
        /// <summary>
        /// Provides access to the TitleAlignment property.
        /// </summary>
        public static readonly DependencyProperty TitleAlignmentProperty = DependencyPropertyEx.Register<GridColumnHeaderPanel, HorizontalAlignment>(nameof(TitleAlignment), HorizontalAlignmentEx.Left, null, (c, o, n) => c.OnTitleAlignmentChanged());
        /// <summary>
        /// Gets or sets a value that indicates the horizontal alignment of the column header title.
        /// </summary>
        public HorizontalAlignment TitleAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(TitleAlignmentProperty);
            }
            set
            {
                SetValue(TitleAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Called after the TitleAlignment property changes.
        /// </summary>
        private void OnTitleAlignmentChanged()
        {
            // Alignment only affects where the title and sort are placed, but a measure pass is
            // requested, which also leads to a new arrange.
            InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the sort icon position.
        /// </summary>
        public GridSortIconPosition SortIconPosition
        {
            get
            {
                return (GridSortIconPosition)GetValue(SortIconPositionProperty);
            }
            set
            {
                SetValue(SortIconPositionProperty, value);
            }
        }

        /// <summary>
        /// Called after the SortIconPosition property changes.
        /// </summary>
        private void OnSortIconPositionChanged()
        {
            // Switching the sort position changes the title and sort rectangles, so layout is
            // redone.
            InvalidateMeasure();
        }

        /// <summary>
        /// Provides access to the SortIconPosition property.
        /// </summary>
        public static readonly DependencyProperty SortIconPositionProperty = DependencyPropertyEx.Register<GridColumnHeaderPanel, GridSortIconPosition>(nameof(SortIconPosition), GridSortIconPosition.Inline, null, (c, o, n) => c.OnSortIconPositionChanged());

        #endregion designer-generated code

        #region methods

        /// <summary>
        /// When overridden in a derived class, measures the size in layout
        /// required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement" /> -derived
        /// class.
        /// </summary>
        /// <param name="availableSize">
        /// The available size that is given by the parent element.
        ///  This is often the remaining window area.
        /// </param>
        /// <returns>
        /// The size that the element determines it needs during layout, based on its calculations
        /// of child element allocated sizes.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Only the finiteness of the height reaches the children. Their width is always
            // measured as not exact.
            return MeasureInternal(availableSize, double.IsFinite(availableSize.Width), double.IsFinite(availableSize.Height));
        }

        private Size BaseMeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements
        /// and determines a size for a <see cref="T:System.Windows.FrameworkElement" /> derived class.
        /// </summary>
        /// <param name="finalSize">
        /// The final size that is defined by the parent element.
        /// </param>
        /// <returns>
        /// The size that the element determines it needs during layout, based on its calculations
        /// of child element allocated sizes.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The full final size is returned whatever the children used, so the panel fills the
            // slot its parent gives it.
            ArrangeInternal(finalSize);
            return finalSize;
        }

        private void BaseArrangeInternal(Size finalSize)
        {
            base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Children are measured in a fixed order, each group getting only the width the earlier
        /// groups left over: options first, then outlines, then sorts, then titles. With 200
        /// available, options 24, outlines 16 and sorts 20, titles get 140. Math.Max keeps each
        /// remainder at zero or above, and an infinite width stays infinite.
        /// </summary>
        private Size MeasureInternal(Size availableSize, bool exactWidth, bool exactHeight)
        {
            var outlines = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Outlines).ToList();
            // A child with no Position set reads the registered default, Title, so it is measured
            // and arranged as a title.
            var titles = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Title).ToList();
            var sorts = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Sort).ToList();
            var options = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Options).ToList();

            options.ForEach(option => option.GetMeasureSize(availableSize, false, exactHeight));
            var optionsDesiredSize = options.Select(option => option.GetDesiredSize()).MaxSize();

            var outlinesAvailableSize = new Size(Math.Max(0, availableSize.Width - optionsDesiredSize.Width), availableSize.Height);
            outlines.ForEach(outline => outline.GetMeasureSize(outlinesAvailableSize, false, exactHeight));
            var outlinesDesiredSize = outlines.Select(outline => outline.GetDesiredSize()).MaxSize();

            var sortsAvailableSize = new Size(Math.Max(0, outlinesAvailableSize.Width - outlinesDesiredSize.Width), availableSize.Height);
            sorts.ForEach(sort => sort.GetMeasureSize(sortsAvailableSize, false, exactHeight));
            var sortsDesiredSize = sorts.Select(sort => sort.GetDesiredSize()).MaxSize();

            var titleAvailableSize = new Size(Math.Max(0, sortsAvailableSize.Width - sortsDesiredSize.Width), availableSize.Height);
            titles.ForEach(title => title.GetMeasureSize(titleAvailableSize, false, exactHeight));
            var titlesDesiredSize = titles.Select(sort => sort.GetDesiredSize()).MaxSize();

            // The width adds all four groups, but the height comes only from titles and sorts, so
            // taller outline or option elements do not enlarge the header.
            var width = outlinesDesiredSize.Width + titlesDesiredSize.Width + sortsDesiredSize.Width + optionsDesiredSize.Width;
            var height = Math.Max(titlesDesiredSize.Height, sortsDesiredSize.Height);

            return new Size(width, height);
        }

        /// <summary>
        /// Rectangles come from the desired sizes left by the last measure pass. Options are pinned
        /// to the right edge, outlines to the left, and titles and sort share what lies between.
        /// </summary>
        private void ArrangeInternal(Size finalSize)
        {
            var outlines = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Outlines).ToList();
            var titles = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Title).ToList();
            var sorts = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Sort).ToList();
            var options = this.Children().Where(v => GetPosition(v) == GridColumnHeaderPanelPosition.Options).ToList();

            var outlinesDesiredSize = outlines.Select(outline => outline.GetDesiredSize()).MaxSize();
            var titlesDesiredSize = titles.Select(sort => sort.GetDesiredSize()).MaxSize();
            var sortsDesiredSize = sorts.Select(sort => sort.GetDesiredSize()).MaxSize();
            var optionsDesiredSize = options.Select(option => option.GetDesiredSize()).MaxSize();

            var finalPosition = new Rect(0, 0, finalSize.Width, finalSize.Height);
            var optionsPosition = new Rect(finalPosition.Right - optionsDesiredSize.Width, 0, optionsDesiredSize.Width, finalPosition.Height);
            finalPosition = new Rect(finalPosition.X, finalPosition.Y, Math.Max(0, finalPosition.Width - optionsDesiredSize.Width), finalPosition.Height);
            var outlinesPosition = new Rect(finalPosition.X, finalPosition.Y, outlinesDesiredSize.Width, finalPosition.Height);
            finalPosition = new Rect(finalPosition.X + outlinesDesiredSize.Width, finalPosition.Y, Math.Max(0, finalPosition.Width - outlinesDesiredSize.Width), finalPosition.Height);

            var titleAndSortDesiredWidth = titlesDesiredSize.Width + sortsDesiredSize.Width;
            // Center and Right shrink the shared area to the title plus sort width, capped at what
            // is available. Any other alignment keeps the full area anchored at the left. For
            // example, with 100 left and 40 + 20 desired, Center starts at offset 20 with width
            // 60, and Right starts at offset 40.
            if (TitleAlignment == HorizontalAlignmentEx.Center)
            {
                var x = Math.Min(finalPosition.Width, titleAndSortDesiredWidth);
                var outlineX = (finalPosition.Width - x) / 2;
                finalPosition = new Rect(finalPosition.X + outlineX, finalPosition.Y, x, finalPosition.Height);
            }
            else if (TitleAlignment == HorizontalAlignmentEx.Right)
            {
                var x = Math.Min(finalPosition.Width, titleAndSortDesiredWidth);
                finalPosition = new Rect(finalPosition.Right - x, finalPosition.Y, x, finalPosition.Height);
            }

            // The sort width is capped at the area width for the Inline and Right layouts.
            var sortFinalWidth = Math.Min(finalPosition.Width, sortsDesiredSize.Width);
            Rect sortPosition, titlePosition;
            switch (SortIconPosition)
            {
                // Left is also the fallback for any unlisted SortIconPosition value.
                case GridSortIconPosition.Left:
                default:
                    sortPosition = new Rect(finalPosition.X, finalPosition.Y, sortsDesiredSize.Width, finalPosition.Height);
                    titlePosition = new Rect(finalPosition.X + sortPosition.Width, finalPosition.Y, Math.Max(0, finalPosition.Width - sortPosition.Width), finalPosition.Height);
                    break;

                case GridSortIconPosition.Inline:
                    // The sort follows the title directly but is pulled back so it stays inside
                    // the area. With width 60, title 50 and sort 20, the sort starts at 40 and the
                    // title is cut to 40.
                    sortPosition = new Rect(finalPosition.X + Math.Min(titlesDesiredSize.Width, finalPosition.Width - sortFinalWidth), finalPosition.Y, sortFinalWidth, finalPosition.Height);
                    // The title ends where the sort begins, never below zero width.
                    titlePosition = new Rect(finalPosition.X, finalPosition.Y, Math.Max(0, sortPosition.Left - finalPosition.X), finalPosition.Height);
                    break;

                case GridSortIconPosition.Right:
                    sortPosition = new Rect(finalPosition.Right - sortFinalWidth, finalPosition.Y, sortFinalWidth, finalPosition.Height);
                    titlePosition = new Rect(finalPosition.X, finalPosition.Y, Math.Max(0, finalPosition.Width - sortFinalWidth), finalPosition.Height);
                    break;
            }
           
            // Arranging happens only after every rectangle is computed, so the order of these
            // calls does not change any position.
            outlines.ForEach(outline => outline.Arrange(outlinesPosition));
            options.ForEach(option => option.Arrange(optionsPosition));
            titles.ForEach(title => title.Arrange(titlePosition));
            sorts.ForEach(sort => sort.Arrange(sortPosition));
        }

        #endregion methods
    }
}
