/*
 * Code-behind for the allocation dialog user control; the constructor only loads its XAML-defined
 * content through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Prisarix.Import
{
    /// <summary>
    /// AllocationDialog.xaml の相互作用ロジック
    /// </summary>
    [SuppressMessage("Style", "IDE1006:命名スタイル", Justification = "<保留中>")]
    public partial class AllocationDialog : UserControl
    {
        public AllocationDialog()
        {
            this.InitializeComponent();
        }
    }
}
