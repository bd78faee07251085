/*
 * Regex helpers: whole-word format patterns, an exact-value check over matches, and a replace that
 * rewrites only one named group's captures inside each match.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace C1.WPF.Core;
internal static class RegexEx
{
	public const string REGEX_CONTAINS_PATTERN = @"\b{0}\b";
	public const string REGEX_STARTSWITH_PATTERN = @"^(\b{0}\b)";
	public const string REGEX_ENDSWITH_PATTERN = @"(\b{0}(\b|.))$";

	public static bool IsMatchWord(MatchCollection matches, string query)
	{
		bool result = false;
		foreach (Match match in matches)
		{
			// string.Equals here is ordinal and case-sensitive; an empty collection gives false.
			if (match.Value.Equals(query))
				{
					return true;
				}
			}

		return result;
	}

	public static string ReplaceGroup(this Regex regex, string input, string groupName, Func<string, string> replacement)
	{
		return regex.Replace(input, m => {
			Group g = m.Groups[groupName];
			StringBuilder sb = new StringBuilder();
			int prevEnd = 0;
			foreach (Capture capture in g.Captures.Cast<Capture>())
			{
				int currEnd = capture.Index + capture.Length - m.Index;
				// Gap since the previous capture, relative to the match start; for match "x12"
				// with captures "1" and "2" it is 1 then 0. Captures must be ordered and
				// non-overlapping or Substring throws.
				int currMatchIndex = (capture.Index - m.Index) - prevEnd;
				sb.Append(m.Value.Substring(prevEnd, currMatchIndex));
				sb.Append(replacement(capture.Value));
				prevEnd = currEnd;
			}
			sb.Append(m.Value.Substring(prevEnd));
			return sb.ToString();
			});
	}
}
