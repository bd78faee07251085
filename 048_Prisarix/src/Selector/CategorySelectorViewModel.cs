/*
 * Connects the category selector window to CategorySelectorMain. Choosing an item, either by the
 * command or by the window's direct call, sets the category on the model and then runs
 * CloseAction. A second command opens a help page in the browser. Both command subscriptions live
 * in one CompositeDisposable released by Dispose; the model is not disposed here.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Prisarix.Core;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Selector;

public class CategorySelectorViewModel : NotifyBase, IDisposable
{
    // Model
    public CategorySelectorMain Model { get; }
    /// <summary>
    /// CategorySelectorView sets this to its Close when nothing is assigned; it runs once the model
    /// call returns, even when the model ignored a null item.
    /// </summary>
    public Action CloseAction { get; set; }

    public ReactiveCommand<CategorySelectorItem> SelectCategorySelectorItemCommand { get; } = new();
    public ReactiveCommand ButtonHelp { get; } = new();

    private CompositeDisposable Disposable { get; } = new();

    public CategorySelectorViewModel(CategorySelectorMain model)
    {
        Model = model;

        SelectCategorySelectorItemCommand.Subscribe(x => SelectCategorySelectorItem(x)).AddTo(Disposable);
        ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
    }

    internal void SelectCategorySelectorItem(CategorySelectorItem selectedCategory)
    {
        Model.SelectCategorySelectorItem(selectedCategory);
        // Because closing comes after the model call, a throw from the model, such as an unknown
        // term name, leaves the window open.
        CloseAction.Invoke();
    }

    private static void Help()
    {
        CoreUtil.OpenBrowser("https://help.example/customer/help2/category-selector/");
    }

    #region IDisposable Support

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        // disposedValue turns repeated Dispose calls into no-ops.
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();
            }

            disposedValue = true;
        }
    }

    // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 上の Dispose(bool disposing) に記述します。
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
