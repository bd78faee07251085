/*
 * Holds the license state shown on the license screen and carries out its license actions. These
 * are loading the current license, saving a new key file, unregistering this PC, and removing
 * every PC registration from the database once a key phrase is accepted. The constructor loads
 * right away, so LicenseItem and ExpirationColor are filled before the view binds to them.
 * SaveLicense writes the file and then reloads through LoadLicense, so the PC-count check reads
 * fresh state. Unregister, and a SaveLicense that is refused or over the count, end by shutting
 * the application down.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Prisarix.Validation;

namespace Prisarix.License
{
    /// <summary>
    /// メイン
    /// </summary>
    public class LicenseMain : NotifyBase
    {
        #region プロパティ

        private LicenseItem _licenseItem = null;
        public LicenseItem LicenseItem
        {
            get { return _licenseItem; }
            set { SetField(ref _licenseItem, value); }
        }

        /// <summary>
        /// Default text brush; LoadLicense replaces it with red for an expired license and sets
        /// this same color again otherwise.
        /// </summary>
        Brush _expirationColor = Globals.GetSolidColorBrush("#3E3A39");

        public Brush ExpirationColor
        {
            get { return _expirationColor; }
            set { SetField(ref _expirationColor, value); }
        }

        /// <summary>
        /// PCのみのPC登録モード
        /// 引数[localonly]が、起動時に指定されている場合、PCにライセンスキーを登録する
        /// </summary>
        public bool IsLocalOnlyLicenseRegistration { get; set; } = false;

        /// <summary>
        /// Set once in the constructor: Collapsed in local-only registration mode, Visible
        /// otherwise.
        /// </summary>
        private Visibility _infoOnPCVisibility = Visibility.Visible;

        /// <summary>
        /// PC情報の可視性
        /// </summary>
        public Visibility InfoOnPCVisibility
        {
            get { return _infoOnPCVisibility; }
            set { SetField(ref _infoOnPCVisibility, value); }
        }

        /// <summary>
        /// Filled from the view through the view model's synchronized property; UnregisterALL
        /// rejects it when empty and otherwise decodes it.
        /// </summary>
        private string _unregisterALLKeyPhrase = "";

        /// <summary>
        /// PC登録を全解除するキーフレーズ
        /// </summary>
        public string UnregisterALLKeyPhrase
        {
            get { return _unregisterALLKeyPhrase; }
            set { SetField(ref _unregisterALLKeyPhrase, value); }
        }

        public IDialogService DialogService { get; set; }
        #endregion

        #region サービス

        /// <summary>
        /// ライセンスチェック・台数チェックサービス
        /// </summary>
        readonly Validation.IValidationMain _validationService = ContainerLocator.Container.Resolve<Validation.IValidationMain>();

        /// <summary>
        /// ライセンスチェックのUtilsクラス
        /// </summary>
        readonly ValidationUtils _validationUtils = ContainerLocator.Container.Resolve<ValidationUtils>();

        #endregion

        /// <summary>
        /// DialogService and the mode flag must be set before LoadLicense, because the load passes
        /// the flag to the validation service. Exceptions from the load leave the constructor
        /// unhandled.
        /// </summary>
        public LicenseMain(bool isLocalOnlyLicenseRegistration = false)
        {
            this.DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            this.IsLocalOnlyLicenseRegistration = isLocalOnlyLicenseRegistration;
            this.InfoOnPCVisibility = this.IsLocalOnlyLicenseRegistration ? Visibility.Collapsed : Visibility.Visible;

            LoadLicense();
        }

        /// <summary>
        /// ライセンスファイルを読込します。
        /// </summary>
        public void LoadLicense()
        {
            try
            {
                // The validation service loads the license for the given mode and exposes the
                // result as its LicenseItem, which is copied here.
                _validationService.LoadLicense(this.IsLocalOnlyLicenseRegistration);

                LicenseItem = _validationService.LicenseItem;

                // A null item becomes an exception, so a successful load always leaves LicenseItem
                // set.
                if (LicenseItem == null)
                {
                    throw new NullReferenceException("LicenseItemがnullでした。");
                }

                // The comparison includes the time of day: an expiration earlier than this moment
                // gives red, while an equal or later one keeps the default brush.
                ExpirationColor = (LicenseItem.Expiration < DateTime.Now) ? Brushes.Red : Globals.GetSolidColorBrush("#3E3A39");
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the constructor and SaveLicense pass load failures up to
                // the view model's catch blocks.
                throw;
            }
        }

        /// <summary>
        /// ライセンスファイルをレジストリに保存する
        /// </summary>
        public void SaveLicense(string filePath)
        {
            // When the check fails, no file is written. The error names ValidationUtils.REMOVEDAYS
            // as the waiting period, and the application is shut down.
            if (!_validationUtils.IsOKSaveLicenseOnCheckingRemoveDateTime())
            {
                DialogService.ShowErrorDialogOnWindow($"前のPC登録解除から、{ValidationUtils.REMOVEDAYS}日以内ですので、登録できません。終了します。");
                // Current can be null; the null-conditional then skips the shutdown, but the
                // return still ends the method.
                System.Windows.Application.Current?.Shutdown();
                return;
            }

            // The license is written before the reload and the quantity check, so it stays saved
            // even when the check below shuts the application down.
            _validationUtils.SaveLicense(filePath);

            //ライセンスを再度読み込み
            this.LoadLicense();

            if(_validationService.LicenseItem == null)
            {
                throw new NullReferenceException("LicenseItemがnullでした。");
            }

            //台数
            if(_validationService.LicenseItem.IsGreaterThanToQuantity)
            {
                // Reached when the reloaded item reports more PCs than the license allows; the
                // application closes right after the error dialog.
                DialogService.ShowErrorDialogOnWindow("利用可能なPCの台数が超えているため、終了します。");
                System.Windows.Application.Current?.Shutdown();
                return;
            }
        }

        /// <summary>
        /// PC登録解除する
        /// </summary>
        public void Unregister()
        {
            var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("PC登録を解除しますか？\r\nPC登録を解除すると、すぐにアプリケーションを閉じます。また、このPCで1日間、ライセンスキーを登録できません。\r\n解除後、このPCでナガレ顧客マネジメントを起動すると、再びPCが登録されます。", "解除する", "キャンセル");
            // Any answer but OK, including closing the dialog, leaves registry and database
            // unchanged.
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            //レジストリ上のライセンスキー削除
            _validationUtils.RemoveLicenseOnRegistry();

            //データベース上のライセンス削除
            _validationUtils.RemoveRegistrationOnDatabase(_validationService.DeviceId);

            // Runs only after the registry key and this device's database registration have both
            // been removed; if either removal throws, the application stays open.
            System.Windows.Application.Current?.Shutdown();
        }

        /// <summary>
        /// データベース上のライセンスを全て削除する
        /// </summary>
        public void UnregisterALL()
        {
            // Null or empty phrases stop here with a warning, before any decoding.
            if(string.IsNullOrEmpty(this.UnregisterALLKeyPhrase))
            {
                this.DialogService.ShowWarningDialogOnWindow("データベース上のPC登録を全て解除するには、キーフレーズが必要です。\r\nナガレにお問合せ下さい。");
                return;
            }

            //不正な文字が渡ってきた場合は、via base64で、エラーが発生し、catchされる。
            try
            {
                // The first 15 characters are skipped and the rest must be Base64 of UTF-8 text. A
                // shorter phrase throws from Substring, and bad Base64 throws from the decoder;
                // both reach the catch below.
                var unregisterALLKeyEncodeStr = this.UnregisterALLKeyPhrase.Substring(15);
                var enc = new MyBase64str("UTF-8");
                var str = enc.Decode(unregisterALLKeyEncodeStr);

                // The decoded text must begin with the fixed prefix; otherwise the phrase is
                // rejected without a date check.
                if (!str.StartsWith($"#PrisarixProUnregisterALL-"))
                {
                    this.DialogService.ShowErrorDialogOnWindow("キーフレーズが不正です。");
                    return;
                }

                //今日より前の日付は失効している
                if (DateOnly.ParseExact(str.Right(8), "yyyyMMdd", null, DateTimeStyles.None) < DateOnly.FromDateTime(DateTime.Now))
                {
                    // Reached when the eight characters from Right(8), parsed as yyyyMMdd, give a
                    // date before today. A phrase dated today still passes, and an unparseable
                    // date throws to the catch below.
                    this.DialogService.ShowErrorDialogOnWindow("有効期限が切れています。");
                    return;
                }
            }
            catch (Exception)
            {
                // Every decode or parse failure shows the same invalid-phrase message as a wrong
                // prefix.
                this.DialogService.ShowErrorDialogOnWindow("キーフレーズが不正です。");
                return;
            }

            // The confirmation appears only after the phrase passes every check; the local license
            // key is kept.
            var result = this.DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("データベース上のPC登録を全て解除しますか？\r\nただし、ライセンスキーは、このPCに保存された状態を維持します。", "解除する", "キャンセル");
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            // The key phrase only gates this call and is not passed to it.
            _validationUtils.RemoveRegistrationALLOnDatabase();
        }

        /// <summary>
        /// Called through LicenseViewModel.Closing while the window closes; it does nothing.
        /// </summary>
        public void Closing()
        {
        }
    }
}
