/*
 * Puts the detail view model in DataContext, moves keyboard focus to the first focusable element
 * on load, and lets the owner dispose and detach it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prisarix.Core;

namespace Prisarix.SubWindow;

public partial class DetailView : UserControl
{
    private readonly DetailViewModel vm;

    public DetailView(DetailViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        DataContext = viewModel;
    }

    public void ExeDispose()
    {
        ((DetailViewModel)DataContext).Dispose();
        // Detaching stops bindings from reaching the disposed model.
        DataContext = null;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
    }
}
