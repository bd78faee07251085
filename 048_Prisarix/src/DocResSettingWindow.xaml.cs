/*
 * Edits one DocResource row in a window. Window_Loaded reads the row named by CurrentID, puts it
 * in docResourceViewSource and shows its stored image. Window_Closing saves any tracked change. A
 * single context field serves the add, edit, delete and upload paths, and currentItem is the row
 * they all act on. Dropping a file stores its bytes as a StoredFile, points the row at it and
 * deletes the file it replaces. After the window closes, the owning DocResWindow is told.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;

namespace Prisarix
{
    /// <summary>
    /// DocResSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class DocResSettingWindow : Window
    {
        /// <summary>
        /// Taken from the window's XAML resources. Its Source is set to a list that holds only the
        /// row being edited.
        /// </summary>
        System.Windows.Data.CollectionViewSource docResourceViewSource;
        /// <summary>
        /// Every save in this window goes through this context. AddRecord disposes it and creates a
        /// new one, and rows loaded earlier are not tracked by the new context.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();        // Create a DB context
        /// <summary>
        /// The row this window edits. UpdateRecord, RemoveRecord and HandleUpload2 all act on it,
        /// and it stays null until Window_Loaded or AddRecord sets it.
        /// </summary>
        private DocResource currentItem;

        /// <summary>
        /// -1 means there is no row to load. AddRecord sets this to the new row's ID.
        /// </summary>
        public int CurrentID { get; set; } = -1;

        public DocResSettingWindow()
        {
            InitializeComponent();

            docResourceViewSource = ((CollectionViewSource)(this.FindResource("docResourceViewSource")));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The settings are read into the shared instance before the panel is bound to it.
            SettingInfo.GetInstance.データをSettingInfoに読み込む();
            書類出力元SP.DataContext = SettingInfo.GetInstance;

            // If CurrentID is left at -1, nothing is read and currentItem stays null.
            if (CurrentID != -1)
            {
                var query = context.DocResources.Where(x => x.ID == CurrentID);
                var listResult = query.ToList();

                docResourceViewSource.Source = query.ToList();

                // First throws if no row has this ID, so CurrentID must name an existing row
                // before the window loads.
                currentItem = listResult.First();

                // An image is shown only when the row links one. LoadImage reads it through its
                // own context, and the type it returns is not used here.
                if (currentItem.ImageStoredFileID != null)
                {
                    string type = "";

                    ファイルImage.Source = Utils.ConvertToBitMapImage(LoadImage((int)currentItem.ImageStoredFileID, out type));
                }
            }
        }


        private void 閉じるBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();

        }


        /// <summary>
        /// Owner must be a DocResWindow. The call throws if Owner is unset or is another type of
        /// window.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            ((DocResWindow)this.Owner).DocResSetting閉じた後();
        }

        /// <summary>
        /// Moving the focus and then clearing it lets a control bound with the default lost-focus
        /// trigger push its pending edit into the entity before the change check runs.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // フォーカス解除
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            // A save happens only when tracked changes exist, so closing right after a successful
            // delete, or with no edits, writes nothing.
            if (context.ChangeTracker
                .HasChanges())
                UpdateRecord();
        }

        //新規に文書出力場所を追加
        public void AddRecord()
        {
            //現在時刻の取得
            var now = System.DateTime.Now;

            // A new row goes after the current highest order. For example, with 順番 values 1, 2 and
            // 5, the new row gets 6.
            int maxJunban = context.DocResources.Max(x => x.順番) + 1;

            // These are the fixed starting values for rows added here. IsLocked false leaves the
            // row deletable through 削除Btn_Click.
            DocResource newItem = new DocResource()
            {
                DataType = 2,
                IsEnable = true,
                IsLocked = false,
                Type = 1,
                名前 = "新規",
                種類 = "",
                解説 = "",
                順番 = maxJunban,
                UpdatedBy = LoginUser.Name,
                UpdatedAt = now,
                CreatedBy = LoginUser.Name,
                CreatedAt = now
            };

            context.DocResources.Add(newItem);

            // If the insert fails, removing the Added entity detaches it, the error is shown, and
            // context, currentItem and CurrentID stay as they were.
            try
            {
                // SQLを実行してDBを更新
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                // 保存されなかった追加を取り消す
                context.DocResources.Remove(newItem);

                MessageBoxEx mes = new MessageBoxEx
                {
                    Message = "新規に追加しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                    Image = MessageBoxImage.Exclamation
                };
                mes.ShowDialog();

                return;

            }

            //データを再読み込みしないと、idが更新されないので、再度読み込むことに注意する。


            context.Dispose();
            // SaveChanges has already put the database key into newItem.ID. The row is read again
            // through the new context so that currentItem is tracked by it.
            context = PrisarixEntities.Create();

            var query = context.DocResources.Where(x => x.ID == newItem.ID);
            var listResult = query.ToList();

            currentItem = listResult.First();
            this.CurrentID = currentItem.ID;

            // Replacing the view's source makes the window show the new row.
            docResourceViewSource.Source = listResult;

            return;
        }

        //現在のレコードを更新
        private void UpdateRecord()
        {
            //現在時刻の取得
            var now = System.DateTime.Now;

            // Only the edited row gets UpdatedBy and UpdatedAt stamped, but SaveChanges writes
            // every pending change in the context.
            var target = currentItem;

            target.UpdatedBy = LoginUser.Name;
            target.UpdatedAt = now;

            // On failure the error is shown and the changes stay pending in the context, so a
            // later SaveChanges tries them again.
            try
            {
                // SQLを実行してDBを更新
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBoxEx mes = new MessageBoxEx
                {
                    Message = "登録しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                    Image = MessageBoxImage.Exclamation
                };
                mes.ShowDialog();
            }
        }


        private void 削除Btn_Click(object sender, RoutedEventArgs e)
        {
            // Locked rows are refused before any prompt is shown.
            if (currentItem.IsLocked)
            {
                MessageBoxEx mes0 = new MessageBoxEx
                {
                    Message = "初期ファイルは削除できません。",
                    Image = MessageBoxImage.Exclamation
                };
                mes0.ShowDialog();

                return;
            }

            MessageBoxEx mes = new MessageBoxEx { Message = "削除しますか？", Button = MessageBoxButton.OKCancel, Image = MessageBoxImage.Question, Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            mes.ShowDialog();

            // Only Cancel stops the delete; any other result goes on to RemoveRecord.
            if (MessageBoxResult.Cancel == mes.Result)
                return;

            // レコードを削除
            RemoveRecord();

        }

        /// <summary>
        /// Marks the row, its output file and its image file as deleted, then writes all three in
        /// one SaveChanges.
        /// </summary>
        private void RemoveRecord()
        {
            var 削除対象ID = currentItem.StoredFileID;

            if (削除対象ID != null)
            {
                // Each linked file is looked up by ID and marked for deletion. Nothing reaches the
                // database until the SaveChanges below.
                var target = context.StoredFiles.Single(x => x.ID == 削除対象ID);
                context.StoredFiles.Remove(target);

            }

            var 削除対象IDImage = currentItem.ImageStoredFileID;

            if (削除対象IDImage != null)
            {
                var target = context.StoredFiles.Single(x => x.ID == 削除対象IDImage);
                context.StoredFiles.Remove(target);

            }

            context.DocResources.Remove(currentItem);

            // On failure, every entry marked Deleted goes back to Unchanged, so the context again
            // matches the database and the window stays open.
            try
            {
                // SQLを実行してDBを更新
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                // 保存されなかった削除を取り消す
                foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State == EntityState.Deleted).ToList())
                    entry.State = EntityState.Unchanged;

                MessageBoxEx mes = new MessageBoxEx
                {
                    Message = "削除しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                    Image = MessageBoxImage.Exclamation
                };
                mes.ShowDialog();
                return;
            }

            // After a successful save nothing is pending, so Window_Closing finds no changes and
            // skips UpdateRecord.
            this.Close();

        }

        // ファイルのアップロードを処理
        private bool HandleUpload_DELETE(Stream fileStream, string name, long size, string type)
        {
            // Stores the stream as a new StoredFile and points StoredFileID at it without deleting
            // the previous file. Any exception is caught without a message and gives false.
            bool handleUpload = false;

            // 現在時刻の取得
            var utcNow = Utils.GetDateTimeNowShort();

            try
            {
                // ファイルのバイナリ値
                byte[] byteArray = new byte[fileStream.Length];
                fileStream.Read(byteArray, 0, byteArray.Length);

                // ファイルのコンテンツ情報を追加
                var storedFile = new StoredFile
                {
                    CreatedAt = utcNow,
                    UpdatedAt = utcNow,
                    FileContent = byteArray,
                    CreatedBy = "Admin",
                    UpdatedBy = "Admin",
                    Name = name,
                    Size = size,
                    Type = type
                };

                //ここを消すと、レコードの再読込が必要になる

                currentItem.StoredFileID = storedFile.ID;

                context.StoredFiles.Add(storedFile);

                // SQLを実行してDBを更新して確定
                handleUpload = context.SaveChanges() > 0;
            }
            catch (Exception)
            {
            }

            return handleUpload;
        }

        /// <summary>
        /// Selects which link on currentItem an upload replaces: 出力ファイル uses StoredFileID and
        /// 画像ファイル uses ImageStoredFileID.
        /// </summary>
        private enum 対象ファイル
        {
            出力ファイル = 1,
            画像ファイル = 2
        }

        /// <summary>
        /// Stores a new file and points currentItem at it, deleting the file it replaces in the
        /// same save; failures are reported, undone in the context and give false.
        /// </summary>
        private bool HandleUpload2(Stream fileStream, string name, long size, string type, 対象ファイル tgt)
        {

            // The ID of the file being replaced is taken before currentItem changes, so the old
            // row can be deleted and the catch can restore the link.
            int? 削除対象ID;

            // With no current row there is nothing to replace.
            if (currentItem == null)
            {
                削除対象ID = null;
            }
            else if (tgt == 対象ファイル.出力ファイル)
            {
                削除対象ID = currentItem.StoredFileID;
            }
            else
            {
                削除対象ID = currentItem.ImageStoredFileID;
            }

            // 現在時刻の取得
            var utcNow = Utils.GetDateTimeNowShort();

            // Stays false unless SaveChanges reports at least one written row.
            var handleUpload = false;

            try
            {
                // ファイルのバイナリ値
                byte[] byteArray = new byte[fileStream.Length];
                // The array is sized from Length, so the stream must support seeking; the
                // FileStream passed by the drop handlers does.
                fileStream.Read(byteArray, 0, byteArray.Length);

                // ファイルのコンテンツ情報を追加
                var storedFile = new StoredFile
                {
                    CreatedAt = utcNow,
                    UpdatedAt = utcNow,
                    FileContent = byteArray,
                    CreatedBy = "Admin",
                    UpdatedBy = "Admin",
                    Name = name,
                    Size = size,
                    ShowSize = Utils.SizeSuffix(size),
                    Type = type
                };

                if (tgt == 対象ファイル.出力ファイル)
                {
                    //ここを消すと、レコードの再読込が必要になる
                    currentItem.StoredFileID = storedFile.ID;
                }
                else
                {
                    //ここを消すと、レコードの再読込が必要になる
                    currentItem.ImageStoredFileID = storedFile.ID;
                }

                context.StoredFiles.Add(storedFile);

                // For example, replacing the image on a row whose ImageStoredFileID is 12 adds the
                // new file, marks file 12 as deleted and changes the link. One SaveChanges writes
                // all of these.
                if (削除対象ID != null)
                {
                    var target = context.StoredFiles.Single(x => x.ID == 削除対象ID);
                    context.StoredFiles.Remove(target);
                }

                // SQLを実行してDBを更新して確定
                handleUpload = context.SaveChanges() > 0;
            }
            catch (Exception ex)
            {
                // 保存されなかった追加と削除を取り消す
                foreach (var entry in context.ChangeTracker.Entries<StoredFile>().ToList())
                {
                    // Added entries are detached, so the unsaved file leaves the context, and
                    // deleted entries are restored. The loop covers every tracked StoredFile, not
                    // only the two changed here.
                    if (entry.State == EntityState.Added)
                        entry.State = EntityState.Detached;
                    else if (entry.State == EntityState.Deleted)
                        entry.State = EntityState.Unchanged;
                }

                // The link goes back to the ID saved before the try. For example, it becomes 12
                // again in the image case.
                if (currentItem != null)
                {
                    if (tgt == 対象ファイル.出力ファイル)
                        currentItem.StoredFileID = 削除対象ID;
                    else
                        currentItem.ImageStoredFileID = 削除対象ID;
                }

                MessageBoxEx mes = new MessageBoxEx
                {
                    Message = "ファイルを保存しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
                    Image = MessageBoxImage.Exclamation
                };
                mes.ShowDialog();
            }


            return handleUpload;

        }

        /// <summary>
        /// Shows the copy cursor for any dragged data. The Drop handler checks for files itself.
        /// </summary>
        private void StackPanel_DragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Copy;
        }

        private void StackPanel_Drop(object sender, DragEventArgs e)
        {
            // Only file drops are handled, and when several files are dropped only the first is
            // used.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];

                // The previous picture is kept so it can be shown again if the upload fails.
                var 前の画像 = ファイルImage.Source;
                var bi = new BitmapImage();
                // Loading the file as a BitmapImage previews it and rejects files WPF cannot read
                // as images, before anything is stored.
                try
                {
                    bi.BeginInit();
                    bi.UriSource = new Uri(fileNames[0]);
                    bi.EndInit();

                    ファイルImage.Source = bi;
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                    e.Handled = true;
                    return;
                }

                string fullpath = fileNames[0];

                // The name, the length in bytes and the extension, including its dot (for example
                // ".png"), become the StoredFile fields.
                FileInfo f = new FileInfo(fileNames[0]);

                var name = f.Name;
                var size = f.Length;
                var type = f.Extension;

                // FileInfo型からStream型への変換
                using (Stream stremObj = new FileStream(fullpath, FileMode.Open, FileAccess.Read))
                {
                    // 送信処理
                    if (!HandleUpload2(stremObj, name, size, type, 対象ファイル.画像ファイル))
                        ファイルImage.Source = 前の画像;
                }

                // Marking the drop handled stops it from going further up the element tree.
                e.Handled = true;
            }

        }

        private void ファイルTextBox_Drop(object sender, DragEventArgs e)
        {
            // The text is cleared first, so it stays empty when the drop holds no files or the
            // upload fails.
            ファイルTextBox.Text = string.Empty;

            if ((e.Data.GetData(DataFormats.FileDrop) as string[]) == null)
            {
                return;
            }
            else
            {
                // Only the first dropped path is used.
                string fullpath = (e.Data.GetData(DataFormats.FileDrop) as string[])[0];

                FileInfo f = new FileInfo(fullpath);

                var name = f.Name;

                var size = f.Length;

                var type = f.Extension;

                // FileInfo型からStream型への変換
                using (Stream stremObj = new FileStream(fullpath, FileMode.Open, FileAccess.Read))
                {
                    // 送信処理
                    if (!HandleUpload2(stremObj, name, size, type, 対象ファイル.出力ファイル))
                        return;
                }

                // The name and size are shown only when the upload succeeded.
                ファイルTextBox.Text = name;
                // Utils.SizeSuffix gives the same text that is stored in the new StoredFile's
                // ShowSize.
                ファイルサイズTextBox.Text = Utils.SizeSuffix(size);
            }

        }

        private void ファイルTextBox_PreviewDragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Copy;
            // Marking file drags handled in the preview keeps the TextBox's own drag handling from
            // refusing them, so ファイルTextBox_Drop receives the files. Other drags keep the default
            // handling.
            e.Handled = e.Data.GetDataPresent(DataFormats.FileDrop);

        }


        /// <summary>
        /// Reads through its own short-lived context, so nothing it loads is tracked by the
        /// window's context. An ID with no row gives null content and a null type.
        /// </summary>
        private byte[] LoadImage(int id, out string type)
        {
            byte[] result = null;
            string dtype = null;

            //データベースからファイルを取り出す
            using (PrisarixEntities prisarix = PrisarixEntities.Create())
            {
                var first = prisarix.StoredFiles.FirstOrDefault(x => x.ID == id);

                if (first != null)
                {
                    result = first.FileContent;
                    dtype = first.Type;
                }

            }
            type = dtype;
            return result;
        }
    }
}
