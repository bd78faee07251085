/*
 * Keeps a paged view over a list of history items and computes the row where each page starts. One
 * of two load methods fills the item list: one with base ids for the home screen, the other with
 * (BaseId, TableId, CombTableId) tuples for one Combi row. Either load sets AllItemsCount, and the
 * Go methods page over that count. Neither load resets StartRow or recomputes page numbers, so a
 * caller should follow a load with GoFirst or another Go method. Every Go method moves StartRow
 * through its helper and then calls CalculatePageNo to refresh the two page numbers.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.History;

/// <summary>
/// StartRow is 1-based and points at the first row of the current page; page numbers are derived
/// from it and FetchRows.
/// </summary>
public class HistoryNavigator : NotifyBase
{
    /// <summary>
    /// Resolved from the container when the instance is built, so TableMain must be registered
    /// before a navigator is created.
    /// </summary>
    private readonly TableMain _tableMain =
        ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// 現在のページ　通し番号ではない
    /// </summary>
    private int _currentPageNo;

    /// <summary>
    /// 現在のページ　通し番号ではない
    /// </summary>
    public int CurrentPageNo
    {
        get => _currentPageNo;
        set => SetField(ref _currentPageNo, value);
    }

    /// <summary>
    /// より積みページ数
    /// </summary>
    private int _lastPageNo;

    /// <summary>
    /// より積みページ数
    /// </summary>
    public int LastPageNo
    {
        get => _lastPageNo;
        set => SetField(ref _lastPageNo, value);
    }
    /// <summary>
    ///ヒストリーの件数（ページ数ではない
    /// </summary>
    private int _allItemsCount;

    /// <summary>
    ///ヒストリーの件数（ページ数ではない
    /// </summary>
    public int AllItemsCount
    {
        get => _allItemsCount;
        set => SetField(ref _allItemsCount, value);
    }
    /// <summary>
    /// 「開始の行」 最初の一行目は1。
    /// </summary>
    public int StartRow { get; set; } = 1;

    /// <summary>
    /// 「開始の行>=」から検索する個数
    /// </summary>
    public int FetchRows { get; set; } = 10;

    /// <summary>
    /// Filled only by LoadHomeHistoryBaseIds. It maps each info type to the CombTableId of the
    /// first enabled table of that type in TableOrderedList.
    /// </summary>
    public Dictionary<InfoTypes, int> InfoTypeDetailTableIdDict { get; set; } = new();
    /// <summary>
    /// Built with the same keys as InfoTypeDetailTableIdDict, holding the table whose CombTableId
    /// was stored there.
    /// </summary>
    public Dictionary<InfoTypes, Table> InfoTypeHistoryTableDict { get; set; } = new();

    /// <summary>
    /// 全画面にヒストリーを表示するために必要な情報のリストを作成する。
    /// </summary>
    public void LoadHomeHistoryBaseIds()
    {
        var historyEnabledHomeTableList = new List<Table>();

        // Walks every table, not only the enabled ones, so one table without a history display set
        // stops the whole load with an exception.
        foreach (var table in _tableMain.TableOrderedList)
        {
            if (table.GetHistoryDisplaySet == null)
            {
                throw new KeyNotFoundException($"テーブル「{table.Title}」の表示セットの設定が不正です。表示セットで、「利用する」にチェックが入っているか確認して下さい。" +
                                               $"キーに無い表示セットId：{table.HistoryDisplaySetId}");
            }

            if (table.GetHistoryDisplaySet.Ex.IsEnabledHomeHistory)
            {
                historyEnabledHomeTableList.Add(table);
            }
        }

        // Distinct keeps each info type once for the Contains filter in the query below.
        var infoTypesList = historyEnabledHomeTableList.Select(x => x.InfoType).Distinct().ToList();

        // The braces only mark a scope; the context is disposed when the method returns.
        using var gContext = new PrisarixEntities();
        {
            HistoryBaseIdList.Clear();

            HistoryBaseIdList =
                gContext.Bases
                    .Where(x => infoTypesList.Contains(x.Type))
                    .Select(x => x.Id)
                    .ToList();
            // Counts every base whose type is enabled, so paging covers all of them, not only the
            // rows of one page.
            AllItemsCount = HistoryBaseIdList.Count;

            InfoTypeDetailTableIdDict.Clear();
            InfoTypeHistoryTableDict.Clear();

            foreach (var table in historyEnabledHomeTableList)
            {
                // Tables are visited in TableOrderedList order. When two enabled tables share an
                // info type, the first one wins and later ones are skipped, so Add never throws on
                // a duplicate key.
                if (!InfoTypeHistoryTableDict.ContainsKey(table.InfoType))
                {
                    InfoTypeDetailTableIdDict.Add(table.InfoType, table.CombTableId);
                    InfoTypeHistoryTableDict.Add(table.InfoType, table);
                }
            }
        }
    }
    /// <summary>
    /// Combi一覧で、一行だけを先頭にしたヒストリーを表示するために、必要な情報のリストを作成する。
    /// </summary>
    /// <param name="infoAZ"></param>
    /// <param name="table"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void LoadCombiHistoryBaseIdsOnInfoAZ(InfoInterface infoAZ, Table table)
    {
        if (infoAZ == null)
        {
            throw new ArgumentNullException(nameof(infoAZ),
                "Combi画面でヒストリーを表示しようとしましたが、infoAZ.Baseがnullでした。");
        }

        if (table == null)
        {
            throw new ArgumentNullException(nameof(table), "Combi画面でヒストリーを表示しようとしましたが、tableがnullでした。");
        }

        // The list is rebuilt from scratch on each call, and HistoryBaseIdList is left untouched.
        var selfTable = table;
        HistoryBase_TableIdBase_TableIdList.Clear();

        // 1対多
        foreach (var relation in selfTable.Ex.ManyRelationTableList)
        {
            if (relation.IsEnabledHistory)
            {
                // The dictionary indexer throws KeyNotFoundException when relation.TableId is
                // missing from TableDict.
                var otherInfoType = _tableMain.TableDict[relation.TableId].CombTableId;
                // Picks the child collection of infoAZ.Base that matches the related table's info
                // type. Any value outside A to Z throws.
                var otherBaseList = relation.InfoType switch
                {
                    InfoTypes.A => infoAZ.Base.As.Select(x => x.BaseId).ToList(),
                    InfoTypes.B => infoAZ.Base.Bs.Select(x => x.BaseId).ToList(),
                    InfoTypes.C => infoAZ.Base.Cs.Select(x => x.BaseId).ToList(),
                    InfoTypes.D => infoAZ.Base.Ds.Select(x => x.BaseId).ToList(),
                    InfoTypes.E => infoAZ.Base.Es.Select(x => x.BaseId).ToList(),
                    InfoTypes.F => infoAZ.Base.Fs.Select(x => x.BaseId).ToList(),
                    InfoTypes.G => infoAZ.Base.Gs.Select(x => x.BaseId).ToList(),
                    InfoTypes.H => infoAZ.Base.Hs.Select(x => x.BaseId).ToList(),
                    InfoTypes.I => infoAZ.Base.Is.Select(x => x.BaseId).ToList(),
                    InfoTypes.J => infoAZ.Base.Js.Select(x => x.BaseId).ToList(),
                    InfoTypes.K => infoAZ.Base.Ks.Select(x => x.BaseId).ToList(),
                    InfoTypes.L => infoAZ.Base.Ls.Select(x => x.BaseId).ToList(),
                    InfoTypes.M => infoAZ.Base.Ms.Select(x => x.BaseId).ToList(),
                    InfoTypes.N => infoAZ.Base.Ns.Select(x => x.BaseId).ToList(),
                    InfoTypes.O => infoAZ.Base.Os.Select(x => x.BaseId).ToList(),
                    InfoTypes.P => infoAZ.Base.Ps.Select(x => x.BaseId).ToList(),
                    InfoTypes.Q => infoAZ.Base.Qs.Select(x => x.BaseId).ToList(),
                    InfoTypes.R => infoAZ.Base.Rs.Select(x => x.BaseId).ToList(),
                    InfoTypes.S => infoAZ.Base.Ss.Select(x => x.BaseId).ToList(),
                    InfoTypes.T => infoAZ.Base.Ts.Select(x => x.BaseId).ToList(),
                    InfoTypes.U => infoAZ.Base.Us.Select(x => x.BaseId).ToList(),
                    InfoTypes.V => infoAZ.Base.Vs.Select(x => x.BaseId).ToList(),
                    InfoTypes.W => infoAZ.Base.Ws.Select(x => x.BaseId).ToList(),
                    InfoTypes.X => infoAZ.Base.Xs.Select(x => x.BaseId).ToList(),
                    InfoTypes.Y => infoAZ.Base.Ys.Select(x => x.BaseId).ToList(),
                    InfoTypes.Z => infoAZ.Base.Zs.Select(x => x.BaseId).ToList(),
                    _ => throw new ArgumentOutOfRangeException(nameof(relation.InfoType))
                };

                foreach (var b in otherBaseList)
                {
                    // Ids are added as they come, without removing duplicates, so one base reached
                    // through two relations counts twice.
                    HistoryBase_TableIdBase_TableIdList.Add((b, relation.TableId, otherInfoType));
                }
            }
        }

        // 多対多
        foreach (var relation in selfTable.Ex.ManyManyRelationTableList)
        {
            if (relation.IsEnabledHistory)
            {
                var otherInfoType = _tableMain.TableDict[relation.TableId].CombTableId;
                // Takes the left-side link rows of this base and keeps the right-hand ids whose
                // type matches the related table.
                var otherBaseList = infoAZ.Base.BaseBaseLefts
                    .Where(x => x.BaseRType == relation.InfoType)
                    .Select(x => x.BaseRId)
                    .ToList();

                foreach (var b in otherBaseList)
                {
                    HistoryBase_TableIdBase_TableIdList.Add((b, relation.TableId, otherInfoType));
                }
            }
        }

        // 多対多
        foreach (var relation in selfTable.Ex.PManyManyRelationTableList)
        {
            if (relation.IsEnabledHistory)
            {
                var otherInfoType = _tableMain.TableDict[relation.TableId].CombTableId;
                // The mirror case: takes the right-side link rows and keeps the left-hand ids
                // whose type matches.
                var otherBaseList = infoAZ.Base.BaseBaseRights
                    .Where(x => x.BaseLType == relation.InfoType)
                    .Select(x => x.BaseLId)
                    .ToList();

                foreach (var b in otherBaseList)
                {
                    HistoryBase_TableIdBase_TableIdList.Add((b, relation.TableId, otherInfoType));
                }
            }
        }

        AllItemsCount = HistoryBase_TableIdBase_TableIdList.Count;
    }

    public List<int> HistoryBaseIdList { get; set; } = new();
    public List<(int BaseId, int TableId, int CombTableId)> HistoryBase_TableIdBase_TableIdList { get; set; } = new();

    public List<Base> HistoryBaseList { get; set; } = new();

    /// <summary>
    /// 最初のページへ
    /// </summary>
    public void GoFirst()
    {
        StartRow = 1;
        CalculatePageNo();
    }

    /// <summary>
    /// 前のページへ
    /// </summary>
    public void GoPrevious()
    {
        // For example, with FetchRows 10, StartRow 15 becomes 5, and StartRow 5 becomes 1.
        StartRow = PreviousHist(StartRow);
        CalculatePageNo();
    }

    /// <summary>
    /// 前へ
    /// </summary>
    public int PreviousHist(int gStartRow)
    {
        // Values below 1 are clamped to the first row, so going back from the first page stays
        // there.
        var startRow = gStartRow - FetchRows;

        if (startRow < 1)
        {
            return 1;
        }

        return startRow;
    }

    /// <summary>
    /// 次のページへ
    /// </summary>
    public void GoNext()
    {
        // Uses the count set by the last load, so a load must run first or the result is 1.
        StartRow = NextHist(AllItemsCount, StartRow);
        CalculatePageNo();
    }

    /// <summary>
    /// 次へ
    /// </summary>
    public int NextHist(int countHist, int gStartRow)
    {
        // An empty history maps to row 1. The modulo below assumes FetchRows is positive.
        if (countHist == 0) { return 1; }

        var startRow = gStartRow + FetchRows;

        // For example, with 25 items and FetchRows 10, start 11 gives 21, which is within range
        // and returned as is.
        if (startRow <= countHist)
        {
            return startRow;
        }
        else
        {
            // Past the end, the start of the last page is returned instead. For 25 items, start 21
            // gives 31, mod 5, so the result is 21. For 30 items, mod 0, so the result is 30 - 10
            // + 1 = 21.
            var mod = countHist % FetchRows;
            if (mod == 0)
            {
                return countHist - FetchRows + 1;
            }
            else
            {
                return countHist - mod + 1;
            }
        }
    }

    /// <summary>
    /// 最後のページへ
    /// </summary>
    public void GoLast()
    {
        StartRow = LastHist(AllItemsCount);
        CalculatePageNo();
    }

    /// <summary>
    /// より積み
    /// </summary>
    public int LastHist(int countHist)
    {
        // Same last-page rule as NextHist. 25 items give 21, 30 items give 21, and 0 items give 1.
        if (countHist == 0) { return 1; }
        var mod = countHist % FetchRows;
        // When the count fills whole pages, the last page is a full one and starts FetchRows rows
        // before the end.
        if (mod == 0)
        {
            return countHist - FetchRows + 1;
        }

        return countHist - mod + 1;
    }

    /// <summary>
    /// ページ計算する
    /// </summary>
    public void CalculatePageNo()
    {
        // For example, 25 items with FetchRows 10 give 3 pages, and 0 items give 0 pages.
        LastPageNo = (int)Math.Ceiling((double)AllItemsCount / FetchRows);
        // StartRow 21 gives ceil(2.1) = 3. An empty history reports page 0, matching LastPageNo 0.
        CurrentPageNo = AllItemsCount == 0 ? 0 : (int)Math.Ceiling((double)StartRow / FetchRows);
    }
}
