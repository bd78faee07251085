/*
 * Hides the gradient tab of the brush editor that opens from a C1 brush picker in a property grid.
 * ChangeBrushEditor reads the clicked element's templated parent to find the editor and attaches
 * BrEdit_Loaded to its Loaded event. BrEdit_Loaded then collapses the tab once the editor's
 * template is in place.
 */
using C1.WPF.ColorPicker;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.TabControl;
using Prisarix.Core.Service;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace Prisarix.Config.Utils;

internal static class PropertyGridUtils
{
    /// <summary>
    /// Only a Rectangle or a C1CheckeredBorder as OriginalSource leads anywhere; any other click
    /// source is ignored.
    /// </summary>
    internal static void ChangeBrushEditor(MouseButtonEventArgs e)
    {
        if (e.OriginalSource is Rectangle rectangle) {
            if (rectangle.TemplatedParent is C1BrushPicker brushPilcker) {
                (brushPilcker.Template.FindName("BrushEditor", brushPilcker) as C1BrushEditor).Loaded += BrEdit_Loaded;
            } else if (rectangle.TemplatedParent is C1ToggleButton toggleButton) {
                // When the rectangle sits inside a toggle button, the editor is reached as the
                // content of the drop-down button that templates that toggle.
                if (toggleButton.TemplatedParent is C1DropDownButton { Content: C1BrushEditor brushEditor }) {
                    brushEditor.Loaded += BrEdit_Loaded;
                }
            }
        } else if (e.OriginalSource is C1CheckeredBorder { TemplatedParent: C1BrushPicker brushPilcker2 }) {
            (brushPilcker2.Template.FindName("BrushEditor", brushPilcker2) as C1BrushEditor).Loaded += BrEdit_Loaded;
        }
    }

    private static void BrEdit_Loaded(object sender, RoutedEventArgs e)
    {
        // The search runs in Loaded because FindName on a template only finds parts after the
        // template has been applied.
        if (sender is C1BrushEditor brushEditor && brushEditor.Template.FindName("GradientBrushTab", brushEditor) is C1TabItem tabItem) {
            tabItem.Visibility = Visibility.Collapsed;
        }
    }
}
