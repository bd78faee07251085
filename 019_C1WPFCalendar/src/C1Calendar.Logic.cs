/*
 * Builds the effective Style for each kind of calendar slot from the control's brush, thickness,
 * font and Style properties. Every builder creates a new Style targeting CalendarSlotPresenter,
 * merges a base style and then the matching user Style, and last sets only the individual
 * properties that are non-null or non-zero. The builders form a chain through the Actual...Style
 * properties. The slot style feeds the header, day-of-week and day styles. The day style feeds the
 * adjacent, today, disabled, month and year styles, and the month and year styles feed their
 * disabled and adjacent variants. The cached results below hold each built style until a property
 * change invalidates it.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    partial class C1Calendar
    {

        /// <summary>
        /// Cached builder results. InitializeModel pairs each one with its Get...Style method, the
        /// Actual...Style properties read it, and the property-change handlers call Invalidate on
        /// it before refreshing panels.
        /// </summary>
        CachedValue<Style> _actualSlotStyle;
        CachedValue<Style> _actualHeaderStyle;
        CachedValue<Style> _actualDayOfWeekStyle;
        CachedValue<Style> _actualDayStyle;
        CachedValue<Style> _actualBoldDayStyle;
        CachedValue<Style> _actualAdjacentStyle;
        CachedValue<Style> _actualDisabledStyle;
        CachedValue<Style> _actualTodayStyle;
        CachedValue<Style> _actualMonthStyle;
        CachedValue<Style> _actualDisabledMonthStyle;
        CachedValue<Style> _actualYearStyle;
        CachedValue<Style> _actualAdjacentYearStyle;
        CachedValue<Style> _actualDisabledYearStyle;
        CachedValue<Style> _actualSelectionStyle;

        #region Styles-related events/methods

        #region Styles Initialization

        /// <summary>
        /// Root of the chain: only MouseOverBrush is applied. With a null brush it returns an empty
        /// Style, which the header, day-of-week and day builders still merge as their base.
        /// </summary>
        private Style GetSlotStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            if (MouseOverBrush != null)
            {
                style.SetMouseOverBrush(MouseOverBrush);
            }
            return style;
        }
        private Style GetHeaderStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            // Reading ActualSlotStyle makes the header style depend on the slot cache. The user's
            // HeaderStyle is merged after it, and the explicit brushes and font are set after both
            // merges.
            style.Merge(ActualSlotStyle);
            style.Merge(HeaderStyle);

            if (HeaderBackground != null)
            {
                style.SetBackground(HeaderBackground);
            }
            if (HeaderForeground != null)
            {
                style.SetForeground(HeaderForeground);
            }
            // The font is set without a null check. GetHeaderFont returns the C1Font created in
            // the constructor, and that field is cleared only by FinalizeHeaderFont during
            // Dispose.
            style.SetFont(GetHeaderFont());

            return style;
        }
        private Style GetDayOfWeekStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualSlotStyle);
            style.Merge(DayOfWeekStyle);

            if (DayOfWeekBackground != null)
            {
                style.SetBackground(DayOfWeekBackground);
            }
            if (DayOfWeekForeground != null)
            {
                style.SetForeground(DayOfWeekForeground);
            }
            style.SetFont(GetDayOfWeekFont());

            // Padding is set only when DayOfWeekPadding is not zero per IsZero; the registered
            // default is an empty Thickness, so by default no padding setter is added.
            if (!DayOfWeekPadding.IsZero())
            {
                style.SetPadding(DayOfWeekPadding);
            }

            return style;
        }
        /// <summary>
        /// Five other builders merge this result (adjacent, today, disabled, month and year), so
        /// day-level property changes go through InvalidateAllDayStyles, which clears those caches
        /// together.
        /// </summary>
        private Style GetDayStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualSlotStyle);
            style.Merge(DayStyle);

            if (DayBackground != null)
            {
                style.SetBackground(DayBackground);
            }
            if (DayForeground != null)
            {
                style.SetForeground(DayForeground);
            }
            if (DayBorderBrush != null)
            {
                style.SetBorderBrush(DayBorderBrush);
            }
            if (!DayBorderThickness.IsZero())
            {
                style.SetBorderThickness(DayBorderThickness);
            }
            if (!DayPadding.IsZero())
            {
                style.SetPadding(DayPadding);
            }

            return style;
        }
        /// <summary>
        /// Bold days get only the user's BoldDayStyle, with no base style merged in, unlike the
        /// other day variants.
        /// </summary>
        private Style GetBoldDayStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(BoldDayStyle);

            return style;
        }
        /// <summary>
        /// Adjacent days start from the complete day style, then take AdjacentDayStyle and, if set,
        /// AdjacentDayForeground.
        /// </summary>
        private Style GetAdjacentStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualDayStyle);
            style.Merge(AdjacentDayStyle);

            if (AdjacentDayForeground != null)
            {
                style.SetForeground(AdjacentDayForeground);
            }
            return style;
        }
        private Style GetTodayStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualDayStyle);
            style.Merge(TodayStyle);

            if (TodayBackground != null)
            {
                style.SetBackground(TodayBackground);
            }
            if (TodayForeground != null)
            {
                style.SetForeground(TodayForeground);
            }
            if (TodayBorderBrush != null)
            {
                style.SetBorderBrush(TodayBorderBrush);
            }
            if (!TodayBorderThickness.IsZero())
            {
                style.SetBorderThickness(TodayBorderThickness);
            }
            // The today font is always set, after the today brushes and border have been applied.
            style.SetFont(GetTodayFont());

            return style;
        }
        private Style GetDisabledStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualDayStyle);
            style.Merge(DisabledStyle);

            if (DisabledForeground != null)
            {
                style.SetForeground(DisabledForeground);
            }

            return style;
        }

        private Style GetMonthStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualDayStyle);
            style.Merge(MonthStyle);

            return style;
        }
        /// <summary>
        /// Disabled months use the same inputs as disabled days (DisabledStyle and
        /// DisabledForeground), but layered over the month style instead of the day style.
        /// </summary>
        private Style GetDisabledMonthStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualMonthStyle);
            style.Merge(DisabledStyle);

            if (DisabledForeground != null)
            {
                style.SetForeground(DisabledForeground);
            }

            return style;
        }

        private Style GetYearStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualDayStyle);
            style.Merge(YearStyle);

            return style;
        }
        /// <summary>
        /// Adjacent years reuse the day-level AdjacentDayStyle and AdjacentDayForeground over the
        /// year style, which is why OnAdjacentDayForegroundChanged invalidates this cache too.
        /// </summary>
        private Style GetAdjacentYearStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualYearStyle);
            style.Merge(AdjacentDayStyle);

            if (AdjacentDayForeground != null)
            {
                style.SetForeground(AdjacentDayForeground);
            }
            return style;
        }
        private Style GetDisabledYearStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));

            style.Merge(ActualYearStyle);
            style.Merge(DisabledStyle);

            if (DisabledForeground != null)
            {
                style.SetForeground(DisabledForeground);
            }

            return style;
        }
        /// <summary>
        /// Selection stands alone: no base is merged, SelectionBackground goes through
        /// SetSelectedBackground, and SelectionForeground uses the ordinary SetForeground.
        /// </summary>
        private Style GetSelectionStyle()
        {
            Style style = new Style(typeof(CalendarSlotPresenter));
            
            style.Merge(SelectionStyle);

            if (SelectionBackground != null)
            {
                style.SetSelectedBackground(SelectionBackground);
            }
            if (SelectionForeground != null)
            {
                style.SetForeground(SelectionForeground);
            }

            return style;
        }
        #endregion
        #endregion
    }
}
