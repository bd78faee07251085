using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Prisarix.Core.Setting;

/// <summary>
/// The tables of the database, loaded once and shared: in display order, by id, by info type, and
/// the parents of each table. Initialize loads them at start; ReloadTables after the table settings
/// change.
/// </summary>
public class TableMain : NotifyBase
{
    public List<Table> TableOrderedList { get; private set; } = new();

    public Dictionary<int, Table> TableDict { get; private set; } = new();

    /// <summary>
    /// True for each info type that has a table.
    /// </summary>
    public Dictionary<InfoTypes, bool> IsEnabledInfoTypeDict { get; private set; } = new();

    /// <summary>
    /// One entry per info type, in InfoTypes order, so that (int)infoType indexes it. A type
    /// without a table is titled with its letter.
    /// </summary>
    public List<Table> InfoTypeTitleList { get; private set; } = new();

    /// <summary>
    /// For each table, the tables that hold it as a one-to-many child. Tables without a parent
    /// have no entry.
    /// </summary>
    public Dictionary<int, List<Table>> ParentTableDict { get; private set; } = new();

    public Dictionary<RelationTypes, string> RelationTypeDic { get; } = new()
    {
        { RelationTypes.Normal, "通常" },
        { RelationTypes.One, "1 to 1" },
        { RelationTypes.Many, "1 to 複" },
        { RelationTypes.ManyMany, "複 to 複" },
        { RelationTypes.ParentOne, "1 to 1 の親" },
        { RelationTypes.ParentMany, "1 to 複 の親" },
        { RelationTypes.ParentManyMany, "複 to 複 の親" },
    };

    /// <summary>
    /// The tables offered as tabs on the menu and on the ribbon; the ribbon also offers the home
    /// and calendar tabs.
    /// </summary>
    public ObservableCollection<SelectableMenuItem> TabMenuItemListOnMenu { get; } = new();

    public ObservableCollection<SelectableMenuItem> TabMenuItemListOnRibbon { get; } = new();

    public TableMain()
    {
    }

    /// <summary>
    /// テーブルを読み込む
    /// </summary>
    public void Initialize()
    {
        ReloadTables();
    }

    /// <summary>
    /// テーブルを再読み込みする
    /// </summary>
    public void ReloadTables()
    {
        using (var prisarix = new PrisarixEntities())
        {
            TableOrderedList = prisarix.Tables.OrderBy(x => x.Order).ToList();
        }

        // The CTI display texts are stored; their compiled forms are made on each load.
        foreach (var cti in TableOrderedList.Select(x => x.Ex.CTISetting))
        {
            cti.CompiledExpression1 = CalcExpression.GetCompiledExpression(cti.Value1!);
            cti.CompiledExpression2 = CalcExpression.GetCompiledExpression(cti.Value2!);
            cti.CompiledExpression3 = CalcExpression.GetCompiledExpression(cti.Value3!);
            cti.CompiledExpression4 = CalcExpression.GetCompiledExpression(cti.Value4!);
            cti.CompiledExpression5 = CalcExpression.GetCompiledExpression(cti.Value5!);
            cti.CompiledExpression6 = CalcExpression.GetCompiledExpression(cti.Value6!);
        }
        // So are the record notations that the titles are computed from.
        foreach (var notation in TableOrderedList.Select(x => x.Ex.NotationSetting))
        {
            notation.CompiledNotationExpression = CalcExpression.GetCompiledExpression(notation.NotationExpression!);
            notation.CompiledNotationExpression2 = CalcExpression.GetCompiledExpression(notation.NotationExpression2!);
        }

        TableDict = TableOrderedList.ToDictionary(x => x.Id);
        // Tables read through OneRelationTable.Table and RelationTableWithDisplay.Table.
        Globals.TableDict = TableDict;

        IsEnabledInfoTypeDict = new();
        InfoTypeTitleList = new();
        foreach (InfoTypes infoType in Enum.GetValues(typeof(InfoTypes)))
        {
            var table = TableOrderedList.FirstOrDefault(x => x.InfoType == infoType);
            IsEnabledInfoTypeDict[infoType] = table != null;
            InfoTypeTitleList.Add(table ?? new Table { InfoType = infoType, Title = infoType.ToString() });
        }

        ParentTableDict = new();
        foreach (var parentTable in TableOrderedList)
        {
            foreach (var relation in parentTable.Ex.ManyRelationTableList)
            {
                if (!ParentTableDict.ContainsKey(relation.TableId))
                {
                    ParentTableDict[relation.TableId] = new();
                }
                ParentTableDict[relation.TableId].Add(parentTable);
            }
        }

        TabMenuItemListOnMenu.Clear();
        TabMenuItemListOnRibbon.Clear();
        // The ids that MenuViewModel.AddTabMenu opens the home (-2) and calendar (-3) tabs by; the
        // calendar only where it is enabled, as ViewController.ShowCalendarView opens it.
        TabMenuItemListOnRibbon.Add(new SelectableMenuItem { Id = -2, Title = "ホーム" });
        if (ContainerLocator.Container.Resolve<GeneralMain>().GeneralSetting.IsEnabledCalendar)
        {
            TabMenuItemListOnRibbon.Add(new SelectableMenuItem { Id = -3, Title = "カレンダー" });
        }
        foreach (var table in TableOrderedList)
        {
            TabMenuItemListOnMenu.Add(new SelectableMenuItem { Id = table.Id, Title = table.Title ?? "" });
            TabMenuItemListOnRibbon.Add(new SelectableMenuItem { Id = table.Id, Title = table.Title ?? "" });
        }
    }

    /// <summary>
    /// The one-to-many parent of a record and the table to show it in: the first table of the
    /// parent's type that holds the record's type as a one-to-many child, or else the last table of
    /// the parent's type. A record without a parent gives (null, 0).
    /// </summary>
    public (InfoInterface parentInfo, int parentTableId) GetParentTableOnInfoAZ(InfoInterface infoAZ)
    {
        if (!infoAZ.BaseManyId.HasValue)
        {
            return (null, 0);
        }

        var (parentInfo, parentInfoType) = EntityUtils.GetParentInfo(infoAZ);
        var parentTableId = 0;
        foreach (var table in TableOrderedList.Where(x => x.InfoType == parentInfoType))
        {
            parentTableId = table.Id;
            if (table.Ex.ManyRelationTableList.Any(x => x.InfoType == infoAZ.Type))
            {
                break;
            }
        }
        return (parentInfo, parentTableId);
    }
}
