// Stand-in for C1.WPF.Input's assembly attribute that opens its internals (the combo box's item
// converter bridge) to C1.WPF.Ribbon, whose select tool builds one.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Ribbon")]
