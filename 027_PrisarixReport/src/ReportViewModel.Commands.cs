/*
 * Connects the report export settings screen to its ReportMain model and sends user actions to it.
 * Most view properties are two-way synchronized copies of model properties. Most commands are
 * subscribed in the constructor to a private wrapper that calls one model method and shows any
 * exception in an error dialog through the model's dialog service. Buttons act on the currently
 * selected report, while menu commands act on the report passed as the command parameter.
 * Subscriptions added with AddTo are collected into one CompositeDisposable that Dispose releases.
 * The file also holds an enum of file kinds and a helper that turns a string into the first type
 * it parses as.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using DryIoc;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Windows.Input;

namespace Prisarix.Report
{
    /// <summary>レポート出力設定画面のView Model</summary>
    public partial class ReportViewModel : NotifyBase, IDisposable
    {
        /// <summary>Model</summary>
        public ReportMain Model { get; }

        /// <summary>Disposableまとめオブジェクト</summary>
        private CompositeDisposable Disposable { get; }
        = new();

        /// <summary>会社情報のインスタンス</summary>
        public IAccountMain AccountMainInstance { get; } =
            ContainerLocator.Container.Resolve<IAccountMain>();

        /// <summary>テーブル情報</summary>
        public ReactivePropertySlim<Table> Table { get; set; } = new();

        #region ButtonCommand
        /// <summary>追加ボタン</summary>
        public ReactiveCommand ButtonAdd { get; } = new();
        /// <summary>編集ボタン</summary>
        public ReactiveCommand ButtonEdit { get; } = new();
        /// <summary>レイアウト編集ボタン</summary>
        public ReactiveCommand ButtonEditLayout { get; } = new();
        /// <summary>複製ボタン</summary>
        public ReactiveCommand ButtonDuplicate { get; } = new();
        /// <summary>Exportボタン</summary>
        public ReactiveCommand MenuExportReport { get; } = new();
        /// <summary>編集ボタン</summary>
        public ReactiveCommand MenuEdit { get; } = new();
        /// <summary>レイアウト編集ボタン</summary>
        public ReactiveCommand MenuEditLayout { get; } = new();
        /// <summary>複製ボタン</summary>
        public ReactiveCommand MenuDuplicate { get; } = new();
        #endregion

        #region ImagePanel表示サイズ
        /// <summary>選択した帳票の画像の表示サイズ</summary>
        public ReactivePropertySlim<double> ImageSize { get; set; } = new();
        /// <summary>画像を表示するパネルの幅</summary>
        public ReactivePropertySlim<double> ImagePanelWidth { get; set; } = new();
        /// <summary>画像を表示するパネルの高さ</summary>
        public ReactivePropertySlim<double> ImagePanelHeight { get; set; } = new();
        #endregion

        #region Report関連
        /// <summary>Model.ReportTypeItemList</summary>
        public ReadOnlyReactiveCollection<ReportTypeItem> ReportTypeItemList
            { get;}
        /// <summary>選択したレポートの種類</summary>
        /// <remarks>Modelのプロパティを同期表示する</remarks>
        public ReactivePropertySlim<ReportTypeItem> SelectedReportTypeItem
            { get; set; } = new();
        /// <summary>Model.ReportItemList</summary>
        public ReadOnlyReactiveCollection<Core.Entity.ReportItem> ReportItemList
            { get; }
        /// <summary>選択したレポート情報</summary>
        /// <remarks>Modelのプロパティを同期表示する</remarks>
        public ReactivePropertySlim<Core.Entity.ReportItem> SelectedReportItem
            { get; set; } = new();
        #endregion

        /// <summary>無効レポートの表示有無</summary>
        public ReactivePropertySlim<bool> IsVisibleDisabledReport { get; set; } = new();

        /// <summary>開始行調整値</summary>
        /// <remarks>初期値：ModelのプロパティをOneWayで表示する初期値が必要</remarks>
        public ReactivePropertySlim<int> LabelOffset { get; set; } = new();

        /// <summary>ページ印刷回数</summary>
        public ReactivePropertySlim<int> RepeatNumber { get; set; } = new();

        /// <summary> 設定ボタン</summary>
        public ReactiveCommand ButtonShowConfigView { get; } = new();

        /// <summary>置換リストボタン</summary>
        public ReactiveCommand ShowReplacementListViewCommand { get; } = new();

        /// <summary> ヘルプボタン</summary>
        public ReactiveCommand HelpCommand { get; } = new();

        /// <summary>Disposable解放（IDisposableインターフェイス実装）</summary>
        private bool disposedValue;

        /// <summary>ViewModel</summary>
        /// <param name="model">Model</param>
        public ReportViewModel(ReportMain model)
        {
            // Model is assigned first because every binding below reads from it.
            Model = model;

            // This replaces the instance created by the property initializer with one kept in
            // two-way sync with Model.Table. Adding it to Disposable detaches it from the model
            // when this view model is disposed.
            Table = Model.ToReactivePropertySlimAsSynchronized(
                x => x.Table)
                .AddTo(Disposable);

            #region Button
            // Button commands take no parameter. Edit, layout and duplicate read
            // SelectedReportItem.Value at click time, which may be null when nothing is selected.
            ButtonAdd.Subscribe(_ =>
            {
                Add();
            }).AddTo(Disposable);

            ButtonEdit.Subscribe(_ =>
            {
                Edit(SelectedReportItem.Value);
            }).AddTo(Disposable);

            ButtonEditLayout.Subscribe(_ =>
            {
                EditLayout(SelectedReportItem.Value);
            }).AddTo(Disposable);

            ButtonDuplicate.Subscribe(_ =>
            {
                Duplicate(SelectedReportItem.Value);
            }).AddTo(Disposable);
            #endregion

            #region Menu
            // Menu commands receive the report as the command parameter and cast it directly to
            // ReportItem, so the bound parameter must be a ReportItem or null. This lets a context
            // menu act on an item other than the current selection.
            MenuExportReport.Subscribe(x =>
            {
                ExportReport((Core.Entity.ReportItem)x);
            }).AddTo(Disposable);

            MenuEdit.Subscribe(x =>
            {
                Edit((Core.Entity.ReportItem)x);
            }).AddTo(Disposable);

            MenuEditLayout.Subscribe(x =>
            {
                EditLayout((Core.Entity.ReportItem)x);
            }).AddTo(Disposable);

            MenuDuplicate.Subscribe(x =>
            {
                Duplicate((Core.Entity.ReportItem)x);
            }).AddTo(Disposable);
            #endregion

            #region Report関連
            // These are read-only mirrors of the model's collections. Adds and removals in the
            // model appear here until the view model is disposed.
            ReportItemList = Model.ReportItemList.ToReadOnlyReactiveCollection()
                .AddTo(Disposable);
            ReportTypeItemList = Model.ReportTypeItemList.ToReadOnlyReactiveCollection()
                .AddTo(Disposable);

            SelectedReportTypeItem = Model.ToReactivePropertySlimAsSynchronized(
                x => x.SelectedReportTypeItem)
                .AddTo(Disposable);
            // The synchronized property publishes its current value on subscribe. This handler
            // therefore runs once during construction and again on each later change of report
            // type.
            SelectedReportTypeItem.Subscribe(x =>
            {
                SelectReportTypeItem();
            }).AddTo(Disposable);

            SelectedReportItem = Model.ToReactivePropertySlimAsSynchronized(
                x => x.SelectedReportItem)
                .AddTo(Disposable);
            #endregion

            // The value is set before subscribing, so the handler's first run already sizes the
            // panel from 150 to a width of 160 and a height of 190. Later changes keep the margins
            // of 10 and 40; for example, 200 gives 210 by 240.
            ImageSize.Value = 150;
            ImageSize.Subscribe(x =>
            {
                ImagePanelWidth.Value = x + 10;
                ImagePanelHeight.Value = x + 40;
            });

            IsVisibleDisabledReport = Model.ToReactivePropertySlimAsSynchronized(
                x => x.IsVisibleDisabledReport)
                .AddTo(Disposable);
            // Toggling the disabled-report checkbox writes through to the model first. The model
            // is then asked to refresh which reports are visible, and this also runs once with the
            // initial value.
            IsVisibleDisabledReport.Subscribe(x =>
            {
                ChangeVisibleReport();
            }).AddTo(Disposable);

            // LabelOffset and RepeatNumber are plain two-way mirrors with no handler, so edits
            // here go straight to the model's properties.
            LabelOffset = Model.ToReactivePropertySlimAsSynchronized(
                x => x.LabelOffset)
                .AddTo(Disposable);

            RepeatNumber = Model.ToReactivePropertySlimAsSynchronized(
                x => x.RepeatNumber)
                .AddTo(Disposable);

            ButtonShowConfigView.Subscribe(x =>
            {
                ShowConfigView();
            }).AddTo(Disposable);

            ShowReplacementListViewCommand.Subscribe(x =>
            {
                ShowReplacementListView();
            }).AddTo(Disposable);

            HelpCommand.Subscribe(_ =>
            {
                Help();
            }).AddTo(Disposable);

            // This is called last, after the collections, selections and visibility flag above
            // have been bound to the model.
            SubscribeFilteredReportItemList();
        }

        /// <summary>レポートを追加</summary>
        private void Add()
        {
            // Any exception from the model is caught and shown with its full text, including the
            // stack trace, instead of propagating out of the command subscription.
            try
            {
                Model.Add();
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>レポートのExport</summary>
        /// <param name="reportItem">選択中のレポート</param>
        public void ExportReport(Core.Entity.ReportItem reportItem)
        {
            try
            {
                // The wait cursor covers the whole export. The using block restores the cursor
                // when the export finishes or throws, before the catch shows the dialog.
                using (new OverrideCursor(Cursors.Wait))
                {
                    Model.ExeExportReport(reportItem);
                }
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>レポート編集</summary>
        /// <param name="reportItem">選択中のレポート</param>
        private void Edit(Core.Entity.ReportItem reportItem)
        {
            try
            {
                // The report may be the current selection or a menu parameter, and it may be null
                // when nothing is selected.
                Model.Edit(reportItem);
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>レポートのレイアウト編集</summary>
        /// <param name="reportItem">選択中のレポート</param>
        private void EditLayout(Core.Entity.ReportItem reportItem)
        {
            try
            {
                // This follows the same error-dialog pattern as Edit, but opens the layout editing
                // path of the model for the given report.
                Model.EditLayout(reportItem);
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>レポートの複製</summary>
        /// <param name="reportItem">選択中のレポート</param>
        private void Duplicate(Core.Entity.ReportItem reportItem)
        {
            try
            {
                // Duplication goes through Model.PreDuplicate with the report as given; a button
                // click with no selection passes null.
                Model.PreDuplicate(reportItem);
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>SelectedReportTypeItemの変更を検知するメソッド</summary>
        private void SelectReportTypeItem()
        {
            try
            {
                // This runs on every change of SelectedReportTypeItem, including the initial
                // value, so the report list always matches the chosen type.
                Model.ChangeReportItemsViewOnReportType();
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>チェックボックスの変更を検知するメソッド</summary>
        private void ChangeVisibleReport()
        {
            try
            {
                // Model.IsVisibleDisabledReport has already been updated by the synchronized
                // property, so the model sees the new checkbox state here.
                Model.ChangeVisibleReport();
            }
            catch(Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                     "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>設定画面を表示</summary>
        private void ShowConfigView()
        {
            try
            {
                // A new model and view are built on each click, so the settings dialog always
                // starts from freshly created state.
                var model = new ReportTypeListMain();

                var view = new ReportTypeListView(new ReportTypeListViewModel(model));
                // ShowDialog blocks until the user closes the dialog, so the reload below runs
                // only after any changes made there.
                view.ShowDialog();

                //フォルダに変更がないかLoadSettingAndContext
                Model.LoadSettingAndContext();
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>置換リスト画面を表示</summary>
        private void ShowReplacementListView()
        {
            try
            {
                // As with the settings dialog, a new replacement-list model and view are built
                // each time and shown modally before the model reloads its settings.
                var model = new ReplacementListMain();

                var view = new ReplacementListView(new ReplacementListViewModel(model));
                view.ShowDialog();

                //フォルダに変更がないかLoadSettingAndContext
                Model.LoadSettingAndContext();
            }
            catch (Exception exception)
            {
                //Exceptionダイアログ表示
                Model.DialogService.ShowErrorDialogOnWindow(
                    "エラーが発生しました。", exception.ToString());
            }
        }

        /// <summary>ヘルプページを開く</summary>
        private static void Help()
        {
            // Unlike the other handlers, this one has no try/catch, so an exception from opening
            // the browser is not turned into an error dialog.
            CoreUtil.OpenBrowser("https://vendor.example/customer/help2/export-report/");
        }

        /// <summary>画面を閉じる</summary>
        public void Closing()
        {
            // Closing only delegates to the model. Releasing the subscriptions is left to Dispose,
            // which is a separate call.
            Model.Closing();
        }

        #region IDisposableの実装
        /// <summary>画面閉じる用メソッド</summary>
        /// <param name="disposing">true：破棄</param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue flag makes repeated Dispose calls do nothing after the first one.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposing the CompositeDisposable ends every subscription and synchronized
                    // binding added with AddTo, so model changes stop reaching this view model.
                    Disposable.Dispose();
                }
                disposedValue = true;
            }
        }

        /// <summary>Dispose呼び出し</summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>ファイルやフォルダの種類</summary>
    public enum ReportFileTypes
    {
        /// <summary>
        /// 帳票レイアウトファイル
        /// </summary>
        TemplateFile = 1,
        /// <summary>
        /// 帳票レイアウトの画像ファイル
        /// </summary>
        ImageFile = 2,
    }

    /// <summary>Objectの型変更を行うためのクラス</summary>
    public static class TypeConverter
    {
        /// <summary>変換を試みる処理</summary>
        /// <param name="value">変換前の値</param>
        /// <returns>変換後の値</returns>
        public static object TryConvert(string value)
        {
            //nullの場合
            if (string.IsNullOrEmpty(value))
            {
                // Null and empty input both return string.Empty, so callers never receive null.
                // Conversions are then tried in a fixed order, and the first success decides the
                // returned type.
                return string.Empty;
            }

            //Double変換
            if (double.TryParse(value, System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out double doubleResult))
            {
                // The double parse uses NumberStyles.Any with the invariant format, so "1,234.5"
                // gives 1234.5 and "(5)" gives -5. A whole number such as "42" also comes back as
                // the double 42.
                return doubleResult;
            }

            //Float変換
            if (float.TryParse(value, System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out float resultFloat))
            {
                return resultFloat;
            }

            //Long変換
            if (long.TryParse(value, System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out long resultLong))
            {
                return resultLong;
            }

            //Int変換
            if (int.TryParse(value, System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out int resultInt))
            {
                return resultInt;
            }

            //Boolean変換
            if (bool.TryParse(value, out bool resultBool))
            {
                // bool.TryParse ignores case and surrounding whitespace, so "TRUE" and " false "
                // become booleans.
                return resultBool;
            }

            //DateTime変換
            if (DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out DateTime resultDateTime))
            {
                // Dates are parsed with the invariant culture, so ambiguous slash forms are read
                // month first regardless of the machine's culture. A string that matches no type
                // is returned unchanged below.
                return resultDateTime;
            }

            //変換対象の型ではなかった場合、元の値を返す
            return value;
        }
    }
}
