/*
 * Replaces up to count occurrences, left to right, by ordinal match.
 */
namespace Prisarix.Report;

/// <summary>
/// 文字列の置換（先頭から指定回数だけ）
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// oldValue を先頭から count 個だけ newValue に置き換える
    /// </summary>
    public static string StringReplace(this string s, string oldValue, string newValue, int count)
    {
        var index = 0;
        for (var i = 0; i < count; i++)
        {
            index = s.IndexOf(oldValue, index, StringComparison.Ordinal);
            if (index < 0)
            {
                break;
            }
            s = s.Substring(0, index) + newValue + s.Substring(index + oldValue.Length);
            // The search resumes after the inserted text, so "aaa" with "a" replaced by "aa" and
            // count 2 gives "aaaaa".
            index += newValue.Length;
        }
        return s;
    }
}
