/*
 * Handles deleting and exporting rows in the category editor window. Deletion is split across two
 * grid events: DeletingRows can veto the whole deletion before any row leaves the grid, and
 * RowsDeleted then removes the surviving entities from the shared Entity Framework context. Export
 * loads every category table into that context, flattens their tracked rows into one list in table
 * order, and writes it as a CSV file chosen through a save dialog.
 */
using C1.WPF.DataGrid;
using Prisarix.Categories;
using Prisarix.Common;
using Prisarix.Customer;
using Prisarix.Utility;
using Prisarix.Validation.Functions;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix.Category
{
    public partial class CategoryView : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs after the grid has removed the rows, so any veto must already have happened in
        /// categoryDataGrid_DeletingRows. Row removals caused by a drag are ignored here, so that
        /// reordering does not delete entities.
        /// </summary>
        private void categoryDataGrid_RowsDeleted(object sender, DataGridRowsDeletedEventArgs e)
        {
            if (_isDragging) return;

            foreach (var i in e.DeletedRows)
            {
                object item = i.DataItem;
                // The grid rows hold several unrelated entity types, so the usage count is read
                // through dynamic rather than a shared type.
                dynamic r = item;
                if (r.IsUsedCount == 0)
                    context.Set(ObjectContext.GetObjectType(CurrentCategoryType)).Remove(item);
            }
        }


        private void categoryDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// Vetoes the whole deletion if any selected row is locked or in use. For a selection of
        /// three rows where the second is in use, one message is shown and none of the three is
        /// deleted.
        /// </summary>
        private void categoryDataGrid_DeletingRows(object sender, DataGridDeletingRowsEventArgs e)
        {
            foreach (var i in e.DeletedRows)
            {
                dynamic item = i.DataItem;
                if (item.IsLocked)
                {
                    System.Windows.MessageBox.Show(
                    "一部の既定の分類（空の分類など）は、削除できません。",
                    "確認",
                    MessageBoxButton.OK);
                    e.Cancel = true;
                    // Returning after the first refusal keeps the user from seeing one message per
                    // offending row.
                    return;
                }
                // The lock check comes first, so a row that is both locked and in use gets the
                // locked message.
                if (item.IsUsedCount > 0)
                {
                    System.Windows.MessageBox.Show(
                    "利用中の分類があるので、削除できません。",
                    "確認",
                    MessageBoxButton.OK);
                    e.Cancel = true;
                    return;
                }
            }
        }


        private void categoryDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        public static void SortDataGrid(System.Windows.Controls.DataGrid dataGrid, int columnIndex = 0, ListSortDirection sortDirection = ListSortDirection.Ascending)
        {
        }

        /// <summary>
        /// Builds the export only after the user confirms a file name, and reports write failures
        /// in a message box instead of throwing.
        /// </summary>
        private void Export()
        {
            Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
            sfd.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.FileName = "カテゴリーリスト.csv";
            sfd.Filter =
                "すべてのファイル|*.*|CSV ファイル|*.csv";
            // FilterIndex is 1-based, so 2 preselects the CSV filter instead of all files.
            sfd.FilterIndex = 2;
            // ShowDialog returns a nullable bool, and both cancel (false) and null are treated as
            // no choice.
            if (!sfd.ShowDialog().GetValueOrDefault())
            {
                return;
            }
            //OKボタンがクリックされたとき
            string fileName = sfd.FileName;

            // Reset to 1 on every export, before any of the per-table calls below run.
            セット順番 = 1;
            List<CategoryInputOutput> categoryItemList = new List<CategoryInputOutput>();
            // Load pulls each table into the context, so that Local holds every row. Local also
            // holds unsaved added rows and leaves out rows already marked Deleted, so the export
            // reflects the grid's pending edits.
            context.Category000.Load();
            context.Category010.Load();
            context.Category020.Load();
            context.Category030.Load();
            context.Category040.Load();
            context.Category050.Load();
            context.Category100.Load();
            context.Category110.Load();
            context.Category120.Load();
            context.Category130.Load();
            context.Category140.Load();
            context.Category200.Load();
            context.Category210.Load();
            context.Category220.Load();
            context.Category230.Load();
            context.Category240.Load();
            context.Category300.Load();
            context.Category310.Load();
            context.Category320.Load();
            context.Category330.Load();
            context.Category340.Load();
            context.Category400.Load();

            // Tables are appended in this fixed order, each sorted by its 順番 value, and the type
            // name is passed along with each table's rows.
            GetCategoryItemList(categoryItemList, context.Category000.Local.OrderBy(x => x.順番).ToList(), nameof(Category000));
            GetCategoryItemList(categoryItemList, context.Category010.Local.OrderBy(x => x.順番).ToList(), nameof(Category010));
            GetCategoryItemList(categoryItemList, context.Category020.Local.OrderBy(x => x.順番).ToList(), nameof(Category020));
            GetCategoryItemList(categoryItemList, context.Category030.Local.OrderBy(x => x.順番).ToList(), nameof(Category030));
            GetCategoryItemList(categoryItemList, context.Category040.Local.OrderBy(x => x.順番).ToList(), nameof(Category040));
            GetCategoryItemList(categoryItemList, context.Category050.Local.OrderBy(x => x.順番).ToList(), nameof(Category050));
            GetCategoryItemList(categoryItemList, context.Category100.Local.OrderBy(x => x.順番).ToList(), nameof(Category100));
            GetCategoryItemList(categoryItemList, context.Category110.Local.OrderBy(x => x.順番).ToList(), nameof(Category110));
            GetCategoryItemList(categoryItemList, context.Category120.Local.OrderBy(x => x.順番).ToList(), nameof(Category120));
            GetCategoryItemList(categoryItemList, context.Category130.Local.OrderBy(x => x.順番).ToList(), nameof(Category130));
            GetCategoryItemList(categoryItemList, context.Category140.Local.OrderBy(x => x.順番).ToList(), nameof(Category140));
            GetCategoryItemList(categoryItemList, context.Category200.Local.OrderBy(x => x.順番).ToList(), nameof(Category200));
            GetCategoryItemList(categoryItemList, context.Category210.Local.OrderBy(x => x.順番).ToList(), nameof(Category210));
            GetCategoryItemList(categoryItemList, context.Category220.Local.OrderBy(x => x.順番).ToList(), nameof(Category220));
            GetCategoryItemList(categoryItemList, context.Category230.Local.OrderBy(x => x.順番).ToList(), nameof(Category230));
            GetCategoryItemList(categoryItemList, context.Category240.Local.OrderBy(x => x.順番).ToList(), nameof(Category240));
            GetCategoryItemList(categoryItemList, context.Category300.Local.OrderBy(x => x.順番).ToList(), nameof(Category300));
            GetCategoryItemList(categoryItemList, context.Category310.Local.OrderBy(x => x.順番).ToList(), nameof(Category310));
            GetCategoryItemList(categoryItemList, context.Category320.Local.OrderBy(x => x.順番).ToList(), nameof(Category320));
            GetCategoryItemList(categoryItemList, context.Category330.Local.OrderBy(x => x.順番).ToList(), nameof(Category330));
            GetCategoryItemList(categoryItemList, context.Category340.Local.OrderBy(x => x.順番).ToList(), nameof(Category340));
            GetCategoryItemList(categoryItemList, context.Category400.Local.OrderBy(x => x.順番).ToList(), nameof(Category400));

            try
            {
                // The false argument overwrites an existing file instead of appending to it.
                // Loading and list building run outside this try, so only failures in writing the
                // file reach the message box.
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    CsvHelper.Configuration.CsvConfiguration config = new CsvHelper.Configuration.CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture);
                    config.HasHeaderRecord = true;
                    // With leaveOpen false, disposing the CSV writer also closes the stream
                    // writer.
                    using (CsvHelper.CsvWriter csv = new CsvHelper.CsvWriter(writer, config, false))
                    {
                        // The registered class map decides which columns are written and their
                        // header names.
                        csv.Context.RegisterClassMap<Categories.CategoryInputOutputMapper>();                        
                        csv.WriteRecords(categoryItemList);
                    }
                }
            }
            catch (Exception e1)
            {
                System.Windows.MessageBox.Show(
                    "ファイルを保存することができませんでした。" + "\r\n\r\n" + 
                    "エラー内容:" + "\r\n" + 
                    e1.Message,
                    "エラー",
                    MessageBoxButton.OK);
            }
        }
    }
}
