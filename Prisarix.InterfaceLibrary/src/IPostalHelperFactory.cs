/*
 * Declares a factory that makes the helper which completes postal-code and address input from the
 * given values.
 */
using Prisarix.Core.Entity;

namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 郵便番号・住所の入力を補完するヘルパーを作る（呼び出し側で型変換する）
    /// </summary>
    public interface IPostalHelperFactory
    {
        /// <summary>
        /// Returns object, so the caller must cast the result to the helper type it expects.
        /// </summary>
        object Create(InfoInterface info, string postalCode, string prefecture, string city, string address1, string address2);
    }
}
