/*
 * Provides two pieces for a property grid. The first is a drop-down editor that offers a fixed
 * list of strings for any string property and reports each selection through ValueChanged. The
 * second is an Image whose size and position can be set in millimetres and whose stretching is
 * chosen by name. The drop-down's list is passed in once and handed to every editor that Create
 * clones from it; Attach binds the chosen item two-way to the edited member, and Detach stops the
 * change notifications. FlexImage converts every millimetre value through TwipsUtils at the
 * current screen density, reading and writing the element's own Width, Height and InkCanvas
 * position.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.ComponentModel;
using C1.WPF.Extended;
using C1.WPF.Extended.PropertyGrid;
using C1.WPF;

namespace VeltaZa.Model
{
    public class CustomEditor : C1ComboBox, ITypeEditorControl
    {
        /// <summary>
        /// Set by Attach and read by the selection handler to name the changed member; null until
        /// Attach runs.
        /// </summary>
        internal PropertyAttribute _selectedProperty;
        private List<string> _itemsSource;
        public event PropertyChangedEventHandler ValueChanged;

        public CustomEditor(List<string> itemsSource)
        {
            // The list is kept by reference, so later changes the caller makes to it show in
            // editors attached afterwards.
            _itemsSource = itemsSource;
        }

        public ITypeEditorControl Create()
        {
            // Clones share the same list instance rather than a copy.
            return new CustomEditor(_itemsSource);
        }

        public void Attach(PropertyAttribute property)
        {
            _selectedProperty = property;
            ItemsSource = _itemsSource;
            // Subscribed before the binding is set, so the value pushed in by the binding can
            // already raise ValueChanged.
            SelectedItemChanged += CustomEditor_SelectedItemChanged;
            Binding b = new Binding(_selectedProperty.MemberName);
            b.Mode = BindingMode.TwoWay;
            b.Source = property.SelectedObject;
            SetBinding(SelectedItemProperty, b);
        }

        public void Detach(PropertyAttribute property)
        {
            // Only the event is removed; the SelectedItem binding set in Attach stays on the
            // control.
            SelectedItemChanged -= CustomEditor_SelectedItemChanged;
        }

        public bool Supports(PropertyAttribute Property)
        {
            // Any string property is claimed, whatever values it can hold; the editor still offers
            // only the list's entries.
            return Property.PropertyInfo.PropertyType == typeof(string);
        }

        void CustomEditor_SelectedItemChanged(object sender, C1.WPF.PropertyChangedEventArgs<object> e)
        {

            if (this.ValueChanged != null)
            {
                // Reports the member name, not the new value; listeners read the value from the
                // bound object or the control.
                this.ValueChanged(this, new PropertyChangedEventArgs(_selectedProperty.MemberName));
            }
        }
    }

    /// <summary>
    /// スケール機能を加えたイメージ
    /// </summary>
    public class FlexImage : Image
    {
        private string _pictureScale;
        private double _topMM = 0;
        private double _leftMM = 0;
        private double _heightMMr = 0;
        private double _widthMMr = 0;
        /// <summary>
        /// An unknown name is stored but leaves Stretch as it was; "クリップ" and "印刷しない" both map to
        /// no stretching.
        /// </summary>
        public string PictureScale
        {
            get { return this._pictureScale; }
            set
            {
                this._pictureScale = value;
                switch (_pictureScale)
                {
                    case "クリップ":
                        this.Stretch = System.Windows.Media.Stretch.None;
                        break;
                    case "ストレッチ":
                        this.Stretch = System.Windows.Media.Stretch.Fill;
                        break;
                    case "スケール":
                        this.Stretch = System.Windows.Media.Stretch.Uniform;
                        break;
                    case "印刷しない":
                        this.Stretch = System.Windows.Media.Stretch.None;
                        break;
                }
            }
        }

        /// <summary>
        /// Position is stored as the InkCanvas attached Top, so it only places the image when its
        /// parent is an InkCanvas.
        /// </summary>
        public double TopMM
        {
            get
            {
                return TwipsUtils.PixelTomm(System.Windows.Controls.InkCanvas.GetTop(this), MeasureDirection.Vertical);
            }
            set
            {
                System.Windows.Controls.InkCanvas.SetTop(this, TwipsUtils.mmToPixel(value, MeasureDirection.Vertical));
            }
        }
        public double LeftMM
        {
            get
            {
                return TwipsUtils.PixelTomm(System.Windows.Controls.InkCanvas.GetLeft(this), MeasureDirection.Horizontal);
            }
            set
            {
                System.Windows.Controls.InkCanvas.SetLeft(this, TwipsUtils.mmToPixel(value, MeasureDirection.Horizontal));
            }
        }
        public double HeightMM
        {
            get
            {
                // Height is NaN until a height is set, so the result is also NaN then.
                return TwipsUtils.PixelTomm(this.Height, MeasureDirection.Vertical);
            }
            set
            {
                // At 96 pixels per inch, 25.4 mm gives 25.4/10*96/2.54 = 96 pixels.
                this.Height = TwipsUtils.mmToPixel(value, MeasureDirection.Vertical);
            }
        }
        public double WidthMM
        {
            get
            {
                return TwipsUtils.PixelTomm(this.Width, MeasureDirection.Horizontal);
            }
            set
            {
                this.Width = TwipsUtils.mmToPixel(value, MeasureDirection.Horizontal);
            }
        }
    }
}
