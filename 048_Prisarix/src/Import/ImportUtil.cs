/*
 * Parses allocation command text into AllocationCommandItem lists and splits the remaining text
 * into a literal prefix, a column reference and a suffix. It also offers small string helpers for
 * gender, names, history codes and optional wrapping. SplitFieldOnLines reads one Name:params
 * command per line; a line that matches no command becomes a single SetContent item in bulk-update
 * mode, or otherwise a default Load built by GetPreHeaderPostField. The SplitField overloads read
 * the bracketed [Name:params] form at the front of one string, then split what follows by double
 * quotes into pre, header and post. Those three values come back through ref parameters, which
 * each call resets before filling.
 */
using Prisarix.AddressSplitter;

using Prisarix.Utility;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Prisarix.Import
{
    public static class ImportUtil
    {

        /// <summary>
        /// 項目を分解して、AllocationCommandItemList（Prisarix.Import.AllocationCommandItem型のList）に設定する
        /// </summary>
        /// <param name="field"></param>
        /// <param name="allocationCommandItemList"></param>
        /// <param name="isBulkupdate"></param>
        public static void SplitFieldOnLines(string field, ref List<AllocationCommandItem> allocationCommandItemList, bool isBulkupdate, ref string preField, ref string headerField, ref string postField)
        {
            // Null or empty input returns at once and leaves the list and the ref outputs
            // untouched; any other input clears the list and resets preField, headerField and
            // postField.
            if (string.IsNullOrEmpty(field))
            {
                return;
            }

            // 改行で分割して、空白行を削除したRAWリストを取得する。
            List<string> rawList = new List<string>();
            // Lines may end in CRLF, CR or LF. Blank lines are dropped here, and lines starting
            // with // are skipped in the loop, so none of them produce an item.
            List<string> fieldList = field.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            rawList = fieldList.Select(x => x.Trim()).ToList();

            // 照合項目のクリア
            allocationCommandItemList.Clear();

            preField = "";
            headerField = "";
            postField = "";
            // Set once a line becomes SetContent; the loop then ends right after adding that item,
            // so no later line is read.
            bool containsSETContent = false;
            // 項目値
            foreach (string itemValue in rawList)
            {
                string line = itemValue.Trim();
                if (string.IsNullOrEmpty(line) || line.StartsWith("//"))
                {
                    // 空白、コメントの場合は、スキップする
                    continue;
                }
                // Each line starts from None and empty parameters. The branches fill only as many
                // as the command takes, and the unused ones stay empty strings, which the setters
                // type HeaderNameOrNo.
                AllocationCommand commandField = AllocationCommand.None;
                string commadnParameter = "";
                string commadnParameter2 = "";
                string commadnParameter3 = "";
                string commadnParameter4 = "";
                string commadnParameter5 = "";


                // Every test includes the colon, so names that share a start do not collide:
                // SplitAddressLoad:x fails the SplitAddress: test, TrimEnd:x fails Trim:, and
                // NotEqual:x fails Equal:. Both SplitAddress forms are skipped when isBulkupdate
                // is true, so such a line falls through to SetContent.
                if (line.StartsWith(AllocationCommand.SplitAddress.ToString() + ":") && !isBulkupdate)
                {
                    // 住所分割（出力先から読み込むパターンがあるので、一括変更時には、使えない）
                    // SplitAddress:"File.ProfileData.郵便番号"のような形式
                    commandField = AllocationCommand.SplitAddress;
                    // Everything after the colon, trimmed, becomes the single parameter; commas
                    // are not split here, so a,b stays whole.
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.SplitAddressLoad.ToString() + ":") && !isBulkupdate)
                {
                    // 住所分割
                    // SplitAddress:RowData"のような形式
                    commandField = AllocationCommand.SplitAddressLoad;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.Omit.ToString() + ":"))
                {
                    // 省略（指定した項目を除いた項目で、展開する）
                    // Omit:京都市,中京区　のような形式（第2パラメータは省略可能）
                    commandField = AllocationCommand.Omit;
                    // Only the first two comma pieces are kept: Omit:京都市,中京区 gives 京都市 and 中京区,
                    // and a third piece would be dropped.
                    SetCommandWith2Parameter(commandField, line, ref commadnParameter, ref commadnParameter2);

                }
                else if (line.StartsWith(AllocationCommand.Equal.ToString() + ":"))
                {
                    // Equal
                    // Equal:項目名2,検査文字列,等しかった場合の置換文字列　
                    commandField = AllocationCommand.Equal;
                    // Up to five comma pieces are taken, each trimmed; missing ones stay empty
                    // strings.
                    SetCommandWith5Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3
                        , ref commadnParameter4, ref commadnParameter5);

                }
                else if (line.StartsWith(AllocationCommand.NotEqual.ToString() + ":"))
                {
                    // NotEqual
                    // NotEqual:項目名2,検査文字列,等しくなかった場合の置換文字列　
                    commandField = AllocationCommand.NotEqual;
                    SetCommandWith5Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3
                        , ref commadnParameter4, ref commadnParameter5);

                }
                else if (line.StartsWith(AllocationCommand.RegexReplace.ToString() + ":"))
                {
                    // RegexReplaceは、3つのパラメータ
                    // RegexReplace:検索項目,置換対象<<Value>>,置換文字列
                    commandField = AllocationCommand.RegexReplace;
                    // Commas always split, even inside quotes, so a pattern or replacement text
                    // given here cannot itself contain a comma.
                    SetCommandWith3Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3);

                }
                else if (line.StartsWith(AllocationCommand.RegexMatches.ToString() + ":"))
                {
                    // RegexMatches
                    // RegexMatches:項目名,検索文字列
                    commandField = AllocationCommand.RegexMatches;
                    SetCommandWith2Parameter(commandField, line, ref commadnParameter, ref commadnParameter2);

                }
                else if (line.StartsWith(AllocationCommand.RegexIsMatch.ToString() + ":"))
                {
                    // RegexIsMatch(true/false）
                    // RegexIsMatch:項目名2,検査文字列,等しかった場合の置換文字列　
                    commandField = AllocationCommand.RegexIsMatch;
                    SetCommandWith5Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3
                        , ref commadnParameter4, ref commadnParameter5);

                }
                else if (line.StartsWith(AllocationCommand.IsTrue.ToString() + ":"))
                {
                    // IsTrue
                    // IsTrue:項目名2,検査文字列
                    commandField = AllocationCommand.IsTrue;
                    SetCommandWith4Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3, ref commadnParameter4);

                }
                else if (line.StartsWith(AllocationCommand.IsFalse.ToString() + ":"))
                {
                    // IsFalse
                    // IsFalse:項目名2,検査文字列
                    commandField = AllocationCommand.IsFalse;
                    SetCommandWith4Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3, ref commadnParameter4);

                }
                else if (line.StartsWith(AllocationCommand.Load.ToString() + ":"))
                {
                    // Load:対象列名またはNo,pre,post（prepostは、省略可能）　のような形式（第2および第3パラメータは省略可能）
                    commandField = AllocationCommand.Load;
                    // The three pieces are copied to preField, headerField and postField just
                    // below. Those copies keep any surrounding quotes, since only the
                    // AllocationCommandItem setters strip them, and they are taken before the
                    // backslash-escape conversion further down. A later Load line overwrites them,
                    // so the last Load wins.
                    SetCommandWith3Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3);
                    // Loadの場合には、元の値を何かに充てることが多いので、「preField, headerField, postField」に、
                    // 後で編集される値が入ってくるので分割しておく。
                    preField = commadnParameter;
                    headerField = commadnParameter2;
                    postField = commadnParameter3;

                }
                else if (line.StartsWith(AllocationCommand.AddContent.ToString() + ":"))
                {
                    // AddContent
                    // AddContent:項目名2,検査文字列,等しかった場合の置換文字列　
                    commandField = AllocationCommand.AddContent;
                    SetCommandWith5Parameter(commandField,line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3
                        ,ref commadnParameter4, ref commadnParameter5);

                }
                else if (line.StartsWith(AllocationCommand.AddBeforeWord.ToString() + ":"))
                {
                    // AddBeforeWord
                    // AddBeforeWord:項目名2,検査文字列,等しかった場合の置換文字列　
                    commandField = AllocationCommand.AddBeforeWord;
                    SetCommandWith5Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3
                        , ref commadnParameter4, ref commadnParameter5);

                }
                else if (line.StartsWith(AllocationCommand.AddAfterWord.ToString() + ":"))
                {
                    // AddAfterWord
                    // AddAfterWord:項目名2,検査文字列,等しかった場合の置換文字列　
                    commandField = AllocationCommand.AddAfterWord;
                    SetCommandWith5Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3
                        , ref commadnParameter4, ref commadnParameter5);

                }
                else if (line.StartsWith(AllocationCommand.ToHiragana.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToHiragana;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.ToKatakana.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToKatakana;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.ToHankaku.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToHankaku;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.ToZenkaku.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToZenkaku;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.ToHankakuKana.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToHankakuKana;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.ToZenkakuKana.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToZenkakuKana;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);

                }
                else if (line.StartsWith(AllocationCommand.ToPadding.ToString() + ":"))
                {
                    commandField = AllocationCommand.ToPadding;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);
                }
                else if (line.StartsWith(AllocationCommand.Trim.ToString() + ":"))
                {
                    commandField = AllocationCommand.Trim;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);
                }
                else if (line.StartsWith(AllocationCommand.TrimEnd.ToString() + ":"))
                {
                    commandField = AllocationCommand.TrimEnd;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);
                }
                else if (line.StartsWith(AllocationCommand.TrimStart.ToString() + ":"))
                {
                    commandField = AllocationCommand.TrimStart;
                    SetCommandWith1Parameter(commandField, line, ref commadnParameter);
                }

                else if (line.StartsWith(AllocationCommand.Replace.ToString() + ":"))
                {
                    // Replaceは、3つのパラメータ
                    // Replace:"置換対象<<Value>>",検索文字列,置換文字列
                    commandField = AllocationCommand.Replace;
                    SetCommandWith3Parameter(commandField, line, ref commadnParameter, ref commadnParameter2, ref commadnParameter3);

                }
                else if (isBulkupdate)
                {
                    // 一時変更時
                    // SetContent:"文字列"のような形式
                    commandField = AllocationCommand.SetContent;
                    // The whole original field, not just this line, is wrapped in quotes, so the
                    // setter turns Parameter1 into a ConstValue holding the full multi-line text.
                    commadnParameter = "\"" + field + "\"";
                    containsSETContent = true;

                }
                else
                {
                    // Resetting first matters because GetPreHeaderPostField appends to these
                    // strings instead of assigning them.
                    preField = "";
                    headerField = "";
                    postField = "";

                    // 状態・行先指定書式などがなければ、LOADの場合
                    GetPreHeaderPostField(line, ref preField, ref headerField, ref postField);

                    // Pre and post are quoted so the setters type them as constants, while the
                    // header stays bare and becomes HeaderNameOrNo. A line 会社名 gives empty
                    // constant pre and post and a header of 会社名.
                    commandField = AllocationCommand.Load;
                    commadnParameter = "\"" + preField + "\"";
                    commadnParameter2 = headerField;
                    commadnParameter3 = "\"" + postField + "\"";
                }

                // The four characters \r\n typed with literal backslashes become a real newline
                // here. Lines were already split on newlines, so this escape is the only way to
                // place a line break inside a parameter.
                commadnParameter = commadnParameter.Replace("\\r\\n", Environment.NewLine);
                commadnParameter2 = commadnParameter2.Replace("\\r\\n", Environment.NewLine);
                commadnParameter3 = commadnParameter3.Replace("\\r\\n", Environment.NewLine);
                commadnParameter4 = commadnParameter4.Replace("\\r\\n", Environment.NewLine);
                commadnParameter5 = commadnParameter5.Replace("\\r\\n", Environment.NewLine);

                // CommandParameter receives the same raw text as Parameter1 but bypasses the
                // setter, so it keeps any surrounding quotes.
                allocationCommandItemList.Add(new AllocationCommandItem()
                {
                    CommandField = commandField, CommandParameter = commadnParameter
                    , Parameter1 = commadnParameter, Parameter2 = commadnParameter2, Parameter3 = commadnParameter3
                    , Parameter4 = commadnParameter4, Parameter5 = commadnParameter5
                });

                Console.WriteLine("Pre:" + preField);
                Console.WriteLine("Header:" + headerField);
                Console.WriteLine("Post:" + postField);
                // Ends after the SetContent item, whose parameter already contains the text of
                // every later line.
                if (containsSETContent)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Splits a line of the form "pre"header"post" by double quotes, appending to the ref
        /// strings, so callers must clear them first. For the input "Mr. "Name" san" this gives pre
        /// Mr. , header Name and post  san. A bare Name gives only the header. Text after the quote
        /// that closes post is ignored.
        /// </summary>
        private static void GetPreHeaderPostField(string field, ref string preField, ref string headerField, ref string postField)
        {
            // 例）"<th>"会社HP["</th>" 団体]
            string targetWord = field;

            int i = 0;

            // Pre is read only when the line opens with a quote. The loop leaves i just past the
            // closing quote, or at the end if there is none.
            if (targetWord.StartsWith("\""))
            {
                for (i = 1; i < targetWord.Length; i++)
                {
                    Console.WriteLine(targetWord[i]);
                    if (targetWord[i] != '"')
                    {
                        preField += (targetWord[i]);
                    }
                    else
                    {
                        i++;
                        break;
                    }
                }
            }

            int j = i;

            // With no opening quote, i is 0, and the whole line up to the first quote becomes the
            // header.
            if (targetWord.Length > j)
            {
                // If the next character is already a quote, the header is empty, and the check
                // below steps over that quote, which opens post. Example: "a""b" gives pre a, an
                // empty header and post b.
                if (targetWord[j] != '"')
                {
                    for (j = i; j < targetWord.Length; j++)
                    {
                        Console.WriteLine(targetWord[j]);
                        if (targetWord[j] != '"')
                        {
                            headerField += (targetWord[j]);
                        }
                        else
                        {
                            j++;
                            break;
                        }
                    }
                }
            }

            if (j < targetWord.Length)
            {
                if (targetWord[j] == '"')
                {
                    j++;
                }
            }

            int k = j;

            // Post runs to the next quote or to the end. The example above the method yields pre
            // <th>, header 会社HP[ and post </th>, and the trailing 団体] is dropped.
            for (k = j; k < targetWord.Length; k++)
            {
                Console.WriteLine(targetWord[k]);
                if (targetWord[k] != '"')
                {
                    postField += (targetWord[k]);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 先頭に記号、英語そして日本語も記述可能に変更しましたが、その際文字列の長さを考える部分を間違えていたので修正しています。
        /// </summary>
        /// <param name="field"></param>
        /// <param name="allocationCommandItemList"></param>
        /// <param name="preField"></param>
        /// <param name="headerField"></param>
        /// <param name="postField"></param>
        public static void SplitField(string field, ref List<AllocationCommandItem> allocationCommandItemList, ref string preField, ref string headerField, ref string postField)
        {
            // 照合項目のクリア
            allocationCommandItemList.Clear();


            // 例）[Omit:京都市,中京区]〇〇[<a href="Replce:■]<th>"会社HP["</th>" 団体]
            string targetWord = field;

            // Repeatedly takes a [Name:params] command off the front of targetWord, adding one
            // item per command, then parses what remains as "pre"header"post". Unlike
            // SplitFieldOnLines, parameters here are not trimmed: Equal, NotEqual and the Regex
            // commands read at most two pieces, and IsTrue and IsFalse read one. Parameter4 and
            // Parameter5 are never assigned, so they stay null. commandFieldAllLength totals the
            // consumed characters.
            int allocationCommandItemCount = 0;
            int commandFieldAllLength = 0;
            while (true)
            {
                AllocationCommand commandField = AllocationCommand.None;
                string commadnParameter = "";
                string commadnParameter2 = "";
                string commadnParameter3 = "";

                // Cleared on every pass, so only the text after the last command fills them.
                preField = "";
                headerField = "";
                postField = "";

                // An empty field, or one made only of commands, returns here with the outputs
                // empty and no pre/header/post split.
                if (string.IsNullOrEmpty(targetWord))
                {
                    return;
                }

                int commandFieldLength = 0;

                if (targetWord.StartsWith("[SplitAddress:"))
                {
                    commandField = AllocationCommand.SplitAddress;
                    // The scan stops at the first ], so a parameter cannot contain ]. The reported
                    // length covers the whole bracket: [SplitAddress:abc] is 14 + 1 + 3 = 18.
                    SetCommandWith1Parameter_DELETE(AllocationCommand.SplitAddress, targetWord, ref commadnParameter, ref commandFieldLength);
                }
                else if (targetWord.StartsWith("[Omit]"))
                {
                    // [Omit] is tested before [Omit: and carries no parameter; its six characters
                    // are consumed.
                    commandField = AllocationCommand.Omit;
                    commadnParameter = "";
                    commandFieldLength = "[Omit]".Length;
                }
                // Omit:京都市,中京区が入っている
                else if (targetWord.StartsWith("[Omit:"))
                {
                    commandField = AllocationCommand.Omit;
                    SetCommandWith1Parameter_DELETE(AllocationCommand.Omit, targetWord, ref commadnParameter, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[Equal:"))
                {
                    commandField = AllocationCommand.Equal;
                    // This bracket form reads only two comma pieces, whereas the line form of
                    // Equal reads five.
                    SetCommandWith2Parameter_DELETE(AllocationCommand.Equal, targetWord, ref commadnParameter,ref commadnParameter2, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[NotEqual:"))
                {
                    commandField = AllocationCommand.NotEqual;
                    SetCommandWith2Parameter_DELETE(AllocationCommand.NotEqual, targetWord, ref commadnParameter, ref commadnParameter2, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[RegexReplace:"))
                {
                    commandField= AllocationCommand.RegexReplace;
                    SetCommandWith3Parameter_DELETE(commandField, targetWord, ref commadnParameter, ref commadnParameter2, ref commadnParameter3, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[RegexMatches:"))
                {
                    commandField = AllocationCommand.RegexMatches;
                    SetCommandWith2Parameter_DELETE(commandField, targetWord, ref commadnParameter, ref commadnParameter2, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[RegexIsMatch:"))
                {
                    commandField = AllocationCommand.RegexIsMatch;
                    SetCommandWith2Parameter_DELETE(commandField, targetWord, ref commadnParameter, ref commadnParameter2, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[IsTrue:"))
                {
                    commandField = AllocationCommand.IsTrue;
                    SetCommandWith1Parameter_DELETE(commandField, targetWord, ref commadnParameter, ref commandFieldLength);

                }
                else if (targetWord.StartsWith("[IsFalse:"))
                {
                    commandField = AllocationCommand.IsFalse;
                    SetCommandWith1Parameter_DELETE(commandField, targetWord, ref commadnParameter, ref commandFieldLength);

                }
                else
                {
                    // The first text that is not a known bracket command ends command parsing; any
                    // bracket later in the string is left for the quote split.
                    break;
                }

                allocationCommandItemList.Add(new AllocationCommandItem()
                {
                    CommandField = commandField,
                    CommandParameter = commadnParameter,
                    Parameter1 = commadnParameter,
                    Parameter2 = commadnParameter2,
                    Parameter3 = commadnParameter3
                });

                // The next pass works on the text Right returns for the length left after the
                // consumed command.
                targetWord = targetWord.Right(targetWord.Length - commandFieldLength);
                commandFieldAllLength += commandFieldLength;
                allocationCommandItemCount++;

                // The cap of 100 ends the loop even when a pass consumes nothing, as when a
                // command has no closing ] and the same prefix would match again on every pass.
                if (allocationCommandItemCount >= 100)
                {
                    break;
                }
            }

            // どの命令にも該当しなかった文字列
            string tempTargetWord = field.Right(field.Length - commandFieldAllLength);

            int i = 0;

            // The remainder is cut from the original field by the total consumed length and split
            // as in GetPreHeaderPostField. Example: [Omit:京都市]"<td>"氏名"</td>" gives one Omit item,
            // pre <td>, header 氏名 and post </td>.
            if (tempTargetWord.StartsWith("\""))
            {
                for (i = 1; i < tempTargetWord.Length; i++)
                {
                    Console.WriteLine(tempTargetWord[i]);
                    if (tempTargetWord[i] != '"')
                    {
                        preField += (tempTargetWord[i]);
                    }
                    else
                    {
                        i++;
                        break;
                    }
                }
            }

            int j = i;

            if (tempTargetWord.Length > j)
            {
                if (tempTargetWord[j] != '"')
                {
                    for (j = i; j < tempTargetWord.Length; j++)
                    {
                        Console.WriteLine(tempTargetWord[j]);
                        if (tempTargetWord[j] != '"')
                        {
                            headerField += (tempTargetWord[j]);
                        }
                        else
                        {
                            j++;
                            break;
                        }
                    }
                }
            }

            // Steps over a quote that directly follows the pre part, which means the header is
            // empty and post starts next.
            if (j < tempTargetWord.Length)
            {
                if (tempTargetWord[j] == '"')
                {
                    j++;
                }
            }

            int k = j;

            for (k = j; k < tempTargetWord.Length; k++)
            {
                Console.WriteLine(tempTargetWord[k]);
                if (tempTargetWord[k] != '"')
                {
                    postField += (tempTargetWord[k]);
                }
                else
                {
                    break;
                }
            }

            // Only pre and post get the backslash \r\n to newline conversion; the header is kept
            // as written.
            preField = preField.Replace("\\r\\n", System.Environment.NewLine);
            postField = postField.Replace("\\r\\n", System.Environment.NewLine);
            Console.WriteLine("Pre:" + preField);
            Console.WriteLine("Header:" + headerField);
            Console.WriteLine("Post:" + postField);
        }

        /// <summary>
        /// Handles at most one leading command, [SplitAddress:...], [Omit] or [Omit:...], and
        /// returns it through commandField and commadnParameter instead of a list. Any other
        /// opening leaves commandField None, and the whole field is split into pre, header and
        /// post.
        /// </summary>
        public static void SplitField(string field, ref AllocationCommand commandField, ref string commadnParameter, ref string preField, ref string headerField, ref string postField)
        {
            commandField = AllocationCommand.None;
            commadnParameter = "";
            preField = "";
            headerField = "";
            postField = "";

            // All outputs are reset before this check, so a null or empty field yields None and
            // empty strings.
            if (string.IsNullOrEmpty(field))
            {
                return;
            }

            // 例）[Omit:京都市,中京区]〇〇[<a href="Replce:■]<th>"会社HP["</th>" 団体]
            string targetWord = field;

            int commandFieldLength = 0;

            if (targetWord.StartsWith("[SplitAddress:"))
            {
                // If no ] closes the command, commandField stays None and the length stays 0,
                // though commadnParameter still holds the text that was read.
                SetSplitAddressParameter(targetWord, ref commandField, ref commadnParameter, ref commandFieldLength);
            }
            else if (targetWord.StartsWith("[Omit]"))
            {
                commandField = AllocationCommand.Omit;
                commadnParameter = "";
                commandFieldLength = "[Omit]".Length;
            }
            // Omit:京都市,中京区が入っている
            else if (targetWord.StartsWith("[Omit:"))
            {
                SetOmitParameter(targetWord, ref commandField, ref commadnParameter, ref commandFieldLength);
            }

            string tempTargetWord = targetWord.Right(targetWord.Length - commandFieldLength);


            int quote1 = 0;

            // pre, header and post are appended to, which relies on the resets at the top.
            if (tempTargetWord.StartsWith("\""))
            {
                for (quote1 = 1; quote1 < tempTargetWord.Length; quote1++)
                {
                    Console.WriteLine(tempTargetWord[quote1]);
                    if (tempTargetWord[quote1] != '"')
                    {
                        preField += (tempTargetWord[quote1]);
                    }
                    else
                    {
                        quote1++;
                        break;
                    }
                }
            }

            int i = quote1;

            if (tempTargetWord.Length > i)
            {
                if (tempTargetWord[i] != '"')
                {
                    for (i = quote1; i < tempTargetWord.Length; i++)
                    {
                        Console.WriteLine(tempTargetWord[i]);
                        if (tempTargetWord[i] != '"')
                        {
                            headerField += (tempTargetWord[i]);
                        }
                        else
                        {
                            i++;
                            break;
                        }
                    }
                }
            }

            // As in the list overload, a quote right after pre opens post when the header is
            // empty.
            if (i < tempTargetWord.Length)
            {
                if (tempTargetWord[i] == '"')
                {
                    i++;
                }
            }

            int j = i;

            for (j = i; j < tempTargetWord.Length; j++)
            {
                Console.WriteLine(tempTargetWord[j]);
                if (tempTargetWord[j] != '"')
                {
                    postField += (tempTargetWord[j]);
                }
                else
                {
                    break;
                }
            }

            // The backslash \r\n escape becomes a newline only in pre and post.
            preField = preField.Replace("\\r\\n", System.Environment.NewLine);
            postField = postField.Replace("\\r\\n", System.Environment.NewLine);
            Console.WriteLine("Pre:" + preField);
            Console.WriteLine("Header:" + headerField);
            Console.WriteLine("Post:" + postField);
        }

        /// <summary>
        /// Takes everything after Name: as one trimmed parameter: Trim:  abc  gives abc, and a line
        /// that is only Trim: gives an empty string.
        /// </summary>
        private static void SetCommandWith1Parameter(AllocationCommand commandType, string line, ref string commadnParameter)
        {
            int commandFieldLength = (commandType.ToString() + ":").Length;

            if (line.Length > commandFieldLength)
            {
                commadnParameter = line.Substring(commandFieldLength).Trim();
            }
            else
            {
                commadnParameter = "";
            }
        }

        /// <summary>
        /// Reads the bracket form [Name:param] by appending to commadnParameter up to the first ],
        /// so the caller must pass it empty. It then sets commandFieldLength to the whole bracket
        /// length; without a ], the length is left unchanged.
        /// </summary>
        private static void SetCommandWith1Parameter_DELETE(AllocationCommand commandType, string field, ref string commadnParameter, ref int commandFieldLength)
        {
            string commandName = commandType.ToString();
            int quote1 = ("[" + commandName + ":").Length;

            for (int i = quote1; i < field.Length; i++)
            {
                Console.WriteLine(field[i]);
                if (field[i] != ']')
                {
                    commadnParameter += (field[i]);
                }
                else
                {
                    // Counts the opening [Name:, the parameter and the closing ]: [IsTrue:x] gives
                    // 8 + 1 + 1 = 10.
                    commandFieldLength = quote1 + 1 + commadnParameter.Length;
                    return;
                }
            }
        }

        /// <summary>
        /// Performs the same scan as the bracket readers but is fixed to [Omit:, and sets
        /// commandField to Omit only when the closing ] is found.
        /// </summary>
        private static void SetOmitParameter(string field, ref AllocationCommand commandField, ref string commadnParameter, ref int commandFieldLength)
        {
            for (int i = "[Omit:".Length; i < field.Length; i++)
            {
                Console.WriteLine(field[i]);
                if (field[i] != ']')
                {
                    commadnParameter += (field[i]);
                }
                else
                {
                    commandField = AllocationCommand.Omit;
                    // "[Omit:]" counts both the opening [Omit: and the closing ], so
                    // [Omit:京都市,中京区] gives 7 + 7 = 14.
                    commandFieldLength = "[Omit:]".Length + commadnParameter.Length;
                    return;
                }
            }
        }

        /// <summary>
        /// Splits the text after Name: on commas and keeps the first two pieces trimmed. An empty
        /// remainder makes Split return one empty piece, so the first parameter becomes empty and
        /// nothing throws.
        /// </summary>
        private static void SetCommandWith2Parameter(AllocationCommand commandType, string line, ref string commadnParameter, ref string commadnParameter2)
        {
            int commandFieldLength = (commandType.ToString() + ":").Length;

            string parameterString;
            if (line.Length > commandFieldLength)
            {
                parameterString = line.Substring(commandFieldLength).Trim();
            }
            else
            {
                parameterString = "";
            }

            string[] sps = parameterString.Split(',');

            commadnParameter = sps[0].Trim();
            commadnParameter2 = (sps.Length > 1) ? sps[1].Trim() : "";
        }

        /// <summary>
        /// Bracket form of the two-piece split; unlike the line form, the pieces keep their
        /// surrounding spaces.
        /// </summary>
        private static void SetCommandWith2Parameter_DELETE(AllocationCommand commandType, string field, ref string commadnParameter, ref string commadnParameter2, ref int commandFieldLength)
        {
            string commandName = commandType.ToString();
            int quote1 = ("[" + commandName + ":").Length;

            string tempWord = "";

            for (int i = quote1; i < field.Length; i++)
            {
                Console.WriteLine(field[i]);
                if (field[i] != ']')
                {
                    tempWord += (field[i]);
                }
                else
                {
                    string[] sps = tempWord.Split(',');
                    commadnParameter = sps[0];
                    commadnParameter2 = (sps.Length > 1) ? sps[1] : "";

                    // Covers the whole bracket: [Equal:a,b] is 7 + 1 + 3 = 11.
                    commandFieldLength = quote1 + 1 + tempWord.Length;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns three trimmed pieces after Name:. Replace:"&lt;&lt;Value&gt;&gt;",a,b gives
        /// "&lt;&lt;Value&gt;&gt;", a and b, and the quotes are left for the AllocationCommandItem
        /// setter to strip.
        /// </summary>
        private static void SetCommandWith3Parameter(AllocationCommand commandType, string line, ref string commadnParameter, ref string commadnParameter2, ref string commadnParameter3)
        {
            int commandFieldLength = (commandType.ToString() + ":").Length;

            string parameterString;
            if (line.Length > commandFieldLength)
            {
                parameterString = line.Substring(commandFieldLength).Trim();
            }
            else
            {
                parameterString = "";
            }

            string[] sps = parameterString.Split(',');

            commadnParameter = sps[0].Trim();
            commadnParameter2 = (sps.Length > 1) ? sps[1].Trim() : "";
            commadnParameter3 = (sps.Length > 2) ? sps[2].Trim() : "";
        }

        /// <summary>
        /// Bracket form of the three-piece split, used for [RegexReplace:...]; the pieces are not
        /// trimmed, and the length covers the whole bracket.
        /// </summary>
        private static void SetCommandWith3Parameter_DELETE(AllocationCommand commandType, string field, ref string commadnParameter, ref string commadnParameter2, ref string commadnParameter3, ref int commandFieldLength)
        {
            string commandName = commandType.ToString();
            int quote1 = ("[" + commandName + ":").Length;

            string tempWord = "";

            for (int i = quote1; i < field.Length; i++)
            {
                if (field[i] != ']')
                {
                    tempWord += (field[i]);
                }
                else
                {
                    string[] sps = tempWord.Split(',');
                    commadnParameter = sps[0];
                    commadnParameter2 = (sps.Length > 1) ? sps[1] : "";
                    commadnParameter3 = (sps.Length > 2) ? sps[2] : "";

                    commandFieldLength = quote1 + 1 + tempWord.Length;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns four trimmed pieces; anything past the fourth comma is dropped, so
        /// IsTrue:a,b,c,d,e keeps a to d.
        /// </summary>
        private static void SetCommandWith4Parameter(AllocationCommand commandType, string line, ref string commadnParameter, ref string commadnParameter2, ref string commadnParameter3, ref string commadnParameter4)
        {
            int commandFieldLength = (commandType.ToString() + ":").Length;

            string parameterString;
            if (line.Length > commandFieldLength)
            {
                parameterString = line.Substring(commandFieldLength).Trim();
            }
            else
            {
                parameterString = "";
            }

            string[] sps = parameterString.Split(',');

            commadnParameter = sps[0].Trim();
            commadnParameter2 = (sps.Length > 1) ? sps[1].Trim() : "";
            commadnParameter3 = (sps.Length > 2) ? sps[2].Trim() : "";
            commadnParameter4 = (sps.Length > 3) ? sps[3].Trim() : "";
        }

        /// <summary>
        /// Returns five trimmed pieces, with any missing one empty. Equal:Address,,市区町村 gives
        /// Address, an empty second piece and 市区町村 as the third.
        /// </summary>
        private static void SetCommandWith5Parameter(AllocationCommand commandType, string line, ref string commadnParameter, ref string commadnParameter2, ref string commadnParameter3,
            ref string commadnParameter4, ref string commadnParameter5)
        {
            int commandFieldLength = (commandType.ToString() + ":").Length;

            string parameterString;
            if (line.Length > commandFieldLength)
            {
                parameterString = line.Substring(commandFieldLength).Trim();
            }
            else
            {
                parameterString = "";
            }

            string[] sps = parameterString.Split(',');

            commadnParameter = sps[0].Trim();
            commadnParameter2 = (sps.Length > 1) ? sps[1].Trim() : "";
            commadnParameter3 = (sps.Length > 2) ? sps[2].Trim() : "";
            commadnParameter4 = (sps.Length > 3) ? sps[3].Trim() : "";
            commadnParameter5 = (sps.Length > 4) ? sps[4].Trim() : "";
        }

        /// <summary>
        /// Reads [SplitAddress:param] by appending to commadnParameter, so it must start empty. The
        /// length is "[SplitAddress:]" (15) plus the parameter, for example 18 for abc.
        /// </summary>
        private static void SetSplitAddressParameter(string field, ref AllocationCommand commandField, ref string commadnParameter, ref int commandFieldLength)
        {
            for (int i = "[SplitAddress:".Length; i < field.Length; i++)
            {
                Console.WriteLine(field[i]);
                if (field[i] != ']')
                {
                    commadnParameter += (field[i]);
                }
                else
                {
                    commandField = AllocationCommand.SplitAddress;
                    commandFieldLength = "[SplitAddress:]".Length + commadnParameter.Length;
                    return;
                }
            }
        }

        /// <summary>
        /// Matches Male or Female exactly and case-sensitively; anything else, including null,
        /// gives an empty string.
        /// </summary>
        public static string GetGender(string 性別)
        {
            if (性別 == "Male")
            {
                return "男性";
            }
            else if(性別 == "Female")
            {
                return "女性";
            }
            else
            {
                return "";
            }
        }

        public static string[] Get連名姓名(string 連名)
        {
            string t = 連名.Trim().Replace("　", " ");
            string[] ta = new string[2];
            if (t.Contains(" "))
            {
                int i = t.IndexOf(" ");
                ta[0] = t.Substring(0, i);
                // Substring(i) starts at the space itself, and Trim removes it along with any
                // further spaces.
                ta[1] = t.Substring(i).Trim();
            }
            else
            {
                ta[0] = "";
                ta[1] = t;
            }
            return ta;
        }

        /// <summary>
        /// Uses the same split as Get連名姓名, but text with no space goes to the first element and the
        /// second is empty.
        /// </summary>
        public static string[] Get氏名(string 氏名)
        {
            string t = 氏名.Trim().Replace("　", " ");
            string[] ta = new string[2];
            if (t.Contains(" "))
            {
                int i = t.IndexOf(" ");
                ta[0] = t.Substring(0, i);
                ta[1] = t.Substring(i).Trim();
            }
            else
            {
                ta[0] = t;
                ta[1] = "";
            }
            return ta;
        }

        /// <summary>
        /// Treats the last four characters as an integer base and each earlier character as one
        /// slot, numbered base + 1 + its index. Example: 4150012 gives base 12, so 13 出, 14 受 and
        /// 15 出・受. The characters 0, 3, 7 and any unlisted ones add no text but still advance the
        /// numbering.
        /// </summary>
        public static string GetFudemameHistory(string s)
        {
            // bitに格納された値をすべて履歴に
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }

            // Needs at least four characters whose last four parse as an integer. Substring throws
            // on a shorter string, and int.Parse throws on non-numeric text.
            int HistoryNumber = int.Parse(s.Substring(s.Length - 4, 4)) + 1;
            string P = s.Substring(0, s.Length - 4);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < P.Length; i++)
            {
                string a = P.Substring(i, 1);

                switch (a.Length)
                {
                    case 1:
                        switch (a[0])
                        {
                            case '0':
                                break;
                            case '3':
                                break;
                            case '7':
                                break;
                            case '4':
                                sb.Append((HistoryNumber + i).ToString() + " 出  ");
                                break;
                            case '1':
                                sb.Append((HistoryNumber + i).ToString() + " 受  ");
                                break;
                            case '5':
                                sb.Append((HistoryNumber + i).ToString() + " 出・受  ");
                                break;
                            case '8':
                                sb.Append((HistoryNumber + i).ToString() + " 喪出  ");
                                break;
                            case '2':
                                sb.Append((HistoryNumber + i).ToString() + " 喪受  ");
                                break;
                            case 'A':
                                sb.Append((HistoryNumber + i).ToString() + " 喪出・喪受  ");
                                break;
                            case '6':
                                sb.Append((HistoryNumber + i).ToString() + " 出・喪受  ");
                                break;
                            case '9':
                                sb.Append((HistoryNumber + i).ToString() + " 喪出・受  ");
                                break;
                        }
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Wraps data in front and behind only when data is non-empty, so an empty value leaves no
        /// stray prefix or suffix. ("(", "x", ")") gives (x), and ("(", "", ")") gives an empty
        /// string.
        /// </summary>
        public static string GetDataWithFrontBehind(string front, string data, string behind = "")
        {
            if (string.IsNullOrEmpty(data))
            {
                return "";
            }
            else
            {
                return front + data + behind;
            }
        }


    }
}
