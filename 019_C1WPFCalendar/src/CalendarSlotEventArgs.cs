/*
 * Event argument types for calendar slots. One carries the slot info, presenter and raw input
 * event for pointer notifications; the other lets a slot-loading handler read or replace a slot's
 * content.
 */
using System;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    public class CalendarInputEventArgs : EventArgs
    {
        internal CalendarInputEventArgs(CalendarSlotInfo slotInfo, CalendarSlotPresenter slot, C1InputEventArgs e)
        {
            SlotInfo = slotInfo;
            Slot = slot;
            Event = e;
        }

        public CalendarSlotInfo SlotInfo { get; private set; }

        public CalendarSlotPresenter Slot { get; private set; }

        public C1InputEventArgs Event { get; private set; }
    }

    public abstract class CalendarSlotLoadingEventArgs<T> : EventArgs where T : CalendarSlotInfo
    {
        /// <summary>
        /// Factory for the default content, run at most once and only if SlotContent is read before
        /// a handler assigns its own.
        /// </summary>
        private System.Lazy<System.Windows.FrameworkElement> _lazySlotContent;
        private System.Windows.FrameworkElement _slotContent;

        internal CalendarSlotLoadingEventArgs(T slotInfo, CalendarSlotPresenter slot, Func<System.Windows.FrameworkElement> getSlotContent)
        {
            SlotInfo = slotInfo;
            Slot = slot;
            _lazySlotContent = new System.Lazy<System.Windows.FrameworkElement>(getSlotContent);
        }

        public T SlotInfo { get; private set; }

        public CalendarSlotPresenter Slot { get; private set; }

        public System.Windows.FrameworkElement SlotContent
        {
            // Content set by a handler takes precedence; setting null falls back to the lazily
            // built default.
            get { return _slotContent ?? _lazySlotContent.Value; }
            set { _slotContent = value; }
        }
    }
}
