/*
 * Code-behind for a user control hosted in an InfoBWindow. On load it gives the window its root
 * grid, asks it to show its comboboxes, and points this control's infoBViewSource resource at the
 * window's own source so both show the same data. Each button handler forwards its click, with the
 * original sender and args, to the window's handler of the same name. Every call resolves the
 * window with Window.GetWindow and casts it, so the control depends on being inside an
 * InfoBWindow.
 */
namespace Prisarix
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// InfoBNormalUC.xaml の相互作用ロジック
    /// </summary>
    public partial class InfoBNormalUC : UserControl
    {
        public InfoBNormalUC()
        {
            InitializeComponent();
        }

        /**
         * ロード
         */
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((InfoBWindow)Window.GetWindow(this)).tgtGrid = rootGridNormalUC;
            ((InfoBWindow)Window.GetWindow(this)).ShowCombobox();
            ((System.Windows.Data.CollectionViewSource)(this.Resources["infoBViewSource"])).Source = ((InfoBWindow)Window.GetWindow(this)).infoBViewSource.Source;
        }

        private void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            ((InfoBWindow)Window.GetWindow(this)).ToggleLock_Click(sender, e);
        }

        private void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            ((InfoBWindow)Window.GetWindow(this)).閉じるButton_Click(sender, e);
        }

        private void 削除Button_Click(object sender, RoutedEventArgs e)
        {
            ((InfoBWindow)Window.GetWindow(this)).削除Button_Click(sender, e);
        }

        private void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            ((InfoBWindow)Window.GetWindow(this)).登録Button_Click(sender, e);
        }

    }
}
