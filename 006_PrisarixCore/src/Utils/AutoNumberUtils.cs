/*
 * Generates the next auto number for a table, either from a stored counter or from the largest
 * value already in the table's configured column. GetAutoNumber chooses the strategy from the
 * table's settings. The sequence path holds a shared lock while it increments and saves the
 * table's AutoNumbers row, then zero-pads the value and wraps it in a prefix and suffix with date
 * tokens filled in. The maximum path finds the largest numeric value of the column, optionally
 * limited to values starting with a prefix, then adds one and pads it. Each numbering call opens
 * and disposes its own PrisarixEntities context, and the per-type helpers pick the entity set from
 * the table's InfoType and build Dynamic LINQ expressions from the column name.
 */
using Prisarix.Core.Entity;
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;

namespace Prisarix.Core.Utils
{
    /// <summary>
    /// 自動採番を動的に変更したい時のためのクラス
    /// </summary>
    public class AutoNumberUtils
    {
        /// <summary>
        /// Static, so one lock is shared by every instance; it serializes the read-increment-save
        /// of the sequence counter only among callers in this process, since a C# lock does not
        /// reach other processes or database clients.
        /// </summary>
        private static readonly object AutoNumberLock = new();

        /// <summary>
        /// 自動採番をセットする
        /// </summary>
        /// <param name="context"></param>
        /// <param name="table"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private bool SetAutoNumber(PrisarixEntities context, Table table, int number)
        {
            // Writes the new counter value to the table's first AutoNumbers row through the
            // caller's context and saves at once. Any exception, including First finding no row or
            // SaveChanges failing, becomes a false return rather than propagating, and
            // GetAutoNumberSequence turns that into its own exception.
            try
            {
                context.AutoNumbers.Where(x => x.TableId == table.Id).First().CurrentNumber = number;
                context.SaveChanges();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 特殊文字を日付に変換する
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        private string ReplaceAutoNumberDate(string inputText)
        {
            // Null and empty templates both yield an empty string, so a missing prefix or suffix
            // adds nothing to the number.
            if (string.IsNullOrEmpty(inputText))
            {
                return "";
            }
            // Read once so every token in one template comes from the same instant, in local time.
            DateTime now = DateTime.Now;

            // Doubled braces are swapped for placeholders before the tokens are replaced and
            // restored as single braces afterwards, so they act as an escape: "{{YYYY}}" comes out
            // as the literal "{YYYY}", while "{MM}-{DD}" becomes the two-digit month, a dash and
            // the two-digit day, e.g. day 7 gives "07".
            return inputText
                .Replace("{{", "\0").Replace("}}", "¥u0001")
                .Replace("{YYYY}", now.Year.ToString("0000"))
                .Replace("{MM}", now.Month.ToString("00"))
                .Replace("{DD}", now.Day.ToString("00"))
                .Replace("\0", "{").Replace("¥u0001", "}");
        }

        /// <summary>
        /// 自動採番を取得する
        /// </summary>
        /// <param name="table"></param>
        /// <param name="IsRegisterTiming"></param>
        /// <param name="currentNo"></param>
        /// <returns></returns>
        public string GetAutoNumber(Table table, bool IsRegisterTiming, string currentNo = "")
        {
            // Picks the numbering strategy from the table's AutoNumberUsageType. Only the Maximum
            // strategy reads IsRegisterTiming and currentNo; the sequence path ignores both, and
            // None or any unlisted value gives an empty string.
            string ret;
            switch (table.Ex.AutoNumberSetting.AutoNumberUsageType)
            {
                case AutoNumberUsageTypes.None:
                    ret = "";
                    break;
                case AutoNumberUsageTypes.Sequence:
                    ret = GetAutoNumberSequence(table);
                    break;
                case AutoNumberUsageTypes.Maximum:
                    ret = GetAutoNumberMaximum(table, IsRegisterTiming, currentNo);
                    break;
                default:
                    ret = "";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 順番に採番の処理
        /// 登録タイミングは意味なし。
        /// currentNoはString.emptyが渡ってくる
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private string GetAutoNumberSequence(Table table)
        {
            // Without a configured term there is nothing to number, so no counter value is
            // consumed and an empty string is returned.
            if (table.Ex.AutoNumberSetting.Term == null)
            {
                return "";
            }
            using PrisarixEntities context = new();
            int nowValue;
            // Reading, incrementing and saving stay inside one lock so two callers in this process
            // cannot read the same CurrentNumber and hand out the same number. First throws here,
            // outside SetAutoNumber's catch, if the table has no AutoNumbers row.
            lock (AutoNumberLock)
            {
                nowValue = context.AutoNumbers.Where(x => x.TableId == table.Id).First().CurrentNumber;
                nowValue++;
                // A failed save throws rather than returning a number that the stored counter does
                // not reflect.
                if (!SetAutoNumber(context, table, nowValue))
                {
                    throw new InvalidOperationException("The auto number counter could not be saved.");
                }
            }

            //数値に変換する
            string autoNumberValue = nowValue.ToString();

            // Int terms get the bare counter value, with no zero padding, prefix or suffix.
            if (table.Ex.AutoNumberSetting.Term.TermType == BaseTerm.TermTypes.Int)
            {
                return autoNumberValue;
            }
            //補充
            int digit = table.Ex.AutoNumberSetting.AutoNumberDigit;
            // Left-pads with zeros to AutoNumberDigit: digit 5 and value 42 give "0000042", whose
            // last five characters are "00042". A value already as long as digit or longer, such
            // as 123456, is kept whole, and a digit of zero or below never pads.
            if (autoNumberValue.Length < digit)
            {
                var padded = new string('0', digit) + autoNumberValue;
                autoNumberValue = padded.Substring(padded.Length - digit);
            }
            // Prefix and suffix go through date-token replacement on every call, so a prefix
            // holding {YYYY} follows the current year while the stored counter just keeps
            // incrementing.
            return ReplaceAutoNumberDate(table.Ex.AutoNumberSetting.AutoNumberPrefix) + autoNumberValue + ReplaceAutoNumberDate(table.Ex.AutoNumberSetting.AutoNumberSuffix);
        }

        /// <summary>
        /// 更新して最大値をインクリメントした値を採番する
        /// </summary>
        /// <param name="table"></param>
        /// <param name="IsRegisterTiming"></param>
        /// <param name="currentNo"></param>
        /// <returns></returns>
        private string GetAutoNumberMaximum(Table table, bool IsRegisterTiming, string currentNo)
        {
            //登録時には採番しない設定があって、現在の値があるなら、採番後の値として戻す
            //確定の時に実値を持ったものが来ると*の処理にはいる
            if (IsRegisterTiming && !currentNo.Contains('*'))
            {
                // This also covers the empty default currentNo, which contains no '*' and so comes
                // back as an empty string.
                return currentNo;
            }

            //確定時のセット
            string sakubanValue;
            // At register timing currentNo holds a '*' marking where the number goes. Otherwise a
            // pattern is built from the settings: a bare "*" for Int terms, or the raw
            // AutoNumberPrefix followed by "*" for text terms. Unlike the sequence path, this
            // prefix gets no date-token replacement.
            if (IsRegisterTiming)
            {
                sakubanValue = currentNo;
            }
            else
            {
                if (table.Ex.AutoNumberSetting.Term.TermType == BaseTerm.TermTypes.Int)
                {
                    sakubanValue = "*";
                }
                else
                {
                    sakubanValue = table.Ex.AutoNumberSetting.AutoNumberPrefix + "*";
                }
            }


            int maximumValue = 0;
            var prefix = "";
            // The term name is spliced into Dynamic LINQ expression strings by the helpers, so it
            // must match a property name on the chosen entity type. Term must be non-null here,
            // because this path does not check it.
            var termName = table.Ex.AutoNumberSetting.Term.Name.ToString();

            using PrisarixEntities context = new();

            // A leading '*' means no prefix: the maximum is taken over the whole column, and
            // prefix stays empty so the result is just the padded number.
            if (sakubanValue.StartsWith("*"))
            {
                if (table.Ex.AutoNumberSetting.Term.TermType == BaseTerm.TermTypes.Int)
                {
                    var max = GetMaxInt(table, termName, context);
                    maximumValue = max == null ? 0 : (int)max;
                }
                else
                {
                    // Text terms only consider values made entirely of digits, and the maximum
                    // string found is parsed back to an int.
                    var max = GetMaxText(table, termName, context);
                    maximumValue = max == null ? 0 : int.Parse((string)max);
                }
            }
            else if (sakubanValue.Contains('*'))
            {
                // Only the text before the first '*' is used as the prefix; anything after it is
                // ignored. Example: "AB*" with a stored maximum of "AB0012" gives prefix "AB", and
                // with digit 4 the method returns "AB0013".
                prefix = sakubanValue[..sakubanValue.IndexOf('*')];
                var max = GetMaxTextOfPrefix(table, termName, prefix, context);
                // Substring(prefix.Length) drops the prefix before parsing. This works because the
                // query only matched values made of the prefix followed by digits, so "AB0012"
                // leaves "0012", which parses as 12.
                maximumValue = max == null ? 0 : int.Parse(((string)max).Substring(prefix.Length));
            }

            // A null maximum (no matching value) leaves zero here, so the first number issued is 1
            // before padding.
            maximumValue++;

            var ret = maximumValue.ToString();
            //補充
            int digit = table.Ex.AutoNumberSetting.AutoNumberDigit;
            // Same zero padding as the sequence path: digit 3 turns 7 into "007".
            if (ret.Length < digit)
            {
                var padded = new string('0', digit) + ret;
                ret = padded.Substring(padded.Length - digit);
            }

            // The prefix found before '*' is put back in front. Unlike the sequence path, no
            // suffix is appended.
            return prefix + ret;
        }

        /// <summary>
        /// Maps the table's InfoType to its entity set and keeps only rows whose term column
        /// matches ^[0-9]+$. It returns the dynamic Max of that column as an untyped object, and
        /// callers treat null as zero. An InfoType outside A to Z throws NotSupportedException.
        /// </summary>
        private object GetMaxText(Table table, string termName, PrisarixEntities context)
        {
            return table.InfoType switch
            {
                InfoTypes.A => context.InfoAs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.B => context.InfoBs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.C => context.InfoCs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.D => context.InfoDs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.E => context.InfoEs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.F => context.InfoFs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.G => context.InfoGs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.H => context.InfoHs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.I => context.InfoIs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.J => context.InfoJs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.K => context.InfoKs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.L => context.InfoLs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.M => context.InfoMs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.N => context.InfoNs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.O => context.InfoOs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.P => context.InfoPs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.Q => context.InfoQs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.R => context.InfoRs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.S => context.InfoSs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.T => context.InfoTs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.U => context.InfoUs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.V => context.InfoVs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.W => context.InfoWs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.X => context.InfoXs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.Y => context.InfoYs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                InfoTypes.Z => context.InfoZs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, \"^[0-9]+$\")").Max("x => x." + termName),
                _ => throw new NotSupportedException()
            };
        }

        /// <summary>
        /// Integer counterpart of GetMaxText: takes the Max of the term column over every row of
        /// the set with no filter, and the caller casts a non-null result to int.
        /// </summary>
        private object GetMaxInt(Table table, string termName, PrisarixEntities context)
        {
            return table.InfoType switch
            {
                InfoTypes.A => context.InfoAs.Max("x => x." + termName),
                InfoTypes.B => context.InfoBs.Max("x => x." + termName),
                InfoTypes.C => context.InfoCs.Max("x => x." + termName),
                InfoTypes.D => context.InfoDs.Max("x => x." + termName),
                InfoTypes.E => context.InfoEs.Max("x => x." + termName),
                InfoTypes.F => context.InfoFs.Max("x => x." + termName),
                InfoTypes.G => context.InfoGs.Max("x => x." + termName),
                InfoTypes.H => context.InfoHs.Max("x => x." + termName),
                InfoTypes.I => context.InfoIs.Max("x => x." + termName),
                InfoTypes.J => context.InfoJs.Max("x => x." + termName),
                InfoTypes.K => context.InfoKs.Max("x => x." + termName),
                InfoTypes.L => context.InfoLs.Max("x => x." + termName),
                InfoTypes.M => context.InfoMs.Max("x => x." + termName),
                InfoTypes.N => context.InfoNs.Max("x => x." + termName),
                InfoTypes.O => context.InfoOs.Max("x => x." + termName),
                InfoTypes.P => context.InfoPs.Max("x => x." + termName),
                InfoTypes.Q => context.InfoQs.Max("x => x." + termName),
                InfoTypes.R => context.InfoRs.Max("x => x." + termName),
                InfoTypes.S => context.InfoSs.Max("x => x." + termName),
                InfoTypes.T => context.InfoTs.Max("x => x." + termName),
                InfoTypes.U => context.InfoUs.Max("x => x." + termName),
                InfoTypes.V => context.InfoVs.Max("x => x." + termName),
                InfoTypes.W => context.InfoWs.Max("x => x." + termName),
                InfoTypes.X => context.InfoXs.Max("x => x." + termName),
                InfoTypes.Y => context.InfoYs.Max("x => x." + termName),
                InfoTypes.Z => context.InfoZs.Max("x => x." + termName),
                _ => throw new NotSupportedException()
            };
        }

        /// <summary>
        /// Works like GetMaxText, but the filter requires the column to be the given prefix
        /// followed by one or more digits. It uses the quoted literal from ToPrefixPatternLiteral
        /// so the prefix is matched character for character inside the dynamic expression.
        /// </summary>
        private object GetMaxTextOfPrefix(Table table, string termName, string prefix, PrisarixEntities context)
        {
            var pattern = ToPrefixPatternLiteral(prefix);
            return table.InfoType switch
            {
                InfoTypes.A => context.InfoAs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.B => context.InfoBs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.C => context.InfoCs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.D => context.InfoDs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.E => context.InfoEs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.F => context.InfoFs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.G => context.InfoGs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.H => context.InfoHs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.I => context.InfoIs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.J => context.InfoJs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.K => context.InfoKs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.L => context.InfoLs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.M => context.InfoMs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.N => context.InfoNs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.O => context.InfoOs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.P => context.InfoPs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.Q => context.InfoQs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.R => context.InfoRs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.S => context.InfoSs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.T => context.InfoTs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.U => context.InfoUs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.V => context.InfoVs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.W => context.InfoWs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.X => context.InfoXs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.Y => context.InfoYs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                InfoTypes.Z => context.InfoZs.WhereDynamic(x => $"Regex.IsMatch(x.{termName}, {pattern})").Max("x => x." + termName),
                _ => throw new NotSupportedException()
            };
        }

        /// <summary>
        /// Builds the regex as a string literal for the Dynamic LINQ expression text. Regex.Escape
        /// makes characters such as '.' match only themselves.
        /// </summary>
        private static string ToPrefixPatternLiteral(string prefix)
        {
            var pattern = "^" + Regex.Escape(prefix) + "[0-9]+$";
            // Backslashes are doubled and double quotes escaped so the expression parser reads the
            // pattern back intact. Example: prefix "A.B" escapes to A\.B, so the pattern
            // ^A\.B[0-9]+$ is written as "^A\\.B[0-9]+$" and parsed back to the original.
            return "\"" + pattern.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

    }
}
