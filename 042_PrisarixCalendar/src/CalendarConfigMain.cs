/*
 * Loads the calendar configuration into editable collections and writes it back. The data comes
 * from two JSON values in the Configurations rows, one for the calendar items and one for the
 * general setting, plus the DisplaySets rows sorted by Order. The constructor creates its own
 * PrisarixEntities context, and a missing configuration row throws. PreSave renumbers the items,
 * derives each title term type again, and puts both JSON strings back into the tracked rows. It
 * then clears the compiled script and asks before saving, but only if the context has changes.
 * Save commits the changes and reloads the tables. Dispose releases the context.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using System.Collections.ObjectModel;
using System.Text.Json;

namespace Prisarix.Calendar;
public class CalendarConfigMain : NotifyBase, IDisposable
{
    public PrisarixEntities Context { get; set; } = null!;
    /// <summary>
    /// These services are resolved from the container while the fields are initialised, before the
    /// constructor body runs.
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
    private readonly ICalendarManager _calendarManager = ContainerLocator.Container.Resolve<ICalendarManager>();
    private readonly CalendarUtils _calendarUtils = ContainerLocator.Container.Resolve<CalendarUtils>();

    public IDialogService DialogService { get; set; }
    public CalendarConfigMain()
    {

        DialogService = ContainerLocator.Container.Resolve<IDialogService>();

        // The context must exist before the three loaders below, because each of them queries it.
        Context = new PrisarixEntities();
        LoadCalendarSettingItemList();
        LoadCalendarGeneralSetting();
        LoadDisplaySetList();
    }

    public ObservableCollection<CalendarSettingItem> CalendarSettingItemList { get; set; } = [];

    private void LoadCalendarSettingItemList()
    {
        // Clearing first means a second load replaces the items rather than appending duplicates.
        CalendarSettingItemList.Clear();
        var json = Context.Configurations.FirstOrDefault(x => x.Name == "CalendarItem")?.Value;
        if (json == null)
        {
            throw new InvalidOperationException("CALENDARITEM 設定を取得できませんでした。");
        }
        var list = JsonSerializer.Deserialize<List<CalendarSettingItem>>(json, Globals.JsonOptions);
        list!.ForEach(x => CalendarSettingItemList.Add(x));
    }

    public ObservableCollection<DisplaySet> DisplaySetList { get; set; } = [];
    public CalendarGeneralSetting CalendarGeneralSetting { get; set; } = null!;

    private void LoadCalendarGeneralSetting()
    {
        var json = Context.Configurations.FirstOrDefault(x => x.Name == "CalendarGeneral")?.Value;
        if (json == null)
        {
            throw new InvalidOperationException("CALENDARGENERAL 設定を取得できませんでした。");
        }
        CalendarGeneralSetting = JsonSerializer.Deserialize<CalendarGeneralSetting>(json, Globals.JsonOptions)!;
    }
    private void LoadDisplaySetList()
    {
        DisplaySetList.Clear();
        var list = Context.DisplaySets.OrderBy(x => x.Order).ToList();
        foreach (var item in list)
        {
            DisplaySetList.Add(item);
        }
    }

    public void AddCalendarSettingItem()
    {
        // With three items the new one gets Order 4. PreSave renumbers anyway, so gaps left by
        // removals are closed.
        var counter = CalendarSettingItemList.Count + 1;

        // TableId takes the first entry of TableOrderedList, and First throws if that list is
        // empty.
        var x = new CalendarSettingItem
        {
            Title = "新規カレンダー項目",
            IsEnabled = true,
            Order = counter,
            Foreground = "#FF000000",
            TitleTermName = TermNames.Text1,
            TitleTermType = TermTypes.Text,
            DateTermName = TermNames.Date1,
            TableId = _tableMain.TableOrderedList.First().Id,
        };

        CalendarSettingItemList.Add(x);
    }

    public void Remove(CalendarSettingItem? x)
    {
        if (x == null)
        {
            return;
        }
        // Removing an item leaves the Order values of the later items unchanged until PreSave
        // renumbers them.
        CalendarSettingItemList.Remove(x);
    }

    public void PreSave()

    {
        // The list position becomes the Order, so items A, B and C are saved as 1, 2 and 3.
        int counter = 1;

        foreach (var data in CalendarSettingItemList)
        {
            data.Order = counter;
            counter++;
            // Deriving the type from the term name keeps the two consistent after the name has
            // been edited.
            data.TitleTermType = _calendarUtils.GetTermTypeFromTermShortName(data.TitleTermName);
        }

        var ary = CalendarSettingItemList.ToList();

        // Writing back identical JSON leaves the row unmodified, so HasChanges stays false when
        // nothing was edited.
        Context.Configurations.Where(x => x.Name == "CalendarItem").First().Value = JsonSerializer.Serialize(ary, Globals.JsonOptions);
        Context.Configurations.Where(x => x.Name == "CalendarGeneral").First().Value = JsonSerializer.Serialize(CalendarGeneralSetting, Globals.JsonOptions);

        // If script compiled in advance, it should be updated.
        _calendarManager.CompiledScript = null;

        if (Context.ChangeTracker.HasChanges())
        {
            // On Cancel the method returns and the edits stay pending in this context without
            // being saved.
            var result = DialogService.ShowQuestionOKCancelDialogOnWindow("保存しますか？");
            if (result != System.Windows.MessageBoxResult.OK)
            {
                return;
            }
            Save();
        }
    }

    /// <summary>
    /// A failed SaveChanges is shown to the user rather than rethrown, and the tables are reloaded
    /// either way.
    /// </summary>
    public void Save()
    {
        try
        {
            Context.SaveChanges();
        }
        catch (Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", ex.Message);
        }
        _tableMain.ReloadTables();
    }

    public void Closing()
    {
        PreSave();
    }

    #region Dispose

    private bool disposedValue;

    /// <summary>
    /// The disposedValue flag makes repeated Dispose calls harmless.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Context.Dispose();
            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
