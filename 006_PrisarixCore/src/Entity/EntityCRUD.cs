/*
 * Creates new InfoA or InfoB rows, each wrapped in a fresh Base with type, date and blank default
 * fields, and adds them to a PrisarixEntities context. The Add helpers walk the one-to-one
 * relation types listed in TableMain's table definitions and create and link a related entity for
 * each, recursing while a shared list of created types stays under a repeat limit. Only
 * AddAndSave_DELETE calls SaveChanges; every other method leaves saving to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;

namespace Prisarix.Core.Entity;

public static class EntityCRUD
{

    /// <summary>
    /// Resolved once from the container when the class is first used, so the container must already
    /// hold a TableMain by then.
    /// </summary>
    private static readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();



    /// <summary>
    /// TEMPLATE番号指定のテンプレートを追加する
    /// </summary>
    /// <param name="infoType"></param>
    /// <param name="TemplateType"></param>
    public static void AddEntityWithTemplate(InfoTypes infoType, int TemplateType)
    {
    }

    /// <summary>
    /// Creates a single entity without creating or linking any related entries.
    /// </summary>
    public static InfoInterface AddManyManyItemWithoutSave_Delete(InfoTypes infoType, PrisarixEntities context)
    {
        return AddOnly_DELETE(infoType, context);
    }

    /// <summary>
    /// AddInfo_WithoutSaveだと手動で全ての処理をしなければいけないので、自動で一緒に登録できる物を登録する
    /// AddInfo_WithoutSaveでは直接挿入しないがこれは親登録しちゃうので動作が異なるから注意
    /// Saveを自動でしない　databaseのIDが指定しているので、後で
    ///  var DataBase1_2ID = Context.SaveChanges();
    ///  var selDataBase = Context.DataBase1s.Find(DataBase1_2ID);
    ///  このあたりでpkを取得できる
    /// </summary>
    /// <param name="infoType"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static InfoInterface AddAndWithoutSave_DELETE(InfoTypes infoType, PrisarixEntities context)
    {
        // Shared with the recursion below to count how often each type has already been created.
        var addedInfoTypeList = new List<InfoTypes>();
        var info = AddOnly_DELETE(infoType, context);
        addedInfoTypeList.Add(infoType);

        AddWithaddedInfoTypeList_DELETE(infoType, addedInfoTypeList, info, context);
        return info;
    }

    /// <summary>
    /// AddInfo_WithoutSaveだと手動で全ての処理をしなければいけないので、自動で一緒に登録できる物を登録する
    /// Saveする  DataBaseはDataBase1IDが設定される
    /// </summary>
    /// <param name="infoType"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static InfoInterface AddAndSave_DELETE(InfoTypes infoType, PrisarixEntities context)
    {
        var addedInfoTypeList = new List<InfoTypes>();
        var info = AddOnly_DELETE(infoType, context);
        addedInfoTypeList.Add(infoType);

        AddWithaddedInfoTypeList_DELETE(infoType, addedInfoTypeList, info, context);
        // Saved once after the whole related graph is built, so the root and its related rows are
        // written in one call.
        context.SaveChanges();
        return info;
    }

    /// <summary>
    /// Add処理のみを行う。親には登録しない
    /// このメソッド単体では使用しない
    /// </summary>
    /// <param name="infoType"></param>
    /// <returns></returns>
    public static InfoInterface AddOnly_DELETE(InfoTypes infoType, PrisarixEntities context)
    {
        // Only A and B are handled in the switch; they are the only cases that assign info.
        InfoInterface info = null!;
        var now = DateTime.Now;
        var pBase = new Base();
        switch (infoType)
        {
            case InfoTypes.A:
                var A = new InfoA();
                pBase.A = A;
                pBase.Type = InfoTypes.A;
                info = A;
                break;
            case InfoTypes.B:
                var B = new InfoB();
                pBase.B = B;
                pBase.Type = InfoTypes.B;
                info = B;
                break;
        }

        // One captured timestamp feeds Base.Date, Date1 and Period1, so all three describe the
        // same moment.
        pBase.Date = now;
        info.Text1 = "";
        info.Text2 = "";
        info.Text3 = "";
        info.Text4 = "";
        info.Text5 = "";
        info.Text6 = "";
        info.Text7 = "";
        info.Text8 = "";
        info.Text9 = "";
        info.Text10 = "";
        info.Text11 = "";
        info.Text12 = "";
        info.Text13 = "";
        info.Text14 = "";
        info.Text15 = "";
        info.Date1 = now;
        info.Period1 = now.Year;
        info.Category1Id = 1;
        info.Check1 = false;
        info.Time1 = null;
        info.Int1 = null;
        // Only the Base goes into the Bases set; the info is held through the Base's A or B
        // reference.
        context.Bases.Add(pBase);

        return info;
    }

    /// <summary>
    /// 多対多で使用するため引数を自身のクラス型にする
    /// </summary>
    /// <param name="infoType"></param>
    /// <returns></returns>
    public static void AddWithaddedInfoTypeList_DELETE(InfoTypes infoType, List<InfoTypes> addedInfoTypeList,
        InfoInterface cls, PrisarixEntities context)
    {
        // The enum's integer value indexes TableOrderedList, so that list must follow the
        // InfoTypes order.
        foreach (var relationInfoType in _tableMain.TableOrderedList[(int)infoType].Ex.OneToOneRelationTableList)
        {
            // A type is skipped once it appears twice or more. For example, with the list [A] and
            // a relation A→A, the count is 1, so a second A is created.
            if (addedInfoTypeList.Count(x => x == relationInfoType) > 1)
            {
                //挿入しない事こと
            }
            else
            {
                // Each related entity gets its own Base added to the context.
                var addedClass = AddOnly_DELETE(relationInfoType, context);

                // The new entity is attached to cls's Base; type C is matched but not linked.
                switch (relationInfoType)
                {
                    case InfoTypes.A:
                        cls.Base.AOne = (InfoA)addedClass;
                        break;
                    case InfoTypes.B:
                        cls.Base.BOne = (InfoB)addedClass;
                        break;
                    case InfoTypes.C:
                        break;
                }
                addedInfoTypeList.Add(infoType);

                // Recursion happens only when the created type has relations of its own.
                if (_tableMain.TableOrderedList[(int)addedClass.Type].Ex.OneToOneRelationTableList.Count() > 0)
                {
                    //ターゲット用のOneToOneRelationInfoがあるなら実行
                    AddWithaddedInfoTypeList_DELETE(addedClass.Type, addedInfoTypeList, addedClass, context);
                }
            }

        }




    }

    /// <summary>
    /// 自動でOneToOneRelationInfoTypesで定義されている物を作成し、cls(原典)にデータを挿入する。
    /// 多対多用として利用する
    /// </summary>
    /// <param name="infoType"></param>
    /// <returns></returns>
    public static InfoInterface Add_DELETE(InfoTypes infoType, List<InfoTypes> addedInfoTypeList, PrisarixEntities context)
    {
        InfoInterface info = null!;
        var now = DateTime.Now;
        var pBase = new Base();
        switch (infoType)
        {
            case InfoTypes.A:
                var A = new InfoA();
                pBase.A = A;
                pBase.Type = InfoTypes.A;
                info = A;
                break;
            case InfoTypes.B:
                var B = new InfoB();
                pBase.B = B;
                pBase.Type = InfoTypes.B;
                info = B;
                break;

        }

        pBase.Date = now;
        info.Text1 = "";
        info.Text2 = "";
        info.Text3 = "";
        info.Text4 = "";
        info.Text5 = "";
        info.Text6 = "";
        info.Text7 = "";
        info.Text8 = "";
        info.Text9 = "";
        info.Text10 = "";
        info.Text11 = "";
        info.Text12 = "";
        info.Text13 = "";
        info.Text14 = "";
        info.Text15 = "";
        info.Date1 = now;
        info.Period1 = now.Year;
        info.Category1Id = 1;
        info.Check1 = false;
        info.Time1 = null;
        info.Int1 = null;


        // Only the outermost call, which sees an empty list, adds its Base. Nested results are
        // reached through the caller's Base links set in the switch below.
        if (addedInfoTypeList.Count == 0)
        {
            context.Bases.Add(pBase);
        }

        // Appended before recursing, so nested calls count this type too.
        addedInfoTypeList.Add(infoType);

        //接続してる信報を登録する 
        //既に処理済みなら１度だけで終了する
        foreach (var relationInfoType in _tableMain.TableOrderedList[(int)infoType].Ex.OneToOneRelationTableList)
        {
            // The limit here is more than 2. With an A→A relation, the list grows [A], [A,A],
            // [A,A,A]; the third call then stops, so three A entities exist.
            if (addedInfoTypeList.Count(x => x == relationInfoType) > 2)
            {
                //挿入しない事こと
            }
            else
            {
                // The same list is passed down, so counts accumulate across the whole recursion.
                var addedClass = Add_DELETE(relationInfoType, addedInfoTypeList, context);

                switch (relationInfoType)
                {
                    case InfoTypes.A:
                        info.Base.AOne = (InfoA)addedClass;
                        break;

                    case InfoTypes.B:
                        info.Base.BOne = (InfoB)addedClass;
                        break;
                }
            }
        }

        return info;
    }
}
