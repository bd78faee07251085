// Stand-in for C1.WPF.Core's ViewEx members that the input controls and the window of the dock
// control call: the logically focused element of an element's focus scope, the root of its visual
// tree, and its parents, where a popup's content may count as a child of the popup.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public static partial class ViewEx
    {
        internal static FrameworkElement C1GetLogicalFocusedElement(this DependencyObject element)
        {
            var scope = element == null ? null : FocusManager.GetFocusScope(element);
            return scope == null ? null : FocusManager.GetFocusedElement(scope) as FrameworkElement;
        }

        /// <summary>
        /// The topmost element of the visual tree that holds <paramref name="element"/>.
        /// </summary>
        internal static UIElement C1GetRootVisual(this UIElement element)
        {
            DependencyObject current = element;
            UIElement root = element;
            while (current != null)
            {
                if (current is UIElement uiElement)
                    root = uiElement;
                current = VisualTreeHelper.GetParent(current);
            }
            return root;
        }

        /// <summary>
        /// The element (with includeFirst) and its parents up the visual tree. A popup's content has
        /// no visual parent; with popupAsChild the walk goes on from the popup that holds it.
        /// </summary>
        internal static IEnumerable<FrameworkElement> GetParents(this DependencyObject element, bool includeFirst, bool popupAsChild)
        {
            var current = element;
            if (!includeFirst && current != null)
                current = Next(current, popupAsChild);
            for (; current != null; current = Next(current, popupAsChild))
            {
                if (current is FrameworkElement frameworkElement)
                    yield return frameworkElement;
            }
        }

        private static DependencyObject Next(DependencyObject current, bool popupAsChild)
        {
            var parent = current is Visual || current is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(current) : null;
            if (parent == null && popupAsChild && current is FrameworkElement frameworkElement)
                parent = frameworkElement.Parent as Popup ?? frameworkElement.TemplatedParent as Popup;
            return parent;
        }
    }
}
