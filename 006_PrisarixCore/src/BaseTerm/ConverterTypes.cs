/*
 * Text conversion modes; None is 0, so an unset value selects no conversion.
 */
namespace Prisarix.Core.BaseTerm {
    public enum ConverterTypes {
        None, // CSV取り込み用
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
