/*
 * Builds a fixed catalogue of menu entries, one per public field, each created once in the
 * constructor through the private Create helper. Create turns one base image name into two file
 * names and forwards every value, in a fixed order, to the MenuItemType constructor. The fields
 * are grouped by region into file, edit, grid, export, utility, settings and help entries. Each
 * entry is built from a key equal to its field name, a caption, a tooltip, an image base name, a
 * path-markup string, a foreground string, an optional size and an optional shortcut text. Each
 * new MenuItems builds its own set of MenuItemType objects.
 */
using System;

namespace Prisarix.ControlLibrary.Menu
{
    /// <summary>
    /// Exposes the entries as public fields rather than properties. Backup, BackupAs, Restore,
    /// CloseWindow, Exit and License are readonly, so they can only be set here in the constructor.
    /// Every other field can be reassigned by any caller after construction, and code that reads
    /// such a field later sees whatever was last stored there, not necessarily the value built
    /// below.
    /// </summary>
    public class MenuItems
    {
        #region 作成
        /// <summary>
        /// Shared factory behind every entry in the constructor. imageName is a base name without
        /// extension. When a call omits them, pathSize defaults to double.NaN and shortcut to an
        /// empty string. The arguments are forwarded positionally, so a change to MenuItemType's
        /// constructor parameters needs only this one call adjusted, as long as the argument order
        /// of Create itself is kept.
        /// </summary>
        private MenuItemType Create(string key, string displayName, string toolTip, string imageName, string pathData,
            string pathForeground, double pathSize = double.NaN, string shortcut = "")
        {
            // Derives both image file names from one base by appending suffixes. For a base
            // "foo-48" the first name is "foo-48.png" and the second is "foo-48-gray.png". The
            // "-gray" part goes before the extension, so the image assets need to follow this
            // naming pair for every base name passed in.
            return new MenuItemType(key, displayName, toolTip, imageName + ".png", imageName + "-gray.png", pathData,
                pathForeground, pathSize, shortcut);
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// バックアップ メニュー アイテム
        /// </summary>
        public readonly MenuItemType Backup;
        /// <summary>
        /// 名前をつけて保存
        /// </summary>
        public readonly MenuItemType BackupAs;
        /// <summary>
        /// 復元
        /// </summary>
        public readonly MenuItemType Restore;
        /// <summary>
        /// ウインドウを閉じる
        /// </summary>
        public readonly MenuItemType CloseWindow;
        /// <summary>
        /// 終了
        /// </summary>
        public readonly MenuItemType Exit;

        /// <summary>
        /// 元に戻す
        /// </summary>
        public MenuItemType Undo;
        /// <summary>
        /// やり直す
        /// </summary>
        public MenuItemType Redo;
        /// <summary>
        /// 貼り付け
        /// </summary>
        public MenuItemType Paste;
        /// <summary>
        /// 切り取り
        /// </summary>
        public MenuItemType Cut;
        /// <summary>
        /// コピー
        /// </summary>
        public MenuItemType Copy;

        #region グリッド
        /// <summary>
        /// すべて表示
        /// </summary>
        public MenuItemType ShowAll;
        /// <summary>
        /// チェック済表示
        /// </summary>
        public MenuItemType ShowChecked;
        /// <summary>
        /// 未チェック表示
        /// </summary>
        public MenuItemType ShowUnchecked;
        /// <summary>
        /// 選択済にチェック
        /// </summary>
        public MenuItemType CheckSelected;
        /// <summary>
        /// 選択済を解除
        /// </summary>
        public MenuItemType UncheckSelected;
        /// <summary>
        /// 全て解除
        /// </summary>
        public MenuItemType ClearChecks;
        /// <summary>
        /// 子表示
        /// </summary>
        public MenuItemType ShowChildren;
        /// <summary>
        /// 親表示
        /// </summary>
        public MenuItemType ShowParent;
        /// <summary>
        /// 追加
        /// </summary>
        public MenuItemType AddInfo;
        /// <summary>
        /// 保存
        /// </summary>
        public MenuItemType SaveInfo;
        /// <summary>
        /// 子を追加
        /// </summary>
        public MenuItemType AddChildren;
        /// <summary>
        /// 削除
        /// </summary>
        public MenuItemType RemoveChecked;

        #endregion
        #region エクスポート
        /// <summary>
        /// 検索
        /// </summary>
        public MenuItemType Search;
        /// <summary>
        /// 書類出力
        /// </summary>
        public MenuItemType ExportReport;
        /// <summary>
        /// リスト出力
        /// </summary>
        public MenuItemType ExportGrid;
        /// <summary>
        /// OneNote出力
        /// </summary>
        public MenuItemType ExportOneNote;
        /// <summary>
        /// 項目CSV出力
        /// </summary>
        public MenuItemType DesignedExport;
        #endregion
        #region ユーティリティ
        /// <summary>
        /// 再読み込み
        /// </summary>
        public MenuItemType Reload;
        /// <summary>
        /// すべて再読み込み
        /// </summary>
        public MenuItemType ReloadAll;
        /// <summary>
        /// 集計を再計算する
        /// </summary>
        public MenuItemType ReloadTotal;
        /// <summary>
        /// 一括更新
        /// </summary>
        public MenuItemType BulkUpdate;
        /// <summary>
        /// スクリプト更新
        /// </summary>
        public MenuItemType ScriptUpdate;
        /// <summary>
        /// インポート
        /// </summary>
        public MenuItemType Import;
        /// <summary>
        /// テキスト変換
        /// </summary>
        public MenuItemType TextParse;
        /// <summary>
        /// 重複項目チェック
        /// </summary>
        public MenuItemType CheckOverlapping;
        #endregion
        #region 設定
        /// <summary>
        /// 各種設定
        /// </summary>
        public MenuItemType GeneralSetting;
        /// <summary>
        /// テーブル一覧
        /// </summary>
        public MenuItemType TableList;
        /// <summary>
        /// 表示セット
        /// </summary>
        public MenuItemType DisplaySetConfig;
        /// <summary>
        /// 分類
        /// </summary>
        public MenuItemType CategoryConfig;
        /// <summary>
        /// カレンダー
        /// </summary>
        public MenuItemType CalendarConfig;
        /// <summary>
        /// 該当年
        /// </summary>
        public MenuItemType PeriodConfig;
        /// <summary>
        /// タブ
        /// </summary>
        public MenuItemType TabItemConfig;
        /// <summary>
        /// ご縁帳設定
        /// </summary>
        public MenuItemType EvmetoConfig;
        /// <summary>
        /// テーブル設定
        /// </summary>
        public MenuItemType TableConfig;
        /// <summary>
        /// 集計設定
        /// </summary>
        public MenuItemType TotalConfig;
        /// <summary>
        /// 表示用語設定
        /// </summary>
        public MenuItemType DisplaySetting;
        /// <summary>
        /// アカウント
        /// </summary>
        public MenuItemType AccountConfig;
        /// <summary>
        /// サーバー
        /// </summary>
        public MenuItemType ServerConfig;
        #endregion
        #region ヘルプ
        /// <summary>
        /// ヘルプ
        /// </summary>
        public MenuItemType Help;
        /// <summary>
        /// 岩盤固定客
        /// </summary>
        public MenuItemType Customer;
        /// <summary>
        /// お問合せ
        /// </summary>
        public MenuItemType Contact;
        /// <summary>
        /// サポートについて
        /// </summary>
        public MenuItemType Support;
        /// <summary>
        /// ソフトについて
        /// </summary>
        public MenuItemType About;
        /// <summary>
        /// ユーザー登録
        /// </summary>
        public MenuItemType Registration;
        /// <summary>
        /// ライセンス
        /// </summary>
        public readonly MenuItemType License;
        #endregion
        #endregion

        #region インスタンス
        /// <summary>
        /// インスタンス
        /// </summary>
        public MenuItems()
        {
            #region Backup
            // Passes both a foreground string and a size of 24, so this entry overrides the NaN
            // size default. Its path literal is identical to the one given to BulkUpdate. The two
            // are separate string arguments, so editing one does not change the other.
            Backup = Create("Backup", "バックアップ", "データベースをバックアップします。",
                "icons8-download-48",
                "M10.5 6.5a.5.5 0 0 0-1 0v5.793L6.853 9.646a.5.5 0 1 0-.707.708l3.5 3.5a.5.5 0 0 0 .707 0l3.5-3.5a.5.5 0 1 0-.707-.708L10.5 12.293V6.5zM5 3a2 2 0 0 0-2 2v10a2 2 0 0 0 2 2h10a2 2 0 0 0 2-2V5a2 2 0 0 0-2-2H5zM4 5a1 1 0 0 1 1-1h10a1 1 0 0 1 1 1v10a1 1 0 0 1-1 1H5a1 1 0 0 1-1-1V5z",
                "#1565C0", 24);
            #endregion
            #region BackupAs
            // Empty foreground and no size argument, so pathSize stays double.NaN. Any consumer
            // that checks for an unset size has to use double.IsNaN, because NaN never compares
            // equal to anything, itself included.
            BackupAs = Create("BackupAs", "名前を付けてバックアップ", "データベースを名前を付けてバックアップします。",
                "icons8-database-export-47",
                "M7.5 8.293V1.5a.5.5 0 0 1 1 0v6.793l2.146-2.147a.5.5 0 0 1 .708.708l-3 3a.5.5 0 0 1-.708 0l-3-3a.5.5 0 1 1 .708-.708L7.5 8.293ZM8 15a2 2 0 1 0 0-4a2 2 0 0 0 0 4Zm0-1a1 1 0 1 1 0-2a1 1 0 0 1 0 2Z",
                "");
            #endregion
            #region Restore
            // Same call shape as BackupAs: it passes a tooltip and an empty foreground, leaves the
            // size at NaN and supplies no shortcut text, so the last two parameters take Create's
            // defaults.
            Restore = Create("Restore", "復元", "データベースを復元します。",
                "icons8-database-restore-46",
                "M8 3a5 5 0 0 0-5 5a.5.5 0 0 1-1 0a6 6 0 1 1 9.969 4.5H13a.5.5 0 0 1 0 1h-2.5a.5.5 0 0 1-.5-.5v-2.5a.5.5 0 0 1 1 0V12a5 5 0 0 0-3-9ZM6 8a2 2 0 1 1 4 0a2 2 0 0 1-4 0Zm2-1a1 1 0 1 0 0 2a1 1 0 0 0 0-2Z",
                "");
            #endregion
            #region CloseWindow
            // Passes an empty tooltip, like the edit entries that follow. Its path literal matches
            // RemoveChecked's character for character, while the image base names differ, so the
            // two entries derive different image file names from the same geometry.
            CloseWindow = Create("CloseWindow", "ウインドウを閉じる", "",
                "icons8-close-window-36",
                "M8 2a6 6 0 1 1 0 12A6 6 0 0 1 8 2Zm0 1a5 5 0 1 0 0 10A5 5 0 0 0 8 3ZM5.839 5.966l.057-.07a.5.5 0 0 1 .638-.057l.07.057L8 7.293l1.396-1.397a.5.5 0 0 1 .638-.057l.07.057a.5.5 0 0 1 .057.638l-.057.07L8.707 8l1.397 1.396a.5.5 0 0 1 .057.638l-.057.07a.5.5 0 0 1-.638.057l-.07-.057L8 8.707l-1.396 1.397a.5.5 0 0 1-.638.057l-.07-.057a.5.5 0 0 1-.057-.638l.057-.07L7.293 8L5.896 6.604a.5.5 0 0 1-.057-.638l.057-.07l-.057.07Z",
                "");
            #endregion
            #region Exit
            // Uses the named argument shortcut: to skip pathSize. The size therefore stays NaN
            // while the shortcut text becomes "ALT+F4". The shortcut is only a string handed to
            // MenuItemType, and nothing in this class registers or binds a key.
            Exit = Create("Exit", "終了", "アプリケーションを終了します。",
            "icons8-shutdown-40",
            "M4.646 4.646a.5.5 0 0 1 .708 0L7 6.293l1.646-1.647a.5.5 0 1 1 .708.708L7.707 7l1.647 1.646a.5.5 0 1 1-.708.708L7 7.707L5.354 9.354a.5.5 0 1 1-.708-.708L6.293 7L4.646 5.354a.5.5 0 0 1 0-.708ZM4 2a2 2 0 0 0-2 2v6a2 2 0 0 0 2 2h6a2 2 0 0 0 2-2V4a2 2 0 0 0-2-2H4ZM3 4a1 1 0 0 1 1-1h6a1 1 0 0 1 1 1v6a1 1 0 0 1-1 1H4a1 1 0 0 1-1-1V4Zm10-.732A2 2 0 0 1 14 5v5.5a3.5 3.5 0 0 1-3.5 3.5H5a2 2 0 0 1-1.732-1H10.5a2.5 2.5 0 0 0 2.5-2.5V3.268Z",
            "",
            shortcut: "ALT+F4");
            #endregion
            #region Undo
            // The edit entries Undo through Copy all pass an empty tooltip and an empty
            // foreground. Undo passes no size and no shortcut, so both take Create's defaults.
            Undo = Create("Undo", "元に戻す", "",
                "icons8-redo-37",
                "M3 2.5a.5.5 0 0 1 1 0v3.843l3.171-3.171a4 4 0 0 1 5.657 5.656l-5.025 5.026a.5.5 0 0 1-.707-.708l5.025-5.025A3 3 0 1 0 7.878 3.88L4.757 7H8.5a.5.5 0 0 1 0 1H3.6a.6.6 0 0 1-.6-.6V2.5z",
                "");
            #endregion
            #region Redo
            // Has the same argument layout as Undo. Only the key, caption, image base name and
            // path literal differ between the two calls.
            Redo = Create("Redo", "やり直す", "",
                "icons8-undo-37",
                "M13 2.5a.5.5 0 0 0-1 0v3.843L8.827 3.172a4 4 0 0 0-5.656 5.656l5.025 5.026a.5.5 0 0 0 .707-.708L3.879 8.121A3 3 0 0 1 8.12 3.88L11.243 7H7.499a.5.5 0 0 0 0 1h4.9a.6.6 0 0 0 .6-.6V2.5z",
                "");
            #endregion
            #region Paste
            // Paste is the only edit entry that sets pathSize, to 24. Cut and Copy leave it at
            // NaN, so code consuming these entries has to handle both a numeric size and a NaN
            // size within one group.
            Paste = Create("Paste", "貼り付け", "",
                "icons8-paste-48",
                "M13.75 2a2.25 2.25 0 0 1 2.245 2.096L16 4.25c0-.085-.005-.168-.014-.25h1.764A2.25 2.25 0 0 1 20 6.25v13.5A2.25 2.25 0 0 1 17.75 22H6.25A2.25 2.25 0 0 1 4 19.75V6.25A2.25 2.25 0 0 1 6.25 4h1.764c-.007.058-.01.117-.013.176L8 4.25A2.25 2.25 0 0 1 10.25 2h3.5zm0 4.5h-3.5a2.248 2.248 0 0 1-1.892-1.033l.021.033H6.25a.75.75 0 0 0-.75.75v13.5c0 .414.336.75.75.75h11.5a.75.75 0 0 0 .75-.75V6.25a.75.75 0 0 0-.75-.75h-2.129l.021-.033A2.248 2.248 0 0 1 13.75 6.5zm0-3h-3.5a.75.75 0 0 0 0 1.5h3.5a.75.75 0 0 0 0-1.5z",
                "", 24);
            #endregion
            #region Cut
            // Stops after the foreground argument, so pathSize is NaN and shortcut is the empty
            // string.
            Cut = Create("Cut", "切り取り", "",
                "icons8-cut-42",
                "M12.14 9.341v.002L7.37 2.328a.75.75 0 1 0-1.24.844l5.13 7.545l-2.395 3.743a4 4 0 1 0 1.178.943l2.135-3.337l2.065 3.036a4 4 0 1 0 1.261-.813l-2.447-3.597l.002-.002l-.918-1.348zm-7.64 8.66a2.5 2.5 0 1 1 5 0a2.5 2.5 0 0 1-5 0zm10 0a2.5 2.5 0 1 1 5 0a2.5 2.5 0 0 1-5 0zm-.562-8.685l3.943-6.162a.75.75 0 1 0-1.263-.808L13.02 7.968l.918 1.348z",
                "");
            #endregion
            #region Copy
            // Last of the edit group. Like Cut, it relies on both of Create's defaults for size
            // and shortcut.
            Copy = Create("Copy", "コピー", "",
                "icons8-copy-38",
                "M5.503 4.627L5.5 6.75v10.504a3.25 3.25 0 0 0 3.25 3.25h8.616a2.251 2.251 0 0 1-2.122 1.5H8.75A4.75 4.75 0 0 1 4 17.254V6.75c0-.98.627-1.815 1.503-2.123zM17.75 2A2.25 2.25 0 0 1 20 4.25v13a2.25 2.25 0 0 1-2.25 2.25h-9a2.25 2.25 0 0 1-2.25-2.25v-13A2.25 2.25 0 0 1 8.75 2h9zm0 1.5h-9a.75.75 0 0 0-.75.75v13c0 .414.336.75.75.75h9a.75.75 0 0 0 .75-.75v-13a.75.75 0 0 0-.75-.75z",
                "");
            #endregion

            #region ShowAll
            // Passes all eight arguments positionally: a foreground string, size 24 and the
            // shortcut text "Ctrl+Shift+R". The foreground string goes through Create unchanged,
            // and this class does not parse or check it. The same foreground literal appears again
            // for AddInfo.
            ShowAll = Create("ShowAll", "すべて表示", "記録をすべて表示します。",
                "icons8-showall-48",
                "M3.066 9.05a7 7 0 0 1 12.557-3.22l.126.17H12.5a.5.5 0 1 0 0 1h4a.5.5 0 0 0 .5-.5V2.502a.5.5 0 0 0-1 0v2.207a8 8 0 1 0 1.986 4.775a.5.5 0 0 0-.998.064A7 7 0 1 1 3.066 9.05z",
                "#FF006400", 24, "Ctrl+Shift+R");
            #endregion
            #region ShowChecked
            // The caption is joined with Environment.NewLine, so the string holds two lines:
            // "チェック済", the separator ("\r\n" on Windows) and "表示". Code that compares, searches or
            // stores captions has to expect that separator inside the value.
            ShowChecked = Create("ShowChecked", "チェック済" + Environment.NewLine + "表示", "チェックしてある記録を表示します。",
                "icons8-checkeditems-48",
                "M9.354 6.396a.5.5 0 0 1 0 .708l-1.75 1.75a.5.5 0 0 1-.691.015l-.75-.685a.5.5 0 1 1 .674-.738l.397.362l1.412-1.412a.5.5 0 0 1 .708 0zm0 5.708a.5.5 0 0 0-.708-.708l-1.412 1.412l-.397-.362a.5.5 0 0 0-.674.738l.75.685a.5.5 0 0 0 .69-.015l1.75-1.75zm1.146.396a.5.5 0 0 1 .5-.5h2.5a.5.5 0 0 1 0 1H11a.5.5 0 0 1-.5-.5zM11 7a.5.5 0 0 0 0 1h2.5a.5.5 0 0 0 0-1H11zM3 4.5A1.5 1.5 0 0 1 4.5 3h11A1.5 1.5 0 0 1 17 4.5v11a1.5 1.5 0 0 1-1.5 1.5h-11A1.5 1.5 0 0 1 3 15.5v-11zM4.5 4a.5.5 0 0 0-.5.5v11a.5.5 0 0 0 .5.5h11a.5.5 0 0 0 .5-.5v-11a.5.5 0 0 0-.5-.5h-11z",
                "", 24, "Ctrl+Shift+T");
            #endregion
            #region ShowUnchecked
            ShowUnchecked = Create("ShowUnchecked", "未チェック" + Environment.NewLine + "表示", "チェックしていない記録を表示します。",
                "icons8-uncheckeditems-48",
                "M7.5 7.25a.75.75 0 1 1-1.5 0a.75.75 0 0 1 1.5 0zM6.75 11a.75.75 0 1 0 0-1.5a.75.75 0 0 0 0 1.5zm.75 2.25a.75.75 0 1 1-1.5 0a.75.75 0 0 1 1.5 0zM9.5 7a.5.5 0 0 0 0 1h4a.5.5 0 0 0 0-1h-4zM9 10.5a.5.5 0 0 1 .5-.5h4a.5.5 0 0 1 0 1h-4a.5.5 0 0 1-.5-.5zm.5 2.5a.5.5 0 0 0 0 1h4a.5.5 0 0 0 0-1h-4zM3 5a2 2 0 0 1 2-2h10a2 2 0 0 1 2 2v10a2 2 0 0 1-2 2H5a2 2 0 0 1-2-2V5zm2-1a1 1 0 0 0-1 1v10a1 1 0 0 0 1 1h10a1 1 0 0 0 1-1V5a1 1 0 0 0-1-1H5z",
                "", 24, "Ctrl+Shift+Y");
            #endregion
            #region CheckSelected
            // Single-line caption with size 24 and the shortcut text "Ctrl+Shift+U". It pairs with
            // UncheckSelected below, which uses the same argument layout.
            CheckSelected = Create("CheckSelected", "選択済にチェック", "選択している行にチェックします。",
                "icons8-checkselected-48",
                "M6.25 3A3.25 3.25 0 0 0 3 6.25v11.5A3.25 3.25 0 0 0 6.25 21h11.5A3.25 3.25 0 0 0 21 17.75V6.25A3.25 3.25 0 0 0 17.75 3zM4.5 6.25c0-.966.784-1.75 1.75-1.75h11.5c.966 0 1.75.784 1.75 1.75v11.5a1.75 1.75 0 0 1-1.75 1.75H6.25a1.75 1.75 0 0 1-1.75-1.75zm12.78 3.03a.75.75 0 1 0-1.06-1.06l-6.223 6.216L7.78 12.22a.75.75 0 0 0-1.06 1.06l2.745 2.746a.75.75 0 0 0 1.06 0z",
                "", 24, "Ctrl+Shift+U");
            #endregion
            #region UncheckSelected
            // Same layout as CheckSelected: empty foreground, size 24 and a shortcut text. Only
            // the key, caption, tooltip, image base name and path literal vary.
            UncheckSelected = Create("UncheckSelected", "選択済を解除", "選択している行のチェックを解除します。",
                "icons8-uncheckselected-48",
                "M3 6.25A3.25 3.25 0 0 1 6.25 3h11.5A3.25 3.25 0 0 1 21 6.25v11.5A3.25 3.25 0 0 1 17.75 21H6.25A3.25 3.25 0 0 1 3 17.75zM6.25 4.5A1.75 1.75 0 0 0 4.5 6.25v11.5c0 .966.784 1.75 1.75 1.75h11.5a1.75 1.75 0 0 0 1.75-1.75V6.25a1.75 1.75 0 0 0-1.75-1.75z",
                "", 24, "Ctrl+Shift+I");
            #endregion
            #region ClearChecks
            // Closes the run of six Ctrl+Shift shortcut texts. The extra leading space before the
            // path literal is outside the quotes, so it does not change the string's value.
            ClearChecks = Create("ClearChecks", "全て解除", "すべてのチェックを解除します。",
                "icons8-clearchecks-48",
                 "M7.518 5H6.009a3.25 3.25 0 0 1 3.24-3h8.001A4.75 4.75 0 0 1 22 6.75v8a3.25 3.25 0 0 1-3 3.24v-1.508a1.75 1.75 0 0 0 1.5-1.732v-8a3.25 3.25 0 0 0-3.25-3.25h-8A1.75 1.75 0 0 0 7.518 5M5.25 6A3.25 3.25 0 0 0 2 9.25v9.5A3.25 3.25 0 0 0 5.25 22h9.5A3.25 3.25 0 0 0 18 18.75v-9.5A3.25 3.25 0 0 0 14.75 6zM3.5 9.25c0-.966.784-1.75 1.75-1.75h9.5c.967 0 1.75.784 1.75 1.75v9.5a1.75 1.75 0 0 1-1.75 1.75h-9.5a1.75 1.75 0 0 1-1.75-1.75z",
                "", 24, "Ctrl+Shift+O");
            #endregion

            #region ShowChildren
            // ShowChildren and ShowParent pass no size and no shortcut, so both take the defaults
            // of NaN and the empty string. Their tooltips are plain text; this class holds no
            // behaviour for listing related records.
            ShowChildren = Create("ShowChildren", "子表示", "チェックしている記録の子となる記録を、他のリストで表示します。",
                "icons8-showchildren-40",
                "M13.49 14.5H8.75a.75.75 0 0 0 0 1.5h6.5a.75.75 0 0 0 .75-.75v-6.5a.75.75 0 0 0-1.5 0v4.639L9.278 8.217a.75.75 0 1 0-1.056 1.066l5.269 5.217ZM2 12C2 6.477 6.477 2 12 2s10 4.477 10 10s-4.477 10-10 10S2 17.523 2 12Zm10-8.5a8.5 8.5 0 1 0 0 17a8.5 8.5 0 0 0 0-17Z",
                "");
            #endregion
            #region ShowParent
            // Mirrors ShowChildren's call exactly. Only the key, caption, tooltip, image base name
            // and path literal differ.
            ShowParent = Create("ShowParent", "親表示", "チェックしている記録の親となる記録を、他のリストで表示します。",
                "icons8-showparent-40",
                "M10.51 9.5h4.74a.75.75 0 0 0 0-1.5h-6.5a.75.75 0 0 0-.75.75v6.5a.75.75 0 0 0 1.5 0v-4.639l5.222 5.172a.75.75 0 0 0 1.056-1.066L10.509 9.5zM22 12c0 5.523-4.477 10-10 10S2 17.523 2 12S6.477 2 12 2s10 4.477 10 10zm-10 8.5a8.5 8.5 0 1 0 0-17a8.5 8.5 0 0 0 0 17z",
                "");
            #endregion
            #region AddInfo
            // One of the few entries with a non-empty foreground, and it reuses ShowAll's
            // foreground literal. The shortcut text "Ctrl+プラス" spells the key in Japanese instead
            // of a symbol, so it does not follow the same pattern as the other Ctrl texts. The
            // string is stored exactly as written.
            AddInfo = Create("AddInfo", "追加", "記録を新規作成し、追加します。",
                "icons8-add-48",
                "M6 3a3 3 0 0 0-3 3v8a3 3 0 0 0 3 3h8a3 3 0 0 0 3-3V6a3 3 0 0 0-3-3zM4 6a2 2 0 0 1 2-2h8a2 2 0 0 1 2 2v8a2 2 0 0 1-2 2H6a2 2 0 0 1-2-2zm6.5.5a.5.5 0 0 0-1 0v3h-3a.5.5 0 0 0 0 1h3v3a.5.5 0 1 0 1 0v-3h3a.5.5 0 1 0 0-1h-3z",
                "#FF006400", 24, "Ctrl+プラス");
            #endregion
            #region SaveInfo
            // Has size 24 but no shortcut text, so shortcut falls back to Create's empty-string
            // default.
            SaveInfo = Create("SaveInfo", "保存", "リスト上で編集した記録を、保存します。",
                "icons8-save-48",
                "M3 5.75A2.75 2.75 0 0 1 5.75 3h9.964a3.25 3.25 0 0 1 2.299.952l2.035 2.035c.61.61.952 1.437.952 2.299v9.964A2.75 2.75 0 0 1 18.25 21H5.75A2.75 2.75 0 0 1 3 18.25V5.75zM5.75 4.5c-.69 0-1.25.56-1.25 1.25v12.5c0 .69.56 1.25 1.25 1.25H6v-5.25A2.25 2.25 0 0 1 8.25 12h7.5A2.25 2.25 0 0 1 18 14.25v5.25h.25c.69 0 1.25-.56 1.25-1.25V8.286c0-.465-.184-.91-.513-1.238l-2.035-2.035a1.75 1.75 0 0 0-.952-.49V7.25a2.25 2.25 0 0 1-2.25 2.25h-4.5A2.25 2.25 0 0 1 7 7.25V4.5H5.75zm10.75 15v-5.25a.75.75 0 0 0-.75-.75h-7.5a.75.75 0 0 0-.75.75v5.25h9zm-8-15v2.75c0 .414.336.75.75.75h4.5a.75.75 0 0 0 .75-.75V4.5h-6z",
                "", 24);
            #endregion
            #region AddChildren
            // Stops after the foreground argument, so the size stays NaN. The tooltip is passed on
            // unchanged, including its spaces and hyphen.
            AddChildren = Create("AddChildren", "子を追加", "チェックした記録に、1 - 複 の子の記録を追加します。",
                "icons8-addchildren-43",
                "M4 7a.5.5 0 0 1 .5-.5h2v-2a.5.5 0 0 1 1 0v2h2a.5.5 0 0 1 0 1h-2v2a.5.5 0 0 1-1 0v-2h-2A.5.5 0 0 1 4 7Zm0-5a2 2 0 0 0-2 2v6a2 2 0 0 0 2 2h6a2 2 0 0 0 2-2V4a2 2 0 0 0-2-2H4ZM3 4a1 1 0 0 1 1-1h6a1 1 0 0 1 1 1v6a1 1 0 0 1-1 1H4a1 1 0 0 1-1-1V4Zm7.5 9a2.5 2.5 0 0 0 2.5-2.5V3.268A2 2 0 0 1 14 5v5.5a3.5 3.5 0 0 1-3.5 3.5H5a2 2 0 0 1-1.732-1H10.5Z",
                "");
            #endregion
            #region RemoveChecked
            // Shares its path literal with CloseWindow. The two entries are still independent
            // objects, because every call to Create constructs a new MenuItemType.
            RemoveChecked = Create("RemoveChecked", "削除", "チェックした記録を削除します。",
                "icons8-remove-40",
                "M8 2a6 6 0 1 1 0 12A6 6 0 0 1 8 2Zm0 1a5 5 0 1 0 0 10A5 5 0 0 0 8 3ZM5.839 5.966l.057-.07a.5.5 0 0 1 .638-.057l.07.057L8 7.293l1.396-1.397a.5.5 0 0 1 .638-.057l.07.057a.5.5 0 0 1 .057.638l-.057.07L8.707 8l1.397 1.396a.5.5 0 0 1 .057.638l-.057.07a.5.5 0 0 1-.638.057l-.07-.057L8 8.707l-1.396 1.397a.5.5 0 0 1-.638.057l-.07-.057a.5.5 0 0 1-.057-.638l.057-.07L7.293 8L5.896 6.604a.5.5 0 0 1-.057-.638l.057-.07l-.057.07Z",
                "");
            #endregion
            #region Search
            // Carries its own foreground string and the shortcut text "Ctrl+F", but an empty
            // tooltip, the same as the edit entries.
            Search = Create("Search", "検索", "",
                "icons8-search-48",
                "M10 2.75a7.25 7.25 0 0 1 5.63 11.819l4.9 4.9a.75.75 0 0 1-.976 1.134l-.084-.073l-4.901-4.9A7.25 7.25 0 1 1 10 2.75zm0 1.5a5.75 5.75 0 1 0 0 11.5a5.75 5.75 0 0 0 0-11.5z",
                "#8e562e", 24, "Ctrl+F");
            #endregion
            #region ExportReport
            // The only export entry with shortcut text ("Ctrl+Shift+E"). ExportGrid, ExportOneNote
            // and DesignedExport pass none, so their shortcut is the empty string.
            ExportReport = Create("ExportReport", "書類出力", "記録を、さまざまな形式で出力します。",
                "icons8-document-48",
                "M6.5 10a.5.5 0 0 0 0 1h7a.5.5 0 0 0 0-1h-7zm0 2a.5.5 0 0 0 0 1h7a.5.5 0 0 0 0-1h-7zm0 2a.5.5 0 0 0 0 1h7a.5.5 0 0 0 0-1h-7zM4 4a2 2 0 0 1 2-2h4.586a1.5 1.5 0 0 1 1.06.44l3.915 3.914A1.5 1.5 0 0 1 16 7.414V16a2 2 0 0 1-2 2H6a2 2 0 0 1-2-2V4zm2-1a1 1 0 0 0-1 1v12a1 1 0 0 0 1 1h8a1 1 0 0 0 1-1V8h-3.5A1.5 1.5 0 0 1 10 6.5V3H6zm5.5 4h3.293L11 3.207V6.5a.5.5 0 0 0 .5.5z",
                "", 24, "Ctrl+Shift+E");
            #endregion
            #region ExportGrid
            // Size 24, empty foreground and no shortcut. These arguments are the common layout
            // across the export and utility groups.
            ExportGrid = Create("ExportGrid", "リスト出力", "リストに表示している記録を、リストの形式で出力します。",
                "icons8-export-excel-48",
                "M6 2a2 2 0 0 0-2 2v5.207a5.48 5.48 0 0 1 1-.185V4a1 1 0 0 1 1-1h4v3.5A1.5 1.5 0 0 0 11.5 8H15v8a1 1 0 0 1-1 1h-3.6a5.507 5.507 0 0 1-.657 1H14a2 2 0 0 0 2-2V7.414a1.5 1.5 0 0 0-.44-1.06l-3.914-3.915A1.5 1.5 0 0 0 10.586 2H6zm8.793 5H11.5a.5.5 0 0 1-.5-.5V3.207L14.793 7zM5.5 19a4.5 4.5 0 1 0 0-9a4.5 4.5 0 0 0 0 9zm-2.354-4.146a.5.5 0 0 1 .708-.708L5 15.293V12.5a.5.5 0 0 1 1 0v2.793l1.146-1.147a.5.5 0 0 1 .708.708l-2 2a.5.5 0 0 1-.351.146h-.006a.5.5 0 0 1-.348-.144l-.003-.003l-2-2z",
                "", 24);
            #endregion
            #region ExportOneNote
            // Uses the same layout as the neighbouring export entries: size 24, empty foreground
            // and the default empty shortcut.
            ExportOneNote = Create("ExportOneNote", "OneNote", "OneNoteに記録を出力します。",
                "icons8-onenote-48",
                "M23 1.5q.41 0 .7.3q.3.29.3.7v19q0 .41-.3.7q-.29.3-.7.3H7q-.41 0-.7-.3q-.3-.29-.3-.7V18H1q-.41 0-.7-.3q-.3-.29-.3-.7V7q0-.41.3-.7Q.58 6 1 6h5V2.5q0-.41.3-.7q.29-.3.7-.3ZM4.56 11l2.83 4.93h1.79V8.07H7.44v5.03L4.71 8.07H2.82v7.86h1.74ZM22.5 21v-3h-3v3Zm0-4.5v-3h-3v3Zm0-4.5V9h-3v3Zm0-4.5V3h-15v3H11q.41 0 .7.3q.3.29.3.7v10q0 .41-.3.7q-.29.3-.7.3H7.5v3H18V7.5Z",
                "", 24);
            #endregion
            #region DesignedExport
            // The caption passed here, "CSV出力", differs from the summary text on the field. The
            // caption argument is the value that reaches MenuItemType.
            DesignedExport = Create("DesignedExport", "CSV出力", "指定した項目をCSVで出力します。",
                "icons8-export-csv-48",
                "M6 10.5A1.5 1.5 0 0 1 7.5 9h5a1.5 1.5 0 0 1 1.5 1.5v4a1.5 1.5 0 0 1-1.5 1.5h-5A1.5 1.5 0 0 1 6 14.5v-4zM8 15v-2H7v1.5a.5.5 0 0 0 .5.5H8zm1-3h4v-1.5a.5.5 0 0 0-.5-.5H9v2zm0 3h3.5a.5.5 0 0 0 .5-.5V13H9v2zm-1.5-5a.5.5 0 0 0-.5.5V12h1v-2h-.5zM6 2a2 2 0 0 0-2 2v12a2 2 0 0 0 2 2h8a2 2 0 0 0 2-2V7.414a1.5 1.5 0 0 0-.44-1.06l-3.914-3.915A1.5 1.5 0 0 0 10.586 2H6zM5 4a1 1 0 0 1 1-1h4v3.5A1.5 1.5 0 0 0 11.5 8H15v8a1 1 0 0 1-1 1H6a1 1 0 0 1-1-1V4zm9.793 3H11.5a.5.5 0 0 1-.5-.5V3.207L14.793 7z",
                "", 24);
            #endregion
            #region Reload
            // First of the utility group. Every utility entry from Reload to CheckOverlapping
            // passes size 24 and no shortcut text.
            Reload = Create("Reload", "再読み込み", "リストの記録の値を更新します。",
                "icons8-reload-48",
                "M2 12C2 16.97 6.03 21 11 21C13.39 21 15.68 20.06 17.4 18.4L15.9 16.9C14.63 18.25 12.86 19 11 19C4.76 19 1.64 11.46 6.05 7.05C10.46 2.64 18 5.77 18 12H15L19 16H19.1L23 12H20C20 7.03 15.97 3 11 3C6.03 3 2 7.03 2 12Z",
                "", 24);
            #endregion
            #region ReloadAll
            // The only utility entry with a non-empty foreground string. The others in the group
            // pass an empty string.
            ReloadAll = Create("ReloadAll", "すべて再読み込み", "レイアウトなどの設定を反映させ、更新します。",
                "icons8-reloadall-48",
                "M11.414 3.635a.5.5 0 0 0 0-.707L9.293.807a.5.5 0 0 0-.707.707l.997.997a7.5 7.5 0 0 0-4.075 13.495a.5.5 0 0 0 .6-.8A6.5 6.5 0 0 1 10.066 3.5c.024 0 .05-.002.073-.005L8.586 5.049a.5.5 0 0 0 .707.707l2.121-2.121zM8.586 16.363a.5.5 0 0 0 0 .707l2.121 2.121a.5.5 0 0 0 .707-.707l-.997-.997a7.5 7.5 0 0 0 4.075-13.495a.5.5 0 1 0-.6.8a6.5 6.5 0 0 1-3.959 11.706a.502.502 0 0 0-.073.005l1.554-1.554a.5.5 0 1 0-.707-.707l-2.121 2.121z",
                "#0078d4", 24);
            #endregion
            #region ReloadTotal
            // Caption and tooltip are literals written straight into the entry. This class has no
            // lookup from a resource table, so changing the text means changing these arguments.
            ReloadTotal = Create("ReloadTotal", "集計を再計算", "集計を更新します。",
                "icons8-reloadtotal-48",
                "M8.99 2.598a.5.5 0 0 0-.98-.196l-.92 4.602H3.5a.5.5 0 1 0 0 1h3.39l-.8 3.993H2.5a.5.5 0 0 0 0 1h3.39l-.88 4.405a.5.5 0 1 0 .98.196l.92-4.601h5.004L11.01 17.4a.5.5 0 0 0 .98.202l.945-4.604h3.568a.5.5 0 0 0 0-1H13.14l.82-3.992h3.54a.5.5 0 1 0 0-1h-3.334l.901-4.391a.5.5 0 1 0-.98-.201l-.942 4.591H8.109l.881-4.406zM7.91 8.004h5.03l-.82 3.993H7.11l.8-3.993z",
                "", 24);
            #endregion
            #region BulkUpdate
            // The caption literal begins with a space, as do the captions of ScriptUpdate and
            // Import. That space is part of the value passed on. The path literal equals Backup's.
            BulkUpdate = Create("BulkUpdate", " 一括更新", "指定した項目を、指定した値で、一括して更新します。",
                "icons8-bulkupdate-48",
                "M10.5 6.5a.5.5 0 0 0-1 0v5.793L6.853 9.646a.5.5 0 1 0-.707.708l3.5 3.5a.5.5 0 0 0 .707 0l3.5-3.5a.5.5 0 1 0-.707-.708L10.5 12.293V6.5zM5 3a2 2 0 0 0-2 2v10a2 2 0 0 0 2 2h10a2 2 0 0 0 2-2V5a2 2 0 0 0-2-2H5zM4 5a1 1 0 0 1 1-1h10a1 1 0 0 1 1 1v10a1 1 0 0 1-1 1H5a1 1 0 0 1-1-1V5z",
                "", 24);
            #endregion
            #region ScriptUpdate
            // Same argument pattern as BulkUpdate: a caption with a leading space, size 24, empty
            // foreground and no shortcut text.
            ScriptUpdate = Create("ScriptUpdate", " スクリプト更新", "スクリプトを利用して、チェックした記録に対して処理を行い更新します。",
                "icons8-scriptupdate-48",
                "M16.563 2H6.5A2.5 2.5 0 0 0 4 4.5V13H2a1 1 0 0 0-1 1v1.688C1 17.02 2.086 18 3.375 18h9.14A2.5 2.5 0 0 0 15 15.531V7h3a1 1 0 0 0 1-1V4.5A2.5 2.5 0 0 0 16.563 2M6.5 3h8c-.29.387-.472.86-.497 1.375H14V15.5a1.5 1.5 0 0 1-3 0V14a1 1 0 0 0-1-1H5V4.5A1.5 1.5 0 0 1 6.5 3m9.999 0h.002A1.5 1.5 0 0 1 18 4.5V6h-3V4.5c0-.828.67-1.5 1.499-1.5M2 14h8v1.5c0 .563.186 1.082.5 1.5H3.375C2.593 17 2 16.425 2 15.688z",
                "", 24);
            #endregion
            #region Import
            // The tooltip names CSV as the source. The entry itself holds only text, image and
            // path values and contains no import logic.
            Import = Create("Import", " インポート", "CSVからインポートします。",
                "icons8-import-48",
                "M17.5 4a.5.5 0 0 1 .5.5v11a.5.5 0 0 1-1 0v-11a.5.5 0 0 1 .5-.5zM2 10a.5.5 0 0 1 .5-.5h10.793l-3.147-3.146a.5.5 0 0 1 .708-.708l4 4a.5.5 0 0 1 .146.351v.006c0 .127-.05.254-.146.35l-4 4a.5.5 0 0 1-.708-.707l3.147-3.146H2.5A.5.5 0 0 1 2 10z",
                "", 24);
            #endregion
            #region TextParse
            // Builds a two-line caption with Environment.NewLine. The arguments are split across
            // several source lines but still follow Create's order: key, caption, tooltip, image
            // base name, path, foreground, size.
            TextParse = Create("TextParse", "テキスト" + Environment.NewLine + "変換",
                "テキストを指定したルールで変換し、インポートします。",
                "icons8-textparse-48",
                "M4 3h1a1 1 0 0 1 1 1v4h1V4a2 2 0 0 0-2-2H4a2 2 0 0 0-2 2v11a2 2 0 0 0 2 2h1a2 2 0 0 0 2-2v-4H6v4a1 1 0 0 1-1 1H4a1 1 0 0 1-1-1V4a1 1 0 0 1 1-1zm11-1a2 2 0 0 0-2 2v11a2 2 0 0 0 2 2h1a2 2 0 0 0 2-2V4a2 2 0 0 0-2-2h-1zm1 1a1 1 0 0 1 1 1v11a1 1 0 0 1-1 1h-1a1 1 0 0 1-1-1V4a1 1 0 0 1 1-1h1zM9.146 7.146a.5.5 0 0 1 .708 0l2 2a.5.5 0 0 1 0 .708l-2 2a.5.5 0 0 1-.708-.708L10.293 10H5.5a.5.5 0 0 1 0-1h4.793L9.146 7.854a.5.5 0 0 1 0-.708z",
                "", 24);
            #endregion
            #region CheckOverlapping
            // The key and the image base name are independent arguments. Renaming an entry's key
            // therefore does not rename its image files, and the reverse is also true.
            CheckOverlapping = Create("CheckOverlapping", "重複チェック", "記録が重複しているかどうか、チェックします。",
                "icons8-overlapping-48",
                "M2 5a2 2 0 0 1 2-2h8a2 2 0 0 1 2 2v6a2 2 0 0 1-2 2H4a2 2 0 0 1-2-2V5zm2-1a1 1 0 0 0-1 1v6a1 1 0 0 0 1 1h8a1 1 0 0 0 1-1V5a1 1 0 0 0-1-1H4zm2 11a2 2 0 0 1-1.732-1H12a3 3 0 0 0 3-3V5.268A2 2 0 0 1 16 7v4a4 4 0 0 1-4 4H6zm2 2a2 2 0 0 1-1.732-1H12a5 5 0 0 0 5-5V7.268A2 2 0 0 1 18 9v2a6 6 0 0 1-6 6H8z",
                "", 24);
            #endregion
            #region GeneralSetting
            // The image base name and path literal are identical to EvmetoConfig's. Both entries
            // carry the same geometry string and derive the same two image file names.
            GeneralSetting = Create("GeneralSetting", "各種設定", "さまざまな設定を行います。",
                "icons8-settings-48",
                "M1.91 7.383a8.491 8.491 0 0 1 1.78-3.08a.5.5 0 0 1 .54-.135l1.918.686a1 1 0 0 0 1.32-.762l.366-2.006a.5.5 0 0 1 .388-.4a8.532 8.532 0 0 1 3.555 0a.5.5 0 0 1 .387.4l.367 2.006a1 1 0 0 0 1.32.762l1.918-.686a.5.5 0 0 1 .54.136a8.491 8.491 0 0 1 1.78 3.079a.5.5 0 0 1-.152.535l-1.555 1.32a1 1 0 0 0 0 1.524l1.555 1.32a.5.5 0 0 1 .152.535a8.491 8.491 0 0 1-1.78 3.08a.5.5 0 0 1-.54.135l-1.918-.686a1 1 0 0 0-1.32.762l-.367 2.007a.5.5 0 0 1-.387.399a8.53 8.53 0 0 1-3.555 0a.5.5 0 0 1-.388-.4l-.365-2.006a1 1 0 0 0-1.32-.762l-1.919.686a.5.5 0 0 1-.54-.136a8.49 8.49 0 0 1-1.78-3.079a.5.5 0 0 1 .153-.535l1.554-1.32a1 1 0 0 0 0-1.524l-1.554-1.32a.5.5 0 0 1-.153-.535zm1.061-.006l1.294 1.098a2 2 0 0 1 0 3.05L2.97 12.623c.292.782.714 1.51 1.245 2.152l1.596-.57a2 2 0 0 1 2.64 1.525l.305 1.668a7.556 7.556 0 0 0 2.485 0l.305-1.67a1.998 1.998 0 0 1 2.64-1.524l1.597.571a7.492 7.492 0 0 0 1.245-2.152l-1.294-1.098a1.998 1.998 0 0 1 0-3.05l1.294-1.098a7.491 7.491 0 0 0-1.245-2.152l-1.596.57a2 2 0 0 1-2.64-1.524l-.306-1.669a7.555 7.555 0 0 0-2.485 0l-.304 1.669a2 2 0 0 1-2.641 1.525l-1.596-.571a7.491 7.491 0 0 0-1.245 2.152zM7.5 10a2.5 2.5 0 1 1 5 0a2.5 2.5 0 0 1-5 0zm1 0a1.5 1.5 0 1 0 3 0a1.5 1.5 0 0 0-3 0z",
                "", 24);
            #endregion
            #region TableList
            // Size 24, empty foreground and no shortcut. The settings group mixes this layout with
            // entries that leave the size at NaN.
            TableList = Create("TableList", "テーブル", "テーブル一覧を表示します。",
                "icons8-tablelist-48",
                "M17 5.5A2.5 2.5 0 0 0 14.5 3h-9A2.5 2.5 0 0 0 3 5.5v9A2.5 2.5 0 0 0 5.5 17h9a2.5 2.5 0 0 0 2.5-2.5v-9zm-13 9V13h3v3H5.5l-.144-.007A1.5 1.5 0 0 1 4 14.5zm8-1.5v3H8v-3h4zm2.5 3H13v-3h3v1.5l-.007.145A1.5 1.5 0 0 1 14.5 16zM12 8v4H8V8h4zm1 0h3v4h-3V8zm-1-4v3H8V4h4zm1 0h1.5l.145.007A1.5 1.5 0 0 1 16 5.5V7h-3V4zM7 4v3H4V5.5l.007-.144A1.5 1.5 0 0 1 5.5 4H7zm0 4v4H4V8h3z",
                "", 24);
            #endregion
            #region DisplaySetConfig
            // Follows the same layout as TableList: size 24, empty foreground and the default
            // empty shortcut.
            DisplaySetConfig = Create("DisplaySetConfig", "表示セット", "表示セットの一覧を表示します。",
                "icons8-displayset-48",
                "M6 6a1 1 0 0 0-1 1v2a1 1 0 0 0 1 1h3a1 1 0 0 0 1-1V7a1 1 0 0 0-1-1H6zm0 1h3v2H6V7zm-1 4.5a.5.5 0 0 1 .5-.5h4a.5.5 0 0 1 0 1h-4a.5.5 0 0 1-.5-.5zm.5 1.5a.5.5 0 0 0 0 1h4a.5.5 0 0 0 0-1h-4zM3 6a3 3 0 0 1 3-3h8a3 3 0 0 1 3 3v8a3 3 0 0 1-3 3H6a3 3 0 0 1-3-3V6zm8 10V4H6a2 2 0 0 0-2 2v8a2 2 0 0 0 2 2h5zm3 0a2 2 0 0 0 2-2v-1h-4v3h2zm2-9V6a2 2 0 0 0-2-2h-2v3h4zm0 5V8h-4v4h4z",
                "", 24);
            #endregion
            #region CategoryConfig
            // Same layout again. Only the text, image base name and path literal change.
            CategoryConfig = Create("CategoryConfig", "分類", "分類を設定します。",
                "icons8-category-48",
                "M14 7a1 1 0 1 0 0-2a1 1 0 0 0 0 2zm-2.87-5a2 2 0 0 0-1.426.584L3.022 9.249a2 2 0 0 0-.002 2.83l4.949 4.948a2 2 0 0 0 2.828 0l6.631-6.63a2 2 0 0 0 .586-1.418l-.008-4.95a2 2 0 0 0-1.986-1.997L11.13 2zm-.72 1.292A1 1 0 0 1 11.123 3l4.89.032a1 1 0 0 1 .993.999l.008 4.95a1 1 0 0 1-.293.708l-6.63 6.631a1 1 0 0 1-1.415 0l-4.949-4.948a1 1 0 0 1 .001-1.415l6.682-6.665z",
                "", 24);
            #endregion
            #region CalendarConfig
            // CalendarConfig, PeriodConfig and TabItemConfig stop after the foreground argument,
            // so their size stays double.NaN.
            CalendarConfig = Create("CalendarConfig", "カレンダー", "カレンダーを設定します。",
                "icons8-calendar-39",
                "M5.248 8.997a.748.748 0 1 0 0-1.497a.748.748 0 0 0 0 1.497zm.749 1.752a.748.748 0 1 1-1.497 0a.748.748 0 0 1 1.497 0zM8 8.996A.748.748 0 1 0 8 7.5a.748.748 0 0 0 0 1.497zm.749 1.752a.748.748 0 1 1-1.497 0a.748.748 0 0 1 1.497 0zm2-1.752a.748.748 0 1 0 0-1.497a.748.748 0 0 0 0 1.497zM14 4.5A2.5 2.5 0 0 0 11.5 2h-7A2.5 2.5 0 0 0 2 4.5v7A2.5 2.5 0 0 0 4.5 14h7a2.5 2.5 0 0 0 2.5-2.5v-7zM3 6h10v5.5a1.5 1.5 0 0 1-1.5 1.5h-7A1.5 1.5 0 0 1 3 11.5V6zm1.5-3h7A1.5 1.5 0 0 1 13 4.5V5H3v-.5A1.5 1.5 0 0 1 4.5 3z",
                "");
            #endregion
            #region PeriodConfig
            // Its path literal is identical to TabItemConfig's. Only the key, caption, tooltip and
            // image base name differ between the two calls.
            PeriodConfig = Create("PeriodConfig", "該当年", "該当年を設定します。",
                "icons8-period-39",
                "M11.498 2a2.5 2.5 0 0 1 2.5 2.5V6h-.455a2.572 2.572 0 0 0-.207 0H3v5.498a1.5 1.5 0 0 0 1.5 1.5h1.796l-.25 1H4.5a2.5 2.5 0 0 1-2.5-2.5V4.5A2.5 2.5 0 0 1 4.5 2h6.998zm0 1H4.5A1.5 1.5 0 0 0 3 4.5V5h9.998v-.5a1.5 1.5 0 0 0-1.5-1.5zm1.86 3.999a1.57 1.57 0 0 1 .223.004a1.56 1.56 0 0 1 .962 2.657l-4.288 4.288a2.776 2.776 0 0 1-1.29.73l-1.21.303a.61.61 0 0 1-.74-.739l.303-1.21l.009-.034c.125-.475.374-.909.722-1.256l4.287-4.288a1.553 1.553 0 0 1 1.023-.455z",
                "");
            #endregion
            #region TabItemConfig
            // Repeats PeriodConfig's path literal with its own image base name. The size stays
            // NaN.
            TabItemConfig = Create("TabItemConfig", "タブ", "タブを設定します。",
                "icons8-tab-36",
                "M11.498 2a2.5 2.5 0 0 1 2.5 2.5V6h-.455a2.572 2.572 0 0 0-.207 0H3v5.498a1.5 1.5 0 0 0 1.5 1.5h1.796l-.25 1H4.5a2.5 2.5 0 0 1-2.5-2.5V4.5A2.5 2.5 0 0 1 4.5 2h6.998zm0 1H4.5A1.5 1.5 0 0 0 3 4.5V5h9.998v-.5a1.5 1.5 0 0 0-1.5-1.5zm1.86 3.999a1.57 1.57 0 0 1 .223.004a1.56 1.56 0 0 1 .962 2.657l-4.288 4.288a2.776 2.776 0 0 1-1.29.73l-1.21.303a.61.61 0 0 1-.74-.739l.303-1.21l.009-.034c.125-.475.374-.909.722-1.256l4.287-4.288a1.553 1.553 0 0 1 1.023-.455z",
                "");
            #endregion
            #region EvmetoConfig
            // Repeats GeneralSetting's image base name and path literal exactly, so both entries
            // derive the same image file names. Each literal is its own string argument, so
            // editing one leaves the other untouched.
            EvmetoConfig = Create("EvmetoConfig", "ご縁帳設定", "ご縁帳を設定します。",
                "icons8-settings-48",
                "M1.91 7.383a8.491 8.491 0 0 1 1.78-3.08a.5.5 0 0 1 .54-.135l1.918.686a1 1 0 0 0 1.32-.762l.366-2.006a.5.5 0 0 1 .388-.4a8.532 8.532 0 0 1 3.555 0a.5.5 0 0 1 .387.4l.367 2.006a1 1 0 0 0 1.32.762l1.918-.686a.5.5 0 0 1 .54.136a8.491 8.491 0 0 1 1.78 3.079a.5.5 0 0 1-.152.535l-1.555 1.32a1 1 0 0 0 0 1.524l1.555 1.32a.5.5 0 0 1 .152.535a8.491 8.491 0 0 1-1.78 3.08a.5.5 0 0 1-.54.135l-1.918-.686a1 1 0 0 0-1.32.762l-.367 2.007a.5.5 0 0 1-.387.399a8.53 8.53 0 0 1-3.555 0a.5.5 0 0 1-.388-.4l-.365-2.006a1 1 0 0 0-1.32-.762l-1.919.686a.5.5 0 0 1-.54-.136a8.49 8.49 0 0 1-1.78-3.079a.5.5 0 0 1 .153-.535l1.554-1.32a1 1 0 0 0 0-1.524l-1.554-1.32a.5.5 0 0 1-.153-.535zm1.061-.006l1.294 1.098a2 2 0 0 1 0 3.05L2.97 12.623c.292.782.714 1.51 1.245 2.152l1.596-.57a2 2 0 0 1 2.64 1.525l.305 1.668a7.556 7.556 0 0 0 2.485 0l.305-1.67a1.998 1.998 0 0 1 2.64-1.524l1.597.571a7.492 7.492 0 0 0 1.245-2.152l-1.294-1.098a1.998 1.998 0 0 1 0-3.05l1.294-1.098a7.491 7.491 0 0 0-1.245-2.152l-1.596.57a2 2 0 0 1-2.64-1.524l-.306-1.669a7.555 7.555 0 0 0-2.485 0l-.304 1.669a2 2 0 0 1-2.641 1.525l-1.596-.571a7.491 7.491 0 0 0-1.245 2.152zM7.5 10a2.5 2.5 0 1 1 5 0a2.5 2.5 0 0 1-5 0zm1 0a1.5 1.5 0 1 0 3 0a1.5 1.5 0 0 0-3 0z",
                "", 24);
            #endregion
            #region TableConfig
            // Size 24 with an empty foreground, following the common settings layout.
            TableConfig = Create("TableConfig", "テーブル設定", "テーブルを設定します。",
                "icons8-tableconfig-48",
                "M14.5 3A2.5 2.5 0 0 1 17 5.5v4.1a5.465 5.465 0 0 0-1-.393V8h-3v1.207c-.349.099-.683.23-1 .393V8H8v4h1.6a5.465 5.465 0 0 0-.393 1H8v3h1.207c.099.349.23.683.393 1H5.5A2.5 2.5 0 0 1 3 14.5v-9A2.5 2.5 0 0 1 5.5 3h9zM4 13v1.5a1.5 1.5 0 0 0 1.356 1.493L5.5 16H7v-3H4zm4-6h4V4H8v3zm6.5-3H13v3h3V5.5a1.5 1.5 0 0 0-1.355-1.493L14.5 4zM4 5.5V7h3V4H5.5a1.5 1.5 0 0 0-1.493 1.356L4 5.5zM7 12V8H4v4h3zm5.065-.558a2 2 0 0 1-1.43 2.478l-.462.118a4.735 4.735 0 0 0 .01 1.016l.35.083a2 2 0 0 1 1.456 2.519l-.127.423c.258.203.537.377.835.517l.325-.344a2 2 0 0 1 2.91.002l.337.358c.292-.135.568-.302.822-.498l-.156-.556a2 2 0 0 1 1.43-2.478l.46-.118a4.7 4.7 0 0 0-.01-1.017l-.348-.082a2 2 0 0 1-1.456-2.52l.126-.421a4.318 4.318 0 0 0-.835-.519l-.325.344a2 2 0 0 1-2.91-.001l-.337-.358a4.31 4.31 0 0 0-.821.497l.156.557zm2.434 4.058a1 1 0 1 1 0-2a1 1 0 0 1 0 2z",
                "", 24);
            #endregion
            #region TotalConfig
            // Replace runs on the literal before Create is called. The single occurrence of
            // "1.960-" becomes "1.96-", so the value passed on reads 1.96 at that point. Replace
            // rewrites every match, so adding another "1.960-" to this literal would change that
            // one as well.
            TotalConfig = Create("TotalConfig", "集計設定", "集計を設定します。",
                "icons8-calculator-48",
                "M10.884 5.35a2.833 2.833 0 0 1 3.673-2.216l.788.258a.5.5 0 1 0 .31-.95l-.787-.258a3.833 3.833 0 0 0-4.97 2.997L9.244 9H5.5a.5.5 0 1 0 0 1h3.573l-.622 3.633c-.335 1.960-2.531 2.974-4.24 1.958l-.455-.27a.5.5 0 1 0-.511.859l.455.27c2.312 1.375 5.283.003 5.737-2.648l.65-3.802H13.5a.5.5 0 0 0 0-1h-3.241l.625-3.65z".Replace("1.960-", "1.96-"),
                "", 24);
            #endregion
            #region DisplaySetting
            // A two-line caption joined with Environment.NewLine, like ShowChecked, ShowUnchecked
            // and TextParse. Code that matches captions has to account for the separator.
            DisplaySetting = Create("DisplaySetting", "表示用語" + Environment.NewLine + "設定",
                "表示用語を設定します。",
                "icons8-displaysetting-48",
                "M10.5 7H12v.5a.5.5 0 0 0 1 0v-1a.5.5 0 0 0-.5-.5h-5a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 1 0V7h1.5v6H9a.5.5 0 0 0 0 1h2a.5.5 0 0 0 0-1h-.5V7zM2 7a3 3 0 0 1 3-3h10a3 3 0 0 1 3 3v6a3 3 0 0 1-3 3H5a3 3 0 0 1-3-3V7zm3-2a2 2 0 0 0-2 2v6a2 2 0 0 0 2 2h10a2 2 0 0 0 2-2V7a2 2 0 0 0-2-2H5z",
                "", 24);
            #endregion
            #region AccountConfig
            // AccountConfig and ServerConfig pass no size, leaving it at NaN, and no shortcut
            // text.
            AccountConfig = Create("AccountConfig", "アカウント", "アカウントを設定します。",
                "icons8-account-37",
                "M11.5 8A1.5 1.5 0 0 1 13 9.5v.5c0 1.971-1.86 4-5 4c-3.14 0-5-2.029-5-4v-.5A1.5 1.5 0 0 1 4.5 8h7Zm0 1h-7a.5.5 0 0 0-.5.5v.5c0 1.438 1.432 3 4 3s4-1.562 4-3v-.5a.5.5 0 0 0-.5-.5ZM8 1.5A2.75 2.75 0 1 1 8 7a2.75 2.75 0 0 1 0-5.5Zm0 1A1.75 1.75 0 1 0 8 6a1.75 1.75 0 0 0 0-3.5Z",
                "");
            #endregion
            #region ServerConfig
            // Last entry of the settings group. It has the same layout as AccountConfig, with size
            // and shortcut both at their defaults.
            ServerConfig = Create("ServerConfig", "サーバー", "サーバーを設定します。",
                "icons8-server-47",
                "M4 2a2 2 0 0 0-2 2v5.997a2 2 0 0 0 2 2h2.005v1.011H4.506a.5.5 0 0 0 0 1h6.996a.5.5 0 1 0 0-1h-1.5v-1.01H12a2 2 0 0 0 2-2V4a2 2 0 0 0-2-2H4Zm5.003 9.997v1.011H7.005v-1.01h1.998ZM3 4a1 1 0 0 1 1-1h8a1 1 0 0 1 1 1v5.997a1 1 0 0 1-1 1H4a1 1 0 0 1-1-1V4Z",
                "");
            #endregion
            #region Help
            // Has its own foreground string, size 24 and the shortcut text "F1". Like Search, it
            // passes an empty tooltip.
            Help = Create("Help", "ヘルプ", "",
                "icons8-help-48",
                "M10 2a8 8 0 1 1 0 16a8 8 0 0 1 0-16zm0 1a7 7 0 1 0 0 14a7 7 0 0 0 0-14zm0 10.5a.75.75 0 1 1 0 1.5a.75.75 0 0 1 0-1.5zm0-8a2.5 2.5 0 0 1 1.651 4.377l-.154.125l-.219.163l-.087.072a1.968 1.968 0 0 0-.156.149c-.339.36-.535.856-.535 1.614a.5.5 0 0 1-1 0c0-1.012.293-1.752.805-2.298a3.11 3.11 0 0 1 .356-.323l.247-.185l.118-.1A1.5 1.5 0 1 0 8.5 8a.5.5 0 0 1-1 .001A2.5 2.5 0 0 1 10 5.5z",
                "#005b70", 24, "F1");
            #endregion
            #region Customer
            // A two-line caption with a foreground string and size 24. The caption and tooltip are
            // split across source lines but keep Create's argument order.
            Customer = Create("Customer", "岩盤固定客" + Environment.NewLine + "を増やす",
                "岩盤固定客を増やす方法を解説します。",
                "icons8-omnichannel-48",
                "M8.5 4.498a1.5 1.5 0 1 1 3 0a1.5 1.5 0 0 1-3 0zm1.5-2.5a2.5 2.5 0 0 0-2.43 3.086L5.471 4.15a1.761 1.761 0 0 0-2.317.88c-.4.882-.008 1.917.877 2.31L7 8.662v2.287l-1.877 4.645a1.75 1.75 0 0 0 3.245 1.311l1.556-3.849a.073.073 0 0 1 .028-.038a.086.086 0 0 1 .046-.012c.02 0 .035.005.046.012a.074.074 0 0 1 .028.038l1.555 3.849a1.75 1.75 0 0 0 3.245-1.311L13 10.96V8.662l2.968-1.322a1.74 1.74 0 0 0 .877-2.31a1.761 1.761 0 0 0-2.317-.88l-2.097.934a2.5 2.5 0 0 0-2.43-3.086zM4.065 5.444a.761.761 0 0 1 1-.38l3.918 1.744a2.5 2.5 0 0 0 2.034 0l3.918-1.744a.761.761 0 0 1 1 .38a.739.739 0 0 1-.373.983l-2.969 1.321a1 1 0 0 0-.593.914v2.298a1 1 0 0 0 .073.375l1.872 4.633a.75.75 0 0 1-1.39.562l-1.556-3.849c-.364-.9-1.639-.9-2.003 0l-1.555 3.85a.75.75 0 1 1-1.39-.562l1.876-4.646A1 1 0 0 0 8 10.95V8.662a1 1 0 0 0-.593-.914L4.438 6.427a.739.739 0 0 1-.373-.983z",
                "#498205", 24);
            #endregion
            #region Contact
            // Empty tooltip and size 24, but no foreground color and no shortcut text.
            Contact = Create("Contact", "お問合せ", "",
                "icons8-communication-48",
                "M10 2a.5.5 0 0 1 .5.5v1a.5.5 0 0 1-1 0v-1A.5.5 0 0 1 10 2zm0 12a4 4 0 1 0 0-8a4 4 0 0 0 0 8zm0-1a3 3 0 1 1 0-6a3 3 0 0 1 0 6zm7.5-2.5a.5.5 0 0 0 0-1h-1a.5.5 0 0 0 0 1h1zM10 16a.5.5 0 0 1 .5.5v1a.5.5 0 0 1-1 0v-1a.5.5 0 0 1 .5-.5zm-6.5-5.5a.5.5 0 0 0 0-1H2.463a.5.5 0 0 0 0 1H3.5zm.646-6.354a.5.5 0 0 1 .708 0l1 1a.5.5 0 1 1-.708.708l-1-1a.5.5 0 0 1 0-.708zm.708 11.708a.5.5 0 0 1-.708-.708l1-1a.5.5 0 0 1 .708.708l-1 1zm11-11.708a.5.5 0 0 0-.708 0l-1 1a.5.5 0 0 0 .708.708l1-1a.5.5 0 0 0 0-.708zm-.708 11.708a.5.5 0 0 0 .708-.708l-1-1a.5.5 0 0 0-.708.708l1 1z",
                "", 24);
            #endregion
            #region Support
            // Support and About pass the same image base name and path literal, so they derive
            // identical image file names. They differ only in key and caption, and both leave the
            // size at NaN.
            Support = Create("Support", "サポートについて", "",
                "icons8-info-40",
                "M10.492 8.91A.5.5 0 0 0 9.5 9v4.502l.008.09a.5.5 0 0 0 .992-.09V9l-.008-.09zm.307-2.16a.75.75 0 1 0-1.5 0a.75.75 0 0 0 1.5 0zM18 10a8 8 0 1 0-16 0a8 8 0 0 0 16 0zM3 10a7 7 0 1 1 14 0a7 7 0 0 1-14 0z",
                "");
            #endregion
            #region About
            // Identical to Support apart from the key and caption. The tooltip is empty and the
            // size is NaN.
            About = Create("About", "ソフトについて", "",
                "icons8-info-40",
                "M10.492 8.91A.5.5 0 0 0 9.5 9v4.502l.008.09a.5.5 0 0 0 .992-.09V9l-.008-.09zm.307-2.16a.75.75 0 1 0-1.5 0a.75.75 0 0 0 1.5 0zM18 10a8 8 0 1 0-16 0a8 8 0 0 0 16 0zM3 10a7 7 0 1 1 14 0a7 7 0 0 1-14 0z",
                "");
            #endregion
            #region Registration
            // Empty tooltip, empty foreground and no size, so both trailing parameters take
            // Create's defaults.
            Registration = Create("Registration", "ユーザー登録", "",
                "icons8-registration-42",
                "M8 8.5a1.5 1.5 0 1 1-3 0a1.5 1.5 0 0 1 3 0zm-4 3.199c0-.524.425-.949.949-.949H8.05c.524 0 .949.425.949.949c0 .847-.577 1.585-1.399 1.791l-.059.015c-.684.17-1.4.17-2.084 0l-.06-.015A1.846 1.846 0 0 1 4 11.699zM11.5 8a.5.5 0 0 0 0 1h3a.5.5 0 0 0 0-1h-3zm0 3a.5.5 0 0 0 0 1h3a.5.5 0 0 0 0-1h-3zM2 5.75C2 4.784 2.784 4 3.75 4h12.5c.966 0 1.75.784 1.75 1.75v8.5A1.75 1.75 0 0 1 16.25 16H3.75A1.75 1.75 0 0 1 2 14.25v-8.5zM3.75 5a.75.75 0 0 0-.75.75v8.5c0 .414.336.75.75.75h12.5a.75.75 0 0 0 .75-.75v-8.5a.75.75 0 0 0-.75-.75H3.75z",
                "");
            #endregion
            #region License
            // The only readonly field outside the file group, so this constructor is the last
            // place it can be assigned. The other help entries above it can still be replaced by
            // callers.
            License = Create("License", "ライセンス", "ライセンスキーを登録します。",
                "icons8-access-44",
                "M16 8a5.985 5.985 0 0 1-2 4.472V17.5a.5.5 0 0 1-.748.434L10 16.076l-3.252 1.858A.5.5 0 0 1 6 17.5v-5.028A6 6 0 1 1 16 8zm-6 6a5.973 5.973 0 0 1-3-.803v3.442l2.752-1.573a.5.5 0 0 1 .496 0L13 16.64v-3.442A5.972 5.972 0 0 1 10 14zm0-1a5 5 0 1 0 0-10a5 5 0 0 0 0 10z",
                "");
            #endregion
        }
        #endregion
    }
}
