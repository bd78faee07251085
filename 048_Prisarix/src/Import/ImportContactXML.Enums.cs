namespace Prisarix.Import
{
    /// <summary>
    /// ContactXMLの書き込み処理に必要な情報
    /// </summary>
    partial class ImportContactXML
    {
        /// <summary>
        /// 操作を行うContactXMLの作成アプリケーション
        /// </summary>
        public enum ContactXMLCreatorType
        {
            /// <summary>
            /// ふで文
            /// </summary>
            fudemame
        }

        /// <summary>
        /// どの宛名家共のデータを元にインポートを行うか。
        /// </summary>
        public enum ImportTargetType
        {
            /// <summary>
            /// Being first, this member has value 0, so an unassigned ImportTargetType field
            /// defaults to it.
            /// </summary>
            指定なし,

            /// <summary>
            /// ふで文
            /// </summary>
            fudemame,
            /// <summary>
            /// ContactXMLCreatorType has no member with this name.
            /// </summary>
            fudegurume
        }
    }
}
