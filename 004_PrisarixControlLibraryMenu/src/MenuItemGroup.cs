/*
 * Builds one bindable view model for every menu command, grouped by the tab it belongs to, and
 * exposes each one as a get-only property for the menu view to bind to. The constructor reads the
 * user's colour-icon setting once, through a UserSettingMain resolved from the application
 * container, and gives every item the same starting IconType. Every item also starts enabled and
 * visible. The properties are never reassigned, so each MenuItemViewModel lives as long as the
 * group. Callers change icon style, enabled state or visibility by setting them on the existing
 * item, which keeps its prebuilt images and templates referenced.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;

namespace Prisarix.ControlLibrary.Menu;

/// <summary>
/// アイコン画像等のリソースの参照を保ったまま、IconTypeを切り替えられるように
/// メニューアイテムに画像等のリソースをViewModelとして保持する。
/// </summary>
public class MenuItemGroup : NotifyBase
{
    /// <summary>
    /// This resolves in a field initializer, which runs before the constructor body, so the setting
    /// is ready when the constructor reads it. UserSettingMain must already be registered in the
    /// container when a MenuItemGroup is created.
    /// </summary>
    private readonly UserSettingMain _userSettingMain =
        ContainerLocator.Container.Resolve<UserSettingMain>();

    /// <summary>
    /// The MenuItems instance is local and is not kept after construction. Only the view models
    /// built from its entries stay reachable through the properties.
    /// </summary>
    public MenuItemGroup()
    {
        //アイコン設定
        MenuItems items = new MenuItems();

        // The setting is read once, here. With IsColorIconsEnabledOnMenu true, every item starts
        // as Image, so an enabled item reports ShowIconType 2 and its colour bitmap template. With
        // false, every item starts as Path and reports ShowIconType 1. A later change to the
        // setting reaches these items only if IconType is assigned on each of them.
        IconTypes iconType = _userSettingMain.UserSetting.IsColorIconsEnabledOnMenu ? IconTypes.Image : IconTypes.Path;
        
        // ファイルタブ
        BackupIcon = new MenuItemViewModel(items.Backup) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // IsEnabled = true is written out because a new MenuItemViewModel starts with IsEnabled
        // false. Without it, the item would select the gray bitmap template and the gray image.
        BackupAsIcon = new MenuItemViewModel(items.BackupAs) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // The object initializer runs after the MenuItemViewModel constructor, so the IconType and
        // IsEnabled setters fire before any view has bound to the item. Assigning Image, which is
        // already the default, changes nothing and raises no notification.
        RestoreIcon = new MenuItemViewModel(items.Restore) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CloseWindowIcon =
            new MenuItemViewModel(items.CloseWindow) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // Each property gets its own MenuItemViewModel instance. Disabling, hiding or switching
        // the icon type of one menu entry therefore never affects another.
        ExitIcon = new MenuItemViewModel(items.Exit) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // ホームタブ
        UndoIcon = new MenuItemViewModel(items.Undo) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // No item reads another item's state, so the order of these assignments has no effect on
        // the result.
        RedoIcon = new MenuItemViewModel(items.Redo) { IconType = iconType, IsEnabled = true, IsVisible = true };
        PasteIcon = new MenuItemViewModel(items.Paste) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CutIcon = new MenuItemViewModel(items.Cut) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CopyIcon = new MenuItemViewModel(items.Copy) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ShowAllIcon = new MenuItemViewModel(items.ShowAll) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ShowCheckedIcon = new MenuItemViewModel(items.ShowChecked) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // An entry that leaves ToolTip empty falls back to its DisplayName for the tooltip text.
        // The shortcut, if any, is appended in parentheses.
        ShowUncheckedIcon =
            new MenuItemViewModel(items.ShowUnchecked) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CheckSelectedIcon =
            new MenuItemViewModel(items.CheckSelected) { IconType = iconType, IsEnabled = true, IsVisible = true };
        UncheckSelectedIcon =
            new MenuItemViewModel(items.UncheckSelected) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ClearChecksIcon =
            new MenuItemViewModel(items.ClearChecks) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ShowChildrenIcon =
            new MenuItemViewModel(items.ShowChildren) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ShowParentIcon =
            new MenuItemViewModel(items.ShowParent) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // Each item builds its own bitmap, gray bitmap and path templates when it is created. A
        // large group therefore pays all of the image-loading cost up front, in this constructor.
        AddInfoIcon = new MenuItemViewModel(items.AddInfo) { IconType = iconType, IsEnabled = true, IsVisible = true };
        SaveInfoIcon = new MenuItemViewModel(items.SaveInfo) { IconType = iconType, IsEnabled = true, IsVisible = true };
        AddChildrenIcon =
            new MenuItemViewModel(items.AddChildren) { IconType = iconType, IsEnabled = true, IsVisible = true };
        RemoveCheckedIcon =
            new MenuItemViewModel(items.RemoveChecked) { IconType = iconType, IsEnabled = true, IsVisible = true };
        SearchIcon = new MenuItemViewModel(items.Search) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // エクスポートタブ
        ExportReportIcon =
            new MenuItemViewModel(items.ExportReport) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // Export items follow the same pattern. Every value comes from the matching MenuItems
        // entry, with no per-item override of icon type or state.
        ExportGridIcon = new MenuItemViewModel(items.ExportGrid) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ExportOneNoteIcon =
            new MenuItemViewModel(items.ExportOneNote) { IconType = iconType, IsEnabled = true, IsVisible = true };
        DesignedExportIcon =
            new MenuItemViewModel(items.DesignedExport) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // データ入力タブ
        ReloadIcon = new MenuItemViewModel(items.Reload) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // Every item set up here starts enabled. Any code that needs a command greyed out must set
        // IsEnabled to false on the item afterwards.
        ReloadAllIcon = new MenuItemViewModel(items.ReloadAll) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ReloadTotalIcon =
            new MenuItemViewModel(items.ReloadTotal) { IconType = iconType, IsEnabled = true, IsVisible = true };
        BulkUpdateIcon =
            new MenuItemViewModel(items.BulkUpdate) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ScriptUpdateIcon =
            new MenuItemViewModel(items.ScriptUpdate) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ImportIcon = new MenuItemViewModel(items.Import) { IconType = iconType, IsEnabled = true, IsVisible = true };
        TextParseIcon = new MenuItemViewModel(items.TextParse) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CheckOverlappingIcon =
            new MenuItemViewModel(items.CheckOverlapping) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // 環境設定タブ
        GeneralSettingIcon =
            new MenuItemViewModel(items.GeneralSetting) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // Only IconType, IsEnabled and IsVisible are set in the initializers. Display text,
        // tooltip and images come entirely from the entry passed to the constructor.
        TableListIcon = new MenuItemViewModel(items.TableList) { IconType = iconType, IsEnabled = true, IsVisible = true };
        DisplaySetConfigIcon =
            new MenuItemViewModel(items.DisplaySetConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CategoryConfigIcon =
            new MenuItemViewModel(items.CategoryConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        CalendarConfigIcon =
            new MenuItemViewModel(items.CalendarConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        PeriodConfigIcon =
            new MenuItemViewModel(items.PeriodConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        TabItemConfigIcon =
            new MenuItemViewModel(items.TabItemConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // Items built from the same MenuItems instance still load their images through separate
        // LoadImage calls.
        EvmetoConfigIcon = new MenuItemViewModel(items.EvmetoConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        TableConfigIcon =
            new MenuItemViewModel(items.TableConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };
        TotalConfigIcon =
            new MenuItemViewModel(items.TotalConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // ユーザー設定タブ
        DisplaySettingIcon =
            new MenuItemViewModel(items.DisplaySetting) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // All items start with IsVisible true. Hiding a tab's items is left to callers, who set
        // IsVisible on each one.
        AccountConfigIcon =
            new MenuItemViewModel(items.AccountConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // サーバータブ
        ServerConfigIcon = new MenuItemViewModel(items.ServerConfig) { IconType = iconType, IsEnabled = true, IsVisible = true };

        // ヘルプ
        HelpIcon = new MenuItemViewModel(items.Help) { IconType = iconType, IsEnabled = true, IsVisible = true };
        // The Help items are created last. As with every other group, their position in this
        // sequence has no effect on how they behave.
        CustomerIcon = new MenuItemViewModel(items.Customer) { IconType = iconType, IsEnabled = true, IsVisible = true };
        ContactIcon = new MenuItemViewModel(items.Contact) { IconType = iconType, IsEnabled = true, IsVisible = true };
        SupportIcon = new MenuItemViewModel(items.Support) { IconType = iconType, IsEnabled = true, IsVisible = true };
        AboutIcon = new MenuItemViewModel(items.About) { IconType = iconType, IsEnabled = true, IsVisible = true };
        RegistrationIcon =
            new MenuItemViewModel(items.Registration) { IconType = iconType, IsEnabled = true, IsVisible = true };
        LicenseIcon = new MenuItemViewModel(items.License) { IconType = iconType, IsEnabled = true, IsVisible = true };
    }

    // Fileタブ
    public MenuItemViewModel BackupIcon { get; }
    /// <summary>
    /// These get-only properties are assigned only in the constructor. The group itself never
    /// raises a change notification for them, so bindings stay on the same instance and track
    /// changes through that item's own notifications.
    /// </summary>
    public MenuItemViewModel BackupAsIcon { get; }
    public MenuItemViewModel RestoreIcon { get; }
    public MenuItemViewModel CloseWindowIcon { get; }
    public MenuItemViewModel ExitIcon { get; }

    // Homeタブ
    public MenuItemViewModel UndoIcon { get; }
    /// <summary>
    /// Like the File tab, the Home tab's properties match the constructor's Home-tab assignments
    /// one for one.
    /// </summary>
    public MenuItemViewModel RedoIcon { get; }
    public MenuItemViewModel PasteIcon { get; }
    public MenuItemViewModel CutIcon { get; }
    public MenuItemViewModel CopyIcon { get; }
    public MenuItemViewModel ShowAllIcon { get; }
    public MenuItemViewModel ShowCheckedIcon { get; }
    public MenuItemViewModel ShowUncheckedIcon { get; }
    public MenuItemViewModel CheckSelectedIcon { get; }
    public MenuItemViewModel UncheckSelectedIcon { get; }
    public MenuItemViewModel ClearChecksIcon { get; }
    public MenuItemViewModel ShowChildrenIcon { get; }
    public MenuItemViewModel ShowParentIcon { get; }
    public MenuItemViewModel AddInfoIcon { get; }
    public MenuItemViewModel SaveInfoIcon { get; }
    public MenuItemViewModel AddChildrenIcon { get; }
    public MenuItemViewModel RemoveCheckedIcon { get; }
    public MenuItemViewModel SearchIcon { get; }

    // Exportタブ
    public MenuItemViewModel ExportReportIcon { get; }
    public MenuItemViewModel ExportGridIcon { get; }
    public MenuItemViewModel ExportOneNoteIcon { get; }
    public MenuItemViewModel DesignedExportIcon { get; }

    // DataInputタブ
    public MenuItemViewModel ReloadIcon { get; }
    /// <summary>
    /// The properties appear in the same order as their constructor assignments.
    /// </summary>
    public MenuItemViewModel ReloadAllIcon { get; }
    public MenuItemViewModel ReloadTotalIcon { get; }
    public MenuItemViewModel BulkUpdateIcon { get; }
    public MenuItemViewModel ScriptUpdateIcon { get; }
    public MenuItemViewModel ImportIcon { get; }
    public MenuItemViewModel TextParseIcon { get; }
    public MenuItemViewModel CheckOverlappingIcon { get; }

    // Settingタブ
    public MenuItemViewModel GeneralSettingIcon { get; }
    /// <summary>
    /// Each Setting-tab property holds an item whose IconType was taken from the colour-icon
    /// setting when the constructor ran.
    /// </summary>
    public MenuItemViewModel TableListIcon { get; }
    public MenuItemViewModel DisplaySetConfigIcon { get; }
    public MenuItemViewModel CategoryConfigIcon { get; }
    public MenuItemViewModel CalendarConfigIcon { get; }
    public MenuItemViewModel PeriodConfigIcon { get; }
    public MenuItemViewModel TabItemConfigIcon { get; }
    public MenuItemViewModel EvmetoConfigIcon { get; }
    public MenuItemViewModel TableConfigIcon { get; }
    public MenuItemViewModel TotalConfigIcon { get; }

    // UserSettingタブ
    public MenuItemViewModel DisplaySettingIcon { get; }
    public MenuItemViewModel AccountConfigIcon { get; }

    // Serverタブ
    public MenuItemViewModel ServerConfigIcon { get; }

    // Helpタブ
    public MenuItemViewModel HelpIcon { get; }
    /// <summary>
    /// The Help tab properties are exposed the same way as every other tab. They have no special
    /// handling.
    /// </summary>
    public MenuItemViewModel CustomerIcon { get; }
    public MenuItemViewModel ContactIcon { get; }
    public MenuItemViewModel SupportIcon { get; }
    public MenuItemViewModel AboutIcon { get; }
    public MenuItemViewModel RegistrationIcon { get; }
    /// <summary>
    /// This is the last property of the group. Adding a menu entry means adding both a property
    /// here and its assignment in the constructor.
    /// </summary>
    public MenuItemViewModel LicenseIcon { get; }
}
