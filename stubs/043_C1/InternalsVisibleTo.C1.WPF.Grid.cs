// Stand-in for C1.WPF.Core's assembly attribute that opens its internal helpers (CachedValue,
// ThemeEx, the code-generation attributes, MathEx ...) to C1.WPF.Grid, whose controls use them.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Grid")]
