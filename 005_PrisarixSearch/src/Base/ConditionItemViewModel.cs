/*
 * Backs one row of a search-condition editor by exposing bindable properties that are two-way
 * linked to the fields of a ConditionItemEx model, so changes from either the screen or the model
 * appear on both sides. The constructor resolves TableMain and ConditionHelper from the container,
 * sets up those links, and then subscribes handlers that pass type and field changes on to the
 * model, which rebuilds its own lists. The chosen date-term type decides which of two date inputs
 * is visible, and the remove command hands the row's removal to the model. Each link, subscription
 * and the command go into one CompositeDisposable, which Dispose releases once.
 */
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
using Reactive.Bindings.Extensions;
using System.Reactive.Linq;
using Prisarix.Core.Service;

namespace Prisarix.Search.Base
{
    /// <summary>
    /// One instance exists per condition row; it holds no search logic of its own and forwards each
    /// change to Model or to Model.ConditionMain.
    /// </summary>
    public class ConditionItemViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// The row's data object; each synchronized property below reads from and writes to it, so
        /// it must be set before those links are made.
        /// </summary>
        public ConditionItemEx Model { get; }
        public TableMain TableMainInstance { get; }
        /// <summary>
        /// Main and the private _conditionHelper hold the same resolved instance, assigned together
        /// in the constructor.
        /// </summary>
        public ConditionHelper Main { get; }
        /// <summary>
        /// The initializers from here to ManyNumberComparisonType are replaced in the constructor
        /// by properties synchronized with Model, so the defaults written here, such as "#fff" or
        /// ComparisonTypes.Equal, give way to the model's values before any binding sees them.
        /// </summary>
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
        public ReactiveProperty<ComparisonTypes> DateComparisonType { get; set; } = new ReactiveProperty<ComparisonTypes>(ComparisonTypes.Equal);
        public ReactivePropertySlim<ExpressionDateTypes> ExpressionDateType { get; set; } = new ReactivePropertySlim<ExpressionDateTypes>();
        public ReactiveProperty<DateTime> ParameterDatePicked { get; set; } = new ReactiveProperty<DateTime>(DateTime.Now);
        public ReactiveProperty<int> ParameterDateNumber { get; set; } = new ReactiveProperty<int>();
        /// <summary>
        /// These two are not linked to Model, and their starting values are overwritten during
        /// construction, because the ExpressionDateType subscription runs
        /// ChangeVisibilityDateOnParameterDateTerm as soon as it is made.
        /// </summary>
        public ReactiveProperty<Visibility> ParameterDatePickedVisibility { get; set; } = new ReactiveProperty<Visibility>(System.Windows.Visibility.Visible);
        public ReactiveProperty<Visibility> ParameterDateNumberVisibility { get; set; } = new ReactiveProperty<Visibility>(System.Windows.Visibility.Hidden);
        public ReactiveProperty<string> ParameterText { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<double> ParameterNumber { get; set; } = new ReactiveProperty<double>();
        public ReactiveProperty<TimeSpan?> ParameterTime { get; set; } = new ReactiveProperty<TimeSpan?>();
        public ReactivePropertySlim<ManyOperatorTypes> ManyOperatorType { get; set; } = new ReactivePropertySlim<ManyOperatorTypes>();
        public ReactivePropertySlim<string> ManyParameterText { get; set; } = new ReactivePropertySlim<string>();
        public ReactivePropertySlim<ComparisonTypes> ManyNumberComparisonType { get; set; } = new ReactivePropertySlim<ComparisonTypes>();
        /// <summary>
        /// Holds the same object as Main; nothing else in this class reads it.
        /// </summary>
        private readonly ConditionHelper _conditionHelper;
        /// <summary>
        /// Created in the constructor; executing it asks the model to remove this row.
        /// </summary>
        public ReactiveCommand ButtonRemoveExpression { get; }
        /// <summary>
        /// This is not linked to Model; the selected field only drives the category and operator
        /// lists through ExpressionFieldItemSelected.
        /// </summary>
        public ReactiveProperty<ExpressionField> ExpressionFieldItem { get; set; } =
            new ReactiveProperty<ExpressionField>();
        /// <summary>
        /// ChangeSearchRelationType updates the colors of entries in this list only when the list
        /// is non-empty.
        /// </summary>
        public ObservableCollection<ConditionInfoTypeTables> InfoTypeTitleList { get; set; } =
            new ObservableCollection<ConditionInfoTypeTables>();

        /// <summary>
        /// The order matters: Model is assigned first, the links are built next, and only then are
        /// the handlers subscribed, so every handler sees properties that are already tied to the
        /// model.
        /// </summary>
        public ConditionItemViewModel(ConditionItemEx model)
        {
            Model = model;
            // Resolved through the Prism container locator rather than injected, so the container
            // must be initialized before any row is created.
            TableMainInstance = ContainerLocator.Container.Resolve<TableMain>();
            Main = _conditionHelper = ContainerLocator.Container.Resolve<ConditionHelper>();

            // Each property is two-way with the row's model, so the search reads what the screen
            // shows.
            No = Model.ToReactivePropertyAsSynchronized(x => x.No).AddTo(Disposable);
            IsFirstExpression = Model.ToReactivePropertyAsSynchronized(x => x.IsFirstExpression).AddTo(Disposable);
            IsRootExpressionAfterSecondGroup = Model.ToReactivePropertyAsSynchronized(x => x.IsRootExpressionAfterSecondGroup).AddTo(Disposable);
            BackgroundColor = Model.ToReactivePropertyAsSynchronized(x => x.BackgroundColor).AddTo(Disposable);
            RootExpressionAndOrType = Model.ToReactivePropertyAsSynchronized(x => x.RootExpressionAndOrType).AddTo(Disposable);
            ParameterAndOrType = Model.ToReactivePropertyAsSynchronized(x => x.ParameterAndOrType).AddTo(Disposable);
            RootInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.RootInfoType).AddTo(Disposable);
            IsShowTableRelation = Model.ToReactivePropertySlimAsSynchronized(x => x.IsShowTableRelation).AddTo(Disposable);
            SearchRelationType = Model.ToReactivePropertySlimAsSynchronized(x => x.SearchRelationType).AddTo(Disposable);
            TgtInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.TgtInfoType).AddTo(Disposable);
            TextComparisonType = Model.ToReactivePropertyAsSynchronized(x => x.TextComparisonType).AddTo(Disposable);
            NumberComparisonType = Model.ToReactivePropertyAsSynchronized(x => x.NumberComparisonType).AddTo(Disposable);
            CategoryComparisonType = Model.ToReactivePropertyAsSynchronized(x => x.CategoryComparisonType).AddTo(Disposable);
            CheckComparisonType = Model.ToReactivePropertyAsSynchronized(x => x.CheckComparisonType).AddTo(Disposable);
            DateComparisonType = Model.ToReactivePropertyAsSynchronized(x => x.DateComparisonType).AddTo(Disposable);
            ExpressionDateType = Model.ToReactivePropertySlimAsSynchronized(x => x.ExpressionDateType).AddTo(Disposable);
            ParameterDatePicked = Model.ToReactivePropertyAsSynchronized(x => x.ParameterDatePicked).AddTo(Disposable);
            ParameterDateNumber = Model.ToReactivePropertyAsSynchronized(x => x.ParameterDateNumber).AddTo(Disposable);
            ParameterText = Model.ToReactivePropertyAsSynchronized(x => x.ParameterText).AddTo(Disposable);
            ParameterNumber = Model.ToReactivePropertyAsSynchronized(x => x.ParameterNumber).AddTo(Disposable);
            ParameterTime = Model.ToReactivePropertyAsSynchronized(x => x.ParameterTime).AddTo(Disposable);
            ManyOperatorType = Model.ToReactivePropertySlimAsSynchronized(x => x.ManyOperatorType).AddTo(Disposable);
            ManyParameterText = Model.ToReactivePropertySlimAsSynchronized(x => x.ManyParameterText).AddTo(Disposable);
            ManyNumberComparisonType = Model.ToReactivePropertySlimAsSynchronized(x => x.ManyNumberComparisonType).AddTo(Disposable);

            // The date inputs and the field list follow their types from the start; the other
            // handlers run only on a change.
            ExpressionDateType.Subscribe(_ => ChangeVisibilityDateOnParameterDateTerm()).AddTo(Disposable);
            RootInfoType.Skip(1).Subscribe(_ => ChangeRootInfoType()).AddTo(Disposable);
            // With no Skip here, Model.ChangeTgtInfoType also runs once during construction;
            // ChangeTgtInfoType wraps it in try/catch, so a failure shows a dialog instead of
            // stopping the row from being built.
            TgtInfoType.Subscribe(_ => ChangeTgtInfoType()).AddTo(Disposable);
            SearchRelationType.Skip(1).Subscribe(_ => ChangeSearchRelationType()).AddTo(Disposable);
            // Skip(1) drops the initial null selection, so the model's lists are only rebuilt
            // after the user picks a field.
            ExpressionFieldItem.Skip(1).Subscribe(_ => ExpressionFieldItemSelected()).AddTo(Disposable);
            // The command is added to Disposable together with the links, so disposing the row
            // also stops it from reaching the model.
            ButtonRemoveExpression = new ReactiveCommand().WithSubscribe(RemoveExpression).AddTo(Disposable);
        }

        /// <summary>
        /// Sets the visibility of the date picker and the number box from the current
        /// ExpressionDateType; for example, NDaysBefore collapses the picker and shows the number
        /// box.
        /// </summary>
        void ChangeVisibilityDateOnParameterDateTerm()
        {
            // Only SpecifiedDate shows the picker; every other type collapses it.
            ParameterDatePickedVisibility.Value = ExpressionDateType.Value == ExpressionDateTypes.SpecifiedDate
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;
            // The number box is shown for the specified year, month or day and for the "N days,
            // weeks, months or years before/after" types, where the number is the value or the
            // offset. Other types, including SpecifiedDate, collapse it, so at most one of the two
            // inputs is visible.
            ParameterDateNumberVisibility.Value = ExpressionDateType.Value == ExpressionDateTypes.SpecifiedYear ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.SpecifiedMonth ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.SpecifiedDay ||
                                                  ExpressionDateType.Value ==
                                                  ExpressionDateTypes.NDaysBefore ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.NDaysAfter ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.NWeeksBefore ||
                                                  ExpressionDateType.Value ==
                                                  ExpressionDateTypes.NWeeksAfter ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.NMonthsBefore ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.NMonthsAfter ||
                                                  ExpressionDateType.Value ==
                                                  ExpressionDateTypes.NYearsBefore ||
                                                  ExpressionDateType.Value == ExpressionDateTypes.NYearsAfter
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Passes a root info type change to the model only for the first row (No == 1); other rows
        /// ignore the change. Any exception is shown in an error dialog that includes the full
        /// exception text.
        /// </summary>
        void ChangeRootInfoType()
        {
            try
            {
                if (No.Value != 1)
                {
                    return;
                }

                Model.ChangeRootInfoType();
            }
            catch (Exception e)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Every target info type change goes to the model, with errors caught and shown in the
        /// same way as in ChangeRootInfoType.
        /// </summary>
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

        /// <summary>
        /// The model is updated first and in every case; the list recoloring below runs only when
        /// InfoTypeTitleList already has entries. Exceptions are not caught in this method.
        /// </summary>
        void ChangeSearchRelationType()
        {
            Model.ChangeSearchRelationType();
            if (InfoTypeTitleList.Count == 0)
            {
                return;
            }

            // Takes the titles and colors for the current relation type from the shared
            // ConditionMain and copies each color onto the local entry with the same InfoType.
            foreach (var item in Model.ConditionMain.GetInfoTypeTitleList(SearchRelationType.Value))
            {
                // First throws if no local entry has that InfoType, so every info type returned
                // for the relation type must already be present in the list.
                InfoTypeTitleList.Where(x => x.InfoType == item.InfoType).First().Color = item.Color;
            }
        }

        /// <summary>
        /// Runs when the selected field changes. Only a Category term refreshes the category list,
        /// while the operator list is refreshed for any selection.
        /// </summary>
        void ExpressionFieldItemSelected()
        {
            // The pattern test is false whenever the selection or its Term2 is null, so a cleared
            // selection never reaches SetExpressionCategoryList.
            if (ExpressionFieldItem?.Value?.Term2?.TermType is TermTypes.Category)
            {
                Model.SetExpressionCategoryList(ExpressionFieldItem.Value.Term2);
            }
            // Term2 can be null here when nothing is selected; the model receives that null as it
            // is.
            Model.SetManyOperatorList(ExpressionFieldItem?.Value?.Term2);
        }

        /// <summary>
        /// Removal is left entirely to the model, which owns the collection of rows.
        /// </summary>
        void RemoveExpression()
        {
            Model.RemoveExpression();
        }

        #region IDisposable Support

        /// <summary>
        /// Holds every link and subscription created in the constructor; disposing it detaches this
        /// view model from Model.
        /// </summary>
        CompositeDisposable Disposable { get; } = new CompositeDisposable();
        
        /// <summary>
        /// Set after the first call, so later calls to Dispose do nothing.
        /// </summary>
        bool disposedValue;
        /// <summary>
        /// When disposing is false, nothing is released and the object is only marked as disposed.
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
