// Stand-in for C1.WPF.Grid's assembly attribute that opens its internals (the merge manager, the
// grid's resolved styles, row and column details ...) to C1.WPF.Grid.Excel, whose exporter reads
// them.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Grid.Excel")]
