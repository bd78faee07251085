/*
 * Turns the add, remove and help commands into calls on the model, and forwards Save and Closing
 * from the view. Each model call is wrapped so that any exception becomes an error dialog with the
 * full exception text instead of reaching the view. The command subscriptions are collected in one
 * disposable group. Disposal ends them and then disposes the model.
 */
using Prisarix.Core.Others;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Calendar
{
    public class CalendarConfigViewModel : Prisarix.Core.NotifyBase, IDisposable
    {
        private bool disposedValue;

        public CalendarConfigMain Model { get; }

        /// <summary>
        /// This is resolved from the shared container as a property initializer, so it runs before
        /// the constructor body assigns Model.
        /// </summary>
        public TableMain TableMainInstance { get; } = DryIoc.Resolver.Resolve<TableMain>(Prisarix.Core.Service.ContainerLocator.Container);

        public ReactiveCommand<CalendarSettingItem> RemoveCommand { get; } = new ReactiveCommand<CalendarSettingItem>();
        public ReactiveCommand AddCalendarSettingItemCommand { get; } = new ReactiveCommand();
        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Holds the three command subscriptions so that Dispose can end them together.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public CalendarConfigViewModel(CalendarConfigMain model)
        {
            Model = model;

            AddCalendarSettingItemCommand.Subscribe(_ => AddCalendarSettingItem()).AddTo(Disposable);
            // The command parameter, a CalendarSettingItem, is passed unchanged to Model.Remove.
            RemoveCommand.Subscribe(x => Remove(x)).AddTo(Disposable);

            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        }

        private void Remove(CalendarSettingItem x)
        {
            try
            {
                Model.Remove(x);
            }
            catch (Exception e)
            {
                // Shows the whole exception text, stack trace included, rather than only its
                // message.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddCalendarSettingItem()
        {
            try
            {
                Model.AddCalendarSettingItem();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        public void Save()
        {
            try
            {
                // Errors from PreSave are shown but not rethrown, so the view's save click handler
                // never sees them.
                Model.PreSave();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        // ヘルプ
        private static void Help()
        {
            const string HelpUrl = $@"https://docs.example/customer/help2/calendar-config/";
            // Opens a fixed help page in the browser; it uses no instance state, which is why the
            // method is static.
            CoreUtil.OpenBrowser(HelpUrl);
        }

        public void Closing()
        {
            try
            {
                Model.Closing();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subscriptions end before the model is disposed, so no command can reach a
                    // disposed model.
                    Disposable.Dispose();
                    Model.Dispose();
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
    }
}
