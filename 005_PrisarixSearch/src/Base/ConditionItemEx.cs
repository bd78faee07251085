/*
 * Extends a ConditionItem with the editing behaviour a condition row needs on screen, and links it
 * back to the ConditionMain that holds all the rows. When the relation or target info type
 * changes, it rebuilds the field list from the enabled terms of that info type. With no relation
 * chosen, it falls back to the first row's root info type. Choosing a term fills the many-operator
 * list from the shared ConditionHelper and the category list from the matching category set.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;

namespace Prisarix.Search.Base;

/// <summary>
/// 無変更の ConditionItem を拡張するクラス
/// 画面用 Class
/// </summary>
public class ConditionItemEx : ConditionItem
{
    public ConditionMain ConditionMain { get; set; }
    
    /// <summary>
    /// The helper is resolved from the container when this field initializer runs, which happens
    /// before either constructor body.
    /// </summary>
    private readonly ConditionHelper _conditionHelper = ContainerLocator.Container.Resolve<ConditionHelper>();

    public ConditionItemEx(ConditionMain conditionMain)
    {
        ConditionMain = conditionMain;
    }

    /// <summary>
    /// 指定するルート情報の種類が変更された場合
    /// </summary>
    public void ChangeRootInfoType()
    {
        ConditionMain.ChangeRootInfoType();
    }

    /// <summary>
    /// 指定する情報の種類が変更された場合
    /// </summary>
    public void ChangeTgtInfoType()
    {
        SetExpressionFieldList();
    }

    /// <summary>
    /// 子供フィールドの指定方法を指定された場合
    /// </summary>
    public void ChangeSearchRelationType()
    {
        // Only the "no relation" choice does anything here. With no related table, the target must
        // be the root's own info type, and that is read from the first row.
        if (SearchRelationType != SearchRelationTypes.None) return;

        if (!ConditionMain.ConditionItemList.Any())
        {
            throw new Exception("ConditionItemListが0でした。");
        }

        TgtInfoType = ConditionMain.ConditionItemList[0].RootInfoType;
    }

    /// <summary>
    /// 比較フィールドリストを情報の種類から設定する
    /// </summary>
    private void SetExpressionFieldList()
    {
        ExpressionFieldList.Clear();

        InfoTypes infoType;
        //親子関係が無い場合、ルートの情報タイプを比較元とする
        if (SearchRelationType == SearchRelationTypes.None)
        {
            infoType = ConditionMain.ConditionItemList[0].RootInfoType;
            TgtInfoType = infoType; 
        }
        else
        {
            infoType = TgtInfoType;
        }

        //一括比較可能な部分を、比較元とする
        if (!TermMain.Instance.TermListOfEnabledTypeDict.ContainsKey((int)infoType))
        {
            // An info type with no enabled terms leaves the field list empty instead of failing.
            return;
        }
        
        // Each enabled term becomes one field entry, carried in Term2.
        foreach (var term in TermMain.Instance.TermListOfEnabledTypeDict[(int)infoType])
        {
            ExpressionFieldList.Add(new()
                { Term2 = term });
        }
    }

    /// <summary>
    /// 複数を意味する子供オブジェクトに対して、どう扱うか
    /// </summary>
    public void SetManyOperatorList(Term? term)
    {
        ManyOperatorList.Clear();

        // A null term, or any type not listed below, leaves the list empty. For example, a Decimal
        // term gets all eight Set1 entries, while an Int term gets only the four from SubSet2. The
        // items added are the helper's own item objects.
        switch (term?.TermType)
        {
            case TermTypes.Text:
            case TermTypes.Date:
            case TermTypes.Int:
            case TermTypes.Check:
            case TermTypes.Time:
                _conditionHelper.ManyOperatorSubSet2List.ForEach(x => { ManyOperatorList.Add(x); });
                break;
            case TermTypes.Category:
            case TermTypes.Decimal:
                _conditionHelper.ManyOperatorSet1List.ForEach(x => { ManyOperatorList.Add(x); });
                break;
        }
    }

    /// <summary>
    /// カテゴリリストを設定する
    /// </summary>
    /// <param name="term"></param>
    public void SetExpressionCategoryList(Term term)
    {
        ExpressionCategoryList.Clear();
        // The selected category is reset whenever the list is rebuilt, so a choice from the
        // previous term cannot survive; one that the new list holds (a loaded row's own) is
        // given back after the list is filled.
        var categoryId = CategoryId;
        CategoryId = 0;
        if (term.CategorySetId == null) return;

        // First throws when no category set has the term's id, so the term's CategorySetId must
        // name a set that CategoryMain holds.
        foreach (var category in CategoryMain.Instance.CategorySetList.First(x => x.Id == term.CategorySetId.Value)
                     .Categorys)
        {
            ExpressionCategoryList.Add(new()
                { Id = category.Id, Title = category.Title });
        }
        // For example, if the row held category 5 and the rebuilt list holds ids 3 and 5, then 5
        // is restored; if the list lacks 5, the selection stays 0.
        if (ExpressionCategoryList.Any(x => x.Id == categoryId)) CategoryId = categoryId;
    }

    /// <summary>
    /// ConditionMainから自分(ConditionItemEx)を削除する処理
    /// </summary>
    public void RemoveExpression()
    {
        ConditionMain.RemoveExpression(this);
    }

    /// <summary>
    /// Wraps an existing ConditionItem, whose values the base constructor takes over, for use under
    /// the given ConditionMain.
    /// </summary>
    public ConditionItemEx(ConditionItem source, ConditionMain conditionMain) : base(source)
    {
        ConditionMain = conditionMain;
    }
}
