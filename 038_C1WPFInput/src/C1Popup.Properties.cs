namespace C1.WPF.Input
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using C1.WPF.Core;

    public partial class C1Popup        
    {
        /// <summary>
        /// Gets or sets the child of the popup.
        /// </summary>
        /// <value>The child of the popup.</value>
        public FrameworkElement Child
        {
            // Hides Popup.Child; the value reaches the base through OnChildChanged.
            get { return (FrameworkElement)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

            private void OnChildChanged()
            {
                // Order matters here. The base setter makes the child a logical child, and the
                // next call removes it again, keeping it out of the logical tree.
                base.Child = Child;
                base.RemoveLogicalChild(Child);
            }

        /// <summary>
        /// Gets or sets the FrameworkElement to use as the target for the popup placement.
        /// </summary>
        /// <value>The FrameworkElement to use as the target for the popup placement.</value>
        public FrameworkElement PlacementTarget
        {
            // Hides Popup.PlacementTarget; it is forwarded to the base so WPF positions relative
            // to the same element.
            get { return (FrameworkElement)GetValue(PlacementTargetProperty); }
            set { SetValue(PlacementTargetProperty, value); }
        }

            private void OnPlacementTargetChanged()
            {
                base.PlacementTarget = PlacementTarget;
            }

        /// <summary>
        /// Gets or sets a value that indicates whether the popup control should automatically close when a windows event occurs (Window LayoutUpdated, LostFocus, or Window SizeChanged).
        /// </summary>
        /// <value>A value that indicates whether the popup control should automatically close when a windows event occurs (Window LayoutUpdated, LostFocus, or Window SizeChanged).</value>
        public bool AutoClose 
        {
            // Gates outside-press closing, window size and location closing, and occlusion
            // closing. Lost focus, window deactivation and target position closing ignore it.
            get { return (bool)GetValue(AutoCloseProperty); }
            set { SetValue(AutoCloseProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control should be closed when the current focus <see cref="UIElement"/> loses focus.
        /// </summary>
        /// <value>A value indicating whether the control should be closed when the current focus <see cref="UIElement"/> loses focus.</value>
        public bool CloseOnLostFocus 
        {
            // Read only when the popup opens; a change made while open takes effect on the next
            // opening.
            get { return (bool)GetValue(CloseOnLostFocusProperty); }
            set { SetValue(CloseOnLostFocusProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control should be closed when the size or location of the window changed.
        /// </summary>
        /// <value>A value indicating whether the control should be closed when the size or location of the window changed.</value>
        public bool CloseOnWindowChanged 
        {
            // When false, window size and location changes reposition the popup instead of closing
            // it.
            get { return (bool)GetValue(CloseOnWindowChangedProperty); }
            set { SetValue(CloseOnWindowChangedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control should be closed when the location of <see cref="Popup.PlacementTarget"/> changed.
        /// </summary>
        /// <value>
        /// A value indicating whether the control should be closed when the location of <see cref="Popup.PlacementTarget"/> changed.
        /// </value>
        public bool CloseOnPlacementTargetPositionChanged 
        {
            // Position is compared in the coordinates of the target's topmost ancestor after each
            // layout pass.
            get { return (bool)GetValue(CloseOnPlacementTargetPositionChangedProperty); }
            set { SetValue(CloseOnPlacementTargetPositionChangedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control should be closed when <see cref="Popup.PlacementTarget"/> is occluded by other controls.
        /// </summary>
        /// <value>
        /// A value indicating whether the control should be closed when <see cref="Popup.PlacementTarget"/> is occluded by other controls.
        /// </value>
        public bool CloseOnPlacementTargetOccluded 
        {
            // The target counts as occluded when any part of it is clipped out of its visible rect
            // by more than one unit.
            get { return (bool)GetValue(CloseOnPlacementTargetOccludedProperty); }
            set { SetValue(CloseOnPlacementTargetOccludedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is checking borders of screen when trying placing up to <see cref="GetLocations"/> and corrects location according to <see cref="GetReferencePosition"/>.
        /// </summary>
        /// <value>
        /// A value indicating whether it is checking borders of screen when trying placing up to <see cref="GetLocations"/> and corrects location according to <see cref="GetReferencePosition"/>
        /// </value>
        /// <remarks>
        /// Default is <see cref="DetectBoundariesDefaultValue"/> 
        /// </remarks>
        public bool DetectBoundaries
        {
            // Makes a difference only when GetLocations yields more than one location.
            get { return (bool)GetValue(DetectBoundariesProperty); }
            set { SetValue(DetectBoundariesProperty, value); }
        }

        /// <summary>
        /// When true, placement uses left-to-right math whatever FlowDirection is.
        /// </summary>
        public bool IgnoreFlowDirection
        {
            get { return (bool)GetValue(IgnoreFlowDirectionProperty); }
            set { SetValue(IgnoreFlowDirectionProperty, value); }
        }


        /// <summary>
        /// Function to get that returns locations to placement according to <see cref="GetReferencePosition"/>.
        /// Function should provide at least one anchor based location.
        /// </summary>
        /// <value>Function that returns locations to placement according to <see cref="GetReferencePosition"/>.</value>
        public Func<List<AnchorMatching>> GetLocations 
        {
            // Null falls back to one location below the target with left edges aligned. An empty
            // list makes repositioning throw InvalidOperationException.
            get { return (Func<List<AnchorMatching>>)GetValue(GetLocationsProperty); }
            set { SetValue(GetLocationsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a function that returns points on <see cref="PlacementTarget"/> to placement up to <see cref="GetLocations"/>.
        /// </summary>
        /// <value>
        /// Function that returns points on <see cref="PlacementTarget"/> to placement up to <see cref="GetLocations"/>.
        /// </value>
        public Func<Point> GetReferencePosition 
        {
            // Called once per tried location and once more for the final offsets, so it should
            // return the same point each time.
            get { return (Func<Point>)GetValue(GetReferencePositionProperty); }
            set { SetValue(GetReferencePositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets an overlap to placement up to <see cref="GetLocations"/> and <see cref="GetReferencePosition"/> horizontally.
        /// </summary>
        /// <value>Overlap to placement up to <see cref="GetLocations"/> and <see cref="GetReferencePosition"/> horizontally.</value>
        public double OverlapHorizontal 
        {
            // Passed unchanged to the position test for every tried location.
            get { return (double)GetValue(OverlapHorizontalProperty); }
            set { SetValue(OverlapHorizontalProperty, value); }
        }

        /// <summary>
        /// Gets or sets an overlap to placement up to <see cref="GetLocations"/> and <see cref="GetReferencePosition"/> vertically.
        /// </summary>
        /// <value>Overlap to placement up to <see cref="GetLocations"/> and <see cref="GetReferencePosition"/> vertically.</value>
        public double OverlapVertical 
        {
            get { return (double)GetValue(OverlapVerticalProperty); }
            set { SetValue(OverlapVerticalProperty, value); }
        }
    }
}
