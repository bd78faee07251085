/*
 * Presents one search condition row to a WPF view by mirroring each property of a ConditionItem as
 * a ReactiveProperty that stays two-way synchronized with the model. The constructor replaces the
 * field-initialized properties with synchronized ones and registers every binding and subscription
 * in one CompositeDisposable, which Dispose releases. A subscription on the date term switches the
 * view between a date picker and a numeric input. The view calls SelectedExpression with its
 * category ComboBox to load the term list from the shared ConditionMain that matches the selected
 * field's type. The remove command passes straight to the model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Controls;
using Microsoft.VisualBasic;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Search
{
    /// <summary>
    /// Holds no condition state of its own apart from two visibility flags; every other value lives
    /// in Model and is reached through the synchronized properties.
    /// </summary>
    internal class ConditionItemViewModel : INotifyPropertyChanged, IDisposable
    {
        public ConditionItem Model { get; }
        /// <summary>
        /// A getter-only auto-property initializer runs once per instance, so this keeps whatever
        /// ConditionMain.Current was at construction; a later change to Current is not seen by an
        /// existing row.
        /// </summary>
        public ConditionMain Main { get; } = ConditionMain.Current;
       
        /// <summary>
        /// Has no initializer, so it is null until the constructor assigns it; the view should not
        /// read it before construction completes.
        /// </summary>
        public ReactiveProperty<int> No { get; set; }
        /// <summary>
        /// The instance created here is only seen until the constructor replaces this property with
        /// one bound to Model, so its default false is never what the view displays.
        /// </summary>
        public ReactiveProperty<bool> IsFirstExpression { get; set; } = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsRootExpressionAfterSecondGroup { get; set; } = new ReactiveProperty<bool>(false);
        public ReactiveProperty<ComparisonTerm> RootExpressionAndOr { get; set; } = new ReactiveProperty<ComparisonTerm>();
        public ReactiveProperty<ExpressionField> ExpressionFieldItem { get; set; } = new ReactiveProperty<ExpressionField>();
        public ReactiveProperty<ComparisonTerm> ParameterAndOr { get; set; } = new ReactiveProperty<ComparisonTerm>();
        public ReactiveProperty<string> BackgroundColor { get; set; } = new ReactiveProperty<string>("#FFFFFFFF");

        public ReactiveProperty<ComparisonTerm> ComparisonCategory { get; set; } = new ReactiveProperty<ComparisonTerm>();
        public ReactiveProperty<ComparisonTerm> ComparisonCheck { get; set; } = new ReactiveProperty<ComparisonTerm>();
        public ReactiveProperty<ComparisonTerm> ComparisonDecimal { get; set; } = new ReactiveProperty<ComparisonTerm>();
        public ReactiveProperty<ComparisonTerm> ComparisonDate { get; set; } = new ReactiveProperty<ComparisonTerm>();
        public ReactiveProperty<ComparisonTerm> ComparisonText { get; set; } = new ReactiveProperty<ComparisonTerm>();


        public ReactiveProperty<CategoryTerm> ParameterCategoryTerm { get; set; } = new ReactiveProperty<CategoryTerm>();
        public ReactiveProperty<ExpressionDateTerm> ParameterDateTerm { get; set; } = new ReactiveProperty<ExpressionDateTerm>();
        public ReactiveProperty<DateTime> ParameterDatePicked { get; set; } = new ReactiveProperty<DateTime>();
        public ReactiveProperty<int> ParameterDateNumber { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<string> ParameterText { get; set; } = new ReactiveProperty<string>("");

        /// <summary>
        /// These two are not synchronized with the model; they are derived only from
        /// ParameterDateTerm by ChangeVisibilityDateOnParameterDateTerm and start as Hidden.
        /// </summary>
        public ReactiveProperty<System.Windows.Visibility> ParameterDatePickedVisibility { get; set; } = new ReactiveProperty<System.Windows.Visibility>(System.Windows.Visibility.Hidden);
        public ReactiveProperty<System.Windows.Visibility> ParameterDateNumberVisibility { get; set; } = new ReactiveProperty<System.Windows.Visibility>(System.Windows.Visibility.Hidden);

        public ReactiveCommand ButtonRemoveExpression { get; } = new ReactiveCommand();

        public ConditionItemViewModel(ConditionItem model)
        {
            Model = model;

            // ToReactivePropertyAsSynchronized reads the model's current value as the initial
            // value, pushes view edits back to the model and picks up model changes through its
            // PropertyChanged. Adding each one to Disposable is what detaches it from the model on
            // Dispose.
            No = this.Model.ToReactivePropertyAsSynchronized(x => x.No).AddTo(Disposable);
            IsFirstExpression = this.Model.ToReactivePropertyAsSynchronized(x => x.IsFirstExpression).AddTo(Disposable);
            IsRootExpressionAfterSecondGroup = this.Model.ToReactivePropertyAsSynchronized(x => x.IsRootExpressionAfterSecondGroup).AddTo(Disposable);
            RootExpressionAndOr = this.Model.ToReactivePropertyAsSynchronized(x => x.RootExpressionAndOr).AddTo(Disposable);
            ExpressionFieldItem = this.Model.ToReactivePropertyAsSynchronized(x => x.ExpressionFieldItem).AddTo(Disposable);
            ParameterAndOr = this.Model.ToReactivePropertyAsSynchronized(x => x.ParameterAndOr).AddTo(Disposable);
            BackgroundColor = this.Model.ToReactivePropertyAsSynchronized(x => x.BackgroundColor).AddTo(Disposable);
            ComparisonText = this.Model.ToReactivePropertyAsSynchronized(x => x.ComparisonText).AddTo(Disposable);
            ComparisonCategory = this.Model.ToReactivePropertyAsSynchronized(x => x.ComparisonCategory).AddTo(Disposable);
            ComparisonDecimal = this.Model.ToReactivePropertyAsSynchronized(x => x.ComparisonDecimal).AddTo(Disposable);
            ComparisonCheck = this.Model.ToReactivePropertyAsSynchronized(x => x.ComparisonCheck).AddTo(Disposable);
            ComparisonDate = this.Model.ToReactivePropertyAsSynchronized(x => x.ComparisonDate).AddTo(Disposable);


            // The parameter values are bound the same way, so the view edits the model's operand
            // directly.
            ParameterCategoryTerm = this.Model.ToReactivePropertyAsSynchronized(x => x.ParameterCategoryTerm).AddTo(Disposable);
            ParameterDateTerm = this.Model.ToReactivePropertyAsSynchronized(x => x.ParameterDateTerm).AddTo(Disposable);
            ParameterDatePicked = this.Model.ToReactivePropertyAsSynchronized(x => x.ParameterDatePicked).AddTo(Disposable);
            ParameterDateNumber = this.Model.ToReactivePropertyAsSynchronized(x => x.ParameterDateNumber).AddTo(Disposable);
            ParameterText = this.Model.ToReactivePropertyAsSynchronized(x => x.ParameterText).AddTo(Disposable);

            // Must follow the reassignment of ParameterDateTerm above; subscribing to the
            // field-initialized instance would never see model values. A ReactiveProperty replays
            // its latest value on subscribe by default, so this also sets the initial visibility
            // from the model's term.
            this.ParameterDateTerm.Subscribe(_ => ChangeVisibilityDateOnParameterDateTerm()).AddTo(Disposable);


            // Subscribing after all properties are bound means a handler never runs against the
            // placeholder instances.
            this.ButtonRemoveExpression.Subscribe(_ => RemoveExpression()).AddTo(Disposable);
            this.ExpressionFieldItem.Subscribe(_ => ExpressionFieldItemSelected()).AddTo(Disposable);
        }

        private void ChangeVisibilityDateOnParameterDateTerm()
        {
            // With no date term both inputs are Hidden, which keeps their layout space, whereas
            // the branch below uses Collapsed for the input that does not apply.
            if (ParameterDateTerm.Value == null)
            {
                ParameterDatePickedVisibility.Value = System.Windows.Visibility.Hidden;
                ParameterDateNumberVisibility.Value = System.Windows.Visibility.Hidden;
                return;
            }

            // For example, a term of type 固定 gives picker Visible and number Collapsed; 年指定, 月指定
            // or 日指定 gives picker Collapsed and number Visible; any other type collapses both.
            ParameterDatePickedVisibility.Value = ParameterDateTerm.Value.Type == ExpressionDateType.固定 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ParameterDateNumberVisibility.Value = ParameterDateTerm.Value.Type == ExpressionDateType.年指定 || ParameterDateTerm.Value.Type == ExpressionDateType.月指定 || ParameterDateTerm.Value.Type == ExpressionDateType.日指定 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        private void RemoveExpression()
        {
            // Removal is left entirely to the model; this view model keeps no list of rows.
            this.Model.RemoveExpression();
        }

        private void ExpressionFieldItemSelected()
        {
            
        }

        /// <summary>
        /// Called by the view with the ComboBox that shows category terms. With no field selected
        /// it returns without touching the ComboBox, so any earlier ItemsSource stays in place.
        /// </summary>
        public void SelectedExpression(ComboBox src)
        {
            if (ExpressionFieldItem.Value == null) { return; }

            // Matching uses exact Type equality, so a subclass of a listed category type matches
            // none of the branches.
            Type selectedType = this.ExpressionFieldItem.Value.Type;
            // Each branch picks the term list on Main named after the field's type; for example, a
            // field of type Category110 loads Main.Category110TermList. A type not listed leaves
            // ItemsSource unchanged and does not call the selection helper.
            if (selectedType == typeof(Category000))
            {
                src.ItemsSource = Main.Category000TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category010))
            {
                src.ItemsSource = Main.Category010TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category020))
            {
                src.ItemsSource = Main.Category020TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category030))
            {
                src.ItemsSource = Main.Category030TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category040))
            {
                src.ItemsSource = Main.Category040TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category050))
            {
                src.ItemsSource = Main.Category050TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category100))
            {
                src.ItemsSource = Main.Category100TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category110))
            {
                src.ItemsSource = Main.Category110TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category120))
            {
                src.ItemsSource = Main.Category120TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category130))
            {
                src.ItemsSource = Main.Category130TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src); 
            }
            else if(selectedType == typeof(Category140))
            {
                src.ItemsSource = Main.Category140TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category200))
            {
                src.ItemsSource = Main.Category200TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category210))
            {
                src.ItemsSource = Main.Category210TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category220))
            {
                src.ItemsSource = Main.Category220TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category230))
            {
                src.ItemsSource = Main.Category230TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category240))
            {
                src.ItemsSource = Main.Category240TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category300))
            {
                src.ItemsSource = Main.Category300TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category310))
            {
                src.ItemsSource = Main.Category310TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category320))
            {
                src.ItemsSource = Main.Category320TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category330))
            {
                src.ItemsSource = Main.Category330TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if(selectedType == typeof(Category340))
            {
                src.ItemsSource = Main.Category340TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
            else if (selectedType == typeof(Category400))
            {
                // Last mapped type; if a field type is added to this mapping, its list must be
                // added to ConditionMain as well.
                src.ItemsSource = Main.Category400TermList;
                SetSelectedIndexFirstIfParameterCategoryTermIsNull(src);
            }
        }

        /// <summary>
        /// Defaults the ComboBox to its first entry only when the model holds no category term yet,
        /// so a term already saved in the model is not overwritten when the list is reassigned.
        /// </summary>
        private void SetSelectedIndexFirstIfParameterCategoryTermIsNull(ComboBox src)
        {
            if (ParameterCategoryTerm.Value == null) { src.SelectedIndex = 0; }
        }

        private void ResetCategoryTermList(ObservableCollection<CategoryTerm> list, ObservableCollection<CategoryTerm> src)
        {
            
        }


        #region Dispose & PropertyChanged
        /// <summary>
        /// Owns every synchronized property and subscription made in the constructor; anything
        /// added after Dispose is disposed at once by CompositeDisposable.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        /// <summary>
        /// Disposing stops the two-way sync with Model and all handlers; the view model should not
        /// be reused afterwards.
        /// </summary>
        public void Dispose() => Disposable.Dispose();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
