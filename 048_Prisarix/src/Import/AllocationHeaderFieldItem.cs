/*
 * Models one row of an allocation table: a target header name plus up to five field definitions,
 * each turned into its own list of allocation commands, with a live preview of the result for the
 * selected CSV row. Setting Header strips the part after the first hyphen, looks up the
 * registration term and refreshes the preview. Setting a Field passes its text to
 * ImportUtil.SplitFieldOnLines, which fills that field's command list and its pre, header and post
 * strings, and then refreshes the preview. SetPreview runs each field's commands through
 * GetFieldValue2, which reads columns through AllocationMain.AllocationCSVInstance and keeps split
 * address parts on AllocationMain.Current. Any error text collected on the way replaces the
 * preview and sets IsError.
 */
using CSharp.Japanese.Kanaxs;
using Prisarix.AddressSplitter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


namespace Prisarix.Import
{
    /// <summary>
    /// 分配ロジックビルド画面　割当一覧テーブル　項目　Model
    /// </summary>
    public class AllocationHeaderFieldItem : INotifyPropertyChanged, IDisposable
    {
        /// <summary>破棄用</summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        private int _order;
        /// <summary>順序</summary>
        public int Order { get => _order; set { _order = value; OnPropertyChanged(nameof(Order)); } }

        /// <summary>
        /// Command list for Field1, filled through the ref argument of ImportUtil.SplitFieldOnLines
        /// each time Field1 is set and read by SetPreview. Each of the five fields has its own list
        /// of this kind plus its own pre, header and post strings, and only that field's setter
        /// passes them to SplitFieldOnLines.
        /// </summary>
        private System.Collections.Generic.List<AllocationCommandItem> AllocationCommandItemList1 = new System.Collections.Generic.List<AllocationCommandItem>();
        private string _header;
        /// <summary>項目</summary>
        public string Header
        {
            get => _header;
            set
            {
                _header = value;
                OnPropertyChanged(nameof(Header));
                // SetHeaderWithoutNo has to run first, because SetTerm and SetPreview both read
                // _headerWithoutNo. Swapping the order would look up the term and check the name
                // against the previous header. Header must not be null, since SetHeaderWithoutNo
                // calls IndexOf on it.
                SetHeaderWithoutNo();
                SetTerm();
                SetPreview();
            }
        }

        private string _field1;
        /// <summary>割当分類１</summary>
        public string Field1
        {
            get => _field1;
            set
            {
                _field1 = value;
                OnPropertyChanged(nameof(Field1));
                // The command list and the three strings are passed by ref, so SplitFieldOnLines
                // can replace them all for the new text. The preview is refreshed only after that,
                // so it always runs the commands of the value just assigned.
                ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList1, false, ref preField1, ref headerField1, ref postField1);
                SetPreview();
            }
        }

        private string preField1 = "";
        /// <summary>
        /// Public so that the name parsed out of Field1 can be compared by IsComparedField; it
        /// starts empty until Field1 is first set.
        /// </summary>
        public string headerField1 = "";
        private string postField1 = "";

        private System.Collections.Generic.List<AllocationCommandItem> AllocationCommandItemList2 = new System.Collections.Generic.List<AllocationCommandItem>();
        private string _field2;
        /// <summary>割当分類２</summary>
        public string Field2
        {
            get => _field2;
            set
            {
                _field2 = value;
                OnPropertyChanged(nameof(Field2));
                ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList2, false, ref preField2, ref headerField2, ref postField2);
                SetPreview();
            }
        }
        private string preField2 = "";
        public string headerField2 = "";
        private string postField2 = "";

        private System.Collections.Generic.List<AllocationCommandItem> AllocationCommandItemList3 = new System.Collections.Generic.List<AllocationCommandItem>();
        private string _field3;
        /// <summary>割当分類３</summary>
        public string Field3
        {
            get => _field3;
            set
            {
                _field3 = value;
                OnPropertyChanged(nameof(Field3));
                ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList3, false, ref preField3, ref headerField3, ref postField3);
                SetPreview();
            }
        }
        private string preField3 = "";
        public string headerField3 = "";
        private string postField3 = "";

        private System.Collections.Generic.List<AllocationCommandItem> AllocationCommandItemList4 = new System.Collections.Generic.List<AllocationCommandItem>();
        private string _field4;
        /// <summary>割当分類４</summary>
        public string Field4
        {
            get => _field4;
            set
            {
                _field4 = value;
                OnPropertyChanged(nameof(Field4));
                ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList4, false, ref preField4, ref headerField4, ref postField4);
                SetPreview();
            }
        }
        private string preField4 = "";
        public string headerField4 = "";
        private string postField4 = "";

        private System.Collections.Generic.List<AllocationCommandItem> AllocationCommandItemList5 = new System.Collections.Generic.List<AllocationCommandItem>();
        private string _field5;
        /// <summary>割当分類５</summary>
        public string Field5
        {
            get => _field5;
            set
            {
                _field5 = value;
                OnPropertyChanged(nameof(Field5));
                ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList5, false, ref preField5, ref headerField5, ref postField5);
                SetPreview();
            }
        }
        private string preField5 = "";
        public string headerField5 = "";
        private string postField5 = "";

        /// <summary>
        /// Derived from Header by SetTerm, so XmlSerializer skips it; assigning Header again, as
        /// deserialization does, recomputes it.
        /// </summary>
        private string _term = "";
        /// <summary>登録用用語</summary>
        [XmlIgnore]
        public string Term { get => _term; set { _term = value; OnPropertyChanged(nameof(Term)); } }

        /// <summary>
        /// Holds either the joined output of the five fields or, when IsError is true, the
        /// collected error messages; SetPreview always sets both together.
        /// </summary>
        private string _preview;
        /// <summary>プレビュー</summary>
        [XmlIgnore]
        public string Preview { get => _preview; set { _preview = value; OnPropertyChanged(nameof(Preview)); } }
        private bool _previewError;
        [XmlIgnore]
        public bool IsError { get => _previewError; set { _previewError = value; OnPropertyChanged(nameof(IsError)); } }

        /// <summary>
        /// Rebuilds Preview and IsError for the row given by AllocationMain.Current.RowNumber.
        /// Every field's chain is evaluated even after an error has been found, so all messages end
        /// up in one string. The field setters, the Header setter and outside callers all call this
        /// after their state changes.
        /// </summary>
        public void SetPreview()
        {
            // With no CSV loaded or no setting selected it returns early and leaves Preview and
            // IsError as they were, instead of clearing them.
            if (AllocationMain.AllocationCSVInstance == null || AllocationMain.Current.SelectedSetting == null) return;

            int currentIdx = AllocationMain.Current.RowNumber;
            // RowNumber is 1-based: with 3 CSV rows only 1, 2 and 3 pass; 0 or 4 returns early,
            // again leaving the old preview in place.
            if (currentIdx < 1 || currentIdx > AllocationMain.AllocationCSVInstance.CSVRowList.Count()) return;

            string error = "";
            var headerWithoutNo = _headerWithoutNo;
            // The check uses the name without its hyphen suffix, so a header of "個人分類-2" is
            // checked as "個人分類".
            if(!HeaderNameList.NameList.Contains(headerWithoutNo))
            {
                error += "この項目名は利用できません。";
            }

            // After the chain has run, the two-character escapes backslash-r-backslash-n become a
            // real CRLF. Commands therefore still see the escaped text, and a literal "A\r\nB" in
            // the output turns into two lines.
            string field1_ = GetFieldValue(currentIdx, Field1, AllocationCommandItemList1, ref error)
                .Replace("\\r\\n", "\r\n");
            string field2_ = GetFieldValue(currentIdx, Field2, AllocationCommandItemList2, ref error)
                .Replace("\\r\\n", "\r\n");
            string field3_ = GetFieldValue(currentIdx, Field3, AllocationCommandItemList3, ref error)
                .Replace("\\r\\n", "\r\n");
            string field4_ = GetFieldValue(currentIdx, Field4, AllocationCommandItemList4, ref error)
                .Replace("\\r\\n", "\r\n");
            string field5_ = GetFieldValue(currentIdx, Field5, AllocationCommandItemList5, ref error)
                .Replace("\\r\\n", "\r\n");
            // Any message at all hides the computed values. Messages are joined with no separator;
            // only the header message ends with a full stop.
            if (error != "")
            {
                IsError = true;
                Preview = error;
            }
            else
            {
                IsError = false;
                // The five results are joined in field order with nothing between them, so an
                // empty field adds nothing.
                Preview = field1_ + field2_ + field3_ + field4_ + field5_;
            }
        }

        // 該当項目の値を編集して返す
        private string GetFieldValue(int row, string field, List<AllocationCommandItem> allocationCommandItemList, ref string error)
        {
            // An empty or null field text returns "" at once, even if its command list still holds
            // commands from earlier.
            if (string.IsNullOrEmpty(field)) return "";
            string preField = "";
            string headerField = "";
            string postField = "";
            // The prefix, start value and suffix passed in are all empty. Only Load, AddBeforeWord
            // and AddAfterWord put anything into the prefix or suffix, and the value starts empty
            // until a command sets it.
            return GetFieldValue2(row, allocationCommandItemList, preField, headerField, postField, ref error);
        }

        /// <summary>
        /// Runs the commands in list order over three strings: preField (prefix), currentValue (the
        /// value being built) and postField (suffix). Each recognised command reads its parameters
        /// through GetParameterNContent, where ThisValue means the currentValue at that step. A
        /// command type that no branch matches leaves all three unchanged. A break stops the chain
        /// but still returns prefix + value + suffix; only Omit returns "" early. Errors from the
        /// parameter readers and from the caught exceptions are appended to error, and the chain
        /// keeps going.
        /// </summary>
        public static string GetFieldValue2(int row, List<AllocationCommandItem> allocationCommandItemList, string preField, string currentValue, string postField, ref string error)
        {
            foreach (var item in allocationCommandItemList)
            {
                // Load replaces all three parts at once: parameter 1 becomes the prefix, 2 the
                // value and 3 the suffix. Anything AddBeforeWord or AddAfterWord put in before is
                // lost.
                if (item.CommandField == AllocationCommand.Load)
                {
                    // 値の取得に使用するカラム名並びに呼び出すメソッド名を動的に変更する処理を別メソッドに移動
                    var item1 = GetParameter1Content(row, ref error, item, currentValue);
                    var item2 = GetParameter2Content(row, ref error, item, currentValue);
                    var item3 = GetParameter3Content(row, ref error, item, currentValue);
                    preField = item1;
                    currentValue = item2;
                    postField = item3;
                    continue;
                }
                // SplitAddressLoad writes its parts into shared state on AllocationMain.Current
                // rather than into currentValue, and a later SplitAddress command reads them back.
                // The parts therefore outlive this chain and are visible to the other fields of
                // this row. When the source value is empty, every part is cleared to an empty
                // string.
                if (item.CommandField == AllocationCommand.SplitAddressLoad)
                {
                    // 値の取得に使用するカラム名並びに呼び出すメソッド名を動的に変更する処理を別メソッドに移動
                    string param1 = GetParameter1Content(row, ref error, item, currentValue);
                    #region とりあえず、ここに
                    if (!string.IsNullOrEmpty(param1))
                    {
                        var address = new Address();
                        address.SplitAddress(param1, false, false, false);
                        AllocationMain.Current.都道府県 = address.都道府県;
                        AllocationMain.Current.政令市郡_市区町村 = address.政令市郡_市区町村;
                        AllocationMain.Current.政令市_市区町村 = address.政令市_市区町村;
                        // CRLF is replaced before the lone CR and LF, so "A\r\nB" becomes "A B"
                        // and not "A  B"; 住所2 below is flattened the same way.
                        AllocationMain.Current.住所1_2 = address.住所1_2.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
                        AllocationMain.Current.住所1 = address.住所1;
                        AllocationMain.Current.住所2 = address.住所2.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
                        AllocationMain.Current.都道府県ふりがな = address.都道府県ふりがな;
                        AllocationMain.Current.政令市郡_市区町村ふりがな = address.政令市郡_市区町村ふりがな;
                        AllocationMain.Current.政令市_市区町村ふりがな = address.政令市_市区町村ふりがな;
                        AllocationMain.Current.都道府県フリガナ = address.都道府県フリガナ;
                        AllocationMain.Current.政令市郡_市区町村フリガナ = address.政令市郡_市区町村フリガナ;
                        AllocationMain.Current.政令市_市区町村フリガナ = address.政令市_市区町村フリガナ;
                    }
                    else
                    {
                        AllocationMain.Current.都道府県 = "";
                        AllocationMain.Current.政令市郡_市区町村 = "";
                        AllocationMain.Current.政令市_市区町村 = "";
                        AllocationMain.Current.住所1_2 = "";
                        AllocationMain.Current.住所1 = "";
                        AllocationMain.Current.住所2 = "";
                        AllocationMain.Current.都道府県ふりがな = "";
                        AllocationMain.Current.政令市郡_市区町村ふりがな = "";
                        AllocationMain.Current.政令市_市区町村ふりがな = "";
                        AllocationMain.Current.都道府県フリガナ = "";
                        AllocationMain.Current.政令市郡_市区町村フリガナ = "";
                        AllocationMain.Current.政令市_市区町村フリガナ = "";
                    }
                    continue;
                    #endregion
                }
                // The part is picked by the literal CommandParameter text, not through a
                // ParameterType. A name not in the list leaves currentValue unchanged. The value
                // read is whatever the latest SplitAddressLoad, or the SplitAddress path of the
                // other GetFieldValue overload, stored on AllocationMain.Current.
                if (item.CommandField == AllocationCommand.SplitAddress)
                {
                    switch (item.CommandParameter)
                    {
                        case "都道府県":
                            currentValue = AllocationMain.Current.都道府県;
                            break;
                        case "政令市郡_市区町村":
                            currentValue = AllocationMain.Current.政令市郡_市区町村;
                            break;
                        case "政令市_市区町村":
                            currentValue = AllocationMain.Current.政令市_市区町村;
                            break;
                        case "住所1_2":
                            currentValue = AllocationMain.Current.住所1_2;
                            break;
                        case "住所1":
                            currentValue = AllocationMain.Current.住所1;
                            break;
                        case "住所2":
                            currentValue = AllocationMain.Current.住所2;
                            break;
                        case "都道府県ふりがな":
                            currentValue = AllocationMain.Current.都道府県ふりがな;
                            break;
                        case "政令市郡_市区町村ふりがな":
                            currentValue = AllocationMain.Current.政令市郡_市区町村ふりがな;
                            break;
                        case "政令市_市区町村ふりがな":
                            currentValue = AllocationMain.Current.政令市_市区町村ふりがな;
                            break;
                        case "都道府県フリガナ":
                            currentValue = AllocationMain.Current.都道府県フリガナ;
                            break;
                        case "政令市郡_市区町村フリガナ":
                            currentValue = AllocationMain.Current.政令市郡_市区町村フリガナ;
                            break;
                        case "政令市_市区町村フリガナ":
                            currentValue = AllocationMain.Current.政令市_市区町村フリガナ;
                            break;
                        default:
                            break;
                    }
                    continue;
                }
                // When parameters 1 and 2 are equal the whole field is dropped, prefix and suffix
                // included. For example a cell of "-" compared with a literal "-" gives "".
                // Otherwise nothing changes and the chain goes on.
                if (item.CommandField == AllocationCommand.Omit)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);

                    if (item1 == item2)
                    {
                        return "";
                    }
                    continue;
                }
                // Parameter 3 is chosen when parameters 1 and 2 match, parameter 4 otherwise.
                // Parameter5 is read as raw text, not through its type, and is passed as the write
                // mode of ContentSetOrAdd.
                if (item.CommandField == AllocationCommand.Equal)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    string item4 = GetParameter4Content(row, ref error, item, currentValue);
                    string item5 = item.Parameter5;

                    // true の場合 item3 それ以外は item4
                    bool isTrue = item1 == item2;
                    bool isBreakForLoopOnTrue = false;
                    ContentSetOrAdd(ref currentValue, item3, item4, item5, isTrue, ref isBreakForLoopOnTrue);
                    // Leaving the loop skips the commands that follow, but the prefix and suffix
                    // gathered so far are still added by the return at the end.
                    if (isBreakForLoopOnTrue) break;
                    continue;
                }
                // Same as Equal with the test reversed: parameter 3 is used when the two values
                // differ.
                if (item.CommandField == AllocationCommand.NotEqual)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    string item4 = GetParameter4Content(row, ref error, item, currentValue);
                    string item5 = item.Parameter5;

                    // true の場合 item3 それ以外は item4
                    bool isTrue = item1 != item2;
                    bool isBreakForLoopOnTrue = false;
                    ContentSetOrAdd(ref currentValue, item3, item4, item5, isTrue, ref isBreakForLoopOnTrue);
                    if (isBreakForLoopOnTrue) break;
                    continue;
                }
                // The input is parameter 1, which is the current value only when its type is
                // ThisValue. For example input "03-1234", pattern "-", replacement "" gives
                // "031234". An invalid pattern appends the exception message and leaves
                // currentValue as it was.
                if (item.CommandField == AllocationCommand.RegexReplace)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    try
                    {
                        // 正規表現 置換
                        currentValue = Regex.Replace(item1, item2, item3);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.RegexMatches)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    try
                    {
                        // 正規表現 指定した文字列の配列
                        currentValue = "";
                        var matches = Regex.Matches(item1, item2); //MatchCollection
                        foreach (System.Text.RegularExpressions.Match match in matches)
                        {

                            // Every match is joined with no separator: input "a1b22" with pattern
                            // "\d+" gives "122".
                            currentValue += match.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                // A match sets parameter 3 and no match sets parameter 4, always overwriting.
                // Parameter5 "1" stops the chain after a match and "2" after a non-match; any
                // other value goes on.
                if (item.CommandField == AllocationCommand.RegexIsMatch)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    string item4 = GetParameter4Content(row, ref error, item, currentValue);
                    string item5 = item.Parameter5;
                    try
                    {
                        // 正規表現 一致判定
                        if (Regex.IsMatch(item1, item2))
                        {
                            currentValue = item3;
                            if (item5 == "1") break;
                        }
                        else
                        {
                            currentValue = item4;
                            if (item5 == "2") break;
                        }
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.IsTrue)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    string item4 = item.Parameter4;
                    // true の場合 item2 それ以外は item3
                    item1 = item1.ToLower().Trim();
                    bool isTrue = item1 == "true" || item1 == "はい" || item1 == "yes" || item1 == "1";
                    bool isBreakForLoopOnTrue = false;
                    ContentSetOrAdd(ref currentValue, item2, item3, item4, isTrue, ref isBreakForLoopOnTrue);
                    if (isBreakForLoopOnTrue) break;
                    continue;
                }
                if (item.CommandField == AllocationCommand.IsFalse)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    string item4 = item?.Parameter4;
                    // false の場合 item2 それ以外は item3
                    item1 = item1.ToLower().Trim();
                    // Exact inverse of IsTrue: "0", "no" or an empty value all take parameter 2
                    // here.
                    bool isTrue = !(item1 == "true" || item1 == "はい" || item1 == "yes" || item1 == "1");
                    bool isBreakForLoopOnTrue = false;
                    ContentSetOrAdd(ref currentValue, item2, item3, item4, isTrue, ref isBreakForLoopOnTrue);
                    if (isBreakForLoopOnTrue) break;
                    continue;
                }
                // This and the following KanaEx commands each replace currentValue with the
                // conversion of parameter 1. An exception appends its message and keeps the
                // previous value.
                if (item.CommandField == AllocationCommand.ToHiragana)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToHiragana(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.ToKatakana)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToKatakana(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.ToHankaku)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToHankaku(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.ToZenkaku)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToZenkaku(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.ToHankakuKana)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToHankakuKana(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.ToZenkakuKana)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToZenkakuKana(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.ToPadding)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = KanaEx.ToPadding(item1);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                // Trim, TrimEnd and TrimStart remove .NET whitespace from parameter 1. The try
                // also turns a null parameter into an error message.
                if (item.CommandField == AllocationCommand.Trim)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = item1.Trim();
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.TrimEnd)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = item1.TrimEnd();
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                if (item.CommandField == AllocationCommand.TrimStart)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = item1.TrimStart();
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                // Plain ordinal replacement of every occurrence. An empty search text makes
                // string.Replace throw, which is caught, reported in error, and leaves the value
                // unchanged.
                if (item.CommandField == AllocationCommand.Replace)
                {
                    string item1 = GetParameter1Content(row, ref error, item, currentValue);
                    string item2 = GetParameter2Content(row, ref error, item, currentValue);
                    string item3 = GetParameter3Content(row, ref error, item, currentValue);
                    try
                    {
                        currentValue = item1.Replace(item2, item3);
                    }
                    catch (Exception ex)
                    {
                        error += ex.Message;
                    }
                    continue;
                }
                // SetContent overwrites the value with parameter 1. This branch and the three
                // below have no continue, so the remaining checks are still tested against the
                // same CommandField.
                if (item.CommandField == AllocationCommand.SetContent)
                {
                    // currentValueに項目値をセット
                    currentValue = GetParameter1Content(row, ref error, item, currentValue);
                }
                // Appends all five parameters in order; a parameter whose type matches none of the
                // cases adds "". For example value "東京" with parameter 1 "都" gives "東京都".
                if (item.CommandField == AllocationCommand.AddContent)
                {
                    // 値の取得に使用するカラム名並びに呼び出すメソッド名を動的に変更する処理を別メソッドに移動
                    var item1 = GetParameter1Content(row, ref error, item, currentValue);
                    var item2 = GetParameter2Content(row, ref error, item, currentValue);
                    var item3 = GetParameter3Content(row, ref error, item, currentValue);
                    var item4 = GetParameter4Content(row, ref error, item, currentValue);
                    var item5 = GetParameter5Content(row, ref error, item, currentValue);
                    // currentValueに項目値を追加
                    currentValue += item1 + item2 + item3 + item4 + item5;
                }
                // Adds to the end of the prefix, so two commands with "〒" and then "123" give the
                // prefix "〒123".
                if (item.CommandField == AllocationCommand.AddBeforeWord)
                {
                    // 値の取得に使用するカラム名並びに呼び出すメソッド名を動的に変更する処理を別メソッドに移動
                    var item1 = GetParameter1Content(row, ref error, item, currentValue);
                    var item2 = GetParameter2Content(row, ref error, item, currentValue);
                    var item3 = GetParameter3Content(row, ref error, item, currentValue);
                    var item4 = GetParameter4Content(row, ref error, item, currentValue);
                    var item5 = GetParameter5Content(row, ref error, item, currentValue);
                    // preFieldに項目値を追加
                    preField = preField + item1 + item2 + item3 + item4 + item5;
                }
                // Adds to the end of the suffix in the same way, building it left to right across
                // commands.
                if (item.CommandField == AllocationCommand.AddAfterWord)
                {
                    // 値の取得に使用するカラム名並びに呼び出すメソッド名を動的に変更する処理を別メソッドに移動
                    var item1 = GetParameter1Content(row, ref error, item, currentValue);
                    var item2 = GetParameter2Content(row, ref error, item, currentValue);
                    var item3 = GetParameter3Content(row, ref error, item, currentValue);
                    var item4 = GetParameter4Content(row, ref error, item, currentValue);
                    var item5 = GetParameter5Content(row, ref error, item, currentValue);
                    // postFieldに項目値を追加
                    postField = postField + item1 + item2 + item3 + item4 + item5;
                }
            }

            // For example prefix "〒", value "1000001" and suffix " " give "〒1000001 ".
            return $"{preField}{currentValue}{postField}";
        }

        /// <summary>
        /// Write modes: "" or "0" overwrite, "1" appends, "2" and "3" overwrite, "4" and "5"
        /// append. Modes 2 and 4 stop the chain when the condition is true, and 3 and 5 stop it
        /// when it is false. Any other value, null included, leaves currentValue unchanged. isBreak
        /// is only ever set to a value and never reset, so callers start it at false.
        /// </summary>
        static void ContentSetOrAdd(ref string currentValue, string valueOnTrue, string valueOnFalse,
            string switchType, bool isBool, ref bool isBreak)
        {
            // 書き込み タイプによって上書き、追加、上書きしてForを抜ける、追加してForを抜ける
            if (switchType == "" || switchType == "0")
            {
                currentValue = isBool ? valueOnTrue : valueOnFalse;
            }
            else if (switchType == "1") // 追加
            {
                currentValue += isBool ? valueOnTrue : valueOnFalse;
            }
            else if (switchType == "2") // 上書き and Forを抜ける
            {
                currentValue = isBool ? valueOnTrue : valueOnFalse;
                isBreak = isBool;
            }
            else if (switchType == "3") // 上書き and Forを抜ける
            {
                currentValue = isBool ? valueOnTrue : valueOnFalse;
                isBreak = !isBool;
            }
            else if (switchType == "4") // 追加 and Forを抜ける
            {
                currentValue += isBool ? valueOnTrue : valueOnFalse;
                isBreak = isBool;
            }
            else if (switchType == "5") // 追加 and Forを抜ける
            {
                currentValue += isBool ? valueOnTrue : valueOnFalse;
                isBreak = !isBool;
            }
        }

        // パラメータ１の項目値を取得
        static string GetParameter1Content(int row, ref string error, AllocationCommandItem item, string currentValue)
        {
            // Resolves parameter 1 by its type. HeaderNameOrNo reads the given row from the CSV,
            // by column name when the selected setting has a header row and by column number
            // otherwise, and lookup errors go into error. String returns the literal text and
            // ThisValue returns the value passed in. Any other type gives "". With no
            // AllocationMain.Current it returns "" and records no error.
            string param1 = "";
            switch (item.ParameterType1)
            {
                case ParameterType.HeaderNameOrNo:
                    if (AllocationMain.Current == null) return "";
                    if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
                    {
                        param1 = AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter1, ref error);
                    }
                    else
                    {
                        param1 = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter1, ref error);
                    }
                    break;
                case ParameterType.String:
                    param1 = item.Parameter1;
                    break;
                case ParameterType.ThisValue:
                    param1 = currentValue;
                    break;
            }
            return param1;
        }

        // パラメータ２の項目値を取得
        static string GetParameter2Content(int row, ref string error, AllocationCommandItem item, string currentValue)
        {
            // Same resolution as GetParameter1Content, applied to Parameter2 and ParameterType2.
            string param2 = "";
            switch (item.ParameterType2)
            {
                case ParameterType.HeaderNameOrNo:
                    if (AllocationMain.Current == null) return "";
                    if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
                    {
                        param2 = AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter2, ref error);
                    }
                    else
                    {
                        param2 = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter2, ref error);
                    }
                    break;
                case ParameterType.String:
                    param2 = item.Parameter2;
                    break;
                case ParameterType.ThisValue:
                    param2 = currentValue;
                    break;
            }
            return param2;
        }
        // パラメータ３の項目値を取得
        static string GetParameter3Content(int row, ref string error, AllocationCommandItem item, string currentValue)
        {
            // Same resolution as GetParameter1Content, applied to Parameter3 and ParameterType3.
            string param = "";
            switch (item.ParameterType3)
            {
                case ParameterType.HeaderNameOrNo:
                    if (AllocationMain.Current == null) return "";
                    if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
                    {
                        param = AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter3, ref error);
                    }
                    else
                    {
                        param = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter3, ref error);
                    }
                    break;
                case ParameterType.String:
                    param = item.Parameter3;
                    break;
                case ParameterType.ThisValue:
                    param = currentValue;
                    break;
            }
            return param;
        }
        // パラメータ４の項目値を取得
        static string GetParameter4Content(int row, ref string error, AllocationCommandItem item, string currentValue)
        {
            // Same resolution as GetParameter1Content, applied to Parameter4 and ParameterType4.
            string param = "";
            switch (item.ParameterType4)
            {
                case ParameterType.HeaderNameOrNo:
                    if (AllocationMain.Current == null) return "";
                    if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
                    {
                        param = AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter4, ref error);
                    }
                    else
                    {
                        param = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter4, ref error);
                    }
                    break;
                case ParameterType.String:
                    param = item.Parameter4;
                    break;
                case ParameterType.ThisValue:
                    param = currentValue;
                    break;
            }
            return param;
        }
        // パラメータ５の項目値を取得
        static string GetParameter5Content(int row, ref string error, AllocationCommandItem item, string currentValue)
        {
            // Same resolution as GetParameter1Content, applied to Parameter5 and ParameterType5;
            // AddContent, AddBeforeWord and AddAfterWord read it this way.
            string param = "";
            switch (item.ParameterType5)
            {
                case ParameterType.HeaderNameOrNo:
                    if (AllocationMain.Current == null) return "";
                    if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
                    {
                        param = AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter5, ref error);
                    }
                    else
                    {
                        param = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter5, ref error);
                    }
                    break;
                case ParameterType.String:
                    param = item.Parameter5;
                    break;
                case ParameterType.ThisValue:
                    param = currentValue;
                    break;
            }
            return param;
        }

        static string GetParameter1Content(int row, ref string error, AllocationCommandItem item)
        {
            // Unlike the overload that takes currentValue, every type other than HeaderNameOrNo
            // returns the raw Parameter1 text, ThisValue included. It does not check
            // AllocationMain.Current for null.
            string param1;
            if (item.ParameterType1 == ParameterType.HeaderNameOrNo)
            {
                param1 = AllocationMain.Current.SelectedSetting.IsAvailableHeader ?
                    AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter1, ref error) :
                    AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter1, ref error);
            }
            else
            {
                param1 = item.Parameter1;
            }
            return param1;
        }
        
        static string GetParameter2Content(int row, ref string error, AllocationCommandItem item)
        {
            // Same two-way resolution for Parameter2: a CSV read for HeaderNameOrNo, otherwise the
            // raw text.
            string param2;
            if (item.ParameterType2 == ParameterType.HeaderNameOrNo)
            {
                param2 = AllocationMain.Current.SelectedSetting.IsAvailableHeader ?
                    AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter2, ref error) :
                    AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter2, ref error);
            }
            else
            {
                param2 = item.Parameter2;
            }
            return param2;
        }

        static string GetParameter3Content(int row, ref string error, AllocationCommandItem item)
        {
            // Same two-way resolution for Parameter3: a CSV read for HeaderNameOrNo, otherwise the
            // raw text.
            string param;
            if (item.ParameterType3 == ParameterType.HeaderNameOrNo)
            {
                param = AllocationMain.Current.SelectedSetting.IsAvailableHeader ?
                    AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter3, ref error) :
                    AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter3, ref error);
            }
            else
            {
                param = item.Parameter3;
            }
            return param;
        }

        static string GetParameter4Content(int row, ref string error, AllocationCommandItem item)
        {
            // Same two-way resolution for Parameter4: a CSV read for HeaderNameOrNo, otherwise the
            // raw text.
            string param;
            if (item.ParameterType4 == ParameterType.HeaderNameOrNo)
            {
                param = AllocationMain.Current.SelectedSetting.IsAvailableHeader ?
                    AllocationMain.AllocationCSVInstance.GetValue(row, item.Parameter4, ref error) :
                    AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, item.Parameter4, ref error);
            }
            else
            {
                param = item.Parameter4;
            }
            return param;
        }

        // 該当項目の値を編集して返す
        string GetFieldValue(int row, string field, AllocationCommand commandField, string commandParameter,
                             string preField, string headerField, string postField, ref string error)
        {
            // Single-command form: it reads the headerField column, then applies at most one
            // SplitAddress or Omit step, and wraps the result in the given prefix and suffix.
            if (string.IsNullOrEmpty(field)) return "";

            string value;
            // The header-row setting decides whether headerField is a column name or a column
            // number, the same rule the parameter readers use.
            if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
            {
                value = AllocationMain.AllocationCSVInstance.GetValue(row, headerField, ref error);
            }
            else
            {
                value = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, headerField, ref error);
            }

            // 列名分類割当が[住所１分割]の場合に[住所１]を取得する
            if (commandField == AllocationCommand.SplitAddress)
            {
                // 住所分解
                if (!string.IsNullOrEmpty(value))
                {
                    var address = new Address();
                    address.SplitAddress(value, false, false, false);
                    AllocationMain.Current.都道府県 = address.都道府県;
                    AllocationMain.Current.政令市郡_市区町村 = address.政令市郡_市区町村;
                    AllocationMain.Current.政令市_市区町村 = address.政令市_市区町村;
                    AllocationMain.Current.住所1_2 = address.住所1_2.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
                    AllocationMain.Current.住所1 = address.住所1;
                    AllocationMain.Current.住所2 = address.住所2.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
                    AllocationMain.Current.都道府県ふりがな = address.都道府県ふりがな;
                    AllocationMain.Current.政令市郡_市区町村ふりがな = address.政令市郡_市区町村ふりがな;
                    AllocationMain.Current.政令市_市区町村ふりがな = address.政令市_市区町村ふりがな;
                    AllocationMain.Current.都道府県フリガナ = address.都道府県フリガナ;
                    AllocationMain.Current.政令市郡_市区町村フリガナ = address.政令市郡_市区町村フリガナ;
                    AllocationMain.Current.政令市_市区町村フリガナ = address.政令市_市区町村フリガナ;
                }

                // A name not in the list keeps the raw column value, not an empty string.
                switch (commandParameter)
                {
                    case "都道府県":
                        value = AllocationMain.Current.都道府県;
                        break;
                    case "政令市郡_市区町村":
                        value = AllocationMain.Current.政令市郡_市区町村;
                        break;
                    case "政令市_市区町村":
                        value = AllocationMain.Current.政令市_市区町村;
                        break;
                    case "住所1_2":
                        value = AllocationMain.Current.住所1_2;
                        break;
                    case "住所1":
                        value = AllocationMain.Current.住所1;
                        break;
                    case "住所2":
                        value = AllocationMain.Current.住所2;
                        break;
                    case "都道府県ふりがな":
                        value = AllocationMain.Current.都道府県ふりがな;
                        break;
                    case "政令市郡_市区町村ふりがな":
                        value = AllocationMain.Current.政令市郡_市区町村ふりがな;
                        break;
                    case "政令市_市区町村ふりがな":
                        value = AllocationMain.Current.政令市_市区町村ふりがな;
                        break;
                    case "都道府県フリガナ":
                        value = AllocationMain.Current.都道府県フリガナ;
                        break;
                    case "政令市郡_市区町村フリガナ":
                        value = AllocationMain.Current.政令市郡_市区町村フリガナ;
                        break;
                    case "政令市_市区町村フリガナ":
                        value = AllocationMain.Current.政令市_市区町村フリガナ;
                        break;
                    default:
                        break;
                }
            }

            // 列名分類割当が[値省略]の場合に[値空白]が取得された場合は空にする
            if (commandField == AllocationCommand.Omit)
            {
                // Both an empty cell and a cell equal to commandParameter give "" with no prefix
                // or suffix. For example a parameter of "なし" and a cell of "なし" give "".
                if (string.IsNullOrEmpty(value) || value == commandParameter)
                {
                    return "";
                }
            }
            return $"{preField}{value}{postField}";
        }

        // なんかAddHoge(「コマンド列【追加】」を押下したとき)でジェネリックスなBindingError発生
        public AllocationHeaderFieldItem()
        {
        }
        
        /// <summary>
        /// Copies through the property setters, not the fields, so the header-derived data, Term
        /// and each command list are rebuilt. SetPreview therefore runs once for Header and once
        /// for each of the five fields.
        /// </summary>
        public AllocationHeaderFieldItem(AllocationHeaderFieldItem source)
        {
            Order = source.Order;
            // Header is copied before the fields, so the later preview passes already check the
            // copied header name.
            Header = source.Header;
            Field1 = source.Field1;
            Field2 = source.Field2;
            Field3 = source.Field3;
            Field4 = source.Field4;
            Field5 = source.Field5;
        }

        private string _headerWithoutNo = "";
        /// <summary>
        /// Keeps the text before the first hyphen: "個人分類-2" gives "個人分類" and "-2" gives "". A
        /// header with no hyphen is kept whole.
        /// </summary>
        private void SetHeaderWithoutNo()
        {
            var hyphenIndex = Header.IndexOf("-");
            if (hyphenIndex != -1)//存在する場合
            {
                _headerWithoutNo = Header.Substring(0, hyphenIndex);
            }
            else
            {
                _headerWithoutNo = Header;
            }
        }

        /// <summary>
        /// 用語適用IDを検索して登録用用語に表示
        /// </summary>
        void SetTerm()
        {
            // Chooses the term type from the header's prefix: "個人" is 4, "団体メモ" is 3, "情報A" is 5
            // and "情報B" is 6. Anything else tries type 2 and then type 4. Names starting with the
            // prefix plus "分類" have the prefix removed before the lookup, so "情報A分類3" is looked up
            // as "分類3" with type 5. Replace removes every occurrence of the prefix, not only the
            // leading one. The first matching entry wins, and no match gives "".
            string checkHeader = _headerWithoutNo;
            string term = "";
            if (_headerWithoutNo.StartsWith("個人"))
            {
                if (_headerWithoutNo.StartsWith("個人分類"))
                {
                    checkHeader = _headerWithoutNo.Replace("個人", "");
                }
                term = AllocationMain.TermList.Where(x => x.Type == 4 && x.出力用名称 == checkHeader)
                    .FirstOrDefault()?.用語 ?? "";
            }
            else if (_headerWithoutNo.StartsWith("団体メモ"))
            {
                if (_headerWithoutNo.StartsWith("団体メモ分類"))
                {
                    checkHeader = _headerWithoutNo.Replace("団体メモ", "");
                }
                term = AllocationMain.TermList.Where(x => x.Type == 3 && x.出力用名称 == checkHeader)
                    .FirstOrDefault()?.用語 ?? "";
            }
            else if (_headerWithoutNo.StartsWith("情報A"))
            {
                if (_headerWithoutNo.StartsWith("情報A分類"))
                {
                    checkHeader = _headerWithoutNo.Replace("情報A", "");
                }
                term = AllocationMain.TermList.Where(x => x.Type == 5 && x.出力用名称 == checkHeader)
                    .FirstOrDefault()?.用語 ?? "";
            }
            else if (_headerWithoutNo.StartsWith("情報B"))
            {
                if (_headerWithoutNo.StartsWith("情報B分類"))
                {
                    checkHeader = _headerWithoutNo.Replace("情報B", "");
                }
                term = AllocationMain.TermList.Where(x => x.Type == 6 && x.出力用名称 == checkHeader)
                    .FirstOrDefault()?.用語 ?? "";
            }
            else
            {
                term = AllocationMain.TermList.Where(x => x.Type == 2 && x.出力用名称 == checkHeader)
                    .FirstOrDefault()?.用語 ?? "";
                //用語に登録が無い場合、個人用語から検索する
                if (string.IsNullOrEmpty(term))
                {
                    term = AllocationMain.TermList.Where(x => x.Type == 4 && x.出力用名称 == checkHeader)
                        .FirstOrDefault()?.用語 ?? "";
                }
            }

            Term = term;
        }

        /// <summary>
        /// 比較フィールド設定用
        /// </summary>
        /// <param name="comparedItem">項目名</param>
        /// <returns></returns>
        public bool IsComparedField(string comparedItem)
        {
            // Plain string equality against the five names that SplitFieldOnLines put into
            // headerField1 to headerField5. A field never set still holds "", so an empty
            // comparedItem matches it.
            if (headerField1 == comparedItem ||
                headerField2 == comparedItem ||
                headerField3 == comparedItem ||
                headerField4 == comparedItem ||
                headerField5 == comparedItem)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Raised by every property setter through OnPropertyChanged, once for each assignment even
        /// when the value did not change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            // Releases whatever has been added to the CompositeDisposable; the command lists and
            // strings need no disposing.
            Disposable.Dispose();
        }

        /// <summary>
        /// CallerMemberName fills in the caller's name when none is passed; the setters here pass
        /// nameof explicitly, so the name raised is always the property's own.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }
}
