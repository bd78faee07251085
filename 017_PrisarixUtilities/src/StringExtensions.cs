/*
 * Substring helpers that return an empty string for null input and clamp lengths instead of
 * throwing; only Mid rejects a start below 1.
 */
namespace Prisarix.Utilities
{
    /// <summary>
    /// 文字列の切り出し（Left/Right/Mid）
    /// Mid counts from 1. Lengths past the end of the string are cut at its end.
    /// </summary>
    public static class StringExtensions
    {
        public static string Left(this string str, int length)
        {
            if (str == null) return "";
            // A negative length is raised to 0, so "abc".Left(-2) returns "" instead of throwing.
            return str.Length <= length ? str : str.Substring(0, Math.Max(length, 0));
        }

        public static string Right(this string str, int length)
        {
            if (str == null) return "";
            return str.Length <= length ? str : str.Substring(str.Length - Math.Max(length, 0));
        }

        public static string Mid(this string str, int start, int length)
        {
            if (start <= 0)
            {
                throw new ArgumentException("引数'start'は1以上でなければなりません。");
            }
            if (str == null || str.Length < start) return "";
            // The length is capped at the characters left from start: "abcde".Mid(2, 10) takes
            // Substring(1, 4) and returns "bcde".
            return str.Substring(start - 1, Math.Min(Math.Max(length, 0), str.Length - start + 1));
        }

        public static string Mid(this string str, int start)
        {
            return Mid(str, start, str?.Length ?? 0);
        }
    }
}
