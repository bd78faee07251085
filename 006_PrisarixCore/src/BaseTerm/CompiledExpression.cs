using Prisarix.Core.Entity;
using System.Collections.Generic;

namespace Prisarix.Core.BaseTerm
{
    /// <summary>
    /// 動的コンパイル
    /// </summary>
    public class CompiledExpression
    {
        /// <summary>
        /// 式
        /// </summary>
        public string Expression { get; set; }
        /// <summary>
        /// パラメータ
        /// </summary>
        public List<ExpressionTerm> ParameterList { get; set; }
    }

    /// <summary>
    /// Binds one parameter name used in Expression to a term name, info type and relation type.
    /// </summary>
    public class ExpressionTerm
    {
        /// <summary>
        /// 式中のパラメータ名
        /// </summary>
        public string ParameterName { get; set; }
        /// <summary>
        /// 明細対象者区分
        /// </summary>
        public InfoTypes TargetInfoType { get; set; }

        /// <summary>
        /// 用語名称
        /// </summary>
        public TermNames TermName { get; set; }

        /// <summary>
        /// 紐づけ区分
        /// </summary>
        public RelationAllTypes RelationType { get; set; }

        public int No { get; set; }

    }
}
