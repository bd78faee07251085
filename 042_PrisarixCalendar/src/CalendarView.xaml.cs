/*
 * Hosts the calendar page: it binds the view model passed to its constructor as the data context.
 * The refresh button refreshes the calendar manager, then the calendar control, then the model's
 * general calendar settings. The calendar control is also refreshed whenever this control gets
 * focus. Disposal runs once and releases the view model and the calendar control, while ExeDispose
 * releases only the view model.
 */
using DryIoc;
using Prisarix.Core.Setting;
using System;
using System.Windows;
using System.Windows.Controls;
using Prisarix.Core.Service;
using ILogger = NLog.ILogger;

namespace Prisarix.Calendar
{
    /// <summary>
    ///     カレンダーメインページ
    /// </summary>
    public partial class CalendarView : UserControl, IDisposable
    {
        private readonly ICalendarManager _calendarManager = ContainerLocator.Container.Resolve<ICalendarManager>();
        private readonly ILogger _logger = ContainerLocator.Container.Resolve<ILogger>();
        private CalendarViewModel vm;

        public CalendarView(CalendarViewModel viewModel)
        {
            _logger.Info("Start CalendarView");
            InitializeComponent();
            vm = viewModel;
            DataContext = vm;
            _logger.Info("End CalendarView");
        }

        public void ExeDispose()
        {
            vm.Dispose(); // viewModelのDispose呼び出し
        }

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // An exception from any of the three refresh steps skips the steps after it and is
            // shown in an error dialog rather than leaving the handler.
            try
            {
                _calendarManager.Refresh();
                RecordCalender.Refresh();
                vm.Model.LoadCalendarGeneralSetting();
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void PrisarixCalendarUserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            RecordCalender.Refresh();
        }

        #region "GC"

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // When disposing is false, only the flag is set and no managed object is touched.
                if (disposing)
                {
                    vm.Dispose();
                    vm = null;
                    // Clearing DataContext after the view model is disposed detaches the bindings
                    // from it.
                    DataContext = null;
                    RecordCalender.Dispose();
                    RecordCalender = null;
                }

                // The flag makes any later Dispose call a no-op.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
