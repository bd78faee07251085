/*
 * Keeps one shared instance holding the column setup of each data grid: which terms each grid
 * shows and in what order. The constructor fills fixed lookup data, namely the sort-type labels
 * and five term-list sets. Load must run before DisplaySetDict has content; it fills the
 * dictionary from JSON in the Configs row named "DisplaySetting", or from default term orders in
 * SettingInfo when that value is empty. GetDisplaySetDict hands out one set per grid type, and
 * Save writes the whole dictionary back as JSON. IsLoadSuccess ties the two, since Save refuses to
 * write unless the last Load succeeded.
 */
using Prisarix.DB;
using Prisarix.GUITools;
using Prisarix.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Windows;

namespace Prisarix.Category
{
    public class DisplaySetting
    {
        #region シングルトンパターン
        //シングルトンパターン
        // 唯一のインスタンス
        private static readonly DisplaySetting instance = new DisplaySetting();

        // プロパティを経由して返します。
        // このプロパティが Singleton パターンです
        public static DisplaySetting Instance => instance;

        /// <summary>
        /// Private, so the static field above is the only instance, and the fixed tables are built
        /// exactly once when it is created.
        /// </summary>
        private DisplaySetting() 
        {
            InitilizeTableSetting();
        } 

        #endregion

        /// <summary>
        /// Set false at the start of Load and true only when Load finishes without an exception;
        /// Save checks it.
        /// </summary>
        public bool IsLoadSuccess { get; set; }

        public List<TermListSet> TermListSetList { get; } = new List<TermListSet>();

        /// <summary>
        /// Keyed by the int value of a DisplayDataGridTypes member, because GetDisplaySetDict looks
        /// sets up by casting the grid type to int.
        /// </summary>
        public Dictionary<int, DisplaySet> DisplaySetDict { get; set; } = new Dictionary<int, DisplaySet>();

        public Dictionary<DisplayTermSortTypes, string> DisplayTermSortTypeDic { get; set; } = new Dictionary<DisplayTermSortTypes, string>();

        /// <summary>
        /// TermListSetを初期化する。
        /// </summary>
        public void InitilizeTableSetting()
        {
            DisplayTermSortTypeDic.Add(DisplayTermSortTypes.Order, "指定順");
            DisplayTermSortTypeDic.Add(DisplayTermSortTypes.DateAscend, "日付1昇順");
            DisplayTermSortTypeDic.Add(DisplayTermSortTypes.DateDescend, "日付1降順");
            // Five sets, ids 1 to 5, one each for Group, Person, Memo, InfoA and InfoB.
            TermListSetList.Add(new TermListSet()
            {
                Id = 1,
                TableType = TargetTableType.Group,
                Title = "家団体用語",
            });

            TermListSetList.Add(new TermListSet()
            {
                Id = 2,
                TableType = TargetTableType.Person,
                Title = "個人用語",
            });

            TermListSetList.Add(new TermListSet()
            {
                Id = 3,
                TableType = TargetTableType.Memo,
                Title = "履歴用語",
            });

            TermListSetList.Add(new TermListSet()
            {
                Id = 4,
                TableType = TargetTableType.InfoA,
                Title = "情報A用語",
            });

            TermListSetList.Add(new TermListSet()
            {
                Id = 5,
                TableType = TargetTableType.InfoB,
                Title = "情報B用語",
            });
        }

        /// <summary>
        /// 設定が存在しない場合(最初の起動)に、設定情報を初期化する。
        /// </summary>
        private void InitilizeDisplaySetDictOnFirsttime()
        {
            // Clearing first means any partial content is replaced by exactly the eight default
            // sets below.
            DisplaySetDict.Clear();
            List<DisplayTerm> groupDisplayTermList = GetDisplayTermList(SettingInfo.GetInstance.GroupListTerm標準表示順);
            List<DisplayTerm> personDisplayTermList = GetDisplayTermList(SettingInfo.GetInstance.PersonListTerm標準表示順);
            // Grids 2, 4 and 5 get these extended lists with No and 代表姓名 appended, while grids 6,
            // 8 and 9 get the plain lists. Each extended list is a new list, but it holds the same
            // DisplayTerm objects, so in memory a change to a shared item shows in both sets.
            List<DisplayTerm> personInGroupDetailDisplayTermList = AddGrpNoName(personDisplayTermList);
            List<DisplayTerm> infoADisplayTermList = GetDisplayTermList(SettingInfo.GetInstance.InfoAListTerm標準表示順);
            List<DisplayTerm> infoAInGroupDetailDisplayTermList = AddGrpNoName(infoADisplayTermList);
            List<DisplayTerm> infoBDisplayTermList = GetDisplayTermList(SettingInfo.GetInstance.InfoBListTerm標準表示順);
            List<DisplayTerm> infoBInGroupDetailDisplayTermList = AddGrpNoName(infoBDisplayTermList);

            // Memo terms come straight from AllTermsList: Type 3, SubType equal to 団体履歴表示 as int,
            // a CtrlType that is not an empty string, sorted by 順番, and then numbered from 1.
            List<DisplayTerm> memoDisplayTermList = GetDisplayTermList(SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 3 && x.SubType == (int)SettingInfo.GetInstance.団体履歴表示 && x.CtrlType != "").OrderBy(x => x.順番).ToList());

            //グループリスト用の用語一覧
            DisplaySetDict.Add(1, new DisplaySet()
            {
                Id = 1,
                DisplayDataGridType = DisplayDataGridTypes.GroupList,
                TableType = TargetTableType.Group,
                Title = "家団体リスト",
                DisplayTermList = groupDisplayTermList,
            });

            //個人グループリスト用の用語一覧
            DisplaySetDict.Add(2, new DisplaySet()
            {
                Id = 2,
                DisplayDataGridType = DisplayDataGridTypes.PersonList,
                TableType = TargetTableType.Person,
                Title = "個人リスト",
                DisplayTermList = personInGroupDetailDisplayTermList,
            });

            //情報Aグループリスト用の用語一覧
            DisplaySetDict.Add(4, new DisplaySet()
            {
                Id = 4,
                DisplayDataGridType = DisplayDataGridTypes.InfoAList,
                TableType = TargetTableType.InfoA,
                Title = "情報Aリスト",
                DisplayTermList = infoAInGroupDetailDisplayTermList,
            });

            //情報Bグループリスト用の用語一覧
            DisplaySetDict.Add(5, new DisplaySet()
            {
                Id = 5,
                DisplayDataGridType = DisplayDataGridTypes.InfoBList,
                TableType = TargetTableType.InfoB,
                Title = "情報Bリスト",
                DisplayTermList = infoBInGroupDetailDisplayTermList,
            });

            //家団体詳細(個人リスト)用の用語一覧
            DisplaySetDict.Add(6, new DisplaySet()
            {
                Id = 6,
                DisplayDataGridType = DisplayDataGridTypes.PersonListInGroupDetail,
                TableType = TargetTableType.Person,
                Title = "個人リスト in 家団体",
                DisplayTermList = personDisplayTermList,
            });

            //家団体詳細(履歴リスト)用の用語一覧
            DisplaySetDict.Add(7, new DisplaySet()
            {
                Id = 7,
                DisplayDataGridType = DisplayDataGridTypes.MemoListInGroupDetail,
                TableType = TargetTableType.Memo,
                Title = "履歴リスト in 家団体",
                DisplayTermList = memoDisplayTermList,
            });

            //家団体詳細(情報Aリスト)用の用語一覧
            DisplaySetDict.Add(8, new DisplaySet()
            {
                Id = 8,
                DisplayDataGridType = DisplayDataGridTypes.InfoAListInGroupDetail,
                TableType = TargetTableType.InfoA,
                Title = "情報Aリスト in 家団体",
                DisplayTermList = infoADisplayTermList,
            });

            //家団体詳細(情報Bリスト)用の用語一覧
            DisplaySetDict.Add(9, new DisplaySet()
            {
                Id = 9,
                DisplayDataGridType = DisplayDataGridTypes.InfoBListInGroupDetail,
                TableType = TargetTableType.InfoB,
                Title = "情報Bリスト in 家団体",
                DisplayTermList = infoBDisplayTermList,
            });
        }

        /// <summary>
        /// 選択済みの用語一覧から、DisplayTerm用語一覧を取得する。
        /// </summary>
        private List<DisplayTerm> GetDisplayTermList(List<Term> termList)
        {
            List<DisplayTerm> displayTermList = new List<DisplayTerm>();

            int order = 1;
            foreach (Term term in termList)
            {
                DisplayTerm displayTerm = new DisplayTerm()
                {
                    TermID = term.ID,
                    Term = term,
                    Order = order,
                    Path = term.Path,
                    Title = term.用語,
                };

                displayTermList.Add(displayTerm);
                order++;
            }

            return displayTermList;
        }

        /// <summary>
        /// 家団体No.＆代表姓名の表示を追加する。
        /// </summary>
        private List<DisplayTerm> AddGrpNoName(List<DisplayTerm> displayTermList)
        {
            List<DisplayTerm> termList = new List<DisplayTerm>(displayTermList);

            // First throws InvalidOperationException if no Type 2 term has the output name "No".
            // Here that exception escapes, then Load's catch reports it.
            Term noTerm = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 2 && x.出力用名称 == "No").First();
            termList.Add(new DisplayTerm()
            {
                Path = "Grp.No",
                Title = "No",
                Term = noTerm,
                TermID = noTerm.ID,
                Order = termList.Count() + 1,
            });

            Term grpNameTerm = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 2 && x.出力用名称 == "代表姓名").First();
            termList.Add(new DisplayTerm()
            {
                Path = "Grp.代表姓名",
                Title = "代表姓名",
                Term = grpNameTerm,
                TermID = grpNameTerm.ID,
                Order = termList.Count() + 1,
            });

            return termList;
        }

        /// <summary>
        /// 指定したグリッドのDisplaySetを返す。
        /// </summary>
        public DisplaySet GetDisplaySetDict(DisplayDataGridTypes displayDataGridType)
        {
            // Before Load has filled anything, callers get a blank set with an empty term list
            // instead of a missing-key error.
            if (DisplaySetDict.Count == 0)
            {
                //空のリストを返す
                return new DisplaySet()
                {
                    DisplayTermList = new List<DisplayTerm>(),
                };
            }

            return DisplaySetDict[(int)displayDataGridType];
        }

        /// <summary>
        /// DBから用語 設定情報を読みます。
        /// 値が空の場合、初回簡易だと判断して、表示設定を初期化する。
        /// </summary>
        public bool Load()
        {
            // Reset first, so a failed Load leaves IsLoadSuccess false and Save then refuses to
            // write.
            IsLoadSuccess = false;
            Dictionary<int, DisplaySet> deserializedDisplaySetDict;

            string text = "";
            try
            {
                using (PrisarixEntities db = PrisarixEntities.Create())
                {
                    // First throws if no Configs row has the name "DisplaySetting". The catch
                    // below shows that error and returns false.
                    text = db.Configs.Where(x => x.名前 == "DisplaySetting").First().値;
                    
                    // An empty or null value is read as first start, and the defaults are built
                    // from SettingInfo.
                    if(string.IsNullOrEmpty(text))
                    {
                        //値が空の場合、初回簡易だと判断して、表示設定を初期化する。
                        InitilizeDisplaySetDictOnFirsttime();
                    }
                    else
                    {
                        //値がある場合は、その値で復元する。
                        deserializedDisplaySetDict = JsonSerializer.Deserialize<Dictionary<int, DisplaySet>>(text);
                        //termだけ、JSONに保存できなかったので、ここで、復元する。
                        foreach (int id in deserializedDisplaySetDict.Keys.ToList())
                        {
                            foreach (DisplayTerm item in deserializedDisplaySetDict[id].DisplayTermList)
                            {
                                item.Term = SettingInfo.GetInstance.AllTermsList.Find(x => x.ID == item.TermID);
                            }
                        }
                        // The live dictionary is replaced only after every term has been restored,
                        // so a failure partway leaves the previous content in place.
                        DisplaySetDict = deserializedDisplaySetDict;
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text in a dialog, so no exception from loading reaches
                // the caller; it only sees false.
                MessageEx.ShowDialog("リスト項目 設定を読み込む時に、エラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            IsLoadSuccess = true;
            return true;
        }

        /// <summary>
        /// DBに用語 設定情報を保存します。
        /// </summary>
        public bool Save()
        {
            if(IsLoadSuccess == false)
            {
                return false;
            }

            Dictionary<int, DisplaySet> saveData = DisplaySetDict;

            var option = new JsonSerializerOptions()
            {
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
            };

            string saveString = JsonSerializer.Serialize(saveData, option);
            try
            {
                using (PrisarixEntities db = PrisarixEntities.Create())
                {
                    // Overwrites the value of the existing row in place; this requires that the
                    // row named "DisplaySetting" already exists.
                    db.Configs.Where(x => x.名前 == "DisplaySetting").First().値 = saveString;
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("リスト項目 設定を保存しようとしましたが、エラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            return true;
        }


    }

    /// <summary>
    /// One grid's setup: its id, title, grid type, source table and ordered columns. It is also the
    /// unit stored per key in the saved JSON.
    /// </summary>
    public class DisplaySet
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public DisplayDataGridTypes DisplayDataGridType {get; set; }

        public TargetTableType TableType { get; set; }

        /// <summary>
        /// Starts as an empty list, so a DisplaySet built without a term list still has a list that
        /// can be enumerated.
        /// </summary>
        public List<DisplayTerm> DisplayTermList { get; set; } = new List<DisplayTerm>();
    }

    /// <summary>
    /// Pairs a source table with a title for a term list. The constructor creates the five
    /// instances held in TermListSetList.
    /// </summary>
    public class TermListSet
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public TargetTableType TableType { get; set; }
    }
}
