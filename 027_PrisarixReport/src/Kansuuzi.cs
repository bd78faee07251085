/*
 * Rewrites digit runs inside text as kanji numerals for report output, either with positional
 * units or one digit at a time. Full-width digits are first folded to ASCII, and every other
 * character passes through unchanged.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Prisarix.Report;

/// <summary>
/// 漢数字への変換（書類の差し込み用）
/// </summary>
public static class Kansuuzi
{
    private const string KanjiDigits = "〇一二三四五六七八九";
    private static readonly string[] SmallUnits = { "", "十", "百", "千" };
    private static readonly string[] LargeUnits = { "", "万", "億", "兆" };

    /// <summary>
    /// 文字列中の数字の並びを、位取りの漢数字にする（例：「85」→「八十五」、「3年」→「三年」）
    /// </summary>
    public static string CnvKanjiNum(string s)
    {
        if (string.IsNullOrEmpty(s)) return "";
        // Each digit run is converted on its own, so "2024年4月" becomes "二千二十四年四月".
        return Regex.Replace(ToHalfWidthDigits(s), "[0-9]+", m => ToPositional(m.Value));
    }

    /// <summary>
    /// 文字列中の数字を一桁ずつ漢数字にする（例：「123-4567」→「一二三-四五六七」）
    /// </summary>
    public static string Num2KanjiNum2(string s)
    {
        if (string.IsNullOrEmpty(s)) return "";
        return Regex.Replace(ToHalfWidthDigits(s), "[0-9]", m => KanjiDigits[m.Value[0] - '0'].ToString());
    }

    private static string ToHalfWidthDigits(string s)
    {
        var sb = new StringBuilder(s.Length);
        foreach (var c in s)
        {
            // Only ０ to ９ are mapped; other full-width characters stay as they are.
            sb.Append(c >= '０' && c <= '９' ? (char)('0' + (c - '０')) : c);
        }
        return sb.ToString();
    }

    private static string ToPositional(string digits)
    {
        // Leading zeros are dropped first, so "007" gives 七 and "000" gives 〇.
        digits = digits.TrimStart('0');
        if (digits.Length == 0) return "〇";
        // A run longer than the units can name is written digit by digit.
        if (digits.Length > 16) return Num2KanjiNum2(digits);

        var sb = new StringBuilder();
        // Digits are grouped in fours from the right: "120005" gives groups "0012" and "0005",
        // written 十二万 and 五, so the result is 十二万五.
        var groupCount = (digits.Length + 3) / 4;
        for (var g = groupCount - 1; g >= 0; g--)
        {
            var end = digits.Length - g * 4;
            var group = digits.Substring(Math.Max(0, end - 4), Math.Min(4, end)).PadLeft(4, '0');
            var groupText = new StringBuilder();
            for (var i = 0; i < 4; i++)
            {
                var d = group[i] - '0';
                if (d == 0) continue;
                var unit = SmallUnits[3 - i];
                // 十、百、千 are written without a leading 一.
                if (d != 1 || unit == "") groupText.Append(KanjiDigits[d]);
                groupText.Append(unit);
            }
            // An all-zero group is skipped along with its unit, so 100000000 becomes 一億 with no 万
            // part.
            if (groupText.Length > 0) sb.Append(groupText).Append(LargeUnits[g]);
        }
        return sb.ToString();
    }
}
