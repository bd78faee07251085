/*
 * Keeps a linear or radial gradient brush in step with a template of a stops slider, a color
 * editor, two toggle buttons and numeric boxes. _stops mirrors the slider's stop offsets index by
 * index and also holds each stop's color. User edits change _stops or the boxes, and UpdateBrush
 * then builds, freezes and assigns a fresh Brush. The three _updating flags break the loops this
 * creates between Brush, the controls and the color editor.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using C1.WPF;
using C1.WPF.Core;
using C1.WPF.ColorPicker;
using C1.WPF.Input;
using SA3;

namespace C1.WPF.ColorPicker
{
	public partial class C1GradientBrushEditor : C1View, INotifyPropertyChanged
	{
		/// <summary>
		/// True only while UpdateBrush assigns Brush, so the property callback does not reload
		/// _stops and the controls from the brush just built.
		/// </summary>
		private bool _updatingBrush;
		private bool _updatingCurrentColor;
		/// <summary>
		/// True while OnBrushChanged writes into the template controls; handlers reached by those
		/// writes return without touching _stops or Brush.
		/// </summary>
		private bool _updatingUI;
		private Color _currentColor;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Both visibilities derive from _isLinear, so every change to it raises PropertyChanged
		/// for both.
		/// </summary>
		public Visibility LinearVisibility
		{
			get { return _isLinear ? Visibility.Visible : Visibility.Collapsed; }
		}

		public Visibility RadialVisibility
		{
			get { return _isLinear ? Visibility.Collapsed : Visibility.Visible; }
		}

		private void OnInputValueChanged(object sender, PropertyChangedEventArgs<double> e)
		{
			UpdateBrush();
		}

		/// <summary>
		/// Returns early during OnBrushChanged, so filling the boxes one by one does not emit a
		/// brush per box; only the boxes of the current kind are read.
		/// </summary>
		private void UpdateBrush()
		{
			if (_updatingUI)
				return;

			try
			{
				_updatingBrush = true;
				GradientBrush brush;
				if (_isLinear)
				{
					Point startPoint = new Point(_elementStartPointX.Value, _elementStartPointY.Value);
					Point endPoint = new Point(_elementEndPointX.Value, _elementEndPointY.Value);
					brush = new LinearGradientBrush(new GradientStopCollection(_stops))
					{
						StartPoint = startPoint,
						EndPoint = endPoint
					};
					brush.Opacity = _elementOpacity.Value;
				}
				else
				{
					Point gradientOrigin = new Point(_elementGradientOriginX.Value, _elementGradientOriginY.Value);
					Point center = new Point(_elementCenterX.Value, _elementCenterY.Value);
					brush = new RadialGradientBrush(new GradientStopCollection(_stops))
					{
						GradientOrigin = gradientOrigin,
						Center = center,
						RadiusX = _elementRadiusX.Value,
						RadiusY = _elementRadiusY.Value
					};
					brush.Opacity = _elementOpacity.Value;
				}
				brush.Freeze();
				// BrushChanged is still raised, but OnBrushChanged returns at once because
				// _updatingBrush is set.
				Brush = brush;
			}
			finally
			{
				_updatingBrush = false;
			}
		}

		private void OnLinearButtonClick(object sender, RoutedEventArgs e)
		{
			// The brush is rebuilt from the other set of boxes, which OnBrushChanged filled with
			// defaults such as 0.5 when the brush was loaded.
			_isLinear = true;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LinearVisibility)));
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RadialVisibility)));
			UpdateButtons();
			UpdateBrush();
		}

		private void OnRadialButtonClicked(object sender, RoutedEventArgs e)
		{
			_isLinear = false;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LinearVisibility)));
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RadialVisibility)));
			UpdateButtons();
			UpdateBrush();
		}

		private void UpdateButtons()
		{
			_elementLinearButton.IsChecked = _isLinear;
			_elementRadialButton.IsChecked = !_isLinear;
		}

		private void OnGradientStopsSelectedIndexChanged(object sender, PropertyChangedEventArgs<int> e)
		{
			if (_updatingUI)
				return;
			int index = _elementGradientStopsSlider.SelectedIndex;
			if (index >= 0)
			{
				_currentColor = _stops[index].Color;
				UpdateCurrentColorInEditor();
			}
		}

		/// <summary>
		/// Applies the slider's stop edits to _stops at the same indexes, keeping both lists the
		/// same length and order.
		/// </summary>
		private void OnGradientStopsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (_updatingUI)
				return;

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					for (int i = 0; i < e.NewItems.Count; i++)
					{
						double offset = (e.NewItems[i] as StopValue).Value;
						// A new stop takes its color from the stops on either side of its offset.
						_stops.Insert(e.NewStartingIndex + i, new GradientStop
						{
							Color = GetColorFromOffset(offset),
							Offset = offset
						});
					}
					UpdateBrush();
					break;
				case NotifyCollectionChangedAction.Remove:
					_stops.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
					UpdateBrush();
					break;
				case NotifyCollectionChangedAction.Replace:
					for (int i = 0; i < e.NewItems.Count; i++)
					{
						_stops[e.NewStartingIndex] = new GradientStop() { Color = _stops[e.NewStartingIndex].Color, Offset = (e.NewItems[i] as StopValue).Value};
					}
					UpdateBrush();
					break;
			}
		}

		/// <summary>
		/// Scans stops in list order: previous is the last with offset at or below the target, next
		/// the first above it. Stops at 0.2 and 0.6 with offset 0.3 give blend (0.3-0.2)/(0.6-0.2)
		/// = 0.25. An offset before the first stop, at or past the last, or an empty list gives
		/// white.
		/// </summary>
		private Color GetColorFromOffset(double offset)
		{
			Color? previousColor = null, nextColor = null;
			double? previousOffset = null, nextOffset = null;
			for (int i = 0; i < _stops.Count; i++)
			{
				GradientStop stop = _stops[i];
				if (stop.Offset > offset)
				{
					nextColor = stop.Color;
					nextOffset = stop.Offset;
					break;
				}
				previousColor = stop.Color;
				previousOffset = stop.Offset;
			}

			if (previousColor != null && nextColor != null && previousOffset != null && nextOffset != null)
			{
				double blend = (offset - previousOffset.Value) / (nextOffset.Value - previousOffset.Value);
				return nextColor.Value.Blend(previousColor.Value, blend);
			}
			return Colors.White;
		}

		/// <summary>
		/// The flag keeps OnColorEditorChanged from writing the pushed color back into a stop.
		/// </summary>
		private void UpdateCurrentColorInEditor()
		{
			try
			{
				_updatingCurrentColor = true;
				_elementColorEditor.Color = _currentColor;
			}
			finally
			{
				_updatingCurrentColor = false;
			}
		}

		/// <summary>
		/// With no stop selected the change is ignored; otherwise the selected stop is replaced by
		/// one of the new color at the same offset.
		/// </summary>
		private void OnColorEditorChanged(object sender, PropertyChangedEventArgs<Color> e)
		{
			if (_updatingCurrentColor)
				return;
			int index = _elementGradientStopsSlider.SelectedIndex;
			if (index < 0)
				return;
			_stops[index] = new GradientStop(_elementColorEditor.Color, _stops[index].Offset);
			_currentColor = _elementColorEditor.Color;
			UpdateBrush();
		}

		private bool IsUIInitialized { get; set; }
	}
}
