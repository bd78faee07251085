/*
 * Exports the category tables to a CSV file chosen by the user. The click handler asks for a path
 * and loads each Category table of the context into memory. It then passes each table's rows,
 * sorted by 順番, with the table's name to GetCategoryItemList, along with the single list that
 * collects the output. The finished list is written through CsvHelper with a header row and the
 * CategoryInputOutputMapper column map. The static セット順番 counter is reset before the list is
 * built, and it is shared across windows and export runs.
 */
using Com.Pelrinia;
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        /// <summary>
        /// Initialised once per window from ClassLibrary1.CommonVariant.PrisaRixContext; the Load
        /// calls in the export fill this context's Local collections.
        /// </summary>
        private PrisarixEntities context = ClassLibrary1.CommonVariant.PrisaRixContext;

        /// <summary>
        /// Static, so one value is shared by every CateSettingWindow instance and outlives each
        /// window.
        /// </summary>
        private static int セット順番 = 1;               // ユーザーのカテゴリービューへセットする順番

        #region カテゴリー入出力

        /// <summary>
        /// カテゴリーリスト出力ボタンをクリックした時の処理
        /// </summary>
        private void 出力Button_Click(object sender, RoutedEventArgs e)
        {
            // ファイルパス指定
            var sfd = new Microsoft.Win32.SaveFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = "カテゴリーリスト.csv",
                Filter = "すべてのファイル|*.*|CSV ファイル|*.csv",
                FilterIndex = 2
            };
            bool? result = sfd.ShowDialog();
            // ShowDialog returns null or false when the dialog is closed or cancelled; only an
            // explicit true goes on, so otherwise nothing is loaded or written.
            if (result != true)
            {
                return;
            }
            var filePath = sfd.FileName;

            // Reset before the list is built so that a value left by an earlier export, or by
            // another window, does not carry into this one.
            セット順番 = 1;
            var カテゴリー一覧 = new List<CategoryInputOutput>();

            // 0～
            context.Category000.Load();
            // Load runs each table's query so its rows are tracked and appear in Local, which the
            // calls below read without querying again; Local also holds entities added but not yet
            // saved and leaves out those marked deleted.
            context.Category010.Load();
            context.Category020.Load();
            context.Category030.Load();
            context.Category040.Load();
            context.Category050.Load();

            // 1～
            context.Category100.Load();
            context.Category110.Load();
            context.Category120.Load();
            context.Category130.Load();
            context.Category140.Load();

            // 2～
            context.Category200.Load();
            context.Category210.Load();
            context.Category220.Load();
            context.Category230.Load();
            context.Category240.Load();

            // 3～
            context.Category300.Load();
            context.Category310.Load();
            context.Category320.Load();
            context.Category330.Load();
            context.Category340.Load();

            // 4～
            context.Category400.Load();

            // GetCategoryItemList
            GetCategoryItemList(カテゴリー一覧, context.Category000.Local.OrderBy(x => x.順番).ToList(), "Category000");
            // Calls run in fixed table order from 000 to 400, and each table's rows are sorted by
            // 順番 ascending, so together they set the row order of the CSV; the string is the
            // table's name.
            GetCategoryItemList(カテゴリー一覧, context.Category010.Local.OrderBy(x => x.順番).ToList(), "Category010");
            GetCategoryItemList(カテゴリー一覧, context.Category020.Local.OrderBy(x => x.順番).ToList(), "Category020");
            GetCategoryItemList(カテゴリー一覧, context.Category030.Local.OrderBy(x => x.順番).ToList(), "Category030");
            GetCategoryItemList(カテゴリー一覧, context.Category040.Local.OrderBy(x => x.順番).ToList(), "Category040");
            GetCategoryItemList(カテゴリー一覧, context.Category050.Local.OrderBy(x => x.順番).ToList(), "Category050");

            GetCategoryItemList(カテゴリー一覧, context.Category100.Local.OrderBy(x => x.順番).ToList(), "Category100");
            GetCategoryItemList(カテゴリー一覧, context.Category110.Local.OrderBy(x => x.順番).ToList(), "Category110");
            GetCategoryItemList(カテゴリー一覧, context.Category120.Local.OrderBy(x => x.順番).ToList(), "Category120");
            GetCategoryItemList(カテゴリー一覧, context.Category130.Local.OrderBy(x => x.順番).ToList(), "Category130");
            GetCategoryItemList(カテゴリー一覧, context.Category140.Local.OrderBy(x => x.順番).ToList(), "Category140");

            GetCategoryItemList(カテゴリー一覧, context.Category200.Local.OrderBy(x => x.順番).ToList(), "Category200");
            GetCategoryItemList(カテゴリー一覧, context.Category210.Local.OrderBy(x => x.順番).ToList(), "Category210");
            GetCategoryItemList(カテゴリー一覧, context.Category220.Local.OrderBy(x => x.順番).ToList(), "Category220");
            GetCategoryItemList(カテゴリー一覧, context.Category230.Local.OrderBy(x => x.順番).ToList(), "Category230");
            GetCategoryItemList(カテゴリー一覧, context.Category240.Local.OrderBy(x => x.順番).ToList(), "Category240");

            GetCategoryItemList(カテゴリー一覧, context.Category300.Local.OrderBy(x => x.順番).ToList(), "Category300");
            GetCategoryItemList(カテゴリー一覧, context.Category310.Local.OrderBy(x => x.順番).ToList(), "Category310");
            GetCategoryItemList(カテゴリー一覧, context.Category320.Local.OrderBy(x => x.順番).ToList(), "Category320");
            GetCategoryItemList(カテゴリー一覧, context.Category330.Local.OrderBy(x => x.順番).ToList(), "Category330");
            GetCategoryItemList(カテゴリー一覧, context.Category340.Local.OrderBy(x => x.順番).ToList(), "Category340");

            GetCategoryItemList(カテゴリー一覧, context.Category400.Local.OrderBy(x => x.順番).ToList(), "Category400");

            // csv出力
            try { 
                // Passing false overwrites any existing file, and Encoding.UTF8 writes a byte
                // order mark before the text.
                using (var writer = new StreamWriter(filePath, false, Encoding.UTF8))
                using (var csv = new CsvWriter(writer))
                {
                    csv.Configuration.HasHeaderRecord = true;
                    // The class map decides which CategoryInputOutput members become columns and
                    // what their headers are; with HasHeaderRecord set, one header row comes
                    // before the records.
                    csv.Configuration.RegisterClassMap<CategoryInputOutputMapper>();
                    csv.WriteRecords(カテゴリー一覧);
                }
            }
            catch (Exception err)
            {
                // Only failures while opening or writing the file reach here; the message shows
                // the exception text, and the handler then returns without retrying.
                MessageBox.Show("ファイルを保存することができませんでした。\r\n\r\nエラー内容:\r\n" + err.Message, "エラー", MessageBoxButton.OK);
            }
        }

        #endregion
    }
}
