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

    }
}
