/*
 * Hosts the history screen, turning a XAML string from the model into a FlowDocument off the UI
 * thread. On load, or when the model calls its start delegate, a new STA thread fetches the XAML.
 * The result is then marshalled back to the dispatcher, where it is parsed and shown. The view and
 * model share two delegates wired in the constructor and cleared on dispose. `_backgroundThread`
 * and `disposedValue` decide whether a finished thread may still touch the view.
 */
using NLog;
using DryIoc;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;
using Prisarix.Core.Service;
using Prisarix.Utilities;
namespace Prisarix.History
{
    /// <summary>
    /// HistoryView.xaml の相互作用ロジック
    /// </summary>
    public partial class HistoryView : UserControl, IDisposable
    {
        private readonly ILogger _logger = ContainerLocator.Container.Resolve<ILogger>();
        private HistoryViewModel vm;
        private System.Threading.Thread _backgroundThread;
        public HistoryView(HistoryViewModel viewModel)
        {
            _logger.Info("Start HistoryView");
            InitializeComponent();
            vm = viewModel;
            // `??=` keeps any delegates the model already holds, so these handlers are attached
            // only when none are set; `Dispose` nulls them so a later view can attach its own.
            vm.Model.GetHistFlowDocumentAction ??= () => { GetHistFlowDocument(); };
            vm.Model.StartTaskFlowDocumentAction ??= () => { ExeStartTaskFlowDocument(); };
            this.DataContext = vm;
            _logger.Info("End HistoryView");
        }
        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには
        /// <summary>
        /// Disposeメソッド本体
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing the delegates stops the model from calling back into a disposed
                    // view.
                    vm.Model.GetHistFlowDocumentAction = null;
                    vm.Model.StartTaskFlowDocumentAction = null;
                    // A still-running thread now compares unequal to the null field, so its result
                    // or error is dropped.
                    _backgroundThread = null;
                    // The view owns the view model, so disposing the view also disposes the view
                    // model and, through it, the model.
                    vm.Dispose();
                    vm = null;
                    this.DataContext = null;
                }
                disposedValue = true;
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region 履歴画面処理
        /// <summary>
        /// ヒストリー初期位置
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // `Loaded` can fire again if the control is re-added to the tree, and each time starts
            // a new generation thread.
            try
            {
                StartTaskFlowDocument();
            }
            catch(Exception ex)
            {
                _logger.Error("ヒストリーを表示できませんでした。 : " + ex.Message);
                vm.Model.DialogService.ShowErrorDialogOnWindow("ヒストリーを表示できませんでした。", ex.Message);
            }
        }

        /// <summary>
        /// 履歴フローを取得
        /// </summary>
        public void GetHistFlowDocument()
        {
            // Hands the model the document currently shown; because the view model syncs
            // `HistFlowDoc` two-way, this also updates the view model's property.
            vm.Model.HistFlowDoc = flowDoc.Document;
        }
        /// <summary>
        /// ドキュメント作成を開始
        /// (非同期処理)
        /// </summary>
        private void StartTaskFlowDocument()
        {
            // A new thread is started on every call, so repeated requests can run several GetXAML
            // calls at once and finish in any order; only the latest started one sets the document.
            _backgroundThread = new System.Threading.Thread(new System.Threading.ThreadStart(DoGenerateDocument));
            _backgroundThread.SetApartmentState(System.Threading.ApartmentState.STA);
            _backgroundThread.Start();
        }

        /// <summary>
        /// ドキュメント作成処理
        /// (非同期処理)
        /// </summary>
        private void DoGenerateDocument()
        {
            // The thread object is captured so the dispatcher callback and the error path can
            // check whether this run is still the current one.
            var thread = System.Threading.Thread.CurrentThread;
            try
            {
                // `GetXAML` runs on the background thread, so a slow build does not block the UI.
                string xamlString = vm.Model.GetXAML();
                //background thread communicates with main thread.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Action(() =>
                    {
                        // The dispatcher may run this after disposal, so the `disposedValue` check
                        // keeps a late result from touching a torn-down view.
                        if (!disposedValue && _backgroundThread == thread)
                            FinishedGeneratingFromString(xamlString);
                    }));
            }
            catch(Exception ex)
            { 
                // Errors are always logged, but the dialog appears only for the current,
                // undisposed run; this path uses `MessageEx` and runs on the background thread.
                _logger.Error("ヒストリーを表示する際に、エラーが発生しました。 : " + ex.Message);
                if (disposedValue || _backgroundThread != thread)
                    return;
                MessageEx.ShowErrorDialog("ヒストリーを表示する際に、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// ドキュメント作成処理(2)
        /// </summary>
        /// <param name="xamlString"></param>
        private void FinishedGeneratingFromString(string xamlString)
        {
            try
            {
                // Parsing happens here on the UI thread, so the new FlowDocument belongs to the
                // same dispatcher as `flowDoc` and can be assigned to it.
                FlowDocument newDocument = (FlowDocument)XamlReader.Parse(xamlString);
                flowDoc.Document = newDocument;
            }
            catch(Exception ex)
            {
                _logger.Error("ヒストリーを表示する際に、エラーが発生しました。 : " + ex.Message);
                vm.Model.DialogService.ShowErrorDialogOnWindow("ヒストリーを表示する際に、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// マウスホイールでスクロールする
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                ScrollViewer scrollViewer = sender as ScrollViewer;
                // A positive `Delta` means the wheel turned away from the user; each event scrolls
                // one line whatever its size.
                if (e.Delta > 0)
                    scrollViewer?.LineUp();
                else
                    scrollViewer?.LineDown();
                // Marking the event handled suppresses the ScrollViewer's own wheel scrolling; it
                // is set even if `sender` was not a ScrollViewer.
                e.Handled = true;
            }
            catch(Exception ex)
            { 
                _logger.Error("ヒストリー処理で、エラーが発生しました。 : " + ex.Message);
                vm.Model.DialogService.ShowErrorDialogOnWindow("ヒストリー処理で、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Target of `StartTaskFlowDocumentAction`; a failure to start the thread is reported in a
        /// dialog rather than thrown back into the model.
        /// </summary>
        private void ExeStartTaskFlowDocument()
        {
            try
            {
                StartTaskFlowDocument();
            }
            catch (Exception ex)
            {
                _logger.Error("ヒストリーを表示する際に、エラーが発生しました。 : " + ex.Message);
                vm.Model.DialogService.ShowErrorDialogOnWindow("ヒストリーを表示する際に、エラーが発生しました。", ex.Message);
            }
        }
        #endregion
    }
}
