/*
 * View model for the dependency settings window. Each ReactiveCommand is wired with WithSubscribe
 * to a private method, or directly to the model, and forwards to CateDependercyConfigMain. Only
 * Save wraps the call in a try/catch that shows the full exception in an error dialog. Every
 * command goes into one CompositeDisposable, which is disposed after the model.
 */
using System.Reactive.Disposables;
using Reactive.Bindings.Extensions;

using Entity = Prisarix.Core.Entity;

namespace Prisarix.Config.CateConfig;

public class CateDependercyConfigViewModel : NotifyBase, IDisposable
{

    private bool disposedValue;
    public CateDependercyConfigMain Model { get; }
    public ReactiveCommand<Entity.Category> ButtonSelectCategorySourceClick { get; }

    public ReactiveCommand ButtonSelectTargetCategorySetClick { get; }
    public ReactiveCommand TargetCateSetSelectedClearClick { get; }

    public ReactiveCommand<Entity.DependercyCategoryItem> RemoveDependercyCategoryItemClick { get; }
    public ReactiveCommand<Entity.Category> AddDependercyCategoryIetmClick { get; }
    public ReactiveCommand SaveClick { get; }
    public ReactiveCommand DependercyRemoveClick { get; }

    /// <summary>
    /// Each command calls its handler below; removing the dependency goes straight to the model,
    /// which saves at once.
    /// </summary>
    public CateDependercyConfigViewModel(CateDependercyConfigMain model)
    {
        Model = model;
        // Disposable is set by its property initializer, which runs before this constructor body,
        // so AddTo already has a target.
        ButtonSelectCategorySourceClick = new ReactiveCommand<Entity.Category>().WithSubscribe(SelectCategoryOfTarget).AddTo(Disposable);
        ButtonSelectTargetCategorySetClick = new ReactiveCommand().WithSubscribe(ChangeTargetCategorySet).AddTo(Disposable);
        TargetCateSetSelectedClearClick = new ReactiveCommand().WithSubscribe(ClearTargetCategorySet).AddTo(Disposable);
        RemoveDependercyCategoryItemClick = new ReactiveCommand<Entity.DependercyCategoryItem>().WithSubscribe(RemoveDependercyCategoryItem).AddTo(Disposable);
        AddDependercyCategoryIetmClick = new ReactiveCommand<Entity.Category>().WithSubscribe(AddCategoryToCategoryItems).AddTo(Disposable);
        SaveClick = new ReactiveCommand().WithSubscribe(Save).AddTo(Disposable);
        DependercyRemoveClick = new ReactiveCommand().WithSubscribe(Model.RemoveDependercy).AddTo(Disposable);
    }

    /// <summary>
    /// 依存先の分類リスト
    /// </summary>
    private void SelectCategoryOfTarget(Entity.Category category)
    {
        Model.SelectCategoryOfTarget(category);
    }
    /// <summary>
    /// 依存先の分類セットをセットする
    /// </summary>
    private void ChangeTargetCategorySet()
    {
        Model.ChangeTargetCategorySet();

    }


    /// <summary>
    /// ターゲットセットのクリア処理　明示的にクリアボタンを押した時に動く
    /// </summary>
    private void ClearTargetCategorySet() => Model.ClearTargetCategorySet();

    /// <summary>
    /// ドロップされたテキストがカテゴリ設定の依存関係のリストに追加する処理
    /// </summary>
    /// <param name="category"></param>
    private void AddCategoryToCategoryItems(Entity.Category category) => Model.AddCategoryToCategoryItems(category);
    private void RemoveDependercyCategoryItem(Entity.DependercyCategoryItem categoryItem) => Model.RemoveDependercyCategoryItem(categoryItem);
    /// <summary>
    /// Passes true, so the user confirms before anything is written; if there are no pending
    /// changes, nothing happens.
    /// </summary>
    private void Save()
    {
        try
        {
            Model.PreSave(true);
        }
            catch(Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }

    }

    /// <summary>
    /// Leads to Model.PreSave(true), which asks to save only when unsaved changes exist.
    /// </summary>
    public void Closing()
    {
        Model.Closing();
    }

    #region Dispose

    private CompositeDisposable Disposable { get; } = [];

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Disposes the model, and with it the EF context, before the commands.
                Model.Dispose();
                Disposable.Dispose();
            }
            disposedValue = true;
        }
    }
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
