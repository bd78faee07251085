/*
 * Seeds a newly created database with one sample household group, one person in that group, one
 * group history entry and a memo with a fixed guidance text. The group and the person get their
 * search-index fields computed from their own completed values before anything is saved. The four
 * entities are linked through navigation properties rather than IDs. They are added to the single
 * context the instance holds and written together by one SaveChanges call. Every audit and date
 * field takes the same captured clock value.
 */
using Prisarix.Models;
using System;

namespace Prisarix
{
    class InitilizeRecord
    {
        /// <summary>
        /// Created once per instance and used for every Add in InitilizeRecords, so the single
        /// SaveChanges at the end writes all four entities.
        /// </summary>
        PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>新規データベース作成直後の
        /// DBに記録されてない初期化レコードインサート
        /// </summary>
        public void InitilizeRecords()
        {
            // Captured once so the created, updated, history and memo timestamps of all four
            // records are identical, instead of differing by the time the initializers take.
            DateTime NOW = DateTime.Now;

            // Every text column gets an empty string rather than null, and every category
            // reference is set to ID 1. The search index starts empty and is filled in once the
            // object is complete.
            Grp grp = new Grp
            {
                No = "A0001",
                郵便番号 = "919-0600",
                都道府県 = "福井県",
                市区町村 = "あわら市",
                住所1 = "御縁1-1-1",
                代表姓名フリガナ = "ガンジス タロウ",
                代表姓名 = "ガンジス 太郎",
                団体名 = "○○○",
                Category000ID = 1,
                Category010ID = 1,
                Category020ID = 1,
                Category030ID = 1,
                Category040ID = 1,
                Category050ID = 1,
                住所2 = "",
                連名1 = "",
                連名2 = "",
                連名3 = "",
                連名敬称1 = "",
                連名敬称2 = "",
                連名敬称3 = "",
                敬称 = "様",
                団体種別 = "世帯",
                役職 = "",
                部署 = "",
                TEL1 = "",
                TEL2 = "",
                携帯電話 = "",
                FAX = "",
                TEL1memo = "",
                TEL2memo = "",
                携帯電話memo = "",
                FAXmemo = "",
                URL = "",
                Email = "",
                SNS = "",
                団体数値1 = null,
                団体数値2 = null,
                団体数値3 = null,
                団体名フリガナ = "",
                団体チェック1 = false,
                団体チェック2 = false,
                団体チェック3 = false,
                団体チェック4 = false,
                団体チェック5 = false,
                団体テキスト1 = "",
                団体テキスト2 = "",
                団体テキスト3 = "",
                団体テキスト4 = "",
                団体テキスト5 = "",
                団体テキスト6 = "",
                団体テキスト7 = "",
                団体検索インデックス = "",
                UpdatedBy = "ユーザー",
                UpdatedAt = NOW,
                CreatedBy = "ユーザー",
                CreatedAt = NOW
            };
            // Runs after the initializer, so the helper receives the group with all of its values
            // already set.
            grp.団体検索インデックス = Utils.Get団体検索インデックス(grp);

            // Linked to the group through the Grp navigation property, so the foreign key is
            // resolved when the context saves, instead of needing the group's database ID, which
            // does not exist yet.
            Person person = new Person
            {
                Grp = grp,
                姓 = "ガンジス",
                名 = "太郎",
                姓フリガナ = "ガンジス",
                名フリガナ = "タロウ",
                Category100ID = 1,
                Category110ID = 1,
                Category120ID = 1,
                Category130ID = 1,
                Category140ID = 1,
                順番 = 1,
                性別 = "",
                個人TEL1 = "",
                個人携帯電話 = "",
                個人Email = "",
                個人URL = "",
                個人テキスト1 = "",
                個人テキスト2 = "",
                個人テキスト3 = "",
                個人テキスト4 = "",
                個人日付1 = null,
                個人日付2 = null,
                個人日付3 = null,
                個人日付4 = null,
                個人チェック1 = false,
                個人チェック2 = false,
                個人チェック3 = false,
                個人チェック4 = false,
                個人数値1 = null,
                個人数値2 = null,
                個人数値3 = null,
                個人数値4 = null,
                個人検索インデックス = "",
                UpdatedBy = "ユーザー",
                UpdatedAt = NOW,
                CreatedBy = "ユーザー",
                CreatedAt = NOW
            };
            // Computed like the group's index, once all of the person's fields are set.
            person.個人検索インデックス = Utils.Get個人検索インデックス(person);

            // Stays false, so the seeded history entry is stored with Is履歴表示除外 unset.
            bool IsGroupKanriTorokuch = false;
            // Group-level history entry (IsGroup is true) with no direct reference to the group;
            // the memo below ties the group and this entry together.
            Hist hist = new Hist
            {
                IsGroup = true,
                修正者 = "ユーザー",
                Date = NOW,
                Is履歴表示除外 = IsGroupKanriTorokuch,
                UpdatedBy = "ユーザー",
                UpdatedAt = NOW,
                CreatedBy = "ユーザー",
                CreatedAt = NOW,
                修正日時 = NOW
            };

            // Attaches the fixed text to both the group and the history entry, dated with the same
            // captured time.
            GroupMemo groupMemo = new GroupMemo
            {
                Grp = grp,
                Hist = hist,
                団体メモ日付1 = NOW,
                団体メモテキスト1 = "●この履歴欄に、顧客の事柄を残していきます。\r\n\r\n●ホームのこの履歴欄に、全ての履歴が表示されますから、スクロールして一覧を見れば、時系列で起こった事が自然と苦労なく確認することができます。\r\n\r\n●商品やサービス以外の、顧客との会話の内容・家族のこと等も記載します。その時の反省をふまえて、今度会ったときにどういった話をしよう、何を聞こう、どのような対応をしよう、と前もって、書いておくと、次回会った時にスムーズに対応してゆけます。\r\n\r\n●顧客以外にも、自団体（自分）に関わる、団体・個人を登録し、業界団体・協力業者・行政などとのやりとりを記入します。\r\n\r\n●最初は、自団体（自分）を登録してから利用すると良いでしょう。自団体（自分）に関わることを履歴に記録すると日誌になります。こうすることで、自団体（自分）にかかわる全ての活動の記録が集約されます。\r\n\r\n●二人以上の間で、情報を共有するのも容易です。履歴をスクロールすれば、自分が知らない情報を楽に把握することができます。",
                団体メモ名前 = "ガンジス 太郎",
                Category400ID = 1,
                UpdatedBy = "ユーザー",
                UpdatedAt = NOW,
                CreatedBy = "ユーザー",
                CreatedAt = NOW
            };

            // The dependents reference grp and hist through navigation properties, so the context
            // orders the inserts and fills in their keys during the save.
            context.Grps.Add(grp);
            context.People.Add(person);
            context.Hists.Add(hist);
            context.GroupMemoes.Add(groupMemo);
            // A single SaveChanges call writes all four rows. The method performs no existence
            // check before inserting.
            context.SaveChanges();
        }
    }
}
