/*
 * Copies the configuration tables of the Prisarix database to CSV files and loads them back.
 * Export methods open their own PrisarixEntities context, read rows, and can renumber Ids into
 * consecutive 1-based values while rewriting the references to them that they handle. Each entity
 * is then written to its own CSV through a CsvHelper class map. Report items and files also get
 * JSON and binary copies in per-Id subfolders next to their CSV, and the import methods read those
 * subfolders back. ExportTableAndOthers renumbers tables first and passes the old-to-new table map
 * to the auto number, total, report and configuration exports. Import methods work on a context
 * owned by the caller, can truncate the target table first, and only add entities to the context,
 * so the caller must save.
 */
using CsvHelper;
using CsvHelper.Configuration;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Prisarix.Utilities
{
    public class ExportImportUtils
    {
        /// <summary>
        /// Used by every export writer in this class. Invariant culture formats numbers and dates
        /// the same way whatever the machine's regional settings are, and private members are left
        /// out of automatic mapping.
        /// </summary>
        public static readonly CsvConfiguration CsvConfig = new CsvConfiguration(CultureInfo.InvariantCulture) { IncludePrivateMembers = false };
        /// <summary>
        /// Reader settings for every import, also with invariant culture so values written through
        /// CsvConfig parse back. Each import adds "" to the string null values on its own reader,
        /// so empty string fields arrive as null rather than as empty strings.
        /// </summary>
        public static readonly CsvConfiguration CSVImportConfig = new CsvConfiguration(CultureInfo.InvariantCulture);

        #region export csv

        /// <summary>
        /// ShowDialog returns a nullable bool, so both a cancel (false) and null give the
        /// empty-string result; callers must check for "" before using the path.
        /// </summary>
        public string GetCSVFileName()
        {
            var d = new SaveFileDialog()
            {
                Filter = "CSV Files (*.csv)|*.csv|All files (*.*)|*.*"
            };
            if (d.ShowDialog() != true)
            {
                return "";
            }
            return d.FileName;
        }
        /// <summary>
        /// Same as GetCSVFileName but filtered to JSON files; an empty string means the dialog was
        /// not confirmed.
        /// </summary>
        public string GetJsonFileName()
        {
            var d = new SaveFileDialog()
            {
                Filter = "JSON Files (*.json)|*.json|All files (*.*)|*.*"
            };
            if (d.ShowDialog() != true)
            {
                return "";
            }
            return d.FileName;
        }
        /// <summary>
        /// Writes Table, DisplaySet, DisplayTerm, AutoNumber, Total, ReportItem, ReportFile and
        /// Config CSVs, plus the report subfolders, into the folder path. With isRenumberId, Ids
        /// become 1-based numbers in display order and the references are rewritten to match. The
        /// changes are made only on the loaded objects and no SaveChanges is called, so they reach
        /// the files and not the database.
        /// </summary>
        public void ExportTableAndOthers(string path, bool isRenumberId)
        {
            // The maps are filled only when isRenumberId is set. Without it, tableComparison stays
            // empty but is still passed on; the sub-exports use it only when renumbering.
            var renbanMapForDisplaySet = new Dictionary<int, int>();
            var tableComparison = new Dictionary<int, int>();
            var renbanMapForDisplayTerm = new Dictionary<int, int>();

            using var c = new PrisarixEntities();
            var tables = c.Tables.OrderBy(x => x.Order).ToList();
            // 表示セット
            var displaySets = c.DisplaySets.OrderBy(x => x.Order).ToList();
            // 表示項目
            var displayTerms = c.DisplayTerms.OrderBy(x => x.DisplaySetId).ThenBy(x => x.Order).ToList();

            // Display sets are numbered first because display terms and tables point at them.
            // Example: sets with Ids 7, 3, 9 and Orders 1, 2, 3 get Ids 1, 2, 3, and the map holds
            // 7→1, 3→2, 9→3.
            if (isRenumberId)
            {
                var index = 1;
                foreach (var displaySet in displaySets.OrderBy(x => x.Order).ToList())
                {
                    renbanMapForDisplaySet.Add(displaySet.Id, index);
                    displaySet.Id = index;
                    index++;
                }
            }
            // Every display set reference in terms and tables must be a key of the map. An Id
            // pointing at a set that was not loaded makes the indexer throw KeyNotFoundException,
            // and the export stops before any file is written.
            if (isRenumberId)
            {
                foreach (var displayTerm in displayTerms)
                {
                    displayTerm.DisplaySetId = renbanMapForDisplaySet[displayTerm.DisplaySetId];
                }
                foreach (var table in tables)
                {
                    table.GridDisplaySetId = renbanMapForDisplaySet[table.GridDisplaySetId];
                    table.CombDisplaySetId = renbanMapForDisplaySet[table.CombDisplaySetId];
                    table.HistoryDisplaySetId = renbanMapForDisplaySet[table.HistoryDisplaySetId];
                }
            }
            // 表示項目
            if (isRenumberId)
            {
                var index = 1;
                // Runs after DisplaySetId was rewritten, so terms are numbered by their new set
                // number and then by Order. Example: the two terms of set 1 get Ids 1 and 2, and
                // the first term of set 2 gets 3.
                foreach (var displayTerm in displayTerms.OrderBy(x => x.DisplaySetId).ThenBy(x => x.Order).ToList())
                {
                    renbanMapForDisplayTerm.Add(displayTerm.Id, index);
                    displayTerm.Id = index;
                    index++;
                }
            }
            // update old id using renban data
            if (isRenumberId)
            {
                // Tables are numbered last, by Order. CombTableId and the TableId of every entry
                // in ManyRelationTableList and ManyManyRelationTableList are looked up in this
                // map, so each must be the Id of a loaded table or the indexer throws.
                var index = 1;
                foreach (var table in tables.OrderBy(x => x.Order).ToList())
                {
                    tableComparison.Add(table.Id, index);
                    table.Id = index;
                    index++;
                }

                foreach (var table in tables)
                {
                    table.CombTableId = tableComparison[table.CombTableId];
                    table.Ex.ManyRelationTableList.ForEach(x => x.TableId = tableComparison[x.TableId]);
                    table.Ex.ManyManyRelationTableList.ForEach(x => x.TableId = tableComparison[x.TableId]);
                }
            }
            // csv export
            WriteTable(path + "\\Table.csv", tables);
            WriteDisplaySet(path + "\\DisplaySet.csv", displaySets);
            WriteDispalyTerm(path + "\\DisplayTerm.csv", displayTerms);

            // Each of these opens its own context and reloads its rows. Only tableComparison ties
            // them to the renumbering above, so the table map must be complete before these calls.
            ExportAutoNumber(path + "\\AutoNumber.csv", isRenumberId, tableComparison);
            ExportTotal(path + "\\Total.csv", isRenumberId, tableComparison);
            ExportReport(path, isRenumberId, tableComparison);
            ExportConfig(path + "\\Config.csv", isRenumberId, tableComparison);
        }
        // Export no renban
        public void ExportTable(string filename)
        {
            using var c = new PrisarixEntities();
            var tables = c.Tables.OrderBy(x => x.Order).ToList();
            // write to csv
            WriteTable(filename, tables);
        }
        /// <summary>
        /// StreamWriter(filename) creates or overwrites the file, and TableMap decides the columns.
        /// The writer and stream are disposed when the method returns, which flushes the file.
        /// </summary>
        private void WriteTable(string filename, List<Core.Entity.Table> tables)
        {
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<TableMap>();
            cs.WriteRecords(tables);
        }
        // export only display set
        public void ExportDisplaySet(string filename)
        {
            using var c = new PrisarixEntities();
            var displaySets = c.DisplaySets.OrderBy(x => x.Order).ToList();
            // write to csv
            WriteDisplaySet(filename, displaySets);
        }
        /// <summary>
        /// Shared by ExportDisplaySet and ExportTableAndOthers. It writes the list in the order it
        /// is given, so sorting is left to the caller.
        /// </summary>
        private void WriteDisplaySet(string filename, List<DisplaySet> displaySets)
        {
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<DisplaySetMap>();
            cs.WriteRecords(displaySets);
        }
        // export only display term
        public void ExportDisplayTerm(string filename)
        {
            using var c = new PrisarixEntities();
            var term = c.DisplayTerms.OrderBy(x => x.DisplaySetId).ThenBy(x => x.Order).ToList();
            // write to csv
            WriteDispalyTerm(filename, term);
        }
        /// <summary>
        /// Unlike ExportDisplayTerm, rows come in database order without sorting. With isSingle,
        /// only terms of displaySetId are taken; if displaySetId is left null while isSingle is
        /// true, no row matches and no records are written.
        /// </summary>
        public void ExportDisplayTermSingle(string filename, bool isSingle = false, int? displaySetId = null)
        {
            using var c = new PrisarixEntities();
            var term = isSingle
                ? c.DisplayTerms.Where(x => x.DisplaySetId == displaySetId).ToList()
                : c.DisplayTerms.ToList();
            // write to csv
            WriteDispalyTerm(filename, term);
        }
        /// <summary>
        /// Shared by the display term exports. The list is written in the order it is given, with
        /// DisplayTermMap choosing the columns.
        /// </summary>
        private void WriteDispalyTerm(string filename, List<DisplayTerm> displayTerms)
        {
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<DisplayTermMap>();
            cs.WriteRecords(displayTerms);
        }
        /// <summary>
        /// With isSingle, only terms whose InfoType equals infoType are written; otherwise all
        /// terms are written. No ordering is applied.
        /// </summary>
        public void ExportTerm(string filename, bool isSingle = false, InfoTypes infoType = InfoTypes.E)
        {
            using var c = new PrisarixEntities();
            var term = isSingle
                ? c.Terms.Where(x => x.InfoType == infoType).ToList()
                : c.Terms.ToList();
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<TermMap>();
            cs.WriteRecords(term);
        }
        /// <summary>
        /// When isRenumberId is set, TableIds are mapped through tableComparison (skipped if it is
        /// null), then Ids are handed out by new TableId and Order. Example: a total on old table 5
        /// (now 2) with Order 1 and one on old table 3 (now 1) with Order 4 get Ids 2 and 1. A
        /// TableId missing from a non-null map throws.
        /// </summary>
        public void ExportTotal(string filename, bool isRenumberId, Dictionary<int, int> tableComparison)
        {
            using var c = new PrisarixEntities();
            var total = c.Totals.ToList();
            if (isRenumberId)
            {
                if (tableComparison != null)
                {
                    total.ForEach(x => x.TableId = tableComparison[x.TableId]);
                }
                var index = 1;
                // The Id pass works on a sorted copy, but the objects are shared, so the list
                // written below keeps its load order with the new Ids.
                foreach (var auto in total.OrderBy(x => x.TableId).ThenBy(x => x.Order).ToList())
                {
                    auto.Id = index;
                    index++;
                }
            }
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<TotalMap>();
            cs.WriteRecords(total);
        }
        /// <summary>
        /// Writes Category, CategorySet, CateSetCate, DependercyCategoryItem and Term CSVs into
        /// path. With isRenumberId, categories and category sets get 1-based Ids by Order, and join
        /// rows, dependency items and terms are rewritten through the two maps. Term Ids themselves
        /// are kept, and nothing is saved back to the database.
        /// </summary>
        public void ExportCategoryAndTerm(string path, bool isRenumberId)
        {
            var renbanMapForCategory = new Dictionary<int, int>();
            var renbanMapForCategorySet = new Dictionary<int, int>();
            using var c = new PrisarixEntities();
            var categories = c.Categorys.ToList();
            var categorySets = c.CategorySets.ToList();
            var cateSetCates = c.CateSetCates.ToList();
            var dependerItems = c.DependercyCategoryItems.ToList();
            var terms = c.Terms.ToList();
            if (isRenumberId)
            {
                var index = 1;
                foreach (var category in categories.OrderBy(x => x.Order).ToList())
                {
                    renbanMapForCategory.Add(category.Id, index);
                    category.Id = index;
                    index++;
                }
            }
            // Sorting by Id after renumbering makes the file follow the new numbers, and so the
            // Order sequence. Without renumbering, the file follows the stored Ids.
            categories = categories.OrderBy(x => x.Id).ToList();
            if (isRenumberId)
            {
                var index = 1;
                foreach (var cateSet in categorySets.OrderBy(x => x.Order).ToList())
                {
                    renbanMapForCategorySet.Add(cateSet.Id, index);
                    cateSet.Id = index;
                    index++;
                }
            }
            categorySets = categorySets.OrderBy(x => x.Id).ToList();

            if (isRenumberId)
            {
                foreach (var cSetCate in cateSetCates)
                {
                    // Both Ids of every join row must be keys of the maps, otherwise
                    // KeyNotFoundException stops the export before any file is written.
                    cSetCate.CategoryId = renbanMapForCategory[cSetCate.CategoryId];
                    cSetCate.CategorySetId = renbanMapForCategorySet[cSetCate.CategorySetId];
                }
            }
            // Join rows are written grouped by category set and then by their Order within the
            // set.
            cateSetCates = cateSetCates.OrderBy(x => x.CategorySetId).ThenBy(x => x.Order).ToList();

            if (isRenumberId)
            {
                foreach (var item in dependerItems)
                {
                    // Target and source categories share one map, and the source set uses the set
                    // map. All three Ids must have been loaded.
                    item.TargetCategoryId = renbanMapForCategory[item.TargetCategoryId];
                    item.SourceCategoryId = renbanMapForCategory[item.SourceCategoryId];
                    item.SourceCategorySetId = renbanMapForCategorySet[item.SourceCategorySetId];
                }
            }

            if (isRenumberId)
            {
                foreach (var term in terms)
                {
                    // Terms without a category set keep null. The cast to int needs this check,
                    // because casting a null int? throws.
                    if (term.CategorySetId != null)
                    {
                        term.CategorySetId = renbanMapForCategorySet[(int)term.CategorySetId];
                    }
                }
            }
            // Term Ids are never changed here, so this only fixes the row order of Term.csv.
            terms = terms.OrderBy(x => x.Id).ToList();

            // Each writer sits in its own using block, so each file is flushed and closed before
            // the next one is opened.
            using (StreamWriter s = new StreamWriter(path + "\\Category.csv"))
            using (CsvWriter cs = new CsvWriter(s, CsvConfig))
            {
                cs.Context.RegisterClassMap<CategoryMap>();
                cs.WriteRecords(categories);
            }
            using (StreamWriter s = new StreamWriter(path + "\\CategorySet.csv"))
            using (CsvWriter cs = new CsvWriter(s, CsvConfig))
            {
                cs.Context.RegisterClassMap<CategorySetMap>();
                cs.WriteRecords(categorySets);
            }
            using (StreamWriter s = new StreamWriter(path + "\\CateSetCate.csv"))
            using (CsvWriter cs = new CsvWriter(s, CsvConfig))
            {
                cs.Context.RegisterClassMap<CateSetCateMap>();
                cs.WriteRecords(cateSetCates);
            }
            using (StreamWriter s = new StreamWriter(path + "\\DependercyCategoryItem.csv"))
            using (CsvWriter cs = new CsvWriter(s, CsvConfig))
            {
                cs.Context.RegisterClassMap<DependercyCategoryItemMap>();
                cs.WriteRecords(dependerItems);
            }
            using (StreamWriter s = new StreamWriter(path + "\\Term.csv"))
            using (CsvWriter cs = new CsvWriter(s, CsvConfig))
            {
                cs.Context.RegisterClassMap<TermMap>();
                cs.WriteRecords(terms);
            }
        }
        /// <summary>
        /// Writes every category as stored, without ordering or renumbering. The next three methods
        /// follow the same pattern for their own entities.
        /// </summary>
        public void ExportCategory(string filename)
        {
            using var c = new PrisarixEntities();
            var categories = c.Categorys.ToList();

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<CategoryMap>();
            cs.WriteRecords(categories);
        }
        public void ExportCategorySet(string filename)
        {
            using var c = new PrisarixEntities();
            var categorySets = c.CategorySets.ToList();

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<CategorySetMap>();
            cs.WriteRecords(categorySets);
        }
        public void ExportCateSetCate(string filename)
        {
            using var c = new PrisarixEntities();
            var cateSetCates = c.CateSetCates.ToList();

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<CateSetCateMap>();
            cs.WriteRecords(cateSetCates);
        }
        public void ExportDependercyCategoryItem(string filename)
        {
            using var c = new PrisarixEntities();
            var dependerItems = c.DependercyCategoryItems.ToList();

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<DependercyCategoryItemMap>();
            cs.WriteRecords(dependerItems);
        }
        /// <summary>
        /// Used by ExportTableAndOthers. Configuration rows are written as stored, except that when
        /// renumbering, the JSON list in the row named "CalendarItem" has each TableId mapped. That
        /// row must exist, because First() throws InvalidOperationException otherwise, and each
        /// TableId must be in a non-null map.
        /// </summary>
        private void ExportConfig(string filename, bool isRenumberId, Dictionary<int, int> tableComparison)
        {
            using var c = new PrisarixEntities();
            var confs = c.Configurations.OrderBy(x => x.Id).ToList();
            if (isRenumberId)
            {
                var calenderItems = JsonSerializer.Deserialize<List<CalendarSettingItem>>(
                    confs.Where(x => x.Name == "CalendarItem").First().Value, Globals.JsonOptions)!;
                if (tableComparison != null)
                {
                    calenderItems.ForEach(x => x.TableId = tableComparison[x.TableId]);
                }
                // The row is fetched again from the same context rather than taken from confs. The
                // re-serialized list, using the same JsonOptions as the read, becomes its Value.
                c.Configurations.Where(x => x.Name == "CalendarItem").First().Value =
                    JsonSerializer.Serialize(calenderItems, Globals.JsonOptions);
            }

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<ConfigurationMap>();
            cs.WriteRecords(confs);
        }
        /// <summary>
        /// Public overload: writes all configuration rows as stored, without ordering or any
        /// TableId mapping.
        /// </summary>
        public void ExportConfig(string filename)
        {
            using var c = new PrisarixEntities();
            var confs = c.Configurations.ToList();

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<ConfigurationMap>();
            cs.WriteRecords(confs);
        }
        /// <summary>
        /// When renumbering, TableIds are mapped first and Ids then run from 1 by new TableId.
        /// Example: rows on old tables 4 and 2, mapped to 2 and 1, get Ids 2 and 1. The list is
        /// written in its load order, which is by old TableId.
        /// </summary>
        private void ExportAutoNumber(string filename, bool isRenumberId, Dictionary<int, int> tableComparison)
        {
            using var c = new PrisarixEntities();
            var autoNums = c.AutoNumbers.OrderBy(x => x.TableId).ToList();
            if (isRenumberId)
            {
                foreach (var auto in autoNums)
                {
                    if (tableComparison != null)
                    {
                        auto.TableId = tableComparison[auto.TableId];
                    }
                }
                var index = 1;
                foreach (var auto in autoNums.OrderBy(x => x.TableId).ToList())
                {
                    auto.Id = index;
                    index++;
                }
            }
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<AutoNumberMap>();
            cs.WriteRecords(autoNums);
        }
        /// <summary>
        /// Public overload: writes all auto number rows as stored, with no ordering or renumbering.
        /// </summary>
        public void ExportAutoNumber(string filename)
        {
            using var c = new PrisarixEntities();
            var autoNums = c.AutoNumbers.ToList();

            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<AutoNumberMap>();
            cs.WriteRecords(autoNums);
        }
        /// <summary>
        /// Writes ReportItem.csv and ReportFile.csv into path with their subfolders. Items are
        /// loaded with both file navigations so WriteReportItem can copy the template and image
        /// contents.
        /// </summary>
        private void ExportReport(string path, bool isRenumberId, Dictionary<int, int> tableComparison)
        {
            var reportComparison = new Dictionary<int, int>();
            using var c = new PrisarixEntities();
            // get report item in the db
            var reportItems = c.ReportItems.Include(x => x.ReportFileTemplate).Include(x => x.ReportFileImage).ToList();
            if (isRenumberId)
            {
                var index = 1;
                // Items get Ids from 1 by ReportTypeId and then Order, and their TableId is mapped
                // in the same pass. reportComparison keeps the old-to-new item Ids for the file
                // references below.
                foreach (var report in reportItems.OrderBy(x => x.ReportTypeId).ThenBy(x => x.Order).ToList())
                {
                    reportComparison.Add(report.Id, index);
                    report.Id = index;
                    index++;

                    if (tableComparison != null)
                    {
                        report.TableId = tableComparison[report.TableId];
                    }
                }
            }
            reportItems = reportItems.OrderBy(x => x.Id).ToList();
            // get report file in the db
            var reportFiles = c.ReportFiles.ToList();
            if (isRenumberId)
            {
                // A null template or image reference stays null. A non-null one must be the Id of
                // a loaded item, or the indexer throws.
                foreach (var report in reportFiles)
                {
                    report.ReportItemTemplateId = report.ReportItemTemplateId != null
                        ? reportComparison[(int)report.ReportItemTemplateId]
                        : null;
                    report.ReportItemImageId = report.ReportItemImageId != null
                        ? reportComparison[(int)report.ReportItemImageId]
                        : null;
                }
                // Walks item Ids from 1 to the highest and hands out file Ids in that order,
                // template before image. Example: item 1 has both files and item 2 only an image,
                // so the files get 1, 2 and 3. Only the first file pointing at each item is
                // renumbered, and files that no item points at keep their stored Id.
                var index = 1;
                int reportItemId = 1;
                // The Count check comes first so Max is never called on an empty list, where it
                // would throw InvalidOperationException.
                while (reportItems.Count > 0 && reportItemId <= reportItems.Max(x => x.Id)){
                    var r1 = reportFiles.FirstOrDefault(x => x.ReportItemTemplateId == reportItemId);
                    if (r1 != null)
                    {
                        r1.Id = index;
                        index++;
                    }
                    var r2 = reportFiles.FirstOrDefault(x => x.ReportItemImageId == reportItemId);
                    if (r2 != null)
                    {
                        r2.Id = index;
                        index++;
                    }
                    reportItemId++;
                }
            }
            reportFiles = reportFiles.OrderBy(x => x.Id).ToList();
            WriteReportItem(path + "\\ReportItem.csv", reportItems);
            WriteReportFile(path + "\\ReportFile.csv", reportFiles);
        }
        /// <summary>
        /// Writes items as stored. The navigations are included because WriteReportItem copies the
        /// template and image contents.
        /// </summary>
        public void ExportReportItem(string filename)
        {
            using var c = new PrisarixEntities();
            // get report item in the db
            var reportItems = c.ReportItems.Include(x => x.ReportFileTemplate).Include(x => x.ReportFileImage).ToList();
            // export to csv
            WriteReportItem(filename, reportItems);
        }
        /// <summary>
        /// Writes the CSV, then a folder ReportItems/&lt;Id&gt; beside it for each item, holding
        /// the item as JSON and Template and Image subfolders with the file contents under their
        /// stored names. This layout is what ImportReportItemWithReportFile reads back.
        /// </summary>
        private void WriteReportItem(string filename, List<ReportItem> reportItems)
        {
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<ReportItemMap>();
            cs.WriteRecords(reportItems);

            var path = Path.GetDirectoryName(filename);
            // Each item goes into a folder named after its Id, under ReportItems, so every item
            // has its own folder.
            foreach (var report in reportItems.OrderBy(x => x.Order).ToList())
            {
                // Main data
                var jsonString = JsonSerializer.Serialize(report, Globals.JsonOptions);
                // The folder name uses the Id as it is at write time, so after renumbering the
                // folders carry the new Ids.
                var d1 = Path.Combine(path, "ReportItems", report.Id.ToString());
                DirectoryUtils.SafeCreateDirectory(d1);
                // The file name is the Title with characters not allowed in file names replaced.
                // ImportReportItemWithReportFile later reads the first .json file in each folder,
                // so extra JSON files there are ignored.
                var safeTitle = new FileUtils().MakeValidFileName(report.Title ?? "");
                // The using declaration disposes this writer at the end of each loop pass, so each
                // JSON file is flushed and closed before the next item.
                using var sw = new StreamWriter(d1 + "\\" + safeTitle + ".json");
                sw.Write(jsonString);

                // template file
                if (report.ReportFileTemplate != null)
                {
                    var d2 = Path.Combine(d1, "Template");
                    DirectoryUtils.SafeCreateDirectory(d2);
                    // FileMode.Create overwrites any file of the same name left by an earlier
                    // export into the same folder.
                    var fileName = Path.Combine(d2, report.ReportFileTemplate.Name);
                    using var mem = new MemoryStream(report.ReportFileTemplate.FileContent);
                    using var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                    mem.CopyTo(fs);
                }
                // image file
                if (report.ReportFileImage != null)
                {
                    var d3 = Path.Combine(d1, "Image");
                    DirectoryUtils.SafeCreateDirectory(d3);
                    var fileName = Path.Combine(d3, report.ReportFileImage.Name);
                    using var mem = new MemoryStream(report.ReportFileImage.FileContent);
                    using var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                    mem.CopyTo(fs);
                }
            }
        }
        public void ExportReportFile(string filename)
        {
            using var c = new PrisarixEntities();
            // get report file in the db
            var reportFiles = c.ReportFiles.ToList();
            WriteReportFile(filename, reportFiles);
        }
        /// <summary>
        /// Writes ReportFile.csv, then each file's bytes to ReportFiles/&lt;Id&gt;/&lt;Name&gt;
        /// beside it. ImportReportFile rebuilds FileContent from exactly that path, so the Id and
        /// Name in the CSV must keep matching the folders.
        /// </summary>
        private void WriteReportFile(string filename, List<ReportFile> reportFiles)
        {
            using var s = new StreamWriter(filename);
            using var cs = new CsvWriter(s, CsvConfig);
            cs.Context.RegisterClassMap<ReportFileMap>();
            cs.WriteRecords(reportFiles);
            var path = Path.GetDirectoryName(filename);
            foreach (var report in reportFiles)
            {
                var d1 = Path.Combine(path, "ReportFiles", report.Id.ToString());
                DirectoryUtils.SafeCreateDirectory(d1);
                var fileName = Path.Combine(d1, report.Name);
                using var mem = new MemoryStream(report.FileContent);
                using var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                mem.CopyTo(fs);
            }
        }

        #endregion

        #region import

        /// <summary>
        /// Open dialog for picking a CSV to import; as with the save dialogs, "" means it was not
        /// confirmed.
        /// </summary>
        public string GetCSVOpenFileName()
        {
            var d = new OpenFileDialog()
            {
                DefaultExt = ".csv",
                Filter = "CSV Files (*.csv)|*.csv|All files (*.*)|*.*"
            };
            if (d.ShowDialog() != true)
            {
                return "";
            }
            return d.FileName;
        }
        /// <summary>
        /// Adds Table.csv rows to the caller's context. With isRemove, the truncate runs on the
        /// database at once, while the new rows are only tracked until the caller saves. With
        /// isAddOnly, Id is reset to 0 so the exported Id is not used as the key.
        /// </summary>
        public void ImportTable(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<TableMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            // GetRecords reads lazily while the foreach below enumerates it. The reader must stay
            // open until then, and a parse error can surface after the truncate has already run.
            var tables = csvr.GetRecords<Core.Entity.Table>();
            if (isRemove)
            {
                // PostgreSQL TRUNCATE: RESTART IDENTITY resets the table's sequences, and CASCADE
                // also empties every table that references it by foreign key.
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"table\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in tables)
            {
                if (isAddOnly) { item.Id = 0; }
                context.Tables.Add(item);
            }
        }
        /// <summary>
        /// Same steps as ImportTable for display sets: optional truncate, optional Id reset, rows
        /// only added to the context.
        /// </summary>
        public void ImportDisplaySet(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<DisplaySetMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var displaySets = csvr.GetRecords<DisplaySet>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"d_set\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in displaySets)
            {
                if (isAddOnly) { item.Id = 0; }
                context.DisplaySets.Add(item);
            }
        }
        /// <summary>
        /// Same steps as ImportTable for categories.
        /// </summary>
        public void ImportCategory(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<CategoryMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var categorys = csvr.GetRecords<Category>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"category\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in categorys)
            {
                if (isAddOnly) { item.Id = 0; }
                context.Categorys.Add(item);
            }
        }
        /// <summary>
        /// Same steps as ImportTable for category sets. Truncating with CASCADE also clears rows in
        /// tables that reference cate_set.
        /// </summary>
        public void ImportCategorySet(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<CategorySetMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");


            var categorySets = csvr.GetRecords<CategorySet>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"cate_set\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in categorySets)
            {
                if (isAddOnly) { item.Id = 0; }
                context.CategorySets.Add(item);
            }
        }
        /// <summary>
        /// Has no isAddOnly, so join rows always keep the Ids from the CSV.
        /// </summary>
        public void ImportCateSetCate(PrisarixEntities context, string filename, bool isRemove)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<CateSetCateMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");


            var cates = csvr.GetRecords<CateSetCate>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"cateset_cate\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in cates)
            {
                context.CateSetCates.Add(item);
            }
        }
        /// <summary>
        /// Same steps as ImportTable for dependency items, with optional Id reset.
        /// </summary>
        public void ImportDependercyCategoryItem(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<DependercyCategoryItemMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");


            var itmes = csvr.GetRecords<DependercyCategoryItem>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"dp_cateitem\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in itmes)
            {
                if (isAddOnly) { item.Id = 0; }
                context.DependercyCategoryItems.Add(item);
            }
        }
        /// <summary>
        /// Terms always keep the Ids and references from the CSV; there is no add-only option.
        /// </summary>
        public void ImportTerm(PrisarixEntities context, string filename, bool isRemove)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<TermMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");


            var terms = csvr.GetRecords<Term>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"term\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in terms)
            {
                context.Terms.Add(item);
            }
        }
        /// <summary>
        /// With isSingle, every row is moved into displaySet, which must then be non-null, and the
        /// CSV DisplaySetId is overridden. Without isSingle, displaySet is not used.
        /// </summary>
        public void ImportDisplayTerm(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false, bool isSingle = false, DisplaySet displaySet = null)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<DisplayTermMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");


            var displaySetTerm = csvr.GetRecords<DisplayTerm>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"d_term\" RESTART IDENTITY CASCADE");
            }
            var isDialogShow = false;
            foreach (var item in displaySetTerm)
            {
                if (isAddOnly) { item.Id = 0; }
                if (isSingle)
                {
                    // Only plain Term entries with Normal relation and XAML NewLine entries are
                    // forced to the set's info type when it differs; other kinds keep their own
                    // InfoType. && binds tighter than ||, which groups the two cases.
                    if (item.InfoType != displaySet.InfoType &&
                        (item.DisplayTermType == DisplayTermTypes.Term && item.RelationType == RelationTypes.Normal
                         || item.DisplayTermType == DisplayTermTypes.XAML && item.XAMLControlType == XAMLControlTypes.NewLine))
                    {
                        // The warning appears only for the first mismatched item; later ones are
                        // changed without a dialog. It names the item, its info type and relation
                        // type, and the set's title and info type.
                        if (!isDialogShow)
                        {
                            MessageEx.ShowWarningDialog($"「{item.Title}」は、情報タイプ「{item.InfoType}」、関係タイプ「{item.RelationType}」です。\r\n" +
                                $"この表示セット「{displaySet.Title}」の情報タイプは「{displaySet.InfoType}」です。情報タイプを変更してインポートを継続します。");
                        }
                        isDialogShow = true;
                        item.InfoType = displaySet.InfoType;
                    }
                    item.DisplaySetId = displaySet.Id;
                }
                context.DisplayTerms.Add(item);
            }
        }
        /// <summary>
        /// Same steps as ImportTable for totals, with optional Id reset.
        /// </summary>
        public void ImportTotal(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<TotalMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var totals = csvr.GetRecords<Total>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"total\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in totals)
            {
                if (isAddOnly) { item.Id = 0; }
                context.Totals.Add(item);
            }
        }
        /// <summary>
        /// Same steps as ImportTable for configuration rows, with optional Id reset.
        /// </summary>
        public void ImportConfig(PrisarixEntities context, string filename, bool isRemove, bool isAddOnly = false)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<ConfigurationMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var confs = csvr.GetRecords<Core.Entity.Configuration>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"config\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in confs)
            {
                if (isAddOnly) { item.Id = 0; }
                context.Configurations.Add(item);
            }
        }
        /// <summary>
        /// Auto numbers always keep their CSV Ids.
        /// </summary>
        public void ImportAutoNumber(PrisarixEntities context, string filename, bool isRemove)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<AutoNumberMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var confs = csvr.GetRecords<AutoNumber>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"auto_number\" RESTART IDENTITY CASCADE");
            }
            foreach (var item in confs)
            {
                context.AutoNumbers.Add(item);
            }
        }
        /// <summary>
        /// Imports items from the CSV only. Template and image contents are not restored here;
        /// ImportReportItemWithReportFile restores them.
        /// </summary>
        public void ImportReportItem(PrisarixEntities context, string filename, bool isRemove)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<ReportItemMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var reps = csvr.GetRecords<ReportItem>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"report_item\" RESTART IDENTITY CASCADE");
            }
            foreach (var rep in reps)
            {
                context.ReportItems.Add(rep);
            }
        }
        /// <summary>
        /// Rebuilds report items and their files from the ReportItems folder that WriteReportItem
        /// creates under rootFolderPath. Each subfolder must contain a .json file, or First throws.
        /// The new ReportFile rows come from UploadFile, so the ReportFile CSV is not needed on
        /// this path.
        /// </summary>
        public void ImportReportItemWithReportFile(PrisarixEntities context, string rootFolderPath, bool isRemove)
        {
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"report_item\" RESTART IDENTITY CASCADE");
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"report_file\" RESTART IDENTITY CASCADE");
            }
            var dirs = Directory.EnumerateDirectories(rootFolderPath + "\\ReportItems");
            // Ids run from 1 in the order the folders are enumerated; the Ids in the JSON and the
            // folder names are not used.
            int i = 1;
            foreach (var dir in dirs)
            {
                var n1 = System.Text.Json.JsonSerializer.Deserialize<ReportItem>(File.ReadAllText(Directory.GetFiles(dir).First(x => x.ToLower().EndsWith(".json"))), Globals.JsonOptions);
                n1.Id = i;
                var path1 = Path.Combine(dir, "Template");
                if (Directory.Exists(path1))
                {
                    var file = Directory.GetFiles(path1).FirstOrDefault();
                    if (file != null)
                    {
                        // UploadFile has already added the new ReportFile to the context.
                        // Assigning it here links it as the item's template; only the first file
                        // in the folder is used.
                        n1.ReportFileTemplate = UploadFile(context, file);
                    }
                }
                var path2 = Path.Combine(dir, "Image");
                if (Directory.Exists(path2))
                {
                    var file = Directory.GetFiles(path2).FirstOrDefault();
                    if (file != null)
                    {
                        n1.ReportFileImage = UploadFile(context, file);
                    }
                }
                context.ReportItems.Add(n1);
                i++;
            }

        }
        /// <summary>
        /// Takes the name, byte length and extension (with its dot, so "a.xlsx" gives ".xlsx") and
        /// hands the open stream to UploadToReportFile. The stream is closed when this method
        /// returns.
        /// </summary>
        private ReportFile UploadFile(PrisarixEntities context, string filePath)
        {
            using var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            var fi = new FileInfo(filePath);
            var name = fi.Name;
            var size = fi.Length;
            var type = fi.Extension;
            return this.UploadToReportFile(fs, name, size, type, context);
        }
        /// <summary>
        /// Fills each row's FileContent from ReportFiles/&lt;Id&gt;/&lt;Name&gt; next to the CSV,
        /// the layout WriteReportFile writes. A missing file throws, and the rows keep their CSV
        /// Ids.
        /// </summary>
        public void ImportReportFile(PrisarixEntities context, string filename, bool isRemove)
        {
            using var reader = new StreamReader(filename);
            using var csvr = new CsvReader(reader, CSVImportConfig);
            csvr.Context.RegisterClassMap<ReportFileMap>();
            // null converter
            csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

            var reps = csvr.GetRecords<ReportFile>();
            if (isRemove)
            {
                context.Database.ExecuteSqlRaw("TRUNCATE TABLE \"report_file\" RESTART IDENTITY CASCADE");
            }
            var path = Path.GetDirectoryName(filename);
            foreach (var item in reps)
            {
                using var fs = new FileStream(Path.Combine(Path.Combine(path, "ReportFiles", item.Id.ToString()), item.Name), FileMode.Open, FileAccess.Read);
                var bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                item.FileContent = bytes;
                context.ReportFiles.Add(item);
            }
        }

        /// <summary>
        /// Builds a ReportFile from the stream's bytes, stamps creation and update with the same
        /// time and account, and adds it to the context without saving. The buffer is sized from
        /// stream.Length, so the stream must support Length.
        /// </summary>
        public ReportFile UploadToReportFile(Stream stream, string name, long size, string type, PrisarixEntities context)
        {
            var now = OtherUtils.GetDateTimeNowShort();
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // for setting create db only case
            var loginAccountId = Globals.IsCreatingDatabase ? 1 : ContainerLocator.Container.Resolve<IAccountMain>().LoginAccount.Id;
            var reportFile = new ReportFile()
            {
                FileContent = bytes,
                Name = name,
                Size = size,
                Type = type,
                CreatedAt = now,
                CreatedBy = loginAccountId,
                UpdatedAt = now,
                UpdatedBy = loginAccountId
            };
            context.ReportFiles.Add(reportFile);
            return reportFile;
        }
        #endregion

    }
}
