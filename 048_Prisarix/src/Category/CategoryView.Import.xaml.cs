/*
 * Imports category rows from a user-chosen CSV file into the Entity Framework context and builds
 * export rows from existing categories. Import opens a file dialog, reads every record, checks
 * that all IDs are integers, passes each row on, saves once, and then returns the view to the
 * "000" tab. GetCategoryItemList turns a dynamic list of category entities into string-valued
 * CategoryInputOutput rows. Both methods use the static counter セット順番, which Import resets to 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using C1.WPF;
using System.Data.Entity;
using System.Globalization;
using Prisarix.Utility;
using SysCom = System.ComponentModel;
using System.Windows.Threading;
using System.Runtime.Remoting.Messaging;
using C1.WPF.Excel;
using System.IO;
using System.Data.OleDb;
using System.Windows.Input.StylusPlugIns;
using System.Windows.Media.TextFormatting;
using System.Windows.Controls.Primitives;
using System.Linq.Expressions;
using System.Windows.Interop;
using System.ComponentModel.DataAnnotations;
using Prisarix.DB.Context;


namespace Prisarix.Category
{
    public partial class CategoryView : Window, INotifyPropertyChanged
    {
        private PrisarixEntities context;

        /// <summary>
        /// Static, so one sequence is shared by all windows and calls. Starting from 1, two calls
        /// with 3 and then 2 items produce 順番 values "1" to "3" and then "4" to "5".
        /// </summary>
        static int セット順番;

        /// <summary>
        ///  与えられた区分をインポートしたListに格納します
        /// </summary>
        /// <param name="newList">インポートした区分データリスト</param>
        /// <param name="list">現在登録されている区分リスト</param>
        /// <param name="tgtCategoryName">格納する対象区分名</param>
        static void GetCategoryItemList(List<CategoryInputOutput> newList, dynamic list, string tgtCategoryName)
        {
            // list is dynamic, so any missing member such as 名前 or IsLocked fails only at run
            // time.
            foreach (var item in list)
            {
                var newCategory = new CategoryInputOutput
                {
                    CategoryName = tgtCategoryName,
                    ID = item.ID.ToString(),
                    順番 = セット順番.ToString(),
                    名前 = item.名前,
                    ふりがな = item.ふりがな,
                    説明 = item.説明,
                    IsDefault = item.IsDefault.ToString(),
                    IsEnable = item.IsEnable.ToString(),
                    Color = item.Color,
                    Style = item.Style,
                    Is履歴表示除外 = item.Is履歴表示除外.ToString(),
                    IsLocked = item.IsLocked.ToString(),
                };

                // The counter is incremented after it is read, so the first item gets the current
                // value.
                セット順番++;

                newList.Add(newCategory);
            }
        }

        /// <summary>
        /// 区分インポート
        /// </summary>
        private void Import()
        {
            var d = new Microsoft.Win32.OpenFileDialog();
            d.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            d.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            // FilterIndex is 1-based, so 2 preselects the CSV filter.
            d.FilterIndex = 2;

            // ShowDialog returns bool?, and "!= true" treats both cancel (false) and null as
            // abort.
            if (d.ShowDialog() != true)
            {
                return;
            }

            var filepath = d.FileName;

            // The timestamp is taken once, so every imported row gets the same value.
            var today = Utils.GetDateTimeNowShort();

            //セット順番をリセット
            セット順番 = 1;

            // The first CSV line is read as a header and not as data, and the invariant culture
            // keeps parsing independent of the machine locale.
            var conf = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true,
            };

            //ファイルからcsv読み込み
            using (var reader = new StreamReader(filepath))
            using (var csv = new CsvHelper.CsvReader(reader, conf))
            {
                csv.Context.RegisterClassMap<CategoryInputOutputMapper>();

                // Every record is read while the file is open, and every ID is checked before any
                // row is applied.
                var records = new List<CategoryInputOutput>(csv.GetRecords<CategoryInputOutput>());

                foreach (var item in records)
                {
                    int parsedId;
                    // One bad ID, for example "12a", stops the whole import before any row is
                    // passed on and before SaveChanges runs.
                    if (!int.TryParse(item.ID, out parsedId))
                    {
                        MessageBox.Show("読み込んだファイルに不正なIDが含まれているため、インポートできませんでした。\r\n\r\nID: " + item.ID, "エラー", MessageBoxButton.OK);
                        return;
                    }
                }

                foreach (var item in records)
                {
                    // Every ID was checked above, so parsing here does not fail.
                    var id_num = int.Parse(item.ID);

                    SetItemToCategoryRecord(today, item, id_num);
                }
            }

            // Saving runs once, after the file is closed, for all rows together.
            try
            {
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show("読み込んだデータをデータベースに保存できませんでした。\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
            }

            // This also runs when the save fails, because the catch only shows a message.
            SelectedButton.Value = "000";
            SelectTab("000");
        }

    }
}
