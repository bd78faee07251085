/*
 * Applies one value of one term to every record checked in a grid, using a single database context
 * and a single save. After the user confirms the count, it loads the records for the grid's info
 * type and writes them in one of four ways. Text holding a {連番N} token is numbered per record; a
 * non-text value is written as is; empty text clears the field; any other text goes through the
 * allocation field parser against each record's current content. Once the save succeeds the grid
 * reloads; a failure shows an error dialog. The wait cursor set after confirmation is cleared at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using Prisarix.Import.Allocation;
using Prisarix.Utilities;

namespace Prisarix.Import.BulkUpdate
{
    class BulkUpdateManager
    {
        /// <summary>
        /// グリッドでチェックした項目に対して一括更新を行う
        /// </summary>
        public void BulkUpdateCheckedInfos(IInfoGridModel infoGridModel, Term term, Object para)
        {
            // With nothing checked, it returns before any dialog appears.
            var baseIds = infoGridModel.GetCheckedBaseIds();
            if (baseIds.Count <= 0)
            {
                return;
            }
            // Cancel returns before the cursor changes or any database work starts.
            if (MessageEx.ShowDialog($"{baseIds.Count}件の記録の、一括更新を行いますか？", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            Mouse.OverrideCursor = Cursors.Wait;

            using (PrisarixEntities context = new PrisarixEntities())
            {
                List<InfoInterface> infos = EntityUtils.GetInfoInterfaces(context, infoGridModel.Type, baseIds);
                List<Base> bases = new List<Base>();

                if (baseIds.Count > 0)
                {
                    bases = context.Bases.Where(x => baseIds.Contains(x.Id)).ToList();
                }

                // True only for an exact string. A null para is not a string, so it takes the
                // non-text branch and null is written.
                var isString = para != null && para.GetType() == typeof(string);
                var paraStr = para?.ToString() ?? "";

                #region 連番チェック

                // 連番か
                bool serialNumbering = false;
                // 連番部の文字列
                string serialNumberingString = "";
                // 連番の初期値
                int serialNumberingInitialValue = 0;
                // 連番とゼロで埋めた連番の長さ
                int serialNumberingPaddingLength = 0;

                // Text like "{連番}" or "{連番ab}" does not match the digits-only pattern, so it is
                // not numbered and falls through to the parser branch.
                if (isString && paraStr.Contains("{連番") == true)
                {
                    Match match = Regex.Match(paraStr, "{連番[0-9]+}");
                    if (match.Success == true)
                    {
                        serialNumbering = true;
                        serialNumberingString = match.Value;

                        // 連番の部分の文字列 {連番9} -> 9
                        var serialNumberingMatchString = serialNumberingString.Substring(3, serialNumberingString.Length - 4);
                        serialNumberingPaddingLength = serialNumberingMatchString.Length;
                        // If the digits overflow Int32, TryParse leaves 0, so "{連番99999999999}"
                        // starts at 0 with a width of 11.
                        Int32.TryParse(serialNumberingMatchString, out int i);
                        serialNumberingInitialValue = i;
                    }
                }

                if (serialNumbering == true)
                {
                    // Numbers are handed out in the order GetInfoInterfaces returns the records.
                    foreach (var info in infos)
                    {
                        // ◯で埋めた連番の文字列
                        var serialNumberingStringOfPadding = serialNumberingInitialValue.ToString().PadLeft(serialNumberingPaddingLength, '0');
                        // 連番を置き換えた文字列
                        var paraStrSerialNumbering = paraStr.Replace(serialNumberingString, serialNumberingStringOfPadding);
                        CoreUtil.SetParameter(term, info, paraStrSerialNumbering);
                        serialNumberingInitialValue += 1;
                    }
                }
                else if (isString == false)
                {
                    // Non-text values, null included, are written unchanged to every record.
                    foreach (var info in infos)
                    {
                        CoreUtil.SetParameter(term, info, para);
                    }
                }
                else if (isString && string.IsNullOrEmpty(paraStr))
                {
                    foreach (var info in infos)
                    {
                        CoreUtil.SetParameter(term, info, "");
                    }
                }
                else if (isString)
                {
                    foreach (var info in infos)
                    {
                        // For each record, paraStr is parsed into AllocationCommandItem entries.
                        // GetFieldValue2 then evaluates them against that record's current content
                        // for this term, found by term.Name, with empty start and end text. A null
                        // result is written as empty text.
                        List<AllocationCommandItem> items = new List<AllocationCommandItem>();
                        string s1 = "";
                        string s2 = "";
                        string s3 = "";
                        ImportUtil.SplitFieldOnLines(paraStr, ref items, true, ref s1, ref s2, ref s3);

                        var content = EntityUtils.GetContentFromShortName(info, term.Name);
                        var contentStart = "";
                        var contentEnd = "";
                        var searchedKeyValuePair = "";
                        var v = AllocationHeaderFieldItem.GetFieldValue2(-1, items, contentStart, content, contentEnd, ref searchedKeyValuePair);
                        if (v == null)
                        {
                            v = "";
                        }
                        CoreUtil.SetParameter(term, info, v);
                    }
                }
                #endregion

                try
                {
                    // ModifyEntities runs before the single SaveChanges, which writes every
                    // record.
                    EntityUtils.ModifyEntities(context);
                    context.SaveChanges();

                    // The grid reloads only after a successful save.
                    if (infoGridModel != null)
                    {
                        infoGridModel.Reload();
                    }
                }
                catch (Exception e)
                {
                    // The cursor is cleared before the error dialog, so the dialog does not show
                    // with the wait cursor.
                    Mouse.OverrideCursor = null;
                    MessageEx.ShowDialog("データ更新中にエラーが発生しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            Mouse.OverrideCursor = null;
        }
    }
}
