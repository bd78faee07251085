/*
 * Writes one group record into a single row of an Excel worksheet through Office Interop, filling
 * columns 1 to 64 in a fixed order. SetGroupCOMData first asks Utils.Get印刷住所宛名 for the print-ready
 * address, addressee and honorific, then copies the record's own fields one per column. The column
 * layout here has to match whatever heads or reads the 団体 sheet.
 */
using System.Windows;

using C1.WPF.Excel;

using ClosedXML.Excel;


// エクスポート処理を司る
//
namespace Prisarix.ReportExport {
    public partial class ExportFile {

		/// <summary>「団体」シートに書き込む
		/// </summary>
		static private void SetGroupCOMData( Grp d, Microsoft.Office.Interop.Excel.Worksheet data, int r )
		{
            string 住所 = "" ;
            string 宛名 = "" ;
            string 敬称 = "";
            // The three out values are worked out from the whole record rather than read from one
            // field. They go to columns 12 to 14, next to the record's own 敬称 in column 11, so
            // each row carries both the stored honorific and the print-ready one.
            Utils.Get印刷住所宛名(d,out 住所,out 宛名,out 敬称)  ;

            // Interop cell indexes are 1-based, so r is the target row and column 1 gets a
            // constant "*" marker on every row.
            data.Cells[r, 1].Value =  "*";
			data.Cells[r, 2].Value =  d.No;              // 番号
			data.Cells[r, 3].Value =  d.ID;              // 会員ID
			data.Cells[r, 4].Value =  d.団体種別;        // 団体種別
			data.Cells[r, 5].Value =  d.代表姓名;        // 代表者氏名
			data.Cells[r, 6].Value =  d.代表姓名フリガナ;// 代表者氏名フリガナ
			data.Cells[r, 7].Value =  d.団体名;          // 団体名
			data.Cells[r, 8].Value =  d.団体名フリガナ;  // 団体名フリガナ
			data.Cells[r, 9].Value =  d.部署;            // 部署
			data.Cells[r, 10].Value = d.役職;            // 役職
			data.Cells[r, 11].Value = d.敬称;            // 敬称

			data.Cells[r, 12].Value = 住所;
			data.Cells[r, 13].Value = 宛名;
			data.Cells[r, 14].Value = 敬称;

			// Columns 15 to 20 take the 名前 of the six category objects, in order from 000 to 050,
			// rather than the objects themselves.
			data.Cells[r, 15].Value = d.Category000.名前;
			data.Cells[r, 16].Value = d.Category010.名前;
			data.Cells[r, 17].Value = d.Category020.名前;
			data.Cells[r, 18].Value = d.Category030.名前;
			data.Cells[r, 19].Value = d.Category040.名前;
			data.Cells[r, 20].Value = d.Category050.名前;
			data.Cells[r, 21].Value = d.郵便番号;               // 〒
			data.Cells[r, 22].Value = d.都道府県;               // 都道府県
			data.Cells[r, 23].Value = d.市区町村;               // 市区町村
			data.Cells[r, 24].Value = d.住所1;                  // 住所1
			data.Cells[r, 25].Value = d.住所2;                  // 住所2
			data.Cells[r, 26].Value = d.連名1;                  // 連名1
			data.Cells[r, 27].Value = d.連名2;                  // 連名2
			data.Cells[r, 28].Value = d.連名3;                  // 連名3
			data.Cells[r, 29].Value = d.連名敬称1;              // 連名敬称1
			data.Cells[r, 30].Value = d.連名敬称2;              // 連名敬称2
			data.Cells[r, 31].Value = d.連名敬称3;              // 連名敬称3
			data.Cells[r, 32].Value = d.TEL1;                   // TEL1
			data.Cells[r, 33].Value = d.TEL2;                   // TEL2
			data.Cells[r, 34].Value = d.携帯電話;               // 携帯電話
			data.Cells[r, 35].Value = d.FAX;                    // FAX
			data.Cells[r, 36].Value = d.URL;                    // URL
			data.Cells[r, 37].Value = d.Email;                  // Email
			data.Cells[r, 38].Value = d.SNS;                    // SNS
			data.Cells[r, 39].Value = d.TEL1memo;               // TEL1メモ
			data.Cells[r, 40].Value = d.TEL2memo;               // TEL2メモ
			data.Cells[r, 41].Value = d.携帯電話memo;           // 携帯電話メモ
			data.Cells[r, 42].Value = d.FAXmemo;                // FAXメモ
			data.Cells[r, 43].Value = d.団体チェック1;          // 団体チェック1
			data.Cells[r, 44].Value = d.団体チェック2;          // 団体チェック２
			data.Cells[r, 45].Value = d.団体チェック3;          // 団体チェック３
			data.Cells[r, 46].Value = d.団体チェック4;          // 団体チェック４
			data.Cells[r, 47].Value = d.団体チェック5;          // 団体チェック５
			// Optional dates and numbers are written only when they are set, and a null one leaves
			// its cell unchanged instead of clearing it. For example, a record with only 団体日付1 set
			// writes column 48 and leaves columns 49 and 50 as they were.
			if (d.団体日付1 != null) data.Cells[r, 48].Value = d.団体日付1;  // 団体日付１
			if (d.団体日付2 != null) data.Cells[r, 49].Value = d.団体日付2;  // 団体日付２
			if (d.団体日付3 != null) data.Cells[r, 50].Value = d.団体日付3;  // 団体日付３
			if (d.団体数値1 != null) data.Cells[r, 51].Value = d.団体数値1;  // 団体数値１
			if (d.団体数値2 != null) data.Cells[r, 52].Value = d.団体数値2;  // 団体数値２
			if (d.団体数値3 != null) data.Cells[r, 53].Value = d.団体数値3;  // 団体数値３
			data.Cells[r, 54].Value = d.団体テキスト1;          // 団体テキスト１
			data.Cells[r, 55].Value = d.団体テキスト2;          // 団体テキスト２
			data.Cells[r, 56].Value = d.団体テキスト3;          // 団体テキスト３
			data.Cells[r, 57].Value = d.団体テキスト4;          // 団体テキスト４
			data.Cells[r, 58].Value = d.団体テキスト5;          // 団体テキスト５
			data.Cells[r, 59].Value = d.団体テキスト6;          // 団体テキスト６
			data.Cells[r, 60].Value = d.団体テキスト7;          // 団体テキスト７
			// The audit columns close the row: update time and user go in columns 61 and 62,
			// creation time and user in 63 and 64.
			data.Cells[r, 61].Value = d.UpdatedAt;              // 更新日時
			data.Cells[r, 62].Value = d.UpdatedBy;              // 更新者
			data.Cells[r, 63].Value = d.CreatedAt;              // 作成日時
			data.Cells[r, 64].Value = d.CreatedBy;              // 作成者
		}
	}
}
