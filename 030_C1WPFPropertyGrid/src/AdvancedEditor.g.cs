using C1.CodeGeneration;
using C1.WPF.Core;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using C1.WPF.Input;
namespace C1.WPF.PropertyGrid
{
	#region AdvancedEditor

	public partial class AdvancedEditor
	{
		private bool IsUIInitialized { get; set; }

		static AdvancedEditor()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvancedEditor), new FrameworkPropertyMetadata(typeof(AdvancedEditor)));
		}

		[C1DependencyProperty]
		private bool _showOpenButton = true;

		public AdvancedEditor()
		{
			SA3.LicenseHelper.Validate(typeof(AdvancedEditor), this);
			IsEnabledChanged += (s, e) => ChangeVisualStateCommon(true);
			MouseEnter += (s, e) => ChangeVisualStateCommon(true);
			MouseLeave += (s, e) => ChangeVisualStateCommon(true);
			GotFocus += (s, e) =>
			{
				IsFocused = true;
				ChangeVisualStateCommon(true);
			};
			LostFocus += (s, e) =>
			{
				IsFocused = false;
				ChangeVisualStateCommon(true);
			};
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			IsUIInitialized = true;
			_elementText = GetTemplateChild("Text") as C1TextBox;
			_elementOpenButton = GetTemplateChild("OpenButton") as Button;
			ChangeVisualStateCommon(false);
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
						IsUIInitialized = false;
					}
					_elementText?.Dispose();
					_elementText = null;
					_elementOpenButton = null;
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeUI()
		{
			BindingEx.SetBinding(_elementText, TextBoxBase.IsReadOnlyProperty, this, nameof(IsReadOnly), BindingMode.Default, null, true);
			_elementText.Text = Text;
			_elementText.TextChanged += (s, e) =>
			{
				Text = _elementText.Text;
				TextChanged?.Invoke(this, e);
			};
			_elementOpenButton.Click += OnOpenButtonClick;
			BindingEx.SetBinding(_elementOpenButton, StyleProperty, this, nameof(OpenButtonStyle), BindingMode.Default, null, true);
			BindingEx.SetBinding(_elementOpenButton, VisibilityProperty, this, nameof(ShowOpenButton), BindingMode.Default, new VisibilityConverter(), true);
			OnOpenButtonStyleChanged();
		}

		public bool IsFocused { get; private set; }

		/// <summary>
		/// Gets or sets the <see cref="Label"/>.
		/// </summary>
		public string Label
		{
			get { return (string)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="TextAlignment"/>.
		/// </summary>
		public TextAlignment TextAlignment
		{
			get { return (TextAlignment)GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Editor"/>.
		/// </summary>
		public object Editor
		{
			get { return GetValue(EditorProperty); }
			set { SetValue(EditorProperty, value); }
		}

		private void OnEditorChanged()
		{
			if (_elementWindow != null)
			{
				_elementWindow.Content = Editor;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Placeholder"/>.
		/// </summary>
		public string Placeholder
		{
			get { return (string)GetValue(PlaceholderProperty); }
			set { SetValue(PlaceholderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="WindowStyle"/>.
		/// </summary>
		public Style WindowStyle
		{
			get { return (Style)GetValue(WindowStyleProperty); }
			set { SetValue(WindowStyleProperty, value); }
		}

		private void OnWindowStyleChanged()
		{
			if (IsUIInitialized && _elementWindow != null)
			{
				_elementWindow.Style = WindowStyle;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="OpenButtonStyle"/>.
		/// </summary>
		public Style OpenButtonStyle
		{
			get { return (Style)GetValue(OpenButtonStyleProperty); }
			set { SetValue(OpenButtonStyleProperty, value); }
		}

		private void OnOpenButtonStyleChanged()
		{
			if (IsUIInitialized)
			{
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="OpenIconTemplate"/>.
		/// </summary>
		public C1IconTemplate OpenIconTemplate
		{
			get { return (C1IconTemplate)GetValue(OpenIconTemplateProperty); }
			set { SetValue(OpenIconTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="OpenIconStyle"/>.
		/// </summary>
		public Style OpenIconStyle
		{
			get { return (Style)GetValue(OpenIconStyleProperty); }
			set { SetValue(OpenIconStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="MouseOverBorderBrush"/>.
		/// </summary>
		public Brush MouseOverBorderBrush
		{
			get { return (Brush)GetValue(MouseOverBorderBrushProperty); }
			set { SetValue(MouseOverBorderBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="MouseOverBrush"/>.
		/// </summary>
		public Brush MouseOverBrush
		{
			get { return (Brush)GetValue(MouseOverBrushProperty); }
			set { SetValue(MouseOverBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="PressedBrush"/>.
		/// </summary>
		public Brush PressedBrush
		{
			get { return (Brush)GetValue(PressedBrushProperty); }
			set { SetValue(PressedBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="FocusBrush"/>.
		/// </summary>
		public Brush FocusBrush
		{
			get { return (Brush)GetValue(FocusBrushProperty); }
			set { SetValue(FocusBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="IsReadOnly"/>.
		/// </summary>
		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ShowOpenButton"/>.
		/// </summary>
		public bool ShowOpenButton
		{
			get { return (bool)GetValue(ShowOpenButtonProperty); }
			set { SetValue(ShowOpenButtonProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Text"/>.
		/// </summary>
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private void OnTextChanged()
		{
			if (IsUIInitialized)
			{
				_elementText.Text = Text;
			}
		}

		protected void ChangeVisualStateCommon(bool useTransitions)
		{
			if (!IsEnabled)
			{
				VisualStateManagerEx.GoToState(this, "Disabled", useTransitions);
			}
			else if (IsFocused)
			{
				VisualStateManagerEx.GoToState(this, "Focused", useTransitions);
			}
			else if (IsMouseOver)
			{
				VisualStateManagerEx.GoToState(this, "MouseOver", useTransitions);
			}
			else
			{
				VisualStateManagerEx.GoToState(this, "Normal", useTransitions);
			}
		}
	}

	#endregion AdvancedEditor
}
