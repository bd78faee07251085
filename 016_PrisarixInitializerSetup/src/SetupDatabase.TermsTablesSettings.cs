/*
 * Seeds a new database context with its starting data: field definitions with their totals for
 * record kinds A and B, two tables with their extra settings and auto-number rows, two script
 * items, and general and calendar configuration rows. Each Set method only adds new objects to the
 * context it is given. GetDisplayTermWithJson is a separate helper for display terms. The
 * configuration methods share the configId counter, so the order in which they are called decides
 * which Id each configuration row gets.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using System.Windows.Media;
using Prisarix.Calendar;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;

namespace Prisarix.Initializer.Setup;

public partial class SetupDatabase : ISetupDatabase
{
    #region UIDisplayTerm

    /// <summary>
    /// Changes the given term in place and returns that same instance. UIEx is only overwritten
    /// when a value is supplied, so a null argument leaves whatever UIEx the term already had.
    /// </summary>
    private static DisplayTerm GetDisplayTermWithJson(DisplayTerm newDisplayTerm, UIDisplayTerm? uIElementProperty)
    {
        if (uIElementProperty is not null)
        {
            newDisplayTerm.UIEx = uIElementProperty;
        }

        return newDisplayTerm;
    }

    #endregion

    #region Term

    /// <summary>
    /// Builds the field definitions for record kinds A and B. Both kinds use the same Name and
    /// Order values, so InfoType is what tells a pair apart. Orders are grouped by type in steps of
    /// 20 (text 0–1, value 100–101, int 120–121, check 140–141, date 160–161, time 180–181,
    /// category 200–202). For kind B, every second field of each type is disabled. The terms, with
    /// their totals, are added to the context.
    /// </summary>
    private void SetTermDict(PrisarixEntities context)
    {
        // Collects both kinds in one list, A first and then B, so that all terms reach the context
        // in a single AddRange call.
        var termList = new List<Term>();

        #region 属性項目

        // Order 属性項目

        List<Term> terms =
        [
            new Term
            {
                // For kind A, IsEnabledTotal is true on exactly the six terms that receive Totals
                // further down: list positions 0, 4, 5, 6, 8 and 10.
                InfoType = InfoTypes.A,
                Order = 0,
                TermType = TermTypes.Text,
                Name = TermNames.Text1,
                IsEnabledTotal = true,
                Title = "テキスト1",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 1,
                TermType = TermTypes.Text,
                Name = TermNames.Text2,
                IsEnabledTotal = false,
                Title = "テキスト2",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 100,
                TermType = TermTypes.Decimal,
                Name = TermNames.Num1,
                IsEnabledTotal = false,
                Title = "数値1",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 101,
                TermType = TermTypes.Decimal,
                Name = TermNames.Num2,
                IsEnabledTotal = false,
                Title = "数値2",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 120,
                TermType = TermTypes.Int,
                Name = TermNames.Int1,
                IsEnabledTotal = true,
                Title = "整数1",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 121,
                TermType = TermTypes.Int,
                Name = TermNames.Int2,
                IsEnabledTotal = true,
                Title = "整数2",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 140,
                TermType = TermTypes.Check,
                Name = TermNames.Check1,
                IsEnabledTotal = true,
                Title = "チェック1",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 141,
                TermType = TermTypes.Check,
                Name = TermNames.Check2,
                IsEnabledTotal = false,
                Title = "チェック2",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 160,
                TermType = TermTypes.Date,
                Name = TermNames.Date1,
                IsEnabledTotal = true,
                Title = "日付1",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 161,
                TermType = TermTypes.Date,
                Name = TermNames.Date2,
                IsEnabledTotal = false,
                Title = "日付2",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 180,
                TermType = TermTypes.Time,
                Name = TermNames.Time1,
                IsEnabledTotal = true,
                Title = "時間1",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 181,
                TermType = TermTypes.Time,
                Name = TermNames.Time2,
                IsEnabledTotal = false,
                Title = "時間2",
                IsEnabled = true,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 200,
                TermType = TermTypes.Category,
                Name = TermNames.Category1,
                IsEnabledTotal = false,
                Title = "分類1",
                IsEnabled = true,
                CategorySetId = 1,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 201,
                TermType = TermTypes.Category,
                Name = TermNames.Category2,
                IsEnabledTotal = false,
                Title = "分類2",
                IsEnabled = true,
                CategorySetId = 2,
            },

            new Term
            {
                InfoType = InfoTypes.A,
                Order = 202,
                TermType = TermTypes.Category,
                Name = TermNames.Category3,
                IsEnabledTotal = false,
                Title = "分類3",
                IsEnabled = true,
                CategorySetId = 3,
            },
        ];

        #endregion

        #region Total項目

        // テキストカウント
        var totalA = new Total
        {
            Title = "Text1のカウント",
            StringFormat = "",
            TotalType = TotalTypes.Count,
            Id = 7,
            IsEnabledTextBoxProperty = false,
        };
        // Totals are attached by list position, not by name, so reordering or inserting entries
        // above changes which term they land on. Position 0 is Text1 (Order 0).
        terms[0].Totals =
        [
            totalA,
        ];

        // 整数最大
        var totalB = new Total
        {
            Title = "int2の最大値",
            StringFormat = "",
            TotalType = TotalTypes.Max,
            Id = 3,
            IsEnabledTextBoxProperty = false,
        };
        // Position 5 is Int2 (Order 121), which matches the title of this Max total.
        terms[5].Totals =
        [
            totalB,
        ];

        // int1のスクリプト・平均・中央値
        var theTotalProperty = new TotalProperty()
        {
            Height = 25d,
            Width = 80,
            Background = Brushes.Beige,
            Foreground = Brushes.Black,
            FontSize = 16d,
            Margin = new Thickness(0, 0, 0, 0),
            Padding = new Thickness(10, 5, 5, 0),
            FontWeight = FontWeights.Bold,
            TextAlignment = TextAlignment.Center,
            FontFamily = new FontFamily("Meiryo UI"),
        };

        // Total Ids are set by hand and are distinct across both kinds (1 to 5 and 7 to 10), so a
        // new total needs an unused Id. The script adds up Int1 over InfosList, counting null as
        // 0, and returns the absolute value. For example, rows holding 3, null and −10 give a sum
        // of −7, and the script returns 7. The lines starting with // inside the string are
        // comments in the script and do nothing when it runs. This text is only stored here; the
        // script object is built from it after the script options are set up.
        var totalC = new Total
        {
            Title = "int1のスクリプト",
            StringFormat = "",
            TotalType = TotalTypes.Script,
            Id = 1,
            IsEnabledTextBoxProperty = true,
            TotalTextBoxProperty = theTotalProperty,
            Script = @"    int sum = 0;
//return InfosList.Count();
            foreach (var row in InfosList)
                {
//return row.Int1;
                    sum += row.Int1 is null ? 0 : (int)row.Int1;
                }
//return 555;
                return Math.Abs(sum); ",
        };
        // "N4" is the standard .NET numeric format with group separators and four decimal places,
        // so an average of 2.5 is shown with four decimals.
        var totalF = new Total
        {
            Title = "int1の平均",
            StringFormat = "N4",
            TotalType = TotalTypes.Average,
            Id = 2,
            IsEnabledTextBoxProperty = false,
        };

        // "N3" works the same way with three decimal places.
        var totalG = new Total
        {
            Title = "int1の中央値",
            StringFormat = "N3",
            TotalType = TotalTypes.Median,
            Id = 5,
            IsEnabledTextBoxProperty = false,
        };
        // Position 4 is Int1 (Order 120). It carries three totals, and of these only the script
        // total has its own text-box styling (theTotalProperty).
        terms[4].Totals =
        [
            totalC, totalF, totalG,
        ];

        // 日付の最大
        var totalH = new Total()
        {
            Title = "Date1のMax",
            StringFormat = "",
            TotalType = TotalTypes.Max,
            Id = 8,
            IsEnabledTextBoxProperty = true,
            TotalTextBoxProperty = new TotalProperty()
            {
                Height = 25d,
                Width = 180,
                Background = Brushes.White,
                Foreground = Brushes.DarkGreen,
                FontSize = 14d,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(10, 5, 5, 0),
                FontWeight = FontWeights.Bold,
                TextAlignment = TextAlignment.Center,
                FontFamily = new FontFamily("Meiryo UI"),
            },
        };
        // Position 8 is Date1 (Order 160). Its Max total brings its own inline TotalProperty
        // rather than sharing theTotalProperty.
        terms[8].Totals =
        [
            totalH,
        ];

        // 時刻
        var totalI = new Total
        {
            Title = "時刻の平均",
            StringFormat = "",
            TotalType = TotalTypes.Average,
            Id = 9,
            IsEnabledTextBoxProperty = false,
        };
        // Position 10 is Time1 (Order 180).
        terms[10].Totals =
        [
            totalI,
        ];

        // Check1のチェック数
        var totalJ = new Total
        {
            Title = "Check1のチェック数",
            StringFormat = "",
            TotalType = TotalTypes.Count,
            Id = 4,
            IsEnabledTextBoxProperty = false,
        };
        // Position 6 is Check1 (Order 140).
        terms[6].Totals =
        [
            totalJ,
        ];

        #endregion

        // The A terms are added here, before the script object is built, because the list holds
        // references. The later assignment to totalC still reaches the term that owns it.
        termList.AddRange(terms);

        #region Script

        // The imports decide which names the script can use without qualifying them. Only the
        // assembly that holds PrisarixEntities is added as a reference, so a script type from any
        // other assembly has to come from the default references.
        var options = ScriptOptions.Default
            .WithImports(
                "System",
                "System.Linq",
                "System.Collections.Generic",
                "Prisarix.Core",
                "Prisarix.Core.Entity",
                "Microsoft.EntityFrameworkCore",
                "Microsoft.EntityFrameworkCore.Migrations"
            )
            .AddReferences(typeof(PrisarixEntities).Assembly);

        // Only totalC gets a script object, because it is the only total of type Script in either
        // kind. GlobalParamsInfoGrid is passed as the globals type, so its members, such as the
        // InfosList the script loops over, can be used in the script without qualifying them. The
        // object is built from the Script text as it stands now, so a later change to
        // totalC.Script would not be reflected in CompiledScript.
        totalC.CompiledScript = CSharpScript.Create(totalC.Script, options, typeof(GlobalParamsInfoGrid));
        #endregion

        // InfoType B
        #region Order 属性項目

        var termBs = new List<Term>
        {
            new()
            {
                // The B terms reuse the A Names and Orders, and only InfoType tells each pair
                // apart. In B, IsEnabledTotal is true only on Int1 at position 4, the one term
                // that gets a total below.
                InfoType = InfoTypes.B,
                Order = 0,
                TermType = TermTypes.Text,
                Name = TermNames.Text1,
                IsEnabledTotal = false,
                Title = "テキスト1",
                IsEnabled = true,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 1,
                TermType = TermTypes.Text,
                Name = TermNames.Text2,
                IsEnabledTotal = false,
                Title = "テキスト2",
                IsEnabled = false,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 100,
                TermType = TermTypes.Decimal,
                Name = TermNames.Num1,
                IsEnabledTotal = false,
                Title = "数値1",
                IsEnabled = true,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 101,
                TermType = TermTypes.Decimal,
                Name = TermNames.Num2,
                IsEnabledTotal = false,
                Title = "数値2",
                IsEnabled = false,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 120,
                TermType = TermTypes.Int,
                Name = TermNames.Int1,
                IsEnabledTotal = true,
                Title = "整数1",
                IsEnabled = true,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 121,
                TermType = TermTypes.Int,
                Name = TermNames.Int2,
                IsEnabledTotal = false,
                Title = "整数2",
                IsEnabled = false,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 140,
                TermType = TermTypes.Check,
                Name = TermNames.Check1,
                IsEnabledTotal = false,
                Title = "チェック1",
                IsEnabled = true,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 141,
                TermType = TermTypes.Check,
                Name = TermNames.Check2,
                IsEnabledTotal = false,
                Title = "チェック2",
                IsEnabled = false,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 160,
                TermType = TermTypes.Date,
                Name = TermNames.Date1,
                IsEnabledTotal = false,
                Title = "日付1",
                IsEnabled = true,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 161,
                TermType = TermTypes.Date,
                Name = TermNames.Date2,
                IsEnabledTotal = false,
                Title = "日付2",
                IsEnabled = false,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 180,
                TermType = TermTypes.Time,
                Name = TermNames.Time1,
                IsEnabledTotal = false,
                Title = "時間1",
                IsEnabled = true,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 181,
                TermType = TermTypes.Time,
                Name = TermNames.Time2,
                IsEnabledTotal = false,
                Title = "時間2",
                IsEnabled = false,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 200,
                TermType = TermTypes.Category,
                Name = TermNames.Category1,
                IsEnabledTotal = false,
                Title = "分類1",
                IsEnabled = true,
                CategorySetId = 1,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 201,
                TermType = TermTypes.Category,
                Name = TermNames.Category2,
                IsEnabledTotal = false,
                Title = "分類2",
                IsEnabled = true,
                CategorySetId = 2,
            },

            new()
            {
                InfoType = InfoTypes.B,
                Order = 202,
                TermType = TermTypes.Category,
                Name = TermNames.Category3,
                IsEnabledTotal = false,
                Title = "分類3",
                IsEnabled = false,
                CategorySetId = 3,
            },
        };

        #endregion

        #region Total項目

        // int1の合計
        var theTotalPropertyB = new TotalProperty()
        {
            Height = 25d,
            Width = 120,
            Background = Brushes.Azure,
            Foreground = Brushes.Black,
            FontSize = 16d,
            Margin = new Thickness(0, 0, 0, 0),
            Padding = new Thickness(10, 5, 5, 0),
            FontWeight = FontWeights.Bold,
            TextAlignment = TextAlignment.Center,
            FontFamily = new FontFamily("Meiryo UI"),
        };

        // This is the only Sum total, and the only total for kind B. Its Id of 10 continues after
        // the A Ids, so the two kinds keep separate Id values.
        Total totalBE = new()
        {
            Title = "int1の合計",
            StringFormat = "",
            TotalType = TotalTypes.Sum,
            Id = 10,
            IsEnabledTextBoxProperty = true,
            TotalTextBoxProperty = theTotalPropertyB,
        };

        // Position 4 in the B list is Int1 (Order 120), the same slot that holds the A kind's Int1
        // totals.
        termBs[4].Totals =
        [
            totalBE,
        ];

        #endregion

        // After this line, termList holds 30 terms: 15 of kind A followed by 15 of kind B.
        termList.AddRange(termBs);
        context.Terms.AddRange(termList);
    }

    #endregion

    #region Table

    /// <summary>
    /// Creates one table per kind. The table for kind A gets every set Id of 1 and the table for
    /// kind B gets 2. These are fixed numbers, not links to objects, so they only fit if the
    /// referenced records carry those Ids. Each table gets its own TableExtra and a matching
    /// AutoNumber row.
    /// </summary>
    private static void SetTables(PrisarixEntities context)
    {
        #region 標準

        var table = new Table
        {
            InfoType = InfoTypes.A,
            Title = "グループ",
            GridDisplaySetId = 1,
            HistoryDisplaySetId = 1,
            CombTableId = 1,
            CombDisplaySetId = 1,
            ConditionRootId = 1,
        };

        // create default extra
        table.Ex = new TableExtra();
        // Only the kind A table gets a related-table entry. It points to kind B through the fixed
        // TableId 2, with history enabled, so the link runs from A to B only. The kind B table has
        // no entry of its own.
        table.Ex.ManyRelationTableList.Add(new RelationTableWithDisplay
        {
            Order = 1,
            InfoType = InfoTypes.B,
            TableId = 2,
            IsEnabledHistory = true,
        });

        // OrderPropertySet is assigned outright. Every line after it uses ??=, which fills a
        // setting only when it is still null. If the TableExtra constructor already creates one of
        // these settings, that value stays and the defaults written here are skipped.
        table.Ex.OrderPropertySet = new OrderPropertySet();
        // default TableExtra items are created except [OrderPropertySet]
        // as the template of Table Extra
        table.Ex.GeneralTableSetting ??= new GeneralTableSetting();
        // Only kind A gets an explicit auto-number setup: sequence mode, four digits and prefix
        // "A". Kind B keeps the defaults of a bare AutoNumberSetting.
        table.Ex.AutoNumberSetting ??= new AutoNumberSetting
        {
            AutoNumberUsageType = AutoNumberUsageTypes.Sequence,
            AutoNumberDigit = 4,
            AutoNumberPrefix = "A",
        };
        table.Ex.AutoInputSetting ??= new AutoInputSetting();
        // Both tables turn on the same four confirmation and combined-view flags when rows or
        // child rows are added.
        table.Ex.InputSetting ??= new InputSetting
        {
            IsConfirmAddingOnMain = true,
            IsConfirmAddingChildOnCombView = true,
            IsShowCombViewOnAdding = true,
            IsShowCombViewOnAddingChild = true,
        };
        table.Ex.CTISetting ??= new CTISetting();
        table.Ex.NotationSetting ??= new NotationSetting();
        table.Ex.OverlappingSetting ??= new OverlappingSetting();
        table.Ex.TextCopySetting ??= new TextCopySetting();
        table.Ex.UserFolderSetting ??= new UserFolderSetting();

        context.Tables.Add(table);
        // The AutoNumber row is linked through the Table object, not through an Id. It therefore
        // follows the table whatever key the table is given later.
        context.AutoNumbers.Add(new AutoNumber { Table = table });

        // Same structure as the kind A table, with every set Id at 2, no related-table entries,
        // and different auto-number and auto-input settings.
        var tableB = new Table
        {
            InfoType = InfoTypes.B,
            Title = "個人",
            GridDisplaySetId = 2,
            HistoryDisplaySetId = 2,
            CombTableId = 2,
            CombDisplaySetId = 2,
            ConditionRootId = 2,
        };

        // create default extra
        tableB.Ex = new TableExtra();

        tableB.Ex.OrderPropertySet = new OrderPropertySet();
        // default TableExtra items are created except [OrderPropertySet]
        // as the template of Table Extra
        tableB.Ex.GeneralTableSetting ??= new GeneralTableSetting();
        // These are default auto-number settings, unlike the kind A table, which sets a sequence
        // with a prefix and a digit count.
        tableB.Ex.AutoNumberSetting ??= new AutoNumberSetting();
        // IsAutoOrderManyOnCombination is turned on only for the kind B table.
        tableB.Ex.AutoInputSetting ??= new AutoInputSetting
        {
            IsAutoOrderManyOnCombination = true,
        };
        tableB.Ex.InputSetting ??= new InputSetting
        {
            IsConfirmAddingOnMain = true,
            IsConfirmAddingChildOnCombView = true,
            IsShowCombViewOnAdding = true,
            IsShowCombViewOnAddingChild = true,
        };
        tableB.Ex.CTISetting ??= new CTISetting();
        tableB.Ex.NotationSetting ??= new NotationSetting();
        tableB.Ex.OverlappingSetting ??= new OverlappingSetting();
        tableB.Ex.TextCopySetting ??= new TextCopySetting();
        tableB.Ex.UserFolderSetting ??= new UserFolderSetting();

        // The kind B table is added to the context after the kind A table, with its own AutoNumber
        // row linked the same way.
        context.Tables.Add(tableB);
        context.AutoNumbers.Add(new AutoNumber { Table = tableB });

        #endregion
    }

    #endregion

    #region ScriptItem

    /// <summary>
    /// Adds two script items with Orders 1 and 2. Their text is only stored here; unlike the total
    /// script, no script object is built for them in this method.
    /// </summary>
    private static void SetScriptItem(PrisarixEntities context)
    {
        // In a verbatim string, "" stands for a single quote mark, so the stored script text is
        // MessageBox.Show("test"); with ordinary quotes.
        var scriptItemA = new ScriptItem
        {
            Order = 1,
            Title = "InfoA Closed Event用",
            Script = @"MessageBox.Show(""test"");",
            IsEnabledScript = true,
        };
        // Only the A item is added at this point; the B item follows with Order 2 and its own
        // message text.
        context.ScriptItems.Add(scriptItemA);

        var scriptItemB = new ScriptItem
        {
            Order = 2,
            Title = "InfoB Closed Event用",
            Script = @"MessageBox.Show(""testB"");",
            IsEnabledScript = true,
        };
        context.ScriptItems.Add(scriptItemB);
    }

    #endregion

    #region Setting

    #region General

    /// <summary>
    /// configId is static state shared by the configuration methods. It is incremented before each
    /// use, so if it starts at 0 and this method runs before SetCalendarSetting, the rows get Ids 1
    /// (general), 2 (calendar items) and 3 (calendar general). Changing the call order changes
    /// these Ids.
    /// </summary>
    private static void SetGeneralSetting(PrisarixEntities context)
    {
        configId++;

        // The settings object is not stored directly. It is turned into a JSON string below and
        // kept in a single Configuration row.
        var generalSetting = new GeneralSetting
        {
            SelectButtonTodayColorS = "#FFD50000",
            IsEnabledHistoryOnHome = true,
            HistoryMaxOnHome = 50,
            HistoryMaxOnComb = 50,
            OneNoteNotebookName = "ガンジス",
            IsEnabledCalendar = true,
            MapUri = "https://maps.google.com/maps?q=",
        };

        // nameof gives the enum member's name as text, so Name is "GeneralSetting". Value is the
        // JSON produced with the shared Globals.JsonOptions, so the same options are presumably
        // what reads it back.
        var configurationA = new Configuration
        {
            Id = configId,
            Name = nameof(ConfigurationNames.GeneralSetting),
            Value = JsonSerializer.Serialize(generalSetting, Globals.JsonOptions),
        };

        // This adds one Configuration row that uses the Id just taken from configId.
        context.Configurations.Add(configurationA);
    }

    #endregion

    #region Calendar

    /// <summary>
    /// Adds two configuration rows, taking one configId for each. The calendar item list and the
    /// general calendar options are stored separately, each as JSON.
    /// </summary>
    private static void SetCalendarSetting(PrisarixEntities context)
    {
        configId++;

        // Each item links a table, given by a fixed TableId, to the terms that supply a calendar
        // entry's date and its title. The terms are named through TermNames rather than by
        // position.
        var calendarItems = new List<CalendarSettingItem>();
        // TableId 1 is a fixed number, not a reference to the Table objects added elsewhere, so it
        // depends on the Ids the tables end up with. Foreground is stored as a colour name string.
        calendarItems.Add(new CalendarSettingItem
        {
            Order = 1,
            IsEnabled = true,
            TableId = 1,
            DateTermName = TermNames.Date1,
            TitleTermName = TermNames.Text2,
            Foreground = "Green",
        });
        // This item uses the same date and title terms as the first one, but for TableId 2 and
        // with a different Foreground.
        calendarItems.Add(new CalendarSettingItem
        {
            Order = 2,
            IsEnabled = true,
            TableId = 2,
            DateTermName = TermNames.Date1,
            TitleTermName = TermNames.Text2,
            Foreground = "Blue",
        });

        // The whole list is serialized into one JSON array under the Name "CalendarItem". Order
        // values 1 and 2 travel inside the JSON, not as separate rows.
        var configurationA = new Configuration
        {
            Id = configId,
            Name = nameof(ConfigurationNames.CalendarItem),
            Value = JsonSerializer.Serialize(calendarItems, Globals.JsonOptions),
        };

        // The first calendar row is added here, using the configId taken at the start of this
        // method.
        context.Configurations.Add(configurationA);

        // This second increment gives the general calendar row the next Id, so this method uses up
        // two Ids.
        configId++;

        // The week starts on Sunday, and ShowAdjacentDay is turned on.
        var calendarSetting = new CalendarGeneralSetting
        {
            FirstDayOfWeek = DayOfWeek.Sunday,
            ShowAdjacentDay = true,
        };

        // Name is "CalendarGeneral" through nameof, with the same shared JSON options as the other
        // configuration rows.
        var configurationB = new Configuration
        {
            Id = configId,
            Name = nameof(ConfigurationNames.CalendarGeneral),
            Value = JsonSerializer.Serialize(calendarSetting, Globals.JsonOptions),
        };

        // This adds the second of the two rows; nothing else in this method touches configId after
        // the second increment.
        context.Configurations.Add(configurationB);
    }

    #endregion

    #endregion
}
