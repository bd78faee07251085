using System.Collections.Generic;

namespace Prisarix
{
    /// <summary> 
    /// 氏名入力形式チェックチェックリスト
    /// <para>重複チェック時、チェック結果がユーザー側で許可している場合、重複チェックを行わないように管理するチェックリスト</para>
    /// </summary>
    public static class OverlappingCheckList
    {
        /// <summary>
        /// 団体の重複チェックリスト(nullはチェックしない、一件の場合、チェックを許可する)
        /// </summary>
        public static List<OverlappingCheckItem> GroupOverlappingCheckList = new List<OverlappingCheckItem>();

        /// <summary>
        /// 個人の重複チェックリスト(nullはチェックしない、一件の場合、チェックを許可する)
        /// </summary>
        public static List<OverlappingCheckItem> PersonOverlappingCheckList = new List<OverlappingCheckItem>();

    }

    /// <summary>
    /// 氏名入力形式チェックアイテム
    /// <para>重複チェック時、チェック結果がユーザー側で許可している場合、重複チェックを行わないように管理するチェックリスト</para>
    /// </summary>
    public class OverlappingCheckItem
    {
        /// <summary> 
        /// 重複許可の入力内容【すべて】の配列）
        /// </summary>
        public List<string> FieldNames { get; set; } = new List<string>();
    }

}
