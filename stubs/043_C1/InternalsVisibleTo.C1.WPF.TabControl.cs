// Stand-in for C1.WPF.Core's assembly attribute that opens its internals (the SA3 licence provider
// base and licence manager that C1.WPF.TabControl's own SA3 copy builds on) to C1.WPF.TabControl.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.TabControl")]
