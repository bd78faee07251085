// Stand-in for C1.WPF.Core's assembly attribute that opens its internal helpers (ColorEx, the
// alignment and style helpers ...) to C1.WPF.Grid.Excel, whose exporter uses them.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Grid.Excel")]
