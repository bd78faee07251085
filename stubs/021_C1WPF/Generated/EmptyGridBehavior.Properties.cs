// Stand-in for the part of EmptyGridBehavior that the suite's code generator makes from its
// [C1DependencyProperty] field (the wrapper is in EmptyGridBehavior.cs): the EmptyView property.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class EmptyGridBehavior
    {
        public static readonly DependencyProperty EmptyViewProperty = DependencyPropertyEx.Register<EmptyGridBehavior, FrameworkElement>(
            nameof(EmptyView), null, null, (c, o, n) => c.OnEmptyViewChanged());
    }
}
