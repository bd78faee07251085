/*
 * Holds the calendar's adapter link, the internal navigation-button flags, the selection strategy,
 * and the working state for taps, drags and animations. The navigation, gesture and view-mode code
 * reads and updates these fields.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using Windows = System.Windows;
using WinMedia = System.Windows.Media;

namespace C1.WPF.Calendar
{
    partial class C1Calendar
    {
        private CalendarAdapter _adapter;
        
        /// <summary>
        /// Gets or sets the adapter that helps with internal flow.
        /// </summary>
        public CalendarAdapter Adapter
        {
            get => _adapter;
            set
            {
                // The old adapter is refreshed and then unlinked before the new one is linked.
                // Assigning null installs a new CalendarAdapter, so Adapter is non-null after the
                // constructor has run.
                if (_adapter != null)
                {
                    Refresh();
                    _adapter.Calendar = null;
                }

                _adapter = value ?? new CalendarAdapter();
                _adapter.Calendar = this;
            }
        }

        internal bool EnableDragTap { get; set; } = true;
        /// <summary>
        /// Gets or sets if the Next button is visible.
        /// </summary>
        internal bool ShowNextButton
        {
            get => _showNextButton;
            set
            {
                // Either flag reapplies button visibility at once; the public
                // ShowNavigationButtons must also be true for a button to show.
                _showNextButton = value;
                UpdateNavigationButtonsVisibility();
            }
        }
        bool _showNextButton = true;

        /// <summary>
        /// Gets or sets if the Previous button is visible.
        /// </summary>
        internal bool ShowPrevButton
        {
            get => _showPrevButton;
            set
            {
                _showPrevButton = value;
                UpdateNavigationButtonsVisibility();
            }
        }
        bool _showPrevButton = true;

        internal IDatesSelectionStrategy DatesSelectionStrategy { get; set; } = new DefaultDatesSelectionStrategy();

        private C1TapHelper _tapHelper;
        private C1DragHelper _dragHelper;
        private bool _animating;
        private double _startingTranslation;
        private CalendarDaySlotInfo _selectedDaySlot;
        /// <summary>
        /// Tuning for OnRendering's snap: each frame moves one eighth of the remaining distance,
        /// and the panels snap to the end once that step falls below 0.1.
        /// </summary>
        private const double Epsilon = 0.1;
        private const double SnapAcceleration = 8.0;
        private DateTime? _anchorDate = null;
        /// <summary>
        /// Each semaphore admits one caller at a time, so overlapping ChangeViewModeAsync calls, or
        /// overlapping GoBackAsync/GoForwardAsync calls, run one after another.
        /// </summary>
        private SemaphoreSlim _viewModeSemaphore = new SemaphoreSlim(1);
        private SemaphoreSlim _navigationSemaphore = new SemaphoreSlim(1);
    }
}
