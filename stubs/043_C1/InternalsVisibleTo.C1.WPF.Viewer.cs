// Stand-in for C1.WPF.Core's assembly attribute that opens its internal helpers (the SA3 licence
// provider base and licence manager) to C1.WPF.Viewer.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Viewer")]
