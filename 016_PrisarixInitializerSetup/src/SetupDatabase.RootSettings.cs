/*
 * Seeds the configuration table with initial settings for searching, allocation, text parsing,
 * designed export and reports. Each method builds a settings object in memory, serializes it to
 * JSON with the shared Globals.JsonOptions, and adds a Configuration row with a fixed Name to the
 * given context. Every method increments the shared configId counter before building its row, so
 * the Id each row receives depends on the order in which the methods are called. Rows are only
 * added to the context here; nothing in this code saves them.
 */
using System.Collections.Generic;
using Prisarix.Core;
using Prisarix.Core.Entity;
using System.Text.Json;
using Prisarix.Core.Setting;
using Prisarix.Export.DesignedExport;
using Prisarix.Import.Allocation;
using Prisarix.Import.TextParse;
using Prisarix.Report;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Initializer.Setup;

public partial class SetupDatabase : ISetupDatabase
{
    /// <summary>
    /// Builds a search setting holding two locked condition roots, each with a single
    /// first-expression item, and stores it under the name SearchSetting.
    /// </summary>
    public static void SetConditionRootSetting(PrisarixEntities context)
    {
        // Incrementing first means the row takes the next number: if configId is 4 on entry, this
        // row gets Id 5, and the next Set method called gets 6.
        configId++;
        var rootSetting = new ConditionRootSetting { };

        // IsLocked is true and IsEnableMenu is false on both roots, and IsScript is false with no
        // Script, so the item list is the condition's only content.
        var condition0 = new ConditionRoot { Id = 1, Order = 1, Title = "グループ検索ボックス用", Description = null, IsLocked = true, IsEnableMenu = false, ConditionItemList = new List<ConditionItem>(), IsScript = false, Script = null };
        // Comparison types are filled for every value kind, text, number, category, check, date
        // and many-valued, while the parameters themselves are left at zero or null.
        condition0.ConditionItemList.Add(new ConditionItem
        {
            No = 1,
            IsFirstExpression = true,
            BackgroundColor = "#FFFFFFFF",
            RootExpressionAndOrType = ComparisonTypes.And,
            ParameterAndOrType = ComparisonTypes.And,
            RootInfoType = InfoTypes.A,
            IsShowTableRelation = false,
            SearchRelationType = SearchRelationTypes.None,
            TgtInfoType = InfoTypes.A,
            TermId = 1,
            TextComparisonType = ComparisonTypes.Contains,
            NumberComparisonType = ComparisonTypes.Equal,
            CategoryComparisonType = ComparisonTypes.Equal,
            CheckComparisonType = ComparisonTypes.IsTrue,
            DateComparisonType = ComparisonTypes.Equal,
            ExpressionDateType = ExpressionDateTypes.SpecifiedMonth,
            ParameterDateNumber = 0,
            ParameterText = null,
            ParameterNumber = 0,
            ParameterTime = null,
            CategoryId = 0,
            ManyOperatorType = ManyOperatorTypes.Contains,
            ManyParameterText = null,
            ManyNumberComparisonType = ComparisonTypes.Equal,
        });
        rootSetting.ConditionRootList.Add(condition0);

        // Same shape as the first root apart from Id, Title, info type B on both the root and
        // target sides, and TermId 301 instead of 1.
        var condition1 = new ConditionRoot { Id = 2, Order = 1, Title = "個人検索ボックス用", Description = null, IsLocked = true, IsEnableMenu = false, ConditionItemList = new List<ConditionItem>(), IsScript = false, Script = null };
        condition1.ConditionItemList.Add(new ConditionItem
        {
            No = 1,
            IsFirstExpression = true,
            BackgroundColor = "#FFFFFFFF",
            RootExpressionAndOrType = ComparisonTypes.And,
            ParameterAndOrType = ComparisonTypes.And,
            RootInfoType = InfoTypes.B,
            IsShowTableRelation = false,
            SearchRelationType = SearchRelationTypes.None,
            TgtInfoType = InfoTypes.B,
            TermId = 301,
            TextComparisonType = ComparisonTypes.Contains,
            NumberComparisonType = ComparisonTypes.Equal,
            CategoryComparisonType = ComparisonTypes.Equal,
            CheckComparisonType = ComparisonTypes.IsTrue,
            DateComparisonType = ComparisonTypes.Equal,
            ExpressionDateType = ExpressionDateTypes.SpecifiedMonth,
            ParameterDateNumber = 0,
            ParameterText = null,
            ParameterNumber = 0,
            ParameterTime = null,
            CategoryId = 0,
            ManyOperatorType = ManyOperatorTypes.Contains,
            ManyParameterText = null,
            ManyNumberComparisonType = ComparisonTypes.Equal,
        });
        rootSetting.ConditionRootList.Add(condition1);

        var config = new Configuration
        {
            Id = configId,
            Name = "SearchSetting",
            Value = JsonSerializer.Serialize(rootSetting,Globals.JsonOptions),
        };
        context.Configurations.Add(config);
    }
    /// <summary>
    /// Stores an allocation setting with a single entry, Id 1 and Order 1, under the name
    /// AllocationSetting.
    /// </summary>
    static void SetAllocationRootSetting(PrisarixEntities context)
    {
        configId++;
        var rootSetting = new AllocationRootSetting { };
        rootSetting.AllocationSettingList.Add(new AllocationRoot { Id = 1, Order = 1, Title = "新規インポート" });

        var config = new Configuration
        {
            Id = configId,
            Name = "AllocationSetting",
            Value = JsonSerializer.Serialize(rootSetting, Globals.JsonOptions)
        };
        context.Configurations.Add(config);
    }
    /// <summary>
    /// Stores a default-constructed TextParseSetting, so the JSON holds whatever that type starts
    /// with, under the name TextParseSetting.
    /// </summary>
    static void SetTextParseRootSetting(PrisarixEntities context)
    {
        configId++;
        var rootSetting = new TextParseSetting { };
        var config = new Configuration
        {
            Id = configId,
            Name = "TextParseSetting",
            Value = JsonSerializer.Serialize(rootSetting, Globals.JsonOptions)
        };
        context.Configurations.Add(config);
    }
    /// <summary>
    /// Stores a default-constructed DesignedExportRootSetting under the name DesignedExportSetting,
    /// with no entries added.
    /// </summary>
    static void SetDesignedExportRootSetting(PrisarixEntities context)
    {
        configId++;
        var rootSetting = new DesignedExportRootSetting { };
        var config = new Configuration
        {
            Id = configId,
            Name = "DesignedExportSetting",
            Value = JsonSerializer.Serialize(rootSetting, Globals.JsonOptions)
        };
        context.Configurations.Add(config);
    }
    /// <summary>
    /// Stores seven locked report type items whose Id matches their Order, 1 through 7, under the
    /// name ReportSetting.
    /// </summary>
    static void SetReportSetting(PrisarixEntities context)
    {
        configId++;
        var rootSetting = new ReportRootSetting();
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 1, Order = 1, Title = "全て", IsLocked = true });
        // This is the only item with IsDefault set to true.
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 2, Order = 2, Title = "ラベル", IsDefault = true, IsLocked = true });
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 3, Order = 3, Title = "はがき・封筒", IsLocked = true });
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 4, Order = 4, Title = "名簿", IsLocked = true });
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 5, Order = 5, Title = "請求書", IsLocked = true });
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 6, Order = 6, Title = "分析", IsLocked = true });
        rootSetting.ReportTypeItemList.Add(new ReportTypeItem { Id = 7, Order = 7, Title = "その他", IsLocked = true });

        var config = new Configuration
        {
            Id = configId,
            Name = "ReportSetting",
            Value = JsonSerializer.Serialize(rootSetting, Globals.JsonOptions)
        };
        context.Configurations.Add(config);
    }
}
