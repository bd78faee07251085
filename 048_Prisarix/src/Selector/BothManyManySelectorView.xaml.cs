/*
 * Hosts a selector window around the model's BothManyManyInfoGridModel. The constructor binds the
 * given view model, wraps that grid model in a new InfoGridView placed in the SelectInfoGirdView
 * panel, and keeps the window collapsed. Window_Loaded centers and sizes it on its current screen
 * and only then makes it visible. Window_Closed runs the guarded Dispose, which disposes the view
 * model and clears the DataContext.
 */
using Prisarix.Utility;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Prisarix.InfoGrid;
using Prisarix.Utilities;

namespace Prisarix.Selector;

/// <summary>
/// Interaction logic for BothManyManySelectorView.xaml
/// </summary>
public partial class BothManyManySelectorView : Window, IDisposable
{
    private readonly BothManyManySelectorViewModel vm;
    private bool disposedValue;

    /// <summary>
    /// デザイナ用
    /// </summary>
    public BothManyManySelectorView()
    {
    }

    public BothManyManySelectorView(BothManyManySelectorViewModel viewModel)
    {
        InitializeComponent();

        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;

        var infoGridModel = vm.Model.BothManyManyInfoGridModel;

        // A fresh InfoGridView and InfoGridViewModel are created for each window; only the grid
        // model comes from the selector model.
        var infoGridView = new InfoGridView(new InfoGridViewModel(infoGridModel));
        SelectInfoGirdView.Children.Add(infoGridView);

        // 初期状態は非表示とする
        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, screen);
        Visibility = Visibility.Visible;
    }

    public BothManyManySelectorViewModel GetViewModel()
    {
        return vm;
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        Dispose();
    }

    // IDisposable スナップ
    protected virtual void Dispose(bool disposing)
    {
        // disposedValue turns a second Dispose call into a no-op, so the view model is not
        // disposed twice.
        if (!disposedValue)
        {
            if (disposing)
            {
                vm.Dispose();
                DataContext = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
