/*
 * Reloads the given record from a new database context by its BaseId and Type, collects its
 * related records of the named type, and returns them either as collected or sorted by a dynamic
 * LINQ order string.
 */
using System.Linq.Dynamic.Core;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;

namespace Prisarix.Utilities;

public class InfoUtils
{
    /// <summary>
    /// 指定Infoより, 指定したInfoで並び替えて取得する
    /// </summary>
    /// <param name="infoAZ"></param>
    /// <param name="tgtInfoTypeName"></param>
    /// <param name="order"></param>
    /// <returns></returns>
    public static List<InfoInterface> GetManyRelatedInfoWithOrder(InfoInterface infoAZ, string tgtInfoTypeName,
        string order)
    {
        // 制御用リスト
        var infoList = new List<InfoInterface>();

        // 探索infoTypeのタイプを取得
        var infoType = InfoTypesUtils.ConvertStringToInfoType(tgtInfoTypeName);

        // Db接続
        using var db = new PrisarixEntities();

        // infoAに関連しているタイプの指定infoを取得
        var infoListType =
            EntityUtils.GetManyRelatedInfoAll(EntityUtils.GetInfoInterfaceOnBaseId(db, infoAZ.BaseId, infoAZ.Type),
                infoType);

        // A null or empty order skips sorting; otherwise the string, such as "Int20 desc", is
        // parsed at run time, so a wrong member name fails only when this runs.
        if (string.IsNullOrEmpty(order))
        {
            infoList = infoListType;
        }
        else
        {
            // System.Linq.Dynamic.Coreによるorder
            infoList = infoListType.AsQueryable().OrderBy(order).ToList();
        }

        return infoList;
    }
}
