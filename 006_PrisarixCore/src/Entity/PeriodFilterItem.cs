/*
 * Holds one period filter entry; PeriodSetting keeps lists of these for calendar years, business
 * years and quarters. Each entry carries an id and display order, a title and description, a
 * PeriodFilterTypes and a PeriodYQTypes value, an optional number, and lock and enable flags.
 * Every property writes its backing field through SetField, which it inherits from NotifyBase.
 */
namespace Prisarix.Core.Entity
{
    /// <summary>
    /// Period Filter Item
    /// 帳票のフィルター単位の情報を保持するクラス
    /// </summary>
    public class PeriodFilterItem : NotifyBase
    {
        int _id;
        public int Id
        {
            get { return _id; }
            set { this.SetField(ref _id, value); }
        }

        private int _order;
        public int Order
        {
            get { return _order; }
            set { this.SetField(ref _order, value); }
        }

        string _title;
        public string Title
        {
            get { return _title; }
            set { this.SetField(ref _title, value); }
        }

        PeriodFilterTypes _periodFilterType;
        public PeriodFilterTypes PeriodFilterType
        {
            get { return _periodFilterType; }
            set { this.SetField(ref _periodFilterType, value); }
        }

        PeriodYQTypes _periodYQType;
        public PeriodYQTypes PeriodYQType
        {
            get { return _periodYQType; }
            set { this.SetField(ref _periodYQType, value); }
        }
        /// <summary>
        /// Nullable, so an entry can carry no numeric parameter at all; null stays distinct from
        /// zero.
        /// </summary>
        int? _numParameter;
        public int? NumParameter
        {
            get { return _numParameter; }
            set { this.SetField(ref _numParameter, value); }
        }
        string _description;
        public string Description
        {
            get { return _description; }
            set { this.SetField(ref _description, value); }
        }
        bool _isLocked;
        public bool IsLocked
        {
            get { return _isLocked; }
            set { this.SetField(ref _isLocked, value); }
        }
        bool _isEnabledFilter;
        public bool IsEnabledFilter
        {
            get { return _isEnabledFilter; }
            set { this.SetField(ref _isEnabledFilter, value); }
        }

    }
}
