/*
 * Decides whether the CTI module runs licensed, and otherwise tracks a counter kept in the
 * Validation user setting. CheckLicense calls LoadValidation, which asks ValidationUtils for the
 * license. A present, unexpired and valid license sets IsLicensed and takes LicensedCount from its
 * Quantity; any other result sets LicensedCount to 2. Unlicensed runs read a date and a count from
 * the setting, and start the count over when the stored month is older than the current one. Every
 * property change goes through SetField so that bindings are notified.
 */
using log4net;

using DryIoc;

using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Properties;
using Prisarix.CTI.Utils;
using Prisarix.Validation;

using System;
using System.Reflection;

namespace Prisarix.CTI.License
{
    public class CTILicenseManager : NotifyBase, ICTILicenseManager
    {
        private int _countReceived;
        private bool _isLicensed;
        private int _licensedCount;
        private readonly StringUtils _stringUtils;

        public LicenseItem LicenseItem
        {
            get {
                return _licenseItem;
            }
            set { base.SetField(ref _licenseItem, value, "LicenseItem"); }
        }

        private LicenseItem _licenseItem = new LicenseItem();
        public string ValidationDateString { get; set; } = "";
        public int unLicensedMaxCount { get; private set; } = 30;
        /// <summary>
        /// Resolved from the static container when the object is built, so the container must be
        /// ready before construction.
        /// </summary>
        private readonly ValidationUtils _validationUtils = ContainerLocator.Container.Resolve<ValidationUtils>();

        public int CountReceived
        {
            get { return _countReceived; }
            set { base.SetField(ref _countReceived, value, "CountReceived"); }
        }

        public bool IsLicensed
        {
            get { return _isLicensed; }
            set { base.SetField(ref _isLicensed, value, "IsLicensed"); }
        }

        public int LicensedCount
        {
            get { return _licensedCount; }
            set { base.SetField(ref _licensedCount, value, "LicensedCount"); }
        }

        private readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public CTILicenseManager(StringUtils stringUtils)
        {
            _stringUtils = stringUtils;
        }

        /// <summary>
        /// Any exception from loading or parsing ends with IsLicensed false and CountReceived 100;
        /// LicensedCount keeps whatever LoadValidation had set before the failure.
        /// </summary>
        public void CheckLicense()
        {
            logger.Debug("ライセンス認証を開始しました。");
            try
            {
                LoadValidation();
            }
            catch (Exception e)
            {
                CountReceived = 100;
                IsLicensed = false;
                logger.Error("ライセンス認証に失敗しました。" + "\r\n" + e.Message);
            }
        }

        private void LoadValidation()
        {
            LicenseItem = _validationUtils.LoadLicense(true);
            if (LicenseItem is null || LicenseItem.IsExpired || !LicenseItem.IsValidLicense)
            {
                IsLicensed = false;
                LicensedCount = 2;
            }
            else
            {
                IsLicensed = true;
                LicensedCount = LicenseItem.Quantity;
            }
            if (!IsLicensed)
            {
                var base64strCTIUtils = new Base64strUtils("UTF-8");
                // The setting is written below as a three-character prefix plus the encoded text,
                // and it is read back here through Mid from position 4; the decoded text is split
                // at commas into a date and a count.
                var validationStr = _stringUtils.Mid(Properties.Settings.Default.Validation, 4);

                var strArray = base64strCTIUtils.Decode(validationStr).Split(',');
                ValidationDateString = strArray[0];
                DateTime validationDate = DateTime.Parse(ValidationDateString);
                // This local shadows the CountReceived property; the property is only set at the
                // end, through this.
                var CountReceived = int.Parse(strArray[1]);

                DateTime Now = DateTime.Now;
                // Both dates are cut to the first day of their month, so only year and month
                // matter: a stored month 3 against a current month 4 resets the count, while two
                // days in the same month do not.
                DateTime validationDateFormed = new DateTime(validationDate.Year, validationDate.Month, 1);
                DateTime NowFormed = new DateTime(Now.Year, Now.Month, 1);

                if (validationDateFormed < NowFormed)
                {
                    // On reset the setting is rewritten with today's short date and a count of 0,
                    // in the same prefix format that the read above expects.
                    ValidationDateString = Now.ToShortDateString();
                    var cheatCode = ValidationDateString + ",0";
                    var encodeStr = base64strCTIUtils.Encode(cheatCode);
                    Properties.Settings.Default.Validation = "~Am" + encodeStr;
                    Properties.Settings.Default.Save();
                    CountReceived = 0;
                }
                this.CountReceived = CountReceived;
            }
        }
    }
}
