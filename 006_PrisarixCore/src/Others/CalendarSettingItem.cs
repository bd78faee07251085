/*
 * Describes one configurable item of the calendar display: an on/off flag, a position, title and
 * description text, a table number, term choices for the title and the date, and a font color
 * string. The flag, position, texts, table number and color are stored through the inherited
 * SetField.
 */
namespace Prisarix.Core.Others
{
    /// <summary>
    /// カレンダー表示の各項目の設定
    /// </summary>
    public class CalendarSettingItem : NotifyBase
    {
        #region プロパティ

        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetField(ref _isEnabled, value); }
        }

        private int _order;
        public int Order
        {
            get { return _order; }
            set { SetField(ref _order, value); }
        }

        /// <summary>
        /// 識別名
        /// </summary>
        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetField(ref _title, value); }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value); }
        }


        private int _tableId;
        public int TableId
        {
            get { return _tableId; }
            set { SetField(ref _tableId, value); }
        }

        /// <summary>
        /// These three term properties are plain auto-properties, so assigning them does not go
        /// through SetField the way the other properties do.
        /// </summary>
        public Prisarix.Core.BaseTerm.TermNames TitleTermName { get; set; }
        public Prisarix.Core.BaseTerm.TermTypes TitleTermType { get; set; }

        public Prisarix.Core.BaseTerm.TermNames DateTermName { get; set; }

        private string _foreground;

        /// <summary>
        /// フォント色
        /// </summary>
        public string Foreground
        {
            get { return _foreground; }
            set { SetField(ref _foreground, value); }
        }
        #endregion プロパティ
    }
}
