// Stand-in for C1.WPF.Core's assembly attribute that opens its internals (code-generation
// attributes, DependencyPropertyEx, drag/tap/zoom helpers) to C1.WPF.Chart.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Chart")]
