/*
 * Wraps a CombinationMain for the detail-action bar. Its record operations (remove, move,
 * duplicate, export, save, reload, open folder, show parent, close) are direct calls into that
 * object. It also holds three bindable values of its own. The user-folder button caption is
 * computed in the constructor from the user-folder settings and the file count. TextCopy holds the
 * last text produced by evaluating the configured copy expression.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using System;
using System.Windows;
using System.IO;
using DryIoc;

namespace Prisarix.SubWindow;

public class DetailActionMain : NotifyBase, IDisposable
{
    private string _textCopy = "";
    private bool _isChangeName = false;
    private string _userFolderButtonContent = "";
    private readonly UserFolderUtils? _userFolderUtils = DryIoc.Resolver.Resolve<UserFolderUtils>(ContainerLocator.Container);
    private readonly FileUtils _fileUtils = DryIoc.Resolver.Resolve<FileUtils>(ContainerLocator.Container);

    public DetailActionMain(CombinationMain combinationMain)
    {
        CombinationMain = combinationMain;
        // Runs only here; nothing in this class recomputes the caption later.
        SetUserFolderContent();
    }
    public bool IsChangeName
    {
        get => _isChangeName;
        set => SetField(ref _isChangeName, value);
    }

    public string TextCopy
    {
        get => _textCopy;
        set => SetField(ref _textCopy, value);
    }

    public string UserFolderButtonContent
    {
        get => _userFolderButtonContent;
        set => SetField(ref _userFolderButtonContent, value);
    }

    public CombinationMain CombinationMain { get; private set; }

    #region DB操作コード

    public void Remove()
    {
        CombinationMain.Remove();
    }
    public void Move()
    {
        CombinationMain.Move();
    }

    public void Duplicate()
    {
        CombinationMain.Duplicate();
    }

    public void ExportData()
    {
        CombinationMain.ExportData();
    }

    public void Save()
    {
        CombinationMain.Save();
    }

    #endregion


    #region View操作コード

    public void Reload()
    {
        CombinationMain.ReloadAll();
    }

    public void OpenUserFolder()
    {
        CombinationMain.OpenUserFolder();
    }

    private void SetUserFolderContent()
    {
        // When user folders are disabled the caption stays empty.
        if (CombinationMain.Table.Ex.UserFolderSetting.IsEnabledUserFolder == false) return;
        if (CombinationMain.InfoAZ is null) throw new Exception("SetUserFolderContentでnullでした。");
        string folderName = _userFolderUtils!.GetUserFolderName(CombinationMain.InfoAZ, CombinationMain.Table);
        // A null base path becomes "", so the folder name is combined on its own.
        string folderPath = Path.Combine(CombinationMain.Table.Ex.UserFolderSetting.UserFolderPath ?? "", folderName);
        int count = _fileUtils.GetUserFolderFileCount(folderPath, CombinationMain.Table.Ex.UserFolderSetting.ExcludeFolderNamesList);

        // Both -1 and 0 give the plain folder caption. A count of 5 gives "ファイル - 5", and 150
        // gives "ファイル - 99+".
        if (count == -1) UserFolderButtonContent = "フォルダ";

        else if (count == 0) UserFolderButtonContent = "フォルダ";

        else if (count < 100) UserFolderButtonContent = $"ファイル - {count}";

        else UserFolderButtonContent = "ファイル - 99+";
    }

    public void ShowTextCopy()
    {
        CompiledExpression? expression 
            = CalcExpression.GetCompiledExpression(CombinationMain.Table.Ex.TextCopySetting.TextCopyExpression?.ToString() ?? "");
        string? results = CalcExpression.GetValue(null, expression, CombinationMain.InfoAZ, null)?.ToString() ?? "";

        try
        {
            // Clipboard failures are swallowed, so TextCopy is still updated with the result
            // below.
            System.Windows.Clipboard.SetText(results);
        }
        catch (Exception) { }

        TextCopy = results;
    }

    public void ShowParent()
    {
        CombinationMain.ShowParent();
    }

    public void Close()
    {
        // Does nothing when no CloseAction has been set.
        CombinationMain?.CloseAction?.Invoke();
    }

    #endregion

    #region IDisposable Support

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // Only the flag is set; the wrapped CombinationMain is not disposed here.
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
