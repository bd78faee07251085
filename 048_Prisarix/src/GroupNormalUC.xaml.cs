/*
 * Code-behind for a WPF user control that edits a group's contact and address fields inside a
 * GroupDetail host. On load it walks up the visual tree to find that host, gives it the root grid,
 * asks it to show its comboboxes, and keeps a reference that the mail handler later uses to read
 * the current group. Handlers look up text boxes by name with FindName and pass their text to
 * Utils helpers to open links, compose mail, fill the address from a postal code or the reverse,
 * and open a map. Values written into text boxes are pushed to their bound source at once with
 * UpdateSource.
 */
namespace Prisarix
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Diagnostics;
    using Prisarix.Utilities;
    using Prisarix.CategorySelector;
    using Prisarix.PostalCode;
    using Microsoft.International.Windows.Controls;
    using CSharp.Japanese.Kanaxs;

    /// <summary>
    /// GroupNormalUC.xaml の相互作用ロジック
    /// </summary>
    public partial class GroupNormalUC : UserControl
    {
        public GroupDetail parenetPage;

        /**
          * コンストラクタ
          */
        public GroupNormalUC()
        {
            InitializeComponent();
        }

        /**
          * ロード
          */
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Starts from the direct visual parent and returns early when the control is not yet
            // part of a visual tree.
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            if (parent == null) return;
            // Climbs ancestors until a GroupDetail is reached; tgtGrid is set before ShowCombobox
            // is called, and parenetPage is assigned last.
            while (parent != null && !(parent is GroupDetail))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            ((GroupDetail)parent).tgtGrid = rootGridGroupUC;
            ((GroupDetail)(parent)).ShowCombobox();
            // メールを送るBtn_Click reads CurrentGrp through this field, so it relies on Loaded having
            // already run.
            this.parenetPage = (GroupDetail)parent;
        }

        /**
          * URLを開く
          */
        public void URLを開くBtn_Click(object sender, RoutedEventArgs e)
        {
            // FindName resolves the element by its x:Name within this control's name scope.
            TextBox txtBox = this.FindName("urlTextBox") as TextBox;
            Utils.URLを開く(txtBox.Text);
        }

        /**
          * メールを送る
          */
        public void メールを送るBtn_Click(object sender, RoutedEventArgs e)
        {
            TextBox txtBoxEmail = this.FindName("emailTextBox") as TextBox;
            // Out targets for Utils.Get印刷住所宛名; only 県市区住所 is used afterwards.
            string happy = "";
            string 郵便番号１４桁 = "";
            string 県市区住所 = "";
            var grp = parenetPage.CurrentGrp;
            char em_space = '\u2003';
            char en_space = '\u2002';
            string em_space_string = em_space.ToString();
            string en_space_string = en_space.ToString();

            Utils.Get印刷住所宛名(grp, out happy, out 県市区住所, out 郵便番号１４桁);
            県市区住所 = 県市区住所.Replace(em_space_string, " ");
            県市区住所 = 県市区住所.Replace(en_space_string, " ");
            県市区住所 = 県市区住所.Replace("\r\n", " ");
            Utils.メールを送る(txtBoxEmail.Text, 県市区住所);
        }

        /**
          * SNSを開く
          */
        public void SNSを開くBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same path as the URL button, but reads the SNS text box.
            TextBox txtBox = this.FindName("snsTextBox") as TextBox;
            Utils.URLを開く(txtBox.Text);
        }

        /**
          * 住所取得
          */
        public void 住所取得Btn_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from the lookup or its dialog is shown with the full ex.ToString()
            // instead of leaving the click handler.
            try
            {
                PrePostalCode処理();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 郵便番号前処理
        /// </summary>
        private void PrePostalCode処理()
        {
            TextBox txtPostal = this.FindName("郵便番号TextBox") as TextBox;
            TextBox txtState = this.FindName("都道府県TextBox") as TextBox;

            // Only the postal-code and prefecture boxes decide the path: postal only leads to an
            // address lookup, prefecture only to a postal lookup, both to the choice dialog, and
            // with both empty nothing happens, even if the city or address boxes hold text.
            if ((txtPostal.Text != "") && (txtState.Text == ""))
            {
                // 郵便番号が存在する場合
                PostalCodeToAddress();
            }
            else if ((txtPostal.Text == "") && (txtState.Text != ""))
            {
                // 住所が存在する場合
                AddressToPostalCode();
            }
            else if ((txtPostal.Text != "") && (txtState.Text != ""))
            {
                // 両方存在する場合
                OpenPostalCodeView();
            }
        }

        /**
         * 郵便番号から住所を取得
         */
        private void PostalCodeToAddress()
        {
            TextBox txtBox = this.FindName("郵便番号TextBox") as TextBox;
            List<string> address = Utils.住所取得(txtBox.Text);
            SetAddressToField(address);
        }

        /**
         * 住所を各欄にいれる
         */
        private void SetAddressToField(List<string> address)
        {
            // A null list, or one whose first three entries are all empty, leaves the fields
            // untouched, so a failed lookup does not wipe existing input; a list with fewer than
            // three entries throws here, and the calling handlers catch that and show it in a
            // dialog.
            if (address == null) return; // 万が一、設定する住所情報がnullの場合
            if (string.IsNullOrEmpty(address[0]) && string.IsNullOrEmpty(address[1]) &&
                string.IsNullOrEmpty(address[2])) return; // 設定する住所情報が空の場合

            // 都道府県
            TextBox txtBoxPref = this.FindName("都道府県TextBox") as TextBox;
            txtBoxPref.Text = address[0];
            // UpdateSource writes the new text to the bound property immediately rather than
            // waiting for the binding's own update trigger.
            txtBoxPref.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            // 市区
            TextBox txtBoxCity = this.FindName("市区町村TextBox") as TextBox;
            txtBoxCity.Text = address[1];
            txtBoxCity.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            // 住所１
            TextBox txtBoxAddr = this.FindName("住所1TextBox") as TextBox;
            txtBoxAddr.Text = address[2];
            txtBoxAddr.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /**
         * 住所から郵便番号を取得
         */
        private void AddressToPostalCode()
        {
            TextBox txtBoxPref = this.FindName("都道府県TextBox") as TextBox;
            TextBox txtBoxCity = this.FindName("市区町村TextBox") as TextBox;
            TextBox txtBoxAddr1 = this.FindName("住所1TextBox") as TextBox;
            TextBox txtBoxAddr2 = this.FindName("住所2TextBox") as TextBox;
            string address = txtBoxPref.Text + txtBoxCity.Text + txtBoxAddr1.Text + txtBoxAddr2.Text;
            String postalCode = Utils.郵便番号取得(address);
            SetPostalCodeToFiled(postalCode);
        }

        /**
         * 郵便番号を設定する
         */
        private void SetPostalCodeToFiled(string postalCode)
        {
            // A null or empty result keeps whatever postal code is already shown.
            if (string.IsNullOrEmpty(postalCode)) return;
            TextBox txtBox = this.FindName("郵便番号TextBox") as TextBox;
            txtBox.Text = postalCode;
            txtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /**
          * 郵便番号ビューのオープン。
          */
        private void OpenPostalCodeView()
        {
            // データ
            TextBox txtBoxPostal = this.FindName("郵便番号TextBox") as TextBox;
            TextBox txtBoxPref = this.FindName("都道府県TextBox") as TextBox;
            TextBox txtBoxCity = this.FindName("市区町村TextBox") as TextBox;
            TextBox txtBoxAddr1 = this.FindName("住所1TextBox") as TextBox;
            TextBox txtBoxAddr2 = this.FindName("住所2TextBox") as TextBox;
            // Built the same way as in AddressToPostalCode and passed to the dialog together with
            // the current postal code.
            string address = txtBoxPref.Text + txtBoxCity.Text + txtBoxAddr1.Text + txtBoxAddr2.Text;

            // 編集ダイアログを呼び出す
            ResultPostal resultPostal = Utils.郵便番号または住所(txtBoxPostal.Text, address);
            // A null result means the dialog was not confirmed and nothing changes; otherwise
            // SelectedPostalType picks which fields are written back.
            if (resultPostal != null)
            {
                // OK押下の場合

                if (resultPostal.SelectedPostalType == SelectedPostalType.AddressToPostalCode)
                {
                    // 住所->郵便番号取得

                    // 郵便番号を設定
                    SetPostalCodeToFiled(resultPostal.SelectedPostalCode);
                }
                else
                {
                    // 郵便番号->住所取得

                    // 住所を設定
                    SetAddressToField(resultPostal.SelectedAddress);
                }
            }
        }

        /**
         * 地図
         */
        public void 地図Btn_Click(object sender, RoutedEventArgs e)
        {
            TextBox txtBoxPref = this.FindName("都道府県TextBox") as TextBox;
            TextBox txtBoxCity = this.FindName("市区町村TextBox") as TextBox;
            TextBox txtBoxAddr1 = this.FindName("住所1TextBox") as TextBox;
            TextBox txtBoxAddr2 = this.FindName("住所2TextBox") as TextBox;
            // The joined address is appended directly to the configured 地図URL, so that setting
            // must end where the address text belongs.
            string destAddr = txtBoxPref.Text + txtBoxCity.Text + txtBoxAddr1.Text + txtBoxAddr2.Text;
            string targetURL = SettingInfo.GetInstance.地図URL + destAddr;

            try
            {
                // UseShellExecute hands the URL to the shell's default handler; a bad setting or
                // no connection ends in the dialog below, which shows ex.Message.
                Process.Start(new ProcessStartInfo(targetURL) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。" + Environment.NewLine + "・設定の地図URLが不正の可能性があります。" + Environment.NewLine
                    + "・インターネットに接続していない可能性があります。", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a YomiganaWPFTextBox change and does nothing while group furigana is turned off
        /// in settings.
        /// </summary>
        public void YomiTextBox_YomiganaChanged(object sender, RoutedEventArgs e)
        {
            if (!SettingInfo.GetInstance.IsAvailableGroupFurigana) return;
            try
            {
                YomiganaWPFTextBox txtBox = (YomiganaWPFTextBox)sender;
                string furigana = "";
                // On Windows 10 or later the reading comes from Utils.GetYomi converted to
                // katakana; otherwise the text box's TextCaptured value is used as it is.
                if (Global.IsOverWindows10)
                {
                    furigana = KanaEx.ToKatakana(Utils.GetYomi(txtBox.Text, false));
                }
                else
                {
                    furigana = txtBox.TextCaptured;
                }

                // Terms are removed before the optional hiragana conversion, so they are matched
                // against the text in its katakana or captured form.
                furigana = RemoveTermsFromGroup(furigana);
                if (!SettingInfo.GetInstance.IsEnableKatakana)
                {
                    furigana = KanaEx.ToHiragana(furigana);
                }

                // The result replaces the 団体名フリガナTextBox text and is pushed to its bound source.
                TextBox filed = this.FindName("団体名フリガナTextBox") as TextBox;
                filed.Text = furigana;
                filed.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。このエラーが続くようでしたら、フリガナ（ふりがな）自動入力の設定で、機能を無効にし、ガンジスにご連絡ください。", ex.ToString());
            }
        }

        /// <summary>
        /// フリガナから消す用語があれば消す
        /// </summary>
        private string RemoveTermsFromGroup(string text)
        {
            // Each configured term is removed wherever it occurs, in list order; with text "ABCB"
            // and the term "B", the result is "AC".
            if (SettingInfo.GetInstance.IsRemoveTermsFromGroup)
            {
                foreach (var item in SettingInfo.GetInstance.RemoveFuriganaTerms)
                {
                    text = text.Replace(item, "");
                }
            }

            return text;
        }

        public void PostalCodeTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // In WPF, Key.Enter and Key.Return are the same enum value, so both checks match one
            // key.
            if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Return)
            {
                // Runs only when the box that raised the event has text; PrePostalCode処理 then
                // re-reads both boxes by name.
                if (!string.IsNullOrEmpty(((TextBox)sender).Text))
                {
                    try
                    {
                        PrePostalCode処理();
                    }
                    catch (Exception ex)
                    {
                        MessageEx.ShowDialog("エラーが発生しました。", ex.ToString());
                    }
                }
            }
        }

        public void CategorySelectorButton_Click(object sender, RoutedEventArgs e)
        {
            // Accounts of type 閲覧 get no selector.
            if (LoginUser.Type == AccountType.閲覧) return;
            // The button's Tag must hold the ComboBox that the selector edits; a different Tag
            // type throws on the cast.
            ViewController.ShowCategorySelectorView(new CategorySelectorMain((ComboBox)((Button)(sender)).Tag));
        }

        /// <summary>
        /// When the typed text cannot be parsed, it is converted by Utils2.DigitDateToDateConvert
        /// and the result replaces the text.
        /// </summary>
        public void DatePicker_DateValidationError(object sender, DatePickerDateValidationErrorEventArgs e)
        {
            ((DatePicker)sender).Text = Utils2.DigitDateToDateConvert(e.Text);
        }
    }
}
