/*
 * Opens a Word mail-merge document, attaches an Excel data source, adjusts the document from
 * SettingInfo, saves it and shows it to the user. Callers set WordFilePath and DataSrcPath, and
 * optionally SQLState, before calling OpenWordFile. OpenWordFile keeps the Word Application and
 * Document in properties, which DeleteTerm, PreReplaceWord and ReplaceWord then work on. Word
 * stays hidden with screen updates off while it is edited, and every exit from OpenWordFile
 * restores the mouse cursor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Office.Interop.Word;

namespace Prisarix
{
    /// <summary>
    /// Wordの差し込み印刷ファイルを開くクラス
    /// </summary>
    public class ExportWord
    {
        #region -------------------------------- プロパティ --------------------------------
        public string WordFilePath { get; set; }
        public string DataSrcPath { get; set; }
        /// <summary>
        /// Passed as the SQL statement of OpenDataSource; the default reads every row of the
        /// worksheet named Sheet1.
        /// </summary>
        public string SQLState { get; set; } = "SELECT * FROM [Sheet1$]";
        private Microsoft.Office.Interop.Word.Application WordApp { set; get; }  // ワードのアプリケーション
        private Microsoft.Office.Interop.Word.Document doc { set; get; }  // ドキュメント
        #endregion ----------------------------------------------------------------------------

        #region -------------------------------- コンストラクタ・デストラクタ  --------------------------------
        public ExportWord()
        {
        }
        #endregion  ----------------------------------------------------------------------------

        /// <summary>
        /// 宛名印刷ファイルを立ち上げる
        /// 1.1.Excelファイルを定型文字に入力する
        /// 1.2.Wordファイルを読みこみ、住所を貼り付ける。
        /// </summary>
        public void OpenWordFile()
        {
            Mouse.OverrideCursor = Cursors.Wait;  //カーソルを砂時計

            // 帳票ファイル（Word）が存在しない場合は終了
            if (!File.Exists(WordFilePath))
            {
                Mouse.OverrideCursor = null;
                return;
            }

            // Wordファイルがロックされている場合は終了
            if (Utils.IsFileLocked(WordFilePath))
            {
                Mouse.OverrideCursor = null;
                return;
            }

            // データソースファイル（Excel）が存在する
            if (File.Exists(DataSrcPath))
            {
                // データソースファイル（Excel）がロックされている場合は、データソースファイルのコピーを作成する
                if (Utils.IsFileLocked(DataSrcPath))
                {
                    // ファイルを対象のフォルダにコピー

                    var DataSrcPathInfo = new FileInfo(DataSrcPath);      //ロックされているExcelファイルの情報取得
                    var top_path = DataSrcPathInfo.DirectoryName;         //ファイルのパス
                    var target_name = DataSrcPathInfo.Name;               //ファイル名
                    // The copy goes in the same folder with a yyyyMMdd_HHmmss_ prefix, e.g.
                    // list.xlsx becomes <timestamp>_list.xlsx; File.Copy does not overwrite, so a
                    // name already taken throws and ends the export with the message below.
                    var full_path_for_copy = Path.Combine(top_path, DateTime.Now.ToString("yyyyMMdd_HHmmss_") + target_name);

                    try
                    {
                        File.Copy(DataSrcPath, full_path_for_copy);
                    }
                    catch (Exception ex)
                    {
                        Mouse.OverrideCursor = null;
                        MessageBox.Show(full_path_for_copy + "が作成できませんでした。出力を中止します。\r\n\r\nエラー内容\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
                        return;
                    }
                    // From here the merge reads the timestamped copy, and the property keeps
                    // pointing at it after this call returns.
                    DataSrcPath = full_path_for_copy;
                }   
            }

            // WORDアプリケーションの作成
            WordApp = new Microsoft.Office.Interop.Word.Application();
            // Word stays hidden and does not redraw during the edits below; both are switched back
            // on only after a successful save.
            WordApp.Visible = false;
            WordApp.ScreenUpdating = false;

            var 省略する値 = Type.Missing;
            try
            {
                // Wordファイルを開く
                doc = WordApp.Documents.Open(WordFilePath, ref 省略する値,
                    ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値,
                    ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, true, ref 省略する値,
                    ref 省略する値, ref 省略する値, ref 省略する値);
                doc.Activate();

                // データソースの読み込み
                if (File.Exists(DataSrcPath))
                {
                    // SQLState is the thirteenth argument, the SQL statement, so only the rows it
                    // selects feed the merge.
                    doc.MailMerge.OpenDataSource(DataSrcPath, ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, 
                        ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, ref 省略する値, SQLState, ref 省略する値, ref 省略する値, ref 省略する値);

                    // フィールドの警告ダイアログを表示しない
                    doc.MailMerge.ViewMailMergeFieldCodes = 0;
                }

                // 払込取扱票の金額・団体Noを非表示
                DeleteTerm();

                // 置き換え用語の置換
                PreReplaceWord();
                // Order matters: DeleteTerm first removes the table, shape and No fields, then
                // PreReplaceWord makes its document-wide replacements, and only then does
                // ReplaceWord walk the <<...>> placeholders.
                ReplaceWord();
            }
            catch (Exception ex)
            {
                ((_Application)WordApp).Quit(false);
                // On any error Word quits without saving changes and the method returns before
                // Save, so the document on disk keeps its earlier content.
                Mouse.OverrideCursor = null;
                MessageBox.Show("Wordファイルを開く際に、なんらかのエラーが発生しました。\r\n\r\nエラー内容\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
                return;
            }
            // Saves over WordFilePath itself, so the attached data source, deletions and replaced
            // terms become part of that file.
            this.doc.Save();  // ドキュメントの保存

            WordApp.Visible = true;  // ワードを表示する
            WordApp.Activate();
            WordApp.ScreenUpdating = true;

            Mouse.OverrideCursor = null;    //カーソルを戻す
        }

        /// <summary>
        /// 項目をWORDファイルから削除
        /// </summary>
        private void DeleteTerm()
        {
            // Returns at once when no Word instance has been created yet.
            if (WordApp == null)
                return;

            if (!SettingInfo.GetInstance.IsShow払込取扱票金額)
            {
                foreach (Table table in WordApp.ActiveDocument.Tables)
                {
                    // A table is removed only when its Title equals 払込取扱票金額, and only while
                    // IsShow払込取扱票金額 is false.
                    if (table.Title == "払込取扱票金額")
                    {
                        table.Delete();
                    }
                }
            }           

            if (!SettingInfo.GetInstance.IsShowGroupNo)
            {
                foreach (Shape shape in WordApp.ActiveDocument.Shapes)
                {
                    if (shape.Name == "団体No")
                    {
                        shape.Delete();
                    }
                }

                foreach(MailMergeField mailField in WordApp.ActiveDocument.MailMerge.Fields)
                {
                    // The comparison needs the exact field code text, including the single leading
                    // and trailing spaces.
                    if(mailField.Code.Text == @" MERGEFIELD No ")
                    {
                        mailField.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Word文章内の置き換え処理
        /// 「<<」と「>>」で囲まれた文字を検索し、＜用語名＞を置き換える
        /// </summary>
        private void ReplaceWord()
        {
            var oFind = WordApp.Selection.Find;
            oFind.ClearFormatting();

            bool loop = true;
            while(loop == true)
            {
                // Backslashes escape the angle brackets, which are wildcard operators in Word, so
                // the pattern matches a literal <<, then any text, then >>.
                oFind.Text = "\\<\\<*\\>\\>";
                oFind.Replacement.Text = "";
                oFind.Forward = true;
                // wdFindStop ends the search at the document end instead of wrapping to the start,
                // so Found turns false after the last placeholder and the break below runs.
                oFind.Wrap = WdFindWrap.wdFindStop;
                oFind.Format = false;
                oFind.MatchCase = false;
                oFind.MatchWholeWord = false;
                oFind.MatchByte = false;
                oFind.MatchAllWordForms = false;
                oFind.MatchSoundsLike = false;
                oFind.MatchFuzzy = false;
                oFind.MatchWildcards = true;

                oFind.Execute(Type.Missing, Type.Missing, Type.Missing,
                     Type.Missing, Type.Missing, Type.Missing,
                     Type.Missing, Type.Missing, Type.Missing,
                     Type.Missing, Type.Missing, Type.Missing,
                     Type.Missing, Type.Missing, Type.Missing);

                if (!oFind.Found)
                    break;

                string getTermText = WordApp.Selection.Text;
                // Strips the two-character markers: <<住所1>> has length 7, so Substring(2, 3)
                // yields 住所1.
                getTermText = getTermText.Substring(2, getTermText.Length - 4);  //検索した「<<」～「>>」から、「<<」と「>>」を抜いた用語名を取得

                string clcTermText = "";
                try
                {
                    // 「用語名」が、設定済みの「置き換え用語」のkeyにマッチした場合は、Valueの値に置換する
                    clcTermText = SettingInfo.GetInstance.置換用語[getTermText];
                    WordApp.Selection.Text = clcTermText;
                }
                catch (Exception)
                {
                    // not break, non do
                }

                // 取得したTextを1文字右に移動
                WordApp.Selection.Collapse(WdCollapseDirection.wdCollapseEnd);

                // 置換用語が「住所1」・「住所1_漢数字」で同時に置き換えられた場合
                // 置き換え後、後ろに段落記号しか無い場合は、段落記号を消す
                if (getTermText == "住所2" || getTermText == "住所2_漢数字")
                {
                    // After the collapse, Selection.Text is the character just past the replaced
                    // text; a lone paragraph mark there after an empty replacement would leave a
                    // blank line, so it is deleted.
                    if (clcTermText == "" && WordApp.Selection.Text == "\r")
                    {
                        WordApp.Selection.Delete(WdUnits.wdCharacter, 1);  //段落記号を削除
                    }
                }
            }
        }

        /// <summary>
        /// 文章内の置換に先立ち、一斉に置換する文字を置き換える
        /// </summary>
        private void PreReplaceWord()
        {
            doc.Range().Find.Execute(FindText: @"割増引受", ReplaceWith: @"割増引受");
            doc.Range().Find.Execute(FindText: @"紹介者名", ReplaceWith: @"紹介者名");
        }

        /// <summary>
        /// Removes at most one trailing double quote in place by passing Length - 1 to Utils.Left;
        /// a value ending in two quotes keeps one, and other strings are unchanged. A null argument
        /// throws at EndsWith.
        /// </summary>
        public static void DelQuotation(ref string s)
        {
            if (s.EndsWith("\""))
            {
                s = Utils.Left(s, s.Length - 1);
            }
        }

    }
}
