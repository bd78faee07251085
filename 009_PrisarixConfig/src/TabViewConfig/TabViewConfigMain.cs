/*
 * Loads the tab-view settings, which are stored as JSON in one configuration row, into an editable
 * list and writes them back on save. Creating the object builds a fresh context and deserializes
 * the row. It then fills TabItemConfigList with a home entry, a calendar entry and one entry per
 * table, and selects the first entry. The property toggles edit the selected entry in place and
 * fire ReloadAction so the view redraws. PreSave copies the list back into the root setting and
 * reserializes it; when the context reports changes and the user confirms, it saves and reloads
 * the tab view. Import writes through a separate context and then rebuilds everything from the
 * database.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using static System.Net.Mime.MediaTypeNames;

namespace Prisarix.Config.TabViewConfig
{
    public class TabViewConfigMain : NotifyBase, IDisposable
    {
        #region プロパティ
        public PrisarixEntities Context { get; set; }
        /// <summary>
        /// Resolved from the container when the object is created. Its TableOrderedList decides
        /// which per-table entries appear and in what order.
        /// </summary>
        public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();
        public ObservableCollection<TabItemConfig> TabItemConfigList { get; set; } = new ObservableCollection<TabItemConfig>();
        private readonly TabViewMain _tabViewMain = ContainerLocator.Container.Resolve<TabViewMain>();
        private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();
        private TabViewRootSetting _tabViewRootSetting;
        public TabViewRootSetting TabViewRootSetting
        {
            get { return _tabViewRootSetting; }
            set { SetField(ref _tabViewRootSetting, value); }
        }
        private TabItemCommon _tabItemCommonMain;
        public TabItemCommon TabItemCommonMain
        {
            get { return _tabItemCommonMain; }
            set { SetField(ref _tabItemCommonMain, value); }
        }
        private TabItemCommon _tabItemCommonCombination;
        public TabItemCommon TabItemCommonCombination
        {
            get { return _tabItemCommonCombination; }
            set { SetField(ref _tabItemCommonCombination, value); }
        }
        private TabItemConfig _selectedTabItemConfig;
        public TabItemConfig SelectedTabItemConfig
        {
            get { return _selectedTabItemConfig; }
            set { SetField(ref _selectedTabItemConfig, value); }
        }
        #endregion
        #region プロパティ
        public IDialogService DialogService { get; set; }
        #endregion

        #region コールバック
        /// <summary>
        /// 再描画を呼び出す
        /// </summary>
        public Action ReloadAction { get; set; }
        #endregion コールバック
        /// <summary>
        /// Property initializers resolve the other services before this body runs, so only the
        /// dialog service is resolved here before the first load.
        /// </summary>
        public TabViewConfigMain()
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            LoadContextAndList();
        }

        /// <summary>
        /// Replaces Context with a new one and rebuilds the list from it, so anything edited but
        /// not yet saved is dropped. The first entry is always the home entry, so
        /// SelectedTabItemConfig is non-null afterwards, which the property toggles rely on.
        /// </summary>
        private void LoadContextAndList()
        {
            Context = new PrisarixEntities();

            LoadTabViewSetting();

            SelectedTabItemConfig = TabItemConfigList.FirstOrDefault();
        }

        private void LoadTabViewSetting()
        {
            TabItemConfigList.Clear();

            // First throws when no row with this name exists, so the row must already be in the
            // database before this screen loads.
            string tabViewSetting = Context.Configurations.Where(x => x.Name == "TabViewSetting").First().Value;
            TabViewRootSetting = JsonSerializer.Deserialize<TabViewRootSetting>(tabViewSetting, Globals.JsonOptions);
            TabItemCommonMain = TabViewRootSetting.TabItemCommonMain;
            TabItemCommonCombination = TabViewRootSetting.TabItemCommonCombination;

            // 検索条件の用意
            TabItemConfig tabItemConfigCondition = TabViewRootSetting.TabItemConfigList.Find(x => x.TabTypeId == -1);
            // Stored entries are matched by TabTypeId. When none matches, a new entry with no
            // custom properties is made. The negative ids -1 and -2 mark the two fixed tabs.
            if (tabItemConfigCondition == null)
            {
                tabItemConfigCondition = new TabItemConfig()
                {
                    TabTypeId = -1,
                    TabItemPropertyMain = null,
                    TabItemPropertyCombination = null,
                };
            }
            // The title is always set here in code, so a title stored in the JSON is never shown.
            tabItemConfigCondition.Title = "ホーム";
            TabItemConfigList.Add(tabItemConfigCondition);

            // カレンダー用
            TabItemConfig tabItemConfigCalendar = TabViewRootSetting.TabItemConfigList.Find(x => x.TabTypeId == -2);
            if (tabItemConfigCalendar == null)
            {
                tabItemConfigCalendar = new TabItemConfig()
                {
                    TabTypeId = -2,
                    TabItemPropertyMain = null,
                    TabItemPropertyCombination = null,
                };
            }
            tabItemConfigCalendar.Title = "カレンダー";
            TabItemConfigList.Add(tabItemConfigCalendar);

            // Adds one entry per table in this order. For example, tables with ids 5 and 3,
            // ordered 3 then 5, give the list home, calendar, table 3, table 5. Stored entries
            // whose id matches none of these are not added, so PreSave leaves them out of the
            // saved JSON.
            foreach (Table table in TableMainInstance.TableOrderedList)
            {
                TabItemConfig tabItemConfig = TabViewRootSetting.TabItemConfigList.Find(x => x.TabTypeId == table.Id);
                if (tabItemConfig == null)
                {
                    tabItemConfig = new TabItemConfig()
                    {
                        TabTypeId = table.Id,
                        TabItemPropertyMain = null,
                        TabItemPropertyCombination = null,
                    };
                }
                // The title follows the current table title, so a renamed table shows its new
                // name.
                tabItemConfig.Title = table.Title;
                TabItemConfigList.Add(tabItemConfig);
            }
        }

        public void ChangeTabItemConfig()
        {
            // 表示の更新
            ReloadAction?.Invoke();
        }
        public void PreSave()
        {
            // The root setting's list is overwritten from the editable list, so the list's order
            // and membership are what get stored.
            TabViewRootSetting.TabItemConfigList = TabItemConfigList.ToList();

            string tabViewToJson = System.Text.Json.JsonSerializer.Serialize(TabViewRootSetting, Globals.JsonOptions);
            var configuration = Context.Configurations.Where(x => x.Name == "TabViewSetting").First();
            configuration.Value = tabViewToJson;

            // The prompt appears only when the tracker sees a difference, for example when the new
            // JSON differs from the stored value. On cancel, the modified value stays on Context
            // unsaved.
            if (Context.ChangeTracker.HasChanges())
            {
                var ret = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル");
                if (ret != MessageBoxResult.OK)
                {
                    return;
                }
                Save();
            }
        }
        /// <summary>
        /// SaveChanges and the tab-view reload each have their own error handling, so each failure
        /// shows its own message.
        /// </summary>
        private void Save()
        {
            try
            {
                Context.SaveChanges();
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("保存するときに、エラーが発生しました。", ex.Message);
            }
            try
            {
                _tabViewMain.Reload();
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("保存しましたが、設定を再読み込みする時に、エラーが発生しました。", ex.ToString());
            }
        }
        /// <summary>
        /// Only the two listed names do anything; any other string is ignored.
        /// </summary>
        public void ToggleCreateRemoveProperty(string tgt)
        {
            switch (tgt)
            {
                case "TabItemPropertyMain":
                    CreateRemove_TabItemPropertyMain();
                    break;
                case "TabItemPropertyCombination":
                    CreateRemove_TabItemPropertyCombi();
                    break;
            }
        }
        /// <summary>
        /// Toggles the selected tab's main property between absent and a default of width 100,
        /// height 30 and font size 13, then redraws. SelectedTabItemConfig must be non-null.
        /// </summary>
        private void CreateRemove_TabItemPropertyMain()
        {
            if (SelectedTabItemConfig.TabItemPropertyMain == null)
            {
                SelectedTabItemConfig.TabItemPropertyMain = new TabItemProperty(true)
                {
                    Width = 100,
                    FontSize = 13,
                    Height = 30,
                };
            }
            else
            {
                SelectedTabItemConfig.TabItemPropertyMain = null;
            }
            ReloadAction?.Invoke();

        }
        /// <summary>
        /// The same toggle for the combination property, with a default of width 80 and height 20.
        /// </summary>
        private void CreateRemove_TabItemPropertyCombi()
        {
            if (SelectedTabItemConfig.TabItemPropertyCombination == null)
            {
                SelectedTabItemConfig.TabItemPropertyCombination = new TabItemProperty(true)
                {
                    Width = 80,
                    Height = 20,
                };
            }
            else
            {
                SelectedTabItemConfig.TabItemPropertyCombination = null;
            }
            ReloadAction?.Invoke();

        }
        public void Export()
        {
            var fileName = _exportImportUtils.GetCSVFileName();
            // A null or empty name from the file dialog stops the export before anything is
            // written.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            _exportImportUtils.ExportDisplaySet(fileName);
        }

        /// <summary>
        /// Asks for confirmation before choosing the file. The import is saved through its own
        /// short-lived context. LoadContextAndList then rebuilds Context and the list, which
        /// discards edits not yet saved.
        /// </summary>
        public void Import()
        {
            var ret = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("表示セットを追加しますか？", "追加する", "キャンセル");
            if (ret != MessageBoxResult.OK)
            {
                return;
            }

            var fileName = _exportImportUtils.GetCSVOpenFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            using (PrisarixEntities prisarixEntities = new PrisarixEntities())
            {
                _exportImportUtils.ImportDisplaySet(prisarixEntities, fileName, false, true);

                prisarixEntities.SaveChanges();

                LoadContextAndList();
            }
        }
        /// <summary>
        /// Closing runs the same save-with-prompt path as PreSave.
        /// </summary>
        public void Closing()
        {
            PreSave();
        }

        #region IDisposable Support
        private bool disposedValue;

        /// <summary>
        /// disposedValue makes repeated calls do nothing. Clearing ReloadAction stops later calls
        /// from reaching the view.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ReloadAction = null;
                    Context.Dispose();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support
    }
}
