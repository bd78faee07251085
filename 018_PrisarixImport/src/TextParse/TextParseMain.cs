/*
 * Turns pasted free text into import rows using a rule chosen by the user. Convert splits the rule
 * into literal labels and {…} placeholders, finds each label in the source, and cuts out the text
 * between labels. It then turns each placeholder into a TextParseItem carrying a term, a relation
 * type, a term number and a collation flag. SetImportList hands those items to ParseImport, which
 * produces the rows shown in TextParseOutputList and shares parseImportItemList with
 * ExecuteImport. Rules live in TextParseExpressionList and are saved to and loaded from the
 * TextParseSetting configuration row as JSON. Convert must run before ExecuteImport, which does
 * nothing while the output list is empty.
 */
using CsvHelper;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Prisarix.Import.TextParse
{
    public class TextParseMain : NotifyBase, IDisposable
    {
        private TextParseExpression _selectedTextParseExpression = null;
        public TextParseExpression SelectedTextParseExpression
        {
            get => _selectedTextParseExpression;
            set => SetField(ref _selectedTextParseExpression, value);
        }

        private string _textParseSource = null;
        public string TextParseSource
        {
            get => _textParseSource;
            set => SetField(ref _textParseSource, value);
        }

        public ObservableCollection<TextParseExpression> TextParseExpressionList { get; set; } = new ObservableCollection<TextParseExpression>();
        public ObservableCollection<TextParseOutputItem> TextParseOutputList { get; set; } = new ObservableCollection<TextParseOutputItem>();
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// Terms of the selected rule in source order, alternating literal labels and merged
        /// placeholder groups; each Convert rebuilds it.
        /// </summary>
        private List<string> ParseTermList = new List<string>();
        /// <summary>
        /// Placeholder and content pairs found by the last Convert; SetImportList hands this list
        /// to ParseImport.
        /// </summary>
        private List<TextParseItem> TextParseItemList = new List<TextParseItem>();

        /// <summary>
        /// Shared between SetImportList and ExecuteImport: the same list goes to the ParseImport
        /// that prepares rows and then to the one that imports them. Convert clears it, so it must
        /// not be reset between those two calls.
        /// </summary>
        private List<ParseImportItem> parseImportItemList = new List<ParseImportItem>();
        /// <summary>
        /// Collects problems reported by ParseImport; SetImportList replaces it on every call, and
        /// any text in it blocks the output rows.
        /// </summary>
        private StringBuilder resultMessage = new StringBuilder();
        List<CategoryUnregistered> categoryUnregistered = new List<CategoryUnregistered>();

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// DialogService is resolved before Load because Load reports read failures through it. The
        /// first loaded rule becomes the selection, or null when none loaded. The source starts as
        /// an empty string rather than null so Convert can take its Length and search it.
        /// </summary>
        public TextParseMain()
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            Load();

            SelectedTextParseExpression = TextParseExpressionList.FirstOrDefault();
            TextParseSource = "";
        }

        public void ShowSetting(TextParseExpression textParseExpression)
        {
            // Selects the list entry whose Id matches the given rule, or clears the selection when
            // none matches; the argument itself is not stored.
            SelectedTextParseExpression = TextParseExpressionList.Where(x => x.Id == textParseExpression.Id).FirstOrDefault();
        }

        public void Convert()
        {
            if (SelectedTextParseExpression == null) return;

            // All four lists are cleared first, so a failed run leaves no output rows from an
            // earlier one.
            ParseTermList.Clear();
            TextParseItemList.Clear();
            parseImportItemList.Clear();
            TextParseOutputList.Clear();

            string setting = SelectedTextParseExpression.Content;
            string source = TextParseSource;
            // Splits on line breaks and captures each run from the first { to the last } on a line
            // as one piece, because the greedy .* cannot cross a line break. Example: "【自宅住所】{A
            // Text16}{A Text17}" gives "【自宅住所】" and "{A Text16}{A Text17}", plus empty pieces that
            // the loop drops.
            string[] s1 = Regex.Split(setting, @"({.*})|\r\n|\r|\n");
            List<string> selectedSetting = [];
            foreach (var item in s1)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    selectedSetting.Add(item.Trim());
                }
            }

            string s = "";
            // Adjacent brace pieces are merged into one term, which is flushed before each
            // literal. ParseTermList therefore alternates label and placeholder group, e.g.
            // ["【No】", "{A Text1}", "【種類】", "{A Category3}"].
            foreach (var item in selectedSetting)
            {
                if (item.StartsWith("{") && item.EndsWith("}"))
                {
                    s += item;
                    continue;
                }
                if (s != "") ParseTermList.Add(s);
                s = "";
                ParseTermList.Add(item);
            }
            if (s != "") ParseTermList.Add(s);

            int count = ParseTermList.Count();
            int sourceLength = source.Length;

            // Each placeholder term takes the source text between the end of the term before it
            // and the start of the term after it; labels yield no items of their own.
            for (int i = 0; i < count; i++)
            {
                string item = ParseTermList[i];
                if (item.StartsWith("{") || item.EndsWith("}"))
                {
                    int start = 0;
                    if (i > 0)
                    {
                        // IndexOf finds the first occurrence of the preceding label, so a label
                        // repeated in the source anchors to its first appearance. A missing label
                        // leaves start at -1 and skips this term.
                        start = source.IndexOf(ParseTermList[i - 1]);
                        start = start == -1 ? start : start + ParseTermList[i - 1].Length;
                    }

                    // The end is searched from the beginning of the source, not from start, and
                    // the last term runs to the end of the text. Example: source "【No】 12 【種類】 A"
                    // gives start 0+4=4 and end 8, so the content is " 12 " trimmed to "12".
                    int end = i < count - 1 ? source.IndexOf(ParseTermList[i + 1]) : sourceLength;

                    // Skips the term when either neighbour is absent or the next label occurs
                    // before the previous one ends; a zero length still yields an item with empty
                    // content.
                    if (start != -1 && end != -1 && end - start >= 0)
                    {
                        string content = source.Substring(start, end - start).Trim();

                        // アイテムを取得
                        // 事前にセパレータで分離する
                        if (item.Contains("}{"))
                        {
                            // A non-greedy split isolates each {…} of the group. The content is
                            // split on half-width spaces, full-width spaces and line breaks, with
                            // empty tokens removed, and the tokens are assigned to the
                            // placeholders in order.
                            string[] ss2 = Regex.Split(item, @"({.*?})|\r\n|\r|\n");
                            string[] contentArray = Regex.Split(content, @"　| |\r\n|\r|\n").Where(x => x != "").ToArray();
                            int n = 0;
                            for (int j = 0; j < ss2.Length; j++)
                            {
                                // Placeholders beyond the token count get no item, and surplus
                                // tokens are dropped. Example: {A Text16}{A Text17}{A Text18} with
                                // content "Tokyo Chiyoda" yields Text16 = Tokyo and Text17 =
                                // Chiyoda only.
                                if (ss2[j].StartsWith("{") && contentArray.Length > n)
                                {
                                    if (contentArray.Length > n)
                                    {
                                        try
                                        {
                                            var typeTermRelationNo = GetTypeTermRelationNo(ss2[j]);

                                            Term term = typeTermRelationNo.Term;
                                            int termNo = typeTermRelationNo.TermNo;
                                            RelationTypes relationType = typeTermRelationNo.RelationType;
                                            bool isCollation = typeTermRelationNo.IsCollation;

                                            TextParseItemList.Add(new TextParseItem { Term = term, TermNo = termNo, RelationType = relationType, ExpressionName = ss2[j].Replace("{", "").Replace("}", ""), Content = contentArray[n], IsCollation = isCollation });
                                            n++;
                                        }
                                        catch (Exception e)
                                        {
                                            // Returning here skips SetImportList, so the items
                                            // gathered so far never become output rows.
                                            DialogService.ShowWarningDialogOnWindow("変換に失敗しました。", e.Message);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single placeholder keeps the whole trimmed content, inner spaces
                            // and line breaks included.
                            try
                            {
                                var typeTermRelationNo = GetTypeTermRelationNo(item);

                                Term term = typeTermRelationNo.Term;
                                int termNo = typeTermRelationNo.TermNo;
                                RelationTypes relationType = typeTermRelationNo.RelationType;
                                bool isCollation = typeTermRelationNo.IsCollation;

                                TextParseItemList.Add(new TextParseItem { Term = term, TermNo = termNo, RelationType = relationType, ExpressionName = item.Replace("{", "").Replace("}", ""), Content = content, IsCollation = isCollation });
                            }
                            catch (Exception e)
                            {
                                DialogService.ShowWarningDialogOnWindow("変換に失敗しました。", e.Message);
                                return;
                            }
                        }
                    }
                }
            }

            // Reached when the rule has no placeholders or none of them found both neighbours in
            // the source.
            if (TextParseItemList.Count == 0)
            {
                DialogService.ShowWarningDialogOnWindow("変換できませんでした。");
                return;
            }

            SetImportList();
        }

        /// <summary>
        /// {A カテゴリ}
        /// テーブルごとに設けるもの
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private (Term Term, int TermNo, RelationTypes RelationType, bool IsCollation) GetTypeTermRelationNo(string item)
        {
            // "{カテゴリ ID カテゴリID Many 照合}
            string[] ss = Regex.Split(item.Replace("{", "").Replace("}", ""), " ");
            // Words are split on single spaces. Word 0 is the info type and word 1 the term name.
            // Word 2 is either a relation type or collation, word 3 either a term number or
            // collation, and word 4 only collation. Example: "{B Text5 Many 2}" gives Many with
            // number 2, and "{A Text1}" gives Normal, 1 and false. Fewer than two words make ss[1]
            // throw, which Convert reports like any other failure.
            InfoTypes infoType = InfoTypesUtils.ConvertStringToInfoType(ss[0]);
            TermNames termShortName = EntityUtils.ConvertStringToTermShortName(ss[1]);
            RelationTypes relationType = RelationTypes.Normal;
            bool isCollation = false;
            if (ss.Count() > 2)
            {
                if (string.Equals(ss[2], "collation", StringComparison.OrdinalIgnoreCase))
                {
                    isCollation = true;
                }
                else
                {
                    relationType = ConvertStringToRelationType(ss[2]);
                }
            }
            // Defaults to 1. When word 3 is collation the number stays 1, and a non-numeric word 3
            // throws.
            int termNo = 1;
            if (ss.Count() > 3)
            {
                if (string.Equals(ss[3], "collation", StringComparison.OrdinalIgnoreCase))
                {
                    isCollation = true;
                }
                else if (!int.TryParse(ss[3], out termNo))
                {
                    throw new Exception(ss[3] + "を数値に変換できませんでした。");
                }
            }
            if (ss.Count() > 4 && string.Equals(ss[4], "collation", StringComparison.OrdinalIgnoreCase))
            {
                isCollation = true;
            }

            // The term must appear in the enabled-term list for that info type. A name that is
            // unknown there yields null and an exception whose message quotes the raw placeholder.
            var a = TermMain.Instance.TermListOfEnabledTypeDict[(int)infoType].Where(x => x.Name == termShortName).FirstOrDefault();

            if (a == null)
            {
                throw new Exception(item + "を認識できませんでした。指定が誤っているか、この用語が有効で無いかもしれません。");
            }

            return (a, termNo, relationType, isCollation);
        }

        /// <summary>
        /// Matches are case-sensitive and accept the full name or its abbreviation; anything else
        /// throws, which stops Convert. Only collation is compared case-insensitively, in the
        /// caller.
        /// </summary>
        private static RelationTypes ConvertStringToRelationType(string relationTypeString) =>
            relationTypeString switch
            {
                "Normal" or "N" => RelationTypes.Normal,
                "One" or "O" => RelationTypes.One,
                "Many" or "M" => RelationTypes.Many,
                "ManyMany" or "MM" => RelationTypes.ManyMany,
                _ => throw new Exception("テーブル関係の「" + relationTypeString + "」を変換できませんでした。")
            };

        // リストを記録する
        public void SetImportList()
        {
            // Fresh buffers on every call, so messages from an earlier conversion cannot block
            // this one.
            resultMessage = new StringBuilder();
            categoryUnregistered = new List<CategoryUnregistered>();

            // isReplace and isCollationAnd are fixed to false here; ExecuteImport later passes on
            // the same parseImportItemList.
            var parseImport = new ParseImport(parseImportItemList, TextParseItemList, isReplace: false, isCollationAnd: false);
            List<TextParseOutputItem> outputList = [];
            parseImport.SetImportList(0, resultMessage, categoryUnregistered, ref outputList);

            // Any reported problem shows the full text and returns before rows are copied. After
            // Convert this leaves TextParseOutputList empty, so ExecuteImport does nothing.
            if (resultMessage.ToString() != "")
            {
                OtherUtils.ShowMessageOnTextFile(string.Format("インポートを行うためには、データに修正が必要です。\r\n\r\n") + resultMessage.ToString());
                return;
            }
            outputList.ForEach(x => TextParseOutputList.Add(x));
        }

        /// <summary>
        /// データをインポートする。
        /// </summary>
        public void ExecuteImport()
        {
            // Guards on the output rows rather than on parseImportItemList, so a run whose
            // SetImportList reported problems is not imported.
            if (TextParseOutputList.Count == 0) return;

            List<SuccessImportItem> successImportItems = [];

            bool isSucceeded = false;
            try
            {
                // This ParseImport gets no source lists; the prepared items go straight to
                // ExecuteImport with isOnlyCheck false, making this the real run rather than a
                // check.
                var parseImport = new ParseImport(null, null, isReplace: false, isCollationAnd: false);
                parseImport.ExecuteImport(parseImportItemList, successImportItems, isOnlyCheck: false, rowNumber: 0, isSuppressionMessage: false);

                isSucceeded = true;
            }
            catch (Exception)
            {
                throw;
            }

            // Exceptions leave the method before this point, so the message appears only after the
            // import returned; the view model reports failures.
            var parseImportUtils = new ParseImportUtils();
            parseImportUtils.ShowImportMessage(isSucceeded, successImportItems);
        }

        public void Add()
        {
            // New rules go after the highest Order and take an Id of at least 1000. Ids {1, 5}
            // give 1000 and ids {1000, 1003} give 1004, so the new Id never matches one already in
            // the list.
            int order = TextParseExpressionList.Count == 0 ? 0 : TextParseExpressionList.Max(x => x.Order);
            int id = TextParseExpressionList.Count == 0 ? 999 : Math.Max(999, TextParseExpressionList.Max(x => x.Id));
            var newItem = new TextParseExpression { Title = "新規変換ルール", Content = GetAddedTextParseExpression(), Order = order + 1, Id = id + 1 };
            TextParseExpressionList.Add(newItem);
            SelectedTextParseExpression = newItem;
        }

        public void Remove()
        {
            if (SelectedTextParseExpression == null) return;

            // Only an explicit OK removes the rule, and the removal stays in memory until Save.
            if (DialogService.ShowQuestionOKCancelDialogOnWindow(SelectedTextParseExpression.Title + "の記録を削除しますか？") != System.Windows.MessageBoxResult.OK)
            {
                return;
            }

            TextParseExpressionList.Remove(SelectedTextParseExpression);
        }

        public void Save()
        {
            try
            {
                // Order is renumbered 1..n from the current list positions before saving, so gaps
                // left by removals disappear.
                ResetSettingOrder();

                var textParseSetting = new TextParseSetting
                {
                    TextParseExpressionList = [.. TextParseExpressionList],
                };

                using (var entity = new PrisarixEntities())
                {
                    // First throws if the TextParseSetting row is absent; the catch shows the
                    // error and nothing is saved.
                    var config = entity.Configurations.Where(x => x.Name == "TextParseSetting").First();
                    config.Value = JsonSerializer.Serialize(textParseSetting, Globals.JsonOptions);
                    entity.SaveChanges();
                }
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("設定の保存に失敗しました。", e.Message);
            }
        }

        public void Load()
        {
            try
            {
                using (var entity = new PrisarixEntities())
                {
                    // A missing row or unreadable JSON throws before Clear, so the current list is
                    // kept; the list is rebuilt only after deserialization.
                    var config = entity.Configurations.Where(x => x.Name == "TextParseSetting").First();
                    var tempSettingList = JsonSerializer.Deserialize<TextParseSetting>(config.Value, Globals.JsonOptions);
                    TextParseExpressionList.Clear();
                    foreach (var item in tempSettingList.TextParseExpressionList) TextParseExpressionList.Add(item);
                }
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("設定の読込に失敗しました。", e.Message);
            }
        }

        private void ResetSettingOrder()
        {
            int order = 1;
            foreach (var x in TextParseExpressionList)
            {
                x.Order = order;
                order++;
            }
        }

        public void ShowConfig()
        {
            // Opens a separate non-modal window whose model wraps this same instance, so edits
            // there act on this rule list.
            new TextParseListView(new TextParseListViewModel(new TextParseListMain(this))).Show();
        }

        private void InitilizeSetting()
        {
            TextParseExpressionList.Add(new TextParseExpression
            {
                Id = 1,
                Order = 1,
                Title = "変換ルール1",
                Content = GetAddedTextParseExpression()
            }
            );
        }

        public void Close()
        {
        }

        /// <summary>
        /// Default text for new rules. Each line is a literal label followed by one or more
        /// placeholders of the form {info type, term, optional relation, optional number, optional
        /// collation}. The later B lines repeat the B placeholders with term number 2.
        /// </summary>
        private string GetAddedTextParseExpression() => @"【No】{A Text1}
【種類】{A Category3}
【種別】{A Category1}
【代表姓名】{A Text2}
【代表姓名フリガナ】{A Text3}
【団体名】{A Text4}
【団体名フリガナ】{A Text5}
【敬称】{A Category2}
【自宅郵便番号】{A Text15}
【自宅住所】{A Text16}{A Text17}{A Text18}{A Text19}
【電話番号】{A Text35}
【メールアドレス】{A Text44}
【DM送付】{A Check1}
【グループテキスト6】{A Text55}
【初来店日】{A Date1}
【数値1】{A Num1}
【代表1】{B Category1 Many}
【続柄1】{B Category4 Many}
【お名前1】{B Text5 Many}{B Text6 Many}
【お名前フリガナ1】{B Text7 Many}{B Text8 Many}
【性別1】{B Category2 Many}
【誕生日1】{B Date2 Many}
【連名用敬称1】{B Category3 Many}
【続柄2】{B Category4 Many 2}
【お名前2】{B Text5 Many 2}{B Text6 Many 2}
【お名前フリガナ2】{B Text7 Many 2}{B Text8 Many 2}
【性別2】{B Category2 Many 2}
【誕生日2】{B Date2 Many 2}
【連名用敬称2】{B Category3 Many 2}
";

        public void Dispose()
        {
            // リソースの解放処理を記述。
            Disposable.Dispose();
        }
    }
}
