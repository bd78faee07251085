/*
 * Wraps a single Term for use as a left-hand field of a condition, and stores it through SetField.
 */
using Prisarix.Core.BaseTerm;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 条件項目の左項で使う単一の項目。
    /// </summary>
    public class ExpressionField : NotifyBase
    {
        private Term _term2;
        /// <summary>
        /// 項目
        /// </summary>
        public Term Term2
        {
            get { return _term2; }
            set { SetField(ref _term2, value); }
        }

    }
}
