// Stand-in for C1.WPF.Docking's DockDragDropData, written from C1DockTabControl's drag handle and
// from the members of the dock control and tab controls that only a drag uses (pickers, previews,
// PickerLoading, Anchor, DropTabControl, Anchoring): it follows the mouse from the press on a tab
// control's drag handle to the release. Once the pointer has moved past the system drag distance it
// raises PickerLoading and shows the dock control's (outer) picker; over another tab control of the
// same dock control it raises PickerLoading for it and shows its (inner) picker; the picker part
// under the pointer is marked and previewed. On release over a part the tab control is docked:
// outer parts dock it at that edge of the dock control, inner side parts anchor it beside the
// target, the inner Over part moves its tabs into the target. Released elsewhere it floats, if it
// may. Pickers and previews are only used when the templates hold them.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.Docking
{
    internal class DockDragDropData
    {
        private readonly C1DockTabControl _source;
        private C1DockControl _root;
        private C1DockTabControl _target;
        private C1DockPickerPart _part;
        private Point _start;
        private bool _started;
        private bool _ended;

        public DockDragDropData(C1DockTabControl source)
        {
            _source = source;
        }

        /// <summary>
        /// Starts following the mouse; the drag ends when the left button is released or the
        /// capture is lost.
        /// </summary>
        public void DoDragDrop(MouseButtonEventArgs e)
        {
            _root = C1DockControl.GetRoot(_source);
            // The capture keeps the pointer's moves and release coming to the tab control
            // wherever the pointer goes, while the elements inside it still get their input.
            if (_root == null || !Mouse.Capture(_source, CaptureMode.SubTree))
            {
                _source.IsDragging = false;
                return;
            }
            _start = e.GetPosition(_root);
            _source.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove), true);
            _source.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), true);
            _source.AddHandler(UIElement.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture), true);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(_root);
            if (!_started)
            {
                if (System.Math.Abs(position.X - _start.X) < SystemParameters.MinimumHorizontalDragDistance
                    && System.Math.Abs(position.Y - _start.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }
                _started = true;
                if (_root.Picker != null)
                {
                    var state = new PickerLoadingEventArgs { Source = _source };
                    _root.OnPickerLoading(state);
                    _root.ShowPicker(state);
                }
            }
            SetTarget(FindTarget(position));
            SetPart(FindPart(position));
        }

        /// <summary>
        /// The tab control of the same dock control under the pointer, other than the one dragged.
        /// </summary>
        private C1DockTabControl FindTarget(Point position)
        {
            for (var element = _root.InputHitTest(position) as DependencyObject; element != null; element = GetParent(element))
            {
                if (element is C1DockTabControl tabControl && tabControl != _source && C1DockControl.GetRoot(tabControl) == _root)
                    return tabControl;
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }

        private void SetTarget(C1DockTabControl target)
        {
            if (target == _target)
                return;
            HideTarget();
            _target = target;
            if (_target != null && _target.IsTemplateApplied)
            {
                var state = new PickerLoadingEventArgs { Source = _source, Target = _target };
                _root.OnPickerLoading(state);
                _target.ShowPicker(state);
                _target.IsInnerPopupOpen = true;
            }
        }

        private void HideTarget()
        {
            if (_target != null && _target.IsTemplateApplied)
            {
                _target.PreviewDropPosition = null;
                _target.HidePicker();
                _target.IsInnerPopupOpen = false;
            }
        }

        /// <summary>
        /// The shown picker part (of the target's picker, else of the dock control's) under the
        /// pointer.
        /// </summary>
        private C1DockPickerPart FindPart(Point position)
        {
            var screen = _root.PointToScreen(position);
            var parts = (_target != null && _target.IsTemplateApplied ? _target.GetPickerParts() : null) ?? Enumerable.Empty<C1DockPickerPart>();
            if (_root.Picker != null)
                parts = parts.Concat(_root.GetPickerParts() ?? Enumerable.Empty<C1DockPickerPart>());
            foreach (var part in parts)
            {
                if (part == null || !part.IsVisible || PresentationSource.FromVisual(part) == null)
                    continue;
                var local = part.PointFromScreen(screen);
                if (local.X >= 0 && local.Y >= 0 && local.X < part.ActualWidth && local.Y < part.ActualHeight)
                    return part;
            }
            return null;
        }

        private void SetPart(C1DockPickerPart part)
        {
            if (part == _part)
                return;
            if (_part != null)
                _part.IsDragOver = false;
            _part = part;
            if (_part != null)
                _part.IsDragOver = true;
            if (_target != null && _target.IsTemplateApplied)
                _target.PreviewDropPosition = _part != null && !_part.IsOuter ? _part.DropPosition : (DropPosition?)null;
            if (_root.Picker != null)
                _root.PreviewDropPosition = _part != null && _part.IsOuter ? _part.DropPosition : (DropPosition?)null;
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            End(true);
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // Only the loss of the drag's own capture ends it (not that of an element inside).
            if (e.OriginalSource == _source)
                End(false);
        }

        private void End(bool drop)
        {
            if (_ended)
                return;
            _ended = true;
            _source.RemoveHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove));
            _source.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp));
            _source.RemoveHandler(UIElement.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture));
            if (Mouse.Captured == _source)
                Mouse.Capture(null);

            var part = _part;
            var target = _target;
            SetPart(null);
            HideTarget();
            if (_started && _root.Picker != null)
                _root.HidePicker();
            _source.IsDragging = false;

            if (drop && _started)
                Drop(part, target);
        }

        private void Drop(C1DockPickerPart part, C1DockTabControl target)
        {
            if (part == null)
            {
                if (_source.CanUserFloat)
                    _source.DockMode = DockMode.Floating;
                return;
            }
            _root.Anchoring = true;
            try
            {
                if (part.IsOuter)
                {
                    _source.Orphan();
                    _source.Dock = part.DropPosition.AsDock();
                    _source.DockMode = DockMode.Docked;
                    _root.Items.Insert(0, _source);
                }
                else if (target != null)
                {
                    if (part.DropPosition == DropPosition.Over)
                        target.DropTabControl(_source);
                    else
                        target.Anchor(_source, part.DropPosition.AsDock());
                }
            }
            finally
            {
                _root.Anchoring = false;
            }
            _root.InvalidatePanels();
        }
    }
}
