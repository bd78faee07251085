/*
 * Groups three optional conversions of a term's value, to hiragana, katakana and digits, each as
 * an enable flag paired with the term name it targets, all stored through NotifyBase.SetField.
 * EqualsValue compares two instances by these six settings rather than by reference.
 */
namespace Prisarix.Core.BaseTerm
{
    public class TermExtra: NotifyBase
    {
        /// <summary>
        /// true=ひらがな化
        /// </summary>
        private bool _isEnabledToHiragana;
        public bool IsEnabledToHiragana { get => _isEnabledToHiragana; set => SetField(ref _isEnabledToHiragana, value); }

        /// <summary>
        /// ひらがな化対象用語名称
        /// </summary>
        private TermNames _toHiraganaTermName;
        public TermNames ToHiraganaTermName { get => _toHiraganaTermName; set => SetField(ref _toHiraganaTermName, value); }

        /// <summary>
        /// true=カタカナ化
        /// </summary>
        private bool _isEnabledToKatakana;
        public bool IsEnabledToKatakana { get => _isEnabledToKatakana; set => SetField(ref _isEnabledToKatakana, value); }

        /// <summary>
        /// カタカナ化対象用語名称
        /// </summary>
        private TermNames _toKatakanaTermName;
        public TermNames ToKatakanaTermName { get => _toKatakanaTermName; set => SetField(ref _toKatakanaTermName, value); }

        /// <summary>
        /// true=数値化
        /// </summary>
        private bool _isEnabledToDigit;
        public bool IsEnabledToDigit { get => _isEnabledToDigit; set => SetField(ref _isEnabledToDigit, value); }

        /// <summary>
        /// 数値化対象用語名称
        /// </summary>
        private TermNames _toDigitTermName;
        public TermNames ToDigitTermName { get => _toDigitTermName; set => SetField(ref _toDigitTermName, value); }

        /// <summary>
        /// Value equality over the six settings. Null gives false, the same instance gives true,
        /// and a differing runtime type (such as a subclass compared with a plain TermExtra) gives
        /// false before any field is read. Example: two separate instances with only
        /// IsEnabledToKatakana true and identical term names compare equal.
        /// </summary>
        public bool EqualsValue(TermExtra? p)
        {
            if (p == null) return false;
            if (this == p) return true;
            if (GetType() != p.GetType()) return false;

            return (IsEnabledToHiragana == p.IsEnabledToHiragana &&
                    ToHiraganaTermName == p.ToHiraganaTermName &&
                    IsEnabledToKatakana == p.IsEnabledToKatakana &&
                    ToKatakanaTermName == p.ToKatakanaTermName &&
                    IsEnabledToDigit == p.IsEnabledToDigit &&
                    ToDigitTermName == p.ToDigitTermName
            );
        }
    }
}
