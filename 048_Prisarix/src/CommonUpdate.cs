/*
 * Stamps the current login user and a timestamp onto Person, InfoB and InfoA entities and fills
 * the values derived from them. The "1" methods work on the entity itself: Person gets its birth
 * month and search index, and InfoB and InfoA copy their date into the attached Hist record, or
 * fall back to CreatedAt and mark the date as unset. The "2" methods mark Hist as excluded from
 * history display when any of five category IDs looks up an entry flagged Is履歴表示除外, and stamp
 * Hist's updater and update time. PersonWindow calls UpdatePerson1 before each save.
 */
using Prisarix.Utilities;
using System;

namespace Prisarix
{
    public static class CommonUpdate
    {
        public static void UpdatePerson1(DateTime dtNow, Person f1)
        {
            f1.UpdatedBy = LoginUser.Name;
            f1.UpdatedAt = dtNow;

            // 個人誕生月記録
            if (f1.個人誕生日 != null) { f1.個人誕生月 = f1.個人誕生日.Value.Month; }

            // 個人検索インデックス
            f1.個人検索インデックス = Utils.Get個人検索インデックス(f1);
        }

        public static void UpdateInfoB1(DateTime dtNow, InfoB f1)
        {
            f1.UpdatedBy = LoginUser.Name;
            f1.UpdatedAt = dtNow;

            // 日付から該当年を計算
            if (f1.情報B日付1 != null)
            {
                f1.Hist.Date = f1.情報B日付1;
                f1.Hist.Is日付未設定 = false;
                f1.Is日付未設定 = false;
            }
            else
            {
                // With no date, the history entry is dated by the record's creation time and both
                // records carry the unset flag, so it can still be ordered.
                f1.Hist.Date = f1.CreatedAt;
                f1.Hist.Is日付未設定 = true;
                f1.Is日付未設定 = true;
                // The year is derived from CreatedAt only in this branch, so a set date leaves 該当年
                // as it was.
                f1.該当年 = Utils.年度Get(f1.CreatedAt);
            }
        }

        public static void UpdateInfoB2(DateTime dtNow, InfoB f1)
        {
            // 値によって、履歴を表示除外にするかを設定
            var Is履歴非表示 =
                CategoryLists.DicCategory300[f1.Category300ID].Is履歴表示除外
                || CategoryLists.DicCategory310[f1.Category310ID].Is履歴表示除外
                || CategoryLists.DicCategory320[f1.Category320ID].Is履歴表示除外
                || CategoryLists.DicCategory330[f1.Category330ID].Is履歴表示除外
                || CategoryLists.DicCategory340[f1.Category340ID].Is履歴表示除外
                ;
            f1.Hist.Is履歴表示除外 = Is履歴非表示;
            f1.Hist.UpdatedAt = dtNow;
            f1.Hist.UpdatedBy = LoginUser.Name;
            // 修正者 and UpdatedBy both receive the login name.
            f1.Hist.修正者 = LoginUser.Name;
        }

        public static void UpdateInfoA1(DateTime dtNow, InfoA f1)
        {
            // The unset flag is assigned first from the date's nullness and then assigned again to
            // the same value in the branch below.
            f1.Is日付未設定 = f1.情報A日付1 == null;
            f1.UpdatedBy = LoginUser.Name;
            f1.UpdatedAt = dtNow;

            // 日付から該当年を計算
            if (f1.情報A日付1 != null)
            {
                f1.Hist.Date = f1.情報A日付1;
                f1.Hist.Is日付未設定 = false;
                f1.Is日付未設定 = false;
            }
            else
            {
                f1.Hist.Date = f1.CreatedAt;
                f1.Hist.Is日付未設定 = true;
                f1.Is日付未設定 = true;
            }
        }

        public static void UpdateInfoA2(DateTime dtNow, InfoA f1)
        {
            // Same rule as UpdateInfoB2 but over the 200 to 240 categories.
            var Is履歴非表示 =
                CategoryLists.DicCategory200[f1.Category200ID].Is履歴表示除外
                || CategoryLists.DicCategory210[f1.Category210ID].Is履歴表示除外
                || CategoryLists.DicCategory220[f1.Category220ID].Is履歴表示除外
                || CategoryLists.DicCategory230[f1.Category230ID].Is履歴表示除外
                || CategoryLists.DicCategory240[f1.Category240ID].Is履歴表示除外
                ;

            f1.Hist.Is履歴表示除外 = Is履歴非表示;
            f1.Hist.UpdatedAt = dtNow;
            f1.Hist.UpdatedBy = LoginUser.Name;
            f1.Hist.修正者 = LoginUser.Name;
        }
    }
}
