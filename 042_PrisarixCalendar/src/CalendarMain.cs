/*
 * Calendar main model. On construction it takes a dialog service from the shared container, tags
 * it with the owner window id, opens a data context, and reads the general calendar settings
 * stored as JSON in the configuration table. Calendar items are opened through the view
 * controller. Disposal releases the context and drops the controller reference.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Reactive.Disposables;
using System.Text.Json;

namespace Prisarix.Calendar
{
    /// <summary>
    /// カレンダーのメインクラス
    /// </summary>
    public class CalendarMain : NotifyBase, IDisposable
    {
        private bool disposedValue;

        public PrisarixEntities Context { get; set; }

        public CalendarGeneralSetting CalendarGeneralSetting { get; set; }


        public IViewControllerAlt ViewControl { get; private set; }

        public IDialogService DialogService { get; set; }

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public CalendarMain(IViewControllerAlt viewControl, string ownerWindowGuid)
        {
            ViewControl = viewControl;

            DialogService = ContainerLocator
                            .Container
                            .Resolve<IDialogService>();
            // Dialogs raised through this service carry the window id that the caller passes in.
            DialogService.WindowGuid = ownerWindowGuid;

            Context = new PrisarixEntities();

            // Loading reads through Context, so it must follow the line above.
            LoadCalendarGeneralSetting();
        }

        public void ShowCalendarDataItem(CalendarDataItem x)
        {
            // 発注検討表をひらいてムーブする
            ViewControl.ShowCombOnBaseIdFromCalendar(x.BaseId, x.TableId);
        }

        public void LoadCalendarGeneralSetting()
        {

            // First throws if no configuration row has this name; if several rows match, any one
            // may be used, since no order is applied.
            var jsonText = Context.Configurations
                          .Where(x => x.Name == $"CalendarGeneral")
                          .First()
                          .Value;

            // Deserialize throws on null or malformed text, and returns null for a literal JSON
            // null, which leaves the setting null.
            CalendarGeneralSetting = JsonSerializer.Deserialize<CalendarGeneralSetting>(
                jsonText, Globals.JsonOptions);

        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Context?.Dispose();
                    Disposable.Dispose();
                    ViewControl = null;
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
