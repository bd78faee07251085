/*
 * Loads one plug-in assembly from a folder under the user's Documents, creates an instance of a
 * fixed class inside it, and forwards host events to that instance's methods by name through
 * reflection. LoadPrisarixAddin must run first, after AssemblyName is set: it loads the file,
 * reads its title and version, creates the instance, runs the plug-in's LoadSetting, and then
 * SetAddinEventClass builds MethodDataList and the AvailableAddinMethods flags. The fields type
 * and obj hold the loaded class and its instance, and every reflection call after loading goes
 * through them. Each CallAddin_* method checks the flag for the requested hook, builds the
 * argument array that hook expects, and hands it to InvokeMethod. InvokeMethod and Setting report
 * plug-in errors in a message box instead of throwing. MethodData carries the attribute metadata
 * read for each plug-in method.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Prisarix.Addin
{
    /// <summary>
    /// Wraps a single loaded plug-in; to switch plug-ins, set AssemblyName and call
    /// LoadPrisarixAddin again, which replaces type, obj, the flags and the method list.
    /// </summary>
    public class AddinManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Fully qualified name of the class the plug-in must define; if it is absent, GetType
        /// returns null and Activator.CreateInstance throws, uncaught, in LoadPrisarixAddin.
        /// </summary>
        private readonly string ClassName = "Prisarix.Addin.Program";

        /// <summary>
        /// Assembly loaded by LoadPrisarixAddin; its Location is also the file read for title and
        /// version.
        /// </summary>
        private Assembly addinAssembly;
        private string assemblyName;
        private string title;
        private string version;

        /// <summary>
        /// The plug-in class found by ClassName; GetIsAvailable, InvokeMethod and Setting all look
        /// members up on it.
        /// </summary>
        private Type type;
        /// <summary>
        /// The single plug-in instance every hook runs on, so any state the plug-in keeps between
        /// calls lives here until the next load.
        /// </summary>
        private object obj;

        /// <summary>
        /// Personal is the user's Documents folder, so plug-ins live in Documents\Prisarix\Addin.
        /// </summary>
        private readonly string AddinFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Prisarix", "Addin");

        /// <summary>
        /// File name of the plug-in inside AddinFolderPath; it must be set before LoadPrisarixAddin
        /// and is also quoted in every error message.
        /// </summary>
        public string AssemblyName
        {
            get { return assemblyName; }
            set
            {
                assemblyName = value;
                OnPropertyChanged(nameof(AssemblyName));
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string Version
        {
            get { return version; }
            set
            {
                version = value;
                OnPropertyChanged(nameof(Version));
            }
        }

        /// <summary>
        /// One flag per hook name; SetAddinEventClass fills them and the CallAddin_* methods return
        /// early when the matching flag is false.
        /// </summary>
        public AddinMethod AvailableAddinMethods { get; set; } = new AddinMethod();
        /// <summary>
        /// Cleared and refilled by SetAddinEventClass; as an ObservableCollection it reports each
        /// Clear and Add to bound views.
        /// </summary>
        public ObservableCollection<MethodData> MethodDataList { get; set; } = new ObservableCollection<MethodData>();

        /// <summary>
        /// Loading order matters: the instance must exist before LoadSetting runs, and LoadSetting
        /// runs before the flags are computed.
        /// </summary>
        public void LoadPrisarixAddin()
        {
            // AddinFolderPath is absolute, so LoadFile gets a full path; a missing or invalid file
            // throws here, uncaught.
            addinAssembly = Assembly.LoadFile(Path.Combine(AddinFolderPath, this.AssemblyName));
            // FileDescription and ProductVersion can be null when the file carries no such version
            // resource, so ?? turns them into empty strings.
            Title = FileVersionInfo.GetVersionInfo(addinAssembly.Location).FileDescription ?? "";
            Version = FileVersionInfo.GetVersionInfo(addinAssembly.Location).ProductVersion ?? "";

            type = addinAssembly.GetType(ClassName);
            // Needs a public parameterless constructor; otherwise CreateInstance throws and
            // nothing below runs.
            obj = Activator.CreateInstance(type);
            // Runs before SetAddinEventClass, so the DefaultSetting values that GetIsAvailable
            // reads are the ones LoadSetting left behind.
            Setting("LoadSetting");
            SetAddinEventClass();
        }

        //method属性情報の取得
        private static MethodData GetMethodData(MemberInfo info)
        {
            // Starts with only the method name; Title stays null unless an
            // AddinMethodDataAttribute is found, and that null Title is how SetAddinEventClass
            // drops unmarked methods.
            MethodData md = new MethodData();
            md.MethodName = info.Name;
            // With more than one matching attribute, each pass overwrites the fields, so the last
            // one returned wins.
            foreach (Attribute data in Attribute.GetCustomAttributes(info, typeof(AddinMethodDataAttribute)))
            {
                if (data is AddinMethodDataAttribute methodData)
                {
                    Console.Write("    author name: {0}\n", methodData.title);
                    md.Title = methodData.title;
                    // The target string must match exactly, case included; for example "group" or
                    // "Group " both fall to default and become AddinTarget.NA.
                    switch (methodData.target)
                    {
                        case "Group":
                            md.Target = AddinTarget.Group;
                            break;
                        case "Person":
                            md.Target = AddinTarget.Person;
                            break;
                        case "Memo":
                            md.Target = AddinTarget.Memo;
                            break;
                        case "InfoA":
                            md.Target = AddinTarget.InfoA;
                            break;
                        case "InfoB":
                            md.Target = AddinTarget.InfoB;
                            break;
                        case "GroupList":
                            md.Target = AddinTarget.GroupList;
                            break;
                        case "PersonList":
                            md.Target = AddinTarget.PersonList;
                            break;
                        case "MemoList":
                            md.Target = AddinTarget.MemoList;
                            break;
                        case "InfoAList":
                            md.Target = AddinTarget.InfoAList;
                            break;
                        case "InfoBList":
                            md.Target = AddinTarget.InfoBList;
                            break;
                        default:
                            md.Target = AddinTarget.NA;
                            break;
                    }
                    md.CanExecute = methodData.canExecute;
                    // The attribute's value replaces MethodData's default of true for IsAvailable.
                    md.IsAvailable = methodData.isAvailable;
                    md.Description = methodData.description;
                }
            }
            return md;
        }

        public void SetAddinEventClass()
        {
            // Clearing first keeps a reload from appending a second copy of every method.
            MethodDataList.Clear();

            // GetMethods returns public methods, inherited ones such as ToString included; those
            // carry no attribute, so their Title is null and they are skipped.
            foreach (MethodInfo methodInfo in type.GetMethods())
            {
                Console.Write("  method name: {0}\n", methodInfo.Name);
                MethodData methodData = GetMethodData(methodInfo);
                // A method whose attribute gives an empty title is also left out of the list.
                if (!string.IsNullOrEmpty(methodData.Title))
                {
                    MethodDataList.Add(methodData);
                }
            }

            // GetMembers lists names of all public members, properties and fields as well as
            // methods, so any public member with a hook's name satisfies the Contains checks
            // below; overloads only repeat a name.
            List<string> AvailableMethodList = type.GetMembers().Select(x => x.Name).ToList();

            //グループ
            AvailableAddinMethods.Group_Adding = GetIsAvailable("Group_Adding") ? AvailableMethodList.Contains("Group_Adding") : false;
            // Each flag is true only when the plug-in's IsAvailable_<name> setting is true and a
            // member with that name exists; for example, IsAvailable_Person_Added true but no
            // Person_Added member gives false, and the member without the setting property also
            // gives false.
            AvailableAddinMethods.Person_Added = GetIsAvailable("Person_Added") ? AvailableMethodList.Contains("Person_Added") : false;
            AvailableAddinMethods.Memo_Added = GetIsAvailable("Memo_Added") ? AvailableMethodList.Contains("Memo_Added") : false;
            AvailableAddinMethods.InfoA_Added = GetIsAvailable("InfoA_Added") ? AvailableMethodList.Contains("InfoA_Added") : false;
            AvailableAddinMethods.InfoB_Added = GetIsAvailable("InfoB_Added") ? AvailableMethodList.Contains("InfoB_Added") : false;

            AvailableAddinMethods.Group_Loaded = GetIsAvailable("Group_Loaded") ? AvailableMethodList.Contains("Group_Loaded") : false;
            AvailableAddinMethods.Person_Loaded = GetIsAvailable("Person_Loaded") ? AvailableMethodList.Contains("Person_Loaded") : false;
            AvailableAddinMethods.Memo_Loaded = GetIsAvailable("Memo_Loaded") ? AvailableMethodList.Contains("Memo_Loaded") : false;
            AvailableAddinMethods.InfoA_Loaded = GetIsAvailable("InfoA_Loaded") ? AvailableMethodList.Contains("InfoA_Loaded") : false;
            AvailableAddinMethods.InfoB_Loaded = GetIsAvailable("InfoB_Loaded") ? AvailableMethodList.Contains("InfoB_Loaded") : false;

            AvailableAddinMethods.Group_Closed = GetIsAvailable("Group_Closed") ? AvailableMethodList.Contains("Group_Closed") : false;
            AvailableAddinMethods.Person_Closed = GetIsAvailable("Person_Closed") ? AvailableMethodList.Contains("Person_Closed") : false;
            AvailableAddinMethods.Memo_Closed = GetIsAvailable("Memo_Closed") ? AvailableMethodList.Contains("Memo_Closed") : false;
            AvailableAddinMethods.InfoA_Closed = GetIsAvailable("InfoA_Closed") ? AvailableMethodList.Contains("InfoA_Closed") : false;
            AvailableAddinMethods.InfoB_Closed = GetIsAvailable("InfoB_Closed") ? AvailableMethodList.Contains("InfoB_Closed") : false;

            AvailableAddinMethods.Group_Updating = GetIsAvailable("Group_Updating") ? AvailableMethodList.Contains("Group_Updating") : false;
            AvailableAddinMethods.Person_Updating = GetIsAvailable("Person_Updating") ? AvailableMethodList.Contains("Person_Updating") : false;
            AvailableAddinMethods.Memo_Updating = GetIsAvailable("Memo_Updating") ? AvailableMethodList.Contains("Memo_Updating") : false;
            AvailableAddinMethods.InfoA_Updating = GetIsAvailable("InfoA_Updating") ? AvailableMethodList.Contains("InfoA_Updating") : false;
            AvailableAddinMethods.InfoB_Updating = GetIsAvailable("InfoB_Updating") ? AvailableMethodList.Contains("InfoB_Updating") : false;

            AvailableAddinMethods.Group_Removing = GetIsAvailable("Group_Removing") ? AvailableMethodList.Contains("Group_Removing") : false;
            AvailableAddinMethods.Person_Removing = GetIsAvailable("Person_Removing") ? AvailableMethodList.Contains("Person_Removing") : false;
            AvailableAddinMethods.Memo_Removing = GetIsAvailable("Memo_Removing") ? AvailableMethodList.Contains("Memo_Removing") : false;
            AvailableAddinMethods.InfoA_Removing = GetIsAvailable("InfoA_Removing") ? AvailableMethodList.Contains("InfoA_Removing") : false;
            AvailableAddinMethods.InfoB_Removing = GetIsAvailable("InfoB_Removing") ? AvailableMethodList.Contains("InfoB_Removing") : false;

            AvailableAddinMethods.Group_ButtonClicked = GetIsAvailable("Group_ButtonClicked") ? AvailableMethodList.Contains("Group_ButtonClicked") : false;
            AvailableAddinMethods.Person_ButtonClicked = GetIsAvailable("Person_ButtonClicked") ? AvailableMethodList.Contains("Person_ButtonClicked") : false;
            AvailableAddinMethods.Memo_ButtonClicked = GetIsAvailable("Memo_ButtonClicked") ? AvailableMethodList.Contains("Memo_ButtonClicked") : false;
            AvailableAddinMethods.InfoA_ButtonClicked = GetIsAvailable("InfoA_ButtonClicked") ? AvailableMethodList.Contains("InfoA_ButtonClicked") : false;
            AvailableAddinMethods.InfoB_ButtonClicked = GetIsAvailable("InfoB_ButtonClicked") ? AvailableMethodList.Contains("InfoB_ButtonClicked") : false;

            //アドインインターフェース（リスト）
            AvailableAddinMethods.GroupList_Process = GetIsAvailable("GroupList_Process") ? AvailableMethodList.Contains("GroupList_Process") : false;
            // List hooks follow the same two-part test as the single-item hooks above.
            AvailableAddinMethods.PersonList_Process = GetIsAvailable("PersonList_Process") ? AvailableMethodList.Contains("PersonList_Process") : false;
            AvailableAddinMethods.InfoAList_Process = GetIsAvailable("InfoAList_Process") ? AvailableMethodList.Contains("InfoAList_Process") : false;
            AvailableAddinMethods.InfoBList_Process = GetIsAvailable("InfoBList_Process") ? AvailableMethodList.Contains("InfoBList_Process") : false;

            AvailableAddinMethods.GroupList_Adding = GetIsAvailable("GroupList_Adding") ? AvailableMethodList.Contains("GroupList_Adding") : false;
            AvailableAddinMethods.MemoList_Adding = GetIsAvailable("MemoList_Adding") ? AvailableMethodList.Contains("MemoList_Adding") : false;
            AvailableAddinMethods.PersonList_Adding = GetIsAvailable("PersonList_Adding") ? AvailableMethodList.Contains("PersonList_Adding") : false;
            AvailableAddinMethods.InfoAList_Adding = GetIsAvailable("InfoAList_Adding") ? AvailableMethodList.Contains("InfoAList_Adding") : false;
            AvailableAddinMethods.InfoBList_Adding = GetIsAvailable("InfoBList_Adding") ? AvailableMethodList.Contains("InfoBList_Adding") : false;

            AvailableAddinMethods.GroupList_Removing = GetIsAvailable("GroupList_Removing") ? AvailableMethodList.Contains("GroupList_Removing") : false;
            AvailableAddinMethods.PersonList_Removing = GetIsAvailable("PersonList_Removing") ? AvailableMethodList.Contains("PersonList_Removing") : false;
            AvailableAddinMethods.InfoAList_Removing = GetIsAvailable("InfoAList_Removing") ? AvailableMethodList.Contains("InfoAList_Removing") : false;
            AvailableAddinMethods.InfoBList_Removing = GetIsAvailable("InfoBList_Removing") ? AvailableMethodList.Contains("InfoBList_Removing") : false;

            //設定
            AvailableAddinMethods.ShowSetting = AvailableMethodList.Contains("ShowSetting");
        }


        /// <summary>
        /// Reads the public DefaultSetting property from the instance, then the property
        /// "IsAvailable_" plus the hook name on that value; "Memo_Loaded" reads
        /// IsAvailable_Memo_Loaded.
        /// </summary>
        public bool GetIsAvailable(string propetyName)
        {
            // A missing DefaultSetting property or a null value throws a NullReferenceException
            // here, which nothing in this method catches.
            object settingObj = type.GetProperty("DefaultSetting").GetValue(obj);
            // ?. turns a missing IsAvailable_ property into null, which the next line maps to
            // false; a non-bool value would fail the cast.
            object result = settingObj.GetType().GetProperty("IsAvailable_" + propetyName)?.GetValue(settingObj);
            return result != null ? (bool)result : false;
        }

        /// <summary>
        /// Groupに関するアドインを呼び出し
        /// </summary>
        /// <param name="invokeName"></param>
        /// <param name="propertyName"></param>
        /// <param name="cls"></param>
        public void CallAddin_Group(string invokeName, string propertyName, Grp cls)
        {
            // Each known hook gets the group as its only argument; a name matching no case skips
            // the flag check and is invoked with null args, that is, with no arguments.
            object[] args = null;

            switch (invokeName)
            {
                case "Group_Adding":
                    if (!AvailableAddinMethods.Group_Adding)
                    {
                        return;
                    }

                    args = new object[] { cls };
                    break;

                case "Group_Loaded":
                    if (!AvailableAddinMethods.Group_Loaded)
                    {
                        return;
                    }

                    args = new object[] { cls };
                    break;

                case "Group_Updating":
                    if (!AvailableAddinMethods.Group_Updating)
                    {
                        return;
                    }

                    args = new object[] { cls };
                    break;

                case "Group_Closed":
                    if (!AvailableAddinMethods.Group_Closed)
                    {
                        return;
                    }

                    args = new object[] { cls };
                    break;

                case "Group_Removing":
                    if (!AvailableAddinMethods.Group_Removing)
                    {
                        return;
                    }

                    args = new object[] { cls };
                    break;

                case "Group_ButtonClicked":
                    if (!AvailableAddinMethods.Group_ButtonClicked)
                    {
                        return;
                    }
                    args = new object[] { cls };
                    break;
            }

            // Reached only when the hook's flag is true or the name matched no case.
            InvokeMethod(invokeName, args);
        }

        /// <summary>
        /// Same pattern as CallAddin_Group, but the argument depends on the hook: most get the
        /// person, Removing gets the group, and ButtonClicked also gets the property name.
        /// </summary>
        public void CallAddin_Person(string invokeName, string propertyName, Person person, Grp grp)
        {
            object[] args = null;

            switch (invokeName)
            {
                case "Person_Added":
                    if (!AvailableAddinMethods.Person_Added)
                    {
                        return;
                    }

                    args = new object[] { person };
                    break;

                case "Person_Loaded":
                    if (!AvailableAddinMethods.Person_Loaded)
                    {
                        return;
                    }

                    args = new object[] { person };
                    break;

                case "Person_Updating":
                    if (!AvailableAddinMethods.Person_Updating)
                    {
                        return;
                    }

                    args = new object[] { person };
                    break;

                case "Person_Closed":
                    if (!AvailableAddinMethods.Person_Closed)
                    {
                        return;
                    }

                    args = new object[] { person };
                    break;

                case "Person_Removing":
                    if (!AvailableAddinMethods.Person_Removing)
                    {
                        return;
                    }

                    // Removing passes the group rather than the person, so the plug-in's
                    // Person_Removing must take a Grp.
                    args = new object[] { grp };
                    break;

                case "Person_ButtonClicked":
                    if (!AvailableAddinMethods.Person_ButtonClicked)
                    {
                        return;
                    }
                    // The property name travels as a second argument, so Person_ButtonClicked must
                    // take two parameters in this order.
                    args = new object[] { person, propertyName };
                    break;

            }
            InvokeMethod(invokeName, args);
        }

        /// <summary>
        /// Mirrors CallAddin_Person: memo for most hooks, the group for Memo_Removing, and the memo
        /// plus property name for Memo_ButtonClicked.
        /// </summary>
        public void CallAddin_Memo(string invokeName, string propertyName, GroupMemo memo, Grp grp)
        {
            object[] args = null;

            switch (invokeName)
            {
                case "Memo_Added":
                    if (!AvailableAddinMethods.Memo_Added)
                    {
                        return;
                    }

                    args = new object[] { memo };
                    break;

                case "Memo_Loaded":
                    if (!AvailableAddinMethods.Memo_Loaded)
                    {
                        return;
                    }

                    args = new object[] { memo };
                    break;

                case "Memo_Updating":
                    if (!AvailableAddinMethods.Memo_Updating)
                    {
                        return;
                    }

                    args = new object[] { memo };
                    break;

                case "Memo_Closed":
                    if (!AvailableAddinMethods.Memo_Closed)
                    {
                        return;
                    }

                    args = new object[] { memo };
                    break;

                case "Memo_Removing":
                    if (!AvailableAddinMethods.Memo_Removing)
                    {
                        return;
                    }

                    args = new object[] { grp };
                    break;

                case "Memo_ButtonClicked":
                    if (!AvailableAddinMethods.Memo_ButtonClicked)
                    {
                        return;
                    }
                    args = new object[] { memo, propertyName };
                    break;


            }
            InvokeMethod(invokeName, args);

        }

        /// <summary>
        /// Mirrors CallAddin_Person for InfoA items, with the group for InfoA_Removing and the item
        /// plus property name for InfoA_ButtonClicked.
        /// </summary>
        public void CallAddin_InfoA(string invokeName, string propertyName, InfoA infoA, Grp grp)
        {
            object[] args = null;

            switch (invokeName)
            {
                case "InfoA_Added":
                    if (!AvailableAddinMethods.InfoA_Added)
                    {
                        return;
                    }

                    args = new object[] { infoA };
                    break;

                case "InfoA_Loaded":
                    if (!AvailableAddinMethods.InfoA_Loaded)
                    {
                        return;
                    }

                    args = new object[] { infoA };
                    break;

                case "InfoA_Updating":
                    if (!AvailableAddinMethods.InfoA_Updating)
                    {
                        return;
                    }

                    args = new object[] { infoA };
                    break;

                case "InfoA_Closed":
                    if (!AvailableAddinMethods.InfoA_Closed)
                    {
                        return;
                    }

                    args = new object[] { infoA };
                    break;

                case "InfoA_Removing":
                    if (!AvailableAddinMethods.InfoA_Removing)
                    {
                        return;
                    }

                    args = new object[] { grp };
                    break;

                case "InfoA_ButtonClicked":
                    if (!AvailableAddinMethods.InfoA_ButtonClicked)
                    {
                        return;
                    }
                    args = new object[] { infoA, propertyName };
                    break;

            }
            InvokeMethod(invokeName, args);

        }
        /// <summary>
        /// Mirrors CallAddin_Person for InfoB items, with the group for InfoB_Removing and the item
        /// plus property name for InfoB_ButtonClicked.
        /// </summary>
        public void CallAddin_InfoB(string invokeName, string propertyName, InfoB infoB, Grp grp)
        {
            object[] args = null;

            switch (invokeName)
            {
                case "InfoB_Added":
                    if (!AvailableAddinMethods.InfoB_Added)
                    {
                        return;
                    }

                    args = new object[] { infoB };
                    break;

                case "InfoB_Loaded":
                    if (!AvailableAddinMethods.InfoB_Loaded)
                    {
                        return;
                    }

                    args = new object[] { infoB };
                    break;

                case "InfoB_Updating":
                    if (!AvailableAddinMethods.InfoB_Updating)
                    {
                        return;
                    }

                    args = new object[] { infoB };
                    break;

                case "InfoB_Closed":
                    if (!AvailableAddinMethods.InfoB_Closed)
                    {
                        return;
                    }

                    args = new object[] { infoB };
                    break;

                case "InfoB_Removing":
                    if (!AvailableAddinMethods.InfoB_Removing)
                    {
                        return;
                    }

                    args = new object[] { grp };
                    break;

                case "InfoB_ButtonClicked":
                    if (!AvailableAddinMethods.InfoB_ButtonClicked)
                    {
                        return;
                    }
                    args = new object[] { infoB, propertyName };
                    break;

            }
            InvokeMethod(invokeName, args);

        }

        /// <summary>
        /// Only the three listed names are gated by flags; any other name falls through and is
        /// invoked with the list anyway.
        /// </summary>
        public void CallAddin_GroupList(string invokeName, List<Grp> grpList)
        {
            switch (invokeName)
            {
                case "GroupList_Process":
                    if (!AvailableAddinMethods.GroupList_Process)
                    {
                        return;
                    }
                    break;
                case "GroupList_Adding":
                    if (!AvailableAddinMethods.GroupList_Adding)
                    {
                        return;
                    }
                    break;
                case "GroupList_Removing":
                    if (!AvailableAddinMethods.GroupList_Removing)
                    {
                        return;
                    }
                    break;
            }
            // The list is one argument and the plug-in gets the same List instance, so items it
            // adds or removes are seen by the caller after the call.
            InvokeMethod(invokeName, new object[] { grpList });
        }

        /// <summary>
        /// Only MemoList_Adding is gated by a flag; every other name goes straight to InvokeMethod
        /// with both lists.
        /// </summary>
        public void CallAddin_MemoList(string invokeName, List<GroupMemo> memoList, List<Grp> grpList)
        {
            switch (invokeName)
            {
                case "MemoList_Adding":
                    if (!AvailableAddinMethods.MemoList_Adding)
                    {
                        return;
                    }
                    break;
            }
            // The memo list comes first and the group list second, so the plug-in method's
            // parameters must follow that order.
            InvokeMethod(invokeName, new object[] { memoList, grpList });
        }

        /// <summary>
        /// Gated like CallAddin_GroupList, but passes the person list and the group list as two
        /// arguments.
        /// </summary>
        public void CallAddin_PersonList(string invokeName, List<Person> personList, List<Grp> grpList)
        {
            switch (invokeName)
            {
                case "PersonList_Process":
                    if (!AvailableAddinMethods.PersonList_Process)
                    {
                        return;
                    }
                    break;
                case "PersonList_Adding":
                    if (!AvailableAddinMethods.PersonList_Adding)
                    {
                        return;
                    }
                    break;
                case "PersonList_Removing":
                    if (!AvailableAddinMethods.PersonList_Removing)
                    {
                        return;
                    }
                    break;
            }
            InvokeMethod(invokeName, new object[] { personList, grpList });
        }

        /// <summary>
        /// Gated like CallAddin_GroupList, but passes the InfoA list and the group list as two
        /// arguments.
        /// </summary>
        public void CallAddin_InfoAList(string invokeName, List<InfoA> infoAList, List<Grp> grpList)
        {
            switch (invokeName)
            {
                case "InfoAList_Process":
                    if (!AvailableAddinMethods.InfoAList_Process)
                    {
                        return;
                    }
                    break;
                case "InfoAList_Adding":
                    if (!AvailableAddinMethods.InfoAList_Adding)
                    {
                        return;
                    }
                    break;
                case "InfoAList_Removing":
                    if (!AvailableAddinMethods.InfoAList_Removing)
                    {
                        return;
                    }
                    break;
            }
            InvokeMethod(invokeName, new object[] { infoAList, grpList });
        }

        /// <summary>
        /// Gated like CallAddin_GroupList, but passes the InfoB list and the group list as two
        /// arguments.
        /// </summary>
        public void CallAddin_InfoBList(string invokeName, List<InfoB> infoBList, List<Grp> grpList)
        {
            switch (invokeName)
            {
                case "InfoBList_Process":
                    if (!AvailableAddinMethods.InfoBList_Process)
                    {
                        return;
                    }
                    break;
                case "InfoBList_Adding":
                    if (!AvailableAddinMethods.InfoBList_Adding)
                    {
                        return;
                    }
                    break;
                case "InfoBList_Removing":
                    if (!AvailableAddinMethods.InfoBList_Removing)
                    {
                        return;
                    }
                    break;
            }
            InvokeMethod(invokeName, new object[] { infoBList, grpList });
        }

        /// <summary>
        /// Calls the named member on obj through the default binder, which matches both the name
        /// and the argument types; a plug-in method with other parameter types is not found.
        /// </summary>
        private void InvokeMethod(string invokeName, object[] args)
        {
            try
            {
                type.InvokeMember(invokeName, BindingFlags.InvokeMethod, null, obj, args);
            }
            catch (TargetInvocationException ex)
            {
                // TargetInvocationException wraps an exception thrown inside the plug-in method,
                // so this message reports a failure within the hook itself.
                MessageEx.Show($"{AssemblyName}の{invokeName}で、エラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                // Any other exception, such as no matching method, means the call never reached
                // the plug-in; it is reported and swallowed, so the host carries on.
                MessageEx.Show($"{AssemblyName}の{invokeName}を呼び出す時に、エラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void Setting(string invokeName)
        {
            // One null argument, so the named setting method must take exactly one parameter that
            // can accept null.
            object[] args = new object[1];

            try
            {
                type.InvokeMember(invokeName, BindingFlags.InvokeMethod, null, obj, args);
            }
            catch (TargetInvocationException ex)
            {
                // Unlike InvokeMethod, the exception text goes into the message string itself, and
                // the hook name is not mentioned.
                MessageEx.Show(string.Format("{0}で、エラーが発生しました。\r\n{1}", AssemblyName, ex.ToString()));
            }
            catch (Exception ex)
            {
                MessageEx.Show(string.Format("{0}を呼び出す時に、エラーが発生しました。\r\n{1}", AssemblyName, ex.ToString()));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills the name when it is left out; the setters above pass it
        /// explicitly with nameof.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            // ?. skips raising when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }

    /// <summary>
    /// One entry per attribute-marked plug-in method, filled by GetMethodData and shown through
    /// MethodDataList.
    /// </summary>
    public class MethodData : INotifyPropertyChanged
    {
        private string methodName;
        private string title;
        private string description;
        /// <summary>
        /// isMenuItem is the backing field of CanExecute.
        /// </summary>
        private bool isMenuItem;
        private AddinTarget target;

        public string MethodName
        {
            get { return methodName; }
            set
            {
                methodName = value;
                OnPropertyChanged(nameof(MethodName));
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public bool CanExecute
        {
            get { return isMenuItem; }
            set
            {
                isMenuItem = value;
                OnPropertyChanged(nameof(CanExecute));
            }
        }

        /// <summary>
        /// Plain auto-property, so unlike the other properties it raises no PropertyChanged when
        /// set.
        /// </summary>
        public bool IsAvailable { get; set; } = true;

        public AddinTarget Target
        {
            get { return target; }
            set
            {
                target = value;
                OnPropertyChanged(nameof(Target));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }
}
