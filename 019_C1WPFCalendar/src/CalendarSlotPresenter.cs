/*
 * Draws one calendar slot as a border whose background can be overlaid with a selection brush and
 * a mouse-over brush, and reports pointer enter and leave to the owning calendar's adapter.
 * Changes to either brush or to the IsSelected and IsMouseOver flags invalidate the drawing, and
 * OnRenderBackground paints the overlays after the base background. The slot data comes from the
 * SlotHolder that the slots panel assigns, so Holder must be set before Slot is read or pointer
 * events arrive. A companion extension class reads and replaces the two brush setters on a Style.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    /// <summary>
    /// Represents a control used to display a visual representation of a slot inside <see cref="C1Calendar"/>
    /// </summary>
    [C1Control(CheckLicense = false)]
    public class CalendarSlotPresenter : C1Border
    {
        #region Ctor

        /// <summary>
        /// These fields are registered in the static constructor rather than inline, and each
        /// property's change callback only invalidates the drawing.
        /// </summary>
        public static readonly DependencyProperty SelectedBrushProperty;
        public static readonly DependencyProperty MouseOverBrushProperty;
        public static readonly DependencyProperty IsSelectedProperty;
        public static readonly DependencyProperty IsMouseOverProperty;

        /// <summary>
        /// Registers the four properties with null or false defaults, each wired to a handler that
        /// calls InvalidateDrawing, and overrides the default style key so WPF looks up the style
        /// keyed by this type.
        /// </summary>
        static CalendarSlotPresenter()
        {
            SelectedBrushProperty = DependencyPropertyEx.Register<CalendarSlotPresenter, Brush>(nameof(SelectedBrush), null, null, (c, o, n) => c.OnSelectedBrushChanged(), null, false);
            MouseOverBrushProperty = DependencyPropertyEx.Register<CalendarSlotPresenter, Brush>(nameof(MouseOverBrush), null, null, (c, o, n) => c.OnMouseOverBrushChanged(), null, false);
            IsSelectedProperty = DependencyPropertyEx.Register<CalendarSlotPresenter, bool>(nameof(IsSelected), false, null, (c, o, n) => c.OnIsSelectedChanged(), null, false);
            IsMouseOverProperty = DependencyPropertyEx.Register<CalendarSlotPresenter, bool>(nameof(IsMouseOver), false, null, (c, o, n) => c.OnIsMouseOverChanged(), null, false);
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CalendarSlotPresenter), new FrameworkPropertyMetadata(typeof(CalendarSlotPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarSlotPresenter"/> class.
        /// </summary>
        public CalendarSlotPresenter()
        {
            InitializeModel();
        }

        #endregion

        /// <summary>
        /// Set by CalendarSlotsPanel when it creates the presenter; the same holder stays with the
        /// presenter across recycling, so Slot reflects whichever slot info was bound last.
        /// </summary>
        internal SlotHolder Holder { get; set; }
    
        /// <summary>
        /// Reads through Holder without a null check, so Holder has to be assigned before this is
        /// used.
        /// </summary>
        public CalendarSlotInfo Slot { get { return Holder.SlotInfo; } }

        #region Brushes

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> used to paint the background of the <see cref="CalendarSlotPresenter"/> with selection.
        /// </summary>
        public Brush SelectedBrush
        {
            get { return (Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }

        private void OnSelectedBrushChanged()
        {
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> used to paint the background of the <see cref="CalendarSlotPresenter"/> if it is under the mouse.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        private void OnMouseOverBrushChanged()
        {
            this.InvalidateDrawing();
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether the <see cref="CalendarSlotPresenter"/> is selected inside the parent calendar.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private void OnIsSelectedChanged()
        {
            this.InvalidateDrawing();
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="CalendarSlotPresenter"/> is under the mouse.
        /// </summary>
        public bool IsMouseOver
        {
            get { return (bool)GetValue(IsMouseOverProperty); }
            set { SetValue(IsMouseOverProperty, value); }
        }

        private void OnIsMouseOverChanged()
        {
            this.InvalidateDrawing();
        }

        /// <inheritdoc />
        protected override void OnRenderBackground(DrawingContext drawingContext, Rect backgroundArea)
        {
            // The base background is painted first, then selection, then mouse-over, so when both
            // flags are true the mouse-over brush is drawn over the selection brush; a null brush
            // draws nothing for that layer.
            base.OnRenderBackground(drawingContext, backgroundArea);

            if (IsSelected)
            {
                drawingContext.DrawRectangle(SelectedBrush, null, backgroundArea);
            }
            if (IsMouseOver)
            {
                drawingContext.DrawRectangle(MouseOverBrush, null, backgroundArea);
            }
        }

        /// <inheritdoc/>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            // The WPF event is wrapped in C1InputEventArgs before being forwarded to the calendar.
            OnInternalPointerEntered(new C1InputEventArgs(this, e));
        }

        /// <inheritdoc/>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            OnInternalPointerExited(new C1InputEventArgs(this, e));
        }

        #region Custom
        private void OnInternalPointerEntered(C1InputEventArgs e)
        {
            // Uses the nearest C1Calendar among the ancestors; when the presenter is not inside a
            // calendar, the null-conditional chain skips the notification.
            var calendar = this.GetParents(true, false)?.OfType<C1Calendar>()?.FirstOrDefault();
            calendar?.Adapter.OnSlotPointerEntered(new CalendarInputEventArgs(Slot, this, e));
        }

        private void OnInternalPointerExited(C1InputEventArgs e)
        {
            // Mirrors the enter path so the adapter gets a matching exit notification for the same
            // slot.
            var calendar = this.GetParents(true, false)?.OfType<C1Calendar>()?.FirstOrDefault();
            calendar?.Adapter.OnSlotPointerExited(new CalendarInputEventArgs(Slot, this, e));
        }

        #endregion

        #region Intialization

        private bool IsUIInitialized { get; set; }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            var _ = IsUIInitialized;

            base.OnApplyTemplate();

            IsUIInitialized = true;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check keeps a repeated call from resetting state again, while the
            // base Dispose is still called each time.
            if (!IsDisposed)
            {
                if (disposing && IsUIInitialized)
                {
                    IsUIInitialized = false;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
        }

        #endregion
    }
    internal static class CalendarSlotPresenterStyleEx
    {
        #region SelectedBrush

        /// <summary>
        /// Reads the selected-brush value from the style; a value that is not a Brush comes back as
        /// null.
        /// </summary>
        public static Brush GetSelectedBackground(this Style style)
        {
            return style.GetValue(CalendarSlotPresenter.SelectedBrushProperty) as Brush;
        }

        public static void SetSelectedBackground(this Style style, Brush brush)
        {
            // replaceExisting replaces an earlier setter for the same property instead of adding
            // another one.
            style.AddSetter(CalendarSlotPresenter.SelectedBrushProperty, brush, replaceExisting: true);
        }

        #endregion

        #region MouseOverBrushProperty

        public static Brush GetMouseOverBrush(this Style style)
        {
            return style.GetValue(CalendarSlotPresenter.MouseOverBrushProperty) as Brush;
        }

        public static void SetMouseOverBrush(this Style style, Brush brush)
        {
            style.AddSetter(CalendarSlotPresenter.MouseOverBrushProperty, brush, replaceExisting: true);
        }

        #endregion
    }
}
