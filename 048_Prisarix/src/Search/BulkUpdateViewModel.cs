/*
 * View model for the bulk-update window. It binds the window to the shared static
 * BulkUpdateManager.Current model and to the category and field lists held by
 * BulkUpdateManager.ConditionMainModel. The constructor turns each model property into a two-way
 * ReactiveProperty and wires the three commands to ExecuteUpdate, Help and Close. All of these
 * subscriptions go into one CompositeDisposable. The view calls SelectedExpression when the field
 * choice changes, and OnWindowClosing when the window closes; the latter disposes the
 * subscriptions and then tells the model to close.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Runtime.CompilerServices;

namespace Prisarix.Search
{
    /// <summary>
    /// BulkUpdateView.xaml 連携クラス
    /// </summary>
    class BulkUpdateViewModel : INotifyPropertyChanged, IDisposable
    {
        #region フィールド

        /// <summary>
        /// 条件Model
        /// </summary>
        public ConditionMain Main { get; } = BulkUpdateManager.ConditionMainModel;

        /// <summary>
        /// Model
        /// </summary>
        public BulkUpdateManager Model { get; } = BulkUpdateManager.Current;

        /// <summary>
        /// 検索条件リスト
        /// </summary>
        public ReadOnlyReactiveCollection<ConditionItemViewModel> ConditionItemList { get; }

        /// <summary>
        /// 選択Expression(表示用)
        /// </summary>
        public ReactiveProperty<ConditionItemViewModel> SelectedConditionItem { get; } = new ReactiveProperty<ConditionItemViewModel>(null);

        /// <summary>
        /// 対象テーブル(TargetTableTermをObservable化)
        /// </summary>
        public ReactiveProperty<TargetTableTerm> SelectedTargetTable { get; set; }

        /// <summary>
        /// 選択Expression(ConditionRootをObservable化)
        /// </summary>
        public ReactiveProperty<ConditionRoot> SelectedCondition { get; set; }

        /// <summary>
        /// 識別名
        /// </summary>
        public ReactiveProperty<ExpressionField> ExpressionFieldItem { get; set; } = new ReactiveProperty<ExpressionField>(null);

        /// <summary>
        /// 単語
        /// </summary>
        public ReactiveProperty<CategoryTerm> ParameterCategoryTerm { get; set; } = new ReactiveProperty<CategoryTerm>(null);

        /// <summary>
        /// 日付パラメータ
        /// </summary>
        public ReactiveProperty<DateTime?> ParameterDatePicked { get; set; } = new ReactiveProperty<DateTime?>(null);

        /// <summary>
        /// 文章パラメータ
        /// </summary>
        public ReactiveProperty<string> ParameterText { get; set; } = new ReactiveProperty<string>("", ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);

        /// <summary>
        /// 数値パラメータ
        /// </summary>
        public ReactiveProperty<decimal?> ParameterNumber { get; set; } = new ReactiveProperty<decimal?>(null);

        /// <summary>
        /// 顧客パラメータ
        /// </summary>
        public ReactiveProperty<string> ParameterCheckBox { get; set; } = new ReactiveProperty<string>(null);

        /// <summary>
        /// 状況メッセージ
        /// </summary>
        public ReactiveProperty<string> Status { get; set; }

        /// <summary>
        /// ヘルプ(Command)
        /// </summary>
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        /// <summary>
        /// 閉じる(Command)
        /// </summary>
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        /// <summary>
        /// 一括更新(Command)
        /// </summary>
        public ReactiveCommand ButtonExecuteUpdate { get; } = new ReactiveCommand();

        /// <summary>
        /// ウインドウを閉じる
        /// </summary>
        public Action CloseAction { get; set; } = null;
        #endregion

        #region コンストラクタ


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BulkUpdateViewModel()
        {
            // ToReactivePropertyAsSynchronized replaces the property created by the field
            // initializer with one kept two-way in step with Model.ExpressionFieldItem. A value
            // picked in the UI is written to the model, and PropertyChanged raised by the model
            // flows back to the view.
            ExpressionFieldItem = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.ExpressionFieldItem)
                .AddTo(this.Disposable); //フィールドが消去されてもEventHandlerが残らないよう、削除リストを作る。

            ParameterCategoryTerm = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.ParameterCategoryTerm)
                .AddTo(this.Disposable);

            ParameterDatePicked = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.ParameterDatePicked)
                .AddTo(this.Disposable);

            // The text, like every parameter here, lives on the shared model. This property only
            // mirrors it, so the model already holds the current value when ExecuteUpdate runs.
            ParameterText = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.ParameterText)
                .AddTo(this.Disposable);

            ParameterNumber = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.ParameterNumber)
                .AddTo(this.Disposable);

            ParameterCheckBox = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.ParameterCheckBox)
                .AddTo(this.Disposable);

            // Status is synchronized too, so messages the model writes during an update appear in
            // the view with no extra wiring.
            Status = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.Status)
                .AddTo(this.Disposable);

            // The selected target table is likewise held by the model rather than by this view
            // model.
            SelectedTargetTable = Model
                .ToReactivePropertyAsSynchronized(tgt => tgt.SelectedTargetTable)
                .AddTo(this.Disposable);


            // Adding each command subscription to Disposable means that once the view model is
            // disposed, pressing a button no longer runs its handler.
            ButtonExecuteUpdate.Subscribe(_ => ExecuteUpdate()).AddTo(this.Disposable);
            ButtonHelp.Subscribe(_ => Help()).AddTo(this.Disposable);
            ButtonClose.Subscribe(_ => Close()).AddTo(this.Disposable);

        }


        #endregion

        #region おおもとのパラメーター設定用コンボボックス

        /// <summary>
        /// 識別名が変更された時に、分類を変更する。
        /// </summary>
        /// <param name="src"></param>
        public void SelectedExpression(ComboBox src)
        {
            // With no field selected, the term combo box keeps both its current items and its
            // selection.
            if (ExpressionFieldItem.Value == null)
            {
                return;
            }
            // Matching uses exact Type equality against each Category class in order, and the
            // first hit wins. A type outside the chain, such as a class derived from Category010,
            // leaves ItemsSource as it was but still reaches the SelectedIndex reset below.
            var expressionType = ExpressionFieldItem.Value.Type;
            if (expressionType == typeof(Category000)) src.ItemsSource = Main.Category000TermList;
            else if (expressionType == typeof(Category010)) src.ItemsSource = Main.Category010TermList;
            else if (expressionType == typeof(Category020)) src.ItemsSource = Main.Category020TermList;
            else if (expressionType == typeof(Category030)) src.ItemsSource = Main.Category030TermList;
            else if (expressionType == typeof(Category040)) src.ItemsSource = Main.Category040TermList;
            else if (expressionType == typeof(Category050)) src.ItemsSource = Main.Category050TermList;
            else if (expressionType == typeof(Category100)) src.ItemsSource = Main.Category100TermList;
            else if (expressionType == typeof(Category110)) src.ItemsSource = Main.Category110TermList;
            else if (expressionType == typeof(Category120)) src.ItemsSource = Main.Category120TermList;
            else if (expressionType == typeof(Category130)) src.ItemsSource = Main.Category130TermList;
            else if (expressionType == typeof(Category140)) src.ItemsSource = Main.Category140TermList;
            else if (expressionType == typeof(Category200)) src.ItemsSource = Main.Category200TermList;
            else if (expressionType == typeof(Category210)) src.ItemsSource = Main.Category210TermList;
            else if (expressionType == typeof(Category220)) src.ItemsSource = Main.Category220TermList;
            else if (expressionType == typeof(Category230)) src.ItemsSource = Main.Category230TermList;
            else if (expressionType == typeof(Category240)) src.ItemsSource = Main.Category240TermList;
            else if (expressionType == typeof(Category300)) src.ItemsSource = Main.Category300TermList;
            else if (expressionType == typeof(Category310)) src.ItemsSource = Main.Category310TermList;
            else if (expressionType == typeof(Category320)) src.ItemsSource = Main.Category320TermList;
            else if (expressionType == typeof(Category330)) src.ItemsSource = Main.Category330TermList;
            else if (expressionType == typeof(Category340)) src.ItemsSource = Main.Category340TermList;
            else if (expressionType == typeof(Category400)) src.ItemsSource = Main.Category400TermList;
            // Moves the selection to the first entry of the list now bound, so a term from the
            // previous category does not stay selected after the field changes.
            src.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// 一括更新処理
        /// </summary>
        public void ExecuteUpdate()
        {
            // Every exception from the model's update is caught here and shown in a dialog with
            // the full ex.ToString() text. It therefore does not propagate out of the
            // ButtonExecuteUpdate subscription.
            try
            {
                Model.ExecuteUpdate();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.ToString());
            }
        }

        #region ボタンコマンド

        /// <summary>
        /// ヘルプ
        /// </summary>
        private void Help()
        {
            // UseShellExecute = true hands the address to the operating system shell, which opens
            // it in the default browser. Without it, .NET Core and later would try to start the
            // string as an executable.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://vendor.example/customer/help/bulkupdate/") { UseShellExecute = true });
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private void Cancel()
        {
            Model.Cancel();
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        private void Close()
        {
            // Closing is handed to the delegate the view assigns to CloseAction, so the view model
            // holds no reference to the window itself.
            this.CloseAction();
        }

        /// <summary>
        /// ウインドウが閉じた
        /// </summary>
        public void OnWindowClosing()
        {
            // Dispose runs first, so the synchronized properties and command subscriptions are
            // detached from the long-lived model before Model.Close runs. Property changes made
            // while closing can no longer reach this view model.
            this.Dispose();
            Model.Close();
        }
        #endregion

        #region プロパティ変更処理

        /// <summary>
        /// プロパティが変更したという情報を上に伝達するイベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更情報を画面に伝達する
        /// </summary>
        /// <param name="propertyname"></param>
        protected void OnPropertyChanged([CallerMemberName]string propertyname = null)
        {
            // Raises PropertyChanged under the calling member's name; when no handler is attached,
            // nothing happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion

        #region Dispose処理

        /// <summary>
        /// 結合解除用EventHandlerリスト
        /// このMethodでは参照しない
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();




        /// <summary>
        /// Dispose有無
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Dispose呼び出し
        /// </summary>
        /// <param name="disposing"></param> 
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes every call after the first a no-op.
            if (!this.disposedValue)
            {
                // Only the disposing path releases the subscriptions. When disposing is false, no
                // managed objects are touched, as the standard dispose pattern requires.
                if (disposing)
                {
                    this.Disposable.Dispose();
                }
                this.disposedValue = true;
            }
        }
        /// <summary>
        /// Dispose呼び出し
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the garbage collector that this instance needs no finalizer work.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
