/*
 * Connects the report designer window to its model and canvas service. The constructor replaces
 * each initial reactive property with one that is synchronized two-way with the matching model or
 * service property, so values start from those sources and edits in the view write straight
 * through. Every command calls a wrapper that forwards to the model or service and turns any
 * exception into an error dialog with the full exception text. Two of these wrappers are handed to
 * the model as callbacks, so the model can trigger list and layout refreshes with the same error
 * handling. All subscriptions live in one composite, which Dispose releases before it disposes the
 * model.
 */
using Prisarix;
using Prisarix.Core;
using VeltaZa;
using Prisarix.InterfaceLibrary;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace VeltaZa;
/// <summary>
/// The owner must call Dispose so the model and all subscriptions are released.
/// </summary>
public class MainViewModel : NotifyBase, IDisposable
{
    #region Property
    /// <summary>
    /// Get Model
    /// </summary>
    public MainManager Model { get; }

    /// <summary>
    /// Collects every subscription and synchronized property made in the constructor so Dispose can
    /// release them together.
    /// </summary>
    private CompositeDisposable Disposable { get; } = new CompositeDisposable();

    /// <summary>
    /// Taken from the model in the constructor; every canvas action goes through it.
    /// </summary>
    private InkCanvasService inkCanvasService;
    #endregion


    #region ViewModel
    /// <summary>
    /// タイトル
    /// </summary>
    public ReactiveProperty<string> ViewTitle { get; set; } = new("ノヴァ レポート デザイナー");

    /// <summary>
    /// Canvasの幅
    /// </summary>
    public ReactiveProperty<double> CanvasWidth { get; set; } = new(500);

    /// <summary>
    /// Canvasの高さ
    /// </summary>
    public ReactiveProperty<double> CanvasHeight { get; set; } = new(1000);

    /// <summary>
    /// ズームレベル
    /// </summary>
    public ReactiveProperty<double> ZoomLevel { get; set; } = new(1);

    /// <summary>
    /// ガイドラインのスライダー
    /// </summary>
    public ReactiveProperty<bool> IsEnabledSliderGuideline { get; set; } = new(true);

    /// <summary>
    /// ガイドラインの間隔
    /// </summary>
    public ReactiveProperty<double> GuidelineInterval { get; set; } = new(1);

    /// <summary>
    /// ガイドラインのピクセル
    /// </summary>
    public ReactiveProperty<double> GuidelinePixel { get; set; } = new(5);

    /// <summary>
    /// ガイドラインを表示するか
    /// </summary>
    public ReactiveProperty<bool> IsShowGuideline { get; set; } = new(false);

    /// <summary>
    /// ガイドラインスナップするか
    /// </summary>
    public ReactiveProperty<bool> IsSnapGuideline { get; set; } = new(false);

    /// <summary>
    /// 単位変更
    /// </summary>
    public ReactiveCommand ChangeMeasureCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// ガイドラインの単位
    /// </summary>
    public ReactiveProperty<GuidelineMeasureTypes> GuidelineMeasure { get; set; } = new(GuidelineMeasureTypes.Pixel);

    /// <summary>
    /// レポートファイルを開く
    /// </summary>
    public ReactiveCommand OpenCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// レポートファイルを保存する
    /// </summary>
    public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// レポートファイルを名前をつけて保存する
    /// </summary>
    public ReactiveCommand SaveAsCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// レポート作成ボタン
    /// </summary>
    public ReactiveCommand ButtonGenerateReport { get; } = new ReactiveCommand();

    /// <summary>
    /// レイアウト設定表示ボタン
    /// </summary>
    public ReactiveCommand ShowLayoutSettingCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// フィールド追加ボタン表示
    /// </summary>
    public ReactiveCommand ShowAddFieldCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// テキストボックス追加
    /// </summary>
    public ReactiveCommand AddTextBoxCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// 画像ボックス追加
    /// </summary>
    public ReactiveCommand AddImageCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// サイズ調整
    /// </summary>
    public ReactiveCommand AdjustSizeCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// 一番前に移動ボタン
    /// </summary>
    public ReactiveCommand BringToFrontCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// InkCanvas上のコントロール一覧
    /// </summary>
    public ReadOnlyReactiveCollection<object> InkCanvasControlList { get; set; }

    /// <summary>
    /// 一番後ろに移動ボタン
    /// </summary>
    public ReactiveCommand BringToBackCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// ヘルプを表示
    /// </summary>
    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

    /// <summary>
    /// ウィンドウを閉じます
    /// </summary>
    public Action CloseAction { get; set; }
    #endregion


    #region  Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="model"></param>
    public MainViewModel(MainManager model)
    {
        Model = model;
        // Model is stored first because the service comes from it, and every line below reads from
        // one of the two.
        inkCanvasService = Model.InkCanvasService;

        // The instance from the initializer is replaced, so the starting title comes from the
        // model and changes made here are written back to it.
        ViewTitle = Model.ToReactivePropertyAsSynchronized(x => x.ViewTitle).AddTo(Disposable);
        // For example, CanvasWidth no longer starts at 500; it takes the service's current width,
        // and setting it from the view changes the service.
        CanvasWidth = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.CanvasWidth).AddTo(Disposable);
        CanvasHeight = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.CanvasHeight).AddTo(Disposable);
        ZoomLevel = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.ZoomLevel).AddTo(Disposable);
        IsEnabledSliderGuideline = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.IsEnabledSliderGuideline).AddTo(Disposable);
        GuidelineInterval = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.GuidelineInterval).AddTo(Disposable);
        GuidelinePixel = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.GuidelinePixel).AddTo(Disposable);
        IsShowGuideline = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.IsShowGuideline).AddTo(Disposable);
        // Reapplies the guideline display every time the flag's value changes.
        IsShowGuideline.Subscribe(e => { ChangedShowGuideline(); }).AddTo(Disposable);
        IsSnapGuideline = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.IsSnapGuideline).AddTo(Disposable);
        ChangeMeasureCommand.Subscribe(e => { ChangeMeasure(); }).AddTo(Disposable);
        // Synchronized after the ChangeMeasure subscription; the order does not matter because the
        // command only calls the service.
        GuidelineMeasure = inkCanvasService.ToReactivePropertyAsSynchronized(x => x.GuidelineMeasure).AddTo(Disposable);


        // Each command calls a wrapper below rather than the model directly, so errors surface as
        // dialogs.
        OpenCommand.Subscribe(e => { Open(); }).AddTo(Disposable);
        SaveCommand.Subscribe(e => { Save(); }).AddTo(Disposable);
        SaveAsCommand.Subscribe(e => { SaveAs(); }).AddTo(Disposable);
        ButtonGenerateReport.Subscribe(e => { GenerateReport(); }).AddTo(Disposable);
        ShowLayoutSettingCommand.Subscribe(e => { ShowLayoutSetting(); }).AddTo(Disposable);
        ShowAddFieldCommand.Subscribe(e => { ShowAddField(); }).AddTo(Disposable);
        AddTextBoxCommand.Subscribe(e => { AddTextBox(); }).AddTo(Disposable);
        AddImageCommand.Subscribe(e => { AddImage(); }).AddTo(Disposable);
        AdjustSizeCommand.Subscribe(e => { AdjustSize(); }).AddTo(Disposable);
        // Front and back share one service method: true requests the front, false the back.
        BringToFrontCommand.Subscribe(e => { BringToFrontInkCanvasChildren(true); }).AddTo(Disposable);
        BringToBackCommand.Subscribe(e => { BringToFrontInkCanvasChildren(false); }).AddTo(Disposable);
        // A read-only mirror of the service's control list for the view, disposed with the other
        // subscriptions.
        InkCanvasControlList = inkCanvasService.InkCanvasControlList.ToReadOnlyReactiveCollection().AddTo(Disposable);

        HelpCommand.Subscribe(e => { Help(); }).AddTo(Disposable);

        // The model keeps these delegates until Dispose clears them, so refreshes started by the
        // model run with this view model's error handling.
        Model.SetInkCanvasControlList = SetInkCanvasControlList;
        Model.SetLayoutOnCurrentReport = SetLayoutOnCurrentReport;
        // Applies the guideline setting once for the starting state.
        ChangedShowGuideline();
    }
    #endregion


    #region Event
    public void Open()
    {
        try
        {
            // Asks about unsaved changes before loading; if that step throws, the load is skipped
            // and the error is shown.
            Model.ConfirmSaveOnInkCanvasChange();
            Model.LoadReportFromFile();
        }
        catch (Exception e)
        {
            // e.ToString() passes the exception type, message and stack trace as the dialog
            // detail.
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    /// <summary>
    /// Save failures are shown in a dialog and not rethrown, so the caller sees no exception.
    /// </summary>
    public void Save()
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

    public void SaveAs()
    {
        try
        {
            Model.SaveAs();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    public void ShowLayoutSetting()
    {
        try
        {
            inkCanvasService.SubShowLayoutSetting();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    public void ShowAddField()
    {
        try
        {
            inkCanvasService.SubShowAddField();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    public void AddTextBox()
    {
        try
        {
            inkCanvasService.AddTextBox();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    public void AddImage()
    {
        try
        {
            inkCanvasService.AddImageFromFileDialog();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    public void AdjustSize()
    {
        try
        {
            inkCanvasService.AdjustSize();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    /// <summary>
    /// Like the other handlers, exceptions from report generation are shown in an error dialog.
    /// </summary>
    private void GenerateReport()
    {
        try
        {
            Model.GenerateReport();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void ChangeMeasure()
    {
        try
        {
            inkCanvasService.ChangeMeasure();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void ChangedShowGuideline()
    {
        try
        {
            // Called both from the constructor and on each flag change, so it must cope with
            // running before any user action.
            inkCanvasService.ChangedShowGuideline();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void BringToFrontInkCanvasChildren(bool isFront)
    {
        try
        {
            inkCanvasService.BringToFrontInkCanvasChildren(isFront);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    /// <summary>
    /// Reached only through the callback given to the model in the constructor, not by any command
    /// here.
    /// </summary>
    private void SetInkCanvasControlList()
    {
        try
        {
            inkCanvasService.SetInkCanvasControlList();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    /// <summary>
    /// Like the list refresh, this runs only when the model invokes its callback.
    /// </summary>
    private void SetLayoutOnCurrentReport()
    {
        try
        {
            inkCanvasService.SetLayoutOnCurrentReport();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Help()
    {
        try
        {
            Model.Help();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    #endregion


    #region IDisposable Support
    private bool disposedValue = false;

    /// <summary>
    /// After the first call, the flag makes repeated calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Subscriptions are released first so no synchronized property writes into the
                // service during teardown; then the callbacks are cleared, and the model, which
                // this view model disposes, goes last.
                Disposable.Dispose();
                Model.SetInkCanvasControlList = null;
                Model.SetLayoutOnCurrentReport = null;
                Model.Dispose();
            }

            // Set even when disposing is false, so a later Dispose(true) would skip releasing the
            // managed resources.
            disposedValue = true;
        }
    }

    // このコードは、破棄可能なパターンを正しく実装できるように追加されたものです。
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        // Finalization is suppressed because cleanup has already run.
        GC.SuppressFinalize(this);
    }
    #endregion


    /// <summary>
    /// Unlike the command handlers, this forwards to the model without catching, so its exceptions
    /// reach the caller.
    /// </summary>
    public void Closing()
    {
        Model.Closing();
    }
}
