/*
 * Writes a designed CSV-style export with one row per selected base and one column per header
 * field, where fields from repeating relations are expanded into numbered copies.
 * ExecuteDesignedExport opens one PrisarixEntities context, loads the bases in caller order and
 * the info rows of the exported table's type, and reads the relation navigation properties of
 * those bases. It then passes that same context to WriteStream. WriteStream builds the repeated
 * column order with GetRepatedOrderHeaderItem and GetRepeatIdxHeaderItem, writes the optional
 * header and title lines, and fills each cell through GetInfoAZ, which starts from entities the
 * context already tracks in DbSet.Local. The loading therefore has to happen first and in the same
 * context, and HeaderItemCheck entries cache each row's fetched records and are cleared before the
 * next base.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Microsoft.EntityFrameworkCore;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
namespace Prisarix.Utilities
{
    /// <summary>
    /// Instances hold only the resolved TableMain. Every other member is static and works on the
    /// context and lists passed in, so nothing carries over from one export to the next.
    /// </summary>
    public class ExportUtils
    {
        /// <summary>
        /// Resolved from the DryIoc container each time an ExportUtils is constructed. In the code
        /// shown its only use is the ParentTableDict lookup that decides whether parent records are
        /// read.
        /// </summary>
        private readonly TableMain _tableMain = Prisarix.Core.Service.ContainerLocator.Container.Resolve<TableMain>();

        /// <summary>
        /// Loads everything the export needs into one context, then writes the file. The order of
        /// the ids in tgtBaseIdsOrdered becomes the row order, and childRepeatCount sets how many
        /// numbered copies each Many or ManyMany column group gets. An empty id list still writes
        /// the enabled header lines and no data rows.
        /// </summary>
        public void ExecuteDesignedExport(ReportItem reportItem, string filePath, Table table,
           List<int> tgtBaseIdsOrdered, List<HeaderFieldItem> headerFieldList, int childRepeatCount,
           bool isEnabledHeader, bool isEnabledQuotation, bool isEnabledTitleHeader, bool isNenkiList = false)
        {
            // The exported table's own info type. It picks the child info rows loaded below and is
            // later passed to GetInfoAZ as the child type for ParentMany lookups.
            var infotype = table.InfoType;
            var tgtBaseIds = tgtBaseIdsOrdered;

            using PrisarixEntities context = new();

                // Stays empty when no ids are given, so the relation loops below run over nothing
                // and WriteStream writes no data rows.
                List<Base> tgtBases = new();
                
                // Skips the database round trip entirely when the id list is empty.
                if (tgtBaseIds.Count > 0)
                {
                    // The Contains filter runs in the database, which returns rows in no promised
                    // order. Sorting after ToList, by each id's position in the caller's list,
                    // restores that order. For example, ids [7, 3, 5] give rows for 7, 3, 5. An id
                    // with no base is dropped. A repeated id still yields one row, placed at its
                    // first position.
                    tgtBases = context.Bases.Where(x => tgtBaseIds.Contains(x.Id)).ToList().OrderBy(d => tgtBaseIds.IndexOf(d.Id)).ToList();
                }

                // Loads every info row of the table's type that belongs to a selected base.
                // Loading them through this context leaves them tracked, which is where
                // GetInfoAZ's Normal and ParentMany cases look them up in Local. An info type with
                // no case throws NotImplementedException before the file is opened.
                List<InfoInterface> childTgtInfos = infotype switch
                {
                    InfoTypes.A => context.InfoAs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.B => context.InfoBs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.C => context.InfoCs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.D => context.InfoDs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.E => context.InfoEs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.F => context.InfoFs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.G => context.InfoGs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.H => context.InfoHs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.I => context.InfoIs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.J => context.InfoJs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.K => context.InfoKs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.L => context.InfoLs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.M => context.InfoMs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.N => context.InfoNs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.O => context.InfoOs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.P => context.InfoPs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.Q => context.InfoQs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.R => context.InfoRs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.S => context.InfoSs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.T => context.InfoTs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.U => context.InfoUs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.V => context.InfoVs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.W => context.InfoWs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.X => context.InfoXs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.Y => context.InfoYs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    InfoTypes.Z => context.InfoZs.Where(x => tgtBaseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                    _ => throw new NotImplementedException(),
                };

                // For each one-to-one relation table configured on the export table, reads that
                // relation's navigation property from every loaded base.
                foreach (var oneRelationTable in table.Ex.OneRelationTableList)
                {
                    // The (object) cast on the first arm gives the whole switch expression the
                    // type object, so arms that produce lists of different element types can share
                    // it. The list is discarded. The step matters only through what reading each
                    // base's property does before GetInfoAZ reads the same properties later.
                    _ = oneRelationTable.InfoType switch
                    {
                        InfoTypes.A => (object)tgtBases.Select(x => x.AOne).ToList(),
                        InfoTypes.B => tgtBases.Select(x => x.BOne).ToList(),
                        InfoTypes.C => tgtBases.Select(x => x.COne).ToList(),
                        InfoTypes.D => tgtBases.Select(x => x.DOne).ToList(),
                        InfoTypes.E => tgtBases.Select(x => x.EOne).ToList(),
                        InfoTypes.F => tgtBases.Select(x => x.FOne).ToList(),
                        InfoTypes.G => tgtBases.Select(x => x.GOne).ToList(),
                        InfoTypes.H => tgtBases.Select(x => x.HOne).ToList(),
                        InfoTypes.I => tgtBases.Select(x => x.IOne).ToList(),
                        InfoTypes.J => tgtBases.Select(x => x.JOne).ToList(),
                        InfoTypes.K => tgtBases.Select(x => x.KOne).ToList(),
                        InfoTypes.L => tgtBases.Select(x => x.LOne).ToList(),
                        InfoTypes.M => tgtBases.Select(x => x.MOne).ToList(),
                        InfoTypes.N => tgtBases.Select(x => x.NOne).ToList(),
                        InfoTypes.O => tgtBases.Select(x => x.OOne).ToList(),
                        InfoTypes.P => tgtBases.Select(x => x.POne).ToList(),
                        InfoTypes.Q => tgtBases.Select(x => x.QOne).ToList(),
                        InfoTypes.R => tgtBases.Select(x => x.ROne).ToList(),
                        InfoTypes.S => tgtBases.Select(x => x.SOne).ToList(),
                        InfoTypes.T => tgtBases.Select(x => x.TOne).ToList(),
                        InfoTypes.U => tgtBases.Select(x => x.UOne).ToList(),
                        InfoTypes.V => tgtBases.Select(x => x.VOne).ToList(),
                        InfoTypes.W => tgtBases.Select(x => x.WOne).ToList(),
                        InfoTypes.X => tgtBases.Select(x => x.XOne).ToList(),
                        InfoTypes.Y => tgtBases.Select(x => x.YOne).ToList(),
                        InfoTypes.Z => tgtBases.Select(x => x.ZOne).ToList(),
                        _ => throw new NotImplementedException(),
                    };
                }

                // Same pattern for one-to-many relation tables: each base's collection property
                // for that type is read once.
                foreach (var manyRelationTable in table.Ex.ManyRelationTableList)
                {
                    // Discarded like the one-to-one lists. The (object) cast again lets the
                    // differently typed arms form one expression.
                    _ = manyRelationTable.InfoType switch
                    {
                        InfoTypes.A => (object)tgtBases.Select(x => x.As).ToList(),
                        InfoTypes.B => tgtBases.Select(x => x.Bs).ToList(),
                        InfoTypes.C => tgtBases.Select(x => x.Cs).ToList(),
                        InfoTypes.D => tgtBases.Select(x => x.Ds).ToList(),
                        InfoTypes.E => tgtBases.Select(x => x.Es).ToList(),
                        InfoTypes.F => tgtBases.Select(x => x.Fs).ToList(),
                        InfoTypes.G => tgtBases.Select(x => x.Gs).ToList(),
                        InfoTypes.H => tgtBases.Select(x => x.Hs).ToList(),
                        InfoTypes.I => tgtBases.Select(x => x.Is).ToList(),
                        InfoTypes.J => tgtBases.Select(x => x.Js).ToList(),
                        InfoTypes.K => tgtBases.Select(x => x.Ks).ToList(),
                        InfoTypes.L => tgtBases.Select(x => x.Ls).ToList(),
                        InfoTypes.M => tgtBases.Select(x => x.Ms).ToList(),
                        InfoTypes.N => tgtBases.Select(x => x.Ns).ToList(),
                        InfoTypes.O => tgtBases.Select(x => x.Os).ToList(),
                        InfoTypes.P => tgtBases.Select(x => x.Ps).ToList(),
                        InfoTypes.Q => tgtBases.Select(x => x.Qs).ToList(),
                        InfoTypes.R => tgtBases.Select(x => x.Rs).ToList(),
                        InfoTypes.S => tgtBases.Select(x => x.Ss).ToList(),
                        InfoTypes.T => tgtBases.Select(x => x.Ts).ToList(),
                        InfoTypes.U => tgtBases.Select(x => x.Us).ToList(),
                        InfoTypes.V => tgtBases.Select(x => x.Vs).ToList(),
                        InfoTypes.W => tgtBases.Select(x => x.Ws).ToList(),
                        InfoTypes.X => tgtBases.Select(x => x.Xs).ToList(),
                        InfoTypes.Y => tgtBases.Select(x => x.Ys).ToList(),
                        InfoTypes.Z => tgtBases.Select(x => x.Zs).ToList(),
                        _ => throw new NotImplementedException(),
                    };
                }

                // For many-to-many relation tables, the values are reached through each base's
                // Rights collection.
                foreach (var manyManyRelationTable in table.Ex.ManyManyRelationTableList)
                {
                    // ToList materializes only the outer list. The inner Select over Rights is
                    // deferred and never enumerated because the result is discarded. Only each
                    // base's Rights property is read here, and the per-right property is not.
                    _ = manyManyRelationTable.InfoType switch
                    {
                        InfoTypes.A => (object)tgtBases.Select(x => x.Rights.Select(d => d.A)).ToList(),
                        InfoTypes.B => tgtBases.Select(x => x.Rights.Select(d => d.B)).ToList(),
                        InfoTypes.C => tgtBases.Select(x => x.Rights.Select(d => d.C)).ToList(),
                        InfoTypes.D => tgtBases.Select(x => x.Rights.Select(d => d.D)).ToList(),
                        InfoTypes.E => tgtBases.Select(x => x.Rights.Select(d => d.E)).ToList(),
                        InfoTypes.F => tgtBases.Select(x => x.Rights.Select(d => d.F)).ToList(),
                        InfoTypes.G => tgtBases.Select(x => x.Rights.Select(d => d.G)).ToList(),
                        InfoTypes.H => tgtBases.Select(x => x.Rights.Select(d => d.H)).ToList(),
                        InfoTypes.I => tgtBases.Select(x => x.Rights.Select(d => d.I)).ToList(),
                        InfoTypes.J => tgtBases.Select(x => x.Rights.Select(d => d.J)).ToList(),
                        InfoTypes.K => tgtBases.Select(x => x.Rights.Select(d => d.K)).ToList(),
                        InfoTypes.L => tgtBases.Select(x => x.Rights.Select(d => d.L)).ToList(),
                        InfoTypes.M => tgtBases.Select(x => x.Rights.Select(d => d.M)).ToList(),
                        InfoTypes.N => tgtBases.Select(x => x.Rights.Select(d => d.N)).ToList(),
                        InfoTypes.O => tgtBases.Select(x => x.Rights.Select(d => d.O)).ToList(),
                        InfoTypes.P => tgtBases.Select(x => x.Rights.Select(d => d.P)).ToList(),
                        InfoTypes.Q => tgtBases.Select(x => x.Rights.Select(d => d.Q)).ToList(),
                        InfoTypes.R => tgtBases.Select(x => x.Rights.Select(d => d.R)).ToList(),
                        InfoTypes.S => tgtBases.Select(x => x.Rights.Select(d => d.S)).ToList(),
                        InfoTypes.T => tgtBases.Select(x => x.Rights.Select(d => d.T)).ToList(),
                        InfoTypes.U => tgtBases.Select(x => x.Rights.Select(d => d.U)).ToList(),
                        InfoTypes.V => tgtBases.Select(x => x.Rights.Select(d => d.V)).ToList(),
                        InfoTypes.W => tgtBases.Select(x => x.Rights.Select(d => d.W)).ToList(),
                        InfoTypes.X => tgtBases.Select(x => x.Rights.Select(d => d.X)).ToList(),
                        InfoTypes.Y => tgtBases.Select(x => x.Rights.Select(d => d.Y)).ToList(),
                        InfoTypes.Z => tgtBases.Select(x => x.Rights.Select(d => d.Z)).ToList(),
                        _ => throw new NotImplementedException()
                    };
                }

                // Parent records are read only when the report asks for them and TableMain lists a
                // parent for this table.
                if (reportItem.Ex.IsEnabledExportParentInfo && _tableMain.ParentTableDict.ContainsKey(table.Id))
                {
                    // Uses only the first parent entry's info type. For every loaded child info
                    // row it reads the matching property of that row's BaseMany, discarding the
                    // result as above.
                    _ = _tableMain.ParentTableDict[table.Id].First().InfoType switch
                    {
                        InfoTypes.A => (object)childTgtInfos.Select(x => x.BaseMany.A).ToList(),
                        InfoTypes.B => childTgtInfos.Select(x => x.BaseMany.B).ToList(),
                        InfoTypes.C => childTgtInfos.Select(x => x.BaseMany.C).ToList(),
                        InfoTypes.D => childTgtInfos.Select(x => x.BaseMany.D).ToList(),
                        InfoTypes.E => childTgtInfos.Select(x => x.BaseMany.E).ToList(),
                        InfoTypes.F => childTgtInfos.Select(x => x.BaseMany.F).ToList(),
                        InfoTypes.G => childTgtInfos.Select(x => x.BaseMany.G).ToList(),
                        InfoTypes.H => childTgtInfos.Select(x => x.BaseMany.H).ToList(),
                        InfoTypes.I => childTgtInfos.Select(x => x.BaseMany.I).ToList(),
                        InfoTypes.J => childTgtInfos.Select(x => x.BaseMany.J).ToList(),
                        InfoTypes.K => childTgtInfos.Select(x => x.BaseMany.K).ToList(),
                        InfoTypes.L => childTgtInfos.Select(x => x.BaseMany.L).ToList(),
                        InfoTypes.M => childTgtInfos.Select(x => x.BaseMany.M).ToList(),
                        InfoTypes.N => childTgtInfos.Select(x => x.BaseMany.N).ToList(),
                        InfoTypes.O => childTgtInfos.Select(x => x.BaseMany.O).ToList(),
                        InfoTypes.P => childTgtInfos.Select(x => x.BaseMany.P).ToList(),
                        InfoTypes.Q => childTgtInfos.Select(x => x.BaseMany.Q).ToList(),
                        InfoTypes.R => childTgtInfos.Select(x => x.BaseMany.R).ToList(),
                        InfoTypes.S => childTgtInfos.Select(x => x.BaseMany.S).ToList(),
                        InfoTypes.T => childTgtInfos.Select(x => x.BaseMany.T).ToList(),
                        InfoTypes.U => childTgtInfos.Select(x => x.BaseMany.U).ToList(),
                        InfoTypes.V => childTgtInfos.Select(x => x.BaseMany.V).ToList(),
                        InfoTypes.W => childTgtInfos.Select(x => x.BaseMany.W).ToList(),
                        InfoTypes.X => childTgtInfos.Select(x => x.BaseMany.X).ToList(),
                        InfoTypes.Y => childTgtInfos.Select(x => x.BaseMany.Y).ToList(),
                        InfoTypes.Z => childTgtInfos.Select(x => x.BaseMany.Z).ToList(),
                        _ => throw new NotImplementedException()
                    };
                }

                // Opens the target with append set to false, so an existing file is replaced. The
                // writer is disposed when the method ends, before the context, because using
                // declarations are disposed in reverse order.
                using var sw = new StreamWriter(filePath, false, Encoding.GetEncoding("utf-8"));

                // The same quote flag and separator rule is recomputed inside GetHeaderString and
                // GetHeaderTitleString. Each of those places must agree with the value passed on
                // here.
                var hasQuote = isEnabledQuotation;
                // With quoting on, nothing is appended between cells by this code. Whatever
                // OtherUtils.ToCsvValue returns is joined directly. With quoting off, a comma
                // follows every cell.
                var comma = hasQuote ? "" : ",";
                // Hands over the live context rather than plain data, because GetInfoAZ must
                // search the entities tracked by it.
                WriteStream(table, headerFieldList, childRepeatCount, isEnabledHeader, isEnabledQuotation, isEnabledTitleHeader, context, tgtBases, hasQuote, comma, sw, isNenkiList);
        }


        /// <param name="hasQuote">"で文字列をくくる場合、true、そうでなければfalseを返す。</param>
        /// <param name="comma">isEnabledQuotationがtrueなら、空白""を格納する。isEnabledQuotationがfalseなら、コンマを格納する。</param>
        /// <param name="isNenkiList">nenkiListをcsvで出力する場合、trueを渡す</param>
        private static void WriteStream(Table table, List<HeaderFieldItem> headerFieldList, int childRepeatCount,
            bool isEnabledHeader, bool isEnabledQuotation, bool isEnabledTitleHeader, PrisarixEntities context, List<Base> tgtBases,
            bool hasQuote, string comma, StreamWriter sw, bool isNenkiList)
        {
            // GetInfoAZ reads DbSet.Local for every cell. With this flag on, EF Core runs change
            // detection on each Local access. Turning it off for the loop avoids that repeated
            // scan.
            context.ChangeTracker.AutoDetectChangesEnabled = false;
            // Computed once per export. The same HeaderItemCheck objects are reused for every row,
            // so their cached state must be reset after each row, as done below.
            var headerItemIdxList = GetRepatedOrderHeaderItem(childRepeatCount, headerFieldList);
            int rowNo;

            // The header line has a leading "RowNo" cell, so it lines up with the row number that
            // starts every data line.
            if (isEnabledHeader)
            {
                // GetHeaderString trims its own trailing character. The separator after "RowNo"
                // comes from comma here.
                string headerStr = OtherUtils.ToCsvValue("RowNo", hasQuote) + comma + GetHeaderString(headerItemIdxList, headerFieldList, isEnabledQuotation);
                sw.WriteLine(headerStr);
            }

            // The title line leaves the first cell empty, since the row-number column has no
            // title.
            if (isEnabledTitleHeader)
            {
                string headerTitleStr = OtherUtils.ToCsvValue("", hasQuote) + comma + GetHeaderTitleString(headerItemIdxList, headerFieldList, isEnabledQuotation);
                sw.WriteLine(headerTitleStr);
            }

            // Row numbers are 1-based and count only data rows, not the header or title lines.
            rowNo = 1;
            foreach (Base b in tgtBases)
            {
                // Each base is given the export's table before its cells are read. Bases from a
                // tracking query are the same instances GetInfoAZ later finds in Bases.Local by
                // Id.
                b.Table = table;

                StringBuilder line = new();

                // The row number is always the first cell and is followed by comma, which is empty
                // when quoting.
                line.Append(OtherUtils.ToCsvValue(rowNo, hasQuote) + comma);

                // Walks columns in the expanded order from GetRepatedOrderHeaderItem, so
                // repetition 2 of a group comes after all of repetition 1 of that group.
                foreach (var headerItem in headerItemIdxList) // headerItemはこの行について
                {
                    // The column's info type comes from the header field's Table here. The
                    // grouping in GetRepatedOrderHeaderItem uses the Term's InfoType instead.
                    var infoType = headerFieldList[headerItem.Idx].Table.InfoType;
                    var relationType2 = headerFieldList[headerItem.Idx].RelationType;
                    var TermName = headerFieldList[headerItem.Idx].Term.Name;

                    InfoInterface? infoAZ;
                    // Cache per row: the first column of a given info type, relation type and
                    // repetition number triggers the lookup. Every later column with the same
                    // three values reuses the record instead of calling GetInfoAZ again.
                    if (!headerItem.IsChecked)
                    {
                        // Passing table.InfoType as the last argument lets ParentMany columns find
                        // the base's child row of the exported table's own type.
                        infoAZ = GetInfoAZ(context, b, infoType, relationType2, headerItem.No, table.InfoType);
                        // Matches on the same three values as the lookup. The current item matches
                        // itself too, so it is also marked.
                        foreach (var oneCheck in headerItemIdxList.Where(x => x.HeaderFieldItem.Table.InfoType == infoType &&
                            x.HeaderFieldItem.RelationType == relationType2 && x.No == headerItem.No))
                        {
                            // Stores the result even when it is null, so a missing related record
                            // is looked up only once per row.
                            oneCheck.IsChecked = true;
                            oneCheck.InfoAZ = infoAZ;
                        }
                    }
                    else
                    {
                        // Reached only for columns whose record was fetched earlier in this same
                        // row.
                        infoAZ = headerItem.InfoAZ;
                    }

                    // Reads the field named by the Term from the record. The record may be null
                    // when a repetition has no related record.
                    var value = EntityUtils.GetContentFromShortName(infoAZ!, TermName);
                    // Appended without a separator. The comma is added only in the unquoted case
                    // below.
                    line.Append(OtherUtils.ToCsvValue(value, hasQuote));
                    // Unquoted rows get a trailing comma after every cell, including the last.
                    if (!hasQuote)
                        line.Append(comma);
                }

                var returnStr = line.ToString();
                // Drops the final character of the row. Unquoted, this is the trailing comma:
                // "1,a,b," becomes "1,a,b". Quoted, it is the last character returned by
                // ToCsvValue for the last cell.
                returnStr = StringExtensions.Left(returnStr, returnStr.Length - 1);
                sw.WriteLine(returnStr);

                // 内容を消す
                foreach (var hitem in headerItemIdxList)
                {
                    // Clearing is what stops the next base from reusing this base's related
                    // records. Without it, every row after the first would repeat the first row's
                    // values.
                    hitem.IsChecked = false;
                    hitem.InfoAZ = null;
                }

                // Advances once per base written.
                rowNo++;
            }

            // Restored on the normal path only. The context is disposed by the caller right after
            // this returns.
            context.ChangeTracker.AutoDetectChangesEnabled = true;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed unless the EVMETO
        /// symbol is defined when compiling.
        /// </summary>
        [Conditional("EVMETO")]
        private static void SetLineEvmeto(bool hasQuote, Base baseItem, StringBuilder line)
        {

        }

        /// <summary>
        /// headerItemのIdx一覧から、ヘッダー項目の文字列を取得する
        /// </summary>
        private static string GetHeaderString(List<HeaderItemCheck> headerItemIdxList, List<HeaderFieldItem> headerFieldList, bool isEnabledQuotation)
        {
            // Builds the header line from the expanded column list, one cell per HeaderItemCheck.
            StringBuilder sb = new();
            var hasQuote = isEnabledQuotation;
            // Must match the rule in ExecuteDesignedExport: the separator is empty when quoting
            // and a comma otherwise.
            var comma = hasQuote ? "" : ",";

            foreach (var headerItem in headerItemIdxList)
            {
                // Repetition 1 keeps the plain header, and later repetitions get a suffix. For a
                // field "Name" with three repetitions this gives Name, Name_2, Name_3.
                var item = headerFieldList[headerItem.Idx].Header + (headerItem.No == 1 ? "" : $"_{headerItem.No}");
                sb.Append(OtherUtils.ToCsvValue(item, hasQuote) + comma);
            }

            var returnStr = sb.ToString();
            // Removes the trailing separator, as for data rows. The list is never empty here,
            // because GetRepatedOrderHeaderItem throws on an empty header field list.
            return StringExtensions.Left(returnStr, returnStr.Length - 1);
        }


        /// <summary>
        /// headerItemのIdx一覧から、ヘッダータイトル項目の文字列を取得する
        /// </summary>
        private static string GetHeaderTitleString(List<HeaderItemCheck> headerItemIdxList, List<HeaderFieldItem> headerFieldList, bool isEnabledQuotation)
        {
            StringBuilder sb = new();
            var hasQuote = isEnabledQuotation;
            var comma = hasQuote ? "" : ",";


            foreach (var headerItem in headerItemIdxList)
            {
                // Titles get no repetition suffix, so every copy of a repeated column shows the
                // same title.
                var item = headerFieldList[headerItem.Idx].Title;
                sb.Append(OtherUtils.ToCsvValue(item, hasQuote) + comma);
            }

            var returnStr = sb.ToString();
            // Same trailing-character trim as the header line.
            return StringExtensions.Left(returnStr, returnStr.Length - 1);
        }

        /// <summary>
        /// <para>繰り返し項目を2回目以降出力させる際用に、出力する項目を整理する。</para>
        /// フロントから渡される情報は1回分しかないので、出力する項目も1回分しかないが、出力する際には繰り返し回数分だけ出力しないといけない。
        /// </summary>
        private static List<HeaderItemCheck> GetRepatedOrderHeaderItem(int maxRepeatCount, List<HeaderFieldItem> HeaderFieldList)
        {
            // Starts the first group from the first field's Term. First throws on an empty list,
            // and a null Term throws with the message given.
            var oldInfotype = HeaderFieldList.First().Term?.InfoType ?? throw new Exception("GetRepatedOrderHeaderItemで、最初のTermがnullでした。");
            var oldstartIdx = 0;
            // A group is a run of consecutive fields that share both the Term's info type and the
            // relation type. Non-adjacent fields with the same pair form separate groups.
            var oldRelationType = HeaderFieldList.First().RelationType;

            HeaderFieldItem? headerFieldItem = null;

            List<HeaderItemCheck> headerItemIdxList = new();

            // Adds every field once as repetition 1. Whenever a group ends, its copies for
            // repetitions 2 and up are appended right after it.
            for (int i = 0; i < HeaderFieldList.Count; i++)
            {
                headerFieldItem = HeaderFieldList[i];
                var term = headerFieldItem.Term ?? throw new Exception("GetRepatedOrderHeaderItemで、Termがnullでした。");
                // A change of either the info type or the relation type closes the previous group
                // at index i.
                if (term.InfoType != oldInfotype || headerFieldItem.RelationType != oldRelationType) // 1つのInfoでの処理が終わったとき、次のInfoに移行したとき
                {
                    var restartIdx = i;
                    // Flushes the repeats of the group covering indexes oldstartIdx up to, but not
                    // including, restartIdx. This happens before field i is added, so the copies
                    // land between the group and the next field. For fields a(Normal), b(Many),
                    // c(Many), d(Normal) and a count of 3, the order is a, b, c, b2, c2, b3, c3,
                    // d.
                    GetRepeatIdxHeaderItem(HeaderFieldList, maxRepeatCount, oldstartIdx, oldRelationType, restartIdx, ref headerItemIdxList);

                    oldInfotype = term.InfoType;
                    oldRelationType = headerFieldItem.RelationType;
                    // The new group starts at the field that broke the previous one.
                    oldstartIdx = restartIdx;
                }


                // Every field appears once with No 1, whatever its relation type.
                headerItemIdxList.Add(new HeaderItemCheck() { Idx = i, No = 1, HeaderFieldItem = headerFieldItem });
            }

            // The last group has no following field to close it, so it is flushed here with the
            // list's end as its bound.
            var restartIdx2 = HeaderFieldList.Count;

            // Only an empty list could leave this null, and that already threw at First above.
            if (headerFieldItem == null)
                throw new Exception("GetRepatedOrderHeaderItemで、headerFieldItemがnullでした。");

            GetRepeatIdxHeaderItem(HeaderFieldList, maxRepeatCount, oldstartIdx, oldRelationType, restartIdx2, ref headerItemIdxList);

            return headerItemIdxList;
        }

        private static void GetRepeatIdxHeaderItem(List<HeaderFieldItem> headerFieldList, int maxRepeatCount, int oldstartIdx, RelationTypes oldRelationType, int restartIdx, ref List<HeaderItemCheck> headerItemIdxList)
        {
            // Only Many and ManyMany groups repeat. Normal, One and ParentMany fields appear once.
            if (oldRelationType == RelationTypes.Many || oldRelationType == RelationTypes.ManyMany)
            {
                // Numbering continues from 2 because the loop in GetRepatedOrderHeaderItem already
                // added every field as repetition 1.
                var no = 2;
                // Runs maxRepeatCount minus one times, giving repetitions 2 through
                // maxRepeatCount. A count of 1, 0 or less adds nothing.
                for (int j = 1; j < maxRepeatCount; j++)
                {
                    // Copies the group's fields in their original order for each repetition, so
                    // columns read b2, c2 and then b3, c3.
                    for (int k = oldstartIdx; k < restartIdx; k++)
                    {
                        headerItemIdxList.Add(new HeaderItemCheck() { Idx = k, No = no, HeaderFieldItem = headerFieldList[k] });
                    }

                    no++;
                }
            }
        }

        /// <summary>
        /// Returns the record that supplies values for one column of one base. infotype selects the
        /// related type, relationType selects how it is reached, and no (1-based) picks the
        /// repetition for Many and ManyMany only. childInfoTypeOfParentMany is used only by
        /// ParentMany. An unknown info type throws NotImplementedException.
        /// </summary>
        public static InfoInterface? GetInfoAZ(PrisarixEntities context, Base item, InfoTypes infotype, RelationTypes relationType, int no,
            InfoTypes childInfoTypeOfParentMany)
        {
            // Stays null when relationType matches none of the cases below, and null is then
            // returned.
            InfoInterface? returnInfoOneA = null;
            InfoInterface recordedChildOne;
            switch (relationType)
            {
                // The base's own info row of that type. Local searches only tracked entities, and
                // First throws if no such row is tracked for the base.
                case RelationTypes.Normal:
                    returnInfoOneA = infotype switch
                    {
                        InfoTypes.A => context.InfoAs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.B => context.InfoBs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.C => context.InfoCs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.D => context.InfoDs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.E => context.InfoEs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.F => context.InfoFs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.G => context.InfoGs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.H => context.InfoHs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.I => context.InfoIs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.J => context.InfoJs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.K => context.InfoKs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.L => context.InfoLs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.M => context.InfoMs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.N => context.InfoNs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.O => context.InfoOs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.P => context.InfoPs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.Q => context.InfoQs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.R => context.InfoRs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.S => context.InfoSs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.T => context.InfoTs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.U => context.InfoUs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.V => context.InfoVs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.W => context.InfoWs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.X => context.InfoXs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.Y => context.InfoYs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.Z => context.InfoZs.Local.First(x => x.BaseId == item.Id),
                        _ => throw new NotImplementedException()
                    };
                    break;
                // Finds the tracked base by Id and returns its one-to-one navigation property for
                // the type. First throws if the base is not tracked.
                case RelationTypes.One:
                    returnInfoOneA = infotype switch
                    {
                        InfoTypes.A => context.Bases.Local.First(x => x.Id == item.Id).AOne,
                        InfoTypes.B => context.Bases.Local.First(x => x.Id == item.Id).BOne,
                        InfoTypes.C => context.Bases.Local.First(x => x.Id == item.Id).COne,
                        InfoTypes.D => context.Bases.Local.First(x => x.Id == item.Id).DOne,
                        InfoTypes.E => context.Bases.Local.First(x => x.Id == item.Id).EOne,
                        InfoTypes.F => context.Bases.Local.First(x => x.Id == item.Id).FOne,
                        InfoTypes.G => context.Bases.Local.First(x => x.Id == item.Id).GOne,
                        InfoTypes.H => context.Bases.Local.First(x => x.Id == item.Id).HOne,
                        InfoTypes.I => context.Bases.Local.First(x => x.Id == item.Id).IOne,
                        InfoTypes.J => context.Bases.Local.First(x => x.Id == item.Id).JOne,
                        InfoTypes.K => context.Bases.Local.First(x => x.Id == item.Id).KOne,
                        InfoTypes.L => context.Bases.Local.First(x => x.Id == item.Id).LOne,
                        InfoTypes.M => context.Bases.Local.First(x => x.Id == item.Id).MOne,
                        InfoTypes.N => context.Bases.Local.First(x => x.Id == item.Id).NOne,
                        InfoTypes.O => context.Bases.Local.First(x => x.Id == item.Id).OOne,
                        InfoTypes.P => context.Bases.Local.First(x => x.Id == item.Id).POne,
                        InfoTypes.Q => context.Bases.Local.First(x => x.Id == item.Id).QOne,
                        InfoTypes.R => context.Bases.Local.First(x => x.Id == item.Id).ROne,
                        InfoTypes.S => context.Bases.Local.First(x => x.Id == item.Id).SOne,
                        InfoTypes.T => context.Bases.Local.First(x => x.Id == item.Id).TOne,
                        InfoTypes.U => context.Bases.Local.First(x => x.Id == item.Id).UOne,
                        InfoTypes.V => context.Bases.Local.First(x => x.Id == item.Id).VOne,
                        InfoTypes.W => context.Bases.Local.First(x => x.Id == item.Id).WOne,
                        InfoTypes.X => context.Bases.Local.First(x => x.Id == item.Id).XOne,
                        InfoTypes.Y => context.Bases.Local.First(x => x.Id == item.Id).YOne,
                        InfoTypes.Z => context.Bases.Local.First(x => x.Id == item.Id).ZOne,
                        _ => throw new NotImplementedException()
                    };
                    break;
                // Repetition numbers come from HeaderItemCheck.No, built by GetRepeatIdxHeaderItem
                // from 2 up to childRepeatCount.
                case RelationTypes.Many:
                    // no - 1 turns the 1-based repetition number into a list index. Repetition 1
                    // is element 0. A base with fewer related records than the repetition count
                    // gets null here (ManyDict returns null for a missing number), and the cell is empty.
                    returnInfoOneA = infotype switch
                    {
                        InfoTypes.A => context.Bases.Local.First(x => x.Id == item.Id).ManyAs[no - 1],
                        InfoTypes.B => context.Bases.Local.First(x => x.Id == item.Id).ManyBs[no - 1],
                        InfoTypes.C => context.Bases.Local.First(x => x.Id == item.Id).ManyCs[no - 1],
                        InfoTypes.D => context.Bases.Local.First(x => x.Id == item.Id).ManyDs[no - 1],
                        InfoTypes.E => context.Bases.Local.First(x => x.Id == item.Id).ManyEs[no - 1],
                        InfoTypes.F => context.Bases.Local.First(x => x.Id == item.Id).ManyFs[no - 1],
                        InfoTypes.G => context.Bases.Local.First(x => x.Id == item.Id).ManyGs[no - 1],
                        InfoTypes.H => context.Bases.Local.First(x => x.Id == item.Id).ManyHs[no - 1],
                        InfoTypes.I => context.Bases.Local.First(x => x.Id == item.Id).ManyIs[no - 1],
                        InfoTypes.J => context.Bases.Local.First(x => x.Id == item.Id).ManyJs[no - 1],
                        InfoTypes.K => context.Bases.Local.First(x => x.Id == item.Id).ManyKs[no - 1],
                        InfoTypes.L => context.Bases.Local.First(x => x.Id == item.Id).ManyLs[no - 1],
                        InfoTypes.M => context.Bases.Local.First(x => x.Id == item.Id).ManyMs[no - 1],
                        InfoTypes.N => context.Bases.Local.First(x => x.Id == item.Id).ManyNs[no - 1],
                        InfoTypes.O => context.Bases.Local.First(x => x.Id == item.Id).ManyOs[no - 1],
                        InfoTypes.P => context.Bases.Local.First(x => x.Id == item.Id).ManyPs[no - 1],
                        InfoTypes.Q => context.Bases.Local.First(x => x.Id == item.Id).ManyQs[no - 1],
                        InfoTypes.R => context.Bases.Local.First(x => x.Id == item.Id).ManyRs[no - 1],
                        InfoTypes.S => context.Bases.Local.First(x => x.Id == item.Id).ManySs[no - 1],
                        InfoTypes.T => context.Bases.Local.First(x => x.Id == item.Id).ManyTs[no - 1],
                        InfoTypes.U => context.Bases.Local.First(x => x.Id == item.Id).ManyUs[no - 1],
                        InfoTypes.V => context.Bases.Local.First(x => x.Id == item.Id).ManyVs[no - 1],
                        InfoTypes.W => context.Bases.Local.First(x => x.Id == item.Id).ManyWs[no - 1],
                        InfoTypes.X => context.Bases.Local.First(x => x.Id == item.Id).ManyXs[no - 1],
                        InfoTypes.Y => context.Bases.Local.First(x => x.Id == item.Id).ManyYs[no - 1],
                        InfoTypes.Z => context.Bases.Local.First(x => x.Id == item.Id).ManyZs[no - 1],
                        _ => throw new NotImplementedException()
                    };
                    break;
                // Two steps: first find the base's child row of the exported table's type, then
                // take the parent record of the requested type through that row's BaseMany.
                case RelationTypes.ParentMany:
                    // Throws if the base has no tracked child row of that type.
                    // ExecuteDesignedExport loads exactly these rows for its own table type
                    // beforehand.
                    recordedChildOne = childInfoTypeOfParentMany switch
                    {
                        InfoTypes.A => context.InfoAs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.B => context.InfoBs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.C => context.InfoCs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.D => context.InfoDs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.E => context.InfoEs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.F => context.InfoFs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.G => context.InfoGs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.H => context.InfoHs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.I => context.InfoIs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.J => context.InfoJs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.K => context.InfoKs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.L => context.InfoLs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.M => context.InfoMs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.N => context.InfoNs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.O => context.InfoOs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.P => context.InfoPs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.Q => context.InfoQs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.R => context.InfoRs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.S => context.InfoSs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.T => context.InfoTs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.U => context.InfoUs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.V => context.InfoVs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.W => context.InfoWs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.X => context.InfoXs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.Y => context.InfoYs.Local.First(x => x.BaseId == item.Id),
                        InfoTypes.Z => context.InfoZs.Local.First(x => x.BaseId == item.Id),
                        _ => throw new NotImplementedException()
                    };
                    var baseinfoOneA = recordedChildOne;
                    // The chosen parent comes from the one child row found above. no is not used,
                    // so a ParentMany column never repeats.
                    returnInfoOneA = infotype switch
                    {
                        InfoTypes.A => baseinfoOneA.BaseMany.A,
                        InfoTypes.B => baseinfoOneA.BaseMany.B,
                        InfoTypes.C => baseinfoOneA.BaseMany.C,
                        InfoTypes.D => baseinfoOneA.BaseMany.D,
                        InfoTypes.E => baseinfoOneA.BaseMany.E,
                        InfoTypes.F => baseinfoOneA.BaseMany.F,
                        InfoTypes.G => baseinfoOneA.BaseMany.G,
                        InfoTypes.H => baseinfoOneA.BaseMany.H,
                        InfoTypes.I => baseinfoOneA.BaseMany.I,
                        InfoTypes.J => baseinfoOneA.BaseMany.J,
                        InfoTypes.K => baseinfoOneA.BaseMany.K,
                        InfoTypes.L => baseinfoOneA.BaseMany.L,
                        InfoTypes.M => baseinfoOneA.BaseMany.M,
                        InfoTypes.N => baseinfoOneA.BaseMany.N,
                        InfoTypes.O => baseinfoOneA.BaseMany.O,
                        InfoTypes.P => baseinfoOneA.BaseMany.P,
                        InfoTypes.Q => baseinfoOneA.BaseMany.Q,
                        InfoTypes.R => baseinfoOneA.BaseMany.R,
                        InfoTypes.S => baseinfoOneA.BaseMany.S,
                        InfoTypes.T => baseinfoOneA.BaseMany.T,
                        InfoTypes.U => baseinfoOneA.BaseMany.U,
                        InfoTypes.V => baseinfoOneA.BaseMany.V,
                        InfoTypes.W => baseinfoOneA.BaseMany.W,
                        InfoTypes.X => baseinfoOneA.BaseMany.X,
                        InfoTypes.Y => baseinfoOneA.BaseMany.Y,
                        InfoTypes.Z => baseinfoOneA.BaseMany.Z,
                        _ => throw new NotImplementedException()
                    };
                    break;
                // Same indexing as the Many case, but through the ManyMany lists: repetition no
                // reads element no - 1.
                case RelationTypes.ManyMany:
                    returnInfoOneA = infotype switch
                    {
                        InfoTypes.A => context.Bases.Local.First(x => x.Id == item.Id).ManyManyAs[no - 1],
                        InfoTypes.B => context.Bases.Local.First(x => x.Id == item.Id).ManyManyBs[no - 1],
                        InfoTypes.C => context.Bases.Local.First(x => x.Id == item.Id).ManyManyCs[no - 1],
                        InfoTypes.D => context.Bases.Local.First(x => x.Id == item.Id).ManyManyDs[no - 1],
                        InfoTypes.E => context.Bases.Local.First(x => x.Id == item.Id).ManyManyEs[no - 1],
                        InfoTypes.F => context.Bases.Local.First(x => x.Id == item.Id).ManyManyFs[no - 1],
                        InfoTypes.G => context.Bases.Local.First(x => x.Id == item.Id).ManyManyGs[no - 1],
                        InfoTypes.H => context.Bases.Local.First(x => x.Id == item.Id).ManyManyHs[no - 1],
                        InfoTypes.I => context.Bases.Local.First(x => x.Id == item.Id).ManyManyIs[no - 1],
                        InfoTypes.J => context.Bases.Local.First(x => x.Id == item.Id).ManyManyJs[no - 1],
                        InfoTypes.K => context.Bases.Local.First(x => x.Id == item.Id).ManyManyKs[no - 1],
                        InfoTypes.L => context.Bases.Local.First(x => x.Id == item.Id).ManyManyLs[no - 1],
                        InfoTypes.M => context.Bases.Local.First(x => x.Id == item.Id).ManyManyMs[no - 1],
                        InfoTypes.N => context.Bases.Local.First(x => x.Id == item.Id).ManyManyNs[no - 1],
                        InfoTypes.O => context.Bases.Local.First(x => x.Id == item.Id).ManyManyOs[no - 1],
                        InfoTypes.P => context.Bases.Local.First(x => x.Id == item.Id).ManyManyPs[no - 1],
                        InfoTypes.Q => context.Bases.Local.First(x => x.Id == item.Id).ManyManyQs[no - 1],
                        InfoTypes.R => context.Bases.Local.First(x => x.Id == item.Id).ManyManyRs[no - 1],
                        InfoTypes.S => context.Bases.Local.First(x => x.Id == item.Id).ManyManySs[no - 1],
                        InfoTypes.T => context.Bases.Local.First(x => x.Id == item.Id).ManyManyTs[no - 1],
                        InfoTypes.U => context.Bases.Local.First(x => x.Id == item.Id).ManyManyUs[no - 1],
                        InfoTypes.V => context.Bases.Local.First(x => x.Id == item.Id).ManyManyVs[no - 1],
                        InfoTypes.W => context.Bases.Local.First(x => x.Id == item.Id).ManyManyWs[no - 1],
                        InfoTypes.X => context.Bases.Local.First(x => x.Id == item.Id).ManyManyXs[no - 1],
                        InfoTypes.Y => context.Bases.Local.First(x => x.Id == item.Id).ManyManyYs[no - 1],
                        InfoTypes.Z => context.Bases.Local.First(x => x.Id == item.Id).ManyManyZs[no - 1],
                        _ => throw new NotImplementedException()
                    };
                    break;
            }

            // May be null for a missing one-to-one or repeated record, or for an unmatched
            // relation type. The caller still passes it to GetContentFromShortName.
            return returnInfoOneA;
        }
    }
}
