/*
 * Backs the era selection window. It loads one person's record by Id into its own PrisarixEntities
 * context and exposes the era, year, month, day and unknown flags as change-notifying properties
 * for binding. It writes them back when asked. EraTgt, compared with "Birthday" and "Obit" in both
 * the constructor and SetWarekiAndGregorianToKozin, decides whether the birth or the death fields
 * are read and written. Era rows come from an embedded CSV that is parsed into a static list
 * shared by all instances, and SetEraHistoricalPeriodList filters that list by period name into
 * the bound collection. Dispose releases the context that the constructor created.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using DryIoc;
using Prisarix.Core.Utils;
using Microsoft.EntityFrameworkCore;
using Prisarix.Evmeto.Resource;

namespace Prisarix.Evmeto.EraSelector
{
    /// <summary>
    /// 元号選択Window定義クラス Model部
    /// </summary>
    public class EraSelectorMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// 和暦の年情報
        /// </summary>
        private int? _selectedWarekiYear = null;
        /// <summary>
        /// 和暦の日情報
        /// </summary>
        private int? _selectedWarekiDay = null;
        /// <summary>
        /// 生年不詳チェックされているか否か
        /// </summary>
        private bool _isUnknownWarekiYear = false;
        /// <summary>
        /// 月不詳チェックされているか否か
        /// </summary>
        private bool _isUnknownWarekiMonth = false;
        /// <summary>
        /// 日不詳チェックされているか否か
        /// </summary>
        private bool _isUnknownWarekiDay = false;

        /// <summary>
        /// ICombinationMain
        /// </summary>
        public ICombinationMain CombinationMain { get; set; }
        /// <summary>
        /// 検索対象のInfoB
        /// </summary>
        public InfoInterface InfoB { get; set; }
        /// <summary>
        /// 検索対象フィールド
        /// </summary>
        public string EraTgt { get; set; }
        /// <summary>
        /// PrisarixEntities
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// 元号一覧のオリジナル
        /// </summary>
        private static readonly List<EraHistoricalPeriodItem> eraHistoricalPeriodItems = [];


        /// <summary>
        /// 時代区分ごとの開始年月日と終了年月日リスト
        /// </summary>
        private static List<EraHistoricalPeriodItem> EraHistoricalPeriodItems
        {
            get
            {
                // The cache is static, so the CSV is parsed on the first read across all
                // instances. While the list is still empty, which includes a CSV with no data
                // rows, each read parses it again.
                if (eraHistoricalPeriodItems.Count == 0)
                {
                    // InvariantCulture keeps number and DateOnly parsing independent of the
                    // machine's regional settings. With a header record, columns bind to
                    // EraHistoricalPeriodItem properties by header name, so renaming a property
                    // needs the same change in the CSV header.
                    CsvConfiguration csvConfiguration = new(CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = true,
                    };
                    string resourcePath = "Prisarix.Evmeto.Resource.Files.HistoricalPeriods.csv";
                    // The CSV is an embedded resource of the assembly that holds ReferenceOnly. If
                    // the name matches no resource, GetManifestResourceStream returns null and the
                    // StreamReader constructor throws.
                    using var stream = typeof(ReferenceOnly).Assembly.GetManifestResourceStream(resourcePath);
                    using StreamReader streamReader = new(stream);
                    using CsvReader csvReader = new(streamReader, csvConfiguration);
                    // GetRecords yields records lazily, so this loop must finish while the three
                    // readers are still open.
                    foreach (EraHistoricalPeriodItem record in csvReader.GetRecords<EraHistoricalPeriodItem>())
                    {
                        eraHistoricalPeriodItems.Add(record);
                    }
                }
                // Callers get the cached list itself, not a copy, so a change to it is seen by
                // every instance.
                return eraHistoricalPeriodItems;
            }
        }

        /// <summary>
        /// 元号 定義変更通知プロパティ 
        /// </summary>
        public string SelectedEra
        {
            get => _selectedEra;
            set => SetField(ref _selectedEra, value);
        }
        private string _selectedEra = "";

        /// <summary>
        /// 元号文字列表示 定義変更通知プロパティ
        /// </summary>
        public string SelectedEraText
        {
            get => _selectedEraText;
            set
            {
                // Writing the text also writes SelectedEra, so both hold the same value after a
                // write through this setter. Writing SelectedEra directly leaves the text
                // unchanged.
                SelectedEra = value;
                SelectedEra = value;
                SetField(ref _selectedEraText, value);
            }
        }
        private string _selectedEraText = "";

        /// <summary>
        /// 生年 定義変更通知プロパティ
        /// </summary>
        public int? SelectedWarekiYear
        {
            get => _selectedWarekiYear;
            set => SetField(ref _selectedWarekiYear, value);
        }
        // 変更通知プロパティ
        /// <summary>
        /// 生月 定義変更通知プロパティ
        /// </summary>
        public string SelectedWarekiMonth
        {
            get => _selectedWarekiMonth;
            set => SetField(ref _selectedWarekiMonth, value);
        }
        /// <summary>
        /// 生日 定義変更通知プロパティ
        /// </summary>
        public int? SelectedWarekiDay
        {
            get => _selectedWarekiDay;
            set => SetField(ref _selectedWarekiDay, value);
        }
        /// <summary>
        /// 生年不詳　定義変更通知プロパティ
        /// </summary>
        public bool IsUnknownWarekiYear
        {
            get => _isUnknownWarekiYear;
            set => SetField(ref _isUnknownWarekiYear, value);
        }
        /// <summary>
        /// 月不詳　定義変更通知プロパティ
        /// </summary>
        public bool IsUnknownWarekiMonth
        {
            get => _isUnknownWarekiMonth;
            set => SetField(ref _isUnknownWarekiMonth, value);
        }
        /// <summary>
        /// 日不詳　定義変更通知プロパティ
        /// </summary>
        public bool IsUnknownWarekiDay
        {
            get => _isUnknownWarekiDay;
            set => SetField(ref _isUnknownWarekiDay, value);
        }

        /// <summary>
        /// IDialogService
        /// </summary>
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// 時代区分のリスト
        /// </summary>
        public ObservableCollection<string> HistoricalPeriodList { get; set; } = [];
        /// <summary>
        /// 時代区分ごとの開始年月日と終了年月日リスト
        /// </summary>
        public ObservableCollection<EraHistoricalPeriodItem> EraHistoricalPeriodList { get; set; } = [];
        /// <summary>
        /// 時代区分ごとの対象元号リスト
        /// </summary>
        public ObservableCollection<string> FilterdEraList { get; set; } = [];
        /// <summary>
        /// 和暦の月情報
        /// </summary>
        private string _selectedWarekiMonth = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="combinationMain"></param>
        /// <param name="infoB"></param>
        /// <param name="eraTgt"></param>
        public EraSelectorMain(ICombinationMain combinationMain, InfoInterface infoB, string eraTgt)
        {
            // The dialog service is resolved from the container rather than passed in. The view
            // reads its WindowGuid and the view model uses it for error dialogs.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            CombinationMain = combinationMain;
            EraTgt = eraTgt;
            // The context is created before the lookup and belongs to this instance, so Dispose is
            // needed even when the constructor returns early.
            Context = new();
            //カレントのKozinInfoを検索する。
            InfoB? search = Context.InfoBs.Where(x => x.Id == infoB.Id).FirstOrDefault();
            // When no row has the given Id, construction stops here. InfoB stays null, and the
            // period, era and date lists stay empty.
            if (search is null)
            {
                return;
            }

            // InfoB is the entity loaded through this instance's context, not the object passed
            // in. SaveChanges on Context therefore covers the object that
            // SetWarekiAndGregorianToKozin later hands to KozinInfo.
            InfoB = search;
            KozinInfo kozin = new(InfoB);
            SetHistoricalPeriodList();
            // Reading EraHistoricalPeriodItems here also fills the static cache that
            // SetEraHistoricalPeriodList reads through the field. Only rows with IsEnable値一覧 set
            // add their Category to FilterdEraList, in CSV order.
            foreach (EraHistoricalPeriodItem era in EraHistoricalPeriodItems)
            {
                if (era.IsEnable値一覧)
                {
                    FilterdEraList.Add(era.Category);
                }
            }

            // EraTgt is matched exactly against "Birthday" and "Obit". Any other value leaves the
            // date properties at their defaults: empty strings, null numbers and false flags.
            if (eraTgt == "Birthday")
            {
                SelectedEraText = kozin.和暦_生_元号;
                SelectedWarekiYear = kozin.和暦_生_年;
                SelectedWarekiMonth = kozin.和暦_生_月;
                SelectedWarekiDay = kozin.和暦_生_日;
                // For the birthday target the unknown flags are set to false. Only the death-date
                // target loads them from the record.
                IsUnknownWarekiYear = false;
                IsUnknownWarekiMonth = false;
                IsUnknownWarekiDay = false;
            }
            else if (eraTgt == "Obit")
            {
                SelectedEraText = kozin.和暦_没_元号;
                SelectedWarekiYear = kozin.和暦_没_年;
                SelectedWarekiMonth = kozin.和暦_没_月;
                SelectedWarekiDay = kozin.和暦_没_日;
                IsUnknownWarekiYear = kozin.Is不詳没_年;
                IsUnknownWarekiMonth = kozin.Is不詳没_月;
                IsUnknownWarekiDay = kozin.Is不詳没_日;
            }
        }

        /// <summary>
        /// 時代区分リストをセットする
        /// </summary>
        private void SetHistoricalPeriodList()
        {
            // The first entry, "全て", is the value SetEraHistoricalPeriodList treats as no filter.
            // Each other name selects rows only if it equals the 時代 column of the CSV exactly.
            HistoricalPeriodList.Add("全て");
            HistoricalPeriodList.Add("飛鳥時代");
            HistoricalPeriodList.Add("奈良時代");
            HistoricalPeriodList.Add("平安時代");
            HistoricalPeriodList.Add("鎌倉時代");
            HistoricalPeriodList.Add("南北朝時代");
            HistoricalPeriodList.Add("室町時代");
            HistoricalPeriodList.Add("戦国時代");
            HistoricalPeriodList.Add("安土桃山時代");
            HistoricalPeriodList.Add("江戸時代");
            HistoricalPeriodList.Add("近代");
        }

        /// <summary>
        /// 時代区分毎の元号項目リストをセットする。
        /// </summary>
        /// <param name="historicalPeriod"></param>
        public void SetEraHistoricalPeriodList(string historicalPeriod)
        {
            // The collection is cleared first, so a null or empty period leaves it empty rather
            // than showing the previous period's rows.
            EraHistoricalPeriodList.Clear();
            if (string.IsNullOrEmpty(historicalPeriod))
            {
                return;
            }

            // Example: "全て" adds every cached row, while "江戸時代" adds only rows whose 時代 equals
            // that string, in CSV order. A name with no matching rows gives an empty list. Both
            // paths read the static field directly, so the property must have been read earlier,
            // as the constructor does after a successful lookup.
            if (historicalPeriod == "全て")
            {
                eraHistoricalPeriodItems.ForEach(item => { EraHistoricalPeriodList.Add(item); });
                return;
            }
            foreach (EraHistoricalPeriodItem item in eraHistoricalPeriodItems)
            {
                if (item.時代 == historicalPeriod)
                {
                    EraHistoricalPeriodList.Add(item);
                }
            }
        }

        /// <summary>
        /// 和暦と西暦の元号情報をKozinInfoへセットする。
        /// </summary>
        /// <returns></returns>
        public void SetWarekiAndGregorianToKozin()
        {
            // A new KozinInfo is built over InfoB. Its stored values are compared with the current
            // selections before anything is written.
            KozinInfo kozin = new(InfoB);
            if (EraTgt == "Birthday")
            {
                // For the birthday target only era, year, month and day are compared; the unknown
                // flags play no part. When all four match, the method returns without saving or
                // reloading.
                if (kozin.和暦_生_元号 == SelectedEraText && kozin.和暦_生_年 == SelectedWarekiYear && kozin.和暦_生_月 == SelectedWarekiMonth && kozin.和暦_生_日 == SelectedWarekiDay)
                {
                    //変更がなければ何もしない。
                    return;
                }
                kozin.和暦_生_元号 = SelectedEraText;
                kozin.和暦_生_年 = SelectedWarekiYear;
                kozin.和暦_生_月 = SelectedWarekiMonth;
                kozin.和暦_生_日 = SelectedWarekiDay;
                // Once the birth wareki values change, the birth z_ values are reset to null or
                // empty here, not recomputed.
                kozin.z_西暦_生年月日 = null;
                kozin.z_西暦_生_表示用 = "";
                kozin.z_生_元旦時点の西暦年 = null;

            }
            else if (EraTgt == "Obit")
            {
                // For the death date the three unknown flags are compared as well, so toggling
                // only a flag counts as a change and is saved.
                if (kozin.和暦_没_元号 == SelectedEraText && kozin.和暦_没_年 == SelectedWarekiYear && kozin.和暦_没_月 == SelectedWarekiMonth && kozin.和暦_没_日 == SelectedWarekiDay && kozin.Is不詳没_年 == IsUnknownWarekiYear && kozin.Is不詳没_月 == IsUnknownWarekiMonth && kozin.Is不詳没_日 == IsUnknownWarekiDay)
                {
                    //変更がなければ何もしない。
                    return;
                }
                kozin.和暦_没_元号 = SelectedEraText;
                kozin.和暦_没_年 = SelectedWarekiYear;
                kozin.和暦_没_月 = SelectedWarekiMonth;
                kozin.和暦_没_日 = SelectedWarekiDay;
                kozin.Is不詳没_年 = IsUnknownWarekiYear;
                kozin.Is不詳没_月 = IsUnknownWarekiMonth;
                kozin.Is不詳没_日 = IsUnknownWarekiDay;
                // When the death date changes, the 年忌 and 中陰 calculated flags are set to false
                // along with the z_ date values.
                kozin.z_IsCalculated_年忌 = false;
                kozin.z_IsCalculated_中陰 = false;
                kozin.z_西暦_没年月日 = null;
                kozin.z_西暦_没_表示用 = "";
                kozin.z_没_元旦時点の西暦年 = null;
            }
            // Also reached when EraTgt matches neither target; then no field is assigned, but the
            // save and reload still run. ReloadAll runs only after SaveChanges returns, so a
            // failed save leads to no reload.
            EntityUtils.ModifyEntities(Context);
            Context.SaveChanges();
            CombinationMain.ReloadAll();
        }
        #region IDisposable Support
        /// <summary>
        /// このインスタンスが既に破棄されているか否か
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue is set on the first call, so later Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The context is released only on the disposing path. The view model's Dispose
                    // is what leads here.
                    Context.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion //IDisposable Support

    }

    /// <summary>
    /// CSVで使う　時代区分ごとの開始年月日と終了年月日
    /// </summary>
    public class EraHistoricalPeriodItem
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 分類　例：時代
        /// </summary>
        public string Category { get; set; } = "";
        /// <summary>
        /// 説明
        /// </summary>
        public string Description { get; set; } = "";
        /// <summary>
        /// Order 例：1900
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// 値一覧　有効化　例：☑
        /// </summary>
        public bool IsEnable値一覧 { get; set; }
        /// <summary>
        /// ウィンドウ　有効化　例：☑
        /// </summary>
        public bool IsEnableWindow { get; set; }
        /// <summary>
        /// 初項目　例：☐
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// 時代　例：明治時代
        /// </summary>
        public string 時代 { get; set; } = "";
        /// <summary>
        /// ふりがな 例：めいじじだい
        /// </summary>
        public string ふりがな { get; set; } = "";
        /// <summary>
        /// フリガナ 例：メイジジダイ
        /// </summary>
        public string フリガナ { get; set; } = "";
        /// <summary>
        /// 開始日　例：1868/10/24
        /// </summary>
        public DateOnly? 開始日 { get; set; }
        /// <summary>
        /// 終了日　例：1912/7/29
        /// </summary>
        public DateOnly? 終了日 { get; set; }
    }

}
