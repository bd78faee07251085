// Stand-in for the members of C1.WPF.Core's ViewEx (the rest is in src/WPF/Core/ViewEx.cs) that
// its files call and no file holds: transforms between elements, mouse capture, visual-tree
// checks, hit testing and clipping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public static partial class ViewEx
    {
        /// <summary>
        /// The transform of type <typeparamref name="T"/>: the transform itself, or the first one of
        /// that type in a TransformGroup; null when there is none.
        /// </summary>
        private static T GetTransform<T>(Transform transform) where T : Transform
        {
            if (transform is T typed)
                return typed;
            if (transform is TransformGroup group)
                return group.Children.OfType<T>().FirstOrDefault();
            return null;
        }

        /// <summary>
        /// The transform from <paramref name="element"/> to <paramref name="visual"/> (to the root
        /// of the element's tree when null); the identity when the two share no tree.
        /// </summary>
        internal static GeneralTransform C1TransformToVisual(this Visual element, Visual visual)
        {
            if (visual == null)
                visual = GetRootVisual(element);
            try
            {
                return element.TransformToVisual(visual);
            }
            catch (InvalidOperationException)
            {
                return Transform.Identity;
            }
        }

        private static Visual GetRootVisual(Visual element)
        {
            DependencyObject current = element;
            DependencyObject parent;
            while ((parent = VisualTreeHelper.GetParent(current)) != null)
                current = parent;
            return current as Visual;
        }

        /// <summary>
        /// Captures the mouse to the element; false when capture is refused.
        /// </summary>
        internal static bool TryCaptureMouse(this UIElement element)
        {
            return element.CaptureMouse();
        }

        /// <summary>
        /// Whether the element is shown in a window (connected to a presentation source).
        /// </summary>
        internal static bool IsInVisualTree(this Visual element)
        {
            return PresentationSource.FromVisual(element) != null;
        }

        /// <summary>
        /// The elements under <paramref name="point"/> (in <paramref name="root"/>'s coordinates),
        /// topmost first, each followed by its ancestors, without repeats.
        /// </summary>
        internal static IEnumerable<UIElement> HitTestProjectionWorkaround(this UIElement root, Point point)
        {
            var hits = new List<DependencyObject>();
            VisualTreeHelper.HitTest(root, null, result =>
            {
                hits.Add(result.VisualHit);
                return HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(point));

            var seen = new HashSet<UIElement>();
            foreach (var hit in hits)
            {
                for (var current = hit; current != null; current = VisualTreeHelper.GetParent(current))
                {
                    if (current is UIElement element && seen.Add(element))
                        yield return element;
                    if (current == root)
                        break;
                }
            }
        }

        /// <summary>
        /// The visible part of the element, in its own coordinates: its clip bounds cut by those
        /// of its ancestors, up to and including the first ancestor that
        /// <paramref name="stopAt"/> accepts. A zero-sized rectangle when nothing is visible.
        /// </summary>
        internal static Rect GetAccumulatedClip(this FrameworkElement element, Func<FrameworkElement, bool> stopAt)
        {
            var clip = element.GetClipBounds();
            foreach (var parent in element.GetParents(false))
            {
                clip = clip.Intersection(parent.ConvertRectToView(element, parent.GetClipBounds()));
                if (clip.IsEmpty)
                    return new Rect();
                if (stopAt != null && stopAt(parent))
                    break;
            }
            return clip;
        }
    }
}
