// Stand-in for C1.WPF.Grid's Column, which no file of the grid parts holds: the column of an older
// grid as the application's report view declares it in XAML, joined to GridColumn. Its binding is
// a data binding whose path becomes the column's binding path, and its cell content template is
// the column's cell template.
using System.Windows;
using System.Windows.Data;

namespace C1.WPF.Grid
{
    public class Column : GridColumn
    {
        private BindingBase _binding;

        public new BindingBase Binding
        {
            get { return _binding; }
            set
            {
                _binding = value;
                base.Binding = (value as System.Windows.Data.Binding)?.Path?.Path;
            }
        }

        public DataTemplate CellContentTemplate
        {
            get { return CellTemplate; }
            set { CellTemplate = value; }
        }
    }
}
