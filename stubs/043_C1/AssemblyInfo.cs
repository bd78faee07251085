// Stand-in for C1.WPF.Core's assembly attributes: the suite's assemblies that call its internal
// helpers (C1.WPF.Rendering: CachedValue, PathBuilder, DrawingContextEx, ColorEx, C1Font's
// weight and style).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Rendering")]
