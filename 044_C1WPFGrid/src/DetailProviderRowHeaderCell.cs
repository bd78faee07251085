/*
 * Builds the row header cell of a master row that has a detail, which holds a single toggle button
 * showing and changing whether that row is expanded. The constructor creates the button, copies
 * IsExpanded into its checked state, hooks its Checked and Unchecked events and loads its icons
 * before making it the cell's content. A user click flows from the button into IsExpanded and then
 * out through ExpandedChanged, while a change of IsExpanded from code flows back through
 * OnIsExpandedChanged to the button. The two icon template fields name UpdateIcons as their change
 * callback, so changing either template rebuilds both icons.
 */
using System;
using System.ComponentModel;
using C1.WPF.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using C1.CodeGeneration;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a row header cell of a master grid with detail.
    /// </summary>
    [C1Control(CheckLicense = false)]
    public partial class DetailProviderRowHeaderCell : C1Border
    {
        /// <summary>
        /// Created once in InitializeModel and used as the cell's Content; every other member
        /// assumes it already exists.
        /// </summary>
        private C1ToggleButton _expandButton;

        #region define events

        public event EventHandler ExpandedChanged;

        /// <summary>
        /// Raises the <see cref="E:ExpandedChanged" /> event.
        /// </summary>
        protected internal void OnExpandedChanged(EventArgs e)
        {
            ExpandedChanged?.Invoke(this, e);
        }
        #endregion

        internal int RowIndex { get; set; }

        /// <summary>
        /// Needs _expandButton to exist, which is why InitializeModel creates the button before
        /// calling this.
        /// </summary>
        private void UpdateIsExpanded()
        {
            _expandButton.IsChecked = IsExpanded;
        }

        private void UpdateIcons()
        {
            // If only one template is set it serves both states, and if neither is set a chevron
            // up and a chevron down are used; for example with only CollapsedIconTemplate set,
            // both icons come from that template.
            var expandedIcon = ExpandedIconTemplate ?? CollapsedIconTemplate ?? C1IconTemplate.ChevronUp;
            var collapsedIcon = CollapsedIconTemplate ?? ExpandedIconTemplate ?? C1IconTemplate.ChevronDown;
            var expandedContent = expandedIcon.CreateContent<C1Icon>();
            var collapsedContent = collapsedIcon.CreateContent<C1Icon>();
            // If either template yields no C1Icon, the button keeps its previous content.
            if (expandedContent == null || collapsedContent == null)
            {
                return;
            }

            expandedContent.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);
            collapsedContent.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);

            // A centred origin makes the vertical flip below mirror each icon in place instead of
            // about its top edge.
            expandedContent.RenderTransformOrigin = new Point(0.5, 0.5);
            expandedContent.RenderTransform = new ScaleTransform();
            collapsedContent.RenderTransformOrigin = new Point(0.5, 0.5);
            collapsedContent.RenderTransform = new ScaleTransform();

            // A flip happens only when a state borrows the other state's template, so one icon
            // appears upright for one state and upside down for the other.
            if (ExpandedIconTemplate == null && CollapsedIconTemplate != null)
            {
                expandedContent.SetRenderScaleY(-1);
            }

            if (CollapsedIconTemplate == null && ExpandedIconTemplate != null)
            {
                collapsedContent.SetRenderScaleY(-1);
            }

            _expandButton.CheckedContent = expandedContent;
            _expandButton.UncheckedContent = collapsedContent;
        }

        /// <summary>
        /// Handles both Checked and Unchecked; a null IsChecked counts as collapsed, and IsExpanded
        /// is updated before ExpandedChanged is raised so that handlers read the new value.
        /// </summary>
        private void OnExpandButtonChecked(object sender, RoutedEventArgs e)
        {
            IsExpanded = _expandButton.IsChecked.GetValueOrDefault();
            this.OnExpandedChanged(new EventArgs());
        }

        private bool IsUIInitialized { get; set; }

        #region properties

        /// <summary>
        /// Defaults to true, so the row starts expanded and the button starts checked.
        /// </summary>
        [C1DependencyProperty(DefaultValue = true)]
        private bool _isExpanded = true;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateIcons))]
        private C1IconTemplate _expandedIconTemplate;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateIcons))]
        private C1IconTemplate _collapsedIconTemplate;

        #endregion

        #region init

        public DetailProviderRowHeaderCell()
        {
            InitializeModel();
        }

        /// <summary>
        /// Called when the template has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Set here and cleared in Dispose; within this class it is read only by Dispose.
            IsUIInitialized = true;
        }

        /// <summary>
        /// Called the OnDispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing && this.IsUIInitialized)
                {
                    this.IsUIInitialized = false;
                }
            }

            base.Dispose(disposing);
        }
        #endregion init

        #region init UI

        private void InitializeModel()
        {
            _expandButton = new C1ToggleButton();
            _expandButton.SetBackground(BrushEx.Transparent);
            _expandButton.Focusable = false;
            // Binds CheckedForeground to the button's own Foreground so the icon keeps one colour
            // whether checked or not.
            _expandButton.SetBinding(C1ToggleButton.CheckedForegroundProperty, _expandButton, "Foreground", BindingMode.Default, null, true);
            _expandButton.IsTabStop = false;
            _expandButton.BorderThickness = new Thickness(0);
            _expandButton.CornerRadius = new CornerRadius();
            _expandButton.IsThreeState = false;
            // These transparent brushes keep pressing, checking and hovering from painting a
            // background behind the icon.
            _expandButton.PressedBrush = new SolidColorBrush(Colors.Transparent);
            _expandButton.CheckedBackground = new SolidColorBrush(Colors.Transparent);
            _expandButton.MouseOverBrush = new SolidColorBrush(Colors.Transparent);
            // Runs before the handlers are attached, so setting the initial checked state raises
            // no ExpandedChanged during construction.
            UpdateIsExpanded();
            _expandButton.Checked += OnExpandButtonChecked;
            _expandButton.Unchecked += OnExpandButtonChecked;
            UpdateIcons();
            this.Content = _expandButton;
        }

        #endregion init UI

        #region Notifications

        /// <summary>
        /// Carries a change of IsExpanded made in code back to the button's checked state.
        /// </summary>
        private void OnIsExpandedChanged()
        {
            UpdateIsExpanded();
        }
        #endregion Notifications
    }
}
