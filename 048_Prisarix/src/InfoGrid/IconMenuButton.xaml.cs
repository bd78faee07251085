/*
 * Declares a WPF user control with three dependency properties: an icon given as a menu item view
 * model, a command, and a flag for showing the display name. They are stored in the WPF property
 * system, so bindings and styles can set them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prisarix.ControlLibrary.Menu;

namespace Prisarix.InfoGrid;

public partial class IconMenuButton : UserControl
{
    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register(nameof(Icon), typeof(MenuItemViewModel), typeof(IconMenuButton));

    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(IconMenuButton));

    public static readonly DependencyProperty ShowDisplayNameProperty =
        DependencyProperty.Register(nameof(ShowDisplayName), typeof(bool), typeof(IconMenuButton),
            new PropertyMetadata(true));

    public IconMenuButton()
    {
        // Loads the content defined in the control's markup before any property is read.
        InitializeComponent();
    }

    public MenuItemViewModel Icon
    {
        // Returns null until a value is set, because the property was registered without a
        // default.
        get => (MenuItemViewModel)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public bool ShowDisplayName
    {
        get => (bool)GetValue(ShowDisplayNameProperty);
        set => SetValue(ShowDisplayNameProperty, value);
    }
}
