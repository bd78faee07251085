/*
 * Builds tab content whose layout depends on the model's view type. Home hides the calendar area
 * and, only when the general setting enables it, hosts a history view. Calendar hides the left and
 * history areas and hosts a calendar view. Both child views are built from the shared view
 * controller instance and the owner window identifier held by the model. Wheel input is turned
 * into one-line scroll steps. Disposal releases the view model, detaches the data context and
 * child controls, and then disposes whichever child view exists.
 */
using Prisarix.Calendar;
using Prisarix.Core.Service;
using Prisarix.History;

using NLog;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix.Blank
{
    /// <summary>
    /// BlankView.xaml の相互作用ロジック
    /// </summary>
    public partial class BlankView : UserControl, IDisposable, InterfaceLibrary.IDisposeVM_DataContextnull, InterfaceLibrary.ITabItemCotent
    {
        private readonly BlankViewModel vm;
        private readonly Core.Setting.GeneralMain _generalMain = DryIoc.Resolver.Resolve<Core.Setting.GeneralMain>(ContainerLocator.Container);

        private readonly ILogger _logger = DryIoc.Resolver.Resolve<ILogger>(ContainerLocator.Container);
        private HistoryView historyView;
        private CalendarView calendarView;
        public BlankView(BlankViewModel viewModel)
        {
            this._logger.Info("Start BlankView");
            this.InitializeComponent();
            this.vm = viewModel;
            this.DataContext = this.vm;

            // At most one of historyView and calendarView is created per instance, and neither is
            // created for Home when the setting is off. That is why disposal reaches them through
            // null-conditional calls.
            switch (this.vm.Model.BlankViewType)
            {
                case BlankViewTypes.Home:
                    this.CalendarGrid.Visibility = Visibility.Collapsed;
                    if (this._generalMain.GeneralSetting.IsEnabledHistoryOnHome)
                    {
                        var h = new HistoryViewModel(new HistoryMain(Utils.ViewController.Instance, viewModel.Model.OwnerWindowGuid));
                        this.historyView = new(h);
                        this.HistViewGrid.Children.Add(this.historyView);
                    }

                    break;

                case BlankViewTypes.Calendar:
                    this.LeftGrid.Visibility = Visibility.Collapsed;
                    this.HistViewGrid.Visibility = Visibility.Collapsed;
                    var m = new CalendarViewModel(new CalendarMain(Utils.ViewController.Instance, viewModel.Model.OwnerWindowGuid));
                    this.calendarView = new(m);
                    this.CalendarGrid.Children.Add(this.calendarView);
                    break;
            }
            this._logger.Info("End BlankView");
        }

        /// <summary>
        /// A positive Delta scrolls one line up, and zero or negative scrolls one line down.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // If the sender is not a ScrollViewer, the cast gives null and no scrolling happens,
            // but the event is still marked handled.
            ScrollViewer scrollview = sender as ScrollViewer;
            if (e.Delta > 0)
            {
                scrollview?.LineUp();
            }
            else
            {
                scrollview?.LineDown();
            }
            // Handling the preview event stops the scroll viewer's own wheel scrolling from also
            // running, so each notch moves exactly one line.
            e.Handled = true;
        }


        #region Dispose
        /// <summary>
        /// The interface entry point just runs the full disposal below.
        /// </summary>
        public void DisposeVM_DataContextnull()
        {
            this.Dispose();
        }

        public void SetNewGuid(string newGuid)
        {
            // 不使用
        }
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeat calls do nothing, so the view model and child views are
            // disposed at most once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.vm.Dispose();
                    this.DataContext = null;
                    // The grids are emptied before the child views are disposed, so no disposed
                    // control stays in the tree.
                    this.HistViewGrid.Children.Clear();
                    this.CalendarGrid.Children.Clear();
                    this.historyView?.Dispose();
                    this.calendarView?.Dispose();
                    this.historyView = null;
                    this.calendarView = null;
                }

                disposedValue = true;
            }
        }

        // Code added to implement the Dispose method of the disposable pattern correctly.
        public void Dispose()
        {
            // Do not change this code. Put the cleaning code in Dispose (bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
