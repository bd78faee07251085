/// <summary>
/// Reports whether the character at index ends a token: symbols, separators, punctuation or line
/// breaks, but never underscore.
/// </summary>
internal static class StringExtensions
{
    public static bool IsDelimiterAt(this string text, int index)
	{
		var symbol = text[index];
		return (
			char.IsSymbol(symbol) && !char.IsDigit(symbol) && !char.IsLetter(symbol)
				||
			char.IsSeparator(symbol) || char.IsPunctuation(symbol) || symbol == '\r' || symbol == '\n'
			)
			&& symbol != '_';
	}
}
