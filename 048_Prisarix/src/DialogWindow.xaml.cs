/*
 * A plain window whose constructor only loads its XAML-defined content.
 */
using System.Windows;

namespace Prisarix
{

    public partial class DialogWindow : Window
    {
        public DialogWindow()
        {
            InitializeComponent();
        }
    }
}
