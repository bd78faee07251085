/*
 * Static helpers shared by the core: averaging TimeSpan and DateTime values, opening a URL through
 * the shell with per-platform fallbacks, turning settings strings into WPF GridLength, brush and
 * TimeSpan values, and mapping the ExFont enums onto WPF font values. The larger part works on
 * InfoInterface records with numbered Text, Check, Date, Time, Int, Num and Category members.
 * CopyInfo copies all of them, CopyInfoWithoutCollationTerms copies all except those named in a
 * term list, and SetParameter writes one member picked by a TermNames value. GetInfoAZonBaseId
 * reads a Bases row through an EF Core context and returns whichever of its A to Z members the
 * row's Type selects. The only shared state is a read-only GridLengthConverter; every method runs
 * on its arguments alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.EntityFrameworkCore;
using NCalc;
using System.Diagnostics; // 追加
using System.Runtime.InteropServices; // 追加
using Prisarix.Core.Entity; // 共通メソッドのため追加
using Prisarix.Core.ControlProperties;
using System.Xml.Linq;


namespace Prisarix.Core.Utils
{
    /// <summary>
    /// 平均時間を計算するための拡張メソッドを提供します。
    /// </summary>
    public static class CoreUtil
    {
        /// <summary>
        /// 時間を足し合わせて平均値を求めます。
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TimeSpan Mean(this ICollection<TimeSpan> source)
        {
            // Only null is rejected here. An empty collection is accepted and falls through the
            // loop with no iterations, so it yields TimeSpan.Zero without ever dividing by the
            // zero count; the formatting overload below turns that same empty case into an empty
            // string instead.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // _sum holds the whole-tick part of the mean built so far and _remainder the leftover
            // ticks that do not yet make one more whole tick. No total of all the raw ticks is
            // ever formed, so many large durations can be averaged without that total passing
            // long.MaxValue, as a plain add-then-divide would.
            long _sum = 0;
            long _remainder = 0;
            // On an ICollection, LINQ's Count() reads the Count property instead of enumerating.
            // The value is taken once before the loop and used as the divisor for every element.
            var count = source.Count();

            // The collection is walked once. For negative durations C# integer division truncates
            // toward zero and % takes the sign of the dividend, so negative ticks give negative
            // shares and remainders.
            foreach (TimeSpan time in source)
            {
                long ticks = time.Ticks;
                // Each element adds its own ticks divided by count straight into the sum, and its
                // ticks modulo count into the remainder. Trace ticks {10, 11} with count 2: the
                // first element adds 5 to the sum and 0 to the remainder; the second adds 5 more
                // and leaves a remainder of 1.
                _sum += (ticks / count);
                _remainder += ticks % count;
                // The remainder is below count before each step and gains less than count, so it
                // stays under twice count and this line moves at most one whole tick into the sum
                // per element. In the {10, 11} trace the remainder of 1 is below 2, so nothing
                // moves and the sum stays 10.
                _sum += (_remainder / count);
                // Reducing the remainder after each move keeps it below count for the next
                // element, which is what keeps the single-tick bound above true.
                _remainder %= count;
            }

            // Whatever remains in _remainder is dropped, so the result is the exact mean truncated
            // to a whole tick of 100 ns. In the trace, {10, 11} gives 10 ticks, not 10.5.
            return TimeSpan.FromTicks(_sum);
        }

        /// <summary>
        /// 時刻を足し合わせて平均値を求め、指定の書式で文字列にします。
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string DateTimeAverage(this IEnumerable<DateTime> elements, string format)
        {
            // A null sequence gives an empty string rather than an exception. The TimeSpan Mean
            // above takes the other path and throws ArgumentNullException for null.
            if (elements == null)
            {
                return "";
            }

            // The sequence is copied to an array once so that Any, Min and Select below all read
            // the same elements. A deferred query passed in is therefore run only once.
            var list = elements.ToArray();
            // Any on the array is false only when it has no elements. Returning here keeps Min
            // from throwing InvalidOperationException on an empty array.
            if (!list.Any())
            {
                // 中身がない場合は空文字を返します
                return "";
            }

            // 最小値となる日時を起点として取扱います
            var epoch = list.Min();
            // 起点からの秒単位への変換値の一覧を作ります
            var doubles = list.Select(d => (d - epoch).TotalSeconds).ToArray();
            // Offsets from the earliest value are used because DateTime values cannot be added to
            // each other, and every offset is zero or positive. Example: 10:00 and 10:30 on the
            // same day give offsets 0 and 1800 seconds, a sum of 1800, a mean of 900, and a result
            // of 10:15.
            var count = doubles.Length;
            // The offsets are doubles, so the sum and the mean carry floating-point precision
            // rather than exact ticks. DateTime subtraction ignores Kind, and AddSeconds keeps
            // epoch's Kind, so the result takes the Kind of whichever input was the minimum.
            var sum = doubles.Sum();
            // 起点を基準として秒の平均値を足し合わせて平均日時を求めます
            return epoch.AddSeconds(sum / count).ToString(format);
        }

        /// <summary>
        /// Formats the tick-averaged mean of the collection. Null or empty input gives an empty
        /// string, where the unformatted overload would throw for null or return zero for empty.
        /// The format goes to TimeSpan.ToString, whose custom formats need literal characters
        /// escaped, as in hh\:mm; a format it cannot use raises FormatException.
        /// </summary>
        public static string Mean(this ICollection<TimeSpan> source, string format)
        {
            // The null test must come first: with ||, Count() is never evaluated on a null
            // reference.
            if(source == null || source.Count() == 0)
                return "";

            // Calls the unformatted overload directly, which at this point always receives a
            // non-empty, non-null collection.
            return Mean(source).ToString(format);
        }

        #region Url.cs
        /// <summary>
        /// urlからブラウザを開きます。
        /// </summary>
        /// <param name="url">開きたいurl</param>
        public static void OpenBrowser(string url)
        {
            // The first attempt gives the URL to the operating system shell with UseShellExecute,
            // so the registered default handler opens it. Any exception from that start moves
            // control to the platform checks below.
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch
            {
                // Only the current operating system decides which fallback runs. An exception
                // raised inside a fallback is not caught here and reaches the caller.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // cmd treats ^ & | < > and the double quote as syntax, so each one gets a
                    // caret escape before the URL reaches start. The caret itself is doubled
                    // first; doubling it later would also double the carets just added for the
                    // other characters. Example: a query part a=1&b=2 becomes a=1^&b=2, so cmd
                    // passes the ampersand on instead of splitting the command at it.
                    url = url.Replace("^", "^^").Replace("&", "^&").Replace("|", "^|").Replace("<", "^<").Replace(">", "^>").Replace("\"", "^\"");
                    // The escaped URL is appended after start with no quoting around it, and
                    // CreateNoWindow keeps a console window from appearing while cmd runs.
                    Process.Start(new ProcessStartInfo("cmd", "/c start " + url) { CreateNoWindow = true });
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    // On Linux the URL is given as the argument to xdg-open, which opens it with
                    // the desktop's configured handler.
                    Process.Start("xdg-open", url);
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    // On macOS the URL is given as the argument to the open command.
                    Process.Start("open", url);
                }
                else
                {
                    // On any other platform the exception from the shell-execute attempt is
                    // rethrown with its original stack trace.
                    throw;
                }
            }
        }
        #endregion Url.cs
        /// <summary>
        /// A single converter, created when the class is first initialised and never replaced,
        /// serves every GetGridLengthFromString call.
        /// </summary>
        private static readonly GridLengthConverter converter = new GridLengthConverter();

        /// <summary>
        /// プロパティファイルで指定した文字列が規定の値の場合にはそれを返却。
        /// </summary>
        /// <param name="girdLengthString">Formのプロパティファイルから取得した文字列</param>
        /// <returns>指定された文字列に対応するGridLengthの値</returns>
        public static GridLength GetGridLengthFromString(string girdLengthString)
        {
            // The accepted text is whatever GridLengthConverter understands: Auto, * or 2* for
            // star sizing, and a plain number for pixels. For example, "120" gives a 120-pixel
            // length and "3*" a star length with weight 3.
            try
            {
                // Null and empty strings give the default GridLength without calling the converter
                // at all.
                if (string.IsNullOrEmpty(girdLengthString))
                {
                    return default;
                }
                else
                {
                    // ConvertFromString returns object, so the result is cast back to the
                    // GridLength struct.
                    GridLength obj = (GridLength)converter.ConvertFromString(girdLengthString);
                    return obj;
                }
            }
            catch (System.Exception)
            {
                // Any conversion failure, such as text the converter rejects, also returns
                // default. A caller therefore cannot tell an empty setting from a malformed one by
                // the result alone.
                return default;
            }
        }

        /// <summary>
        /// プロパティファイルで指定した文字列が規定の値の場合にはそれを返却。
        /// </summary>
        /// <param name="brushString">Formのプロパティファイルから取得した文字列</param>
        /// <returns>指定された文字列に対応するSolidColorBrushの値</returns>
        public static SolidColorBrush GetBrushFromString(string brushString)
        {
            // The string is passed unchanged to Globals.GetSolidColorBrush and its result
            // returned. This wrapper adds no null, empty or error handling of its own, so how odd
            // input is treated depends on that method.
            return Prisarix.Core.Setting.Globals.GetSolidColorBrush(brushString);
        }
        /// <summary>
        /// プロパティファイルで指定した文字列が規定の値の場合にはそれを返却。
        /// </summary>
        /// <param name="value">Formのプロパティファイルから取得した文字列</param>
        /// <returns>指定された文字列に対応するTimeSpan値の値</returns>
        public static TimeSpan? GetTimeSpanFromString(string value)
        {
            // Null or empty gives null, so callers can read a missing setting as "no value" rather
            // than as TimeSpan.Zero.
            if (string.IsNullOrEmpty(value)) return null;

            // TryParse uses the current culture and never throws; text it rejects also gives null.
            // Examples: "01:30:00" is one hour thirty minutes, "1.02:00:00" is one day two hours,
            // and a bare integer such as "12" is read as twelve days, not hours.
            if (TimeSpan.TryParse(value, out TimeSpan span))
                return span;
            else
                return null;
        }

        /// <summary>
        /// 文字サイズの比率を表す列挙体から比率値へ変換。
        /// </summary>
        /// <param name="exFontStretch">文字サイズの比率</param>
        /// <returns>指定された文字サイズの比率値</returns>
        public static FontStretch ConvertExFontStretch(ExFontStretches exFontStretch)
        {
            // Each of the ten ExFontStretches members maps to the WPF FontStretches value of the
            // same name. Any other value, such as an integer cast to the enum that matches no
            // member, reaches default and throws.
            switch (exFontStretch)
            {
                case ExFontStretches.UltraCondensed:
                    return FontStretches.UltraCondensed;
                case ExFontStretches.ExtraCondensed:
                    return FontStretches.ExtraCondensed;
                case ExFontStretches.Condensed:
                    return FontStretches.Condensed;
                case ExFontStretches.SemiCondensed:
                    return FontStretches.SemiCondensed;
                // WPF defines Normal and Medium stretch as the same value, so these two cases give
                // equal FontStretch results even though the enum members differ.
                case ExFontStretches.Normal:
                    return FontStretches.Normal;
                case ExFontStretches.Medium:
                    return FontStretches.Medium;
                case ExFontStretches.SemiExpanded:
                    return FontStretches.SemiExpanded;
                case ExFontStretches.Expanded:
                    return FontStretches.Expanded;
                case ExFontStretches.ExtraExpanded:
                    return FontStretches.ExtraExpanded;
                case ExFontStretches.UltraExpanded:
                    return FontStretches.UltraExpanded;
                default:
                    // A plain Exception with no message is thrown, so a caller cannot catch this
                    // case by a narrower type. A member added to ExFontStretches without its own
                    // case will end up here.
                    throw new Exception();
            }
        }

        /// <summary>
        /// 文字のスタイルの比率を表す列挙体からスタイルへ変換。
        /// </summary>
        /// <param name="fontStyle">文字のスタイルの比率</param>
        /// <returns>指定された文字のスタイル値</returns>
        public static FontStyle ConvertExFontStyle(ExFontStyles fontStyle)
        {
            // The three ExFontStyles members map to their WPF FontStyles counterparts. Any other
            // value falls to default and throws a plain Exception.
            switch (fontStyle)
            {
                case ExFontStyles.Normal:
                    return FontStyles.Normal;
                case ExFontStyles.Italic:
                    return FontStyles.Italic;
                case ExFontStyles.Oblique:
                    return FontStyles.Oblique;
                default:
                    // Same failure rule as the stretch converter: an unmatched value gives a plain
                    // Exception with no message.
                    throw new Exception();
            }
        }

        /// <summary>
        /// 文字の太さを表す列挙体から太さへ変換。
        /// </summary>
        /// <param name="fontWeight">文字の太さの比率</param>
        /// <returns>指定された文字の太さの値</returns>
        public static FontWeight ConvertExFontWeight(ExFontWeights fontWeight)
        {
            // Each of the sixteen ExFontWeights members maps to the same-named WPF FontWeights
            // value. WPF gives several of these names the same numeric weight, so ExtraLight and
            // UltraLight, Normal and Regular, DemiBold and SemiBold, ExtraBold and UltraBold,
            // Black and Heavy, and ExtraBlack and UltraBlack each return equal FontWeight values.
            switch (fontWeight)
            {
                case ExFontWeights.Thin:
                    return FontWeights.Thin;
                case ExFontWeights.ExtraLight:
                    return FontWeights.ExtraLight;
                case ExFontWeights.UltraLight:
                    return FontWeights.UltraLight;
                case ExFontWeights.Light:
                    return FontWeights.Light;
                case ExFontWeights.Normal:
                    return FontWeights.Normal;
                case ExFontWeights.Regular:
                    return FontWeights.Regular;
                case ExFontWeights.Medium:
                    return FontWeights.Medium;
                case ExFontWeights.DemiBold:
                    return FontWeights.DemiBold;
                case ExFontWeights.SemiBold:
                    return FontWeights.SemiBold;
                case ExFontWeights.Bold:
                    return FontWeights.Bold;
                case ExFontWeights.ExtraBold:
                    return FontWeights.ExtraBold;
                case ExFontWeights.UltraBold:
                    return FontWeights.UltraBold;
                case ExFontWeights.Black:
                    return FontWeights.Black;
                case ExFontWeights.Heavy:
                    return FontWeights.Heavy;
                case ExFontWeights.ExtraBlack:
                    return FontWeights.ExtraBlack;
                case ExFontWeights.UltraBlack:
                    return FontWeights.UltraBlack;
                default:
                    // Values outside the sixteen members throw a plain Exception with no message,
                    // as in the other two font converters.
                    throw new Exception();
            }
        }

        /// <summary>
        /// コピー処理を行います。
        /// </summary>
        public static void CopyInfo(InfoInterface source, ref InfoInterface copy)
        {
            // Copies from source into copy in a fixed order: Text1 to Text100, Check1 to Check20,
            // Date, Time, Int and Num 1 to 20, Period1, then Category1Id to Category20Id. Only
            // members named here are written; anything else on copy keeps its value. copy is
            // passed by ref but never reassigned, so only the object it points to changes. A null
            // source or copy fails on this first line before any member is written.
            copy.Text1 = source.Text1;
            copy.Text2 = source.Text2;
            copy.Text3 = source.Text3;
            copy.Text4 = source.Text4;
            copy.Text5 = source.Text5;
            copy.Text6 = source.Text6;
            copy.Text7 = source.Text7;
            copy.Text8 = source.Text8;
            copy.Text9 = source.Text9;
            copy.Text10 = source.Text10;
            copy.Text11 = source.Text11;
            copy.Text12 = source.Text12;
            copy.Text13 = source.Text13;
            copy.Text14 = source.Text14;
            copy.Text15 = source.Text15;
            copy.Text16 = source.Text16;
            copy.Text17 = source.Text17;
            copy.Text18 = source.Text18;
            copy.Text19 = source.Text19;
            copy.Text20 = source.Text20;
            copy.Text21 = source.Text21;
            copy.Text22 = source.Text22;
            copy.Text23 = source.Text23;
            copy.Text24 = source.Text24;
            copy.Text25 = source.Text25;
            copy.Text26 = source.Text26;
            copy.Text27 = source.Text27;
            copy.Text28 = source.Text28;
            copy.Text29 = source.Text29;
            copy.Text30 = source.Text30;
            copy.Text31 = source.Text31;
            copy.Text32 = source.Text32;
            copy.Text33 = source.Text33;
            copy.Text34 = source.Text34;
            copy.Text35 = source.Text35;
            copy.Text36 = source.Text36;
            copy.Text37 = source.Text37;
            copy.Text38 = source.Text38;
            copy.Text39 = source.Text39;
            copy.Text40 = source.Text40;
            copy.Text41 = source.Text41;
            copy.Text42 = source.Text42;
            copy.Text43 = source.Text43;
            copy.Text44 = source.Text44;
            copy.Text45 = source.Text45;
            copy.Text46 = source.Text46;
            copy.Text47 = source.Text47;
            copy.Text48 = source.Text48;
            copy.Text49 = source.Text49;
            copy.Text50 = source.Text50;
            copy.Text51 = source.Text51;
            copy.Text52 = source.Text52;
            copy.Text53 = source.Text53;
            copy.Text54 = source.Text54;
            copy.Text55 = source.Text55;
            copy.Text56 = source.Text56;
            copy.Text57 = source.Text57;
            copy.Text58 = source.Text58;
            copy.Text59 = source.Text59;
            copy.Text60 = source.Text60;
            copy.Text61 = source.Text61;
            copy.Text62 = source.Text62;
            copy.Text63 = source.Text63;
            copy.Text64 = source.Text64;
            copy.Text65 = source.Text65;
            copy.Text66 = source.Text66;
            copy.Text67 = source.Text67;
            copy.Text68 = source.Text68;
            copy.Text69 = source.Text69;
            copy.Text70 = source.Text70;
            copy.Text71 = source.Text71;
            copy.Text72 = source.Text72;
            copy.Text73 = source.Text73;
            copy.Text74 = source.Text74;
            copy.Text75 = source.Text75;
            copy.Text76 = source.Text76;
            copy.Text77 = source.Text77;
            copy.Text78 = source.Text78;
            copy.Text79 = source.Text79;
            copy.Text80 = source.Text80;
            copy.Text81 = source.Text81;
            copy.Text82 = source.Text82;
            copy.Text83 = source.Text83;
            copy.Text84 = source.Text84;
            copy.Text85 = source.Text85;
            copy.Text86 = source.Text86;
            copy.Text87 = source.Text87;
            copy.Text88 = source.Text88;
            copy.Text89 = source.Text89;
            copy.Text90 = source.Text90;
            copy.Text91 = source.Text91;
            copy.Text92 = source.Text92;
            copy.Text93 = source.Text93;
            copy.Text94 = source.Text94;
            copy.Text95 = source.Text95;
            copy.Text96 = source.Text96;
            copy.Text97 = source.Text97;
            copy.Text98 = source.Text98;
            copy.Text99 = source.Text99;
            copy.Text100 = source.Text100;
            // The twenty Check flags follow the hundred text members. Each is a plain assignment,
            // like every group after it.
            copy.Check1 = source.Check1;
            copy.Check2 = source.Check2;
            copy.Check3 = source.Check3;
            copy.Check4 = source.Check4;
            copy.Check5 = source.Check5;
            copy.Check6 = source.Check6;
            copy.Check7 = source.Check7;
            copy.Check8 = source.Check8;
            copy.Check9 = source.Check9;
            copy.Check10 = source.Check10;
            copy.Check11 = source.Check11;
            copy.Check12 = source.Check12;
            copy.Check13 = source.Check13;
            copy.Check14 = source.Check14;
            copy.Check15 = source.Check15;
            copy.Check16 = source.Check16;
            copy.Check17 = source.Check17;
            copy.Check18 = source.Check18;
            copy.Check19 = source.Check19;
            copy.Check20 = source.Check20;
            // Date values are assigned as they are. This method does no conversion, rounding or
            // validation on any member it copies.
            copy.Date1 = source.Date1;
            copy.Date2 = source.Date2;
            copy.Date3 = source.Date3;
            copy.Date4 = source.Date4;
            copy.Date5 = source.Date5;
            copy.Date6 = source.Date6;
            copy.Date7 = source.Date7;
            copy.Date8 = source.Date8;
            copy.Date9 = source.Date9;
            copy.Date10 = source.Date10;
            copy.Date11 = source.Date11;
            copy.Date12 = source.Date12;
            copy.Date13 = source.Date13;
            copy.Date14 = source.Date14;
            copy.Date15 = source.Date15;
            copy.Date16 = source.Date16;
            copy.Date17 = source.Date17;
            copy.Date18 = source.Date18;
            copy.Date19 = source.Date19;
            copy.Date20 = source.Date20;
            // Time1 to Time20 are copied the same way. An empty Time value in source becomes empty
            // in copy as well, because the assignment is unconditional.
            copy.Time1 = source.Time1;
            copy.Time2 = source.Time2;
            copy.Time3 = source.Time3;
            copy.Time4 = source.Time4;
            copy.Time5 = source.Time5;
            copy.Time6 = source.Time6;
            copy.Time7 = source.Time7;
            copy.Time8 = source.Time8;
            copy.Time9 = source.Time9;
            copy.Time10 = source.Time10;
            copy.Time11 = source.Time11;
            copy.Time12 = source.Time12;
            copy.Time13 = source.Time13;
            copy.Time14 = source.Time14;
            copy.Time15 = source.Time15;
            copy.Time16 = source.Time16;
            copy.Time17 = source.Time17;
            copy.Time18 = source.Time18;
            copy.Time19 = source.Time19;
            copy.Time20 = source.Time20;
            // Int1 to Int20 follow. Unlike CopyInfoWithoutCollationTerms, this method consults no
            // term list, so every member listed is overwritten on every call.
            copy.Int1 = source.Int1;
            copy.Int2 = source.Int2;
            copy.Int3 = source.Int3;
            copy.Int4 = source.Int4;
            copy.Int5 = source.Int5;
            copy.Int6 = source.Int6;
            copy.Int7 = source.Int7;
            copy.Int8 = source.Int8;
            copy.Int9 = source.Int9;
            copy.Int10 = source.Int10;
            copy.Int11 = source.Int11;
            copy.Int12 = source.Int12;
            copy.Int13 = source.Int13;
            copy.Int14 = source.Int14;
            copy.Int15 = source.Int15;
            copy.Int16 = source.Int16;
            copy.Int17 = source.Int17;
            copy.Int18 = source.Int18;
            copy.Int19 = source.Int19;
            copy.Int20 = source.Int20;
            // Num1 to Num20 are the last numbered value group before the lone Period1 member.
            copy.Num1 = source.Num1;
            copy.Num2 = source.Num2;
            copy.Num3 = source.Num3;
            copy.Num4 = source.Num4;
            copy.Num5 = source.Num5;
            copy.Num6 = source.Num6;
            copy.Num7 = source.Num7;
            copy.Num8 = source.Num8;
            copy.Num9 = source.Num9;
            copy.Num10 = source.Num10;
            copy.Num11 = source.Num11;
            copy.Num12 = source.Num12;
            copy.Num13 = source.Num13;
            copy.Num14 = source.Num14;
            copy.Num15 = source.Num15;
            copy.Num16 = source.Num16;
            copy.Num17 = source.Num17;
            copy.Num18 = source.Num18;
            copy.Num19 = source.Num19;
            copy.Num20 = source.Num20;
            // Period1 is a single member with no numbered siblings. It is copied here between the
            // Num and Category groups, and it is the one member this method writes that
            // CopyInfoWithoutCollationTerms does not.
            copy.Period1 = source.Period1;
            // Categories are copied through their Id members only; this method names no other
            // category member.
            copy.Category1Id = source.Category1Id;
            copy.Category2Id = source.Category2Id;
            copy.Category3Id = source.Category3Id;
            copy.Category4Id = source.Category4Id;
            copy.Category5Id = source.Category5Id;
            copy.Category6Id = source.Category6Id;
            copy.Category7Id = source.Category7Id;
            copy.Category8Id = source.Category8Id;
            copy.Category9Id = source.Category9Id;
            copy.Category10Id = source.Category10Id;
            copy.Category11Id = source.Category11Id;
            copy.Category12Id = source.Category12Id;
            copy.Category13Id = source.Category13Id;
            copy.Category14Id = source.Category14Id;
            copy.Category15Id = source.Category15Id;
            copy.Category16Id = source.Category16Id;
            copy.Category17Id = source.Category17Id;
            copy.Category18Id = source.Category18Id;
            copy.Category19Id = source.Category19Id;
            copy.Category20Id = source.Category20Id;
        }


        /// <summary>
        /// コピー処理を行います。ただし、分類項目は除外します。
        /// </summary>
        public static void CopyInfoWithoutCollationTerms(InfoInterface source, List<BaseTerm.Term> termList, ref InfoInterface copy)
        {
            // Each member is copied only when no entry in termList has the matching TermNames
            // value; a member that is named keeps copy's current value. Example: with terms named
            // Text3 and Category2, copy keeps its own Text3 and Category2Id while every other
            // member here takes source's value. An empty list copies everything handled here, and
            // a null list throws ArgumentNullException from Any on this first check.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text1))
            {
                copy.Text1 = source.Text1;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text2))
            {
                copy.Text2 = source.Text2;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text3))
            {
                copy.Text3 = source.Text3;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text4))
            {
                copy.Text4 = source.Text4;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text5))
            {
                copy.Text5 = source.Text5;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text6))
            {
                copy.Text6 = source.Text6;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text7))
            {
                copy.Text7 = source.Text7;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text8))
            {
                copy.Text8 = source.Text8;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text9))
            {
                copy.Text9 = source.Text9;
            }
            // Each Any call scans termList from its start, so one call makes 220 scans, one per
            // member checked. Duplicate names in the list change nothing, since a single match is
            // enough to skip the member.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text10))
            {
                copy.Text10 = source.Text10;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text11))
            {
                copy.Text11 = source.Text11;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text12))
            {
                copy.Text12 = source.Text12;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text13))
            {
                copy.Text13 = source.Text13;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text14))
            {
                copy.Text14 = source.Text14;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text15))
            {
                copy.Text15 = source.Text15;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text16))
            {
                copy.Text16 = source.Text16;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text17))
            {
                copy.Text17 = source.Text17;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text18))
            {
                copy.Text18 = source.Text18;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text19))
            {
                copy.Text19 = source.Text19;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text20))
            {
                copy.Text20 = source.Text20;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text21))
            {
                copy.Text21 = source.Text21;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text22))
            {
                copy.Text22 = source.Text22;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text23))
            {
                copy.Text23 = source.Text23;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text24))
            {
                copy.Text24 = source.Text24;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text25))
            {
                copy.Text25 = source.Text25;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text26))
            {
                copy.Text26 = source.Text26;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text27))
            {
                copy.Text27 = source.Text27;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text28))
            {
                copy.Text28 = source.Text28;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text29))
            {
                copy.Text29 = source.Text29;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text30))
            {
                copy.Text30 = source.Text30;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text31))
            {
                copy.Text31 = source.Text31;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text32))
            {
                copy.Text32 = source.Text32;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text33))
            {
                copy.Text33 = source.Text33;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text34))
            {
                copy.Text34 = source.Text34;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text35))
            {
                copy.Text35 = source.Text35;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text36))
            {
                copy.Text36 = source.Text36;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text37))
            {
                copy.Text37 = source.Text37;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text38))
            {
                copy.Text38 = source.Text38;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text39))
            {
                copy.Text39 = source.Text39;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text40))
            {
                copy.Text40 = source.Text40;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text41))
            {
                copy.Text41 = source.Text41;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text42))
            {
                copy.Text42 = source.Text42;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text43))
            {
                copy.Text43 = source.Text43;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text44))
            {
                copy.Text44 = source.Text44;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text45))
            {
                copy.Text45 = source.Text45;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text46))
            {
                copy.Text46 = source.Text46;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text47))
            {
                copy.Text47 = source.Text47;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text48))
            {
                copy.Text48 = source.Text48;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text49))
            {
                copy.Text49 = source.Text49;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text50))
            {
                copy.Text50 = source.Text50;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text51))
            {
                copy.Text51 = source.Text51;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text52))
            {
                copy.Text52 = source.Text52;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text53))
            {
                copy.Text53 = source.Text53;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text54))
            {
                copy.Text54 = source.Text54;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text55))
            {
                copy.Text55 = source.Text55;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text56))
            {
                copy.Text56 = source.Text56;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text57))
            {
                copy.Text57 = source.Text57;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text58))
            {
                copy.Text58 = source.Text58;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text59))
            {
                copy.Text59 = source.Text59;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text60))
            {
                copy.Text60 = source.Text60;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text61))
            {
                copy.Text61 = source.Text61;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text62))
            {
                copy.Text62 = source.Text62;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text63))
            {
                copy.Text63 = source.Text63;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text64))
            {
                copy.Text64 = source.Text64;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text65))
            {
                copy.Text65 = source.Text65;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text66))
            {
                copy.Text66 = source.Text66;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text67))
            {
                copy.Text67 = source.Text67;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text68))
            {
                copy.Text68 = source.Text68;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text69))
            {
                copy.Text69 = source.Text69;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text70))
            {
                copy.Text70 = source.Text70;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text71))
            {
                copy.Text71 = source.Text71;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text72))
            {
                copy.Text72 = source.Text72;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text73))
            {
                copy.Text73 = source.Text73;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text74))
            {
                copy.Text74 = source.Text74;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text75))
            {
                copy.Text75 = source.Text75;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text76))
            {
                copy.Text76 = source.Text76;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text77))
            {
                copy.Text77 = source.Text77;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text78))
            {
                copy.Text78 = source.Text78;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text79))
            {
                copy.Text79 = source.Text79;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text80))
            {
                copy.Text80 = source.Text80;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text81))
            {
                copy.Text81 = source.Text81;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text82))
            {
                copy.Text82 = source.Text82;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text83))
            {
                copy.Text83 = source.Text83;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text84))
            {
                copy.Text84 = source.Text84;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text85))
            {
                copy.Text85 = source.Text85;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text86))
            {
                copy.Text86 = source.Text86;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text87))
            {
                copy.Text87 = source.Text87;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text88))
            {
                copy.Text88 = source.Text88;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text89))
            {
                copy.Text89 = source.Text89;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text90))
            {
                copy.Text90 = source.Text90;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text91))
            {
                copy.Text91 = source.Text91;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text92))
            {
                copy.Text92 = source.Text92;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text93))
            {
                copy.Text93 = source.Text93;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text94))
            {
                copy.Text94 = source.Text94;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text95))
            {
                copy.Text95 = source.Text95;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text96))
            {
                copy.Text96 = source.Text96;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text97))
            {
                copy.Text97 = source.Text97;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text98))
            {
                copy.Text98 = source.Text98;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text99))
            {
                copy.Text99 = source.Text99;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Text100))
            {
                copy.Text100 = source.Text100;
            }
            // The Check flags are checked against the Check1 to Check20 term names, in the same
            // way as the text members.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check1))
            {
                copy.Check1 = source.Check1;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check2))
            {
                copy.Check2 = source.Check2;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check3))
            {
                copy.Check3 = source.Check3;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check4))
            {
                copy.Check4 = source.Check4;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check5))
            {
                copy.Check5 = source.Check5;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check6))
            {
                copy.Check6 = source.Check6;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check7))
            {
                copy.Check7 = source.Check7;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check8))
            {
                copy.Check8 = source.Check8;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check9))
            {
                copy.Check9 = source.Check9;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check10))
            {
                copy.Check10 = source.Check10;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check11))
            {
                copy.Check11 = source.Check11;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check12))
            {
                copy.Check12 = source.Check12;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check13))
            {
                copy.Check13 = source.Check13;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check14))
            {
                copy.Check14 = source.Check14;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check15))
            {
                copy.Check15 = source.Check15;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check16))
            {
                copy.Check16 = source.Check16;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check17))
            {
                copy.Check17 = source.Check17;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check18))
            {
                copy.Check18 = source.Check18;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check19))
            {
                copy.Check19 = source.Check19;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Check20))
            {
                copy.Check20 = source.Check20;
            }
            // Date1 to Date20 use the Date term names. A skipped date leaves copy's own date in
            // place, not an empty value.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date1))
            {
                copy.Date1 = source.Date1;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date2))
            {
                copy.Date2 = source.Date2;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date3))
            {
                copy.Date3 = source.Date3;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date4))
            {
                copy.Date4 = source.Date4;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date5))
            {
                copy.Date5 = source.Date5;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date6))
            {
                copy.Date6 = source.Date6;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date7))
            {
                copy.Date7 = source.Date7;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date8))
            {
                copy.Date8 = source.Date8;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date9))
            {
                copy.Date9 = source.Date9;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date10))
            {
                copy.Date10 = source.Date10;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date11))
            {
                copy.Date11 = source.Date11;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date12))
            {
                copy.Date12 = source.Date12;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date13))
            {
                copy.Date13 = source.Date13;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date14))
            {
                copy.Date14 = source.Date14;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date15))
            {
                copy.Date15 = source.Date15;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date16))
            {
                copy.Date16 = source.Date16;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date17))
            {
                copy.Date17 = source.Date17;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date18))
            {
                copy.Date18 = source.Date18;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date19))
            {
                copy.Date19 = source.Date19;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Date20))
            {
                copy.Date20 = source.Date20;
            }
            // The Time group follows the same pattern with the Time1 to Time20 term names.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time1))
            {
                copy.Time1 = source.Time1;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time2))
            {
                copy.Time2 = source.Time2;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time3))
            {
                copy.Time3 = source.Time3;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time4))
            {
                copy.Time4 = source.Time4;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time5))
            {
                copy.Time5 = source.Time5;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time6))
            {
                copy.Time6 = source.Time6;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time7))
            {
                copy.Time7 = source.Time7;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time8))
            {
                copy.Time8 = source.Time8;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time9))
            {
                copy.Time9 = source.Time9;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time10))
            {
                copy.Time10 = source.Time10;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time11))
            {
                copy.Time11 = source.Time11;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time12))
            {
                copy.Time12 = source.Time12;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time13))
            {
                copy.Time13 = source.Time13;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time14))
            {
                copy.Time14 = source.Time14;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time15))
            {
                copy.Time15 = source.Time15;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time16))
            {
                copy.Time16 = source.Time16;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time17))
            {
                copy.Time17 = source.Time17;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time18))
            {
                copy.Time18 = source.Time18;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time19))
            {
                copy.Time19 = source.Time19;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Time20))
            {
                copy.Time20 = source.Time20;
            }
            // Int1 to Int20 are checked against the Int term names.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int1))
            {
                copy.Int1 = source.Int1;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int2))
            {
                copy.Int2 = source.Int2;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int3))
            {
                copy.Int3 = source.Int3;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int4))
            {
                copy.Int4 = source.Int4;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int5))
            {
                copy.Int5 = source.Int5;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int6))
            {
                copy.Int6 = source.Int6;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int7))
            {
                copy.Int7 = source.Int7;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int8))
            {
                copy.Int8 = source.Int8;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int9))
            {
                copy.Int9 = source.Int9;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int10))
            {
                copy.Int10 = source.Int10;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int11))
            {
                copy.Int11 = source.Int11;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int12))
            {
                copy.Int12 = source.Int12;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int13))
            {
                copy.Int13 = source.Int13;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int14))
            {
                copy.Int14 = source.Int14;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int15))
            {
                copy.Int15 = source.Int15;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int16))
            {
                copy.Int16 = source.Int16;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int17))
            {
                copy.Int17 = source.Int17;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int18))
            {
                copy.Int18 = source.Int18;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int19))
            {
                copy.Int19 = source.Int19;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Int20))
            {
                copy.Int20 = source.Int20;
            }
            // Num1 to Num20 are checked against the Num term names. This group is followed
            // directly by the categories, with no Period1 step between them.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num1))
            {
                copy.Num1 = source.Num1;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num2))
            {
                copy.Num2 = source.Num2;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num3))
            {
                copy.Num3 = source.Num3;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num4))
            {
                copy.Num4 = source.Num4;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num5))
            {
                copy.Num5 = source.Num5;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num6))
            {
                copy.Num6 = source.Num6;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num7))
            {
                copy.Num7 = source.Num7;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num8))
            {
                copy.Num8 = source.Num8;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num9))
            {
                copy.Num9 = source.Num9;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num10))
            {
                copy.Num10 = source.Num10;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num11))
            {
                copy.Num11 = source.Num11;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num12))
            {
                copy.Num12 = source.Num12;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num13))
            {
                copy.Num13 = source.Num13;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num14))
            {
                copy.Num14 = source.Num14;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num15))
            {
                copy.Num15 = source.Num15;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num16))
            {
                copy.Num16 = source.Num16;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num17))
            {
                copy.Num17 = source.Num17;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num18))
            {
                copy.Num18 = source.Num18;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num19))
            {
                copy.Num19 = source.Num19;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Num20))
            {
                copy.Num20 = source.Num20;
            }
            // Category term names have no Id suffix, while the member written does: an entry named
            // Category5 protects Category5Id.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category1))
            {
                copy.Category1Id = source.Category1Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category2))
            {
                copy.Category2Id = source.Category2Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category3))
            {
                copy.Category3Id = source.Category3Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category4))
            {
                copy.Category4Id = source.Category4Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category5))
            {
                copy.Category5Id = source.Category5Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category6))
            {
                copy.Category6Id = source.Category6Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category7))
            {
                copy.Category7Id = source.Category7Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category8))
            {
                copy.Category8Id = source.Category8Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category9))
            {
                copy.Category9Id = source.Category9Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category10))
            {
                copy.Category10Id = source.Category10Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category11))
            {
                copy.Category11Id = source.Category11Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category12))
            {
                copy.Category12Id = source.Category12Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category13))
            {
                copy.Category13Id = source.Category13Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category14))
            {
                copy.Category14Id = source.Category14Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category15))
            {
                copy.Category15Id = source.Category15Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category16))
            {
                copy.Category16Id = source.Category16Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category17))
            {
                copy.Category17Id = source.Category17Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category18))
            {
                copy.Category18Id = source.Category18Id;
            }
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category19))
            {
                copy.Category19Id = source.Category19Id;
            }
            // This is the last member handled. Period1, which CopyInfo assigns, has no step here,
            // so copy's Period1 is never changed by this method.
            if (!termList.Any(x => x.Name == BaseTerm.TermNames.Category20))
            {
                copy.Category20Id = source.Category20Id;
            }
        }

        /// <summary>
        /// 用語オブジェクトにパラメータを設定します。
        /// </summary>
        public static void SetParameter(BaseTerm.Term term, InfoInterface source, object para)
        {
            // Only term.Name is read and forwarded to the name-based overload. A null term fails
            // here with NullReferenceException before source is touched.
            SetParameter(term.Name, source, para);
        }

        /// <summary>
        /// 用語名に対して情報を設定します。
        /// </summary>
        public static void SetParameter(BaseTerm.TermNames termName, InfoInterface source, object para)
        {
            // Writes para into the member of source chosen by termName; despite its name, source
            // is the object being modified. para must be exactly the expected type: string for
            // Text, decimal for Num, int for Int and Category, bool for Check, DateTime for Date,
            // TimeSpan for Time. A boxed int for a Num member throws InvalidCastException. A name
            // with no case leaves source unchanged without error.
            switch (termName)
            {
                case BaseTerm.TermNames.Text1:
                    // The string cast is a reference conversion, so null is stored as null, while
                    // a boxed number or any other non-string throws InvalidCastException.
                    source.Text1 = (string)para;
                    break;
                case BaseTerm.TermNames.Text2:
                    // From here on each case sits on one line, but each still ends in its own
                    // break, so exactly one member is written per call.
                    source.Text2 = (string)para; break;
                case BaseTerm.TermNames.Text3:
                    source.Text3 = (string)para; break;
                case BaseTerm.TermNames.Text4:
                    source.Text4 = (string)para; break;
                case BaseTerm.TermNames.Text5:
                    source.Text5 = (string)para; break;
                case BaseTerm.TermNames.Text6:
                    source.Text6 = (string)para; break;
                case BaseTerm.TermNames.Text7:
                    source.Text7 = (string)para; break;
                case BaseTerm.TermNames.Text8:
                    source.Text8 = (string)para; break;
                case BaseTerm.TermNames.Text9:
                    source.Text9 = (string)para; break;
                case BaseTerm.TermNames.Text10:
                    source.Text10 = (string)para; break;
                case BaseTerm.TermNames.Text11:
                    source.Text11 = (string)para; break;
                case BaseTerm.TermNames.Text12:
                    source.Text12 = (string)para; break;
                case BaseTerm.TermNames.Text13:
                    source.Text13 = (string)para; break;
                case BaseTerm.TermNames.Text14:
                    source.Text14 = (string)para; break;
                case BaseTerm.TermNames.Text15:
                    source.Text15 = (string)para; break;
                case BaseTerm.TermNames.Text16:
                    source.Text16 = (string)para; break;
                case BaseTerm.TermNames.Text17:
                    source.Text17 = (string)para; break;
                case BaseTerm.TermNames.Text18:
                    source.Text18 = (string)para; break;
                case BaseTerm.TermNames.Text19:
                    source.Text19 = (string)para; break;
                case BaseTerm.TermNames.Text20:
                    source.Text20 = (string)para; break;
                case BaseTerm.TermNames.Text21:
                    source.Text21 = (string)para; break;
                case BaseTerm.TermNames.Text22:
                    source.Text22 = (string)para; break;
                case BaseTerm.TermNames.Text23:
                    source.Text23 = (string)para; break;
                case BaseTerm.TermNames.Text24:
                    source.Text24 = (string)para; break;
                case BaseTerm.TermNames.Text25:
                    source.Text25 = (string)para; break;
                case BaseTerm.TermNames.Text26:
                    source.Text26 = (string)para; break;
                case BaseTerm.TermNames.Text27:
                    source.Text27 = (string)para; break;
                case BaseTerm.TermNames.Text28:
                    source.Text28 = (string)para; break;
                case BaseTerm.TermNames.Text29:
                    source.Text29 = (string)para; break;
                case BaseTerm.TermNames.Text30:
                    source.Text30 = (string)para; break;
                case BaseTerm.TermNames.Text31:
                    source.Text31 = (string)para; break;
                case BaseTerm.TermNames.Text32:
                    source.Text32 = (string)para; break;
                case BaseTerm.TermNames.Text33:
                    source.Text33 = (string)para; break;
                case BaseTerm.TermNames.Text34:
                    source.Text34 = (string)para; break;
                case BaseTerm.TermNames.Text35:
                    source.Text35 = (string)para; break;
                case BaseTerm.TermNames.Text36:
                    source.Text36 = (string)para; break;
                case BaseTerm.TermNames.Text37:
                    source.Text37 = (string)para; break;
                case BaseTerm.TermNames.Text38:
                    source.Text38 = (string)para; break;
                case BaseTerm.TermNames.Text39:
                    source.Text39 = (string)para; break;
                case BaseTerm.TermNames.Text40:
                    source.Text40 = (string)para; break;
                case BaseTerm.TermNames.Text41:
                    source.Text41 = (string)para; break;
                case BaseTerm.TermNames.Text42:
                    source.Text42 = (string)para; break;
                case BaseTerm.TermNames.Text43:
                    source.Text43 = (string)para; break;
                case BaseTerm.TermNames.Text44:
                    source.Text44 = (string)para; break;
                case BaseTerm.TermNames.Text45:
                    source.Text45 = (string)para; break;
                case BaseTerm.TermNames.Text46:
                    source.Text46 = (string)para; break;
                case BaseTerm.TermNames.Text47:
                    source.Text47 = (string)para; break;
                case BaseTerm.TermNames.Text48:
                    source.Text48 = (string)para; break;
                case BaseTerm.TermNames.Text49:
                    source.Text49 = (string)para; break;
                case BaseTerm.TermNames.Text50:
                    source.Text50 = (string)para; break;
                case BaseTerm.TermNames.Text51:
                    source.Text51 = (string)para; break;
                case BaseTerm.TermNames.Text52:
                    source.Text52 = (string)para; break;
                case BaseTerm.TermNames.Text53:
                    source.Text53 = (string)para; break;
                case BaseTerm.TermNames.Text54:
                    source.Text54 = (string)para; break;
                case BaseTerm.TermNames.Text55:
                    source.Text55 = (string)para; break;
                case BaseTerm.TermNames.Text56:
                    source.Text56 = (string)para; break;
                case BaseTerm.TermNames.Text57:
                    source.Text57 = (string)para; break;
                case BaseTerm.TermNames.Text58:
                    source.Text58 = (string)para; break;
                case BaseTerm.TermNames.Text59:
                    source.Text59 = (string)para; break;
                case BaseTerm.TermNames.Text60:
                    source.Text60 = (string)para; break;
                case BaseTerm.TermNames.Text61:
                    source.Text61 = (string)para; break;
                case BaseTerm.TermNames.Text62:
                    source.Text62 = (string)para; break;
                case BaseTerm.TermNames.Text63:
                    source.Text63 = (string)para; break;
                case BaseTerm.TermNames.Text64:
                    source.Text64 = (string)para; break;
                case BaseTerm.TermNames.Text65:
                    source.Text65 = (string)para; break;
                case BaseTerm.TermNames.Text66:
                    source.Text66 = (string)para; break;
                case BaseTerm.TermNames.Text67:
                    source.Text67 = (string)para; break;
                case BaseTerm.TermNames.Text68:
                    source.Text68 = (string)para; break;
                case BaseTerm.TermNames.Text69:
                    source.Text69 = (string)para; break;
                case BaseTerm.TermNames.Text70:
                    source.Text70 = (string)para; break;
                case BaseTerm.TermNames.Text71:
                    source.Text71 = (string)para; break;
                case BaseTerm.TermNames.Text72:
                    source.Text72 = (string)para; break;
                case BaseTerm.TermNames.Text73:
                    source.Text73 = (string)para; break;
                case BaseTerm.TermNames.Text74:
                    source.Text74 = (string)para; break;
                case BaseTerm.TermNames.Text75:
                    source.Text75 = (string)para; break;
                case BaseTerm.TermNames.Text76:
                    source.Text76 = (string)para; break;
                case BaseTerm.TermNames.Text77:
                    source.Text77 = (string)para; break;
                case BaseTerm.TermNames.Text78:
                    source.Text78 = (string)para; break;
                case BaseTerm.TermNames.Text79:
                    source.Text79 = (string)para; break;
                case BaseTerm.TermNames.Text80:
                    source.Text80 = (string)para; break;
                case BaseTerm.TermNames.Text81:
                    source.Text81 = (string)para; break;
                case BaseTerm.TermNames.Text82:
                    source.Text82 = (string)para; break;
                case BaseTerm.TermNames.Text83:
                    source.Text83 = (string)para; break;
                case BaseTerm.TermNames.Text84:
                    source.Text84 = (string)para; break;
                case BaseTerm.TermNames.Text85:
                    source.Text85 = (string)para; break;
                case BaseTerm.TermNames.Text86:
                    source.Text86 = (string)para; break;
                case BaseTerm.TermNames.Text87:
                    source.Text87 = (string)para; break;
                case BaseTerm.TermNames.Text88:
                    source.Text88 = (string)para; break;
                case BaseTerm.TermNames.Text89:
                    source.Text89 = (string)para; break;
                case BaseTerm.TermNames.Text90:
                    source.Text90 = (string)para; break;
                case BaseTerm.TermNames.Text91:
                    source.Text91 = (string)para; break;
                case BaseTerm.TermNames.Text92:
                    source.Text92 = (string)para; break;
                case BaseTerm.TermNames.Text93:
                    source.Text93 = (string)para; break;
                case BaseTerm.TermNames.Text94:
                    source.Text94 = (string)para; break;
                case BaseTerm.TermNames.Text95:
                    source.Text95 = (string)para; break;
                case BaseTerm.TermNames.Text96:
                    source.Text96 = (string)para; break;
                case BaseTerm.TermNames.Text97:
                    source.Text97 = (string)para; break;
                case BaseTerm.TermNames.Text98:
                    source.Text98 = (string)para; break;
                case BaseTerm.TermNames.Text99:
                    source.Text99 = (string)para; break;
                case BaseTerm.TermNames.Text100:
                    source.Text100 = (string)para; break;
                case BaseTerm.TermNames.Num1:
                    // Casting to decimal? accepts null or a boxed decimal. A boxed double or int
                    // is not converted and throws InvalidCastException, so callers must box a
                    // decimal, for example 12.5m rather than 12.5.
                    source.Num1 = (decimal?)para; break;
                case BaseTerm.TermNames.Num2:
                    source.Num2 = (decimal?)para; break;
                case BaseTerm.TermNames.Num3:
                    source.Num3 = (decimal?)para; break;
                case BaseTerm.TermNames.Num4:
                    source.Num4 = (decimal?)para; break;
                case BaseTerm.TermNames.Num5:
                    source.Num5 = (decimal?)para; break;
                case BaseTerm.TermNames.Num6:
                    source.Num6 = (decimal?)para; break;
                case BaseTerm.TermNames.Num7:
                    source.Num7 = (decimal?)para; break;
                case BaseTerm.TermNames.Num8:
                    source.Num8 = (decimal?)para; break;
                case BaseTerm.TermNames.Num9:
                    source.Num9 = (decimal?)para; break;
                case BaseTerm.TermNames.Num10:
                    source.Num10 = (decimal?)para; break;
                case BaseTerm.TermNames.Num11:
                    source.Num11 = (decimal?)para; break;
                case BaseTerm.TermNames.Num12:
                    source.Num12 = (decimal?)para; break;
                case BaseTerm.TermNames.Num13:
                    source.Num13 = (decimal?)para; break;
                case BaseTerm.TermNames.Num14:
                    source.Num14 = (decimal?)para; break;
                case BaseTerm.TermNames.Num15:
                    source.Num15 = (decimal?)para; break;
                case BaseTerm.TermNames.Num16:
                    source.Num16 = (decimal?)para; break;
                case BaseTerm.TermNames.Num17:
                    source.Num17 = (decimal?)para; break;
                case BaseTerm.TermNames.Num18:
                    source.Num18 = (decimal?)para; break;
                case BaseTerm.TermNames.Num19:
                    source.Num19 = (decimal?)para; break;
                case BaseTerm.TermNames.Num20:
                    source.Num20 = (decimal?)para; break;
                case BaseTerm.TermNames.Int1:
                    // int? accepts null, which clears the member, or a boxed int. A boxed long or
                    // short is not widened or narrowed and throws.
                    source.Int1 = (int?)para; break;
                case BaseTerm.TermNames.Int2:
                    source.Int2 = (int?)para; break;
                case BaseTerm.TermNames.Int3:
                    source.Int3 = (int?)para; break;
                case BaseTerm.TermNames.Int4:
                    source.Int4 = (int?)para; break;
                case BaseTerm.TermNames.Int5:
                    source.Int5 = (int?)para; break;
                case BaseTerm.TermNames.Int6:
                    source.Int6 = (int?)para; break;
                case BaseTerm.TermNames.Int7:
                    source.Int7 = (int?)para; break;
                case BaseTerm.TermNames.Int8:
                    source.Int8 = (int?)para; break;
                case BaseTerm.TermNames.Int9:
                    source.Int9 = (int?)para; break;
                case BaseTerm.TermNames.Int10:
                    source.Int10 = (int?)para; break;
                case BaseTerm.TermNames.Int11:
                    source.Int11 = (int?)para; break;
                case BaseTerm.TermNames.Int12:
                    source.Int12 = (int?)para; break;
                case BaseTerm.TermNames.Int13:
                    source.Int13 = (int?)para; break;
                case BaseTerm.TermNames.Int14:
                    source.Int14 = (int?)para; break;
                case BaseTerm.TermNames.Int15:
                    source.Int15 = (int?)para; break;
                case BaseTerm.TermNames.Int16:
                    source.Int16 = (int?)para; break;
                case BaseTerm.TermNames.Int17:
                    source.Int17 = (int?)para; break;
                case BaseTerm.TermNames.Int18:
                    source.Int18 = (int?)para; break;
                case BaseTerm.TermNames.Int19:
                    source.Int19 = (int?)para; break;
                case BaseTerm.TermNames.Int20:
                    source.Int20 = (int?)para; break;
                case BaseTerm.TermNames.Check1:
                    // Check members are cast to non-nullable bool, so unlike every other group a
                    // null para throws NullReferenceException instead of storing null.
                    source.Check1 = (bool)para; break;
                case BaseTerm.TermNames.Check2:
                    source.Check2 = (bool)para; break;
                case BaseTerm.TermNames.Check3:
                    source.Check3 = (bool)para; break;
                case BaseTerm.TermNames.Check4:
                    source.Check4 = (bool)para; break;
                case BaseTerm.TermNames.Check5:
                    source.Check5 = (bool)para; break;
                case BaseTerm.TermNames.Check6:
                    source.Check6 = (bool)para; break;
                case BaseTerm.TermNames.Check7:
                    source.Check7 = (bool)para; break;
                case BaseTerm.TermNames.Check8:
                    source.Check8 = (bool)para; break;
                case BaseTerm.TermNames.Check9:
                    source.Check9 = (bool)para; break;
                case BaseTerm.TermNames.Check10:
                    source.Check10 = (bool)para; break;
                case BaseTerm.TermNames.Check11:
                    source.Check11 = (bool)para; break;
                case BaseTerm.TermNames.Check12:
                    source.Check12 = (bool)para; break;
                case BaseTerm.TermNames.Check13:
                    source.Check13 = (bool)para; break;
                case BaseTerm.TermNames.Check14:
                    source.Check14 = (bool)para; break;
                case BaseTerm.TermNames.Check15:
                    source.Check15 = (bool)para; break;
                case BaseTerm.TermNames.Check16:
                    source.Check16 = (bool)para; break;
                case BaseTerm.TermNames.Check17:
                    source.Check17 = (bool)para; break;
                case BaseTerm.TermNames.Check18:
                    source.Check18 = (bool)para; break;
                case BaseTerm.TermNames.Check19:
                    source.Check19 = (bool)para; break;
                case BaseTerm.TermNames.Check20:
                    source.Check20 = (bool)para; break;
                case BaseTerm.TermNames.Date1:
                    // DateTime? accepts null or a boxed DateTime. A date given as text is not
                    // parsed and throws InvalidCastException.
                    source.Date1 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date2:
                    source.Date2 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date3:
                    source.Date3 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date4:
                    source.Date4 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date5:
                    source.Date5 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date6:
                    source.Date6 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date7:
                    source.Date7 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date8:
                    source.Date8 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date9:
                    source.Date9 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date10:
                    source.Date10 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date11:
                    source.Date11 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date12:
                    source.Date12 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date13:
                    source.Date13 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date14:
                    source.Date14 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date15:
                    source.Date15 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date16:
                    source.Date16 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date17:
                    source.Date17 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date18:
                    source.Date18 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date19:
                    source.Date19 = (DateTime?)para; break;
                case BaseTerm.TermNames.Date20:
                    source.Date20 = (DateTime?)para; break;
                case BaseTerm.TermNames.Time1:
                    // TimeSpan? follows the same rule. The TimeSpan? returned by
                    // GetTimeSpanFromString boxes to either null or a TimeSpan, so it can be
                    // passed here directly.
                    source.Time1 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time2:
                    source.Time2 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time3:
                    source.Time3 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time4:
                    source.Time4 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time5:
                    source.Time5 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time6:
                    source.Time6 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time7:
                    source.Time7 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time8:
                    source.Time8 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time9:
                    source.Time9 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time10:
                    source.Time10 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time11:
                    source.Time11 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time12:
                    source.Time12 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time13:
                    source.Time13 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time14:
                    source.Time14 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time15:
                    source.Time15 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time16:
                    source.Time16 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time17:
                    source.Time17 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time18:
                    source.Time18 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time19:
                    source.Time19 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Time20:
                    source.Time20 = (TimeSpan?)para; break;
                case BaseTerm.TermNames.Category1:
                    // Category names write the CategoryNId member and expect an int id or null,
                    // the same cast as the Int group.
                    source.Category1Id = (int?)para; break;
                case BaseTerm.TermNames.Category2:
                    source.Category2Id = (int?)para; break;
                case BaseTerm.TermNames.Category3:
                    source.Category3Id = (int?)para; break;
                case BaseTerm.TermNames.Category4:
                    source.Category4Id = (int?)para; break;
                case BaseTerm.TermNames.Category5:
                    source.Category5Id = (int?)para; break;
                case BaseTerm.TermNames.Category6:
                    source.Category6Id = (int?)para; break;
                case BaseTerm.TermNames.Category7:
                    source.Category7Id = (int?)para; break;
                case BaseTerm.TermNames.Category8:
                    source.Category8Id = (int?)para; break;
                case BaseTerm.TermNames.Category9:
                    source.Category9Id = (int?)para; break;
                case BaseTerm.TermNames.Category10:
                    source.Category10Id = (int?)para; break;
                case BaseTerm.TermNames.Category11:
                    source.Category11Id = (int?)para; break;
                case BaseTerm.TermNames.Category12:
                    source.Category12Id = (int?)para; break;
                case BaseTerm.TermNames.Category13:
                    source.Category13Id = (int?)para; break;
                case BaseTerm.TermNames.Category14:
                    source.Category14Id = (int?)para; break;
                case BaseTerm.TermNames.Category15:
                    source.Category15Id = (int?)para; break;
                case BaseTerm.TermNames.Category16:
                    source.Category16Id = (int?)para; break;
                case BaseTerm.TermNames.Category17:
                    source.Category17Id = (int?)para; break;
                case BaseTerm.TermNames.Category18:
                    source.Category18Id = (int?)para; break;
                case BaseTerm.TermNames.Category19:
                    source.Category19Id = (int?)para; break;
                case BaseTerm.TermNames.Category20:
                    source.Category20Id = (int?)para; break;
            }
        }

        
        /// <summary>
        /// 基本情報IDから情報を取得します。
        /// </summary>
        public static InfoInterface GetInfoAZonBaseId(int baseId, PrisarixEntities context)
        {
            // Fetches the single Bases row with this Id through EF Core; FirstOrDefault gives null
            // when no row matches.
            var bse = context.Bases.Where(x=>x.Id == baseId).FirstOrDefault();
            // A missing row returns null rather than throwing, so callers must handle a null
            // result.
            if (bse == null) return null;

            // Type picks which of the twenty-six members A to Z is returned as InfoInterface. The
            // query above has no Include, so where these members are navigation properties,
            // whether the chosen one is filled depends on how the context loads related data, such
            // as lazy loading or an entity already tracked. Otherwise the result can be null even
            // though the row exists.
            switch (bse.Type)
            {
                case InfoTypes.A:
                    // Example: a row whose Type is InfoTypes.A returns bse.A; every later case
                    // pairs the enum letter with the member of the same letter.
                    return bse.A;
                case InfoTypes.B:
                    return bse.B;
                case InfoTypes.C:
                    return bse.C;
                case InfoTypes.D:
                    return bse.D;
                case InfoTypes.E:
                    return bse.E;
                case InfoTypes.F:
                    return bse.F;
                case InfoTypes.G:
                    return bse.G;
                case InfoTypes.H:
                    return bse.H;
                case InfoTypes.I:
                    return bse.I;
                case InfoTypes.J:
                    return bse.J;
                case InfoTypes.K:
                    return bse.K;
                case InfoTypes.L:
                    return bse.L;
                case InfoTypes.M:
                    return bse.M;
                case InfoTypes.N:
                    return bse.N;
                case InfoTypes.O:
                    return bse.O;
                case InfoTypes.P:
                    return bse.P;
                case InfoTypes.Q:
                    return bse.Q;
                case InfoTypes.R:
                    return bse.R;
                case InfoTypes.S:
                    return bse.S;
                case InfoTypes.T:
                    return bse.T;
                case InfoTypes.U:
                    return bse.U;
                case InfoTypes.V:
                    return bse.V;
                case InfoTypes.W:
                    return bse.W;
                case InfoTypes.X:
                    return bse.X;
                case InfoTypes.Y:
                    return bse.Y;
                case InfoTypes.Z:
                    return bse.Z;
                default:
                    // A Type value outside A to Z throws InvalidOperationException with no
                    // message. This differs from the null returned above for a missing row.
                    throw new System.InvalidOperationException();
            }            
        }
    }
}
