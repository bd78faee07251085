/*
 * Makes an InfoAWindow the owner of this view's behavior: loading registers the control's root
 * grid with that window, shows its combo box and shares its infoA data, while each button click is
 * passed unchanged to the window's matching handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prisarix
{
    /// <summary>
    /// InfoANormalUC.xaml の相互作用ロジック
    /// </summary>
    public partial class InfoANormalUC : UserControl
    {
        public InfoANormalUC()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow returns null when the control has no window, and the cast throws
            // for any window type but InfoAWindow.
            var parentWindow = (InfoAWindow)Window.GetWindow(this);
            parentWindow.tgtGrid = this.rootGridNormalUC;

            // Runs after tgtGrid is set; the next line makes the local infoAViewSource read the
            // window's source object.
            parentWindow.ShowCombobox();
            ((System.Windows.Data.CollectionViewSource)this.Resources["infoAViewSource"]).Source = ((InfoAWindow)Window.GetWindow(this)).infoAViewSource.Source;
        }
        private void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (InfoAWindow)Window.GetWindow(this);
            parentWindow.ToggleLock_Click(sender, e);
        }

        private void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (InfoAWindow)Window.GetWindow(this);
            parentWindow.閉じるButton_Click(sender, e);
        }

        private void 削除Button_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (InfoAWindow)Window.GetWindow(this);
            parentWindow.削除Button_Click(sender, e);
        }

        private void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (InfoAWindow)Window.GetWindow(this);
            parentWindow.登録Button_Click(sender, e);
        }
    }
}
