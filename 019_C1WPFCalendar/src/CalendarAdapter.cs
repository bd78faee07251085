/*
 * Decides, creates, styles and fills the presenters for a calendar's header, day-of-week, day,
 * month and year slots, reading settings and content from the owning C1Calendar. GetSlotKind picks
 * a kind for each slot info. The kind is null when a loading handler is attached for that slot
 * type, a DataTemplate for a templated day-of-week or day slot, and otherwise the
 * CalendarTextSlotPresenter type. CreateSlot turns that kind into a presenter, PrepareSlot assigns
 * the enabled, selected and style state, and BindSlot and UnbindSlot set and clear text and data
 * context. Bind and Unbind return at once for a null kind, because CreateSlot already took that
 * content from the calendar's GetXxxSlot methods.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    /// <summary>
    /// Used to modify the default view behavior of the <see cref="C1Calendar"/>' <see cref="CalendarPanel" />.
    /// </summary>
    public class CalendarAdapter
    {
        /// <summary>
        /// Owning calendar; every method below reads it without a null check, so it must be set
        /// before the adapter is used.
        /// </summary>
        public C1Calendar Calendar { get; internal set; }

        #region Slot management API
        /// <summary>
        /// An attached loading handler wins over a template, so the check order matters. Header,
        /// month and year slots never get a template kind; without a handler they fall to
        /// typeof(CalendarTextSlotPresenter).
        /// </summary>
        public virtual object GetSlotKind(CalendarSlotInfo slotInfo)
        {
            if (slotInfo is CalendarHeaderSlotInfo)
            {
                if (Calendar.IsHeaderLoadingAttached())
                    return null;
            }
            else if (slotInfo is CalendarDayOfWeekSlotInfo)
            {
                if (Calendar.IsDayOfWeekSlotLoadingAttached())
                    return null;
                if (Calendar.DayOfWeekSlotTemplate != null)
                    return Calendar.DayOfWeekSlotTemplate;
            }
            else if (slotInfo is CalendarDaySlotInfo daySlotInfo)
            {
                if (Calendar.IsDaySlotLoadingAttached())
                    return null;
                // Adjacent days use their own template, or none when adjacent days are hidden; see
                // GetDaySlotTemplate.
                var daySlotTemplate = GetDaySlotTemplate(daySlotInfo);
                if (daySlotTemplate != null)
                    return daySlotTemplate;
            }
            else if (slotInfo is CalendarMonthSlotInfo)
            {
                if (Calendar.IsMonthSlotLoadingAttached())
                    return null;
            }
            else if (slotInfo is CalendarYearSlotInfo)
            {
                if (Calendar.IsYearSlotLoadingAttached())
                    return null;
            }
            return typeof(CalendarTextSlotPresenter);
        }

        /// <summary>
        /// A null kind yields a bare presenter whose content the calendar supplies, and a template
        /// kind yields a presenter holding a fresh instance of that template. Any other kind gives
        /// a text presenter, and so does a template kind whose template is found null here.
        /// </summary>
        public virtual CalendarSlotPresenter CreateSlot(CalendarSlotInfo slotInfo, object slotKind)
        {
            if (slotKind == null)
            {
                // The new presenter is handed to the calendar along with the info, and whatever it
                // returns becomes the content; an info of any other type leaves the content empty.
                var slot = new CalendarSlotPresenter();

                switch (slotInfo)
                {
                    case CalendarHeaderSlotInfo header:
                        slot.Content = Calendar.GetHeaderSlot(header, slot);
                        break;
                    case CalendarDayOfWeekSlotInfo dayOfWeek:
                        slot.Content = Calendar.GetDayOfWeekSlot(dayOfWeek, slot);
                        break;
                    case CalendarDaySlotInfo day:
                        slot.Content = Calendar.GetDaySlot(day, slot);
                        break;
                    case CalendarMonthSlotInfo month:
                        slot.Content = Calendar.GetMonthSlot(month, slot);
                        break;
                    case CalendarYearSlotInfo year:
                        slot.Content = Calendar.GetYearSlot(year, slot);
                        break;
                }

                return slot;
            }
            else if (slotInfo is CalendarDayOfWeekSlotInfo)
            {
                var dayOfWeekSlotTemplate = Calendar.DayOfWeekSlotTemplate;

                if (dayOfWeekSlotTemplate != null)
                {
                    return new CalendarSlotPresenter()
                    {
                        Content = DataTemplateEx.CreateContent(dayOfWeekSlotTemplate) as FrameworkElement
                    };
                }
            }
            else if (slotInfo is CalendarDaySlotInfo daySlotInfo)
            {
                var daySlotTemplate = GetDaySlotTemplate(daySlotInfo);
                if (daySlotTemplate != null)
                {
                    return new CalendarSlotPresenter()
                    {
                        Content = DataTemplateEx.CreateContent(daySlotTemplate) as FrameworkElement
                    };
                }
            }

            // Reached for the text-presenter kind and for template kinds whose template is now
            // null.
            return new CalendarTextSlotPresenter();
        }

        /// <summary>
        /// Header and day-of-week slots only get a fixed style. A day's base style is picked by
        /// priority: disabled, then adjacent, then today, then normal. Bold and then selection are
        /// cascaded over it, so an enabled, bolded, selected today ends up as Cascade(Selection,
        /// Cascade(BoldDay, Today)). A disabled day is never shown as selected, even if its date is
        /// in the selection.
        /// </summary>
        public virtual void PrepareSlot(CalendarSlotPresenter slot, CalendarSlotInfo slotInfo)
        {
            switch (slotInfo)
            {
                case CalendarHeaderSlotInfo _: 
                    slot.Style = Calendar.ActualHeaderStyle;
                    break;
                case CalendarDayOfWeekSlotInfo _: 
                    slot.Style = Calendar.ActualDayOfWeekStyle;
                    break;
                case CalendarDaySlotInfo daySlotInfo:
                    {
                        slot.IsEnabled = daySlotInfo.IsEnabled;

                        Style style;
                        if (!daySlotInfo.IsEnabled)
                        {
                            style = Calendar.ActualDisabledStyle;
                        }
                        else if (daySlotInfo.IsAdjacent)
                        {
                            style = Calendar.ActualAdjacentStyle;
                        }
                        else if (daySlotInfo.IsToday)
                        {
                            style = Calendar.ActualTodayStyle;
                        }
                        else
                        {
                            style = Calendar.ActualDayStyle;
                        }

                        if (daySlotInfo.IsBolded)
                        {
                            style = StyleEx.Cascade(Calendar.ActualBoldDayStyle, style);
                        }
                        var isSelected = daySlotInfo.IsSelected && daySlotInfo.IsEnabled;
                        slot.IsSelected = isSelected;
                        if (isSelected)
                        {
                            style = StyleEx.Cascade(Calendar.ActualSelectionStyle, style);
                        }

                        slot.Style = style;

                        break;
                    }
                case CalendarMonthSlotInfo monthSlotInfo:
                    {
                        slot.IsEnabled = monthSlotInfo.IsEnabled;

                        Style style;
                        if (!monthSlotInfo.IsEnabled)
                        {
                            style = Calendar.ActualDisabledMonthStyle;
                        }
                        else
                        {
                            style = Calendar.ActualMonthStyle;
                        }

                        // Month and year slots count as selected when they match the calendar's
                        // PreviousDisplayDate, not the selected dates.
                        slot.IsSelected = monthSlotInfo.IsHighlighted;
                        if (monthSlotInfo.IsHighlighted)
                        {
                            style = StyleEx.Cascade(Calendar.ActualSelectionStyle, style);
                        }

                        slot.Style = style;

                        break;
                    }
                case CalendarYearSlotInfo yearSlotInfo:
                    {
                        slot.IsEnabled = yearSlotInfo.IsEnabled;

                        Style style;
                        // A year outside the current decade takes the adjacent style even when it
                        // is also disabled.
                        if (!yearSlotInfo.IsInDecade)
                        {
                            style = Calendar.ActualAdjacentYearStyle;
                        }
                        else if (!yearSlotInfo.IsEnabled)
                        {
                            style = Calendar.ActualDisabledYearStyle;
                        }
                        else
                        {
                            style = Calendar.ActualYearStyle;
                        }

                        slot.IsSelected = yearSlotInfo.IsHighlighted;
                        if (yearSlotInfo.IsHighlighted)
                        {
                            style = StyleEx.Cascade(Calendar.ActualSelectionStyle, style);
                        }

                        slot.Style = style;

                        break;
                    }
            }
        }

        /// <summary>
        /// Text goes both into a TextBlock content and into a text presenter, so this works whether
        /// the content is templated or plain. Templated day-of-week and day slots also get the
        /// DayOfWeek or date as data context.
        /// </summary>
        public virtual void BindSlot(CalendarSlotPresenter slot, CalendarSlotInfo slotInfo, object slotKind)
        {
            if (slotKind == null)
            {
                return;
            }

            switch (slotInfo)
            {
                case CalendarHeaderSlotInfo headerSlotInfo:
                    {
                        if (slot.Content is TextBlock textBlock)
                        {
                            // The header text uses the calendar's current ViewMode, not the
                            // ViewMode stored in the slot info.
                            textBlock.Text = Calendar.GetHeaderText(headerSlotInfo.Date, Calendar.ViewMode);
                        }
                        if (slot is CalendarTextSlotPresenter textSlot)
                        {
                            textSlot.Text = Calendar.GetHeaderText(headerSlotInfo.Date, Calendar.ViewMode);
                        }

                        break;
                    }
                case CalendarDayOfWeekSlotInfo dayOfWeekSlotInfo:
                    {
                        // The data context is set only for templated slots, under the same test
                        // that UnbindSlot uses to clear it.
                        if (Calendar.DayOfWeekSlotTemplate != null)
                        {
                            slot.SetDataContext(dayOfWeekSlotInfo.DayOfWeek);
                        }

                        if (slot.Content is TextBlock textBlock)
                        {
                            textBlock.Text = DayOfWeekEx.ToString(dayOfWeekSlotInfo.DayOfWeek, Calendar.DayOfWeekFormat, Calendar.DateTimeFormat);
                        }
                        if (slot is CalendarTextSlotPresenter textSlot)
                        {
                            textSlot.Text = DayOfWeekEx.ToString(dayOfWeekSlotInfo.DayOfWeek, Calendar.DayOfWeekFormat, Calendar.DateTimeFormat);
                        }

                        break;
                    }
                case CalendarDaySlotInfo daySlotInfo:
                    {
                        if (GetDaySlotTemplate(daySlotInfo) != null)
                        {
                            slot.SetDataContext(daySlotInfo.Date);
                        }

                        string text;
                        // Hidden adjacent days keep their slot but show empty text; otherwise the
                        // day of month is shown, such as 7 for the seventh.
                        if (daySlotInfo.IsAdjacent && !Calendar.ShowAdjacentDay)
                        {
                            text = "";
                        }
                        else
                        {
                            text = daySlotInfo.Date.Day.ToString();
                        }

                        if (slot.Content is TextBlock textBlock)
                        {
                            textBlock.Text = text;
                        }
                        if (slot is CalendarTextSlotPresenter textSlot)
                        {
                            textSlot.Text = text;
                        }

                        break;
                    }
                case CalendarMonthSlotInfo monthSlotInfo:
                    {
                        if (slot.Content is TextBlock textBlock)
                        {
                            // "MMM" gives the culture's abbreviated month name from the calendar's
                            // DateTimeFormat.
                            textBlock.Text = monthSlotInfo.Date.ToString("MMM", Calendar.DateTimeFormat);
                        }
                        if (slot is CalendarTextSlotPresenter textSlot)
                        {
                            textSlot.Text = monthSlotInfo.Date.ToString("MMM", Calendar.DateTimeFormat);
                        }

                        break;
                    }
                case CalendarYearSlotInfo yearSlotInfo:
                    {
                        if (slot.Content is TextBlock textBlock)
                        {
                            // A calendar with more than one era gets the era designator ('g')
                            // before the year; a single-era calendar shows only the four-digit
                            // year.
                            var format = Calendar.DateTimeFormat.Calendar.Eras.Length > 1 ? "gyyyy" : "yyyy";
                            textBlock.Text = yearSlotInfo.Date.ToString(format, Calendar.DateTimeFormat);
                        }
                        if (slot is CalendarTextSlotPresenter textSlot)
                        {
                            var format = Calendar.DateTimeFormat.Calendar.Eras.Length > 1 ? "gyyyy" : "yyyy";
                            textSlot.Text = yearSlotInfo.Date.ToString(format, Calendar.DateTimeFormat);
                        }

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Clears the data context that BindSlot set on templated day-of-week and day slots. The
        /// other slot types received only text, which the next BindSlot overwrites.
        /// </summary>
        public virtual void UnbindSlot(CalendarSlotPresenter slot, CalendarSlotInfo slotInfo, object slotKind)
        {
            if (slotKind == null)
            {
                return;
            }

            if (slotInfo is CalendarHeaderSlotInfo)
            {
            }
            else if (slotInfo is CalendarDayOfWeekSlotInfo)
            {
                if (Calendar.DayOfWeekSlotTemplate != null)
                {
                    slot.SetDataContext(null);
                }
            }
            else if (slotInfo is CalendarDaySlotInfo daySlotInfo)
            {
                if (GetDaySlotTemplate(daySlotInfo) != null)
                {
                    slot.SetDataContext(null);
                }
            }
            else if (slotInfo is CalendarMonthSlotInfo)
            {
            }
            else if (slotInfo is CalendarYearSlotInfo)
            {
            }
        }

        /// <summary>
        /// A virtual wrapper over the calendar's own hover check for a slot.
        /// </summary>
        protected internal virtual bool IsMouseOverSlot(CalendarSlotInfo slot)
        {
            return Calendar.IsMouseOverSlot(slot);
        }

        /// <summary>
        /// Non-adjacent days use DaySlotTemplate, and adjacent days use AdjacentDaySlotTemplate.
        /// When ShowAdjacentDay is off, adjacent days get null, which drops them back to a text
        /// presenter. Every slot method calls this, so one info yields the same template through
        /// create, bind and unbind as long as the calendar's templates don't change in between.
        /// </summary>
        private DataTemplate GetDaySlotTemplate(CalendarDaySlotInfo daySlotInfo)
        {
            if (!daySlotInfo.IsAdjacent)
            {
                return Calendar.DaySlotTemplate;
            }

            if (!Calendar.ShowAdjacentDay)
            {
                return null;
            }

            return Calendar.AdjacentDaySlotTemplate;
        }
        #endregion

        #region Events
        /// <summary>
        /// Both pointer handlers only relay the slot's input arguments to the calendar.
        /// </summary>
        internal void OnSlotPointerEntered(CalendarInputEventArgs inputEventArgs)
        {
            Calendar.OnSlotPointerEntered(inputEventArgs);
        }

        internal void OnSlotPointerExited(CalendarInputEventArgs inputEventArgs)
        {
            Calendar.OnSlotPointerExited(inputEventArgs);
        }
        #endregion
    }
}
