/*
 * Builds the history list of a WPF screen as a XAML FlowDocument string, in one of two modes
 * chosen by the constructor: the home screen or a combination screen. LoadBaseIdList fills
 * HistoryNavigator with the base ids to show. In home mode these are plain ids; in combination
 * mode they are (base id, base table id, table id) triples. GenerateHistory then reads one page of
 * matching Base rows, newest first, and renders each as a header table plus a field table laid out
 * by the table's history display set, with values found through relation lookups and formatted and
 * XML-escaped by the static helpers. InfoList is rebuilt in step with the rendered rows so each
 * field table can bind to InfoList[n], and each edit button carries a "baseId,tableId" parameter
 * that ShowInfo parses. The navigation methods reload the id list, move the page, and then invoke
 * StartTaskFlowDocumentAction.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using System.Collections.ObjectModel;
using System.Text;

namespace Prisarix.History
{
    /// <summary>
    /// Each instance is fixed to one mode for its whole life by the constructor that built it.
    /// IsHomeHistory is then read on every reload and render to pick between the home and
    /// combination paths. Disposing it releases the field-held database context and drops the two
    /// externally set actions.
    /// </summary>
    public class HistoryMain : Core.NotifyBase, IHistoryMain, IDisposable
    {
        /// <summary>
        /// Set only by the combination constructor from infoAZ.BaseId. LoadBaseIdList uses it with
        /// infoType to read InfoAZ again from a fresh context on each reload. In home mode it keeps
        /// its default of 0 and is never read.
        /// </summary>
        private readonly int baseId;
        /// <summary>
        /// Paired with baseId so EntityUtils.GetInfoInterfaceOnBaseId can find the info row of the
        /// right type for that base. Like baseId, it is assigned only in the combination
        /// constructor.
        /// </summary>
        private readonly InfoTypes infoType;

        private bool _isChangeName = false;
        private bool disposedValue;

        // 他クラスから参照するため パブリック
        public InfoInterface InfoAZ { get; set; } = null;
        /// <summary>
        /// Set by each constructor and not changed afterwards in this class. GenerateHistory,
        /// GenerateXAMLOneItem and the header-only test all branch on it, so it must match the
        /// constructor that was used.
        /// </summary>
        public bool IsHomeHistory { get; set; } = false;

        public bool IsChangeName
        {
            get
            {
                return _isChangeName;
            }
            set
            {
                SetField(ref _isChangeName, value);
            }
        }

        /// <summary>
        /// Cleared at the start of every render and refilled with one entry per rendered Base, in
        /// row order. Each field table sets DataContext to InfoList[n] with the same n, so the list
        /// must stay index-aligned with the generated XAML.
        /// </summary>
        public ObservableCollection<InfoInterface> InfoList { get; set; } = [];

        public System.Windows.Documents.FlowDocument HistFlowDoc { get; set; } = null;

        public Action GetHistFlowDocumentAction { get; set; } = null;
        /// <summary>
        /// Invoked after each navigation step once the page position has changed. Because it is
        /// invoked with ?.Invoke, nothing is triggered while it is unset. Dispose sets it to null.
        /// </summary>
        public Action StartTaskFlowDocumentAction { get; set; } = null;

        #region DI
        public IViewControllerAlt ViewControl { get; }
        public ICombinationMain CombinationMain { get; }
        public Table Table { get; }

        public IDialogService DialogService { get; set; } = null;

        /// <summary>
        /// Used only by the combination path of LoadBaseIdList, and replaced there by ResetContext
        /// before each query. GenerateHistory opens its own short-lived context instead of using
        /// this one.
        /// </summary>
        private PrisarixEntities context = new();
        /// <summary>
        /// Holds the id lists and the paging state (StartRow, FetchRows). Every query and
        /// navigation step in this class reads from it or moves it.
        /// </summary>
        public HistoryNavigator NaviClass { get; set; } = new HistoryNavigator();
        /// <summary>
        /// Field initializers run before either constructor body, so _tableMain, _generalMain and
        /// _account are already resolved when the constructors read GeneralSetting and the render
        /// code reads TableDict and AccountDict.
        /// </summary>
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        private readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
        private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
        #endregion

        /// <summary>
        /// ホーム画面のヒストリー用コンストラクタ
        /// </summary>
        /// <param name="viewControl"></param>
        public HistoryMain(IViewControllerAlt viewControl, string ownerWindowGuid)
        {
            // DI：インターフェースのナビゲーションは依存性を注入して使用
            this.ViewControl = viewControl;
            // Resolved from the container rather than passed in, and then tagged with the owner
            // window's guid so the dialogs it opens belong to that window.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            DialogService.WindowGuid = ownerWindowGuid;

            // Must be set before LoadBaseIdList, which branches on it. In this mode baseId,
            // infoType, Table and CombinationMain stay at their defaults.
            IsHomeHistory = true;

            // Loads the id list before the page size is set and before CalculatePageNo runs, so
            // paging starts from the current set of ids.
            LoadBaseIdList();

            // The home screen takes its page size from HistoryMaxOnHome, while the combination
            // screen uses HistoryMaxOnComb. This value becomes the Take count in GenerateHistory.
            NaviClass.FetchRows = _generalMain.GeneralSetting.HistoryMaxOnHome;
            NaviClass.CalculatePageNo();
        }

        /// <summary>
        /// 組合せ画面のヒストリー用コンストラクタ
        /// </summary>
        /// <param name="infoAZ"></param>
        /// <param name="table"></param>
        /// <param name="viewControl"></param>
        public HistoryMain(InfoInterface infoAZ, Table table, IViewControllerAlt viewControl, ICombinationMain combinationMain, string ownerWindowGuid)
        {
            // baseId and infoType are copied out of infoAZ here. LoadBaseIdList uses them to read
            // InfoAZ again, so later reloads do not rely on the instance that was passed in.
            this.baseId = infoAZ.BaseId;
            this.infoType = infoAZ.Type;

            // DI：インターフェースのナビゲーションは依存性を注入して使用
            this.Table = table;
            this.ViewControl = viewControl;
            this.CombinationMain = combinationMain;
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            DialogService.WindowGuid = ownerWindowGuid;

            IsHomeHistory = false;

            // Runs after Table is assigned, because the combination branch passes Table to
            // LoadCombiHistoryBaseIdsOnInfoAZ.
            LoadBaseIdList();

            // Same order as the home constructor: the ids are loaded first, then FetchRows is set,
            // then CalculatePageNo runs.
            NaviClass.FetchRows = _generalMain.GeneralSetting.HistoryMaxOnComb;
            NaviClass.CalculatePageNo();
        }

        /// <summary>
        /// ヒストリーに表示するベースのIDリストを改訂
        /// </summary>
        private void LoadBaseIdList()
        {
            // Home mode needs only the home id list. Combination mode first refreshes InfoAZ,
            // because the triples are derived from it together with Table.
            if (IsHomeHistory)
            {
                NaviClass.LoadHomeHistoryBaseIds();
            }
            else
            {
                // Swaps in a new context before the read, so the InfoAZ lookup below does not
                // reuse entities tracked by the previous context.
                ResetContext();
                this.InfoAZ = EntityUtils.GetInfoInterfaceOnBaseId(context, baseId, infoType);
                // Fills HistoryBase_TableIdBase_TableIdList. GenerateHistory reads Item1 of each
                // triple, and GenerateXAMLOneItem reads all three parts.
                NaviClass.LoadCombiHistoryBaseIdsOnInfoAZ(InfoAZ, Table);
            }
        }

        /// <summary>
        /// DBContextをリセット<br />
        /// 更新結果を反映するには必要
        /// </summary>
        private void ResetContext()
        {
            // The null-conditional call lets this run even if the field were null. The old context
            // is disposed before its replacement is created, so at most one field-held context is
            // open at a time.
            context?.Dispose();
            context = new();
        }

        #region XAML Generator

        /// <summary>
        /// XAML文字列を生成する
        /// </summary>
        /// <returns></returns>
        public string GetXAML()
        {
            // Both entry points return the same string; GetXAML only delegates to GenerateHistory.
            return GenerateHistory();
        }

        /// <summary>
        /// ヒストリー部分のXAML文字列を生成
        /// </summary>
        /// <returns></returns>
        public string GenerateHistory()
        {
            // StartRow is 1-based while Skip is 0-based. For example, with StartRow 11 and
            // FetchRows 10, Skip(10).Take(10) returns the 11th to the 20th newest rows.
            int tgtStartRow = NaviClass.StartRow - 1;
            int tgtFetchRows = NaviClass.FetchRows;

            using PrisarixEntities context = new();
            // The using declaration above shadows the context field, and it is disposed only when
            // the method exits. That happens after GenerateHistoryFlowDocument has returned, so
            // the entities are used for rendering while their context is still open.
            List<Core.Entity.Base> tgtItemList;

            if (IsHomeHistory)
            {
                // Keeps the Bases whose Id is in the home id list, sorts them by Date descending,
                // and cuts out the current page. The page contents therefore depend on both the
                // ordering and the id list.
                tgtItemList = [.. context.Bases
                        .Where(x => NaviClass.HistoryBaseIdList.Contains(x.Id))
                        .OrderByDescending(x => x.Date)
                        .Skip(tgtStartRow)
                        .Take(tgtFetchRows)];
            }
            else
            {
                // Only the base id of each triple is needed for the query, so it is projected into
                // a plain List<int> for Contains to match against.
                List<int> historyBaseIds = [.. NaviClass.HistoryBase_TableIdBase_TableIdList.Select(y => y.Item1)];

                tgtItemList = [.. context.Bases
                        .Where(x => historyBaseIds.Contains(x.Id))
                        .OrderByDescending(x => x.Date)
                        .Skip(tgtStartRow)
                        .Take(tgtFetchRows)];
            }

            // The resulting list may be shorter than FetchRows on the last page, or empty. An
            // empty list still produces a valid FlowDocument with no rows.
            return GenerateHistoryFlowDocument(tgtItemList);
        }

        /// <summary>
        /// ヒストリーFlowDocument生成
        /// </summary>
        /// <param name="tgtList"></param>
        /// <returns></returns>
        private string GenerateHistoryFlowDocument(List<Core.Entity.Base> tgtList)
        {
            // The FlowDocument root declares the default WPF presentation namespace and the x
            // namespace, so the fragments appended below can use plain element names.
            StringBuilder sb = new();
            sb.Append(@"<FlowDocument
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"">");

            // Clearing before the loop restarts the index at 0, so no and the InfoList positions
            // both count from the first row of this page.
            InfoList.Clear();
            int no = 0;
            foreach (Core.Entity.Base item in tgtList)
            {
                // no is passed before it is incremented, so the first item uses index 0. A
                // fragment may be an empty string, but its InfoList slot is still taken.
                sb.Append(GenerateXAMLOneItem(item, no));
                no += 1;
            }
            // The whole string goes through TextUtils.ConvertValidXMLCharacters after the closing
            // tag is appended, so it covers every fragment, including the escaped user values.
            sb.Append("</FlowDocument>");

            // WPFのレンダリングエラー対策
            return TextUtils.ConvertValidXMLCharacters(sb.ToString());
        }

        /// <summary>
        /// 1アイテム分のXAML文字列を生成
        /// </summary>
        /// <param name="baseItem"></param>
        /// <returns></returns>
        private string GenerateXAMLOneItem(Core.Entity.Base baseItem, int no)
        {
            DisplaySet? ds = null;
            int tableId = 0;        // 詳細ページのテーブルへ飛ぶのに使用

            // Chooses the info object that matches the Base's own Type. A Type outside A–Z throws
            // InvalidOperationException here, unlike GetTargetInfoOfOne and the other lookups,
            // which return null.
            InfoInterface info = baseItem.Type switch
            {
                InfoTypes.A => baseItem.A,
                InfoTypes.B => baseItem.B,
                InfoTypes.C => baseItem.C,
                InfoTypes.D => baseItem.D,
                InfoTypes.E => baseItem.E,
                InfoTypes.F => baseItem.F,
                InfoTypes.G => baseItem.G,
                InfoTypes.H => baseItem.H,
                InfoTypes.I => baseItem.I,
                InfoTypes.J => baseItem.J,
                InfoTypes.K => baseItem.K,
                InfoTypes.L => baseItem.L,
                InfoTypes.M => baseItem.M,
                InfoTypes.N => baseItem.N,
                InfoTypes.O => baseItem.O,
                InfoTypes.P => baseItem.P,
                InfoTypes.Q => baseItem.Q,
                InfoTypes.R => baseItem.R,
                InfoTypes.S => baseItem.S,
                InfoTypes.T => baseItem.T,
                InfoTypes.U => baseItem.U,
                InfoTypes.V => baseItem.V,
                InfoTypes.W => baseItem.W,
                InfoTypes.X => baseItem.X,
                InfoTypes.Y => baseItem.Y,
                InfoTypes.Z => baseItem.Z,
                _ => throw new InvalidOperationException(),
            };

            // Added before the null check, so a null info still takes a slot in InfoList and later
            // positions stay aligned with no.
            InfoList.Add(info);
            // A missing info for this Base renders nothing. The InfoList entry is already in
            // place, so the row numbering of the items after it is unchanged.
            if (info is null)
            {
                return "";
            }

            // ホームのヒストリー用のTable
            if (IsHomeHistory)
            {
                // In home mode the detail table id and the history table are both looked up by the
                // info type. The detail table id becomes the second part of the edit button's
                // parameter.
                tableId = NaviClass.InfoTypeDetailTableIdDict[info.Type];
                Table historyTable = NaviClass.InfoTypeHistoryTableDict[info.Type];
                // Checked up front so a display set id missing from DisplaySetDict produces a
                // KeyNotFoundException naming the table and the id, instead of a bare dictionary
                // error on the next line.
                if (!TermMain.Instance.DisplaySetDict.ContainsKey(historyTable.HistoryDisplaySetId))
                {
                    throw new KeyNotFoundException($"テーブル「{historyTable.Title}」のヒストリーを表示しようとしましたが、表示セットの設定が不正です。表示セットで、「利用する」にチェックが入っているか確認して下さい。"
                        + $"キーに無い表示セットId：{historyTable.HistoryDisplaySetId}");
                }
                ds = TermMain.Instance.DisplaySetDict[historyTable.HistoryDisplaySetId];

                _ = _tableMain.TableDict[tableId];
                // The history table is stored on baseItem.Table because the title expression below
                // is read from baseItem.Table.Ex.NotationSetting.
                baseItem.Table = historyTable;
            }
            // 組合せ画面のヒストリーは別のテーブルのケースがあるので、そのTableを設定
            else
            {
                // When there are no triples at all there is nothing to look up, so the item
                // renders as empty.
                if (NaviClass.HistoryBase_TableIdBase_TableIdList.Count == 0) // Get0対策
                {
                    return "";
                }
                // List.Find returns default for a value tuple when nothing matches, which is (0,
                // 0, 0). The check below uses that value to detect a base with no triple.
                var (BaseId, TableIdBase, TableId) = NaviClass.HistoryBase_TableIdBase_TableIdList.Find(x => x.Item1 == baseItem.Id);
                // All three parts being 0 is taken to mean no match was found, and the item then
                // yields no XAML.
                if (BaseId == 0 && TableIdBase == 0 && TableId == 0)
                {
                    return "";
                }

                // The third part of the triple is the table the edit button jumps to. The display
                // set, by contrast, comes from the second part on the next lines.
                tableId = TableId;
                // The display set of the table keyed by TableIdBase decides which fields appear.
                // Unlike the home branch, there is no explicit ContainsKey check before the
                // DisplaySetDict lookup.
                Table historyTable = _tableMain.TableDict[TableIdBase];
                ds = TermMain.Instance.DisplaySetDict[historyTable.HistoryDisplaySetId];
                // In this branch the history table is assigned on info.Base. The title expression
                // below still reads it through baseItem.Table.
                info.Base.Table = historyTable;
            }

            #region XAML StringBuilder
            // Falls back to "#E1EFF6" when DisplayProperty is null or its BackgroundS is null or
            // empty. This color is used for the odd-numbered field rows.
            string backgroundColor = string.IsNullOrEmpty(ds.UIEx.DisplayProperty?.BackgroundS) ? "#E1EFF6" : ds.UIEx.DisplayProperty.BackgroundS;

            int tgtBaseId = baseItem.Id;
            // The title shown in the header's middle cell is produced by the table's compiled
            // notation expression, evaluated against this info.
            object valueShort = CalcExpression.GetValue(null, baseItem.Table.Ex.NotationSetting.CompiledNotationExpression2, info, null);
            // Uses the same escape chain as ReplaceSpecialChar, applied to the expression result's
            // ToString. A null result leaves the title cell empty.
            string info_Text1 = valueShort == null ? "" : valueShort.ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");

            // Table.Cell
            DateTime dateTime = baseItem.Date;
            // The header date comes from the Base's Date and is formatted as four-digit year,
            // month and day joined by literal dots. Its color depends on whether info.Date1 is
            // set.
            string dateString = dateTime.ToString("yyyy.MM.dd");
            // A set Date1 draws the date in dark gray (#333333); an unset one draws it in light
            // gray (#999999) so it looks muted.
            string dateTex = info.Date1.HasValue ?
                $@"<Run Foreground=""#333333"">{dateString}</Run>" :
                $@"<Run Foreground=""#999999"">{dateString}</Run>";
            // GetYoubi also receives baseItem.Date, so the weekday always matches the date printed
            // beside it.
            string dayOfWeek = GetYoubi(info, dateTime);
            // When Date1 is unset, an orange "[ 未設定 ]" marker follows the date and weekday. When
            // Date1 is set, nothing is added.
            string hyoji = info.Date1.HasValue ? "" : @" <Run Foreground=""#ED6C00"">[ 未設定 ]</Run>";

            string updateDate = "";
            string updatedBy = "";
            // The updated date and the updater's name are filled in only when IsShowUpdated is on;
            // otherwise the third header cell holds an empty Run.
            if (_generalMain.GeneralSetting.IsShowUpdated)
            {
                updateDate = info.UpdatedAt.ToString("yyyy.MM.dd");
                // Looks up the updater's name in AccountDict by info.UpdatedBy, escapes it, and
                // adds a leading space so it reads "date name" in the cell.
                updatedBy = " " + ReplaceSpecialChar(_account.AccountDict[info.UpdatedBy].Name);
            }

            StringBuilder sb_row = new();
            // The header is a four-column table: three proportional columns (30*, 40*, 25*) and a
            // fixed 72-pixel column for the button. Doubled braces in this interpolated string
            // emit single braces, so {{Binding ShowCommand}} becomes the binding {Binding
            // ShowCommand}. The CommandParameter "baseId,tableId" is the string that ShowInfo
            // splits.
            sb_row.Append(@$"<Table
                    Margin=""0""
                    Background=""#F2F2F2""
                    BorderBrush=""#CCCCCC""
                    BorderThickness=""1,1,1,1""
                    CellSpacing=""0""
                    FontFamily=""Yu Gothic UI"">
                    <Table.Columns>
                        <TableColumn Width=""30*"" />
                        <TableColumn Width=""40*"" />
                        <TableColumn Width=""25*"" />
                        <TableColumn Width=""72"" />
                    </Table.Columns>
                    <TableRowGroup>
                        <TableRow>
                            <TableCell
                                Padding=""10,6,10,5""
                                FontWeight=""Bold"">
                                <Paragraph>
                                    {dateTex}{dayOfWeek}{hyoji}
                                </Paragraph>
                            </TableCell>
                            <TableCell
                                Padding=""10,6,10,5""
                                FontWeight=""Bold"">
                                <Paragraph>
                                    <Run>{info_Text1}</Run>
                                </Paragraph>
                            </TableCell>
                            <TableCell
                                Padding=""10,8,10,5""
                                FontSize=""12""
                                Foreground=""Gray""
                                TextAlignment=""Right"">
                                <Paragraph>
                                    <Run>{updateDate}{updatedBy}</Run>
                                </Paragraph>
                            </TableCell>
                            <TableCell
                                Padding=""10,5,10,5""
                                FontSize=""12""
                                Foreground=""Gray""
                                TextAlignment=""Right"">
                                <Paragraph>
                                    <Button
                                        Padding=""10,5,10,5""
                                        Background=""White""
                                        BorderThickness=""0""
                                        Command=""{{Binding ShowCommand}}""
                                        CommandParameter=""{tgtBaseId},{tableId}""
                                        Foreground=""Gray"">
                                        編集
                                    </Button>
                                </Paragraph>
                            </TableCell>
                        </TableRow>
                    </TableRowGroup>
                </Table>");

            // ヘッダーだけ表示するなら閉じて終了
            // ホーム、組合せともにヘッダーだけ表示を許可して、さらにそれを20番目のCheckに書く機能があると
            if ((IsHomeHistory && ds.Ex.IsEnabledHeaderOnlyHomeHistory && info.Check20)
                || (!IsHomeHistory && ds.Ex.IsEnabledHeaderOnlyCombinationHistory && info.Check20))
            {
                // For header-only items an empty table with the same 10-pixel bottom margin as the
                // full body replaces the body, so these items are spaced like full ones. Their
                // InfoList entry is still present even though nothing binds to it.
                sb_row.Append(@"<Table Margin=""0,0,0,10"" />");

                return sb_row.ToString();
            }

            // The body has no top border (BorderThickness 1,0,1,1), so it joins the header table
            // above it. Its DataContext binds to InfoList at this item's index, so bindings inside
            // resolve against this item's info.
            sb_row.Append(@$"
                    <Table Margin=""0,0,0,10""
                    Padding=""0""
                    Background=""#F2F2F2""
                    BorderBrush=""#CCCCCC""
                    BorderThickness=""1,0,1,1""
                    CellSpacing=""0""
                    FontFamily=""Yu Gothic UI""
                    FontSize=""15""
                    Foreground=""#3E3A39""
                    LineHeight=""22""
 DataContext=""{{Binding InfoList[{no}]}}"">
                    <Table.Columns>
                        <TableColumn Width=""20*"" />
                        <TableColumn Width=""30*"" />");

            //文章の横幅を制御してる
            sb_row.Append(@"<TableColumn Width=""20*"" />
                        <TableColumn Width=""30*"" />");

            // Four proportional columns (20*, 30*, 20*, 30*) give two title/value pairs per row. A
            // lone term spans its value cell across the last three columns.
            sb_row.Append(@"</Table.Columns>
                    <TableRowGroup>");

            // Starts at 1, so the first field row uses backgroundColor and rows alternate from
            // there. XAML terms are skipped and do not count toward the alternation.
            int tableRowCount = 1;
            // Only terms marked IsEnabledHistory are used, in ascending Order. That order decides
            // both the row sequence and which half-width terms pair up.
            List<DisplayTerm> termList = [.. ds.DisplayTerms
                        .Where(x => x.IsEnabledHistory)
                        .OrderBy(x => x.Order)];
            // i may be advanced inside the loop when a second term is paired into the same row, so
            // the loop's own i++ then moves past that partner.
            for (int i = 0; i < termList.Count; i++)
            {
                // XAML terms (borders, buttons) are layout in other views and produce no row here.
                if (termList[i].DisplayTermType == DisplayTermTypes.XAML)
                {
                    continue;
                }

                // Odd row counts use backgroundColor and even ones white. For example, rows 1, 3
                // and 5 get the display-set color and rows 2 and 4 get "#FFFFFF".
                string backgroundColorRow = tableRowCount % 2 == 0 ? "#FFFFFF" : backgroundColor;

                DisplayTerm? displayTerm1 = termList[i];
                InfoInterface? info1 = null;
                // tgtInfo処理
                info1 = GetTgtInfo(baseItem, info, displayTerm1, info1);

                // Empty when GetTgtInfo returned null, for example for a relation type it does not
                // handle, or when the lookup for that relation type finds nothing.
                string info1Content = GetTermContentFromShortName(info1, displayTerm1);

                DisplayTerm? displayTerm2 = null;
                string info2Content = "";

                bool isThreeColumns = false;
                // A Large term always takes a whole row alone. A non-Large term looks ahead for
                // one non-Large partner to share its row.
                if (termList[i].Common.FieldSizeType != FieldSizeTypes.Large)
                {
                    // 次を見て同じ幅タイプがあい続くようであればTableCellを一つ作る処理
                    for (int j = i + 1; j < termList.Count; j++)
                    {
                        // XAML terms between two half-width terms are skipped over, so the two
                        // terms can still pair.
                        if (termList[j].DisplayTermType == DisplayTermTypes.XAML)
                        {
                            continue;
                        }

                        // A Large term ends the search without pairing. The current term stays
                        // alone in its row, and the Large term gets the next row to itself.
                        if (termList[j].Common.FieldSizeType == FieldSizeTypes.Large)
                        {
                            break;
                        }

                        // Pairing is accepted at the first non-XAML, non-Large term after i. For
                        // example, with the terms [small a, XAML x, small b, Large c], row 1 holds
                        // a and b, and row 2 holds c spanning the full width.
                        isThreeColumns = true;

                        displayTerm2 = termList[j];
                        InfoInterface? info2 = null;
                        info2 = GetTgtInfo(baseItem, info, displayTerm2, info2);
                        info2Content = GetTermContentFromShortName(info2, displayTerm2);

                        // Moving i to j makes the loop skip the partner on its next step. Any XAML
                        // terms between the two are passed over along with it.
                        i = j;

                        break;
                    }
                }

                // ReplaceSpecialChar turns a null title, such as the missing second title of a
                // lone term, into an empty string.
                string title1 = ReplaceSpecialChar(displayTerm1?.Title);
                string title2 = ReplaceSpecialChar(displayTerm2?.Title);
                // A value starting with "{" would be read as a markup extension in Text="...",
                // so it gets the "{}" escape.
                string tex1 = info1Content.StartsWith('{') ? "{}" + info1Content : info1Content;
                string tex2 = info2Content.StartsWith('{') ? "{}" + info2Content : info2Content;

                // Without a partner, the value cell spans three columns, from column 2 to column
                // 4, filling the space the second pair would use.
                string columnSpan = isThreeColumns ? "" : @"ColumnSpan=""3""";

                // 表
                sb_row.Append(@$"<TableRow>
                            <TableCell
                                Padding=""5,8,5,0""
Background=""{backgroundColorRow}""
                                BorderBrush =""#CCCCCC""
                                BorderThickness=""0,0,1,0""
                                FontSize=""12""
                                FontWeight=""Bold""
                                TextAlignment=""Center"">
                                <Paragraph>
                                    {title1}
                                </Paragraph>
                            </TableCell>
                            <TableCell
                                Padding=""5,6,5,0""
Background=""{backgroundColorRow}""
                                BorderBrush=""#CCCCCC""
                                BorderThickness=""0""
{columnSpan}>
                                <Paragraph>
                                    <Run Text=""{tex1}"" />
                                </Paragraph>
                            </TableCell>");

                // The second title and value cells are appended only for paired rows. A lone row
                // therefore has two cells, the second spanning three columns.
                if (isThreeColumns)
                {
                    sb_row.Append(@$"<TableCell
                                Padding=""5,8,5,0""
Background=""{backgroundColorRow}""
                                BorderBrush=""#CCCCCC""
                                BorderThickness=""1,0,1,0""
                                FontSize=""12""
                                FontWeight=""Bold""
                                TextAlignment=""Center"">
                                <Paragraph>
                                       {title2}
                                </Paragraph>
                            </TableCell>
                            <TableCell
                                Padding=""5,6,5,0""
Background=""{backgroundColorRow}""
                                BorderBrush=""#CCCCCC""
                                BorderThickness=""0"">
                                <Paragraph>
                                    <Run Text=""{tex2}"" />
                                </Paragraph>
                            </TableCell>");
                }

                // Each loop pass closes its row here, whether it held one term or two.
                sb_row.Append(@"</TableRow>");

                // Counted only for rows actually written, which keeps the alternating colors
                // continuous across skipped XAML terms.
                tableRowCount++;
            }

            // Closes the body table. Its row count equals the number of emitted rows and may be
            // zero if no term is enabled for history.
            sb_row.Append(@$"</TableRowGroup>
                </Table>");
            #endregion

            return sb_row.ToString();
        }

        /// <summary>
        /// xamlの曜日のタグを生成する
        /// </summary>
        /// <param name="info"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static string GetYoubi(InfoInterface info, DateTime date)
        {
            // "ddd" gives the abbreviated day name of the current culture, so the text shown
            // depends on the thread's culture.
            string dayOfWeek = date.ToString("ddd");

            // An unset Date1 is checked first, so the weekday is muted gray even on a Sunday.
            // Sunday turns red only when Date1 is set.
            if (!info.Date1.HasValue)
            {
                return @" <Run Foreground=""#999999"" FontSize=""14"">" + dayOfWeek + "</Run>";
            }
            else if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                return @" <Run Foreground=""#FF1111"" FontSize=""14"">" + dayOfWeek + "</Run>";
            }
            else
            {
                return @" <Run Foreground=""#333333"" FontSize=""14"">" + dayOfWeek + "</Run>";
            }
        }

        /// <summary>
        /// 対象のInfoを取得（リレーション混在対応のため）
        /// </summary>
        /// <param name="tgtBase"></param>
        /// <param name="info"></param>
        /// <param name="displayTerm"></param>
        /// <param name="tgtInfo"></param>
        /// <returns></returns>
        private static InfoInterface GetTgtInfo(Core.Entity.Base tgtBase, InfoInterface info, DisplayTerm displayTerm, InfoInterface tgtInfo)
        {
            // リレーションの種類により取得先が変わるのでまず取得
            switch (displayTerm.RelationType)
            {
                // The Normal relation shows a field of the item's own info without any further
                // lookup.
                case RelationTypes.Normal:
                    tgtInfo = info;
                    break;

                // One and the Many variants are looked up from the Base row through the per-type
                // navigation properties below. Many, ManyMany and ParentManyMany also use the
                // term's RelationIndex as a position in the collection.
                case RelationTypes.One:
                    tgtInfo = GetTargetInfoOfOne(displayTerm.InfoType, tgtBase);
                    break;

                // The ParentOne and ParentMany cases start from the info rather than the Base, and
                // use EntityUtils helpers.
                case RelationTypes.ParentOne:
                    tgtInfo = EntityUtils.GetTargetInfoOfPOne(displayTerm.InfoType, info);
                    break;

                case RelationTypes.Many:
                    tgtInfo = GetTargetInfoOfMany(displayTerm.InfoType, tgtBase, displayTerm.RelationIndex);
                    break;

                case RelationTypes.ParentMany:
                    tgtInfo = EntityUtils.GetTargetInfoOfPMany(displayTerm.InfoType, info);
                    break;

                case RelationTypes.ManyMany:
                    tgtInfo = GetTargetInfoOfManyMany(displayTerm.InfoType, tgtBase, displayTerm.RelationIndex);
                    break;

                case RelationTypes.ParentManyMany:
                    tgtInfo = GetTargetInfoOfPManyMany(displayTerm.InfoType, tgtBase, displayTerm.RelationIndex);
                    break;
            }

            // The tgtInfo argument is returned unchanged for any relation type not listed in the
            // switch, and callers pass null, so such terms render as empty.
            return tgtInfo;
        }

        /// <summary>
        /// 用語名とInfoからヒストリー用のコンテンツ文字列を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="termName"></param>
        /// <returns></returns>
        public static string GetTermContentFromShortName(InfoInterface info, DisplayTerm displayTerm)
        {
            // A null info or term yields an empty string. This is what keeps unresolved relations
            // from producing text.
            if (info is null || displayTerm is null)
            {
                return "";
            }

            string content;

            // The term name selects one of the info's numbered fields. The field's kind decides
            // which formatter handles it, and names that match no case give "" through the
            // default.
            switch (displayTerm.TermName)
            {
                case TermNames.Text1:
                    // Text values go through ShortenText, which applies the history length limit
                    // when enabled and always escapes the result.
                    content = ShortenText(info.Text1, displayTerm);
                    break;

                case TermNames.Text2:
                    content = ShortenText(info.Text2, displayTerm);
                    break;

                case TermNames.Text3:
                    content = ShortenText(info.Text3, displayTerm);
                    break;

                case TermNames.Text4:
                    content = ShortenText(info.Text4, displayTerm);
                    break;

                case TermNames.Text5:
                    content = ShortenText(info.Text5, displayTerm);
                    break;

                case TermNames.Text6:
                    content = ShortenText(info.Text6, displayTerm);
                    break;

                case TermNames.Text7:
                    content = ShortenText(info.Text7, displayTerm);
                    break;

                case TermNames.Text8:
                    content = ShortenText(info.Text8, displayTerm);
                    break;

                case TermNames.Text9:
                    content = ShortenText(info.Text9, displayTerm);
                    break;

                case TermNames.Text10:
                    content = ShortenText(info.Text10, displayTerm);
                    break;

                case TermNames.Text11:
                    content = ShortenText(info.Text11, displayTerm);
                    break;

                case TermNames.Text12:
                    content = ShortenText(info.Text12, displayTerm);
                    break;

                case TermNames.Text13:
                    content = ShortenText(info.Text13, displayTerm);
                    break;

                case TermNames.Text14:
                    content = ShortenText(info.Text14, displayTerm);
                    break;

                case TermNames.Text15:
                    content = ShortenText(info.Text15, displayTerm);
                    break;

                case TermNames.Text16:
                    content = ShortenText(info.Text16, displayTerm);
                    break;

                case TermNames.Text17:
                    content = ShortenText(info.Text17, displayTerm);
                    break;

                case TermNames.Text18:
                    content = ShortenText(info.Text18, displayTerm);
                    break;

                case TermNames.Text19:
                    content = ShortenText(info.Text19, displayTerm);
                    break;

                case TermNames.Text20:
                    content = ShortenText(info.Text20, displayTerm);
                    break;

                case TermNames.Text21:
                    content = ShortenText(info.Text21, displayTerm);
                    break;

                case TermNames.Text22:
                    content = ShortenText(info.Text22, displayTerm);
                    break;

                case TermNames.Text23:
                    content = ShortenText(info.Text23, displayTerm);
                    break;

                case TermNames.Text24:
                    content = ShortenText(info.Text24, displayTerm);
                    break;

                case TermNames.Text25:
                    content = ShortenText(info.Text25, displayTerm);
                    break;

                case TermNames.Text26:
                    content = ShortenText(info.Text26, displayTerm);
                    break;

                case TermNames.Text27:
                    content = ShortenText(info.Text27, displayTerm);
                    break;

                case TermNames.Text28:
                    content = ShortenText(info.Text28, displayTerm);
                    break;

                case TermNames.Text29:
                    content = ShortenText(info.Text29, displayTerm);
                    break;

                case TermNames.Text30:
                    content = ShortenText(info.Text30, displayTerm);
                    break;

                case TermNames.Text31:
                    content = ShortenText(info.Text31, displayTerm);
                    break;

                case TermNames.Text32:
                    content = ShortenText(info.Text32, displayTerm);
                    break;

                case TermNames.Text33:
                    content = ShortenText(info.Text33, displayTerm);
                    break;

                case TermNames.Text34:
                    content = ShortenText(info.Text34, displayTerm);
                    break;

                case TermNames.Text35:
                    content = ShortenText(info.Text35, displayTerm);
                    break;

                case TermNames.Text36:
                    content = ShortenText(info.Text36, displayTerm);
                    break;

                case TermNames.Text37:
                    content = ShortenText(info.Text37, displayTerm);
                    break;

                case TermNames.Text38:
                    content = ShortenText(info.Text38, displayTerm);
                    break;

                case TermNames.Text39:
                    content = ShortenText(info.Text39, displayTerm);
                    break;

                case TermNames.Text40:
                    content = ShortenText(info.Text40, displayTerm);
                    break;

                case TermNames.Text41:
                    content = ShortenText(info.Text41, displayTerm);
                    break;

                case TermNames.Text42:
                    content = ShortenText(info.Text42, displayTerm);
                    break;

                case TermNames.Text43:
                    content = ShortenText(info.Text43, displayTerm);
                    break;

                case TermNames.Text44:
                    content = ShortenText(info.Text44, displayTerm);
                    break;

                case TermNames.Text45:
                    content = ShortenText(info.Text45, displayTerm);
                    break;

                case TermNames.Text46:
                    content = ShortenText(info.Text46, displayTerm);
                    break;

                case TermNames.Text47:
                    content = ShortenText(info.Text47, displayTerm);
                    break;

                case TermNames.Text48:
                    content = ShortenText(info.Text48, displayTerm);
                    break;

                case TermNames.Text49:
                    content = ShortenText(info.Text49, displayTerm);
                    break;

                case TermNames.Text50:
                    content = ShortenText(info.Text50, displayTerm);
                    break;

                case TermNames.Text51:
                    content = ShortenText(info.Text51, displayTerm);
                    break;

                case TermNames.Text52:
                    content = ShortenText(info.Text52, displayTerm);
                    break;

                case TermNames.Text53:
                    content = ShortenText(info.Text53, displayTerm);
                    break;

                case TermNames.Text54:
                    content = ShortenText(info.Text54, displayTerm);
                    break;

                case TermNames.Text55:
                    content = ShortenText(info.Text55, displayTerm);
                    break;

                case TermNames.Text56:
                    content = ShortenText(info.Text56, displayTerm);
                    break;

                case TermNames.Text57:
                    content = ShortenText(info.Text57, displayTerm);
                    break;

                case TermNames.Text58:
                    content = ShortenText(info.Text58, displayTerm);
                    break;

                case TermNames.Text59:
                    content = ShortenText(info.Text59, displayTerm);
                    break;

                case TermNames.Text60:
                    content = ShortenText(info.Text60, displayTerm);
                    break;

                case TermNames.Text61:
                    content = ShortenText(info.Text61, displayTerm);
                    break;

                case TermNames.Text62:
                    content = ShortenText(info.Text62, displayTerm);
                    break;

                case TermNames.Text63:
                    content = ShortenText(info.Text63, displayTerm);
                    break;

                case TermNames.Text64:
                    content = ShortenText(info.Text64, displayTerm);
                    break;

                case TermNames.Text65:
                    content = ShortenText(info.Text65, displayTerm);
                    break;

                case TermNames.Text66:
                    content = ShortenText(info.Text66, displayTerm);
                    break;

                case TermNames.Text67:
                    content = ShortenText(info.Text67, displayTerm);
                    break;

                case TermNames.Text68:
                    content = ShortenText(info.Text68, displayTerm);
                    break;

                case TermNames.Text69:
                    content = ShortenText(info.Text69, displayTerm);
                    break;

                case TermNames.Text70:
                    content = ShortenText(info.Text70, displayTerm);
                    break;

                case TermNames.Text71:
                    content = ShortenText(info.Text71, displayTerm);
                    break;

                case TermNames.Text72:
                    content = ShortenText(info.Text72, displayTerm);
                    break;

                case TermNames.Text73:
                    content = ShortenText(info.Text73, displayTerm);
                    break;

                case TermNames.Text74:
                    content = ShortenText(info.Text74, displayTerm);
                    break;

                case TermNames.Text75:
                    content = ShortenText(info.Text75, displayTerm);
                    break;

                case TermNames.Text76:
                    content = ShortenText(info.Text76, displayTerm);
                    break;

                case TermNames.Text77:
                    content = ShortenText(info.Text77, displayTerm);
                    break;

                case TermNames.Text78:
                    content = ShortenText(info.Text78, displayTerm);
                    break;

                case TermNames.Text79:
                    content = ShortenText(info.Text79, displayTerm);
                    break;

                case TermNames.Text80:
                    content = ShortenText(info.Text80, displayTerm);
                    break;

                case TermNames.Text81:
                    content = ShortenText(info.Text81, displayTerm);
                    break;

                case TermNames.Text82:
                    content = ShortenText(info.Text82, displayTerm);
                    break;

                case TermNames.Text83:
                    content = ShortenText(info.Text83, displayTerm);
                    break;

                case TermNames.Text84:
                    content = ShortenText(info.Text84, displayTerm);
                    break;

                case TermNames.Text85:
                    content = ShortenText(info.Text85, displayTerm);
                    break;

                case TermNames.Text86:
                    content = ShortenText(info.Text86, displayTerm);
                    break;

                case TermNames.Text87:
                    content = ShortenText(info.Text87, displayTerm);
                    break;

                case TermNames.Text88:
                    content = ShortenText(info.Text88, displayTerm);
                    break;

                case TermNames.Text89:
                    content = ShortenText(info.Text89, displayTerm);
                    break;

                case TermNames.Text90:
                    content = ShortenText(info.Text90, displayTerm);
                    break;

                case TermNames.Text91:
                    content = ShortenText(info.Text91, displayTerm);
                    break;

                case TermNames.Text92:
                    content = ShortenText(info.Text92, displayTerm);
                    break;

                case TermNames.Text93:
                    content = ShortenText(info.Text93, displayTerm);
                    break;

                case TermNames.Text94:
                    content = ShortenText(info.Text94, displayTerm);
                    break;

                case TermNames.Text95:
                    content = ShortenText(info.Text95, displayTerm);
                    break;

                case TermNames.Text96:
                    content = ShortenText(info.Text96, displayTerm);
                    break;

                case TermNames.Text97:
                    content = ShortenText(info.Text97, displayTerm);
                    break;

                case TermNames.Text98:
                    content = ShortenText(info.Text98, displayTerm);
                    break;

                case TermNames.Text99:
                    content = ShortenText(info.Text99, displayTerm);
                    break;

                case TermNames.Text100:
                    content = ShortenText(info.Text100, displayTerm);
                    break;

                case TermNames.Num1:
                    // Num fields use the decimal overload of GetNumberStringFormat, with the
                    // term's StringFormat.
                    content = GetNumberStringFormat(info.Num1, displayTerm.StringFormat);
                    break;

                case TermNames.Num2:
                    content = GetNumberStringFormat(info.Num2, displayTerm.StringFormat);
                    break;

                case TermNames.Num3:
                    content = GetNumberStringFormat(info.Num3, displayTerm.StringFormat);
                    break;

                case TermNames.Num4:
                    content = GetNumberStringFormat(info.Num4, displayTerm.StringFormat);
                    break;

                case TermNames.Num5:
                    content = GetNumberStringFormat(info.Num5, displayTerm.StringFormat);
                    break;

                case TermNames.Num6:
                    content = GetNumberStringFormat(info.Num6, displayTerm.StringFormat);
                    break;

                case TermNames.Num7:
                    content = GetNumberStringFormat(info.Num7, displayTerm.StringFormat);
                    break;

                case TermNames.Num8:
                    content = GetNumberStringFormat(info.Num8, displayTerm.StringFormat);
                    break;

                case TermNames.Num9:
                    content = GetNumberStringFormat(info.Num9, displayTerm.StringFormat);
                    break;

                case TermNames.Num10:
                    content = GetNumberStringFormat(info.Num10, displayTerm.StringFormat);
                    break;

                case TermNames.Num11:
                    content = GetNumberStringFormat(info.Num11, displayTerm.StringFormat);
                    break;

                case TermNames.Num12:
                    content = GetNumberStringFormat(info.Num12, displayTerm.StringFormat);
                    break;

                case TermNames.Num13:
                    content = GetNumberStringFormat(info.Num13, displayTerm.StringFormat);
                    break;

                case TermNames.Num14:
                    content = GetNumberStringFormat(info.Num14, displayTerm.StringFormat);
                    break;

                case TermNames.Num15:
                    content = GetNumberStringFormat(info.Num15, displayTerm.StringFormat);
                    break;

                case TermNames.Num16:
                    content = GetNumberStringFormat(info.Num16, displayTerm.StringFormat);
                    break;

                case TermNames.Num17:
                    content = GetNumberStringFormat(info.Num17, displayTerm.StringFormat);
                    break;

                case TermNames.Num18:
                    content = GetNumberStringFormat(info.Num18, displayTerm.StringFormat);
                    break;

                case TermNames.Num19:
                    content = GetNumberStringFormat(info.Num19, displayTerm.StringFormat);
                    break;

                case TermNames.Num20:
                    content = GetNumberStringFormat(info.Num20, displayTerm.StringFormat);
                    break;

                case TermNames.Int1:
                    // Int fields use the int overload, which formats in the same way as the
                    // decimal one.
                    content = GetNumberStringFormat(info.Int1, displayTerm.StringFormat);
                    break;

                case TermNames.Int2:
                    content = GetNumberStringFormat(info.Int2, displayTerm.StringFormat);
                    break;

                case TermNames.Int3:
                    content = GetNumberStringFormat(info.Int3, displayTerm.StringFormat);
                    break;

                case TermNames.Int4:
                    content = GetNumberStringFormat(info.Int4, displayTerm.StringFormat);
                    break;

                case TermNames.Int5:
                    content = GetNumberStringFormat(info.Int5, displayTerm.StringFormat);
                    break;

                case TermNames.Int6:
                    content = GetNumberStringFormat(info.Int6, displayTerm.StringFormat);
                    break;

                case TermNames.Int7:
                    content = GetNumberStringFormat(info.Int7, displayTerm.StringFormat);
                    break;

                case TermNames.Int8:
                    content = GetNumberStringFormat(info.Int8, displayTerm.StringFormat);
                    break;

                case TermNames.Int9:
                    content = GetNumberStringFormat(info.Int9, displayTerm.StringFormat);
                    break;

                case TermNames.Int10:
                    content = GetNumberStringFormat(info.Int10, displayTerm.StringFormat);
                    break;

                case TermNames.Int11:
                    content = GetNumberStringFormat(info.Int11, displayTerm.StringFormat);
                    break;

                case TermNames.Int12:
                    content = GetNumberStringFormat(info.Int12, displayTerm.StringFormat);
                    break;

                case TermNames.Int13:
                    content = GetNumberStringFormat(info.Int13, displayTerm.StringFormat);
                    break;

                case TermNames.Int14:
                    content = GetNumberStringFormat(info.Int14, displayTerm.StringFormat);
                    break;

                case TermNames.Int15:
                    content = GetNumberStringFormat(info.Int15, displayTerm.StringFormat);
                    break;

                case TermNames.Int16:
                    content = GetNumberStringFormat(info.Int16, displayTerm.StringFormat);
                    break;

                case TermNames.Int17:
                    content = GetNumberStringFormat(info.Int17, displayTerm.StringFormat);
                    break;

                case TermNames.Int18:
                    content = GetNumberStringFormat(info.Int18, displayTerm.StringFormat);
                    break;

                case TermNames.Int19:
                    content = GetNumberStringFormat(info.Int19, displayTerm.StringFormat);
                    break;

                case TermNames.Int20:
                    content = GetNumberStringFormat(info.Int20, displayTerm.StringFormat);
                    break;

                case TermNames.Check1:
                    // Check fields become the fixed words "はい" or "いいえ".
                    content = GetCheckContent(info.Check1);
                    break;

                case TermNames.Check2:
                    content = GetCheckContent(info.Check2);
                    break;

                case TermNames.Check3:
                    content = GetCheckContent(info.Check3);
                    break;

                case TermNames.Check4:
                    content = GetCheckContent(info.Check4);
                    break;

                case TermNames.Check5:
                    content = GetCheckContent(info.Check5);
                    break;

                case TermNames.Check6:
                    content = GetCheckContent(info.Check6);
                    break;

                case TermNames.Check7:
                    content = GetCheckContent(info.Check7);
                    break;

                case TermNames.Check8:
                    content = GetCheckContent(info.Check8);
                    break;

                case TermNames.Check9:
                    content = GetCheckContent(info.Check9);
                    break;

                case TermNames.Check10:
                    content = GetCheckContent(info.Check10);
                    break;

                case TermNames.Check11:
                    content = GetCheckContent(info.Check11);
                    break;

                case TermNames.Check12:
                    content = GetCheckContent(info.Check12);
                    break;

                case TermNames.Check13:
                    content = GetCheckContent(info.Check13);
                    break;

                case TermNames.Check14:
                    content = GetCheckContent(info.Check14);
                    break;

                case TermNames.Check15:
                    content = GetCheckContent(info.Check15);
                    break;

                case TermNames.Check16:
                    content = GetCheckContent(info.Check16);
                    break;

                case TermNames.Check17:
                    content = GetCheckContent(info.Check17);
                    break;

                case TermNames.Check18:
                    content = GetCheckContent(info.Check18);
                    break;

                case TermNames.Check19:
                    content = GetCheckContent(info.Check19);
                    break;

                case TermNames.Check20:
                    content = GetCheckContent(info.Check20);
                    break;

                case TermNames.Date1:
                    // Date fields use GetDateTimeStringFormat. An empty StringFormat falls back to
                    // the year.month.day form.
                    content = GetDateTimeStringFormat(info.Date1, displayTerm.StringFormat);
                    break;

                case TermNames.Date2:
                    content = GetDateTimeStringFormat(info.Date2, displayTerm.StringFormat);
                    break;

                case TermNames.Date3:
                    content = GetDateTimeStringFormat(info.Date3, displayTerm.StringFormat);
                    break;

                case TermNames.Date4:
                    content = GetDateTimeStringFormat(info.Date4, displayTerm.StringFormat);
                    break;

                case TermNames.Date5:
                    content = GetDateTimeStringFormat(info.Date5, displayTerm.StringFormat);
                    break;

                case TermNames.Date6:
                    content = GetDateTimeStringFormat(info.Date6, displayTerm.StringFormat);
                    break;

                case TermNames.Date7:
                    content = GetDateTimeStringFormat(info.Date7, displayTerm.StringFormat);
                    break;

                case TermNames.Date8:
                    content = GetDateTimeStringFormat(info.Date8, displayTerm.StringFormat);
                    break;

                case TermNames.Date9:
                    content = GetDateTimeStringFormat(info.Date9, displayTerm.StringFormat);
                    break;

                case TermNames.Date10:
                    content = GetDateTimeStringFormat(info.Date10, displayTerm.StringFormat);
                    break;

                case TermNames.Date11:
                    content = GetDateTimeStringFormat(info.Date11, displayTerm.StringFormat);
                    break;

                case TermNames.Date12:
                    content = GetDateTimeStringFormat(info.Date12, displayTerm.StringFormat);
                    break;

                case TermNames.Date13:
                    content = GetDateTimeStringFormat(info.Date13, displayTerm.StringFormat);
                    break;

                case TermNames.Date14:
                    content = GetDateTimeStringFormat(info.Date14, displayTerm.StringFormat);
                    break;

                case TermNames.Date15:
                    content = GetDateTimeStringFormat(info.Date15, displayTerm.StringFormat);
                    break;

                case TermNames.Date16:
                    content = GetDateTimeStringFormat(info.Date16, displayTerm.StringFormat);
                    break;

                case TermNames.Date17:
                    content = GetDateTimeStringFormat(info.Date17, displayTerm.StringFormat);
                    break;

                case TermNames.Date18:
                    content = GetDateTimeStringFormat(info.Date18, displayTerm.StringFormat);
                    break;

                case TermNames.Date19:
                    content = GetDateTimeStringFormat(info.Date19, displayTerm.StringFormat);
                    break;

                case TermNames.Date20:
                    content = GetDateTimeStringFormat(info.Date20, displayTerm.StringFormat);
                    break;

                case TermNames.Time1:
                    // Time fields go through GetTimeStringFormat, which supports hour totals of 24
                    // or more.
                    content = GetTimeStringFormat(info.Time1, displayTerm.StringFormat);
                    break;

                case TermNames.Time2:
                    content = GetTimeStringFormat(info.Time2, displayTerm.StringFormat);
                    break;

                case TermNames.Time3:
                    content = GetTimeStringFormat(info.Time3, displayTerm.StringFormat);
                    break;

                case TermNames.Time4:
                    content = GetTimeStringFormat(info.Time4, displayTerm.StringFormat);
                    break;

                case TermNames.Time5:
                    content = GetTimeStringFormat(info.Time5, displayTerm.StringFormat);
                    break;

                case TermNames.Time6:
                    content = GetTimeStringFormat(info.Time6, displayTerm.StringFormat);
                    break;

                case TermNames.Time7:
                    content = GetTimeStringFormat(info.Time7, displayTerm.StringFormat);
                    break;

                case TermNames.Time8:
                    content = GetTimeStringFormat(info.Time8, displayTerm.StringFormat);
                    break;

                case TermNames.Time9:
                    content = GetTimeStringFormat(info.Time9, displayTerm.StringFormat);
                    break;

                case TermNames.Time10:
                    content = GetTimeStringFormat(info.Time10, displayTerm.StringFormat);
                    break;

                case TermNames.Time11:
                    content = GetTimeStringFormat(info.Time11, displayTerm.StringFormat);
                    break;

                case TermNames.Time12:
                    content = GetTimeStringFormat(info.Time12, displayTerm.StringFormat);
                    break;

                case TermNames.Time13:
                    content = GetTimeStringFormat(info.Time13, displayTerm.StringFormat);
                    break;

                case TermNames.Time14:
                    content = GetTimeStringFormat(info.Time14, displayTerm.StringFormat);
                    break;

                case TermNames.Time15:
                    content = GetTimeStringFormat(info.Time15, displayTerm.StringFormat);
                    break;

                case TermNames.Time16:
                    content = GetTimeStringFormat(info.Time16, displayTerm.StringFormat);
                    break;

                case TermNames.Time17:
                    content = GetTimeStringFormat(info.Time17, displayTerm.StringFormat);
                    break;

                case TermNames.Time18:
                    content = GetTimeStringFormat(info.Time18, displayTerm.StringFormat);
                    break;

                case TermNames.Time19:
                    content = GetTimeStringFormat(info.Time19, displayTerm.StringFormat);
                    break;

                case TermNames.Time20:
                    content = GetTimeStringFormat(info.Time20, displayTerm.StringFormat);
                    break;

                case TermNames.Category1:
                    // Category fields pass their id to GetCategoryRun. That result may carry an
                    // extra Foreground attribute for the surrounding Run.
                    content = GetCategoryRun(info.Category1Id);
                    break;

                case TermNames.Category2:
                    content = GetCategoryRun(info.Category2Id);
                    break;

                case TermNames.Category3:
                    content = GetCategoryRun(info.Category3Id);
                    break;

                case TermNames.Category4:
                    content = GetCategoryRun(info.Category4Id);
                    break;

                case TermNames.Category5:
                    content = GetCategoryRun(info.Category5Id);
                    break;

                case TermNames.Category6:
                    content = GetCategoryRun(info.Category6Id);
                    break;

                case TermNames.Category7:
                    content = GetCategoryRun(info.Category7Id);
                    break;

                case TermNames.Category8:
                    content = GetCategoryRun(info.Category8Id);
                    break;

                case TermNames.Category9:
                    content = GetCategoryRun(info.Category9Id);
                    break;

                case TermNames.Category10:
                    content = GetCategoryRun(info.Category10Id);
                    break;

                case TermNames.Category11:
                    content = GetCategoryRun(info.Category11Id);
                    break;

                case TermNames.Category12:
                    content = GetCategoryRun(info.Category12Id);
                    break;

                case TermNames.Category13:
                    content = GetCategoryRun(info.Category13Id);
                    break;

                case TermNames.Category14:
                    content = GetCategoryRun(info.Category14Id);
                    break;

                case TermNames.Category15:
                    content = GetCategoryRun(info.Category15Id);
                    break;

                case TermNames.Category16:
                    content = GetCategoryRun(info.Category16Id);
                    break;

                case TermNames.Category17:
                    content = GetCategoryRun(info.Category17Id);
                    break;

                case TermNames.Category18:
                    content = GetCategoryRun(info.Category18Id);
                    break;

                case TermNames.Category19:
                    content = GetCategoryRun(info.Category19Id);
                    break;

                case TermNames.Category20:
                    content = GetCategoryRun(info.Category20Id);
                    break;

                case TermNames.Period1:
                    // Period1 is rendered with its own ToString, without the term's StringFormat.
                    content = info.Period1.ToString();
                    break;

                case TermNames.CreatedAt:
                    content = GetDateTimeStringFormat(info.CreatedAt, displayTerm.StringFormat);
                    break;

                case TermNames.CreatedBy:
                    {
                        // The method is static, so it cannot use the _account field and resolves
                        // IAccountMain from the container each time instead. The creator's name is
                        // escaped like other text.
                        IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();

                        content = ReplaceSpecialChar(_account.AccountDict[info.CreatedBy].Name);
                        break;
                    }
                case TermNames.UpdatedAt:
                    content = GetDateTimeStringFormat(info.UpdatedAt, displayTerm.StringFormat);
                    break;

                case TermNames.UpdatedBy:
                    {
                        IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();

                        content = ReplaceSpecialChar(_account.AccountDict[info.UpdatedBy].Name);
                        break;
                    }
                case TermNames.BaseId:
                    // The id fields use the int overload, so a null id gives "" and a set one
                    // follows StringFormat.
                    content = GetNumberStringFormat(info.BaseId, displayTerm.StringFormat);
                    break;

                case TermNames.BaseManyId:
                    content = GetNumberStringFormat(info.BaseManyId, displayTerm.StringFormat);
                    break;

                case TermNames.BaseOneId:
                    content = GetNumberStringFormat(info.BaseOneId, displayTerm.StringFormat);
                    break;

                // Any term name not covered above, including the ones handled by the XAML terms,
                // produces an empty value.
                default:
                    content = "";
                    break;
            }

            return content;
        }

        /// <summary>
        /// テキストを短縮化
        /// </summary>
        /// <param name="text"></param>
        /// <param name="displayTerm"></param>
        /// <returns></returns>
        private static string ShortenText(string text, DisplayTerm displayTerm)
        {
            // Null and empty text both return "" before the length settings are read.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            if (displayTerm.Common.IsEnabledTextShortOnHistory)
            {
                // Text at or under the limit is kept whole. For example, with a limit of 10, a
                // 10-character text is shown as it is.
                if (text.Length <= displayTerm.Common.TextShortMaxLengthOnHistory)
                {
                    return ReplaceSpecialChar(text);
                }
                else
                {
                    // Cuts to the first TextShortMaxLengthOnHistory UTF-16 characters and appends
                    // Globals.TextShortEllipses. For example, with a limit of 10 a 25-character
                    // text keeps 10 characters plus the ellipsis. Escaping happens after the cut,
                    // so an entity such as "&amp;" is never split.
                    return ReplaceSpecialChar(text.AsSpan()[..displayTerm.Common.TextShortMaxLengthOnHistory].ToString() + Globals.TextShortEllipses);
                }
            }
            else
            {
                return ReplaceSpecialChar(text);
            }
        }

        /// <summary>
        /// XML特殊文字をエスケープ
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ReplaceSpecialChar(string text)
        {
            // "&" has to be replaced first. Otherwise the "&" inside "&lt;" from a later step
            // would be escaped again, producing "&amp;lt;". The result is valid both in element
            // content and in a double-quoted attribute.
            return string.IsNullOrEmpty(text) ? "" : text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>
        /// Checkを内容文字列に変換
        /// </summary>
        /// <param name="check"></param>
        /// <returns></returns>
        private static string GetCheckContent(bool check)
        {
            // Fixed Japanese words for true and false; the term's StringFormat is not used.
            return check ? "はい" : "いいえ";
        }

        /// <summary>
        /// カテゴリデータRun文字列を取得
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        private static string GetCategoryRun(int? categoryId)
        {
            // A null category id shows nothing, and CategoryDict is not consulted.
            if (!categoryId.HasValue)
            {
                return "";
            }

            // The id is used directly as the CategoryDict key.
            Category cate = CategoryMain.Instance.CategoryDict[(int)categoryId];
            // With a color, the string closes the Text attribute itself and adds a Foreground
            // attribute. For example, Title "A&B" with Color "#FF0000" gives A&amp;B"
            // Foreground="#FF0000, which the row template's <Run Text="..." /> turns into <Run
            // Text="A&amp;B" Foreground="#FF0000" />.
            return string.IsNullOrEmpty(cate.Color) ? ReplaceSpecialChar(cate.Title) : ReplaceSpecialChar(cate.Title) + $"\" Foreground=\"" + cate.Color;
        }

        /// <summary>
        /// 数値書式を処理して返す
        /// </summary>
        /// <param name="number"></param>
        /// <param name="stringFormat"></param>
        /// <returns></returns>
        public static string GetNumberStringFormat(int? integ, string stringFormat)
        {
            // A null value gives an empty string whatever the format is.
            if (!integ.HasValue)
            {
                return "";
            }

            // With no format, the default ToString of the current culture is used; for example
            // 1234 becomes "1234".
            if (string.IsNullOrEmpty(stringFormat))
            {
                return integ.Value.ToString();
            }
            else if (stringFormat.StartsWith('{'))
            {
                // A format starting with "{" is treated as a composite format with the value as
                // argument 0. For example, "{0:N0}件" with 1234 gives "1,234件" under a culture that
                // groups with commas.
                return string.Format(stringFormat, integ.Value);
            }
            else
            {
                // Any other format is passed to int.ToString as a standard or custom numeric
                // format, such as "N0" or "000". An invalid one throws FormatException.
                return integ.Value.ToString(stringFormat);
            }
        }

        /// <summary>
        /// 数値書式を処理して返す
        /// </summary>
        /// <param name="number"></param>
        /// <param name="stringFormat"></param>
        /// <returns></returns>
        public static string GetNumberStringFormat(decimal? number, string stringFormat)
        {
            // Same rules as the int overload, applied to the nullable decimal.
            if (!number.HasValue)
            {
                return "";
            }

            if (string.IsNullOrEmpty(stringFormat))
            {
                return number.Value.ToString();
            }
            else if (stringFormat.StartsWith('{'))
            {
                // For example, "{0:F2}" with 3.5 gives "3.50", using the current culture's decimal
                // separator.
                return string.Format(stringFormat, number.Value);
            }
            else
            {
                return number.Value.ToString(stringFormat);
            }
        }

        /// <summary>
        /// 日付書式を処理して返す
        /// </summary>
        /// <param name="number"></param>
        /// <param name="stringFormat"></param>
        /// <returns></returns>
        public static string GetDateTimeStringFormat(DateTime? dateTime, string stringFormat)
        {
            // A null date gives "", so unset date fields show blank cells.
            if (!dateTime.HasValue)
            {
                return "";
            }

            if (string.IsNullOrEmpty(stringFormat))
            {
                // Without a format, dates use the same year.month.day form as the header date.
                return dateTime.Value.ToString("yyyy.MM.dd");
            }
            else
            {
                // Unlike the number overloads, a non-empty format always goes through
                // string.Format and so needs a {0...} placeholder. For example, "{0:MM/dd}" is
                // formatted, while a bare "MM/dd" contains no placeholder and is returned as
                // literal text.
                return string.Format(stringFormat, dateTime.Value);
            }
        }

        /// <summary>
        /// 時刻書式を処理して返す<br/>
        /// TimeSpanの特性として、書式の時役立つ {0:hh} , {0:mm} は24時以上は表示されない
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetTimeStringFormat(TimeSpan? timeSpan, string format)
        {
            if (!timeSpan.HasValue)
            {
                return "";
            }

            TimeSpan timeSpanStringFormat = (TimeSpan)timeSpan;
            // The cast truncates toward zero. 26:05:03 gives 26. A span of -0:30 gives 0, so the
            // minus sign is written apart from the hours.
            int sumHours = (int)timeSpanStringFormat.TotalHours;
            // Minutes and seconds are taken as absolute values so that the sign appears only once,
            // in front of the hours.
            int minutes = Math.Abs(timeSpanStringFormat.Minutes);
            int seconds = Math.Abs(timeSpanStringFormat.Seconds);

            if (string.IsNullOrEmpty(format))
            {
                // With no format there is no zero padding. 26:05:03 renders as "26:5:3", and
                // -0:30:00 as "-0:30:0".
                return $"{(timeSpanStringFormat < TimeSpan.Zero ? "-" : "")}{Math.Abs(sumHours)}:{minutes}:{seconds}";
            }
            else
            {
                // Custom TimeSpan formats print no sign themselves, so the sign is supplied
                // through the {Sign} placeholder.
                string sign = timeSpanStringFormat < TimeSpan.Zero ? "-" : "";
                // TimeSpan.ToString runs first, so the placeholders must be quoted literals in the
                // custom format, and colons must be escaped. For example,
                // '{Sign}{SumHours}'\:mm\:ss applied to 26:05:03 first gives
                // "{Sign}{SumHours}:05:03" and then "26:05:03". Applied to -0:30:00 it gives
                // "-0:30:00".
                return timeSpanStringFormat.ToString(format)
                    .Replace("{SumHours}", sumHours.ToString())
                    .Replace("{Sign}", sign);
            }
        }

        /// <summary>
        /// 目的のInfoをOneで取得
        /// </summary>
        /// <param name="infoType"></param>
        /// <param name="baseItem"></param>
        /// <returns></returns>
        public static InfoInterface GetTargetInfoOfOne(InfoTypes infoType, Core.Entity.Base baseItem)
        {
            // Reads the one-to-one navigation property of the Base that matches the term's info
            // type. A type outside A–Z returns null, which leaves the term empty.
            InfoInterface info = infoType switch
            {
                InfoTypes.A => baseItem.AOne,
                InfoTypes.B => baseItem.BOne,
                InfoTypes.C => baseItem.COne,
                InfoTypes.D => baseItem.DOne,
                InfoTypes.E => baseItem.EOne,
                InfoTypes.F => baseItem.FOne,
                InfoTypes.G => baseItem.GOne,
                InfoTypes.H => baseItem.HOne,
                InfoTypes.I => baseItem.IOne,
                InfoTypes.J => baseItem.JOne,
                InfoTypes.K => baseItem.KOne,
                InfoTypes.L => baseItem.LOne,
                InfoTypes.M => baseItem.MOne,
                InfoTypes.N => baseItem.NOne,
                InfoTypes.O => baseItem.OOne,
                InfoTypes.P => baseItem.POne,
                InfoTypes.Q => baseItem.QOne,
                InfoTypes.R => baseItem.ROne,
                InfoTypes.S => baseItem.SOne,
                InfoTypes.T => baseItem.TOne,
                InfoTypes.U => baseItem.UOne,
                InfoTypes.V => baseItem.VOne,
                InfoTypes.W => baseItem.WOne,
                InfoTypes.X => baseItem.XOne,
                InfoTypes.Y => baseItem.YOne,
                InfoTypes.Z => baseItem.ZOne,
                _ => null,
            };

            return info;
        }

        /// <summary>
        /// 目的のInfoをManyで取得
        /// </summary>
        /// <param name="infoType"></param>
        /// <param name="baseItem"></param>
        /// <returns></returns>
        public static InfoInterface GetTargetInfoOfMany(InfoTypes infoType, Core.Entity.Base baseItem, int idx)
        {
            // Indexes the Base's Many collection for the type with the term's RelationIndex, so
            // idx 0 is the collection's first element in its loaded order.
            InfoInterface info = infoType switch
            {
                InfoTypes.A => baseItem.ManyAs[idx],
                InfoTypes.B => baseItem.ManyBs[idx],
                InfoTypes.C => baseItem.ManyCs[idx],
                InfoTypes.D => baseItem.ManyDs[idx],
                InfoTypes.E => baseItem.ManyEs[idx],
                InfoTypes.F => baseItem.ManyFs[idx],
                InfoTypes.G => baseItem.ManyGs[idx],
                InfoTypes.H => baseItem.ManyHs[idx],
                InfoTypes.I => baseItem.ManyIs[idx],
                InfoTypes.J => baseItem.ManyJs[idx],
                InfoTypes.K => baseItem.ManyKs[idx],
                InfoTypes.L => baseItem.ManyLs[idx],
                InfoTypes.M => baseItem.ManyMs[idx],
                InfoTypes.N => baseItem.ManyNs[idx],
                InfoTypes.O => baseItem.ManyOs[idx],
                InfoTypes.P => baseItem.ManyPs[idx],
                InfoTypes.Q => baseItem.ManyQs[idx],
                InfoTypes.R => baseItem.ManyRs[idx],
                InfoTypes.S => baseItem.ManySs[idx],
                InfoTypes.T => baseItem.ManyTs[idx],
                InfoTypes.U => baseItem.ManyUs[idx],
                InfoTypes.V => baseItem.ManyVs[idx],
                InfoTypes.W => baseItem.ManyWs[idx],
                InfoTypes.X => baseItem.ManyXs[idx],
                InfoTypes.Y => baseItem.ManyYs[idx],
                InfoTypes.Z => baseItem.ManyZs[idx],
                _ => null,
            };

            return info;
        }

        /// <summary>
        /// 目的のInfoをManyManyで取得
        /// </summary>
        /// <param name="infoType"></param>
        /// <param name="baseItem"></param>
        /// <returns></returns>
        public static InfoInterface GetTargetInfoOfManyMany(InfoTypes infoType, Core.Entity.Base baseItem, int idx)
        {
            // Same as GetTargetInfoOfMany, but reads the ManyMany collections.
            InfoInterface info = infoType switch
            {
                InfoTypes.A => baseItem.ManyManyAs[idx],
                InfoTypes.B => baseItem.ManyManyBs[idx],
                InfoTypes.C => baseItem.ManyManyCs[idx],
                InfoTypes.D => baseItem.ManyManyDs[idx],
                InfoTypes.E => baseItem.ManyManyEs[idx],
                InfoTypes.F => baseItem.ManyManyFs[idx],
                InfoTypes.G => baseItem.ManyManyGs[idx],
                InfoTypes.H => baseItem.ManyManyHs[idx],
                InfoTypes.I => baseItem.ManyManyIs[idx],
                InfoTypes.J => baseItem.ManyManyJs[idx],
                InfoTypes.K => baseItem.ManyManyKs[idx],
                InfoTypes.L => baseItem.ManyManyLs[idx],
                InfoTypes.M => baseItem.ManyManyMs[idx],
                InfoTypes.N => baseItem.ManyManyNs[idx],
                InfoTypes.O => baseItem.ManyManyOs[idx],
                InfoTypes.P => baseItem.ManyManyPs[idx],
                InfoTypes.Q => baseItem.ManyManyQs[idx],
                InfoTypes.R => baseItem.ManyManyRs[idx],
                InfoTypes.S => baseItem.ManyManySs[idx],
                InfoTypes.T => baseItem.ManyManyTs[idx],
                InfoTypes.U => baseItem.ManyManyUs[idx],
                InfoTypes.V => baseItem.ManyManyVs[idx],
                InfoTypes.W => baseItem.ManyManyWs[idx],
                InfoTypes.X => baseItem.ManyManyXs[idx],
                InfoTypes.Y => baseItem.ManyManyYs[idx],
                InfoTypes.Z => baseItem.ManyManyZs[idx],
                _ => null,
            };

            return info;
        }

        /// <summary>
        /// 目的のInfoをPManyManyで取得
        /// </summary>
        /// <param name="infoType"></param>
        /// <param name="baseItem"></param>
        /// <returns></returns>
        public static InfoInterface GetTargetInfoOfPManyMany(InfoTypes infoType, Core.Entity.Base baseItem, int idx)
        {
            // Same as GetTargetInfoOfMany, but reads the PManyMany collections.
            InfoInterface info = infoType switch
            {
                InfoTypes.A => baseItem.PManyManyAs[idx],
                InfoTypes.B => baseItem.PManyManyBs[idx],
                InfoTypes.C => baseItem.PManyManyCs[idx],
                InfoTypes.D => baseItem.PManyManyDs[idx],
                InfoTypes.E => baseItem.PManyManyEs[idx],
                InfoTypes.F => baseItem.PManyManyFs[idx],
                InfoTypes.G => baseItem.PManyManyGs[idx],
                InfoTypes.H => baseItem.PManyManyHs[idx],
                InfoTypes.I => baseItem.PManyManyIs[idx],
                InfoTypes.J => baseItem.PManyManyJs[idx],
                InfoTypes.K => baseItem.PManyManyKs[idx],
                InfoTypes.L => baseItem.PManyManyLs[idx],
                InfoTypes.M => baseItem.PManyManyMs[idx],
                InfoTypes.N => baseItem.PManyManyNs[idx],
                InfoTypes.O => baseItem.PManyManyOs[idx],
                InfoTypes.P => baseItem.PManyManyPs[idx],
                InfoTypes.Q => baseItem.PManyManyQs[idx],
                InfoTypes.R => baseItem.PManyManyRs[idx],
                InfoTypes.S => baseItem.PManyManySs[idx],
                InfoTypes.T => baseItem.PManyManyTs[idx],
                InfoTypes.U => baseItem.PManyManyUs[idx],
                InfoTypes.V => baseItem.PManyManyVs[idx],
                InfoTypes.W => baseItem.PManyManyWs[idx],
                InfoTypes.X => baseItem.PManyManyXs[idx],
                InfoTypes.Y => baseItem.PManyManyYs[idx],
                InfoTypes.Z => baseItem.PManyManyZs[idx],
                _ => null,
            };

            return info;
        }


        #endregion

        #region テスト用
        /// <summary>
        /// テスト用 xamlを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetXAML_TEST()
        {
            // Produces a fixed sample document and reads no instance state.
            string xaml = "<FlowDocument\r\n" +
                    "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"\r\n" +
                    "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">\r\n";

            xaml += "<Paragraph>\r\n" +
                "<Bold>Some bold text in the paragraph.</Bold>\r\n" +
                "Some text that is not bold.\r\n" +
                "</Paragraph>\r\n\r\n";

            xaml += "<List>\r\n" +
                "<ListItem>\r\n<Paragraph>ListItem 1</Paragraph>\r\n</ListItem>\r\n" +
                "<ListItem>\r\n<Paragraph>ListItem 2</Paragraph>\r\n</ListItem>\r\n" +
                "<ListItem>\r\n<Paragraph>ListItem 3</Paragraph>\r\n</ListItem>\r\n" +
                "</List>";

            // Adds 100 identical paragraphs after the list, giving a long document.
            for (int i = 0; i < 100; i++)
            {
                xaml += "<Paragraph>\r\n" +
                "<Bold>Some bold text in the paragraph.</Bold>\r\n" +
                "Some text that is not bold.\r\n" +
                "</Paragraph>";
            }

            xaml += "</FlowDocument>";

            return xaml;
        }
        #endregion

        public void ShowInfo(object x)
        {
            // x is the edit button's CommandParameter, such as "123,45". Part 0 is the base id and
            // part 1 is the table id.
            string[] temp = x.ToString().Split(',');
            // int.Parse throws on a part that is not numeric. Passing this lets the view
            // controller know which history started the jump.
            ViewControl.ShowCombOnBaseIdFromHistory(int.Parse(temp[0]), int.Parse(temp[1]), this);
        }

        #region ナビゲーションボタン

        public void GoFirst()
        {
            // Each navigation step reloads the ids first, so the paging works on the current set
            // of bases rather than the one loaded at construction.
            LoadBaseIdList();
            NaviClass.GoFirst();
            // Only the position changes here. Redrawing is left to whatever the action starts, and
            // nothing happens if it is unset.
            StartTaskFlowDocumentAction?.Invoke();
        }

        public void GoPrevious()
        {
            LoadBaseIdList();
            NaviClass.GoPrevious();
            StartTaskFlowDocumentAction?.Invoke();
        }

        public void GoNext()
        {
            LoadBaseIdList();
            NaviClass.GoNext();
            StartTaskFlowDocumentAction?.Invoke();
        }

        public void GoLast()
        {
            LoadBaseIdList();
            NaviClass.GoLast();
            StartTaskFlowDocumentAction?.Invoke();
        }

        public void ReloadCombi()
        {
            // On a combination screen the whole combination is reloaded through CombinationMain,
            // and the method returns before GoFirst.
            if (CombinationMain != null)
            {
                CombinationMain?.ReloadAll();
                return;
            }

            // In home mode CombinationMain is null, so the history reloads its ids and returns to
            // the first page.
            GoFirst();
        }
        #endregion

        /// <summary>
        /// The disposedValue flag makes a second call do nothing. Managed cleanup happens only when
        /// disposing is true, which is the case on the call from Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Setting the actions to null releases the delegates and whatever they
                    // captured, and any later navigation call skips invoking them.
                    this.GetHistFlowDocumentAction = null;
                    this.StartTaskFlowDocumentAction = null;

                    // Disposes the context currently held in the field, which is the latest one
                    // created by ResetContext in combination mode.
                    context.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Follows the standard dispose pattern: it runs the managed cleanup once and then calls
        /// GC.SuppressFinalize.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
