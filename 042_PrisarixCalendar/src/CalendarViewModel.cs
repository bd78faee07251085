/*
 * Backs the calendar page with three reactive commands. One lists the records of a chosen day in
 * DataItemList. One opens a single record through the model. One opens the calendar settings
 * dialog. All three subscriptions go into one CompositeDisposable, which Dispose releases together
 * with the model. Each handler catches any exception and shows its message through the model's
 * dialog service, so a failed command never leaves the handler.
 */
using C1.WPF.Calendar;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Setting;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using Prisarix.Core.Service;

namespace Prisarix.Calendar
{
    public partial class CalendarViewModel : NotifyBase, IDisposable
    {
        public CalendarMain Model { get; }

        /// <summary>
        /// The two parameterised commands pass their argument as object, and the handlers cast it
        /// to the type they expect.
        /// </summary>
        public ReactiveCommand<object> ButtonShowCalendarDataItemList { get; } = new();
        public ReactiveCommand<object> ButtonShowCalendarDataItem { get; } = new();
        public ReactiveCommand ShowCalendarConfigViewCommand { get; } = new();

        public ReactivePropertySlim<DateTime?> SelectedDate { get; set; } = new();
        public ObservableCollection<CalendarDataItem> DataItemList { get; set; } = new();
        public ReactivePropertySlim<DateTime> DisplayDate { get; set; } = new();
        public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();
        /// <summary>
        /// Holds the command subscriptions, so disposing it detaches all three handlers at once.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new();


        public CalendarViewModel(CalendarMain model)
        {
            this.Model = model;

            // ShowCalendarDataItemList コマンドサブスクライブ (引数あり)
            ButtonShowCalendarDataItemList.Subscribe(x => ShowCalendarDataItemList(x)).AddTo(Disposable);

            // ShowCalendarDataItem コマンドサブスクライブ (引数あり)
            ButtonShowCalendarDataItem.Subscribe(x => ShowCalendarDataItem(x)).AddTo(Disposable);

            //カレンダー設定画面を表示する
            ShowCalendarConfigViewCommand.Subscribe(_ => ShowCalendarConfigView()).AddTo(Disposable);

        }


        /// <summary>
        /// Lists the entries of the day given, a date, in DataItemList and selects the day.
        /// </summary>
        public void ShowCalendarDataItemList(object x)
        {
            try
            {
                // Date drops the time of day, so a value at 14:30 becomes midnight of the same
                // day. A null or non-DateTime argument throws here and ends up in the error
                // dialog.
                var date = ((DateTime)x).Date;
                SelectedDate.Value = date;
                // Clearing first replaces the previous day's entries instead of appending to them.
                // If the manager call throws, the list stays empty while SelectedDate already
                // holds the new day.
                DataItemList.Clear();
                foreach (var item in ContainerLocator.Container.Resolve<ICalendarManager>().GetRecordOfDate(date))
                {
                    DataItemList.Add(item);
                }
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",
                    ex.Message);
            }
        }

        public void ShowCalendarDataItem(object x)
        {
            try
            {
                // An argument that is not a CalendarDataItem fails this cast and is reported by
                // the catch below.
                var selectedCalendarDataItemItem = (CalendarDataItem)x;
                Model.ShowCalendarDataItem(selectedCalendarDataItemItem);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",
                    ex.Message);
            }
        }


        private void ShowCalendarConfigView()
        {
            try
            {
                // Without the Config permission on the logged-in account's role, the command
                // returns silently with no message.
                if (!this.AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                // Each call builds a new view, view model and model, and ShowDialog blocks until
                // the settings window closes.
                var view = new CalendarConfigView(new CalendarConfigViewModel(new CalendarConfigMain()));
                view.ShowDialog();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",
                    ex.Message);
            }
        }

        #region GC

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The subscriptions are released before the model, so no command handler can
                    // reach a disposed model.
                    Disposable.Dispose();
                    Model.Dispose();
                }

                // Set even when disposing is false, so a second call does nothing.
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
