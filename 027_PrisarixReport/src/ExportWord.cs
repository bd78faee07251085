/*
 * Drives Word through COM to open a document, optionally attach an Excel file as its mail-merge
 * source, and replace each <<key>> placeholder in the text. OpenWordFile does all of this for
 * WordFilePath and DataSrcPath in one call. Alternatively, OpenWord starts a hidden instance,
 * OpenAndReplaceWordFile processes and closes each document, and ActivateWord shows Word
 * afterwards. Values come from ReportMain.ReplaceWordsDict first, otherwise from ConvertAnalyzing
 * applied to an InfoInterface. WordApp and Doc carry the instance and current document between
 * calls.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace Prisarix.Report
{
    public partial class ExportWord
    {
        private Application WordApp { get; set; } = null!;
        private Document Doc { get; set; } = null!;

        private ReportMain ReportMain { get; }

        public string WordFilePath { get; set; } = null!;
        public string DataSrcPath { get; set; } = null!;

        public string SQLState { get; set; } = "SELECT * FROM [Sheet1$]";

        public ExportWord(ReportMain reportMain, string wordFilePath, string dataSrcPath)
        {
            ReportMain = reportMain;
            WordFilePath = wordFilePath;
            DataSrcPath = dataSrcPath;
        }
        public ExportWord(ReportMain reportMain)
        {
            ReportMain = reportMain;
        }

        public void OpenWordFile()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Returns without any message when the Word file is missing or locked.
            if (!File.Exists(WordFilePath)) return;
            if (OtherUtils.IsFileLocked(WordFilePath)) return;

            // A locked data source is copied into its own folder under the name yyyyMMdd_HHmmss_
            // followed by the original file name, and the copy becomes the merge source.
            if (File.Exists(DataSrcPath) && OtherUtils.IsFileLocked(DataSrcPath))
            {
                var copyExcelFile = "";
                try
                {
                    var file = new FileInfo(DataSrcPath);
                    var dir = file.DirectoryName ?? throw new Exception("DataSrcPath:" + DataSrcPath + "の、DirectoryNameがnullでした。");
                    var excelFileName = file.Name;
                    copyExcelFile = Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd_HHmmss_") + excelFileName);
                    File.Copy(DataSrcPath, copyExcelFile);
                }
                catch (Exception e)
                {
                    Mouse.OverrideCursor = null;
                    ReportMain.DialogService.ShowErrorDialogOnWindow(copyExcelFile + "が作成できませんでした。出力を中止します。", e.Message);
                    return;
                }
                DataSrcPath = copyExcelFile;
            }

            try
            {
                var wordType = Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                WordApp = (Application)Activator.CreateInstance(wordType!)!;
            }
            catch (Exception e)
            {
                Mouse.OverrideCursor = null;
                ReportMain.DialogService.ShowErrorDialogOnWindow("Wordアプリケーションを認識できませんでした。出力を中止します。", e.Message);
                return;
            }
            WordApp.Visible = false;
            WordApp.ScreenUpdating = false;

            // Missing.Value fills every optional parameter of Documents.Open, so Word's defaults
            // apply.
            object missing = System.Reflection.Missing.Value;
            try
            {
                object fileName = WordFilePath;
                Doc = WordApp.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                WordApp.Visible = true;
                Doc.Activate();

                if (File.Exists(DataSrcPath))
                {
                    // The source is opened read-only. Setting ViewMailMergeFieldCodes to 0 shows
                    // merged values instead of field codes.
                    Doc.MailMerge.OpenDataSource(
                       DataSrcPath,
                       Format: false,
                       ConfirmConversions: false,
                       ReadOnly: true);
                    Doc.MailMerge.ViewMailMergeFieldCodes = 0;
                }

                DeleteTerm();
                // With null info, only dictionary keys are substituted, and other placeholders
                // stay as they are.
                PreReplaceWord(null);
            }
            catch (Exception e)
            {
                Mouse.OverrideCursor = null;
                ReportMain.DialogService.ShowErrorDialogOnWindow("Wordファイルを開く際に、なんらかのエラーが発生しました。", e.Message);
                return;
            }
            // Reached only when opening and replacement succeeded, because the error path returns
            // first.
            Doc.Save();

            WordApp.Activate();
            WordApp.ScreenUpdating = true;
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Starts Word hidden with screen updating off. ActivateWord turns updating back on.
        /// </summary>
        public void OpenWord()
        {
            try
            {
                var wordType = Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                WordApp = (Application)Activator.CreateInstance(wordType!)!;
            }
            catch (Exception e)
            {
                ReportMain.DialogService.ShowErrorDialogOnWindow("Wordアプリケーションを認識できませんでした。出力を中止します。", e.Message);
                return;
            }
            WordApp.Visible = false;
            WordApp.ScreenUpdating = false;
        }

        /// <summary>
        /// Needs WordApp from OpenWord and returns otherwise. Each document is saved and closed, so
        /// Word stays open for the next file.
        /// </summary>
        public void OpenAndReplaceWordFile(string path, InfoInterface info)
        {
            if (WordApp == null) return;

            try
            {
                object fileName = path;
                Doc = WordApp.Documents.Open(ref fileName);
                WordApp.Visible = true;
                Doc.Activate();

                DeleteTerm();
                PreReplaceWord(info);
                Doc.Save();
                Doc.Close();
            }
            catch (Exception e)
            {
                ReportMain.DialogService.ShowErrorDialogOnWindow("Wordファイルを開く際に、なんらかのエラーが発生しました。", e.Message);
                return;
            }
        }

        public void ActivateWord()
        {
            if (WordApp == null) return;
            WordApp.Activate();
            WordApp.ScreenUpdating = true;
        }

        public void OpenFile(string path)
        {
            if (WordApp == null) return;

            object fileName = path;
            Doc = WordApp.Documents.Open(ref fileName);
        }

        private void DeleteTerm()
        {
        }

        private void PreReplaceWord(InfoInterface? info)
        {
            if (WordApp == null) return;
            var fnd = WordApp.Selection.Find;
            fnd.ClearFormatting();
            var loop = true;

            do
            {
                // Backslashes escape the angle brackets in Word wildcard syntax, so the search
                // finds text enclosed in << and >>.
                fnd.Text = @"\<\<*\>\>";
                fnd.Replacement.Text = "";
                fnd.Forward = true;
                // Stopping at the document end instead of wrapping is what lets the loop end once
                // no more matches are found.
                fnd.Wrap = WdFindWrap.wdFindStop;
                fnd.Format = false;
                fnd.MatchCase = false;
                fnd.MatchWholeWord = false;
                fnd.MatchByte = false;
                fnd.MatchAllWordForms = false;
                fnd.MatchSoundsLike = false;
                fnd.MatchFuzzy = false;
                fnd.MatchWildcards = true;
                fnd.Execute();

                if (!fnd.Found) break;

                var t = WordApp.Selection.Text;
                // Drops two characters from each end, so "<<Name>>" gives "Name".
                var sstr = t[2..(t.Length - 2)];
                var repstr = "";
                try
                {
                    // The dictionary takes priority, and ConvertAnalyzing receives the key wrapped
                    // in braces. Exceptions are swallowed so that one bad placeholder does not
                    // stop the rest.
                    if (ReportMain.ReplaceWordsDict.TryGetValue(sstr, out var rst))
                    {
                        repstr = rst;
                        WordApp.Selection.Text = repstr;
                    }
                    else if (info != null)
                    {
                        var r = ConvertAnalyzing.GetObjectReplaced("{" + sstr + "}", info);
                        repstr = r?.ToString() ?? "";
                        WordApp.Selection.Text = repstr;
                    }
                }
                catch (Exception) { }

                // Moving to the end of the match makes the next search start after it, so a
                // placeholder left unchanged is not found again.
                WordApp.Selection.Collapse(WdCollapseDirection.wdCollapseEnd);

                //空白になり、かつ改行が残ってしまうのを回避するため（住所2がからの場合を想定）に
                //削除する処理を入れている
                //削除しないと改行が残ってしまう
                if (sstr is "住所2" or "住所2_漢数字" && repstr == "" && WordApp.Selection.Text == "\r")
                {
                    // Once collapsed, the selection's text is the character that follows, so this
                    // check sees a paragraph mark right after the emptied placeholder.
                    WordApp.Selection.Delete(Unit: WdUnits.wdCharacter, Count: 1);
                }
            } while (loop);

        }
    }
}
