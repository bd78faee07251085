// Stand-in for C1.WPF.Core's VTreeHelper and IThemeProvider: searches of the visual tree by type
// (the nearest ancestor, all descendants), and the element that hands its theme resources to the
// controls inside it, as the calendar, ribbon and docking controls call them.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// An element that supplies theme resources to the controls inside it.
    /// </summary>
    public interface IThemeProvider
    {
        ResourceDictionary ThemeResources { get; }
    }

    internal static class VTreeHelper
    {
        /// <summary>
        /// The nearest visual (or, past the visual tree, logical) ancestor of
        /// <paramref name="element"/> that is of <paramref name="type"/> or implements it; null
        /// when there is none.
        /// </summary>
        internal static object GetParentOfType(DependencyObject element, Type type)
        {
            var parent = GetParent(element);
            while (parent != null)
            {
                if (type.IsInstanceOfType(parent))
                    return parent;
                parent = GetParent(parent);
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
            {
                var parent = VisualTreeHelper.GetParent(element);
                if (parent != null)
                    return parent;
            }
            return (element as FrameworkElement)?.Parent ?? (element as FrameworkContentElement)?.Parent;
        }

        /// <summary>
        /// Adds to <paramref name="children"/> every visual descendant of
        /// <paramref name="element"/> that is of <paramref name="type"/>, in tree order.
        /// </summary>
        internal static void GetChildrenOfType(DependencyObject element, Type type, ref IList<DependencyObject> children)
        {
            if (element == null)
                return;
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (type.IsInstanceOfType(child))
                    children.Add(child);
                GetChildrenOfType(child, type, ref children);
            }
        }
    }
}
