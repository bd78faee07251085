/*
 * Hosts the main window: it restores the window's saved size, position and state, binds the view
 * model, and places four child views, each built from a view model that the main one exposes, into
 * named grids. Saving drops keyboard focus and then runs the view model's Save. Closing stores the
 * window geometry and calls the view model's Closing. The Closed event that follows disposes the
 * view model and the child views.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Utils;
using Prisarix.CTI.Views;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Prisarix.CTI.Main
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : Window, IDisposable
    {
        /// <summary>
        /// Supplies the window's DataContext and the view models for all four child views, and is
        /// disposed along with the window.
        /// </summary>
        private readonly MainViewModel vm;

        private IncomingView? incomingView;
        private NuisanceView? nuisanceView;
        private CTIItemEditView? ctiItemView;
        private ReceiverEditView? receiverEditView;

        /// <summary>
        /// Called once in the constructor to read the saved geometry and once in Window_Closing to
        /// write it back.
        /// </summary>
        private readonly IWindowPositionUtilsFactory _windowPositionUtils;

        public MainView(MainViewModel viewModel, IWindowPositionUtilsFactory windowPositionUtils)
        {
            // Must run first, because the named grids used below do not exist until the XAML has
            // been loaded.
            InitializeComponent();

            vm = viewModel;
            _windowPositionUtils = windowPositionUtils;

            //WindowGuidを設定
            this.Tag = vm.Model.DialogService.WindowGuid;


            //ビューモデルをここで受け取る
            this.DataContext = vm;

            // 最後に保存された座標、サイズを適用
            WindowPositionUtils? windowPosition = _windowPositionUtils.Create();
            this.Height = windowPosition.WindowHeight;
            this.Width = windowPosition.WindowWidth;
            this.Top = windowPosition.WindowTop;
            this.Left = windowPosition.WindowLeft;
            // Only a saved Maximized state is restored as maximized; any other state, including
            // Minimized, reopens as Normal, so the window never starts minimized.
            if (windowPosition.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }

            //着信画面
            incomingView = new IncomingView(vm.IncomingViewModel);
            // Each child view is added to its grid at construction, so all four views exist for
            // the window's whole lifetime.
            IncomingCallGrid.Children.Add(incomingView);

            //CTI処理項目画面
            ctiItemView = new CTIItemEditView(vm.CTIItemEditViewModel);
            CTIItemEditGrid.Children.Add(ctiItemView);

            //迷惑電話画面
            nuisanceView = new NuisanceView(vm.NuisanceViewModel);
            NuisanceGrid.Children.Add(nuisanceView);

            //受信先画面
            receiverEditView = new ReceiverEditView(vm.ReceiverEditViewModel);
            ReceiverEditGrid.Children.Add(receiverEditView);
        }

        #region 保存ボタン

        /// <summary>
        /// 保存ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            //フォーカスを削除する
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Last));
            // Moving and then clearing focus makes a control whose binding updates on lost focus,
            // such as a TextBox by default, push its pending value into the view model before Save
            // reads it.
            Keyboard.ClearFocus();

            vm.Save();
        }

        #endregion

        #region 閉じるボタン

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region 画面を閉じた時の処理

        /// <summary>
        /// Window Closingで座標などを保存
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Geometry is written before vm.Closing(), so it is stored even if the view model's
            // shutdown work fails.
            WindowPositionUtils? windowPosition = _windowPositionUtils.Create();

            windowPosition.WindowHeight = Height;
            windowPosition.WindowWidth = Width;
            windowPosition.WindowTop = Top;
            windowPosition.WindowLeft = Left;
            windowPosition.WindowState = WindowState;
            windowPosition.Save();

            //ViewModelの終了処理を実行
            vm.Closing();
        }

        #endregion

        #region Window_Closed

        /// <summary>
        /// 画面が閉じられた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Closed fires after Closing, so the geometry has already been saved and the view
            // model has already run Closing when disposal begins.
            this.Dispose();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Makes Dispose idempotent: a second call, for example an explicit one after
        /// Window_Closed, does nothing.
        /// </summary>
        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The view model is disposed before the child views that were built from its
                    // sub-view-models.
                    vm.Dispose();

                    incomingView?.ExeDispose();
                    nuisanceView?.ExeDispose();
                    ctiItemView?.ExeDispose();
                    receiverEditView?.ExeDispose();

                    // The fields are cleared so the window no longer holds the child views once
                    // they have been disposed.
                    incomingView = null;
                    nuisanceView = null;
                    ctiItemView = null;
                    receiverEditView = null;

                    // Clearing DataContext detaches the bindings from the disposed view model.
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
