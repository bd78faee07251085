/*
 * Rewrites an expression tree, replacing each occurrence of one ParameterExpression instance with
 * another; all other nodes are visited by the base ExpressionVisitor.
 */
using System.Linq.Expressions;

namespace Prisarix
{
    // ExpressionVisitorを継承し、パラメーター表現を別のパラメータに書き換えるクラス
    public class ParameterReplaceVisitor : ExpressionVisitor
    {
        private readonly ParameterExpression _originalParameter;
        private readonly ParameterExpression _newParameter;
        public ParameterReplaceVisitor(ParameterExpression originalParameter, ParameterExpression newParameter)
        {
            _originalParameter = originalParameter;
            _newParameter = newParameter;
        }

        /// <summary>
        /// Matching is by reference, so a different parameter with the same name and type is left
        /// unchanged.
        /// </summary>
        protected override Expression VisitParameter(ParameterExpression node) => object.ReferenceEquals(node, _originalParameter) ? _newParameter : base.VisitParameter(node);
    }
}
