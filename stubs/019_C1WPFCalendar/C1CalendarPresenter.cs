// Stand-in for C1.WPF.Calendar's C1CalendarPresenter, MonthSlotPresenter and C1CalendarResources,
// written from C1MultiMonthCalendar: the items control of a multi-month calendar's template that
// shows its month calendars (each in a MonthSlotPresenter container) and hands itself to the
// calendar, and the calendar's default theme (no theme resources ship here: an empty dictionary).
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Calendar
{
    public class C1CalendarPresenter : ItemsControl
    {
        /// <summary>
        /// In a multi-month calendar's template, shows its month calendars and registers with it.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            if (TemplatedParent is C1MultiMonthCalendar owner)
            {
                owner._presenter = this;
                ItemsSource = owner.CalendarItems;
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MonthSlotPresenter();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MonthSlotPresenter;
        }
    }

    /// <summary>
    /// The container of one month calendar in a C1CalendarPresenter.
    /// </summary>
    public class MonthSlotPresenter : ContentControl
    {
    }

    public static class C1CalendarResources
    {
        /// <summary>
        /// The default theme of the calendars.
        /// </summary>
        public static ResourceDictionary DefaultTheme { get; } = new ResourceDictionary();
    }
}
