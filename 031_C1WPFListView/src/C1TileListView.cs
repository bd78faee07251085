/*
 * Shows list items as tiles through a TileListViewPanel and adds tile-aware keyboard navigation.
 * NavigateItem moves FocusIndex for arrow, Home, End and paging keys, scrolls the viewport so the
 * focused tile is visible, and in single selection mode selects the focused item. Paging steps by
 * the rows times columns reported by the panel, which GetPanel supplies as a TileListViewPanel.
 * The constructor validates the license and then builds the panel. A flag records when the
 * template has been applied, and Dispose clears it.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using SA3;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.ListView
{
    /// <summary>
    /// The <see cref="C1TileListView"/> class is a specialized version of <see cref="C1ListView"/> that arranges its items as tiles.
    /// It inherits all properties and methods from the <see cref="C1ListView"/> class.
    /// When used as a standalone control, it allows binding either the <see cref="T:ItemsSource"/> or the <see cref="T:Items"/> property to a data collection.
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1TileListView : C1ListView
    {
        #region Ctor
        /// <summary>
        /// Initializes the static members of the <see cref="C1TileListView"/> class.
        /// </summary>
        static C1TileListView()
        {
            // Points WPF at the default style keyed on this type, so the tile template is used
            // rather than the base list view's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1TileListView), new FrameworkPropertyMetadata(typeof(C1TileListView)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1TileListView"/> class.
        /// </summary>
        public C1TileListView() : base()
        {
            // License validation runs before the panel is built.
            LicenseHelper.Validate(typeof(C1TileListView), this);

            InitializeModel();
        }
        #endregion Ctor

        #region overrides

        internal override void NavigateItem(KeyEventArgs e, bool isPerformSelect = true)
        {
            // Every jump below is clamped to the range 0 to itemCount - 1 except End, which takes
            // itemCount - 1 directly.
            var itemCount = Items.Count;

            switch (e.Key)
            {
                case Key.Home:
                    e.Handled = true;
                    FocusIndex = 0;
                    BringIndexIntoView(FocusIndex);
                    break;

                case Key.End:
                    e.Handled = true;
                    FocusIndex = itemCount - 1;
                    BringIndexIntoView(FocusIndex);
                    break;

                case Key.PageDown:
                    {
                        e.Handled = true;
                        var panel = Panel as TileListViewPanel;
                        // One page is the panel's visible grid. Example: FocusIndex 3 on a 2 by 4
                        // grid with 20 items gives min(3 + 8, 19) = 11.
                        FocusIndex = Math.Min(FocusIndex + (panel.Rows * panel.Columns), itemCount - 1);
                        BringIndexIntoView(FocusIndex);
                    }
                    break;

                case Key.PageUp:
                    {
                        e.Handled = true;
                        var panel = Panel as TileListViewPanel;
                        // Example: FocusIndex 5 on a 2 by 4 grid gives max(0, 5 - 8) = 0.
                        FocusIndex = Math.Max(0, FocusIndex - (panel.Rows * panel.Columns));
                        BringIndexIntoView(FocusIndex);
                    }
                    break;

                // Right and Down 
                case Key.Right:
                case Key.Down:
                    e.Handled = true;
                    // Right and Down both advance one index in item order rather than a whole row,
                    // and do nothing on the last item.
                    if (FocusIndex < itemCount - 1)
                    {
                        FocusIndex++;

                        // The offset is along the scroll axis: X when IsHorizontal, Y otherwise.
                        // It is compared with the matching viewport edges.
                        var FocusTopOffset = GetItemOffset(FocusIndex);

                        if (IsHorizontal)
                        {
                            // Scrolls only when the tile's leading edge lies outside the viewport;
                            // a tile already visible keeps the current scroll position.
                            if (FocusTopOffset < Viewport.Left || FocusTopOffset > Viewport.Right)
                                BringIndexIntoView(FocusIndex, null, true, false);
                        }
                        else
                        {
                            if (FocusTopOffset < Viewport.Top || FocusTopOffset > Viewport.Bottom)
                                BringIndexIntoView(FocusIndex, null, true, false);
                        }

                        // After the first scroll, checks whether the tile's far edge still
                        // overshoots the viewport end.
                        var itemSize = GetItemSizeByIndex(FocusIndex);

                        if (IsHorizontal)
                        {
                            // Example (vertical): Viewport 100 to 400, tile at 380 with size 50
                            // gives 430 > 400, so the position 100 + 50 = 150 is brought into
                            // view. Results past the viewport end are capped at that end.
                            if (FocusTopOffset + itemSize > Viewport.Right)
                            {
                                // if can't fit into one screen - bring to top
                                var offset = Viewport.Left + itemSize;
                                if (offset > Viewport.Right) offset = Viewport.Right;
                                BringIntoView(new Rect { X = offset }, true, false);
                            }
                        }
                        else
                        {
                            if (FocusTopOffset + itemSize > Viewport.Bottom)
                            {
                                // if can't fit into one screen - bring to top
                                var offset = Viewport.Top + itemSize;
                                if (offset > Viewport.Bottom) offset = Viewport.Bottom;
                                BringIntoView(new Rect { Y = offset }, true, false);
                            }
                        }

                    }
                    break;

                // Left and Up 
                case Key.Left:
                case Key.Up:
                    e.Handled = true;
                    // Left and Up step back one index and do nothing on the first item.
                    if (FocusIndex > 0)
                    {
                        FocusIndex--;
                        var FocusTopOffset = GetItemOffset(FocusIndex);

                        if (IsHorizontal)
                        {
                            if (FocusTopOffset < Viewport.Left || FocusTopOffset > Viewport.Right)
                                BringIndexIntoView(FocusIndex, null, true, false);
                        }
                        else
                        {
                            if (FocusTopOffset < Viewport.Top || FocusTopOffset > Viewport.Bottom)
                                BringIndexIntoView(FocusIndex, null, true, false);
                        }

                        var itemSize = GetItemSizeByIndex(FocusIndex);

                        if (IsHorizontal)
                        {
                            // Makes the offset relative to the viewport start, so a negative value
                            // means the tile begins before the visible area.
                            FocusTopOffset -= Viewport.Left;
                            // Also treats a tile starting less than one unit inside the viewport
                            // as cut off. Example: viewport start 200, tile at 180 gives -20, so
                            // max(0, 200 - itemSize) is brought into view.
                            if (FocusTopOffset < 0 || (FocusTopOffset > 0 && FocusTopOffset < 1))
                            {
                                // if can't fit into one screen - bring to top
                                BringIntoView(new Rect { X = Math.Max(0, Viewport.Left - itemSize) }, true, false);
                            }
                        }
                        else
                        {
                            FocusTopOffset -= Viewport.Top;
                            if (FocusTopOffset < 0 || (FocusTopOffset > 0 && FocusTopOffset < 1))
                            {
                                // if can't fit into one screen - bring to top
                                BringIntoView(new Rect { Y = Math.Max(0, Viewport.Top - itemSize) }, true, false);
                            }
                        }
                    }
                    break;

                default:
                    // Keys this method does not handle return here, leaving e unhandled and
                    // selection untouched.
                    return;
            }

            if (e.Handled && SelectionMode == C1SelectionMode.Single && isPerformSelect)
            {
                // The two branches reduce to Ctrl not being held: plain arrows and Shift+arrows
                // move the selection with the focus, while Ctrl+arrows move only the focus.
                if ((e.IsShiftPressed() && !e.IsCtrlPressed()) ||
                    (!e.IsShiftPressed() && !e.IsCtrlPressed()))
                {
                    HandleSelectedItem(FocusIndex, true, false, false);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified key relates to keyboard navigation.
        /// </summary>
        protected override bool IsKeyboardNavigation(Key key = Key.None)
        {
            // Only arrows, paging, Home, End and F4 return true; every other key, including the
            // default Key.None, returns false.
            bool result = false;

            switch (key)
            {
                case Key.Down:
                case Key.Left:
                case Key.Right:
                case Key.Up:
                case Key.PageDown:
                case Key.PageUp:
                case Key.Home:
                case Key.End:
                case Key.F4:
                    result = true;
                    break;
            }

            return result;
        }

        /// <inheritdoc/>
        protected override ListViewPanel GetPanel()
        {
            // NavigateItem casts Panel to TileListViewPanel to read Rows and Columns, so the panel
            // built here must stay of that type.
            return new TileListViewPanel(this);
        }
        #endregion

        #region Render

        private bool IsUIInitialized { get; set; }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Set only after the base has applied the template; Dispose reads it to know whether
            // the template was ever applied.
            IsUIInitialized = true;
        }
        #endregion

        #region Dispose

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Cleanup runs once and only for explicit disposal; base.Dispose is still called in
            // every case.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Model

        private void InitializeModel()
        {
            // Called from the constructor, so the panel is in place before the template is
            // applied.
            InitializePanel();
        }

        #endregion
    }
}
