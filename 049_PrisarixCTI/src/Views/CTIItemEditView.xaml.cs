using Prisarix.CTI.ViewModels;
using System.Windows.Controls;

namespace Prisarix.CTI.Views
{
    /// <summary>
    /// CTIItemEditView.xaml の相互作用ロジック
    /// </summary>
    public partial class CTIItemEditView : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML, including the connection-type panels.
        /// </summary>
        public CTIItemEditView()
        {
            InitializeComponent();
        }

        public CTIItemEditView(CTIItemEditViewModel viewModel) : this()
        {
            DataContext = viewModel;
        }

        /// <summary>
        /// Releases the view model when the main window closes.
        /// </summary>
        public void ExeDispose()
        {
            DataContext = null;
        }
    }
}
