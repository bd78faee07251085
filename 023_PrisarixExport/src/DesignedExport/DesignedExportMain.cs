/*
 * Keeps a list of CSV export settings, stored as JSON in the Configurations row named
 * "DesignedExportSetting", and lets the UI edit the header rows of the chosen setting and run the
 * export. HeaderFieldList is the shared working copy of the selected setting's rows. SelectSetting
 * must run after SelectedSetting changes: it copies the edited rows back into the previous setting
 * and loads the new setting's rows. Export validates the rows and expands them into columns,
 * including repeated columns for Many and ManyMany groups. It then loads the target Base records
 * and writes one CSV line per record, looking up each cell through GetInfoAZ. Save writes the
 * whole list back to the database.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Core.BaseTerm;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text;
using System.Text.Json;
using System.Windows;
using Prisarix.Core.Service;

namespace Prisarix.Export.DesignedExport;

/// <summary>
/// Holds the UI-facing state of the export screen. Properties with a backing field go through the
/// base class's SetField, and the plain auto-properties do not.
/// </summary>
public class DesignedExportMain : NotifyBase
{
    /// <summary>
    /// Assigning this only changes the reference. HeaderFieldList is not refreshed until
    /// SelectSetting is called.
    /// </summary>
    private DesignedExportRoot? _selectedSetting;
    public DesignedExportRoot? SelectedSetting
    {
        get => _selectedSetting;
        set
        {
            SetField(ref _selectedSetting, value);
        }
    }

    /// <summary>
    /// Written only by SetIsEnableExport, so it is true exactly when a setting was selected at the
    /// time of that call.
    /// </summary>
    private bool _isEnableExport;

    public bool IsEnableExport
    {
        get => _isEnableExport;
        set
        {
            SetField(ref _isEnableExport, value);
        }
    }

    /// <summary>
    /// Loaded from the user setting at initialisation. When it is empty, export asks for a target
    /// path with a save dialog instead of using the folder.
    /// </summary>
    private string _designedExportFolderPath = "";

    public string DesignedExportFolderPath
    {
        get => _designedExportFolderPath;
        set
        {
            SetField(ref _designedExportFolderPath, value);
        }
    }
    /// <summary>
    /// Set only by the constructor that receives a grid model. When IDs are checked, export
    /// requires it to match the info type of the first sorted header row.
    /// </summary>
    public InfoTypes CheckedInfoType { get; set; }

    private string _checkedInfoTypeTitle = "";
    public string CheckedInfoTypeTitle
    {
        get => _checkedInfoTypeTitle;
        set
        {
            SetField(ref _checkedInfoTypeTitle, value);
        }
    }

    /// <summary>
    /// Captured once in the constructor from the incoming ID list. Export tests this count, not
    /// CheckedBaseIds.Count, to decide whether to export all records of the info type.
    /// </summary>
    private int _checkedBaseIdsCount;
    public int CheckedBaseIdsCount
    {
        get => _checkedBaseIdsCount;
        set
        {
            SetField(ref _checkedBaseIdsCount, value);
        }
    }

    public Table? Table { get; set; }
    public ObservableCollection<DesignedExportRoot> DesignedExportSettingList { get; set; } = new();

    /// <summary>
    /// Rows being edited for SelectedSetting. They are written back into the setting by
    /// SelectSetting, when another setting is chosen, and by Save.
    /// </summary>
    public ObservableCollection<HeaderFieldItem> HeaderFieldList { get; set; } = new();

    /// <summary>
    /// IDs of the records chosen in the grid; empty when the parameterless constructor is used.
    /// </summary>
    public ObservableCollection<int> CheckedBaseIds { get; set; } = new();

    /// <summary>
    /// Field initialisers run before either constructor body, so both services are available to
    /// InitializeMain.
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
    private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();

    public IDialogService DialogService { get; set; }

    /// <summary>
    /// With no checked IDs, an export from this instance covers every record of the first row's
    /// info type.
    /// </summary>
    public DesignedExportMain()
    {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();

        InitializeMain();
    }

    /// <summary>
    /// The table is looked up by the grid's table ID, and its InfoType cast to int indexes the
    /// title list. Both lookups throw if the entry is absent.
    /// </summary>
    public DesignedExportMain(IInfoGridModel infoGridModel, List<int> checkedBaseIds)
    {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();

        CheckedInfoType = infoGridModel.Type;
        Table = _tableMain.TableDict[infoGridModel.Table.Id];
        CheckedInfoTypeTitle = _tableMain.InfoTypeTitleList[(int)Table.InfoType].Title;

        // The IDs are copied one by one, so later changes to the caller's list do not reach
        // CheckedBaseIds.
        foreach (var id in checkedBaseIds)
        {
            CheckedBaseIds.Add(id);
        }
        CheckedBaseIdsCount = checkedBaseIds.Count;

        // Runs after the checked fields are set so that the settings are loaded last.
        InitializeMain();

    }

    /// <summary>
    /// Load leaves the list untouched when reading fails, so on a fresh instance the list stays
    /// empty and SelectedSetting becomes null.
    /// </summary>
    private void InitializeMain()
    {
        DesignedExportFolderPath = _userSettingMain.UserSetting.DesignedExportFolderPath;

        Load();
        SelectedSetting = DesignedExportSettingList.FirstOrDefault();
    }

    /// <summary>
    /// Call after SelectedSetting changes. It moves the rows in HeaderFieldList back into the
    /// previously selected setting, then fills HeaderFieldList with the new setting's rows.
    /// </summary>
    public void SelectSetting()
    {
        if (SelectedSetting == null)
        {
            throw new Exception("SelectedSettingがnullです。");
        }

        // 他のテーブルが選ばれた場合は、現在の設定を退避する
        if (oldSelectedSetting != null)
        {
            // Rows are renumbered first so that the Order values stored in the previous setting
            // match their list positions. The same row objects are moved, not copies.
            ResetOrder();
            oldSelectedSetting.HeaderFieldItemList.Clear();
            foreach (var item in HeaderFieldList)
            {
                oldSelectedSetting.HeaderFieldItemList.Add(item);
            }
        }

        // Emptied before loading so that rows of the previous setting do not mix with the new one.
        ClearList();

        foreach (var item in SelectedSetting.HeaderFieldItemList)
        {
            HeaderFieldList.Add(item);
        }

        SetIsEnableExport();
        // Remembered so the next call knows which setting should receive the edited rows.
        oldSelectedSetting = SelectedSetting;
    }

    /// <summary>
    /// The setting whose rows currently sit in HeaderFieldList. It is null until the first
    /// SelectSetting call.
    /// </summary>
    private DesignedExportRoot? oldSelectedSetting;

    /// <summary>
    /// Matches by Id only. If no setting has that Id, SelectedSetting becomes null.
    /// </summary>
    public void ShowSetting(DesignedExportRoot designedExportRoot)
    {
        SelectedSetting = DesignedExportSettingList.Where(x =>  x.Id == designedExportRoot.Id).FirstOrDefault();
    }

    /// <summary>
    /// An empty path does nothing. Otherwise the folder is opened with Explorer.
    /// </summary>
    public void OpenFolder()
    {
        var path = DesignedExportFolderPath;
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        Process.Start("EXPLORER.EXE", path);
    }

    public void SelectFolderPath()
    {
    }

    /// <summary>
    /// The new row gets the highest existing Order plus one, or 1 on an empty list. For example,
    /// orders 1, 2 and 5 give 6.
    /// </summary>
    public void AddRow(int tableId)
    {
        var maxOrder = HeaderFieldList.Count > 0 ? HeaderFieldList.Max(x => x.Order) : 0;

        HeaderFieldList.Add(new()
        {
            Order = maxOrder + 1,
            TableId = tableId,
            Header = "新規項目"
        });
    }

    /// <summary>
    /// Renumbering after removal closes the gap. Removing the middle row of 1, 2, 3 leaves 1, 2.
    /// </summary>
    public void RemoveRow(HeaderFieldItem headerFieldItem)
    {
        HeaderFieldList.Remove(headerFieldItem);
        ResetOrder();
    }

    /// <summary>
    /// Does nothing when no setting is selected, unlike ClearList, which always empties the rows.
    /// </summary>
    public void ClearItemList()
    {
        if (SelectedSetting == null)
        {
            return;
        }

        ClearList();
    }

    public void ClearList()
    {
        HeaderFieldList.Clear();
    }

    /// <summary>
    /// Numbers the rows from 1 in their current list order and ignores their previous Order values.
    /// </summary>
    public void ResetOrder()
    {
        var order = 1;
        foreach (var item in HeaderFieldList)
        {
            item.Order = order;
            order++;
        }
    }
    /// <summary>
    /// Appends one row per enabled term of the table's info type, with each term's title as the
    /// header. An unknown table ID or a missing selection leaves the list unchanged.
    /// </summary>
    public void AddItemsOnTable(int tableId)
    {
        if (SelectedSetting == null)
        {
            return;
        }

        if (!_tableMain.TableDict.ContainsKey(tableId))
        {
            return;
        }

        var table = _tableMain.TableDict[tableId];
        var termList = TermMain.Instance.TermListOfEnabledTypeDict[(int)table.InfoType];

        // Numbering continues after the existing rows. ResetOrder renumbers the whole list at the
        // end anyway.
        int order = HeaderFieldList.Count;
        foreach (var term in termList)
        {
            order++;
            HeaderFieldList.Add(new()
            {
                Order = order,
                TableId = tableId,
                TermId = term.Id,
                Header = term.Title ?? ""
            });
        }

        ResetOrder();
    }

    /// <summary>
    /// Checks run in a fixed order before anything is written: selection, at least one row, every
    /// row has a table, a target path, then the relation and info type rules. Each failure shows a
    /// dialog and stops.
    /// </summary>
    public void ExecuteDesignedExport()
    {
        if (SelectedSetting == null)
        {
            return;
        }

        // An empty list must stop here, because First() on the sorted rows would throw further
        // down.
        if (HeaderFieldList.Count == 0)
        {
            var warn = DialogService.ShowErrorDialogOnWindow("ヘッダー・用語設定がありません。");
            return;
        }

        // Rows without a table are rejected here because the Normal-type check below dereferences
        // Table.
        if (HeaderFieldList.Any(x => x.Table == null))
        {
            var warn = DialogService.ShowErrorDialogOnWindow("設定の一部に、テーブル設定がありません。");
            return;
        }

        string filePath = "";
        // If either the file name or the folder is empty, a save dialog chooses the path.
        // Cancelling ends the export without writing.
        if (string.IsNullOrEmpty(SelectedSetting.FileName) || string.IsNullOrEmpty(DesignedExportFolderPath))
        {
            #region  --- ファイルダイアログを作成

            //ファイルダイアログを作成
            var sfd = new Microsoft.Win32.SaveFileDialog();

            //はじめに表示されるファイル名を指定する
            sfd.FileName = "新規出力.csv";

            //[ファイルの種類]に表示される選択肢を指定する
            sfd.Filter = "CSVファイル (*.csv)|*.csv|全てのファイル (*.*)|*.*";

            //ダイアログを表示する
            if (sfd.ShowDialog() != true)
            {
                return;
            }
            filePath = sfd.FileName;
            #endregion
        }
        else
        {
            // The folder is created when needed, and the setting's file name is placed inside it.
            DirectoryUtils.SafeCreateDirectory(DesignedExportFolderPath);
            filePath = Path.Combine(DesignedExportFolderPath, SelectedSetting.FileName);
        }

        // Sorting by relation type and then term info type makes the first element the row that
        // decides the base info type and relation type checked below.
        var hf = HeaderFieldList
            .OrderBy(x => x.RelationType)
            .ThenBy(x => x.Term!.InfoType).ToList();

        var infoType = (hf.First().Term ?? throw new Exception("Termがnullでした。")).InfoType;
        var relationType = hf.First().RelationType;

        // Without checked IDs, every record of the info type is exported, so the first sorted row
        // must be a Normal relation.
        if (CheckedBaseIdsCount == 0 && relationType != RelationTypes.Normal)
        {
            var warn = DialogService.ShowErrorDialogOnWindow("出力対象を指定が無い時は、テーブル関係が通常の設定が1つ以上必要です。");
            return;
        }

        // With checked IDs, the records must be of the same info type as the first sorted row.
        if (CheckedBaseIdsCount > 0 && CheckedInfoType != infoType)
        {
            var warn = DialogService.ShowErrorDialogOnWindow("出力対象のInfoTypeと、設定のテーブル関係が通常のタイプとが異なります。");
            return;
        }

        // All Normal rows must share one table info type. For example, Normal rows on tables of
        // types A and B are rejected.
        if (HeaderFieldList.Where(x => x.RelationType == RelationTypes.Normal).Select(x => x.Table!.InfoType).Distinct().Count() > 1)
        {
            var warn = DialogService.ShowErrorDialogOnWindow("設定のテーブル関係の通常のInfoTypeが複数以上あります。");
            return;
        }

        var infoGridModelSelectedBaseIds = CheckedBaseIds;

        // One context serves both the record query and every per-cell lookup, and it is disposed
        // when the method ends.
        using var context = new PrisarixEntities();

        // 基本情報
        var normalInfoType = infoType;

        try
        {
            // Checked IDs take precedence. Without them, all records of the first row's info type
            // are loaded.
            var tgtBasesOne = GetTgtBases(normalInfoType, infoGridModelSelectedBaseIds, context);

            var encoding = Encoding.GetEncoding("utf-8");
            var hasQuote = SelectedSetting.IsEnabledQuotation;
            // The separator appended after each value is empty when quotation is on and a comma
            // otherwise. WriteStream drops the last character of each line in both cases.
            var comma = hasQuote ? "" : ",";

            #region　出力開始
            // The second argument false makes the writer overwrite an existing file instead of
            // appending.
            using (var sw = new StreamWriter(filePath, false, encoding))
            {
                WriteStream(context, tgtBasesOne, hasQuote, comma, SelectedSetting, HeaderFieldList.ToList(), sw);

                DialogService.ShowInformationDialogOnWindow("出力しました。");
            }
            #endregion
        }
        catch (Exception ex)
        {
            // Any failure from loading or writing is caught here and shown with its message.
            _ = DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 出力対象のレコードを取得する。IDの指定が無い場合は、基本情報のタイプのレコードをすべて取得する
    /// </summary>
    private static List<Base> GetTgtBases(InfoTypes normalInfoType, ObservableCollection<int> infoGridModelSelectedBaseIds, PrisarixEntities context)
    {
        // Checked IDs that match no record are skipped by the Contains filter rather than
        // reported.
        List<Base> tgtBases = [];

        if (infoGridModelSelectedBaseIds.Count > 0)
        {
            tgtBases = context.Bases.Where(x => infoGridModelSelectedBaseIds.Contains(x.Id)).ToList();
        }
        else
        {
            tgtBases = context.Bases.Where(x => x.Type == normalInfoType).ToList();
        }

        return tgtBases;
    }

    /// <summary>
    /// ConditionalAttribute removes calls to this method unless the EVMETO symbol is defined where
    /// the call is compiled.
    /// </summary>
    [Conditional("EVMETO")]
    public void ExecuteDesignedExportEvmeto()
    {
        // The setting is found by Name. An exception is thrown if it is absent.
        var evmetoNenkiDesignedExportRoot = DesignedExportSettingList.Where(x => x.Name == "EvmetoNenki").FirstOrDefault()
            ?? throw new Exception("EvmetoNenkiのDesignedExportRootがありませんでした。");
        SelectedSetting = evmetoNenkiDesignedExportRoot;
        // SelectSetting loads the setting's rows into HeaderFieldList. WriteStream builds its
        // column list from HeaderFieldList, so this step must come first.
        SelectSetting();

        var infoGridModelSelectedBaseIds = CheckedBaseIds;

        using var context = new PrisarixEntities();

        var hasQuote = evmetoNenkiDesignedExportRoot.IsEnabledQuotation;
        var comma = hasQuote ? "" : ",";

        // Uses the same sort as the main export to take the base info type from the first row.
        var normalInfoType = (evmetoNenkiDesignedExportRoot.HeaderFieldItemList
            .OrderBy(x => x.RelationType)
            .ThenBy(x => x.Term!.InfoType).ToList().First().Term ?? throw new Exception("ExecuteDesignedExportGoenで、Termがnullでした。")).InfoType;
        var tgtBasesOne = GetTgtBases(normalInfoType, infoGridModelSelectedBaseIds, context);

        using var ms = new MemoryStream();
        using var sw = new StreamWriter(ms);

        WriteStream(context, tgtBasesOne, hasQuote, comma, evmetoNenkiDesignedExportRoot, evmetoNenkiDesignedExportRoot.HeaderFieldItemList, sw);
    }

    /// <param name="designedExportRoot">結合する場合は、設定は１行目の設定を使う</param>
    private void WriteStream(PrisarixEntities context, List<Base> tgtBases, bool hasQuote, string comma, DesignedExportRoot designedExportRoot, List<HeaderFieldItem> headerFieldItemList, StreamWriter sw)
    {
        // The column list is built from HeaderFieldList, while cell values are read from
        // headerFieldItemList by the same Idx. Both must hold the same rows in the same order,
        // which the callers ensure by passing HeaderFieldList or the rows SelectSetting just
        // loaded.
        var headerItemChecks = GetRepatedOrderHeaderItem(designedExportRoot.ChildRepeatCount);

        try
        {
            // The header line is written once, before any record.
            if (designedExportRoot.IsEnabledHeader)
            {
                var header = GetHeaderString(headerItemChecks);
                sw.WriteLine(header);
            }

            // 行のすべてのレコードを出力
            foreach (Base baseData in tgtBases)
            {
                // Builds one CSV line per record, with one cell per expanded column in column
                // order.
                var line = new StringBuilder();
                foreach (var headerItem2 in headerItemChecks)
                {
                    string value;
                    // Idx points back to the source row. Repeated columns share an Idx and differ
                    // only in No.
                    Table? table = headerFieldItemList[headerItem2.Idx].Table;
                    Term? term = headerFieldItemList[headerItem2.Idx].Term;

                    // A row without a table or term yields an empty cell rather than an error.
                    if (table == null || term == null)
                    {
                        value = "";
                    }
                    else
                    {
                        var infoType = table.InfoType;
                        var relationType2 = headerFieldItemList[headerItem2.Idx].RelationType;

                        var termName = term.Name;
                        InfoInterface? infoAZ;

                        // The first column of a group (same table info type, relation type and No)
                        // fetches the info and stores it on every column of that group. For
                        // example, three Many columns with No 2 on one type trigger a single
                        // GetInfoAZ call.
                        if (!headerItem2.IsChecked)
                        {
                            infoAZ = GetInfoAZ(context, baseData, table, relationType2, headerItem2.No);
                            foreach (var item in headerItemChecks.Where(x => x.HeaderFieldItem.Table!.InfoType == infoType && x.HeaderFieldItem.RelationType == relationType2 && x.No == headerItem2.No))
                            {
                                item.IsChecked = true;  // キャッシュ的なイメージ
                                item.InfoAZ = infoAZ;
                            }
                        }
                        else
                        {
                            infoAZ = headerItem2.InfoAZ;
                        }

                        // infoAZ can be null, for instance when a record has fewer children than
                        // No. The term's Name selects which value is read.
                        value = EntityUtils.GetContentFromShortName(infoAZ, termName!);
                    }

                    line.Append(OtherUtils.ToCsvValue(value, hasQuote) + comma);
                }

                var lineStr = line.ToString();
                // Removes the trailing character that the loop leaves after the last cell.
                lineStr = lineStr[..^1];
                sw.WriteLine(lineStr);

                // 再度チェックを発生させるため
                foreach (var header in headerItemChecks)
                {
                    // Clears the cache so the next record fetches its own info objects.
                    header.IsChecked = false;
                    header.InfoAZ = null;
                }
            }
        }
        catch (Exception)
        {
            // Rethrowing keeps the original stack trace for the caller's catch in
            // ExecuteDesignedExport.
            throw;
        }
    }

    /// <summary>
    /// Quotation is read from SelectedSetting, not from the setting passed to WriteStream. Repeated
    /// columns get "-" and their No appended, so a header "Name" with three repeats becomes "Name",
    /// "Name-2", "Name-3".
    /// </summary>
    private string GetHeaderString(List<HeaderItemCheck> headerItemIdxList)
    {
        var selectedSetting = SelectedSetting ?? throw new Exception("GetHeaderStringで、SelectedSettingがnullでした。");

        var sb = new StringBuilder();
        var hasQuote = selectedSetting.IsEnabledQuotation;
        var comma = hasQuote ? "" : ",";

        foreach (var headerItem in headerItemIdxList)
        {
            var header = (HeaderFieldList[headerItem.Idx].Header) + (headerItem.No == 1 ? "" : $"-{headerItem.No}");
            sb.Append(OtherUtils.ToCsvValue(header, hasQuote) + comma);
        }

        var line = sb.ToString();
        return line[..^1];
    }

    /// <summary>
    /// 繰り返し順になるように設定を並び替えて出力する
    /// 繰り返しを出力する = HeaderFieldList相当分（List<HeaderFieldItem>）が、maxRepeatCount回
    /// maxRepeatCountは、格納し切れるだけの共通の連番と考えればOK
    /// </summary>
    /// <param name="maxRepeatCount">繰り返し回数</param>
    /// <exception cref="Exception"></exception>
    private List<HeaderItemCheck> GetRepatedOrderHeaderItem(int maxRepeatCount)
    {
        // Consecutive rows with the same term info type and relation type form a group. Every row
        // is added once with No 1, and when a group ends, GetRepeatIdxHeaderItem adds its repeats
        // right after it. Example: rows A Normal, B Many, B Many with maxRepeatCount 3 give Idx/No
        // 0/1, 1/1, 2/1, 1/2, 2/2, 1/3, 2/3.
        var infoType = (HeaderFieldList.First().Term ?? throw new Exception("DesignedExportMainのGetRepatedOrderHeaderItemで、Termがnullでした。")).InfoType;
        var relationType = HeaderFieldList.First().RelationType;

        var startIdx = 0;
        var oldStartIdx = 0;
        var oldRelationType = relationType;
        HeaderFieldItem? headerFieldItem = null;
        var headerItemIdxList = new List<HeaderItemCheck>();

        for (int i = 0; i < HeaderFieldList.Count; i++)
        {
            headerFieldItem = HeaderFieldList[i];
            var term = headerFieldItem.Term ?? throw new Exception("DesignedExportMainのGetRepatedOrderHeaderItemで、Termがnullでした。");

            // InfoType（A - Z）かテーブル関係が変わったときは、それまでのまとまりの繰り返しを追加する
            if (term.InfoType != infoType || headerFieldItem.RelationType != oldRelationType)
            {
                // The current row starts a new group, so the range that just ended is the rows
                // before this one.
                startIdx = i;
                GetRepeatIdxHeaderItem(HeaderFieldList, maxRepeatCount, oldStartIdx, oldRelationType, startIdx, ref headerItemIdxList);

                infoType = term.InfoType;
                oldRelationType = headerFieldItem.RelationType;
                oldStartIdx = startIdx;
            }

            // Added after any repeats of the previous group, so each group's repeats sit between
            // that group and the next.
            headerItemIdxList.Add(new() { Idx = i, No = 1, HeaderFieldItem = headerFieldItem });
        }

        // The last group runs to the end of the list, so its range closes at the row count.
        startIdx = HeaderFieldList.Count;

        if (headerFieldItem == null)
        {
            throw new Exception("DesignedExportMainのGetRepatedOrderHeaderItemで、headerFieldItemがnullでした。");
        }

        // 最後は違うタイプも共通で繰り返し終わるから、だからstartIdxをL（= HeaderFieldList.Count）にしている
        GetRepeatIdxHeaderItem(HeaderFieldList, maxRepeatCount, oldStartIdx, oldRelationType, startIdx, ref headerItemIdxList);

        return headerItemIdxList;
    }

    /// <summary>
    /// Only Many and ManyMany groups are repeated. The range [oldstartIdx, restartIdx) is appended
    /// maxRepeatCount - 1 times, numbered 2 upward. A maxRepeatCount of 1 or less adds nothing.
    /// </summary>
    private static void GetRepeatIdxHeaderItem(IList<HeaderFieldItem> headerFieldList, int maxRepeatCount, int oldstartIdx, RelationTypes oldRelationType, int restartIdx, ref List<HeaderItemCheck> headerItemIdxList)
    {
        if (oldRelationType == RelationTypes.Many || oldRelationType == RelationTypes.ManyMany)
        {
            var no = 2;
            for (int i = 1; i < maxRepeatCount; i++)
            {
                for (int j = oldstartIdx; j < restartIdx; j++)
                {
                    headerItemIdxList.Add(new() { Idx = j, No = no, HeaderFieldItem = headerFieldList[j] });
                }
                no++;
            }
        }
    }

    /// <summary>
    /// オブジェクトを繰り返すをチェックしながら、行にヘッダーを格納
    /// </summary>
    private void RepeatLineAppend(StringBuilder line, bool hasQuote, string comma, int maxRepeatCount, int oldstartIdx, RelationTypes oldRelationType, int restartIdx)
    {
        // Writes the header text of each row in the range maxRepeatCount - 1 times, only for Many
        // and ManyMany, without a No suffix.
        if (oldRelationType == RelationTypes.Many || oldRelationType == RelationTypes.ManyMany)
        {
            for (int i = 1; i < maxRepeatCount; i++)
            {
                for (int j = oldstartIdx; j < restartIdx; j++)
                {
                    //出力「行」を作成
                    var t = HeaderFieldList[j];
                    _ = line.Append(OtherUtils.ToCsvValue(t.Header, hasQuote) + comma);
                }
            }
        }
    }

    /// <summary>
    /// AZのInfoAZの取り方を、ちょっと抽象度高めに実装した
    /// </summary>
    public static InfoInterface? GetInfoAZ(PrisarixEntities context, Base item, Table table, RelationTypes relationType, int no)
    {
        // The relation type picks where the info comes from. Normal reads the record's own row in
        // the table's type. One reads a navigation property of the record. Many and ManyMany take
        // the No-th entry of a child collection after sorting. ParentOne and ParentMany hand the
        // record's own info to EntityUtils.
        var infoType = table.InfoType;
        // The table's order string is passed to Dynamic LINQ's OrderBy when Many or ManyMany
        // children are sorted.
        var setting = table.Ex.OrderPropertySet;
        var addOrderString = setting.OrderString;

        switch (relationType)
        {
            case RelationTypes.Normal:
                return GetNormalInfo(context, item, infoType);
            case RelationTypes.One:
                // Each case reloads the Base by ID, and First throws if it no longer exists.
                // Unmatched info types throw instead of returning null.
                return infoType switch
                {
                    InfoTypes.A => context.Bases.First(x => x.Id == item.Id).AOne,    // 親Aには相手一つがで、相手複データはInfoAが入る
                    InfoTypes.B => context.Bases.First(x => x.Id == item.Id).BOne,
                    InfoTypes.C => context.Bases.First(x => x.Id == item.Id).COne,
                    InfoTypes.D => context.Bases.First(x => x.Id == item.Id).DOne,
                    InfoTypes.E => context.Bases.First(x => x.Id == item.Id).EOne,
                    InfoTypes.F => context.Bases.First(x => x.Id == item.Id).FOne,
                    InfoTypes.G => context.Bases.First(x => x.Id == item.Id).GOne,
                    InfoTypes.H => context.Bases.First(x => x.Id == item.Id).HOne,
                    InfoTypes.I => context.Bases.First(x => x.Id == item.Id).IOne,
                    InfoTypes.J => context.Bases.First(x => x.Id == item.Id).JOne,
                    InfoTypes.K => context.Bases.First(x => x.Id == item.Id).KOne,
                    InfoTypes.L => context.Bases.First(x => x.Id == item.Id).LOne,
                    InfoTypes.M => context.Bases.First(x => x.Id == item.Id).MOne,
                    InfoTypes.N => context.Bases.First(x => x.Id == item.Id).NOne,
                    InfoTypes.O => context.Bases.First(x => x.Id == item.Id).OOne,
                    InfoTypes.P => context.Bases.First(x => x.Id == item.Id).POne,
                    InfoTypes.Q => context.Bases.First(x => x.Id == item.Id).QOne,
                    InfoTypes.R => context.Bases.First(x => x.Id == item.Id).ROne,
                    InfoTypes.S => context.Bases.First(x => x.Id == item.Id).SOne,
                    InfoTypes.T => context.Bases.First(x => x.Id == item.Id).TOne,
                    InfoTypes.U => context.Bases.First(x => x.Id == item.Id).UOne,
                    InfoTypes.V => context.Bases.First(x => x.Id == item.Id).VOne,
                    InfoTypes.W => context.Bases.First(x => x.Id == item.Id).WOne,
                    InfoTypes.X => context.Bases.First(x => x.Id == item.Id).XOne,
                    InfoTypes.Y => context.Bases.First(x => x.Id == item.Id).YOne,
                    InfoTypes.Z => context.Bases.First(x => x.Id == item.Id).ZOne,
                    _ => throw new ArgumentOutOfRangeException(nameof(table))
                };
            case RelationTypes.Many:
                // Unlike One, an unmatched info type here returns null instead of throwing.
                var baseOne = context.Bases.First(x => x.Id == item.Id);
                return infoType switch
                {
                    InfoTypes.A => GetOrderedInfo(baseOne.As, addOrderString, no),
                    InfoTypes.B => GetOrderedInfo(baseOne.Bs, addOrderString, no),
                    InfoTypes.C => GetOrderedInfo(baseOne.Cs, addOrderString, no),
                    InfoTypes.D => GetOrderedInfo(baseOne.Ds, addOrderString, no),
                    InfoTypes.E => GetOrderedInfo(baseOne.Es, addOrderString, no),
                    InfoTypes.F => GetOrderedInfo(baseOne.Fs, addOrderString, no),
                    InfoTypes.G => GetOrderedInfo(baseOne.Gs, addOrderString, no),
                    InfoTypes.H => GetOrderedInfo(baseOne.Hs, addOrderString, no),
                    InfoTypes.I => GetOrderedInfo(baseOne.Is, addOrderString, no),
                    InfoTypes.J => GetOrderedInfo(baseOne.Js, addOrderString, no),
                    InfoTypes.K => GetOrderedInfo(baseOne.Ks, addOrderString, no),
                    InfoTypes.L => GetOrderedInfo(baseOne.Ls, addOrderString, no),
                    InfoTypes.M => GetOrderedInfo(baseOne.Ms, addOrderString, no),
                    InfoTypes.N => GetOrderedInfo(baseOne.Ns, addOrderString, no),
                    InfoTypes.O => GetOrderedInfo(baseOne.Os, addOrderString, no),
                    InfoTypes.P => GetOrderedInfo(baseOne.Ps, addOrderString, no),
                    InfoTypes.Q => GetOrderedInfo(baseOne.Qs, addOrderString, no),
                    InfoTypes.R => GetOrderedInfo(baseOne.Rs, addOrderString, no),
                    InfoTypes.S => GetOrderedInfo(baseOne.Ss, addOrderString, no),
                    InfoTypes.T => GetOrderedInfo(baseOne.Ts, addOrderString, no),
                    InfoTypes.U => GetOrderedInfo(baseOne.Us, addOrderString, no),
                    InfoTypes.V => GetOrderedInfo(baseOne.Vs, addOrderString, no),
                    InfoTypes.W => GetOrderedInfo(baseOne.Ws, addOrderString, no),
                    InfoTypes.X => GetOrderedInfo(baseOne.Xs, addOrderString, no),
                    InfoTypes.Y => GetOrderedInfo(baseOne.Ys, addOrderString, no),
                    InfoTypes.Z => GetOrderedInfo(baseOne.Zs, addOrderString, no),
                    _ => null
                };
            case RelationTypes.ManyMany:
                // 複 - 複 の子は、相手（Rights）の情報を並び替えて取得する
                var baseMany = context.Bases.First(x => x.Id == item.Id);
                // Only Rights entries whose matching type is set are kept, and those infos are
                // sorted and indexed by No.
                return infoType switch
                {
                    InfoTypes.A => GetOrderedInfo(baseMany.Rights.Where(x => x.A != null).Select(x => x.A!), addOrderString, no),
                    InfoTypes.B => GetOrderedInfo(baseMany.Rights.Where(x => x.B != null).Select(x => x.B!), addOrderString, no),
                    InfoTypes.C => GetOrderedInfo(baseMany.Rights.Where(x => x.C != null).Select(x => x.C!), addOrderString, no),
                    InfoTypes.D => GetOrderedInfo(baseMany.Rights.Where(x => x.D != null).Select(x => x.D!), addOrderString, no),
                    InfoTypes.E => GetOrderedInfo(baseMany.Rights.Where(x => x.E != null).Select(x => x.E!), addOrderString, no),
                    InfoTypes.F => GetOrderedInfo(baseMany.Rights.Where(x => x.F != null).Select(x => x.F!), addOrderString, no),
                    InfoTypes.G => GetOrderedInfo(baseMany.Rights.Where(x => x.G != null).Select(x => x.G!), addOrderString, no),
                    InfoTypes.H => GetOrderedInfo(baseMany.Rights.Where(x => x.H != null).Select(x => x.H!), addOrderString, no),
                    InfoTypes.I => GetOrderedInfo(baseMany.Rights.Where(x => x.I != null).Select(x => x.I!), addOrderString, no),
                    InfoTypes.J => GetOrderedInfo(baseMany.Rights.Where(x => x.J != null).Select(x => x.J!), addOrderString, no),
                    InfoTypes.K => GetOrderedInfo(baseMany.Rights.Where(x => x.K != null).Select(x => x.K!), addOrderString, no),
                    InfoTypes.L => GetOrderedInfo(baseMany.Rights.Where(x => x.L != null).Select(x => x.L!), addOrderString, no),
                    InfoTypes.M => GetOrderedInfo(baseMany.Rights.Where(x => x.M != null).Select(x => x.M!), addOrderString, no),
                    InfoTypes.N => GetOrderedInfo(baseMany.Rights.Where(x => x.N != null).Select(x => x.N!), addOrderString, no),
                    InfoTypes.O => GetOrderedInfo(baseMany.Rights.Where(x => x.O != null).Select(x => x.O!), addOrderString, no),
                    InfoTypes.P => GetOrderedInfo(baseMany.Rights.Where(x => x.P != null).Select(x => x.P!), addOrderString, no),
                    InfoTypes.Q => GetOrderedInfo(baseMany.Rights.Where(x => x.Q != null).Select(x => x.Q!), addOrderString, no),
                    InfoTypes.R => GetOrderedInfo(baseMany.Rights.Where(x => x.R != null).Select(x => x.R!), addOrderString, no),
                    InfoTypes.S => GetOrderedInfo(baseMany.Rights.Where(x => x.S != null).Select(x => x.S!), addOrderString, no),
                    InfoTypes.T => GetOrderedInfo(baseMany.Rights.Where(x => x.T != null).Select(x => x.T!), addOrderString, no),
                    InfoTypes.U => GetOrderedInfo(baseMany.Rights.Where(x => x.U != null).Select(x => x.U!), addOrderString, no),
                    InfoTypes.V => GetOrderedInfo(baseMany.Rights.Where(x => x.V != null).Select(x => x.V!), addOrderString, no),
                    InfoTypes.W => GetOrderedInfo(baseMany.Rights.Where(x => x.W != null).Select(x => x.W!), addOrderString, no),
                    InfoTypes.X => GetOrderedInfo(baseMany.Rights.Where(x => x.X != null).Select(x => x.X!), addOrderString, no),
                    InfoTypes.Y => GetOrderedInfo(baseMany.Rights.Where(x => x.Y != null).Select(x => x.Y!), addOrderString, no),
                    InfoTypes.Z => GetOrderedInfo(baseMany.Rights.Where(x => x.Z != null).Select(x => x.Z!), addOrderString, no),
                    _ => null
                };
            case RelationTypes.ParentOne:
                // The record's own info is loaded by the record's Type, not by the table's type.
                // EntityUtils then picks the info of the requested type from it.
                var clonedInfoAZ = GetNormalInfo(context, item, item.Type);
                // 部品の1対複関係で、　項目リストで指定出来るのは複情報（B - Z）で、対象の基本情報が主情報（A）. 指定しているのは、対象の基本情報の「相手1つ以上」なので、クローン先のInfoAは、Aにだけ無いやつ（つまり繰り返していないはず）
                return EntityUtils.GetTargetInfoOfPOne(infoType, clonedInfoAZ);
            case RelationTypes.ParentMany:
                var clonedInfoAZs = GetNormalInfo(context, item, item.Type);
                // 部品の複 - 複 
                return EntityUtils.GetTargetInfoOfPMany(infoType, clonedInfoAZs);
        }
        // Reached only for relation type values that no case handles.
        return null;
    }

    /// <summary>
    /// 並び替えた情報のno番目（1始まり）を取得する。無い場合はnull
    /// </summary>
    private static InfoInterface? GetOrderedInfo<T>(IEnumerable<T> infos, string orderString, int no) where T : InfoInterface
    {
        // AsQueryable wraps the in-memory collection so that Dynamic LINQ can sort by the string.
        // no is 1-based and callers pass column No values starting at 1. With two entries, no 2
        // returns the second and no 3 returns null.
        var list = infos.AsQueryable().OrderBy(orderString).ToList();
        if (list.Count <= no - 1)
        {
            return null;
        }
        return list[no - 1];
    }

    private static InfoInterface? GetNormalInfo(PrisarixEntities context, Base item, InfoTypes infoType)
    {
        InfoInterface? infoAZ;
        // First throws when the record has no row in that type's table. During export this ends in
        // ExecuteDesignedExport's error dialog.
        infoAZ = infoType switch
        {
            InfoTypes.A => context.InfoAs.First(x => x.BaseId == item.Id),
            InfoTypes.B => context.InfoBs.First(x => x.BaseId == item.Id),
            InfoTypes.C => context.InfoCs.First(x => x.BaseId == item.Id),
            InfoTypes.D => context.InfoDs.First(x => x.BaseId == item.Id),
            InfoTypes.E => context.InfoEs.First(x => x.BaseId == item.Id),
            InfoTypes.F => context.InfoFs.First(x => x.BaseId == item.Id),
            InfoTypes.G => context.InfoGs.First(x => x.BaseId == item.Id),
            InfoTypes.H => context.InfoHs.First(x => x.BaseId == item.Id),
            InfoTypes.I => context.InfoIs.First(x => x.BaseId == item.Id),
            InfoTypes.J => context.InfoJs.First(x => x.BaseId == item.Id),
            InfoTypes.K => context.InfoKs.First(x => x.BaseId == item.Id),
            InfoTypes.L => context.InfoLs.First(x => x.BaseId == item.Id),
            InfoTypes.M => context.InfoMs.First(x => x.BaseId == item.Id),
            InfoTypes.N => context.InfoNs.First(x => x.BaseId == item.Id),
            InfoTypes.O => context.InfoOs.First(x => x.BaseId == item.Id),
            InfoTypes.P => context.InfoPs.First(x => x.BaseId == item.Id),
            InfoTypes.Q => context.InfoQs.First(x => x.BaseId == item.Id),
            InfoTypes.R => context.InfoRs.First(x => x.BaseId == item.Id),
            InfoTypes.S => context.InfoSs.First(x => x.BaseId == item.Id),
            InfoTypes.T => context.InfoTs.First(x => x.BaseId == item.Id),
            InfoTypes.U => context.InfoUs.First(x => x.BaseId == item.Id),
            InfoTypes.V => context.InfoVs.First(x => x.BaseId == item.Id),
            InfoTypes.W => context.InfoWs.First(x => x.BaseId == item.Id),
            InfoTypes.X => context.InfoXs.First(x => x.BaseId == item.Id),
            InfoTypes.Y => context.InfoYs.First(x => x.BaseId == item.Id),
            InfoTypes.Z => context.InfoZs.First(x => x.BaseId == item.Id),
            _ => throw new ArgumentOutOfRangeException(nameof(infoType))
        };
        return infoAZ;
    }

    /// <summary>
    /// One preset name leaves the rows unchanged. The other replaces them with 21 Normal rows on
    /// the first table and 12 Many rows on the second, then sets header, quotation, same-row and
    /// file name options. Any other name only renumbers.
    /// </summary>
    public void SetDesignedExportPreset(string tgt)
    {
        if (SelectedSetting == null)
        {
            return;
        }
        if (tgt == "Google連絡先 CSV")
        {
        }
        else if (tgt == "同じ行に出力 CSV")
        {
            ClearList();
            // Omitting termName defaults it to BaseId.
            AddItem(1, "No", "グループ", RelationTypes.Normal);
            AddItem(1, "分類000", "グループ", RelationTypes.Normal, TermNames.Category1);
            AddItem(1, "代表姓名", "グループ", RelationTypes.Normal, TermNames.Text1);
            AddItem(1, "郵便番号自宅", "グループ", RelationTypes.Normal, TermNames.Text2);
            AddItem(1, "都道府県自宅", "グループ", RelationTypes.Normal, TermNames.Text3);
            AddItem(1, "市区町村自宅", "グループ", RelationTypes.Normal, TermNames.Text4);
            AddItem(1, "住所1自宅", "グループ", RelationTypes.Normal, TermNames.Text5);
            AddItem(1, "住所2自宅", "グループ", RelationTypes.Normal, TermNames.Text6);
            AddItem(1, "郵便番号グループ", "グループ", RelationTypes.Normal, TermNames.Text7);
            AddItem(1, "都道府県グループ", "グループ", RelationTypes.Normal, TermNames.Text8);
            AddItem(1, "市区町村グループ", "グループ", RelationTypes.Normal, TermNames.Text9);
            AddItem(1, "住所1グループ", "グループ", RelationTypes.Normal, TermNames.Text10);
            AddItem(1, "住所2グループ", "グループ", RelationTypes.Normal, TermNames.Text11);
            AddItem(1, "団体名", "グループ", RelationTypes.Normal, TermNames.Text12);
            AddItem(1, "団体名フリガナ", "グループ", RelationTypes.Normal, TermNames.Text13);
            AddItem(1, "TEL1", "グループ", RelationTypes.Normal, TermNames.Text14);
            AddItem(1, "TEL2", "グループ", RelationTypes.Normal, TermNames.Text15);
            AddItem(1, "携帯電話", "グループ", RelationTypes.Normal, TermNames.Text16);
            AddItem(1, "URL", "グループ", RelationTypes.Normal, TermNames.Text17);
            AddItem(1, "Email", "グループ", RelationTypes.Normal, TermNames.Text18);
            AddItem(1, "SNS", "グループ", RelationTypes.Normal, TermNames.Text19);
            AddItem(1, "代表", "個人", RelationTypes.Many, TermNames.Category1, "<<分類100>>");
            AddItem(1, "姓", "個人", RelationTypes.Many, TermNames.Text1, "<<姓>>");
            AddItem(1, "名", "個人", RelationTypes.Many, TermNames.Text2, "<<名>>");
            AddItem(1, "姓フリガナ", "個人", RelationTypes.Many, TermNames.Text3, "<<姓フリガナ>>");
            AddItem(1, "名フリガナ", "個人", RelationTypes.Many, TermNames.Text4, "<<名フリガナ>>");
            AddItem(1, "性別", "個人", RelationTypes.Many, TermNames.Category2, "<<性別>>");
            AddItem(1, "誕生日", "個人", RelationTypes.Many, TermNames.Date1, "<<個人誕生日>>");
            AddItem(1, "年齢", "個人", RelationTypes.Many, TermNames.Int1, "<<年齢>>");
            AddItem(1, "個人TEL1", "個人", RelationTypes.Many, TermNames.Text5, "<<個人TEL1>>");
            AddItem(1, "個人携帯電話", "個人", RelationTypes.Many, TermNames.Text6, "<<個人携帯電話>>");
            AddItem(1, "個人Email", "個人", RelationTypes.Many, TermNames.Text7, "<<個人Email>>");
            AddItem(1, "個人URL", "個人", RelationTypes.Many, TermNames.Text8, "<<個人URL>>");

            // The list holds the same row objects, so the ResetOrder call at the end still updates
            // the Order values stored in the setting.
            SelectedSetting.HeaderFieldItemList = HeaderFieldList.ToList();

            SelectedSetting.IsEnabledHeader = true;
            SelectedSetting.IsEnabledQuotation = true;
            SelectedSetting.IsAvailableSameRow = true;
            SelectedSetting.FileName = "同じ行に出力.csv";
        }

        ResetOrder();
    }

    /// <summary>
    /// The table is found by title and the term among the fixed terms by info type and name. A
    /// missing table throws with the title in the message. Rows added here keep the given order
    /// until ResetOrder runs.
    /// </summary>
    public void AddItem(int order, string header, string tableTitle, RelationTypes relationType, TermNames termName = TermNames.BaseId, string field1 = "", string field2 = "")
    {
        var table = _tableMain.TableOrderedList.Where(x => x.Title == tableTitle).FirstOrDefault()
            ?? throw new Exception("tableがnullです。\r\n「" + tableTitle + "」の名称に一致するテーブルが無い可能性があります。");
        int tableId = table.Id;

        var term = TermMain.Instance.TermListFixed.Where(x => x != null && x.InfoType == table.InfoType && x.Name == termName).FirstOrDefault();

        HeaderFieldList.Add(new()
        {
            Order = order,
            Header = header,
            TableId = tableId,
            RelationType = relationType,
            TermId = term!.Id,
            Field1 = field1,
            Field2 = field2
        });
    }


    /// <summary>
    /// Id and Order are one above the current maxima. The setting is not persisted until Save, and
    /// HeaderFieldList is refreshed only when SelectSetting runs.
    /// </summary>
    public void Add()
    {
        var setting = new DesignedExportRoot();
        SetIdOrder(setting);

        setting.Title = "新規出力 CSV";
        setting.IsLock = false;
        setting.HeaderFieldItemList.Add(new HeaderFieldItem() { Order = 1, Header = "新規ヘッダー", Field1 = "", Field2 ="" });
        setting.IsEnabledHeader = true;
        setting.IsEnabledQuotation = true;
        setting.IsAvailableSameRow = false;
        setting.ChildRepeatCount = 1;
        setting.FileName = "新規出力.csv";

        DesignedExportSettingList.Add(setting);

        SelectedSetting = setting;

        SetIsEnableExport();
    }

    /// <summary>
    /// Rows are copied through HeaderFieldItem's copy constructor, so the duplicate does not share
    /// row objects. The copy comes from the setting's stored rows, so edits still held only in
    /// HeaderFieldList are not included.
    /// </summary>
    public void Duplicate()
    {
        if (DesignedExportSettingList.Count == 0 || DesignedExportSettingList == null)
        {
            return;
        }

        if (SelectedSetting == null) {
            return;
        }

        var headerFieldItems = new List<HeaderFieldItem>();
        foreach (var item in SelectedSetting.HeaderFieldItemList)
        {
            headerFieldItems.Add(new HeaderFieldItem(item));
        }

        var setting = new DesignedExportRoot()
        {
            HeaderFieldItemList = headerFieldItems,
            Title = SelectedSetting.Title + "コピー",
            IsEnabledHeader = SelectedSetting.IsEnabledHeader,
            IsEnabledQuotation = SelectedSetting.IsEnabledQuotation,
            IsAvailableSameRow = SelectedSetting.IsAvailableSameRow,
            ChildRepeatCount = SelectedSetting.ChildRepeatCount,
            FileName = SelectedSetting.FileName
        };

        SetIdOrder(setting);

        DesignedExportSettingList.Add(setting);
        SelectedSetting = setting;
        SetIsEnableExport();
    }

    public void Remove()
    {
        if (SelectedSetting == null)
        {
            return;
        }

        if (DesignedExportSettingList.Count == 0 || DesignedExportSettingList == null)
        {
            return;
        }

        // Nothing is removed unless the user confirms with OK.
        var result = DialogService.ShowDialogOnWindow("現在の設定を削除しますか？", "", MessageBoxButton.OKCancel, MessageBoxImage.Question);
        if (result != MessageBoxResult.OK)
        {
            return;
        }

        _ = DesignedExportSettingList.Remove(SelectedSetting);

        ClearList();
        SelectedSetting = null;

        // Saving right away persists the removal. With SelectedSetting null, only the list itself
        // is written.
        Save();

        SetIsEnableExport();
    }

    /// <summary>
    /// When a setting is selected, settings and rows are renumbered by list position and the rows
    /// are written back before the whole list is serialised.
    /// </summary>
    public void Save()
    {
        if (SelectedSetting != null)
        {
            ResetSettingOrder();
            ResetOrder();
            SelectedSetting.HeaderFieldItemList = HeaderFieldList.ToList();
        }

        try
        {
            var ret = new DesignedExportRootSetting()
            {
                DesignedExportSettingList = DesignedExportSettingList.ToList()
            };

            using (PrisarixEntities context = new())
            {
                // First throws if the configuration row is missing. The exception is caught below
                // and shown.
                var config = context.Configurations.Where(x => x.Name == "DesignedExportSetting").First();
                config.Value = JsonSerializer.Serialize(ret, Globals.JsonOptions);
                _ = context.SaveChanges();
            }
        }
        catch (Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("設定の保存に失敗しました。", ex.Message);
        }
    }

    /// <summary>
    /// 出力設定を読み込み
    /// </summary>
    public void Load()
    {
        try
        {
            using (PrisarixEntities context = new())
            {

                // First throws if the row is missing. Deserialisation failures are also caught
                // below.
                var str = context.Configurations.Where(x => x.Name == "DesignedExportSetting").First().Value;
                var ret = JsonSerializer.Deserialize<DesignedExportRootSetting> (str, Globals.JsonOptions) ?? throw new Exception("DesignedExportRootSettingがnullでした。");

                // The list is replaced only after deserialisation succeeds, so on any error the
                // previous contents stay.
                DesignedExportSettingList.Clear();

                foreach (var item in ret.DesignedExportSettingList)
                {
                    DesignedExportSettingList.Add(item);
                }
            }
        }
        catch (Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("設定の読込に失敗しました。", ex.Message);
        }
    }

    /// <summary>
    /// 新規設定のIdを設定
    /// </summary>
    /// <param name="setting">新規設定</param>
    private void  SetIdOrder(DesignedExportRoot setting)
    {
        // New Id and Order are each one above the largest existing value, or 1 when the list is
        // empty. Ids 1 and 4 give 5.
        var id = 0;
        var maxOrder = 0;
        if (DesignedExportSettingList != null && DesignedExportSettingList.Count != 0)
        {
            id = DesignedExportSettingList.Max(x => x.Id);
            maxOrder = DesignedExportSettingList.Max(x => x.Order);
        }
        setting.Id = id + 1;
        setting.Order = maxOrder + 1;
    }

    /// <summary>
    /// CSV出力設定の並び順を振り直す
    /// </summary>
    private void ResetSettingOrder()
    {
        // Orders become 1, 2, 3 and so on in list order, which Save relies on before serialising.
        var i = 1;
        foreach (var item in DesignedExportSettingList)
        {
            item.Order = i;
            i++;
        }
    }

    public void ShowConfig()
    {
        // This instance is passed in, so the list window works on the same settings and rows.
        var designedExportListMain = new DesignedExportListMain(this);
        var designedExportListViewModel = new DesignedExportListViewModel(designedExportListMain);
        var designedExportListView = new DesignedExportListView(designedExportListViewModel);
        designedExportListView.Show();
    }

    /// <summary>
    /// 設定が選択されているときは、出力可能
    /// </summary>
    private void SetIsEnableExport()
    {
        // Export is enabled exactly when a setting is selected at the time of this call.
        var val = SelectedSetting != null;
        IsEnableExport = val;
    }
    public void Close()
    {
    }
}
