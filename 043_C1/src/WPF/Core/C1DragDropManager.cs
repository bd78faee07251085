namespace C1.WPF.Core
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Animation;

    /// <summary>
    /// The DragDropManager class is a utility class that performs drag/drop operations.
    /// </summary>
    public class C1DragDropManager
    {
        #region ** ctor

        #endregion

        #region ** object model

		/// <summary>
		/// Gets or sets the style for the DragSource marker.
		/// </summary>
		public Style? DragSourceStyle { get; set; }

		/// <summary>
		/// Gets or sets the style for the DropTarget marker.
		/// </summary>
		public Style? DragTargetStyle { get; set; }

        /// <summary>
        /// Gets or sets the drag threshold, in pixels.
        /// When users drag items with the mouse, drag operations
        /// only start when they drag more than this value, to
        /// avoid starting drag operations when users click items.
        /// </summary>
    	[DefaultValue(8)]
        public int DragThreshold
        {
            get { return _dragThreshold; }
            set { _dragThreshold = value; }
        }

		/// <summary>
		/// Gets or sets a value indicating whether to scroll the
		/// element below the pointer during DragDrop.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoScroll
		{
			get { return _autoScroll; }
			set { _autoScroll = value; }
		}

        /// <summary>
        /// Gets or sets the number of pixels that determine how close
        /// the pointer has to be to the edge of a container before
        /// the container scrolls automatically.
        /// </summary>
		[DefaultValue(5)]
		public int AutoScrollEdge
		{
			get { return _scrollEdge; }
			set { _scrollEdge = value; }
		}

		/// <summary>
		/// Gets or sets the amount of pixels to scroll.
		/// </summary>
		[DefaultValue(10)]
		public int AutoScrollStep
		{
			get { return _scrollStep; }
			set { _scrollStep = value; }
		}

		/// <summary>
		/// Gets or sets the amount of time interval to delay the auto scroll.
		/// </summary>
		[DefaultValue(120)]
		public int AutoScrollDelay
		{
			get { return _scrollDelay; }
			set
			{
				_scrollDelay = value;
				if (_sbScroll != null)
				{
					// A negative delay is clamped to zero; changing the delay only touches the
					// storyboard once it exists, otherwise the value is read when the storyboard
					// is first created.
					_sbScroll.Duration = new Duration(TimeSpan.FromMilliseconds(Math.Max(0, value)));
				}
			}
		}

		/// <summary>
		/// Gets the canvas that is used to show markers indicating
		/// the source and target of the drag operation.
		/// </summary>
		/// <remarks>
		/// This object is created on demand, then it is inserted
		/// in the adorner layer when a drag/drop starts and removed
		/// when the drag/drop finishes.
		///
		/// The canvas contains the source and target markers, which
		/// are created on demand, shown and hidden when the drag/
		/// drop starts and finishes.
		///
		/// When users hold and move the mouse, the target marker
		/// follows the mouse.
		///
		/// Elements in this canvasse should not display background or
		/// borders, because they may interfere with the drop operation
		/// (when the target associated with the dragged object is
		/// hidden by this canvas).
		/// </remarks>
		public Canvas? Canvas
		{
			get
			{
				// Reading Canvas, SourceMarker or TargetMarker forces creation of the canvas and
				// both markers, so styles set after the first read have no effect on them.
				CreatePopup();
				return _canvas;
			}
		}

		/// <summary>
		/// Gets the rectangle (marker) that indicates where the
		/// dragged item is coming from.
		/// </summary>
		public Border? SourceMarker
		{
			get
			{
				CreatePopup();
				return _sourceMarker;
			}
		}

		/// <summary>
		/// Gets the rectangle (marker) that indicates where the
		/// drag operation is.
		/// </summary>
		public Border? TargetMarker
		{
			get
			{
				CreatePopup();
				return _targetMarker;
			}
		}
	#endregion

	#region ** events

		/// <summary>
		/// Occurs when a drag/drop operation starts.
		/// </summary>
		/// <remarks>
		/// If this event is handled to cancel the drag operation, the
		/// DragSource and DragTarget markers are not displayed.
		/// </remarks>
		public event DragDropEventHandler DragStart;
		/// <summary>
		/// Occurs when a drag/drop operation enters a drag target.
		/// </summary>
		public event DragDropEventHandler DragEnter;
		/// <summary>
		/// Occurs when the drag moves inside a valid drag target.
		/// </summary>
		public event DragDropEventHandler DragOver;
		/// <summary>
		/// Occurs while the drag moves inside a drag target when
		/// the target has 'enabled automatic scrolling' feature
		/// of effect.
		/// </summary>
		public event DragDropEventHandler DragAutoScroll;
		/// <summary>
		/// Occurs when the drag moves outside a valid drag target.
		/// </summary>
		public event DragDropEventHandler DragLeave;
		/// <summary>
		/// Occurs when a drag/drop request is completed.
		/// </summary>
		public event DragDropEventHandler DragDrop;

		#endregion

		#region ** public methods
		/// <summary>
		/// Clears all relations of target
		/// </summary>
		public void ClearTargets()
		{
			// The list is copied first because RegisterDropTarget removes entries from _targets
			// while the loop runs.
			foreach (UIElement target in new List<UIElement>(_targets))
			{
				RegisterDropTarget(target, false);
			}
		}

		/// <summary>
		/// Clears all relations of source
		/// </summary>
		public void ClearSources()
		{
			// The keys are copied first because unregistering removes entries from _sources during
			// the loop.
			foreach (UIElement source in new List<UIElement>(_sources.Keys))
			{
				RegisterDragSource(source, DragDropEffect.None, ModifierKeys.None, false);
			}
		}

		/// <summary>
		/// Registers or Unregisters a visual object as a drop target.
		/// </summary>
		/// <param name="target">The object to register or unregister.</param>
		/// <param name="register">Indicates whether to register or unregister the target.</param>
		public void RegisterDropTarget(UIElement target, bool register)
		{
			// Registering an element that is already a target is a no-op, so each target appears
			// at most once; unregistering an unknown element is also ignored.
			int index = _targets.IndexOf(target);
			if (register)
			{
				if (index < 0)
				{
					_targets.Add(target);
				}
			}
			else
			{
				if (index > -1)
				{
					_targets.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// Registers or Unregisters a visual object as a drag source.
		/// </summary>
		/// <param name="source">The object to register or unregister.</param>
		/// <param name="effect">Specifies the allowed effect of the drag operation.</param>
		/// <param name="keys">Specifies the modifier keys required for dragging.</param>
		/// <param name="handledEventsToo">Raise events when e.Handled is true.</param>
		public void RegisterDragSource(UIElement source, DragDropEffect effect,
			ModifierKeys keys, bool handledEventsToo = false)
		{
			// handle unregistering of sources
			if (_sources.ContainsKey(source))
			{
				// Any existing registration is always torn down first, so calling this again with
				// a new effect replaces the old drag helper instead of stacking a second DragDelta
				// handler.
				var info = _sources[source];
				_sources.Remove(source);

				// stop listening
				info.DragHelper.DragDelta -= OnSourceDragDelta;
				info.DragHelper.FinalizeHelper();
				info.DragHelper = null;
			}

			// if registering, add it
			if (effect != DragDropEffect.None)
			{
				// DragDropEffect.None means unregister: the old entry is removed above and nothing
				// is added back.
				var info = new DragSourceInfo(keys, effect);
				_sources[source] = info;
				info.DragHelper = new C1DragHelper(
					source as FrameworkElement,
					C1DragHelperMode.Both,
					null,
					false,
					handledEventsToo);
				info.DragHelper.DragDelta += OnSourceDragDelta;
			}
		}
		/// <summary>
		/// Unregister a visual object as a drag source.
		/// </summary>
		/// <param name="source">The object to unregister.</param>
		public void UnregisterDragSource(UIElement source)
		{
			RegisterDragSource(source, DragDropEffect.None, ModifierKeys.None);
		}
		#endregion

		#region ** implementation
		private class DragSourceDictionary : Dictionary<UIElement, DragSourceInfo> { }
		private class DragSourceInfo
		{
			public readonly ModifierKeys Keys;
			public DragDropEffect Effect;
			internal C1DragHelper DragHelper;
			public DragSourceInfo(ModifierKeys keys, DragDropEffect effect)
			{
				this.Keys = keys;
				this.Effect = effect;
			}
		}

		/// <summary>
		/// Mouse capture on the canvas is what routes later move, button-up and lost-capture events
		/// here; if capture fails no drag can be tracked.
		/// </summary>
		private bool CanDragDrop()
		{
			// need a canvas to get drag events
			return _canvas != null && _canvas.TryCaptureMouse();
		}

		/// <summary>
		/// Performs a drag/drop operation.
		/// </summary>
		/// <param name="source">The source object where the dragged object comes from.</param>
		/// <param name="e">This method must be invoked from a mouse event so we can start capturing the mouse.</param>
		/// <param name="effect">Specifies the allowed effect of the drag operation.</param>
		public void DoDragDrop(UIElement source, MouseEventArgs e, DragDropEffect effect)
		{
			if (source == null)
			{
				return;
			}

			// initialize
			_effect = effect;
			_source = source;
			CreatePopup();

			UpdateMarkerSize(_sourceMarker);
			UpdateMarkerSize(_targetMarker);

			// fire DragStart and give user a chance to bail out
			OnDragStart(e);
			// A DragStart handler can cancel by setting Effect to None or clearing DragSource
			// through the event arguments; returning here leaves no adorner and no capture.
			if (_effect == DragDropEffect.None || _source == null)
			{
				return;
			}

			// update drag marker position
			if (e != null)
			{
				// The source marker is placed before _ptOffset is taken so that the target marker
				// starts exactly over the source, offset by where the pointer grabbed it.
				UpdateSourceMarkerPosition();
				_ptOffset = C1InputEventArgs.GetPosition(e, source as FrameworkElement);
				UpdateDropMarkerPosition(e);
				_sourceMarkerParent.Visibility = Visibility.Visible;
				_targetMarkerParent.Visibility = Visibility.Visible;
			}
			else
			{
				// Without mouse event data there is no pointer position, so both markers stay
				// hidden and the offset is zero.
				_sourceMarkerParent.Visibility = Visibility.Collapsed;
				_targetMarkerParent.Visibility = Visibility.Collapsed;
				_ptOffset = new Point();
			}

			// add adorner with popup
			_adornerLayer = TopMostAdornerLayer(_source);
			if (_adornerLayer != null)
			{
				_adorner = new UIElementAdorner(_adornerLayer, _canvas);
				_adornerLayer.Add(_adorner);
			}

			// start drag/drop
			if (!CanDragDrop())
			{
				// Finish removes the adorner just added, so a failed capture leaves nothing on
				// screen.
				Finish();
				return;
			}

			// Focus is moved to the invisible key monitor so Ctrl, Shift and Escape reach
			// _canvas_KeyUpDown; Finish restores it to the control saved here.
			_saveFocus = Keyboard.FocusedElement as Control;
			_keyMonitor.KeyDown += _canvas_KeyUpDown;
			_keyMonitor.KeyUp += _canvas_KeyUpDown;
			_keyMonitor.Focus();
			// Runs one move pass right away so the target, cursor and marker reflect the start
			// position before the pointer moves again.
			if (e != null)
			{
				_canvas_MouseMove(_canvas, e);
			}
		}

		/// <summary>
		/// True only when the value comes from a style or style trigger, so a custom marker style's
		/// size is kept instead of being overwritten with the source size.
		/// </summary>
		private bool IsPropertySet(FrameworkElement marker, DependencyProperty property)
		{
			ValueSource value = DependencyPropertyHelper.GetValueSource(marker, property);
			return value.BaseValueSource == BaseValueSource.Style
				|| value.BaseValueSource == BaseValueSource.StyleTrigger;
		}

		/// <summary>
		/// Walks up through enclosing adorner layers and returns the outermost one; returns null
		/// when the element has no adorner layer at all.
		/// </summary>
		private static AdornerLayer? TopMostAdornerLayer(Visual v)
        {
            var r = AdornerLayer.GetAdornerLayer(v);

            while(true)
            {
                if(r == null)
                {
                    return null;
                }

                var parent = VisualTreeHelper.GetParent(r) as Visual;
                if (parent == null)
                {
                    return r;
                }

                var al = AdornerLayer.GetAdornerLayer(parent);

                if(al == null)
                {
                    return r;
                }

                r = al;
            }
        }

		// handle drag delta events
		void OnSourceDragDelta(object? sender, C1DragDeltaEventArgs e)
		{
			DragSourceInfo info;
			// The threshold uses the Manhattan distance: a move of 5 right and 4 down gives 9,
			// which exceeds the default of 8 and starts the drag.
			if (_sources.TryGetValue(sender as UIElement, out info)
				&& (Keyboard.Modifiers & info.Keys) == info.Keys
				&& (Math.Abs(e.CumulativeTranslation.X) + Math.Abs(e.CumulativeTranslation.Y)) > DragThreshold)
			{
				// Completing the helper's gesture here stops further DragDelta events while the
				// manager's own canvas capture takes over.
				e.Complete();
				DoDragDrop((UIElement)sender, e.OriginalEventArgs as MouseEventArgs, info.Effect);
			}
		}

		private void _canvas_MouseMove(object? sender, MouseEventArgs e)
		{
			// remember the last mouse event so we can repeat the action if the user scrolls
			_lastMouseEvent = e;

			// get the unscrolled stackpanel 
			var roots = GetRoots();
			UIElement? target = null;
			foreach (var root in roots)
			{
				// Hit testing starts at the element under the pointer and climbs its parents until
				// it reaches a registered target, so dropping on a child of a target counts as
				// that target.
				target = (root.InputHitTest(C1InputEventArgs.GetPosition(e, root as FrameworkElement)) as FrameworkElement)
					.GetParents(true, false)
					.FirstOrDefault(element => _targets.Contains(element));
				if (target != null)
				{
					break;
				}
			}

			// did it chang?
			if (_target != target)
			{
				// Leave is raised before _target changes and Enter after, so each handler sees the
				// target it concerns.
				if (_target != null)
				{
					OnDragLeave(e);
				}

				_target = target;

				if (_target != null)
				{
					OnDragEnter(e);
				}
			}

			// keep raising Drag... events
			if (_target != null)
			{
				OnDragOver(e);
			}

			// do auto-scrolling
			PerformAutoScroll(e, roots);

			// reflect target in the _elTargetCursor adorner
			switch (_target != null ? _effect : DragDropEffect.None)
			{
				case DragDropEffect.Copy:
				case DragDropEffect.Move:
					_targetMarker.Opacity = 1;
					_canvas.Cursor = Cursors.Hand;
					break;
				case DragDropEffect.None:
					_targetMarker.Opacity = 0.25;
					_canvas.Cursor = null;
					break;
			}

			// update target marker size and position
			UpdateDropMarkerPosition(e);
			_targetMarkerParent.Visibility = Visibility.Visible;
		}

        static UIElement? GetTopMostParent(UIElement element, Dictionary<DependencyObject, DependencyObject?> parentsCache)
        {
            DependencyObject? obj = element, parent;

            while(true)
            {
                // The cache holds each visual parent once, including null for the root, so
                // repeated walks do not query the tree again.
                if(!parentsCache.TryGetValue(obj, out parent))
                {
                    parent = VisualTreeHelper.GetParent(obj);
                    parentsCache.Add(obj, parent);
                }

                if(parent is UIElement elParent)
                {
                    obj = elParent;
                    continue;
                }
                else if(parent != null)
                {
                    obj = parent;
                    continue;
                }

                // If we cannot find a UIElement from visual tree, try to find it in logical tree
                var fe = obj as FrameworkElement;
                // A popup's content has no visual parent, so the walk continues through the
                // logical Popup that owns it.
                if (fe?.Parent is Popup)
                {
                    obj = fe.Parent;
                    continue;
                }

                break;
            }

            return obj as UIElement;
        }

        private UIElement[] GetRoots()
		{
			// The canvas lives in the adorner layer, so its last ancestor is the window root and
			// hit tests there cover the whole window.
			return new UIElement[]
			{
				_canvas
					.GetParents(true, false)
					.Last()
			};
		}

		private void _canvas_MouseLeftButtonUp(object? sender, MouseButtonEventArgs e)
		{
			if (_target != null)
			{
				OnDragDrop(e);
			}
			// Releasing capture raises LostMouseCapture, which performs the cleanup through
			// Finish.
			_canvas.ReleaseMouseCapture();
		}

		private void _canvas_LostMouseCapture(object? sender, MouseEventArgs e)
		{
			if (_target != null)
			{
				OnDragLeave(e);
			}
			Finish();
		}

		private void _canvas_LayoutUpdated(object? sender, EventArgs e)
		{
			// Layout updates also fire while the canvas is detached; positions are only recomputed
			// when it is in the tree.
			if (!_canvas.IsInVisualTree())
			{
				return;
			}

			UpdateSourceMarkerPosition();
		}

		// monitor Ctrl/Shift keys (we use this instead of PreviewXXXX because _canvas has keyboard focus)
        private void _canvas_KeyUpDown(object? sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.LeftShift:
				case Key.RightShift:
				case Key.LeftCtrl:
				case Key.RightCtrl:
					if (_lastMouseEvent != null)
					{
						// Replaying the last move lets handlers react to a modifier change, such
						// as switching between copy and move, without the pointer moving.
						_canvas_MouseMove(_canvas, _lastMouseEvent);
					}
					break;
				case Key.Escape:
					if (_target != null)
					{
						// Escape cancels: the current target gets DragLeave but no DragDrop is
						// raised.
						OnDragLeave(_lastMouseEvent);
					}
					Finish();
					break;
			}
		}

		// auto-scroll frame on mouse move
		private void PerformAutoScroll(MouseEventArgs e, UIElement[] roots)
		{
			// no auto-scroll unless enabled
			if (!_autoScroll)
			{
				return;
			}

			// given scroll viewer?
			if (_userScroller != null)
			{
				// A scroller supplied through the event arguments takes priority over whatever
				// lies under the pointer.
				PerformAutoScroll(e, _userScroller);
				return;
			}

			// not given scroller, find a scrollable object under the mouse
			foreach (var root in roots)
			{
				var hittests = root.HitTestProjectionWorkaround(C1InputEventArgs.GetPosition(e, (FrameworkElement?)null));
				foreach (var hit in hittests)
				{
					var scroller = hit as ScrollViewer;
					if (scroller != null
						&& (scroller.ScrollableHeight > 0 || scroller.ScrollableWidth > 0))
					{
						// Stops at the first hit scroller that actually moved, so nested scrollers
						// do not all scroll at once.
						if (PerformAutoScroll(e, scroller))
						{
							break;
						}
					}
				}
			}
		}
		private bool PerformAutoScroll(MouseEventArgs e, ScrollViewer scroller)
		{
			var pt = C1InputEventArgs.GetPosition(e, scroller);
			var marginEdge = AutoScrollEdge;
			// A negative step is clamped to zero, which disables movement without disabling edge
			// detection.
			var scrollStep = Math.Max(0, this.AutoScrollStep);

			// see which way to scroll (left/right, up/down)
			var offsetDelta = new Point();
			// With the default edge of 5 and step of 10, a pointer at x = 3 scrolls left by 10; at
			// x = width - 2 it scrolls right by 10.
			offsetDelta.X = pt.X < marginEdge
				? -scrollStep
				: pt.X > scroller.ActualWidth - marginEdge
					? +scrollStep
					: 0;
			offsetDelta.Y = pt.Y < marginEdge
				? -scrollStep
				: pt.Y > scroller.ActualHeight - marginEdge
					? +scrollStep
					: 0;

			// do it
			if ((offsetDelta.X != 0 || offsetDelta.Y != 0) && ApplyOffset(e, offsetDelta, scroller))
			{
				// continue scrolling...
				if (_sbScroll == null)
				{
					var scrollDelay = Math.Max(0, this.AutoScrollDelay);
					_sbScroll = new Storyboard();
					_sbScroll.Duration = new Duration(TimeSpan.FromMilliseconds(scrollDelay));
					_sbScroll.Completed += _sbScroll_Completed;
				}
				// The storyboard only serves as a timer: on completion the scroll repeats with the
				// last mouse event, so scrolling continues while the pointer rests at an edge.
				_sbScroll.Begin();
				return true;
			}

			return false;
		}

		private bool ApplyOffset(MouseEventArgs e, Point delta, ScrollViewer scroller)
		{
			var offset = new Point(scroller.HorizontalOffset, scroller.VerticalOffset);
			offset.X += delta.X;
			offset.Y += delta.Y;
			// The offset is clamped to the scrollable range; once clamped to its current value
			// nothing scrolls, no event fires and the repeat stops.
			offset.X = Math.Max(0, Math.Min(scroller.ScrollableWidth, offset.X));
			offset.Y = Math.Max(0, Math.Min(scroller.ScrollableHeight, offset.Y));

			if (scroller.VerticalOffset != offset.Y || scroller.HorizontalOffset != offset.X)
			{
				scroller.ScrollToHorizontalOffset(offset.X);
				scroller.ScrollToVerticalOffset(offset.Y);
				var ea = new DragDropEventArgs(e, _source, _target, _effect, scroller);
				OnDragAutoScroll(ea);
				return true;
			}

			return false;
		}

		private void _sbScroll_Completed(object? sender, EventArgs e)
		{
			if (_lastMouseEvent != null)
			{
				PerformAutoScroll(_lastMouseEvent, GetRoots());
			}
		}

		// get the size of an element
		private Size GetElementSize(UIElement e)
		{
			Size size = e.RenderSize;
			// RenderSize is zero before the first layout pass, so ActualWidth and ActualHeight
			// serve as a fallback.
			if (size.Width == 0 && size.Height == 0 && e is FrameworkElement)
			{
				var fe = e as FrameworkElement;
				size = new Size(fe.ActualWidth, fe.ActualHeight);
			}
			return size;
		}
		// lazy creation of popup object and source/target markers
		void CreatePopup()
		{
			if (_canvas == null)
			{
				// create popup to show sources and targets
				_canvas = new Canvas();
				// The canvas is sized far beyond any window so it covers the whole adorner layer
				// and receives mouse events everywhere.
				_canvas.Width = _canvas.Height = 30000; // really big
				_canvas.MouseMove += _canvas_MouseMove;
				_canvas.MouseLeftButtonUp += _canvas_MouseLeftButtonUp;
				_canvas.LostMouseCapture += _canvas_LostMouseCapture;
				_canvas.LayoutUpdated += _canvas_LayoutUpdated;

				// monitor Ctrl/Shift keys
				_keyMonitor = new Control() { Opacity = 0 };
				_canvas.Children.Add(_keyMonitor);

				// add source marker
				if (DragSourceStyle == null)
				{
					_sourceMarker = new Border()
					{
						SnapsToDevicePixels = true,
						BorderThickness = new Thickness(1),
						Background = new SolidColorBrush(Color.FromArgb((byte)0xe0, 0x6e, 0xa0, 0xd7)) { Opacity = 0.5 }
					};
				}
				else
				{
					// use custom marker style for source
					_sourceMarker = new Border()
					{
						Style = DragSourceStyle
					};
				}
				_sourceMarkerParent = new Border();
				_sourceMarkerParent.Child = _sourceMarker;
				_sourceMarkerParent.SnapsToDevicePixels = true;
				_canvas.Children.Add(_sourceMarkerParent);

				// add target marker
				if (DragTargetStyle == null)
				{
					_targetMarker = new Border()
					{
						SnapsToDevicePixels = true,
						BorderThickness = new Thickness(1),
						Background = new SolidColorBrush(Color.FromArgb((byte)0xff, 0xfe, 0xb4, 0x56)) { Opacity = 0.5 }
					};
				}
				else
				{
					// use custom marker style for target
					_targetMarker = new Border()
					{
						Style = DragTargetStyle
					};
				}
				_targetMarkerParent = new Border();
				_targetMarkerParent.Child = _targetMarker;
				_targetMarkerParent.SnapsToDevicePixels = true;
				_canvas.Children.Add(_targetMarkerParent);

				// tell the markers not to steal mouse events from the _canvas
				_sourceMarkerParent.IsHitTestVisible = false;
				_targetMarkerParent.IsHitTestVisible = false;
			}
		}

		void UpdateMarkerSize(Border marker)
		{
			marker.ClearValue(FrameworkElement.HeightProperty);
			marker.ClearValue(FrameworkElement.WidthProperty);

			Size? size = null;
			var border = marker.BorderThickness;

			var cPresenter = _source as C1HierarchicalPresenter;
			if (cPresenter != null && cPresenter.Items.Count > 0)
			{
				var spHeight = cPresenter.ActualHeight; // _Header + _Content
				var spHeightWithoutChildren = cPresenter.GetItemsHost(true).ActualHeight; // _Header, not _Content
				// For a hierarchical presenter with items, the height comes from the presenter
				// minus its items host.
				marker.Height = spHeight > spHeightWithoutChildren
					? spHeight - spHeightWithoutChildren // $ we found a corner case where little hole appears when dragging w/o this adjustment
					: spHeight;
			}
			else if (!IsPropertySet(marker, FrameworkElement.HeightProperty))
			{
				size = GetElementSize(_source);
				// The marker border is added so the inner area matches the source, e.g. a 100 by
				// 20 source with a 1-pixel border gives a 102 by 22 marker.
				marker.Height = size.Value.Height + border.Top + border.Bottom;
			}

			if (!IsPropertySet(marker, FrameworkElement.WidthProperty))
			{
				if (size == null)
				{
					size = GetElementSize(_source);
				}

				marker.Width = size.Value.Width + border.Left + border.Right;
			}
		}

		// update position of the source marker
		void UpdateSourceMarkerPosition()
		{
			// if source has been unregistered, don't bother
			if (_source == null)
			{
				return;
			}

			// figure actual source position and constrain it to the visible part of the view
			// (like when it's inside a scroll viewer)
			var ptSrcAbs = _source.C1TransformToVisual(_canvas).Transform(new Point());
			var borderThickness = _sourceMarker.BorderThickness;
			// Shifting by the border thickness keeps the marker's inner area aligned over the
			// source.
			_sourceMarkerParent.SetValue(Canvas.LeftProperty, ptSrcAbs.X - borderThickness.Left);
			_sourceMarkerParent.SetValue(Canvas.TopProperty, ptSrcAbs.Y - borderThickness.Top);
			// The clip accumulated up to the nearest ScrollViewer trims the marker to the part of
			// the source that is visible.
			var clip = (_source as FrameworkElement).GetAccumulatedClip(
				fe => fe is ScrollViewer);
			clip.X += borderThickness.Left;
			clip.Y += borderThickness.Top;
			_sourceMarker.Clip = new RectangleGeometry() { Rect = clip };

			// hide marker if it is outside the visible region
			_sourceMarkerParent.Visibility = clip.Width == 0 || clip.Height == 0
				? Visibility.Collapsed
				: Visibility.Visible;
		}

		private Point _ptOffset;

		// update position of the drop target marker
		void UpdateDropMarkerPosition(MouseEventArgs e)
		{
			if (e != null)
			{
				Point pt = C1InputEventArgs.GetPosition(e, _canvas);
				// Subtracting the grab offset keeps the marker at the same position relative to
				// the pointer as when the drag began.
				_targetMarkerParent.SetValue(Canvas.LeftProperty, pt.X - _ptOffset.X);
				_targetMarkerParent.SetValue(Canvas.TopProperty, pt.Y - _ptOffset.Y);
			}
		}

		// clean stuff up at the end of the drag operation
		void Finish()
		{
			if (_adorner != null)
			{
				_adorner.Dispose();
				if (_adornerLayer != null)
				{
					_adornerLayer.Remove(_adorner);
				}
				_adorner = null;
			}

			// Clearing the last mouse event also stops the auto-scroll repeat, since the
			// completion handler does nothing without it.
			_source = _target = null;
			_lastMouseEvent = null;
			_canvas.Cursor = null;
			_keyMonitor.KeyDown -= _canvas_KeyUpDown;
			_keyMonitor.KeyUp -= _canvas_KeyUpDown;
			if (_saveFocus != null)
			{
				_saveFocus.Focus();
			}
		}

		// drag/drop events
		protected virtual void OnDragStart(RoutedEventArgs e)
		{
			if (DragStart != null)
			{
				var ea = new DragDropEventArgs(e, _source, _target, _effect, _userScroller);
				DragStart(this, ea);
				// Handlers may change effect, source, target and scroller; the values are copied
				// back so the rest of the drag uses them.
				ApplyEventParameterValues(ea);
			}
		}
		protected virtual void OnDragEnter(RoutedEventArgs e)
		{
			if (DragEnter != null)
			{
				var ea = new DragDropEventArgs(e, _source, _target, _effect, _userScroller);
				DragEnter(this, ea);
				ApplyEventParameterValues(ea);
			}
		}
		protected virtual void OnDragOver(RoutedEventArgs e)
		{
			if (DragOver != null)
			{
				var ea = new DragDropEventArgs(e, _source, _target, _effect, _userScroller);
				DragOver(this, ea);
				ApplyEventParameterValues(ea);
			}
		}
		protected virtual void OnDragLeave(RoutedEventArgs e)
		{
			if (DragLeave != null)
			{
				var ea = new DragDropEventArgs(e, _source, _target, _effect, _userScroller);
				DragLeave(this, ea);
				ApplyEventParameterValues(ea);
			}
		}
		protected virtual void OnDragDrop(RoutedEventArgs e)
		{
			if (DragDrop != null)
			{
				var ea = new DragDropEventArgs(e, _source, _target, _effect, _userScroller);
				DragDrop(this, ea);
				ApplyEventParameterValues(ea);
			}
		}
		protected virtual void OnDragAutoScroll(DragDropEventArgs e)
		{
			DragAutoScroll?.Invoke(this, e);
		}

		private void ApplyEventParameterValues(DragDropEventArgs ea)
		{
			_effect = ea.Effect;
			_source = ea.DragSource;
			_target = ea.DropTarget;
			// Setting ScrollViewer in any handler makes later auto-scrolling use that scroller
			// instead of hit testing.
			_userScroller = ea.ScrollViewer;
		}
        #endregion

        #region ** fields
        UIElement _source;
        UIElement _target;
        DragDropEffect _effect;
        Canvas _canvas;
        UIElementAdorner _adorner;
        AdornerLayer _adornerLayer;
        Control _keyMonitor;
        Control _saveFocus;
        Border _sourceMarker;
        Border _targetMarker;
        Border _sourceMarkerParent;
        Border _targetMarkerParent;
        MouseEventArgs _lastMouseEvent;
        ScrollViewer _userScroller;
        Storyboard _sbScroll;
        DragSourceDictionary _sources = new DragSourceDictionary();
        List<UIElement> _targets = new List<UIElement>();
		int _dragThreshold = 8;
		int _scrollEdge = 5;
		int _scrollStep = 10;
		int _scrollDelay = 120;
		bool _autoScroll = true;
		#endregion
	}
}
