/*
 * Shows the general settings window for a GeneralConfigViewModel. The constructor binds the view
 * model, registers a bring-to-front callback on the model and selects the first navigation item.
 * The window stays hidden until Loaded centres and sizes it on its screen. Closing forwards to the
 * view model, and Closed disposes the window, which clears the callback and disposes the view
 * model.
 */
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Prisarix.Utility;

namespace Prisarix.Config.GeneralConfig
{
	/// <summary>
	/// GeneralConfigView.xaml の相互作用ロジック
	/// </summary>
	public partial class GeneralConfigView : System.Windows.Window, IDisposable
	{
		private readonly GeneralConfigViewModel vm;

		public GeneralConfigView(GeneralConfigViewModel viewModel)
		{
			InitializeComponent();
			vm = viewModel;

			this.Tag = vm.Model.DialogService.WindowGuid;
			this.DataContext = vm;
			// ??= keeps a callback the model already holds and only fills a null one.
			vm.Model.SetWindowTopAction ??= () =>
			{
				SetPropertyWindowTop();
			};
			// This needs at least one item in the navigation list, and Help in the view model
			// reads this selection's Name.
			vm.SelectedNaviItem.Value = (ListBoxItem)NavigationListBox.Items[0];
			// The window is made visible only in Window_Loaded, after it is centred, so it never
			// appears at its unadjusted position.
			this.Visibility = Visibility.Collapsed;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			var screen = WindowsUtils.GetScreenOfWindow(this);
			WindowsUtils.SetWindowCenterAndModifySize(this, screen);
			this.Visibility = Visibility.Visible;
		}
		private void ShowSecretKeyDialogCommand(object sender, RoutedEventArgs e)
		{
			var view = new PasswordView(vm)
			{
				Owner = this
			};
			view.ShowDialog();
		}
		private void SetPropertyWindowTop()
		{
			//Effort for top of window.
			this.Topmost = true;
			this.Topmost = false;
		}
		private void ButtonClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			vm.Closing();
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			Dispose();
		}

		#region IDisposable Support
		private bool disposedValue = false;

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					// Clearing the callback stops the model from calling into this closed window.
					vm.Model.SetWindowTopAction = null;
					vm.Dispose();
					this.DataContext = null;
				}
				disposedValue = true;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
