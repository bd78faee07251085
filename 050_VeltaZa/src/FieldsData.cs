/*
 * Holds the fixed field definitions that AddFieldManager.AddCollection turns into AddFieldItem
 * entries, stored as CRLF-separated lines of comma-separated values. Each line of 払込取扱票番号 has the
 * form "name,text" and becomes a text field. Each line of ImageData has the form
 * "name,file,width,height" and becomes an image field.
 */
namespace VeltaZa
{
    /// <summary>
    /// 表示する変数
    /// </summary>
    public class FieldsData
    {
        /// <summary>
        /// Values can't contain commas because AddCollection splits on every comma and reads only
        /// the first two parts; the first line yields Name 加入者名 and Text &lt;&lt;加入者名&gt;&gt;.
        /// </summary>
        public readonly string 払込取扱票番号 = "加入者名,<<加入者名>>\r\n" +
                                          "通信欄,<<通信欄>>\r\n" +
                                          "記号1,<<N1>>\r\n" +
                                          "記号2,<<N2>>\r\n" +
                                          "記号3,<<N3>>\r\n" +
                                          "記号4,<<N4>>\r\n" +
                                          "記号5,<<N5>>\r\n" +
                                          "記号6,<<N6>>\r\n" +
                                          "番号7,<<N7>>\r\n" +
                                          "番号8,<<N8>>\r\n" +
                                          "番号9,<<N9>>\r\n" +
                                          "番号10,<<N10>>\r\n" +
                                          "番号11,<<N11>>\r\n" +
                                          "番号12,<<N12>>\r\n" +
                                          "番号13,<<N13>>\r\n" +
                                          "金額1,=A1\r\n" +
                                          "金額2,=A2\r\n" +
                                          "金額3,=A3\r\n" +
                                          "金額4,=A4\r\n" +
                                          "金額5,=A5\r\n" +
                                          "金額6,=A6\r\n" +
                                          "金額7,=A7\r\n" +
                                          "金額8,=A8";

        /// <summary>
        /// Names repeat across lines and still produce separate items; the file name is appended to
        /// Res/DesignerImages/ under the executable folder, and the second line gives width 27 and
        /// height 29.92.
        /// </summary>
        public readonly string ImageData = "料金別納郵便,A料金別納郵便マーク_円.bmp,27,27\r\n" +
                                           "料金別納郵便,B料金別納郵便マーク_四角.bmp,27,29.92\r\n" +
                                           "料金別納広告郵便,C料金別納広告郵便マーク_円.bmp,27,27\r\n" +
                                           "料金別納広告郵便,D料金別納広告郵便マーク_四角.bmp,27,29.92\r\n" +
                                           "料金別納ゆうメール,E料金別納ゆうメール_円.bmp,27,36.61\r\n" +
                                           "料金別納ゆうメール,F料金別納ゆうメール_四角.bmp,27,39.79\r\n" +
                                           "料金後納ゆうメール,G料金後納ゆうメール_円.bmp,27,36.50\r\n" +
                                           "料金後納ゆうメール,H料金後納ゆうメール_四角.bmp,27,39.58";
    }
}
