/*
 * Wraps FrameworkElement and Control members in extension methods for visibility, opacity,
 * clipping, fonts, margins, alignment, render transforms, layout, tree navigation and coordinate
 * conversion. Most of them forward to one WPF property or call. The rest build on each other.
 * GetChildren walks down through Children, and GetParents walks up through GetParent.
 * GetVisibleRect combines GetParents, GetClipBounds and ConvertRectToView to intersect clip
 * rectangles up the ancestor chain. The render-transform helpers all locate their transform
 * through GetTransform and act only on the transform it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Control = System.Windows.Controls.Control;
using Panel = System.Windows.Controls.Panel;
using Point = System.Windows.Point;
using Visual = System.Windows.Media.Visual;

namespace C1.WPF.Core
{
    /// <summary>
    /// Provides a set of extension methods for FrameworkElements.
    /// </summary>
    public static partial class ViewEx
    {
        /// <summary>
        /// Specifies whether the FrameworkElement is hit-test visible.
        /// </summary>
        /// <param name="view">The view.</param>
        internal static bool IsUserInteractionEnabled(this FrameworkElement view)
        {
            return view.IsHitTestVisible;
        }

        /// <summary>
        /// Specifies whether the FrameworkElement is hit-test visible.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="userInteractionEnabled">Whether user interaction enabled.</param>
        internal static void SetUserInteractionEnabled(this FrameworkElement view, bool userInteractionEnabled)
        {
            // With IsHitTestVisible false, WPF hit testing skips this element and its whole
            // subtree, so mouse input passes through to whatever lies underneath.
            view.IsHitTestVisible = userInteractionEnabled;
        }

        internal static double GetAlpha(this FrameworkElement view)
        {
            return view.Opacity;
        }

        internal static void SetAlpha(this FrameworkElement view, double alpha)
        {
            view.Opacity = alpha;
        }

        internal static bool IsVisible(this FrameworkElement view)
        {
            // Only Visible counts, so Hidden and Collapsed both give false. Unlike the
            // UIElement.IsVisible property, this ignores whether ancestors are shown.
            return view.Visibility == Visibility.Visible;
        }

        internal static void SetVisible(this FrameworkElement view, bool visible)
        {
            // False maps to Collapsed rather than Hidden, so the element also gives up its layout
            // space instead of leaving a blank gap.
            view.Visibility = visible
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        internal static void SetClipToBounds(this FrameworkElement view, bool clipToBounds)
        {
            view.ClipToBounds = clipToBounds;
        }

        internal static void SetClipToRect(this FrameworkElement view, Rect? rect)
        {
            // A non-null rect sets or updates a rectangular clip in the element's own coordinates.
            // Null removes whatever clip geometry is present.
            if (rect != null)
            {
                // An existing RectangleGeometry is reused, so repeated calls only move its Rect. A
                // clip of any other geometry type is replaced by a new rectangle.
                if (!(view.Clip is RectangleGeometry geometry))
                {
                    view.Clip = geometry = new RectangleGeometry();
                }
                
                geometry.Rect = rect.Value;
            }
            else
            {
                view.Clip = null;
            }
        }

#region Control specific

        internal static void SetBackground(this Control view, Brush brush)
        {
            view.Background = brush;
        }

        internal static void SetForeground(this Control view, Brush brush)
        {
            if (brush == null)
            {
                // Clearing the local value, rather than assigning null, lets Foreground fall back
                // to its inherited or styled value instead of drawing no brush.
                view.ClearValue(Control.ForegroundProperty);
            }
            else
            {
                view.Foreground = brush;
            }
        }

        internal static bool Focus(this Control view)
        {
            return view.Focus();
        }

        internal static bool GetIsFocused(this Control view)
        {
            return view.IsFocused;
        }
#endregion
#region Transforms
        internal static void SetMargin(this FrameworkElement view, double uniformLength)
        {
            // Builds the Thickness through ThicknessEx.Create and then uses the Thickness
            // overload, so both overloads end in the same assignment.
            SetMargin(view, ThicknessEx.Create(uniformLength));
        }

        internal static void SetMargin(this FrameworkElement view, Thickness thickness)
        {
            view.Margin = thickness;
        }

        internal static Thickness GetMargin(this FrameworkElement view)
        {
            return view.Margin;
        }

        internal static void SetPadding(this FrameworkElement view, Thickness thickness)
        {
            // Padding exists only on Control. For any other FrameworkElement the call has no
            // effect.
            if (view is Control control)
            {
                control.Padding = thickness;
            }
        }
#endregion

#region Alignments

        internal static void SetAlignments(this FrameworkElement view,
                                           HorizontalAlignment horizontalAlignment,
                                           VerticalAlignment verticalAlignment)
        {
            view.HorizontalAlignment = horizontalAlignment;
            view.VerticalAlignment = verticalAlignment;
        }

#endregion

#region Control specific

        internal static void SetFont(this Control view, C1Font font)
        {
            // Size and family are applied only when usable: the size must pass IsFinite and the
            // family must not be null or whitespace. Otherwise the control keeps its current
            // values. Weight and style are always assigned.
            if (font.FontSize.IsFinite())
            {
                view.FontSize = font.FontSize;
            }

            if (!string.IsNullOrWhiteSpace(font.FontFamily))
            {
                // A new FontFamily is built from the name on every call. WPF resolves the name
                // when text renders, not here.
                view.FontFamily = new FontFamily(font.FontFamily);
            }

            view.FontWeight = font.FontWeight;
            view.FontStyle = font.FontStyle;
        }

#endregion Control specific

        /// <summary>
        /// Checks if this <see cref="FrameworkElement"/> is RTL.
        /// </summary>
        /// <param name="view">The view.</param>
        internal static bool IsRTL(this FrameworkElement view)
        {
            return view.FlowDirection == FlowDirection.RightToLeft;
        }

#region RenderTransform

        // These methods expect a UI element's RenderTransform to be a TransformGroup wrapping one RotateTransform, one ScaleTransform, and one TranslateTransform, like this:
        // <RenderTransform>
        //   <TransformGroup>
        //     <RotateTransform Angle="0"/>
        //     <ScaleTransform ScaleX="1" ScaleY="1"/>
        //     <TranslateTransform X="0" Y="0"/>
        //   </TransformGroup>
        // </RenderTransform>

        internal static double GetRenderScaleX(this FrameworkElement elem) => GetTransform<ScaleTransform>(elem.RenderTransform)?.ScaleX ?? 1.0;
        /// <summary>
        /// The getters return identity values when GetTransform yields no match: scale 1 and
        /// translation 0 here, and angle 0 for rotation. Callers can therefore read an
        /// untransformed element without special cases.
        /// </summary>
        internal static double GetRenderScaleY(this FrameworkElement elem) => GetTransform<ScaleTransform>(elem.RenderTransform)?.ScaleY ?? 1.0;
        internal static void SetRenderScaleX(this FrameworkElement elem, double scaleX)
        {
            // The setters change only an existing transform in place. When none of the requested
            // type is found, nothing happens and no transform is created.
            if (GetTransform<ScaleTransform>(elem.RenderTransform) is ScaleTransform transform)
            {
                transform.ScaleX = scaleX;
            }
        }
        internal static void SetRenderScaleY(this FrameworkElement elem, double scaleY)
        {
            if (GetTransform<ScaleTransform>(elem.RenderTransform) is ScaleTransform transform)
            {
                transform.ScaleY = scaleY;
            }
        }
        /// <summary>
        /// Passes one factor to both axes, so 2 gives ScaleX = 2 and ScaleY = 2.
        /// </summary>
        internal static void SetRenderScale(this FrameworkElement elem, double uniformScale) => SetRenderScale(elem, uniformScale, uniformScale);
        internal static void SetRenderScale(this FrameworkElement elem, double scaleX, double scaleY)
        {
            if (GetTransform<ScaleTransform>(elem.RenderTransform) is ScaleTransform transform)
            {
                transform.ScaleX = scaleX;
                transform.ScaleY = scaleY;
            }
        }
        internal static double GetRenderTranslateX(this FrameworkElement elem) => GetTransform<TranslateTransform>(elem.RenderTransform)?.X ?? 0.0;
        internal static double GetRenderTranslateY(this FrameworkElement elem) => GetTransform<TranslateTransform>(elem.RenderTransform)?.Y ?? 0.0;
        internal static void SetRenderTranslateX(this FrameworkElement elem, double translateX)
        {
            if (GetTransform<TranslateTransform>(elem.RenderTransform) is TranslateTransform transform)
            {
                transform.X = translateX;
            }
        }
        internal static void SetRenderTranslateY(this FrameworkElement elem, double translateY)
        {
            if (GetTransform<TranslateTransform>(elem.RenderTransform) is TranslateTransform transform)
            {
                transform.Y = translateY;
            }
        }
        internal static void SetRenderTranslate(this FrameworkElement elem, double translateX, double translateY)
        {
            if (GetTransform<TranslateTransform>(elem.RenderTransform) is TranslateTransform transform)
            {
                transform.X = translateX;
                transform.Y = translateY;
            }
        }
        internal static double GetRenderRotation(this FrameworkElement elem) => GetTransform<RotateTransform>(elem.RenderTransform)?.Angle ?? 0.0;
        /// <summary>
        /// RenderTransformOrigin is relative to the element's render size, where 0 is one edge and
        /// 1 the opposite edge. (0.5, 0.5) makes rotation and scaling pivot on the center at any
        /// size.
        /// </summary>
        internal static void SetRenderAnchorToCenter(this FrameworkElement elem) => elem.RenderTransformOrigin = new Point(0.5, 0.5);
        internal static void SetRenderRotation(this FrameworkElement elem, double angle)
        {
            if (GetTransform<RotateTransform>(elem.RenderTransform) is RotateTransform transform)
            {
                transform.Angle = angle;
            }
        }
#endregion RenderTransform

#region Sizes

        // these methods use the origin of the control (does not factor in any parent transformations)

        internal static double GetActualWidth(this FrameworkElement view)
        {
            return view.ActualWidth;
        }

        internal static double GetActualHeight(this FrameworkElement view)
        {
            return view.ActualHeight;
        }

        /// <summary>
        /// Built from the actual width and height from the last arrange pass. Both are 0 before the
        /// element has been laid out.
        /// </summary>
        internal static Size ActualSize(this FrameworkElement element)
        {
            return new Size(element.GetActualWidth(), element.GetActualHeight());
        }
#endregion Sizes

#region Layout

        internal static void InvalidateMeasure(this FrameworkElement view)
        {
            view.InvalidateMeasure();
        }

        internal static void InvalidateArrange(this FrameworkElement view)
        {
            view.InvalidateArrange();
        }

        internal static void UpdateLayout(this FrameworkElement view)
        {
            view.UpdateLayout();
        }

        internal static void InvalidateDrawing(this FrameworkElement view)
        {
            view.InvalidateVisual();
        }

        /// <summary>
        /// Runs a layout measure pass against availableSize and returns the DesiredSize it
        /// produced, which includes the element's Margin. An infinite dimension lets the element
        /// report its natural size on that axis.
        /// </summary>
        internal static Size GetMeasureSize(this FrameworkElement view, Size availableSize, bool exactWidth = true, bool exactHeight = true)
        {
            view.Measure(availableSize);
            return view.DesiredSize;
        }

        internal static Size GetDesiredSize(this FrameworkElement view)
        {
            return view.DesiredSize;
        }

        internal static void Arrange(this FrameworkElement view, Rect rect)
        {
            view.Arrange(rect);
        }

        /// <summary>
        /// Instead of arranging directly, this sets explicit Width and Height and the Canvas Left
        /// and Top attached properties. The position only takes effect when the parent is a Canvas,
        /// and only on the next layout pass.
        /// </summary>
        internal static void ArrangeInCanvas(this FrameworkElement view, Rect rect)
        {
            view.Width = rect.Width;
            view.Height = rect.Height;
            Canvas.SetLeft(view, rect.Left);
            Canvas.SetTop(view, rect.Top);
        }

        internal static void SetZIndex(this FrameworkElement view, float zIndex)
        {
            // The cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
            Panel.SetZIndex(view, (int) zIndex);
        }

#endregion Layout

#region Children

        /// <summary>
        /// Yields in depth-first pre-order, each child before its descendants. A root with children
        /// A (holding A1) and B yields root, A, A1, B. The recursive call passes includeSelf false
        /// so a child is not yielded twice.
        /// </summary>
        internal static IEnumerable<FrameworkElement> GetChildren(this FrameworkElement view, bool includeSelf = true, bool recursive = true)
        {
            // This check also ends recursion on the null entries that Children yields for children
            // that are not FrameworkElements.
            if (view == null)
            {
                yield break;
            }

            if (includeSelf)
            {
                yield return view;
            }

            foreach (var child in view.Children())
            {
                yield return child;
                if (recursive)
                {
                    foreach (var c in child.GetChildren(false))
                    {
                        yield return c;
                    }
                }
            }
        }

        /// <summary>
        /// Filters the full recursive walk, which includes elem itself, so elem is returned first
        /// when it is a T.
        /// </summary>
        internal static IEnumerable<T> GetChildren<T>(this FrameworkElement elem) where T : FrameworkElement => from child in GetChildren(elem) where child is T select (T)child;


        /// <summary>
        /// Only ancestors are returned, never elem, and only through the visual tree, because
        /// lookOutsideVisualTree stays false.
        /// </summary>
        public static IEnumerable<FrameworkElement> GetAllParents(this FrameworkElement elem) => GetParents(elem, false);

        internal static IEnumerable<FrameworkElement> GetParents( this FrameworkElement elem, bool includeSelf = true, bool lookOutsideVisualTree = false)
        {
            if (elem == null)
            {
                yield break;
            }

            if (includeSelf)
            {
                yield return elem;
            }

            // The assignment inside the condition advances one level per step. The loop ends at
            // the first level where GetParent finds no FrameworkElement.
            for (FrameworkElement current = elem; (current = current.GetParent(lookOutsideVisualTree)) != null;)
            {
                yield return current;
            }
        }

        internal static FrameworkElement GetParent(this FrameworkElement current, bool lookOutsideVisualTree = false)
        {
            var parent = VisualTreeHelper.GetParent(current);
            // Climbs past ContainerVisual ancestors so that such intermediate visuals do not end
            // the walk. Any other visual that is not a FrameworkElement still becomes null below.
            while (parent is ContainerVisual)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            var result = parent as FrameworkElement;
            // Used only when the visual parent gave nothing. It takes the logical Parent, or for a
            // Popup its PlacementTarget, so a walk can continue from popup content to the element
            // the popup belongs to.
            if (result == null && lookOutsideVisualTree)
            {
                // look outside of the visual tree (e.g. Popup/Tooltip/Callout..)
                result = (current.Parent
                    ?? (current as System.Windows.Controls.Primitives.Popup)?.PlacementTarget
                    ) as FrameworkElement;
            }

            return result;
        }

        /// <summary>
        /// Panels and Decorators expose their logical children directly. Other elements fall back
        /// to the visual tree. Children that are not FrameworkElements come out as null because of
        /// the as casts.
        /// </summary>
        internal static IEnumerable<FrameworkElement> Children(this FrameworkElement view)
        {
            if (view is Panel panel)
            {
                foreach (var child in panel.Children)
                {
                    yield return child as FrameworkElement;
                }

                yield break;
            }

            // A Decorator whose Child is null is not treated specially and falls through to visual
            // tree enumeration.
            if (view is Decorator decorator && decorator.Child != null)
            {
                yield return decorator.Child as FrameworkElement;

                yield break;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(view); i++)
            {
                var child = VisualTreeHelper.GetChild(view, i);
                yield return child as FrameworkElement;
            }
        }

        internal static void AddChild(this Panel view, FrameworkElement child)
        {
            view.Children.Add(child);
        }

        internal static void InsertChild(this Panel view, int index, FrameworkElement child)
        {
            view.Children.Insert(index, child);
        }

        internal static void RemoveChild(this Panel view, FrameworkElement child)
        {
            view.Children.Remove(child);
        }

        /// <summary>
        /// Returns -1 when the child is not in the panel's Children collection.
        /// </summary>
        internal static int GetChildIndex<T>(this Panel view, T child) where T : FrameworkElement
        {
            return view.Children.IndexOf(child);
        }

        internal static void ClearChildren(this Panel view)
        {
            view.Children.Clear();
        }

#endregion Children

#region Coordinates

        internal static Point ConvertPointToView(this FrameworkElement view, FrameworkElement relativeTo, Point point)
        {
            // Maps a point from this view's coordinate space into relativeTo's space.
            return view.C1TransformToVisual(relativeTo).Transform(point);
        }

        internal static Rect ConvertRectToView(this FrameworkElement view, FrameworkElement relativeTo, Rect rect)
        {
            // TransformBounds returns the axis-aligned box around the transformed rect. Under
            // rotation the result can be larger than the input.
            return view.C1TransformToVisual(relativeTo).TransformBounds(rect);
        }

        /// <summary>
        /// Gets the position relative to the root application view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="relativeTo">The <see cref="FrameworkElement"/> to which the position should be relative.</param>
        internal static Point GetPosition(this FrameworkElement view, FrameworkElement relativeTo = null)
        {
            // With no target given, the top of the GetParents chain is used. That is the view
            // itself when it has no parent.
            relativeTo = relativeTo ?? (view.GetParents().LastOrDefault() ?? Application.Current.MainWindow);
            // Transforming the point (0, 0) gives the view's top-left corner in the target's
            // coordinates. WPF throws if the two elements share no common ancestor.
            return view.TransformToVisual(relativeTo).Transform(new Point());
        }

        /// <summary>
        /// Returns the part of the element, in its own coordinates, that is not clipped by itself
        /// or by any ancestor up to and including stopView.
        /// </summary>
        internal static Rect GetVisibleRect(this FrameworkElement element, FrameworkElement stopView = null, bool useLayoutRounding = false)
        {
            // Rounding applies only when it is requested and the element itself uses layout
            // rounding.
            var roundingEnabled = useLayoutRounding && element.UseLayoutRounding();

            // begin with the clip bounds of the UI element
            var visibleRect = roundingEnabled ? element.GetClipBounds().Round() : element.GetClipBounds();

            foreach (FrameworkElement parent in element.GetParents(false))
            {
                // The |= latches rounding on, so once any ancestor uses layout rounding, every
                // later rect is rounded too.
                roundingEnabled |= useLayoutRounding && parent.UseLayoutRounding();

                // convert the rect of the current parent to the coordinate system of initial element and intersect with
                // the rect from the child
                var parentRect = parent.ConvertRectToView(element, parent.GetClipBounds());
                // For example, if the element is 100x50 and the parent's clip, converted to
                // element coordinates, is (20, 0, 200, 30), the intersection is (20, 0, 80, 30).
                visibleRect = visibleRect.Intersection(roundingEnabled ? parentRect.Round() : parentRect);

                // An empty rect cannot grow through more intersections, so the walk stops early.
                if (visibleRect.IsEmpty)
                {
                    break;
                }

                // stopView is intersected before the loop stops. If stopView is null or not an
                // ancestor, the walk continues to the root.
                if (parent == stopView)
                {
                    break;
                }
            }

            return visibleRect;
        }

        internal static Rect GetClipBounds(this FrameworkElement element)
        {
            // Precedence runs from an explicit Clip geometry, to the layout clip WPF applies when
            // the element is arranged smaller than it wants, to the full render size at the
            // origin. For a non-rectangular clip only its bounding box is used.
            if (element.Clip != null)
            {
                return element.Clip.Bounds;
            }

            var layoutClip = LayoutInformation.GetLayoutClip(element);
            if (layoutClip != null)
            {
                return layoutClip.Bounds;
            }

            return new Rect(new Point(), element.RenderSize);
        }

        internal static bool UseLayoutRounding(this FrameworkElement element)
        {
            return element.UseLayoutRounding;
        }

        /// <summary>
        /// Returns any <see cref="FrameworkElement"/> child at the specified <paramref name="point"/>.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="point">The point.</param>
        /// <param name="zoomScale">The zoom scale/factor.</param>
        /// <returns>The child or null.</returns>
        internal static FrameworkElement HitTest(this FrameworkElement view, Point point, double zoomScale = 1)
        {
            // VisualTreeHelper.HitTest returns the topmost visual at the point, given in view's
            // coordinates. If that visual is not a FrameworkElement, the result is null even
            // though something was hit.
            return VisualTreeHelper.HitTest(view, point)?.VisualHit as FrameworkElement;
        }

#endregion Coordinates

        internal static bool IsDesignTime(this FrameworkElement view)
        {
            // True while the element is hosted by a XAML designer rather than a running
            // application.
            return System.ComponentModel.DesignerProperties.GetIsInDesignMode(view);
        }

#region Misc

        public static void SetStyle(this FrameworkElement view, Style? style)
        {
            // A null style clears the local value rather than assigning null, so an implicit or
            // theme style can apply again.
            if (style is not null)
                view.Style = style;
            else
                view.ClearValue(FrameworkElement.StyleProperty);
        }

#endregion
    }
}
