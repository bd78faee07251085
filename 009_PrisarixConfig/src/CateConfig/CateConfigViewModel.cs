/*
 * Backs the category configuration screen. Each button in the view is a ReactiveCommand whose
 * subscription calls a private handler, and each handler forwards to the matching CateConfigMain
 * method inside a try/catch that reports any exception through the model's DialogService.
 * SelectedInfoType and SelectedCategorySet are kept in two-way sync with the model's properties of
 * the same names, and a change to either reloads the model's term list or category set. All
 * commands, properties and subscriptions go into one CompositeDisposable, which is disposed
 * together with the model. Closing forwards to the model so it can run its own close handling.
 */
using System.Reactive.Disposables;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Windows;

using Entity = Prisarix.Core.Entity;

using Prisarix.Core.Utils;

namespace Prisarix.Config.CateConfig;

/// <summary>
/// 分類設定のViewModelクラス
/// </summary>
public class CateConfigViewModel : NotifyBase, IDisposable
{
    /// <summary>
    /// Set on the first Dispose call, so a second call does nothing.
    /// </summary>
    private bool disposedValue;

    public CateConfigMain Model { get; }
    public Prisarix.Core.Setting.TableMain TableMainInstance { get; }

    public ReactiveCommand ButtonAddCategory { get; }
    public ReactiveCommand ButtonPasteCategory { get; }
    public ReactiveCommand ButtonAddCategoryToCateSet { get; }
    /// <summary>
    /// Generic commands hand a typed Category to the handler, so no cast is needed, unlike the
    /// non-generic commands that pass object.
    /// </summary>
    public ReactiveCommand<Entity.Category> ButtonRemoveCategory { get; }
    public ReactiveCommand ButtonAddCategorySet { get; }
    public ReactiveCommand ButtonCopyCategorySet { get; }
    public ReactiveCommand<Entity.CategorySet> ButtonRemoveCateSetOnGrid { get; }
    /// <summary>
    /// Kept in two-way sync with Model.SelectedInfoType, so a write on either side reaches the
    /// other.
    /// </summary>
    public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; }
    public ReactiveCommand<Term> ClearCategorySetFromTermCommand { get; }
    /// <summary>
    /// Kept in two-way sync with Model.SelectedCategorySet; each change that reaches this property
    /// runs ChangeCategorySet.
    /// </summary>
    public ReactiveProperty<Entity.CategorySet> SelectedCategorySet { get; set; }

    public ReactiveCommand ButtonAddCategoryInCateSet { get; }
    public ReactiveCommand ButtonPasteCategoryInCateSet { get; }


    public ReactiveCommand ButtonRemoveCategoryFromCateSet { get; }

    public ReactiveCommand ButtonSave { get; }
    public ReactiveCommand ButtonShowDependercyConfig { get; }

    public ReactiveCommand HelpCommand { get; }
    public ReactiveCommand ImportCommand { get; }
    public ReactiveCommand ExportCommand { get; }



    /// <summary>
    /// The model must be ready to use when passed in, because the subscriptions below fire once
    /// during construction and call into it.
    /// </summary>
    public CateConfigViewModel(CateConfigMain model)
    {
        Model = model;
        Disposable = new CompositeDisposable();
        // Resolved once from the shared DryIoc container, so that container must be set up before
        // this view model is built.
        TableMainInstance = DryIoc.Resolver.Resolve<Prisarix.Core.Setting.TableMain>(Prisarix.Core.Service.ContainerLocator.Container);

        // In the library's default mode the synchronized property skips a value equal to the
        // current one, so setting the same info type again does not reload the term list.
        SelectedInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedInfoType).AddTo(Disposable);
        // Subscribing pushes the current value at once, so SelectedInfoTypeChanged runs here and
        // loads the term list for the initial info type.
        SelectedInfoType.Subscribe(_ => SelectedInfoTypeChanged()).AddTo(Disposable);
        SelectedCategorySet = Model.ToReactivePropertyAsSynchronized(x => x.SelectedCategorySet).AddTo(Disposable);
        // Likewise runs ChangeCategorySet once during construction for the set selected at that
        // time.
        SelectedCategorySet.Subscribe(_ => ChangeCategorySet()).AddTo(Disposable);

        ButtonAddCategory = new ReactiveCommand().AddTo(Disposable);
        ButtonAddCategory.Subscribe(_ => AddCategory()).AddTo(Disposable);
        ButtonPasteCategory = new ReactiveCommand().AddTo(Disposable);
        ButtonPasteCategory.Subscribe(_ => PasteCategory()).AddTo(Disposable);
        ButtonAddCategoryToCateSet = new ReactiveCommand().AddTo(Disposable);
        // The non-generic command passes its parameter as object, so the view must bind a Category
        // (or null) here; the cast runs before the handler's try block.
        ButtonAddCategoryToCateSet.Subscribe(x => AddCategoryToCategorySet((Entity.Category)x)).AddTo(Disposable);
        ButtonRemoveCategory = new ReactiveCommand<Entity.Category>().AddTo(Disposable);
        ButtonRemoveCategory.Subscribe(x => RemoveCategory(x)).AddTo(Disposable);
        ButtonAddCategorySet = new ReactiveCommand().AddTo(Disposable);
        ButtonAddCategorySet.Subscribe(_ => AddCateSet()).AddTo(Disposable);
        ButtonCopyCategorySet = new ReactiveCommand().AddTo(Disposable);
        ButtonRemoveCateSetOnGrid = new ReactiveCommand<Entity.CategorySet>().AddTo(Disposable);
        ButtonRemoveCateSetOnGrid.Subscribe(x => RemoveCateSetOnGrid(x)).AddTo(Disposable);
        ClearCategorySetFromTermCommand = new ReactiveCommand<Term>().AddTo(Disposable);
        ClearCategorySetFromTermCommand.Subscribe(x => ClearCategorySetFromTerm(x)).AddTo(Disposable);
        ButtonAddCategoryInCateSet = new ReactiveCommand().AddTo(Disposable);
        ButtonAddCategoryInCateSet.Subscribe(_ => AddCategoryInCateSet()).AddTo(Disposable);
        ButtonPasteCategoryInCateSet = new ReactiveCommand().AddTo(Disposable);
        ButtonPasteCategoryInCateSet.Subscribe(_ => PasteCategoryInCateSet()).AddTo(Disposable);
        ButtonRemoveCategoryFromCateSet = new ReactiveCommand().AddTo(Disposable);
        // Same parameter rule as ButtonAddCategoryToCateSet: the cast to Category happens outside
        // the handler's try block.
        ButtonRemoveCategoryFromCateSet.Subscribe(x => RemoveCategoryFromCateSet((Entity.Category)x)).AddTo(Disposable);
        ButtonSave = new ReactiveCommand().AddTo(Disposable);
        ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
        ButtonShowDependercyConfig = new ReactiveCommand().AddTo(Disposable);
        ButtonShowDependercyConfig.Subscribe(_ => ShowDependercyConfig()).AddTo(Disposable);
        HelpCommand = new ReactiveCommand().AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        ImportCommand = new ReactiveCommand().AddTo(Disposable);
        ImportCommand.Subscribe(_ => Import()).AddTo(Disposable);
        ExportCommand = new ReactiveCommand().AddTo(Disposable);
        ExportCommand.Subscribe(_ => Export()).AddTo(Disposable);
    }

    private void AddCategory()
    {
        try
        {
            // New categories get a fixed default name; AddCategoryInCateSet uses the same literal
            // for categories created inside a set.
            Model.AddCategory("新規分類");
        }
        catch (Exception e)
        {
            // The dialog receives e.ToString(), so the stack trace is shown with the message;
            // every handler below reports errors the same way.
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void PasteCategory()
    {
        try
        {
            Model.PasteCategory();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void RemoveCategory(Entity.Category category)
    {
        try
        {
            Model.RemoveCategory(category);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void AddCateSet()
    {
        try
        {
            Model.AddCategorySet();
            // Called directly because SelectedInfoType itself has not changed, so its subscription
            // would not fire on its own.
            SelectedInfoTypeChanged();//分類セットを追加した時に用語の分類欄の選択肢を更新する
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void RemoveCateSetOnGrid(Entity.CategorySet x)
    {
        try
        {
            Model.RemoveCateSetOnGrid(x);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void SelectedInfoTypeChanged()
    {
        try
        {
            // Passes the info type that was just synced from the model, so the term list always
            // matches the current selection.
            Model.SelectTermList(SelectedInfoType.Value);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void ClearCategorySetFromTerm(Term x)
    {
        try
        {
            Model.ClearCategorySetFromTerm(x);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void ChangeCategorySet()
    {
        try
        {
            // Reached from the SelectedCategorySet subscription, including its first push; the
            // model reads the selection from its own property rather than taking it as an
            // argument.
            Model.ChangeCategorySet();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void AddCategoryToCategorySet(Entity.Category x)
    {
        try
        {
            Model.AddCategoryToCategorySet(x);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void RemoveCategoryFromCateSet(Entity.Category x)
    {
        try
        {
            Model.RemoveCategoryFromCategorySet(x);

        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void PasteCategoryInCateSet()
    {
        try
        {
            Model.PasteCategoryInCateSet();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void AddCategoryInCateSet()
    {
        try
        {
            Model.AddCategoryInCateSet("新規分類");
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }


    /// <summary>
    /// Public, unlike the other handlers, so the save path can also run without the command; any
    /// confirmation and persistence happen inside Model.PreSave.
    /// </summary>
    public void Save()
    {
        try
        {
            Model.PreSave();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }

    }

    private void Export()
    {
        try
        {
            Model.Export();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void Import()
    {
        try
        {
            Model.Import();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void ShowDependercyConfig()
    {
        try
        {
            Model.ShowDependercyConfig();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    /// <summary>
    /// Static because it uses no instance state; it opens the screen's help page through
    /// CoreUtil.OpenBrowser and, unlike the other handlers, has no try/catch.
    /// </summary>
    private static void Help()
    {

        CoreUtil.OpenBrowser("https://docs.example/customer/help2/category-config/");
    }



    public void Closing()
    {
        // Forwards the close to the model; exceptions are not caught here, unlike in the command
        // handlers.
        Model.Closing();
    }
    //Dispose

    private CompositeDisposable Disposable { get; }

    /// <summary>
    /// Disposes the model first and then every command, property and subscription collected in
    /// Disposable.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Model.Dispose();
                Disposable.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
