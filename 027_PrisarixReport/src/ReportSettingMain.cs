/*
 * Edits one report definition (ReportItem) for the settings dialog through a private Entity
 * Framework context. The constructor that takes an ID loads the item with its template and image
 * files and decodes the image for display. The other methods add, copy or delete items, replace,
 * remove or download the attached files, and trial-run an expression against the table's first
 * record. Every file replacement goes through UploadFile, which marks the old file for deletion,
 * links the new one to CurrentItem and saves, undoing the tracked file changes if saving fails.
 * The Ex settings are compared by their JSON against a snapshot, so Closing can flag them as
 * changed before saving the item with its update stamp.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Media;

using WinSystemImage = System.Windows.Media.Imaging;

namespace Prisarix.Report;

/// <summary>
/// MainPageにある、ReportSettingで利用するデータを取り扱うクラス
/// </summary>
public class ReportSettingMain : NotifyBase
{
    #region 非公開プロパティ
    /// <summary>
    /// データベースへの命令を扱う、Entity Frameworkのコンテキスト
    /// </summary>
    private PrisarixEntities context = new();

    /// <summary>
    /// 読み込んでいる帳票設定の、データベース上のID
    /// </summary>
    private int CurrentReportItemId { get; set; } = -1;

    /// <summary>
    /// テーブルに関わる情報を管理するクラス
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// ファイル出力・入力に関わるユーティリティクラス
    /// </summary>
    private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();

    /// <summary>
    /// プログラムを起動したアカウント情報を取り扱うクラス
    /// </summary>
    private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();

    /// <summary>
    /// Bitmap操作に関わるユーティリティクラス
    /// </summary>
    private readonly BitmapUtils _bitmapUtils = ContainerLocator.Container.Resolve<BitmapUtils>();

    /// <summary>
    /// 画像操作に関わるユーティリティクラス
    /// </summary>
    private readonly ImageUtils _imageUtils = ContainerLocator.Container.Resolve<ImageUtils>();
    #endregion

    #region 公開プロパティ
    /// <summary>
    /// 対象となっている帳票設定
    /// </summary>
    public ReportItem? CurrentItem { get => _currentItem; set => SetField(ref _currentItem, value); }
    private ReportItem? _currentItem;

    /// <summary>
    /// 対象となっている帳票設定の帳票画像
    /// </summary>
    public object? ReportImage { get => _reportImage; set => SetField(ref _reportImage, value); }
    private object? _reportImage;

    /// <summary>
    /// 本アプリケーションにある、メインの帳票設定に関わる画面に対する参照
    /// </summary>
    public ReportMain ReportMain { get; set; }

    /// <summary>
    /// このプログラム内部で利用するダイアログを取り扱うコントローラー
    /// </summary>
    public IDialogService DialogService { get; set; }
    #endregion

    #region 公開メソッド
    /// <summary>
    /// 初期化
    /// </summary>
    public ReportSettingMain(ReportMain reportMain)
    {
        ReportMain = reportMain;
        Initialize();
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
    }

    /// <summary>
    /// Loads the definition with the given ID. The one-argument constructor leaves
    /// CurrentReportItemId at -1, so there Initialize returns at once and CurrentItem stays null
    /// until AddReportItem sets it.
    /// </summary>
    public ReportSettingMain(ReportMain reportMain, int reportItemId)
    {
        ReportMain = reportMain;
        CurrentReportItemId = reportItemId;

        Initialize();
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Initialize()
    {
        if (CurrentReportItemId == -1)
        {
            return;
        }
        // The Includes fill ReportFileTemplate and ReportFileImage in this query. An unknown ID
        // gives null and skips the rest of the setup, including the Ex snapshot.
        CurrentItem = context.ReportItems
            .Where(x => x.Id == CurrentReportItemId)
            .Include(x => x.ReportFileTemplate)
            .Include(x => x.ReportFileImage)
            .FirstOrDefault();

        if (CurrentItem == null)
        {
            return;
        }
        if (CurrentItem.ReportFileImage != null)
        {
            var fileContent = CurrentItem.ReportFileImage.FileContent;
            ReportImage = _imageUtils.ConvertToBitMapImage(fileContent);
        }

        // Snapshot of Ex as JSON, made with the same options Closing uses, so a change inside Ex
        // can later be found by comparing strings.
        _reportExtraJsonForCheck = JsonSerializer.Serialize(CurrentItem.Ex, Globals.JsonOptions);
    }

    /// <summary>
    /// 新規の帳票出力設定を追加する
    /// </summary>
    public void AddReportItem()
    {
        var now = DateTime.Now;

        // Order starts at 1 when the table is empty; otherwise it is one past the current maximum,
        // e.g. existing orders 1, 2 and 5 give 6.
        var nextOrder = 1;
        var anyCheck = context.ReportItems.Any();
        if (anyCheck)
        {
            nextOrder = context.ReportItems.Max(x => x.Order) + 1;
        }

        // A new item points at the first table in TableOrderedList, so at least one table must
        // exist or First throws. It starts with ChildRepeatCount 3 and ExportMaxCount -1.
        var newItem = new ReportItem()
        {
            IsEnabled = true,
            IsLocked = false,
            ReportExportType = ReportExportTypes.ExcelNewFile,
            TableId = _tableMain.TableOrderedList.First().Id,
            Title = "新規",
            ReportTypeId = 1, // 単票（個人の全情報を記載する）
            Description = "",
            Order = nextOrder,
            Ex = new ReportExtra()
            {
                IsEnabledValidTermOnly = true,
                IsEnabledHeader = true,
                IsEnabledHeaderInfoType = true,
                IsEnabledHeaderTermName = true,
                IsEnabledQuotation = true,
                IsEnabledRelationTable = true,
                ChildRepeatCount = 3,
                ExportMaxCount = -1,
                IsEnabledExportParentInfo = false,
                IsEnabledTitleHeader = false,
            },

            UpdatedAt = now,
            UpdatedBy = _account.LoginAccount.Id,
            CreatedAt = now,
            CreatedBy = _account.LoginAccount.Id,
        };

        context.ReportItems.Add(newItem);
        try
        {
            context.SaveChanges();
        }
        catch (Exception ex)
        {
            // On failure the method returns here, leaving CurrentItem and CurrentReportItemId as
            // they were.
            DialogService.ShowErrorDialogOnWindow("新規に追加しようとしましたが、エラーが発生しました。", ex.Message);
            return;
        }
        // After a successful save the context is replaced, so no entity loaded earlier is tracked
        // any more. CurrentItem is therefore reloaded from the new context, so that later edits
        // and SaveChanges calls apply to it.
        context.Dispose();

        context = new();
        // Looks the item up by the key SaveChanges wrote back into newItem. Not finding it is
        // treated as fatal.
        CurrentItem = context.ReportItems.Where(x => x.Id == newItem.Id).FirstOrDefault()
            ?? throw new Exception("新規に追加したReportItemを、読み込めませんでした。");
        CurrentReportItemId = CurrentItem.Id;
    }

    /// <summary>
    /// 帳票設定を修正する
    /// </summary>
    private void UpdateReportItem()
    {
        if (CurrentItem == null)
        {
            return;
        }

        // Stamps the time and login account, then saves every pending change in the context, not
        // only those on CurrentItem. A failure is only reported by dialog.
        var now = DateTime.Now;
        CurrentItem.UpdatedAt = now;
        CurrentItem.UpdatedBy = _account.LoginAccount.Id;

        try
        {
            context.SaveChanges();
        }
        catch (Exception? ex)
        {
            DialogService.ShowErrorDialogOnWindow("登録しようとしましたが、エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 帳票設定を複製する
    /// </summary>
    /// <param name="source"></param>
    public void DuplicateReportItem(ReportItem source)
    {
        // Starts from a freshly saved default item that AddReportItem makes CurrentItem, then
        // copies the source's fields onto it. Enabled and unlocked are forced whatever the source
        // says, and the title gets the コピー suffix appended.
        AddReportItem();
        if (CurrentItem == null)
        {
            return;
        }

        CurrentItem.IsEnabled = true;
        CurrentItem.IsLocked = false;
        CurrentItem.ReportExportType = source.ReportExportType;
        CurrentItem.TableId = source.TableId;
        CurrentItem.Title = source.Title + "コピー";
        CurrentItem.ReportTypeId = source.ReportTypeId;
        CurrentItem.Description = source.Description;
        CurrentItem.Ex = source.Ex;

        // Files are copied by uploading their bytes again, which creates new ReportFile rows
        // linked to the new item. Size is nullable and must be set on each source file.
        if (source.ReportFileTemplate != null)
        {
            using MemoryStream ms = new MemoryStream(source.ReportFileTemplate.FileContent);
            string name = source.ReportFileTemplate.Name;
            long size = source.ReportFileTemplate.Size!.Value;
            string type = source.ReportFileTemplate.Type;

            UploadFile(ms, name, size, type, ReportFileTypes.TemplateFile);
        }

        if (source.ReportFileImage != null)
        {
            using MemoryStream ms = new MemoryStream(source.ReportFileImage.FileContent);
            string name = source.ReportFileImage.Name;
            long size = source.ReportFileImage.Size!.Value;
            string type = source.ReportFileImage.Type;

            UploadFile(ms, name, size, type, ReportFileTypes.ImageFile);
        }

        // Stamps and saves whatever is still pending, since each UploadFile call above already
        // saves every pending change in the context.
        UpdateReportItem();
    }

    /// <summary>
    /// 帳票設定を削除する
    /// </summary>
    /// <returns>成功したときはtrue。何らかの理由で失敗したときはfalse。</returns>
    public bool Remove()
    {
        if (CurrentItem == null)
        {
            return false;
        }

        // A locked item is refused before the confirmation dialog, so the user is never asked
        // about an item that cannot be deleted.
        if (CurrentItem.IsLocked == true)
        {
            DialogService.ShowWarningDialogOnWindow("初期ファイルは削除できません。");
            return false;
        }

        var dialogResult = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("削除しますか？", "削除する", "キャンセル");
        if (MessageBoxResult.OK == dialogResult)
        {
            return RemoveReportItem();
        }

        return false;
    }

    /// <summary>
    /// 帳票設定を削除する
    /// </summary>
    /// <returns>成功したときはtrue。何らかの理由で失敗したときはfalse。</returns>
    private bool RemoveReportItem()
    {
        if (CurrentItem == null)
        {
            return false;
        }
        // Remove only marks the entity; nothing reaches the database until the SaveChanges below,
        // whose outcome decides the return value.
        context.ReportItems.Remove(CurrentItem);

        try
        {
            context.SaveChanges();
            return true;
        }
        catch (Exception? e)
        {
            DialogService.ShowErrorDialogOnWindow("削除しようとしましたが、エラーが発生しました。", e.Message);
            return false;
        }
    }

    /// <summary>
    /// ダイアログを表示してファイルを選択し、テンプレートファイルをアップロードする
    /// </summary>
    public void SelectAndUploadTemplateFile()
    {
        var ofd = new OpenFileDialog();

        // ShowDialog returns a nullable bool, so both false and null skip the upload.
        if (ofd.ShowDialog() != true)
        {
            return;
        }

        UploadTemplateFile(ofd.FileName);
    }

    /// <summary>
    /// テンプレートファイルをアップロードする
    /// </summary>
    /// <param name="filePath">ファイルのパス</param>
    public void UploadTemplateFile(string filePath, string fileNameOption = "")
    {
        // A non-empty fileNameOption replaces the stored name, but size and type always come from
        // the file on disk. For example, book.xlsx with no option is stored as name book.xlsx,
        // type .xlsx.
        if (CurrentItem == null)
        {
            return;
        }

        var fi = new FileInfo(filePath);
        var name = fileNameOption == "" ? fi.Name : fileNameOption;
        var size = fi.Length;
        var type = fi.Extension;
        using FileStream fs = new(filePath, FileMode.Open, FileAccess.Read);
        // The ! relies on UploadFile having linked a new template, so the name is set only on success.
        if (UploadFile(fs, name, size, type, ReportFileTypes.TemplateFile))
        {
            CurrentItem.ReportFileTemplate!.Name = name;
        }
    }

    /// <summary>
    /// テンプレートファイルを削除する
    /// </summary>
    public void RemoveTemplateFile()
    {
        if (CurrentItem?.ReportFileTemplate == null)
        {
            return;
        }

        var dialogResult = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("ファイルを削除しますか？", "削除する", "キャンセル");
        if (MessageBoxResult.OK != dialogResult)
        {
            return;
        }

        // RemoveFile only marks the template deleted; this SaveChanges writes that together with
        // any other pending change, and an exception from it reaches the caller.
        RemoveFile(ReportFileTypes.TemplateFile);
        context.SaveChanges();
    }

    /// <summary>
    /// テンプレートファイルを保存する
    /// </summary>
    public void SaveTemplateFile()
    {
        if (CurrentItem?.ReportFileTemplate == null)
        {
            return;
        }

        SaveFileDialog sfd = new()
        {
            FileName = CurrentItem.ReportFileTemplate.Name,
            Filter = "すべてのファイル(*.*)|*.*"
        };

        if (sfd.ShowDialog() != true)
        {
            return;
        }

        using MemoryStream ms = new(CurrentItem.ReportFileTemplate.FileContent);
        using FileStream fs = new(sfd.FileName, FileMode.Create, FileAccess.Write);
        // The stored bytes are written unchanged, and FileMode.Create replaces any existing file
        // at the chosen path.
        ms.CopyTo(fs);
    }

    /// <summary>
    /// 帳票画像を貼り付ける
    /// </summary>
    public void PasteImage()
    {
        try
        {
            // Any exception from getting the image or from converting and uploading it becomes an
            // error dialog. A null image source is handled inside ConvertToPngAndUpload instead.
            this.ConvertToPngAndUpload(_bitmapUtils.GetImageSource(), "Pasted");
        }
        catch (Exception exp)
        {
            DialogService.ShowErrorDialogOnWindow("画像貼付にエラーが発生しました。", exp.Message);
        }
    }

    /// <summary>
    /// ファイル名からファイルをアップロードする
    /// </summary>
    /// <param name="fileName"></param>
    public void UploadFromFile(string fileName)
    {
        // Unlike PasteImage, exceptions here are not caught and reach the caller. The file name
        // without its extension becomes the middle part of the stored name.
        var bmp = _bitmapUtils.GetBitmapImageFromFile(fileName);
        var fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
        this.ConvertToPngAndUpload(bmp, fileNameWithoutExt);
    }

    /// <summary>
    /// 帳票画像用にサイズを修正し、pngとしてアップロードする
    /// </summary>
    /// <param name="imageSource"></param>
    /// <param name="fileMiddleName"></param>
    private void ConvertToPngAndUpload(ImageSource? imageSource, string fileMiddleName)
    {
        if (imageSource == null)
        {
            DialogService.ShowErrorDialogOnWindow("画像データではありませんでした。");
            return;
        }

        // The cast needs a BitmapSource; any other ImageSource kind throws InvalidCastException.
        // Resize is given 300 by 300.
        var bitMapSource = _imageUtils.Resize((WinSystemImage.BitmapSource)imageSource, 300, 300);

        //画像をエンコードする
        var pe = new WinSystemImage.PngBitmapEncoder()
        {
            Interlace = WinSystemImage.PngInterlaceOption.On
        };
        // Encodes the resized image into memory as a single-frame interlaced PNG.
        pe.Frames.Add(WinSystemImage.BitmapFrame.Create(bitMapSource));
        var output = new MemoryStream();
        pe.Save(output);
        // Save leaves the stream at its end, so the position is reset for UploadFile to read from
        // the start.
        output.Position = 0;

        // The stored name is an eight-digit date, a space, a six-digit time, then the middle part
        // and Image.png. With middle part Pasted it ends in PastedImage.png.
        var name = DateTime.Now.ToString("yyyyMMdd HHmmss") + fileMiddleName + "Image.png";
        long size = output.Length;

        if (!UploadFile(output, name, size, ".png", ReportFileTypes.ImageFile))
        {
            return;
        }

        // The preview changes only after the upload succeeded, and it shows the resized bitmap.
        ReportImage = bitMapSource;
    }

    /// <summary>
    /// 指定したストリームからファイルをアップロードする
    /// </summary>
    /// <param name="stream"></param>
    /// <param name="name"></param>
    /// <param name="size"></param>
    /// <param name="type"></param>
    /// <param name="tgt"></param>
    /// <returns>成功時はtrue</returns>
    private bool UploadFile(Stream stream, string name, long size, string type, ReportFileTypes tgt)
    {
        // Keeps the current file so the navigation can be restored if saving fails, because
        // RemoveFile only marks it deleted and the catch block undoes that.
        var previous = tgt == ReportFileTypes.TemplateFile ? CurrentItem?.ReportFileTemplate : CurrentItem?.ReportFileImage;
        RemoveFile(tgt);
        bool isSaved = false;
        try
        {
            // The new ReportFile is created with this same context and linked to CurrentItem
            // through the property that matches tgt.
            var reportFile = _exportImportUtils.UploadToReportFile(stream, name, size, type, context);
            if (tgt == ReportFileTypes.TemplateFile)
            {
                reportFile.ReportItemTemplate = this.CurrentItem;
            }
            else
            {
                reportFile.ReportItemImage = this.CurrentItem;
            }
            // On any exception the pending file changes are undone, an error is shown, and false is
            // returned.
            isSaved = context.SaveChanges() > 0;
        }
        catch (Exception ex)
        {
            // Rolls back by entry state: added files are detached so they are never saved, and
            // files marked deleted go back to Unchanged. ToList takes a copy so the loop does not
            // enumerate the tracker while changing it.
            foreach (var entry in context.ChangeTracker.Entries<ReportFile>().ToList())
            {
                if (entry.State == EntityState.Added)
                {
                    entry.State = EntityState.Detached;
                }
                else if (entry.State == EntityState.Deleted)
                {
                    entry.State = EntityState.Unchanged;
                }
            }
            // Puts back the earlier file, or null, because the link made above can have repointed
            // the navigation at the new file.
            if (CurrentItem != null)
            {
                if (tgt == ReportFileTypes.TemplateFile)
                {
                    CurrentItem.ReportFileTemplate = previous;
                }
                else
                {
                    CurrentItem.ReportFileImage = previous;
                }
            }
            DialogService.ShowErrorDialogOnWindow("ファイルを登録しようとしましたが、エラーが発生しました。", ex.Message);
        }
        // False both after an exception and when SaveChanges reported no rows written.
        return isSaved;
    }

    /// <summary>
    /// 指定されたファイルを削除する
    /// </summary>
    /// <param name="tgt"></param>
    private void RemoveFile(ReportFileTypes tgt)
    {
        if (CurrentItem == null)
        {
            return;
        }

        ReportFile? current;

        // Any tgt other than TemplateFile selects the image file.
        if (tgt == ReportFileTypes.TemplateFile)
        {
            current = CurrentItem.ReportFileTemplate;
        }
        else
        {
            current = CurrentItem.ReportFileImage;
        }

        if (current != null)
        {
            // Only marks the row deleted. UploadFile saves this together with the replacement in
            // one SaveChanges, and RemoveTemplateFile saves it on its own. With no file attached,
            // nothing is marked.
            context.ReportFiles.Remove(current);
        }
    }

    /// <summary>
    /// 基本レコードの一番上のレコードをもとに、式を試験的に適用する
    /// </summary>
    /// <param name="tryExpression"></param>
    public void TryExpression(string tryExpression)
    {
        if (string.IsNullOrEmpty(tryExpression))
        {
            return;
        }

        if (CurrentItem == null)
        {
            return;
        }

        try
        {
            // Compile and evaluation exceptions both end in the warning in the catch below, while
            // an empty compiled expression is reported separately as information.
            var compiledExpression = CalcExpression.GetCompiledExpression(tryExpression);
            if (string.IsNullOrEmpty(compiledExpression.Expression))
            {
                DialogService.ShowInformationDialogOnWindow("式をコンパイルした結果が、nullでした。");
                return;
            }

            // The sample input is the first record of the info type belonging to the item's table.
            var infoType = _tableMain.TableDict[CurrentItem.TableId].InfoType;
            var infoEntity = EntityUtils.GetFirstInfoOnInfoType(context, infoType);

            if (infoEntity == null)
            {
                DialogService.ShowWarningDialogOnWindow("このテーブルに記録がないので、式を評価できませんでした。");
                return;
            }

            // Only the sample record is passed in. A null result is reported as a warning rather
            // than shown as a value.
            var result = CalcExpression.GetValue(null, compiledExpression, infoEntity, null);
            if (result == null)
            {
                DialogService.ShowWarningDialogOnWindow("式を評価した結果が、nullでした。式が誤っている可能性があります。");
                return;
            }

            DialogService.ShowInformationDialogOnWindow($"式をコンパイル・評価できました。このテーブルの最初の記録を対象にした、式の結果です。\r\n{result}");
        }
        catch (Exception e)
        {
            DialogService.ShowWarningDialogOnWindow("式はコンパイル・評価できませんでした。", e.Message);
        }
    }

    /// <summary>
    /// <see cref="ReportSettingView"/>が閉じられたときの処理
    /// </summary>
    public void Closed()
    {
        // Runs after the window has closed, once Closing has already saved.
        ReportMain.ReloadContext();
    }

    /// <summary>
    /// <see cref="ReportSettingView"/>が閉じる前の処理
    /// </summary>
    public void Closing()
    {
        if (CurrentItem == null)
        {
            // A dialog closed with no definition loaded has nothing to save.
            return;
        }

        // A JSON difference from the snapshot forces the Ex property to modified, so it is saved
        // even when the change tracker did not flag it.
        if (JsonSerializer.Serialize(CurrentItem!.Ex, Globals.JsonOptions) != _reportExtraJsonForCheck)
        {
            context.Entry(CurrentItem).Property(e => e.Ex).IsModified = true;
        }

        // Saves only when something is pending, then renews the snapshot so a later Closing does
        // not flag Ex again.
        if (context.ChangeTracker.HasChanges())
        {
            UpdateReportItem();
            _reportExtraJsonForCheck = JsonSerializer.Serialize(CurrentItem.Ex, Globals.JsonOptions);
        }
    }
    #endregion
    /// <summary>
    /// JSON of Ex at load or last save. AddReportItem and DuplicateReportItem do not set it, and
    /// serializing never yields an empty string, so after them the first Closing always marks Ex
    /// modified.
    /// </summary>
    private string _reportExtraJsonForCheck = "";
}
