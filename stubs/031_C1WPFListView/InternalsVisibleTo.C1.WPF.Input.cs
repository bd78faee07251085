// Stand-in for C1.WPF.ListView's assembly attribute that opens its internals (the item's
// IsGenerated, GetActualItem, ListView) to C1.WPF.Input, whose combo box and multi-select items
// derive from ListViewItem.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Input")]
