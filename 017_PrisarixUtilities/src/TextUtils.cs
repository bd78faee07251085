using System.Text;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities
{
    public static class TextUtils
    {
        /// <summary>
        /// 印刷・送付用の名前
        /// The record's notation, from the notation expression of its table; "" without one.
        /// </summary>
        public static string GetNameForPrint(InfoInterface info)
        {
            var expression = CalcExpression.GetCompiledExpression(info?.Base?.Table?.Ex?.NotationSetting?.NotationExpression ?? "");
            return CalcExpression.GetValue(null, expression, info, null)?.ToString() ?? "";
        }

        /// <summary>
        /// Shows the record again on every screen bound to it (the owner detail window after a
        /// modal window over it closed); false leaves the bindings as they are.
        /// </summary>
        public static void SetRepresent(InfoInterface info, bool isRepresent)
        {
            if (isRepresent && info is Prisarix.Core.NotifyBase notify)
            {
                notify.OnAllPropertiesChanged();
            }
        }

        /// <summary>
        /// XMLに使えない文字を取り除きます。
        /// </summary>
        public static string ConvertValidXMLCharacters(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var sb = new StringBuilder(text.Length);
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    sb.Append(c).Append(text[++i]);
                }
                else if (c == '\t' || c == '\n' || c == '\r' || (c >= '\u0020' && c <= '\uD7FF') || (c >= '\uE000' && c <= '\uFFFD'))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
