/*
 * Page where the user enters a license key and can move on to the industry-type page. The key is
 * stripped of line breaks, accepted only if LicenseConfirm can decrypt it, then saved, and the
 * result is shown in commentTextBlock.
 */
using Prisarix.Validation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Prisarix
{
    /// <summary>
    /// LicenseInputPage.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseInputPage : Page
    {
        /// <summary>
        /// Static, so one SelectIndustryTypePage is created on first use and reused by every
        /// LicenseInputPage, keeping its state across navigations.
        /// </summary>
        static SelectIndustryTypePage selectIndustryTypePage;

        public LicenseInputPage()
        {
            InitializeComponent();
        }

        private void 次へBtn_Click(object sender, RoutedEventArgs e)
        {
            if (selectIndustryTypePage == null) { selectIndustryTypePage = new SelectIndustryTypePage(); }
            this.NavigationService.Navigate(selectIndustryTypePage);
        }

        private void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            var ライセンスキー = ライセンスTextBox.Text;
            // Removing line breaks lets a key pasted across several lines be checked as one
            // string.
            ライセンスキー = ライセンスキー.Replace("\r", "").Replace("\n", "");

            //なにも入力されていなかったら終了
            if (ライセンスキー == "") { return; }

            var confirm = new LicenseConfirm();
            //デコードできなかったらメッセージを表示して終了
            if(confirm.LicenseDecrypt(ライセンスキー) == null)
            {
                this.commentTextBlock.Text = "ライセンスキーが間違っているようです。登録できませんでした。";
                return;
            }

            //デコードできたら保存する
            confirm.SaveLicense(ライセンスキー);
            this.commentTextBlock.Text = "登録できました。";
        }
    }
}
