// Stand-in for the code that C1.WPF.Ribbon's build generates for C1ToolStrip from the fields
// marked [C1DependencyProperty] in C1ToolStrip.Model.cs: a dependency property and its CLR
// property for each field, with the field's initial value as default and the class's
// On<Name>Changed method, where it has one, as change callback.
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Ribbon
{
	public partial class C1ToolStrip
	{
		/// <summary>
		/// Identifies the <see cref="Theme"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ThemeProperty =
			DependencyPropertyEx.Register<C1ToolStrip, ResourceDictionary>(nameof(Theme), null, null);

		/// <summary>
		/// The theme resources of the strip's tools; a theme provider around the strip supplies it when none is set.
		/// </summary>
		public ResourceDictionary Theme
		{
			get { return (ResourceDictionary)GetValue(ThemeProperty); }
			set { SetValue(ThemeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Overflow"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OverflowProperty =
			DependencyPropertyEx.Register<C1ToolStrip, ToolStripOverflow>(nameof(Overflow), ToolStripOverflow.Menu, null, (c, o, n) => c.OnOverflowChanged());

		/// <summary>
		/// What the strip does with the tools that do not fit.
		/// </summary>
		public ToolStripOverflow Overflow
		{
			get { return (ToolStripOverflow)GetValue(OverflowProperty); }
			set { SetValue(OverflowProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Orientation>(nameof(Orientation), Orientation.Horizontal, null, (c, o, n) => c.OnOrientationChanged());

		/// <summary>
		/// The direction the tools are lined up in.
		/// </summary>
		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ToolIconSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ToolIconSizeProperty =
			DependencyPropertyEx.Register<C1ToolStrip, double>(nameof(ToolIconSize), 24.0, null, (c, o, n) => c.OnToolIconSizeChanged());

		/// <summary>
		/// The size of the tools' icons, in device-independent pixels.
		/// </summary>
		public double ToolIconSize
		{
			get { return (double)GetValue(ToolIconSizeProperty); }
			set { SetValue(ToolIconSizeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="OverflowDropDownStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OverflowDropDownStyleProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Style>(nameof(OverflowDropDownStyle), null, null);

		/// <summary>
		/// The style of the overflow button.
		/// </summary>
		public Style OverflowDropDownStyle
		{
			get { return (Style)GetValue(OverflowDropDownStyleProperty); }
			set { SetValue(OverflowDropDownStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ToolStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ToolStyleProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Style>(nameof(ToolStyle), null, null, (c, o, n) => c.OnToolStyleChanged());

		/// <summary>
		/// The style of the tools.
		/// </summary>
		public Style ToolStyle
		{
			get { return (Style)GetValue(ToolStyleProperty); }
			set { SetValue(ToolStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="GroupCornerRadius"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GroupCornerRadiusProperty =
			DependencyPropertyEx.Register<C1ToolStrip, CornerRadius>(nameof(GroupCornerRadius), default(CornerRadius), null, (c, o, n) => c.OnGroupCornerRadiusChanged());

		/// <summary>
		/// The corner radius of a group of merged tools.
		/// </summary>
		public CornerRadius GroupCornerRadius
		{
			get { return (CornerRadius)GetValue(GroupCornerRadiusProperty); }
			set { SetValue(GroupCornerRadiusProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="EditableToolStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EditableToolStyleProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Style>(nameof(EditableToolStyle), null, null, (c, o, n) => c.OnEditableToolStyleChanged());

		/// <summary>
		/// The style of the tools that take text input.
		/// </summary>
		public Style EditableToolStyle
		{
			get { return (Style)GetValue(EditableToolStyleProperty); }
			set { SetValue(EditableToolStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ToolOrientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ToolOrientationProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Orientation>(nameof(ToolOrientation), Orientation.Horizontal, null, (c, o, n) => c.OnToolOrientationChanged());

		/// <summary>
		/// How the tools place their icon and label against each other.
		/// </summary>
		public Orientation ToolOrientation
		{
			get { return (Orientation)GetValue(ToolOrientationProperty); }
			set { SetValue(ToolOrientationProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ToolLabelVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ToolLabelVisibilityProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Visibility>(nameof(ToolLabelVisibility), Visibility.Collapsed, null);

		/// <summary>
		/// Whether the tools show their labels.
		/// </summary>
		public Visibility ToolLabelVisibility
		{
			get { return (Visibility)GetValue(ToolLabelVisibilityProperty); }
			set { SetValue(ToolLabelVisibilityProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="PopupStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PopupStyleProperty =
			DependencyPropertyEx.Register<C1ToolStrip, Style>(nameof(PopupStyle), null, null, (c, o, n) => c.OnPopupStyleChanged());

		/// <summary>
		/// The style of the popups of the drop-down and select tools.
		/// </summary>
		public Style PopupStyle
		{
			get { return (Style)GetValue(PopupStyleProperty); }
			set { SetValue(PopupStyleProperty, value); }
		}

	}
}
