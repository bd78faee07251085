/*
 * Converts Japanese text character by character between fullwidth and halfwidth forms and between
 * hiragana and katakana; null or empty input comes back unchanged. ASCII and kana-script shifts
 * use fixed code-point offsets. Halfwidth kana go through two index-aligned tables, and voiced and
 * semi-voiced marks are split or joined with Unicode normalization.
 */
using System.Text;

namespace Prisarix.Utilities
{
    /// <summary>
    /// かな・英数字の全角半角、ひらがなカタカナの変換
    /// </summary>
    public static class KanaEx
    {
        /// <summary>
        /// Must keep the same length and order as HankakuKana: the character at index i here
        /// converts to the one at index i there, in both directions.
        /// </summary>
        private const string ZenkakuKana =
            "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
        private const string HankakuKana =
            "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";

        /// <summary>
        /// 全角英数字・記号・スペースを半角にします。
        /// </summary>
        public static string ToHankaku(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            foreach (var c in str)
            {
                // '！' U+FF01 through '～' U+FF5E sit exactly 0xFEE0 above '!' through '~', so 'Ａ'
                // U+FF21 becomes 'A' U+0041. U+3000 is the ideographic space.
                if (c >= '！' && c <= '～') sb.Append((char)(c - 0xFEE0));
                else if (c == '\u3000') sb.Append(' ');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 半角英数字・記号・スペースを全角にします。
        /// </summary>
        public static string ToZenkaku(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            foreach (var c in str)
            {
                if (c >= '!' && c <= '~') sb.Append((char)(c + 0xFEE0));
                else if (c == ' ') sb.Append('\u3000');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 全角カタカナをひらがなにします。
        /// </summary>
        public static string ToHiragana(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            foreach (var c in str)
            {
                // Katakana sits 0x60 above hiragana, so 'ア' U+30A2 becomes 'あ' U+3042. The range
                // ends at 'ヶ', so 'ヷ' and the long-sound mark 'ー' stay katakana.
                sb.Append(c >= 'ァ' && c <= 'ヶ' ? (char)(c - 0x60) : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// ひらがなを全角カタカナにします。
        /// </summary>
        public static string ToKatakana(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            foreach (var c in str)
            {
                sb.Append(c >= 'ぁ' && c <= 'ゖ' ? (char)(c + 0x60) : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 全角カタカナを半角カタカナにします。濁音・半濁音は2文字になります（ガ→ｶﾞ）。
        /// </summary>
        public static string ToHankakuKana(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            foreach (var c in str)
            {
                var index = ZenkakuKana.IndexOf(c);
                if (index >= 0)
                {
                    sb.Append(HankakuKana[index]);
                    continue;
                }
                // 濁音・半濁音は、清音と濁点・半濁点に分ける
                var decomposed = c.ToString().Normalize(NormalizationForm.FormD);
                if (decomposed.Length == 2 && ZenkakuKana.IndexOf(decomposed[0]) >= 0)
                {
                    sb.Append(HankakuKana[ZenkakuKana.IndexOf(decomposed[0])]);
                    sb.Append(decomposed[1] == '\u3099' ? 'ﾞ' : 'ﾟ');
                    continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 半角カタカナを全角カタカナにします。濁点・半濁点は前の文字と合わせます（ｶﾞ→ガ）。
        /// </summary>
        public static string ToZenkakuKana(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            var sb = new StringBuilder(str.Length);
            for (var i = 0; i < str.Length; i++)
            {
                var index = HankakuKana.IndexOf(str[i]);
                if (index < 0)
                {
                    sb.Append(str[i]);
                    continue;
                }
                var kana = ZenkakuKana[index];
                // A following 'ﾞ' or 'ﾟ' is joined only when FormC yields one precomposed
                // character, as 'ｶﾞ' gives 'ガ'. For 'ｱﾞ' the length stays 2, so 'ア' is written and
                // the mark is converted on its own in the next pass, to '゛'.
                if (i + 1 < str.Length && (str[i + 1] == 'ﾞ' || str[i + 1] == 'ﾟ'))
                {
                    var combined = (kana.ToString() + (str[i + 1] == 'ﾞ' ? '\u3099' : '\u309A')).Normalize(NormalizationForm.FormC);
                    if (combined.Length == 1)
                    {
                        sb.Append(combined);
                        // Skips the mark that was just merged.
                        i++;
                        continue;
                    }
                }
                sb.Append(kana);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 桁埋め：1桁の数字を、前に0を付けて2桁にします（2024/1/5 → 2024/01/05、9:5 → 09:05）。
        /// 桁数の指定は受け取らないので、日付・時刻の月日時分の2桁に揃えます。
        /// </summary>
        public static string ToPadding(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            // Only a digit with no digit on either side gets a leading zero, so '2024/1/5' becomes
            // '2024/01/05' while '10' and '123' stay as they are.
            return System.Text.RegularExpressions.Regex.Replace(str, @"(?<![0-9])[0-9](?![0-9])", m => "0" + m.Value);
        }
    }
}
