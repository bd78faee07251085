using Prisarix.Core;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;

namespace Prisarix.Initializer.Setup;

public partial class SetupDatabase : ISetupDatabase
{
    // 기간필터항목
    // The separator "-" is an Empty item; items given no number or flag are enabled.
    static PeriodFilterItem GetNewPeriodFilterItem(string title, PeriodFilterTypes periodFilterType = PeriodFilterTypes.Empty, PeriodYQTypes periodYQType = PeriodYQTypes.Other, int? numParameter = null, bool isEnabledFilter = true)
    {
        // periodId and periodOrder are shared counters, so every call gets the next unique Id and
        // the next Order in call sequence.
        periodId++;
        periodOrder++;

        return new PeriodFilterItem()
        {
            Id = periodId,
            Order = periodOrder,
            Title = title,
            PeriodFilterType = periodFilterType,
            PeriodYQType = periodYQType,
            NumParameter = numParameter,
            IsEnabledFilter = isEnabledFilter,
            IsLocked = true,
        };
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this method are dropped from the build unless
    /// the EVMETO symbol is defined.
    /// </summary>
    [Conditional("EVMETO")]
    static void SetEvmetoSetting(PrisarixEntities context)
    {
    }


    /// <summary>
    /// 탭뷰의 설정값을 초기화 함
    /// </summary>
    public void SetTabViewSetting(PrisarixEntities context)
    {
        // Id 10 is already taken, so the tab setting starts at 11; this must stay clear of the ids
        // other setup steps use for Configuration rows.
        configId = 11;  // 10 은 이미 생성되어 있기 때문에 패스한다

        // 테이블 종류 탭 컬러설정
        TabViewRootSetting rootSetting = new()
        {
            IsEnabledTabMain = true,
            IsEnabledTabCombination = true,
            TabItemCommonMain = new() { ItemContainerStyle = "CustomizedDragablzTabItemStyle" },
            TabItemCommonCombination = new() { ItemContainerStyle = "CustomizedTabItemStyle" },
            TabItemConfigList = []
        };


        // 데시보드 유리컬러 배경색
        rootSetting.TabItemConfigList.Add(new TabItemConfig() { TabTypeId = -1,     // 유리컬러 배경색
            TabItemPropertyMain = new(setDefault: true) { FontSize = 13, Height = 30, Width = 100, }
        });

        // None 테이블추가
        rootSetting.TabItemConfigList.Add(new TabItemConfig()
        {
            TabTypeId = -2,     // None 테이블에 대한 설정
            TabItemPropertyMain = new(setDefault: true) { FontSize = 13, Height = 30, Width = 100, },
        });


        // 개별 탭 타입별 칼라설정
        var tableOrderedList = context.Tables.OrderBy(x => x.Order).ToList();
        // Ids 1 to 5 are the built-in tables that get fixed colours below; the loop further down
        // skips this same range.
        int systemTableCount = 5;    // 미리 시스템에 들어있던 테이블 개수

        // 시스템에 들어있던 테이블
        AddTabItemConfig(rootSetting, tableOrderedList, 1, "#FFE6EFDD");
        AddTabItemConfig(rootSetting, tableOrderedList, 2, "#FFF8F9F9");
        AddTabItemConfig(rootSetting, tableOrderedList, 3, "#FFF9FBE7");
        AddTabItemConfig(rootSetting, tableOrderedList, 4, "#FFE1EFF6");
        AddTabItemConfig(rootSetting, tableOrderedList, 5, "#FFFCF3D9");
        

        // 추가테이블(5개 이상인 경우) - 임의의 테이블 배경
        foreach (var item in tableOrderedList)
        {
            // Only tables outside 1..5 take this path, so each table gets exactly one entry; for
            // example, table 7 gets plain sizes with no colour.
            if (item.Id < 1 || item.Id > systemTableCount)
            {
                rootSetting.TabItemConfigList.Add(new TabItemConfig()
                {
                    TabTypeId = item.Id,
                    TabItemPropertyMain = new(setDefault: true) { FontSize = 13, Height = 30, Width = 100, },  // Main 탭설정
                    TabItemPropertyCombination = new(setDefault: true) { Height = 20, Width = 80 },  // Combination 탭설정
                });
            }
        }

        // The whole tree becomes one JSON string in a single row, so a reader must deserialize
        // with compatible options.
        var newConfig = new Configuration() { Id = configId, Name = "TabViewSetting", Value = JsonSerializer.Serialize(rootSetting, Globals.JsonOptions) };
        // This is only added to the context; the row is not stored until the caller saves changes.
        context.Configurations.Add(newConfig);
    }
    
    void AddTabItemConfig(TabViewRootSetting rootSetting, List<Table> tableOrderedList, int id, string color, double fontSizeMain = 13, double widthMain = 100, double combWidth = 80)
    {
        // A built-in table that is absent from the database gets no entry, so no config is written
        // for a missing id.
        if (tableOrderedList.Where(x => x.Id == id).Any())
        {
            rootSetting.TabItemConfigList.Add(new TabItemConfig()
            {
                TabTypeId = id,
                TabItemPropertyMain = new(setDefault: true) 
                { 
                    BackgroundS = color, 
                    ContentBackgroundS = color, 
                    FontSize = fontSizeMain, Height = 30, Width = widthMain, 
                },  // Main 탭설정
                TabItemPropertyCombination = new(setDefault: true) 
                { 
                    BackgroundS = color, 
                    ContentBackgroundS = color, 
                    Height = 20, 
                    Width = combWidth, 
                },  // Combination 탭설정
            });
        }
    }
}
