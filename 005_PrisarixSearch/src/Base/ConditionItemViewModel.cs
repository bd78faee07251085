using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.GridControl;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Utilities;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.EntityFrameworkCore;
using Prisarix.InterfaceLibrary;
using Reactive.Bindings;

namespace Prisarix.Search.Base
{
    /// <summary>
    /// View model for one condition row; every handler delegates the actual change to Model and
    /// only adjusts the row's own display state.
    /// </summary>
    public class ConditionItemViewModel : NotifyBase, IDisposable
    {
        public ConditionItemEx Model { get; }
        public TableMain TableMainInstance { get; }
        public ConditionHelper Main { get; }
        public ReactiveProperty<int> No { get; set; } = new ReactiveProperty<int>(0);
        public ReactiveProperty<bool> IsFirstExpression { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsRootExpressionAfterSecondGroup { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<string> BackgroundColor { get; set; } = new ReactiveProperty<string>("#fff");
        public ReactiveProperty<ComparisonTypes> RootExpressionAndOrType { get; set; } = new ReactiveProperty<ComparisonTypes>();
        public ReactiveProperty<ComparisonTypes> ParameterAndOrType { get; set; } = new ReactiveProperty<ComparisonTypes>();
        public ReactivePropertySlim<InfoTypes> RootInfoType { get; set; } = new ReactivePropertySlim<InfoTypes>();
        public ReactivePropertySlim<bool> IsShowTableRelation { get; set; } = new ReactivePropertySlim<bool>();
        public ReactivePropertySlim<SearchRelationTypes> SearchRelationType { get; set; } = new ReactivePropertySlim<SearchRelationTypes>();
        public ReactivePropertySlim<InfoTypes> TgtInfoType { get; set; } = new ReactivePropertySlim<InfoTypes>();
        public ReactiveProperty<ComparisonTypes> TextComparisonType { get; set; } = new ReactiveProperty<ComparisonTypes>();
        public ReactiveProperty<ComparisonTypes> NumberComparisonType { get; set; } = new ReactiveProperty<ComparisonTypes>();
        public ReactiveProperty<ComparisonTypes> CategoryComparisonType { get; set; } = new ReactiveProperty<ComparisonTypes>();
        public ReactiveProperty<ComparisonTypes> CheckComparisonType { get; set; } = new ReactiveProperty<ComparisonTypes>();
        /// <summary>
        /// Defaults to a specific-date comparison, which matches the picker being visible at start.
        /// </summary>
        public ReactiveProperty<ComparisonTypes> DateComparisonType { get; set; } = new ReactiveProperty<ComparisonTypes>(ComparisonTypes.SpecificDateEqual);
        public ReactivePropertySlim<ExpressionDateTypes> ExpressionDateType { get; set; } = new ReactivePropertySlim<ExpressionDateTypes>();
        public ReactiveProperty<DateTime> ParameterDatePicked { get; set; } = new ReactiveProperty<DateTime>(DateTime.Now);
        public ReactiveProperty<int> ParameterDateNumber { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<Visibility> ParameterDatePickedVisibility { get; set; } = new ReactiveProperty<Visibility>(System.Windows.Visibility.Visible);
        /// <summary>
        /// Starts Hidden rather than Collapsed, so it keeps its layout space until the first
        /// visibility update collapses it.
        /// </summary>
        public ReactiveProperty<Visibility> ParameterDateNumberVisibility { get; set; } = new ReactiveProperty<Visibility>(System.Windows.Visibility.Hidden);
        public ReactiveProperty<string> ParameterText { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<double> ParameterNumber { get; set; } = new ReactiveProperty<double>();
        public ReactiveProperty<TimeSpan?> ParameterTime { get; set; } = new ReactiveProperty<TimeSpan?>();
        public ReactivePropertySlim<ManyOperatorTypes> ManyOperatorType { get; set; } = new ReactivePropertySlim<ManyOperatorTypes>();
        public ReactivePropertySlim<string> ManyParameterText { get; set; } = new ReactivePropertySlim<string>();
        public ReactivePropertySlim<ComparisonTypes> ManyNumberComparisonType { get; set; } = new ReactivePropertySlim<ComparisonTypes>();
        private readonly ConditionHelper _conditionHelper;
        public ReactiveCommand ButtonRemoveExpression { get; }
        public ReactiveProperty<ExpressionField> ExpressionFieldItem { get; set; } =
            new ReactiveProperty<ExpressionField>();
        public ObservableCollection<ConditionInfoTypeTables> InfoTypeTitleList { get; set; } =
            new ObservableCollection<ConditionInfoTypeTables>();

        void ChangeVisibilityDateOnParameterDateTerm()
        {
            // The date picker is shown only for a specific date; every other date type collapses
            // it.
            ParameterDatePickedVisibility.Value = ExpressionDateType.Value == ExpressionDateTypes.SpecificDate
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;
            // The number box is shown for the relative "this date/month/year" types and their
            // ranges, where the number is the offset. Other types, including SpecificDate,
            // collapse it, so at most one of the two inputs is visible.
            ParameterDateNumberVisibility.Value = ExpressionDateType.Value == ExpressionDateTypes.ThisMonthDate ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisYearDate ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisDateDateRange ||
                                                  ExpressionDateType.Value ==
                                                  ExpressionDateTypes.ThisDateMonthRangeDate ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisDateYearRange ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisMonthDateRange ||
                                                  ExpressionDateType.Value ==
                                                  ExpressionDateTypes.ThisMonthMonthRangeDate ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisMonthYearRange ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisYearDateRange ||
                                                  ExpressionDateType.Value ==
                                                  ExpressionDateTypes.ThisYearMonthRangeDate ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.ThisYearYearRange
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;
        }

        void ChangeRootInfoType()
        {
            try
            {
                // Only the row numbered 1 may change the root info type; on every other row the
                // call is ignored, so the first row alone decides the root.
                if (No.Value != 1)
                {
                    return;
                }

                Model.ChangeRootInfoType();
            }
            catch (Exception e)
            {
                // Failures are caught and shown in an error dialog rather than rethrown, so a bad
                // selection leaves the editor running.
                MessageEx.ShowErrorDialog("エラーが発生しました。", e.ToString());
            }
        }

        void ChangeTgtInfoType()
        {
            try
            {
                Model.ChangeTgtInfoType();
            }
            catch (Exception e)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", e.ToString());
            }
        }

        void ChangeSearchRelationType()
        {
            Model.ChangeSearchRelationType();
            // When the title list is empty there are no entries to recolour, so only the model is
            // updated.
            if (InfoTypeTitleList.Count == 0)
            {
                return;
            }

            foreach (var item in Model.ConditionMain.GetInfoTypeTitleList(SearchRelationType.Value))
            {
                // First() throws if the model returns an info type with no matching entry in
                // InfoTypeTitleList, so both lists must hold the same info types. This handler has
                // no try/catch, so such an exception is not turned into a dialog.
                InfoTypeTitleList.Where(x => x.InfoType == item.InfoType).First().Color = item.Color;
            }
        }

        void ExpressionFieldItemSelected()
        {
            // The category list is loaded only when the second term is a code term; the pattern
            // match is false when any link in the chain is null.
            if (ExpressionFieldItem?.Value?.Term2?.TermType is TermTypes.Code)
            {
                Model.SetExpressionCategoryList(ExpressionFieldItem.Value.Term2);
            }
            // The many-operator list is set on every selection, including with a null term when
            // nothing is selected.
            Model.SetManyOperatorList(ExpressionFieldItem?.Value?.Term2);
        }

        void RemoveExpression()
        {
            Model.RemoveExpression();
        }

        #region IDisposable Support

        CompositeDisposable Disposable { get; } = new CompositeDisposable();
        
        bool disposedValue;
        /// <summary>
        /// Standard dispose pattern; the flag makes repeated calls a no-op, and the subscriptions
        /// are released only when called from Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
