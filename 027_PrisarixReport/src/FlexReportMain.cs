/*
 * Prepares a FlexReport for display. Placeholders written as &lt;&lt;key&gt;&gt; in the report
 * definition text are swapped for dictionary values, and the result is exposed as a stream. The
 * constructor only stores its inputs; AfterInitialize must be called afterwards to bind the data
 * source and build ReportStream.
 */
using C1.WPF.Report;
using Prisarix.Core;
using VeltaZa;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Prisarix.Report
{
    public class FlexReportMain : NotifyBase
    {
        public FlexReport FlexReport { get; }
        public Stream? ReportStream { get; set; }
        public InfoDataSource InfoListSource { get; }
        public int LabelOffset { get; set; }
        public string ReportFlxrText { get; set; } = "";

        public Dictionary<string, string> ReplacedWordsDict { get; set; }

        private string _reportTitle = "";
        public string ReportTitle { get => _reportTitle; set => SetField(ref _reportTitle, value); }

        public FlexReportMain(InfoDataSource infoDataSource, string reportFlxrTextreport, int labelOffset, Dictionary<string, string> replacedWordsDict, string reportTitle)
        {
            InfoListSource = infoDataSource;
            ReportFlxrText = reportFlxrTextreport;
            FlexReport = new FlexReport();
            LabelOffset = labelOffset;
            ReplacedWordsDict = replacedWordsDict;
            ReportTitle = "レポート：" + reportTitle;
        }

        public void AfterInitialize()
        {
            FlexReport.DataSource.Recordset = InfoListSource;
            FlexReport.LabelOffset = LabelOffset;

            //ReportFlexTextの中にある「&lt;&lt;」「&gt;&gt;」でくくられた文字列を辞書の値に置き換えて、
            //ReportFlexTextにセットする
            ReplaceWords();
        }

        private void ReplaceWords()
        {
            // The lazy .+? stops at the first closing marker, so adjacent placeholders match
            // separately. Replace swaps every occurrence at once, and keys missing from the
            // dictionary stay in the text.
            foreach (var m in Regex.Matches(ReportFlxrText, @"&lt;&lt;.+?&gt;&gt;").Cast<Match>())
            {
                string s = m.Value;
                // The prefix is 8 characters and both markers together are 16. For example,
                // "&lt;&lt;Name&gt;&gt;" (20 characters) gives "Name".
                string sstr = s.Substring("&lt;&lt;".Length, s.Length - "&lt;&lt;&gt;&gt;".Length);
                if (ReplacedWordsDict.TryGetValue(sstr, out string? str))
                {
                    ReportFlxrText = ReportFlxrText.Replace(s, str);
                }
            }
            ReportStream = GenerateStreamFromString(ReportFlxrText);
        }

        /// <summary>
        /// Uses StreamWriter's default UTF-8 encoding without a byte order mark and rewinds to
        /// position 0. The writer is not disposed, because disposing it would also close the
        /// returned stream.
        /// </summary>
        public static Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        public void Closing()
        {

        }
    }
}
