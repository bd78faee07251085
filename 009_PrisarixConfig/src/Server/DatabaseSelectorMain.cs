/*
 * Forwards the three database-creation requests to the ServerConfigMain passed in at construction
 * and shows any exception through the IDialogService taken from the container. It keeps no
 * database state of its own. The view model sets CloseAction, and disposal clears it.
 */
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Config.Server;

public class DatabaseSelectorMain : Core.NotifyBase, IDisposable
{
    private readonly ServerConfigMain _serverConfigMain;

    public Action CloseAction { get; set; }

    public IDialogService DialogService { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DatabaseSelectorMain(ServerConfigMain serverConfigMain)
    {
        // The dialog service comes from the global container rather than the constructor, so the
        // container has to be configured before this object is created.
        this.DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        _serverConfigMain = serverConfigMain;
    }

    public void CreateDatabase()
    {
        try
        {
            _serverConfigMain.CreateDatabase();
        }
        catch (Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    public void CreateDefalutDatabase(string creatingDatabaseName)
    {
        try
        {
            // The name is forwarded unchanged; the view model produces it by calling ToString on
            // its command parameter.
            _serverConfigMain.CreateDefalutDatabase(creatingDatabaseName);
        }
        catch (Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// 席種をCSVで作成する
    /// </summary>
    public void CreateDatabaseWithCSV()
    {
        try
        {
            _serverConfigMain.CreateDatabaseWithCSV();
        }
        catch (Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }


    /// <summary>
    /// ウインドウを閉じる
    /// </summary>
    public void Closing()
    {

    }

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Setting CloseAction to null drops the delegate that leads back to the view
                // model.
                this.CloseAction = null;
            }

            this.disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        this.Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
