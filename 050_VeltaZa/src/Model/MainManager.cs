using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;
using System.Windows.Documents.Serialization;
using System.Windows.Threading;
using C1.WPF.FlexReport;

namespace VeltaZa.Model
{
    /// <summary>
    /// Values start at 1, so a default zero is not a defined measure.
    /// </summary>
    public enum GuidelineMeasureType
    {
        /// <summary>
        /// ミリメートル
        /// </summary>
        mm = 1,
        /// <summary>
        /// ピクセル
        /// </summary>
        Pixel,
    }

    /// <summary>
    /// 差し込みを追加する個別情報の種類
    /// </summary>
    public enum AddFieldInfoType
    {
        #region 団体情報
        /// <summary>
        /// Numbering is explicit and skips 2 and 7 to 9; stored numbers map back only to these
        /// values.
        /// </summary>
        Group = 1,
        #endregion

        Person = 3,

        /// <summary>
        /// Aタイプの情報
        /// </summary>
        InfoA = 4,
        /// <summary>
        /// Bタイプの差し込み情報
        /// </summary>
        InfoB = 5,

        /// <summary>
        /// 郵便振替用情報
        /// </summary>
        郵便振替 = 6,

        /// <summary>
        /// Image is kept at 10, apart from the text-based information kinds numbered 1 to 6.
        /// </summary>
        Image = 10,
    }

    /// <summary>
    /// 差し込みフィールドの種類
    /// </summary>
    public enum AddFieldType
    {
        /// <summary>
        /// テキストタイプ
        /// </summary>
        text,
        /// <summary>
        /// 画像タイプ
        /// </summary>
        image,
    }

    /// <summary>
    /// 計測する方向
    /// </summary>
    public enum MeasureDirection
    {
        /// <summary>
        /// Horizontal is the default value, zero.
        /// </summary>
        Horizontal,
        Vertical,
    }
}
