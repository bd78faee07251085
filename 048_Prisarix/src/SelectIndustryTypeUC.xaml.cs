/*
 * Switches the application to one of four industry presets (標準, NPO, 不動産, 珈琲豆店), one button
 * handler each. Every handler runs the same steps. It shows a wait cursor and rewrites the
 * database categories and term definitions from the preset's bundled CategoryDefault.txt and
 * TermsDefault.txt. It reloads categories, terms and settings through LoadCategory_Setting, then
 * sets ten feature flags on the shared SettingInfo singleton and saves them back to the database.
 * The presets differ only in their resource folder and in the flag values.
 */
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix
{
    /// <summary>
    /// SelectIndustryTypeUC.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectIndustryTypeUC : UserControl
    {
        public SelectIndustryTypeUC()
        {
            // Builds the control tree declared in the XAML markup.
            InitializeComponent();
        }

        //標準設定に移行
        private void 標準設定Btn_Click(object sender, RoutedEventArgs e)
        {
            //マウスをグルグルに
            Mouse.OverrideCursor = Cursors.Wait;
            //現行DBを初期化
            InitilizeEvmetoDBRecord InitilizeRecordObj = new InitilizeEvmetoDBRecord();
            // The path must be set before UpdatePrisarixDBCategories runs, because that call reads
            // the categories from it.
            InitilizeRecordObj.リソース元 = "/Resources/標準/CategoryDefault.txt";
            InitilizeRecordObj.UpdatePrisarixDBCategories();
            //用語定義設定を初期化
            InitilizeEvmetoTerms InitilizeEvmetoTermsObj = new InitilizeEvmetoTerms();
            // Terms come from the same preset folder as the categories, so the two stay
            // consistent.
            InitilizeEvmetoTermsObj.リソース元 = "/Resources/標準/TermsDefault.txt";
            InitilizeEvmetoTermsObj.InitilizeTerms();

            // LoadCategory_Setting reads back from the database, so it has to run only after both
            // writes above.
            LoadCategory_Setting();

            // These assignments come after LoadCategory_Setting, so they overwrite whatever
            // データをSettingInfoに読み込む just loaded. The standard preset turns all ten options on.
            SettingInfo.GetInstance.IsAvailable_Group = true;
            SettingInfo.GetInstance.IsAvailable_InfoA = true;
            SettingInfo.GetInstance.IsAvailable_InfoB = true;
            SettingInfo.GetInstance.IsAvailable_履歴表示除外 = true;
            SettingInfo.GetInstance.Is情報A名前追記 = true;
            SettingInfo.GetInstance.Is情報A日付追記 = true;
            SettingInfo.GetInstance.Is情報A該当年利用 = true;
            SettingInfo.GetInstance.Is情報B名前追記 = true;
            SettingInfo.GetInstance.Is情報B日付追記 = true;
            SettingInfo.GetInstance.Is情報B該当年利用 = true;
            
            // Persists the flags just set, so a later load from the database sees them.
            SettingInfo.GetInstance.SettingInfoをデータベースに保存();

            //マウスを戻す
            Mouse.OverrideCursor = null;
        }

        //NPOに移行
        private void NPOBtn_Click(object sender, RoutedEventArgs e)
        {
            //マウスをグルグルに
            Mouse.OverrideCursor = Cursors.Wait;
            //現行DBを初期化
            InitilizeEvmetoDBRecord InitilizeRecordObj = new InitilizeEvmetoDBRecord();
            // Same sequence as the standard preset, with both paths pointing at the NPO folder.
            InitilizeRecordObj.リソース元 = "/Resources/NPO/CategoryDefault.txt";
            InitilizeRecordObj.UpdatePrisarixDBCategories();
            //用語定義設定を初期化
            InitilizeEvmetoTerms InitilizeEvmetoTermsObj = new InitilizeEvmetoTerms();
            InitilizeEvmetoTermsObj.リソース元 = "/Resources/NPO/TermsDefault.txt";
            InitilizeEvmetoTermsObj.InitilizeTerms();

            LoadCategory_Setting();

            // As in the standard preset, all ten flags are true.
            SettingInfo.GetInstance.IsAvailable_Group = true;
            SettingInfo.GetInstance.IsAvailable_InfoA = true;
            SettingInfo.GetInstance.IsAvailable_InfoB = true;
            SettingInfo.GetInstance.IsAvailable_履歴表示除外 = true;
            SettingInfo.GetInstance.Is情報A名前追記 = true;
            SettingInfo.GetInstance.Is情報A日付追記 = true;
            SettingInfo.GetInstance.Is情報A該当年利用 = true;
            SettingInfo.GetInstance.Is情報B名前追記 = true;
            SettingInfo.GetInstance.Is情報B日付追記 = true;
            SettingInfo.GetInstance.Is情報B該当年利用 = true;
            
            SettingInfo.GetInstance.SettingInfoをデータベースに保存();

            //マウスを戻す
            Mouse.OverrideCursor = null;
        }

        //不動産に移行
        private void 不動産Btn_Click(object sender, RoutedEventArgs e)
        {
            //マウスをグルグルに
            Mouse.OverrideCursor = Cursors.Wait;
            //現行DBを初期化
            InitilizeEvmetoDBRecord InitilizeRecordObj = new InitilizeEvmetoDBRecord();
            // Real estate preset, loaded from the 不動産 folder.
            InitilizeRecordObj.リソース元 = "/Resources/不動産/CategoryDefault.txt";
            InitilizeRecordObj.UpdatePrisarixDBCategories();
            //用語定義設定を初期化
            InitilizeEvmetoTerms InitilizeEvmetoTermsObj = new InitilizeEvmetoTerms();
            InitilizeEvmetoTermsObj.リソース元 = "/Resources/不動産/TermsDefault.txt";
            InitilizeEvmetoTermsObj.InitilizeTerms();

            LoadCategory_Setting();

            SettingInfo.GetInstance.IsAvailable_Group = true;
            // This preset alone turns off InfoA and InfoB and all six 情報A/情報B options. Group and
            // 履歴表示除外 stay on.
            SettingInfo.GetInstance.IsAvailable_InfoA = false;
            SettingInfo.GetInstance.IsAvailable_InfoB = false;
            SettingInfo.GetInstance.IsAvailable_履歴表示除外 = true;
            SettingInfo.GetInstance.Is情報A名前追記 = false;
            SettingInfo.GetInstance.Is情報A日付追記 = false;
            SettingInfo.GetInstance.Is情報A該当年利用 = false;
            SettingInfo.GetInstance.Is情報B名前追記 = false;
            SettingInfo.GetInstance.Is情報B日付追記 = false;
            SettingInfo.GetInstance.Is情報B該当年利用 = false;
            // Saved right after the flags, as in the other handlers.
            SettingInfo.GetInstance.SettingInfoをデータベースに保存();

            //マウスを戻す
            Mouse.OverrideCursor = null;
        }

        //設定と用語定義を初期化
        void LoadCategory_Setting()
        {
            //設定を読み込む(データベースから読み込むため、データベースに値をセットしてから実行しなければならない)
            Categorys CategorysObj = new Categorys();

            //用語定義を初期化
            CategorysObj.LoadCategory();
            //用語定義（置換）を初期化

            CategorysObj.LoadTerms();
            //備考設定情報を初期化
            SettingInfo.GetInstance.データをSettingInfoに読み込む();
            // Cleared after the reload, so no replacement-term value from before the switch stays
            // on the shared instance.
            SettingInfo.GetInstance.置換用語 = null;

            // The wait cursor is still set when this appears. It comes before the calling handler
            // assigns and saves its flags, and the handler only continues after OK is pressed.
            MessageBox.Show("設定が終了しました。", "確認", MessageBoxButton.OK);
        }
        //珈琲豆店に移行
        private void 珈琲豆店Btn_Click(object sender, RoutedEventArgs e)
        {
            //マウスをグルグルに
            Mouse.OverrideCursor = Cursors.Wait;
            //現行DBを初期化
            InitilizeEvmetoDBRecord InitilizeRecordObj = new InitilizeEvmetoDBRecord();
            // Same steps using the 珈琲豆店 folder.
            InitilizeRecordObj.リソース元 = "/Resources/珈琲豆店/CategoryDefault.txt";
            InitilizeRecordObj.UpdatePrisarixDBCategories();
            //用語定義設定を初期化
            InitilizeEvmetoTerms InitilizeEvmetoTermsObj = new InitilizeEvmetoTerms();
            InitilizeEvmetoTermsObj.リソース元 = "/Resources/珈琲豆店/TermsDefault.txt";
            InitilizeEvmetoTermsObj.InitilizeTerms();

            LoadCategory_Setting();

            // The flag values match the standard and NPO presets.
            SettingInfo.GetInstance.IsAvailable_Group = true;
            SettingInfo.GetInstance.IsAvailable_InfoA = true;
            SettingInfo.GetInstance.IsAvailable_InfoB = true;
            SettingInfo.GetInstance.IsAvailable_履歴表示除外 = true;
            SettingInfo.GetInstance.Is情報A名前追記 = true;
            SettingInfo.GetInstance.Is情報A日付追記 = true;
            SettingInfo.GetInstance.Is情報A該当年利用 = true;
            SettingInfo.GetInstance.Is情報B名前追記 = true;
            SettingInfo.GetInstance.Is情報B日付追記 = true;
            SettingInfo.GetInstance.Is情報B該当年利用 = true;

            // Persists the coffee-shop flags to the database.
            SettingInfo.GetInstance.SettingInfoをデータベースに保存();

            //マウスを戻す
            Mouse.OverrideCursor = null;
        }
    }
}
