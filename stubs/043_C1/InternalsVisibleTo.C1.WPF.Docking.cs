// Stand-in for C1.WPF.Core's assembly attribute that opens its internal helpers (code-generation
// attributes, binding, view and theme helpers ...) to C1.WPF.Docking.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Docking")]
