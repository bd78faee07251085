/*
 * A WPF window that edits one DocResource record through a single Entity Framework context, and
 * binds its controls to itself through CurrentItem. Opened with an ID, it loads that record when
 * the window loads and shows the linked image. AddRecord and Duplicate instead save a new record
 * and switch the window to it. Files picked in a dialog, dropped, or pasted from the clipboard all
 * go through UploadFile, which stores the bytes as a new StoredFile, links it as the 出力ファイル or
 * 画像ファイル, and removes the file it replaces. Pending edits are saved when the window closes, and
 * deletion removes the record together with its stored files.
 */
using C1.WPF.DataGrid;
using Prisarix.ReportExport.Shared;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Prisarix.ReportExport
{
    /// <summary>
    /// ReportSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class ReportSettingView : Window, INotifyPropertyChanged
    {
        private DocResource _currentItem;
        /// <summary>
        /// The record every binding reads from; setting it raises PropertyChanged, so the controls
        /// refresh when AddRecord swaps in another entity.
        /// </summary>
        public DocResource CurrentItem
        {
            get { return _currentItem; }
            set { SetField(ref _currentItem, value); }
        }
        /// <summary>
        /// One long-lived context tracks every edit made through bindings; Window_Closing relies on
        /// its change tracker, and AddRecord replaces it with a fresh one.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();
        /// <summary>
        /// -1 means no record is selected; Window_Loaded reads a record only when this has been set
        /// by the ID constructor or by AddRecord.
        /// </summary>
        private int CurrentID { get; set; } = -1;
        /// <summary>
        /// Chooses which navigation property of CurrentItem UploadFile fills, and which stored file
        /// it replaces.
        /// </summary>
        private enum 対象ファイル
        {
            出力ファイル = 1,
            画像ファイル = 2
        }

        #region INCC

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }



        /// <summary>
        /// Returns false and raises nothing when the value equals the current one under the default
        /// comparer; CallerMemberName supplies the property name, so the CurrentItem setter raises
        /// "CurrentItem".
        /// </summary>
        protected bool SetField<T>(
          ref T field,
          T value,
          [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion //INCC

        #region Constructor

        public ReportSettingView()
        {
            Initialize();
        }

        /// <summary>
        /// The ID is only stored here; the record itself is read in Window_Loaded, so the ID is in
        /// place before the window is shown.
        /// </summary>
        public ReportSettingView(int ID)
        {
            Initialize();
            CurrentID = ID;
        }

        private void Initialize()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this window, so paths start at CurrentItem.
            this.DataContext = this;
        }

        #endregion //Constructor

        #region Event handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SettingInfo.GetInstance.データをSettingInfoに読み込む();

            if (CurrentID != -1)
            {
                CurrentItem = context.DocResources.Where(x => x.ID == CurrentID).FirstOrDefault();
                // The image is read through LoadImage's own short-lived context, so its bytes are
                // not tracked by the window's context.
                if (CurrentItem.ImageStoredFileID != null)
                {
                    string type = "";
                    byte[] image = LoadImage((int)CurrentItem.ImageStoredFileID, out type);
                    ファイルImage.Source = Utils.ConvertToBitMapImage(image, null);
                }
            }
        }

        private void 閉じるBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            ((ReportMainView)this.Owner).DocResSetting閉じた後();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Moving focus away and then clearing it ends editing in the focused control, so
            // bindings that update on lost focus write their value before the change check below.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            System.Windows.Input.Keyboard.ClearFocus();

            // Saves only when tracked entities changed, so a window closed without edits makes no
            // write.
            if (context.ChangeTracker.HasChanges()) UpdateRecord();
        }

        #endregion //Event handlers

        #region Method

        /// <summary>
        /// 新規に空の記録を追加し、そのIDを保持する
        /// </summary>
        public void AddRecord()
        {
            // One timestamp serves as both the created and the updated time.
            DateTime now = DateTime.Now;
            // The new record sorts last: if the highest 順番 is 7, it gets 8.
            int 次順番 = context.DocResources.Max(x => x.順番) + 1;

            // The defaults leave the record unlocked, so it can be deleted later.
            DocResource newItem = new DocResource
            {
                DataType = 2,
                IsEnable = true,
                IsLocked = false,
                Type = 1,
                名前 = "新規",
                種類 = "",
                解説 = "",
                順番 = 次順番,
                UpdatedBy = LoginUser.Name,
                UpdatedAt = now,
                CreatedBy = LoginUser.Name,
                CreatedAt = now
            };

            context.DocResources.Add(newItem);

            try
            {
                // Saving here makes the database assign newItem.ID, which the re-read below
                // depends on.
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                new MessageBoxEx { Message = "新規に追加しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                                   Image = MessageBoxImage.Exclamation }.ShowDialog();
                // On failure CurrentItem and CurrentID keep their previous values.
                return;
            }

            context.Dispose();

            //追加した記録をキャッシュしないよう、新しいcontext
            context = PrisarixEntities.Create();
            // CurrentItem now belongs to the new context, so later saves and change checks go
            // through it.
            CurrentItem = context.DocResources.Where(x => x.ID == newItem.ID).FirstOrDefault();
            CurrentID = CurrentItem.ID;
        }

        /// <summary>
        /// 内容を保存する
        /// </summary>
        private void UpdateRecord()
        {
            DateTime now = DateTime.Now;

            // Stamping the editor and time counts as a change. SaveChanges writes everything
            // pending in the context, not only these fields. Errors are shown and not rethrown, so
            // closing goes on.
            var item = CurrentItem;
            item.UpdatedBy = LoginUser.Name;
            item.UpdatedAt = now;

            try
            {
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                new MessageBoxEx { Message = "登録しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                                   Image = MessageBoxImage.Exclamation }.ShowDialog();
            }
        }
        /// <summary>
        /// 指定された情報をもとに記項目を複製する
        /// </summary>
        /// <param name="source"></param>
        public void Duplicate(DocResource source)
        {
            // AddRecord saves an empty record and makes it CurrentItem; the source's values are
            // then copied onto it.
            AddRecord(); //Current.ID設定

            CurrentItem.DataType = source.DataType;
            // The copy is always enabled and unlocked, whatever the source was, and it keeps the
            // 順番 that AddRecord gave it.
            CurrentItem.IsEnable = true;
            CurrentItem.IsLocked = false; //ロック解除
            CurrentItem.Type = source.Type;
            CurrentItem.名前 = source.名前 + "コピー";
            CurrentItem.種類 = source.種類;
            CurrentItem.解説 = source.解説;

            //ストレージ
            if (source.StoredFile1 != null)
            {
                // The source's bytes are stored again as a new StoredFile, so the copy shares no
                // stored file row with the source; each UploadFile call saves on its own.
                using (Stream input = new MemoryStream(source.StoredFile1.FileContent))
                    UploadFile(input, source.StoredFile1.Name ,(long)source.StoredFile1.Size, source.StoredFile1.Type, 対象ファイル.出力ファイル); //対象レコードStoredFileUploaded
            }
            if (source.StoredFile != null)
            {
                using (Stream input = new MemoryStream(source.StoredFile.FileContent))
                    UploadFile(input, source.StoredFile.Name, (long)source.StoredFile.Size, source.StoredFile.Type, 対象ファイル.画像ファイル); //対象レコードStoredFileUploaded
            }

            // Saves the copied text fields together with the update stamp.
            UpdateRecord();
        }
        #endregion //Method

        #region Options

        /// <summary>
        /// ファイル保存
        /// </summary>
        private void ファイル保存Button_Click(object sender, RoutedEventArgs e)
        {
            // With no 出力ファイル attached there is nothing to write.
            if (CurrentItem.StoredFile1 == null) return;

            string 既定のファイル名 = CurrentItem.StoredFile1.Name;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = 既定のファイル名;
            sfd.Filter = "すべてのファイル(*.*)|*.*";

            if (sfd.ShowDialog() == true)
            {
                // The stored bytes are written as they are; FileMode.Create overwrites an existing
                // file of the same name.
                using (Stream input = new MemoryStream(CurrentItem.StoredFile1.FileContent))
                using (var output = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                    input.CopyTo(output);
            }
        }
        #endregion //Options

        #region データベース管理

        /// <summary>
        /// このレコードを削除する
        /// </summary>
        private void 削除Btn_Click(object sender, RoutedEventArgs e)
        {
            // Locked records are refused before the user is asked to confirm.
            if (CurrentItem.IsLocked)
            { //ロックされている項目は削除不可
                MessageEx.ShowDialog("初期ファイルは削除できません。", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            MessageBoxResult result = MessageEx.ShowDialog("削除しますか？", "", MessageBoxButton.OKCancel, MessageBoxImage.Question, this, WindowStartupLocation.CenterOwner);
            // The dialog offers only OK and Cancel; any result other than Cancel goes on to
            // delete.
            if (result == MessageBoxResult.Cancel) return;

            RemoveRecord();
        }

        /// <summary>
        /// 実際に削除する
        /// </summary>
        private void RemoveRecord()
        {
            // Both linked stored files are removed in the same SaveChanges as the record. Single
            // requires exactly one row with that ID.
            var 削除対象ID = CurrentItem.StoredFileID;
            if (削除対象ID != null)
            {
                var records = context.StoredFiles.Single(x => x.ID == 削除対象ID);
                context.StoredFiles.Remove(records);
            }

            var 削除対象IDImage = CurrentItem.ImageStoredFileID;
            if (削除対象IDImage != null)
            {
                var records = context.StoredFiles.Single(x => x.ID == 削除対象IDImage);
                context.StoredFiles.Remove(records);
            }

            context.DocResources.Remove(CurrentItem);

            try
            {
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                new MessageBoxEx { Message = "削除しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                                   Image = MessageBoxImage.Exclamation }.ShowDialog();
                return;
            }

            // After a successful save the change tracker is clean, so Window_Closing does not try
            // to update the removed record.
            this.Close();
        }

        #endregion //データベース管理

        #region アップロード関係

        private void ファイルTextBox_PreviewDragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Copy;
            // Marking the event handled only when files are present lets the file drop reach this
            // text box, instead of being handled as a text drag.
            e.Handled = e.Data.GetDataPresent(DataFormats.FileDrop);
        }

        private void ファイルTextBox_Drop(object sender, DragEventArgs e)
        {
            // Cleared first, so the box stays empty when the drop carries no file list.
            ファイルTextBox.Text = string.Empty;
            if (((string[])e.Data.GetData(DataFormats.FileDrop)) == null) return;

            // Only the first of several dropped files is used.
            string filePath = ((string[])e.Data.GetData(DataFormats.FileDrop)).First();
            UploadFlexReportFile(filePath);
        }

        private void UploadFileButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog("アップロードするファイルを選択");

            dialog.IsFolderPicker = false;

            // ファイルの種類を設定
            dialog.Filters.Add(new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter("全てのファイル", "*.*"));

            if (dialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {
                UploadFlexReportFile(dialog.FileName);
            }
        }
        /// <summary>
        /// Stores the file as the 出力ファイル. A non-empty fileNameOption replaces the stored name, but
        /// the bytes still come from filePath. The type is the extension with its dot, so "a.xlsx"
        /// gives ".xlsx".
        /// </summary>
        public void UploadFlexReportFile(string filePath, string fileNameOption = "")
        {
            FileInfo fInfo = new FileInfo(filePath);

            string name = fileNameOption == "" ? fInfo.Name : fileNameOption;
            long size = fInfo.Length;
            string type = fInfo.Extension; //C1Report/C1XLBook

            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                UploadFile(stream, name, size, type, 対象ファイル.出力ファイル); //対象レコードStoredFileUploaded

            ファイルTextBox.Text = name;
            ファイルサイズTextBox.Text = Utils.SizeSuffix(size);
        }

        /// <summary>
        /// クリップボード画像貼付
        /// </summary>
        private void PasteImageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //ファイルに書き出して貼付
                string clipImageFileName = Path.GetTempPath() + Guid.NewGuid().ToString() + ".bmp";

                // Returns null when the clipboard holds no image, which the check below reports.
                var img = System.Windows.Forms.Clipboard.GetImage();
                if (img == null)
                {
                    MessageEx.ShowDialog("画像データではありませんでした", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;

                }

                img.Save(clipImageFileName, System.Drawing.Imaging.ImageFormat.Bmp);

                // The image is uploaded from the temporary file, and the same file is then shown
                // in the window.
                UploadFromFile(clipImageFileName);
                ファイルImage.Source = GetBitmapImageFromFile(clipImageFileName);
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog($"画像貼付にエラーが発生しました。{ex.Message}", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion //アップロード関係

        #region D&D アップロード ######################################################################

        /// <summary>
        /// コントロール媒体移動
        /// </summary>
        private void StackPanel_DragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Copy;
        }

        /// <summary>
        /// StackPanelにドロップされた画像のアップロード
        /// </summary>
        private void StackPanel_Drop(object sender, DragEventArgs e)
        {
            // Drops that are not files are ignored and left unhandled.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string filePath = ((string[])e.Data.GetData(DataFormats.FileDrop)).First();

                try
                {
                    // If building the image throws, the handler returns before UploadFromFile, so
                    // that file is not stored.
                    ファイルImage.Source = GetBitmapImageFromFile(filePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    e.Handled = true;
                    return; //非対応余分
                }

                UploadFromFile(filePath);
                e.Handled = true;
            }
        }
        #endregion

        #region Utils

        /// <summary>
        /// ファイルから画像を作成してBitmapImageで返す
        /// </summary>
        /// <remarks>拡張子で対応しているものだけ返す</remarks>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static BitmapImage GetBitmapImageFromFile(string filename)
        {
            // new Uri(filename) needs an absolute path; a relative one throws UriFormatException.
            BitmapImage myBitmapImage = new BitmapImage();

            //画像ビューワ／BitmapImageにはbmp, gif, ico, jpeg, png, tiff, wdp形式を読込可能
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri(filename);
            myBitmapImage.EndInit();

            return myBitmapImage;
        }

        /// <summary>
        /// ファイルの中身を保存する
        /// </summary>
        /// <param name="filename"></param>
        private void UploadFromFile(string filename)
        {
            // Stores the file as the 画像ファイル under its own name, with its extension as the type.
            using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                FileInfo fInfo = new FileInfo(filename);
                string name = fInfo.Name;
                long size = fInfo.Length;
                string type = fInfo.Extension;

                UploadFile(fileStream, name, size, type, 対象ファイル.画像ファイル);
            }
        }

        /// <summary>
        /// Uses its own context, disposed after the read; when no row matches, both the bytes and
        /// the type are null.
        /// </summary>
        private byte[] LoadImage(int id, out string type)
        {
            byte[] bin = null;
            string contentType = null;

            using (var db = PrisarixEntities.Create())
            {
                var item = db.StoredFiles.FirstOrDefault(x => x.ID == id);

                if (item != null)
                {
                    bin = item.FileContent;
                    contentType = item.Type;
                }
            }

            type = contentType;

            return bin;
        }

        /// <summary>
        /// Reads the whole stream into a new StoredFile and links it to CurrentItem. The file it
        /// replaces is removed in the same SaveChanges. Returns whether rows were written.
        /// </summary>
        private bool UploadFile(Stream fileStream,string name, long size, string type, 対象ファイル tgt)
        {
            bool success = false;
            // The ID of the file being replaced is read before the link is reassigned below.
            int? 削除対象ID = CurrentItem?.StoredFileID;

            // 出力ファイル replaces the file in StoredFileID, and 画像ファイル the one in ImageStoredFileID.
            if (CurrentItem == null) { }
            else if (tgt == 対象ファイル.出力ファイル) { 削除対象ID = CurrentItem.StoredFileID; }
            else
            {
                削除対象ID = CurrentItem.ImageStoredFileID;
            }

            try
            {
                DateTime now = Utils.GetDateTimeNowShort();

                // The buffer is sized from Length, which needs a seekable stream; FileStream and
                // MemoryStream both are.
                byte[] bin = new byte[fileStream.Length];
                fileStream.Read(bin, 0, bin.Length);

                //-Uploaded
                StoredFile objUploaded = new StoredFile()
                {
                    CreatedAt = now
                    , UpdatedAt = now
                    , FileContent = bin
                    , CreatedBy = "Admin"
                    , UpdatedBy = "Admin"

                    , Name = name
                    , Size = size
                    , ShowSize = Utils.SizeSuffix(size)
                    , Type = type,
                };

                //対象レコードに結合
                if (tgt == 対象ファイル.出力ファイル) { CurrentItem.StoredFile1 = objUploaded; }
                else { CurrentItem.StoredFile = objUploaded; }


                // The new row is added and the old one removed, and both commit in the one
                // SaveChanges below.
                context.StoredFiles.Add(objUploaded);

                //削除対象となった前ファイルを削除
                if (削除対象ID != null)
                {
                    var record = context.StoredFiles.Single(x => x.ID == 削除対象ID);
                    context.StoredFiles.Remove(record);
                }

                // Reports success when at least one row was written. Exceptions are shown to the
                // user, and callers see false.
                success = context.SaveChanges() > 0;
            }
            catch (Exception ex)
            {
                //登録失敗 -> そのまま
                new MessageBoxEx { Message = "ファイルを登録しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                                   Image = MessageBoxImage.Exclamation }.ShowDialog();
            }

            // This stays false when an exception was shown.
            return success;
        }

        #endregion //Utils
    }
}
