/*
 * Checks the saved license against an expiry date and a total record limit, returning a message
 * line per failed check and storing an overall flag on the shared SettingInfo.GetInstance object.
 * SetSettingProperty must run before the checks, because they read the limits from SettingInfo.
 */
using Prisarix.Validation;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix
{
    public class LicenseHelper
    {
        /// <summary>
        /// ライセンス制約を満たしているのか確認する。
        /// 　制約：期限が切れていないか、最大記録数を超えていないか
        /// </summary> 
        public string LicenseValidator()
        {
            string msg = "";
            // Set by any failed check and stored in Isライセンス範囲外 at the end, even when msg stays
            // empty.
            bool isValitateError = false;

            //ライセンスの有効期限と最大記録数を取得
            var confirm = new LicenseConfirm();
            var info = confirm.GetLicenseInfoOnSavedLicenseKey();
            if (info == null)
            {
                isValitateError = true;
                msg = "・ライセンスキーが、変換できませんでした。\r\n";
            }
            // This runs even when info is null, so the limits are always filled, from defaults if
            // the key could not be decoded.
            SetSettingProperty(info);

            //ライセンスの有効期限を超えていないか確認
            if (DateTime.Now.Date > SettingInfo.GetInstance.LicenseMaxDate.Date)
            {
                isValitateError = true;
                msg += "・ライセンス期限を越えています。\r\n";
            }

            //記録数がライセンスの上限を超えていないか確認
            using (var context = PrisarixEntities.Create())
            {
                int countGrp = 1;
                // If counting groups throws, countGrp keeps 1 and the flag is set, but no message
                // line is added.
                try { countGrp = context.Grps.Count(); }
                catch (Exception) { isValitateError = true; }
                int countGroupMemo = context.GroupMemoes.Count();
                int countPerson = context.People.Count();
                int countInfoA = context.InfoAs.Count();
                int countInfoB = context.InfoBs.Count();
                // The limit applies to the sum of five tables: 100 + 50 + 200 + 100 + 60 = 510
                // exceeds a limit of 500, so the message is appended.
                if ((countGrp + countGroupMemo + countPerson + countInfoA + countInfoB) > SettingInfo.GetInstance.LicenseMaxRecords)
                {
                    isValitateError = true;
                    msg += "・記録数がライセンスの上限を超えています。\r\n";
                }
            }

            SettingInfo.GetInstance.Isライセンス範囲外 = isValitateError;

            return msg;
        }

        public static void SetSettingProperty(Prisarix.Validation.LicenseInfo info)
        {
            // A null input is replaced by a fixed default license ("未登録" user, 500 records), so
            // SettingInfo never receives nulls from here.
            if (info == null)
            {
                info = new Prisarix.Validation.LicenseInfo
                {
                    UserName = "未登録",
                    MaxDate = new DateTime(2025, 12, 31),
                    MaxRecords = 500,
                    利用可能数 = 2,
                    提供団体 = 1
                };
            }
            SettingInfo.GetInstance.LicenseUserName = info.UserName;
            SettingInfo.GetInstance.LicenseMaxDate = info.MaxDate;
            SettingInfo.GetInstance.LicenseMaxRecords = info.MaxRecords;
            SettingInfo.GetInstance.License利用可能数 = info.利用可能数;
            SettingInfo.GetInstance.License提供団体 = info.提供団体;
        }
    }
}
