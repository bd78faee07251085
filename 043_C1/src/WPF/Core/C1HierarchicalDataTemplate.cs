/*
 * Extends DataTemplate with ItemsSource and ItemTemplate slots for hierarchical data. Each slot
 * raises PropertyChanged when a different value is assigned. The event is reachable only through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Runtime.CompilerServices;

namespace C1.WPF.Core
{
    public class C1HierarchicalDataTemplate : DataTemplate, INotifyPropertyChanged
    {
        private Binding _itemsSource;
        public Binding ItemsSource
        {
            get { return _itemsSource; }
            // The != test here is a reference comparison, so reassigning the same Binding instance
            // raises nothing.
            set { if (_itemsSource != value) { _itemsSource = value; OnPropertyChanged(nameof(ItemsSource)); } }
        }

        private DataTemplate _itemTemplate;
        public DataTemplate ItemTemplate
        {
            get { return _itemTemplate; }
            set { if (_itemTemplate!=value) { _itemTemplate = value; OnPropertyChanged(nameof(ItemTemplate)); } }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// This explicit implementation forwards to the private event, so subscribers must go
        /// through the INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                PropertyChanged += value;
            }

            remove
            {
                PropertyChanged -= value;
            }
        }
        private event PropertyChangedEventHandler PropertyChanged;
    }
}
