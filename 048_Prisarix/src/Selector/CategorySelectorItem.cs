/*
 * Row of the category selector: a display number string and a Category entity, each raising change
 * notification through SetField.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Selector;
using Category = Prisarix.Core.Entity.Category;

public class CategorySelectorItem : NotifyBase
{
    /// <summary>
    /// No starts as an empty string, not null.
    /// </summary>
    private string _no = "";

    public string No
    {
        get => _no;
        set => SetField(ref _no, value);
    }

    private Category _category;

    public Category Category
    {
        get => _category;
        set => SetField(ref _category, value);
    }


}
