/*
 * Holds one text-replacement rule: the text to replace, the word that replaces it, a description,
 * an id and a display order. Each of these goes through SetField so that bound views are told of
 * changes, but IsLocked is a plain property, and a rule with it set is refused by
 * ReplacementListMain.Remove.
 */
using Prisarix.Core;

namespace Prisarix.Report;

public class ReplacementItem : NotifyBase
{
    private int _id;
    public int Id
    {
        get => _id;
        set => SetField(ref _id, value);
    }
    private int _order;
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }
    private string _stringBeforeReplaced = "";
    public string StringBeforeReplaced
    {
        get => _stringBeforeReplaced;
        set => SetField(ref _stringBeforeReplaced, value);
    }
    private string _wordAfterReplaced = "";
    public string WordAfterReplaced
    {
        get => _wordAfterReplaced;
        set => SetField(ref _wordAfterReplaced, value);
    }
    private string _description = "";
    public string Description
    {
        get => _description;
        set => SetField(ref _description, value);
    }
    public bool IsLocked { get; set; }

}
