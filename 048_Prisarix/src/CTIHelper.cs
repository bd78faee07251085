/*
 * Connects the CTI module to the main application. Start gives this instance to CTI.CTIMain and
 * may open the WCF host. GetData turns a caller's number into notification records by searching
 * people and groups. AfterPopup, ShowData and ShowNotifyFromCTIHelper then act on those records.
 * Every displayed field in GetData is built by Utils.ReplaceGrpPersonField from expressions in
 * SettingInfo, so the shown text depends on those settings. The database context is kept in a
 * field and replaced at the start of each GetData call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace Prisarix
{
    public class CTIHelper
    {
        /// <summary>
        /// MainWindow
        /// </summary>
        public MainWindow mainWindow { get; set; }

        /// <summary>
        /// GetData replaces this context on every call, and no other member here uses it.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        public CTIHelper()
        {
        }

        public void Start(bool Is接続開始 = false)
        {
            // Registered before StartCTI, so CTIMain already holds this instance while it starts.
            CTI.CTIMain.CtiHelperClass = this;
            CTI.CTIMain.StartCTI(Is接続開始);

            // Evaluates as (Setting exists and IsStartup) or Is接続開始, so an explicit connection
            // start opens the WCF host even when Setting is null.
            if (CTI.CTIMain.Setting != null && CTI.CTIMain.Setting.IsStartup || Is接続開始)
            {
                StartWCF();
            }
        }

        public void CloseCTI()
        {
            //終了メソッドの呼び出し
            CTI.CTIMain.DisconnectAllCTI(true);
        }

        public void ShowMainWindow()
        {
            CTI.CTIMain.ShowMainWindow();
        }

        public List<CTI.NotifyData> GetData(string 発信者電話番号)
        {
            // Recreating the context means each lookup starts without entities tracked by earlier
            // lookups, so rows changed elsewhere since the last call are read fresh from the
            // database.
            context.Dispose();
            context = PrisarixEntities.Create();

            var 電話番号 = Utils.GetdigitFromString(発信者電話番号);

            List<CTI.NotifyData> list = new List<CTI.NotifyData>();
            // Only a non-empty extracted number from a caller other than "Anonymous" is searched.
            // A "Coin..." value reaches the Coin branch only when extraction yields an empty
            // string, and any other such value falls to the blank entry. When the search matches
            // nothing, the returned list is empty.
            if (発信者電話番号 != "Anonymous" && 電話番号 != "")
            {
                // 個人の処理
                var persons = (from x in context.People where x.個人検索インデックス.Contains(電話番号) select x).ToList();
                if (persons.Count != 0)
                {
                    foreach (var item in persons)
                    {
                        var nd = new CTI.NotifyData();

                        nd.GrpID = item.GroupID;
                        nd.PersonID = item.ID;
                        nd.家団体個人 = "個人";
                        nd.No = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionNoByPerson, item.Grp, item).Trim();
                        nd.名前 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionName2ByPerson, item.Grp, item).Trim();
                        // Members of a 団体 are titled with the Name1 expression instead of Name2.
                        if (item.Grp.団体種別 == "団体")
                        {
                            nd.名前 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionName1ByPerson, item.Grp, item).Trim();
                        }
                        nd.個人分類 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionPersonCategoryByPerson, item.Grp, item).Trim();
                        nd.団体分類 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionGroupCategoryByPerson, item.Grp, item).Trim();
                        nd.団体名 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionGroupNameByPerson, item.Grp, item).Trim();
                        nd.表示住所 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionAddressByPerson, item.Grp, item).Trim();
                        nd.発信者電話番号 = 発信者電話番号;
                        // Only person entries set Type; group entries keep its default value.
                        nd.Type = CTI.Models.TitleClickMethods.個人情報開く;

                        list.Add(nd);
                    }
                }
                // 家団体の処理
                var groups = (from x in context.Grps where x.団体検索インデックス.Contains(電話番号) select x).ToList();
                if (groups.Count != 0)
                {
                    foreach (var item in groups)
                    {
                        // The first member by 順番 supplies the person fields for the group
                        // expressions; it is null when the group has no members.
                        var person = item.People?.OrderBy(x => x.順番).FirstOrDefault();
                        var nd = new CTI.NotifyData();

                        nd.GrpID = item.ID;
                        nd.家団体個人 = "家団体";
                        nd.No = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionNoByGroup, item, person).Trim();
                        // A 団体 with neither name set, or a non-団体 group with no representative,
                        // gets a placeholder. A single-member group uses Name2. Any other member
                        // count uses Name3, optionally followed by the remaining members.
                        if (item.団体種別 == "団体")
                        {
                            if (item.団体名 == "" && item.代表姓名 == "")
                            {
                                nd.名前 = "団体名・個人名 未設定";
                            }
                            else
                            {
                                nd.名前 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionName1ByGroup, item, person).Trim();
                            }
                        }
                        else
                        {
                            if (item.代表姓名 == "")
                            {
                                nd.名前 = "個人名 未設定";
                            }
                            else
                            {
                                if (item.People.Count == 1)
                                {
                                    nd.名前 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionName2ByGroup, item, person).Trim();
                                }
                                else
                                {
                                    nd.名前 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionName3ByGroup, item, person).Trim();
                                    if (SettingInfo.GetInstance.IsAvailableCTINotifyNameWithPerson)
                                    {
                                        var people = item.People.OrderBy(x => x.順番).ToList();
                                        var peopleCount = people.Count();
                                        var personName = people.First().姓;

                                        var format = SettingInfo.GetInstance.CTIExpressionName4ByGroup;
                                        // Example with member surnames 山田, 山田, 鈴木 in 順番 order.
                                        // Name3 already covers the first 山田. The second 山田 matches
                                        // the first member's surname, so the surname tokens are
                                        // removed from Name4. 鈴木 uses Name4 unchanged. Surnames
                                        // are compared only with the first member, not with the
                                        // previous one.
                                        for (int i = 1; i < peopleCount; i++) // 初めの一人は3にて置換済み
                                        {
                                            var personFormat = format;
                                            if (personName == people[i].姓)
                                            {
                                                personFormat = format.Replace("<<姓>>", "").Replace("<<姓フリガナ>>", "");
                                            }
                                            // TrimEnd leaves any leading separator written in
                                            // Name4, which keeps the appended names apart.
                                            nd.名前 += Utils.ReplaceGrpPersonField(personFormat, item, people[i]).TrimEnd();
                                        }
                                    }
                                }
                            }
                        }
                        nd.個人分類 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionPersonCategoryByGroup, item, person).Trim();
                        nd.団体分類 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionGroupCategoryByGroup, item, person).Trim();
                        nd.団体名 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionGroupNameByGroup, item, person).Trim();
                        nd.表示住所 = Utils.ReplaceGrpPersonField(SettingInfo.GetInstance.CTIExpressionAddressByGroup, item, person).Trim();
                        nd.発信者電話番号 = 発信者電話番号;

                        list.Add(nd);
                    }
                }
            }
            else if (発信者電話番号 == "Anonymous")
            {
                var nd = new CTI.NotifyData();
                nd.家団体個人 = "";
                nd.No = "";
                nd.名前 = "非通知";
                nd.個人分類 = "";
                nd.団体分類 = "";
                nd.団体名 = "";
                nd.表示住所 = "";
                nd.発信者電話番号 = "非通知";

                list.Add(nd);
            }
            else if (発信者電話番号.StartsWith("Coin"))
            {
                var nd = new CTI.NotifyData();
                nd.家団体個人 = "";
                nd.No = "";
                nd.名前 = "公衆電話";
                nd.個人分類 = "";
                nd.団体分類 = "";
                nd.団体名 = "";
                nd.表示住所 = "";
                nd.発信者電話番号 = "公衆電話";

                list.Add(nd);
            }
            else
            {
                // The raw caller number is kept, and all other fields are empty.
                var nd = new CTI.NotifyData();
                nd.家団体個人 = "";
                nd.No = "";
                nd.名前 = "";
                nd.個人分類 = "";
                nd.団体分類 = "";
                nd.団体名 = "";
                nd.表示住所 = "";
                nd.発信者電話番号 = 発信者電話番号;

                list.Add(nd);
            }

            return list;
        }

        public void AfterPopup(CTI.NotifyData nofityDataObj)
        {
            try
            {
                // Entries without GrpID (anonymous, payphone, or not searched) return at once.
                // Person entries carry their group's ID, so their memo goes to that group.
                var 団体ID = nofityDataObj.GrpID;
                if (団体ID == null)
                {
                    return;
                }

                if (SettingInfo.GetInstance.IsEnabledAutoRecordIncomingOfCTI)
                {
                    // メモに着信を記録する
                    Utils.CreateGroupMemo((int)団体ID);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in a message box instead of being thrown to the caller.
                MessageEx.Show("電話着信を履歴に追加しようとしましたが、エラーが発生しました。", ex.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        public void ShowData(int GrepID)
        {
            // The cast on the next line expects contentFrame1 to hold a GroupList once
            // Show団体リストPage has run. 移動前登録確認 is called on that page before the detail for GrepID
            // is opened.
            mainWindow.Show団体リストPage();
            (mainWindow.contentFrame1.Content as GroupList).移動前登録確認();

            Utils.ShowGroupRecordDetail(GrepID, mainWindow);
        }

        public void StartWCF()
        {
            WCFHelper.StartWCPServiceHost();
        }

        public void CloseWCF()
        {
            WCFHelper.CloseServiceHost();
        }

        public void InvokeTest()
        {
        }

        public void test(CTIHelper ctiHelperClass)
        {
            var method = ctiHelperClass.GetType().GetMethod("Test1");

            method.Invoke(ctiHelperClass, new[] { "aaaaa" });
        }

        public void Test1 (string arg)
        {}

        public void ShowNotifyFromCTIHelper(
            CTI.NotifyData item, 
            string 対象電話番号, 
            System.Windows.Media.Color color,
            int PopupShowTime, 
            bool IsPlaySound, 
            List<CTI.NotifyItem> notifyItemList)
        {
            // Each popup gets its own STA thread running a Dispatcher loop, so the window is
            // created and serviced off the caller's thread. WPF windows need an STA thread, and
            // Dispatcher.Run keeps this thread alive for as long as the loop runs.
            System.Threading.Thread t = new System.Threading.Thread(delegate () {
                var ct = new CTI.NotifyWindow()
                {
                    NoftifyDataShow = item,
                    発信者電話番号 = item.発信者電話番号,
                    受信側電話番号 = 対象電話番号,
                    Color = color,
                    PopupShowTime = PopupShowTime,
                    IsPlaySound = IsPlaySound,
                    NotifyItemList = notifyItemList,
                };
                ct.Show();
                System.Windows.Threading.Dispatcher.Run();
            });

            t.SetApartmentState(System.Threading.ApartmentState.STA);
            // As a background thread, an open popup does not keep the process running at exit.
            t.IsBackground = true;
            t.Start();
        }

        public void ShowNotifyFromCTIHelperString (string arg)
        {
            // Uses the same threading as ShowNotifyFromCTIHelper, but the window keeps its default
            // property values.
            System.Threading.Thread t = new System.Threading.Thread(delegate ()
            {
                var ct = new CTI.NotifyWindow();
                ct.Show();
                System.Windows.Threading.Dispatcher.Run();
            });

            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }
    }
}
