/*
 * Builds a catalogue of insertable fields from the comma-separated tables in FieldsData, opens a
 * window for choosing among them, and passes a chosen item to MainManager. The constructor stores
 * itself in the static Current, fills AddFiledList, then shows AddFieldView, so the list is
 * complete before the window opens. Text rows become text items keyed by their first column. Image
 * rows also carry a file name, width and height. AddField sends text items as a plain string and
 * every other item whole to MainManager.Current.
 */
using VeltaZa.View;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media.Imaging;

namespace VeltaZa.Model
{
    class AddFieldManager
    {
        /// <summary>
        /// Set by each constructor call, so a later instance replaces an earlier one.
        /// </summary>
        public static AddFieldManager Current { get; set; }

        /// <summary>
        /// Filled in a fixed order: group, person, InfoA, InfoB, 払込取扱票番号, then images.
        /// AddCollection never clears it, so calling it again appends a duplicate of every entry.
        /// </summary>
        public ObservableCollection<AddFieldItem> AddFiledList { get; set; } = new ObservableCollection<AddFieldItem>();

        public AddFieldManager()
        {
            // Current is assigned before AddCollection and Show so that code reached from the
            // window can already find this instance.
            Current = this;

            AddCollection();
            Show();
        }

        public void Show()
        {
            // Each call opens a separate new window.
            AddFieldView view = new AddFieldView();
            view.Show();
        }

        /// <summary>
        /// Only AddFieldType.text takes the first branch and passes just Text. Any other type,
        /// including image, passes the whole item so its ImageSource and size travel with it. Both
        /// branches need MainManager.Current to be set.
        /// </summary>
        public void AddField(AddFieldItem item)
        {
            // Dispatches on Type alone; InfoType plays no part here.
            if (item.Type == AddFieldType.text)
            {
                MainManager.Current.AddTextBoxWithText(item.Text);
            }
            else
            {
                MainManager.Current.AddImageWithData(item);
            }
            
        }

        /// <summary>
        /// Each of the six blocks is read line by line until Peek returns -1 and split on every
        /// comma, with no quoting. Column 0 becomes Name and column 1 becomes Text. For example, in
        /// the verbatim string `TEL1memo,=""&lt;&lt;TEL1memo&gt;&gt;："" + TEL1memo`, the doubled
        /// quotes are single quotes. That gives Name TEL1memo and Text
        /// `="&lt;&lt;TEL1memo&gt;&gt;："" + TEL1memo`. Anything after a second comma is dropped. A
        /// blank line splits to one element, so result[1] throws IndexOutOfRangeException.
        /// </summary>
        public void AddCollection()
        {
            var data = new FieldsData();
            
            // Group rows are tagged AddFieldInfoType.Group; the loops below differ only in their
            // source string and InfoType.
            using (var reader = new System.IO.StringReader(data.GroupText))
            {
                while (reader.Peek() > -1)
                {
                    var result = reader.ReadLine().Split(',');

                    var item = new AddFieldItem()
                    {
                        Name = result[0],
                        Text = result[1],
                        Type = AddFieldType.text,
                        InfoType = AddFieldInfoType.Group
                    };

                    this.AddFiledList.Add(item);
                }
            }

            using (var reader = new System.IO.StringReader(data.PersonText))
            {
                while (reader.Peek() > -1)
                {
                    var result = reader.ReadLine().Split(',');

                    var item = new AddFieldItem()
                    {
                        Name = result[0],
                        Text = result[1],
                        Type = AddFieldType.text,
                        InfoType = AddFieldInfoType.Person
                    };

                    this.AddFiledList.Add(item);
                }
            }

            using (var reader = new System.IO.StringReader(data.InfoAText))
            {
                while (reader.Peek() > -1)
                {
                    var result = reader.ReadLine().Split(',');

                    var item = new AddFieldItem()
                    {
                        Name = result[0],
                        Text = result[1],
                        Type = AddFieldType.text,
                        InfoType = AddFieldInfoType.InfoA
                    };

                    this.AddFiledList.Add(item);
                }
            }

            using (var reader = new System.IO.StringReader(data.InfoBText))
            {
                while (reader.Peek() > -1)
                {
                    var result = reader.ReadLine().Split(',');

                    var item = new AddFieldItem()
                    {
                        Name = result[0],
                        Text = result[1],
                        Type = AddFieldType.text,
                        InfoType = AddFieldInfoType.InfoB
                    };

                    this.AddFiledList.Add(item);
                }
            }

            // Unlike the other tables, these rows map to Text without a leading "=", e.g. 加入者名 →
            // <<加入者名>>.
            using (var reader = new System.IO.StringReader(data.払込取扱票番号))
            {
                while (reader.Peek() > -1)
                {
                    var result = reader.ReadLine().Split(',');

                    var item = new AddFieldItem()
                    {
                        Name = result[0],
                        Text = result[1],
                        Type = AddFieldType.text,
                        InfoType = AddFieldInfoType.郵便振替
                    };

                    this.AddFiledList.Add(item);
                }
            }

            // Image rows have four columns: display name, file name, width, height. Text is left
            // null for these items.
            using (var reader = new System.IO.StringReader(data.ImageData))
            {
                while (reader.Peek() > -1)
                {
                    var result = reader.ReadLine().Split(',');

                    var image = new BitmapImage();
                    // The file name from column 1 is appended to the relative folder
                    // "../Resources/Image/".
                    image = new BitmapImage(new Uri("../Resources/Image/"+ result[1], UriKind.Relative));

                    // For the row `料金後納ゆうメール,料金後納ゆうメール_円.bmp,27,36.68`, ImageWidth is 27 and
                    // ImageHeight is 36.68. A non-numeric value makes double.Parse throw.
                    var item = new AddFieldItem()
                    {
                        Name = result[0],
                        Type = AddFieldType.image,
                        InfoType = AddFieldInfoType.Image,
                        ImageWidth = double.Parse(result[2]),
                        ImageHeight = double.Parse(result[3]),
                        ImageSource = image
                    };

                    this.AddFiledList.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Holds the source tables, one row per line. Names repeat across tables, e.g. 郵便番号 appears in
    /// both group and person. They also repeat inside ImageData, where two rows are each named
    /// 料金別納郵便 and only the file column tells them apart.
    /// </summary>
    public class FieldsData
    {
        /// <summary>
        /// Each row maps a name either to "=" plus the same name, or to an expression that puts a
        /// "&lt;&lt;name&gt;&gt;：" label in front of the name.
        /// </summary>
        public string GroupText = @"No,=No
印刷住所,=印刷住所
印刷宛名,=印刷宛名
印刷連名,=印刷連名
団体種別,=団体種別
代表姓名,=代表姓名
代表姓名フリガナ,=代表姓名フリガナ
団体名,=団体名
団体名フリガナ,=団体名フリガナ
部署,=部署
役職,=役職
敬称,=敬称
郵便番号,=郵便番号
都道府県,=都道府県
市区町村,=市区町村
住所1,=住所1
住所2,=住所2
連名1,=連名1
連名2,=連名2
連名3,=連名3
連名敬称1,=連名敬称1
連名敬称2,=連名敬称2
連名敬称3,=連名敬称3
TEL1,=TEL1
TEL2,=TEL2
携帯電話,=携帯電話
FAX,=FAX
URL,=URL
Email,=Email
SNS,=SNS
TEL1memo,=""<<TEL1memo>>："" + TEL1memo
TEL2memo,=""<<TEL2memo>>："" + TEL2memo
携帯電話memo,=""<<携帯電話memo>>："" + 携帯電話memo
FAXmemo,=""<<FAXmemo>>："" + FAXmemo
分類000,=""<<分類000>>："" + 分類000
分類010,=""<<分類010>>："" + 分類010
分類020,=""<<分類020>>："" + 分類020
分類030,=""<<分類030>>："" + 分類030
分類040,=""<<分類040>>："" + 分類040
団体チェック1,=""<<団体チェック1>>："" + 団体チェック1
団体チェック2,=""<<団体チェック2>>："" + 団体チェック2
団体チェック3,=""<<団体チェック3>>："" + 団体チェック3
団体チェック4,=""<<団体チェック4>>："" + 団体チェック4
団体チェック5,=""<<団体チェック5>>："" + 団体チェック5
団体日付1,=""<<団体日付1>>："" + 団体日付1
団体日付2,=""<<団体日付2>>："" + 団体日付2
団体日付3,=""<<団体日付3>>："" + 団体日付3
団体数値1,=""<<団体数値1>>："" + 団体数値1
団体数値2,=""<<団体数値2>>："" + 団体数値2
団体数値3,=""<<団体数値3>>："" + 団体数値3
団体テキスト1,=""<<団体テキスト1>>："" + 団体テキスト1
団体テキスト2,=""<<団体テキスト2>>："" + 団体テキスト2
団体テキスト3,=""<<団体テキスト3>>："" + 団体テキスト3
団体テキスト4,=""<<団体テキスト4>>："" + 団体テキスト4
団体テキスト5,=""<<団体テキスト5>>："" + 団体テキスト5
団体テキスト6,=""<<団体テキスト6>>："" + 団体テキスト6
団体テキスト7,=""<<団体テキスト7>>："" + 団体テキスト7
団体修正日時,=団体修正日時
団体修正者,=団体修正者
郵便番号_左,=郵便番号_左
郵便番号_右,=郵便番号_右
振込名前,=振込名前
団体_選択期間,=団体_選択期間
団体_選択期間_計算値1合計,=団体_選択期間_計算値1合計
団体_全ての期間_計算値1合計,=団体_全ての期間_計算値1合計
団体_選択期間_下限,=団体_選択期間_下限
団体_選択期間_上限,=団体_選択期間_上限
amount,=amount
団体_選択期間_計算値1明細,=団体_選択期間_計算値1明細
団体_全ての期間_計算値1明細,=団体_全ての期間_計算値1明細";
        /// <summary>
        /// Same two forms as GroupText.
        /// </summary>
        public string PersonText = @"順番,=順番
姓,=姓
名,=名
姓フリガナ,=姓フリガナ
名フリガナ,=名フリガナ
性別,=性別
個人誕生日,=個人誕生日
個人誕生月,=個人誕生月
個人年齢,=個人年齢
個人TEL1,=個人TEL1
個人携帯電話,=個人携帯電話
個人Email,=個人Email
個人URL,=個人URL
分類100,=""<<分類100>>："" + 分類100
分類110,=""<<分類110>>："" + 分類110
分類120,=""<<分類120>>："" + 分類120
分類130,=""<<分類130>>："" + 分類130
分類140,=""<<分類140>>："" + 分類140
個人チェック1,=""<<個人チェック1>>："" + 個人チェック1
個人チェック2,=""<<個人チェック2>>："" + 個人チェック2
個人チェック3,=""<<個人チェック3>>："" + 個人チェック3
個人チェック4,=""<<個人チェック4>>："" + 個人チェック4
個人日付1,=""<<個人日付1>>："" + 個人日付1
個人日付2,=""<<個人日付2>>："" + 個人日付2
個人日付3,=""<<個人日付3>>："" + 個人日付3
個人日付4,=""<<個人日付4>>："" + 個人日付4
個人数値1,=""<<個人数値1>>："" + 個人数値1
個人数値2,=""<<個人数値2>>："" + 個人数値2
個人数値3,=""<<個人数値3>>："" + 個人数値3
個人数値4,=""<<個人数値4>>："" + 個人数値4
個人テキスト1,=""<<個人テキスト1>>："" + 個人テキスト1
個人テキスト2,=""<<個人テキスト2>>："" + 個人テキスト2
個人テキスト3,=""<<個人テキスト3>>："" + 個人テキスト3
個人テキスト4,=""<<個人テキスト4>>："" + 個人テキスト4
個人修正日時,=個人修正日時
個人修正者,=個人修正者
郵便番号,=郵便番号
都道府県,=都道府県
市区町村,=市区町村
住所1,=住所1
住所2,=住所2
印刷住所,=印刷住所
印刷宛名,=印刷宛名
印刷連名,=印刷連名";
        /// <summary>
        /// Row 日付未設定 maps to a different identifier, Is日付未設定, rather than to its own name.
        /// </summary>
        public string InfoAText = @"該当年,=該当年
日付未設定,=Is日付未設定
分類200,=""<<分類200>>："" + 分類200
分類210,=""<<分類210>>："" + 分類210
分類220,=""<<分類220>>："" + 分類220
分類230,=""<<分類230>>："" + 分類230
分類240,=""<<分類240>>："" + 分類240
情報Aチェック1,=""<<情報Aチェック1>>："" + 情報Aチェック1
情報Aチェック2,=""<<情報Aチェック2>>："" + 情報Aチェック2
情報Aチェック3,=""<<情報Aチェック3>>："" + 情報Aチェック3
情報Aチェック4,=""<<情報Aチェック4>>："" + 情報Aチェック4
情報A日付1,=""<<情報A日付1>>："" + 情報A日付1
情報A日付2,=""<<情報A日付2>>："" + 情報A日付2
情報A日付3,=""<<情報A日付3>>："" + 情報A日付3
情報A日付4,=""<<情報A日付4>>："" + 情報A日付4
情報A数値1,=""<<情報A数値1>>："" + 情報A数値1
情報A数値2,=""<<情報A数値2>>："" + 情報A数値2
情報A数値3,=""<<情報A数値3>>："" + 情報A数値3
情報A数値4,=""<<情報A数値4>>："" + 情報A数値4
情報Aテキスト1,=""<<情報Aテキスト1>>："" + 情報Aテキスト1
情報Aテキスト2,=""<<情報Aテキスト2>>："" + 情報Aテキスト2
情報Aテキスト3,=""<<情報Aテキスト3>>："" + 情報Aテキスト3
情報Aテキスト4,=""<<情報Aテキスト4>>："" + 情報Aテキスト4
情報Aテキスト5,=""<<情報Aテキスト5>>："" + 情報Aテキスト5
情報Aテキスト6,=""<<情報Aテキスト6>>："" + 情報Aテキスト6
情報A修正日時,=情報A修正日時
情報A修正者,=情報A修正者
No,=No
団体種別,=団体種別
代表姓名,=代表姓名
代表姓名フリガナ,=代表姓名フリガナ
団体名,=団体名
団体名フリガナ,=団体名フリガナ
部署,=部署
役職,=役職
敬称,=敬称
印刷住所,=印刷住所
印刷宛名,=印刷宛名
印刷連名,=印刷連名
郵便番号,=郵便番号
都道府県,=都道府県
市区町村,=市区町村
住所1,=住所1
住所2,=住所2
TEL1,=TEL1
TEL2,=TEL2
携帯電話,=携帯電話
郵便番号_左,=郵便番号_左
郵便番号_右,=郵便番号_右
振込名前,=振込名前
amount,=amount";
        /// <summary>
        /// Same layout as InfoAText, but with the InfoB columns.
        /// </summary>
        public string InfoBText = @"該当年,=該当年
日付未設定,=Is日付未設定
分類300,=""<<分類300>>："" + 分類300
分類310,=""<<分類310>>："" + 分類310
分類320,=""<<分類320>>："" + 分類320
分類330,=""<<分類330>>："" + 分類330
分類340,=""<<分類340>>："" + 分類340
情報Bチェック1,=""<<情報Bチェック1>>："" + 情報Bチェック1
情報Bチェック2,=""<<情報Bチェック2>>："" + 情報Bチェック2
情報Bチェック3,=""<<情報Bチェック3>>："" + 情報Bチェック3
情報Bチェック4,=""<<情報Bチェック4>>："" + 情報Bチェック4
情報B日付1,=""<<情報B日付1>>："" + 情報B日付1
情報B日付2,=""<<情報B日付2>>："" + 情報B日付2
情報B日付3,=""<<情報B日付3>>："" + 情報B日付3
情報B日付4,=""<<情報B日付4>>："" + 情報B日付4
情報B数値1,=""<<情報B数値1>>："" + 情報B数値1
情報B数値2,=""<<情報B数値2>>："" + 情報B数値2
情報B数値3,=""<<情報B数値3>>："" + 情報B数値3
情報B数値4,=""<<情報B数値4>>："" + 情報B数値4
情報Bテキスト1,=""<<情報Bテキスト1>>："" + 情報Bテキスト1
情報Bテキスト2,=""<<情報Bテキスト2>>："" + 情報Bテキスト2
情報Bテキスト3,=""<<情報Bテキスト3>>："" + 情報Bテキスト3
情報Bテキスト4,=""<<情報Bテキスト4>>："" + 情報Bテキスト4
情報Bテキスト5,=""<<情報Bテキスト5>>："" + 情報Bテキスト5
情報Bテキスト6,=""<<情報Bテキスト6>>："" + 情報Bテキスト6
情報B修正日時,=情報B修正日時
情報B修正者,=情報B修正者
No,=No
団体種別,=団体種別
代表姓名,=代表姓名
代表姓名フリガナ,=代表姓名フリガナ
団体名,=団体名
団体名フリガナ,=団体名フリガナ
部署,=部署
役職,=役職
敬称,=敬称
印刷住所,=印刷住所
印刷宛名,=印刷宛名
印刷連名,=印刷連名
郵便番号,=郵便番号
都道府県,=都道府県
市区町村,=市区町村
住所1,=住所1
住所2,=住所2
TEL1,=TEL1
TEL2,=TEL2
携帯電話,=携帯電話";
        /// <summary>
        /// Rows map names to &lt;&lt;...&gt;&gt; placeholders or to =A1…=A8.
        /// </summary>
        public string 払込取扱票番号 = @"加入者名,<<加入者名>>
通信欄,<<通信欄>>
記号1,<<N1>>
記号2,<<N2>>
記号3,<<N3>>
記号4,<<N4>>
記号5,<<N5>>
記号6,<<N6>>
番号7,<<N7>>
番号8,<<N8>>
番号9,<<N9>>
番号10,<<N10>>
番号11,<<N11>>
番号12,<<N12>>
番号13,<<N13>>
金額1,=A1
金額2,=A2
金額3,=A3
金額4,=A4
金額5,=A5
金額6,=A6
金額7,=A7
金額8,=A8";

        /// <summary>
        /// Columns are name, bitmap file, width, height, read by the last loop in AddCollection.
        /// </summary>
        public string ImageData = @"料金別納郵便,料金別納郵便マーク_円.bmp,27,27
料金別納郵便,料金別納郵便マーク_四角.bmp,27,30
料金別納広告郵便,料金別納広告郵便マーク_円.bmp,27,27
料金別納広告郵便,料金別納広告郵便マーク_四角.bmp,27,30
料金後納ゆうメール,料金後納ゆうメール_円.bmp,27,36.68
料金後納ゆうメール,料金後納ゆうメール_四角.bmp,27,39.9";
    }
}
