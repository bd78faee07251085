/*
 * Copies every user preference held by the SettingInfo singleton into the application's
 * Properties.Settings.Default store and then persists that store in one call. A single static
 * method does all the work: it first checks that SettingInfo has finished loading its properties,
 * then assigns each setting field by field, and only at the end calls Save. Most values are copied
 * as they are. The three button background colors are turned into strings with ToString, so the
 * settings store keeps their text form rather than the color objects. SettingInfo must have been
 * loaded before this method can have any effect; calling it earlier does nothing.
 */
using Prisarix.View.Main;

namespace Prisarix
{
    /// <summary>
    /// Holds no state of its own. It only bridges the in-memory settings kept by SettingInfo and
    /// the persisted application settings, so SettingInfo stays the working copy while the program
    /// runs.
    /// </summary>
    internal class AppConfigInfo
    {
        /// <summary>
        /// Settingsを保存
        /// </summary>
        public static void AppConfigSave()
        {
            // When IsLoadedProperties is false, neither the assignments below nor the final Save
            // run, so the stored settings stay exactly as they were. For example, a save triggered
            // during startup, before SettingInfo has read its values, leaves every stored
            // preference unchanged instead of overwriting it with whatever SettingInfo holds at
            // that moment.
            if (!SettingInfo.GetInstance.IsLoadedProperties)
            {
                // The early return is silent. The caller gets no result or exception telling it
                // that nothing was written, so code that needs the values persisted has to make
                // sure loading has happened first.
                return; // プロパティのロード前の状態で保存すると変更内容が消えてしまうので処理しないようにします
            }
            // 終了時確認ダイアログの表示あり／なし
            Properties.Settings.Default.IsAvaialbleClosingCheck = SettingInfo.GetInstance.IsAvaialbleClosingCheck;
            // ホーム「履歴一覧」の幅
            Properties.Settings.Default.HomeHistWidth = SettingInfo.GetInstance.HomeHistWidth;
            // 詳細「履歴一覧」の幅
            Properties.Settings.Default.DetailHistWidth = SettingInfo.GetInstance.DetailHistWidth;
            // 筆まめPATH
            Properties.Settings.Default.FudemamePath = SettingInfo.GetInstance.FudemamePath;
            // エクスポート時にユーザーフォルダに保存する
            Properties.Settings.Default.IsExportToUserFolder = SettingInfo.GetInstance.IsExportToUserFolder;
            // コンバートのファイル格納フォルダPATH
            Properties.Settings.Default.ConvertFolderPath = SettingInfo.GetInstance.ConvertFolderPath;
            // コンバートの最大レコード件数
            Properties.Settings.Default.ConvertMaxRecord = SettingInfo.GetInstance.ConvertMaxRecord;
            // コンバートのPDF→A4用PDFに分割
            Properties.Settings.Default.IsConvertA4PDF = SettingInfo.GetInstance.IsConvertA4PDF;
            // コンバートのPDF→A5用PDFに分割
            Properties.Settings.Default.IsConvertA5PDF = SettingInfo.GetInstance.IsConvertA5PDF;
            // ふりがな確定機能の利用：個人
            Properties.Settings.Default.IsAvailablePersonFurigana = SettingInfo.GetInstance.IsAvailablePersonFurigana;
            // ふりがな確定機能の利用：団体
            Properties.Settings.Default.IsAvailableGroupFurigana = SettingInfo.GetInstance.IsAvailableGroupFurigana;
            // フリガナ確定のひらがな／カタカナ変換：カタカナに変換するか
            Properties.Settings.Default.IsEnableKatakana = SettingInfo.GetInstance.IsEnableKatakana;
            // 個人名が書いてあったら団体名から削除する
            Properties.Settings.Default.IsRemoveTermsFromGroup = SettingInfo.GetInstance.IsRemoveTermsFromGroup;
            // 氏名の自動展開
            Properties.Settings.Default.IsAvailableAutoAddName = SettingInfo.GetInstance.IsAvailableAutoAddName;
            // 自動結合の対象団体名：ジョイントで挨拶状を作成
            Properties.Settings.Default.IsAvailableApplyJointNames = SettingInfo.GetInstance.IsAvailableApplyJointNames;
            // 郵便番号から住所自動入力OK
            Properties.Settings.Default.IsAvailableAutoConvertPostalCode = SettingInfo.GetInstance.IsAvailableAutoConvertPostalCode;
            // テキスト入力補完機能
            Properties.Settings.Default.IsAvailableTextSelector = SettingInfo.GetInstance.IsAvailableTextSelector;
            // テキスト入力補完機能：団体名テキストボックスにも適用する
            Properties.Settings.Default.IsAvailableTextSelectorGroupWithPerson = SettingInfo.GetInstance.IsAvailableTextSelectorGroupWithPerson;
            // カテゴリ入力機能
            Properties.Settings.Default.IsAvailableCategorySelector = SettingInfo.GetInstance.IsAvailableCategorySelector;
            // テキスト項目の日付数値入力支援ウィンドウの自動表示をしない
            Properties.Settings.Default.IsInputMethodDisabledDateNumeric = SettingInfo.GetInstance.IsInputMethodDisabledDateNumeric;
            // [更新操作後の自動画面クローズ]の利用
            Properties.Settings.Default.IsEnabledCloseAfterUpdate = SettingInfo.GetInstance.IsEnabledCloseAfterUpdate;
            // [アドイン]の利用
            Properties.Settings.Default.IsAvailableAddin = SettingInfo.GetInstance.IsAvailableAddin;
            // [対象者の数]の利用
            Properties.Settings.Default.IsAvailableChildItemCount = SettingInfo.GetInstance.IsAvailableChildItemCount;
            // 団体を削除するときに対象団体が紐づいた個人対応記録を削除するか
            Properties.Settings.Default.IsRemoveRecordsRelatedToGroup = SettingInfo.GetInstance.IsRemoveRecordsRelatedToGroup;
            // [表示列設定]の利用
            Properties.Settings.Default.IsAvailableDisplayGridSetting = SettingInfo.GetInstance.IsAvailableDisplayGridSetting;
            // [団体名が新規の場合に新規名簿・団体を追加する]の利用
            Properties.Settings.Default.IsAvailableAddPersonWithNewGroup = SettingInfo.GetInstance.IsAvailableAddPersonWithNewGroup;
            // [TERMの氏名を出力する]の利用
            Properties.Settings.Default.IsAvailableExportTermName = SettingInfo.GetInstance.IsAvailableExportTermName;
            // [TERMの肩書を出力する]の利用
            Properties.Settings.Default.IsAvailableExportTermTitle = SettingInfo.GetInstance.IsAvailableExportTermTitle;
            // ログイン状態を記憶する
            Properties.Settings.Default.IsAutoLogin = SettingInfo.GetInstance.IsAutoLogin;
            // [更新情報を知らせる]の利用
            Properties.Settings.Default.IsAvailableRSS = SettingInfo.GetInstance.IsAvailableRSS;
            // [ホーム画面にメッセージイメージを表示する]の利用
            Properties.Settings.Default.IsAvailableHomeImage = SettingInfo.GetInstance.IsAvailableHomeImage;
            // [カテゴリ色]の利用
            Properties.Settings.Default.IsAvailableCategoryColor = SettingInfo.GetInstance.IsAvailableCategoryColor;
            // [追加ボタンの色設定]の利用
            Properties.Settings.Default.IsAvailableAddButtonColor = SettingInfo.GetInstance.IsAvailableAddButtonColor;
            // 「追加」ボタンのマウスオーバー時の背景色
            Properties.Settings.Default.FlatButtonMouseOverBackground = SettingInfo.GetInstance.FlatButtonMouseOverBackground.ToString();
            // 「追加」ボタンのクリック時の背景色
            Properties.Settings.Default.FlatButtonPressedBackground = SettingInfo.GetInstance.FlatButtonPressedBackground.ToString();
            // [登録ボタンの色設定]の利用
            Properties.Settings.Default.IsAvailableRegisterButtonColor = SettingInfo.GetInstance.IsAvailableRegisterButtonColor;
            // 「登録」ボタンの背景色
            Properties.Settings.Default.RegisterButtonBackground = SettingInfo.GetInstance.RegisterButtonBackground.ToString();
            // [ユーザーフォルダ機能]の利用
            Properties.Settings.Default.IsAvailableUserFolder = SettingInfo.GetInstance.IsAvailableUserFolder;
            // [ユーザーフォルダショートカット機能]の利用
            Properties.Settings.Default.IsAvailableUserFolderShortcutOpen = SettingInfo.GetInstance.IsAvailableUserFolderShortcutOpen;
            // ユーザーフォルダの格納PATH
            Properties.Settings.Default.UserFolderPath = SettingInfo.GetInstance.UserFolderPath;
            // [ユーザーフォルダ内のファイル数をカウントする]の利用
            Properties.Settings.Default.IsAvailableUserFolderFileCount = SettingInfo.GetInstance.IsAvailableUserFolderFileCount;
            // ユーザーフォルダ内の[$A4] [$A5]で始まるフォルダを除外する
            Properties.Settings.Default.IsExcludeA4A5Folder = SettingInfo.GetInstance.IsExcludeA4A5Folder;
            // [定期バックアップ機能]の自動起動
            Properties.Settings.Default.IsBackupOnStart = SettingInfo.GetInstance.IsBackupOnStart;
            // [定期バックアップ機能]の終了時バックアップ
            Properties.Settings.Default.IsBackupOnClose = SettingInfo.GetInstance.IsBackupOnClose;
            // バックアップファイル格納PATH
            Properties.Settings.Default.BackupFolderPath = SettingInfo.GetInstance.BackupFolderPath;
            // バックアップ実行間隔（時間単位）
            Properties.Settings.Default.BackupIntervalHours = SettingInfo.GetInstance.BackupIntervalHours;
            // 最後にバックアップを行った日時
            Properties.Settings.Default.LastBackupDatetime = SettingInfo.GetInstance.LastBackupDatetime;
            // [外線電話のポップアップ表示]の利用
            Properties.Settings.Default.IsAvailableCTI = SettingInfo.GetInstance.IsAvailableCTI;
            // GangesのDesktopCTIのポップアップ表示をする際にGangesを起動するか
            Properties.Settings.Default.IsAvailableCTIOpenPrisarix = SettingInfo.GetInstance.IsAvailableCTIOpenPrisarix;
            // ポップアップ表示画面から対応記録を登録することができる
            Properties.Settings.Default.IsEnabledRecordIncomingOfCTI = SettingInfo.GetInstance.IsEnabledRecordIncomingOfCTI;
            // ポップアップ表示画面をクリックした際に最後に対応記録を行った対象者の詳細画面を開く
            Properties.Settings.Default.IsEnabledAutoRecordIncomingOfCTI = SettingInfo.GetInstance.IsEnabledAutoRecordIncomingOfCTI;
            // ページャーの利用
            Properties.Settings.Default.IsAvailablePager = SettingInfo.GetInstance.IsAvailablePager;
            // ページャ―表示件数
            Properties.Settings.Default.PagerLimit = SettingInfo.GetInstance.PagerLimit;
            // デザインエクスポート機能：エクスポート先PATH
            Properties.Settings.Default.DesignedExportFolderPath = SettingInfo.GetInstance.DesignedExportFolderPath;
            // [デザインエクスポートの起動をメニュー画面に表示するか]の利用
            Properties.Settings.Default.IsAvailableMenuOfDesignedExport = SettingInfo.GetInstance.IsAvailableMenuOfDesignedExport;
            // Until this call, the assignments above only change the in-memory values of
            // Settings.Default; this is the single point where they are written out. If any getter
            // or ToString call above throws, execution never reaches this line and none of the
            // values are persisted, not even the ones already assigned. Any value that must be
            // stored, such as the last backup time, is only kept across runs when this method gets
            // this far. The color settings go out in their string form, so code that reads them
            // back has to turn that text into a color again. A new setting added to SettingInfo is
            // only persisted if a matching assignment is added above this line.
            Properties.Settings.Default.Save();
        }
    }
}
