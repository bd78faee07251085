// Stand-in for the members of C1.WPF.Core's ViewEx that the docking controls call: taking an
// element out of the panel or content it is shown in, the logically focused element of an
// element's focus scope, and whether an element lies inside another.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public static partial class ViewEx
    {
        /// <summary>
        /// Takes the element out of its visual parent: a panel's children, a content presenter's
        /// or content control's content, a decorator's child. Nothing happens without a parent.
        /// </summary>
        internal static void RemoveFromParent(this FrameworkElement element)
        {
            switch (VisualTreeHelper.GetParent(element))
            {
                case Panel panel:
                    panel.Children.Remove(element);
                    break;
                case ContentPresenter presenter:
                    presenter.Content = null;
                    break;
                case ContentControl control:
                    control.Content = null;
                    break;
                case Decorator decorator:
                    decorator.Child = null;
                    break;
            }
        }

        /// <summary>
        /// The element that has logical focus in the focus scope of <paramref name="element"/>;
        /// null when none has.
        /// </summary>
        internal static FrameworkElement C1GetLogicalFocusedElement(this FrameworkElement element)
        {
            var scope = FocusManager.GetFocusScope(element);
            return scope == null ? null : FocusManager.GetFocusedElement(scope) as FrameworkElement;
        }

        /// <summary>
        /// Whether <paramref name="element"/> is <paramref name="parent"/> or lies inside it,
        /// following visual parents and, where there is none, logical ones.
        /// </summary>
        internal static bool IsVisualOrLogicalParentOf(this FrameworkElement parent, DependencyObject element)
        {
            while (element != null)
            {
                if (element == parent)
                    return true;
                var next = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : null;
                element = next ?? LogicalTreeHelper.GetParent(element);
            }
            return false;
        }
    }
}
