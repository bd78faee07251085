using C1.CodeGeneration;
using C1.WPF.Core;
using SA3;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using C1.WPF.ColorPicker;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using C1.WPF.Input;
using System.Windows.Controls;

namespace C1.WPF.ColorPicker
{
	[C1TemplatePart(Name = "ColorEditor", Type = typeof(C1ColorEditor))]
	[C1TemplatePart(Name = "GradientStopsSlider", Type = typeof(C1.WPF.Input.C1StopsSlider))]
	[C1TemplatePart(Name = "LinearButton", Type = typeof(C1.WPF.Core.C1ToggleButton))]
	[C1TemplatePart(Name = "RadialButton", Type = typeof(C1.WPF.Core.C1ToggleButton))]
	[C1TemplatePart(Name = "StartPointX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "StartPointY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "EndPointX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "EndPointY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "GradientOriginX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "GradientOriginY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "CenterX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "CenterY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "RadiusX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "RadiusY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1TemplatePart(Name = "Opacity", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "ColorEditor", Type = typeof(C1ColorEditor))]
	[TemplatePart(Name = "GradientStopsSlider", Type = typeof(C1.WPF.Input.C1StopsSlider))]
	[TemplatePart(Name = "LinearButton", Type = typeof(C1.WPF.Core.C1ToggleButton))]
	[TemplatePart(Name = "RadialButton", Type = typeof(C1.WPF.Core.C1ToggleButton))]
	[TemplatePart(Name = "StartPointX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "StartPointY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "EndPointX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "EndPointY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "GradientOriginX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "GradientOriginY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "CenterX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "CenterY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "RadiusX", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "RadiusY", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[TemplatePart(Name = "Opacity", Type = typeof(C1.WPF.Input.C1NumericBox))]
	[C1Control]
	[LicenseProvider(typeof(SA3LicenseProvider))]
	partial class C1GradientBrushEditor
	{
		private C1ColorEditor _elementColorEditor;
		private C1.WPF.Input.C1StopsSlider _elementGradientStopsSlider;
		private C1.WPF.Core.C1ToggleButton _elementLinearButton;
		private C1.WPF.Core.C1ToggleButton _elementRadialButton;
		private C1.WPF.Input.C1NumericBox _elementStartPointX;
		private C1.WPF.Input.C1NumericBox _elementStartPointY;
		private C1.WPF.Input.C1NumericBox _elementEndPointX;
		private C1.WPF.Input.C1NumericBox _elementEndPointY;
		private C1.WPF.Input.C1NumericBox _elementGradientOriginX;
		private C1.WPF.Input.C1NumericBox _elementGradientOriginY;
		private C1.WPF.Input.C1NumericBox _elementCenterX;
		private C1.WPF.Input.C1NumericBox _elementCenterY;
		private C1.WPF.Input.C1NumericBox _elementRadiusX;
		private C1.WPF.Input.C1NumericBox _elementRadiusY;
		private C1.WPF.Input.C1NumericBox _elementOpacity;

		/// <summary>
		/// Identifies the <see cref="Brush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BrushProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, GradientBrush>("Brush", new LinearGradientBrush(Colors.Black, Colors.White, 0),
				null, (c, o, n) =>
				{
					c.OnBrushChanged();
					if (c.BrushChanged != null)
						c.BrushChanged(c, new PropertyChangedEventArgs<GradientBrush>() { OldValue = o, NewValue = n });
				}, null, true);

		private bool _isLinear = true;
		private List<GradientStop> _stops = new List<GradientStop>();

		static C1GradientBrushEditor()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(C1GradientBrushEditor), new FrameworkPropertyMetadata(typeof(C1GradientBrushEditor)));
		}

		public C1GradientBrushEditor()
		{
			LicenseHelper.Validate(typeof(C1GradientBrushEditor), this);
			
			InitializeModel();
		}

		public override void OnApplyTemplate()
		{
			if (IsUIInitialized)
				FinalizeUI();
			base.OnApplyTemplate();
			IsUIInitialized = true;

			_elementColorEditor = GetTemplateChild("ColorEditor") as C1ColorEditor;
			_elementGradientStopsSlider = GetTemplateChild("GradientStopsSlider") as C1.WPF.Input.C1StopsSlider;
			_elementLinearButton = GetTemplateChild("LinearButton") as C1.WPF.Core.C1ToggleButton;
			_elementRadialButton = GetTemplateChild("RadialButton") as C1.WPF.Core.C1ToggleButton;
			_elementStartPointX = GetTemplateChild("StartPointX") as C1.WPF.Input.C1NumericBox;
			_elementStartPointY = GetTemplateChild("StartPointY") as C1.WPF.Input.C1NumericBox;
			_elementEndPointX = GetTemplateChild("EndPointX") as C1.WPF.Input.C1NumericBox;
			_elementEndPointY = GetTemplateChild("EndPointY") as C1.WPF.Input.C1NumericBox;
			_elementGradientOriginX = GetTemplateChild("GradientOriginX") as C1.WPF.Input.C1NumericBox;
			_elementGradientOriginY = GetTemplateChild("GradientOriginY") as C1.WPF.Input.C1NumericBox;
			_elementCenterX = GetTemplateChild("CenterX") as C1.WPF.Input.C1NumericBox;
			_elementCenterY = GetTemplateChild("CenterY") as C1.WPF.Input.C1NumericBox;
			_elementRadiusX = GetTemplateChild("RadiusX") as C1.WPF.Input.C1NumericBox;
			_elementRadiusY = GetTemplateChild("RadiusY") as C1.WPF.Input.C1NumericBox;
			_elementOpacity = GetTemplateChild("Opacity") as C1.WPF.Input.C1NumericBox;
			
			InitializeUI();
		}

		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				if (disposing)
				{
					if (IsUIInitialized)
					{
						FinalizeUI();
						IsUIInitialized = false;
					}
					_elementColorEditor?.Dispose();
					_elementGradientStopsSlider?.Dispose();
					_elementLinearButton?.Dispose();
					_elementRadialButton?.Dispose();
					_elementStartPointX?.Dispose();
					_elementStartPointY?.Dispose();
					_elementEndPointX?.Dispose();
					_elementEndPointY?.Dispose();
					_elementGradientOriginX?.Dispose();
					_elementGradientOriginY?.Dispose();
					_elementCenterX?.Dispose();
					_elementCenterY?.Dispose();
					_elementRadiusX?.Dispose();
					_elementRadiusY?.Dispose();
					_elementOpacity?.Dispose();
					_elementColorEditor = null;
					_elementGradientStopsSlider = null;
					_elementLinearButton = null;
					_elementRadialButton = null;
					_elementStartPointX = null;
					_elementStartPointY = null;
					_elementEndPointX = null;
					_elementEndPointY = null;
					_elementGradientOriginX = null;
					_elementGradientOriginY = null;
					_elementCenterX = null;
					_elementCenterY = null;
					_elementRadiusX = null;
					_elementRadiusY = null;
					_elementOpacity = null;
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeModel()
		{
			BindingEx.SetBinding(this, InputForegroundProperty, this, "Foreground", BindingMode.Default, null, true);
		}

		private void InitializeUI()
		{
			OnBrushChanged();
			_elementColorEditor.ColorChanged += OnColorEditorChanged;
			_elementGradientStopsSlider.SelectedIndexChanged += OnGradientStopsSelectedIndexChanged;
			_elementGradientStopsSlider.Stops.CollectionChanged += OnGradientStopsChanged;
			_elementLinearButton.Click += OnLinearButtonClick;
			_elementRadialButton.Click += OnRadialButtonClicked;
			_elementStartPointX.Minimum = _elementStartPointY.Minimum = _elementEndPointX.Minimum = _elementEndPointY.Minimum = 0;
			_elementStartPointX.Maximum = _elementStartPointY.Maximum = _elementEndPointX.Maximum = _elementEndPointY.Maximum = 1;
			_elementStartPointX.Increment = _elementStartPointY.Increment = _elementEndPointX.Increment = _elementEndPointY.Increment = 0.1;
			_elementStartPointX.Format = _elementStartPointY.Format = _elementEndPointX.Format = _elementEndPointY.Format = "N1";
			_elementStartPointX.ValueChanged += OnInputValueChanged;
			_elementStartPointY.ValueChanged += OnInputValueChanged;
			_elementEndPointX.ValueChanged += OnInputValueChanged;
			_elementEndPointY.ValueChanged += OnInputValueChanged;
			_elementGradientOriginX.Minimum = _elementGradientOriginY.Minimum = _elementCenterX.Minimum = _elementCenterY.Minimum = _elementRadiusX.Minimum = _elementRadiusY.Minimum = 0;
			_elementGradientOriginX.Maximum = _elementGradientOriginY.Maximum = _elementCenterX.Maximum = _elementCenterY.Maximum = _elementRadiusX.Maximum = _elementRadiusY.Maximum = 1;
			_elementGradientOriginX.Increment = _elementGradientOriginY.Increment = _elementCenterX.Increment = _elementCenterY.Increment = _elementRadiusX.Increment = _elementRadiusY.Increment = 0.1;
			_elementGradientOriginX.Format = _elementGradientOriginY.Format = _elementCenterX.Format = _elementCenterY.Format = _elementRadiusX.Format = _elementRadiusY.Format = "N1";
			_elementGradientOriginX.ValueChanged += OnInputValueChanged;
			_elementGradientOriginY.ValueChanged += OnInputValueChanged;
			_elementCenterX.ValueChanged += OnInputValueChanged;
			_elementCenterY.ValueChanged += OnInputValueChanged;
			_elementRadiusX.ValueChanged += OnInputValueChanged;
			_elementRadiusY.ValueChanged += OnInputValueChanged;
			_elementOpacity.ValueChanged += OnInputValueChanged;
			_elementOpacity.Minimum = 0;
			_elementOpacity.Maximum = 1;
			_elementOpacity.Increment = 1;
			_elementOpacity.Format = "P0";
		}

		private void FinalizeUI()
		{
			_elementColorEditor.ColorChanged -= OnColorEditorChanged;
			_elementGradientStopsSlider.SelectedIndexChanged -= OnGradientStopsSelectedIndexChanged;
			_elementGradientStopsSlider.Stops.CollectionChanged -= OnGradientStopsChanged;
			_elementLinearButton.Click -= OnLinearButtonClick;
			_elementRadialButton.Click -= OnRadialButtonClicked;
			_elementStartPointX.ValueChanged -= OnInputValueChanged;
			_elementStartPointY.ValueChanged -= OnInputValueChanged;
			_elementEndPointX.ValueChanged -= OnInputValueChanged;
			_elementEndPointY.ValueChanged -= OnInputValueChanged;
			_elementGradientOriginX.ValueChanged -= OnInputValueChanged;
			_elementGradientOriginY.ValueChanged -= OnInputValueChanged;
			_elementCenterX.ValueChanged -= OnInputValueChanged;
			_elementCenterY.ValueChanged -= OnInputValueChanged;
			_elementRadiusX.ValueChanged -= OnInputValueChanged;
			_elementRadiusY.ValueChanged -= OnInputValueChanged;
			_elementOpacity.ValueChanged -= OnInputValueChanged;
		}

		/// <summary>
		/// Gets or sets the brush that should be edited.
		/// </summary>
		public GradientBrush Brush
		{
			get { return (GradientBrush)GetValue(BrushProperty); }
			set { SetValue(BrushProperty, value); }
		}

		private void OnBrushChanged()
		{
			if (_updatingBrush)
				return;

			_stops = new List<GradientStop>(Brush.GradientStops);
			_isLinear = Brush is LinearGradientBrush;
			_currentColor = _stops.Count > 0 ? _stops[0].Color : new Color();
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LinearVisibility)));
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RadialVisibility)));

			if (!IsUIInitialized)
				return;
			
			try
			{
				_updatingUI = true;
				UpdateCurrentColorInEditor();
				UpdateButtons();
				_elementGradientStopsSlider.Stops.Clear();
				foreach (var stop in _stops)
				{
					_elementGradientStopsSlider.Stops.Add(stop.Offset);
				}
				if (Brush is LinearGradientBrush)
				{
					_elementStartPointX.Value = (Brush as LinearGradientBrush).StartPoint.X;
					_elementStartPointY.Value = (Brush as LinearGradientBrush).StartPoint.Y;
					_elementEndPointX.Value = (Brush as LinearGradientBrush).EndPoint.X;
					_elementEndPointY.Value = (Brush as LinearGradientBrush).EndPoint.Y;
					_elementGradientOriginX.Value = 0.5; 
					_elementGradientOriginY.Value = 0.5;
					_elementCenterX.Value = 0.5; 
					_elementCenterY.Value = 0.5;
					_elementRadiusX.Value = 0.5;
					_elementRadiusY.Value = 0.5;
				}
				else if (Brush is RadialGradientBrush)
				{
					_elementStartPointX.Value = 0.5; 
					_elementStartPointY.Value = 0;
					_elementEndPointX.Value = 0.5;
					_elementEndPointY.Value = 1;
					_elementGradientOriginX.Value = (Brush as RadialGradientBrush).GradientOrigin.X;
					_elementGradientOriginY.Value = (Brush as RadialGradientBrush).GradientOrigin.Y;
					_elementCenterX.Value = (Brush as RadialGradientBrush).Center.X;
					_elementCenterY.Value = (Brush as RadialGradientBrush).Center.Y;
					_elementRadiusX.Value = (Brush as RadialGradientBrush).RadiusX;
					_elementRadiusY.Value = (Brush as RadialGradientBrush).RadiusY;
				}
				_elementOpacity.Value = Brush.Opacity;
			}
			finally
			{
				_updatingUI = false;
			}
		}

		/// <summary>
		/// Occurs when the <see cref="Brush"/> property value changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<GradientBrush>> BrushChanged;
	}

	partial class C1GradientBrushEditor
	{
		/// <summary>
		/// Identifies the <see cref="MouseOverBorderBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MouseOverBorderBrushProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, Brush>("MouseOverBorderBrush", null,
				null, (c, o, n) =>
				{
				}, null, false);

		/// <summary>
		/// Identifies the <see cref="MouseOverBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MouseOverBrushProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, Brush>("MouseOverBrush", null,
				null, (c, o, n) =>
				{
				}, null, false);

		/// <summary>
		/// Identifies the <see cref="PressedBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PressedBrushProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, Brush>("PressedBrush", null,
				null, (c, o, n) =>
				{
				}, null, false);

		/// <summary>
		/// Identifies the <see cref="FocusBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FocusBrushProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, Brush>("FocusBrush", null,
				null, (c, o, n) =>
				{
				}, null, false);

		/// <summary>
		/// Identifies the <see cref="InputBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InputBackgroundProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, Brush>("InputBackground", null,
				null, (c, o, n) =>
				{
				}, null, false);

		/// <summary>
		/// Identifies the <see cref="InputForeground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InputForegroundProperty =
			DependencyPropertyEx.Register<C1GradientBrushEditor, Brush>("InputForeground", null,
				null, (c, o, n) =>
				{
				}, null, false);

		/// <summary>
		/// Gets or sets the Brush for border under mouse.
		/// </summary>
		public Brush MouseOverBorderBrush
		{
			get { return (Brush)GetValue(MouseOverBorderBrushProperty); }
			set { SetValue(MouseOverBorderBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Brush for background under the mouse.
		/// </summary>
		public Brush MouseOverBrush
		{
			get { return (Brush)GetValue(MouseOverBrushProperty); }
			set { SetValue(MouseOverBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Brush for background when the control is being pressed.
		/// </summary>
		public Brush PressedBrush
		{
			get { return (Brush)GetValue(PressedBrushProperty); }
			set { SetValue(PressedBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Brush for background when the control is focused.
		/// </summary>
		public Brush FocusBrush
		{
			get { return (Brush)GetValue(FocusBrushProperty); }
			set { SetValue(FocusBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the background brush of the input fields.
		/// </summary>
		public Brush InputBackground
		{
			get { return (Brush)GetValue(InputBackgroundProperty); }
			set { SetValue(InputBackgroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets the foreground brush of the input fields.
		/// </summary>
		public Brush InputForeground
		{
			get { return (Brush)GetValue(InputForegroundProperty); }
			set { SetValue(InputForegroundProperty, value); }
		}
	}
}
