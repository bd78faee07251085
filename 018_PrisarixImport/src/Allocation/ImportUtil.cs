/*
 * Turns the multi-line command text of one allocation field into a list of AllocationCommandItem
 * entries. SplitFieldOnLines splits the text into trimmed lines, skips blank lines and lines
 * starting with //, and picks a command from the prefix before the colon. The matching
 * SetCommandWithNParameter helper cuts off that prefix and splits the rest on commas. A line with
 * no known prefix is read by GetPreHeaderPostField as quoted pre-text, header and quoted post-text
 * and stored as a Load; in bulk-update mode it instead becomes a single SetContent holding the
 * whole field. AllocationCommandItem then strips surrounding quotes from each parameter and
 * records whether it is a literal, the {Value} placeholder, or a header name or number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CsvHelper;

namespace Prisarix.Import.Allocation
{
    public static class ImportUtil
    {
        /// <summary>
        /// Results go to the ref list, which is cleared and rebuilt, and to preField, headerField
        /// and postField, which end up holding the values from the last Load line or plain load
        /// line. A null or empty field returns before anything is cleared, so the caller's list and
        /// strings keep their previous contents.
        /// </summary>
        public static void SplitFieldOnLines(string field, ref List<AllocationCommandItem> allocationCommandItemList, bool isBulkupdate, ref string preField, ref string headerField, ref string postField)
        {
            if (string.IsNullOrEmpty(field))
                return;

            // Splitting on all three line-break forms accepts text from any source. Empty entries
            // are dropped and each piece is trimmed, so indentation in the script does not matter.
            var list = field.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList().Select(x => x.Trim()).ToList();

            allocationCommandItemList.Clear();
            preField = "";
            headerField = "";
            postField = "";
            //コマンド複合時はデータ更新の対象項目は最後の値が使われる。
            bool isSetContent = false;
            foreach (var data in list)
            {
                var line = data.Trim();

                // After trimming, a whitespace-only line is empty here and is skipped together
                // with // comment lines.
                if (string.IsNullOrEmpty(line) || line.StartsWith(@"//"))
                    continue;
                // Every parameter starts as an empty string, so commands with fewer parameters
                // still pass five non-null values to AllocationCommandItem, whose setters read
                // Length.
                AllocationCommandTypes commandeType = AllocationCommandTypes.None;
                string commandParameter = "";
                string commandParameter2 = "";
                string commandParameter3 = "";
                string commandParameter4 = "";
                string commandParameter5 = "";


                // Each prefix includes the colon, so a shorter name never catches a longer one:
                // "TrimEnd: x" does not start with "Trim:", and "ToHankakuKana:" does not start
                // with "ToHankaku:". The two SplitAddress forms are recognised only outside bulk
                // update; in bulk update such a line reaches the SetContent branch.
                if (line.StartsWith("SplitAddress:") && isBulkupdate == false)
                {
                    commandeType = AllocationCommandTypes.SplitAddress;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("SplitAddressLoad:") && isBulkupdate == false)
                {
                    commandeType = AllocationCommandTypes.SplitAddressLoad;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);

                }
                else if (line.StartsWith("Omit:"))
                {
                    commandeType = AllocationCommandTypes.Omit;
                    SetCommandWith2Parameter(commandeType, line, out commandParameter, out commandParameter2);

                }
                else if (line.StartsWith("Equal:"))
                {
                    commandeType = AllocationCommandTypes.Equal;
                    SetCommandWith5Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4, out commandParameter5);

                }
                else if (line.StartsWith("NotEqual:"))
                {
                    commandeType = AllocationCommandTypes.NotEqual;
                    SetCommandWith5Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4, out commandParameter5);

                }
                else if (line.StartsWith("RegexReplace:"))
                {
                    commandeType = AllocationCommandTypes.RegexReplace;
                    SetCommandWith3Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3);

                }
                else if (line.StartsWith("RegexMatches:"))
                {
                    commandeType = AllocationCommandTypes.RegexMatches;
                    SetCommandWith2Parameter(commandeType, line, out commandParameter, out commandParameter2);

                }
                else if (line.StartsWith("RegexIsMatch:"))
                {
                    commandeType = AllocationCommandTypes.RegexIsMatch;
                    SetCommandWith5Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4, out commandParameter5);
                }
                else if (line.StartsWith("IsTrue:"))
                {
                    commandeType = AllocationCommandTypes.IsTrue;
                    SetCommandWith4Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4);
                }
                else if (line.StartsWith("IsFalse:"))
                {
                    commandeType = AllocationCommandTypes.IsFalse;
                    SetCommandWith4Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4);
                }
                else if (line.StartsWith("Load:"))
                {
                    commandeType = AllocationCommandTypes.Load;
                    SetCommandWith3Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3);
                    // Load also publishes its three parameters as the pre, header and post outputs
                    // exactly as written after trimming, so any surrounding quotes remain and the
                    // \r\n escape has not yet been expanded at this point.
                    preField = commandParameter;
                    headerField = commandParameter2;
                    postField = commandParameter3;

                }
                else if (line.StartsWith("AddContent:"))
                {
                    commandeType = AllocationCommandTypes.AddContent;
                    SetCommandWith5Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4, out commandParameter5);

                }
                else if (line.StartsWith("AddBeforeWord:"))
                {
                    commandeType = AllocationCommandTypes.AddBeforeWord;
                    SetCommandWith5Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4, out commandParameter5);

                }
                else if (line.StartsWith("AddAfterWord:"))
                {
                    commandeType = AllocationCommandTypes.AddAfterWord;
                    SetCommandWith5Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3, out commandParameter4, out commandParameter5);
                }
                else if (line.StartsWith("ToHiragana:"))
                {
                    commandeType = AllocationCommandTypes.ToHiragana;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("ToKatakana:"))
                {
                    commandeType = AllocationCommandTypes.ToKatakana;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("ToHankaku:"))
                {
                    commandeType = AllocationCommandTypes.ToHankaku;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("ToZenkaku:"))
                {
                    commandeType = AllocationCommandTypes.ToZenkaku;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("ToHankakuKana:"))
                {
                    commandeType = AllocationCommandTypes.ToHankakuKana;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("ToZenkakuKana:"))
                {
                    commandeType = AllocationCommandTypes.ToZenkakuKana;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("ToPadding:"))
                {
                    commandeType = AllocationCommandTypes.ToPadding;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("Trim:"))
                {
                    commandeType = AllocationCommandTypes.Trim;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("TrimEnd:"))
                {
                    commandeType = AllocationCommandTypes.TrimEnd;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("TrimStart:"))
                {
                    commandeType = AllocationCommandTypes.TrimStart;
                    SetCommandWith1Parameter(commandeType, line, out commandParameter);
                }
                else if (line.StartsWith("Replace:"))
                {
                    commandeType = AllocationCommandTypes.Replace;
                    SetCommandWith3Parameter(commandeType, line, out commandParameter, out commandParameter2, out commandParameter3);
                }
                else if (isBulkupdate)
                {
                    // In bulk update an unrecognised line becomes SetContent holding the entire
                    // original field in quotes, not just this line. The loop then stops, so
                    // commands earlier in the text are kept and later lines are ignored.
                    commandeType = AllocationCommandTypes.SetContent;
                    commandParameter = "\"" + field + "\"";
                    isSetContent = true;
                }
                else
                {
                    // Outside bulk update an unrecognised line is a plain load expression such as
                    // "A"Name"B". The outputs are reset first because GetPreHeaderPostField
                    // appends to them.
                    preField = "";
                    headerField = "";
                    postField = "";
                    GetPreHeaderPostField(line, ref preField, ref headerField, ref postField);

                    commandeType = AllocationCommandTypes.Load;
                    // Pre and post are re-quoted so the Parameter setters mark them as literal
                    // strings, while the bare header is typed as a header name or number; an empty
                    // pre becomes "" and is stored as an empty literal.
                    commandParameter = "\"" + preField + "\"";
                    commandParameter2 = headerField;
                    commandParameter3 = "\"" + postField + "\"";
                }
                // Real line breaks split the script, so a parameter spells a line break as the
                // two-character escape \r\n, which is expanded here to Environment.NewLine.
                commandParameter = commandParameter.Replace(@"\r\n", Environment.NewLine);
                commandParameter2 = commandParameter2.Replace(@"\r\n", Environment.NewLine);
                commandParameter3 = commandParameter3.Replace(@"\r\n", Environment.NewLine);
                commandParameter4 = commandParameter4.Replace(@"\r\n", Environment.NewLine);
                commandParameter5 = commandParameter5.Replace(@"\r\n", Environment.NewLine);

                // CommandParameter keeps the first parameter raw, quotes included, while
                // Parameter1 receives the same text through its quote-stripping setter.
                allocationCommandItemList.Add(new AllocationCommandItem()
                {
                    CommandField = commandeType,
                    CommandParameter = commandParameter,
                    Parameter1 = commandParameter,
                    Parameter2 = commandParameter2,
                    Parameter3 = commandParameter3,
                    Parameter4 = commandParameter4,
                    Parameter5 = commandParameter5
                });
                Console.WriteLine("Pre:" + preField);
                Console.WriteLine("Header:" + headerField);
                Console.WriteLine("Post:" + postField);
                if (isSetContent)
                    break;
            }

        }
        /// <summary>
        /// Reads a line of the form "pre"header"post" from left to right with three indices,
        /// appending to the ref outputs, which the caller must empty first. Each part ends at the
        /// next double quote, and missing parts stay empty. For "A"Name"B", pre reads A and stops
        /// at index 2, header reads Name up to the quote at index 7, and post reads B. For Name"B"
        /// the result is empty, Name, B; for plain Name only the header is set.
        /// </summary>
        private static void GetPreHeaderPostField(string field, ref string preField, ref string headerField, ref string postField)
        {
            var searchField = field;
            int i = 0;

            //前置部
            if (searchField.StartsWith("\""))
            {
                // Reading starts after the opening quote, and the closing quote moves i one past
                // it. With no closing quote, i ends at the string length and the header and post
                // stay empty.
                i = 1;
                for (; i < searchField.Length; i++)
                {
                    Console.WriteLine(searchField[i]);
                    if (searchField[i] != '\"')
                    {
                        preField += searchField[i];
                        continue;
                    }
                    else
                    {
                        i++;
                        break;
                    }
                }
            }
            var j = i;
            //見出し部
            if (searchField.Length > j && searchField[j] != '\"')
            {
                j = i;

                for (; j < searchField.Length; j++)
                {
                    Console.WriteLine(searchField[j]);
                    if (searchField[j] != (Char)0x22)
                    {
                        headerField += searchField[j];
                        continue;
                    }
                    else
                    {
                        // The quote that ends the header is consumed here, and it also serves as
                        // the opening quote of the post part.
                        j++;
                        break;
                    }
                }
            }
            // Skips the opening quote of the post part when the header loop did not consume it,
            // for example after an empty header; "A""B" then yields A, empty, B.
            if (j < searchField.Length && searchField[j] == '\"')
                j++;

            var k = j;
            //後置部
            for (k = j; k < searchField.Length; k++)
            {
                Console.WriteLine(searchField[k]);
                if (searchField[k] == '\"')
                {
                    break;
                }
                postField += searchField[k];
                continue;
            }
        }

        /// <summary>
        /// The prefix length comes from the enum name plus a colon, so it matches the tested prefix
        /// only while the two are spelled the same. A line that is only the prefix, such as
        /// "Trim:", yields an empty parameter. The rest is trimmed but not split, so commas stay
        /// inside the single parameter.
        /// </summary>
        private static void SetCommandWith1Parameter(AllocationCommandTypes commandType, string field, out string commadnParameter)
        {
            int commandLength = (commandType.ToString() + ":").Length; ;
            var targetTypeString = field.Length > commandLength ? field.Substring(commandLength).Trim() : "";
            commadnParameter = targetTypeString;
        }
        /// <summary>
        /// Splits on every comma without regard to quotes, so a comma inside a quoted literal also
        /// splits it, and values past the second are dropped. For Omit: Col1, "x" the prefix is 5
        /// characters, the rest is Col1, "x", and the parameters are Col1 and "x".
        /// </summary>
        private static void SetCommandWith2Parameter(AllocationCommandTypes commandType, string field, out string commadnParameter, out string commadnParameter2)
        {
            int commandLength = (commandType.ToString() + ":").Length; ;
            var targetTypeString = field.Length > commandLength ? field.Substring(commandLength).Trim() : "";

            var targets = targetTypeString.Split(',');

            commadnParameter = targets[0].Trim();
            commadnParameter2 = targets.Length > 1 ? targets[1].Trim() : "";
        }
        /// <summary>
        /// Same comma rule with three slots; missing trailing values become empty strings, so
        /// "Replace: Name" gives Name, "" and "".
        /// </summary>
        private static void SetCommandWith3Parameter(AllocationCommandTypes commandType, string field, out string commadnParameter, out string commadnParameter2, out string commadnParameter3)
        {
            int commandLength = (commandType.ToString() + ":").Length; ;
            var targetTypeString = field.Length > commandLength ? field.Substring(commandLength).Trim() : "";
            var targets = targetTypeString.Split(',');
            commadnParameter = targets[0].Trim();
            commadnParameter2 = targets.Length > 1 ? targets[1].Trim() : "";
            commadnParameter3 = targets.Length > 2 ? targets[2].Trim() : "";


        }
        /// <summary>
        /// Four-slot form used by IsTrue and IsFalse; a fifth value and any beyond it are dropped.
        /// </summary>
        private static void SetCommandWith4Parameter(AllocationCommandTypes commandType, string field, out string commadnParameter, out string commadnParameter2, out string commadnParameter3, out string commadnParameter4)
        {
            int commandLength = (commandType.ToString() + ":").Length; ;
            var targetTypeString = field.Length > commandLength ? field.Substring(commandLength).Trim() : "";
            var targets = targetTypeString.Split(',');
            commadnParameter = targets[0].Trim();
            commadnParameter2 = targets.Length > 1 ? targets[1].Trim() : "";
            commadnParameter3 = targets.Length > 2 ? targets[2].Trim() : "";
            commadnParameter4 = targets.Length > 3 ? targets[3].Trim() : "";
        }
        /// <summary>
        /// Five-slot form shared by the comparison, regex test and add commands; "Equal: a,b" fills
        /// two slots and leaves three empty.
        /// </summary>
        private static void SetCommandWith5Parameter(AllocationCommandTypes commandType, string field, out string commadnParameter, out string commadnParameter2, out string commadnParameter3, out string commadnParameter4, out string commadnParameter5)
        {
            int commandLength = (commandType.ToString() + ":").Length; ;
            var targetTypeString = field.Length > commandLength ? field.Substring(commandLength).Trim() : "";
            var targets = targetTypeString.Split(',');

            commadnParameter = targets[0].Trim();
            commadnParameter2 = targets.Length > 1 ? targets[1].Trim() : "";
            commadnParameter3 = targets.Length > 2 ? targets[2].Trim() : "";
            commadnParameter4 = targets.Length > 3 ? targets[3].Trim() : "";
            commadnParameter5 = targets.Length > 4 ? targets[4].Trim() : "";

        }
    }

    /// <summary>
    /// Holds one parsed command. Each ParameterN setter removes one pair of surrounding double
    /// quotes and sets ParameterTypeN: a quoted {Value} becomes ThisValue, any other quoted text
    /// becomes String, and unquoted text becomes HeaderNameOrNo. The setters read value.Length, so
    /// assigning null throws NullReferenceException.
    /// </summary>
    public class AllocationCommandItem
    {

        private string _parameter1;
        private string _parameter2;
        private string _parameter3;
        private string _parameter4;
        private string _parameter5;

        public AllocationCommandTypes CommandField
        {
            get;
            set;
        }
        /// <summary>
        /// No setter parses this value, so it keeps the raw first parameter, quotes included.
        /// </summary>
        public string CommandParameter
        {
            get; set;
        }
        public string Parameter1
        {
            get
            {
                return _parameter1;
            }
            set
            {
                // Length > 1 stops a lone quote character from counting as both ends, so it stays
                // an unquoted header name; a pair of quotes with nothing between them becomes an
                // empty String literal.
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter1 = value.Substring(1, value.Length - 2);
                    // Only the exact text {Value} inside quotes is the placeholder; an unquoted
                    // {Value} is typed as a header name or number.
                    ParameterType1 = _parameter1 == "{Value}" ? ParameterTypes.ThisValue : ParameterTypes.String;
                }
                else
                {
                    _parameter1 = value;
                    ParameterType1 = ParameterTypes.HeaderNameOrNo;
                }
            }
        }

        /// <summary>
        /// The Parameter1 setter overwrites this on every assignment, so it always describes the
        /// latest value given to Parameter1.
        /// </summary>
        public ParameterTypes ParameterType1
        {
            get;
            set;
        }
        public string Parameter2
        {
            get
            {
                return _parameter2;
            }
            set
            {
                // Same quote rule as Parameter1, applied to the second parameter and recorded in
                // ParameterType2.
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter2 = value.Substring(1, value.Length - 2);
                    ParameterType2 = _parameter2 == "{Value}" ? ParameterTypes.ThisValue : ParameterTypes.String;
                }
                else
                {
                    _parameter2 = value;
                    ParameterType2 = ParameterTypes.HeaderNameOrNo;
                }
            }
        }

        public ParameterTypes ParameterType2
        {
            get; set;
        }
        public string Parameter3
        {
            get
            {
                return _parameter3;
            }
            set
            {
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter3 = value.Substring(1, value.Length - 2);
                    ParameterType3 = _parameter3 == "{Value}" ? ParameterTypes.ThisValue : ParameterTypes.String;
                }
                else
                {
                    _parameter3 = value;
                    ParameterType3 = ParameterTypes.HeaderNameOrNo;
                }
            }
        }
        public ParameterTypes ParameterType3
        {
            get; set;
        }
        public string Parameter4
        {
            get
            {
                return _parameter4;
            }
            set
            {
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter4 = value.Substring(1, value.Length - 2);
                    ParameterType4 = _parameter4 == "{Value}" ? ParameterTypes.ThisValue : ParameterTypes.String;
                }
                else
                {
                    _parameter4 = value;
                    ParameterType4 = ParameterTypes.HeaderNameOrNo;
                }
            }
        }
        public ParameterTypes ParameterType4
        {
            get; set;
        }
        /// <summary>
        /// Same quote rule as Parameter1, applied to the fifth parameter and recorded in
        /// ParameterType5.
        /// </summary>
        public string Parameter5
        {
            get
            {
                return _parameter5;
            }
            set
            {
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter5 = value.Substring(1, value.Length - 2);
                    ParameterType5 = _parameter5 == "{Value}" ? ParameterTypes.ThisValue : ParameterTypes.String;
                }
                else
                {
                    _parameter5 = value;
                    ParameterType5 = ParameterTypes.HeaderNameOrNo;
                }
            }
        }
        public ParameterTypes ParameterType5
        {
            get; set;
        }
    }
}
