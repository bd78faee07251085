/*
 * Holds sort order strings: one general string, plus one string per relation kind and letter A to
 * Z. Every string property is JsonIgnore, so only Order and OrderStringSetList are serialized, and
 * the list is the only source the strings can be restored from. SetOrderStringFromList copies each
 * list entry onto the property it addresses, and properties that no entry names keep their
 * defaults.
 */
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;

namespace Prisarix.Core;

public class OrderPropertySet : NotifyBase
{
    private int _order;

    /// <summary>
    /// Order is serialized with the list and notifies bindings when changed.
    /// </summary>
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }

    /// <summary>
    /// Builds the target property name from the entry's relation kind and Type, then assigns it by
    /// reflection. For example, Many with Type C gives ManyCsString, ManyMany with B gives
    /// ManyManyBsString, and Normal ignores Type and sets OrderString. When two entries address the
    /// same property, the later one wins.
    /// </summary>
    public void SetOrderStringFromList()
    {
        foreach (var osSet in OrderStringSetList)
        {
            var propName = "";
            switch (osSet.OrderRelationType)
            {
                case OrderRelationTypes.Normal:
                    propName = $"OrderString";
                    break;
                case OrderRelationTypes.Many:
                    propName = $"Many{osSet.Type}sString";
                    break;
                case OrderRelationTypes.ManyMany:
                    propName = $"ManyMany{osSet.Type}sString";
                    break;
                case OrderRelationTypes.PManyMany:
                    propName = $"PManyMany{osSet.Type}sString";
                    break;
            }
            // Each entry must address an existing property. An unmatched relation kind leaves
            // propName empty, and an unknown Type builds a name with no property; either way
            // GetProperty returns null and SetValue throws.
            var prop = typeof(OrderPropertySet).GetProperty(propName);
            // Only OrderString goes through SetField and raises PropertyChanged; the relation
            // strings are auto-properties, so assigning them notifies no one.
            prop.SetValue(this, osSet.OrderString);
        }
    }
    
    /// <summary>
    /// Kept out of JSON; its value comes back from the Normal entry of OrderStringSetList.
    /// </summary>
    [JsonIgnore] public string OrderString
    {
        get => _orderString;
        set => SetField(ref _orderString, value);
    }

    /// <summary>
    /// Starts empty, so calling SetOrderStringFromList on a new instance changes nothing.
    /// </summary>
    public ObservableCollection<OrderStringSet> OrderStringSetList { get; set; } = new ObservableCollection<OrderStringSet>();

    /// <summary>
    /// Default for the Normal order: Date1 descending, then Id.
    /// </summary>
    private string _orderString = "Date1 desc, Id";

    /// <summary>
    /// Every relation string from here down defaults to Date1. Their names follow
    /// Many{letter}sString, ManyMany{letter}sString and PManyMany{letter}sString, exactly the names
    /// SetOrderStringFromList builds, so renaming one breaks that reflection lookup at run time
    /// without a compile error.
    /// </summary>
    [JsonIgnore] public string  ManyAsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyBsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyCsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyDsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyEsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyFsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyGsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyHsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyIsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyJsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyKsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyLsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyMsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyNsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyOsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyPsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyQsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyRsString { get; set; } = "Date1";

    [JsonIgnore] public string ManySsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyTsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyUsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyVsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyWsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyXsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyYsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyZsString { get; set; } = "Date1";

    // Many to Many

    [JsonIgnore] public string ManyManyAsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyBsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyCsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyDsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyEsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyFsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyGsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyHsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyIsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyJsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyKsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyLsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyMsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyNsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyOsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyPsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyQsString { get; set; } = "Date1";

    [JsonIgnore] public string ManyManyRsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManySsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyTsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyUsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyVsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyWsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyXsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyYsString { get; set; } = "Date1";
    [JsonIgnore] public string ManyManyZsString { get; set; } = "Date1";

    // PseudoManyMany

    [JsonIgnore] public string PManyManyAsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyBsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyCsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyDsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyEsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyFsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyGsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyHsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyIsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyJsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyKsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyLsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyMsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyNsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyOsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyPsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyQsString { get; set; } = "Date1";

    [JsonIgnore] public string PManyManyRsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManySsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyTsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyUsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyVsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyWsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyXsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyYsString { get; set; } = "Date1";
    [JsonIgnore] public string PManyManyZsString { get; set; } = "Date1";
}
