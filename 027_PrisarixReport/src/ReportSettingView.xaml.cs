/*
 * Code-behind of the report settings window. It sets a ReportSettingViewModel as data context,
 * hands it the window's Close and UpdateBinding as callbacks, and forwards the close events to it.
 * The window starts collapsed and is shown only after Window_Loaded has centred and resized it on
 * its screen. A file dropped on the window replaces the template after confirmation, and a file
 * dropped on the image panel is previewed and uploaded as the report image. Closing saves through
 * vm.Closing, then Closed notifies the view model and disposes it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Utilities;

namespace Prisarix.Report;

/// <summary>
/// ReportSettingView.xaml の相互作用ロジック
/// </summary>
public partial class ReportSettingView : Window, IDisposable
{
    readonly ReportSettingViewModel vm;

    private readonly BitmapUtils _bitmapUtils;

    public ReportSettingView(ReportSettingViewModel viewModel)
    {
        _bitmapUtils = ContainerLocator.Container.Resolve<BitmapUtils>();

        InitializeComponent();
        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;

        // ??= keeps callbacks the view model already has; Dispose clears them again.
        vm.CloseAction ??= Close;
        vm.UpdateBindingAction ??= UpdateBinding;

        UpdateBinding();
        // Kept collapsed so the window is not shown before Window_Loaded has placed and sized it.
        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
        Prisarix.Utility.WindowsUtils.SetWindowCenterAndModifySize(this, screen);
        Visibility = Visibility.Visible;
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    private void Window_Closing(object? sender, CancelEventArgs e)
    {
        // Moving focus away and then clearing it makes the focused control lose focus, so bindings
        // that update on lost focus write their value before vm.Closing looks for changes.
        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        Keyboard.ClearFocus();

        vm.Closing();
    }

    private void Window_Closed(object? sender, EventArgs e)
    {
        vm.Closed();

        // Disposal comes after vm.Closed so the view model finishes its closing work first.
        Dispose();
    }

    /// <summary>
    /// ファイルドラッグ時は中央に持ってこないと許可しない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Window_PreviewDragOver(object sender, DragEventArgs e)
    {
        try
        {
            e.Effects = DragDropEffects.Move;
            // Handled is true only when files are dragged, which marks the drag as dealt with
            // here; other data is left to normal handling.
            e.Handled = e.Data.GetDataPresent(DataFormats.FileDrop);
        }
        catch (Exception exp)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", exp.ToString(), this);
        }
    }

    /// <summary>
    /// テンプレートファイルのアップロード
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Window_Drop(object sender, DragEventArgs e)
    {
        try
        {
            if (e.Data.GetData(DataFormats.FileDrop) is not string[] files)　//ドラッグドロップされたファイル名取得
            {
                return;
            }
            // Only the first of several dropped files is used.
            string filePath = files[0];

            var fi = new System.IO.FileInfo(filePath);
            if (MessageEx.ShowQuestionOKCancelDialog("テンプレートファイルを、" + fi.Name + "に変更しますか？", this)
                != MessageBoxResult.OK)
            {
                return;
            }

            // UploadTemplateFile reports upload errors itself. UpdateBinding then shows or hides
            // the name and size fields for the new state.
            vm.Model.UploadTemplateFile(filePath);

            UpdateBinding();
        }
        catch (Exception exp)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", exp.ToString(), this);
        }
    }

    /// <summary>
    /// 画像ファイルドラッグ時は中央に持ってこないと許可しない
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StackPanel_DragEnter(object sender, DragEventArgs e)
    {
        try
        {
            e.Effects = DragDropEffects.Move;
        }
        catch (Exception exp)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", exp.ToString(), this);
        }
    }

    /// <summary>
    /// 画像ファイルで帳票設定を取得する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StackPanel_Drop(object sender, DragEventArgs e)
    {
        try
        {
            //ドラッグドロップされたデータがファイルの時だけ
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string filePath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];  //ドラッグドロップされたファイル名取得

                try
                {
                    // The preview is set before uploading. If reading the file fails, the upload
                    // is skipped and Handled stops the drop from reaching Window_Drop as a
                    // template.
                    vm.ReportImage.Value = _bitmapUtils.GetBitmapImageFromFile(filePath);
                }
                catch (Exception exp)
                {
                    MessageEx.ShowErrorDialog("エラーが発生しました。", exp.Message, this);
                    e.Handled = true;
                    return;
                }

                // UploadFromFile reads the file again, resizes it and stores it as a PNG.
                vm.Model.UploadFromFile(filePath);

                e.Handled = true;
            }
        }
        catch (Exception exp)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", exp.ToString(), this);
        }
    }

    private void UpdateBinding()
    {
        // With no template, the name and size boxes are hidden but keep their layout space.
        // Otherwise UpdateTarget re-reads both bound values from the source.
        if (vm.CurrentItem.Value?.ReportFileTemplate != null)
        {
            TextBoxReportFileName.Visibility = Visibility.Visible;
            TextBoxReportFileSize.Visibility = Visibility.Visible;

            TextBoxReportFileName.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            TextBoxReportFileSize.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
        }
        else
        {
            TextBoxReportFileName.Visibility = Visibility.Hidden;
            TextBoxReportFileSize.Visibility = Visibility.Hidden;
        }
    }

    #region IDisposable

    private bool disposedValue = false;

    /// <summary>
    /// Runs its cleanup only once, however often Dispose is called.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Removes the callbacks that point at this window before disposing the view model
                // and dropping the data context.
                vm.CloseAction = null!;
                vm.UpdateBindingAction = null!;

                vm.Dispose();
                DataContext = null;
            }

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
