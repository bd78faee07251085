/*
 * Property-grid editor that shows a font list in a combo box and binds its selection two-way to
 * the edited object's property. Attach stores its change handler in the combo box Tag so that
 * Detach can remove that same delegate, so Attach must run first on a given box.
 */
using C1.WPF.Input;
using C1.WPF.PropertyGrid;
using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace VeltaZa
{
	public class FontEditor : BaseEditor<string, C1.WPF.Input.C1ComboBox>
	{
		List<FontFamily> _itemsSource;

		public FontEditor(List<FontFamily> itemsSource)
		{
			_itemsSource = itemsSource;
		}

		public override C1ComboBox Create(C1PropertyGrid parent)
		{
			var comboBox = new C1ComboBox();
			comboBox.ItemsSource = _itemsSource;

			base.ApplyEditorStyleProperties(parent, comboBox);
			return comboBox;
		}

		public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
		{
			string s = group.GetValue<string>();
			comboBox.SelectedItem = s;


			_ = (group.Properties[0].SelectedObject as FlexTextBox).FontFamily.Source;

			// The binding targets the group's first property on its selected object and replaces
			// the SelectedItem just set from the group value.
			var comboBoxBinding = new Binding(group.Properties[0].MemberName);
			comboBoxBinding.Mode = BindingMode.TwoWay;
			comboBoxBinding.Source = group.Properties[0].SelectedObject;

			comboBox.SetBinding(C1ComboBox.SelectedItemProperty, comboBoxBinding);

			EventHandler<PropertyChangedEventArgs<object>> h = (s, e) =>
			{
				valueChanged?.Invoke(comboBox, comboBox.SelectedItem);
			};

			comboBox.SelectedItemChanged += h;
			comboBox.Tag = h;

		}

		public override void Detach(C1ComboBox comboBox, PropertyGroup group)
		{
			var h = comboBox.Tag as EventHandler<PropertyChangedEventArgs<object>>;
			comboBox.SelectedItemChanged -= h;

			// A OneWay binding with no source replaces the TwoWay one, so the box stops writing to
			// the previous object.
			BindingOperations.SetBinding(comboBox, C1ComboBox.SelectedItemProperty, new Binding { Mode = BindingMode.OneWay });
		}
	}
}
