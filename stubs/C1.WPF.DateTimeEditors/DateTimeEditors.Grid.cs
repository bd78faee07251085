// Stand-in for the members of C1.WPF.DateTimeEditors' editors that the grid's date-time column
// uses besides those in DateTimeEditors.cs: the date picker's corner radius and the style of its
// drop-down (both kept; WPF's date picker draws itself and its calendar its own way), and the time
// editor's taking of the typed text as its value.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.DateTimeEditors
{
    public partial class C1DatePicker
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1DatePicker, CornerRadius>(nameof(CornerRadius), new CornerRadius());

        public static readonly DependencyProperty PopupStyleProperty = DependencyPropertyEx.Register<C1DatePicker, Style>(nameof(PopupStyle), null);

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }
    }

    public partial class C1TimeEditor
    {
        /// <summary>
        /// Takes the text typed so far as the value.
        /// </summary>
        public void FinalizeEditing()
        {
            ReadText();
        }
    }
}
