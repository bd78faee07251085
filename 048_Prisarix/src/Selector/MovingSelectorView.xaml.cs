/*
 * Hosts the window for MovingSelectorViewModel. It tags itself with the dialog service's
 * WindowGuid, shows the model's ParentInfoGridModel in a new InfoGridView, and stays collapsed
 * until Window_Loaded centers and sizes it on its screen. The view model closes the window through
 * CloseAction after a successful Set. Window_Closed runs Dispose, which clears CloseAction,
 * disposes the view model (and through it the model and its context), and clears the DataContext.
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
/// Interaction logic for MovingSelectorView.xaml
/// </summary>
public partial class MovingSelectorView : Window, IDisposable
{
    private readonly MovingSelectorViewModel vm;
    private bool disposedValue;

    public MovingSelectorView(MovingSelectorViewModel viewModel)
    {
        InitializeComponent();

        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;

        // ??= keeps a CloseAction assigned before construction; otherwise a successful Set closes
        // this window.
        vm.CloseAction ??= Close;

        var infoGridView = new InfoGridView(new InfoGridViewModel(vm.Model.ParentInfoGridModel));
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

    public MovingSelectorViewModel GetViewModel()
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
        // disposedValue keeps a second Dispose from disposing the view model again.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Clearing CloseAction first drops the view model's reference to this window's
                // Close before the view model is disposed.
                vm.CloseAction = null;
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
