/*
 * Exposes the database-creation choices as ReactiveCommands whose subscriptions call
 * DatabaseSelectorMain and show any exception in an error dialog. Only creating the default
 * database closes the window afterwards, through CloseAction, which the view fills in. The model's
 * CloseAction is wired to forward to it. Every command subscription goes into one
 * CompositeDisposable, and disposing the view model releases them, clears both close delegates and
 * disposes the model.
 */
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Prisarix.Config.Server;

public class DatabaseSelectorViewModel : Core.NotifyBase, IDisposable
{
    /// <summary>
    /// ビジネスロジック
    /// </summary>
    public DatabaseSelectorMain Model { get; }

    /// <summary>
    /// 閉じるコマンド用
    /// </summary>
    public Action CloseAction { get; set; }

    /// <summary>
    /// GOEN接続プロパティ
    /// </summary>
    public ReactivePropertySlim<bool> IsEvmeto { get; } = new(false);

    /// <summary>
    /// デフォルトのデータベースを作成するコマンド
    /// </summary>
    public ReactiveCommand CreateDefalutDatabaseCommand { get; } = new();

    /// <summary>
    /// データベースをCSVから作成するコマンド
    /// </summary>
    public ReactiveCommand CreateDatabaseWithCSVCommand { get; } = new();

    /// <summary>
    /// 全てのデータベースを作成するコマンド
    /// </summary>
    public ReactiveCommand CreateDatabaseCommand { get; } = new();

    /// <summary>
    /// ヘルプコマンド
    /// </summary>
    public ReactiveCommand HelpCommand { get; } = new();

    /// <summary>
    /// キャンセルコマンド
    /// </summary>
    public ReactiveCommand CancelCommand { get; } = new();

    /// <summary>
    /// Collects every command subscription so that Dispose can detach them all with one call.
    /// </summary>
    private CompositeDisposable Disposable { get; } = new();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="model"></param>
    public DatabaseSelectorViewModel(DatabaseSelectorMain model)
    {
        // The model is stored before any subscription is made, because every handler reaches it
        // through Model.
        this.Model = model;
        // デフォルトのデータベースを作成するコマンド
        CreateDefalutDatabaseCommand.Subscribe(x => CreateDefalutDatabase(x)).AddTo(Disposable);

        // データベースをCSVから作成するコマンド
        CreateDatabaseWithCSVCommand.Subscribe(_ => CreateDatabaseWithCSV()).AddTo(Disposable);

        // 全てのデータベースを作成するコマンド
        CreateDatabaseCommand.Subscribe(_ => CreateDatabase()).AddTo(Disposable);

        // ヘルプコマンド
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);

        // The lambda reads this.CloseAction when it runs, not when it is created, so it picks up
        // the delegate that the view assigns after this constructor; ??= leaves an existing model
        // CloseAction in place.
        this.Model.CloseAction ??= () => this.CloseAction();
    }

    /// <summary>
    /// 全てのデータベースを作成する
    /// </summary>
    private void CreateDatabase()
    {
        try
        {
            Model.CreateDatabase();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// デフォルトのデータベースを作成する
    /// </summary>
    private void CreateDefalutDatabase(object x)
    {
        try
        {
            // The command parameter becomes the database name through ToString; a null parameter
            // throws here and ends up in the catch, which shows an error dialog.
            Model.CreateDefalutDatabase(x.ToString());
            // The window is closed only after creation has returned, so an exception leaves the
            // window open for another try.
            CloseAction?.Invoke();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// データベースを席種CSVから作成する
    /// </summary>
    private void CreateDatabaseWithCSV()
    {
        try
        {
            Model.CreateDatabaseWithCSV();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// ヘルプを開く
    /// </summary>
    private void Help()
    {
        try
        {
            CoreUtil.OpenBrowser("https://docs.vendor.example/customer/help2/server-config/");
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// ウインドウを閉じる
    /// </summary>
    public void Closing()
    {
        // Runs from the view's Window_Closing, before the window is closed and disposed.
        this.Model.Closing();
    }

    private bool disposedValue;
    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Subscriptions are disposed first, so no command can reach the model once it is
                // disposed a few steps later.
                this.Disposable.Dispose();
                this.CloseAction = null;
                // The model's CloseAction is cleared here and is cleared again inside the model's
                // own Dispose.
                this.Model.CloseAction = null;
                this.Model.Dispose();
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
