// Stand-in for C1.WPF.Core's assembly attribute that opens its internal helpers to C1.WPF.PropertyGrid.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.PropertyGrid")]
