// Stand-in for C1.WPF.Calendar's dates-selection strategy, written from C1Calendar: it decides
// whether a date shows as selected given the selected dates. The default one looks the date up in
// the list.
using System;

namespace C1.WPF.Calendar
{
    internal interface IDatesSelectionStrategy
    {
        bool IsDateSelected(DateList selectedDates, DateTime date);
    }

    internal class DefaultDatesSelectionStrategy : IDatesSelectionStrategy
    {
        /// <summary>
        /// A date is selected when the list holds it (its time of day is ignored).
        /// </summary>
        public bool IsDateSelected(DateList selectedDates, DateTime date)
        {
            return selectedDates != null && selectedDates.Contains(date);
        }
    }
}
