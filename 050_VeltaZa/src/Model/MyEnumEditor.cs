/*
 * Replaces the base enum editor's choices with two fixed key/label pairs, showing the label and
 * writing the key to the edited member.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using C1.WPF;
using C1.WPF.Extended;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using C1.WPF.Extended.PropertyGrid;

namespace VeltaZa.Model
{
    public class MyEnumEditor : EnumEditor
    {
        public override ITypeEditorControl Create()
        {
            return new MyEnumEditor();
        }

        public override void Attach(PropertyAttribute property)
        {
            // The list is rebuilt on each Attach and holds only these two entries, whatever
            // members the bound enum has.
            LoadValues();
            DisplayMemberPath = "Value";
            SelectedValuePath = "Key";

            Binding b = new Binding(property.MemberName);
            b.Source = property.SelectedObject;
            SetBinding(SelectedValueProperty, b);
        }

        void LoadValues()
        {
            var dict = new List<KeyValuePair<string, string>>();
            dict.Add(new KeyValuePair<string, string>("LeftTop", "左上"));
            dict.Add(new KeyValuePair<string, string>("LeftBottom", "左下"));

            ItemsSource = dict;
        }
    }
}
