/*
 * Text conversion kinds, from None at 0 through telephone and postal-code formatting.
 */
namespace Prisarix {
    public enum ConverterTypes {
        None,
        WithParameter,
        ToHiragana,
        ToKatakana,
        ToHankaku,
        ToZenkaku,
        ToHankakuKana,
        ToZenkakuKana,
        FormedTel,
        FormedPostalCode
    }
}
