/*
 * Supplies a property-grid editor for Color properties. It is a hex color text box bound two-way
 * to the edited object's property. When the box gains focus, it opens a modal window holding a
 * spectrum picker bound to the same property. Attach must run before focus can arrive, because the
 * focus handler reuses the binding path and the owner object that Attach stored. The picker's
 * binding writes back only when OK is clicked, so Cancel leaves the owner's value as it was. Item
 * is a plain pair of a color and a name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF;
using C1.WPF.Extended;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Controls.Primitives;

namespace VeltaZa.Model
{
    public class Item
    {
        public Color Col { get; set; }

        public string Name { get; set; }
    }
    public class CustomColorEditor : C1HexColorBox, ITypeEditorControl
    {
        // the item that owns the property we're editing
        object item;

        /// <summary>
        /// Claims only Color properties.
        /// </summary>
        bool C1.WPF.Extended.ITypeEditorControl.Supports(C1.WPF.Extended.PropertyAttribute Property)
        {
            // An exact type match, so a nullable Color property is not claimed.
            return Property.PropertyInfo.PropertyType == typeof(System.Windows.Media.Color);
        }

        ITypeEditorControl ITypeEditorControl.Create()
        {
            // Each call yields a fresh editor with no owner; it only works once Attach has given
            // it one.
            return new CustomColorEditor();
        }
        /// <summary>
        /// The cast to MemberAttribute throws if the grid hands over any other kind of
        /// PropertyAttribute.
        /// </summary>
        void ITypeEditorControl.Attach(C1.WPF.Extended.PropertyAttribute property)
        {
            // keep track of the owner of the property
            item = ((MemberAttribute)property).SelectedObject;
            // Every focus of the box, not just the first, builds and shows a new modal window.
            this.GotFocus += CustomColorEditor_GotFocus;

            // add a binding so the editor is notified of changes
            // made to the owner as it changes (i.e. the user selects
            // a new object of different type).
            var b = new Binding(property.PropertyInfo.Name);
            b.Mode = BindingMode.TwoWay;
            b.Source = item;
            // ValidatesOnExceptions turns an exception thrown by the owner's setter into a
            // validation error on the box instead of letting it propagate.
            b.ValidatesOnExceptions = true;
            SetBinding(C1HexColorBox.ColorProperty, b);

        }

        private void CustomColorEditor_GotFocus(object sender, RoutedEventArgs e)
        {
            var wnd = new C1Window();
            var pic = new C1SpectrumColorPicker();
            // Reads the path from the box's own binding, so this throws if Attach has not yet
            // bound ColorProperty.
            var b = new Binding(GetBindingExpression(C1HexColorBox.ColorProperty).ParentBinding.Path.Path);
            b.Mode = BindingMode.TwoWay;
            b.Source = item;
            b.ValidatesOnExceptions = true;
            // With Explicit, moves in the picker stay in the picker; the owner only sees a new
            // color when OK calls UpdateSource below.
            b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            pic.SetBinding(C1SpectrumColorPicker.ColorProperty, b);
            pic.Height = 200;
            var grid = new System.Windows.Controls.Grid();
            // Row 0 takes the picker and row 1 the OK/Cancel buttons.
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = new GridLength(100) });
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = new GridLength(50) });
            grid.Children.Add(pic);
            System.Windows.Controls.Grid.SetRow(pic, 0);
            grid.ShowGridLines = true;

            var panel = new StackPanel();
            panel.Orientation = System.Windows.Controls.Orientation.Horizontal;
            Button ok = new Button() { Content = "OK", Margin = new Thickness() { Left = 0, Top = 0, Right = 5, Bottom = 0 } };
            ok.Click += (s, e1) =>
            {
                // Pushes the picked color into the owner before closing; without this line OK
                // would behave like Cancel.
                pic.GetBindingExpression(C1SpectrumColorPicker.ColorProperty).UpdateSource();
                wnd.Close();
            };
            Button cancel = new Button() { Content = "Cancel", Margin = new Thickness() { Left = 5, Top = 0, Right = 0, Bottom = 0 } };
            cancel.Click += (s1, e2) =>
            {
                // Closing without UpdateSource discards the picked color.
                wnd.Close();
            };
            panel.Children.Add(ok);
            panel.Children.Add(cancel);
            panel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            panel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            grid.Children.Add(panel);

            System.Windows.Controls.Grid.SetRow(panel, 1);
            wnd.Content = grid;
            wnd.Width = 200;
            wnd.Height = 200;
            wnd.CenterOnScreen();
            wnd.ShowModal();
        }

        void ITypeEditorControl.Detach(C1.WPF.Extended.PropertyAttribute property)
        {
        }
        public event PropertyChangedEventHandler ValueChanged;
    }
}
