/*
 * Turns parsed text items into import records and writes them into the database. SetImportList
 * runs first. It reads TextParseItemList, where a "-n" suffix on an expression name marks the n-th
 * entry, and builds a group item, numbered persons, group memos and info A and info B records by
 * setting properties of the same name through reflection. It also appends a name/value listing to
 * the caller's output list and captures the collation number and name values. ExecuteImport then
 * uses those values to create, overwrite or look up the target Grp, adds the records to it and
 * saves them in one SaveChanges call, counting the results in the Successed properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Input;
using System.Text;
using System;
using System.Reflection;
using System.Windows;

namespace Prisarix.Import
{
    /// <summary>
    /// 解析設定→解析の、インポート用データ
    /// </summary>
    public class ParseImport
    {
        /// <summary>
        /// 上書・統合だったらTrue
        /// </summary>
        public bool IsReplace { set; get; }

        /// <summary>
        /// インポート用-団体個人の一式
        /// </summary>
        public List<ImportGroupPerson> GroupPersonImportList { set; get; } = new List<ImportGroupPerson>();

        /// <summary>
        /// インポート用-団体メモの一式
        /// </summary>
        public List<ImportGroupMemo> GroupMemoImportList { set; get; } = new List<ImportGroupMemo>();

        /// <summary>
        /// インポート用-情報-Aの一式
        /// </summary>
        public List<ImportInfoA> InfoAImportList { set; get; } = new List<ImportInfoA>();

        /// <summary>
        /// インポート用-情報Bの一式
        /// </summary>
        public List<ImportInfoB> InfoBImportList { set; get; } = new List<ImportInfoB>();

        /// <summary>
        /// 解析設定から取得したデータ一式
        /// </summary>
        public List<TextParseItem> TextParseItemList { set; get; } = new List<TextParseItem>();

        /// <summary>
        /// 照合Noの保持。照合がされていなければからのまま。
        /// </summary>
        public string CollationNo { get; set; } = "";

        /// <summary>
        /// 照合名前の保持
        /// </summary>
        public string CollationName { get; set; } = "";

        /// <summary>
        /// 個人照合Noの保持
        /// </summary>
        public string PersonCollationNo { get; set; } = "";

        public ParseImport()
        {
        }

        /// <summary>
        /// インポート用データの一式を取得
        /// </summary>
        /// <param name="textParseOutputList"></param>
        public void SetImportList(ref List<TextParseOutputItem> textParseOutputList)
        {
            // Text summary of everything that gets mapped. Each section header is appended before
            // its loop knows whether that entry exists, so the header of the final, empty pass is
            // cut off after every loop.
            StringBuilder sb = new StringBuilder();
            // One timestamp is reused for every memo and info record, so all created and modified
            // fields in one import carry the same time.
            DateTime now = Utils.GetDateTimeNowShort();

            // 団体アイテム1
            ImportGroupPerson grp = new ImportGroupPerson();
            // Set once any item maps onto an ImportGroupPerson property. Without a match no group
            // entry is added, so input with only memo or info items produces no group item.
            bool isInsert = false;
            foreach (TextParseItem tpi in TextParseItemList)
            {
                // Example: "姓-1" becomes "姓" and "姓" stays as it is. A name with another suffix,
                // such as "姓-2", is looked up unchanged here and is handled by the person loop
                // below.
                string exp = tpi.ExpressionName.EndsWith("-1") ? tpi.ExpressionName.Substring(0, tpi.ExpressionName.Length - 2) : tpi.ExpressionName;
                // The expression name must equal a property name exactly. An unknown name gives
                // null and is skipped for the mapping.
                PropertyInfo pi = typeof(ImportGroupPerson).GetProperty(exp);
                if (pi != null)
                {
                    // Content is assigned as is, so the matched property has to accept a string.
                    pi.SetValue(grp, tpi.Content);
                    sb.Append(exp + "\t" + tpi.Content + "\r\n");
                    textParseOutputList.Add(new TextParseOutputItem() { Content = tpi.Content, Name = exp });
                    isInsert = true;
                }
                // The collation values are captured whether or not a property matched, and a later
                // item with the same name overwrites an earlier one.
                if (exp == "照合No") { CollationNo = tpi.Content; }
                // Spaces are removed so the value can be compared with 代表姓名 stripped of spaces in
                // ExecuteImport.
                if (exp == "照合名前") { CollationName = tpi.Content.Replace(" ", ""); }
                if (exp == "個人照合No") { PersonCollationNo = tpi.Content; }
            }
            if (isInsert)
            {
                if (string.IsNullOrEmpty(grp.団体種別) && !IsReplace) { grp.団体種別 = "世帯"; }
                GroupPersonImportList.Add(grp);
            }

            // 個人
            int ii = 2;
            // Headers are padded with dashes and cut to 30 characters, so each header adds 30
            // characters plus CRLF to sb. The Remove calls after each loop rely on that length.
            var crlf = 30;
            // Persons are numbered from 2 because the group item above counts as the first. Each
            // pass collects the items suffixed "-ii", and the loop ends at the first number that
            // has none. Example: with -2 and -4 but no -3, the entries for -4 are never read.
            while (true)
            {
                // Placeholder header row for this pass. It is removed again after the loop if the
                // pass finds nothing.
                textParseOutputList.Add(new TextParseOutputItem() { Content = "", Name = string.Format("■{0}人目の個人データ", ii) });
                sb.Append((string.Format("\r\n■{0}人目の個人データ----------------------------------------", ii)
                    ).Substring(0, crlf) + "\r\n");
                bool isPerson = false;
                ImportGroupPerson perOne = new ImportGroupPerson();
                foreach (TextParseItem tpi in TextParseItemList)
                {
                    // Memo and info items use the same numeric suffixes, so they are excluded here
                    // to keep them out of person records.
                    if (tpi.ExpressionName.EndsWith("-" + ii.ToString())
                        && !tpi.ExpressionName.StartsWith("団体メモ")
                        && !tpi.ExpressionName.StartsWith("情報A")
                        && !tpi.ExpressionName.StartsWith("情報B"))
                    {
                        // Digit(ii) + 1 is the length of the "-ii" suffix. Example: for ii = 12,
                        // three characters are cut from "姓-12", leaving "姓".
                        string exp = tpi.ExpressionName.Substring(0, tpi.ExpressionName.Length - (Digit(ii) + 1));
                        PropertyInfo pi = typeof(ImportGroupPerson).GetProperty(exp);
                        if (pi != null)
                        {
                            pi.SetValue(perOne, tpi.Content);
                            sb.Append(exp + " : " + tpi.Content + "\r\n");
                            textParseOutputList.Add(new TextParseOutputItem() { Content = tpi.Content, Name = exp });
                        }
                        // Set even when no property matched, so a suffixed but unknown name still
                        // yields an empty person and keeps the loop going.
                        isPerson = true;
                    }
                }
                if (isPerson) { GroupPersonImportList.Add(perOne); }
                if (!isPerson) { break; }
                ii++;
            }
            // Takes back the 32 characters (a 30-character header plus CRLF) appended by the last
            // pass, which found nothing. The next line drops that pass's header row from the
            // output list.
            sb.Remove(sb.Length - crlf - 2, crlf + 2);
            textParseOutputList.Remove(textParseOutputList.Last());


            // 団体メモ
            ii = 1;
            // Memos start at 1. Names without any hyphen belong to the first memo, together with
            // names ending in "-1".
            while (true)
            {
                textParseOutputList.Add(new TextParseOutputItem() { Content = "", Name = string.Format("■{0}つめの団体メモデータ", ii) });
                sb.Append((string.Format("\r\n■{0}つめの団体メモデータ----------------------------------------", ii)
                    ).Substring(0, crlf) + "\r\n");
                bool isMemo = false;
                ImportGroupMemo grpMemo = new ImportGroupMemo();
                foreach (TextParseItem tpi in TextParseItemList)
                {
                    if (tpi.ExpressionName.StartsWith("団体メモ"))
                    {
                        // At ii == 1 every 団体メモ item enters this block, so the first memo is
                        // created whenever any memo item exists. Names with another suffix leave
                        // exp empty here and match no property.
                        if (ii == 1 || tpi.ExpressionName.EndsWith("-" + ii.ToString()))
                        {
                            string exp = "";
                            // 最初
                            if (ii == 1 && !tpi.ExpressionName.EndsWith("-1") && !tpi.ExpressionName.Contains("-"))
                            {
                                exp = tpi.ExpressionName;
                            }
                            else if (tpi.ExpressionName.EndsWith("-" + ii.ToString()))
                            {
                                exp = tpi.ExpressionName.Substring(0, tpi.ExpressionName.Length - (Digit(ii) + 1));
                            }
                            if (exp.StartsWith("団体メモ分類") || exp.StartsWith("団体メモNo"))
                            {
                                // Drops the four-character prefix 団体メモ, so "団体メモ分類" becomes "分類"
                                // to match the ImportGroupMemo property. Other memo names keep the
                                // prefix.
                                exp = exp.Substring(4, exp.Length - 4);
                            }

                            PropertyInfo pi = typeof(ImportGroupMemo).GetProperty(exp);
                            if (pi != null)
                            {
                                pi.SetValue(grpMemo, tpi.Content);
                                sb.Append(exp + " : " + tpi.Content + "\r\n");
                                textParseOutputList.Add(new TextParseOutputItem() { Content = tpi.Content, Name = exp });
                            }
                            isMemo = true;
                        }
                    }
                }
                if (isMemo)
                {
                    // Creation and modification fields both get the shared timestamp and the
                    // logged-in user's name.
                    grpMemo.団体メモ作成日時 = now.ToString();
                    grpMemo.団体メモ作成者 = LoginUser.Name;
                    grpMemo.団体メモ修正日時 = now.ToString();
                    grpMemo.団体メモ修正者 = LoginUser.Name;
                    GroupMemoImportList.Add(grpMemo);
                }
                if (!isMemo) { break; }
                ii++;
            }
            // Same cleanup as after the person loop.
            sb.Remove(sb.Length - crlf - 2, crlf + 2);
            textParseOutputList.Remove(textParseOutputList.Last());

            // 情報a
            ii = 1;
            // Same numbering and lookup pattern as the memo loop, applied to items prefixed with
            // 情報A.
            while (true)
            {
                textParseOutputList.Add(new TextParseOutputItem() { Content = "", Name = string.Format("■{0}つめの情報Aデータ", ii) });
                sb.Append((string.Format("\r\n■{0}つめの情報Aデータ----------------------------------------", ii)
                    ).Substring(0, crlf) + "\r\n");
                bool isInfoA = false;
                ImportInfoA iA = new ImportInfoA();
                foreach (TextParseItem tpi in TextParseItemList)
                {
                    if (tpi.ExpressionName.StartsWith("情報A"))
                    {
                        if (ii == 1 || tpi.ExpressionName.EndsWith("-" + ii.ToString()))
                        {
                            string exp = "";
                            // 最初
                            if (ii == 1 && !tpi.ExpressionName.EndsWith("-1") && !tpi.ExpressionName.Contains("-"))
                            {
                                exp = tpi.ExpressionName;
                            }
                            else if (tpi.ExpressionName.EndsWith("-" + ii.ToString()))
                            {
                                exp = tpi.ExpressionName.Substring(0, tpi.ExpressionName.Length - (Digit(ii) + 1));
                            }
                            if (exp.StartsWith("情報A分類") ||
                                exp.StartsWith("情報A日付未設定") ||
                                exp.StartsWith("情報A該当年"))
                            {
                                // Drops the three-character prefix 情報A, so "情報A該当年" becomes "該当年".
                                exp = exp.Substring(3, exp.Length - 3);
                            }

                            PropertyInfo pi = typeof(ImportInfoA).GetProperty(exp);
                            if (pi != null)
                            {
                                pi.SetValue(iA, tpi.Content);
                                sb.Append(exp + " : " + tpi.Content + "\r\n");
                                textParseOutputList.Add(new TextParseOutputItem() { Content = tpi.Content, Name = exp });
                            }
                            isInfoA = true;
                        }
                    }
                }

                if (isInfoA)
                {
                    // An empty 該当年 is filled with the value Utils.年度Get returns for the current
                    // time.
                    if (string.IsNullOrEmpty(iA.該当年)) { iA.該当年 = Utils.年度Get(DateTime.Now).ToString(); }
                    iA.情報A作成日時 = now.ToString();
                    iA.情報A作成者 = LoginUser.Name;
                    iA.情報A修正日時 = now.ToString();
                    iA.情報A修正者 = LoginUser.Name;
                    InfoAImportList.Add(iA);
                }
                if (!isInfoA) { break; }       // ここの位置が重要
                ii++;
            }
            // Same cleanup as after the person loop.
            sb.Remove(sb.Length - crlf - 2, crlf + 2);
            textParseOutputList.Remove(textParseOutputList.Last());

            // 情報b
            ii = 1;
            // Same pattern as the 情報A loop, applied to items prefixed with 情報B.
            while (true)
            {
                textParseOutputList.Add(new TextParseOutputItem() { Content = "", Name = string.Format("■{0}つめの情報Bデータ", ii) });
                sb.Append((string.Format("\r\n■{0}つめの情報Bデータ----------------------------------------", ii)
                    ).Substring(0, crlf) + "\r\n");
                bool isInfoB = false;
                ImportInfoB iB = new ImportInfoB();
                foreach (TextParseItem tpi in TextParseItemList)
                {
                    if (tpi.ExpressionName.StartsWith("情報B"))
                    {
                        if (ii == 1 || tpi.ExpressionName.EndsWith("-" + ii.ToString()))
                        {
                            string exp = "";
                            // 最初
                            if (ii == 1 && !tpi.ExpressionName.EndsWith("-1") && !tpi.ExpressionName.Contains("-"))
                            {
                                exp = tpi.ExpressionName;
                            }
                            else if (tpi.ExpressionName.EndsWith("-" + ii.ToString()))
                            {
                                exp = tpi.ExpressionName.Substring(0, tpi.ExpressionName.Length - (Digit(ii) + 1));
                            }
                            if (exp.StartsWith("情報B分類") ||
                                exp.StartsWith("情報B日付未設定") ||
                                exp.StartsWith("情報B該当年"))
                            {
                                // Drops the three-character prefix 情報B, so "情報B分類" becomes "分類".
                                exp = exp.Substring(3, exp.Length - 3);
                            }

                            PropertyInfo pi = typeof(ImportInfoB).GetProperty(exp);
                            if (pi != null)
                            {
                                pi.SetValue(iB, tpi.Content);
                                sb.Append(exp + " : " + tpi.Content + "\r\n");
                                textParseOutputList.Add(new TextParseOutputItem() { Content = tpi.Content, Name = exp });
                            }
                            isInfoB = true;
                        }
                    }
                }
                if (isInfoB)
                {
                    // Same defaults as for 情報A records.
                    if (string.IsNullOrEmpty(iB.該当年)) { iB.該当年 = Utils.年度Get(DateTime.Now).ToString(); }
                    iB.情報B作成日時 = now.ToString();
                    iB.情報B作成者 = LoginUser.Name;
                    iB.情報B修正日時 = now.ToString();
                    iB.情報B修正者 = LoginUser.Name;
                    InfoBImportList.Add(iB);
                }
                if (!isInfoB) { break; }
                ii++;
            }
            // Same cleanup as after the person loop.
            sb.Remove(sb.Length - crlf - 2, crlf + 2);
            textParseOutputList.Remove(textParseOutputList.Last());
        }

        /// <summary>
        /// 桁数を取得。1-9、10-99、100-999、等
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public int Digit(int num)
        {
            // Counts how many times num can be divided by 10 before it falls below 10. For
            // example, 7 gives 1, 12 gives 2 and 305 gives 3. Any value below 10, including 0 and
            // negatives, gives 1.
            int digit = 1;
            for (int i = num; i >= 10; i = i / 10, digit++)
                ;
            return digit;
        }

        /// <summary>
        /// These counters are only incremented by ExecuteImport and are never reset here, so
        /// repeated calls on the same instance accumulate.
        /// </summary>
        public int SuccessedImportGrpCount { set; get; }
        public int SuccessedImportPersonCount { set; get; }
        public int SuccessedImportMemoCount { set; get; }
        public int SuccessedImportInfoACount { set; get; }
        public int SuccessedImportInfoBCount { set; get; }

        /// <summary>
        /// インポート実行
        /// </summary>
        public void ExecuteImport(bool isSuppressionMessage = false)
        {
            // All additions share this one context and are persisted together by the single
            // SaveChanges at the end.
            using (var context = PrisarixEntities.Create())
            {
                DateTime now = Utils.GetDateTimeNowShort();

                Grp g = null;

                // Without a person collation number, the group itself is created, overwritten or
                // taken from the open screen. With one, the persons are added to the matched group
                // further down.
                if (string.IsNullOrEmpty(PersonCollationNo))
                {
                    // 新規
                    if (GroupPersonImportList.Count() > 0 && !IsReplace)
                    {
                        IEnumerable<ImportGroupPerson> igp = from x in GroupPersonImportList select x;
                        Mouse.OverrideCursor = Cursors.Wait;
                        var grpPer = igp.FirstOrDefault();

                        // Order numbers continue from the highest 順番 across all people in the
                        // database, starting at 1 when there are none. Example: a maximum of 41
                        // gives 42, 43 and so on for the imported persons.
                        int pno = context.People.Count() == 0 ? 1 : context.People.Max(x => x.順番) + 1;
                        StringBuilder hhs = new StringBuilder();
                        for (int i = 0; i < GroupPersonImportList.Count(); i++)
                        {
                            var p = GroupPersonImportList[i];
                            // A first entry whose 代表姓名 is "[Empty]" ends the import before
                            // anything is added.
                            if (i == 0 && !string.IsNullOrEmpty(p.代表姓名) && p.代表姓名 == "[Empty]")
                            {
                                Mouse.OverrideCursor = null;
                                return;
                            }
                            // The text after the <<自動採番>> marker is passed to Utils.GetAutoNumber,
                            // and the result replaces No.
                            if (p.No.StartsWith("<<自動採番>>"))
                            {
                                var 內 = p.No.Remove(0, "<<自動採番>>".Length);
                                p.No = Utils.GetAutoNumber(內);
                            }
                            if (i == 0)
                            {
                                // Only the first entry creates the Grp. Every later person
                                // attaches to it through g.
                                g = AddContextOnImportGroupPerson.AddGroupItem(now, p, context);
                                SuccessedImportGrpCount += 1;
                            }
                            // The condition reduces to 姓 not being "[Empty]". Such entries are
                            // skipped and do not use up an order number.
                            if (string.IsNullOrEmpty(p.姓) || (!string.IsNullOrEmpty(p.姓) && p.姓 != "[Empty]"))
                            {
                                AddContextOnImportGroupPerson.AddPersonItem(now, p, pno, g, context);
                                SuccessedImportPersonCount += 1;
                                pno++;
                            }
                        }
                        // Runs after all persons are attached, so the one with the lowest order
                        // number becomes the representative.
                        AfterAddedPersonToGroup(g);
                    }
                    // 上書統合
                    else if (GroupPersonImportList.Count() > 0 && IsReplace)
                    {
                        IEnumerable<ImportGroupPerson> igp = from x in GroupPersonImportList select x;
                        Mouse.OverrideCursor = Cursors.Wait;
                        var grpPer = igp.FirstOrDefault();

                        for (int i = 0; i < GroupPersonImportList.Count(); i++)
                        {
                            var p = GroupPersonImportList[i];
                            if (i == 0)
                            {
                                // If both collation values are set, the name lookup runs second
                                // and its result wins.
                                if (!string.IsNullOrEmpty(CollationNo))
                                {
                                    IQueryable<Grp> gq = from x in context.Grps where x.No == CollationNo select x;
                                    g = gq.FirstOrDefault();
                                }
                                if (!string.IsNullOrEmpty(CollationName))
                                {
                                    IQueryable<Grp> gq = from x in context.Grps where x.代表姓名.Replace(" ", "") == CollationName || x.団体名 == CollationName select x;
                                    g = gq.FirstOrDefault();
                                }

                                // Only the first entry is applied to the matched group. Later
                                // entries add no persons in this branch.
                                AddContextOnImportGroupPerson.ReplaceGroupItem(now, p, context, g);
                            }
                            // Incremented for every entry in the list, not only the first.
                            SuccessedImportGrpCount += 1;
                        }
                    }
                    else if (string.IsNullOrEmpty(CollationNo) && string.IsNullOrEmpty(CollationName))
                    {
                        // 団体追加
                        GroupDetail gd = MainWindow.StaticMainWindow?.contentFrame2?.Content as GroupDetail;
                        // With no collation values, the target is the group shown on the main
                        // window's GroupDetail page.
                        Grp gp = gd?.CurrentGrp;
                        if (gp == null)
                        {
                            MessageEx.ShowDialog("家団体履歴・情報A・情報Bのみを追加しようとしましたが、家団体の記録が表示されていません・", MessageBoxButton.OK, MessageBoxImage.Hand);
                            // The dialog is shown first, then the exception ends the import for
                            // the caller.
                            throw new Exception();
                        }
                        // The confirmation is skipped when isSuppressionMessage is true. Cancel
                        // returns before anything is added or saved.
                        if (!isSuppressionMessage && MessageEx.ShowDialog(
                            string.Format("{0}の記録に追加しますか？", gp.代表姓名),
                            MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                        { return; }
                        Mouse.OverrideCursor = Cursors.Wait;
                        g = gp;

                    }
                }

                // These lookups run after the branches above and replace g, so when several
                // collation values are set, the last one checked (個人照合No) decides. Each missing
                // match shows a message and throws.
                if (!string.IsNullOrEmpty(CollationNo))
                {
                    IQueryable<Grp> gq = from x in context.Grps where x.No == CollationNo select x;
                    g = gq.FirstOrDefault();

                    if (g == null)
                    {
                        MessageEx.ShowDialog("照合Noで、一致するNoの家団体の記録がありませんでした。", MessageBoxButton.OK, MessageBoxImage.Hand);
                        throw new Exception();
                    }
                }

                if (!string.IsNullOrEmpty(CollationName))
                {
                    IQueryable<Grp> gq = from x in context.Grps where x.代表姓名.Replace(" ", "") == CollationName || x.団体名 == CollationName select x;
                    g = gq.FirstOrDefault();
                    if (g == null)
                    {
                        MessageEx.ShowDialog("照合名前で、一致する名前（代表姓名か団体名）の家団体の記録がありませんでした。", MessageBoxButton.OK, MessageBoxImage.Hand);
                        throw new Exception();
                    }
                }

                if (!string.IsNullOrEmpty(PersonCollationNo))
                {
                    IQueryable<Grp> gq = from x in context.Grps where x.No == PersonCollationNo select x;
                    g = gq.FirstOrDefault();
                    if (g == null)
                    {
                        MessageEx.ShowDialog("個人照合Noで、一致するNoの家団体の記録がありませんでした。", MessageBoxButton.OK, MessageBoxImage.Hand);
                        throw new Exception();
                    }
                }

                // The chosen name fills empty memo and info names below when the matching setting
                // is on.
                string gn = Utils.名前を選択(g);

                // 世帯を追加するとき===
                if (!string.IsNullOrEmpty(PersonCollationNo))
                {
                    // Every entry, including the one built from the unsuffixed group items, is
                    // added as a person to the existing group.
                    int pno = context.People.Count() == 0 ? 1 : context.People.Max(x => x.順番) + 1;
                    foreach (var p in GroupPersonImportList)
                    {
                        if (string.IsNullOrEmpty(p.姓) || (!string.IsNullOrEmpty(p.姓) && p.姓 != "[Empty]"))
                        {
                            AddContextOnImportGroupPerson.AddPersonItem(now, p, pno, g, context);
                            SuccessedImportPersonCount += 1;
                            pno++;
                        }
                    }
                    AfterAddedPersonToGroup(g);
                }

                // メモ
                foreach (var p in GroupMemoImportList)
                {
                    // Entries named "[Empty]" are skipped. An empty date or name is filled with
                    // now or gn only when the setting is on, and with an empty string otherwise.
                    if (string.IsNullOrEmpty(p.団体メモ名前) || (!string.IsNullOrEmpty(p.団体メモ名前) && p.団体メモ名前 != "[Empty]"))
                    {
                        if (string.IsNullOrEmpty(p.団体メモ日付1))
                        {
                            p.団体メモ日付1 = SettingInfo.GetInstance.Is団体メモ日付追記 ? now.ToString() : "";
                        }
                        if (string.IsNullOrEmpty(p.団体メモ名前))
                        {
                            p.団体メモ名前 = SettingInfo.GetInstance.Is団体メモ名前追記 ? gn : "";
                        }
                        AddContextOnImportGroupMemo.AddGroupMemoItemWithGrp(p, context, g);
                        SuccessedImportMemoCount += 1;
                    }
                }
                // Same skip and fill rules as for the memos.
                foreach (var p in InfoAImportList)
                {
                    if (string.IsNullOrEmpty(p.情報A名前) || (!string.IsNullOrEmpty(p.情報A名前) && p.情報A名前 != "[Empty]"))
                    {
                        if (string.IsNullOrEmpty(p.情報A日付1))
                        {
                            p.情報A日付1 = SettingInfo.GetInstance.Is情報A日付追記 ? now.ToString() : "";
                        }
                        if (string.IsNullOrEmpty(p.情報A名前))
                        {
                            p.情報A名前 = SettingInfo.GetInstance.Is情報A名前追記 ? gn : "";
                        }
                        ImportInfoAData.AddInfoAItemWithGrp(p, context, g);
                        SuccessedImportInfoACount += 1;
                    }
                }
                // Same skip and fill rules as for the memos.
                foreach (var p in InfoBImportList)
                {
                    if (string.IsNullOrEmpty(p.情報B名前) || (!string.IsNullOrEmpty(p.情報B名前) && p.情報B名前 != "[Empty]"))
                    {
                        if (string.IsNullOrEmpty(p.情報B日付1))
                        {
                            p.情報B日付1 = SettingInfo.GetInstance.Is情報B日付追記 ? now.ToString() : "";
                        }
                        if (string.IsNullOrEmpty(p.情報B名前))
                        {
                            p.情報B名前 = SettingInfo.GetInstance.Is情報B名前追記 ? gn : "";
                        }
                        ImportInfoBData.AddInfoBItemWithGrp(p, context, g);
                        SuccessedImportInfoBCount += 1;
                    }
                }

                try
                {
                    // The one save for every group, person, memo and info record added above.
                    context.SaveChanges();
                }
                catch (Exception e)
                {
                    // Shows the target group's No and 代表姓名 with the error text, then rethrows so
                    // the caller sees the failure.
                    MessageEx.ShowDialog(string.Format("「No:{0}」「代表姓名:{1}」の家団体か、あるいは、それに紐付くメモ・情報A・情報Bを、保存しようとしましたが、エラーが発生しました。", g.No, g.代表姓名),
                        e.Message, MessageBoxButton.OK, MessageBoxImage.Hand);
                    throw;
                }
                finally
                {
                    // Resets the wait cursor whether saving succeeded or failed.
                    Mouse.OverrideCursor = null;
                }
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Finishes a group after persons were added. The person with the lowest 順番 becomes the
        /// representative, the search index is rebuilt, and each person is passed to
        /// CommonUpdate.UpdatePerson1 with one shared time.
        /// </summary>
        private static void AfterAddedPersonToGroup(Grp g)
        {
            // 個人
            DateTime now = DateTime.Now;

            // 先頭の人を代表にせよ
            var p1 = g.People.OrderBy(x => x.順番)
                .FirstOrDefault();
            if (p1 != null)
            {
                Utils.代表姓名設定(null, p1, g);
            }

            // 団体検索インデックス
            g.団体検索インデックス = Utils.Get団体検索インデックス(g);

            foreach (var p in g.People)
            {
                CommonUpdate.UpdatePerson1(now, p);
            }
        }
    }


}
