using Prisarix.CTI.ViewModels;
using System.Windows.Controls;

namespace Prisarix.CTI.Views
{
    /// <summary>
    /// ReceiverEditView.xaml の相互作用ロジック
    /// </summary>
    public partial class ReceiverEditView : UserControl
    {
        public ReceiverEditView()
        {
            // Builds the receiving-number settings panel declared in the XAML.
            InitializeComponent();
        }

        public ReceiverEditView(ReceiverEditViewModel viewModel) : this()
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
