/*
 * One saved search. It holds a title and description, an order, lock and menu flags, two result
 * filters, and either an ordered list of ConditionItem rows or a script, chosen by IsScript. Every
 * scalar property goes through SetField. Roots are grouped in ConditionRootSetting, which carries
 * the setting version for file storage.
 */
using System.Collections.Generic;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 条件ルート
    /// </summary>
    public class ConditionRoot : NotifyBase
    {
        /// <summary>
        /// Id and Order are independent values. Nothing here keeps ids unique or orders contiguous
        /// across the roots of one setting.
        /// </summary>
        private int _id;
        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { SetField(ref _id, value); }
        }

        private int _order;
        /// <summary>
        /// 順序
        /// </summary>
        public int Order
        {
            get { return _order; }
            set { SetField(ref _order, value); }
        }

        private string _title;
        /// <summary>
        /// 名称
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetField(ref _title, value); }
        }

        private string _description;
        /// <summary>
        /// 説明
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value); }
        }

        /// <summary>
        /// Only a stored flag. This class does not block edits to the title, conditions or script
        /// when it is true.
        /// </summary>
        private bool _isLocked;
        /// <summary>
        /// ロックフラグ
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set { SetField(ref _isLocked, value); }
        }

        private bool _isEnableMenu;
        /// <summary>
        /// メニュー有効フラグ
        /// </summary>
        public bool IsEnableMenu
        {
            get { return _isEnableMenu; }
            set { SetField(ref _isEnableMenu, value); }
        }

        /// <summary>
        /// 条件ルート固有の条件
        /// </summary>
        public List<ConditionItem> ConditionItemList { get; set; } = new List<ConditionItem>();

        /// <summary>
        /// ConditionItemList above is a plain List auto-property, so adding, removing or replacing
        /// rows does not go through SetField the way this flag does.
        /// </summary>
        private bool _isUnchecking;
        /// <summary>
        /// チェックしていない情報のみ検索結果に含める。
        /// </summary>
        public bool IsUnchecking
        {
            get { return _isUnchecking; }
            set { SetField(ref _isUnchecking, value); }
        }

        /// <summary>
        /// Can be set together with IsUnchecking. This class does not make the two filters
        /// exclusive.
        /// </summary>
        private bool _isCheckingSearchResults;
        /// <summary>
        /// 最新の検索結果に含まれている情報のみ検索結果に含める
        /// </summary>
        public bool IsCheckingSearchResults
        {
            get { return _isCheckingSearchResults; }
            set { SetField(ref _isCheckingSearchResults, value); }
        }

        /// <summary>
        /// Selects between Script and ConditionItemList. Both are kept when it changes, so
        /// switching back restores the previous form.
        /// </summary>
        private bool _isScript;
        /// <summary>
        /// スクリプトで条件を記述する
        /// </summary>
        public bool IsScript
        {
            get { return _isScript; }
            set { SetField(ref _isScript, value); }
        }

        /// <summary>
        /// Stored as raw text. It is neither parsed nor validated here, and it may be null when
        /// IsScript is false.
        /// </summary>
        private string _script;
        /// <summary>
        /// 条件式（スクリプト）
        /// </summary>
        public string Script
        {
            get { return _script; }
            set { SetField(ref _script, value); }
        }
    }
}
