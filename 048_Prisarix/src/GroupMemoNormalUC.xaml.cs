/*
 * Lets a GroupMemoWindow host this view and do its work: on load the control hands the window its
 * root grid and links its data source, and each button handler passes its click, with the same
 * sender and arguments, to the window's handler of the same name.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prisarix
{
    /// <summary>
    /// GroupMemoNormalUC.xaml の相互作用ロジック
    /// </summary>
    public partial class GroupMemoNormalUC : UserControl
    {
        public GroupMemoNormalUC()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The direct cast throws if this control sits in any window but a GroupMemoWindow.
            var parentWindow = (GroupMemoWindow)Window.GetWindow(this);

            // The grid is handed over before ShowCombobox runs; then the local view source reuses
            // the window's source object.
            parentWindow.tgtGrid = this.rootGridNormalUC;
            parentWindow.ShowCombobox();
            ((System.Windows.Data.CollectionViewSource)this.Resources["groupMemoViewSource"]).Source = ((GroupMemoWindow)Window.GetWindow(this)).groupMemoViewSource.Source;
        }
        private void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (GroupMemoWindow)Window.GetWindow(this);
            parentWindow.ToggleLock_Click(sender, e);
        }

        private void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (GroupMemoWindow)Window.GetWindow(this);
            parentWindow.閉じるButton_Click(sender, e);
        }

        private void 削除Button_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (GroupMemoWindow)Window.GetWindow(this);
            parentWindow.削除Button_Click(sender, e);
        }

        private void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            var parentWindow = (GroupMemoWindow)Window.GetWindow(this);
            parentWindow.登録Button_Click(sender, e);
        }
    }
}
