/*
 * Code-behind for a navigation user control; the constructor loads its XAML layout and hooks up
 * the menu and home button click handlers.
 */
using System.Windows;
using System.Windows.Controls;



namespace Prisarix
{
	public partial class NaviCtrl : UserControl
	{
		public NaviCtrl()
		{
			this.InitializeComponent();

		}

		private void MenuItem_Click(object sender, RoutedEventArgs e)
		{
		}

		private void btnHome_Click(object sender, RoutedEventArgs e)
		{
		}
	}
}
