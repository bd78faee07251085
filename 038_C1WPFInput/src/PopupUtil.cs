/*
 * Computes where a Popup or another element should sit relative to a target element, by placing an
 * anchor point of one on an anchor point of the other. The public TestPosition overloads fill in
 * defaults and all lead to the Size-based overload, which returns a point in root-visual
 * coordinates. The defaults are zero overlap, left-to-right flow and the target's offset from its
 * root visual. Position writes such a point into the popup's offsets. When
 * DeviceEx.MenuDropAlignment is set, the horizontal result is flipped for corner anchors.
 * Exceptions during measurement or coordinate conversion yield (0,0).
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    public static class PopupUtil
    {
        public static void Position(Popup popup, Anchor popupAnchor, FrameworkElement element, Anchor elementAnchor)
        {
            var pos = TestPosition(popup, popupAnchor, element, elementAnchor);
            Position(popup, pos);
        }

        public static void Position(Popup popup, Point point)
        {
            // A NaN coordinate leaves that offset as it was, so a caller can set just one axis.
            popup.HorizontalOffset = !double.IsNaN(point.X) ? point.X : popup.HorizontalOffset;
            popup.VerticalOffset = !double.IsNaN(point.Y)  ? point.Y : popup.VerticalOffset;
        }

        public static Point TestPosition(FrameworkElement positionElement, Anchor positionAnchor, FrameworkElement element, Anchor elementAnchor,
                                  Point elementOffset, double overlapHorizontal, double overlapVertical, FlowDirection flowDir)
        {
            return TestPosition(positionElement.ActualSize(), positionAnchor, element, elementAnchor, elementOffset,
                                overlapHorizontal, overlapVertical, flowDir);                
        }

        internal static Point TestPosition(Size positionElementSize, Anchor positionAnchor, FrameworkElement element, Anchor elementAnchor,
                                  Point elementOffset, double overlapHorizontal, double overlapVertical, FlowDirection flowDir)
        {
            try
            {
                // Moves elementOffset from the target's top-left to its anchor, and p from the
                // positioned element's top-left to its own anchor; subtracting aligns the two
                // anchors. For example, a target at (100,50) sized 80x20 anchored BottomLeft, with
                // the popup anchored TopLeft, gives elementOffset (100,70) and p (0,0), so the
                // popup's top-left lands at (100,70).
                AnchorOffset(element.ActualSize(), ref elementOffset, elementAnchor, overlapHorizontal, overlapVertical, flowDir);
                var p = new Point();
                AnchorOffset(positionElementSize, ref p, positionAnchor, overlapHorizontal, overlapVertical, flowDir);
                var globPos = new Point(elementOffset.X - p.X, elementOffset.Y - p.Y);

                // For left-corner target anchors, the position moves right by the target's width.
                // For right-corner anchors, it is mirrored around elementOffset.X and then moved
                // left by that width.
                if (DeviceEx.MenuDropAlignment)
                {
                    if (elementAnchor == Anchor.BottomLeft || elementAnchor == Anchor.TopLeft)
                    {
                        globPos.X += element.ActualSize().Width;
                    }
                    else if (elementAnchor == Anchor.BottomRight || elementAnchor == Anchor.TopRight)
                    {
                        globPos.X = elementOffset.X + elementOffset.X - globPos.X - element.ActualSize().Width;
                    }
                }
                // Expresses globPos relative to the element's root origin and maps it back through
                // the element to root coordinates. When only a translation lies between them, the
                // result equals globPos.
                var pPPos = GetPosition(element, new Point());
                var localPos = new Point(globPos.X - pPPos.X, globPos.Y - pPPos.Y);
                return GetPosition(element, localPos);
            }
            catch (Exception)
            {
                return new Point();
            }
        }

        /// <summary>
        /// Maps a point from the element's coordinates into those of its root visual.
        /// </summary>
        public static Point GetPosition(UIElement element, Point point)
        {
            return (element as FrameworkElement).ConvertPointToView(element.C1GetRootVisual() as FrameworkElement, point);
        }

        public static Point TestPosition(FrameworkElement positionElement, Anchor positionAnchor, FrameworkElement element, Anchor elementAnchor, Point elementOffset, double overlapHorizontal, double overlapVertical)
        {
            return TestPosition(positionElement, positionAnchor, element, elementAnchor, elementOffset, overlapHorizontal, overlapVertical, FlowDirection.LeftToRight);
        }


        public static Point TestPosition(Popup popup, Anchor popupAnchor, FrameworkElement element,
           Anchor elementAnchor, double overlapHorizontal, double overlapVertical)
        {
            // The size of the popup's Child is what gets anchored.
            return TestPosition(popup.Child as FrameworkElement, popupAnchor, element, elementAnchor, overlapHorizontal, overlapVertical);
        }

        public static Point TestPosition(Popup popup, Anchor popupAnchor, FrameworkElement element, Anchor elementAnchor)
        {
            return TestPosition(popup, popupAnchor, element, elementAnchor, 0, 0);
        }

        public static Point TestPosition(FrameworkElement positionElement, Anchor positionAnchor, FrameworkElement element, Anchor elementAnchor, double overlapHorizontal, double overlapVertical)
        {
            try
            {
                var rootVisual = element.C1GetRootVisual() as FrameworkElement;
                // The target's top-left in root coordinates becomes the starting offset.
                var offset = element.ConvertPointToView(rootVisual, new Point());
                return TestPosition(positionElement, positionAnchor, element, elementAnchor, offset, overlapHorizontal, overlapVertical);
            }
            catch (Exception)
            {
                return new Point();
            }
        }

        /// <summary>
        /// Shifts p to the given anchor. Right anchors add the width minus overlapHorizontal, and
        /// bottom anchors add the height minus overlapVertical, so an overlap pulls the anchor
        /// inward. Center adds half the height and half the width, subtracting the width part
        /// instead for right-to-left flow. TopLeft leaves p unchanged.
        /// </summary>
        private static void AnchorOffset(Size elementSize, ref Point p, Anchor anchor, double overlapHorizontal, double overlapVertical, FlowDirection flowDir)
        {
            if (anchor == Anchor.TopRight || anchor == Anchor.BottomRight)
            {
                var xOffset = elementSize.Width - overlapHorizontal;
                p.X += xOffset;
            }

            if (anchor == Anchor.BottomLeft || anchor == Anchor.BottomRight)
            {
                p.Y += elementSize.Height - overlapVertical;
            }

            if (anchor == Anchor.Center)
            {
                var xOffset = elementSize.Width / 2;
                if (flowDir == FlowDirection.LeftToRight)
                {
                    p.X += xOffset;
                }
                else
                {
                    p.X -= xOffset;
                }
                p.Y += elementSize.Height / 2;
            }
        }
    }
}
