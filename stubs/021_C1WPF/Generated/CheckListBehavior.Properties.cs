// Stand-in for the part of CheckListBehavior that the suite's code generator makes from its
// [C1DependencyProperty] field (the wrapper is in CheckListBehavior.cs): the SelectionBinding
// property.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class CheckListBehavior
    {
        public static readonly DependencyProperty SelectionBindingProperty = DependencyPropertyEx.Register<CheckListBehavior, string>(
            nameof(SelectionBinding), null, null, (c, o, n) => c.OnSelectionBindingChanged());
    }
}
