/*
 * Contract for fetching one date's calendar entries.
 */
namespace Prisarix.Calendar;

public interface ICalendarManager
{
    /// <summary>
    /// 指定日のデータを取得する
    /// </summary>
    List<CalendarDataItem> GetRecordOfDate(DateTime date);
}
