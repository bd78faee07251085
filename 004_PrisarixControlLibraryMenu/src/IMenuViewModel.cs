/*
 * Declares the contract a menu or ribbon view model offers its views. Bindable state is exposed as
 * ReactiveProperty and ReactivePropertySlim values, and user actions as ReactiveCommand objects. A
 * few plain methods take an index and the main Window. Commands typed ReactiveCommand<object>
 * accept a parameter from the binding. The command properties are get-only, so views can bind to
 * them and execute them but cannot replace them.
 */
using Prisarix.Core;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Reactive.Bindings;
using System;
using System.Windows;

namespace Prisarix.ControlLibrary.Menu
{
    public interface IMenuViewModel
    {
        IAccountMain AccountMainInstance { get; }
        UserSetting UserSetting { get; }
        MenuItemGroup Menus { get; set; }
        ReactiveProperty<int> RibbonMenuSelectedIndex { get; set; }
        ReactiveCommand<object> Print { get; }
        ReactiveCommand Backup { get; }
        ReactiveCommand Restore { get; }
        ReactiveCommand ShowAll { get; }
        ReactiveCommand ShowCheckedItems { get; }
        ReactiveCommand ShowUnCheckedItems { get; }
        ReactiveCommand SetCheck { get; }
        ReactiveCommand CheckSelectedItems { get; }
        ReactiveCommand UnCheckSelectedItems { get; }
        ReactiveCommand ClearCheck { get; }
        ReactiveCommand ShowChildOnCheck { get; }
        ReactiveCommand ShowParentOnCheck { get; }
        ReactiveCommand<object> ShowInfoGridList { get; }
        ReactiveCommand AddInfo { get; }
        ReactiveCommand SaveInfo { get; }
        ReactiveCommand RemoveCheckedItems { get; }
        /// <summary>
        /// A plain method rather than a command, so the caller must pass the condition index and
        /// the main Window itself.
        /// </summary>
        void SearchOnSelectedCondition(int idx, Window mainView);
        ReactiveCommand ShowSearchView { get; }
        /// <summary>
        /// Read-only to consumers, who can observe the items but not add or remove them, though the
        /// property itself can be reassigned.
        /// </summary>
        ReadOnlyReactiveCollection<SelectableMenuItem> ConditionListOnRibbon { get; set; }
        ReactiveCommand ExportOneData { get; }
        ReactiveCommand ExportReport { get; }
        ReactiveCommand ShowDesignedExportView { get; }
        ReactiveCommand ExportOneNoteCommand { get; }
        ReactiveCommand ShowBulkUpdateView { get; }
        ReactiveCommand ShowScriptUpdateView { get; }
        /// <summary>
        /// ReactivePropertySlim raises change notifications on the thread that sets it, so values
        /// bound to the UI should be set on the UI thread.
        /// </summary>
        ReactivePropertySlim<bool> IsEnableImport { get; set; }
        ReactiveCommand ShowImportView { get; }
        ReactiveCommand ShowTextParseView { get; }
        ReactiveCommand CheckOverlapping { get;}
        ReactiveCommand ChangeUser { get; }
        ReactiveCommand ShowHistoryConfig { get; }
        ReactiveCommand CTIOpenPrisarix { get; }
        ReactivePropertySlim<Visibility> CTIOpenPrisarixVisibility {  get; set; }
        void AddTabMenu(int idx, Window mainView);

        ReactiveCommand ShowGeneralConfig { get; }
        ReactiveCommand ShowTableList { get; }
        ReactiveCommand ShowTableConfig { get; }
        ReactiveCommand ShowTotalConfig { get; }
        ReactiveCommand ShowDisplaySetConfig { get; }
        ReactiveCommand ShowDisplaySetting { get; }
        ReactiveCommand ShowCategoryConfig { get; }
        ReactiveCommand ShowCalendarConfig { get; }
        ReactiveCommand ShowServerConfig { get; }
        ReactiveCommand ShowPeriodConfig { get; }
        ReactiveCommand ShowTabItemConfig { get; }
        ReactiveCommand ShowEvmetoConfig { get; }
        ReactiveCommand<object> ShowHelp { get; }
        ReactiveCommand ShowMethod { get; }
        ReactiveCommand ShowContact { get; }
        ReactiveCommand ShowSupport { get; }
        ReactiveCommand ShowAbout { get; }
        ReactiveCommand ShowUserRegistration { get; }
        ReactiveCommand ShowLicense { get; }
        ReactiveCommand ShowLoginView { get; }
        ReactiveCommand NotImplemented { get; }
        ReactivePropertySlim<bool> IsEnableNotImplemented { get; set; }
        /// <summary>
        /// A settable callback taking an int, so the owner can assign or replace the handler.
        /// </summary>
        Action<int> RibbonMenuSelectedIndexAction { get; set; }
        /// <summary>
        /// Its signature matches RoutedEventHandler, so it can be attached directly to a routed
        /// event.
        /// </summary>
        void Close_Executed(object sender, RoutedEventArgs e);
        object GetInfoGridModel();
        ReactiveCommand GarbageCollectorCommand { get; }
        IDialogService DialogService { get; set; }
        void ChangeDialogServiceWindowGuid(string windowGuid);
        /// <summary>
        /// Declared directly rather than inherited from IDisposable, so a using statement cannot
        /// take this interface type and callers must invoke Dispose themselves.
        /// </summary>
        void Dispose();
    }
}
