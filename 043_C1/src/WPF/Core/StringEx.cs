/*
 * Helpers for splitting camel-case text, flipping first-letter case, and spotting splitter
 * characters.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace C1.WPF.Core
{
	internal static class StringEx
	{
		public static string SplitCamel(this string s, bool capitalizeFirst = true)
		{
			var sb = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(s))
			{
				bool wasLower = false;
				for (int i = 0; i < s.Length; i++)
				{
					var c = s[i];
					// A space goes only at a lower-to-upper transition, so "firstName" becomes
					// "First Name" while "XMLFile" stays unchanged.
					if (char.IsUpper(c) && wasLower)
						sb.Append(' ');
					wasLower = char.IsLower(c);
					if (capitalizeFirst && sb.Length == 0)
						c = char.ToUpper(c);
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		public static string ToCamel(this string s)
		{
			if (string.IsNullOrWhiteSpace(s) || !char.IsUpper(s[0]))
			{
				return s;
			}
			char c = char.ToLowerInvariant(s[0]);
			return $"{c}{s.Substring(1)}";
		}

		public static string ToPascal(this string s)
		{
			if (string.IsNullOrWhiteSpace(s) || !char.IsLower(s[0]))
			{
				return s;
			}
			char c = char.ToUpperInvariant(s[0]);
			return $"{c}{s.Substring(1)}";
		}

		public static bool IsSplitter(this string str, int index)
		{
			char c = str[index];
			// Symbols, separators, punctuation and line breaks count, but underscore never does;
			// index must be within the string.
			return ((char.IsSymbol(c) && !char.IsDigit(c) && !char.IsLetter(c)) || char.IsSeparator(c) || char
				.IsPunctuation(c) || c == '\r' || c == '\n') && c != '_';
		}
	}
}
