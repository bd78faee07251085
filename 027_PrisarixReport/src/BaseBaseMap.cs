/*
 * Tells CsvHelper how to write and read a BaseBase link: the left and right base ID, info type and
 * info ID get column names prefixed Left or Right, and the BaseL and BaseR references are skipped.
 */
using CsvHelper.Configuration;
using Prisarix.Core;
using Prisarix.Core.Entity;
using System.Data.Common;

namespace Prisarix.Report;

/// <summary>
/// BaseBaseの結合情報を扱うクラス
/// </summary>
public class BaseBaseMap : ClassMap<BaseBase>
{
    /// <summary>
    /// 初期化
    /// </summary>
    public BaseBaseMap()
    {
        Map(m => m.BaseLId).Name("LeftBaseId");
        Map(m => m.BaseLType).Name("LeftInfoType");
        Map(m => m.InfoLId).Name("LeftInfoId");

        Map(m => m.BaseRId).Name("RightBaseId");
        Map(m => m.BaseRType).Name("RightInfoType");
        Map(m => m.InfoRId).Name("RightInfoId");

        Map(m => m.BaseL).Ignore();
        Map(m => m.BaseR).Ignore();
    }
}
