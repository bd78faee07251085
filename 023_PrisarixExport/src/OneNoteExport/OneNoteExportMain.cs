/*
 * Exports records of one table to a OneNote notebook, one page per top-level record, each holding
 * a heading, an HTML table of the record's history-display terms, and the same pair for related
 * records found by walking three relation lists depth first. ExportToOneNote checks the table's
 * export flag and the configured notebook name, asks the user to confirm, then passes the ids to
 * CreateOrUpdatePages. That method builds a flat list of OEChildrenProperty items per record
 * through GenerateOEChildrenPropertyOneItem and SetManyChildOrManyManyBoth, then sends it to the
 * shared OneNoteManager instance, retrying on one HResult value. Term values become HTML text
 * through GetTermContentFromShortName and its formatting helpers, with free text escaped by
 * ReplaceSpecialChar. SetOneNoteApp must run before any page call, ReleaseComObject runs in a
 * finally block, and a separate empty-page cleanup follows the writing step whether or not writing
 * failed.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
//TMPusing Prisarix.Core.DataSource;
using Prisarix.Core.Entity;
//TMPusing Prisarix.Core.FilterSort;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
//TMPusing Prisarix.Core.Setting.FormSetting.DatabaseSetting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
//TMPusing Prisarix.Utilities.Common;
using System.Data;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;


namespace Prisarix.Export.OneNoteExport
{
    /// <summary>
    /// OneNoteエクスポート
    /// </summary>
    public class OneNoteExportMain : NotifyBase
    {
        /// <summary>
        /// Resolved from the container when the object is built. TableDict turns the grid's table
        /// id into the Table whose Ex settings drive both the export gate and the relation walk,
        /// and InfoTypeTitleList supplies the info type title.
        /// </summary>
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        /// <summary>
        /// Read only for GeneralSetting.OneNoteNotebookName; an empty name stops the export before
        /// OneNote is touched.
        /// </summary>
        private readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
        /// <summary>
        /// Backing field for CheckedInfoTypeTitle; it starts empty so the property returns an empty
        /// string rather than null before any export has run.
        /// </summary>
        private string _checkedInfoTypeTitle = "";
        /// <summary>
        /// The dialog service is resolved per instance and given the owner's window id, so the
        /// missing-notebook error, both confirmations and the error dialogs of this export all go
        /// through that one service.
        /// </summary>
        public OneNoteExportMain(string ownerWindowGuid)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            DialogService.WindowGuid = ownerWindowGuid;
        }
        /// <summary>
        /// Set from the grid model at the start of each export and used as the info type when all
        /// record ids of the table are listed.
        /// </summary>
        public InfoTypes CheckedInfoType { get; set; }
        /// <summary>
        /// Set to the title of the table's info type on each export; assignment goes through
        /// SetField of the NotifyBase base class.
        /// </summary>
        public string CheckedInfoTypeTitle
        {
            get { return _checkedInfoTypeTitle; }
            set
            {
                SetField(ref _checkedInfoTypeTitle, value);
            }
        }
        /// <summary>
        /// The Table resolved from TableDict for the current export. CreateOrUpdatePages attaches
        /// it to every top-level record and passes its Title next to the notebook name in every
        /// OneNoteManager call.
        /// </summary>
        public Table Table { get; set; }
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// Exports the given record ids, or every record of the table when the list is empty.
        /// Failures while writing pages and while deleting empty pages are shown as dialogs rather
        /// than passed to the caller.
        /// </summary>
        public void ExportToOneNote(IInfoGridModel infoGridModel, List<int> checkedBaseIds)
        {
            // CheckedInfoType and Table are read from the grid model before the gate below, so
            // both hold this call's values even when export is turned off and the method returns
            // early.
            CheckedInfoType = infoGridModel.Type;
            Table = _tableMain.TableDict[infoGridModel.Table.Id];
            // Export stops silently when the table's OneNote export on the info grid is turned
            // off; no dialog is shown in that case.
            if (infoGridModel != null && !Table.Ex.ExportSetting.IsEnabledExportOneNoteOnInfoGrid) { return; }

            // InfoTypeTitleList is indexed by the numeric value of the table's InfoType, so the
            // list order has to match the enum values.
            CheckedInfoTypeTitle = _tableMain.InfoTypeTitleList[(int)Table.InfoType].Title;
            string notebookName = _generalMain.GeneralSetting.OneNoteNotebookName;
            // This check runs before SetOneNoteApp, so returning here needs no COM release and
            // leaves OneNote untouched.
            if (string.IsNullOrEmpty(notebookName))
            {
                // Clearing Mouse.OverrideCursor before each dialog restores the normal cursor,
                // which a caller may have set to a wait cursor, while the user reads the message.
                Mouse.OverrideCursor = null;
                DialogService.ShowErrorDialogOnWindow("各種設定＞書類出力・エクスポート設定で、出力するノートブック名が設定されていません。", "", "https://docs.example/customer/help2/export-to-onenote");
                return;
            }
            // One entity context serves the id listing, every record read and every related-record
            // read of this export, and is disposed when the method returns.
            using var context = new PrisarixEntities();
            try
            {
                // Page writing and empty-page cleanup have separate try blocks, so a failure while
                // writing is shown to the user and cleanup still runs afterwards.
                try
                {
                    // SetOneNoteApp has to run before any other OneNoteManager call in this
                    // method; the finally block at the end pairs it with ReleaseComObject.
                    OneNoteHelper.OneNoteManager.Instance.SetOneNoteApp();
                    // An empty list means the whole table; a non-empty list exports only the
                    // checked records, in the order given.
                    if (checkedBaseIds.Count == 0)
                    {
                        // The parameter is replaced by the full id list, filtered by the table's
                        // filter and ordered by its order property, so the count in the dialog and
                        // the pages written both follow this list.
                        checkedBaseIds = EntityUtils.GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty(context, Table, CheckedInfoType);
                        Mouse.OverrideCursor = null;
                        // Declining returns from inside the try, so the finally block still
                        // releases the COM object; nothing has been written or deleted at this
                        // point.
                        if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow($"OneNoteのノートブック「{notebookName}」に、「{Table.Title}」の{checkedBaseIds.Count}個の記録（全ての記録）を出力しますか？\r\n\r\n・削除済の記録はノートブックからも削除されます。\r\n・無題のページは削除されます。", "", "https://docs.example/customer/help2/export-to-onenote", "出力する", "キャンセル") != MessageBoxResult.OK) { return; }
                        using var w = new OverrideCursor(Cursors.Wait);
                        // Only the whole-table mode calls DeletePageOnIds, and it does so with the
                        // complete id list before any page is created or updated; the
                        // checked-records mode makes no such call.
                        OneNoteHelper.OneNoteManager.Instance.DeletePageOnIds(notebookName!, Table.Title, checkedBaseIds);
                    }
                    else
                    {
                        Mouse.OverrideCursor = null;
                        // Confirmation for the checked-records mode; cancelling returns before any
                        // page is written, and the finally block still releases OneNote.
                        if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow($"OneNoteのノートブック「{notebookName}」に、「{Table.Title}」のチェックしている{checkedBaseIds.Count}個の記録を出力しますか？\r\n\r\n・無題のページは削除されます。", "", "https://docs.example/customer/help2/export-to-onenote", "出力する", "キャンセル") != MessageBoxResult.OK) { return; }
                        using var w = new OverrideCursor(Cursors.Wait);
                    }

                    // Records are written one after another. CreateOrUpdatePages throws once at
                    // the end if any record failed to write, or at once if a record cannot be
                    // read.
                    CreateOrUpdatePages(context, notebookName!, checkedBaseIds);
                }
                catch (Exception ex)
                {
                    // Only the exception message reaches the user; control then continues to the
                    // empty-page cleanup below.
                    DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
                try
                {
                    // DeleteEmptyPage runs after both success and failure of the writing step, but
                    // not after a cancelled confirmation, which has already returned.
                    OneNoteHelper.OneNoteManager.Instance.DeleteEmptyPage(notebookName!, Table.Title);
                }
                catch (Exception ex)
                {
                    DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
            catch (Exception) { return; }
            finally { OneNoteHelper.OneNoteManager.Instance.ReleaseComObject(); }
        }
        /// <summary>
        /// ページ作って、情報グリッドのレコードIDを持たせる。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="notebookName"></param>
        /// <param name="checkedBaseIds"></param>
        /// <exception cref="Exception"></exception>
        private void CreateOrUpdatePages(PrisarixEntities context, string notebookName, List<int> checkedBaseIds)
        {
            var RecordCount = 0;
            // An attempt count rather than a retry count: UpdatePage is tried at most 20 times per
            // record, and a failure on the 20th attempt is recorded like any other error.
            var RetryLimitCount = 20;
            // Collects one line per failed record, so every record is tried before a single
            // exception reports all failures together.
            var exMsg = new System.Text.StringBuilder();
            // Ids are handled in list order, and each one becomes its own page, passed to
            // UpdatePage together with its id.
            foreach (var infoBaseId in checkedBaseIds)
            {
                // A missing record throws at once and ends the loop, so later ids are not written;
                // the caller's dialog then shows only this message, not the lines gathered in
                // exMsg so far.
                var targetInfo = CoreUtil.GetInfoAZonBaseId(infoBaseId, context) ?? throw new NullReferenceException("チェックした記録がすでに削除されている可能性があります。");
                // Beyond the speed noted here, later steps read the table from the record itself:
                // GenerateOEChildrenPropertyOneItem takes HistoryDisplaySetId from it and
                // SetManyChildOrManyManyBoth takes its relation lists from it.
                targetInfo.Base.Table = Table;// 大量に記録がある場合、多少の高速化になると思う。
                // The page name is the table's compiled notation expression evaluated against the
                // record; a null result gives an empty name. The same text is escaped for the
                // heading below but passed unescaped to UpdatePage.
                var pageName = CalcExpression.GetValue(null, Table.Ex.NotationSetting.CompiledNotationExpression, targetInfo, null)?.ToString() ?? "";
                // Items are added in display order: this record's heading, its term table, then
                // each related record's heading and table depth first. The whole list is sent to
                // OneNote in a single UpdatePage call.
                var oEChildrenProperties = new List<OneNoteHelper.OEChildrenProperty>();
                // 記録1
                oEChildrenProperties.Add(new OneNoteHelper.OEChildrenProperty()
                {
                    IsNewOutlineStart = true,
                    OEProperty = new OneNoteHelper.OEProperty()
                    {
                        TList = [$"<h2><b>{ReplaceSpecialChar(pageName)}</b></h2>"]
                    }
                });
                // Adds the HTML table of this record's history-display terms directly after its
                // heading.
                GenerateOEChildrenPropertyOneItem(targetInfo, context, ref oEChildrenProperties);
                var currentLevel = 0;
                //1対多
                currentLevel++;
                // currentLevel was raised to 1 just before this call, so the record's direct
                // relations are checked at level 1, where GetAndCheckLevel replaces the 0 passed
                // here with each relation's own OneNoteLevel.
                SetManyChildOrManyManyBoth(context, targetInfo, 0, ref currentLevel, ref oEChildrenProperties);
                currentLevel--;

                // Each pass tries the whole page once; success breaks out, and only the one
                // retried error continues the loop.
                for (var j = 0; j < RetryLimitCount; j++)
                {
                    try
                    {
                        OneNoteHelper.OneNoteManager.Instance.UpdatePage(notebookName, Table.Title, pageName, infoBaseId, oEChildrenProperties);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Only this one HResult value is retried, and only while attempts remain;
                        // any other exception, or this one on the last attempt, is appended to
                        // exMsg and the record is given up.
                        if (ex.HResult == -2147418111 && j < RetryLimitCount - 1)
                        {
                            //えらーが発生した時、スリープ処理入れて別のreceiveが発生しないようにしてみる。
                            DoEvents();
                            // After the ninth failed attempt (j == 8) the loop also blocks the
                            // current thread for 5000 ms; every other attempt follows right after
                            // DoEvents.
                            if (j == 8)
                            { System.Threading.Thread.Sleep(5000); }
                            continue;
                        }
                        else { _ = exMsg.Append($"・「{pageName} - {infoBaseId}」を作成・更新しようとした時に、エラーが発生しました。\u3000{ex.Message}\r\n"); break; }
                    }
                }
                RecordCount++;
            }
            // Runs only after every id has been tried. With three ids where the second fails with
            // an error that is not retried, pages for the first and third are still written and
            // the thrown message lists only the second, as "pageName - id".
            if (!string.IsNullOrEmpty(exMsg.ToString())) { throw new Exception($"作成・更新ができなかった記録があります。\r\n{exMsg}"); }
        }

        /// <summary>
        /// 再帰的に1対多を取得する
        /// </summary>
        /// <param name="sourceInfoAZ"></param>
        /// <param name="currentStackLevel"></param>
        private void SetManyChildOrManyManyBoth(PrisarixEntities context, InfoInterface sourceInfoAZ, int relationTableExportOneNoteLevel, ref int currentStackLevel, ref List<OneNoteHelper.OEChildrenProperty> oEChildrenProperties)
        {
            // Walks the source record's one-to-many, many-to-many and PManyMany relation lists in
            // that order, so on the page all one-to-many children of a record, each with its own
            // descendants, come before any many-to-many ones. relationTableExportOneNoteLevel is a
            // value parameter: GetAndCheckLevel overwrites this frame's copy at level 1, and each
            // child call receives the copy current at that moment.
            for (var i = 0; i < sourceInfoAZ.Base.Table.Ex.ManyRelationTableList.Count; i++)
            {
                var manyRelationTable = sourceInfoAZ.Base.Table.Ex.ManyRelationTableList[i];
                // Skips the whole relation when the current depth is past the limit or when the
                // related table's export-after-level-1 flag is off.
                if (!GetAndCheckLevel(manyRelationTable, currentStackLevel, ref relationTableExportOneNoteLevel)) { continue; }
                // Related records come back already ordered from EntityUtils; null and empty
                // results are treated alike and add nothing.
                var depRelatedTables = EntityUtils.GetManyRelatedInfoByOrder(context, manyRelationTable.Table, manyRelationTable.InfoType, sourceInfoAZ);
                if (depRelatedTables != null && depRelatedTables.Count > 0)
                {
                    foreach (var manyRelationRecord in depRelatedTables)
                    {
                        // Besides speed, the recursive call below reads Base.Table.Ex of this
                        // record to find its own relations, and the notation and display set are
                        // read through it as well.
                        manyRelationRecord.Base.Table = manyRelationTable.Table; // 大量に記録がある場合、多少の高速化になると思う。
                        // Each related record gets its own heading, built exactly like the
                        // top-level page heading, from its own table's notation expression.
                        var pageName = CalcExpression.GetValue(null, manyRelationRecord.Base.Table.Ex.NotationSetting.CompiledNotationExpression, manyRelationRecord, null)?.ToString() ?? "";
                        // 記録3(多通部)：2回目以降のDS 記録4：2回目のDSのな通部
                        oEChildrenProperties.Add(new OneNoteHelper.OEChildrenProperty()
                        {
                            IsNewOutlineStart = true,
                            OEProperty = new OneNoteHelper.OEProperty()
                            {
                                TList = [$"<h2><b>{ReplaceSpecialChar(pageName)}</b></h2>"]
                            }
                        });
                        // Adds the related record's term table right after its heading, before any
                        // of its own related records.
                        GenerateOEChildrenPropertyOneItem(manyRelationRecord, context, ref oEChildrenProperties);
                        // Depth is raised only around the child call and restored afterwards, so
                        // all siblings are checked at the same depth; the relations of a level-1
                        // child's records are checked at level 2.
                        currentStackLevel++;
                        SetManyChildOrManyManyBoth(context, manyRelationRecord, relationTableExportOneNoteLevel, ref currentStackLevel, ref oEChildrenProperties);
                        currentStackLevel--;
                    }
                }
            }
            // Same pattern for many-to-many relations, using the limit this frame holds after the
            // one-to-many loop.
            for (var i = 0; i < sourceInfoAZ.Base.Table.Ex.ManyManyRelationTableList.Count; i++)
            {
                var manyManyRelationTable = sourceInfoAZ.Base.Table.Ex.ManyManyRelationTableList[i];
                // The same depth and flag test as for one-to-many relations; at level 1 it reads
                // this relation's own OneNoteLevel.
                if (!GetAndCheckLevel(manyManyRelationTable, currentStackLevel, ref relationTableExportOneNoteLevel)) { continue; }
                var depRelatedTables = EntityUtils.GetManyManyRelatedInfoByOrder(context, manyManyRelationTable.Table, manyManyRelationTable.InfoType, sourceInfoAZ);
                if (depRelatedTables != null && depRelatedTables.Count > 0)
                {
                    foreach (var manyManyRelationRecord in depRelatedTables)
                    {
                        manyManyRelationRecord.Base.Table = manyManyRelationTable.Table; // 大量に記録がある場合、多少の高速化になると思う。
                        var pageName = CalcExpression.GetValue(null, manyManyRelationRecord.Base.Table.Ex.NotationSetting.CompiledNotationExpression, manyManyRelationRecord, null)?.ToString() ?? "";
                        // 記録3(多通部)：2回目以降のDS 記録4：2回目のDSのな通部
                        oEChildrenProperties.Add(new OneNoteHelper.OEChildrenProperty()
                        {
                            IsNewOutlineStart = true,
                            OEProperty = new OneNoteHelper.OEProperty()
                            {
                                TList = [$"<h2><b>{ReplaceSpecialChar(pageName)}</b></h2>"]
                            }
                        });
                        GenerateOEChildrenPropertyOneItem(manyManyRelationRecord, context, ref oEChildrenProperties);
                        currentStackLevel++;
                        // Recursion continues from the many-to-many record, so its one-to-many
                        // children appear beneath it before its own many-to-many ones.
                        SetManyChildOrManyManyBoth(context, manyManyRelationRecord, relationTableExportOneNoteLevel, ref currentStackLevel, ref oEChildrenProperties);
                        currentStackLevel--;
                    }
                }
            }

            // Same pattern for the PManyMany list; depRelatedTables?.Count > 0 is false for null,
            // matching the explicit null checks above.
            for (var i = 0; i < sourceInfoAZ.Base.Table.Ex.PManyManyRelationTableList.Count; i++)
            {
                var pManyManyRelationTable = sourceInfoAZ.Base.Table.Ex.PManyManyRelationTableList[i];
                // The same depth and flag test as the two loops above.
                if (!GetAndCheckLevel(pManyManyRelationTable, currentStackLevel, ref relationTableExportOneNoteLevel)) { continue; }
                var depRelatedTables = EntityUtils.GetPManyManyRelatedInfoByOrder(context, pManyManyRelationTable.Table, pManyManyRelationTable.InfoType, sourceInfoAZ);
                if (depRelatedTables?.Count > 0)
                {
                    foreach (var pManyManyRelationRecord in depRelatedTables)
                    {
                        pManyManyRelationRecord.Base.Table = pManyManyRelationTable.Table; // 大量に記録がある場合、多少の高速化になると思う。
                        var pageName = CalcExpression.GetValue(null, pManyManyRelationRecord.Base.Table.Ex.NotationSetting.CompiledNotationExpression, pManyManyRelationRecord, null)?.ToString() ?? "";
                        // 記録3(多通部)：2回目以降のDS 記録4：2回目のDSのな通部
                        oEChildrenProperties.Add(new OneNoteHelper.OEChildrenProperty()
                        {
                            IsNewOutlineStart = true,
                            OEProperty = new OneNoteHelper.OEProperty()
                            {
                                TList = [$"<h2><b>{ReplaceSpecialChar(pageName)}</b></h2>"]
                            }
                        });
                        GenerateOEChildrenPropertyOneItem(pManyManyRelationRecord, context, ref oEChildrenProperties);
                        currentStackLevel++;
                        SetManyChildOrManyManyBoth(context, pManyManyRelationRecord, relationTableExportOneNoteLevel, ref currentStackLevel, ref oEChildrenProperties);
                        currentStackLevel--;
                    }
                }
            }
        }

        /// <summary>
        /// リレーションの中にリレーションレベルが入っており、そのリレーションが1階層目の場合、それを取得する。1階層目の場合は取得したリレーションレベルをrelationTableExportOneNoteLevelに保存する
        /// そして、リレーションレベルを超えている場合falseを返す。
        /// 登録させる記録が2階層の場合でも、リレーションレベルが登録先になっていれば、4階層目まで掘る時には、最後の4階層目の登録先は除外させる。
        /// </summary>
        /// <param name="relationTableWithDisplay"></param>
        /// <param name="relationTableExportOneNoteLevel"></param>
        /// <returns></returns>
        private bool GetAndCheckLevel(RelationTableWithDisplay relationTableWithDisplay, int currentStackLevel, ref int relationTableExportOneNoteLevel)
        {
            // Worked example: a relation with OneNoteLevel 2 sets the limit to 2 at level 1 and
            // passes (1 > 2 is false); relations of its records are checked at level 2 and pass;
            // at level 3, 3 > 2 fails and nothing deeper is exported. OneNoteLevel 0 excludes the
            // relation itself at level 1.
            if (currentStackLevel == 1)
            {
                // Only level 1 reads OneNoteLevel, so deeper relations inherit the limit of the
                // first-level relation they descend from, and their own OneNoteLevel is not
                // consulted.
                relationTableExportOneNoteLevel = relationTableWithDisplay.OneNoteLevel;
            }
            if (currentStackLevel > relationTableExportOneNoteLevel) { return false; }
            // Both tests must pass; the flag is read from TableDict by the related table's id, not
            // from the record.
            if (!_tableMain.TableDict[relationTableWithDisplay.TableId].Ex.ExportSetting.IsEnabledExportOneNoteAfter1Level) { return false; }
            return true;
        }
        /// <summary>
        /// OneNoteExportで1つのアイテム分のOEChildrenを登録する。functionIdなしの登録。
        /// </summary>
        private void GenerateOEChildrenPropertyOneItem(InfoInterface tgtInfo, PrisarixEntities context, ref List<OneNoteHelper.OEChildrenProperty> oEChildrenProperties)
        {
            //情報グリッドの履歴表示DS取得
            var displaySet = TermMain.Instance.DisplaySetDict[tgtInfo.Base.Table.HistoryDisplaySetId];

            //背景色の設定（データベースのUIExに保存されている色は、#FF808080のように、文字列の先頭に透明色が格納されている。OneNOteに登録する際は#808080に変更する。ないならグレーにする。
            var bgColor = string.IsNullOrEmpty(displaySet.UIEx.DisplayProperty?.BackgroundS) ? "#f5f5f5" : "#" + displaySet.UIEx.DisplayProperty.BackgroundS[3..];

            //情報グリッドの履歴表示項目を、情報グリッドと同じならにする。
            var dts = displaySet.DisplayTerms.Where(x => x.IsEnabledHistory).OrderBy(x => x.Order).ToList();

            // The display set comes from the table's HistoryDisplaySetId, and only its
            // history-enabled terms are shown, ordered by Order. The background colour drops the
            // first three characters of the stored value, so "#FF336699" becomes "#336699"; an
            // empty value gives the fixed light grey.
            var sb = new System.Text.StringBuilder();
            // マイクロソフト公式が出しているOneNoteにテーブルを作成する方法をそのまま使用している。テーブルにはえらーが多く、100%の信用はできない。
            // https://learn.microsoft.com/ja-jp/office/client-developer/onenote/object-model-example-create-onenote-tables-using-html
            _ = sb.Append("<html><body><table>");
            // Builds one two-column row per term: the escaped title in bold, then content that
            // GetTermContentFromShortName has already turned into HTML text.
            for (var j = 0; j < dts.Count; j++)
            {
                // XAML terms produce no row but still use up an index j, so striping follows
                // positions in the full list: with terms A, a XAML term and B, both A (j=0) and B
                // (j=2) get no background.
                if (dts[j].DisplayTermType == DisplayTermTypes.XAML) { continue; }
                var x = dts[j];
                var content = GetTermContentFromShortName(tgtInfo, x);
                // Odd positions get the stripe colour as an inline style; even positions get no
                // style attribute at all.
                var s = j % 2 == 0 ? "" : $" style='background:{bgColor};'";//横縞の背景に変更
                // Titles, texts, names and category titles pass through ReplaceSpecialChar;
                // numbers, dates and checks go in as they are.
                _ = sb.Append($"<tr{s}><td><b>{ReplaceSpecialChar(x.Title)}</b></td><td>{content}</td></tr>");
            }
            // The table is closed once after the loop, so a set with no usable terms still yields
            // an empty table.
            _ = sb.Append("</table></body></html>");
            // The whole table becomes one item with only HTML set and IsNewOutlineStart left at
            // its default, added after the record's heading.
            oEChildrenProperties.Add(new OneNoteHelper.OEChildrenProperty()
            {
                HTML = sb.ToString()
            });
        }
        /// <summary>
        /// 情報から指定した用語の内容を指定した書式で取得する(OneNoteの記録Export用の文字列取得を行うため、情報グリッド用と修正した）
        /// </summary>
        /// <param name="info"></param>
        /// <param name="displayTerm"></param>
        /// <returns></returns>
        public static string GetTermContentFromShortName(InfoInterface? info, DisplayTerm displayTerm)
        {
            // A null record or display term gives an empty cell rather than an exception.
            if (info == null || displayTerm == null) { return ""; }
            // Maps the term name to the matching numbered field of the record and formats it by
            // kind: texts are escaped, numbers and date or time values use
            // displayTerm.StringFormat, checks become yes or no words, and categories become
            // optionally coloured spans. Period1 uses its own ToString, creator and updater names
            // are looked up by account id and escaped, and any term name not listed yields an
            // empty string.
            var c = displayTerm.TermName switch
            {
                TermNames.Text1 => ShortenText(info.Text1, displayTerm),
                TermNames.Text2 => ShortenText(info.Text2, displayTerm),
                TermNames.Text3 => ShortenText(info.Text3, displayTerm),
                TermNames.Text4 => ShortenText(info.Text4, displayTerm),
                TermNames.Text5 => ShortenText(info.Text5, displayTerm),
                TermNames.Text6 => ShortenText(info.Text6, displayTerm),
                TermNames.Text7 => ShortenText(info.Text7, displayTerm),
                TermNames.Text8 => ShortenText(info.Text8, displayTerm),
                TermNames.Text9 => ShortenText(info.Text9, displayTerm),
                TermNames.Text10 => ShortenText(info.Text10, displayTerm),
                TermNames.Text11 => ShortenText(info.Text11, displayTerm),
                TermNames.Text12 => ShortenText(info.Text12, displayTerm),
                TermNames.Text13 => ShortenText(info.Text13, displayTerm),
                TermNames.Text14 => ShortenText(info.Text14, displayTerm),
                TermNames.Text15 => ShortenText(info.Text15, displayTerm),
                TermNames.Text16 => ShortenText(info.Text16, displayTerm),
                TermNames.Text17 => ShortenText(info.Text17, displayTerm),
                TermNames.Text18 => ShortenText(info.Text18, displayTerm),
                TermNames.Text19 => ShortenText(info.Text19, displayTerm),
                TermNames.Text20 => ShortenText(info.Text20, displayTerm),
                TermNames.Text21 => ShortenText(info.Text21, displayTerm),
                TermNames.Text22 => ShortenText(info.Text22, displayTerm),
                TermNames.Text23 => ShortenText(info.Text23, displayTerm),
                TermNames.Text24 => ShortenText(info.Text24, displayTerm),
                TermNames.Text25 => ShortenText(info.Text25, displayTerm),
                TermNames.Text26 => ShortenText(info.Text26, displayTerm),
                TermNames.Text27 => ShortenText(info.Text27, displayTerm),
                TermNames.Text28 => ShortenText(info.Text28, displayTerm),
                TermNames.Text29 => ShortenText(info.Text29, displayTerm),
                TermNames.Text30 => ShortenText(info.Text30, displayTerm),
                TermNames.Text31 => ShortenText(info.Text31, displayTerm),
                TermNames.Text32 => ShortenText(info.Text32, displayTerm),
                TermNames.Text33 => ShortenText(info.Text33, displayTerm),
                TermNames.Text34 => ShortenText(info.Text34, displayTerm),
                TermNames.Text35 => ShortenText(info.Text35, displayTerm),
                TermNames.Text36 => ShortenText(info.Text36, displayTerm),
                TermNames.Text37 => ShortenText(info.Text37, displayTerm),
                TermNames.Text38 => ShortenText(info.Text38, displayTerm),
                TermNames.Text39 => ShortenText(info.Text39, displayTerm),
                TermNames.Text40 => ShortenText(info.Text40, displayTerm),
                TermNames.Text41 => ShortenText(info.Text41, displayTerm),
                TermNames.Text42 => ShortenText(info.Text42, displayTerm),
                TermNames.Text43 => ShortenText(info.Text43, displayTerm),
                TermNames.Text44 => ShortenText(info.Text44, displayTerm),
                TermNames.Text45 => ShortenText(info.Text45, displayTerm),
                TermNames.Text46 => ShortenText(info.Text46, displayTerm),
                TermNames.Text47 => ShortenText(info.Text47, displayTerm),
                TermNames.Text48 => ShortenText(info.Text48, displayTerm),
                TermNames.Text49 => ShortenText(info.Text49, displayTerm),
                TermNames.Text50 => ShortenText(info.Text50, displayTerm),
                TermNames.Text51 => ShortenText(info.Text51, displayTerm),
                TermNames.Text52 => ShortenText(info.Text52, displayTerm),
                TermNames.Text53 => ShortenText(info.Text53, displayTerm),
                TermNames.Text54 => ShortenText(info.Text54, displayTerm),
                TermNames.Text55 => ShortenText(info.Text55, displayTerm),
                TermNames.Text56 => ShortenText(info.Text56, displayTerm),
                TermNames.Text57 => ShortenText(info.Text57, displayTerm),
                TermNames.Text58 => ShortenText(info.Text58, displayTerm),
                TermNames.Text59 => ShortenText(info.Text59, displayTerm),
                TermNames.Text60 => ShortenText(info.Text60, displayTerm),
                TermNames.Text61 => ShortenText(info.Text61, displayTerm),
                TermNames.Text62 => ShortenText(info.Text62, displayTerm),
                TermNames.Text63 => ShortenText(info.Text63, displayTerm),
                TermNames.Text64 => ShortenText(info.Text64, displayTerm),
                TermNames.Text65 => ShortenText(info.Text65, displayTerm),
                TermNames.Text66 => ShortenText(info.Text66, displayTerm),
                TermNames.Text67 => ShortenText(info.Text67, displayTerm),
                TermNames.Text68 => ShortenText(info.Text68, displayTerm),
                TermNames.Text69 => ShortenText(info.Text69, displayTerm),
                TermNames.Text70 => ShortenText(info.Text70, displayTerm),
                TermNames.Text71 => ShortenText(info.Text71, displayTerm),
                TermNames.Text72 => ShortenText(info.Text72, displayTerm),
                TermNames.Text73 => ShortenText(info.Text73, displayTerm),
                TermNames.Text74 => ShortenText(info.Text74, displayTerm),
                TermNames.Text75 => ShortenText(info.Text75, displayTerm),
                TermNames.Text76 => ShortenText(info.Text76, displayTerm),
                TermNames.Text77 => ShortenText(info.Text77, displayTerm),
                TermNames.Text78 => ShortenText(info.Text78, displayTerm),
                TermNames.Text79 => ShortenText(info.Text79, displayTerm),
                TermNames.Text80 => ShortenText(info.Text80, displayTerm),
                TermNames.Text81 => ShortenText(info.Text81, displayTerm),
                TermNames.Text82 => ShortenText(info.Text82, displayTerm),
                TermNames.Text83 => ShortenText(info.Text83, displayTerm),
                TermNames.Text84 => ShortenText(info.Text84, displayTerm),
                TermNames.Text85 => ShortenText(info.Text85, displayTerm),
                TermNames.Text86 => ShortenText(info.Text86, displayTerm),
                TermNames.Text87 => ShortenText(info.Text87, displayTerm),
                TermNames.Text88 => ShortenText(info.Text88, displayTerm),
                TermNames.Text89 => ShortenText(info.Text89, displayTerm),
                TermNames.Text90 => ShortenText(info.Text90, displayTerm),
                TermNames.Text91 => ShortenText(info.Text91, displayTerm),
                TermNames.Text92 => ShortenText(info.Text92, displayTerm),
                TermNames.Text93 => ShortenText(info.Text93, displayTerm),
                TermNames.Text94 => ShortenText(info.Text94, displayTerm),
                TermNames.Text95 => ShortenText(info.Text95, displayTerm),
                TermNames.Text96 => ShortenText(info.Text96, displayTerm),
                TermNames.Text97 => ShortenText(info.Text97, displayTerm),
                TermNames.Text98 => ShortenText(info.Text98, displayTerm),
                TermNames.Text99 => ShortenText(info.Text99, displayTerm),
                TermNames.Text100 => ShortenText(info.Text100, displayTerm),
                TermNames.Num1 => GetNumberStringFormat(info.Num1, displayTerm.StringFormat),
                TermNames.Num2 => GetNumberStringFormat(info.Num2, displayTerm.StringFormat),
                TermNames.Num3 => GetNumberStringFormat(info.Num3, displayTerm.StringFormat),
                TermNames.Num4 => GetNumberStringFormat(info.Num4, displayTerm.StringFormat),
                TermNames.Num5 => GetNumberStringFormat(info.Num5, displayTerm.StringFormat),
                TermNames.Num6 => GetNumberStringFormat(info.Num6, displayTerm.StringFormat),
                TermNames.Num7 => GetNumberStringFormat(info.Num7, displayTerm.StringFormat),
                TermNames.Num8 => GetNumberStringFormat(info.Num8, displayTerm.StringFormat),
                TermNames.Num9 => GetNumberStringFormat(info.Num9, displayTerm.StringFormat),
                TermNames.Num10 => GetNumberStringFormat(info.Num10, displayTerm.StringFormat),
                TermNames.Num11 => GetNumberStringFormat(info.Num11, displayTerm.StringFormat),
                TermNames.Num12 => GetNumberStringFormat(info.Num12, displayTerm.StringFormat),
                TermNames.Num13 => GetNumberStringFormat(info.Num13, displayTerm.StringFormat),
                TermNames.Num14 => GetNumberStringFormat(info.Num14, displayTerm.StringFormat),
                TermNames.Num15 => GetNumberStringFormat(info.Num15, displayTerm.StringFormat),
                TermNames.Num16 => GetNumberStringFormat(info.Num16, displayTerm.StringFormat),
                TermNames.Num17 => GetNumberStringFormat(info.Num17, displayTerm.StringFormat),
                TermNames.Num18 => GetNumberStringFormat(info.Num18, displayTerm.StringFormat),
                TermNames.Num19 => GetNumberStringFormat(info.Num19, displayTerm.StringFormat),
                TermNames.Num20 => GetNumberStringFormat(info.Num20, displayTerm.StringFormat),
                TermNames.Int1 => GetNumberStringFormat(info.Int1, displayTerm.StringFormat),
                TermNames.Int2 => GetNumberStringFormat(info.Int2, displayTerm.StringFormat),
                TermNames.Int3 => GetNumberStringFormat(info.Int3, displayTerm.StringFormat),
                TermNames.Int4 => GetNumberStringFormat(info.Int4, displayTerm.StringFormat),
                TermNames.Int5 => GetNumberStringFormat(info.Int5, displayTerm.StringFormat),
                TermNames.Int6 => GetNumberStringFormat(info.Int6, displayTerm.StringFormat),
                TermNames.Int7 => GetNumberStringFormat(info.Int7, displayTerm.StringFormat),
                TermNames.Int8 => GetNumberStringFormat(info.Int8, displayTerm.StringFormat),
                TermNames.Int9 => GetNumberStringFormat(info.Int9, displayTerm.StringFormat),
                TermNames.Int10 => GetNumberStringFormat(info.Int10, displayTerm.StringFormat),
                TermNames.Int11 => GetNumberStringFormat(info.Int11, displayTerm.StringFormat),
                TermNames.Int12 => GetNumberStringFormat(info.Int12, displayTerm.StringFormat),
                TermNames.Int13 => GetNumberStringFormat(info.Int13, displayTerm.StringFormat),
                TermNames.Int14 => GetNumberStringFormat(info.Int14, displayTerm.StringFormat),
                TermNames.Int15 => GetNumberStringFormat(info.Int15, displayTerm.StringFormat),
                TermNames.Int16 => GetNumberStringFormat(info.Int16, displayTerm.StringFormat),
                TermNames.Int17 => GetNumberStringFormat(info.Int17, displayTerm.StringFormat),
                TermNames.Int18 => GetNumberStringFormat(info.Int18, displayTerm.StringFormat),
                TermNames.Int19 => GetNumberStringFormat(info.Int19, displayTerm.StringFormat),
                TermNames.Int20 => GetNumberStringFormat(info.Int20, displayTerm.StringFormat),
                TermNames.Check1 => GetCheckContent(info.Check1),
                TermNames.Check2 => GetCheckContent(info.Check2),
                TermNames.Check3 => GetCheckContent(info.Check3),
                TermNames.Check4 => GetCheckContent(info.Check4),
                TermNames.Check5 => GetCheckContent(info.Check5),
                TermNames.Check6 => GetCheckContent(info.Check6),
                TermNames.Check7 => GetCheckContent(info.Check7),
                TermNames.Check8 => GetCheckContent(info.Check8),
                TermNames.Check9 => GetCheckContent(info.Check9),
                TermNames.Check10 => GetCheckContent(info.Check10),
                TermNames.Check11 => GetCheckContent(info.Check11),
                TermNames.Check12 => GetCheckContent(info.Check12),
                TermNames.Check13 => GetCheckContent(info.Check13),
                TermNames.Check14 => GetCheckContent(info.Check14),
                TermNames.Check15 => GetCheckContent(info.Check15),
                TermNames.Check16 => GetCheckContent(info.Check16),
                TermNames.Check17 => GetCheckContent(info.Check17),
                TermNames.Check18 => GetCheckContent(info.Check18),
                TermNames.Check19 => GetCheckContent(info.Check19),
                TermNames.Check20 => GetCheckContent(info.Check20),
                TermNames.Date1 => GetDateTimeStringFormat(info.Date1, displayTerm.StringFormat),
                TermNames.Date2 => GetDateTimeStringFormat(info.Date2, displayTerm.StringFormat),
                TermNames.Date3 => GetDateTimeStringFormat(info.Date3, displayTerm.StringFormat),
                TermNames.Date4 => GetDateTimeStringFormat(info.Date4, displayTerm.StringFormat),
                TermNames.Date5 => GetDateTimeStringFormat(info.Date5, displayTerm.StringFormat),
                TermNames.Date6 => GetDateTimeStringFormat(info.Date6, displayTerm.StringFormat),
                TermNames.Date7 => GetDateTimeStringFormat(info.Date7, displayTerm.StringFormat),
                TermNames.Date8 => GetDateTimeStringFormat(info.Date8, displayTerm.StringFormat),
                TermNames.Date9 => GetDateTimeStringFormat(info.Date9, displayTerm.StringFormat),
                TermNames.Date10 => GetDateTimeStringFormat(info.Date10, displayTerm.StringFormat),
                TermNames.Date11 => GetDateTimeStringFormat(info.Date11, displayTerm.StringFormat),
                TermNames.Date12 => GetDateTimeStringFormat(info.Date12, displayTerm.StringFormat),
                TermNames.Date13 => GetDateTimeStringFormat(info.Date13, displayTerm.StringFormat),
                TermNames.Date14 => GetDateTimeStringFormat(info.Date14, displayTerm.StringFormat),
                TermNames.Date15 => GetDateTimeStringFormat(info.Date15, displayTerm.StringFormat),
                TermNames.Date16 => GetDateTimeStringFormat(info.Date16, displayTerm.StringFormat),
                TermNames.Date17 => GetDateTimeStringFormat(info.Date17, displayTerm.StringFormat),
                TermNames.Date18 => GetDateTimeStringFormat(info.Date18, displayTerm.StringFormat),
                TermNames.Date19 => GetDateTimeStringFormat(info.Date19, displayTerm.StringFormat),
                TermNames.Date20 => GetDateTimeStringFormat(info.Date20, displayTerm.StringFormat),
                TermNames.Time1 => GetTimeStringFormat(info.Time1, displayTerm.StringFormat),
                TermNames.Time2 => GetTimeStringFormat(info.Time2, displayTerm.StringFormat),
                TermNames.Time3 => GetTimeStringFormat(info.Time3, displayTerm.StringFormat),
                TermNames.Time4 => GetTimeStringFormat(info.Time4, displayTerm.StringFormat),
                TermNames.Time5 => GetTimeStringFormat(info.Time5, displayTerm.StringFormat),
                TermNames.Time6 => GetTimeStringFormat(info.Time6, displayTerm.StringFormat),
                TermNames.Time7 => GetTimeStringFormat(info.Time7, displayTerm.StringFormat),
                TermNames.Time8 => GetTimeStringFormat(info.Time8, displayTerm.StringFormat),
                TermNames.Time9 => GetTimeStringFormat(info.Time9, displayTerm.StringFormat),
                TermNames.Time10 => GetTimeStringFormat(info.Time10, displayTerm.StringFormat),
                TermNames.Time11 => GetTimeStringFormat(info.Time11, displayTerm.StringFormat),
                TermNames.Time12 => GetTimeStringFormat(info.Time12, displayTerm.StringFormat),
                TermNames.Time13 => GetTimeStringFormat(info.Time13, displayTerm.StringFormat),
                TermNames.Time14 => GetTimeStringFormat(info.Time14, displayTerm.StringFormat),
                TermNames.Time15 => GetTimeStringFormat(info.Time15, displayTerm.StringFormat),
                TermNames.Time16 => GetTimeStringFormat(info.Time16, displayTerm.StringFormat),
                TermNames.Time17 => GetTimeStringFormat(info.Time17, displayTerm.StringFormat),
                TermNames.Time18 => GetTimeStringFormat(info.Time18, displayTerm.StringFormat),
                TermNames.Time19 => GetTimeStringFormat(info.Time19, displayTerm.StringFormat),
                TermNames.Time20 => GetTimeStringFormat(info.Time20, displayTerm.StringFormat),
                TermNames.Category1 => GetCategoryRun(info.Category1Id),
                TermNames.Category2 => GetCategoryRun(info.Category2Id),
                TermNames.Category3 => GetCategoryRun(info.Category3Id),
                TermNames.Category4 => GetCategoryRun(info.Category4Id),
                TermNames.Category5 => GetCategoryRun(info.Category5Id),
                TermNames.Category6 => GetCategoryRun(info.Category6Id),
                TermNames.Category7 => GetCategoryRun(info.Category7Id),
                TermNames.Category8 => GetCategoryRun(info.Category8Id),
                TermNames.Category9 => GetCategoryRun(info.Category9Id),
                TermNames.Category10 => GetCategoryRun(info.Category10Id),
                TermNames.Category11 => GetCategoryRun(info.Category11Id),
                TermNames.Category12 => GetCategoryRun(info.Category12Id),
                TermNames.Category13 => GetCategoryRun(info.Category13Id),
                TermNames.Category14 => GetCategoryRun(info.Category14Id),
                TermNames.Category15 => GetCategoryRun(info.Category15Id),
                TermNames.Category16 => GetCategoryRun(info.Category16Id),
                TermNames.Category17 => GetCategoryRun(info.Category17Id),
                TermNames.Category18 => GetCategoryRun(info.Category18Id),
                TermNames.Category19 => GetCategoryRun(info.Category19Id),
                TermNames.Category20 => GetCategoryRun(info.Category20Id),
                TermNames.Period1 => info.Period1.ToString(),
                TermNames.UpdatedAt => GetDateTimeStringFormat(info.UpdatedAt, displayTerm.StringFormat),
                TermNames.UpdatedBy => ReplaceSpecialChar(ContainerLocator.Container.Resolve<IAccountMain>().AccountDict[info.UpdatedBy].Name),
                TermNames.CreatedAt => GetDateTimeStringFormat(info.CreatedAt, displayTerm.StringFormat),
                TermNames.CreatedBy => ReplaceSpecialChar(ContainerLocator.Container.Resolve<IAccountMain>().AccountDict[info.CreatedBy].Name),
                TermNames.BaseId => GetNumberStringFormat(info.BaseId, displayTerm.StringFormat),
                TermNames.BaseManyId => GetNumberStringFormat(info.BaseManyId, displayTerm.StringFormat),
                TermNames.BaseOneId => GetNumberStringFormat(info.BaseOneId, displayTerm.StringFormat),
                _ => ""
            };
            // The result is inserted into the table cell as it is, so every branch must already
            // produce HTML-safe text.
            return c;
        }
        /// <summary>
        /// 文字列がnullの場合は空文字を返す。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ShortenText(string text, DisplayTerm displayTerm)
        {
            // The display term is not used; null becomes empty and everything else is returned
            // whole, escaped for the page HTML.
            if (text == null) { return ""; }
            return ReplaceSpecialChar(text);
        }
        /// <summary>
        /// OneNoteに登録するにあたり、禁則文字を置き換える。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ReplaceSpecialChar(string text)
        {
            // Null and empty input both give an empty string, so callers can pass titles and names
            // that may be missing.
            if (!string.IsNullOrEmpty(text))
            {
                // "&" is replaced first; replacing it later would turn the "&lt;" just produced
                // into "&amp;lt;". For example "a<b & c" becomes "a&lt;b &amp; c".
                return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// チェックは「はい・いいえ」に変更する。
        /// </summary>
        /// <param name="check"></param>
        /// <returns></returns>
        private static string GetCheckContent(bool check)
        {
            // Every check value fills its cell, so false shows the negative word rather than an
            // empty cell.
            return check ? "はい" : "いいえ";
        }
        /// <summary>
        /// OneNoteに登録するにあたり、分類を文字を取った後に分類色を付けて出力する。分類に登録されていない色の場合は文字色のみ設定しない。
        /// </summary>
        /// <param name="categoryId"></param>
        private static string GetCategoryRun(int? categoryId)
        {
            // A null id gives an empty cell; a non-null id is read from CategoryDict to get the
            // category's title and colour.
            if (categoryId == null) { return ""; }
            var categoryInfo = CategoryMain.Instance.CategoryDict[categoryId.Value];
            var content = ReplaceSpecialChar(categoryInfo.Title);
            // Stored colours carry an alpha pair after "#", so Substring(3) keeps the RGB part:
            // "#FFCC0000" gives color:#CC0000. An empty colour or opaque black "#FF000000" leaves
            // the escaped title without a span.
            return string.IsNullOrEmpty(categoryInfo.Color) || categoryInfo.Color == "#FF000000"
                ? content
                : $"<span style='color:#{categoryInfo.Color.Substring(3)};'>{content}</span>";
        }
        /// <summary>
        /// 整数の書式を取得します
        /// </summary>
        /// <param name="integ"></param>
        /// <returns></returns>
        public static string GetNumberStringFormat(int? integ, string stringFormat)
        {
            // Null gives an empty cell; an empty format falls back to the plain ToString of the
            // value.
            if (integ == null) { return ""; }
            if (string.IsNullOrEmpty(stringFormat)) { return integ.Value.ToString(); }
            // A composite format such as "{0:N0}" goes through string.Format; a plain pattern
            // such as "#,##0" is the number's own format.
            if (stringFormat.StartsWith('{')) { return string.Format(stringFormat, integ); }
            // A plain pattern is applied by int.ToString: 1234567 with "#,##0" gives "1,234,567"
            // where the current culture groups digits with commas.
            return integ.Value.ToString(stringFormat);
        }
        /// <summary>
        /// 決められた書式で数値を出力する。
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetNumberStringFormat(decimal? number, string stringFormat)
        {
            // Same rules as the integer overload: null gives an empty cell and an empty format
            // uses plain ToString.
            if (number == null) { return ""; }
            if (string.IsNullOrEmpty(stringFormat)) { return number.Value.ToString(); }
            //OverrideEditはnumber?.ToString("#,##0.00");などの文字しか登録されない。
            if (stringFormat.StartsWith('{')) { return string.Format(stringFormat, number); }
            // For example 1234.5 with "#,##0.00" gives "1,234.50" where the current culture uses
            // comma grouping and a dot as decimal separator.
            return number.Value.ToString(stringFormat);

        }
        /// <summary>
        /// 決められた書式でDateTimeの値を出力する。
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetDateTimeStringFormat(DateTime? dateTime, string? stringFormat)
        {
            // Null gives an empty cell, as in the other formatters.
            if (dateTime == null) { return ""; }
            // The default pattern writes year, month and day separated by dots, with month and day
            // padded to two digits. Any non-empty format goes to string.Format, so it needs a
            // "{0:...}" placeholder to show the value.
            if (string.IsNullOrEmpty(stringFormat)) { return dateTime.Value.ToString("yyyy.MM.dd"); }
            else { return string.Format(stringFormat, dateTime); }
        }
        /// <summary>
        /// 指定書式で出力、デフォルトはh:m:sとします。
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public static string GetTimeStringFormat(TimeSpan? timeSpan, string format)
        {
            // Null gives an empty cell, as in the other formatters.
            if (timeSpan == null) { return ""; }
            // Only the non-null value is used from here on.
            var x = timeSpan.Value;
            // Hours are totalled past 24, so 1 day 2:05:09 becomes 26 hours. Minutes and seconds
            // are absolute, and the sign is written once in front.
            var totalHours = (int)x.TotalHours;
            // The sign is taken from the whole span, because Minutes and Seconds of a negative
            // span are themselves negative.
            var m = Math.Abs(x.Minutes);
            var s = Math.Abs(x.Seconds);
            var sign = x < TimeSpan.Zero ? "-" : "";
            // The default output is not zero-padded: 26 hours, 5 minutes, 9 seconds gives
            // "26:5:9", and -0:30:00 gives "-0:30:0".
            if (string.IsNullOrEmpty(format)) { return $"{sign}{Math.Abs(totalHours)}:{m}:{s}"; }
            // With a format, TimeSpan.ToString applies it first, and the result is then searched
            // for the "{SumHours}" and "{Sign}" tokens. {SumHours} receives the signed total, so a
            // span of minus 1 day 2:05:09 gives -26.
            return x.ToString(format).Replace("{SumHours}", totalHours.ToString()).Replace("{Sign}", sign);
        }
        /// <summary>
        /// ぐるぐる回している途中で完了が押下された時に、リボンを表示できないエラーが出るので、システムイベントを取得して、リボン表示を執行する。
        /// 今回は上記のエラーがでるので、強制処理。えらーなしで動くようにしてます。たまにStackoverflowでも使用されている。
        /// https://stackoverflow.com/questions/21274408/backgroundworker-and-dowork-i-would-rather-fire-and-forget-than-cancel-app-freez
        /// </summary>
        private void DoEvents()
        {
            // Pumps the dispatcher once: a nested frame is pushed and stays open until a callback
            // queued at Background priority closes it, so queued work of higher priority runs
            // first. Called only from the retry path in CreateOrUpdatePages.
            var nestedFrame = new DispatcherFrame();

            // The callback wraps ExitFrames, which receives the nested frame as its argument.
            DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrames);
            // BeginInvoke only queues ExitFrames; it cannot run until PushFrame below starts the
            // nested message loop.
            _ = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, exitFrameCallback, nestedFrame);

            // Blocks here, dispatching queued messages, until ExitFrames sets Continue to false on
            // this frame.
            Dispatcher.PushFrame(nestedFrame);
        }
        /// <summary>
        /// Its signature matches DispatcherOperationCallback, which takes and returns object.
        /// </summary>
        private object ExitFrames(object obj)
        {
            ((DispatcherFrame)obj).Continue = false;
            // DoEvents discards the operation returned by BeginInvoke, so the return value is
            // never read and null is enough.
            return null!;
        }
    }

}
