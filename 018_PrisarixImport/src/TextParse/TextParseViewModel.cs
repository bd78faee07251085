/*
 * Binds TextParseMain to the view. The rule selection and the source text are two-way synchronized
 * reactive properties, the rule and output lists are read-only mirrors, and Count follows the
 * number of output rows. Every command but Help forwards to one model method or edits the source
 * text, wrapped so that an exception becomes an error dialog. All mirrors and subscriptions go
 * into one CompositeDisposable, so disposing the view model stops them all at once.
 */
using Prisarix.Core.Entity;
//TMPusing Prisarix.Core.Lib;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using Clipboard = System.Windows.Clipboard;

namespace Prisarix.Import.TextParse;

public class TextParseViewModel : Core.NotifyBase, IDisposable
{
    private bool disposedValue;

    public TextParseMain Model { get; }

    public ReadOnlyReactiveCollection<TextParseExpression> TextParseExpressionList { get; set; }
    public ReactiveProperty<TextParseExpression> SelectedTextParseExpression { get; set; }
    public ReactiveCommand AddTextParseRuleCommand { get; }
    public ReactiveCommand RemoveTextParseRuleCommand { get; }
    public ReactiveCommand ShowConfigCommand { get; }
    public ReactiveCommand SaveCommand { get; }

    public ReactiveProperty<string> TextParseSource { get; set; }
    public ReactiveCommand ConvertCommand { get; }
    public ReactiveCommand ClearCommand { get; }
    public ReactiveCommand PasteCommand { get; }

    public ReadOnlyReactiveCollection<TextParseOutputItem> TextParseOutputList { get; }

    public ReactiveProperty<int> Count { get; private set; }
    public ReactiveCommand ExecuteImportCommand { get; }

    public ReactiveCommand HelpCommand { get; }

    public TextParseViewModel(TextParseMain model)
    {
        Model = model;
        Disposable = new CompositeDisposable();

        TextParseExpressionList = Model.TextParseExpressionList.ToReadOnlyReactiveCollection().AddTo(Disposable);
        // Two-way sync: setting Value writes the model property and model changes update Value, so
        // Clear and Paste reach Convert through the model.
        SelectedTextParseExpression = Model.ToReactivePropertyAsSynchronized(x => x.SelectedTextParseExpression).AddTo(Disposable);
        TextParseSource = Model.ToReactivePropertyAsSynchronized(x => x.TextParseSource).AddTo(Disposable);
        TextParseOutputList = Model.TextParseOutputList.ToReadOnlyReactiveCollection().AddTo(Disposable);
        // Observes the mirrored collection's Count, which changes per row as Convert clears the
        // output and SetImportList adds rows one at a time.
        Count = TextParseOutputList.ObserveProperty(x => x.Count).ToReactiveProperty().AddTo(Disposable);

        AddTextParseRuleCommand = new ReactiveCommand().AddTo(Disposable);
        AddTextParseRuleCommand.Subscribe(_ => AddTextParseRule()).AddTo(Disposable);
        RemoveTextParseRuleCommand = new ReactiveCommand().AddTo(Disposable);
        RemoveTextParseRuleCommand.Subscribe(_ => RemoveTextParseRule()).AddTo(Disposable);
        ShowConfigCommand = new ReactiveCommand().AddTo(Disposable);
        ShowConfigCommand.Subscribe(_ => ShowConfig()).AddTo(Disposable);
        SaveCommand = new ReactiveCommand().AddTo(Disposable);
        SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);
        ConvertCommand = new ReactiveCommand().AddTo(Disposable);
        ConvertCommand.Subscribe(_ => Convert()).AddTo(Disposable);
        ClearCommand = new ReactiveCommand().AddTo(Disposable);
        ClearCommand.Subscribe(_ => Clear()).AddTo(Disposable);
        PasteCommand = new ReactiveCommand().AddTo(Disposable);
        PasteCommand.Subscribe(_ => Paste()).AddTo(Disposable);
        ExecuteImportCommand = new ReactiveCommand().AddTo(Disposable);
        ExecuteImportCommand.Subscribe(_ => ExecuteImport()).AddTo(Disposable);
        HelpCommand = new ReactiveCommand().AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    private void AddTextParseRule()
    {
        try
        {
            Model.Add();
        }
        catch (Exception e)
        {
            // Shows e.ToString(), stack trace included, unlike ExecuteImport, which shows only the
            // message.
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void RemoveTextParseRule()
    {
        try
        {
            Model.Remove();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Save()
    {
        try
        {
            Model.Save();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void ShowConfig()
    {
        try
        {
            Model.ShowConfig();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Clear()
    {
        try
        {
            TextParseSource.Value = "";
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Paste()
    {
        try
        {
            // Replaces the source with the clipboard text. Clipboard access can throw when another
            // process holds the clipboard, and the catch reports that.
            TextParseSource.Value = Clipboard.GetText();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Convert()
    {
        try
        {
            Model.Convert();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    /// <summary>
    /// データをインポートする。
    /// </summary>
    private void ExecuteImport()
    {
        try
        {
            Model.ExecuteImport();
        }
        catch (Exception e)
        {
            // Clears any override cursor left set when the import throws, before the dialog
            // appears; only the exception message is displayed.
            Mouse.OverrideCursor = null;
            Model.DialogService.ShowErrorDialogOnWindow("インポートが出来ませんでした。", e.Message);
        }
    }

    private static void Help()
    {
        // Opens the online help page for text parsing in the browser; it touches no instance
        // state.
        CoreUtil.OpenBrowser("https://help.example/customer/help2/textparse/");
    }

    /// <summary>
    /// Bindings are disposed before Model.Close, so synchronized properties no longer write to the
    /// model while it closes.
    /// </summary>
    public void OnWindowClosing()
    {
        Dispose();
        Model.Close();
    }

    private CompositeDisposable Disposable { get; }

    protected virtual void Dispose(bool disposing)
    {
        // disposedValue makes repeated calls harmless; the CompositeDisposable is disposed only on
        // the first call.
        if (!disposedValue)
        {
            if (disposing)
            {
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
