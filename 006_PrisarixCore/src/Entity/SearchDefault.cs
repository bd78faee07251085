/*
 * Supplies the built-in condition setting as JSON text, shaped like a ConditionRootSetting with
 * one root holding one condition row.
 */
namespace Prisarix.Core.Entity
{
    public class SearchDefault
    {
        /// <summary>
        /// An instance field rather than a const or static, so callers need a SearchDefault
        /// instance to read it. The text describes one unlocked, menu-enabled, non-script root with
        /// Id 1 and Order 1, whose single row is numbered 1 and flagged as the first expression.
        /// </summary>
        public string ConditionSettingDefault = "{\"ConditionSettingVersion\":1,\"ConditionRootList\":[{\"Id\":1,\"Order\":1,\"Title\":\"テキスト検索\",\"Description\":\"情報Aのテキスト1を検索します。\",\"IsLock\":false,\"IsEnableMenu\":true,\"TargetTable\":1,\"ConditionItemList\":[{\"IsShowTableRelation\":false,\"InfoType\":0,\"No\":1,\"IsFirstExpression\":true,\"IsRootExpressionAfterSecondGroup\":false,\"RootExpressionAndOrType\":0,\"ExpressionFieldItem\":{\"Type\":null,\"TypeFullName\":null,\"ExpressionFieldTypeName\":\"Text\",\"ExpressionFieldType\":0,\"Name\":null,\"TermId\":1},\"ParameterAndOrType\":0,\"BackgroundColor\":\"#FFFFFFFF\",\"CategoryComparisonType\":8,\"CheckComparisonType\":20,\"NumberComparisonType\":8,\"DateComparisonType\":2,\"TextComparisonType\":8,\"CategoryId\":0,\"ParameterCategoryTerm\":null,\"ParameterDateTerm\":{\"Type\":0,\"Id\":0,\"Name\":\"日付指定\"},\"ParameterDatePicked\":\"2021-07-08T00:00:00\",\"ParameterDateNumber\":0,\"ParameterText\":null,\"SearchRelationType\":0,\"TgtInfoType\":1,\"ManyOperatorType\":0,\"ManyParameterText\":null,\"ManyNumberComparisonType\":0}],\"IsScript\":false,\"Script\":null}]}";
    }
}
