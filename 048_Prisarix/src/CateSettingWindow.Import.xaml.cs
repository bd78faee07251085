/*
 * Imports category settings from a user-chosen CSV file into the database through the window's
 * shared Entity Framework context. Rows are read with CsvHelper and the registered
 * CategoryInputOutputMapper into CategoryInputOutput records, and each one goes to
 * SetItemToCategoryRecord with its ID parsed as an int and one shared timestamp. SaveChanges runs
 * only after every row has been applied. If reading fails, changes made during the import are
 * rolled back while edits that were pending beforehand are kept. A static helper copies dynamic
 * category rows into export records, numbering them through the static セット順番 counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;
using Prisarix.UserControls;
using System.Data.Entity;

using Newtonsoft.Json;
using Window = System.Windows.Window;
using MessageBox = System.Windows.MessageBox;
using Prisarix.DAO;
using Prisarix.Services;
using Prisarix.Services.TableItem;
using Prisarix.Models;
using Prisarix.Services.FloatingWindow;
using Prisarix.Controller;
using Prisarix.Forms;
using Prisarix.UI_StockInput;
using CsvHelper;
using Prisarix.DataLayer;
using Prisarix.DAO.Tables;
using Prisarix.Class;
using Prisarix.print;
using 伝票管理システムLight.Class;
using Prisarix.DAO.Entities;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        /// <summary>
        /// Shared by the whole partial class: its change tracker is read before the import, rolled
        /// back on failure and saved afterwards.
        /// </summary>
        PrisarixEntities context;


        #region カテゴリーのリスト取得

        /// <summary>
        /// Static, so every window instance shares one counter. Each call to GetCategoryItemList
        /// carries on from where the last left off: starting at 1, three items get 順番 "1", "2", "3"
        /// and leave the counter at 4.
        /// </summary>
        static int セット順番; //Newしたリストを呼び出し元に返すための値の取得

        /// <summary>
        /// 指定したリストを新規リストに詰めて返す
        /// </summary>
        /// <param name="newList"></param> 返すリスト
        /// <param name="list"></param> 新規リストに詰める元のリスト
        /// <param name="tgtCategoryName"></param> リスト作成時に付けるカテゴリー名
        private static void GetCategoryItemList(List<CategoryInputOutput> newList,
            dynamic list, string tgtCategoryName)
        {
            // list is dynamic, so members such as ID and 名前 are resolved at runtime, and an item
            // lacking one throws a binder exception.
            foreach (var item in list)
            {
                // Flags and the ID are stored as strings through ToString, so a bool becomes
                // "True" or "False".
                CategoryInputOutput cate = new CategoryInputOutput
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
                セット順番++;

                // Appends in source order to the caller's list without clearing it, so earlier
                // entries remain.
                newList.Add(cate);
            }
        }
        #endregion

        #region CSVファイル読込
        private void 読込Btn_Click(object sender, RoutedEventArgs e)
        {
            //ファイル選択ダイアログの準備
            Microsoft.Win32.OpenFileDialog ofdSelector = new Microsoft.Win32.OpenFileDialog();

            // 最初に表示されるフォルダを指定する
            ofdSelector.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // [ファイルの種類] ボックスの選択肢を指定する
            ofdSelector.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";

            // [ファイルの種類] ボックスの初期値を 2 番目に設定する
            ofdSelector.FilterIndex = 2;


            // ShowDialog returns a nullable bool, so both false and null count as a cancel.
            if (ofdSelector.ShowDialog() != true)
            {
                return;
            }
            // 選択されたファイル名を取得する
            string csvPath = ofdSelector.FileName;

            //現在時刻取得
            var now = Utils.GetDateTimeNowShort();

            // Resets the shared counter so numbering restarts for this import.
            セット順番 = 1; // 順序の初期化

            // 読込前から未保存の変更は取り消さない
            var 読込前の変更 = context.ChangeTracker.Entries().Where(x => x.State != EntityState.Unchanged).Select(x => x.Entity).ToList();
            try
            {
                using (var sr = new System.IO.StreamReader(csvPath))
                {
                    using (var csv = new CsvReader(sr))
                    {
                        //ヘッダーあり
                        csv.Configuration.HasHeaderRecord = true;
                        //マッパークラスを登録
                        csv.Configuration.RegisterClassMap<CategoryInputOutputMapper>();
                        //CSVデータをモデルクラスにセット
                        var records = csv.GetRecords<CategoryInputOutput>();
                        // GetRecords is lazy, so rows are parsed as the loop runs and a bad row
                        // throws only after earlier rows were applied. int.Parse also throws on a
                        // non-numeric ID. Both cases land in the catch below.
                        foreach (var item in records)
                        {
                            //CSVのIDはint型に変換可能なため、テーブルを識別する用として使用できる
                            var tableId = int.Parse(item.ID);
                            //識別したIDでデータベースに登録
                            SetItemToCategoryRecord(now, item, tableId);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                //読込途中の変更を取り消す
                foreach (var entry in context.ChangeTracker.Entries().Where(x => !読込前の変更.Contains(x.Entity)).ToList())
                {
                    // Detaching a newly added entity removes it from the context, so the next save
                    // does not insert it.
                    if (entry.State == EntityState.Added)
                    {
                        entry.State = EntityState.Detached;
                    }
                    else if (entry.State == EntityState.Modified || entry.State == EntityState.Deleted)
                    {
                        // Copies the original values back before marking the entry Unchanged, so
                        // the entity in memory matches the database again.
                        entry.CurrentValues.SetValues(entry.OriginalValues);
                        entry.State = EntityState.Unchanged;
                    }
                }
                // Returns after the message, so a failed read never reaches SaveChanges.
                System.Windows.MessageBox.Show("CSVファイルを読み込めませんでした。" +
                              "\r\n\r\n" + "エラー内容:" +
                      "\r\n" + ex.Message,
                              "エラー",
                              System.Windows.MessageBoxButton.OK);
                return;
            }
            
            try
            {
                //変更を保存
                context.SaveChanges();
            }
            catch (System.Exception ex)
            {
                // The rows applied from the CSV are not rolled back here and stay tracked by the
                // context.
                System.Windows.MessageBox.Show("読み込んだデータをデータベースに保存できませんでした。" +
                              "\r\n\r\n" + "エラー内容:" +
                      "\r\n" + ex.Message,
                              "エラー",
                              System.Windows.MessageBoxButton.OK);
            }
        }
        #endregion
    }
}
