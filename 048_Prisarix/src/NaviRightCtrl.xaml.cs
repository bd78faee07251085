/*
 * Code-behind for the right-hand navigation control, holding handlers for switching user and
 * adding a new record.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prisarix
{
	public partial class NaviRightCtrl : UserControl
	{

		public NaviRightCtrl()
		{
			this.InitializeComponent();

		}

		private void ChangeUserButton_Click(object sender, RoutedEventArgs e)
		{
		}


		private void btnNewRecord_Click(object sender, RoutedEventArgs e)
		{
			// Compares the title of the hosting window with the literal "GroupDetail", so changing
			// that window's title changes which branch runs.
			if (Window.GetWindow(this).Title == "GroupDetail")
			{
			}
		}


	}
}
