/*
 * One sort setting: the record letter and relation kind it belongs to and its order string, each
 * setter notifying on change.
 */
namespace Prisarix.Core;

public class OrderStringSet : NotifyBase
{
    private InfoTypes _type;
    private OrderRelationTypes _orderRelationType;
    private string _orderString;

    public InfoTypes Type
    {
        get => _type;
        set => SetField(ref _type, value);
    }

    public OrderRelationTypes OrderRelationType
    {
        get => _orderRelationType;
        set => SetField(ref _orderRelationType, value);
    }

    public string OrderString
    {
        get => _orderString;
        set => SetField(ref _orderString, value);
    }
}
