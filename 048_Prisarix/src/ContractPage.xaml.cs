/*
 * Shows the contract text from an embedded resource. Agreeing saves HasOpendFirst3 as true and
 * moves to the license input page; declining saves it as false and shuts the application down.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix
{
	public partial class ContractPage : Page
	{
		//静的フィールド
		static LicenseInputPage LicenseInputPage;

		//コンストラクタ
		public ContractPage()
		{
			this.InitializeComponent();
		}

		// 同意ボタン
		private void 同意Btn_Click(object sender, RoutedEventArgs e)
		{
			//契約書の同意を行わせる
			Properties.Settings.Default.HasOpendFirst3 = true;
			// Saved before navigating, so the agreement is stored even if the application closes
			// afterwards.
			Properties.Settings.Default.Save();

			//画面を遷移する
			if (LicenseInputPage == null)
			{
				// The field is static, so every ContractPage reuses one LicenseInputPage instance.
				LicenseInputPage = new LicenseInputPage();
			}
			this.NavigationService.Navigate(LicenseInputPage);
		}

		//非同意ボタンに関するメソッド -------------------------------------------------
		private void 同意しない_Click(object sender, RoutedEventArgs e)
		{
			Properties.Settings.Default.HasOpendFirst3 = false;
			Properties.Settings.Default.Save();

			//ソフトを終了する
			Application.Current.Shutdown();
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			// A missing resource name makes GetManifestResourceStream return null.
			var stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Prisarix.Resources.Contract.txt"), Encoding.UTF8);
			this.契約書TextBox.Text = stream.ReadToEnd().ToString();
		}
	}
}
