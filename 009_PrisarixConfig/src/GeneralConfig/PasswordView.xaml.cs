/*
 * Dialog for entering the secret key that shares the settings view model. Confirm writes the text
 * box value straight into the model's UserSetting and closes the dialog, while Cancel closes it
 * without writing anything.
 */
using System.Windows;

namespace Prisarix.Config.GeneralConfig
{
	/// <summary>
	/// PasswordView.xaml の相互作用ロジック
	/// </summary>
	public partial class PasswordView : System.Windows.Window
	{
		private readonly GeneralConfigViewModel vm;

		public PasswordView(GeneralConfigViewModel viewModel)
		{
			InitializeComponent();
			vm = viewModel;

			this.Tag = vm.Model.DialogService.WindowGuid;
			this.DataContext = vm;
		}
		private void ConfirmButton_Click(object sender, RoutedEventArgs e)
		{
			vm.Model.UserSetting.JPAPISecretKey = KeyTextBox.Text;
			this.Close();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
