/*
 * Turns a license key into the license limits stored in SettingInfo. The key goes through
 * AESCryption.Decrypt, the result is split on commas, and its fields are parsed into the shared
 * SettingInfo instance.
 */
using System;
using System.Security.Cryptography;
using System.Windows;

namespace Prisarix
{
    /// <summary>
    /// 暗号処理
    /// </summary>
    public static class LicenseConfirm
    {
        /// <summary>
        /// ライセンスキーから利用条件を取得
        /// </summary>
        /// <param name="ライセンス文字列"></param>
        /// <returns></returns>
        public static bool LicenseDecrypt(string ライセンス文字列)
        {
            string decodeString = "";

            try
            {
                decodeString = AESCryption.Decrypt(ライセンス文字列);
            }
            catch (Exception)
            {
                // A key that fails to decrypt shows an error and returns false without changing
                // any setting.
                MessageBox.Show("ライセンスキーが、変換できませんでした。", "エラー", MessageBoxButton.OK);
                return false;
            }

            // The field order is user name, expiry date, max records, 利用可能数 and 提供団体. For example,
            // a third field of "1000" sets LicenseMaxRecords to 1000. Parsing is outside the try,
            // so its errors go to the caller, and the fields before the failing one are already
            // set.
            string[] 配列 = decodeString.Split(',');

            SettingInfo.GetInstance.LicenseUserName = 配列[0];
            SettingInfo.GetInstance.LicenseMaxDate = DateTime.Parse(配列[1]);
            SettingInfo.GetInstance.LicenseMaxRecords = int.Parse(配列[2]);
            SettingInfo.GetInstance.License利用可能数 = int.Parse(配列[3]);
            SettingInfo.GetInstance.License提供団体 = int.Parse(配列[4]);

            return true;
        }
    }
}
