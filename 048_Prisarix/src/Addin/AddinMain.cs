/*
 * Gives the add-in window its bindable state and actions. It finds DLLs in the user's
 * Documents\Prisarix\Addin folder, wraps each in an AddinManager and keeps them in
 * AddinManagerList. The Execute* methods send one named call with entity data to every loaded
 * manager. ExecuteMethod instead sends the checked rows of a main-window list page to the selected
 * add-in only, then asks whether to save or discard what it changed in that page's context.
 * ExecuteListMethod, GPMABSelected and TryMethod let a user call add-in entry points on blank,
 * newly built entities, with the call name formed as prefix + "_" + method.
 */
using Prisarix.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Prisarix.Addin
{
    /// <summary>
    /// Holds the selections the add-in window binds to and runs add-in calls based on them. Each
    /// setter raises PropertyChanged even when the new value equals the old one.
    /// </summary>
    public class AddinMain : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed instance.
        /// </summary>
        public static AddinMain Current { get; set; }

        private static AddinMainView addinMainViewInstance;
        /// <summary>
        /// Hands back the cached window while it is still loaded. When the cached window is null or
        /// not loaded, a new AddinMainView is built and cached, so a window that was closed is
        /// replaced rather than reused.
        /// </summary>
        public static AddinMainView AddinMainViewInstance
        {
            get
            {
                if (addinMainViewInstance == null || !(addinMainViewInstance.IsLoaded))
                {
                    addinMainViewInstance = new AddinMainView();
                }

                return addinMainViewInstance;
            }
        }

        private AddinManager selectedAddin;
        /// <summary>
        /// The manager that ExecuteMethod calls. The Execute* fan-out methods ignore it.
        /// </summary>
        public AddinManager SelectedAddin
        {
            get { return selectedAddin; }
            set
            {
                this.selectedAddin = value;
                this.OnPropertyChanged();
            }
        }

        private MethodData selectedMethod;
        /// <summary>
        /// ExecuteMethod reads three things from it: Target picks the list page, MethodName is
        /// passed to the add-in, and Title appears in the save prompt.
        /// </summary>
        public MethodData SelectedMethod
        {
            get { return selectedMethod; }
            set
            {
                this.selectedMethod = value;
                this.OnPropertyChanged();
            }
        }

        private string selectedListGPAB;
        /// <summary>
        /// Read with SelectedListMethod by ExecuteListMethod. It must be "GroupList", "PersonList",
        /// "InfoAList" or "InfoBList" for any add-in to be called, and it also forms the prefix of
        /// the invoke name.
        /// </summary>
        public string SelectedListGPAB
        {
            get { return selectedListGPAB; }
            set
            {
                this.selectedListGPAB = value;
                this.OnPropertyChanged();
            }
        }

        private string selectedListMethod;
        public string SelectedListMethod
        {
            get { return selectedListMethod; }
            set
            {
                this.selectedListMethod = value;
                this.OnPropertyChanged();
            }
        }

        private string selectedTryGPMAB;
        /// <summary>
        /// Drives both GPMABSelected and TryMethod. Only "Group", "Person", "Memo", "InfoA" and
        /// "InfoB" lead to work; any other value does nothing.
        /// </summary>
        public string SelectedTryGPMAB
        {
            get { return selectedTryGPMAB; }
            set
            {
                this.selectedTryGPMAB = value;
                this.OnPropertyChanged();
            }
        }

        private string selectedTryMethod;
        public string SelectedTryMethod
        {
            get { return selectedTryMethod; }
            set
            {
                this.selectedTryMethod = value;
                this.OnPropertyChanged();
            }
        }

        private string selectedProperty;
        /// <summary>
        /// Passed unchanged as propertyName in TryMethod, so it may be null if no property is
        /// chosen.
        /// </summary>
        public string SelectedProperty
        {
            get { return selectedProperty; }
            set
            {
                this.selectedProperty = value;
                this.OnPropertyChanged();
            }
        }

        private string filePath;
        /// <summary>
        /// Path used by CreateAddin and OpenFile. Both return at once when it is null or empty.
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set
            {
                this.filePath = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// An ObservableCollection, so bound views update on each Clear and Add. Every Execute*
        /// method walks it in insertion order, which is the order the DLL files were enumerated.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AddinManager> AddinManagerList { get; set; } = new System.Collections.ObjectModel.ObservableCollection<AddinManager>();
        /// <summary>
        /// Filled by GPMABSelected with property names of the entity type chosen in
        /// SelectedTryGPMAB.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> PropertyList { get; set; } = new System.Collections.ObjectModel.ObservableCollection<string>();

        /// <summary>
        /// Publishes itself through Current before loading, so Current is already set while add-ins
        /// are being loaded.
        /// </summary>
        public AddinMain()
        {
            AddinMain.Current = this;
            LoadAddin();
        }

        /// <summary>
        /// Rebuilds AddinManagerList from the add-in folder. Each DLL gets a new AddinManager,
        /// which is given only the file name and asked to load before it is added to the list.
        /// </summary>
        public void LoadAddin()
        {
            try
            {
                // Clearing first means calling this again replaces the list instead of adding
                // duplicates.
                this.AddinManagerList.Clear();

                // SpecialFolder.Personal resolves to the user's Documents folder, so the path is
                // Documents\Prisarix\Addin. OpenFolder builds the same path.
                var AddinDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Prisarix", "Addin");
                DirectoryUtils.SafeCreateDirectory(AddinDir);

                var addinDir = new System.IO.DirectoryInfo(AddinDir);
                // Subfolders are not searched, so DLLs must sit directly in the Addin folder.
                foreach (var file in addinDir.GetFiles("*.dll", SearchOption.TopDirectoryOnly))
                {
                    AddinManager manager = new AddinManager();
                    // Only the bare file name is stored, without the folder path.
                    manager.AssemblyName = file.Name;
                    manager.LoadPrisarixAddin();

                    AddinManagerList.Add(manager);
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop at that file and shows the exception text. Managers
                // added before the failure stay in the list.
                MessageBox.Show("エラーが発生しました。\r\n" + ex.ToString());
                return;
            }
        }

        /// <summary>
        /// Only empties the list. Until LoadAddin runs again, the Execute* methods reach no add-in.
        /// </summary>
        public void UnloadAddin()
        {
            this.AddinManagerList.Clear();
        }

        /// <summary>
        /// Opens the add-in folder in Explorer without creating it, so this works only after
        /// LoadAddin has made the folder.
        /// </summary>
        public void OpenFolder()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Prisarix", "Addin");
            // The quotes keep a path that contains spaces as a single Explorer argument.
            System.Diagnostics.Process.Start("EXPLORER.EXE", "\"" + dir + "\"");
        }

        /// <summary>
        /// Sends the fixed name "ShowSetting" to the given manager's Setting method. A null manager
        /// is ignored.
        /// </summary>
        public void ShowSetting(AddinManager addinManager)
        {
            if (addinManager == null) { return; }

            addinManager.Setting("ShowSetting");
        }

        /// <summary>
        /// Runs the selected method of the selected add-in on the rows checked in one main-window
        /// list. Each branch follows the same steps: warn and stop if nothing is checked, confirm
        /// the count, call the add-in, and if the page's context then holds changes, either save
        /// them or reject them and restore the check marks.
        /// </summary>
        public void ExecuteMethod()
        {
            if (this.SelectedMethod == null) { return; }

            // Target decides which main-window page supplies rows and which CallAddin_* overload
            // is used. Targets without a case fall through to default and do nothing.
            AddinTarget addinTarget = this.SelectedMethod.Target;

            switch (addinTarget)
            {
                case AddinTarget.GroupList:
                    GroupList grpListPage = MainWindow.StaticMainWindow.GetGroupListPage();
                    List<Grp> targetGroupList = grpListPage.GetCheckedItems();
                    // An empty check selection shows a warning and returns before any add-in is
                    // called.
                    if (targetGroupList.Count() == 0)
                    {
                        MessageEx.Show("家団体リストで、選択されていません。", MessageBoxImage.Exclamation);
                        return;
                    }
                    // The prompt shows the checked count, for example 3 for three checked groups.
                    // Answering No stops before the add-in runs.
                    if (MessageEx.Show(string.Format("{0}個の家団体の記録に対して、処理を行いますか？", targetGroupList.Count()),
                                     MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }

                    // The group branch sends only the list of groups. The other branches also send
                    // the distinct groups of their rows.
                    this.SelectedAddin.CallAddin_GroupList(this.SelectedMethod.MethodName, targetGroupList);

                    PrisarixEntities grpListPageContext = grpListPage.GetContext();
                    // The add-in works on the same entity objects the page's context tracks, so
                    // HasChanges here reveals any edits it made.
                    if (grpListPageContext.ChangeTracker.HasChanges())
                    {
                        if (MessageEx.Show(string.Format("{0}によって、記録が変更されました。保存しますか？", this.SelectedMethod.Title),
                                         MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            // 保存
                            grpListPageContext.SaveChanges();
                            grpListPage.RefreshDataGrid();
                        }
                        else
                        {
                            // 破棄
                            List<int> grpListPageIdList = targetGroupList.Select(x => x.ID).ToList();
                            // The IDs were collected on the line above, before the changes are
                            // rejected. After ClearCheck, CheckOnIDList re-checks the same rows,
                            // so the user keeps the selection the add-in was run on.
                            Utils.RejectChanges(grpListPageContext);
                            grpListPage.ClearCheck();
                            grpListPage.CheckOnIDList(grpListPageIdList);
                            grpListPage.RefreshDataGrid();
                        }
                    }
                    break;

                case AddinTarget.PersonList:
                    PersonList personListPage = MainWindow.StaticMainWindow.GetPersonListPage();
                    List<Person> targetPersonList = personListPage.GetCheckedItems();
                    if (targetPersonList.Count() == 0)
                    {
                        MessageEx.Show("個人リストで、選択されていません。", MessageBoxImage.Exclamation);
                        return;
                    }
                    if (MessageEx.Show(string.Format("{0}個の個人の記録に対して、処理を行いますか？", targetPersonList.Count()),
                                     MessageBoxButton.YesNo,
                                     MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                    // Distinct collapses persons that point at the same Grp object. For example,
                    // three persons in two shared groups give a two-element group list.
                    List<Grp> targetGrpList = targetPersonList.Select(x => x.Grp).Distinct().ToList();

                    // Only SelectedAddin is called here. The Execute* methods below call every
                    // loaded manager instead.
                    this.SelectedAddin.CallAddin_PersonList(this.SelectedMethod.MethodName, targetPersonList, targetGrpList);

                    PrisarixEntities personListPageContext = personListPage.GetContext();
                    if (personListPageContext.ChangeTracker.HasChanges())
                    {
                        if (MessageEx.Show(string.Format("{0}によって、記録が変更されました。保存しますか？", this.SelectedMethod.Title),
                                         MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            // 保存
                            personListPageContext.SaveChanges();
                            personListPage.RefreshDataGrid();
                        }
                        else
                        {
                            // 破棄
                            List<int> personListPageIdList = targetPersonList.Select(x => x.ID).ToList();
                            Utils.RejectChanges(personListPageContext);
                            personListPage.ClearCheck();
                            personListPage.CheckOnIDList(personListPageIdList);
                            personListPage.RefreshDataGrid();
                        }
                    }
                    break;
                case AddinTarget.InfoAList:
                    InfoAList infoAListPage = MainWindow.StaticMainWindow.GetInfoAList();
                    List<InfoA> targetInfoAList = infoAListPage.GetCheckedItems();
                    if (targetInfoAList.Count() == 0)
                    {
                        MessageEx.Show("情報Aリストで、選択されていません。", MessageBoxImage.Exclamation);
                        return;
                    }
                    if (MessageEx.Show(string.Format("{0}個の情報Aの記録に対して、処理を行いますか？", targetInfoAList.Count()),
                                     MessageBoxButton.YesNo,
                                     MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                    // Same derivation as the person branch: one entry per distinct Grp among the
                    // checked InfoA rows.
                    List<Grp> targetGrpAList = targetInfoAList.Select(x => x.Grp).Distinct().ToList();

                    this.SelectedAddin.CallAddin_InfoAList(this.SelectedMethod.MethodName, targetInfoAList, targetGrpAList);

                    PrisarixEntities infoAListPageContext = infoAListPage.GetContext();
                    if (infoAListPageContext.ChangeTracker.HasChanges())
                    {
                        if (MessageEx.Show(string.Format("{0}によって、記録が変更されました。保存しますか？", this.SelectedMethod.Title),
                                         MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            // 保存
                            infoAListPageContext.SaveChanges();
                            infoAListPage.RefreshDataGrid();
                        }
                        else
                        {
                            // 破棄
                            List<int> infoAListPageIdList = targetInfoAList.Select(x => x.ID).ToList();
                            Utils.RejectChanges(infoAListPageContext);
                            infoAListPage.ClearCheck();
                            infoAListPage.CheckOnIDList(infoAListPageIdList);
                            infoAListPage.RefreshDataGrid();
                        }
                    }
                    break;
                case AddinTarget.InfoBList:
                    InfoBList infoBListPage = MainWindow.StaticMainWindow.GetInfoBList();
                    List<InfoB> targetInfoBList = infoBListPage.GetCheckedItems();
                    if (targetInfoBList.Count() == 0)
                    {
                        MessageEx.Show("情報Bリストで、選択されていません。", MessageBoxImage.Exclamation);
                        return;
                    }
                    if (MessageEx.Show(string.Format("{0}個の情報Bの記録に対して、処理を行いますか？", targetInfoBList.Count()),
                                     MessageBoxButton.YesNo,
                                     MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                    List<Grp> targetGrpBList = targetInfoBList.Select(x => x.Grp).Distinct().ToList();

                    this.SelectedAddin.CallAddin_InfoBList(this.SelectedMethod.MethodName, targetInfoBList, targetGrpBList);

                    PrisarixEntities infoBListPageContext = infoBListPage.GetContext();
                    if (infoBListPageContext.ChangeTracker.HasChanges())
                    {
                        if (MessageEx.Show(string.Format("{0}によって、記録が変更されました。保存しますか？", this.SelectedMethod.Title),
                                         MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            // 保存
                            infoBListPageContext.SaveChanges();
                            infoBListPage.RefreshDataGrid();
                        }
                        else
                        {
                            // 破棄
                            List<int> infoBListPageIdList = targetInfoBList.Select(x => x.ID).ToList();
                            Utils.RejectChanges(infoBListPageContext);
                            infoBListPage.ClearCheck();
                            infoBListPage.CheckOnIDList(infoBListPageIdList);
                            infoBListPage.RefreshDataGrid();
                        }
                    }
                    break;
                // Unhandled targets do nothing and show no message.
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends one named call with a single group to every loaded manager in list order. No
        /// exception is caught here, so a throw from one manager skips the rest and reaches the
        /// caller.
        /// </summary>
        public void ExecuteGroup(string invokeName, string propertyName, Grp grp)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_Group(invokeName, propertyName, grp);
            }
        }

        public void ExecutePerson(string invokeName, string propertyName, Person person, Grp grp)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_Person(invokeName, propertyName, person, grp);
            }
        }

        public void ExecuteMemo(string invokeName, string propertyName, GroupMemo memo, Grp grp)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_Memo(invokeName, propertyName, memo, grp);
            }
        }

        public void ExecuteInfoA(string invokeName, string propertyName, InfoA infoA, Grp grp)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_InfoA(invokeName, propertyName, infoA, grp);
            }
        }

        public void ExecuteInfoB(string invokeName, string propertyName, InfoB infoB, Grp grp)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_InfoB(invokeName, propertyName, infoB, grp);
            }
        }

        /// <summary>
        /// List form of the fan-out. Every manager receives the same list instance.
        /// </summary>
        public void ExecuteGroupList(string invokeName, List<Grp> grpLIst)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_GroupList(invokeName, grpLIst);
            }
        }

        public void ExecuteMemoList(string invokeName, List<GroupMemo> memoList, List<Grp> grpLIst)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_MemoList(invokeName, memoList, grpLIst);
            }
        }

        public void ExecutePersonList(string invokeName, List<Person> personList, List<Grp> grpLIst)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_PersonList(invokeName, personList, grpLIst);
            }
        }

        public void ExecuteInfoAList(string invokeName, List<InfoA> infoAList, List<Grp> grpLIst)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_InfoAList(invokeName, infoAList, grpLIst);
            }
        }

        public void ExecuteInfoBList(string invokeName, List<InfoB> infoBList, List<Grp> grpLIst)
        {
            foreach (var selectedAddin in AddinManagerList)
            {
                selectedAddin.CallAddin_InfoBList(invokeName, infoBList, grpLIst);
            }
        }

        /// <summary>
        /// Calls every loaded add-in with a list entry point on two blank, newly constructed
        /// entities rather than database rows. Nothing is saved or checked afterwards, and
        /// exceptions are not caught.
        /// </summary>
        public void ExecuteListMethod()
        {
            if (string.IsNullOrEmpty(this.SelectedListGPAB) || string.IsNullOrEmpty(this.SelectedListMethod)) { return; }

            // Example: "PersonList" and "Check" give the invoke name "PersonList_Check".
            string invokeName = this.SelectedListGPAB + "_" + this.SelectedListMethod;

            switch (this.SelectedListGPAB)
            {
                case "GroupList":
                    List<Grp> grps = new List<Grp>();
                    // Two new objects give the add-in a list of more than one item to run over.
                    grps.Add(new Grp());
                    grps.Add(new Grp());
                    foreach (var selectedAddin in AddinManagerList)
                    {
                        selectedAddin.CallAddin_GroupList(invokeName, grps);
                    }
                    break;
                case "PersonList":
                    List<Person> people = new List<Person>();
                    // Each person gets its own new Grp, so grpsP below ends up with two entries.
                    people.Add(new Person { Grp = new Grp() });
                    people.Add(new Person { Grp = new Grp() });

                    List<Grp> grpsP = people.Select(x => x.Grp).Distinct().ToList();
                    foreach (var selectedAddin in AddinManagerList)
                    {
                        selectedAddin.CallAddin_PersonList(invokeName, people, grpsP);
                    }
                   break;

                case "InfoAList":
                    List<InfoA> infoAs = new List<InfoA>();
                    infoAs.Add(new InfoA { Grp = new Grp() });
                    infoAs.Add(new InfoA { Grp = new Grp() });

                    List<Grp> grpsA = infoAs.Select(x => x.Grp).Distinct().ToList();
                    foreach (var selectedAddin in AddinManagerList)
                    {
                        selectedAddin.CallAddin_InfoAList(invokeName, infoAs, grpsA);
                    }
                    break;

                case "InfoBList":
                    List<InfoB> infoBs = new List<InfoB>();
                    infoBs.Add(new InfoB { Grp = new Grp() });
                    infoBs.Add(new InfoB { Grp = new Grp() });

                    List<Grp> grpsB = infoBs.Select(x => x.Grp).Distinct().ToList();
                    foreach (var selectedAddin in AddinManagerList)
                    {
                        selectedAddin.CallAddin_InfoBList(invokeName, infoBs, grpsB);
                    }
                    break;
                // An unrecognised prefix calls no add-in.
                default:
                    break;
            }

        }

        /// <summary>
        /// Refills PropertyList with the public property names of the entity type chosen in
        /// SelectedTryGPMAB, found by reflection on a new instance. Names come in the order
        /// reflection returns them, which the runtime does not guarantee.
        /// </summary>
        public void GPMABSelected()
        {
            // Cleared first so switching types never mixes names. An unknown type leaves the list
            // empty.
            this.PropertyList.Clear();
            switch (this.SelectedTryGPMAB)
            {
                case "Group":
                    Grp g = new Grp();
                    var gprops = g.GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo gprop in gprops)
                    {
                        // Drops every name ending in "ID", such as "ID" itself. The checks below
                        // then drop the other names listed for this type.
                        if (gprop.Name.EndsWith("ID")) { continue; }
                        if (gprop.Name == nameof(g.GroupMemoes)) { continue; }
                        if (gprop.Name == nameof(g.InfoAs)) { continue; }
                        if (gprop.Name == nameof(g.InfoBs)) { continue; }
                        if (gprop.Name == nameof(g.Hists)) { continue; }
                        if (gprop.Name == nameof(g.People)) { continue; }
                        if (gprop.Name == nameof(g.TimeStamp)) { continue; }

                        this.PropertyList.Add(gprop.Name);
                    }
                    break;

                case "Person":
                    Person p = new Person();
                    var pprops = p.GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo pprop in pprops)
                    {
                        if (pprop.Name.EndsWith("ID")) { continue; }
                        // For Person, only Grp and TimeStamp are excluded besides the ID names.
                        if (pprop.Name == nameof(p.Grp)) { continue; }
                        if (pprop.Name == nameof(p.TimeStamp)) { continue; }

                        this.PropertyList.Add(pprop.Name);
                    }
                    break;

                case "Memo":
                    GroupMemo m = new GroupMemo();
                    var mprops = m.GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo mprop in mprops)
                    {
                        if (mprop.Name.EndsWith("ID")) { continue; }
                        if (mprop.Name == nameof(m.Grp)) { continue; }
                        if (mprop.Name == nameof(m.Hist)) { continue; }
                        if (mprop.Name == nameof(m.TimeStamp)) { continue; }

                        this.PropertyList.Add(mprop.Name);
                    }
                    break;

                case "InfoA":
                    InfoA ia = new InfoA();
                    var iaprops = ia.GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo iaprop in iaprops)
                    {
                        if (iaprop.Name.EndsWith("ID")) { continue; }
                        // For InfoA and InfoB, Is日付未設定 is excluded along with Grp, Hist and
                        // TimeStamp.
                        if (iaprop.Name == nameof(ia.Is日付未設定)) { continue; }
                        if (iaprop.Name == nameof(ia.Grp)) { continue; }
                        if (iaprop.Name == nameof(ia.Hist)) { continue; }
                        if (iaprop.Name == nameof(ia.TimeStamp)) { continue; }

                        this.PropertyList.Add(iaprop.Name);
                    }
                    break;

                case "InfoB":
                    InfoB ib = new InfoB();
                    var ibprops = ib.GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo ibprop in ibprops)
                    {
                        if (ibprop.Name.EndsWith("ID")) { continue; }
                        if (ibprop.Name == nameof(ib.Is日付未設定)) { continue; }
                        if (ibprop.Name == nameof(ib.Grp)) { continue; }
                        if (ibprop.Name == nameof(ib.Hist)) { continue; }
                        if (ibprop.Name == nameof(ib.TimeStamp)) { continue; }

                        this.PropertyList.Add(ibprop.Name);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Calls every loaded add-in with a single-item entry point on a blank entity, passing
        /// SelectedProperty as the property name. An exception from any add-in is shown in a
        /// message box and stops the remaining calls.
        /// </summary>
        public void TryMethod()
        {
            if (string.IsNullOrEmpty(this.SelectedTryGPMAB) || string.IsNullOrEmpty(this.SelectedTryMethod)) { return; }

            try
            {
                string invokeName = this.SelectedTryGPMAB + "_" + this.SelectedTryMethod;
                // Both selections are checked for emptiness at the top, but this one is not, so
                // null can reach the add-ins.
                string propertyName = this.SelectedProperty;

                switch (this.SelectedTryGPMAB)
                {
                    case "Group":
                        Grp g = new Grp();
                        foreach (var selectedAddin in AddinManagerList)
                        {
                            selectedAddin.CallAddin_Group(invokeName, propertyName, g);
                        }
                        break;

                    case "Person":
                        // Person gets only a new Grp. That same Grp object is also passed as the
                        // separate group argument.
                        Person p = new Person { Grp = new Grp() };
                        var pgrp = p.Grp;
                        foreach (var selectedAddin in AddinManagerList)
                        {
                            selectedAddin.CallAddin_Person(invokeName, propertyName, p, pgrp);
                        }
                        break;

                    case "Memo":
                        // Memo, InfoA and InfoB are given both a new Grp and a new Hist, so an
                        // add-in reading Hist gets a non-null object.
                        GroupMemo m = new GroupMemo { Grp = new Grp(), Hist = new Hist() };
                        var mgrp = m.Grp;
                        foreach (var selectedAddin in AddinManagerList)
                        {
                            selectedAddin.CallAddin_Memo(invokeName, propertyName, m, mgrp);
                        }
                        break;

                    case "InfoA":
                        InfoA ia = new InfoA { Grp = new Grp(), Hist = new Hist() };
                        var iagrp = ia.Grp;
                        foreach (var selectedAddin in AddinManagerList)
                        {
                            selectedAddin.CallAddin_InfoA(invokeName, propertyName, ia, iagrp);
                        }
                        break;

                    case "InfoB":
                        InfoB ib = new InfoB { Grp = new Grp(), Hist = new Hist() };
                        var igrp = ib.Grp;
                        foreach (var selectedAddin in AddinManagerList)
                        {
                            selectedAddin.CallAddin_InfoB(invokeName, propertyName, ib, igrp);
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including its stack trace.
                MessageBox.Show("エラーが発生しました。\r\n" + ex.ToString());
                return;
            }

        }

        /// <summary>
        /// Does nothing when FilePath is empty. Otherwise it reloads the add-in list, but only
        /// after FilePath could be read.
        /// </summary>
        public void CreateAddin()
        {
            if (string.IsNullOrEmpty(this.FilePath)) { return; }

            try
            {
                // A missing or unreadable file throws here and goes to the catch, so LoadAddin is
                // skipped in that case.
                File.ReadAllText(this.FilePath);

                LoadAddin();
            }
            catch (Exception ex)
            {
                MessageBox.Show("エラーが発生しました。\r\n" + ex.ToString());
                return;
            }
        }

        /// <summary>
        /// Opens FilePath through Explorer, with the path quoted as one argument.
        /// </summary>
        public void OpenFile()
        {
            var fileName = FilePath;
            if (string.IsNullOrEmpty(fileName)) { return; }

            System.Diagnostics.Process.Start("EXPLORER.EXE", "\"" + fileName + "\"");
        }

        /// <summary>
        /// Gets the view through AddinMainViewInstance, so a closed window is replaced by a new one
        /// before it is shown.
        /// </summary>
        public void ShowWindow()
        {
            var win = AddinMainViewInstance;
            win.Show();
            // Activate after Show brings the window to the front when it was already open behind
            // others.
            win.Activate();
        }

        public void Close()
        {
        }

        #region PropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the name of the calling property, so setters can call this
        /// without arguments.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyname = null)
        {
            // The null-conditional call skips raising the event when nothing has subscribed.
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
