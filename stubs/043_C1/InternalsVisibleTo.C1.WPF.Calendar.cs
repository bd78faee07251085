// Stand-in for C1.WPF.Core's assembly attribute that opens its internal helpers (code-generation
// attributes, CachedValue, ThemeEx ...) to C1.WPF.Calendar.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Calendar")]
