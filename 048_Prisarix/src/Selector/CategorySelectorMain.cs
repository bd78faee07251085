/*
 * Builds the list of choices for one category term of a record and writes the chosen category id
 * back to that record. The constructor finds the DisplayTerm by id in the supplied context, gets
 * the record adjusted for that term, and numbers each available category from 1 upward. Any
 * failure shows a dialog and leaves IsSuccess false with an empty list. SelectCategorySelectorItem
 * then rebinds the record's item source for the term and sets the CategoryNId property that
 * matches the term name. The context is passed in and is not disposed here.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Microsoft.EntityFrameworkCore;
using NLog;

namespace Prisarix.Selector;

public class CategorySelectorMain : NotifyBase
{
    private readonly DisplayTerm displayTerm;
    public PrisarixEntities Context { get; private set; }

    private InfoInterface InfoAZ { get; }
    private InfoInterface InfoAZAlt { get; } // IAC変更を反映済みの対象
    /// <summary>
    /// Stays false when the constructor returns early through the warning or through the catch.
    /// </summary>
    public bool IsSuccess { get; }

    public ObservableCollection<CategorySelectorItem> CategoryList { get; set; } = new();

    /// <summary>
    /// Field initializers run before the constructor body, so the catch below can use this service.
    /// </summary>
    public IDialogService DialogService { get; private set; } = ContainerLocator.Container.Resolve<IDialogService>();

    public CategorySelectorMain(InfoInterface infoAZ, int displayTermId, PrisarixEntities context)
    {
        try
        {
            InfoAZ = infoAZ;
            Context = context;
            // A missing DisplayTerm becomes an exception, so the catch reports it in an error
            // dialog.
            displayTerm = Context.DisplayTerms.Where(x => x.Id == displayTermId).FirstOrDefault() ??
                          throw new Exception("displayTermがnullでした。");
            InfoAZAlt = EntityUtils.GetInfoInterfaceOnDisplayTerm(InfoAZ, displayTerm);
            var term = CategoryUtils.ConvertToCategoryName(displayTerm.TermName);
            // The null-conditional ToList leaves categories null when no items come back, and the
            // next check treats that as not selectable.
            var categories = CategoryUtils.GetComboBoxItems(displayTerm.InfoType, term, InfoAZAlt)?.ToList();
            if (InfoAZAlt == null || categories == null)
            {
                DialogService.ShowWarningDialog("対象の分類は、選択できません。\r\n考えられる理由\r\n・その分類を配置している記録が作成されていない。\r\n・分類の項目が設定されていない。");
                return;
            }

            // Numbers are one-based strings in list order: three categories get No "1", "2" and
            // "3".
            var i = 1;
            foreach (var item in categories)
            {
                var selectorItem = new CategorySelectorItem { No = i.ToString(), Category = item };
                CategoryList.Add(selectorItem);
                i++;
            }
        }
        catch (Exception e)
        {
            DialogService.ShowErrorDialog("エラーが発生しました。", e.ToString());
            return;
        }

        IsSuccess = true;
    }

    public void SelectCategorySelectorItem(CategorySelectorItem selectedCategory)
    {
        // InfoAZAlt is assigned only after the DisplayTerm lookup succeeds, so this check also
        // covers a constructor that failed before either was set.
        if (selectedCategory == null || InfoAZAlt == null)
        {
            return;
        }

        // propertyChangeイベントハンドラー用のデータコンテキスト設定
        InfoAZAlt.ChangeItemSourceBinding(displayTerm.TermName.ToString().Replace("Category", ""), Context);

        // The binding call above strips "Category" from the term name, so Category3 passes "3". It
        // runs before the switch, so it has already happened when the default case throws.
        var categoryId = selectedCategory.Category.Id;
        // Each term name from Category1 to Category20 maps to the same-numbered property; for
        // example, Category7 with a selected Id of 42 sets Category7Id to 42.
        switch (displayTerm.TermName)
        {
            case TermNames.Category1:
                InfoAZAlt.Category1Id = categoryId;
                break;
            case TermNames.Category2:
                InfoAZAlt.Category2Id = categoryId;
                break;
            case TermNames.Category3:
                InfoAZAlt.Category3Id = categoryId;
                break;
            case TermNames.Category4:
                InfoAZAlt.Category4Id = categoryId;
                break;
            case TermNames.Category5:
                InfoAZAlt.Category5Id = categoryId;
                break;
            case TermNames.Category6:
                InfoAZAlt.Category6Id = categoryId;
                break;
            case TermNames.Category7:
                InfoAZAlt.Category7Id = categoryId;
                break;
            case TermNames.Category8:
                InfoAZAlt.Category8Id = categoryId;
                break;
            case TermNames.Category9:
                InfoAZAlt.Category9Id = categoryId;
                break;
            case TermNames.Category10:
                InfoAZAlt.Category10Id = categoryId;
                break;
            case TermNames.Category11:
                InfoAZAlt.Category11Id = categoryId;
                break;
            case TermNames.Category12:
                InfoAZAlt.Category12Id = categoryId;
                break;
            case TermNames.Category13:
                InfoAZAlt.Category13Id = categoryId;
                break;
            case TermNames.Category14:
                InfoAZAlt.Category14Id = categoryId;
                break;
            case TermNames.Category15:
                InfoAZAlt.Category15Id = categoryId;
                break;
            case TermNames.Category16:
                InfoAZAlt.Category16Id = categoryId;
                break;
            case TermNames.Category17:
                InfoAZAlt.Category17Id = categoryId;
                break;
            case TermNames.Category18:
                InfoAZAlt.Category18Id = categoryId;
                break;
            case TermNames.Category19:
                InfoAZAlt.Category19Id = categoryId;
                break;
            case TermNames.Category20:
                InfoAZAlt.Category20Id = categoryId;
                break;
            default:
                // Any other term name throws an exception without a message.
                throw new Exception();
        }
    }
}
