// Stand-in for the member of C1.WPF.DateTimeEditors' date picker that the property grid's date
// editor uses besides those in DateTimeEditors.cs: its date-changed event as a selection-changed
// handler (WPF's date picker raises it as an EventHandler).
using System;
using System.Windows.Controls;

namespace C1.WPF.DateTimeEditors
{
    public partial class C1DatePicker
    {
        public new event SelectionChangedEventHandler SelectedDateChanged
        {
            add { base.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(value); }
            remove { base.SelectedDateChanged -= new EventHandler<SelectionChangedEventArgs>(value); }
        }
    }
}
