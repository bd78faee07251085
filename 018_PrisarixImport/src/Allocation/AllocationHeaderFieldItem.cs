/*
 * Holds one mapping row of an allocation import and builds a preview of what that row yields for
 * one CSV record. Each of up to five field texts is parsed by ImportUtil.SplitFieldOnLines into a
 * list of commands plus header, pre and post pieces, and the parse runs whenever the field is set.
 * SetPreview reads the selected row number, the setting and the loaded CSV from AllocationMain,
 * runs each command list through GetFieldValue2 and joins the five results. GetFieldValue2 passes
 * a prefix, a current value and a suffix through the commands in order. Address-split commands
 * share their parts through AllocationMain.Current, so the order in which fields are evaluated
 * matters, and errors are gathered as text rather than thrown.
 */
using CsvHelper;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Windows;

namespace Prisarix.Import.Allocation;

/// <summary>
/// Every property setter goes through SetField. Order, InfoType, RelationType, TermNo and
/// IsCollation only store their value and do not refresh the preview. TermId and Field1 to Field5
/// do refresh it.
/// </summary>
public class AllocationHeaderFieldItem : NotifyBase, IDisposable
{
    private int _order;
    public int Order
    {
        get { return _order; }
        set { SetField(ref _order, value); }
    }

    private InfoTypes _infoType;
    public InfoTypes InfoType
    {
        get { return _infoType; }
        set { SetField(ref _infoType, value); }
    }

    private RelationTypes _relationType;
    public RelationTypes RelationType
    {
        get { return _relationType; }
        set { SetField(ref _relationType, value); }
    }

    /// <summary>
    /// Derived from TermId by SetTerm and excluded from JSON, so only TermId carries the choice of
    /// term.
    /// </summary>
    private Term? _selectedTerm;
    [JsonIgnore]
    public Term? SelectedTerm
    {
        get { return _selectedTerm; }
        set { SetField(ref _selectedTerm, value); }
    }

    private int _termId;
    public int TermId
    {
        get { return _termId; }
        // The value is stored before SetTerm and SetPreview run, because both read TermId. A value
        // of 0 means no term. Any other value is a 1-based index into
        // TermMain.Instance.TermListFixed, so TermId 3 reads index 2.
        set
        {
            SetField(ref _termId, value);
            SetTerm();
            SetPreview();
        }
    }

    private string _header;
    public string Header
    {
        get { return _header; }
        set
        {
            SetField(ref _header, value);
        }
    }

    /// <summary>
    /// Starts at 1. SetPreview reports any value below 1 as an error but still evaluates the
    /// fields.
    /// </summary>
    private int _termNo = 1;
    public int TermNo
    {
        get { return _termNo; }
        set { SetField(ref _termNo, value); }
    }

    private bool _isCollation;
    public bool IsCollation
    {
        get { return _isCollation; }
        set { SetField(ref _isCollation, value); }
    }

    private string _field1;
    public string Field1
    {
        get { return _field1; }
        // The order of steps matters: the text is stored, then parsed into
        // AllocationCommandItemList1 and the pre, header and post pieces, and only then does
        // SetPreview evaluate the new list. Setting null or empty text still goes through the
        // parse, but GetFieldValue then returns an empty part for this field.
        set
        {
            SetField(ref _field1, value);
            ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList1, false, ref preField1, ref headerField1, ref postField1);
            SetPreview();
        }
    }
    private string preField1;
    /// <summary>
    /// Filled by SplitFieldOnLines when Field1 is set. IsComparedField compares against it.
    /// </summary>
    public string headerField1;
    private string postField1;
    /// <summary>
    /// Passed by ref to SplitFieldOnLines, so the parse may fill this list or replace the instance.
    /// GetFieldValue2 runs the commands in list order.
    /// </summary>
    private List<AllocationCommandItem> AllocationCommandItemList1 = new List<AllocationCommandItem>();

    private string _field2;
    /// <summary>
    /// Follows the same pattern as Field1 with its own list and pieces. Its result becomes the
    /// second part of the preview.
    /// </summary>
    public string Field2
    {
        get { return _field2; }
        set
        {
            SetField(ref _field2, value);
            ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList2, false, ref preField2, ref headerField2, ref postField2);
            SetPreview();
        }
    }
    private string preField2;
    public string headerField2;
    private string postField2;
    private List<AllocationCommandItem> AllocationCommandItemList2 = new List<AllocationCommandItem>();

    private string _field3;
    /// <summary>
    /// Follows the same pattern as Field1. Its result becomes the third part of the preview.
    /// </summary>
    public string Field3
    {
        get { return _field3; }
        set
        {
            SetField(ref _field3, value);
            ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList3, false, ref preField3, ref headerField3, ref postField3);
            SetPreview();
        }
    }
    private string preField3;
    public string headerField3;
    private string postField3;
    private List<AllocationCommandItem> AllocationCommandItemList3 = new List<AllocationCommandItem>();

    private string _field4;
    /// <summary>
    /// Follows the same pattern as Field1. Its result becomes the fourth part of the preview.
    /// </summary>
    public string Field4
    {
        get { return _field4; }
        set
        {
            SetField(ref _field4, value);
            ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList4, false, ref preField4, ref headerField4, ref postField4);
            SetPreview();
        }
    }
    private string preField4;
    public string headerField4;
    private string postField4;
    private List<AllocationCommandItem> AllocationCommandItemList4 = new List<AllocationCommandItem>();

    private string _field5;
    /// <summary>
    /// Follows the same pattern as Field1. Its result becomes the fifth and last part of the
    /// preview.
    /// </summary>
    public string Field5
    {
        get { return _field5; }
        set
        {
            SetField(ref _field5, value);
            ImportUtil.SplitFieldOnLines(value, ref AllocationCommandItemList5, false, ref preField5, ref headerField5, ref postField5);
            SetPreview();
        }
    }
    private string preField5;
    public string headerField5;
    private string postField5;
    private List<AllocationCommandItem> AllocationCommandItemList5 = new List<AllocationCommandItem>();

    /// <summary>
    /// Holds either the joined field results or the gathered error text. IsError tells the two
    /// apart. It is excluded from JSON because SetPreview recomputes it.
    /// </summary>
    private string _preview;
    [JsonIgnore]
    public string Preview
    {
        get { return _preview; }
        set
        {
            SetField(ref _preview, value);
        }
    }

    private bool _isError;
    [JsonIgnore]
    public bool IsError
    {
        get { return _isError; }
        set { SetField(ref _isError, value); }
    }


    /// <summary>
    /// Recomputes Preview and IsError for the row in AllocationMain.Current.RowNumber. If there is
    /// no CSV or no selected setting, or the row lies outside 1 to the CSV row count, the method
    /// returns early and the old Preview and IsError stay as they were.
    /// </summary>
    public void SetPreview()
    {
        if (AllocationMain.AllocationCSVInstance == null ||
            AllocationMain.Current.SelectedSetting == null)
        {
            return;
        }

        int row = AllocationMain.Current.RowNumber;

        if (row < 1)
        {
            return;
        }

        if (row > AllocationMain.AllocationCSVInstance.CSVRowList.Count)
        {
            return;
        }

        string error = "";

        // A TermId of 0 counts as an unused item, and so does a null entry in TermListFixed. The
        // message is appended to error with no separator, and evaluation goes on so that field
        // errors are appended after it.
        if ((TermId == 0 ? null : TermMain.Instance.TermListFixed[TermId - 1]) == null)
        {
            error += "この項目は利用しない設定です。";
        }

        if (TermNo < 1)
        {
            error += "Noが1未満です。";
        }

        // The two-character text sequences backslash-r and backslash-n are turned into a real CR
        // LF after each field is evaluated. For example, the typed text A\r\nB becomes A, CR, LF,
        // B. Because this happens after evaluation, CSV values that contain the same escape text
        // are converted as well.
        string part1 = GetFieldValue(row, Field1, AllocationCommandItemList1, ref error).Replace("\\r\\n", "\r\n");
        string part2 = GetFieldValue(row, Field2, AllocationCommandItemList2, ref error).Replace("\\r\\n", "\r\n");
        string part3 = GetFieldValue(row, Field3, AllocationCommandItemList3, ref error).Replace("\\r\\n", "\r\n");
        string part4 = GetFieldValue(row, Field4, AllocationCommandItemList4, ref error).Replace("\\r\\n", "\r\n");
        string part5 = GetFieldValue(row, Field5, AllocationCommandItemList5, ref error).Replace("\\r\\n", "\r\n");

        // Any non-empty error replaces the whole preview with the messages, so one failing field
        // hides the output of all five.
        if (error != "")
        {
            IsError = true;
            Preview = error;
            return;
        }
        else
        {
            IsError = false;
        }


        Preview = part1 + part2 + part3 + part4 + part5;
    }

    /// <summary>
    /// Null or empty field text gives an empty part without running any command, even if the list
    /// still holds commands. Otherwise evaluation starts with an empty prefix, current value and
    /// suffix.
    /// </summary>
    private string GetFieldValue(int row, string? field, List<AllocationCommandItem> allocationCommandItemList, ref string err)
    {
        if (string.IsNullOrEmpty(field)) return "";

        string preField = "";
        string currentValue = "";
        string postField = "";
        return GetFieldValue2(row, allocationCommandItemList, preField, currentValue, postField, ref err);
    }



    /// <summary>
    /// Runs the commands in order and returns prefix + current value + suffix. Each parameter is
    /// resolved by GetParameterContent against the current value before that command changes it. A
    /// break from a switch type stops the loop but still returns the assembled text. Omit returns
    /// "" at once. Command types that match no branch are skipped. Errors are appended to error,
    /// which callers treat as failure when it is non-empty.
    /// </summary>
    public static string GetFieldValue2(int row, List<AllocationCommandItem> allocationCommandItemList, string preField, string currentValue, string postField, ref string error)
    {
        foreach (AllocationCommandItem allocationCommandItem in allocationCommandItemList)
        {
            if (allocationCommandItem.CommandField == AllocationCommandTypes.Load)
            {
                // 読み込みだけは前、後、に来るものを読み込む
                string pre = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                // Load replaces all three parts, so a prefix or suffix built up before it is lost.
                // A ThisValue parameter here still sees the previous current value.
                string current = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string post = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                preField = pre;
                currentValue = current;
                postField = post;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.AddContent)
            {
                // All five contents are resolved against the same current value before they are
                // joined. With current value Tokyo and contents "-", "1", "", "", "" the result is
                // Tokyo-1.
                string content1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string content2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string content3 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string content4 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType4!, allocationCommandItem.Parameter4!);
                string content5 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType5!, allocationCommandItem.Parameter5!);
                currentValue = currentValue + content1 + content2 + content3 + content4 + content5;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.AddBeforeWord)
            {
                string content1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string content2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string content3 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string content4 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType4!, allocationCommandItem.Parameter4!);
                string content5 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType5!, allocationCommandItem.Parameter5!);
                // Each AddBeforeWord appends to the end of the prefix. Two commands adding A and
                // then B therefore give the prefix AB before the current value.
                preField = preField + content1 + content2 + content3 + content4 + content5;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.AddAfterWord)
            {
                string content1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string content2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string content3 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string content4 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType4!, allocationCommandItem.Parameter4!);
                string content5 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType5!, allocationCommandItem.Parameter5!);
                // Each AddAfterWord appends to the end of the suffix, which follows the current
                // value in the result.
                postField = postField + content1 + content2 + content3 + content4 + content5;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.SplitAddressLoad)
            {
                // Only the first parameter is read, and this command never changes the current
                // value. A later SplitAddress command picks one part out.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                if (!string.IsNullOrEmpty(content))
                {
                    AddressSplitter addressSplitter = new AddressSplitter();
                    addressSplitter.SplitAddress(content, false, false, false);
                    // The split parts go into the shared AllocationMain.Current, not into this
                    // field. A later SplitAddress command, in this field or in any field evaluated
                    // after it, reads them from there. The order in which fields are evaluated
                    // therefore matters. Empty content clears the parts from an earlier split.
                    AllocationMain.Current.都道府県 = addressSplitter.都道府県;
                    AllocationMain.Current.政令市郡_市区町村 = addressSplitter.政令市郡_市区町村;
                    AllocationMain.Current.政令市_市区町村 = addressSplitter.政令市_市区町村;
                    // CR LF is replaced before the lone CR and LF, so a CR LF pair becomes one
                    // space, not two. For example, A CR LF B becomes A B.
                    AllocationMain.Current.住所1_2 = addressSplitter.住所1_2.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
                    AllocationMain.Current.住所1 = addressSplitter.住所1;
                    AllocationMain.Current.住所2 = addressSplitter.住所2.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
                    AllocationMain.Current.都道府県ふりがな = addressSplitter.都道府県ふりがな;
                    AllocationMain.Current.政令市郡_市区町村ふりがな = addressSplitter.政令市郡_市区町村ふりがな;
                    AllocationMain.Current.政令市_市区町村ふりがな = addressSplitter.政令市_市区町村ふりがな;
                    AllocationMain.Current.都道府県フリガナ = addressSplitter.都道府県フリガナ;
                    AllocationMain.Current.政令市郡_市区町村フリガナ = addressSplitter.政令市郡_市区町村フリガナ;
                    AllocationMain.Current.政令市_市区町村フリガナ = addressSplitter.政令市_市区町村フリガナ;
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
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.SplitAddress)
            {
                // CommandParameter picks which stored part becomes the current value. A name that
                // matches no case leaves the current value unchanged. The parts are whatever the
                // most recent SplitAddressLoad wrote to AllocationMain.Current.
                string addressType = allocationCommandItem.CommandParameter!;

                switch (addressType)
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
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.Omit)
            {
                // When the two values are equal, the whole field yields "" at once. The prefix,
                // suffix and any remaining commands are dropped. For example, ThisValue against
                // the literal "" omits the field when the current value is empty.
                string paramter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string paramter2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);

                if (paramter1 == paramter2)
                {
                    return "";
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.Equal)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string parameter2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string valueOnTrue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string valueOnFalse = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType4!, allocationCommandItem.Parameter4!);
                string switchType = allocationCommandItem.Parameter5!;

                // Uses ordinal, case-sensitive string equality. The fifth parameter is a raw
                // switch code and is not resolved. ContentSetOrAdd decides between setting and
                // appending, and whether the loop stops.
                bool isOk = parameter1 == parameter2;
                bool isBreak = false;

                ContentSetOrAdd(ref currentValue, valueOnTrue, valueOnFalse, switchType, isOk, out isBreak);

                if (isBreak) break;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.NotEqual)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string parameter2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string valueOnTrue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string valueOnFalse = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType4!, allocationCommandItem.Parameter4!);
                string switchType = allocationCommandItem.Parameter5!;

                // The same as Equal with the test inverted. A break still returns prefix + current
                // value + suffix.
                bool isOk = parameter1 != parameter2;
                bool isBreak = false;

                ContentSetOrAdd(ref currentValue, valueOnTrue, valueOnFalse, switchType, isOk, out isBreak);

                if (isBreak) break;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.RegexReplace)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string parameter2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string valueOnTrue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);

                try
                {
                    // The input is parameter1, which need not be the current value. The
                    // replacement may use .NET substitutions such as $1. An invalid pattern
                    // appends the exception message to error and leaves the current value
                    // unchanged.
                    currentValue = Regex.Replace(parameter1, parameter2, valueOnTrue);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.RegexMatches)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string parameter2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                try
                {
                    // The current value is cleared before the regex runs, so an invalid pattern
                    // leaves it empty as well as adding an error. All matches are joined with no
                    // separator: input a1b22 with pattern \d+ gives 122.
                    currentValue = "";
                    foreach (Match match in Regex.Matches(parameter1, parameter2))
                    {
                        currentValue += match.Value;
                    }
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.RegexIsMatch)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string parameter2 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string valueOnTrue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string valueOnFalse = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType4!, allocationCommandItem.Parameter4!);
                string switchType = allocationCommandItem.Parameter5!;
                try
                {
                    // This command handles its own switch codes instead of calling
                    // ContentSetOrAdd. It always replaces the current value. Code "1" stops the
                    // loop on a match and code "2" stops it when there is no match. This mapping
                    // differs from the one in ContentSetOrAdd.
                    if (Regex.IsMatch(parameter1, parameter2))
                    {
                        currentValue = valueOnTrue;
                        if (switchType == "1") break;
                    }
                    else
                    {
                        currentValue = valueOnFalse;
                        if (switchType == "2") break;
                    }
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.IsTrue)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string valueOnTrue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string valueOnFalse = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                // For IsTrue and IsFalse the switch code comes from Parameter4, not Parameter5.
                string switchType = allocationCommandItem.Parameter4!;
                parameter1 = parameter1.ToLower().Trim();
                // The value is lowercased and trimmed before the test. " TRUE " therefore counts
                // as true, and はい, yes and 1 do too. Any other text, empty text included, counts
                // as false.
                bool isOk = (parameter1 == "true" || parameter1 == "はい" || parameter1 == "yes" || parameter1 == "1");
                bool isBreak = false;

                ContentSetOrAdd(ref currentValue, valueOnTrue, valueOnFalse, switchType, isOk, out isBreak);

                if (isBreak) break;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.IsFalse)
            {
                string parameter1 = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string valueOnTrue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string valueOnFalse = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);
                string switchType = allocationCommandItem.Parameter4!;
                parameter1 = parameter1.ToLower().Trim();
                // The exact negation of IsTrue. Empty or unrecognised text makes the condition
                // hold.
                bool isOk = !(parameter1 == "true" || parameter1 == "はい" || parameter1 == "yes" || parameter1 == "1");
                bool isBreak = false;

                ContentSetOrAdd(ref currentValue, valueOnTrue, valueOnFalse, switchType, isOk, out isBreak);

                if (isBreak) break;
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToHiragana)
            {
                // Converts the first parameter with KanaEx.ToHiragana and stores the result as the
                // current value. An exception only appends its message to error. The conversion
                // commands below follow the same pattern.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToHiragana(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToKatakana)
            {
                // Same pattern as ToHiragana, using KanaEx.ToKatakana.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToKatakana(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToHankaku)
            {
                // Same pattern as ToHiragana, using KanaEx.ToHankaku.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToHankaku(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToZenkaku)
            {
                // Same pattern as ToHiragana, using KanaEx.ToZenkaku.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToZenkaku(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToHankakuKana)
            {
                // Same pattern as ToHiragana, using KanaEx.ToHankakuKana.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToHankakuKana(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToZenkakuKana)
            {
                // Same pattern as ToHiragana, using KanaEx.ToZenkakuKana.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToZenkakuKana(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.ToPadding)
            {
                // Stores the KanaEx.ToPadding result of the first parameter as the current value.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = KanaEx.ToPadding(content);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.Trim)
            {
                // .NET Trim removes every Unicode white-space character, including the ideographic
                // space U+3000. A value with a full-width space before abc and a normal space
                // after it becomes abc.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = content.Trim();
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.TrimEnd)
            {
                // Removes trailing Unicode white space only.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = content.TrimEnd();
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.TrimStart)
            {
                // Removes leading Unicode white space only.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);

                try
                {
                    currentValue = content.TrimStart();
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.Replace)
            {
                // A plain ordinal replace of all occurrences. An empty oldValue makes
                // string.Replace throw ArgumentException, which is caught and appended to error,
                // so the preview shows an error.
                string content = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
                string oldValue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType2!, allocationCommandItem.Parameter2!);
                string newValue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType3!, allocationCommandItem.Parameter3!);

                try
                {
                    currentValue = content.Replace(oldValue, newValue);
                }
                catch (Exception e)
                {
                    error = error + e.Message;
                }
            }

            else if (allocationCommandItem.CommandField == AllocationCommandTypes.SetContent)
            {
                // Replaces the current value outright and discards what earlier commands built,
                // but not the prefix or suffix.
                currentValue = GetParameterContent(row, ref error, currentValue, allocationCommandItem.ParameterType1!, allocationCommandItem.Parameter1!);
            }
        }

        // A field with no commands yields "", because all three parts start empty.
        return preField + currentValue + postField;
    }


    /// <summary>
    /// Switch codes: "" or "0" set the value; "1" appends; "2" sets and breaks when true; "3" sets
    /// and breaks when false; "4" appends and breaks when true; "5" appends and breaks when false.
    /// Any other code leaves the value unchanged with no break. For example, with value A, true
    /// text X and code "4", a true condition gives AX and stops the loop.
    /// </summary>
    private static void ContentSetOrAdd(ref string currentValue, string valueOnTrue, string valueOnFalse, string switchType, bool isBool, out bool isBreak)
    {
        isBreak = false;
        if (switchType == "" || switchType == "0")
        {
            currentValue = isBool ? valueOnTrue : valueOnFalse;
        }
        else if (switchType == "1")
        {
            currentValue = currentValue + (isBool ? valueOnTrue : valueOnFalse);
        }
        else if (switchType == "2")
        {
            currentValue = isBool ? valueOnTrue : valueOnFalse;
            isBreak = isBool;
        }
        else if (switchType == "3")
        {
            currentValue = isBool ? valueOnTrue : valueOnFalse;
            isBreak = !isBool;
        }
        else if (switchType == "4")
        {
            currentValue = currentValue + (isBool ? valueOnTrue : valueOnFalse);
            isBreak = isBool;
        }
        else if (switchType == "5")
        {
            currentValue = currentValue + (isBool ? valueOnTrue : valueOnFalse);
            isBreak = !isBool;
        }
    }

    /// <summary>
    /// Resolves one command parameter. HeaderNameOrNo reads a cell of the given row, by header name
    /// when the setting has headers enabled and otherwise by column number text, and lookup
    /// problems are appended to error. String returns the parameter text as is. ThisValue returns
    /// the running value. Any other type returns "".
    /// </summary>
    private static string GetParameterContent(int row, ref string error, string currentValue, ParameterTypes parameterType, string parameter)
    {
        string content = "";
        switch (parameterType)
        {
            case ParameterTypes.HeaderNameOrNo:
                if (AllocationMain.Current == null)
                {
                    return "";
                }
                if (AllocationMain.Current.SelectedSetting.IsEnabledHeader)
                {
                    content = AllocationMain.AllocationCSVInstance.GetValue(row, parameter, ref error);
                }
                else
                {
                    content = AllocationMain.AllocationCSVInstance.GetValueColumnNo(row, parameter, ref error);
                }
                break;
            case ParameterTypes.String:
                content = parameter;
                break;
            case ParameterTypes.ThisValue:
                content = currentValue;
                break;
        }

        return content;
    }

    /// <summary>
    /// Any TermId other than 0 must fall within 1 to the count of TermListFixed, because it is used
    /// as a 1-based index.
    /// </summary>
    public void SetTerm()
    {
        if (TermId == 0)
        {
            SelectedTerm = null;
            return;
        }
        Term? term = TermMain.Instance.TermListFixed[TermId - 1];
        SelectedTerm = term;
    }

    /// <summary>
    /// Returns true if any of the five header pieces equals comparedItem, using ordinal equality. A
    /// null piece matches only a null comparedItem.
    /// </summary>
    public bool IsComparedField(string comparedItem)
    {
        if (
            headerField1 == comparedItem || headerField2 == comparedItem || headerField3 == comparedItem || headerField4 == comparedItem ||
            headerField5 == comparedItem)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Delegates to AllocationMain.Current.RemoveRow with the item it is given, which need not be
    /// this instance.
    /// </summary>
    public void RemoveItem(AllocationHeaderFieldItem item)
    {
        AllocationMain.Current.RemoveRow(item);
    }
    /// <summary>
    /// Released once by Dispose(true).
    /// </summary>
    private CompositeDisposable Disposable { get; } = new CompositeDisposable();

    public AllocationHeaderFieldItem() { }

    /// <summary>
    /// Copies the stored settings through the setters, so TermId resolves its term and each Field
    /// is parsed again, which rebuilds the header pieces. Each of those six setters also runs
    /// SetPreview. Because TermId is copied first, the earliest previews see empty fields. Header
    /// is not copied.
    /// </summary>
    public AllocationHeaderFieldItem(AllocationHeaderFieldItem source)
    {
        Order = source.Order;
        InfoType = source.InfoType;
        RelationType = source.RelationType;
        TermId = source.TermId;
        TermNo = source.TermNo;
        IsCollation = source.IsCollation;
        Field1 = source.Field1;
        Field2 = source.Field2;
        Field3 = source.Field3;
        Field4 = source.Field4;
        Field5 = source.Field5;
    }

    #region IDisposable Support
    private bool disposedValue = false;

    /// <summary>
    /// disposedValue makes repeated calls do nothing. Managed resources are released only when
    /// disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();
            }

            disposedValue = true;
        }
    }

    /// <summary>
    /// Follows the standard dispose pattern: it releases resources through Dispose(true) and then
    /// calls GC.SuppressFinalize.
    /// </summary>
    public void Dispose()
    {

        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
