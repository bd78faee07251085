/*
 * Builds a Local-kind midnight DateTime from year, month and day; an impossible date throws from
 * the DateTime constructor.
 */
namespace Prisarix.Utilities
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// 年月日から、このPCのタイムゾーンの0時の日時を作成します。
        /// </summary>
        public static DateTime GetDateTimeWithAdjustTimeZone(int year, int month, int day)
        {
            return new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Local);
        }
    }
}
